using System;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Members of the global routines that the kernel calls and that no other piece of this
    ///   class declares: object, string, file and variant helpers, colour conversion and the
    ///   basic point and extent geometry. The Delphi routines that LorlaRel.RTL.__Global already
    ///   holds are handed on to it, so one implementation serves both classes.
    /// </summary>
    public static partial class __Global
    {
        #region constants

        /// <summary>Pi / 2.</summary>
        public const double PIHALF = Math.PI / 2;

        /// <summary>Pi / 4.</summary>
        public const double PIFOUR = Math.PI / 4;

        /// <summary>Carriage return and line feed.</summary>
        public const string CRLF = LorlaRel.RTL.__Global.CRLF;

        #endregion

        #region objects

        /// <summary>
        ///   Frees an object and clears the reference (Delphi FreeAndNil): an IDisposable is
        ///   disposed, any other object is only dropped.
        /// </summary>
        public static void FreeObject( ref object _obj )
        {
            LorlaRel.RTL.__Global.FreeObject( ref _obj );
        }

        /// <summary>
        ///   Frees a typed reference and clears it (see FreeObject(ref object)).
        /// </summary>
        public static void FreeObject<T>( ref T _obj ) where T : class
        {
            LorlaRel.RTL.__Global.FreeObject( ref _obj );
        }

        /// <summary>
        ///   Frees an object that the caller drops anyway; the reference is not cleared.
        /// </summary>
        public static void FreeObjectNotNil( object _obj )
        {
            LorlaRel.RTL.__Global.FreeObjectNotNil( _obj );
        }

        /// <summary>Stops the current operation silently (see LorlaRel.RTL.__Global.Abort).</summary>
        public static void Abort()
        {
            LorlaRel.RTL.__Global.Abort();
        }

        /// <summary>
        ///   True if a native handle or pointer is set.
        /// </summary>
        public static bool AssignedPtr( IntPtr _ptr )
        {
            return _ptr != IntPtr.Zero;
        }

        /// <summary>
        ///   True if _obj is exactly of the class of _other (a subclass does not count); false
        ///   when either is null.
        /// </summary>
        public static bool IsSameType( object _obj, object _other )
        {
            if ( ( _obj == null ) || ( _other == null ) )
                return false;
            return _obj.GetType() == _other.GetType();
        }

        /// <summary>
        ///   True if _obj is exactly of class _type (a subclass does not count).
        /// </summary>
        public static bool IsSameType( object _obj, Type _type )
        {
            if ( ( _obj == null ) || ( _type == null ) )
                return false;
            return _obj.GetType() == _type;
        }

        #endregion

        #region strings

        /// <summary>
        ///   True for a null or empty string.
        /// </summary>
        public static bool IsStringEmpty( string _s )
        {
            return string.IsNullOrEmpty( _s );
        }

        /// <summary>
        ///   Index of the first character of a string (strings are indexed from 0, as in .NET;
        ///   see LorlaRel.RTL.__Global.StringFirst).
        /// </summary>
        public static int StringFirst()
        {
            return LorlaRel.RTL.__Global.StringFirst();
        }

        /// <summary>
        ///   Index of the last character of _s; StringFirst() - 1 for an empty string.
        /// </summary>
        public static int StringLast( string _s )
        {
            return LorlaRel.RTL.__Global.StringLast( _s );
        }

        /// <summary>
        ///   Case-insensitive comparison of two texts (Delphi SameText); null counts as empty.
        /// </summary>
        public static bool SameText( string _s1, string _s2 )
        {
            return string.Equals( _s1 ?? "", _s2 ?? "", StringComparison.OrdinalIgnoreCase );
        }

        /// <summary>
        ///   Number as text with a dot as the decimal separator, whatever the locale: up to 15
        ///   significant digits, the exponent written as Delphi does (1E20, 1.5E-10).
        /// </summary>
        public static string DotFloatToStr( double _value )
        {
            if ( double.IsNaN( _value ) )
                return "NAN";
            if ( double.IsPositiveInfinity( _value ) )
                return "INF";
            if ( double.IsNegativeInfinity( _value ) )
                return "-INF";
            string res = _value.ToString( "G15", CultureInfo.InvariantCulture );
            return res.Replace( "E+", "E" );
        }

        /// <summary>
        ///   Number from text with a dot as the decimal separator (see
        ///   LorlaRel.RTL.__Global.DotStrToFloat).
        /// </summary>
        public static double DotStrToFloat( string _value )
        {
            return LorlaRel.RTL.__Global.DotStrToFloat( _value );
        }

        /// <summary>
        ///   True if _c is one of the characters of _set.
        /// </summary>
        public static bool CharInSet( char _c, System.Collections.Generic.IEnumerable<char> _set )
        {
            return LorlaRel.RTL.__Global.CharInSet( _c, _set );
        }

        /// <summary>
        ///   True if _c is one of the characters of _set.
        /// </summary>
        public static bool CharInSet( char _c, params char[] _set )
        {
            return Array.IndexOf( _set, _c ) >= 0;
        }

        #endregion

        #region variants

        /// <summary>Variant as text (see LorlaRel.RTL.__Global.VarToString).</summary>
        public static string VarToString( object _v )
        {
            return LorlaRel.RTL.__Global.VarToString( _v );
        }

        /// <summary>Variant as integer (see LorlaRel.RTL.__Global.VarToInt32).</summary>
        public static int VarToInt32( object _v )
        {
            return LorlaRel.RTL.__Global.VarToInt32( _v );
        }

        /// <summary>Variant as 64-bit integer (see LorlaRel.RTL.__Global.VarToInt64).</summary>
        public static long VarToInt64( object _v )
        {
            return LorlaRel.RTL.__Global.VarToInt64( _v );
        }

        /// <summary>Variant as number (see LorlaRel.RTL.__Global.VarToDouble).</summary>
        public static double VarToDouble( object _v )
        {
            return LorlaRel.RTL.__Global.VarToDouble( _v );
        }

        /// <summary>Variant as date and time (see LorlaRel.RTL.__Global.VarToDateTime).</summary>
        public static DateTime VarToDateTime( object _v )
        {
            return LorlaRel.RTL.__Global.VarToDateTime( _v );
        }

        /// <summary>
        ///   Variant as logical value: a boolean as it is, a number is true when not 0, a text
        ///   is true for "true", "t", "yes", "y" or a non-zero number; null and empty are false.
        /// </summary>
        public static bool VarToBoolean( object _v )
        {
            if ( ( _v == null ) || ( _v is DBNull ) )
                return false;
            if ( _v is bool )
                return (bool)_v;
            if ( _v is string )
            {
                string s = ( (string)_v ).Trim();
                if ( s.Length == 0 )
                    return false;
                if ( SameText( s, "true" ) || SameText( s, "t" ) || SameText( s, "yes" ) || SameText( s, "y" ) )
                    return true;
                if ( SameText( s, "false" ) || SameText( s, "f" ) || SameText( s, "no" ) || SameText( s, "n" ) )
                    return false;
                double d;
                if ( double.TryParse( s, NumberStyles.Float, CultureInfo.InvariantCulture, out d ) )
                    return d != 0;
                throw new FormatException( "Not a logical value: " + s );
            }
            if ( _v is IConvertible )
                return Convert.ToDouble( _v, CultureInfo.InvariantCulture ) != 0;
            throw new InvalidCastException( "Not a logical value: " + _v.GetType().Name );
        }

        /// <summary>
        ///   Variant as unsigned 64-bit integer; null and empty give 0.
        /// </summary>
        public static ulong VarToUInt64( object _v )
        {
            if ( ( _v == null ) || ( _v is DBNull ) )
                return 0;
            if ( _v is string )
            {
                string s = ( (string)_v ).Trim();
                return s.Length == 0 ? 0 : ulong.Parse( s, NumberStyles.Integer, CultureInfo.InvariantCulture );
            }
            return Convert.ToUInt64( _v, CultureInfo.InvariantCulture );
        }

        /// <summary>Empty (unassigned) variant.</summary>
        public static object Unassigned()
        {
            return LorlaRel.RTL.__Global.Unassigned();
        }

        #endregion

        #region maths

        /// <summary>Sign of _value: -1, 0 or 1 (Delphi Math.Sign).</summary>
        public static int Sign( double _value )
        {
            if ( _value < 0 ) return -1;
            if ( _value > 0 ) return 1;
            return 0;
        }

        /// <summary>
        ///   Comparison of two numbers: -1 when _a is less than _b, 1 when greater, 0 when equal
        ///   (Delphi Math.CompareValue).
        /// </summary>
        public static int CompareValue( double _a, double _b )
        {
            if ( _a < _b ) return -1;
            if ( _a > _b ) return 1;
            return 0;
        }

        /// <summary>True if _value is not a number.</summary>
        public static bool IsNan( double _value )
        {
            return double.IsNaN( _value );
        }

        /// <summary>Banker's rounding (see LorlaRel.RTL.__Global.Round).</summary>
        public static long Round( double _value )
        {
            return LorlaRel.RTL.__Global.Round( _value );
        }

        /// <summary>Integer part, truncated towards zero.</summary>
        public static long Trunc( double _value )
        {
            return LorlaRel.RTL.__Global.Trunc( _value );
        }

        /// <summary>Larger of two integers.</summary>
        public static int Max( int _a, int _b )
        {
            return _a > _b ? _a : _b;
        }

        /// <summary>Larger of two numbers.</summary>
        public static double Max( double _a, double _b )
        {
            return _a > _b ? _a : _b;
        }

        /// <summary>Degrees to radians.</summary>
        public static double DegToRad( double _value )
        {
            return LorlaRel.RTL.__Global.DegToRad( _value );
        }

        /// <summary>Radians to degrees.</summary>
        public static double RadToDeg( double _value )
        {
            return LorlaRel.RTL.__Global.RadToDeg( _value );
        }

        #endregion

        #region colours

        // Integer colours are Delphi TColor values: $00BBGGRR, the low byte red. A value with the
        // high byte $FF (or $80) is a system colour whose low byte is the Windows colour index.

        private static readonly Color[] systemColors = {
            SystemColors.ScrollBar, SystemColors.Desktop, SystemColors.ActiveCaption,
            SystemColors.InactiveCaption, SystemColors.Menu, SystemColors.Window,
            SystemColors.WindowFrame, SystemColors.MenuText, SystemColors.WindowText,
            SystemColors.ActiveCaptionText, SystemColors.ActiveBorder, SystemColors.InactiveBorder,
            SystemColors.AppWorkspace, SystemColors.Highlight, SystemColors.HighlightText,
            SystemColors.Control, SystemColors.ControlDark, SystemColors.GrayText,
            SystemColors.ControlText, SystemColors.InactiveCaptionText, SystemColors.ControlLightLight,
            SystemColors.ControlDarkDark, SystemColors.ControlLight, SystemColors.InfoText,
            SystemColors.Info, SystemColors.ControlLight, SystemColors.HotTrack,
            SystemColors.GradientActiveCaption, SystemColors.GradientInactiveCaption,
            SystemColors.MenuHighlight, SystemColors.MenuBar
        };

        private static int colorToTColor( Color _color )
        {
            return _color.R | ( _color.G << 8 ) | ( _color.B << 16 );
        }

        /// <summary>
        ///   Colour as a plain RGB TColor: a system colour is resolved to its current RGB value,
        ///   any other value keeps only its $00BBGGRR part.
        /// </summary>
        public static int GisSafeColor( int _color )
        {
            uint hi = ( (uint)_color ) >> 24;
            if ( ( hi == 0xFF ) || ( hi == 0x80 ) )
            {
                int idx = _color & 0xFF;
                if ( idx < systemColors.Length )
                    return colorToTColor( systemColors[idx] );
            }
            return _color & 0x00FFFFFF;
        }

        /// <summary>
        ///   Colour as a plain RGB TColor ($00BBGGRR); the alpha channel is dropped.
        /// </summary>
        public static int GisSafeColor( Color _color )
        {
            return colorToTColor( _color );
        }

        /// <summary>
        ///   TColor ($00BBGGRR) to an opaque colour; a system colour is resolved first.
        /// </summary>
        public static Color ConvertColor( int _color )
        {
            int c = GisSafeColor( _color );
            return Color.FromArgb( 255, c & 0xFF, ( c >> 8 ) & 0xFF, ( c >> 16 ) & 0xFF );
        }

        /// <summary>
        ///   Colour to a TColor ($00BBGGRR); the alpha channel is dropped.
        /// </summary>
        public static int ConvertColor( Color _color )
        {
            return colorToTColor( _color );
        }

        /// <summary>
        ///   TColor ($00BBGGRR) made of the three components.
        /// </summary>
        public static int RGBToColor( byte _r, byte _g, byte _b )
        {
            return _r | ( _g << 8 ) | ( _b << 16 );
        }

        #endregion

        #region points and extents

        /// <summary>Point of X and Y.</summary>
        public static DRAROVEL_Point GisPoint( double _x, double _y )
        {
            return new DRAROVEL_Point( _x, _y );
        }

        /// <summary>3D point of X, Y and Z (M = 0).</summary>
        public static DRAROVEL_Point3D GisPoint3D( double _x, double _y, double _z )
        {
            return new DRAROVEL_Point3D( _x, _y, _z, 0 );
        }

        /// <summary>3D point of X, Y, Z and M.</summary>
        public static DRAROVEL_Point3D GisPoint3D( double _x, double _y, double _z, double _m )
        {
            return new DRAROVEL_Point3D( _x, _y, _z, _m );
        }

        /// <summary>3D point of a 2D one (Z = M = 0).</summary>
        public static DRAROVEL_Point3D GisPoint3DFrom2D( DRAROVEL_Point _ptg )
        {
            return new DRAROVEL_Point3D( _ptg.X, _ptg.Y, 0, 0 );
        }

        /// <summary>2D point of a 3D one (Z and M dropped).</summary>
        public static DRAROVEL_Point GisPoint2DFrom3D( DRAROVEL_Point3D _ptg )
        {
            return new DRAROVEL_Point( _ptg.X, _ptg.Y );
        }

        /// <summary>Extent of the four limits.</summary>
        public static DRAROVEL_Extent GisExtent( double _xmin, double _ymin, double _xmax, double _ymax )
        {
            return new DRAROVEL_Extent( _xmin, _ymin, _xmax, _ymax );
        }

        /// <summary>3D extent of the six limits (M range 0).</summary>
        public static DRAROVEL_Extent3D GisExtent3D( double _xmin, double _ymin, double _zmin,
                                                     double _xmax, double _ymax, double _zmax )
        {
            return new DRAROVEL_Extent3D( _xmin, _ymin, _zmin, 0, _xmax, _ymax, _zmax, 0 );
        }

        /// <summary>3D extent of a 2D one (Z and M ranges 0).</summary>
        public static DRAROVEL_Extent3D GisExtent3DFrom2D( DRAROVEL_Extent _ext )
        {
            return new DRAROVEL_Extent3D( _ext.XMin, _ext.YMin, 0, 0, _ext.XMax, _ext.YMax, 0, 0 );
        }

        /// <summary>
        ///   The "no world" extent: minimum above maximum, so that it holds nothing and a union
        ///   (GisMaxExtent) with any extent gives that extent.
        /// </summary>
        public static DRAROVEL_Extent GisNoWorld()
        {
            return new DRAROVEL_Extent( GIS_MAX_DOUBLE, GIS_MAX_DOUBLE, -GIS_MAX_DOUBLE, -GIS_MAX_DOUBLE );
        }

        /// <summary>The "no world" 3D extent (see GisNoWorld).</summary>
        public static DRAROVEL_Extent3D GisNoWorld3D()
        {
            return new DRAROVEL_Extent3D( GIS_MAX_DOUBLE, GIS_MAX_DOUBLE, GIS_MAX_DOUBLE, GIS_MAX_DOUBLE,
                                          -GIS_MAX_DOUBLE, -GIS_MAX_DOUBLE, -GIS_MAX_DOUBLE, -GIS_MAX_DOUBLE );
        }

        /// <summary>The whole world: the largest extent, which holds everything.</summary>
        public static DRAROVEL_Extent GisWholeWorld()
        {
            return new DRAROVEL_Extent( -GIS_MAX_DOUBLE, -GIS_MAX_DOUBLE, GIS_MAX_DOUBLE, GIS_MAX_DOUBLE );
        }

        /// <summary>True if _ext holds nothing (a minimum above its maximum).</summary>
        public static bool GisIsNoWorld( DRAROVEL_Extent _ext )
        {
            return ( _ext.XMin > _ext.XMax ) || ( _ext.YMin > _ext.YMax );
        }

        /// <summary>True if _ext is the whole world.</summary>
        public static bool GisIsWholeWorld( DRAROVEL_Extent _ext )
        {
            return ( _ext.XMin <= -GIS_MAX_DOUBLE ) && ( _ext.YMin <= -GIS_MAX_DOUBLE ) &&
                   ( _ext.XMax >=  GIS_MAX_DOUBLE ) && ( _ext.YMax >=  GIS_MAX_DOUBLE );
        }

        /// <summary>True if _ext has no area (a width or a height of 0 or less).</summary>
        public static bool GisIsEmptyExtent( DRAROVEL_Extent _ext )
        {
            return ( _ext.XMax <= _ext.XMin ) || ( _ext.YMax <= _ext.YMin );
        }

        /// <summary>Union: the smallest extent that holds both.</summary>
        public static DRAROVEL_Extent GisMaxExtent( DRAROVEL_Extent _ext1, DRAROVEL_Extent _ext2 )
        {
            return new DRAROVEL_Extent( Math.Min( _ext1.XMin, _ext2.XMin ), Math.Min( _ext1.YMin, _ext2.YMin ),
                                        Math.Max( _ext1.XMax, _ext2.XMax ), Math.Max( _ext1.YMax, _ext2.YMax ) );
        }

        /// <summary>Union of two 3D extents (all four ranges).</summary>
        public static DRAROVEL_Extent3D GisMaxExtent3D( DRAROVEL_Extent3D _ext1, DRAROVEL_Extent3D _ext2 )
        {
            return new DRAROVEL_Extent3D(
                Math.Min( _ext1.XMin, _ext2.XMin ), Math.Min( _ext1.YMin, _ext2.YMin ),
                Math.Min( _ext1.ZMin, _ext2.ZMin ), Math.Min( _ext1.MMin, _ext2.MMin ),
                Math.Max( _ext1.XMax, _ext2.XMax ), Math.Max( _ext1.YMax, _ext2.YMax ),
                Math.Max( _ext1.ZMax, _ext2.ZMax ), Math.Max( _ext1.MMax, _ext2.MMax ) );
        }

        /// <summary>
        ///   Intersection of two extents; the "no world" extent when they do not meet.
        /// </summary>
        public static DRAROVEL_Extent GisCommonExtent( DRAROVEL_Extent _ext1, DRAROVEL_Extent _ext2 )
        {
            if ( !GisIsCommonExtent( _ext1, _ext2 ) )
                return GisNoWorld();
            return new DRAROVEL_Extent( Math.Max( _ext1.XMin, _ext2.XMin ), Math.Max( _ext1.YMin, _ext2.YMin ),
                                        Math.Min( _ext1.XMax, _ext2.XMax ), Math.Min( _ext1.YMax, _ext2.YMax ) );
        }

        /// <summary>True if the two extents meet (touching edges count).</summary>
        public static bool GisIsCommonExtent( DRAROVEL_Extent _ext1, DRAROVEL_Extent _ext2 )
        {
            if ( GisIsNoWorld( _ext1 ) || GisIsNoWorld( _ext2 ) )
                return false;
            return ( _ext1.XMin <= _ext2.XMax ) && ( _ext1.XMax >= _ext2.XMin ) &&
                   ( _ext1.YMin <= _ext2.YMax ) && ( _ext1.YMax >= _ext2.YMin );
        }

        /// <summary>True if _ext1 lies wholly within _ext2 (edges may touch).</summary>
        public static bool GisIsContainExtent( DRAROVEL_Extent _ext1, DRAROVEL_Extent _ext2 )
        {
            if ( GisIsNoWorld( _ext1 ) || GisIsNoWorld( _ext2 ) )
                return false;
            return ( _ext1.XMin >= _ext2.XMin ) && ( _ext1.XMax <= _ext2.XMax ) &&
                   ( _ext1.YMin >= _ext2.YMin ) && ( _ext1.YMax <= _ext2.YMax );
        }

        /// <summary>True if both extents have the same limits.</summary>
        public static bool GisIsSameExtent( DRAROVEL_Extent _ext1, DRAROVEL_Extent _ext2 )
        {
            return ( _ext1.XMin == _ext2.XMin ) && ( _ext1.YMin == _ext2.YMin ) &&
                   ( _ext1.XMax == _ext2.XMax ) && ( _ext1.YMax == _ext2.YMax );
        }

        /// <summary>Area of an extent (0 for one that holds nothing).</summary>
        public static double GisExtentArea( DRAROVEL_Extent _ext )
        {
            if ( GisIsNoWorld( _ext ) )
                return 0;
            return ( _ext.XMax - _ext.XMin ) * ( _ext.YMax - _ext.YMin );
        }

        /// <summary>Centre of an extent.</summary>
        public static DRAROVEL_Point GisCenterPoint( DRAROVEL_Extent _ext )
        {
            return new DRAROVEL_Point( ( _ext.XMin + _ext.XMax ) / 2, ( _ext.YMin + _ext.YMax ) / 2 );
        }

        /// <summary>True if both points have the same X and Y.</summary>
        public static bool GisIsSamePoint( DRAROVEL_Point _ptg1, DRAROVEL_Point _ptg2 )
        {
            return ( _ptg1.X == _ptg2.X ) && ( _ptg1.Y == _ptg2.Y );
        }

        /// <summary>True if both points have the same X, Y and Z (M is not compared).</summary>
        public static bool GisIsSamePoint3D( DRAROVEL_Point3D _ptg1, DRAROVEL_Point3D _ptg2 )
        {
            return ( _ptg1.X == _ptg2.X ) && ( _ptg1.Y == _ptg2.Y ) && ( _ptg1.Z == _ptg2.Z );
        }

        /// <summary>Distance between two points.</summary>
        public static double GisPoint2Point( DRAROVEL_Point _ptg1, DRAROVEL_Point _ptg2 )
        {
            double dx = _ptg2.X - _ptg1.X;
            double dy = _ptg2.Y - _ptg1.Y;
            return Math.Sqrt( dx * dx + dy * dy );
        }

        /// <summary>Distance between two 3D points (X, Y and Z).</summary>
        public static double GisPoint2Point3D( DRAROVEL_Point3D _ptg1, DRAROVEL_Point3D _ptg2 )
        {
            double dx = _ptg2.X - _ptg1.X;
            double dy = _ptg2.Y - _ptg1.Y;
            double dz = _ptg2.Z - _ptg1.Z;
            return Math.Sqrt( dx * dx + dy * dy + dz * dz );
        }

        /// <summary>Length of the segment from _ptg1 to _ptg2.</summary>
        public static double GisLineLength( DRAROVEL_Point _ptg1, DRAROVEL_Point _ptg2 )
        {
            return GisPoint2Point( _ptg1, _ptg2 );
        }

        /// <summary>Difference _ptg1 - _ptg2, as a vector.</summary>
        public static DRAROVEL_Point GisPointsDelta( DRAROVEL_Point _ptg1, DRAROVEL_Point _ptg2 )
        {
            return new DRAROVEL_Point( _ptg1.X - _ptg2.X, _ptg1.Y - _ptg2.Y );
        }

        /// <summary>Difference _ptg1 - _ptg2 of all four coordinates, as a vector.</summary>
        public static DRAROVEL_Point3D GisPointsDelta3D( DRAROVEL_Point3D _ptg1, DRAROVEL_Point3D _ptg2 )
        {
            return new DRAROVEL_Point3D( _ptg1.X - _ptg2.X, _ptg1.Y - _ptg2.Y, _ptg1.Z - _ptg2.Z, _ptg1.M - _ptg2.M );
        }

        /// <summary>_ptg moved by the vector _delta.</summary>
        public static DRAROVEL_Point GisMovePoint( DRAROVEL_Point _ptg, DRAROVEL_Point _delta )
        {
            return new DRAROVEL_Point( _ptg.X + _delta.X, _ptg.Y + _delta.Y );
        }

        /// <summary>_ptg moved by the vector _delta (all four coordinates).</summary>
        public static DRAROVEL_Point3D GisMovePoint3D( DRAROVEL_Point3D _ptg, DRAROVEL_Point3D _delta )
        {
            return new DRAROVEL_Point3D( _ptg.X + _delta.X, _ptg.Y + _delta.Y, _ptg.Z + _delta.Z, _ptg.M + _delta.M );
        }

        /// <summary>
        ///   _ptg scaled by _scale about _center: _center + ( _ptg - _center ) * _scale.
        /// </summary>
        public static DRAROVEL_Point GisScalePoint( DRAROVEL_Point _center, DRAROVEL_Point _ptg, double _scale )
        {
            return new DRAROVEL_Point( _center.X + ( _ptg.X - _center.X ) * _scale,
                                       _center.Y + ( _ptg.Y - _center.Y ) * _scale );
        }

        /// <summary>
        ///   _ptg scaled by _scale about _center (all four coordinates).
        /// </summary>
        public static DRAROVEL_Point3D GisScalePoint3D( DRAROVEL_Point3D _center, DRAROVEL_Point3D _ptg, double _scale )
        {
            return new DRAROVEL_Point3D( _center.X + ( _ptg.X - _center.X ) * _scale,
                                         _center.Y + ( _ptg.Y - _center.Y ) * _scale,
                                         _center.Z + ( _ptg.Z - _center.Z ) * _scale,
                                         _center.M + ( _ptg.M - _center.M ) * _scale );
        }

        // Position (0..1) along the segment _a.._b of the point of it nearest to _p.
        private static double segmentParam( double _ax, double _ay, double _bx, double _by,
                                            double _px, double _py )
        {
            double dx = _bx - _ax;
            double dy = _by - _ay;
            double len2 = dx * dx + dy * dy;
            if ( len2 == 0 )
                return 0;
            double t = ( ( _px - _ax ) * dx + ( _py - _ay ) * dy ) / len2;
            if ( t < 0 ) return 0;
            if ( t > 1 ) return 1;
            return t;
        }

        /// <summary>Point of the segment _ptg1.._ptg2 nearest to _ptg.</summary>
        public static DRAROVEL_Point GisPointOnLine( DRAROVEL_Point _ptg1, DRAROVEL_Point _ptg2, DRAROVEL_Point _ptg )
        {
            double t = segmentParam( _ptg1.X, _ptg1.Y, _ptg2.X, _ptg2.Y, _ptg.X, _ptg.Y );
            return new DRAROVEL_Point( _ptg1.X + ( _ptg2.X - _ptg1.X ) * t, _ptg1.Y + ( _ptg2.Y - _ptg1.Y ) * t );
        }

        /// <summary>
        ///   Point of the segment _ptg1.._ptg2 nearest to _ptg in X and Y; its Z and M are
        ///   interpolated along the segment.
        /// </summary>
        public static DRAROVEL_Point3D GisPointOnLine3D( DRAROVEL_Point3D _ptg1, DRAROVEL_Point3D _ptg2, DRAROVEL_Point3D _ptg )
        {
            double t = segmentParam( _ptg1.X, _ptg1.Y, _ptg2.X, _ptg2.Y, _ptg.X, _ptg.Y );
            return new DRAROVEL_Point3D( _ptg1.X + ( _ptg2.X - _ptg1.X ) * t,
                                         _ptg1.Y + ( _ptg2.Y - _ptg1.Y ) * t,
                                         _ptg1.Z + ( _ptg2.Z - _ptg1.Z ) * t,
                                         _ptg1.M + ( _ptg2.M - _ptg1.M ) * t );
        }

        /// <summary>Distance from _ptg to the segment _ptg1.._ptg2.</summary>
        public static double GisLine2Point( DRAROVEL_Point _ptg1, DRAROVEL_Point _ptg2, DRAROVEL_Point _ptg )
        {
            return GisPoint2Point( GisPointOnLine( _ptg1, _ptg2, _ptg ), _ptg );
        }

        /// <summary>
        ///   Distance in X and Y from _ptg to the segment _ptg1.._ptg2 of 3D points (the heights
        ///   are not taken into account, so a point above the segment is at distance 0).
        /// </summary>
        public static double GisLine2Point3DFuzzy( DRAROVEL_Point3D _ptg1, DRAROVEL_Point3D _ptg2, DRAROVEL_Point3D _ptg )
        {
            return GisLine2Point( GisPoint2DFrom3D( _ptg1 ), GisPoint2DFrom3D( _ptg2 ), GisPoint2DFrom3D( _ptg ) );
        }

        /// <summary>
        ///   Shortest distance between the segments _ptg1.._ptg2 and _ptg3.._ptg4 (0 when they
        ///   cross).
        /// </summary>
        public static double GisLine2Line( DRAROVEL_Point _ptg1, DRAROVEL_Point _ptg2,
                                           DRAROVEL_Point _ptg3, DRAROVEL_Point _ptg4 )
        {
            double d1 = ( _ptg2.X - _ptg1.X ) * ( _ptg3.Y - _ptg1.Y ) - ( _ptg2.Y - _ptg1.Y ) * ( _ptg3.X - _ptg1.X );
            double d2 = ( _ptg2.X - _ptg1.X ) * ( _ptg4.Y - _ptg1.Y ) - ( _ptg2.Y - _ptg1.Y ) * ( _ptg4.X - _ptg1.X );
            double d3 = ( _ptg4.X - _ptg3.X ) * ( _ptg1.Y - _ptg3.Y ) - ( _ptg4.Y - _ptg3.Y ) * ( _ptg1.X - _ptg3.X );
            double d4 = ( _ptg4.X - _ptg3.X ) * ( _ptg2.Y - _ptg3.Y ) - ( _ptg4.Y - _ptg3.Y ) * ( _ptg2.X - _ptg3.X );
            if ( ( ( d1 > 0 && d2 < 0 ) || ( d1 < 0 && d2 > 0 ) ) &&
                 ( ( d3 > 0 && d4 < 0 ) || ( d3 < 0 && d4 > 0 ) ) )
                return 0;
            return Math.Min( Math.Min( GisLine2Point( _ptg1, _ptg2, _ptg3 ), GisLine2Point( _ptg1, _ptg2, _ptg4 ) ),
                             Math.Min( GisLine2Point( _ptg3, _ptg4, _ptg1 ), GisLine2Point( _ptg3, _ptg4, _ptg2 ) ) );
        }

        #endregion

        #region screen geometry

        /// <summary>Rectangle of the left, top, right and bottom edges.</summary>
        public static Rectangle MakeRect( int _left, int _top, int _right, int _bottom )
        {
            return Rectangle.FromLTRB( _left, _top, _right, _bottom );
        }

        /// <summary>Rectangle of the left, top, right and bottom edges (see MakeRect).</summary>
        public static Rectangle MakeRectEx( int _left, int _top, int _right, int _bottom )
        {
            return Rectangle.FromLTRB( _left, _top, _right, _bottom );
        }

        /// <summary>Screen point of X and Y.</summary>
        public static Point MakePoint( int _x, int _y )
        {
            return new Point( _x, _y );
        }

        /// <summary>Screen point (an offset) of X and Y.</summary>
        public static Point MakePointEx( int _x, int _y )
        {
            return new Point( _x, _y );
        }

        #endregion

        #region files and paths

        /// <summary>
        ///   True if the file exists; false for an empty or malformed path instead of an error.
        /// </summary>
        public static bool SafeFileExists( string _path )
        {
            if ( IsStringEmpty( _path ) )
                return false;
            try
            {
                return File.Exists( _path );
            }
            catch ( Exception )
            {
                return false;
            }
        }

        // Position of the last directory separator (either kind) or of a drive colon; -1 if none.
        private static int lastDirSeparator( string _path )
        {
            return _path.LastIndexOfAny( new char[] { '\\', '/', ':' } );
        }

        /// <summary>
        ///   Extension of the file name of _path, with its dot (".shp"); empty if it has none.
        /// </summary>
        public static string GetFileExt( string _path )
        {
            if ( IsStringEmpty( _path ) )
                return "";
            int dot = _path.LastIndexOf( '.' );
            if ( ( dot < 0 ) || ( dot < lastDirSeparator( _path ) ) )
                return "";
            return _path.Substring( dot );
        }

        /// <summary>File name of _path, with its extension.</summary>
        public static string GetFileName( string _path )
        {
            if ( IsStringEmpty( _path ) )
                return "";
            return _path.Substring( lastDirSeparator( _path ) + 1 );
        }

        /// <summary>File name of _path, without its extension.</summary>
        public static string GetFileNameNoExt( string _path )
        {
            string name = GetFileName( _path );
            string ext  = GetFileExt( name );
            return name.Substring( 0, name.Length - ext.Length );
        }

        /// <summary>_path without the extension of its file name.</summary>
        public static string GetPathNoExt( string _path )
        {
            if ( IsStringEmpty( _path ) )
                return "";
            string ext = GetFileExt( _path );
            return _path.Substring( 0, _path.Length - ext.Length );
        }

        /// <summary>
        ///   Directory of _path with a trailing separator ("c:\data\"); empty if _path has no
        ///   directory part.
        /// </summary>
        public static string GetFilePath( string _path )
        {
            if ( IsStringEmpty( _path ) )
                return "";
            return _path.Substring( 0, lastDirSeparator( _path ) + 1 );
        }

        /// <summary>
        ///   Directory of _path without a trailing separator ("c:\data"), except for a root
        ///   ("c:\" or "/").
        /// </summary>
        public static string GetFileDir( string _path )
        {
            string dir = GetFilePath( _path );
            if ( ( dir.Length > 1 ) && ( dir[dir.Length - 1] == '\\' || dir[dir.Length - 1] == '/' ) &&
                 ( dir[dir.Length - 2] != ':' ) )
                dir = dir.Substring( 0, dir.Length - 1 );
            return dir;
        }

        /// <summary>
        ///   Absolute form of _path, relative to directory _dir (see
        ///   LorlaRel.RTL.__Global.GetPathAbsolute); an embedded SQL path is no file path and is
        ///   returned as it is.
        /// </summary>
        public static string GetPathAbsolute( string _dir, string _path )
        {
            if ( IsEmbeddedSQLPath( _path ) )
                return _path;
            return LorlaRel.RTL.__Global.GetPathAbsolute( _dir, _path );
        }

        /// <summary>
        ///   _path relative to directory _dir when it lies on the same root; otherwise _path as
        ///   it is.
        /// </summary>
        public static string GetPathRelative( string _dir, string _path )
        {
            if ( IsStringEmpty( _dir ) || IsStringEmpty( _path ) )
                return _path;
            try
            {
                string full = Path.GetFullPath( GetPathAbsolute( _dir, _path ) );
                string dir  = Path.GetFullPath( _dir );
                if ( !dir.EndsWith( Path.DirectorySeparatorChar.ToString() ) )
                    dir += Path.DirectorySeparatorChar;
                Uri from = new Uri( dir );
                Uri to   = new Uri( full );
                if ( from.Scheme != to.Scheme )
                    return _path;
                string rel = Uri.UnescapeDataString( from.MakeRelativeUri( to ).ToString() );
                if ( Path.IsPathRooted( rel ) || rel.Contains( ":" ) )
                    return _path;
                return rel.Replace( '/', Path.DirectorySeparatorChar );
            }
            catch ( Exception )
            {
                return _path;
            }
        }

        /// <summary>
        ///   Name of the backup copy of a file: the same path with ".bak" appended.
        /// </summary>
        public static string GetBackupName( string _path )
        {
            return _path + ".bak";
        }

        /// <summary>Time of the last change of a file; DateTime.MinValue if it does not exist.</summary>
        public static DateTime GisFileAge( string _path )
        {
            if ( !SafeFileExists( _path ) )
                return DateTime.MinValue;
            return File.GetLastWriteTime( _path );
        }

        #endregion

        #region system

        /// <summary>
        ///   ANSI code page of the system (the code page of the current culture).
        /// </summary>
        public static int GisSystemCodePage()
        {
            int cp = CultureInfo.CurrentCulture.TextInfo.ANSICodePage;
            return cp > 0 ? cp : 1252;
        }

        #endregion

        #region requested by other parts

        /// <summary>
        ///   Lock of the shared state of the global routines (the ini context iniCtx): the
        ///   parameter loaders hold it while they build and apply the context.
        /// </summary>
        internal static readonly object GisSyncRoot = new object();

        /// <summary>
        ///   SQL name without the quoting of a database: [name], "name" and `name` give name;
        ///   any other text is returned as it is.
        /// </summary>
        public static string DeNormalizedSQLName( string _name )
        {
            if ( IsStringEmpty( _name ) || ( _name.Length < 2 ) )
                return _name;
            char a = _name[0];
            char b = _name[_name.Length - 1];
            if ( ( a == '[' && b == ']' ) || ( a == '"' && b == '"' ) || ( a == '`' && b == '`' ) )
                return _name.Substring( 1, _name.Length - 2 );
            return _name;
        }

        /// <summary>
        ///   When true, the coordinate-system services that build new objects (WKT texts, area
        ///   shapes) give empty results. It is false unless a caller sets it.
        /// </summary>
        public static bool IsReadOnlyMode;

        /// <summary>Descriptor of a multipatch part.</summary>
        public static DRAROVEL_PartDescriptor GisPartDescriptor( int _partType, int _priority, int _flags, int _material )
        {
            DRAROVEL_PartDescriptor res = new DRAROVEL_PartDescriptor();
            res.PartType = _partType;
            res.Priority = _priority;
            res.Flags    = _flags;
            res.Material = _material;
            return res;
        }

        /// <summary>Single-precision vector of X, Y and Z.</summary>
        public static DRAROVEL_SingleVector GisSingleVector( float _x, float _y, float _z )
        {
            DRAROVEL_SingleVector res = new DRAROVEL_SingleVector();
            res.X = _x;
            res.Y = _y;
            res.Z = _z;
            return res;
        }

        /// <summary>Hidden text number _id (a placeholder made from its number).</summary>
        internal static string _rtl_XTW( int _id )
        {
            return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( _id );
        }

        /// <summary>Hidden text number _id (a placeholder made from its number).</summary>
        internal static string ___To_String___( int _id )
        {
            return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( _id );
        }

        /// <summary>
        ///   Loads a native library (see LorlaRel.RTL.Windows.LoadLibrary: on Linux the Windows
        ///   name is mapped to the system's library); IntPtr.Zero if it cannot be loaded.
        /// </summary>
        public static IntPtr LoadLibraryWithinHinstance( string _path )
        {
            return LorlaRel.RTL.Windows.LoadLibrary( _path );
        }

        /// <summary>
        ///   Kind of the value of a variant (the LorlaRel.RTL.VarType codes, which
        ///   DRAROVEL_VariantType names: null and DBNull are Null, an unassigned value is null too).
        /// </summary>
        public static DRAROVEL_VariantType GetVariantType( object _v )
        {
            return (DRAROVEL_VariantType)( LorlaRel.RTL.__Global.VarType( _v ) & 0x0FFF );
        }

        // Order of two variants: null first, numbers by value, dates by time, other values by
        // their text (ordinal).
        private static int compareVariants( object _v1, object _v2 )
        {
            bool n1 = ( _v1 == null ) || ( _v1 is DBNull );
            bool n2 = ( _v2 == null ) || ( _v2 is DBNull );
            if ( n1 || n2 )
                return n1 == n2 ? 0 : ( n1 ? -1 : 1 );
            if ( ( _v1 is DateTime ) && ( _v2 is DateTime ) )
                return DateTime.Compare( (DateTime)_v1, (DateTime)_v2 );
            if ( isNumber( _v1 ) && isNumber( _v2 ) )
                return CompareValue( Convert.ToDouble( _v1, CultureInfo.InvariantCulture ),
                                     Convert.ToDouble( _v2, CultureInfo.InvariantCulture ) );
            int r = string.CompareOrdinal( Convert.ToString( _v1, CultureInfo.InvariantCulture ),
                                           Convert.ToString( _v2, CultureInfo.InvariantCulture ) );
            return r < 0 ? -1 : ( r > 0 ? 1 : 0 );
        }

        private static bool isNumber( object _v )
        {
            return ( _v is sbyte ) || ( _v is byte ) || ( _v is short ) || ( _v is ushort ) ||
                   ( _v is int ) || ( _v is uint ) || ( _v is long ) || ( _v is ulong ) ||
                   ( _v is float ) || ( _v is double ) || ( _v is decimal );
        }

        /// <summary>
        ///   Sort comparison of DRAROVEL_VariantList: compares the values of two T_Variant items.
        /// </summary>
        internal static int compare_fun( object _item1, object _item2 )
        {
            return compareVariants( ( _item1 as T_Variant )?.FValue, ( _item2 as T_Variant )?.FValue );
        }

        /// <summary>
        ///   Sort comparison of DRAROVEL_FieldList: compares the field numbers of two T_Field
        ///   items (ascending).
        /// </summary>
        internal static int compare_field_fun( object _item1, object _item2 )
        {
            int f1 = ( _item1 as T_Field ).FField;
            int f2 = ( _item2 as T_Field ).FField;
            return f1 < f2 ? -1 : ( f1 > f2 ? 1 : 0 );
        }

        #endregion

        #region binary readers

        // Readers of binary geometry buffers (GDO and WKB): each reads at _off and moves _off past
        // what it has read. _le tells the byte order (true: little endian).

        /// <summary>One byte of a GDO or WKB buffer.</summary>
        internal static byte readByte( byte[] _buf, ref int _off )
        {
            return _buf[_off++];
        }

        /// <summary>An unsigned 16-bit value in the given byte order.</summary>
        internal static ushort readUInt16( bool _le, byte[] _buf, ref int _off )
        {
            ushort v = _le ? (ushort)( _buf[_off] | ( _buf[_off + 1] << 8 ) )
                           : (ushort)( ( _buf[_off] << 8 ) | _buf[_off + 1] );
            _off += 2;
            return v;
        }

        private static uint readUInt32LE( byte[] _buf, ref int _off )
        {
            uint v = (uint)( _buf[_off] | ( _buf[_off + 1] << 8 ) | ( _buf[_off + 2] << 16 ) | ( _buf[_off + 3] << 24 ) );
            _off += 4;
            return v;
        }

        private static uint readUInt32BE( byte[] _buf, ref int _off )
        {
            uint v = (uint)( ( _buf[_off] << 24 ) | ( _buf[_off + 1] << 16 ) | ( _buf[_off + 2] << 8 ) | _buf[_off + 3] );
            _off += 4;
            return v;
        }

        #endregion

        #region drawing tables

        /// <summary>
        ///   Win32 pen styles (PS_SOLID ... PS_USERSTYLE) by DRAROVEL_PenStyle value; the
        ///   enumeration follows the Win32 numbering, so the table is the identity.
        /// </summary>
        internal static readonly int[] PenStyles = { 0, 1, 2, 3, 4, 5, 6, 7 };

        /// <summary>
        ///   Win32 raster operations (R2_BLACK = 1 ... R2_WHITE = 16), indexed by the
        ///   DRAROVEL_PenMode value minus 1; the pen modes carry the R2 codes themselves.
        /// </summary>
        internal static readonly int[] PenModes = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };

        /// <summary>Largest 32-bit integer.</summary>
        public const int GIS_MAX_INTEGER = int.MaxValue;

        private static readonly System.Collections.Generic.Dictionary<int, object> tags =
            new System.Collections.Generic.Dictionary<int, object>();

        /// <summary>
        ///   Tag object of number _value: the same object for the same number, so tags set with
        ///   it can be compared by reference (control.Tag == cTAG( 1 )).
        /// </summary>
        internal static object cTAG( int _value )
        {
            lock ( tags )
            {
                object o;
                if ( !tags.TryGetValue( _value, out o ) )
                {
                    o = _value;
                    tags.Add( _value, o );
                }
                return o;
            }
        }

        /// <summary>
        ///   GDI character set of the code page _codePage (DEFAULT_CHARSET for one without its
        ///   own character set).
        /// </summary>
        public static byte GisCharset( int _codePage )
        {
            switch ( _codePage )
            {
                case 1252: return 0;    // ANSI
                case 1250: return 238;  // EASTEUROPE
                case 1251: return 204;  // RUSSIAN
                case 1253: return 161;  // GREEK
                case 1254: return 162;  // TURKISH
                case 1255: return 177;  // HEBREW
                case 1256: return 178;  // ARABIC
                case 1257: return 186;  // BALTIC
                case 1258: return 163;  // VIETNAMESE
                case 874:  return 222;  // THAI
                case 932:  return 128;  // SHIFTJIS
                case 936:  return 134;  // GB2312
                case 949:  return 129;  // HANGEUL
                case 950:  return 136;  // CHINESEBIG5
                case 1361: return 130;  // JOHAB
                default:   return 1;    // DEFAULT
            }
        }

        #endregion

        #region text encodings

        /// <summary>
        ///   Text of a zero-terminated byte buffer in the system ANSI code page.
        /// </summary>
        public static string ConvertAnsiString( byte[] _buf )
        {
            if ( _buf == null )
                return "";
            int len = Array.IndexOf( _buf, (byte)0 );
            if ( len < 0 )
                len = _buf.Length;
            return System.Text.Encoding.GetEncoding( GisSystemCodePage() ).GetString( _buf, 0, len );
        }

        /// <summary>
        ///   Text of the first _len bytes of _buf (up to a 0 byte when one comes earlier),
        ///   decoded from code page _codePage (the system code page for 0 or less, or for a code
        ///   page this machine does not know). _outCodePage, the code page the text is written
        ///   out in, needs no conversion here: the result is a Unicode string.
        /// </summary>
        public static string ConvertAnsiString( byte[] _buf, int _len, int _codePage, int _outCodePage )
        {
            if ( _buf == null )
                return "";
            int len = Math.Max( 0, Math.Min( _len, _buf.Length ) );
            int z = Array.IndexOf( _buf, (byte)0, 0, len );
            if ( z >= 0 )
                len = z;
            System.Text.Encoding enc;
            try
            {
                enc = System.Text.Encoding.GetEncoding( _codePage > 0 ? _codePage : GisSystemCodePage() );
            }
            catch ( Exception e ) when ( ( e is ArgumentException ) || ( e is NotSupportedException ) )
            {
                enc = System.Text.Encoding.GetEncoding( GisSystemCodePage() );
            }
            return enc.GetString( _buf, 0, len );
        }

        /// <summary>
        ///   Text whose characters are the raw bytes of a text in code page _codePage, decoded
        ///   from that code page.
        /// </summary>
        public static string ConvertStr2WStrCP( string _s, int _codePage )
        {
            if ( IsStringEmpty( _s ) )
                return _s;
            byte[] bytes = new byte[_s.Length];
            for ( int i = 0; i < _s.Length; i++ )
                bytes[i] = (byte)_s[i];
            return System.Text.Encoding.GetEncoding( _codePage ).GetString( bytes );
        }

        #endregion

        #region verification

        /// <summary>Verification code published by the first control created.</summary>
        internal static uint VerificationCode;

        /// <summary>Verification code plus its offset, published with VerificationCode.</summary>
        internal static uint VerificationCounter;

        #endregion

        #region localized strings

        /// <summary>
        ///   Loads the built-in texts of all GIS_RS_* resource strings.
        /// </summary>
        internal static void GisDefaultLocalizedStrings()
        {
            InitializeResourceStrings();
        }

        /// <summary>
        ///   Loads the built-in texts of all GIS_RS_* resource strings, then lets _fn replace each
        ///   one by its translation (_fn receives the field and its built-in text).
        /// </summary>
        internal static void GisExternalLocalizedStrings( DRAROVEL_GetLocalizedString _fn )
        {
            InitializeResourceStrings();
            fs( _fn );
        }

        #endregion

        #region branch guards

        // Branch guards of the obfuscator (see ObfuscatorRuntime): each answers the stand-in's
        // eIyZVkxnm for its number; the comments beside the callers say which answer runs the
        // guarded code.

        /// <summary>
        ///   Branch guard without a number (of two alias registrations): the comments beside its
        ///   callers say that a true answer leaves the registrations out, so it answers false.
        /// </summary>
        internal static bool _DUMMY_()
        {
            return false;
        }

        /// <summary>
        ///   Guard without a number at the start of DRAROVEL_ParamsMarker.assignInternal: a true
        ///   answer leaves the parameters unchanged (as the comment there says), so it answers
        ///   false, like the constant tests that open the other assignInternal routines.
        /// </summary>
        internal static bool assertExternalParams()
        {
            return false;
        }

        /// <summary>Branch guard number _id.</summary>
        internal static bool iV( int _id )
        {
            return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( _id );
        }

        /// <summary>Branch guard number _id.</summary>
        internal static bool nn( int _id )
        {
            return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( _id );
        }

        /// <summary>Branch guard number _id.</summary>
        internal static bool ObdatecMethodSwitch( int _id )
        {
            return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( _id );
        }

        #endregion
    }
}
