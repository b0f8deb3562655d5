using System;
using System.Drawing;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Drawing routines of the kernel: charts of the shapes, labels along arcs, colour ramps
    ///   and conversions, the 3D capability test; and the 3D extent tests, byte and text helpers
    ///   that the same callers use.
    /// </summary>
    public static partial class __Global
    {
        #region constants

        /// <summary>
        ///   Parameter of a symbol name (the text after '?') that asks for a transparent picture
        ///   background; upper case, as the symbols compare it with the upper-cased name.
        /// </summary>
        public const string s_TRANSPARENT = "?TRANSPARENT";

        #endregion

        #region hidden texts

        /// <summary>Hidden text number _id (a placeholder made from its number).</summary>
        public static string _rsrc( int _id )
        {
            return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( _id );
        }

        /// <summary>Hidden text number _id (a placeholder made from its number).</summary>
        internal static string ss( int _id )
        {
            return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( _id );
        }

        #endregion

        #region charts

        // Colours of the chart values, in order (the legend shows eight of them); more values
        // take the colours again from the first.
        private static readonly Color[] chartColors = {
            Color.Red, Color.Lime, Color.Blue, Color.Yellow,
            Color.Fuchsia, Color.Aqua, Color.Orange, Color.Purple
        };

        // Value of an empty slot of the chart values (see DRAROVEL_ParamsChart.Values).
        private const double chartNoValue = 1.7e+308;

        private static double chartValue( double[] _values, int _idx )
        {
            double v = _values[_idx];
            return ( v >= chartNoValue ) || double.IsNaN( v ) ? 0 : v;
        }

        /// <summary>
        ///   Draws a chart of _size pixels centred at _center. _values holds the minimum and the
        ///   maximum of the scale (items 0 and 1; 1.7e+308 for "not given") followed by the
        ///   values drawn. A pie chart (diameter _size) gives each positive value a slice in
        ///   proportion to the total; a bar chart (a square of _size) draws one bar a value,
        ///   _size high for the given maximum (for the largest value when no maximum is given).
        ///   Each value takes its colour from a fixed table of eight colours.
        /// </summary>
        public static void DrawChart( DRAROVEL_GDI _canvas, Point _center, int _size,
                                      DRAROVEL_ChartStyle _style, double[] _values )
        {
            if ( ( _canvas == null ) || ( _values == null ) || ( _values.Length < 3 ) )
                return;
            int size = Math.Abs( _size );
            if ( size == 0 )
                return;

            const int first = 2;
            int last = _values.Length - 1;
            double[] values = new double[_values.Length];
            for ( int i = first; i <= last; i++ )
                values[i] = chartValue( _values, i );

            _canvas.SetOutlinePen( Color.Black, DRAROVEL_PenStyle.gisPsSolid, null,
                                   DRAROVEL_BrushStyle.gisBsSolid, 1 );

            if ( _style == DRAROVEL_ChartStyle.gisChartStylePie )
            {
                int radius = Math.Max( 1, size / 2 );
                double total = 0;
                for ( int i = first; i <= last; i++ )
                    if ( values[i] > 0 )
                        total += values[i];
                if ( total == 0 )
                    return;

                double angleLast = 0;
                Point ptStart = new Point( _center.X + radius, _center.Y );
                Point ptLast  = ptStart;
                for ( int i = first; i <= last; i++ )
                {
                    _canvas.SetFillBrush( chartColors[( i - first ) % chartColors.Length], null,
                                          DRAROVEL_BrushStyle.gisBsSolid );
                    DrawPieSlice( i, total, values, ref angleLast, last, _center, radius,
                                  ptStart, ref ptLast, _canvas );
                }
            }
            else
            {
                double max = _values[1] < chartNoValue ? Math.Abs( _values[1] ) : 0;
                if ( max == 0 )
                    for ( int i = first; i <= last; i++ )
                        max = Math.Max( max, Math.Abs( values[i] ) );
                if ( max == 0 )
                    return;

                int count    = last - first + 1;
                int slot     = Math.Max( 1, size / count );
                int barGap   = slot / 5;
                int barWidth = Math.Max( 1, slot - barGap );
                Point ptStart = new Point( _center.X - ( count * slot - barGap ) / 2, _center.Y + size / 2 );
                for ( int i = first; i <= last; i++ )
                {
                    _canvas.SetFillBrush( chartColors[( i - first ) % chartColors.Length], null,
                                          DRAROVEL_BrushStyle.gisBsSolid );
                    DrawBar( i, i - first, values, i, max, size, ptStart, barWidth, barGap, _canvas );
                }
            }
        }

        #endregion

        #region labels

        /// <summary>
        ///   Draws the label _label along part _part of the arc _truncated (the part of
        ///   _original that lies in view), with the label parameters of _original. True if the
        ///   label found a place and was drawn.
        /// </summary>
        public static bool GisDrawArcLabel( DRAROVEL_ShapeArc _original, DRAROVEL_Shape _truncated,
                                            int _part, string _label )
        {
            DRAROVEL_ShapeArc arc = _truncated as DRAROVEL_ShapeArc;
            if ( ( _original == null ) || ( arc == null ) )
                return false;
            return new T_arcLabel( _original, arc, _part, _label ).DrawLabel();
        }

        #endregion

        #region colours

        /// <summary>
        ///   Colour at _value of a linear ramp from _startColor (at _minValue) to _endColor (at
        ///   _maxValue), each channel interpolated; values outside the range give the end
        ///   colours. Colours are TColor values ($00BBGGRR); system colours are resolved first.
        /// </summary>
        public static int GradientColor( int _startColor, int _endColor,
                                         double _minValue, double _maxValue, double _value )
        {
            return GradientColorRGB( GisSafeColor( _startColor ), GisSafeColor( _endColor ),
                                     _minValue, _maxValue, _value );
        }

        /// <summary>
        ///   Colour at _value of a linear ramp between two plain RGB TColor values ($00BBGGRR):
        ///   each channel is interpolated; values outside _minValue.._maxValue give the end
        ///   colours, and an empty range gives _startColor.
        /// </summary>
        public static int GradientColorRGB( int _startColor, int _endColor,
                                            double _minValue, double _maxValue, double _value )
        {
            double t;
            if ( _maxValue == _minValue )
                t = 0;
            else
                t = ( _value - _minValue ) / ( _maxValue - _minValue );
            if ( double.IsNaN( t ) || ( t < 0 ) )
                t = 0;
            else if ( t > 1 )
                t = 1;

            int res = 0;
            for ( int shift = 0; shift <= 16; shift += 8 )
            {
                int a = ( _startColor >> shift ) & 0xFF;
                int b = ( _endColor   >> shift ) & 0xFF;
                int c = (int)Math.Round( a + ( b - a ) * t );
                res |= ( c & 0xFF ) << shift;
            }
            return res;
        }

        /// <summary>
        ///   Hue, saturation and lightness (each 0..1) of the TColor _color.
        /// </summary>
        public static void ColorToHSL( int _color, ref double _h, ref double _s, ref double _l )
        {
            int c = GisSafeColor( _color );
            double r = ( c & 0xFF ) / 255.0;
            double g = ( ( c >> 8 ) & 0xFF ) / 255.0;
            double b = ( ( c >> 16 ) & 0xFF ) / 255.0;

            double max = Math.Max( r, Math.Max( g, b ) );
            double min = Math.Min( r, Math.Min( g, b ) );
            _l = ( max + min ) / 2;
            if ( max == min )
            {
                _h = 0;
                _s = 0;
                return;
            }
            double d = max - min;
            _s = _l > 0.5 ? d / ( 2 - max - min ) : d / ( max + min );
            double h;
            if ( max == r )
                h = ( g - b ) / d + ( g < b ? 6 : 0 );
            else if ( max == g )
                h = ( b - r ) / d + 2;
            else
                h = ( r - g ) / d + 4;
            _h = h / 6;
        }

        /// <summary>
        ///   TColor of hue _h, saturation _s and lightness _l (each 0..1; _s and _l are clipped
        ///   to that range).
        /// </summary>
        public static int HSLToColor( double _h, double _s, double _l )
        {
            double s = Math.Max( 0, Math.Min( 1, _s ) );
            double l = Math.Max( 0, Math.Min( 1, _l ) );
            byte r, g, b;
            if ( s == 0 )
            {
                r = g = b = (byte)Math.Round( 255 * l );
            }
            else
            {
                double m2 = l <= 0.5 ? l * ( 1 + s ) : l + s - l * s;
                double m1 = 2 * l - m2;
                double h  = _h - Math.Floor( _h );
                r = HueToByte( h + 1 / 3.0, m1, m2 );
                g = HueToByte( h, m1, m2 );
                b = HueToByte( h - 1 / 3.0, m1, m2 );
            }
            return RGBToColor( r, g, b );
        }

        #endregion

        #region 3D

        /// <summary>
        ///   True if 3D views can be shown in the window _handle: a window is given and a
        ///   Direct3D adapter is there.
        /// </summary>
        public static bool GisCheck3DCapability( IntPtr _handle )
        {
            if ( _handle == IntPtr.Zero )
                return false;
            try
            {
                using ( SharpDX.Direct3D9.Direct3D d3d = new SharpDX.Direct3D9.Direct3D() )
                {
                    return d3d.AdapterCount > 0;
                }
            }
            catch ( Exception )
            {
                return false;
            }
        }

        /// <summary>3D extent of the eight limits.</summary>
        public static DRAROVEL_Extent3D GisExtent3D( double _xmin, double _ymin, double _zmin, double _mmin,
                                                     double _xmax, double _ymax, double _zmax, double _mmax )
        {
            return new DRAROVEL_Extent3D( _xmin, _ymin, _zmin, _mmin, _xmax, _ymax, _zmax, _mmax );
        }

        /// <summary>True if the 3D extent holds nothing (a minimum of X, Y or Z above its maximum).</summary>
        public static bool GisIsNoWorld3D( DRAROVEL_Extent3D _ext )
        {
            return ( _ext.XMin > _ext.XMax ) || ( _ext.YMin > _ext.YMax ) || ( _ext.ZMin > _ext.ZMax );
        }

        /// <summary>True if the 3D extent is the whole world in X, Y and Z.</summary>
        public static bool GisIsWholeWorld3D( DRAROVEL_Extent3D _ext )
        {
            return ( _ext.XMin <= -GIS_MAX_DOUBLE ) && ( _ext.YMin <= -GIS_MAX_DOUBLE ) &&
                   ( _ext.ZMin <= -GIS_MAX_DOUBLE ) && ( _ext.XMax >= GIS_MAX_DOUBLE ) &&
                   ( _ext.YMax >= GIS_MAX_DOUBLE ) && ( _ext.ZMax >= GIS_MAX_DOUBLE );
        }

        /// <summary>True if the two 3D extents meet in X, Y and Z (touching counts).</summary>
        public static bool GisIsCommonExtent3D( DRAROVEL_Extent3D _ext1, DRAROVEL_Extent3D _ext2 )
        {
            if ( GisIsNoWorld3D( _ext1 ) || GisIsNoWorld3D( _ext2 ) )
                return false;
            return ( _ext1.XMin <= _ext2.XMax ) && ( _ext1.XMax >= _ext2.XMin ) &&
                   ( _ext1.YMin <= _ext2.YMax ) && ( _ext1.YMax >= _ext2.YMin ) &&
                   ( _ext1.ZMin <= _ext2.ZMax ) && ( _ext1.ZMax >= _ext2.ZMin );
        }

        /// <summary>
        ///   Intersection of two 3D extents (the M range is intersected too); the "no world" 3D
        ///   extent when they do not meet.
        /// </summary>
        public static DRAROVEL_Extent3D GisCommonExtent3D( DRAROVEL_Extent3D _ext1, DRAROVEL_Extent3D _ext2 )
        {
            if ( !GisIsCommonExtent3D( _ext1, _ext2 ) )
                return GisNoWorld3D();
            return new DRAROVEL_Extent3D(
                Math.Max( _ext1.XMin, _ext2.XMin ), Math.Max( _ext1.YMin, _ext2.YMin ),
                Math.Max( _ext1.ZMin, _ext2.ZMin ), Math.Max( _ext1.MMin, _ext2.MMin ),
                Math.Min( _ext1.XMax, _ext2.XMax ), Math.Min( _ext1.YMax, _ext2.YMax ),
                Math.Min( _ext1.ZMax, _ext2.ZMax ), Math.Min( _ext1.MMax, _ext2.MMax ) );
        }

        #endregion

        #region sets

        private static readonly DRAROVEL_DimensionType[] dimensionMembers = {
            DRAROVEL_DimensionType.gisDimensionType2D, DRAROVEL_DimensionType.gisDimensionTypeZ,
            DRAROVEL_DimensionType.gisDimensionTypeM,  DRAROVEL_DimensionType.gisDimensionTypeZM
        };

        /// <summary>
        ///   Set of dimensions as flags: each member's value (which is also its ordinal in the
        ///   set) is OR-ed into the result.
        /// </summary>
        public static DRAROVEL_DimensionType ConvertDimensionSet( LorlaRel.RTL.Set<DRAROVEL_DimensionType> _value )
        {
            DRAROVEL_DimensionType res = DRAROVEL_DimensionType.gisDimensionTypeUnknown;
            foreach ( DRAROVEL_DimensionType d in dimensionMembers )
                if ( LorlaRel.RTL.Set<DRAROVEL_DimensionType>.op_In( d, _value ) )
                    res |= d;
            return res;
        }

        /// <summary>Dimension flags as a set: every member whose flag is set.</summary>
        public static LorlaRel.RTL.Set<DRAROVEL_DimensionType> ConvertDimensionSet( DRAROVEL_DimensionType _value )
        {
            LorlaRel.RTL.Set<DRAROVEL_DimensionType> res =
                new LorlaRel.RTL.Set<DRAROVEL_DimensionType>( new DRAROVEL_DimensionType[] { } );
            foreach ( DRAROVEL_DimensionType d in dimensionMembers )
                if ( ( _value & d ) == d )
                    res.Include( d );
            return res;
        }

        #endregion

        #region bytes and texts

        /// <summary>Smaller of two numbers.</summary>
        public static double GisDMin( double _a, double _b )
        {
            return _a < _b ? _a : _b;
        }

        /// <summary>Big endian (most significant byte first) 16-bit word at _offset of _buf.</summary>
        public static ushort SwapWord( byte[] _buf, int _offset )
        {
            return (ushort)( ( _buf[_offset] << 8 ) | _buf[_offset + 1] );
        }

        /// <summary>
        ///   _str without its quotes (Delphi AnsiDequotedStr): when it begins with _quote, the
        ///   text up to the closing quote with each doubled quote made single; any other text is
        ///   returned as it is.
        /// </summary>
        public static string GetDequotedStr( string _str, char _quote )
        {
            if ( IsStringEmpty( _str ) || ( _str[0] != _quote ) )
                return _str;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            int i = 1;
            while ( i < _str.Length )
            {
                if ( _str[i] == _quote )
                {
                    if ( ( i + 1 < _str.Length ) && ( _str[i + 1] == _quote ) )
                    {
                        sb.Append( _quote );
                        i += 2;
                        continue;
                    }
                    return sb.ToString();
                }
                sb.Append( _str[i] );
                i++;
            }
            // No closing quote: the text is not a quoted string.
            return _str;
        }

        /// <summary>
        ///   Bytes of _s in the system ANSI code page (the reverse of ConvertAnsiString(byte[]));
        ///   null gives an empty array.
        /// </summary>
        public static byte[] ConvertAnsiString( string _s )
        {
            if ( _s == null )
                return new byte[0];
            return System.Text.Encoding.GetEncoding( GisSystemCodePage() ).GetBytes( _s );
        }

        #endregion
    }
}
