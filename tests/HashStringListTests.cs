/*
 * Writes through the indexer, once to an existing key, and checks that the rewrite replaces the
 * data and that Find and the indexer getter return the stored values.
 */
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The hash list of string keys and string data.
    public class HashStringListTests
    {
        [Fact]
        public void AssigningANewKeyThroughTheIndexerAddsIt()
        {
            var list = new DRAROVEL_HashStringList() ;
            list[ "a" ] = "1" ;
            list[ "b" ] = "2" ;
            list[ "a" ] = "3" ;
            string data ;
            Assert.True( list.Find( "b", out data ) ) ;
            Assert.Equal( "2", data ) ;
            Assert.Equal( "3", list[ "a" ] ) ;
        }
    }
}
