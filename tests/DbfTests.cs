/*
 * Builds a one-field dBASE table byte by byte in the temp folder and opens it read-only with
 * DRAROVEL_FileDBF. Reading the header and then the structure must give the row count written into
 * the header. The file is deleted even when an assertion fails.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // A DBF table read by DRAROVEL_FileDBF alone, with no layer.
    public class DbfTests
    {
        // dBASE III table: one character field NAME (5) and the rows given, code page byte 0x57.
        static string writeTable( params string[] _rows )
        {
            string path = Path.Combine( Path.GetTempPath(), "ndk-dbf-" + Guid.NewGuid().ToString( "N" ) + ".dbf" );
            using ( BinaryWriter w = new BinaryWriter( File.Create( path ) ) )
            {
                w.Write( new byte[] { 3, 126, 12, 13 } );
                w.Write( _rows.Length );
                // Header length 65: the 32-byte main header, one 32-byte field descriptor and the
                // 0x0D terminator.
                w.Write( (short)( 32 + 32 + 1 ) );
                // Record length 6: the one-byte deletion flag plus the five characters of NAME.
                w.Write( (short)( 1 + 5 ) );
                w.Write( new byte[17] );
                w.Write( (byte)0x57 );
                w.Write( new byte[2] );
                w.Write( Encoding.ASCII.GetBytes( "NAME\0\0\0\0\0\0\0C" ) );
                w.Write( new byte[4] );
                w.Write( new byte[] { 5, 0 } );
                w.Write( new byte[14] );
                w.Write( (byte)0x0D );
                foreach ( string r in _rows )
                    w.Write( Encoding.ASCII.GetBytes( " " + r.PadRight( 5 ) ) );
                w.Write( (byte)0x1A );
            }
            return path;
        }

        [Fact]
        public void TableWithoutLayerReadsItsHeaderAndStructure()
        {
            string path = writeTable( "one", "two", "three" );
            DRAROVEL_FileDBF dbf = new DRAROVEL_FileDBF( path, null, DRAROVEL_StreamMode.gisStreamRead, null, null );
            try {
                dbf.ReadHeader();
                dbf.ReadStructure();
                Assert.Equal( 3, dbf.RecordsCount );
            }
            finally { dbf.Dispose(); File.Delete( path ); }
        }
    }
}
