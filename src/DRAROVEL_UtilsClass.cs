using System;
using System.Drawing;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Utility routines and constants of the kernel. Where the same routine stands in
    ///   LorlaRel.NDK.__Global (or LorlaRel.RTL.__Global), the member here hands on to it.
    /// </summary>
    public static class DRAROVEL_Utils
    {
        #region constants

        /// <summary>Carriage return and line feed.</summary>
        public const string CRLF = __Global.CRLF;

        /// <summary>Start of a macro of a SQL text (same as __Global.SQL_MACRO_BEGIN).</summary>
        public const string SQL_MACRO = __Global.SQL_MACRO_BEGIN;

        /// <summary>Pi / 2.</summary>
        public const double GIS_HALF_PI = Math.PI / 2;

        /// <summary>Pi / 2.</summary>
        public const double GIS_HALFPI = Math.PI / 2;

        /// <summary>2 * Pi.</summary>
        public const double GIS_TWOPI = 2 * Math.PI;

        // File name extensions of the supported formats: lower case, with the leading dot.

        /// <summary>Project file.</summary>
        public const string GIS_EXTENSION_PRJ  = ".ttkproject";
        /// <summary>Zipped project file.</summary>
        public const string GIS_EXTENSION_PRJZ = ".prjz";
        /// <summary>Zipped project of the GPS kit.</summary>
        public const string GIS_EXTENSION_GPPZ = ".gppz";
        /// <summary>Zipped workspace.</summary>
        public const string GIS_EXTENSION_WSZ  = ".wsz";
        /// <summary>Shape file.</summary>
        public const string GIS_EXTENSION_SHP  = ".shp";
        /// <summary>Zipped shape file.</summary>
        public const string GIS_EXTENSION_SHPZ = ".shpz";
        /// <summary>MapInfo table.</summary>
        public const string GIS_EXTENSION_TAB  = ".tab";
        /// <summary>KML file.</summary>
        public const string GIS_EXTENSION_KML  = ".kml";
        /// <summary>Zipped KML file.</summary>
        public const string GIS_EXTENSION_KMZ  = ".kmz";
        /// <summary>Zipped KML file.</summary>
        public const string GIS_EXTENSION_KMLZ = ".kmlz";
        /// <summary>Comma separated values.</summary>
        public const string GIS_EXTENSION_CSV  = ".csv";
        /// <summary>GPS exchange format.</summary>
        public const string GIS_EXTENSION_GPX  = ".gpx";
        /// <summary>AutoCAD DXF.</summary>
        public const string GIS_EXTENSION_DXF  = ".dxf";
        /// <summary>GML.</summary>
        public const string GIS_EXTENSION_GML  = ".gml";
        /// <summary>USGS DLG.</summary>
        public const string GIS_EXTENSION_DLG  = ".dlg";
        /// <summary>MicroStation DGN.</summary>
        public const string GIS_EXTENSION_DGN  = ".dgn";
        /// <summary>Arc/Info export.</summary>
        public const string GIS_EXTENSION_E00  = ".e00";
        /// <summary>GDF.</summary>
        public const string GIS_EXTENSION_GDF  = ".gdf";
        /// <summary>ISO 8211 (S-57, SDTS) module.</summary>
        public const string GIS_EXTENSION_DDF  = ".ddf";
        /// <summary>File geodatabase.</summary>
        public const string GIS_EXTENSION_GDB  = ".gdb";
        /// <summary>TIFF image.</summary>
        public const string GIS_EXTENSION_TIF  = ".tif";
        /// <summary>TIFF image.</summary>
        public const string GIS_EXTENSION_TIFF = ".tiff";
        /// <summary>BIL image.</summary>
        public const string GIS_EXTENSION_BIL  = ".bil";
        /// <summary>CADRG table of contents.</summary>
        public const string GIS_EXTENSION_TOC  = ".toc";
        /// <summary>ECW image.</summary>
        public const string GIS_EXTENSION_ECW  = ".ecw";
        /// <summary>JPEG 2000 image.</summary>
        public const string GIS_EXTENSION_JP2  = ".jp2";
        /// <summary>Arc/Info grid.</summary>
        public const string GIS_EXTENSION_ADF  = ".adf";
        /// <summary>USGS DEM.</summary>
        public const string GIS_EXTENSION_DEM  = ".dem";
        /// <summary>DTED level 0.</summary>
        public const string GIS_EXTENSION_DT0  = ".dt0";
        /// <summary>DTED level 1.</summary>
        public const string GIS_EXTENSION_DT1  = ".dt1";
        /// <summary>DTED level 2.</summary>
        public const string GIS_EXTENSION_DT2  = ".dt2";
        /// <summary>Grid.</summary>
        public const string GIS_EXTENSION_GRD  = ".grd";

        /// <summary>
        ///   DE-9IM pattern of two shapes whose interiors and boundaries do not meet (disjoint):
        ///   only then is their distance measured (DRAROVEL_Shape.Distance).
        /// </summary>
        public const string GIS_INTERSECTION_MATRIX_BOUNDARY = "FF*FF****";

        /// <summary>
        ///   Coordinate dimensions of a GML geometry (its srsDimension, 2 or 3) as bit masks:
        ///   GDIM_XY_OR_XYZ | GDIM_XYZ holds every bit of 2 and of 3, so a position list of either
        ///   dimension passes the test of the GML reader.
        /// </summary>
        public const uint GDIM_XY_OR_XYZ = 2;

        /// <summary>See GDIM_XY_OR_XYZ: three coordinates.</summary>
        public const uint GDIM_XYZ = 3;

        /// <summary>Separator of the items of a short parameter list.</summary>
        public const string GIS_PARAM_LIST_SEPARATOR_SHORT = ";";

        /// <summary>Default font name (DRAROVEL_Font.Reset).</summary>
        public const string GIS_FONT_DEFAULT_NAME = "Arial";

        // Markers of the HTML label parser: items of the parsed list that can never equal a
        // parsed word, since words stop at control characters.

        /// <summary>Line break.</summary>
        public const string HTML_TAG_NEWLINE       = "\u0001NL";
        /// <summary>Space.</summary>
        public const string HTML_TAG_SPACE         = "\u0001SP";
        /// <summary>Space where the line may break.</summary>
        public const string HTML_TAG_SPACE_BREAK   = "\u0001SPB";
        /// <summary>End of line.</summary>
        public const string HTML_TAG_EOL           = "\u0001EOL";
        /// <summary>End of line where the line may break.</summary>
        public const string HTML_TAG_EOL_BREAK     = "\u0001EOLB";
        /// <summary>Word.</summary>
        public const string HTML_TAG_WORD          = "\u0001WD";
        /// <summary>Word after which the line may break.</summary>
        public const string HTML_TAG_WORD_BREAK    = "\u0001WDB";
        /// <summary>Special character (an entity between &amp; and ;).</summary>
        public const string HTML_TAG_SPECIAL       = "\u0001AMP";
        /// <summary>Paragraph.</summary>
        public const string HTML_TAG_PARAGRAPH     = "\u0001P";
        /// <summary>Horizontal line.</summary>
        public const string HTML_TAG_HORZLINE      = "\u0001HR";
        /// <summary>Start of superscript.</summary>
        public const string HTML_CHANGEFONT_SUP1   = "\u0001SUP";
        /// <summary>End of superscript.</summary>
        public const string HTML_CHANGEFONT_SUP2   = "\u0001/SUP";
        /// <summary>Start of subscript.</summary>
        public const string HTML_CHANGEFONT_SUB1   = "\u0001SUB";
        /// <summary>End of subscript.</summary>
        public const string HTML_CHANGEFONT_SUB2   = "\u0001/SUB";
        /// <summary>Small font.</summary>
        public const string HTML_CHANGEFONT_SMALL  = "\u0001SMALL";

        // Tag names, compared with the upper-cased text between < and >.

        /// <summary>Tag name.</summary>
        public const string HTML_TAG_BOLD              = "B";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_UNBOLD            = "/B";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_ITALIC            = "I";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_UNDERLINE         = "U";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_NOTUNDERLINE      = "/U";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_STRONG            = "STRONG";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_NOTSTRONG         = "/STRONG";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_ENABLEBOLD        = "BOLD";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_DISABLEBOLD       = "/BOLD";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_ENABLEITALIC      = "EM";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_DISABLEITALIC     = "/EM";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_ENABLEUNDERLINE   = "INS";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_DISABLEUNDERLINE  = "/INS";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_SUP1              = "SUP";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_SUP2              = "/SUP";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_SUB1              = "SUB";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_SUB2              = "/SUB";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_SMALL             = "SMALL";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_FONT              = "FONT";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_RESETFONT         = "/FONT";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_BASEFONT          = "BASEFONT";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_RESETBASEFONT     = "/BASEFONT";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_FONTRGB           = "FONTRGB";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_COLOR             = "/FONTRGB";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_UPCASE_ON         = "UPPER";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_UPCASE_OFF        = "/UPPER";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_LOWCASE_ON        = "LOWER";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_LOWCASE_OFF       = "/LOWER";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_BREAK_LINE_ON     = "BREAK";
        /// <summary>Tag name.</summary>
        public const string HTML_TAG_BREAK_LINE_OFF    = "/BREAK";

        // Attribute names of the FONT tags (upper case). FACE and NAME are one key: the parser
        // tests FACE, then reads NAME.

        /// <summary>Attribute name.</summary>
        public const string ATTR_FONTFACE   = "FACE";
        /// <summary>Attribute name.</summary>
        public const string ATTR_FONTNAME   = "FACE";
        /// <summary>Attribute name.</summary>
        public const string ATTR_FONTSIZE   = "SIZE";
        /// <summary>Attribute name.</summary>
        public const string ATTR_FONTSCALE  = "SCALE";
        /// <summary>Attribute name.</summary>
        public const string ATTR_FONTCOLOR  = "COLOR";
        /// <summary>Attribute name.</summary>
        public const string ATTR_FONTCOLORR = "R";
        /// <summary>Attribute name.</summary>
        public const string ATTR_FONTCOLORG = "G";
        /// <summary>Attribute name.</summary>
        public const string ATTR_FONTCOLORB = "B";

        #endregion

        #region state

        /// <summary>
        ///   True while the application shuts down; drawing code then stops at once.
        /// </summary>
        public static bool IsTerminating;

        /// <summary>
        ///   True if a user interface is running in this process (a Windows Forms message loop).
        /// </summary>
        public static bool isGuiRunning()
        {
            return System.Windows.Forms.Application.MessageLoop;
        }

        /// <summary>
        ///   Limited-version check of feature number _id. This build holds no licence, so the
        ///   limited version is in force: the answer is always true.
        /// </summary>
        public static bool __ForLimitedVersion( int _id )
        {
            return true;
        }

        #endregion

        #region maths

        /// <summary>Smaller of two numbers.</summary>
        public static double GisMin( double _a, double _b ) { return _a < _b ? _a : _b; }

        /// <summary>Smaller of two numbers.</summary>
        public static double MinD( double _a, double _b ) { return _a < _b ? _a : _b; }

        /// <summary>Larger of two numbers.</summary>
        public static double MaxD( double _a, double _b ) { return _a > _b ? _a : _b; }

        /// <summary>Smallest integer not below _value.</summary>
        public static long GisCeil( double _value ) { return (long)Math.Ceiling( _value ); }

        /// <summary>Absolute value.</summary>
        public static double GisAbs( double _value ) { return Math.Abs( _value ); }

        #endregion

        #region handed on to __Global

        /// <summary>See __Global.GisPoint.</summary>
        public static DRAROVEL_Point GisPoint( double _x, double _y ) { return __Global.GisPoint( _x, _y ); }

        /// <summary>See __Global.GisPoint3D.</summary>
        public static DRAROVEL_Point3D GisPoint3D( double _x, double _y, double _z ) { return __Global.GisPoint3D( _x, _y, _z ); }

        /// <summary>See __Global.GisPoint3D.</summary>
        public static DRAROVEL_Point3D GisPoint3D( double _x, double _y, double _z, double _m ) { return __Global.GisPoint3D( _x, _y, _z, _m ); }

        /// <summary>See __Global.GisPoint3DFrom2D.</summary>
        public static DRAROVEL_Point3D GisPoint3DFrom2D( DRAROVEL_Point _ptg ) { return __Global.GisPoint3DFrom2D( _ptg ); }

        /// <summary>See __Global.GisPoint2DFrom3D.</summary>
        public static DRAROVEL_Point GisPoint2DFrom3D( DRAROVEL_Point3D _ptg ) { return __Global.GisPoint2DFrom3D( _ptg ); }

        /// <summary>See __Global.GisExtent.</summary>
        public static DRAROVEL_Extent GisExtent( double _xmin, double _ymin, double _xmax, double _ymax ) { return __Global.GisExtent( _xmin, _ymin, _xmax, _ymax ); }

        /// <summary>See __Global.GisNoWorld.</summary>
        public static DRAROVEL_Extent GisNoWorld() { return __Global.GisNoWorld(); }

        /// <summary>See __Global.GisWholeWorld.</summary>
        public static DRAROVEL_Extent GisWholeWorld() { return __Global.GisWholeWorld(); }

        /// <summary>See __Global.GisIsNoWorld.</summary>
        public static bool GisIsNoWorld( DRAROVEL_Extent _ext ) { return __Global.GisIsNoWorld( _ext ); }

        /// <summary>See __Global.GisCommonExtent.</summary>
        public static DRAROVEL_Extent GisCommonExtent( DRAROVEL_Extent _ext1, DRAROVEL_Extent _ext2 ) { return __Global.GisCommonExtent( _ext1, _ext2 ); }

        /// <summary>See __Global.GisIsCommonExtent.</summary>
        public static bool GisIsCommonExtent( DRAROVEL_Extent _ext1, DRAROVEL_Extent _ext2 ) { return __Global.GisIsCommonExtent( _ext1, _ext2 ); }

        /// <summary>See __Global.GisMaxExtent.</summary>
        public static DRAROVEL_Extent GisMaxExtent( DRAROVEL_Extent _ext1, DRAROVEL_Extent _ext2 ) { return __Global.GisMaxExtent( _ext1, _ext2 ); }

        /// <summary>See __Global.GisIsSameExtent.</summary>
        public static bool GisIsSameExtent( DRAROVEL_Extent _ext1, DRAROVEL_Extent _ext2 ) { return __Global.GisIsSameExtent( _ext1, _ext2 ); }

        /// <summary>See __Global.GisCenterPoint.</summary>
        public static DRAROVEL_Point GisCenterPoint( DRAROVEL_Extent _ext ) { return __Global.GisCenterPoint( _ext ); }

        /// <summary>See __Global.GisIsPointInsideExtent.</summary>
        public static bool GisIsPointInsideExtent( DRAROVEL_Point _ptg, DRAROVEL_Extent _ext ) { return __Global.GisIsPointInsideExtent( _ptg, _ext ); }

        /// <summary>See __Global.MakeRect.</summary>
        public static Rectangle MakeRect( int _left, int _top, int _right, int _bottom ) { return __Global.MakeRect( _left, _top, _right, _bottom ); }

        /// <summary>See __Global.MakePoint.</summary>
        public static Point MakePoint( int _x, int _y ) { return __Global.MakePoint( _x, _y ); }

        /// <summary>See __Global.StringFirst.</summary>
        public static int StringFirst() { return __Global.StringFirst(); }

        /// <summary>See __Global.StringLast.</summary>
        public static int StringLast( string _s ) { return __Global.StringLast( _s ); }

        /// <summary>See __Global.DotStrToFloat.</summary>
        public static double DotStrToFloat( string _value ) { return __Global.DotStrToFloat( _value ); }

        /// <summary>See __Global.VarToString.</summary>
        public static string VarToString( object _v ) { return __Global.VarToString( _v ); }

        /// <summary>See __Global.VarToDouble.</summary>
        public static double VarToDouble( object _v ) { return __Global.VarToDouble( _v ); }

        /// <summary>See __Global.VarToDateTime.</summary>
        public static DateTime VarToDateTime( object _v ) { return __Global.VarToDateTime( _v ); }

        /// <summary>See __Global.VarToBoolean.</summary>
        public static bool VarToBoolean( object _v ) { return __Global.VarToBoolean( _v ); }

        /// <summary>
        ///   Frees _obj (see __Global.FreeObject) and gives null, for callers that assign the
        ///   result back (x = FreeObject( x )).
        /// </summary>
        public static T FreeObject<T>( T _obj ) where T : class
        {
            __Global.FreeObject( ref _obj );
            return _obj;
        }

        /// <summary>Frees _obj and clears the reference (see __Global.FreeObject).</summary>
        public static void FreeObject( ref object _obj ) { __Global.FreeObject( ref _obj ); }

        /// <summary>See __Global._rsrc: the text of a resource string.</summary>
        public static string _rsrc( ref string _r ) { return __Global._rsrc( ref _r ); }

        /// <summary>See __Global.ConvertShapeSet.</summary>
        public static DRAROVEL_ShapeType ConvertShapeSet( LorlaRel.RTL.Set<DRAROVEL_ShapeType> _value ) { return __Global.ConvertShapeSet( _value ); }

        /// <summary>See __Global.ConvertSubTypeSet.</summary>
        public static DRAROVEL_LayerSubType ConvertSubTypeSet( LorlaRel.RTL.Set<DRAROVEL_LayerSubType> _value ) { return __Global.ConvertSubTypeSet( _value ); }

        /// <summary>See __Global.ConvertSubTypeSet.</summary>
        public static LorlaRel.RTL.Set<DRAROVEL_LayerSubType> ConvertSubTypeSet( DRAROVEL_LayerSubType _value ) { return __Global.ConvertSubTypeSet( _value ); }

        #endregion

        #region dialogs

        /// <summary>
        ///   Opens the layer properties dialog (the legend form) on _layer; _legend is the legend
        ///   from which it is opened.
        /// </summary>
        public static void GisShowLayerProperties( DRAROVEL_LayerAbstract _layer, LorlaRel.NDK.WinForms.DRAROVEL_ControlLegend _legend )
        {
            using ( LorlaRel.NDK.WinForms.DRAROVEL_ControlLegendForm frm = new LorlaRel.NDK.WinForms.DRAROVEL_ControlLegendForm() )
                frm.Execute( _layer, _legend, null );
        }

        #endregion
    }
}
