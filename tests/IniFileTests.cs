/*
 * Tests that the RTL ini classes (TMemIniFile, DRAROVEL_Ini and DRAROVEL_IniFile) keep sections
 * and keys, and what they return when something is missing. Most tests write a temp file, either
 * through the class or by hand, and then read it back through a fresh TMemIniFile. The finally
 * block deletes the temp file even when an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using LorlaRel.RTL;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The RTL ini file that keeps the whole file in memory.
    public class IniFileTests
    {
        /// <summary>
        /// Copies a DRAROVEL_Strings list into an array so that Assert.Equal can compare it with an
        /// expected array in order.
        /// </summary>
        private static string[] items( DRAROVEL_Strings _list )
        {
            return Enumerable.Range( 0, _list.Count ).Select( i => _list[ i ] ).ToArray() ;
        }

        [Fact]
        public void SectionsAndValuesAreWrittenAndReadBack()
        {
            string path = Path.GetTempFileName() ;
            try {
                using ( var ini = new TMemIniFile( path ) ) {
                    ini.WriteString( "Layer", "Path", "c:\\data\\roads.shp" ) ;
                    ini.WriteString( "Layer", "Query", "a=b" ) ;
                    ini.WriteString( "View", "Scale", "1000" ) ;
                    ini.WriteString( "layer", "PATH", "roads.shp" ) ;   // same key, any case
                    ini.UpdateFile() ;
                }
                using ( var ini = new TMemIniFile( path ) )
                using ( var names = new DRAROVEL_StringList() ) {
                    ini.ReadSections( names ) ;
                    // The section keeps its first spelling "Layer", even though the later write
                    // used "layer".
                    Assert.Equal( new[] { "Layer", "View" }, items( names ) ) ;
                    ini.ReadSection( "Layer", names ) ;
                    // The key comes back spelled as the last write gave it ("PATH"), but it keeps
                    // its first place ahead of Query.
                    Assert.Equal( new[] { "PATH", "Query" }, items( names ) ) ;
                    Assert.Equal( "roads.shp", ini.ReadString( "Layer", "Path", "" ) ) ;
                    Assert.Equal( "a=b", ini.ReadString( "LAYER", "query", "" ) ) ;
                    // A key missing from an existing section and a section missing altogether both
                    // give the caller's default.
                    Assert.Equal( "none", ini.ReadString( "View", "Zoom", "none" ) ) ;
                    Assert.Equal( "none", ini.ReadString( "Legend", "Scale", "none" ) ) ;
                }
            }
            finally { File.Delete( path ) ; }
        }

        [Fact]
        public void AHandWrittenFileIsReadByTheIniRules()
        {
            string path = Path.GetTempFileName() ;
            try {
                // This file holds a key before any section, a comment line, a blank line, padded
                // spaces, a line without '=' and a second header [a] in another case.
                File.WriteAllLines( path, new[] {
                    "Lost=before any section", "[A]", "  ; a comment", "", "x = 1 ", "plain line",
                    "[B]", "y=2", "[a]", "z=3" } ) ;
                using ( var ini = new TMemIniFile( path ) )
                using ( var list = new DRAROVEL_StringList() ) {
                    ini.ReadSections( list ) ;
                    // Only A and B are listed, because [a] counts as the same section as A.
                    Assert.Equal( new[] { "A", "B" }, items( list ) ) ;
                    ini.ReadSectionValues( "A", list ) ;
                    // The padded "x = 1 " comes back trimmed, the bare line is kept as it is, and
                    // z=3 from [a] joins A, while the comment and blank lines are dropped.
                    Assert.Equal( new[] { "x=1", "plain line", "z=3" }, items( list ) ) ;
                    // The key before the first header belongs to no section, so A does not have
                    // it.
                    Assert.Equal( "", ini.ReadString( "A", "Lost", "" ) ) ;
                }
            }
            finally { File.Delete( path ) ; }
        }

        [Fact]
        public void WriteZoneWithAnEmptyListClearsTheStoredZoneOnSave()
        {
            string path = Path.GetTempFileName() ;
            try {
                File.WriteAllLines( path, new[] { "[S]", "Zone_1=a", "Zone_2=b" } ) ;
                using ( var ini = new DRAROVEL_Ini( null, path ) )
                using ( var empty = new DRAROVEL_StringList() ) {
                    // WriteZone writes into the current Section, so the section has to be chosen
                    // first.
                    ini.Section = "S" ;
                    ini.WriteZone( "Zone", empty, empty ) ;
                    ini.Save() ;
                }
                // Reading through a separate TMemIniFile shows what Save put on disk.
                using ( var ini = new TMemIniFile( path ) )
                    Assert.Equal( "none", ini.ReadString( "S", "Zone_1", "none" ) ) ;
            }
            finally { File.Delete( path ) ; }
        }

        [Fact]
        public void ASectionReadBeforeEraseOrClearIsNotReadAgain()
        {
            using ( var ini = new DRAROVEL_IniFile( "" ) ) {
                ini.WriteString( "A", "x", "old" ) ;
                Assert.Equal( "old", ini.ReadString( "A", "x", "" ) ) ;
                // After the erase, the next read must see the newly written value and not the
                // "old" one it read earlier.
                ini.EraseSection( "A" ) ;
                ini.WriteString( "A", "x", "new" ) ;
                Assert.Equal( "new", ini.ReadString( "A", "x", "" ) ) ;
                ini.Clear() ;
                // After Clear, the key is gone and the default comes back.
                Assert.Equal( "none", ini.ReadString( "A", "x", "none" ) ) ;
            }
        }
    }
}
