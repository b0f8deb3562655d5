/*
 * Scans command text one lexical unit at a time, keeping the read position in query_pos, which
 * every scanner takes by ref and leaves just past what it consumed. Each scanner either writes the
 * unit to res through appendText or discards it through dropText, so a caller can rebuild or
 * rewrite the command unit by unit. ReplaceToken and MatchTokenInList also compare a bare word
 * against a target or a list. The rest are small helpers: date parts, hue-to-byte conversion, pie
 * and bar drawing, binding entry points from DLLHandle, and offset-advancing byte readers.
 */
using System;
using System.Text;
using System.Data.SqlTypes;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	public static partial class __Global {

		internal const int ID_SDESQL_DATABASE_NAME  = 172;
		/// <summary>
		/// Module handle that BindProc passes to GetProcAddress; it must hold a loaded module
		/// before any BindProc call.
		/// </summary>
		internal static IntPtr DLLHandle;

		/// <summary>
		/// SetLastError = true lets the Win32 error code be read with Marshal.GetLastWin32Error
		/// after a failed lookup, which returns IntPtr.Zero.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

		/// <summary>
		/// Copies one unit from _command to res. A word equal to _token_src by CompareText is
		/// written as _token_dst. Quoted or bracketed identifiers are always copied unchanged, so a
		/// quoted name is never replaced.
		/// </summary>
		static void ReplaceToken(string _token_src,string _token_dst,string _command,ref int query_pos,StringBuilder res) {
			char c;
			StringBuilder sb = new StringBuilder();
			try {
				// The closing '"' is copied too. An unterminated identifier runs to the end of the
				// command.
				if (peekChar(_command, query_pos) == '"') {
					appendText(new string(readChar(ref query_pos, _command), 1), res);
					while (true) {
						if (atEnd(query_pos, _command)) {
							break;
						}
						c = readChar(ref query_pos, _command);
						appendText(new string(c, 1), res);
						if (c == '"') {
							break;
						}
					}
				}
				else if (peekChar(_command, query_pos) == '[') {
					appendText(new string(readChar(ref query_pos, _command), 1), res);
					while (true) {
						if (atEnd(query_pos, _command)) {
							break;
						}
						c = readChar(ref query_pos, _command);
						appendText(new string(c, 1), res);
						if (c == ']') {
							break;
						}
					}
				}
				else {
					bool first = true;
					while (true) {
						if (atEnd(query_pos, _command)) {
							break;
						}
						// The first character is taken whatever it is. After it, an ASCII
						// character ends the word unless it is in the set, while any character at
						// or above 128 always continues the word.
						if (!first && (peekChar(_command, query_pos) < 128) && !CharInSet(peekChar(_command, query_pos), new Set<char>(new byte[] { 0,0,0,0,24,64,255,3,255,255,255,135,254,255,255,7 }))) {
							break;
						}
						sb.Append(readChar(ref query_pos, _command));
						first = false;
					}
					string token = sb.ToString();
					// Only the whole gathered word is compared, so a word that merely contains
					// _token_src is copied as it stands.
					if (LorlaRel.RTL.__Global.CompareText(token, _token_src) == 0) {
						appendText(_token_dst, res);
					}
					else {
						appendText(token, res);
					}
				}
			}
			finally {
				// Runs on every exit path, including exceptions from the scanning calls, so the
				// builder is always released.
				object obj = sb;
				FreeObject(ref obj);
			}
		}

		/// <summary>
		/// This scans like ReplaceToken but writes every character through appendText and never replaces
		/// anything.
		/// </summary>
		static void CopyIdentifier(string _command,ref int query_pos,StringBuilder res) {
			char c;
			if (peekChar(_command, query_pos) == '"') {
				appendText(new string(readChar(ref query_pos, _command), 1), res);
				while (true) {
					if (atEnd(query_pos, _command)) {
						break;
					}
					c = readChar(ref query_pos, _command);
					appendText(new string(c, 1), res);
					if (c == '"') {
						break;
					}
				}
			}
			else if (peekChar(_command, query_pos) == '[') {
				appendText(new string(readChar(ref query_pos, _command), 1), res);
				while (true) {
					if (atEnd(query_pos, _command)) {
						break;
					}
					c = readChar(ref query_pos, _command);
					appendText(new string(c, 1), res);
					if (c == ']') {
						break;
					}
				}
			}
			else {
				bool first = true;
				while (true) {
					if (atEnd(query_pos, _command)) {
						break;
					}
					if (!first && (peekChar(_command, query_pos) < 128) && !CharInSet(peekChar(_command, query_pos), new Set<char>(new byte[] { 0,0,0,0,24,64,255,3,255,255,255,135,254,255,255,7 }))) {
						break;
					}
					appendText(new string(readChar(ref query_pos, _command), 1), res);
					first = false;
				}
			}
		}

		/// <summary>
		/// Consumes one unit through dropText and sets res to true if it is a bare word that
		/// matches any entry of lst by CompareText. Quoted and bracketed identifiers are consumed
		/// but never matched, and res keeps its incoming value.
		/// </summary>
		static void MatchTokenInList(DRAROVEL_StringList lst,ref bool res,string _command,ref int query_pos) {
			char c;
			StringBuilder sb = new StringBuilder();
			try {
				if (peekChar(_command, query_pos) == '"') {
					dropText(new string(readChar(ref query_pos, _command), 1));
					while (true) {
						if (atEnd(query_pos, _command)) {
							break;
						}
						c = readChar(ref query_pos, _command);
						dropText(new string(c, 1));
						if (c == '"') {
							break;
						}
					}
				}
				else if (peekChar(_command, query_pos) == '[') {
					dropText(new string(readChar(ref query_pos, _command), 1));
					while (true) {
						if (atEnd(query_pos, _command)) {
							break;
						}
						c = readChar(ref query_pos, _command);
						dropText(new string(c, 1));
						if (c == ']') {
							break;
						}
					}
				}
				else {
					bool first = true;
					while (true) {
						if (atEnd(query_pos, _command)) {
							break;
						}
						if (!first && (peekChar(_command, query_pos) < 128) && !CharInSet(peekChar(_command, query_pos), new Set<char>(new byte[] { 0,0,0,0,24,64,255,3,255,255,255,135,254,255,255,7 }))) {
							break;
						}
						sb.Append(readChar(ref query_pos, _command));
						first = false;
					}
					string token = sb.ToString();
					for (int i = 0; i < lst.Count; i++) {
						// res is OR-ed, not assigned, so a true passed in stays true and returns
						// at the first entry. An empty lst leaves res unchanged.
						res = res || (LorlaRel.RTL.__Global.CompareText(token, lst[i]) == 0);
						if (res) {
							return;
						}
					}
				}
			}
			finally {
				object obj = sb;
				FreeObject(ref obj);
			}
		}

		/// <summary>
		/// Copies a number: the first character is taken unconditionally, then ASCII characters
		/// continue only while they are in this numeric set, and non-ASCII characters always
		/// continue.
		/// </summary>
		static void CopyNumber(ref int query_pos,string _command,StringBuilder res) {
			bool first = true;
			while (true) {
				if (atEnd(query_pos, _command)) {
					break;
				}
				if (!first && (peekChar(_command, query_pos) < 128) && !CharInSet(peekChar(_command, query_pos), new Set<char>(new byte[] { 0,0,0,0,0,64,255,3,32,0,0,0,32 }))) {
					break;
				}
				appendText(new string(readChar(ref query_pos, _command), 1), res);
				first = false;
			}
		}

		/// <summary>
		/// Same scan and set as CopyNumber, writing to res through appendText.
		/// </summary>
		static void CopyNumberEx(ref int query_pos,string _command,StringBuilder res) {
			bool first = true;
			while (true) {
				if (atEnd(query_pos, _command)) {
					break;
				}
				if (!first && (peekChar(_command, query_pos) < 128) && !CharInSet(peekChar(_command, query_pos), new Set<char>(new byte[] { 0,0,0,0,0,64,255,3,32,0,0,0,32 }))) {
					break;
				}
				appendText(new string(readChar(ref query_pos, _command), 1), res);
				first = false;
			}
		}

		/// <summary>
		/// Same scan as CopyNumber, but every character goes to dropText, so only query_pos moves.
		/// </summary>
		static void SkipNumber(ref int query_pos,string _command) {
			bool first = true;
			while (true) {
				if (atEnd(query_pos, _command)) {
					break;
				}
				if (!first && (peekChar(_command, query_pos) < 128) && !CharInSet(peekChar(_command, query_pos), new Set<char>(new byte[] { 0,0,0,0,0,64,255,3,32,0,0,0,32 }))) {
					break;
				}
				dropText(new string(readChar(ref query_pos, _command), 1));
				first = false;
			}
		}

		/// <summary>
		/// The opening character is copied without being checked, and the literal ends at the first
		/// single quote that is not doubled. For "'a''b' x" it copies "'a''b'" and stops before the
		/// space. An unterminated literal is copied to the end of the command.
		/// </summary>
		static void CopyQuoted(StringBuilder res,ref int query_pos,string _command) {
			appendText(new string(readChar(ref query_pos, _command), 1), res);
			while (true) {
				if (atEnd(query_pos, _command)) {
					break;
				}
				char c = readChar(ref query_pos, _command);
				appendText(new string(c, 1), res);
				if (c == '\'') {
					// A quote followed by another quote is an escaped quote: both are copied and
					// scanning goes on.
					if (!atEnd(query_pos, _command) && (peekChar(_command, query_pos) == '\'')) {
						appendText(new string(readChar(ref query_pos, _command), 1), res);
						continue;
					}
					break;
				}
			}
		}

		/// <summary>
		/// Same scan and escape rule as CopyQuoted.
		/// </summary>
		static void CopyQuotedEx(StringBuilder res,ref int query_pos,string _command) {
			appendText(new string(readChar(ref query_pos, _command), 1), res);
			while (true) {
				if (atEnd(query_pos, _command)) {
					break;
				}
				char c = readChar(ref query_pos, _command);
				appendText(new string(c, 1), res);
				if (c == '\'') {
					if (!atEnd(query_pos, _command) && (peekChar(_command, query_pos) == '\'')) {
						appendText(new string(readChar(ref query_pos, _command), 1), res);
						continue;
					}
					break;
				}
			}
		}

		/// <summary>
		/// Same scan and escape rule as CopyQuoted, but the characters go to dropText.
		/// </summary>
		static void SkipQuoted(ref int query_pos,string _command) {
			dropText(new string(readChar(ref query_pos, _command), 1));
			while (true) {
				if (atEnd(query_pos, _command)) {
					break;
				}
				char c = readChar(ref query_pos, _command);
				dropText(new string(c, 1));
				if (c == '\'') {
					if (!atEnd(query_pos, _command) && (peekChar(_command, query_pos) == '\'')) {
						dropText(new string(readChar(ref query_pos, _command), 1));
						continue;
					}
					break;
				}
			}
		}

		/// <summary>
		/// Characters are gathered while they are in the operator set. If c is '=', the first
		/// character ends the operator, so "=&lt;" is read as "=" and then "&lt;". An empty result
		/// is still passed to appendText.
		/// </summary>
		static void CopyOperator(char c,ref int query_pos,string _command,StringBuilder res) {
			StringBuilder sb = new StringBuilder();
			try {
				while (true) {
					if (atEnd(query_pos, _command)) {
						break;
					}
					char chr = peekChar(_command, query_pos);
					// Unlike words and numbers, a non-ASCII character ends an operator at once.
					if ((chr > 127) || !CharInSet(chr, new Set<char>(new byte[] { 0,0,0,0,0,172,0,112 }))) {
						break;
					}
					sb.Append(readChar(ref query_pos, _command));
					if ((sb.Length == 1) && (c == '=')) {
						break;
					}
				}
				appendText(sb.ToString(), res);
			}
			finally {
				object obj = sb;
				FreeObject(ref obj);
			}
		}

		/// <summary>
		/// Same scan and '=' rule as CopyOperator.
		/// </summary>
		static void CopyOperatorEx(char c,ref int query_pos,string _command,StringBuilder res) {
			StringBuilder sb = new StringBuilder();
			try {
				while (true) {
					if (atEnd(query_pos, _command)) {
						break;
					}
					char chr = peekChar(_command, query_pos);
					if ((chr > 127) || !CharInSet(chr, new Set<char>(new byte[] { 0,0,0,0,0,172,0,112 }))) {
						break;
					}
					sb.Append(readChar(ref query_pos, _command));
					if ((sb.Length == 1) && (c == '=')) {
						break;
					}
				}
				appendText(sb.ToString(), res);
			}
			finally {
				object obj = sb;
				FreeObject(ref obj);
			}
		}

		/// <summary>
		/// Same scan as CopyOperator; the gathered operator, even an empty one, is passed to
		/// dropText.
		/// </summary>
		static void SkipOperator(char c,ref int query_pos,string _command) {
			StringBuilder sb = new StringBuilder();
			try {
				while (true) {
					if (atEnd(query_pos, _command)) {
						break;
					}
					char chr = peekChar(_command, query_pos);
					if ((chr > 127) || !CharInSet(chr, new Set<char>(new byte[] { 0,0,0,0,0,172,0,112 }))) {
						break;
					}
					sb.Append(readChar(ref query_pos, _command));
					if ((sb.Length == 1) && (c == '=')) {
						break;
					}
				}
				dropText(sb.ToString());
			}
			finally {
				object obj = sb;
				FreeObject(ref obj);
			}
		}

		/// <summary>
		/// Copies exactly one character with no end check, so the caller must make sure one
		/// remains.
		/// </summary>
		static void CopyChar(StringBuilder res,ref int query_pos,string _command) {
			appendText(new string(readChar(ref query_pos, _command), 1), res);
		}

		static void CopyCharEx(StringBuilder res,ref int query_pos,string _command) {
			appendText(new string(readChar(ref query_pos, _command), 1), res);
		}

		static void SkipChar(ref int query_pos,string _command) {
			dropText(new string(readChar(ref query_pos, _command), 1));
		}

		/// <summary>
		/// Reads a parenthesised argument list into _ar, one trimmed string per item. For "(a, b)"
		/// the text "a, b" is split by ExecuteEx on ',' with '"' as quote, giving "a" and "b". The
		/// first ')' ends the list, so nested parentheses are not balanced.
		/// </summary>
		static void ParseArguments(ref object[] _ar,ref int query_pos,string _command) {
			char c = readChar(ref query_pos, _command);
			// Anything other than '(' at query_pos aborts.
			if (c != '(') {
				Abort();
			}
			string args = "";
			while (true) {
				if (atEnd(query_pos, _command)) {
					break;
				}
				c = readChar(ref query_pos, _command);
				if (c == ')') {
					break;
				}
				args += new string(c, 1);
				// Consuming a following ')' here ends the list just as reading it on the next pass
				// would.
				if (!atEnd(query_pos, _command) && (peekChar(_command, query_pos) == ')')) {
					readChar(ref query_pos, _command);
					break;
				}
			}
			DRAROVEL_Tokenizer tkn = new DRAROVEL_Tokenizer();
			try {
				tkn.ExecuteEx(args, ',', '"');
				// _ar is resized to the token count, so earlier contents are replaced.
				LorlaRel.RTL.__Global.SetLength<object>(ref _ar, tkn.Result.Count);
				for (int i = 0; i < tkn.Result.Count; i++) {
					_ar[i] = LorlaRel.RTL.__Global.Trim(tkn.Result[i]);
				}
			}
			finally {
				object obj = tkn;
				FreeObject(ref obj);
			}
		}

		static void ExpandDateFunction(DRAROVEL_StringList _lst,ref int year,ref int month,ref int day,ref int hour,ref int minutes,ref int seconds,ref int miliseconds,ref int query_pos,string _command,StringBuilder res) {}

		/// <summary>
		/// The local date with the time at midnight; GetNow keeps the time of day.
		/// </summary>
		static System.DateTime GetToday() {
			DateTime result=DateTime.Now.Date;
			return result;
		}

		static System.DateTime GetNow() {
			DateTime result=DateTime.Now;
			return result;
		}

		static string TwoDigits(int _i,  StringBuilder sb ) {
			string result=   LorlaRel.RTL.__Global.IntToStr (_i);
			if (result?.Length == 1) {
				sb.Append ('0');
			}
			return result;
		}

		/// <summary>
		/// Appends _str[i] and advances the state counter stt only when i is the position k +
		/// StringFirst() + _num.
		/// </summary>
		static void AppendPartChar(int _num,StringBuilder sb,string _str,int i,int k,ref int stt) {
			sb.Append(_str[i]);
			if (i == (k + StringFirst() + _num)) {
				++stt;
			}
		}

		/// <summary>
		/// Returns true only when _str[i] equals the separator _chr and the digits gathered in sb
		/// parse as an integer. That value is stored in _wrd, sb is cleared and stt is advanced. At
		/// the last index, any character other than 'Z' fails at once.
		/// </summary>
		static bool ParsePart(char _chr,ref ushort _wrd,int i,int last,string _str,StringBuilder sb,ref int v,ref int stt) {
			bool result=false;
			if ((i == last) && (_str[i] != 'Z')) {
				return result;
			}
			if (_str[i] == _chr) {
				if (LorlaRel.RTL.__Global.TryStrToInt (sb.ToString (), out  v)) {
					// The cast keeps the low 16 bits, so 70000 is stored as 4464.
					_wrd = (ushort)v;
				}
				else {
					return result;
				}
				sb.Length = 0;
				++stt;
			}
			else {
				return result;
			}
			result = true;
			return result;
		}

		/// <summary>
		/// Maps a hue fraction with the bounds m1 and m2 to a 0..255 channel byte. With _hue 0.1,
		/// m1 0 and m2 1: 6 * 0.1 = 0.6 is below 1, so the result is 0.6, and 255 * 0.6 rounds to
		/// 153.
		/// </summary>
		static byte HueToByte(double _hue,double m1,double m2) {
			double result = 0.0;
			// Wraps only once, so a hue must lie within -1..2 to land in 0..1.
			if (_hue < 0) {
				_hue += 1;
			}
			else if (_hue > 1) {
				_hue -= 1;
			}
			if ((6 * _hue) < 1) {
				result = m1 + (m2 - m1) * _hue * 6;
			}
			else if ((2 * _hue) < 1) {
				result = m2;
			}
			else if ((3 * _hue) < 2) {
				result = m1 + (m2 - m1) * ((2 / 3.0) - _hue) * 6;
			}
			else {
				result = m1;
			}
			// Clamped to 0..1 before scaling, so out-of-range bounds still give a valid byte.
			return (byte)LorlaRel.RTL.__Global.Round(255 * LorlaRel.RTL.__Global.Max(0, LorlaRel.RTL.__Global.Min(1, result)));
		}

		/// <summary>
		/// Draws slice _idx of a pie. Its sweep is _values[_idx] / total * 2π, starting at
		/// angle_last. For values {1, 3}, slice 0 ends at π/2. A zero total or a non-positive value
		/// draws nothing and leaves angle_last unchanged.
		/// </summary>
		static void DrawPieSlice(int _idx,double total,double[] _values,ref double angle_last,int cnt,Point _center,int _size,Point pt_start,ref Point pt_last,DRAROVEL_GDI _canvas) {
			Point pt = new Point();
			double angle;
			if ((total != 0) && (_values[_idx] > 0)) {
				angle = angle_last + _values[_idx] / total * 2 * Math.PI;
			}
			else {
				return;
			}
			// The slice at index cnt ends at pt_start, so the pie closes exactly on its start
			// point.
			if (_idx != cnt) {
				pt.X = (int)(_center.X + LorlaRel.RTL.__Global.Round(_size * LorlaRel.RTL.__Global.Cos(angle)));
				pt.Y = (int)(_center.Y + LorlaRel.RTL.__Global.Round(_size * LorlaRel.RTL.__Global.Sin(angle)));
			}
			else {
				pt = pt_start;
			}
			// A slice under half the pie whose rounded end point equals the previous one is
			// skipped. angle_last is not advanced, so the next slice also covers the skipped
			// angle.
			if ((pt.X == pt_last.X) && (pt.Y == pt_last.Y) && ((_values[_idx] / total) < 0.5)) {
				return;
			}
			// Both angles are offset by HALFPI before being passed to Pie, together with the
			// centre and _size.
			_canvas.Pie(_center.X, _center.Y, _size, angle_last + HALFPI, angle + HALFPI);
			angle_last = angle;
			pt_last = pt;
		}

		/// <summary>
		/// The bar height is _values[i] / minmax * _size, rounded: value 5, minmax 10 and size 100
		/// give 50. Bar _pos starts at pt_start.X + _pos * (bar_width + bar_gap). Its bottom sits
		/// at pt_start.Y and its top is h above it, so a negative value draws downward.
		/// </summary>
		static void DrawBar(int _idx,int _pos,double[] _values,int i,double minmax,int _size,Point pt_start,int bar_width,int bar_gap,DRAROVEL_GDI _canvas) {
			int h = (int)LorlaRel.RTL.__Global.Round((_values[i]/minmax) * _size);
			int left = pt_start.X + _pos * (bar_width + bar_gap);
			int right = left + bar_width;
			int bottom = pt_start.Y;
			int top = bottom - h;
			_canvas.Polygon(new Point[] { LorlaRel.RTL.__Global.Point(left,top), LorlaRel.RTL.__Global.Point(right,top), LorlaRel.RTL.__Global.Point(right,bottom), LorlaRel.RTL.__Global.Point(left,bottom) });
		}

		/// <summary>
		/// On 32-bit the name is returned as is. Otherwise a leading '_' is dropped and only
		/// characters in the set are kept.
		/// </summary>
		static string ProcName(string _name) {
			int i = 0;
			string name = "";
			if (DRAROVEL_EnvironmentInfo.Is32) {
				name = _name;
			}
			else {
				i = StringFirst();
				int last = StringLast(_name);
				if (i <= last) {
					while (true) {
						// The empty branch is what skips the leading underscore.
						if ((i == StringFirst()) && ((_name[i] == '_'))) {
						}
						else if (CharInSet (_name [i], new Set <char> (new byte[] { 0,0,0,0,0,0,0,0,254,255,255,135,254,255,255,7 }))) {
							name += _name[i].ToString();
						}
						if (i == last) {
							break;
						}
						i++;
					}
				}
			}
			return name;
		}

		/// <summary>
		/// Stores the entry-point address, or IntPtr.Zero when the lookup fails.
		/// </summary>
		static void BindProc(ref IntPtr _var,string _name) {
			_var = GetProcAddress(DLLHandle,ProcName(_name));
		}

		/// <summary>
		/// Advances the offset by _count. A count above int.MaxValue becomes negative in the cast.
		/// SkipWkb and SkipData do the same.
		/// </summary>
		static void SkipGdo(ref int _o,uint _count) {
			_o += (int)_count;
		}

		static void SkipWkb(ref int _o,uint _count) {
			_o += (int)_count;
		}

		static void SkipData(ref int _o,uint _count) {
			_o += (int)_count;
		}

		/// <summary>
		/// Reads through a one-byte buffer. vr_off is passed by ref so that read_gdo can advance
		/// it.
		/// </summary>
		static byte ReadGdoByte(byte[] vr,ref int vr_off) {
			byte[] buf = new byte[1];
			read_gdo(vr, ref vr_off, ref buf, (uint)(buf.Length));
			return buf[0];
		}

		static byte ReadWkbByte(byte[] _wkb,ref int vr_off) {
			byte[] buf = new byte[1];
			read_wkb(_wkb, ref vr_off, ref buf, (uint)(buf.Length));
			return buf[0];
		}

		static ushort ReadWord(bool le,byte[] vr,ref int vr_off) {
			ushort result;
			// le selects the byte order that readUInt16LE reads; otherwise readUInt16BE is used.
			if(le){
				result = readUInt16LE(vr, ref vr_off);
			} else{
				result = readUInt16BE(vr, ref vr_off);
			}
			return result;
		}
	}
}
