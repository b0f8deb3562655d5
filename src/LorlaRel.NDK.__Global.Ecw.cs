namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    // Entry points of the ECW library (NCSEcw) that DRAROVEL_LayerECW.initLibs binds into the
    // ncs*Proc fields, and the routines of the same names that call them with the C signatures
    // of NCSECWClient.h.
    public static partial class __Global
    {
        #region state

        /// <summary>Handle of the loaded ECW library; IntPtr.Zero until initLibs loads it.</summary>
        internal static IntPtr libHandle;

        /// <summary>Number of live DRAROVEL_LayerECW objects.</summary>
        internal static int instanceCount;

        internal static IntPtr ncsOpenFileViewProc;        // NCSecwOpenFileView
        internal static IntPtr ncsCloseFileViewProc;       // NCSecwCloseFileView
        internal static IntPtr ncsGetViewFileInfoProc;     // NCSecwGetViewFileInfo
        internal static IntPtr ncsGetViewInfoProc;         // NCSecwGetViewInfo
        internal static IntPtr ncsSetFileViewProc;         // NCSecwSetViewEx
        internal static IntPtr ncsReadViewLineBGRProc;     // NCSecwReadViewLineBGR
        internal static IntPtr ncsReadViewLineBGRAProc;    // NCSecwReadViewLineBGRA
        internal static IntPtr ncsReadViewLineBILProc;     // NCSecwReadViewLineBIL
        internal static IntPtr ncsReadViewLineBILExProc;   // NCSecwReadViewLineBILEx
        internal static IntPtr ncsSetConfigProc;           // NCSecwSetConfig

        /// <summary>
        ///   Edition flags of the kernel; flag 0x10 marks an edition without the ECW layer. This
        ///   build is the full developer kernel: no flag is set.
        /// </summary>
        internal const uint GisDeveloperKernelType = 0;

        #endregion

        #region constants

        /// <summary>Success code of the ECW library calls (NCS_SUCCESS of NCSError).</summary>
        internal const int NCS_SUCCESS = 0;

        /// <summary>
        ///   Configuration item of NCSecwSetConfig that takes the buffer size used for remote
        ///   (ecwp://) images: the memory cache size (NCSCFG_CACHE_MAXMEM), an unsigned value.
        /// </summary>
        internal const int NCS_CFG_BUFSIZE_REMOTE = 2;

        #endregion

        #region signatures

        /// <summary>Refresh callback of a progressive view (called when more blocks arrive).</summary>
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate DRAROVEL_LayerECW_NCSEcwReadStatus T_ncsRefreshCallback( IntPtr _fileView );

        [UnmanagedFunctionPointer( CallingConvention.Cdecl, CharSet = CharSet.Ansi )]
        private delegate int T_ncsOpen( string _path, out IntPtr _fileView, T_ncsRefreshCallback _callback );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        private delegate int T_ncs_i_p( IntPtr _a );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        private delegate int T_ncs_i_pop( IntPtr _a, out IntPtr _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        private delegate int T_ncs_i_pp( IntPtr _a, IntPtr _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        private delegate int T_ncsSetView( IntPtr _fileView, uint _bands, uint[] _bandList, uint _left, uint _top, uint _right, uint _bottom, uint _sizeX, uint _sizeY );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        private delegate int T_ncsReadBILEx( IntPtr _fileView, DRAROVEL_LayerECW_NCSCellType _cellType, IntPtr _lines );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        private delegate int T_ncsSetConfig( int _item, uint _value );

        private static readonly object ncsLock = new object();
        private static readonly System.Collections.Generic.Dictionary<IntPtr, Delegate> ncsDelegates =
            new System.Collections.Generic.Dictionary<IntPtr, Delegate>();

        /// <summary>
        ///   Delegate of type T for the function at _proc (made once per address); raises when
        ///   the function is not bound.
        /// </summary>
        private static T ncsCall<T>( IntPtr _proc, string _name ) where T : class
        {
            if ( _proc == IntPtr.Zero )
                throw new EGIS_Exception( _rsrc( ref GIS_RS_ERR_FILEMAPPING ), _name, 0 );
            lock ( ncsLock )
            {
                Delegate d;
                if ( !ncsDelegates.TryGetValue( _proc, out d ) || !( d is T ) )
                {
                    d = Marshal.GetDelegateForFunctionPointer( _proc, typeof( T ) );
                    ncsDelegates[_proc] = d;
                }
                return d as T;
            }
        }

        #endregion

        #region calls

        /// <summary>Opens the file (or ecwp:// url) _path; _fileView receives the view.</summary>
        internal static int ncsOpenFileView( string _path, out IntPtr _fileView, T_ncsRefreshCallback _callback )
        {
            return ncsCall<T_ncsOpen>( ncsOpenFileViewProc, "NCSecwOpenFileView" )( _path, out _fileView, _callback );
        }

        /// <summary>
        ///   Closes the view. The bound NCSecwCloseFileView takes only the view, so the wish to
        ///   free the cached file (_freeCachedFile) is left to the library.
        /// </summary>
        internal static int ncsCloseFileView( IntPtr _fileView, bool _freeCachedFile )
        {
            return ncsCall<T_ncs_i_p>( ncsCloseFileViewProc, "NCSecwCloseFileView" )( _fileView );
        }

        /// <summary>_info receives the address of the file information (NCSViewFileInfoEx).</summary>
        internal static int ncsGetViewFileInfo( IntPtr _fileView, out IntPtr _info )
        {
            return ncsCall<T_ncs_i_pop>( ncsGetViewFileInfoProc, "NCSecwGetViewFileInfo" )( _fileView, out _info );
        }

        /// <summary>_info receives the address of the view information (NCSFileViewSetInfo).</summary>
        internal static int ncsGetViewInfo( IntPtr _fileView, out IntPtr _info )
        {
            return ncsCall<T_ncs_i_pop>( ncsGetViewInfoProc, "NCSecwGetViewInfo" )( _fileView, out _info );
        }

        /// <summary>
        ///   Sets the view to the cells _left.._right x _top.._bottom of the bands _bandList,
        ///   read as _sizeX x _sizeY output cells.
        /// </summary>
        internal static int ncsSetFileView( IntPtr _fileView, uint _bands, uint[] _bandList, uint _left, uint _top, uint _right, uint _bottom, uint _sizeX, uint _sizeY )
        {
            return ncsCall<T_ncsSetView>( ncsSetFileViewProc, "NCSecwSetViewEx" )( _fileView, _bands, _bandList, _left, _top, _right, _bottom, _sizeX, _sizeY );
        }

        /// <summary>Reads the next line of the view as BGR triplets into _buffer.</summary>
        internal static int ncsReadViewLineBGR( IntPtr _fileView, IntPtr _buffer )
        {
            return ncsCall<T_ncs_i_pp>( ncsReadViewLineBGRProc, "NCSecwReadViewLineBGR" )( _fileView, _buffer );
        }

        /// <summary>Reads the next line of the view as BGRA quadruplets into _buffer.</summary>
        internal static int ncsReadViewLineBGRA( IntPtr _fileView, IntPtr _buffer )
        {
            return ncsCall<T_ncs_i_pp>( ncsReadViewLineBGRAProc, "NCSecwReadViewLineBGRA" )( _fileView, _buffer );
        }

        /// <summary>
        ///   Reads the next line of the view band by band, in cells of _cellType, into the line
        ///   buffers whose addresses stand at _lines.
        /// </summary>
        internal static int ncsReadViewLineBILEx( IntPtr _fileView, DRAROVEL_LayerECW_NCSCellType _cellType, IntPtr _lines )
        {
            return ncsCall<T_ncsReadBILEx>( ncsReadViewLineBILExProc, "NCSecwReadViewLineBILEx" )( _fileView, _cellType, _lines );
        }

        /// <summary>Sets the configuration item _item of the library to _value.</summary>
        internal static int ncsSetConfig( int _item, uint _value )
        {
            return ncsCall<T_ncsSetConfig>( ncsSetConfigProc, "NCSecwSetConfig" )( _item, _value );
        }

        #endregion

        #region paths

        [DllImport( "kernel32.dll", CharSet = CharSet.Unicode, EntryPoint = "GetShortPathNameW" )]
        private static extern int getShortPathName( string _longPath, StringBuilder _shortPath, int _size );

        /// <summary>
        ///   Short (8.3) form of the path _path on Windows, for libraries that take only ANSI
        ///   paths; the path itself elsewhere, or when the system gives no short form (e.g. a url).
        /// </summary>
        internal static string GetShortPath( string _path )
        {
            if ( IsStringEmpty( _path ) || !LorlaRel.RTL.Windows.IsWindows )
                return _path;
            var buf = new StringBuilder( 1024 );
            int n = getShortPathName( _path, buf, buf.Capacity );
            if ( ( n <= 0 ) || ( n >= buf.Capacity ) )
                return _path;
            return buf.ToString();
        }

        #endregion
    }
}
