// Runtime library of the port: arithmetic (Delphi System and Math units), colours and points.
using System;

namespace LorlaRel.RTL
{
  public static partial class __Global
  {
    #region rounding

    /// <summary>
    ///   _v rounded to the nearest integer, halves to the even one (Delphi Round); raises
    ///   OverflowException for NaN, infinities and values outside Int64.
    /// </summary>
    public static long Round( double _v )
    {
      return checked( (long)Math.Round( _v, MidpointRounding.ToEven ) );
    }

    /// <summary>
    ///   Integer part of _v (towards zero) as an integer (Delphi Trunc); raises
    ///   OverflowException for NaN, infinities and values outside Int64.
    /// </summary>
    public static long Trunc( double _v )
    {
      return checked( (long)Math.Truncate( _v ) );
    }

    /// <summary>
    ///   Integer part of _v (towards zero) as a floating-point value (Delphi Int).
    /// </summary>
    public static double Int( double _v )
    {
      return Math.Truncate( _v );
    }

    /// <summary>
    ///   Fractional part of _v, with the sign of _v (Delphi Frac).
    /// </summary>
    public static double Frac( double _v )
    {
      return _v - Math.Truncate( _v );
    }

    /// <summary>
    ///   Smallest integer not below _v (Delphi Ceil).
    /// </summary>
    public static int Ceil( double _v )
    {
      return checked( (int)Math.Ceiling( _v ) );
    }

    /// <summary>
    ///   Largest integer not above _v (Delphi Floor).
    /// </summary>
    public static int Floor( double _v )
    {
      return checked( (int)Math.Floor( _v ) );
    }

    /// <summary>
    ///   _v rounded to a multiple of 10^_digit (Delphi RoundTo: RoundTo(1234, 2) = 1200,
    ///   RoundTo(1.235, -2) = 1.24), halves to the even multiple.
    /// </summary>
    public static double RoundTo( double _v, int _digit )
    {
      if ( _digit == 0 ) return Math.Round( _v, MidpointRounding.ToEven );
      if ( _digit < 0 )
      {
        double f = Math.Pow( 10, -_digit );
        return Math.Round( _v * f, MidpointRounding.ToEven ) / f;
      }
      double g = Math.Pow( 10, _digit );
      return Math.Round( _v / g, MidpointRounding.ToEven ) * g;
    }

    /// <summary>
    ///   _a * _b / _c with a 64-bit intermediate, rounded half away from zero (Windows MulDiv);
    ///   -1 when _c is 0 or the result overflows.
    /// </summary>
    public static int MulDiv( int _a, int _b, int _c )
    {
      if ( _c == 0 ) return -1;
      long p = (long)_a * _b;
      long q = p / _c, r = p % _c;
      if ( 2 * Math.Abs( r ) >= Math.Abs( (long)_c ) ) q += ( ( p < 0 ) ^ ( _c < 0 ) ) ? -1 : 1;
      if ( q > int.MaxValue || q < int.MinValue ) return -1;
      return (int)q;
    }

    #endregion

    #region minimum, maximum, absolute value, square

    public static int    Max( int _a, int _b )       { return _a > _b ? _a : _b; }
    public static uint   Max( uint _a, uint _b )     { return _a > _b ? _a : _b; }
    public static long   Max( long _a, long _b )     { return _a > _b ? _a : _b; }
    public static ulong  Max( ulong _a, ulong _b )   { return _a > _b ? _a : _b; }
    public static float  Max( float _a, float _b )   { return _a > _b ? _a : _b; }
    public static double Max( double _a, double _b ) { return _a > _b ? _a : _b; }

    public static int    Min( int _a, int _b )       { return _a < _b ? _a : _b; }
    public static uint   Min( uint _a, uint _b )     { return _a < _b ? _a : _b; }
    public static long   Min( long _a, long _b )     { return _a < _b ? _a : _b; }
    public static ulong  Min( ulong _a, ulong _b )   { return _a < _b ? _a : _b; }
    public static float  Min( float _a, float _b )   { return _a < _b ? _a : _b; }
    public static double Min( double _a, double _b ) { return _a < _b ? _a : _b; }

    public static int    Abs( int _v )    { return _v < 0 ? -_v : _v; }
    public static long   Abs( long _v )   { return _v < 0 ? -_v : _v; }
    public static float  Abs( float _v )  { return Math.Abs( _v ); }
    public static double Abs( double _v ) { return Math.Abs( _v ); }

    public static int    Sqr( int _v )    { return _v * _v; }
    public static long   Sqr( long _v )   { return _v * _v; }
    public static float  Sqr( float _v )  { return _v * _v; }
    public static double Sqr( double _v ) { return _v * _v; }

    #endregion

    #region functions

    public static double Sqrt( double _v )   { return Math.Sqrt( _v ); }
    public static double Sin( double _v )    { return Math.Sin( _v ); }
    public static double Cos( double _v )    { return Math.Cos( _v ); }
    public static double Tan( double _v )    { return Math.Tan( _v ); }
    public static double Cot( double _v )    { return 1.0 / Math.Tan( _v ); }
    public static double ArcSin( double _v ) { return Math.Asin( _v ); }
    public static double ArcCos( double _v ) { return Math.Acos( _v ); }
    public static double ArcTan( double _v ) { return Math.Atan( _v ); }
    public static double Exp( double _v )    { return Math.Exp( _v ); }
    public static double Ln( double _v )     { return Math.Log( _v ); }
    public static double Log2( double _v )   { return Math.Log( _v, 2.0 ); }
    public static double Log10( double _v )  { return Math.Log10( _v ); }

    /// <summary>
    ///   Angle of the point (_x, _y) from the X axis, -Pi..Pi (Delphi ArcTan2(Y, X)).
    /// </summary>
    public static double ArcTan2( double _y, double _x ) { return Math.Atan2( _y, _x ); }

    /// <summary>
    ///   _base raised to _exponent; 1 for a zero exponent (Delphi Power).
    /// </summary>
    public static double Power( double _base, double _exponent )
    {
      if ( _exponent == 0 ) return 1;
      return Math.Pow( _base, _exponent );
    }

    /// <summary>
    ///   Length of the hypotenuse, Sqrt(_x*_x + _y*_y), without intermediate overflow.
    /// </summary>
    public static double Hypot( double _x, double _y )
    {
      double ax = Math.Abs( _x ), ay = Math.Abs( _y );
      double big = Math.Max( ax, ay ), small = Math.Min( ax, ay );
      if ( big == 0 || double.IsInfinity( big ) ) return big;
      double r = small / big;
      return big * Math.Sqrt( 1 + r * r );
    }

    /// <summary>
    ///   Sine and cosine of _a at once.
    /// </summary>
    public static void SinCos( double _a, ref double _sin, ref double _cos )
    {
      _sin = Math.Sin( _a );
      _cos = Math.Cos( _a );
    }

    public static double DegToRad( double _v ) { return _v * ( Math.PI / 180.0 ); }
    public static double RadToDeg( double _v ) { return _v * ( 180.0 / Math.PI ); }
    public static bool   IsNan( double _v )    { return double.IsNaN( _v ); }

    #endregion

    #region words

    /// <summary>_v with its two bytes exchanged.</summary>
    public static ushort Swap( ushort _v ) { return (ushort)( ( _v >> 8 ) | ( _v << 8 ) ); }

    /// <summary>_v with its two bytes exchanged.</summary>
    public static short Swap( short _v ) { return unchecked( (short)Swap( (ushort)_v ) ); }

    /// <summary>_v with the two bytes of its low word exchanged; the high word stays.</summary>
    public static int Swap( int _v ) { return unchecked( (int)( ( (uint)_v & 0xFFFF0000u ) | Swap( (ushort)_v ) ) ); }

    /// <summary>_v with the two bytes of its low word exchanged; the high word stays.</summary>
    public static uint Swap( uint _v ) { return ( _v & 0xFFFF0000u ) | Swap( (ushort)_v ); }

    /// <summary>High word of _v.</summary>
    public static ushort HiWord( uint _v ) { return (ushort)( _v >> 16 ); }

    /// <summary>High word of _v.</summary>
    public static ushort HiWord( int _v ) { return (ushort)( unchecked( (uint)_v ) >> 16 ); }

    /// <summary>32-bit value of low word _lo and high word _hi (Windows MAKELONG).</summary>
    public static int MakeLong( ushort _lo, ushort _hi ) { return unchecked( (int)( (uint)_lo | ( (uint)_hi << 16 ) ) ); }

    #endregion

    #region colours and geometry

    /// <summary>
    ///   Windows COLORREF of red, green and blue (each taken modulo 256).
    /// </summary>
    public static uint RGB( int _r, int _g, int _b )
    {
      return (uint)( _r & 0xFF ) | ( (uint)( _g & 0xFF ) << 8 ) | ( (uint)( _b & 0xFF ) << 16 );
    }

    public static byte GetRValue( uint _c ) { return (byte)( _c & 0xFF ); }
    public static byte GetGValue( uint _c ) { return (byte)( ( _c >> 8 ) & 0xFF ); }
    public static byte GetBValue( uint _c ) { return (byte)( ( _c >> 16 ) & 0xFF ); }
    public static byte GetRValue( int _c )  { return GetRValue( unchecked( (uint)_c ) ); }
    public static byte GetGValue( int _c )  { return GetGValue( unchecked( (uint)_c ) ); }
    public static byte GetBValue( int _c )  { return GetBValue( unchecked( (uint)_c ) ); }

    /// <summary>Point (_x, _y).</summary>
    public static System.Drawing.Point Point( int _x, int _y )
    {
      return new System.Drawing.Point( _x, _y );
    }

    /// <summary>Rectangle given by its left, top, right and bottom edges (Delphi Rect).</summary>
    public static System.Drawing.Rectangle Rect( int _left, int _top, int _right, int _bottom )
    {
      return System.Drawing.Rectangle.FromLTRB( _left, _top, _right, _bottom );
    }

    #endregion
  }
}
