namespace LorlaRel.Interop
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    ///   One touch point of a WM_TOUCH message (Win32 TOUCHINPUT). Coordinates are in
    ///   hundredths of a screen pixel.
    /// </summary>
    [StructLayout( LayoutKind.Sequential )]
    public struct TOUCHINPUT
    {
        public int    x ;
        public int    y ;
        public IntPtr hSource ;
        public int    dwID ;
        public int    dwFlags ;
        public int    dwMask ;
        public int    dwTime ;
        public IntPtr dwExtraInfo ;
        public int    cxContact ;
        public int    cyContact ;
    }

    /// <summary>
    ///   Touch input entry points of user32. Touch messages exist only on Windows: elsewhere
    ///   (Mono on Linux) registration fails and no touch input is ever read, so the viewer
    ///   works with the mouse alone.
    /// </summary>
    public static class User32
    {
        private static readonly bool isWindows = Environment.OSVersion.Platform == PlatformID.Win32NT ;

        [DllImport( "user32.dll", EntryPoint = "RegisterTouchWindow" )]
        [return: MarshalAs( UnmanagedType.Bool )]
        private static extern bool nativeRegisterTouchWindow( IntPtr hWnd, uint ulFlags ) ;

        [DllImport( "user32.dll", EntryPoint = "GetTouchInputInfo" )]
        [return: MarshalAs( UnmanagedType.Bool )]
        private static extern bool nativeGetTouchInputInfo( IntPtr hTouchInput, int cInputs,
                                                            [Out] TOUCHINPUT[] pInputs, int cbSize ) ;

        /// <summary>
        ///   Register the window for WM_TOUCH messages.
        /// </summary>
        /// <returns>true if the window now receives touch messages</returns>
        public static bool RegisterTouchWindow( IntPtr _wnd, uint _flags )
        {
            if ( !isWindows ) return false ;
            return nativeRegisterTouchWindow( _wnd, _flags ) ;
        }

        /// <summary>
        ///   Read the touch points of a WM_TOUCH message.
        /// </summary>
        /// <returns>true if the points were read</returns>
        public static bool GetTouchInputInfo( IntPtr _touchInput, int _count, TOUCHINPUT[] _inputs, int _size )
        {
            if ( !isWindows ) return false ;
            return nativeGetTouchInputInfo( _touchInput, _count, _inputs, _size ) ;
        }
    }
}
