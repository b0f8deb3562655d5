/*
 * Builds SVG symbols from in-memory streams, plain and gzip-compressed, both through the symbol
 * list's Prepare and directly through the SVG symbol constructor. It then reads the parsed
 * picture's private Width, Height and Elements by reflection. Malformed XML must throw from the
 * constructor, while Prepare must give null for it. A group nested inside defs must not undo the
 * display attribute of the group around it.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Xml;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // SVG symbols, made through the symbol list from a stream as the program does.
    public class SvgSymbolTests
    {
        private const string svg =
            "<svg xmlns='http://www.w3.org/2000/svg' width='40' height='20' viewBox='0 0 40 20'>" +
            "<defs><rect width='1' height='1'/></defs>" +
            "<rect x='0' y='0' width='10' height='10' fill='red'/>" +
            "<g><circle cx='20' cy='10' r='5'/><polyline points='0,0 5,5 10,0' fill='none' stroke='blue'/></g>" +
            "</svg>" ;

        // The parsed picture of the symbol: its size and number of elements.
        private static Tuple<double, double, int> picture( DRAROVEL_SymbolAbstract _sym )
        {
            // FSvg holds the parsed picture; its fields are read from its runtime type, so the
            // picture's type is never named here.
            object p = typeof( DRAROVEL_SymbolSVG ).GetField( "FSvg", BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( _sym ) ;
            Func<string, object> f = n => p.GetType().GetField( n, BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( p ) ;
            return Tuple.Create( (double)f( "Width" ), (double)f( "Height" ), ( (System.Collections.ICollection)f( "Elements" ) ).Count ) ;
        }

        [Fact]
        public void PlainAndGzipPicturesParseToTheirSizeAndElements()
        {
            byte[] plain = Encoding.UTF8.GetBytes( svg ) ;
            var gz = new MemoryStream() ;
            using ( var z = new GZipStream( gz, CompressionMode.Compress, true ) )
                z.Write( plain, 0, plain.Length ) ;

            // The same document is tried first as plain UTF-8 and then gzip-compressed, and both
            // must parse alike.
            foreach ( byte[] data in new[] { plain, gz.ToArray() } ) {
                var sym = __Global.SymbolList().Prepare( Guid.NewGuid().ToString( "N" ) + ".svg", new MemoryStream( data ) ) ;
                Assert.IsType<DRAROVEL_SymbolSVG>( sym ) ;
                // Both encodings must give the 40 by 20 size and three elements.
                Assert.Equal( Tuple.Create( 40.0, 20.0, 3 ), picture( sym ) ) ;
            }
        }

        [Fact]
        public void BrokenXmlRaisesAndTheListGivesNoSymbol()
        {
            var broken = new MemoryStream( Encoding.UTF8.GetBytes( "<svg width='4' height='4'><rect></svg>" ) ) ;
            Assert.Throws<XmlException>( () => new DRAROVEL_SymbolSVG( "broken.svg", broken ) ) ;
            // Prepare gives null for the same input instead of letting the exception through.
            Assert.Null( __Global.SymbolList().Prepare( Guid.NewGuid().ToString( "N" ) + ".svg", broken ) ) ;
        }

        [Fact]
        public void GroupInsideDefsKeepsTheAttributesOfTheOuterGroup()
        {
            var data = new MemoryStream( Encoding.UTF8.GetBytes(
                "<svg width='10' height='10'><g display='none'><defs><g/></defs><rect width='5' height='5'/></g></svg>" ) ) ;
            // The outer group has display='none'; zero elements means its rect stays hidden after
            // the inner defs group closes.
            Assert.Equal( 0, picture( new DRAROVEL_SymbolSVG( "defs.svg", data ) ).Item3 ) ;
        }
    }
}
