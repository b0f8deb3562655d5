/*
 * Converts rendering parameters between their text form and typed values such as font styles,
 * charsets, numbers, marker, pattern and pen styles, symbols, plain strings and label positions.
 * Each parser takes the text plus a fallback and, in most of them, returns that fallback when the
 * text equals GIS_RENDERDPI_NOCHANGE or matches no known constant. Each ConstructParam method
 * writes a value back as text using the same constant names. Flag sets are colon-separated lists:
 * the text is gathered character by character into a StringBuilder, and each segment goes to a
 * separator helper that updates the running result by reference. Plain strings use a small
 * backslash escape scheme.
 */
namespace LorlaRel.NDK
{
	using System;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using LorlaRel.RTL;
	
	public static partial class
	__Global
	{
		/// <summary>
		/// Value ParamInteger returns when the text matches GIS_RENDER_SIZE_TXT, so callers can
		/// tell that keyword apart from an ordinary number.
		/// </summary>
		public const int GIS_RENDER_SIZE = -268435455;

		/// <summary>
		/// Starts from FontStyle.Regular rather than from _default, so the result holds only what
		/// ParamFontStyleSeparator builds from the segments, with _default passed down to it.
		/// </summary>
		public static FontStyle ParamFontStyle(String _value, FontStyle _default)
		{
			int 
				i;
			StringBuilder 
				sb;
			String 
				fs = null;
			FontStyle 
				r;
			
			r = FontStyle.Regular;
			if (_value == GIS_RENDERDPI_NOCHANGE)
			{
				return _default;
			}
			
			sb = new StringBuilder();
			try 
			{
				// The bounds from StringFirst and StringLast are both inclusive, so the loop
				// visits every character of _value.
				for (i = StringFirst(); i <= StringLast(_value); i++)
				{
					// Each ':' closes a segment. For "A:B" the separator runs once here and once
					// after the loop, which makes two calls.
					if (_value[i] == ':')
						ParamFontStyleSeparator(sb, ref fs, ref r, _default);
					else
						sb.Append(_value[i]);
				}
				
				// Handles the last segment, which has no trailing ':'. It also runs once for input
				// with no ':' at all.
				ParamFontStyleSeparator(sb, ref fs, ref r, _default);		
			}
			finally
			{object _obj_sb = (sb );FreeObject(ref _obj_sb);sb = (StringBuilder)_obj_sb;}		
			
			return r;
		}

		public static String ConstructParamFontStyle(FontStyle _value)
		{
			String result = "";

			// FontStyle.Regular is zero, so it has no flag bits to list and gets the NONE constant
			// instead of an empty string.
			if (_value == FontStyle.Regular)
				return GIS_PARAM_CONST_NONE;

			result = "";
			// Flags are appended in a fixed order: bold, italic, underline, then strikeout.
			// Bold|Italic therefore always produces the same text.
			if ((_value & FontStyle.Bold) == FontStyle.Bold)
				ParamFontStyleConcat(GIS_PARAM_CONST_BOLD, ref result);
			if ((_value & FontStyle.Italic) == FontStyle.Italic)
				ParamFontStyleConcat(GIS_PARAM_CONST_ITALIC, ref result);
			if ((_value & FontStyle.Underline) == FontStyle.Underline)
				ParamFontStyleConcat(GIS_PARAM_CONST_UNDERLINE, ref result);
			if ((_value & FontStyle.Strikeout) == FontStyle.Strikeout)
				ParamFontStyleConcat(GIS_PARAM_CONST_STRIKEOUT, ref result);

			return result;
		}

		public static byte ParamFontCharset(String _value, byte _default)
		{
			byte
				result;
	
			// Each charset is accepted by either its name constant or its code constant. The first
			// match in this chain wins, and text matching none of them gives _default.
			if (SameCharsetParam(GIS_PARAM_CONST_ANSI, _value) || SameCharsetParam(GIS_PARAM_CONST_ANSI_CODE, _value))
				return 0;
			else if (SameCharsetParam(GIS_PARAM_CONST_DEFAULT, _value) || SameCharsetParam(GIS_PARAM_CONST_DEFAULT_CODE, _value))
				return 1;
			else if (SameCharsetParam(GIS_PARAM_CONST_SYMBOL, _value) || SameCharsetParam(GIS_PARAM_CONST_SYMBOL_CODE, _value))
				return 2;
			else if (SameCharsetParam(GIS_PARAM_CONST_MAC, _value) || SameCharsetParam(GIS_PARAM_CONST_MAC_CODE, _value))
				return 77;
			else if (SameCharsetParam(GIS_PARAM_CONST_SHIFTJIS, _value) || SameCharsetParam(GIS_PARAM_CONST_SHIFTJIS_CODE, _value))
				return 128;
			else if (SameCharsetParam(GIS_PARAM_CONST_HANGEUL, _value) || SameCharsetParam(GIS_PARAM_CONST_HANGEUL_CODE, _value))
				return 129;
			else if (SameCharsetParam(GIS_PARAM_CONST_JOHAB, _value) || SameCharsetParam(GIS_PARAM_CONST_JOHAB_CODE, _value))
				return 130;
			else if (SameCharsetParam(GIS_PARAM_CONST_GB2312, _value) || SameCharsetParam(GIS_PARAM_CONST_GB2312_CODE, _value))
				return 134;
			else if (SameCharsetParam(GIS_PARAM_CONST_CHINESEBIG5, _value) || SameCharsetParam(GIS_PARAM_CONST_CHINESEBIG5_CODE, _value))
				return 136;
			else if (SameCharsetParam(GIS_PARAM_CONST_GREEK, _value) || SameCharsetParam(GIS_PARAM_CONST_GREEK_CODE, _value))
				return 161;
			else if (SameCharsetParam(GIS_PARAM_CONST_TURKISH, _value) || SameCharsetParam(GIS_PARAM_CONST_TURKISH_CODE, _value))
				return 162;
			else if (SameCharsetParam(GIS_PARAM_CONST_VIETNAMESE, _value) || SameCharsetParam(GIS_PARAM_CONST_VIETNAMESE_CODE, _value))
				return 163;
			else if (SameCharsetParam(GIS_PARAM_CONST_HEBREW, _value) || SameCharsetParam(GIS_PARAM_CONST_HEBREW_CODE, _value))
				return 177;
			else if (SameCharsetParam(GIS_PARAM_CONST_ARABIC, _value) || SameCharsetParam(GIS_PARAM_CONST_ARABIC_CODE, _value))
				return 178;
			else if (SameCharsetParam(GIS_PARAM_CONST_BALTIC, _value) || SameCharsetParam(GIS_PARAM_CONST_BALTIC_CODE, _value))
				return 186;
			else if (SameCharsetParam(GIS_PARAM_CONST_RUSSIAN, _value) || SameCharsetParam(GIS_PARAM_CONST_RUSSIAN_CODE, _value))
				return 204;
			else if (SameCharsetParam(GIS_PARAM_CONST_THAI, _value) || SameCharsetParam(GIS_PARAM_CONST_THAI_CODE, _value))
				return 222;
			else if (SameCharsetParam(GIS_PARAM_CONST_EASTEUROPE, _value) || SameCharsetParam(GIS_PARAM_CONST_EASTEUROPE_CODE, _value))
				return 238;
			else if (SameCharsetParam(GIS_PARAM_CONST_OEM, _value) || SameCharsetParam(GIS_PARAM_CONST_OEM_CODE, _value))
				return 255;
			else
				result = _default;

			return result;
		}

		public static String ConstructParamFontCharset(byte _value)
		{
			String
				result = "";

		    // Maps a byte back to its name constant, using only the names. A byte not listed, such
		    // as 3, is written as the DEFAULT name and so reads back through ParamFontCharset as
		    // 1.
		    switch (_value)
			{
				case 0: result = GIS_PARAM_CONST_ANSI;
				break;
				case 1: result = GIS_PARAM_CONST_DEFAULT;
				break;
				case 2: result = GIS_PARAM_CONST_SYMBOL;
				break;
				case 128: result = GIS_PARAM_CONST_SHIFTJIS;
				break;
				case 129: result = GIS_PARAM_CONST_HANGEUL;
				break;
				case 130: result = GIS_PARAM_CONST_JOHAB;
				break;
				case 134: result = GIS_PARAM_CONST_GB2312;
				break;
				case 136: result = GIS_PARAM_CONST_CHINESEBIG5;
				break;
				case 77: result = GIS_PARAM_CONST_MAC;
				break;
				case 161: result = GIS_PARAM_CONST_GREEK;
				break;
				case 162: result = GIS_PARAM_CONST_TURKISH;
				break;
				case 163: result = GIS_PARAM_CONST_VIETNAMESE;
				break;
				case 177: result = GIS_PARAM_CONST_HEBREW;
				break;
				case 178: result = GIS_PARAM_CONST_ARABIC;
				break;
				case 186: result = GIS_PARAM_CONST_BALTIC;
				break;
				case 204: result = GIS_PARAM_CONST_RUSSIAN;
				break;
				case 222: result = GIS_PARAM_CONST_THAI;
				break;
				case 238: result = GIS_PARAM_CONST_EASTEUROPE;
				break;
				case 255: result = GIS_PARAM_CONST_OEM;
				break;
				default: result = GIS_PARAM_CONST_DEFAULT;
				break;
			}
			return result;
		}

		public static int ParamInteger(String _value, int _default)
		{int
			result;

			if (_value == GIS_RENDERDPI_NOCHANGE)
				return _default;

			// Empty text yields 0, not _default. Only the NOCHANGE marker or a parse exception
			// returns the fallback.
			if (IsStringEmpty(_value))
				result = 0;
			else
				try
				{
				// The keyword check is inside the try as well, so an exception from either
				// SameIntegerParam or StrToInt falls back to _default.
				if (SameIntegerParam(GIS_RENDER_SIZE_TXT, _value))
					result = GIS_RENDER_SIZE;
				else
					result = LorlaRel.RTL.__Global.StrToInt(_value);
				}
				catch(Exception)				
				{
					result = _default;
				}

			return result;
		}

		public static String ConstructParamInteger(int _value)
		{String
			result;

			// Writes the plain number. GIS_RENDER_SIZE comes out as its digits, not as
			// GIS_RENDER_SIZE_TXT.
			result = LorlaRel.RTL.__Global.IntToStr(_value);
			return result;
		}

		public static DRAROVEL_MarkerStyle ParamMarker(String _value, DRAROVEL_MarkerStyle _default)
		{
			// Marker names are checked in order and unknown text returns _default. CROSS and
			// DIAGCROSS are the same constants that ParamPattern uses.
			if (_value == GIS_RENDERDPI_NOCHANGE)
				return _default;
			else if (SameMarkerParam(GIS_PARAM_CONST_BOX, _value))
				return DRAROVEL_MarkerStyle.gisMarkerStyleBox;
			else if (SameMarkerParam(GIS_PARAM_CONST_CIRCLE, _value))
				return DRAROVEL_MarkerStyle.gisMarkerStyleCircle;
			else if (SameMarkerParam(GIS_PARAM_CONST_CROSS, _value))
				return DRAROVEL_MarkerStyle.gisMarkerStyleCross;
			else if (SameMarkerParam(GIS_PARAM_CONST_DIAGCROSS, _value))
				return DRAROVEL_MarkerStyle.gisMarkerStyleDiagCross;
			else if (SameMarkerParam(GIS_PARAM_CONST_TRIANGLEUP, _value))
				return DRAROVEL_MarkerStyle.gisMarkerStyleTriangleUp;
			else if (SameMarkerParam(GIS_PARAM_CONST_TRIANGLEDOWN, _value))
				return DRAROVEL_MarkerStyle.gisMarkerStyleTriangleDown;
			else if (SameMarkerParam(GIS_PARAM_CONST_TRIANGLELEFT, _value))
				return DRAROVEL_MarkerStyle.gisMarkerStyleTriangleLeft;
			else if (SameMarkerParam(GIS_PARAM_CONST_TRIANGLERIGHT, _value))
				return DRAROVEL_MarkerStyle.gisMarkerStyleTriangleRight;
			else
				return _default;
		}

		public static String ConstructParamMarker(DRAROVEL_MarkerStyle _value)
		{
			// Only the eight listed marker styles have text, and any other value returns null.
			switch (_value)
			{
				case DRAROVEL_MarkerStyle.gisMarkerStyleBox: return GIS_PARAM_CONST_BOX;
				case DRAROVEL_MarkerStyle.gisMarkerStyleCircle: return GIS_PARAM_CONST_CIRCLE;
				case DRAROVEL_MarkerStyle.gisMarkerStyleCross: return GIS_PARAM_CONST_CROSS;
				case DRAROVEL_MarkerStyle.gisMarkerStyleDiagCross: return GIS_PARAM_CONST_DIAGCROSS;
				case DRAROVEL_MarkerStyle.gisMarkerStyleTriangleUp: return GIS_PARAM_CONST_TRIANGLEUP;
				case DRAROVEL_MarkerStyle.gisMarkerStyleTriangleDown: return GIS_PARAM_CONST_TRIANGLEDOWN;
				case DRAROVEL_MarkerStyle.gisMarkerStyleTriangleLeft: return GIS_PARAM_CONST_TRIANGLELEFT;
				case DRAROVEL_MarkerStyle.gisMarkerStyleTriangleRight: return GIS_PARAM_CONST_TRIANGLERIGHT;
			}

		    return null;
		}

		public static DRAROVEL_BrushStyle ParamPattern(String _value, DRAROVEL_BrushStyle _default)
		{
			// Follows the same shape as ParamMarker: the NOCHANGE marker or unknown text both give
			// _default.
			if (_value == GIS_RENDERDPI_NOCHANGE)
				return _default;
			else if (SamePatternParam(GIS_PARAM_CONST_SOLID, _value))
				return DRAROVEL_BrushStyle.gisBsSolid;
			else if (SamePatternParam(GIS_PARAM_CONST_BDIAGONAL, _value))
				return DRAROVEL_BrushStyle.gisBsBDiagonal;
			else if (SamePatternParam(GIS_PARAM_CONST_FDIAGONAL, _value))
				return DRAROVEL_BrushStyle.gisBsFDiagonal;
			else if (SamePatternParam(GIS_PARAM_CONST_CROSS, _value))
				return DRAROVEL_BrushStyle.gisBsCross;
			else if (SamePatternParam(GIS_PARAM_CONST_DIAGCROSS, _value))
				return DRAROVEL_BrushStyle.gisBsDiagCross;
			else if (SamePatternParam(GIS_PARAM_CONST_HORIZONTAL, _value))
				return DRAROVEL_BrushStyle.gisBsHorizontal;
			else if (SamePatternParam(GIS_PARAM_CONST_VERTICAL, _value))
				return DRAROVEL_BrushStyle.gisBsVertical;
			else if (SamePatternParam(GIS_PARAM_CONST_CLEAR, _value))
				return DRAROVEL_BrushStyle.gisBsClear;
			else
				return _default;
		}

		public static String ConstructParamPattern(DRAROVEL_BrushStyle _value)
		{
		    // Any brush style outside the eight cases gives null, so callers must handle a null
		    // result.
		    switch (_value)
		    {
				case DRAROVEL_BrushStyle.gisBsSolid: return GIS_PARAM_CONST_SOLID;
				case DRAROVEL_BrushStyle.gisBsBDiagonal: return GIS_PARAM_CONST_BDIAGONAL;
				case DRAROVEL_BrushStyle.gisBsFDiagonal: return GIS_PARAM_CONST_FDIAGONAL;
				case DRAROVEL_BrushStyle.gisBsCross: return GIS_PARAM_CONST_CROSS;
				case DRAROVEL_BrushStyle.gisBsDiagCross: return GIS_PARAM_CONST_DIAGCROSS;
				case DRAROVEL_BrushStyle.gisBsHorizontal: return GIS_PARAM_CONST_HORIZONTAL;
				case DRAROVEL_BrushStyle.gisBsVertical: return GIS_PARAM_CONST_VERTICAL;
				case DRAROVEL_BrushStyle.gisBsClear: return GIS_PARAM_CONST_CLEAR;
		    }
			return null;
		}

		public static DRAROVEL_SymbolAbstract ParamSymbol(String _value, DRAROVEL_SymbolAbstract _default)
		{DRAROVEL_SymbolAbstract
			result;

			// _default is used only for the NOCHANGE marker. All other text, including empty, goes
			// to SymbolList().Prepare, and its result is returned as is.
			if (_value == GIS_RENDERDPI_NOCHANGE)
				return _default;

			result = SymbolList().Prepare(_value);
			return result;
		}
		
		public static DRAROVEL_PenStyle ParamPen(String _value, DRAROVEL_PenStyle _default)
		{
			// SOLID and CLEAR are the same constants ParamPattern accepts, so one text value can
			// mean a pen style or a brush style depending on which parser reads it.
			if (_value == GIS_RENDERDPI_NOCHANGE)
				return _default;
			else if (SamePenParam(GIS_PARAM_CONST_SOLID, _value))
				return DRAROVEL_PenStyle.gisPsSolid;
			else if (SamePenParam(GIS_PARAM_CONST_DASH, _value))
				return DRAROVEL_PenStyle.gisPsDash;
			else if (SamePenParam(GIS_PARAM_CONST_DOT, _value))
				return DRAROVEL_PenStyle.gisPsDot;
			else if (SamePenParam(GIS_PARAM_CONST_DASHDOT, _value))
				return DRAROVEL_PenStyle.gisPsDashDot;
			else if (SamePenParam(GIS_PARAM_CONST_DASHDOTDOT, _value))
				return DRAROVEL_PenStyle.gisPsDashDotDot;
			else if (SamePenParam(GIS_PARAM_CONST_CLEAR, _value))
				return DRAROVEL_PenStyle.gisPsClear;
			else
				return _default;
		}

		public static String ConstructParamPen(DRAROVEL_PenStyle _value)
		{
		    // Pen styles outside the six cases produce null.
		    switch (_value)
		    {
				case DRAROVEL_PenStyle.gisPsSolid: return GIS_PARAM_CONST_SOLID;
				case DRAROVEL_PenStyle.gisPsDash: return GIS_PARAM_CONST_DASH;
				case DRAROVEL_PenStyle.gisPsDot: return GIS_PARAM_CONST_DOT;
				case DRAROVEL_PenStyle.gisPsDashDot: return GIS_PARAM_CONST_DASHDOT;
				case DRAROVEL_PenStyle.gisPsDashDotDot: return GIS_PARAM_CONST_DASHDOTDOT;
				case DRAROVEL_PenStyle.gisPsClear: return GIS_PARAM_CONST_CLEAR;
		    }
			return null;
		}

		public static double ParamFloat(String _value, double _default)
		{double result;

			if (_value == GIS_RENDERDPI_NOCHANGE)
				return _default;

			// As in ParamInteger, empty text gives 0, while a parse exception from DotStrToFloat
			// gives _default.
			if (IsStringEmpty(_value))
				result = 0;
			else
				try
				{
				result = DotStrToFloat(_value);
				}
				catch(Exception)
				{
					result = _default;
				}
			
			return result;
		}

		public static String ConstructParamFloat(double _value)
		{String result = DotFloatToStr(_value);
		return result;}

		public static String ParamString(String _value, String _default)
		{int i;
		int l;
		int j;
		char ch;
		StringBuilder sb;
		bool isSpecial;
		String result;

			if (_value == GIS_RENDERDPI_NOCHANGE)
				return _default;

			// Unlike the numeric parsers, empty text returns _default here.
			if (IsStringEmpty(_value))
				return _default;

			sb = new StringBuilder();
			try
			{
				// j is the scanner state: 0 is normal text, 1 means the previous character was a
				// backslash, and 2 means everything after a leading '@' is copied verbatim.
				l       = StringLast(_value);
				j       = 0;
				isSpecial = false;
				for (i = StringFirst(); i <= l; i++)
				{
					ch = _value[i];
					switch (j)
					{
					case 0:
						// '@' switches to verbatim mode only as the very first character, and the
						// '@' itself is dropped. "@a\\n" yields "a\\n" unchanged apart from losing
						// the '@'.
						if ((i == StringFirst())&&(ch == '@'))
							j = 2;
						else if (ch == '\\')
							j = 1;
						else
							sb.Append(ch);
						break;
					case 1:
						// The escape \n becomes CR LF. For the characters a, \, n, b the result is
						// "a", CR, LF, "b".
						if (ch == 'n')
						{
							sb.Append('\r'); sb.Append('\n');j = 0;isSpecial=true;
						}
						else if (ch == '\\')
						{sb.Append('\\');j = 0;isSpecial=true;}
						else
						{sb.Append('\\');sb.Append(ch); j = 0;}
						break;
					case 2:
						sb.Append(ch);isSpecial=true;
						break;
					}
				}
				// A lone backslash at the very end has nothing after it to pair with, so it is
				// written back unchanged.
				if (j==1)
					sb.Append('\\');
				// When no escape or '@' took effect, the original string is returned instead of
				// the rebuilt copy. "@" on its own leaves isSpecial false and comes back as "@".
				if (isSpecial)
					result = sb.ToString();
				else
					result = _value;
			}
			finally
			{
				object _obj_sb = (sb );FreeObject(ref _obj_sb);sb = (StringBuilder)_obj_sb;
			}

			return result;
		}

		/// <summary>
		/// Writes text in the escape form ParamString reads. CR becomes \n, LF is dropped, and each
		/// backslash is doubled, so "a" CR LF "b" becomes "a\\nb" and reads back as "a" CR LF "b".
		/// </summary>
		public static String ConstructParamString(String _value)
		{int
            l,
            i;
            char
            ch;
            StringBuilder
                sb = new StringBuilder();

            try
            {
                l       = StringLast(_value);
                for (i = StringFirst(); i <= l; i++)
                {
                    ch = _value[i];
                    if (ch == '\r')
                    {
                        sb.Append('\\');
                        sb.Append('n');
                    }
                    else if (ch == '\n')
                        continue;
                    else if (ch == '\\')
                    {
                        sb.Append(ch);
                        sb.Append('\\');
                    }
                    else
                        sb.Append(ch);
                }
                // The string is produced before the finally block hands the builder to FreeObject.
                return sb.ToString ();
            }
            finally
            {
                object _obj_sb = (sb );FreeObject(ref _obj_sb);sb = (StringBuilder)_obj_sb;
            }
		}

		public static DRAROVEL_LabelPositions ParamPosition(String _value, DRAROVEL_LabelPositions _default)
		{int
			i;
			StringBuilder
				sb;
			String
				tmp = null;
			DRAROVEL_LabelPositions
				pos, tmppos;

			// The result starts with no position flags set. Segments are processed the same way as
			// in ParamFontStyle: one ParamPositionSeparator call per ':' and one more after the
			// loop.
			tmppos = 0;
			pos = tmppos;
			if (_value == GIS_RENDERDPI_NOCHANGE)
			{
				return _default;
			}

			sb = new StringBuilder();
			try
			{
				for (i = StringFirst(); i <= StringLast(_value); i++)
				{
					if (_value[i] == ':')
						ParamPositionSeparator(sb, ref tmp, ref pos, _default);
					else
						sb.Append(_value[i]);
				}
				ParamPositionSeparator(sb, ref tmp, ref pos, _default);
			}
			finally
			{
				object _obj_sb = (sb );FreeObject(ref _obj_sb);sb = (StringBuilder)_obj_sb;
			}
			return pos;
		}

		public static String ConstructParamPosition(DRAROVEL_LabelPositions _value)
		{
			String
				result  = "";

			result = "";
			// Each bit from 1 up to 512 maps to one name, appended in bit order. A value of 3
			// writes CENTER and then LEFT, bits above 512 are ignored, and 0 gives an empty string
			// rather than a NONE constant.
			if (((int)_value & 1) != 0)
				ParamPositionConcat(GIS_PARAM_CONST_CENTER, ref result);
			if (((int)_value & 2) != 0)
				ParamPositionConcat(GIS_PARAM_CONST_LEFT, ref result);
			if (((int)_value & 4) != 0)
				ParamPositionConcat(GIS_PARAM_CONST_RIGHT, ref result);
			if (((int)_value & 8) != 0)
				ParamPositionConcat(GIS_PARAM_CONST_TOP, ref result);
			if (((int)_value & 16) != 0)ParamPositionConcat(GIS_PARAM_CONST_BOTTOM, ref result);
			if (((int)_value & 32) != 0)
				ParamPositionConcat(GIS_PARAM_CONST_MIDDLE, ref result);
			if (((int)_value & 64) != 0)
				ParamPositionConcat(GIS_PARAM_CONST_FOLLOW, ref result);
			if (((int)_value & 128) != 0)
				ParamPositionConcat(GIS_PARAM_CONST_AUTO, ref result);
			if (((int)_value & 256) != 0)
				ParamPositionConcat(GIS_PARAM_CONST_BLOCKING, ref result);
			if (((int)_value & 512) != 0)ParamPositionConcat(GIS_PARAM_CONST_BLOCKER, ref result);

			return result;
		}
	}
}
