/*
 * Wraps an Oracle Call Interface session for the data provider. It creates the OCI environment and
 * error handles, attaches to a server, starts a user session, and describes table columns and
 * object types into TFieldDesc records. Calls must follow a fixed order: Open runs initOCI,
 * allocates the service context, server and session handles from hEnv, and only after the session
 * exists allocates hDescribe and pins three spatial type descriptors through describeType. Pinned
 * descriptors are cached by type name in FTDOList, which GetNextField checks before describing an
 * object column's type. Close releases the session handles, and doDestroy closes before finishOCI
 * frees the environment they came from.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using LorlaRel.RTL;
using static LorlaRel.NDK.__Global;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Representation of Oracle Object connection.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal class TOCI_Connection : DRAROVEL_AnyConnection
    {

        #region internal

        /// <summary>
        /// Environment handle created by initOCI. Every other handle in this class is allocated
        /// from it, so it must outlive them all, and finishOCI frees it last.
        /// </summary>
        protected internal IntPtr
            hEnv;
        /// <summary>
        /// Error handle allocated right after hEnv. Every later OCI call in this class passes it,
        /// and checkError receives it together with each return code.
        /// </summary>
        protected internal IntPtr
            hError;
        /// <summary>
        /// Service context that Open links to hServer and hSession through attributes. Describes,
        /// the version query and the transaction calls all run against it.
        /// </summary>
        protected internal IntPtr
            hSvcCtx;
        /// <summary>
        /// Server handle that Open attaches to the Server string and Close detaches.
        /// </summary>
        protected internal IntPtr
            hServer;
        /// <summary>
        /// Session handle that carries the user name and password attributes until OCISessionBegin
        /// starts it.
        /// </summary>
        protected internal IntPtr
            hSession;
        /// <summary>
        /// Describe handle allocated near the end of Open. describeType and GetDescription both use
        /// it, so each describe replaces whatever the previous one left in it.
        /// </summary>
        protected internal IntPtr
            hDescribe;

        /// <summary>
        /// Pinned type descriptor for the geometry object type, filled by describeType during Open.
        /// </summary>
        protected internal IntPtr
            hGeometryTDO;
        /// <summary>
        /// Pinned type descriptor for the element-info array type, filled during Open.
        /// </summary>
        protected internal IntPtr
            hElemArrayTDO;
        /// <summary>
        /// Pinned type descriptor for the ordinate array type, filled during Open.
        /// </summary>
        protected internal IntPtr
            hOrdnArrayTDO;

        /// <summary>
        /// Set only once initOCI has created both hEnv and hError. Repeated initOCI calls then do
        /// nothing, and finishOCI frees only handles that exist.
        /// </summary>
        protected internal bool
            FOCIInited;
        /// <summary>
        /// True from a completed session attach in Open until the end of Close. Both methods return
        /// early on it, so Open on an open connection and Close on a closed one do nothing.
        /// </summary>
        protected internal bool
            FConnected;
        /// <summary>
        /// Server version text that Open reads through OCIServerVersion.
        /// </summary>
        protected internal string
            FVersion;
        protected internal DRAROVEL_StringList
            FTDOList;                                           // list of all loaded
                                                                // TDO descriptions

        protected internal bool FIsUnicode;

        /// <summary>
        ///   Initialize Oracle Call Interface fields and structures.
        /// </summary>
        protected void initOCI(
        )
        {
            // When the global fatal-error flag is set, nothing is created and the handle fields
            // keep their values.
            if ( GisIsFatalError ) return;

            if ( !FOCIInited )
            {
                int rc;
                // The object mode flag is combined in because describeType pins object types with
                // OCIObjectPin.
                int mode = (int)( TOCIConst.OCI_THREADED | TOCIConst.OCI_OBJECT );

                // With FIsUnicode, the environment uses the UTF-16 id for both the character and
                // national character sets. The same flag goes to every string conversion in this
                // class, so both sides agree on the encoding.
                if ( FIsUnicode )
                    rc = TOCIProvider.OCIEnvNlsCreate(
                                                  out hEnv, (uint)mode, 0, 0, 0, 0, 0, 0
                                                  ,
                                                  TOCIConst.OCI_UTF16ID, TOCIConst.OCI_UTF16ID
                                                );
                else
                    rc = TOCIProvider.OCIEnvCreate(
                                                              out hEnv, (uint)mode, 0, 0, 0, 0, 0, 0
                                                            );
                // No error handle exists yet, so a failure cannot be read through hError. Instead
                // it is thrown directly as EGIS_Exception, with message 201 naming the failed call
                // and carrying its return code.
                if ( rc != TOCIConst.OCI_SUCCESS )
                    throw new EGIS_Exception( GisFormatMessage( 201,
                                                                "DataProvider", "OCIEnvCreate" ),
                                              "OCIEnvCreate",
                                              rc
                                            );

                // The error handle is a child of the new environment. If this allocation fails,
                // hEnv already exists but FOCIInited stays false.
                rc = TOCIProvider.OCIHandleAlloc(
                                              hEnv, out hError, TOCIConst.OCI_HTYPE_ERROR,
                                              0, 0
                                             );
                if ( rc != TOCIConst.OCI_SUCCESS )
                   throw new EGIS_Exception( GisFormatMessage( 201,
                                                               "DataProvider", "OCIHandleAlloc" ),
                                             "OCIHandleAlloc",
                                             rc
                                           );

               // Set only after both handles exist.
               FOCIInited = true;
            }
        }

        /// <summary>
        ///   Finalize Oracle Call Interface handlers and structures.
        /// </summary>
        protected void finishOCI(
        )
        {

            // Pairs with the guard in initOCI, so a second call frees nothing.
            if ( FOCIInited )
            {
               // The error handle is freed before the environment that owns it.
               TOCIProvider.OCIHandleFree( hError, TOCIConst.OCI_HTYPE_ERROR );
               TOCIProvider.OCIHandleFree( hEnv, TOCIConst.OCI_HTYPE_ENV );

               // Zeroing the fields leaves no freed handle values behind for a later initOCI or
               // Open.
               hError = IntPtr.Zero;
               hEnv = IntPtr.Zero;

               FOCIInited = false;
            }
        }

        /// <summary>
        ///   Obtain Oracle type information.
        /// </summary>
        /// <param name="_typeName">
        ///   name of desctibed type
        /// </param>
        /// <returns>
        ///  created handle
        /// </returns>
        protected IntPtr describeType( string _typeName )
        {
            // Turns a type name into a pinned type descriptor in four steps: describe the name
            // into hDescribe, read the describe's parameter handle, read the type reference from
            // it, then pin that reference for the session. hEnv, hError, hSvcCtx and hDescribe
            // must already come from Open. The result is added to FTDOList under _typeName only
            // after every OCI step has been checked.
            IntPtr paramTDO;
            IntPtr objectTDO;
            IntPtr ori;
            int len;
            IntPtr pp;

            #region IDisposable
            pp = IntPtr.Zero ;
            ori = IntPtr.Zero;
            len = 0;
            #endregion

            // The name is copied to unmanaged memory in the encoding chosen by FIsUnicode, and len
            // receives the length that OCIDescribeAny takes.
            pp = StringToHGlobalOCI( _typeName, ref len, FIsUnicode ) ;
            try {
             TOCIProvider.checkError( TOCIProvider.OCIDescribeAny(
                                   hSvcCtx, hError, pp, (uint)len, TOCIConst.OCI_OTYPE_NAME, 0,
                                   TOCIConst.OCI_PTYPE_TYPE, hDescribe
                                 ),
                                 hError, FIsUnicode
                                );
            }
            finally {
             // The name buffer is freed whether or not the describe succeeds.
             FreeStringOCI( pp ) ;
            }
            // len is reused as the out target. The attribute value it receives is turned into a
            // pointer on the next line.
            TOCIProvider.checkError( TOCIProvider.OCIAttrGet(
                                  hDescribe, TOCIConst.OCI_HTYPE_DESCRIBE, out len, 0,
                                  TOCIConst.OCI_ATTR_PARAM, hError
                                ),
                                hError, FIsUnicode
                               );
            paramTDO = new IntPtr( len );
            // Reads the reference to the type descriptor object from the parameter handle.
            TOCIProvider.checkError( TOCIProvider.OCIAttrGet(
                                  paramTDO, TOCIConst.OCI_DTYPE_PARAM, out len, 0,
                                  TOCIConst.OCI_ATTR_REF_TDO, hError
                                ),
                                hError, FIsUnicode
                               );
            objectTDO = new IntPtr( len );

            // Pointer-sized unmanaged cell into which OCIObjectPin writes the address of the
            // pinned object.
            pp = System.Runtime.InteropServices.Marshal.AllocHGlobal(
                                     System.Runtime.InteropServices.Marshal.SizeOf( typeof( IntPtr ) )
                                   );
            try {
                // Session duration ties the pinned descriptor to the lifetime of the current
                // session.
                TOCIProvider.checkError(
                                     TOCIProvider.OCIObjectPin(
                                                 hEnv,
                                                 hError,
                                                 objectTDO,
                                                 0,
                                                 TOCIConst.OCI_PIN_ANY,
                                                 TOCIConst.OCI_DURATION_SESSION,
                                                 TOCIConst.OCI_LOCK_NONE,
                                                 pp ),
                                     hError, FIsUnicode
                                    );
                ori = System.Runtime.InteropServices.Marshal.ReadIntPtr( pp );
            }
            finally {
                // The cell is freed after its value is copied into ori, and also when the pin
                // fails.
                System.Runtime.InteropServices.Marshal.FreeHGlobal( pp );
            }

            var result = ori;

            // The key is the exact name passed in. GetNextField looks up the SCHEMA.TYPE string it
            // builds, so a type finds its cache entry only under that same spelling.
            FTDOList.AddObject( _typeName, new IntPtr( ori.ToInt64() ) ) ;
            return result;
        }

        protected override void doDestroy( )
        {
           // Close runs first because the session, server and context handles are children of
           // hEnv, which finishOCI frees.
           Close( ) ;
           finishOCI( ) ;

           // FreeObject takes a ref object, so the list goes through a local and the result is
           // cast back into the field.
           object tmp1 = FTDOList ;
           FreeObject( ref tmp1 ) ;
           FTDOList = (DRAROVEL_StringList)tmp1 ;

           base.doDestroy( )  ;
        }

        /// <summary>
        ///   Check whether a schema name can be safely used in a statement.
        /// </summary>
        /// <param name="_schema">schema name</param>
        /// <returns>
        ///   True if the name is a plain or a quoted identifier
        /// </returns>
        private static bool isSafeSchemaName( string _schema )
        {
            // Quoted form: at least two characters with a double quote at each end and none in
            // between. IndexOf scans the Length-2 inner characters starting at index 1, so "Sales
            // Data" written with its quotes passes, while "a"b" written the same way fails.
            if ( ( _schema.Length > 1 ) && ( _schema[ 0 ] == '"' ) &&
                 ( _schema[ _schema.Length - 1 ] == '"' )
               )
                return _schema.IndexOf( '"', 1, _schema.Length - 2 ) < 0 ;

            // Unquoted form allows only letters, digits, underscore, dollar and hash. HR_2$
            // passes; HR;X or a name containing a space fails. A lone quote character reaches this
            // loop and fails. An empty string passes, but SetCurrentSchema rejects empty names
            // before calling. char.IsLetterOrDigit also accepts non-ASCII letters.
            foreach ( char c in _schema )
            {
                if ( !char.IsLetterOrDigit( c ) && ( c != '_' ) && ( c != '$' ) && ( c != '#' ) )
                    return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        ///   Create instance of TOCIConnection.
        ///   <include file="Grammar.xml" path="LorlaRel/members[@name='general']/*"/>
        /// </summary>
        [SuppressMessage( "Microsoft.Performance", "CA1804:RemoveUnusedLocals",
                          MessageId = "_lsrs" )]
        public TOCI_Connection() : base( )
        {
            // Handles start at zero, which Close tests before freeing or ending anything.
            hEnv = System.IntPtr.Zero;
            hError = System.IntPtr.Zero;
            hSvcCtx = System.IntPtr.Zero;
            hServer = System.IntPtr.Zero;
            hSession = System.IntPtr.Zero;
            hDescribe = System.IntPtr.Zero;

            FOCIInited = false;
            FConnected = false;

            // Unicode mode is the default. The flag must be settled before Open, because initOCI
            // uses it to choose how the environment is created.
            FIsUnicode = true;

            // The type cache is kept sorted by type name.
            FTDOList = new DRAROVEL_StringList( );
            FTDOList.Sorted = true;
        }

        /// <summary>
        ///   Open sql connection.
        ///   <include file="Grammar.xml" path="LorlaRel/members[@name='general']/*"/>
        /// </summary>
        public override void Open( )
        {
            // Returns early on a fatal error, or when a session already exists.
            if ( GisIsFatalError ) return;

            if ( FConnected  )
                return;

            // Does nothing if the environment already exists, so opening again after Close reuses
            // hEnv and hError.
            initOCI();

            // The service context, server and session handles are all allocated as children of
            // hEnv.
            TOCIProvider.checkError( TOCIProvider.OCIHandleAlloc(
                                                    hEnv, out hSvcCtx, TOCIConst.OCI_HTYPE_SVCCTX, 0, 0
                                                  ),
                                     hError, FIsUnicode
                                   );
            TOCIProvider.checkError( TOCIProvider.OCIHandleAlloc(
                                                    hEnv, out hSvcCtx, TOCIConst.OCI_HTYPE_SVCCTX, 0, 0
                                                  ),
                                     hError, FIsUnicode
                                   );
            TOCIProvider.checkError( TOCIProvider.OCIHandleAlloc(
                                                    hEnv, out hServer, TOCIConst.OCI_HTYPE_SERVER, 0, 0
                                                  ),
                                     hError, FIsUnicode
                                   );
            TOCIProvider.checkError( TOCIProvider.OCIHandleAlloc(
                                                    hEnv, out hSession, TOCIConst.OCI_HTYPE_SESSION, 0, 0
                                                  ),
                                     hError, FIsUnicode
                                   );

            // p and i are reused for three strings. On each conversion, i receives the string's
            // length, and each buffer is freed in its own finally block.
            IntPtr p = IntPtr.Zero;
            int i = 0 ;
            p = StringToHGlobalOCI( Server, ref i, FIsUnicode );
            try {
            // The Server property is the connect string for the attach.
            TOCIProvider.checkError( TOCIProvider.OCIServerAttach( hServer, hError,
                                                       p,
                                                       i,
                                                       TOCIConst.OCI_DEFAULT ),
                                     hError, FIsUnicode );
            }
            finally {
             FreeStringOCI( p ) ;
            }
            // User name and password become session attributes before OCISessionBegin reads them.
            p = StringToHGlobalOCI( User, ref i, FIsUnicode );
            try {
            TOCIProvider.checkError( TOCIProvider.OCIAttrSet( hSession, TOCIConst.OCI_HTYPE_SESSION,
                                                  p,
                                                  (uint)i,
                                                  TOCIConst.OCI_ATTR_USERNAME, hError ),
                                     hError, FIsUnicode );
            }
            finally {
             FreeStringOCI( p ) ;
            }
            p = StringToHGlobalOCI( Password, ref i, FIsUnicode );
            try {
            TOCIProvider.checkError( TOCIProvider.OCIAttrSet( hSession, TOCIConst.OCI_HTYPE_SESSION,
                                                  p,
                                                  (uint)i,
                                                  TOCIConst.OCI_ATTR_PASSWORD, hError ),
                                     hError, FIsUnicode );
            }
            finally {
             FreeStringOCI( p ) ;
            }

            // The server must be set on the service context before a session can begin on that
            // context.
            TOCIProvider.checkError( TOCIProvider.OCIAttrSet( hSvcCtx,
                                                  TOCIConst.OCI_HTYPE_SVCCTX,
                                                  hServer, 0,
                                                  TOCIConst.OCI_ATTR_SERVER, hError ),
                                     hError, FIsUnicode );

            uint credt = 0 ;
            // OCI_CRED_EXT is used only when user, password and server are all empty. Any
            // non-empty value, such as a server with no user, selects database credentials.
            if ( IsStringEmpty( User ) && IsStringEmpty( Password ) &&
                 IsStringEmpty( Server )
               )
                credt = TOCIConst.OCI_CRED_EXT;
            else
                credt = TOCIConst.OCI_CRED_RDBMS;
            try {
            TOCIProvider.checkError( TOCIProvider.OCISessionBegin( hSvcCtx,
                                                       hError,
                                                       hSession, credt,
                                                       TOCIConst.OCI_DEFAULT ),
                                     hError, FIsUnicode );
            }
            catch {
             // A refused session leaves FConnected false, so Close skips this connection: the
             // server is detached here, and the handles go with hEnv when the caller frees it.
             TOCIProvider.OCIServerDetach( hServer, hError, TOCIConst.OCI_DEFAULT );
             throw;
            }
            // The started session is linked to the service context. FConnected is set only after
            // that, so any failure earlier in Open leaves Close with nothing to do.
            TOCIProvider.checkError( TOCIProvider.OCIAttrSet( hSvcCtx,
                                                  TOCIConst.OCI_HTYPE_SVCCTX,
                                                  hSession, 0,
                                                  TOCIConst.OCI_ATTR_SESSION, hError ),
                                     hError, FIsUnicode );
            FConnected = true;

            // The same 1024-byte size is passed to OCIServerVersion as the buffer limit.
            IntPtr ver = System.Runtime.InteropServices.Marshal.AllocHGlobal( 1024 );

            try {
             // The first two bytes are zeroed, so the buffer reads as an empty string in either
             // character width until the call writes into it.
             System.Runtime.InteropServices.Marshal.WriteInt16( ver, 0, (short)0) ;
             TOCIProvider.checkError( TOCIProvider.OCIServerVersion( hSvcCtx, hError, ver, 1024, 3 ),
                                      hError, FIsUnicode
                                    );
             // The text is converted with the same FIsUnicode flag used when the environment was
             // created.
             FVersion = PtrToStringOCI( ver, FIsUnicode ) ;
            }
            finally {
                System.Runtime.InteropServices.Marshal.FreeHGlobal( ver ) ;
            }

            // Runs on the new session before any describe. SetCurrentSchema does nothing for an
            // empty name or the user's own name.
            SetCurrentSchema( Schema );

            // The describe handle is allocated only now, and the three describeType calls below
            // depend on it.
            TOCIProvider.checkError( TOCIProvider.OCIHandleAlloc( hEnv, out hDescribe,
                                                   TOCIConst.OCI_HTYPE_DESCRIBE, 0, 0
                                                 ),
                                     hError, FIsUnicode );

            // The three spatial types are described and cached at connect time, so GetNextField
            // later finds them in FTDOList.
            hGeometryTDO
                = describeType( T_SDO_GEOMETRY.OBJECT_TYPE ) ;
            hElemArrayTDO
                = describeType( T_SDO_ELEM_INFO_ARRAY.ARRAY_TYPE ) ;
            hOrdnArrayTDO
                = describeType( T_SDO_ORDINATE_ARRAY.ARRAY_TYPE ) ;

        }

        /// <summary>
        ///   Close sql connection.
        ///   <include file="Grammar.xml" path="LorlaRel/members[@name='general']/*"/>
        /// </summary>
        public override void Close( )
        {
            // Returns early on a fatal error, or when no session is open.
            if ( GisIsFatalError ) return;

            if ( !FConnected )
                return;

            // Teardown order: free the describe handle, end the session while the service context
            // still refers to it, detach the server, and only then free the server, context and
            // session handles.
            if ( hDescribe != IntPtr.Zero )
                TOCIProvider.OCIHandleFree( hDescribe, TOCIConst.OCI_HTYPE_DESCRIBE ) ;
            if ( hSvcCtx != IntPtr.Zero )
                TOCIProvider.checkError( TOCIProvider.OCISessionEnd( hSvcCtx, hError,
                                                         hSession, TOCIConst.OCI_DEFAULT ),
                                         hError, FIsUnicode
                                       );
            if ( hServer != IntPtr.Zero )
                TOCIProvider.checkError( TOCIProvider.OCIServerDetach( hServer, hError, TOCIConst.OCI_DEFAULT ),
                                         hError, FIsUnicode
                                       );

             if ( hServer != IntPtr.Zero )
                TOCIProvider.OCIHandleFree( hServer, TOCIConst.OCI_HTYPE_SERVER ) ;
            if ( hSvcCtx != IntPtr.Zero )
                TOCIProvider.OCIHandleFree( hSvcCtx, TOCIConst.OCI_HTYPE_SVCCTX ) ;
            if ( hSession != IntPtr.Zero )
                TOCIProvider.OCIHandleFree( hSession, TOCIConst.OCI_HTYPE_SESSION ) ;

            // Zeroed so the handle checks in a later Close see them as unallocated. Open allocates
            // fresh ones.
            hSession = IntPtr.Zero;
            hServer = IntPtr.Zero;
            hSvcCtx = IntPtr.Zero;
            // The type descriptors cached by describeType were pinned for the ended session.
            FTDOList.Clear();

            // Reset last, so Open can start a new session.
            FConnected = false;
        }

        /// <summary>
        ///   Create OracleCommand handler.
        ///   <include file="Grammar.xml" path="LorlaRel/members[@name='create']/*"/>
        /// </summary>
        /// <param name="_sql">sql command</param>
        /// <returns>created command</returns>
        public TOCI_Command CreateCommand( string _sql )
        {
            // Each call builds a new command bound to this connection. SetCurrentSchema shows the
            // pattern of freeing it with FreeObject after use.
            return new TOCI_Command( this, _sql );
        }

        /// <summary>
        ///   Get description of a table(view).
        /// </summary>
        /// <param name="_table">name of table</param>
        /// <param name="_phColList">retrived handle for a column list</param>
        /// <param name="_colListSize">columns list size</param>
        /// <returns>
        ///   True if successful
        /// </returns>
        public bool GetDescription( string _table,
                                    ref IntPtr _phColList,
                                    ref int _colListSize
                                  )
        {
            // Describes a table or view by name into the shared hDescribe. It returns the column
            // count through _colListSize and the column list handle through _phColList. The method
            // returns true whenever it reaches its end; OCI return codes go to checkError instead.
            IntPtr phTable;
            IntPtr table;
            int len;
            int tmp ;

            tmp = 0 ;
            len = 0;

            // len receives the name length that OCIDescribeAny takes.
            phTable = StringToHGlobalOCI( _table, ref len, FIsUnicode ) ;
            try {
             TOCIProvider.checkError( TOCIProvider.OCIDescribeAny(
                                   hSvcCtx, hError,
                                   phTable, (uint)len, TOCIConst.OCI_OTYPE_NAME,
                                   0, TOCIConst.OCI_PTYPE_TABLE, hDescribe
                                 ),
                                 hError, FIsUnicode );
            }
            finally {
             FreeStringOCI( phTable ) ;
            }
            TOCIProvider.checkError( TOCIProvider.OCIAttrGet(
                                   hDescribe,
                                   TOCIConst.OCI_HTYPE_DESCRIBE, out tmp, 0,
                                   TOCIConst.OCI_ATTR_PARAM, hError
                                 ),
                                 hError, FIsUnicode );
            // Parameter handle for the described table, built from the attribute value read into
            // tmp.
            table = new IntPtr( tmp );
            TOCIProvider.checkError( TOCIProvider.OCIAttrGet(
                                   table, TOCIConst.OCI_DTYPE_PARAM,
                                   out tmp, 0,
                                   TOCIConst.OCI_ATTR_NUM_COLS, hError
                                 ),
                                 hError, FIsUnicode
                               );
            // The count passes through ushort, so only values up to 65535 come out unchanged; for
            // example, 12 columns gives 12.
            _colListSize = (ushort)tmp;
            TOCIProvider.checkError( TOCIProvider.OCIAttrGet(
                                  table, TOCIConst.OCI_DTYPE_PARAM,
                                  out tmp, 0,
                                  TOCIConst.OCI_ATTR_LIST_COLUMNS, hError
                                ),
                                hError, FIsUnicode
                               );
            // GetNextField takes a handle of this kind as _phTable and reads one column from it by
            // position.
            _phColList = new IntPtr( tmp );

            return true;

        }

        /// <summary>
        ///   Describe next field.
        /// </summary>
        /// <param name="_phTable">table tandle</param>
        /// <param name="_hType">handle type</param>
        /// <param name="_index">current index</param>
        /// <param name="_field">field description</param>
        /// <returns>
        ///   True if the field descripion was filled
        /// </returns>
        public bool GetNextField( IntPtr _phTable,
                                  uint _hType,
                                  int _index,
                                  TFieldDesc _field )
        {
            // Reads the column at zero-based _index from the list _phTable. It fills _field with
            // the name, the mapped data type, sizes and nullability. It returns false only when
            // OCIParamGet fails, which lets a caller loop from index 0 until false without
            // catching.
            IntPtr phField;
            int rc;

            int tmp;
            uint len;
            ushort dtype;
            ushort usize;
            ushort precision;
            sbyte scale;
            byte bvalue;

            string columnName = null;
            string TDOName = null;
            string schemaName = null;

            #region IDisposable
            phField = IntPtr.Zero;
            #endregion

            phField = IntPtr.Zero;

            // OCI positions start at 1, so _index 0 reads the first column. FieldNo later receives
            // the same plus-one value.
            rc = TOCIProvider.OCIParamGet( _phTable, _hType, hError, out phField, (uint)( _index + 1 ) );

            if ( rc != TOCIConst.OCI_SUCCESS )
                return false;


            // OCIAttrGet writes the name's length into this 4-byte cell while tmp receives the
            // text pointer.
            IntPtr alen = System.Runtime.InteropServices.Marshal.AllocHGlobal( sizeof( int ) ) ;
            try {
             TOCIProvider.checkError( TOCIProvider.OCIAttrGet(
                                   phField, TOCIConst.OCI_DTYPE_PARAM,
                                   out tmp, alen, TOCIConst.OCI_ATTR_NAME, hError
                                 ),
                                 hError, FIsUnicode ) ;
             len = (uint)System.Runtime.InteropServices.Marshal.ReadInt32( alen ) ;
            // The length is capped at 512, so a reported 600 is read as 512. The type and schema
            // names below use the same cap.
            columnName = PtrToStringOCI( new System.IntPtr( tmp ), (int)DRAROVEL_Utils.GisMin( len, 512 ),
                                         FIsUnicode ) ;
            }
            finally {
                System.Runtime.InteropServices.Marshal.FreeHGlobal( alen );
            }

            tmp = 0;
            TOCIProvider.checkError( TOCIProvider.OCIAttrGet(
                                  phField, TOCIConst.OCI_DTYPE_PARAM,
                                  out tmp, 0,
                                  TOCIConst.OCI_ATTR_DATA_TYPE, hError
                                ),
                                hError, FIsUnicode );
            // The data type code and the byte size both pass through ushort before use.
            dtype = (ushort)tmp;
            tmp = 0;
            TOCIProvider.checkError( TOCIProvider.OCIAttrGet(
                                  phField, TOCIConst.OCI_DTYPE_PARAM,
                                  out tmp, 0,
                                  TOCIConst.OCI_ATTR_DATA_SIZE, hError
                                ),
                                hError, FIsUnicode );
            usize = (ushort)tmp;



            // Object and REF columns carry a type name. It is joined with its schema as
            // SCHEMA.TYPE, looked up in FTDOList, and described on a miss.
            if ( ( dtype == (ushort)SQLDataTypes.SQLT_NTY ) ||
                 ( dtype == (ushort)SQLDataTypes.SQLT_REF )
               )
            {
                _field.DataType = TDataType.dtObject;
                tmp = 0;

                alen = System.Runtime.InteropServices.Marshal.AllocHGlobal( sizeof( int ) ) ;
                try {
                 TOCIProvider.checkError( TOCIProvider.OCIAttrGet(
                                       phField, TOCIConst.OCI_DTYPE_PARAM,
                                       out tmp, alen, TOCIConst.OCI_ATTR_TYPE_NAME, hError
                                     ),
                                     hError, FIsUnicode
                                   );
                 len = (uint)System.Runtime.InteropServices.Marshal.ReadInt32( alen ) ;
                TDOName = PtrToStringOCI( new System.IntPtr( tmp ), (int)DRAROVEL_Utils.GisMin( len, 512 ),
                                          FIsUnicode ) ;
                }
                finally {
                  System.Runtime.InteropServices.Marshal.FreeHGlobal( alen );
                }

                tmp = 0;

                alen = System.Runtime.InteropServices.Marshal.AllocHGlobal( sizeof( int ) ) ;
                try {
                 TOCIProvider.checkError( TOCIProvider.OCIAttrGet(
                                       phField, TOCIConst.OCI_DTYPE_PARAM,
                                       out tmp, alen,
                                       TOCIConst.OCI_ATTR_SCHEMA_NAME, hError
                                     ),
                                     hError, FIsUnicode
                                   );
                 len = (uint)System.Runtime.InteropServices.Marshal.ReadInt32( alen ) ;
                schemaName = PtrToStringOCI( new System.IntPtr( tmp ), (int)DRAROVEL_Utils.GisMin( len, 512 ),
                                             FIsUnicode ) ;
                }
                finally {
                 System.Runtime.InteropServices.Marshal.FreeHGlobal( alen );
                }

                _field.OCITypeName
                    = schemaName + @"." + TDOName;

                // Find returns the entry's index in tmp, and the boxed pointer stored by
                // describeType is unboxed here.
                if ( FTDOList.Find( _field.OCITypeName, ref tmp ) )
                    _field.OCIObjectType = (IntPtr)FTDOList.get_Objects( tmp );
                else
                    _field.OCIObjectType = IntPtr.Zero;

                // A type not yet in the cache is described here, and describeType adds it. Each
                // type is therefore described at most once per session.
                if ( _field.OCIObjectType == IntPtr.Zero )
                    _field.OCIObjectType = this.describeType( _field.OCITypeName );

                // The subtype is chosen by comparing the full joined name with the spatial type
                // constants. Other object types get no subtype here.
                if ( _field.OCITypeName == T_SDO_GEOMETRY.OBJECT_TYPE )
                    _field.SubDataType = TDataType.dtSdoGeometry;
                else if ( _field.OCITypeName == T_SDO_ELEM_INFO_ARRAY.ARRAY_TYPE )
                    _field.SubDataType = TDataType.dtSdoDimArray;
            }

            precision = 0;
            scale = 0;

            // Maps the OCI type code to a TDataType, a Size in buffer bytes and a Length in
            // characters or digits. A code with no case leaves DataType and Size as _field already
            // held them.
            switch ( dtype )
            {
                case (ushort)SQLDataTypes.SQLT_CHR:
                case (ushort)SQLDataTypes.SQLT_AFC:
                    // Length is the column's byte size. In Unicode mode each character takes two
                    // bytes plus a terminator, so a size of 20 gives Size 42; otherwise Size is
                    // 21.
                    _field.Length = usize;
                    if ( FIsUnicode )
                    {
                        _field.DataType = TDataType.dtWideString;
                        _field.Size = (ushort)( 2 * ( _field.Length + 1 ) ) ;
                    }
                    else
                    {
                        _field.DataType = TDataType.dtString;
                        _field.Size = (ushort)( _field.Length + 1 );
                    }

                    break;

                case (ushort)SQLDataTypes.SQLT_NUM:
                    tmp = 0;
                    TOCIProvider.checkError( TOCIProvider.OCIAttrGet( phField, TOCIConst.OCI_DTYPE_PARAM, out tmp, 0,
                                                          TOCIConst.OCI_ATTR_PRECISION, hError
                                                        ),
                                             hError, FIsUnicode );
                    // Precision and scale are read separately, and scale is kept signed.
                    precision = (ushort)tmp;
                    tmp = 0;
                    TOCIProvider.checkError( TOCIProvider.OCIAttrGet(
                                          phField, TOCIConst.OCI_DTYPE_PARAM, out tmp, 0,
                                          TOCIConst.OCI_ATTR_SCALE, hError ),
                                         hError, FIsUnicode );
                    scale = (sbyte)tmp;
                    // This value is overwritten in both branches below.
                    _field.Length = precision;

                    // Precision above 255 is divided by 256, so 512 becomes 2 and 300 becomes 1.
                    if ( precision > 255 )
                        precision = (ushort)( precision / 256 ) ;

                    // With scale -127 and a nonzero precision, Length becomes ceil(precision *
                    // 0.30103); for example, 126 gives 37.93, which becomes 38. The scale stays
                    // -127, so Scale becomes 127 and the float mapping below applies.
                    if ( ( scale == -127 ) && ( precision != 0 ) )
                        _field.Length = (ushort)DRAROVEL_Utils.GisCeil( precision * 0.30103 ) ;
                    else
                    {
                        // Otherwise a zero precision counts as 38, and a -127 scale counts as 0.
                        // Precision 0 with scale -127 therefore gives Length 38 and scale 0, and
                        // maps to float because 38 exceeds 18.
                        if ( precision == 0 )
                            precision = 38;

                        _field.Length = precision;
                        if ( scale == -127 )
                            scale = 0;
                    }

                    // Scale stores the magnitude, so -2 becomes 2, while OCIScale keeps the signed
                    // value.
                    _field.Scale = (ushort)DRAROVEL_Utils.GisAbs( scale );

                    // With zero scale, the width follows precision: NUMBER(5) gives Int32 with 4
                    // bytes and NUMBER(12) gives Int64 with 8. NUMBER(20), or any nonzero scale
                    // such as NUMBER(9,2), gives an 8-byte float.
                    if ( ( precision <= 0 ) && ( scale == 0 ) )
                    {
                        _field.DataType = TDataType.dtInt16;
                        _field.Size = 2;
                    }
                    else if ( ( precision <= 9 ) && ( scale == 0 ) )
                    {
                        _field.DataType = TDataType.dtInt32;
                        _field.Size = 4;
                    }
                    else if ( ( precision <= 18 ) && ( scale == 0 ) )
                    {
                        _field.DataType = TDataType.dtInt64;
                        _field.Size = 8;
                    }
                    else
                    {
                        _field.DataType = TDataType.dtFloat;
                        _field.Size = 8;
                    }
                    break;

                case (ushort)SQLDataTypes.SQLT_DAT:
                    _field.DataType = TDataType.dtDateTime;
                    _field.Size = 7;
                    break;

                // A rowid is fixed at 18 characters plus a terminator. Unicode mode doubles Size
                // from 19 to 38.
                case (ushort)SQLDataTypes.SQLT_RID:
                    _field.DataType = TDataType.dtString ;
                    _field.SubDataType = TDataType.dtRowId;
                    _field.Length = 18 ;
                    _field.Size = 19 ;
                    if ( FIsUnicode )
                    {
                        _field.DataType = TDataType.dtWideString ;
                        _field.Size = (ushort)( 2 * _field.Size ) ;
                    }
                    break;

                // A size above 4 selects the universal rowid, with Length ceil(usize * 1.34); for
                // example, 10 gives 14, with Size 15, or 30 in Unicode mode. Otherwise it is a
                // plain rowid of 18 characters.
                case (ushort)SQLDataTypes.SQLT_RDD:
                    _field.DataType = TDataType.dtString ;
                    if ( usize > 4 )
                    {
                        _field.SubDataType = TDataType.dtURowId;
                        _field.Length = (ushort)DRAROVEL_Utils.GisCeil( usize * 1.34 ) ;
                    }
                    else
                    {
                        _field.SubDataType = TDataType.dtRowId;
                        _field.Length = 18 ;
                    }
                    _field.Size = (ushort)( _field.Length + 1 ) ;
                    if ( FIsUnicode )
                    {
                        _field.DataType = TDataType.dtWideString ;
                        _field.Size = (ushort)( 2 * _field.Size ) ;
                    }
                    break;

                // Size is two bytes more than the raw length, so a 16-byte column gets Size 18.
                case (ushort)SQLDataTypes.SQLT_BIN:
                    _field.DataType = TDataType.dtVarBytes;
                    _field.Size = (ushort)( usize + 2 );
                    _field.Length = usize;
                    break;

                // LOB, long, file, cursor, object and reference columns get a pointer-sized Size:
                // 8 bytes in a 64-bit process and 4 in a 32-bit one.
                case (ushort)SQLDataTypes.SQLT_LBI:
                    _field.DataType = TDataType.dtBlob;
                    _field.Size = (ushort)IntPtr.Size;
                    break;

                case (ushort)SQLDataTypes.SQLT_UNK:
                    _field.DataType = TDataType.dtUndefined;
                    _field.Size = usize;
                    break;

                case (ushort)SQLDataTypes.SQLT_CLOB:
                    _field.DataType = TDataType.dtOraClob;
                    _field.Size = (ushort)IntPtr.Size;
                    break;

                case (ushort)SQLDataTypes.SQLT_LNG:
                    _field.DataType = TDataType.dtMemo;
                    _field.Size = (ushort)IntPtr.Size;
                    break;

                case (ushort)SQLDataTypes.SQLT_BLOB:
                    _field.DataType = TDataType.dtOraBlob;
                    _field.Size = (ushort)IntPtr.Size;
                    break;

                case (ushort)SQLDataTypes.SQLT_BFILE:
                    _field.DataType = TDataType.dtBFILE;
                    _field.Size = (ushort)IntPtr.Size;
                    break;

                case (ushort)SQLDataTypes.SQLT_CFILE:
                    _field.DataType = TDataType.dtCFILE;
                    _field.Size = (ushort)IntPtr.Size;
                    break;

                case (ushort)SQLDataTypes.SQLT_RSET:
                    _field.DataType = TDataType.dtCursor;
                    _field.Size = (ushort)IntPtr.Size;
                    break;

                // Keeps the dtObject already set in the object block above; the REF case replaces
                // it with dtReference.
                case (ushort)SQLDataTypes.SQLT_NTY:
                    _field.DataType = TDataType.dtObject;
                    _field.Size = (ushort)IntPtr.Size;
                    break;

                case (ushort)SQLDataTypes.SQLT_REF:
                    _field.DataType = TDataType.dtReference;
                    _field.Size = (ushort)IntPtr.Size;
                    break;

                case (ushort)SQLDataTypes.SQLT_OSL:
                    _field.DataType = TDataType.dtLabel;
                    _field.Size = usize;
                    break;

                // For intervals and timestamps, Length takes the fractional-seconds precision, and
                // Size is pointer-sized.
                case (ushort)SQLDataTypes.SQLT_INTERVAL_YM:
                case (ushort)SQLDataTypes.SQLT_INTERVAL_DS:
                case (ushort)SQLDataTypes.SQLT_TIMESTAMP:
                case (ushort)SQLDataTypes.SQLT_TIMESTAMP_TZ:
                case (ushort)SQLDataTypes.SQLT_TIMESTAMP_LTZ:
                    tmp = 0;
                    TOCIProvider.checkError( TOCIProvider.OCIAttrGet(
                                          phField, TOCIConst.OCI_DTYPE_PARAM, out tmp, 0,
                                          TOCIConst.OCI_ATTR_FSPRECISION, hError
                                        ),
                                        hError, FIsUnicode );
                    _field.Length = (ushort)tmp;

                    switch ( dtype )
                    {
                        case (ushort)SQLDataTypes.SQLT_INTERVAL_YM:
                            _field.DataType = TDataType.dtIntervalYM;
                            break;
                        case (ushort)SQLDataTypes.SQLT_INTERVAL_DS:
                            _field.DataType = TDataType.dtIntervalDS;
                            break;
                        case (ushort)SQLDataTypes.SQLT_TIMESTAMP:
                            _field.DataType = TDataType.dtTimeStamp;
                            break;
                        case (ushort)SQLDataTypes.SQLT_TIMESTAMP_TZ:
                            _field.DataType = TDataType.dtTimeStampTZ;
                            break;
                        // Only TIMESTAMP_LTZ reaches this default, because the outer case admits
                        // exactly five codes.
                        default:
                            _field.DataType = TDataType.dtTimeStampLTZ;
                            break;
                    }

                    _field.Size = (ushort)IntPtr.Size;

                    break;

                // Binary float and binary double both map to an 8-byte dtFloat and differ only in
                // SubDataType. Length 38 and Scale 127 are fixed values here.
                case (ushort)SQLDataTypes.SQLT_IBFLOAT:
                    _field.DataType = TDataType.dtFloat;
                    _field.SubDataType = TDataType.dtBFloat ;
                    _field.Size = 8 ;
                    _field.Length = 38;
                    _field.Scale = 127;
                    break;

                case (ushort)SQLDataTypes.SQLT_IBDOUBLE:
                    _field.DataType = TDataType.dtFloat;
                    _field.SubDataType = TDataType.dtBDouble ;
                    _field.Size = 8 ;
                    _field.Length = 38;
                    _field.Scale = 127;
                    break;
            }


            // A zero nullability flag marks the column Required, except when its name equals the
            // geometry field name, which is never required.
            TOCIProvider.checkError( TOCIProvider.OCIAttrGet(
                        phField, TOCIConst.OCI_DTYPE_PARAM, out tmp, 0,
                        TOCIConst.OCI_ATTR_IS_NULL, hError
                        ),
                hError, FIsUnicode ) ;
            bvalue = (byte)tmp;

            _field.FieldNo = _index + 1;
            _field.OCIName = columnName;
            _field.OCIType = dtype;
            _field.OCIDataSize = usize;
            // OCIPrec holds precision after the adjustments above, for example 38 for a NUMBER
            // without precision. OCIScale holds the signed scale, which stays -127 in the float
            // branch.
            _field.OCIPrec = precision;
            _field.OCIScale = scale;
            _field.Required = ( bvalue == 0 ) && ( _field.OCIName != T_SDO_GEOMETRY.OBJECT_FIELD ) ;

            return true;
        }

        /// <summary>
        ///   Set current schema.
        /// </summary>
        /// <param name="_schema">new schema name</param>
        public void SetCurrentSchema( string _schema )
        {
            // An empty name leaves the session schema unchanged.
            if ( IsStringEmpty( _schema ) )
                return;

            // The comparison with User is case-sensitive, so only an identical string skips the
            // statement.
            if ( User != _schema )
            {
                // The name is concatenated into the SQL text, so any name that fails
                // isSafeSchemaName is dropped silently.
                if ( !isSafeSchemaName( _schema ) )
                    return;

                try
                {
                    TOCI_Command oCmd = CreateCommand(
                                              @"ALTER SESSION SET CURRENT_SCHEMA = " + _schema
                                            );
                    try
                    {
                        // The result is checked against the command's own error handle, not the
                        // connection's.
                        TOCIProvider.checkError( oCmd.ExecuteNonQuery(
                                              1
                                            ),
                                            oCmd.hError, FIsUnicode
                                          );
                    }
                    finally
                    {
                        // FreeObject takes a ref object, so the command goes through a local and
                        // is cast back after the call.
                        object tmp1 = oCmd;
                        FreeObject( ref tmp1 );
                        oCmd = (TOCI_Command)tmp1;
                    }
                }
                catch ( Exception )
                {
                    // old sql does not support set current_schema
                }
            }
        }

        /// <summary>
        ///   Begin transaction.
        ///   <include file="Grammar.xml" path="LorlaRel/members[@name='transact']/*"/>
        /// </summary>
        public void StartTransaction( )
        {
            // Starts a new transaction on hSvcCtx, so it only makes sense between Open and Close.
            TOCIProvider.checkError( TOCIProvider.OCITransStart( hSvcCtx, hError, 30, TOCIConst.OCI_TRANS_NEW
                                               ),
                                     hError, FIsUnicode );
        }

        /// <summary>
        ///   Commit transaction.
        ///   <include file="Grammar.xml" path="LorlaRel/members[@name='transact']/*"/>
        /// </summary>
        public void Commit( )
        {
            // Commits on the same service context that StartTransaction used.
            TOCIProvider.checkError( TOCIProvider.OCITransCommit( hSvcCtx, hError, TOCIConst.OCI_DEFAULT ),
                                     hError, FIsUnicode );
        }

        /// <summary>
        ///   Abort transaction.
        ///   <include file="Grammar.xml" path="LorlaRel/members[@name='transact']/*"/>
        /// </summary>
        public void Rollback( )
        {
            // Rolls back on the same service context; failures go to checkError like every other
            // call.
            TOCIProvider.checkError( TOCIProvider.OCITransRollback( hSvcCtx, hError, TOCIConst.OCI_DEFAULT ),
                                     hError, FIsUnicode );
        }

        #region GetMetaClass

            /// <summary>
            /// Returns the shared singleton; no new metaclass is created per call.
            /// </summary>
            [SuppressMessage( "Microsoft.Design", "CA1062:Validate arguments of public methods" )]
            public override DRAROVEL_AnyConnection.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }
        #endregion

        #region MetaClass

        [SuppressMessage( "Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible" )]
        [System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public class MetaClass : DRAROVEL_AnyConnection.MetaClass
        {
            /// <summary>
            /// The static constructor creates the singleton before fInstance or Instance is first
            /// read.
            /// </summary>
            static MetaClass(
            )
            {
               TOCI_Connection.MetaClass.fInstance = new TOCI_Connection.MetaClass( );
            }

            internal static readonly TOCI_Connection.MetaClass fInstance;

            public MetaClass(
            )
                : base(  )
            {
            }

            public static MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <summary>
            /// The connection type this metaclass describes and creates.
            /// </summary>
            public override System.Type ActualType
            {
                get
                {
                    return typeof(TOCI_Connection);
                }
            }

            /// <summary>
            /// Creates an unopened connection: Unicode mode is on, all handles are zero and the
            /// type cache is empty.
            /// </summary>
            public override object @new(
            )
            {
                return new TOCI_Connection(  );
            }
        }
        #endregion


    }


    #region T_fStmtCP

    /// <summary>
    /// A plain struct holding three pointers, a parameter count and four arrays. Copying it copies
    /// the array references, so copies share the same arrays.
    /// </summary>
    public struct T_fStmtCP_Libpq
    {
        public IntPtr stmtFP;
        public IntPtr stmtT;
        public IntPtr command;
        public int nParams;
        public uint[] pTypes;
        public IntPtr[] pValues;
        public int[] pLengths;
        public int[] pFormats;
    }
    #endregion

    #region T_fStmtCT

    /// <summary>
    /// Holds a type code, a name, a size and a precision; it has no behavior of its own.
    /// </summary>
    public struct T_fStmtCT_Libpq
    {
        public int dType;
        public string dName;
        public int dSize;
        public int dPrec;
    }
    #endregion
}
