// Runtime library of the port (Delphi RTL semantics for .NET): the part of LorlaRel.RTL.__Global
// that holds the string conventions, the protected-text accessors, the process helpers and the
// members that hand on to LorlaRel.NDK.__Global. Strings, maths, variants, dates, files and the
// Windows wrappers stand in the files LorlaRel.RTL.__Global.<Topic>.cs beside this one.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LorlaRel.RTL
{
  /// <summary>
  ///   Global routines of the runtime library (System, SysUtils, Math, Variants, DateUtils and
  ///   Windows units of Delphi, as the ported code calls them).
  /// </summary>
  public static partial class __Global
  {
    #region string index convention

    // Strings of the port are .NET strings, indexed from 0: the callers index them directly
    // (s[StringFirst()], for i := StringFirst() to StringLast(s) do s[i]) and write every Pos,
    // Copy, Delete and Insert position relative to StringFirst() (Pos(...) = StringFirst() means
    // "at the start", Pos(...) = StringFirst() - 1 means "not found", Copy(s, StringFirst() + 1,
    // n) skips the first character). So StringFirst() is 0, and Pos/Copy/Delete/Insert of this
    // unit take and give 0-based positions, -1 standing for Delphi's 0 ("not found"). Their
    // other rules (clamping, empty results) are Delphi's.

    /// <summary>
    ///   Index of the first character of a string (0: strings are indexed as in .NET).
    /// </summary>
    public static int StringFirst()
    {
      return 0;
    }

    /// <summary>
    ///   Index of the last character of a string; StringFirst() - 1 for an empty string.
    /// </summary>
    public static int StringLast( string _s )
    {
      return ( _s == null ? 0 : _s.Length ) - 1;
    }

    #endregion

    #region protected texts and guards

    // Texts of the maker's build are kept out of the reader's sight: each accessor below hands
    // its number to the stand-in of the obfuscator runtime, which gives a placeholder made from
    // the number alone. Nothing is decoded here.

    /// <summary>
    ///   Runtime licence text number _id (a placeholder made from its number).
    /// </summary>
    public static string RuntimeLicense( int _id )
    {
      return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( _id );
    }

    /// <summary>
    ///   Hidden data text number _id (a placeholder made from its number).
    /// </summary>
    public static string _Dat( int _id )
    {
      return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( _id );
    }

    /// <summary>
    ///   Hidden text number _id of the loader tables (a placeholder made from its number).
    /// </summary>
    public static string ldr56pzzz3aowvffhl( int _id )
    {
      return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( _id );
    }

    /// <summary>
    ///   String constant kept in the maker's constant table at address _ptr. The address is
    ///   only a number in this build; the text is a placeholder made from it.
    /// </summary>
    public static string SetStringCnst( IntPtr _ptr )
    {
      return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( unchecked( (int)_ptr.ToInt64() ) );
    }

    /// <summary>
    ///   Set constant turned into its Int32 value. The set is already given as its bit mask, so
    ///   the mask is the value; _isConst only tells that it came from a constant.
    /// </summary>
    public static int SetToInt32Cnst( int _set, bool _isConst )
    {
      return _set;
    }

    /// <summary>
    ///   Guard of an unsupported-feature branch: the guarded code runs when it answers false
    ///   (see the callers). It is the obfuscator's branch guard number _id.
    /// </summary>
    public static bool Unsupported( int _id )
    {
      return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( _id );
    }

    /// <summary>
    ///   Initialiser of the obfuscator runtime; it has no effect of its own.
    /// </summary>
    public static void SLV0fFIsptsZtjvFft17()
    {
      ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
    }

    #endregion

    #region constants

    /// <summary>Carriage return and line feed.</summary>
    public const string CRLF = "\r\n";

    /// <summary>Pi / 2.</summary>
    public const double PiHalf = Math.PI / 2;

    /// <summary>Pi / 2.</summary>
    public const double HALF_PI = Math.PI / 2;

    /// <summary>2 * Pi.</summary>
    public const double M_TWOPI = 2 * Math.PI;

    /// <summary>Predefined registry key HKEY_CURRENT_USER (Windows value).</summary>
    public const uint HKEY_CURRENT_USER = 0x80000001u;

    /// <summary>Predefined registry key HKEY_LOCAL_MACHINE (Windows value).</summary>
    public const uint HKEY_LOCAL_MACHINE = 0x80000002u;

    #endregion

    #region XML geometry element names

    // Local names of the XML geometry elements read by the geometry parser (__Global.70.cs).
    // No other file of src/ defines them, and the parser compares them with XmlNode.LocalName.
    // They are rebuilt from the constant names: where the name stands for an element or
    // attribute of GML 3 (ISO 19136), which the ISO_ prefix refers to, the GML spelling is used
    // (pos, posList, coordinates, exterior, interior, patches, srsDimension, degree); the others
    // spell their constant name ("Multy" read as "Multi"). The lead should check them against
    // sample files.
    public const string STR_Coordinates             = "coordinates";
    public const string STR_EmbededDimension        = "srsDimension";
    public const string STR_Pos                     = "pos";
    public const string STR_Position                = "Position";
    public const string STR_Position2D              = "Position2D";
    public const string STR_Positions               = "Positions";
    public const string STR_ISO_Arc                 = "Arc";
    public const string STR_ISO_Arcs                = "Arcs";
    public const string STR_ISO_BSpline             = "BSpline";
    public const string STR_ISO_Bezier              = "Bezier";
    public const string STR_ISO_ControlPoint        = "ControlPoint";
    public const string STR_ISO_CubicSpline         = "CubicSpline";
    public const string STR_ISO_Curve               = "Curve";
    public const string STR_ISO_Curves              = "Curves";
    public const string STR_ISO_DegreeAttribute     = "degree";
    public const string STR_ISO_Exterior            = "exterior";
    public const string STR_ISO_GeometryCollection  = "GeometryCollection";
    public const string STR_ISO_Interior            = "interior";
    public const string STR_ISO_LineString          = "LineString";
    public const string STR_ISO_LineStrings         = "LineStrings";
    public const string STR_ISO_LinearRing          = "LinearRing";
    public const string STR_ISO_MultiPoint          = "MultiPoint";
    public const string STR_ISO_MultyArc            = "MultiArc";
    public const string STR_ISO_MultyCurve          = "MultiCurve";
    public const string STR_ISO_MultyLineString     = "MultiLineString";
    public const string STR_ISO_MultyPolygon        = "MultiPolygon";
    public const string STR_ISO_Patches             = "patches";
    public const string STR_ISO_Point               = "Point";
    public const string STR_ISO_PointArray          = "PointArray";
    public const string STR_ISO_PointList           = "PointList";
    public const string STR_ISO_Points              = "Points";
    public const string STR_ISO_PolygonPatch        = "PolygonPatch";
    public const string STR_ISO_Polygons            = "Polygons";
    public const string STR_ISO_PolyhedralSurface   = "PolyhedralSurface";
    public const string STR_ISO_Pos                 = "pos";
    public const string STR_ISO_PosList             = "posList";
    public const string STR_ISO_Position            = "Position";
    public const string STR_ISO_Surface             = "Surface";
    public const string STR_SA_ColSurface           = "ColSurface";
    public const string STR_SA_Coordinates_Short    = "Coordinates_Short";
    public const string STR_SA_LineString           = "LineString";
    public const string STR_SA_MultyPolyhedron      = "MultiPolyhedron";
    public const string STR_SA_MultySurface         = "MultiSurface";
    public const string STR_SA_Point                = "Point";
    public const string STR_SA_Polygon              = "Polygon";
    public const string STR_SA_Polygons             = "Polygons";
    public const string STR_SA_Polyhedron           = "Polyhedron";
    public const string STR_SA_PolyhedronPolygon    = "PolyhedronPolygon";
    public const string STR_SA_PolyhedronPolygons   = "PolyhedronPolygons";
    public const string STR_SA_Surface              = "Surface";

    #endregion

    #region objects

    /// <summary>
    ///   Exception that stops the current operation silently (Delphi Abort).
    /// </summary>
    public static void Abort()
    {
      throw new EAbort();
    }

    /// <summary>
    ///   Frees an object and clears the reference (Delphi FreeAndNil): an IDisposable is
    ///   disposed, any other object is only dropped.
    /// </summary>
    public static void FreeObject( ref object _obj )
    {
      object o = _obj;
      _obj = null;
      if ( o is IDisposable ) ( (IDisposable)o ).Dispose();
    }

    /// <summary>
    ///   Frees a typed reference and clears it (see FreeObject(ref object)).
    /// </summary>
    public static void FreeObject<T>( ref T _obj ) where T : class
    {
      object o = _obj;
      _obj = null;
      if ( o is IDisposable ) ( (IDisposable)o ).Dispose();
    }

    /// <summary>
    ///   Frees an object that the caller drops anyway; the reference is not cleared.
    /// </summary>
    public static void FreeObjectNotNil( object _obj )
    {
      if ( _obj is IDisposable ) ( (IDisposable)_obj ).Dispose();
    }

    /// <summary>
    ///   Releases an interface reference and clears it: a COM object is released, a managed
    ///   IDisposable is disposed.
    /// </summary>
    public static void ReleaseInterface<T>( ref T _obj ) where T : class
    {
      object o = _obj;
      _obj = null;
      if ( o == null ) return;
      if ( Marshal.IsComObject( o ) ) Marshal.ReleaseComObject( o );
      else if ( o is IDisposable ) ( (IDisposable)o ).Dispose();
    }

    /// <summary>
    ///   Default cursor of the controls.
    /// </summary>
    public static System.Windows.Forms.Cursor crDefault()
    {
      return System.Windows.Forms.Cursors.Default;
    }

    /// <summary>
    ///   A new XML element with no attributes, children or text, in a document of its own:
    ///   what a lookup gives instead of null when it finds no node.
    /// </summary>
    public static System.Xml.XmlNode emptyXmlNode()
    {
      return new System.Xml.XmlDocument().CreateElement( "empty" );
    }

    /// <summary>
    ///   Copies _count bytes from _src (from byte _srcOffset) to _dst (from byte _dstOffset);
    ///   both are arrays of primitive values.
    /// </summary>
    public static void GisCopyMemory( Array _src, int _srcOffset, Array _dst, int _dstOffset, int _count )
    {
      if ( _count <= 0 ) return;
      Buffer.BlockCopy( _src, _srcOffset, _dst, _dstOffset, _count );
    }

    #endregion

    #region process

    /// <summary>
    ///   Suspends the current thread for _ms milliseconds.
    /// </summary>
    public static void Sleep( int _ms )
    {
      System.Threading.Thread.Sleep( _ms < 0 ? 0 : _ms );
    }

    /// <summary>
    ///   Milliseconds since the system started, wrapping after 49.7 days (Windows GetTickCount).
    /// </summary>
    public static uint GetTickCount()
    {
      return Windows.GetTickCount();
    }

    /// <summary>
    ///   Error code of the last failed operating-system call of this thread.
    /// </summary>
    public static int GetLastError()
    {
      return Marshal.GetLastWin32Error();
    }

    /// <summary>
    ///   Code page of the ANSI texts of the system (Windows GetACP).
    /// </summary>
    public static int GetACP()
    {
      return Windows.GetACP();
    }

    /// <summary>
    ///   Width (0) or height (1) of the primary screen and the other system metrics that
    ///   Windows GetSystemMetrics gives.
    /// </summary>
    public static int GetSystemMetrics( int _index )
    {
      return Windows.GetSystemMetrics( _index );
    }

    /// <summary>
    ///   Address of the exported function _name of a loaded library; IntPtr.Zero if it is
    ///   missing.
    /// </summary>
    public static IntPtr GetProcAddress( IntPtr _module, string _name )
    {
      return Windows.GetProcAddress( _module, _name );
    }

    /// <summary>
    ///   Unloads a library loaded by LoadLibrary.
    /// </summary>
    public static bool FreeLibrary( IntPtr _module )
    {
      return Windows.FreeLibrary( _module );
    }

    /// <summary>
    ///   Selects a GDI object into a device context; gives the object it replaces.
    /// </summary>
    public static IntPtr SelectObject( IntPtr _dc, IntPtr _obj )
    {
      return Windows.SelectObject( _dc, _obj );
    }

    /// <summary>
    ///   Deletes a GDI object.
    /// </summary>
    public static bool DeleteObject( IntPtr _obj )
    {
      return Windows.DeleteObject( _obj );
    }

    #endregion

    #region members kept by LorlaRel.NDK.__Global

    // Some callers reach these members of LorlaRel.NDK.__Global through this class; they are
    // handed on so that one implementation serves both.

    /// <summary>Entries of the ini context being built (see LorlaRel.NDK.__Global).</summary>
    internal static TDictionary<string, LorlaRel.NDK.T_read> iniCtx
    {
      get { return LorlaRel.NDK.__Global.iniCtx; }
    }

    /// <summary>Opens (or nests) the shared ini context.</summary>
    internal static void prepareIniContext()
    {
      LorlaRel.NDK.__Global.prepareIniContext();
    }

    /// <summary>Closes the shared ini context; the outermost close applies its entries.</summary>
    internal static void finalizeIniContext( LorlaRel.NDK.DRAROVEL_Ini _ini )
    {
      LorlaRel.NDK.__Global.finalizeIniContext( _ini );
    }

    /// <summary>Resource string (see LorlaRel.NDK.__Global._rsrc).</summary>
    internal static string _rsrc( ref string _r )
    {
      return LorlaRel.NDK.__Global._rsrc( ref _r );
    }

    /// <summary>The resource string GIS_RS_ERR_LAYERSQLERROR of LorlaRel.NDK.__Global.</summary>
    internal static ref string GIS_RS_ERR_LAYERSQLERROR
    {
      get { return ref LorlaRel.NDK.__Global.GIS_RS_ERR_LAYERSQLERROR; }
    }

    /// <summary>LAS colour components turned into a colour (see LorlaRel.NDK.__Global).</summary>
    internal static uint convertLASColor( ushort _r, ushort _g, ushort _b )
    {
      return LorlaRel.NDK.__Global.convertLASColor( _r, _g, _b );
    }

    #endregion
  }

  /// <summary>
  ///   Exception raised by Abort: it ends the current operation without an error message.
  /// </summary>
  public class EAbort : Exception
  {
    public EAbort() : base( "Operation aborted" ) { }
  }

  /// <summary>
  ///   Exception raised by the conversion routines (StrToInt, StrToFloat, Format, ...).
  /// </summary>
  public class EConvertError : Exception
  {
    public EConvertError( string _message ) : base( _message ) { }
  }

  /// <summary>
  ///   Exception raised when an argument lies outside its allowed range.
  /// </summary>
  public class EArgumentOutOfRangeException : ArgumentOutOfRangeException
  {
    public EArgumentOutOfRangeException( string _message ) : base( null, _message ) { }
  }
}
