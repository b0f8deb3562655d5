/*
 * Parses small JSON arrays with the internal tokenizer and checks the element count and each
 * element's value, for literals and for a unicode escape followed by plain text.
 */
using System;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The JSON tokenizer (internal, reached by reflection) on plain documents.
    public class JsonTests
    {
        private static DRAROVEL_ObjectList parseArray( string _json )
        {
            // The tokenizer type is not public, so it is found by name in the assembly of
            // DRAROVEL_JSONObject and created through its parameterless constructor.
            Type t = typeof( DRAROVEL_JSONObject ).Assembly.GetType( "LorlaRel.NDK.DRAROVEL_JSONTokenizer" ) ;
            object tok = Activator.CreateInstance( t ) ;
            var root = (DRAROVEL_JSONObject)t.GetMethod( "Parse" ).Invoke( tok, new object[] { _json } ) ;
            Assert.NotNull( root ) ;
            return root.AsArray ;
        }

        [Fact]
        public void LiteralsInAnArrayKeepTheFollowingElements()
        {
            DRAROVEL_ObjectList a = parseArray( "[null,true,false,7]" ) ;
            Assert.Equal( 4, a.Count ) ;
            Assert.Null( a[ 0 ] ) ;
            Assert.True( ( (DRAROVEL_JSONObject)a[ 1 ] ).AsBoolean() ) ;
            Assert.False( ( (DRAROVEL_JSONObject)a[ 2 ] ).AsBoolean() ) ;
            Assert.Equal( 7, ( (DRAROVEL_JSONObject)a[ 3 ] ).AsInteger() ) ;
        }

        [Fact]
        public void UnicodeEscapeEndsWithItsFourDigits()
        {
            DRAROVEL_ObjectList a = parseArray( "[\"\\u0041B\",\"C\"]" ) ;
            Assert.Equal( 2, a.Count ) ;
            Assert.Equal( "AB", ( (DRAROVEL_JSONObject)a[ 0 ] ).AsString() ) ;
            Assert.Equal( "C", ( (DRAROVEL_JSONObject)a[ 1 ] ).AsString() ) ;
        }
    }
}
