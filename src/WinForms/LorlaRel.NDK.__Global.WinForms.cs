using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Text;

using LorlaRel.RTL;
using LorlaRel.NDK.WinForms;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Global routines used only by the WinForms controls: size units of the spin edit,
    ///   captions, the colours of validated fields, NMEA sentence names of the GPS control,
    ///   angle texts of the coordinate system dialog, the drawing locks of the scale, the north
    ///   arrow and the legend, and the helpers of the legend dialogs.
    /// </summary>
    public static partial class __Global
    {
        /// <summary>
        ///   Name shown for a coordinate system whose name is not known yet (the CS setup dialog
        ///   clears the name to it when the user picks another system).
        /// </summary>
        internal const string NAME_UND = "" ;

        #region spin edit units

        /// <summary>
        ///   Twips (1/1440 inch) in one unit of _units. Pixels use the resolution of the
        ///   screen; spinMScales (a size in metres on the ground, drawn at the map scale) has
        ///   1440 / 0.0254 twips in a metre.
        /// </summary>
        private static double twipsPerUnit( DRAROVEL_SpinEditUnits _units )
        {
            switch ( _units )
            {
                case DRAROVEL_SpinEditUnits.spinPX:
                    return 1440.0 / screenPixelsPerInch();
                case DRAROVEL_SpinEditUnits.spinMM:
                    return 1440.0 / 25.4;
                case DRAROVEL_SpinEditUnits.spinMScales:
                    return 1440.0 / 0.0254;
                case DRAROVEL_SpinEditUnits.spinIN:
                    return 1440.0;
                case DRAROVEL_SpinEditUnits.spinPT:
                    return 20.0;
                default:
                    return 1.0;
            }
        }

        private static int screenPPI;

        /// <summary>
        ///   Resolution of the screen in pixels per inch (96 when no screen can be asked).
        /// </summary>
        private static int screenPixelsPerInch()
        {
            if ( screenPPI <= 0 )
            {
                try
                {
                    using ( Bitmap bmp = new Bitmap( 1, 1 ) )
                    using ( Graphics g = Graphics.FromImage( bmp ) )
                        screenPPI = (int)LorlaRel.RTL.__Global.Round( g.DpiX );
                }
                catch ( Exception )
                {
                    screenPPI = 0;
                }
                if ( screenPPI <= 0 )
                    screenPPI = 96;
            }
            return screenPPI;
        }

        /// <summary>
        ///   _value given in _from units expressed in _to units, for example
        ///   convert_size( 1, spinIN, spinTWIPS ) = 1440 and convert_size( 1440, spinTWIPS,
        ///   spinMM ) = 25.4.
        /// </summary>
        internal static double convert_size( double _value,
                                             DRAROVEL_SpinEditUnits _from,
                                             DRAROVEL_SpinEditUnits _to
                                           )
        {
            if ( _from == _to )
                return _value;
            return _value * twipsPerUnit( _from ) / twipsPerUnit( _to );
        }

        #endregion

        #region captions and colours

        /// <summary>
        ///   Resource caption made fit for a control that shows '&amp;' as it is (tab pages,
        ///   group titles): the accelerator marks are taken out and a doubled '&amp;&amp;'
        ///   becomes one '&amp;'. For example "&amp;Area" gives "Area".
        /// </summary>
        public static string PrepareLabel( string _label )
        {
            if ( IsStringEmpty( _label ) )
                return _label;

            StringBuilder sb = new StringBuilder( _label.Length );
            for ( int i = 0; i < _label.Length; i++ )
            {
                if ( _label[i] == '&' )
                {
                    if ( ( i + 1 < _label.Length ) && ( _label[i + 1] == '&' ) )
                    {
                        sb.Append( '&' );
                        i++;
                    }
                    continue;
                }
                sb.Append( _label[i] );
            }
            return sb.ToString();
        }

        /// <summary>
        ///   Background of a field whose value passed its checks.
        /// </summary>
        public static Color clValid()
        {
            return SystemColors.Window;
        }

        /// <summary>
        ///   Background of a field whose value failed its checks (the red of the other
        ///   dialogs that mark a bad entry).
        /// </summary>
        public static Color clInvalid()
        {
            return Color.Red;
        }

        /// <summary>
        ///   Fills _rect with a left to right gradient from _color1 to _color2 (Win32 colours
        ///   0xBBGGRR, as a colour ramp stores them).
        /// </summary>
        public static void GradHorizontal( Graphics _graphics, Rectangle _rect, int _color1, int _color2 )
        {
            if ( ( _rect.Width <= 0 ) || ( _rect.Height <= 0 ) )
                return;

            Color c1 = ConvertColor( _color1 );
            Color c2 = ConvertColor( _color2 );
            // The brush is one pixel wider than the rectangle so that the last column gets
            // _color2 and not the start of a repeated gradient.
            Rectangle brect = new Rectangle( _rect.Left - 1, _rect.Top, _rect.Width + 1, _rect.Height );
            using ( LinearGradientBrush brush = new LinearGradientBrush( brect, c1, c2, LinearGradientMode.Horizontal ) )
                _graphics.FillRectangle( brush, _rect );
        }

        #endregion

        #region names

        /// <summary>
        ///   Start of the instance part of a symbol name ("name?params"): DRAROVEL_SymbolList
        ///   keeps the text from the first '?' as the parameters of one use of the symbol.
        /// </summary>
        public const string s_INSTANCE_START = "?";

        /// <summary>
        ///   Field name as it is written in an SQL expression: a name made of letters, digits
        ///   and '_' that does not begin with a digit stays as it is; any other name is quoted
        ///   as [name]. DeNormalizedSQLName gives the name back.
        /// </summary>
        public static string NormalizedSQLName( string _name )
        {
            if ( IsStringEmpty( _name ) )
                return _name;

            bool plain = !char.IsDigit( _name[0] );
            for ( int i = 0; plain && ( i < _name.Length ); i++ )
                plain = char.IsLetterOrDigit( _name[i] ) || ( _name[i] == '_' );

            if ( plain )
                return _name;
            return "[" + _name + "]";
        }

        #endregion

        #region GPS

        /// <summary>
        ///   Name field of the NMEA sentence "GNSS DOP and Active Satellites".
        /// </summary>
        public const string NMEA_GPGSA = "$GPGSA";

        /// <summary>
        ///   Name field of the NMEA sentence "Global Positioning System Fix Data".
        /// </summary>
        public const string NMEA_GPGGA = "$GPGGA";

        /// <summary>
        ///   Name field of the NMEA sentence "Recommended Minimum Specific GNSS Data".
        /// </summary>
        public const string NMEA_GPRMC = "$GPRMC";

        #endregion

        #region angles

        /// <summary>
        ///   _angle (radians) written as degrees, minutes and seconds: 0.9117 rad gives
        ///   "52°14'12.06\"", a negative angle gets a leading '-'.
        /// </summary>
        private static string angleToDMS( double _angle, bool _sign )
        {
            double deg = Math.Abs( RadToDeg( _angle ) );
            // Rounded to 1/100 of a second first, so that 59.999" does not show as 60.00".
            long cs = (long)Math.Round( deg * 360000.0 );
            long d = cs / 360000;
            long m = ( cs / 6000 ) % 60;
            double s = ( cs % 6000 ) / 100.0;

            string txt = string.Format( CultureInfo.InvariantCulture, "{0}°{1:00}'{2:00.00}\"", d, m, s );
            if ( _sign && ( _angle < 0 ) && ( cs != 0 ) )
                txt = "-" + txt;
            return txt;
        }

        /// <summary>
        ///   Latitude (radians) as a text: degrees, minutes, seconds and N or S, for example
        ///   "52°14'12.06\"N".
        /// </summary>
        public static string GisLatitudeToStr( double _latitude )
        {
            return angleToDMS( _latitude, false ) + ( _latitude < 0 ? "S" : "N" );
        }

        /// <summary>
        ///   Longitude (radians) as a text: degrees, minutes, seconds and E or W, for example
        ///   "21°00'42.00\"E".
        /// </summary>
        public static string GisLongitudeToStr( double _longitude )
        {
            return angleToDMS( _longitude, false ) + ( _longitude < 0 ? "W" : "E" );
        }

        /// <summary>
        ///   Angle (radians) as a text of degrees, minutes and seconds with its sign, for
        ///   example "-12°30'00.00\"".
        /// </summary>
        public static string GisAngleToStr( double _angle )
        {
            return angleToDMS( _angle, true );
        }

        /// <summary>
        ///   Angle in radians read from a text in degrees: a plain number ("52.2367", "-12.5",
        ///   '.' as decimal separator) or degrees, minutes and seconds separated by °, ', " or
        ///   blanks ("52°14'12.06\"", "52 14 12.06"), with an optional sign and, when _hemis
        ///   is given, one of its two letters (the second one makes the angle negative). Any
        ///   other text, or an angle above _max degrees, raises EConvertError.
        /// </summary>
        private static double strToAngle( string _text, string _hemis, double _max )
        {
            if ( IsStringEmpty( _text ) )
                throw new EConvertError( "'' is not a valid angle" );

            string txt = _text.Trim().ToUpperInvariant();
            bool negative = false;

            if ( ( _hemis != null ) && ( txt.Length > 0 ) )
            {
                char c = txt[txt.Length - 1];
                if ( ( c == _hemis[0] ) || ( c == _hemis[1] ) )
                {
                    negative = c == _hemis[1];
                    txt = txt.Substring( 0, txt.Length - 1 ).Trim();
                }
                else
                {
                    c = txt.Length > 0 ? txt[0] : ' ';
                    if ( ( c == _hemis[0] ) || ( c == _hemis[1] ) )
                    {
                        negative = c == _hemis[1];
                        txt = txt.Substring( 1 ).Trim();
                    }
                }
            }

            if ( txt.StartsWith( "-" ) )
            {
                negative = !negative;
                txt = txt.Substring( 1 ).Trim();
            }
            else if ( txt.StartsWith( "+" ) )
                txt = txt.Substring( 1 ).Trim();

            string[] parts = txt.Split( new char[] { '°', '\'', '"', ' ', ':' },
                                        StringSplitOptions.RemoveEmptyEntries );
            if ( ( parts.Length < 1 ) || ( parts.Length > 3 ) )
                throw new EConvertError( "'" + _text + "' is not a valid angle" );

            double deg = 0;
            double scale = 1;
            for ( int i = 0; i < parts.Length; i++ )
            {
                double v = LorlaRel.RTL.__Global.DotStrToFloat( parts[i] );
                // Minutes and seconds must be below 60 and not negative.
                if ( ( i > 0 ) && ( ( v < 0 ) || ( v >= 60 ) ) )
                    throw new EConvertError( "'" + _text + "' is not a valid angle" );
                deg += v / scale;
                scale *= 60;
            }

            if ( deg > _max )
                throw new EConvertError( "'" + _text + "' is out of range" );

            if ( negative )
                deg = -deg;
            return DegToRad( deg );
        }

        /// <summary>
        ///   Latitude in radians read from a text (see GisLatitudeToStr); N/S and a sign are
        ///   accepted; more than 90° raises EConvertError.
        /// </summary>
        public static double GisStrToLatitude( string _text )
        {
            return strToAngle( _text, "NS", 90 );
        }

        /// <summary>
        ///   Longitude in radians read from a text (see GisLongitudeToStr); E/W and a sign are
        ///   accepted; more than 360° raises EConvertError.
        /// </summary>
        public static double GisStrToLongitude( string _text )
        {
            return strToAngle( _text, "EW", 360 );
        }

        /// <summary>
        ///   Angle in radians read from a text of degrees (see GisAngleToStr); more than 360°
        ///   raises EConvertError.
        /// </summary>
        public static double GisStrToAngle( string _text )
        {
            return strToAngle( _text, null, 360 );
        }

        #endregion

        #region controls

        private static DRAROVEL_ThreadClass othreadDrawScale;
        private static DRAROVEL_ThreadClass othreadDrawNorthArrow;
        private static DRAROVEL_ThreadClass othreadDrawLegend;

        /// <summary>
        ///   Lock shared by all scale controls that do not draw on their own thread.
        /// </summary>
        internal static DRAROVEL_ThreadClass threadDrawScale()
        {
            if ( othreadDrawScale == null )
                othreadDrawScale = new DRAROVEL_ThreadClass();
            return othreadDrawScale;
        }

        /// <summary>
        ///   Lock shared by all north arrow controls that do not draw on their own thread.
        /// </summary>
        internal static DRAROVEL_ThreadClass threadDrawNorthArrow()
        {
            if ( othreadDrawNorthArrow == null )
                othreadDrawNorthArrow = new DRAROVEL_ThreadClass();
            return othreadDrawNorthArrow;
        }

        /// <summary>
        ///   Lock shared by all legend controls that do not draw on their own thread.
        /// </summary>
        internal static DRAROVEL_ThreadClass threadDrawLegend()
        {
            if ( othreadDrawLegend == null )
                othreadDrawLegend = new DRAROVEL_ThreadClass();
            return othreadDrawLegend;
        }

        /// <summary>
        ///   True when the user's region measures in metric units (the scale bar then starts
        ///   in metres, otherwise in feet and miles).
        /// </summary>
        public static bool GisIsMetricSystem()
        {
            try
            {
                return RegionInfo.CurrentRegion.IsMetric;
            }
            catch ( Exception )
            {
                return true;
            }
        }

        #endregion
    }
}
