/*
 * Keeps a reference-counted cache of open database connections so that callers asking for the same
 * target share one live connection. Entries hold one of three kinds of connection: an ADO
 * connection keyed by a normalised connect string, an instance of a subclass of the abstract
 * connection base built through its metaclass and keyed by user, password, database and schema, or
 * an ADO.NET connection built from a provider factory and keyed by connect string and provider.
 * Each Open method searches the list for its key under one shared critical section. On a hit it
 * raises the count; on a miss it creates and opens a connection and appends a new entry only once
 * opening succeeds. The matching Close method finds the entry holding the given object, lowers the
 * count and, at zero, frees the entry, which closes its connection, so every Open must be paired
 * with one Close of the same kind.
 */
namespace LorlaRel.NDK {
    using LorlaRel.RTL;
	using System;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using System.IO.Compression;
	using System.Windows;
    using System.Data.Common;

    /// <summary>
    /// Base class for third party database connections.
    /// </summary>
    [StructLayout(LayoutKind.Auto,CharSet = CharSet.Auto)]
    [Name("DRAROVEL_AnyConnection")]
    public abstract class DRAROVEL_AnyConnection
                : DRAROVEL_ObjectDisposable
    {

        /// <summary>
        /// Server.
        /// </summary>
        protected internal string Server ;

        /// <summary>
        /// User name.
        /// </summary>
        protected internal string User ;

        /// <summary>
        /// Password.
        /// </summary>
        protected internal string Password ;

        /// <summary>
        /// Schema.
        /// </summary>
        protected internal string Schema ;

        /// <summary>
        /// Parameters.
        /// </summary>
        protected internal DRAROVEL_Strings Params;

        /// <summary>
        /// Open connection.
        /// </summary>
        [RTLName("Open", RTLNameAttribute.IncorrectCapitalization.FunctionNameIsLowerCase)]
        public abstract void Open();

        /// <summary>
        /// Close connection.
        /// </summary>
        [RTLName("Close", RTLNameAttribute.IncorrectCapitalization.FunctionNameIsLowerCase)]
        public abstract void Close();

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            {
                // FreeObject takes an object by ref, so the field goes through an object local and
                // is cast back to store whatever FreeObject leaves there; the parameter list is
                // released before base.doDestroy runs.
                object toFree = Params; __Global.FreeObject(ref toFree); Params = (DRAROVEL_Strings)toFree;
            }
            base.doDestroy();
        }

        /// <inheritdoc/>
        public DRAROVEL_AnyConnection()
        {
            // Params must exist from construction on, because OpenAny copies name/value pairs into
            // it right after creating the instance and before calling Open.
            Params   = new DRAROVEL_StringList();
        }


        /// <inheritdocs />
        public virtual DRAROVEL_AnyConnection.MetaClass GetMetaClass()
        {
            // Virtual, so a subclass can return its own metaclass; OpenAny relies on the metaclass
            // passed to it to build the concrete connection type through @new.
            return MetaClass.fInstance;
        }

        

        /// <summary>
        /// Metaclass of the object.
        /// </summary>
        [StructLayout(LayoutKind.Auto,CharSet = CharSet.Auto)]
        public class MetaClass
        {
            /// <summary>
            /// Created once when the type is initialised and exposed read-only through Instance, so
            /// every caller of the base metaclass gets the same object.
            /// </summary>
            internal static readonly DRAROVEL_AnyConnection.MetaClass fInstance = new DRAROVEL_AnyConnection.MetaClass();

            /// <summary>
            /// Metaclass instance.
            /// </summary>
            public static DRAROVEL_AnyConnection.MetaClass Instance { get { return fInstance; } }

            /// <summary>
            /// Actual type of the object.
            /// </summary>
            public virtual System.Type ActualType         { get { return typeof( DRAROVEL_AnyConnection ); } }

            /// <inheritdocs />
            public virtual object @new()
            {
                // This metaclass stands for the abstract base, so @new always throws; in OpenAny
                // the call sits before the try block, so no entry is added and the finally block
                // still releases the lock.
                throw new Exception("Cannot instantiate abstract object");
            }
        }
    }

    /// <summary>
    /// Shared connections across all layers.
    /// </summary>
    [StructLayout(LayoutKind.Auto,CharSet = CharSet.Auto)]
    [Name("DRAROVEL_SharedConnections")]
    public class DRAROVEL_SharedConnections : DRAROVEL_List, IDisposable
    {
        /// <inheritdoc/>
        protected void Dispose()
        {

            // Walks the list and frees every entry, and freeing an entry closes the connection it
            // holds.
            int i ;
            T_sharedConnection sc;
            {
                // With Count 0, stop is -1 and the i <= stop guard skips the loop; otherwise stop
                // is raised by one to become an exclusive bound, so Count 3 gives stop 2, then 3,
                // and i runs over 0, 1 and 2.
                int stop = Count-1;
                i = 0 ;
                if (i <= stop)
                {
                    for (stop += 1; i != stop; i++)
                    {
                        sc = this[i] as T_sharedConnection ;
                        { object toFree = sc; LorlaRel.RTL.__Global.FreeObject(ref toFree); sc = (T_sharedConnection)toFree; }
                    }
                }
            }

            // Tells the runtime that no finalizer needs to run for this list once its entries have
            // been freed.
            System.GC.SuppressFinalize( this );
        }

        /// <summary>
        /// Explicit interface member that forwards to the protected Dispose, so using blocks and
        /// IDisposable callers can reach the cleanup even though it is not public on the class.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose() ;
        }

        /// <summary>
        ///   Create connection to ADO wrapper.
        /// </summary>
        /// <param name="_connect_string">connection string</param>
        /// <param name="_user_name">user name</param>
        /// <param name="_password">password</param>
        /// <param name="_options">options eg. adUseClient</param>
        /// <returns>
        ///   ADO Wrapped connection
        /// </returns>
        [RTLName("OpenADO", RTLNameAttribute.IncorrectCapitalization.FunctionNameIsLowerCase)]
        public global::ADODB._Connection OpenADO(
            string _connect_string,
            string _user_name,
            string _password,
            int _options
        )
        {

            int i ;

            T_sharedConnection sc;
            string conn, nam;
            bool found;

            // Trimming first lets stripQuotes see the quotes themselves, so that an input of two
            // spaces, a quoted string and two spaces ends up as the bare string between the
            // quotes.
            conn = stripQuotes( LorlaRel.RTL.__Global.Trim( _connect_string ) );

            // A position at or after StringFirst means the text was found, and only then is the
            // FILE NAME value rewritten.
            if( LorlaRel.RTL.__Global.Pos( "FILE NAME", conn ) >= LorlaRel.RTL.__Global.StringFirst() )
            {
                // After this call both the cache key and the string handed to the ADO Open carry
                // the absolute form of the file path.
                conn = makeFileNameAbsolute( conn ) ;
            }

            // Enter is called before the try, so the finally block runs Leave only when the lock
            // was actually taken.
            LorlaRel.NDK.__Global.CriticalSectionSharedConnections().Enter();
            try
            {
                {
                    global::ADODB._Connection return_ado = default(global::ADODB._Connection);
                    return_ado = null;
                    // The key is the upper-cased connect string, so strings that differ only in
                    // letter case share one entry, while the connection itself is opened with conn
                    // in its original case.
                    nam = LorlaRel.RTL.__Global.UpperCase( conn ) ;
                    found = false ;
                    {
                        int stop = Count-1;
                        i = 0 ;
                        if (i <= stop)
                        {
                            for (stop += 1; i != stop; i++)
                            {
                                sc = this[i] as T_sharedConnection ;

                                // Linear search by key; the first match wins, and the loop stops
                                // there.
                                if( sc.sName == nam )
                                {
                                    // A hit hands out the existing connection and adds one to the
                                    // count, so the caller owes one CloseADO for this call.
                                    sc.iRef = sc.iRef + 1 ;
                                    found = true ;
                                    return_ado = sc.oADO ;
                                    break;
                                }
                            }
                        }
                    }
                    if( !found )
                    {
                        sc = new T_sharedConnection();
                        sc.sName = nam ;
                        sc.iRef  = 1 ;
                        // On a miss a fresh entry starts with a count of 1, and the key and a new
                        // ADO connection object are stored in it.
                        sc.oADO  = new global::ADODB.ConnectionClass() ;

                        try
                        {
                            // The entry is added to the list only after Open returns, so a failed
                            // open leaves the list unchanged.
                            sc.oADO.Open( conn ,
                                          _user_name,
                                          _password,
                                          0
                                        ) ;
                            return_ado = sc.oADO ;
                            Add( sc )  ;
                        }
                        catch( Exception )
                        {
                            // On failure the half-built entry is freed, which closes the ADO
                            // object only if it is not already closed, and throw rethrows the
                            // original exception with its stack intact.
                            return_ado = null ;
                            { object toFree = sc; LorlaRel.RTL.__Global.FreeObject(ref toFree); sc = (T_sharedConnection)toFree; }
                            throw ;
                        }
                    }



                    return return_ado ;
                }
            }
            finally
            {
                LorlaRel.NDK.__Global.CriticalSectionSharedConnections().Leave();
            }
        }

        /// <summary>
        ///   Close of Drop connection to ADO wrapper.
        /// </summary>
        /// <param name="_conn">ADO connection</param>
        [RTLName("CloseADO", RTLNameAttribute.IncorrectCapitalization.FunctionNameIsLowerCase)]
        public void CloseADO(
            global::ADODB._Connection _conn
        )
        {

            int i ;
            T_sharedConnection sc;

            // Reads the critical-section field directly rather than through the accessor, and
            // returns at once when it is null, before any lock is taken.
            if( LorlaRel.NDK.__Global.oCriticalSectionSharedConnections == null )
                return;

            LorlaRel.NDK.__Global.CriticalSectionSharedConnections().Enter();
            try
            {
                // The null check sits inside the try, so the early return still passes through the
                // finally block that leaves the lock.
                if( _conn == null )
                    return ;

                {
                    int stop = Count-1;
                    i = 0 ;
                    if (i <= stop)
                    {
                        for (stop += 1; i != stop; i++)
                        {
                            sc = this[i] as T_sharedConnection ;

                            // Entries are matched by the connection object they hold, not by key,
                            // so the caller must pass the very object OpenADO returned.
                            if( sc.oADO == _conn )
                            {
                                sc.iRef = sc.iRef - 1 ;
                                // Two OpenADO calls with the same string give a count of 2; the
                                // first CloseADO leaves 1 and keeps the entry, while the second
                                // reaches 0, frees the entry, closes the connection and removes
                                // slot i; the break follows at once, so the shifted indices are
                                // never read.
                                if( sc.iRef <= 0 )
                                {
                                    { object toFree = sc; LorlaRel.RTL.__Global.FreeObject(ref toFree); sc = (T_sharedConnection)toFree; }
                                    Delete( i );
                                }
                                break ;
                            }
                        }
                    }
                }

            }
            finally
            {
                LorlaRel.NDK.__Global.CriticalSectionSharedConnections().Leave();
            }
        }

        /// <summary>
        ///   Create connection to any third party database engine.
        /// </summary>
        /// <param name="_user_name">user name</param>
        /// <param name="_password">password</param>
        /// <param name="_database">host name</param>
        /// <param name="_schema">optional default schema</param>
        /// <param name="_params">additional parameters</param>
        /// <param name="_class">class to be instantiated</param>
        /// <returns>
        ///   Any wrapped connection
        /// </returns>
        [RTLName("OpenAny", RTLNameAttribute.IncorrectCapitalization.FunctionNameIsLowerCase)]
        public DRAROVEL_AnyConnection OpenAny(
            string _user_name,
            string _password,
            string _database,
            string _schema,
            DRAROVEL_Strings _params,
            DRAROVEL_AnyConnection.MetaClass _class
        )
        {

            // The whole lookup, creation and open run under the same critical section as the other
            // Open and Close methods.
            LorlaRel.NDK.__Global.CriticalSectionSharedConnections().Enter();
            try
            {
                int i ;
                T_sharedConnection sc;

                string nam;
                bool found;

                {
                    DRAROVEL_AnyConnection return_ado = default(DRAROVEL_AnyConnection);
                    return_ado = null;
                    // The key joins the trimmed user, password, database and schema with dots and
                    // upper-cases the result, so user sa, password pw, database host and an empty
                    // schema give SA.PW.HOST. as the key; the parameter list plays no part in it.
                    nam = LorlaRel.RTL.__Global.UpperCase( LorlaRel.RTL.__Global.Trim( _user_name ) + "." +
                                          LorlaRel.RTL.__Global.Trim( _password ) + "." +
                                          LorlaRel.RTL.__Global.Trim( _database ) + "." +
                                          LorlaRel.RTL.__Global.Trim( _schema ) ) ;
                    found = false ;
                    {
                        int stop = Count-1;
                        i = 0 ;
                        if (i <= stop)
                        {
                            for (stop += 1; i != stop; i++)
                            {
                                sc = this[i] as T_sharedConnection ;

                                if( sc.sName == nam )
                                {
                                    sc.iRef = sc.iRef + 1 ;
                                    found = true ;
                                    return_ado = sc.oAny ;
                                    break;
                                }
                            }
                        }
                    }
            
                    if( !found )
                    {
                        sc = new T_sharedConnection();
                        sc.sName = nam ;
                        sc.iRef  = 1 ;
                        // The metaclass decides which concrete class is built; the result is cast
                        // with as before its fields are set.
                        sc.oAny  = _class.@new() as DRAROVEL_AnyConnection;
                        // The fields receive the arguments as passed, untrimmed, even though the
                        // key was built from trimmed values.
                        sc.oAny.User     = _user_name;
                        sc.oAny.Password = _password;
                        sc.oAny.Server   = _database;
                        sc.oAny.Schema   = _schema;

                        {
                            // Each name from the caller's list is copied, with the value looked up
                            // under that name, into the new connection's own Params, so the
                            // subclass can read them inside Open.
                            int stop = _params.Count - 1;
                            i = 0 ;
                            if (i <= stop)
                            {
                                for (stop += 1; i != stop; i++)
                                {
                                    sc.oAny.Params.set_Values( _params.get_Names(i) ,
                                                                _params.get_Values( _params.get_Names(i)
                                                            )
                                                          );
                                }
                            }
                        }


                        try
                        {
                            // Open is called only after credentials, server, schema and parameters
                            // are all in place, and the entry is added only once it returns.
                            sc.oAny.Open() ;
                            return_ado = sc.oAny ;
                            Add( sc )  ;
                        }
                        catch( Exception )
                        {
                            // Freeing the failed entry calls Close on the new connection and frees
                            // it before the exception is rethrown.
                            return_ado = null ;
                            { object toFree = sc; LorlaRel.RTL.__Global.FreeObject(ref toFree); sc = (T_sharedConnection)toFree; }
                            throw ;
                        }
                    }

                    return return_ado ;
                }
            }
            finally
            {
                LorlaRel.NDK.__Global.CriticalSectionSharedConnections().Leave();
            }
        }

        /// <summary>
        ///   Close of Drop third party database connection.
        /// </summary>
        /// <param name="_conn">connection</param>
        [RTLName("CloseAny", RTLNameAttribute.IncorrectCapitalization.FunctionNameIsLowerCase)]
        public void CloseAny(
            DRAROVEL_AnyConnection _conn
        )
        {

            int i ;
            T_sharedConnection sc;

            // As in CloseADO, a null critical-section field causes a return before any locking.
            if( LorlaRel.NDK.__Global.oCriticalSectionSharedConnections == null )
                return ;

            LorlaRel.NDK.__Global.CriticalSectionSharedConnections().Enter();
            try
            {
                if( _conn == null )
                    return ;

                {
                    int stop = Count-1;
                    i = 0 ;
                    if (i <= stop)
                    {
                        for (stop += 1; i != stop; i++)
                        {
                            sc = this[i] as T_sharedConnection ;

                            // Matches by the returned connection object, so closing a different
                            // instance with equal settings finds nothing and changes no count.
                            if( sc.oAny == _conn )
                            {
                                sc.iRef = sc.iRef - 1 ;
                                // At zero the entry is freed, which closes and frees the
                                // connection, and it is removed from the list before the loop
                                // ends.
                                if( sc.iRef <= 0 )
                                {
                                    { object toFree = sc; LorlaRel.RTL.__Global.FreeObject(ref toFree); sc = (T_sharedConnection)toFree; }
                                    Delete( i );
                                }
                                break ;
                            }
                        }
                    }
                }

            }
            finally
            {
                LorlaRel.NDK.__Global.CriticalSectionSharedConnections().Leave();
            }
        }

        /// <summary>
        ///   Create connection to third party database engine.
        /// </summary>
        /// <param name="_connectString">connect string</param>
        /// <param name="_provider">provider name (eg MySql.Data.MySqlClient)</param>
        /// <param name="_params">additional parameters</param>
        /// <returns>
        ///   ADO.Net wrapped connection
        /// </returns>
        [RTLName("OpenADONET", RTLNameAttribute.IncorrectCapitalization.FunctionNameIsLowerCase)]
        public System.Data.Common.DbConnection OpenADONET(
            string _connectString,
            string _provider,
            DRAROVEL_Strings _params
        )
        {

            LorlaRel.NDK.__Global.CriticalSectionSharedConnections().Enter();
            try
            {
                int i ;
                T_sharedConnection sc;

                string nam;
                bool found;

                {
                    System.Data.Common.DbConnection return_ado = default(System.Data.Common.DbConnection);
                    return_ado = null;
                    // The key is the trimmed connect string and the trimmed provider, each
                    // followed by a dot and upper-cased, so Server=h;Database=d with
                    // MySql.Data.MySqlClient gives SERVER=H;DATABASE=D.MYSQL.DATA.MYSQLCLIENT. as
                    // the key.
                    nam = LorlaRel.RTL.__Global.UpperCase( LorlaRel.RTL.__Global.Trim( _connectString ) +
                                          "." + LorlaRel.RTL.__Global.Trim( _provider ) + "." ) ;
                    found = false ;
                    {
                        int stop = Count-1;
                        i = 0 ;
                        if (i <= stop)
                        {
                            for (stop += 1; i != stop; i++)
                            {
                                sc = this[i] as T_sharedConnection ;

                                if( sc.sName == nam )
                                {
                                    sc.iRef = sc.iRef + 1 ;
                                    found = true ;
                                    return_ado = sc.oADONET ;
                                    break;
                                }
                            }
                        }
                    }

                    if( !found )
                    {
                        sc = new T_sharedConnection();
                        sc.sName = nam ;
                        sc.iRef  = 1 ;


                        try
                        {
                            // Creation sits inside the try, so both a factory error, which
                            // createConnection wraps, and a null connection, whose Open call then
                            // throws, lead to the same cleanup and rethrow.
                            sc.oADONET = createConnection( _provider, _connectString );
                            sc.oADONET.Open();
                            return_ado = sc.oADONET;
                            Add( sc )  ;
                        }
                        catch( Exception )
                        {
                            return_ado = null ;
                            { object toFree = sc; LorlaRel.RTL.__Global.FreeObject(ref toFree); sc = (T_sharedConnection)toFree; }
                            throw ;
                        }
                    }

                    return return_ado ;
                }
            }
            finally
            {
                LorlaRel.NDK.__Global.CriticalSectionSharedConnections().Leave();
            }
        }

        /// <summary>
        ///   Close of Drop third party database connection.
        /// </summary>
        /// <param name="_conn">connection</param>
        [RTLName("CloseADONET", RTLNameAttribute.IncorrectCapitalization.FunctionNameIsLowerCase)]
        public void CloseADONET(
            System.Data.Common.DbConnection _conn
        )
        {

            int i ;
            T_sharedConnection sc;

            // Same early return as the other Close methods when the critical-section field was
            // never set.
            if( LorlaRel.NDK.__Global.oCriticalSectionSharedConnections == null )
                return ;

            LorlaRel.NDK.__Global.CriticalSectionSharedConnections().Enter();
            try
            {
                if( _conn == null )
                    return ;

                {
                    int stop = Count-1;
                    i = 0 ;
                    if (i <= stop)
                    {
                        for (stop += 1; i != stop; i++)
                        {
                            sc = this[i] as T_sharedConnection ;

                            // Matches the entry whose ADO.NET connection is the very object passed
                            // in.
                            if( sc.oADONET == _conn )
                            {
                                sc.iRef = sc.iRef - 1 ;
                                // At zero the entry is freed, which closes the DbConnection and
                                // frees it, and its slot is removed before the break.
                                if( sc.iRef <= 0 )
                                {
                                    { object toFree = sc; LorlaRel.RTL.__Global.FreeObject(ref toFree); sc = (T_sharedConnection)toFree; }
                                    Delete( i );
                                }
                                break ;
                            }
                        }
                    }
                }

            }
            finally
            {
                LorlaRel.NDK.__Global.CriticalSectionSharedConnections().Leave();
            }
        }

        /// <summary>
        /// Create a new object.
        /// </summary>
        public DRAROVEL_SharedConnections()
        {
            
        }


        /// <summary>
        /// Treats the connect string as a list of name=value items separated by semicolons,
        /// replaces the FILE NAME value with its absolute path, and joins the items again.
        /// </summary>
        private string makeFileNameAbsolute(
               string           a
            ) {
               int    i ;
               DRAROVEL_StringList l ;
               DRAROVEL_Tokenizer  t ;
               string res = null ;

               l = new DRAROVEL_StringList() ;
               try {
                  t = new DRAROVEL_Tokenizer() ;
                  try {
                     // Splits on semicolons only; the tokenizer is freed in the finally block even
                     // if Execute or the copy loop throws.
                     t.Execute( a, new char[] { ';' } ) ;

                     for( i = 0 ; i <= t.Result.Count - 1 ; i++ ) {
                        l.Add( t.Result[ i ] ) ;
                     }
                  }
                  finally {
                     { object toFree = t; LorlaRel.RTL.__Global.FreeObject(ref toFree); t = (DRAROVEL_Tokenizer)toFree; }
                  }

                  // The value read under FILE NAME is passed to GetPathAbsolute with an empty base
                  // and written back under the same name.
                  l.set_Values( "FILE NAME" , LorlaRel.RTL.__Global.GetPathAbsolute( "" ,
                                          l.get_Values( "FILE NAME" )
                                      )
                               );
                  // Rebuilds the string by placing the first item bare and prefixing each later
                  // item with a semicolon, so items A and B give A;B.
                  for( i = 0 ; i <= l.Count - 1 ; i++ ) {
                     if( i == 0 )
                        res = l[ i ] ;
                     else
                        res = res + ";" + l[ i ] ;
                  }

               }
               finally {
                  { object toFree = l; LorlaRel.RTL.__Global.FreeObject(ref toFree); l = (DRAROVEL_StringList)toFree; }
               }
               return res ;
            }

            /// <summary>
            /// Removes a leading double quote, and a trailing one only when a leading one was
            /// present; a string that ends in a quote without starting with one keeps it.
            /// </summary>
            private  string  stripQuotes(
               string          a
            ) {
               int     p ;
               int     k ;
               int     len ;
               bool    q ;

               // Indices are relative to StringFirst, so the same code works whatever base index
               // the string helpers use.
               if( a[ LorlaRel.RTL.__Global.StringFirst() ] == '\"' ) {
                  p = LorlaRel.RTL.__Global.StringFirst() + 1 ;
                  q = true ;
               }
               else {
                  p = LorlaRel.RTL.__Global.StringFirst() ;
                  q = false ;
               }
               len = LorlaRel.RTL.__Global.StringLast( a ) ;
               // With StringFirst 1 and StringLast 4 for a quoted two-letter string, p is 2 and k
               // is 3, so Copy takes 3 - 2 + 1 = 2 characters, the text between the quotes.
               if( q &&
                   ( a[ len ] == '\"' ) ) {
                  k = len - 1 ;
               }
               else {
                  k = len ;
               }

               return LorlaRel.RTL.__Global.Copy( a, p, k - p + 1 ) ;
            }

            /// <summary>
            /// Looks up the provider factory by the given name, creates a connection and sets its
            /// connect string, but does not open it; OpenADONET does that.
            /// </summary>
            private  DbConnection  createConnection(
               string provider, string connect
            ) {
               DbProviderFactory fact ;
               DbConnection dbConn = null ;
               

                  try {
                     fact = DbProviderFactories.GetFactory( provider ) ;

                     // A null factory or a null connection leaves dbConn null, and the caller
                     // receives that value unchanged.
                     if( fact != null )
                        dbConn = fact.CreateConnection() ;
                     if( dbConn != null )
                        dbConn.ConnectionString = connect ;
                  }
                  catch( Exception exception )
                  {
                     // Any failure in the lookup or creation is rethrown as EGIS_Exception,
                     // carrying a resource message and the message of the original exception.
                     throw new EGIS_Exception( LorlaRel.RTL.__Global._rsrc( ref LorlaRel.RTL.__Global.GIS_RS_ERR_LAYERSQLERROR ), exception.Message, 0 ) ;
                  }

               return dbConn;
            }

    }



    /// <summary>
    /// One cache entry: sName is the lookup key, iRef counts the open handles given out, and only
    /// the connection field for the Open method that created the entry is set.
    /// </summary>
    [StructLayout(LayoutKind.Auto,CharSet = CharSet.Auto)]
    internal class T_sharedConnection
                : DRAROVEL_ObjectDisposable
    {
        protected internal string sName ;
        protected internal int    iRef ;
        protected internal global::ADODB._Connection oADO ;
        protected internal DRAROVEL_AnyConnection oAny ;
        protected internal System.Data.Common.DbConnection oADONET ;

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            // The ADO connection is closed only when its state is not closed, and the field is
            // then cleared so the object is no longer referenced.
            if( oADO != null )
            {
                if( oADO.State != (int)ADODB.ObjectStateEnum.adStateClosed )
                    oADO.Close() ;
                oADO = null ;
            }

            if( oAny != null )
            {
                // The third-party connection is closed and then freed through FreeObject, so its
                // own doDestroy releases its parameter list.
                oAny.Close() ;
                { object toFree = oAny; LorlaRel.RTL.__Global.FreeObject(ref toFree); oAny = (DRAROVEL_AnyConnection)toFree; }
            }

            if( oADONET != null )
            {
                // The ADO.NET connection is closed and then freed in the same way before the base
                // cleanup runs last.
                oADONET.Close() ;
                { object toFree = oADONET; LorlaRel.RTL.__Global.FreeObject(ref toFree); oADONET = (System.Data.Common.DbConnection)toFree; }
            }

            base.doDestroy();
        }

        public T_sharedConnection()
        {
            
        }


    }

}
