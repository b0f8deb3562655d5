using System;
using System.Reflection;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // DRAROVEL_DbLibpq against the PostgreSQL that tests/run.sh starts (tests/pgserver.sh); libpq
    // finds it through PGHOST, PGPORT, PGUSER and PGDATABASE, which tests/run.sh sets.
    public class LibpqTests
    {
        // InitializeProvider binds libpq by hidden names; the same project helpers bind it here
        // by the names that libpq exports.
        static DRAROVEL_DbLibpq connect()
        {
            IntPtr h = __Global.LoadLibraryWithinHinstance( "libpq.dll" );
            Assert.NotEqual( IntPtr.Zero, h );
            foreach ( FieldInfo f in typeof( __Global ).GetFields( BindingFlags.Public | BindingFlags.Static ) )
                if ( f.Name.StartsWith( "PQ" ) && f.Name.EndsWith( "Proc" ) )
                    f.SetValue( null, LorlaRel.RTL.Windows.GetProcAddress( h, f.Name.Substring( 0, f.Name.Length - 4 ) ) );
            DRAROVEL_StringList dialect = new DRAROVEL_StringList();
            dialect.Add( "NamingConvention=63" );
            DRAROVEL_DbLibpq db = new DRAROVEL_DbLibpq();
            db.sqlInitialize( new DRAROVEL_StringList(), dialect );
            db.sqlConnect( new DRAROVEL_StringList() );
            return db;
        }

        [Fact]
        public void ParameterisedQueryReturnsTheRowAskedFor()
        {
            DRAROVEL_DbLibpq db = connect();
            try {
                string sql = "SELECT name FROM ndk_rows WHERE uid = " + db.safeParam( "uid" );
                db.sqlQuerySetParam( 0, "uid", 2 );
                db.sqlQueryOpen( sql, 0 );
                Assert.Equal( "two", db.sqlQueryGetField( "name", 0 ) );
                // the same text with another value is run again, not rewound
                db.sqlQuerySetParam( 0, "uid", 3 );
                db.sqlQueryOpen( sql, 0 );
                Assert.Equal( "three", db.sqlQueryGetField( "name", 0 ) );
            }
            finally { db.sqlDisconnect(); }
        }

        [Fact]
        public void NameThatStartsAnotherAndValueNotNamedAreBoundRight()
        {
            DRAROVEL_DbLibpq db = connect();
            try {
                db.sqlQuerySetParam( 0, "u", 1 );
                db.sqlQuerySetParam( 0, "u2", 3 );
                db.sqlQuerySetParam( 0, "unused", "x" );
                db.sqlQueryOpen( "SELECT count(*)::int4 AS n FROM ndk_rows WHERE uid IN (" +
                                 db.safeParam( "u" ) + ", " + db.safeParam( "u2" ) + ")", 0 );
                Assert.Equal( 2, db.sqlQueryGetField( "n", 0 ) );
            }
            finally { db.sqlDisconnect(); }
        }
    }
}
