/*
 * Tests for an internal S-57 converter. The converter type is found by name in the assembly that
 * holds DRAROVEL_DDFModule, and its private callback fields are pointed at this class's handler
 * methods. The handlers collect coordinates and "name=value" attribute strings, and they count
 * layer and colour calls. Some tests write a temporary .000 file with record: one descriptive 'L'
 * record, then the 'D' data records. They then run ParseS57 and check what was collected. Other
 * tests call private methods directly on a converter that is never parsed. xUnit makes a new
 * instance for each test, so the lists and counters start empty every time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The S-57 converter (internal, reached through reflection) and the callbacks it fires.
    public class S57Tests
    {
        /// <summary>
        /// Type.GetType with a full name returns null if no such type exists in the assembly, so a
        /// renamed converter makes every test fail inside converter.
        /// </summary>
        private static readonly Type s57 = typeof( DRAROVEL_DDFModule ).Assembly.GetType( "LorlaRel.NDK.DRAROVEL_FileS57" ) ;

        /// <summary>
        /// Holds the points in the order AddCoord receives them; the line test compares the whole
        /// sequence.
        /// </summary>
        private readonly List<DRAROVEL_Point3D> coords = new List<DRAROVEL_Point3D>() ;
        /// <summary>
        /// Counts every call to SetColor, whether it comes from the fill or the outline callback,
        /// because converter wires both to SetColor.
        /// </summary>
        private int colors ;
        private int layers ;

        /// <summary>
        /// These handlers record nothing, but they must exist with these names and signatures.
        /// Delegate.CreateDelegate binds them by name and throws if one is missing or does not
        /// match the field's delegate type.
        /// </summary>
        private void NewShape( DRAROVEL_ShapeType _type, DRAROVEL_DimensionType _dim ) { }
        private void EndShape() { }
        private void AddPart() { }
        private void AddCoord( DRAROVEL_Point3D _ptg ) { coords.Add( _ptg ) ; }
        private readonly List<string> attrs = new List<string>() ;
        /// <summary>
        /// The type character is ignored, so only name and value can be asserted.
        /// </summary>
        private void AddAttr( string _name, string _value, char _type ) { attrs.Add( _name + "=" + _value ) ; }
        /// <summary>
        /// Only the number of layer calls is recorded.
        /// </summary>
        private void SetLayer( string _acronym, string _name, int _kind ) { layers++ ; }
        private void SetColor( Color _color ) { colors++ ; }

        /// <summary>
        /// Builds the converter through its constructor that takes a path, then sets each field
        /// "FOn" + name to a delegate bound to the method of the same name on this instance.
        /// </summary>
        private object converter( string _path )
        {
            object f = Activator.CreateInstance( s57, new object[] { _path } ) ;
            foreach ( var cb in new[] { "NewShape", "EndShape", "AddPart", "AddCoord", "AddAttr", "SetLayer", "SetColor" } ) {
                FieldInfo fld = s57.GetField( "FOn" + cb, BindingFlags.NonPublic | BindingFlags.Instance ) ;
                fld.SetValue( f, Delegate.CreateDelegate( fld.FieldType, this, cb ) ) ;
            }
            // The outline colour field gets a delegate of FOnSetColor's type bound to SetColor, so
            // outline colours add to the same counter.
            s57.GetField( "FOnSetOutlineColor", BindingFlags.NonPublic | BindingFlags.Instance )
               .SetValue( f, Delegate.CreateDelegate( s57.GetField( "FOnSetColor", BindingFlags.NonPublic | BindingFlags.Instance ).FieldType, this, "SetColor" ) ) ;
            return f ;
        }

        // One ISO 8211 record: leader, directory (tag, 3-digit length, 4-digit position) and fields.
        private static byte[] record( char _id, string _tags, params string[] _fields )
        {
            // Each field string already ends with its terminator, so the field area is their plain
            // concatenation.
            var area = string.Concat( _fields ) ;
            var dir = new StringBuilder() ;
            int pos = 0 ;
            for ( int i = 0 ; i < _fields.Length ; i++ ) {
                // Each directory entry is a 4-character tag, then the field length in 3 digits and
                // its offset in 4. For example, a first field "\x01\x1e" gives "0001" + "002" +
                // "0000".
                dir.Append( _tags.Substring( 4 * i, 4 ) ).Append( _fields[i].Length.ToString( "D3" ) ).Append( pos.ToString( "D4" ) ) ;
                pos += _fields[i].Length ;
            }
            // A field terminator closes the directory.
            dir.Append( '\x1e' ) ;
            // Field data begins after the 24-character leader and the directory.
            int start = 24 + dir.Length ;
            // This leader is 24 characters. The trailing "3404" entry map matches the 3-digit
            // length, 4-digit position and 4-character tag widths written above.
            string leader = ( start + area.Length ).ToString( "D5" ) + "3" + _id + "E1 " + ( _id == 'L' ? "09" : "  " ) + start.ToString( "D5" ) + " ! 3404" ;
            // Code page 28591 (ISO-8859-1) turns every character from \x00 to \xff into the byte
            // of the same value, so escape sequences in the field strings become single raw bytes.
            return Encoding.GetEncoding( 28591 ).GetBytes( leader + dir + area ) ;
        }

        [Fact]
        public void PointFeaturesAreBuiltFromTheNodesTheirSpatialPointersName()
        {
            // A fresh GUID name keeps parallel or repeated runs from sharing a file.
            string path = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString( "N" ) + ".000" ) ;
            using ( var fs = File.Create( path ) ) {
                foreach ( var r in new[] {
                    record( 'L', "0001VRIDSG2DSG3DFRIDFSPTATTFNATF", "0000;&   ID\x1e",
                            "1600;&   VRID\x1fRCNM!RCID!RVER!RUIN\x1f(b11,b14,b12,b11)\x1e",
                            "2600;&   SG2D\x1f*YCOO!XCOO\x1f(2b24)\x1e",
                            "2600;&   SG3D\x1f*YCOO!XCOO!VE3D\x1f(3b24)\x1e",
                            "1600;&   FRID\x1fRCNM!RCID!PRIM!GRUP!OBJL!RVER!RUIN\x1f(b11,b14,2b11,2b12,b11)\x1e",
                            "2600;&   FSPT\x1f*NAME!ORNT!USAG!MASK\x1f(B(40),3b11)\x1e",
                            "2600;&   ATTF\x1f*ATTL!ATVL\x1f(b12,A)\x1e",
                            "2600;&   NATF\x1f*ATTL!ATVL\x1f(b12,A)\x1e" ),
                    // isolated node 7 at x 300, y 200
                    record( 'D', "0001VRIDSG2D", "\x01\x1e", "\x6e\x07\0\0\0\x01\0\x01\x1e", "\xc8\0\0\0\x2c\x01\0\0\x1e" ),
                    // point feature of class 75 pointing at node 7, with attribute 1 set to 5 and national attribute 116 to "Kai"
                    record( 'D', "0001FRIDFSPTATTFNATF", "\x02\x1e", "\x64\x01\0\0\0\x01\x02\x4b\0\x01\0\x01\x1e", "\x6e\x07\0\0\0\xff\xff\xff\x1e",
                            "\x01\0" + "5\x1f\x1e", "\x74\0Kai\x1f\x1e" ),
                    // sounding node 8 at x 500, y 400, depth 12, and its sounding feature (class 129)
                    record( 'D', "0001VRIDSG3D", "\x03\x1e", "\x6e\x08\0\0\0\x01\0\x01\x1e", "\x90\x01\0\0\xf4\x01\0\0\x0c\0\0\0\x1e" ),
                    record( 'D', "0001FRIDFSPT", "\x04\x1e", "\x64\x02\0\0\0\x01\x02\x81\0\x01\0\x01\x1e", "\x6e\x08\0\0\0\xff\xff\xff\x1e" ) } )
                    fs.Write( r, 0, r.Length ) ;
            }
            // The finally block deletes the temporary file even when parsing or an assertion
            // throws.
            try {
                object f = converter( path ) ;
                s57.GetMethod( "ParseS57" ).Invoke( f, null ) ;
                // the national attribute is reported under the name its code has in the catalogue
                var args = new object[] { 116, null, null } ;
                // Invoke copies out and ref results back into args, so args[1] holds the catalogue
                // name for code 116 after the call.
                Assert.True( (bool)s57.GetMethod( "findAttrName", BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( f, args ) ) ;
                Assert.Contains( args[1] + "=Kai", attrs ) ;
                // One point comes from each point feature, the isolated node and the sounding; the
                // attributes add no points.
                Assert.Equal( 2, coords.Count ) ;
                // SG2D stores YCOO before XCOO as little-endian integers: "\xc8\0\0\0" is y 200
                // and "\x2c\x01\0\0" is x 300.
                Assert.Contains( coords, p => ( p.X == 300 ) && ( p.Y == 200 ) ) ;
                // The third SG3D value, VE3D, arrives as Z; 0x0c is 12.
                Assert.Contains( coords, p => ( p.X == 500 ) && ( p.Y == 400 ) && ( p.Z == 12 ) ) ;
            }
            finally {
                File.Delete( path ) ;
            }
        }

        [Fact]
        public void TheLayerGoesToTheLayerHandlerWhateverTheAttributeHandler()
        {
            // This path is only passed to the constructor here and is never parsed.
            object f = converter( "none.000" ) ;
            MethodInfo prepare = s57.GetMethod( "prepareLayer", BindingFlags.NonPublic | BindingFlags.Instance ) ;
            FieldInfo attr = s57.GetField( "FOnAddAttr", BindingFlags.NonPublic | BindingFlags.Instance ) ;
            object onAttr = attr.GetValue( f ) ;
            // With the attribute handler cleared, prepareLayer must still reach the layer handler
            // once.
            attr.SetValue( f, null ) ;
            prepare.Invoke( f, new object[] { 75 } ) ;
            Assert.Equal( 1, layers ) ;
            // an attribute handler alone: there is no layer handler to call
            attr.SetValue( f, onAttr ) ;
            s57.GetField( "FOnSetLayer", BindingFlags.NonPublic | BindingFlags.Instance ).SetValue( f, null ) ;
            // This second call has no assertion. The test fails only if prepareLayer throws when
            // the layer handler is null.
            prepare.Invoke( f, new object[] { 75 } ) ;
        }

        [Fact]
        public void LineFeaturesStartAndEndAtTheNodesTheirEdgePointsAt()
        {
            string path = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString( "N" ) + ".000" ) ;
            using ( var fs = File.Create( path ) ) {
                foreach ( var r in new[] {
                    record( 'L', "0001VRIDVRPTSG2DFRIDFSPTATTF", "0000;&   ID\x1e",
                            "1600;&   VRID\x1fRCNM!RCID!RVER!RUIN\x1f(b11,b14,b12,b11)\x1e",
                            "2600;&   VRPT\x1f*NAME!ORNT!USAG!TOPI!MASK\x1f(B(40),4b11)\x1e",
                            "2600;&   SG2D\x1f*YCOO!XCOO\x1f(2b24)\x1e",
                            "1600;&   FRID\x1fRCNM!RCID!PRIM!GRUP!OBJL!RVER!RUIN\x1f(b11,b14,2b11,2b12,b11)\x1e",
                            "2600;&   FSPT\x1f*NAME!ORNT!USAG!MASK\x1f(B(40),3b11)\x1e",
                            "2600;&   ATTF\x1f*ATTL!ATVL\x1f(b12,A)\x1e" ),
                    // connected nodes 1 at x 100, y 50 and 2 at x 400, y 80
                    record( 'D', "0001VRIDSG2D", "\x01\x1e", "\x78\x01\0\0\0\x01\0\x01\x1e", "\x32\0\0\0\x64\0\0\0\x1e" ),
                    record( 'D', "0001VRIDSG2D", "\x02\x1e", "\x78\x02\0\0\0\x01\0\x01\x1e", "\x50\0\0\0\x90\x01\0\0\x1e" ),
                    // edge 3 from node 1 to node 2 through x 250, y 300
                    record( 'D', "0001VRIDVRPTSG2D", "\x03\x1e", "\x82\x03\0\0\0\x01\0\x01\x1e",
                            "\x78\x01\0\0\0\xff\xff\x01\xff\x78\x02\0\0\0\xff\xff\x02\xff\x1e", "\x2c\x01\0\0\xfa\0\0\0\x1e" ),
                    // line feature of class 43 along edge 3
                    record( 'D', "0001FRIDFSPT", "\x04\x1e", "\x64\x05\0\0\0\x02\x02\x2b\0\x01\0\x01\x1e", "\x82\x03\0\0\0\x01\xff\xff\x1e" ) } )
                    fs.Write( r, 0, r.Length ) ;
            }
            try {
                object f = converter( path ) ;
                s57.GetMethod( "ParseS57" ).Invoke( f, null ) ;
                // The expected order is start node 1, the edge's own SG2D point, then end node 2,
                // chosen by the VRPT entries' topology indicators 1 and 2. Every X and Y is
                // compared in sequence.
                Assert.Equal( new[] { 100.0, 250, 400 }, coords.ConvertAll( p => p.X ) ) ;
                Assert.Equal( new[] { 50.0, 300, 80 }, coords.ConvertAll( p => p.Y ) ) ;
            }
            finally {
                File.Delete( path ) ;
            }
        }

        [Fact]
        public void CoordinatesAndDepthsAreScaledByTheFactorsOfTheParameterRecord()
        {
            string path = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString( "N" ) + ".000" ) ;
            using ( var fs = File.Create( path ) ) {
                foreach ( var r in new[] {
                    record( 'L', "0001DSPMVRIDSG3DFRIDFSPTATTF", "0000;&   ID\x1e",
                            "1600;&   DSPM\x1fRCNM!RCID!HDAT!VDAT!SDAT!CSCL!DUNI!HUNI!PUNI!COUN!COMF!SOMF!COMT\x1f(b11,b14,3b11,b14,4b11,2b14,A)\x1e",
                            "1600;&   VRID\x1fRCNM!RCID!RVER!RUIN\x1f(b11,b14,b12,b11)\x1e",
                            "2600;&   SG3D\x1f*YCOO!XCOO!VE3D\x1f(3b24)\x1e",
                            "1600;&   FRID\x1fRCNM!RCID!PRIM!GRUP!OBJL!RVER!RUIN\x1f(b11,b14,2b11,2b12,b11)\x1e",
                            "2600;&   FSPT\x1f*NAME!ORNT!USAG!MASK\x1f(B(40),3b11)\x1e",
                            "2600;&   ATTF\x1f*ATTL!ATVL\x1f(b12,A)\x1e" ),
                    // coordinates multiplied by 100, depths by 10
                    record( 'D', "0001DSPM", "\x01\x1e", "\x14\x01\0\0\0\x02\x11\x17\x50\xc3\0\0\x01\x01\x01\x01\x64\0\0\0\x0a\0\0\0\x1f\x1e" ),
                    // isolated node 8 at x 300, y 200, depth 12, and a point feature of class 75 on it
                    record( 'D', "0001VRIDSG3D", "\x02\x1e", "\x6e\x08\0\0\0\x01\0\x01\x1e", "\x20\x4e\0\0\x30\x75\0\0\x78\0\0\0\x1e" ),
                    record( 'D', "0001FRIDFSPT", "\x03\x1e", "\x64\x01\0\0\0\x01\x02\x4b\0\x01\0\x01\x1e", "\x6e\x08\0\0\0\xff\xff\xff\x1e" ) } )
                    fs.Write( r, 0, r.Length ) ;
            }
            try {
                object f = converter( path ) ;
                // The DSPM record gives a coordinate factor of 0x64 = 100 and a sounding factor of
                // 0x0a = 10. The raw node is y 0x4e20 = 20000, x 0x7530 = 30000 and depth 0x78 =
                // 120, which the factors turn into 200, 300 and 12.
                s57.GetMethod( "ParseS57" ).Invoke( f, null ) ;
                Assert.Single( coords ) ;
                // Exact equality holds because these divisions give whole numbers.
                Assert.Equal( new[] { 300.0, 200, 12 }, new[] { coords[0].X, coords[0].Y, coords[0].Z } ) ;
            }
            finally {
                File.Delete( path ) ;
            }
        }

        [Fact]
        public void FeatureColoursAreSuggestedWhileTheGuiRuns()
        {
            object f = converter( "none.000" ) ;
            using ( var form = new Form() ) {
                // posted from Shown, so it runs from the message loop itself
                form.Shown += ( s, e ) => form.BeginInvoke( (MethodInvoker)( () => {
                    // class 43 has no colours of its own, so the built-in table gives them
                    s57.GetMethod( "addFeaColors", BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( f, new object[] { 43 } ) ;
                    // Closing the form ends Application.Run, so the assertion below runs only
                    // after the posted call has finished.
                    form.Close() ;
                } ) ) ;
                Application.Run( form ) ;
            }
            // Two calls may be any mix of fill and outline colours, since both go to the same
            // counter.
            Assert.Equal( 2, colors ) ;
        }
    }
}
