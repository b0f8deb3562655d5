// Part of the stand-in for the ADODB COM library: the OLE DB providers and ODBC drivers that ADO
// reaches do not exist here, so Connection.Open hands the connection on to the ADO.NET provider
// serving the same database, and turns the OLE DB / ODBC connection string into that provider's:
//   Provider=SQLite... / Driver={SQLite3 ODBC Driver}          -> System.Data.SQLite or Microsoft.Data.Sqlite
//   Provider=PostgreSQL... / PGNP... / Driver={PostgreSQL ...}  -> Npgsql
//   Provider=MySQL... / MySqlProv / Driver={MySQL ...} / MariaDB -> MySqlConnector
//   Provider=SQLOLEDB / SQLNCLI... / MSOLEDBSQL...             -> System.Data.SqlClient
//   any other Driver= / DSN= string                             -> System.Data.Odbc, as it is
//   any other Provider= string (Jet, ACE, Oracle, ...)          -> System.Data.OleDb, as it is
// "File Name=x.udl" (a Microsoft Data Link file) is read as ADO reads it. A provider that is not
// part of the framework is taken from the DbProviderFactories registration of its invariant name,
// else from its assembly beside the program; when neither has it, Open fails with ADO error 3706
// ("Provider cannot be found").
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Text;

namespace ADODB
{
    internal static class Providers
    {
        private enum Kind { Sqlite, PostgreSql, MySql, SqlServer, Odbc, OleDb }

        /// <summary>
        ///   Factory of the ADO.NET provider that serves the OLE DB / ODBC connection string
        ///   _connect, and in _target the connection string in that provider's terms (with _user
        ///   and _password when they are not empty).
        /// </summary>
        internal static DbProviderFactory Resolve( string _connect, string _user, string _password, out string _target )
        {
            if ( string.IsNullOrWhiteSpace( _connect ) )
                throw Errors.Raise( 3706, "Provider cannot be found. It may not be properly installed." );

            bool odbc = !contains( _connect, "Provider=" ) &&
                        ( contains( _connect, "Driver=" ) || contains( _connect, "DSN=" ) );
            DbConnectionStringBuilder src = parse( _connect, odbc );

            string udl = value( src, "File Name" );
            if ( !string.IsNullOrEmpty( udl ) )
            {
                src.Remove( "File Name" );
                string linked = readUdl( udl );
                odbc = !contains( linked, "Provider=" ) &&
                       ( contains( linked, "Driver=" ) || contains( linked, "DSN=" ) );
                DbConnectionStringBuilder l = parse( linked, odbc );
                foreach ( string k in src.Keys )
                    l[k] = src[k];
                src = l;
            }

            string provider = value( src, "Provider" ) ?? "";
            string driver   = value( src, "Driver" ) ?? "";
            Kind kind = classify( provider, driver, odbc );

            DbConnectionStringBuilder dst = new DbConnectionStringBuilder();
            DbProviderFactory factory;
            switch ( kind )
            {
                case Kind.Sqlite:
                    dst["Data Source"] = first( src, "Data Source", "Database", "Location", "Initial Catalog" ) ?? "";
                    factory = find( "System.Data.SQLite", "System.Data.SQLite.SQLiteFactory, System.Data.SQLite" ) ??
                              find( "Microsoft.Data.Sqlite", "Microsoft.Data.Sqlite.SqliteFactory, Microsoft.Data.Sqlite" );
                    break;

                case Kind.PostgreSql:
                {
                    string host = first( src, "Host", "Server", "Data Source" ) ?? "localhost";
                    string port = first( src, "Port" );
                    int p = host.LastIndexOf( ':' );
                    if ( ( p > 0 ) && ( host.IndexOf( ':' ) == p ) )
                    {
                        if ( port == null )
                            port = host.Substring( p + 1 );
                        host = host.Substring( 0, p );
                    }
                    dst["Host"] = host;
                    if ( !string.IsNullOrEmpty( port ) )
                        dst["Port"] = port;
                    set( dst, "Database", first( src, "Location", "Initial Catalog", "Database" ) );
                    set( dst, "Username", string.IsNullOrEmpty( _user ) ? first( src, "User ID", "UID", "User", "Username" ) : _user );
                    set( dst, "Password", string.IsNullOrEmpty( _password ) ? first( src, "Password", "PWD" ) : _password );
                    factory = find( "Npgsql", "Npgsql.NpgsqlFactory, Npgsql" );
                    break;
                }

                case Kind.MySql:
                    set( dst, "Server", first( src, "Server", "Data Source", "Host" ) ?? "localhost" );
                    set( dst, "Port", first( src, "Port" ) );
                    set( dst, "Database", first( src, "Database", "Initial Catalog", "Location" ) );
                    set( dst, "User ID", string.IsNullOrEmpty( _user ) ? first( src, "User ID", "UID", "User" ) : _user );
                    set( dst, "Password", string.IsNullOrEmpty( _password ) ? first( src, "Password", "PWD" ) : _password );
                    factory = find( "MySqlConnector", "MySqlConnector.MySqlConnectorFactory, MySqlConnector" );
                    break;

                case Kind.SqlServer:
                    set( dst, "Data Source", first( src, "Data Source", "Server", "Address" ) );
                    set( dst, "Initial Catalog", first( src, "Initial Catalog", "Database" ) );
                    set( dst, "Integrated Security", first( src, "Integrated Security", "Trusted_Connection" ) );
                    set( dst, "Persist Security Info", first( src, "Persist Security Info" ) );
                    set( dst, "Connect Timeout", first( src, "Connect Timeout", "Timeout" ) );
                    set( dst, "Application Name", first( src, "Application Name" ) );
                    set( dst, "Workstation ID", first( src, "Workstation ID" ) );
                    set( dst, "User ID", string.IsNullOrEmpty( _user ) ? first( src, "User ID", "UID" ) : _user );
                    set( dst, "Password", string.IsNullOrEmpty( _password ) ? first( src, "Password", "PWD" ) : _password );
                    factory = System.Data.SqlClient.SqlClientFactory.Instance;
                    break;

                case Kind.Odbc:
                    dst = new DbConnectionStringBuilder( true );
                    foreach ( string k in src.Keys )
                        dst[k] = src[k];
                    set( dst, "UID", _user );
                    set( dst, "PWD", _password );
                    factory = System.Data.Odbc.OdbcFactory.Instance;
                    break;

                default:
                    foreach ( string k in src.Keys )
                        dst[k] = src[k];
                    set( dst, "User ID", _user );
                    set( dst, "Password", _password );
                    factory = System.Data.OleDb.OleDbFactory.Instance;
                    break;
            }

            if ( factory == null )
                throw Errors.Raise( 3706, "Provider cannot be found. It may not be properly installed. (no ADO.NET provider for \"" +
                                          ( provider.Length > 0 ? provider : driver ) + "\")" );
            _target = dst.ConnectionString;
            return factory;
        }

        private static Kind classify( string _provider, string _driver, bool _odbc )
        {
            string p = _provider.ToUpperInvariant();
            string d = _driver.ToUpperInvariant();
            if ( p.StartsWith( "SQLITE" ) || d.Contains( "SQLITE" ) )
                return Kind.Sqlite;
            if ( p.StartsWith( "POSTGRES" ) || p.StartsWith( "PGNP" ) || d.Contains( "POSTGRES" ) )
                return Kind.PostgreSql;
            if ( p.StartsWith( "MYSQL" ) || p.StartsWith( "MARIADB" ) || d.Contains( "MYSQL" ) || d.Contains( "MARIADB" ) )
                return Kind.MySql;
            if ( p.StartsWith( "SQLOLEDB" ) || p.StartsWith( "SQLNCLI" ) || p.StartsWith( "MSOLEDBSQL" ) )
                return Kind.SqlServer;
            return _odbc ? Kind.Odbc : Kind.OleDb;
        }

        private static DbProviderFactory find( string _invariant, string _typeName )
        {
            try
            {
                return DbProviderFactories.GetFactory( _invariant );
            }
            catch ( Exception )
            {
                // not registered: look for the provider's assembly
            }
            Type t;
            try
            {
                t = Type.GetType( _typeName, false );
            }
            catch ( Exception )
            {
                t = null;
            }
            if ( t == null )
                return null;
            FieldInfo f = t.GetField( "Instance", BindingFlags.Public | BindingFlags.Static );
            return f == null ? null : f.GetValue( null ) as DbProviderFactory;
        }

        private static DbConnectionStringBuilder parse( string _s, bool _odbc )
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder( _odbc );
            try
            {
                b.ConnectionString = _s.Trim().TrimEnd( ';' );
            }
            catch ( ArgumentException e )
            {
                throw Errors.Raise( 3001, "Arguments are of the wrong type, are out of acceptable range, or are in conflict with one another. (" + e.Message + ")" );
            }
            return b;
        }

        // Connection string of a Microsoft Data Link file: the first line that is neither empty,
        // a section header nor a comment (the file is UTF-16 with a byte order mark).
        private static string readUdl( string _path )
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines( _path, Encoding.Unicode );
            }
            catch ( Exception e )
            {
                throw Errors.Raise( 3706, "Provider cannot be found. It may not be properly installed. (" + e.Message + ")" );
            }
            foreach ( string line in lines )
            {
                string l = line.Trim();
                if ( ( l.Length == 0 ) || l.StartsWith( "[" ) || l.StartsWith( ";" ) )
                    continue;
                return l;
            }
            throw Errors.Raise( 3706, "Provider cannot be found. It may not be properly installed. (empty data link file " + _path + ")" );
        }

        private static bool contains( string _s, string _key )
        {
            return _s.IndexOf( _key, StringComparison.OrdinalIgnoreCase ) >= 0;
        }

        private static string value( DbConnectionStringBuilder _b, string _key )
        {
            object v;
            return _b.TryGetValue( _key, out v ) && ( v != null ) ? Convert.ToString( v ) : null;
        }

        private static string first( DbConnectionStringBuilder _b, params string[] _keys )
        {
            foreach ( string k in _keys )
            {
                string v = value( _b, k );
                if ( !string.IsNullOrEmpty( v ) )
                    return v;
            }
            return null;
        }

        private static void set( DbConnectionStringBuilder _b, string _key, string _value )
        {
            if ( !string.IsNullOrEmpty( _value ) )
                _b[_key] = _value;
        }
    }
}
