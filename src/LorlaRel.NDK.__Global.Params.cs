using System;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Texts and helpers of the textual parameter values (see ParamXxx / ConstructParamXxx):
    ///   the names of marker, pattern, pen, position, font style and character set values, and
    ///   the comparisons that recognise them.
    /// </summary>
    public static partial class __Global
    {
        #region parameter texts

        /// <summary>
        ///   Value that keeps the default (the same marker as DRAROVEL_Config.ParamDefault).
        /// </summary>
        public const string GIS_RENDERDPI_NOCHANGE = DRAROVEL_Config.ParamDefault;

        /// <summary>
        ///   Size given by the SDK (the renderer), read as GIS_RENDER_SIZE; the same token as the
        ///   renderer colour, DRAROVEL_Config.ParamColorDLG.
        /// </summary>
        public const string GIS_RENDER_SIZE_TXT = DRAROVEL_Config.ParamColorDLG;

        /// <summary>Marker styles.</summary>
        public const string GIS_PARAM_CONST_BOX           = "BOX";
        /// <summary>See GIS_PARAM_CONST_BOX.</summary>
        public const string GIS_PARAM_CONST_CIRCLE        = "CIRCLE";
        /// <summary>Marker style and brush pattern.</summary>
        public const string GIS_PARAM_CONST_CROSS         = "CROSS";
        /// <summary>Marker style and brush pattern.</summary>
        public const string GIS_PARAM_CONST_DIAGCROSS     = "DIAGCROSS";
        /// <summary>See GIS_PARAM_CONST_BOX.</summary>
        public const string GIS_PARAM_CONST_TRIANGLEUP    = "TRIANGLEUP";
        /// <summary>See GIS_PARAM_CONST_BOX.</summary>
        public const string GIS_PARAM_CONST_TRIANGLEDOWN  = "TRIANGLEDOWN";
        /// <summary>See GIS_PARAM_CONST_BOX.</summary>
        public const string GIS_PARAM_CONST_TRIANGLELEFT  = "TRIANGLELEFT";
        /// <summary>See GIS_PARAM_CONST_BOX.</summary>
        public const string GIS_PARAM_CONST_TRIANGLERIGHT = "TRIANGLERIGHT";

        /// <summary>Brush pattern and pen style.</summary>
        public const string GIS_PARAM_CONST_SOLID         = "SOLID";
        /// <summary>Brush pattern and pen style.</summary>
        public const string GIS_PARAM_CONST_CLEAR         = "CLEAR";
        /// <summary>Brush patterns.</summary>
        public const string GIS_PARAM_CONST_BDIAGONAL     = "BDIAGONAL";
        /// <summary>See GIS_PARAM_CONST_BDIAGONAL.</summary>
        public const string GIS_PARAM_CONST_FDIAGONAL     = "FDIAGONAL";
        /// <summary>See GIS_PARAM_CONST_BDIAGONAL.</summary>
        public const string GIS_PARAM_CONST_HORIZONTAL    = "HORIZONTAL";
        /// <summary>See GIS_PARAM_CONST_BDIAGONAL.</summary>
        public const string GIS_PARAM_CONST_VERTICAL      = "VERTICAL";

        /// <summary>Pen styles.</summary>
        public const string GIS_PARAM_CONST_DASH          = "DASH";
        /// <summary>See GIS_PARAM_CONST_DASH.</summary>
        public const string GIS_PARAM_CONST_DOT           = "DOT";
        /// <summary>See GIS_PARAM_CONST_DASH.</summary>
        public const string GIS_PARAM_CONST_DASHDOT       = "DASHDOT";
        /// <summary>See GIS_PARAM_CONST_DASH.</summary>
        public const string GIS_PARAM_CONST_DASHDOTDOT    = "DASHDOTDOT";

        /// <summary>Label positions (one bit each, joined with ':').</summary>
        public const string GIS_PARAM_CONST_CENTER        = "CENTER";
        /// <summary>See GIS_PARAM_CONST_CENTER.</summary>
        public const string GIS_PARAM_CONST_LEFT          = "LEFT";
        /// <summary>See GIS_PARAM_CONST_CENTER.</summary>
        public const string GIS_PARAM_CONST_RIGHT         = "RIGHT";
        /// <summary>See GIS_PARAM_CONST_CENTER.</summary>
        public const string GIS_PARAM_CONST_TOP           = "TOP";
        /// <summary>See GIS_PARAM_CONST_CENTER.</summary>
        public const string GIS_PARAM_CONST_BOTTOM        = "BOTTOM";
        /// <summary>See GIS_PARAM_CONST_CENTER.</summary>
        public const string GIS_PARAM_CONST_MIDDLE        = "MIDDLE";
        /// <summary>See GIS_PARAM_CONST_CENTER.</summary>
        public const string GIS_PARAM_CONST_FOLLOW        = "FOLLOW";
        /// <summary>See GIS_PARAM_CONST_CENTER.</summary>
        public const string GIS_PARAM_CONST_AUTO          = "AUTO";
        /// <summary>See GIS_PARAM_CONST_CENTER.</summary>
        public const string GIS_PARAM_CONST_BLOCKING      = "BLOCKING";
        /// <summary>See GIS_PARAM_CONST_CENTER.</summary>
        public const string GIS_PARAM_CONST_BLOCKER       = "BLOCKER";

        /// <summary>Font styles (joined with ':'); NONE is the regular style.</summary>
        public const string GIS_PARAM_CONST_NONE          = "NONE";
        /// <summary>See GIS_PARAM_CONST_NONE.</summary>
        public const string GIS_PARAM_CONST_BOLD          = "BOLD";
        /// <summary>See GIS_PARAM_CONST_NONE.</summary>
        public const string GIS_PARAM_CONST_ITALIC        = "ITALIC";
        /// <summary>See GIS_PARAM_CONST_NONE.</summary>
        public const string GIS_PARAM_CONST_UNDERLINE     = "UNDERLINE";
        /// <summary>See GIS_PARAM_CONST_NONE.</summary>
        public const string GIS_PARAM_CONST_STRIKEOUT     = "STRIKEOUT";

        /// <summary>Character sets: the name and the Windows charset number as text.</summary>
        public const string GIS_PARAM_CONST_ANSI          = "ANSI";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_ANSI_CODE     = "0";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_DEFAULT       = "DEFAULT";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_DEFAULT_CODE  = "1";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_SYMBOL        = "SYMBOL";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_SYMBOL_CODE   = "2";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_MAC           = "MAC";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_MAC_CODE      = "77";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_SHIFTJIS      = "SHIFTJIS";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_SHIFTJIS_CODE = "128";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_HANGEUL       = "HANGEUL";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_HANGEUL_CODE  = "129";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_JOHAB         = "JOHAB";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_JOHAB_CODE    = "130";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_GB2312        = "GB2312";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_GB2312_CODE   = "134";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_CHINESEBIG5      = "CHINESEBIG5";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_CHINESEBIG5_CODE = "136";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_GREEK         = "GREEK";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_GREEK_CODE    = "161";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_TURKISH       = "TURKISH";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_TURKISH_CODE  = "162";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_VIETNAMESE      = "VIETNAMESE";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_VIETNAMESE_CODE = "163";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_HEBREW        = "HEBREW";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_HEBREW_CODE   = "177";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_ARABIC        = "ARABIC";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_ARABIC_CODE   = "178";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_BALTIC        = "BALTIC";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_BALTIC_CODE   = "186";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_RUSSIAN       = "RUSSIAN";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_RUSSIAN_CODE  = "204";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_THAI          = "THAI";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_THAI_CODE     = "222";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_EASTEUROPE      = "EASTEUROPE";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_EASTEUROPE_CODE = "238";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_OEM           = "OEM";
        /// <summary>See GIS_PARAM_CONST_ANSI.</summary>
        public const string GIS_PARAM_CONST_OEM_CODE      = "255";

        #endregion

        #region comparisons

        // A stored value matches a parameter text when both are equal apart from letter case and
        // surrounding blanks.
        private static bool sameParam( string _param, string _value )
        {
            if ( _value == null )
                return false;
            return string.Equals( _param, _value.Trim(), StringComparison.OrdinalIgnoreCase );
        }

        /// <summary>True if _value names the colour _param.</summary>
        internal static bool isParamColor( string _param, string _value ) { return sameParam( _param, _value ); }

        /// <summary>True if _value is the logical text _param.</summary>
        internal static bool isParamBoolean( string _param, string _value ) { return sameParam( _param, _value ); }

        /// <summary>True if _value names the label alignment _param.</summary>
        internal static bool isParamAlignment( string _param, string _value ) { return sameParam( _param, _value ); }

        /// <summary>True if _value names the dormant mode _param.</summary>
        internal static bool isParamDormant( string _param, string _value ) { return sameParam( _param, _value ); }

        /// <summary>True if _value names the multi-user mode _param.</summary>
        internal static bool isParamMultiUser( string _param, string _value ) { return sameParam( _param, _value ); }

        /// <summary>True if _value names the chart style _param.</summary>
        internal static bool isParamChart( string _param, string _value ) { return sameParam( _param, _value ); }

        /// <summary>True if _value names (or numbers) the character set _param.</summary>
        internal static bool SameCharsetParam( string _param, string _value ) { return sameParam( _param, _value ); }

        /// <summary>True if _value names the marker style _param.</summary>
        internal static bool SameMarkerParam( string _param, string _value ) { return sameParam( _param, _value ); }

        /// <summary>True if _value names the brush pattern _param.</summary>
        internal static bool SamePatternParam( string _param, string _value ) { return sameParam( _param, _value ); }

        /// <summary>True if _value names the pen style _param.</summary>
        internal static bool SamePenParam( string _param, string _value ) { return sameParam( _param, _value ); }

        /// <summary>True if _value is the named integer _param.</summary>
        internal static bool SameIntegerParam( string _param, string _value ) { return sameParam( _param, _value ); }

        #endregion

        #region composed values

        /// <summary>
        ///   Appends _name to a ':'-separated list of font style names.
        /// </summary>
        internal static void ParamFontStyleConcat( string _name, ref string _result )
        {
            _result = IsStringEmpty( _result ) ? _name : _result + ":" + _name;
        }

        /// <summary>
        ///   Appends _name to a ':'-separated list of label position names.
        /// </summary>
        internal static void ParamPositionConcat( string _name, ref string _result )
        {
            _result = IsStringEmpty( _result ) ? _name : _result + ":" + _name;
        }

        /// <summary>
        ///   Ends one token of a font style list: the token gathered in _sb is merged into
        ///   _style (NONE and an empty token add nothing, an unknown name gives _default), and
        ///   _sb is emptied for the next token. _token receives the token.
        /// </summary>
        internal static void ParamFontStyleSeparator( StringBuilder _sb, ref string _token,
                                                      ref FontStyle _style, FontStyle _default )
        {
            _token = _sb.ToString().Trim();
            _sb.Length = 0;
            if ( IsStringEmpty( _token ) || sameParam( GIS_PARAM_CONST_NONE, _token ) )
                return;
            if ( sameParam( GIS_PARAM_CONST_BOLD, _token ) )
                _style |= FontStyle.Bold;
            else if ( sameParam( GIS_PARAM_CONST_ITALIC, _token ) )
                _style |= FontStyle.Italic;
            else if ( sameParam( GIS_PARAM_CONST_UNDERLINE, _token ) )
                _style |= FontStyle.Underline;
            else if ( sameParam( GIS_PARAM_CONST_STRIKEOUT, _token ) )
                _style |= FontStyle.Strikeout;
            else
                _style = _default;
        }

        /// <summary>
        ///   Ends one token of a label position list: the position named by the token gathered
        ///   in _sb is added to _pos (an empty token adds nothing, an unknown name gives
        ///   _default), and _sb is emptied for the next token. _token receives the token.
        /// </summary>
        internal static void ParamPositionSeparator( StringBuilder _sb, ref string _token,
                                                     ref DRAROVEL_LabelPositions _pos,
                                                     DRAROVEL_LabelPositions _default )
        {
            _token = _sb.ToString().Trim();
            _sb.Length = 0;
            if ( IsStringEmpty( _token ) )
                return;
            int bit;
            if      ( sameParam( GIS_PARAM_CONST_CENTER,   _token ) ) bit = 1;
            else if ( sameParam( GIS_PARAM_CONST_LEFT,     _token ) ) bit = 2;
            else if ( sameParam( GIS_PARAM_CONST_RIGHT,    _token ) ) bit = 4;
            else if ( sameParam( GIS_PARAM_CONST_TOP,      _token ) ) bit = 8;
            else if ( sameParam( GIS_PARAM_CONST_BOTTOM,   _token ) ) bit = 16;
            else if ( sameParam( GIS_PARAM_CONST_MIDDLE,   _token ) ) bit = 32;
            else if ( sameParam( GIS_PARAM_CONST_FOLLOW,   _token ) ) bit = 64;
            else if ( sameParam( GIS_PARAM_CONST_AUTO,     _token ) ) bit = 128;
            else if ( sameParam( GIS_PARAM_CONST_BLOCKING, _token ) ) bit = 256;
            else if ( sameParam( GIS_PARAM_CONST_BLOCKER,  _token ) ) bit = 512;
            else
            {
                _pos = _default;
                return;
            }
            _pos = (DRAROVEL_LabelPositions)( (int)_pos | bit );
        }

        /// <summary>
        ///   Reads a custom colour: "(r,g,b)" (parentheses and blanks optional) or a total TColor
        ///   value ($00BBGGRR, decimal or with a '$' or "0x" hexadecimal prefix). _color receives
        ///   the TColor and _r, _g, _b its components; text that is neither gives the colour of
        ///   _default.
        /// </summary>
        internal static void extractColorComponents( string _value, ref int _color, ref byte _r,
                                                     ref byte _g, ref byte _b, Color _default )
        {
            string s = ( _value ?? "" ).Replace( " ", "" ).Replace( "(", "" ).Replace( ")", "" );
            bool ok = false;
            string[] parts = s.Split( ',' );
            int r, g, b;
            if ( ( parts.Length == 3 ) &&
                 int.TryParse( parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out r ) &&
                 int.TryParse( parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out g ) &&
                 int.TryParse( parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out b ) &&
                 ( r >= 0 ) && ( r <= 255 ) && ( g >= 0 ) && ( g <= 255 ) && ( b >= 0 ) && ( b <= 255 ) )
            {
                _color = r | ( g << 8 ) | ( b << 16 );
                ok = true;
            }
            else if ( parts.Length == 1 && s.Length > 0 )
            {
                int v;
                if ( s.StartsWith( "$" ) || s.StartsWith( "0x", StringComparison.OrdinalIgnoreCase ) )
                    ok = int.TryParse( s.Substring( s[0] == '$' ? 1 : 2 ), NumberStyles.HexNumber,
                                       CultureInfo.InvariantCulture, out v );
                else
                    ok = int.TryParse( s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v );
                if ( ok )
                    _color = v;
            }
            if ( !ok )
                _color = ConvertColor( _default );
            int c = GisSafeColor( _color );
            _r = (byte)( c & 0xFF );
            _g = (byte)( ( c >> 8 ) & 0xFF );
            _b = (byte)( ( c >> 16 ) & 0xFF );
        }

        /// <summary>
        ///   A bitmap that the caller may own and free: a copy of _bitmap (null for null), so the
        ///   default bitmap of a parameter is never handed out itself.
        /// </summary>
        internal static DRAROVEL_Bitmap preventSelfImage( DRAROVEL_Bitmap _bitmap )
        {
            if ( _bitmap == null )
                return null;
            return new DRAROVEL_Bitmap( _bitmap );
        }

        #endregion
    }
}
