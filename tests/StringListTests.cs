/*
 * Checks that AddStrings on a sorted list set to ignore duplicates merges another list in sorted
 * order. Both the repeat inside the added list and the string already present are dropped.
 */
using System.Linq;
using LorlaRel.RTL;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The sorted string list of the kernel.
    public class StringListTests
    {
        [Fact]
        public void AddingStringsToASortedListSkipsEveryDuplicate()
        {
            using ( var list = new DRAROVEL_StringList() )
            using ( var more = new DRAROVEL_StringList() ) {
                list.Sorted = true ;
                list.Duplicates = TDuplicates.dupIgnore ;
                list.Add( "b" ) ;
                list.Add( "d" ) ;
                more.Add( "a" ) ;
                more.Add( "d" ) ;
                more.Add( "c" ) ;
                more.Add( "a" ) ;
                // more holds "a" twice and a "d" that list already has, yet each string ends up
                // once.
                list.AddStrings( more ) ;
                Assert.Equal( new[] { "a", "b", "c", "d" },
                              Enumerable.Range( 0, list.Count ).Select( i => list[ i ] ).ToArray() ) ;
            }
        }
    }
}
