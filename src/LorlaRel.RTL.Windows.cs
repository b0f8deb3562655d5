// Runtime library of the port: the Windows API calls of the ported code (Delphi Windows unit).
// On Windows they go to kernel32, user32, gdi32 and advapi32. Elsewhere (Linux under Mono):
//  - libraries are loaded with dlopen/dlsym of libdl, Windows library names being mapped to
//    the names of the system's libraries (sqlite3.dll -> libsqlite3.so.0, libpq.dll ->
//    libpq.so.5, ...);
//  - the GDI calls are emulated on System.Drawing: a device context is the HDC that
//    Graphics.GetHdc gives (Mono's native graphics, which Graphics.FromHdc opens again), its
//    current position, selected pen and brush, background mode and drawing mode are kept here,
//    a drawing mode other than copying works on the pixels of the Graphics' cairo surface,
//    pens and brushes are descriptions kept under handles of this class, and regions are
//    System.Drawing regions whose native handle (as Region.GetHrgn gives it) is the handle;
//  - window calls go to the WinForms control of the handle.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LorlaRel.RTL
{
  /// <summary>
  ///   Windows API routines, working on Windows and, emulated, under Mono on Linux.
  /// </summary>
  public static class Windows
  {
    /// <summary>True when running on Windows (the real API is called).</summary>
    public static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT ||
                                            Environment.OSVersion.Platform == PlatformID.Win32Windows;

    #region native entry points

    private static class Kernel32
    {
      [DllImport( "kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true )]
      public static extern IntPtr LoadLibraryW( string lpLibFileName );
      [DllImport( "kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true )]
      public static extern IntPtr GetProcAddress( IntPtr hModule, string lpProcName );
      [DllImport( "kernel32.dll", SetLastError = true )]
      [return: MarshalAs( UnmanagedType.Bool )]
      public static extern bool FreeLibrary( IntPtr hModule );
      [DllImport( "kernel32.dll" )]
      public static extern uint GetACP();
    }

    private static class User32
    {
      [DllImport( "user32.dll" )]
      public static extern int GetSystemMetrics( int nIndex );
      [DllImport( "user32.dll" )]
      [return: MarshalAs( UnmanagedType.Bool )]
      public static extern bool InvalidateRect( IntPtr hWnd, ref NativeRect lpRect, [MarshalAs( UnmanagedType.Bool )] bool bErase );
      [DllImport( "user32.dll" )]
      [return: MarshalAs( UnmanagedType.Bool )]
      public static extern bool InvalidateRect( IntPtr hWnd, IntPtr lpRect, [MarshalAs( UnmanagedType.Bool )] bool bErase );
      [DllImport( "user32.dll" )]
      public static extern int ScrollWindowEx( IntPtr hWnd, int dx, int dy, IntPtr prcScroll, ref NativeRect prcClip,
                                               IntPtr hrgnUpdate, IntPtr prcUpdate, uint flags );
      [DllImport( "user32.dll" )]
      [return: MarshalAs( UnmanagedType.Bool )]
      public static extern bool PeekMessage( out NativeMsg lpMsg, IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg );
      [DllImport( "user32.dll" )]
      public static extern IntPtr SendMessage( IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam );
      [DllImport( "user32.dll" )]
      [return: MarshalAs( UnmanagedType.Bool )]
      public static extern bool GetCursorPos( out Point lpPoint );
    }

    private static class Gdi32
    {
      [DllImport( "gdi32.dll" )]
      public static extern IntPtr SelectObject( IntPtr hdc, IntPtr h );
      [DllImport( "gdi32.dll" )]
      [return: MarshalAs( UnmanagedType.Bool )]
      public static extern bool DeleteObject( IntPtr ho );
      [DllImport( "gdi32.dll" )]
      [return: MarshalAs( UnmanagedType.Bool )]
      public static extern bool MoveToEx( IntPtr hdc, int x, int y, out Point lppt );
      [DllImport( "gdi32.dll" )]
      [return: MarshalAs( UnmanagedType.Bool )]
      public static extern bool LineTo( IntPtr hdc, int x, int y );
      [DllImport( "gdi32.dll" )]
      public static extern int SetROP2( IntPtr hdc, int rop2 );
      [DllImport( "gdi32.dll" )]
      public static extern int SetBkMode( IntPtr hdc, int mode );
      [DllImport( "gdi32.dll" )]
      public static extern IntPtr CreatePenIndirect( ref NativeLogPen plpen );
      [DllImport( "gdi32.dll" )]
      public static extern IntPtr CreateBrushIndirect( ref NativeLogBrush plbrush );
      [DllImport( "gdi32.dll" )]
      public static extern IntPtr CreateRectRgn( int x1, int y1, int x2, int y2 );
      [DllImport( "gdi32.dll" )]
      public static extern int CombineRgn( IntPtr hrgnDst, IntPtr hrgnSrc1, IntPtr hrgnSrc2, int iMode );
      [DllImport( "gdi32.dll" )]
      [return: MarshalAs( UnmanagedType.Bool )]
      public static extern bool Ellipse( IntPtr hdc, int left, int top, int right, int bottom );
    }

    private static class AdvApi32
    {
      [DllImport( "advapi32.dll" )]
      [return: MarshalAs( UnmanagedType.Bool )]
      public static extern bool IsTextUnicode( byte[] lpv, int iSize, ref int lpiResult );
    }

    private static class LibDl
    {
      [DllImport( "libdl.so.2" )] public static extern IntPtr dlopen( string file, int mode );
      [DllImport( "libdl.so.2" )] public static extern IntPtr dlsym( IntPtr handle, string name );
      [DllImport( "libdl.so.2" )] public static extern int dlclose( IntPtr handle );
      [DllImport( "libdl.so.2" )] public static extern IntPtr dlerror();
    }

    private static class LibDlPlain
    {
      [DllImport( "dl" )] public static extern IntPtr dlopen( string file, int mode );
      [DllImport( "dl" )] public static extern IntPtr dlsym( IntPtr handle, string name );
      [DllImport( "dl" )] public static extern int dlclose( IntPtr handle );
      [DllImport( "dl" )] public static extern IntPtr dlerror();
    }

    /// <summary>
    ///   cairo, which draws for Mono's libgdiplus: there an HDC is the libgdiplus graphics,
    ///   whose cairo context follows its first field (the backend).
    /// </summary>
    private static class Cairo
    {
      [DllImport( "libcairo.so.2" )] public static extern IntPtr cairo_get_target( IntPtr cr );
      [DllImport( "libcairo.so.2" )] public static extern void cairo_surface_flush( IntPtr surface );
      [DllImport( "libcairo.so.2" )] public static extern void cairo_surface_mark_dirty( IntPtr surface );
      [DllImport( "libcairo.so.2" )] public static extern IntPtr cairo_surface_map_to_image( IntPtr surface, IntPtr extents );
      [DllImport( "libcairo.so.2" )] public static extern void cairo_surface_unmap_image( IntPtr surface, IntPtr image );
      [DllImport( "libcairo.so.2" )] public static extern IntPtr cairo_image_surface_get_data( IntPtr surface );
      [DllImport( "libcairo.so.2" )] public static extern int cairo_image_surface_get_width( IntPtr surface );
      [DllImport( "libcairo.so.2" )] public static extern int cairo_image_surface_get_height( IntPtr surface );
      [DllImport( "libcairo.so.2" )] public static extern int cairo_image_surface_get_stride( IntPtr surface );
    }

    [StructLayout( LayoutKind.Sequential )]
    private struct NativeRect { public int Left, Top, Right, Bottom; }

    [StructLayout( LayoutKind.Sequential )]
    private struct NativeMsg
    {
      public IntPtr hwnd; public uint message; public IntPtr wParam; public IntPtr lParam;
      public uint time; public Point pt;
    }

    [StructLayout( LayoutKind.Sequential )]
    private struct NativeLogPen { public uint lopnStyle; public Point lopnWidth; public uint lopnColor; }

    [StructLayout( LayoutKind.Sequential )]
    private struct NativeLogBrush { public uint lbStyle; public uint lbColor; public IntPtr lbHatch; }

    #endregion

    #region libraries

    private const int RTLD_NOW = 2;
    private static bool plainDl;

    private static IntPtr dlopen( string _file )
    {
      if ( !plainDl )
      {
        try { return LibDl.dlopen( _file, RTLD_NOW ); }
        catch ( DllNotFoundException ) { plainDl = true; }
        catch ( EntryPointNotFoundException ) { plainDl = true; }
      }
      return LibDlPlain.dlopen( _file, RTLD_NOW );
    }

    private static IntPtr dlsym( IntPtr _handle, string _name )
    {
      if ( plainDl ) { LibDlPlain.dlerror(); return LibDlPlain.dlsym( _handle, _name ); }
      LibDl.dlerror();
      return LibDl.dlsym( _handle, _name );
    }

    private static int dlclose( IntPtr _handle )
    {
      return plainDl ? LibDlPlain.dlclose( _handle ) : LibDl.dlclose( _handle );
    }

    /// <summary>
    ///   Names of the system libraries that stand for Windows libraries of the same API.
    /// </summary>
    private static readonly Dictionary<string, string[]> libraryNames =
      new Dictionary<string, string[]>( StringComparer.OrdinalIgnoreCase )
      {
        { "sqlite3",   new[] { "libsqlite3.so.0", "libsqlite3.so" } },
        { "SQLiteX",   new[] { "libsqlite3.so.0", "libsqlite3.so" } },
        { "libpq",     new[] { "libpq.so.5", "libpq.so" } },
        { "oci",       new[] { "libclntsh.so" } },
      };

    /// <summary>
    ///   Names to try for the library _name on a system that is not Windows: the name itself
    ///   when it is a path or a shared object, then the known counterpart of a Windows library,
    ///   then lib&lt;name&gt;.so and &lt;name&gt;.so, each in the library's own directory first.
    /// </summary>
    private static List<string> libraryCandidates( string _name )
    {
      var res = new List<string>();
      string file = _name.Replace( '\\', '/' );
      string dir = "";
      int p = file.LastIndexOf( '/' );
      if ( p >= 0 ) { dir = file.Substring( 0, p + 1 ); file = file.Substring( p + 1 ); }
      bool isDll = file.EndsWith( ".dll", StringComparison.OrdinalIgnoreCase );
      if ( !isDll ) res.Add( _name );
      string stem = isDll ? file.Substring( 0, file.Length - 4 ) : file;
      var names = new List<string>();
      string[] known;
      if ( libraryNames.TryGetValue( stem, out known ) ) names.AddRange( known );
      string lib = stem.StartsWith( "lib", StringComparison.Ordinal ) ? stem : "lib" + stem;
      names.Add( lib + ".so" );
      names.Add( stem + ".so" );
      foreach ( string n in names )
      {
        if ( dir.Length > 0 && dir.StartsWith( "/" ) ) res.Add( dir + n );
        res.Add( n );
      }
      return res;
    }

    /// <summary>
    ///   Loads the library _name and gives its handle, IntPtr.Zero when it cannot be loaded.
    ///   A Windows library name is mapped to the system's library elsewhere (see above).
    /// </summary>
    public static IntPtr LoadLibrary( string _name )
    {
      if ( string.IsNullOrEmpty( _name ) ) return IntPtr.Zero;
      if ( IsWindows ) return Kernel32.LoadLibraryW( _name );
      foreach ( string n in libraryCandidates( _name ) )
      {
        IntPtr h = dlopen( n );
        if ( h != IntPtr.Zero ) return h;
      }
      return IntPtr.Zero;
    }

    /// <summary>
    ///   Address of the exported function _name of the loaded library _module; IntPtr.Zero
    ///   when it is not there.
    /// </summary>
    public static IntPtr GetProcAddress( IntPtr _module, string _name )
    {
      if ( _module == IntPtr.Zero || string.IsNullOrEmpty( _name ) ) return IntPtr.Zero;
      if ( IsWindows ) return Kernel32.GetProcAddress( _module, _name );
      return dlsym( _module, _name );
    }

    /// <summary>
    ///   Unloads the library _module.
    /// </summary>
    public static bool FreeLibrary( IntPtr _module )
    {
      if ( _module == IntPtr.Zero ) return false;
      if ( IsWindows ) return Kernel32.FreeLibrary( _module );
      return dlclose( _module ) == 0;
    }

    #endregion

    #region system

    /// <summary>
    ///   Milliseconds since the system started, wrapping after 49.7 days.
    /// </summary>
    public static uint GetTickCount()
    {
      return unchecked( (uint)Environment.TickCount );
    }

    /// <summary>
    ///   ANSI code page of the system; elsewhere than on Windows the ANSI code page of the
    ///   current culture.
    /// </summary>
    public static int GetACP()
    {
      if ( IsWindows ) return (int)Kernel32.GetACP();
      return CultureInfo.CurrentCulture.TextInfo.ANSICodePage;
    }

    /// <summary>
    ///   System metric _index; elsewhere than on Windows the screen size (SM_CXSCREEN 0,
    ///   SM_CYSCREEN 1) and 0 for the other metrics, as Windows gives for unknown ones.
    /// </summary>
    public static int GetSystemMetrics( int _index )
    {
      if ( IsWindows ) return User32.GetSystemMetrics( _index );
      try
      {
        Size s = SystemInformation.PrimaryMonitorSize;
        if ( _index == 0 ) return s.Width;
        if ( _index == 1 ) return s.Height;
      }
      catch ( Exception ) { }
      return 0;
    }

    /// <summary>
    ///   True when the first _size bytes of _buf look like UTF-16 text, by the tests of _tests
    ///   (IS_TEXT_UNICODE_ASCII16 1, _STATISTICS 2, _CONTROLS 4, _SIGNATURE 8).
    /// </summary>
    public static bool IsTextUnicode( byte[] _buf, int _size, int _tests )
    {
      if ( _buf == null ) return false;
      if ( _size > _buf.Length ) _size = _buf.Length;
      if ( IsWindows )
      {
        int r = _tests;
        return AdvApi32.IsTextUnicode( _buf, _size, ref r );
      }
      if ( _size < 2 ) return false;
      if ( ( _tests & 8 ) != 0 && _buf[0] == 0xFF && _buf[1] == 0xFE ) return true;
      if ( ( _size & 1 ) != 0 ) return false;
      int units = _size / 2, ascii = 0, controls = 0, zeroLow = 0, terminators = 0;
      for ( int i = 0; i < units; i++ )
      {
        byte lo = _buf[2 * i], hi = _buf[2 * i + 1];
        if ( lo == 0 && hi == 0 ) { terminators++; continue; }
        if ( hi == 0 && lo < 0x80 ) ascii++;
        if ( hi == 0 && ( lo == 0x0D || lo == 0x0A || lo == 0x09 || lo == 0x20 ) ) controls++;
        if ( lo == 0 ) zeroLow++;
      }
      int used = units - terminators;
      if ( used == 0 ) return false;
      if ( ( _tests & 1 ) != 0 && ascii == used ) return true;
      if ( ( _tests & 4 ) != 0 && controls > 0 && zeroLow == 0 && ascii * 2 >= used ) return true;
      if ( ( _tests & 2 ) != 0 && ascii * 10 >= used * 7 && zeroLow == 0 ) return true;
      return false;
    }

    #endregion

    #region windows and messages

    /// <summary>
    ///   Marks the rectangle _rect of the window _wnd for repainting.
    /// </summary>
    public static bool InvalidateRect( IntPtr _wnd, Rectangle _rect, bool _erase )
    {
      if ( IsWindows )
      {
        NativeRect r = new NativeRect { Left = _rect.Left, Top = _rect.Top, Right = _rect.Right, Bottom = _rect.Bottom };
        return User32.InvalidateRect( _wnd, ref r, _erase );
      }
      Control c = Control.FromHandle( _wnd );
      if ( c == null ) return false;
      c.Invalidate( _rect );
      return true;
    }

    /// <summary>
    ///   Marks the whole window _wnd for repainting (_rect must be IntPtr.Zero, the whole
    ///   client area).
    /// </summary>
    public static bool InvalidateRect( IntPtr _wnd, IntPtr _rect, bool _erase )
    {
      if ( IsWindows ) return User32.InvalidateRect( _wnd, _rect, _erase );
      Control c = Control.FromHandle( _wnd );
      if ( c == null ) return false;
      c.Invalidate();
      return true;
    }

    /// <summary>
    ///   Scrolls the contents of the window _wnd by (_dx, _dy) inside _clip. Elsewhere than
    ///   on Windows the window contents cannot be moved, so with SW_INVALIDATE (2) in _flags
    ///   the clip rectangle is marked for repainting, which draws it at the new place.
    ///   Gives the region kind (SIMPLEREGION 2), 0 on failure.
    /// </summary>
    public static int ScrollWindowEx( IntPtr _wnd, int _dx, int _dy, int _scroll, ref TSystemRect _clip,
                                      int _update, int _updateRect, uint _flags )
    {
      if ( IsWindows )
      {
        NativeRect r = new NativeRect { Left = _clip.Left, Top = _clip.Top, Right = _clip.Right, Bottom = _clip.Bottom };
        return User32.ScrollWindowEx( _wnd, _dx, _dy, (IntPtr)_scroll, ref r, (IntPtr)_update, (IntPtr)_updateRect, _flags );
      }
      Control c = Control.FromHandle( _wnd );
      if ( c == null ) return 0;
      if ( ( _flags & 2u ) != 0 )
        c.Invalidate( Rectangle.FromLTRB( _clip.Left, _clip.Top, _clip.Right, _clip.Bottom ) );
      return 2;
    }

    /// <summary>
    ///   Takes (with _remove 1) the next message of the window _wnd between _min and _max from
    ///   the thread's queue. Elsewhere than on Windows the toolkit's queue is not reachable, so
    ///   no message is given: input reaches the controls through their events.
    /// </summary>
    public static bool PeekMessage( out TMsg _msg, IntPtr _wnd, uint _min, uint _max, uint _remove )
    {
      _msg = default( TMsg );
      if ( !IsWindows ) return false;
      NativeMsg m;
      bool r = User32.PeekMessage( out m, _wnd, _min, _max, _remove );
      if ( r )
      {
        _msg.hwnd = m.hwnd; _msg.message = m.message; _msg.wParam = m.wParam; _msg.lParam = m.lParam;
        _msg.time = m.time; _msg.pt = m.pt;
      }
      return r;
    }

    /// <summary>
    ///   Sends the message _message to the window _wnd and gives its result; elsewhere than on
    ///   Windows the message goes to the window procedure of the window's control.
    /// </summary>
    public static IntPtr SendMessage( IntPtr _wnd, uint _message, IntPtr _wParam, IntPtr _lParam )
    {
      if ( IsWindows ) return User32.SendMessage( _wnd, _message, _wParam, _lParam );
      Control c = Control.FromHandle( _wnd );
      if ( c == null ) return IntPtr.Zero;
      Message m = Message.Create( _wnd, unchecked( (int)_message ), _wParam, _lParam );
      MethodInfo wndProc = typeof( Control ).GetMethod( "WndProc", BindingFlags.Instance | BindingFlags.NonPublic );
      object[] args = { m };
      wndProc.Invoke( c, args );
      return ( (Message)args[0] ).Result;
    }

    /// <summary>
    ///   Position of the mouse cursor in screen coordinates.
    /// </summary>
    public static bool GetCursorPos( out Point _pt )
    {
      if ( IsWindows ) return User32.GetCursorPos( out _pt );
      try { _pt = Cursor.Position; return true; }
      catch ( Exception ) { _pt = Point.Empty; return false; }
    }

    #endregion

    #region GDI emulation state

    /// <summary>Pen kept under an emulated handle.</summary>
    private sealed class PenObject
    {
      public uint Style; public int Width; public uint Color;
    }

    /// <summary>Brush kept under an emulated handle.</summary>
    private sealed class BrushObject
    {
      public uint Style; public uint Color; public long Hatch;
    }

    /// <summary>State of an emulated device context.</summary>
    private sealed class DcState
    {
      public Point Position;
      public IntPtr Pen = stockPen;
      public IntPtr Brush = stockBrush;
      public int Rop2 = 13;   // R2_COPYPEN
      public int BkMode = 2;  // OPAQUE
    }

    private static readonly object gdiLock = new object();
    private static readonly Dictionary<IntPtr, object> gdiObjects = new Dictionary<IntPtr, object>();
    private static readonly Dictionary<IntPtr, DcState> dcStates = new Dictionary<IntPtr, DcState>();
    // Emulated pen and brush handles are odd numbers, so they never equal the aligned native
    // handles of regions kept in the same table.
    private static long nextHandle = 0x10001;
    private static readonly IntPtr stockPen = (IntPtr)0x0FFF1;    // BLACK_PEN
    private static readonly IntPtr stockBrush = (IntPtr)0x0FFF3;  // WHITE_BRUSH

    static Windows()
    {
      gdiObjects[stockPen] = new PenObject { Style = 0, Width = 1, Color = 0 };
      gdiObjects[stockBrush] = new BrushObject { Style = 0, Color = 0xFFFFFF };
    }

    private static IntPtr newHandle( object _obj )
    {
      lock ( gdiLock )
      {
        IntPtr h = (IntPtr)nextHandle;
        nextHandle += 2;
        gdiObjects[h] = _obj;
        return h;
      }
    }

    private static DcState dcState( IntPtr _dc )
    {
      lock ( gdiLock )
      {
        DcState s;
        if ( !dcStates.TryGetValue( _dc, out s ) ) { s = new DcState(); dcStates[_dc] = s; }
        return s;
      }
    }

    private static T gdiObject<T>( IntPtr _h ) where T : class
    {
      lock ( gdiLock )
      {
        object o;
        return gdiObjects.TryGetValue( _h, out o ) ? o as T : null;
      }
    }

    private static Color colorOf( uint _colorRef )
    {
      return Color.FromArgb( (int)( _colorRef & 0xFF ), (int)( ( _colorRef >> 8 ) & 0xFF ), (int)( ( _colorRef >> 16 ) & 0xFF ) );
    }

    /// <summary>
    ///   System.Drawing pen of the pen selected in _state, null for PS_NULL.
    /// </summary>
    private static Pen drawingPen( DcState _state )
    {
      PenObject p = gdiObject<PenObject>( _state.Pen ) ?? new PenObject { Width = 1 };
      if ( ( p.Style & 0xF ) == 5 ) return null; // PS_NULL
      var pen = new Pen( colorOf( p.Color ), Math.Max( 1, p.Width ) );
      switch ( p.Style & 0xF )
      {
        case 1: pen.DashStyle = DashStyle.Dash; break;
        case 2: pen.DashStyle = DashStyle.Dot; break;
        case 3: pen.DashStyle = DashStyle.DashDot; break;
        case 4: pen.DashStyle = DashStyle.DashDotDot; break;
      }
      return pen;
    }

    /// <summary>
    ///   System.Drawing brush of the brush selected in _state, null for BS_NULL.
    /// </summary>
    private static Brush drawingBrush( DcState _state )
    {
      BrushObject b = gdiObject<BrushObject>( _state.Brush ) ?? new BrushObject { Color = 0xFFFFFF };
      switch ( b.Style )
      {
        case 1: return null; // BS_NULL
        case 2:
        {
          HatchStyle hs;
          switch ( b.Hatch )
          {
            case 0: hs = HatchStyle.Horizontal; break;
            case 1: hs = HatchStyle.Vertical; break;
            case 2: hs = HatchStyle.ForwardDiagonal; break;
            case 3: hs = HatchStyle.BackwardDiagonal; break;
            case 4: hs = HatchStyle.Cross; break;
            default: hs = HatchStyle.DiagonalCross; break;
          }
          return _state.BkMode == 1 ? new HatchBrush( hs, colorOf( b.Color ), Color.Transparent )
                                    : new HatchBrush( hs, colorOf( b.Color ), Color.White );
        }
      }
      return new SolidBrush( colorOf( b.Color ) );
    }

    /// <summary>
    ///   Result of the drawing mode _rop2 (R2_BLACK 1 .. R2_WHITE 16) for the pen bits _pen
    ///   over the screen bits _dest: bit 2 * P + D of _rop2 - 1 is the result of pen bit P and
    ///   screen bit D.
    /// </summary>
    private static uint rop2( int _rop2, uint _pen, uint _dest )
    {
      uint f = (uint)( _rop2 - 1 ), res = 0;
      if ( ( f & 1 ) != 0 ) res |= ~_pen & ~_dest;
      if ( ( f & 2 ) != 0 ) res |= ~_pen & _dest;
      if ( ( f & 4 ) != 0 ) res |= _pen & ~_dest;
      if ( ( f & 8 ) != 0 ) res |= _pen & _dest;
      return res;
    }

    /// <summary>
    ///   Draws by _draw on _dc in the drawing mode of _state. R2_COPYPEN draws on _dc itself.
    ///   Any other mode draws the figure, which lies within _bounds, on a clear mask, and each
    ///   pixel that the mask covers becomes the mode's result of the figure's colour and the
    ///   pixel's colour (its alpha stays), so that an R2_NOTXORPEN figure drawn twice leaves the
    ///   pixels as they were.
    /// </summary>
    private static void drawInMode( IntPtr _dc, DcState _state, Rectangle _bounds, Action<Graphics> _draw )
    {
      if ( _state.Rop2 == 13 )
      {
        using ( Graphics g = Graphics.FromHdc( _dc ) )
          _draw( g );
        return;
      }
      IntPtr surface = Cairo.cairo_get_target( Marshal.ReadIntPtr( _dc, IntPtr.Size ) );
      Cairo.cairo_surface_flush( surface );
      IntPtr image = Cairo.cairo_surface_map_to_image( surface, IntPtr.Zero );
      try
      {
        Rectangle r = Rectangle.Intersect( _bounds, new Rectangle( 0, 0, Cairo.cairo_image_surface_get_width( image ),
                                                                   Cairo.cairo_image_surface_get_height( image ) ) );
        if ( r.Width <= 0 || r.Height <= 0 ) return;
        IntPtr data = Cairo.cairo_image_surface_get_data( image );
        int stride = Cairo.cairo_image_surface_get_stride( image );
        using ( var mask = new Bitmap( r.Width, r.Height, PixelFormat.Format32bppArgb ) )
        {
          using ( Graphics g = Graphics.FromImage( mask ) )
          {
            g.TranslateTransform( -r.X, -r.Y );
            _draw( g );
          }
          BitmapData md = mask.LockBits( new Rectangle( 0, 0, r.Width, r.Height ), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb );
          try
          {
            for ( int y = 0; y < r.Height; y++ )
              for ( int x = 0; x < r.Width; x++ )
              {
                uint p = (uint)Marshal.ReadInt32( md.Scan0, y * md.Stride + 4 * x );
                if ( ( p >> 24 ) == 0 ) continue;
                int at = ( r.Y + y ) * stride + 4 * ( r.X + x );
                uint d = (uint)Marshal.ReadInt32( data, at );
                Marshal.WriteInt32( data, at, (int)( ( d & 0xFF000000 ) | ( rop2( _state.Rop2, p, d ) & 0xFFFFFF ) ) );
              }
          }
          finally { mask.UnlockBits( md ); }
        }
      }
      finally
      {
        Cairo.cairo_surface_unmap_image( surface, image );
        Cairo.cairo_surface_mark_dirty( surface );
      }
    }

    #endregion

    #region GDI

    /// <summary>
    ///   Selects the pen, brush or region _obj into the device context _dc; gives the pen or
    ///   brush it replaces (for a region, the region kind).
    /// </summary>
    public static IntPtr SelectObject( IntPtr _dc, IntPtr _obj )
    {
      if ( IsWindows ) return Gdi32.SelectObject( _dc, _obj );
      DcState s = dcState( _dc );
      object o = gdiObject<object>( _obj );
      IntPtr old;
      if ( o is PenObject ) { old = s.Pen; s.Pen = _obj; return old; }
      if ( o is BrushObject ) { old = s.Brush; s.Brush = _obj; return old; }
      if ( o is Region ) return (IntPtr)2; // SIMPLEREGION; clipping stays with the Graphics
      return IntPtr.Zero;
    }

    /// <summary>
    ///   Deletes the pen, brush or region _obj (stock objects stay).
    /// </summary>
    public static bool DeleteObject( IntPtr _obj )
    {
      if ( IsWindows ) return Gdi32.DeleteObject( _obj );
      if ( _obj == stockPen || _obj == stockBrush ) return true;
      object o;
      lock ( gdiLock )
      {
        if ( !gdiObjects.TryGetValue( _obj, out o ) ) return false;
        gdiObjects.Remove( _obj );
      }
      if ( o is IDisposable ) ( (IDisposable)o ).Dispose();
      return true;
    }

    /// <summary>
    ///   Pen described by _lp (style, width in lopnWidth.X, colour).
    /// </summary>
    public static IntPtr CreatePenIndirect( ref TLogPen _lp )
    {
      if ( IsWindows )
      {
        NativeLogPen n = new NativeLogPen { lopnStyle = _lp.lopnStyle, lopnWidth = new Point( _lp.lopnWidth.X, 0 ), lopnColor = _lp.lopnColor };
        return Gdi32.CreatePenIndirect( ref n );
      }
      return newHandle( new PenObject { Style = _lp.lopnStyle, Width = _lp.lopnWidth.X, Color = _lp.lopnColor } );
    }

    /// <summary>
    ///   Brush described by _lb (style, colour, hatch).
    /// </summary>
    public static IntPtr CreateBrushIndirect( ref TLogBrush _lb )
    {
      if ( IsWindows )
      {
        NativeLogBrush n = new NativeLogBrush { lbStyle = _lb.lbStyle, lbColor = _lb.lbColor, lbHatch = _lb.lbHatch };
        return Gdi32.CreateBrushIndirect( ref n );
      }
      return newHandle( new BrushObject { Style = _lb.lbStyle, Color = _lb.lbColor, Hatch = _lb.lbHatch.ToInt64() } );
    }

    /// <summary>
    ///   Sets the drawing mode (R2_*) of _dc; gives the previous one.
    /// </summary>
    public static int SetROP2( IntPtr _dc, int _rop2 )
    {
      if ( IsWindows ) return Gdi32.SetROP2( _dc, _rop2 );
      DcState s = dcState( _dc );
      int old = s.Rop2;
      s.Rop2 = _rop2;
      return old;
    }

    /// <summary>
    ///   Sets the background mode (TRANSPARENT 1, OPAQUE 2) of _dc; gives the previous one.
    /// </summary>
    public static int SetBkMode( IntPtr _dc, int _mode )
    {
      if ( IsWindows ) return Gdi32.SetBkMode( _dc, _mode );
      DcState s = dcState( _dc );
      int old = s.BkMode;
      s.BkMode = _mode;
      return old;
    }

    /// <summary>
    ///   Moves the current position of _dc to (_x, _y); _old receives the previous position.
    /// </summary>
    public static bool MoveToEx( IntPtr _dc, int _x, int _y, out Point _old )
    {
      if ( IsWindows ) return Gdi32.MoveToEx( _dc, _x, _y, out _old );
      DcState s = dcState( _dc );
      _old = s.Position;
      s.Position = new Point( _x, _y );
      return true;
    }

    /// <summary>
    ///   Draws a line with the selected pen from the current position of _dc to (_x, _y),
    ///   which becomes the current position (the end point itself is not drawn, as in GDI).
    /// </summary>
    public static bool LineTo( IntPtr _dc, int _x, int _y )
    {
      if ( IsWindows ) return Gdi32.LineTo( _dc, _x, _y );
      DcState s = dcState( _dc );
      Point from = s.Position;
      s.Position = new Point( _x, _y );
      using ( Pen pen = drawingPen( s ) )
      {
        if ( pen == null ) return true;
        Rectangle box = Rectangle.FromLTRB( Math.Min( from.X, _x ), Math.Min( from.Y, _y ), Math.Max( from.X, _x ) + 1, Math.Max( from.Y, _y ) + 1 );
        box.Inflate( (int)pen.Width + 1, (int)pen.Width + 1 );
        drawInMode( _dc, s, box, g => g.DrawLine( pen, from.X, from.Y, _x, _y ) );
      }
      return true;
    }

    /// <summary>
    ///   Draws the ellipse inside the box (_left, _top)-(_right, _bottom), right and bottom
    ///   excluded: filled with the selected brush, outlined with the selected pen.
    /// </summary>
    public static bool Ellipse( IntPtr _dc, int _left, int _top, int _right, int _bottom )
    {
      if ( IsWindows ) return Gdi32.Ellipse( _dc, _left, _top, _right, _bottom );
      DcState s = dcState( _dc );
      int w = _right - _left - 1, h = _bottom - _top - 1;
      if ( w < 0 || h < 0 ) return true;
      Rectangle box = new Rectangle( _left, _top, w + 1, h + 1 );
      using ( Pen pen = drawingPen( s ) )
      {
        if ( pen != null ) box.Inflate( (int)pen.Width + 1, (int)pen.Width + 1 );
        drawInMode( _dc, s, box, g =>
        {
          using ( Brush brush = drawingBrush( s ) )
            if ( brush != null ) g.FillEllipse( brush, _left, _top, w, h );
          if ( pen != null ) g.DrawEllipse( pen, _left, _top, w, h );
        } );
      }
      return true;
    }

    /// <summary>Bitmap whose Graphics serves calls that need one without a device.</summary>
    private static Bitmap scratchBitmap()
    {
      return new Bitmap( 1, 1 );
    }

    /// <summary>
    ///   Rectangular region (_x1, _y1)-(_x2, _y2), right and bottom excluded.
    /// </summary>
    public static IntPtr CreateRectRgn( int _x1, int _y1, int _x2, int _y2 )
    {
      if ( IsWindows ) return Gdi32.CreateRectRgn( _x1, _y1, _x2, _y2 );
      var r = new Region( Rectangle.FromLTRB( Math.Min( _x1, _x2 ), Math.Min( _y1, _y2 ), Math.Max( _x1, _x2 ), Math.Max( _y1, _y2 ) ) );
      // Mono's Region.GetHrgn(null) gives the region's own native handle (with a Graphics it
      // gives a copy), so what CombineRgn does to the Region is what the handle holds.
      IntPtr h = r.GetHrgn( null );
      lock ( gdiLock ) gdiObjects[h] = r;
      return h;
    }

    /// <summary>
    ///   Combines the regions _src1 and _src2 into _dest by _mode (RGN_AND 1, RGN_OR 2, RGN_XOR
    ///   3, RGN_DIFF 4, RGN_COPY 5); gives the kind of the result (NULLREGION 1, SIMPLEREGION 2,
    ///   COMPLEXREGION 3) or 0 (ERROR).
    /// </summary>
    public static int CombineRgn( IntPtr _dest, IntPtr _src1, IntPtr _src2, int _mode )
    {
      if ( IsWindows ) return Gdi32.CombineRgn( _dest, _src1, _src2, _mode );
      Region dest = gdiObject<Region>( _dest );
      if ( dest == null || _src1 == IntPtr.Zero ) return 0;
      using ( Region a = Region.FromHrgn( _src1 ) )
      using ( Region b = ( _mode == 5 || _src2 == IntPtr.Zero ) ? null : Region.FromHrgn( _src2 ) )
      {
        if ( b == null && _mode != 5 ) return 0;
        dest.MakeEmpty();
        dest.Union( a );
        switch ( _mode )
        {
          case 1: dest.Intersect( b ); break;
          case 2: dest.Union( b ); break;
          case 3: dest.Xor( b ); break;
          case 4: dest.Exclude( b ); break;
          case 5: break;
          default: return 0;
        }
      }
      using ( Bitmap bmp = scratchBitmap() )
      using ( Graphics g = Graphics.FromImage( bmp ) )
      {
        if ( dest.IsEmpty( g ) ) return 1;
        return dest.GetRegionScans( new Matrix() ).Length == 1 ? 2 : 3;
      }
    }

    /// <summary>
    ///   Draws device-independent bitmap bits on the canvas _canvas (Windows StretchDIBits):
    ///   the _srcWidth x _srcHeight block at (_srcX, _srcY) of the bitmap described by the
    ///   BITMAPINFO at _bitsInfo (8 bits with palette, 24 or 32 bits, uncompressed) is
    ///   stretched onto the rectangle at (_destX, _destY). As in GDI, source coordinates of a
    ///   bottom-up bitmap count from its lower-left corner. Gives the number of scan lines
    ///   drawn, 0 on failure.
    /// </summary>
    public static int StretchDIBits24( LorlaRel.NDK.DRAROVEL_GDIPlus _canvas,
                                       int _destX, int _destY, int _destWidth, int _destHeight,
                                       int _srcX, int _srcY, int _srcWidth, int _srcHeight,
                                       byte[] _bits, IntPtr _bitsInfo, uint _usage, uint _rop )
    {
      if ( _canvas == null || _bits == null || _bitsInfo == IntPtr.Zero ) return 0;
      int hdrSize = Marshal.ReadInt32( _bitsInfo, 0 );
      int width = Marshal.ReadInt32( _bitsInfo, 4 );
      int height = Marshal.ReadInt32( _bitsInfo, 8 );
      int bitCount = Marshal.ReadInt16( _bitsInfo, 14 );
      int compression = Marshal.ReadInt32( _bitsInfo, 16 );
      int clrUsed = Marshal.ReadInt32( _bitsInfo, 32 );
      if ( width <= 0 || height == 0 || compression != 0 ) return 0;
      if ( bitCount != 8 && bitCount != 24 && bitCount != 32 ) return 0;
      bool bottomUp = height > 0;
      int h = Math.Abs( height );
      int stride = ( ( width * bitCount + 31 ) / 32 ) * 4;
      if ( _bits.Length < stride * h ) h = _bits.Length / stride;
      if ( h <= 0 ) return 0;

      PixelFormat pf = bitCount == 8 ? PixelFormat.Format8bppIndexed
                     : bitCount == 24 ? PixelFormat.Format24bppRgb : PixelFormat.Format32bppRgb;
      using ( var bmp = new Bitmap( width, h, pf ) )
      {
        if ( bitCount == 8 )
        {
          ColorPalette pal = bmp.Palette;
          int n = clrUsed > 0 ? Math.Min( clrUsed, 256 ) : 256;
          for ( int i = 0; i < pal.Entries.Length; i++ )
          {
            if ( i < n )
            {
              int q = Marshal.ReadInt32( _bitsInfo, hdrSize + 4 * i );
              pal.Entries[i] = Color.FromArgb( ( q >> 16 ) & 0xFF, ( q >> 8 ) & 0xFF, q & 0xFF );
            }
            else pal.Entries[i] = Color.Black;
          }
          bmp.Palette = pal;
        }
        BitmapData bd = bmp.LockBits( new Rectangle( 0, 0, width, h ), ImageLockMode.WriteOnly, pf );
        try
        {
          int rowBytes = Math.Min( stride, Math.Abs( bd.Stride ) );
          for ( int y = 0; y < h; y++ )
          {
            int srcRow = bottomUp ? h - 1 - y : y;
            Marshal.Copy( _bits, srcRow * stride, bd.Scan0 + y * bd.Stride, rowBytes );
          }
        }
        finally { bmp.UnlockBits( bd ); }

        int top = bottomUp ? h - _srcY - _srcHeight : _srcY;
        Graphics g = _canvas.Graphics;
        InterpolationMode im = g.InterpolationMode;
        PixelOffsetMode pm = g.PixelOffsetMode;
        try
        {
          g.InterpolationMode = InterpolationMode.NearestNeighbor;
          g.PixelOffsetMode = PixelOffsetMode.Half;
          g.DrawImage( bmp, new Rectangle( _destX, _destY, _destWidth, _destHeight ),
                       new Rectangle( _srcX, top, _srcWidth, _srcHeight ), GraphicsUnit.Pixel );
        }
        finally
        {
          g.InterpolationMode = im;
          g.PixelOffsetMode = pm;
        }
      }
      return h;
    }

    #endregion
  }
}
