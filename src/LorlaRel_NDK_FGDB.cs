/*
 * Wraps a native geodatabase library for the connection layer: a static class declares its
 * exported C functions and loads the library, and a connection class drives them. Open creates a
 * native instance, rejects any library whose reported version does not format the same as 1.1,
 * then connects with the server string while the working directory is switched to the FGDB
 * parameter. Later instance-level calls take the pointer held in _db, which DB exposes, and
 * check_status turns nonzero statuses into exceptions carrying the native error text. Close
 * disconnects and finalizes the instance, and destruction calls Close.
 */
namespace LorlaRel.NDK
{
	using System ;
	using System.Windows.Forms ;
	using System.Runtime.InteropServices;
	using System.Data.Common ;
	using System.IO ;
	using LorlaRel.RTL ;

    /// <summary>
    ///   Bridge between NDK and FGDBLib
    /// </summary>
    internal static class DRAROVEL_FGDBLib
    {
        /// <summary>
        /// Module handle from the library load; IntPtr.Zero until LoadDLL succeeds, and LoadDLL
        /// also treats a nonzero value as already loaded.
        /// </summary>
        private static IntPtr _dll;
        /// <summary>
        /// Set to true only after a nonzero handle is obtained; LoadDLL returns it unchanged on
        /// later calls.
        /// </summary>
        private static bool isLoaded;

        #region Import

        /// <summary>
        /// Creates a native instance and returns its pointer, which Open stores in _db. Every
        /// import here uses the C calling convention and marshals string arguments as ANSI text.
        /// </summary>
        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        #pragma warning disable 626
        extern public static System.IntPtr FGDB_initialize();

        /// <summary>
        /// Releases an instance; Close calls it only after FGDB_disconnect and then zeroes _db so
        /// the same pointer is not released twice.
        /// </summary>
        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static void FGDB_finalize(System.IntPtr _instance);

        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static double FGDB_version(System.IntPtr _instance);

        /// <summary>
        /// Returns a raw pointer to the last error text, which check_status converts with
        /// asFGDBString before throwing.
        /// </summary>
        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static System.IntPtr FGDB_errmsg(System.IntPtr _instance);

        /// <summary>
        /// Returns 0 on success; check_status throws for any other value.
        /// </summary>
        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static int FGDB_connect(System.IntPtr _instance, String _params);

        [DllImport("ttkFileGDB.dll", CharSet=CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static int FGDB_new(System.IntPtr _instance, String _params);

        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static void FGDB_disconnect(System.IntPtr _instance);

        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static IntPtr FGDB_getlayer(System.IntPtr _instance, int _index);

        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static void FGDB_getalllayers(System.IntPtr _instance);

        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static System.IntPtr FGDB_getlayerbyname(System.IntPtr _instance, String _name);

        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static int FGDB_getlayerscount(System.IntPtr _instance);

        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static System.IntPtr FGDB_layer_info(System.IntPtr _layerh);

        /// <summary>
        /// Writes the layer bounds through the four ref arguments, so the caller supplies variables
        /// that receive xmin, xmax, ymin and ymax in that order.
        /// </summary>
        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static void FGDB_layer_extent(System.IntPtr _layerh,
                                                    ref double _xmin,
                                                    ref double _xmax,
                                                    ref double _ymin,
                                                    ref double _ymax
                                                   );

        /// <summary>
        /// The int argument selects which cursor on the layer the call acts on; the open, close,
        /// first, next, eof, shape and row functions all take the same layer handle and cursor
        /// number pair.
        /// </summary>
        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static void FGDB_cursor_open(System.IntPtr _layerh,
                                                   int           _cursor
                                                  );

        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static void FGDB_cursor_close(System.IntPtr _layerh,
                                                    int           _cursor
                                                   );

        /// <summary>
        /// Takes the search extent in the same xmin, xmax, ymin, ymax order that FGDB_layer_extent
        /// fills, plus a query string marshalled as ANSI text.
        /// </summary>
        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static void FGDB_cursor_first(System.IntPtr _layerh,
                                                    int _cursor,
                                                    double _xmin,
                                                    double _xmax,
                                                    double _ymin,
                                                    double _ymax,
                                                    String _query
                                                   );

        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static void FGDB_cursor_next(System.IntPtr _layerh,
                                                   int _cursor
                                                  );

        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static int FGDB_cursor_eof(System.IntPtr _layerh,
                                                 int _cursor
                                                );

        /// <summary>
        /// Returns a pointer to the shape data and writes its length into _size through the ref
        /// argument, since the pointer alone carries no length.
        /// </summary>
        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static IntPtr FGDB_cursor_shape(System.IntPtr _layerh,
                                                      int _cursor,
                                                      ref int _size
                                                     );

        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static int FGDB_row_getoid(System.IntPtr _layerh,
                                                 int _cursor
                                                );

        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static int FGDB_row_getinteger(System.IntPtr _layerh,
                                                     int _cursor,
                                                     String _field
                                                    );

        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static float FGDB_row_getfloat(System.IntPtr _layerh,
                                                         int _cursor,
                                                         String _field
                                                        );

        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static double FGDB_row_getdouble(System.IntPtr _layerh,
                                             int _cursor,
                                             String _field
                                            );

        /// <summary>
        /// Like FGDB_errmsg, the string and date-time getters return raw pointers rather than
        /// marshalled strings.
        /// </summary>
        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static System.IntPtr FGDB_row_getstring(System.IntPtr _layerh,
                                             int _cursor,
                                             String _field
                                            );

        [DllImport("ttkFileGDB.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        extern public static System.IntPtr FGDB_row_getdatetime(System.IntPtr _layerh,
                                             int _cursor,
                                             String _field
                                            );


        #endregion

        /// <summary>
        /// Static constructor
        /// </summary>
        static DRAROVEL_FGDBLib()
        {
            // Both fields already default to these values; setting them here spells out the
            // unloaded starting state.
            _dll = IntPtr.Zero;
            isLoaded = false;
        }

        /// <summary>
        ///   Load DLL library.
        /// </summary>
        /// <param name="_dllPath">
        ///   path to DLL file (optional)
        /// </param>
        /// <returns>
        /// True if success (including when already loaded); otherwise false.
        /// </returns>
        public static bool LoadDLL(
            String _dllPath
           )
        {
            // Captures the flag before the guard, so a repeat call after a successful load returns
            // true without loading again.
            bool result = isLoaded;

            // Either an earlier success or an existing handle skips loading; with a handle present
            // but isLoaded false, the captured false is returned.
            if ( isLoaded || ( _dll != IntPtr.Zero ) )
                return result;

            // On failure the loader yields IntPtr.Zero, which becomes an exception carrying the
            // path and the system error text rather than a false return.
            _dll = __Global.LoadLibraryWithinHinstance( _dllPath );
            isLoaded = false;
            if ( _dll == IntPtr.Zero )
                throw new EGIS_Exception
                          (
                            __Global._rsrc(ref __Global.GIS_RS_ERR_FILEMAPPING),
                            String.Concat(
                                         _dllPath,
                                         " : ",
                                         __Global.SystemErrorMessage()
                                         ),
                            0
                          );
            // Reached only with a nonzero handle, so true is reported only after a real load.
            isLoaded = true;
            result = isLoaded;

            return result;
        }

        private static void loadProcAddress(
                              ref IntPtr _address,
                              String _name
                             )
        {
           
            {
                // Looks up the export in the module held in _dll, so LoadDLL must have succeeded
                // first.
                _address = LorlaRel.RTL.__Global.GetProcAddress( _dll, _name );
            }
            
        }
    }

    /// <summary>
    /// File geodatabase connection.
    /// </summary>
    internal class TFGDBConnection : DRAROVEL_AnyConnection
    {
        #pragma warning disable 1591

        public new class MetaClass : DRAROVEL_AnyConnection.MetaClass
        {
            /// <summary>
            /// Single shared descriptor, returned by both Instance and GetMetaClass.
            /// </summary>
            internal static readonly TFGDBConnection.MetaClass fInstance = new TFGDBConnection.MetaClass();
            public MetaClass()
            {
            }
            public static TFGDBConnection.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }
            public override System.Type ActualType
            {
                get
                {
                    return typeof(TFGDBConnection);
                }
            }
            public override object @new()
            {
                return new TFGDBConnection();
            }
        }
        #pragma warning restore 1591

        /// <summary>
        /// Native instance from FGDB_initialize; IntPtr.Zero means no instance, and Close relies on
        /// that to decide whether anything needs releasing.
        /// </summary>
        private IntPtr _db;

        /// <summary>
        /// Converts a native status into an exception: 0 returns silently, while any other value
        /// reads the error text of the instance in _db and throws.
        /// </summary>
        private void check_status(
                   int _status
                  )
        {
            String msg;

            if ( _status != 0 )
            {
                msg = __Global.asFGDBString( DRAROVEL_FGDBLib.FGDB_errmsg( _db ) ) ;

                // For example, a connect status of 1 yields the file-read resource text followed
                // by " : err=" and the native message, with an empty second argument and code 0.
                throw new EGIS_Exception (
                                         __Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD) +
                                         " : " +
                                         LorlaRel.RTL.__Global.Format   (
                                                   "err={0}",
                                                   new object[] { msg }
                                                  ),
                                         "",
                                         0
                                         );
            }
        }

       /// <inheritdoc/>
       protected override void doDestroy()
       {
           // Close releases any native instance first; the zeroing that follows repeats what Close
           // does when a pointer was held.
           Close();
           _db = IntPtr.Zero ;
           base.doDestroy();
       }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TFGDBConnection(
                              )
		: base        ( )
        {
            // No native instance exists until Open, so DB reads IntPtr.Zero before then.
            _db = IntPtr.Zero;
        }

        /// <inheritdoc/>
        public override void Open(
                           )
        {
            String initPath;

            // The instance must exist before the version check and the connect, since both pass
            // it.
            _db = DRAROVEL_FGDBLib.FGDB_initialize();

            // Versions are compared as formatted text, so a library reporting 1.1 passes and one
            // reporting, say, 1.2 raises the file-mapping error with code 30.
            if ( __Global.DotFloatToStr( DRAROVEL_FGDBLib.FGDB_version( _db ) ) !=
                 __Global.DotFloatToStr( 1.1 )
                )
                throw new EGIS_Exception( __Global.GIS_RS_ERR_FILEMAPPING,
                                          "ttkFileGDB.v11",
                                          30
                                        );

            // ChangeDir moves to the directory named by the FGDB parameter and returns the value
            // RestoreDir later uses to go back.
            initPath = __Global.ChangeDir( Params.get_Values( "FGDB" ) );
            try
            {
                // Server is converted by toFGDBAPI before being passed; a nonzero connect status
                // throws through check_status.
                check_status(
                        DRAROVEL_FGDBLib.FGDB_connect( _db, __Global.toFGDBAPI( Server ) )
                       );
            }
            finally
            {
                // Runs even when the connect throws, so a failed Open still leaves the working
                // directory as it was.
                __Global.RestoreDir( initPath );
            }

        }

        /// <inheritdoc/>
        public override void Close(
                                )
        {
            // The guard makes Close harmless on a connection that was never opened or is already
            // closed, because the pointer is zeroed after release.
            if ( __Global.AssignedPtr( _db ) )
            {
                // Disconnect comes before finalize, which releases the instance the disconnect
                // call still uses.
                DRAROVEL_FGDBLib.FGDB_disconnect( _db );
                DRAROVEL_FGDBLib.FGDB_finalize( _db );
                _db = IntPtr.Zero;
            }
        }

        /// <summary>   
        ///   Native database pointer.
        ///   Valid only after Open call.
        /// </summary>
        public IntPtr DB
        {
            get
            {
                return _db;
            }
        }

        /// <inheritdoc/>
        public override DRAROVEL_AnyConnection.MetaClass GetMetaClass(
                                                          )
        {
            // Hands back the shared descriptor instead of creating one per call.
            return TFGDBConnection.MetaClass.fInstance;
        }
    }

}
