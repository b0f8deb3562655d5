/*
 * Writes one element with one attribute through the internal SAX writer into a memory stream and
 * compares the text. One case uses the long empty form; the other uses the short form with
 * characters that need escaping.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The SAX document writer of the GML and GPX export, writing one element to a stream.
    public class SaxWriterTests
    {
        private static string write( bool _shortForm, string _attrValue )
        {
            Type t = typeof( DRAROVEL_SymbolSVG ).Assembly.GetType( "LorlaRel.NDK.T_SAXCustomDocumentWriter" ) ;
            // The binding flags admit a non-public constructor, which is called with a single null
            // argument.
            object w = Activator.CreateInstance( t, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { null }, null ) ;
            var ms = new MemoryStream() ;
            t.GetProperty( "Stream" ).SetValue( w, ms ) ;
            // With no prolog the output starts at the element, and TrimEnd drops any trailing line
            // break, so the whole text can be compared.
            t.GetProperty( "IncludeProlog" ).SetValue( w, false ) ;
            t.GetProperty( "EmptyShortForm" ).SetValue( w, _shortForm ) ;
            var atts = new LorlaRel.RTL.SAXAttributes() ;
            atts.AddAttribute( "", "v", "v", "CDATA", _attrValue ) ;
            t.GetMethod( "StartDocument" ).Invoke( w, null ) ;
            t.GetMethod( "StartElement" ).Invoke( w, new object[] { "", "e", "e", atts } ) ;
            t.GetMethod( "EndElement" ).Invoke( w, new object[] { "", "e", "e" } ) ;
            return Encoding.UTF8.GetString( ms.ToArray() ).TrimEnd() ;
        }

        [Fact]
        public void EmptyElementWithoutShortFormIsWellFormed()
        {
            Assert.Equal( "<e v=\"1\"></e>", write( false, "1" ) ) ;
        }

        [Fact]
        public void AttributeValueIsEscaped()
        {
            Assert.Equal( "<e v=\"a&amp;b&lt;c\"/>", write( true, "a&b<c" ) ) ;
        }
    }
}
