/*
 * Tests DRAROVEL_DbSqlite with SQLite database files in the temp folder. The tests check three
 * things: freeing a provider whose middle cursor was closed, reading geometry BLOBs back with
 * their stored bytes and NULL ones as an empty array with size 0, and reporting the declared
 * widths of VARCHAR and NUMERIC columns.
 */
using System;
using System.IO;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // DRAROVEL_DbSqlite on a database file read through the system's libsqlite3.
    public class DbSqliteTests
    {
        /// <summary>
        /// Connects through a list of key=value lines, and InitializeProvider runs before
        /// sqlConnect. The empty file made by GetTempFileName is opened by SQLite as a new, empty
        /// database.
        /// </summary>
        static DRAROVEL_DbSqlite open( string _path )
        {
            DRAROVEL_DbSqlite db = new DRAROVEL_DbSqlite();
            db.InitializeProvider();
            DRAROVEL_StringList prm = new DRAROVEL_StringList();
            prm.Add( "Database=" + _path );
            db.sqlConnect( prm );
            return db;
        }

        [Fact]
        public void ProviderWithAClosedMiddleCursorIsDestroyed()
        {
            // No connection is made. With cursor 1 closed while cursor 2 stays open, Free must
            // finish without throwing.
            DRAROVEL_DbSqlite db = new DRAROVEL_DbSqlite();
            db.cursorOpen( 1 );
            db.cursorOpen( 2 );
            db.cursorClose( 1 );
            db.Free();
        }

        [Fact]
        public void GeometryIsReadWithItsStoredLengthAndNullGivesNoBytes()
        {
            string path = Path.GetTempFileName();
            DRAROVEL_DbSqlite db = open( path );
            try {
                db.sqlQueryOpen( "SELECT x'01020304' AS G", 0 );
                Assert.Equal( new byte[] { 1, 2, 3, 4 }, (byte[])db.sqlQueryGetGeomVAR( "G", "", 0 ) );
                db.sqlQueryOpen( "SELECT NULL AS G", 0 );
                // Starting at -1 makes the check below show that the call wrote 0 for a NULL
                // value.
                int size = -1;
                Assert.Empty( db.sqlQueryGetGeomPtr( "G", 0, ref size ) );
                Assert.Equal( 0, size );
            }
            finally { db.sqlDisconnect(); File.Delete( path ); }
        }

        [Fact]
        public void SizedColumnsKeepTheirDeclaredWidths()
        {
            string path = Path.GetTempFileName();
            DRAROVEL_DbSqlite db = open( path );
            try {
                // The table stays empty, so the widths 20 and 12,3 can only come from the declared
                // column types.
                db.sqlExec( "CREATE TABLE t ( s VARCHAR(20), n NUMERIC(12,3) )" );
                db.sqlQueryOpen( "SELECT s, n FROM t", 0 );
                var fields = new System.Collections.Generic.List<string>();
                db.sqlQueryStructure( "t", "", ( uid, name, type, width, dec, saved, bin ) =>
                    fields.Add( name + ":" + type + ":" + width + "," + dec ) );
                Assert.Equal( new[] { "s:" + DRAROVEL_FieldType.gisFieldTypeString + ":20,0",
                                      "n:" + DRAROVEL_FieldType.gisFieldTypeNumber + ":12,3" },
                              fields );
            }
            finally { db.sqlDisconnect(); File.Delete( path ); }
        }
    }
}
