// Runtime library of the port: strings and their conversions (Delphi System/SysUtils semantics,
// positions 0-based as explained in LorlaRel.RTL.__Global.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace LorlaRel.RTL
{
  public static partial class __Global
  {
    #region format settings

    private static string FDecimalSeparator =
      CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
    private static string FThousandSeparator =
      CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;

    /// <summary>
    ///   Decimal separator used by Format, FloatToStr and StrToFloat (Delphi DecimalSeparator);
    ///   starts as the one of the current culture.
    /// </summary>
    public static string DecimalSeparator
    {
      get { return FDecimalSeparator; }
      set { FDecimalSeparator = string.IsNullOrEmpty( value ) ? "." : value; }
    }

    /// <summary>
    ///   Thousand separator used by the %n and %m formats (Delphi ThousandSeparator).
    /// </summary>
    public static string ThousandSeparator
    {
      get { return FThousandSeparator; }
      set { FThousandSeparator = value ?? ""; }
    }

    #endregion

    #region positions, copies and lengths

    /// <summary>
    ///   Position of the first _sub in _s (0-based), StringFirst() - 1 if it is absent or _sub
    ///   is empty.
    /// </summary>
    public static int Pos( string _sub, string _s )
    {
      if ( string.IsNullOrEmpty( _sub ) || string.IsNullOrEmpty( _s ) ) return -1;
      return _s.IndexOf( _sub, StringComparison.Ordinal );
    }

    /// <summary>
    ///   Up to _count characters of _s from position _index (0-based). A negative index counts
    ///   as the first character; an index past the end or a count below 1 gives "".
    /// </summary>
    public static string Copy( string _s, int _index, int _count )
    {
      if ( _s == null ) return "";
      int len = _s.Length;
      if ( _index < 0 ) _index = 0;
      if ( _index >= len || _count <= 0 ) return "";
      if ( _count > len - _index ) _count = len - _index;
      return _s.Substring( _index, _count );
    }

    /// <summary>
    ///   Up to _count elements of _a from index _index, as a new array (same clamping as for
    ///   strings).
    /// </summary>
    public static T[] Copy<T>( T[] _a, int _index, int _count )
    {
      if ( _a == null ) return new T[0];
      int len = _a.Length;
      if ( _index < 0 ) _index = 0;
      if ( _index >= len || _count <= 0 ) return new T[0];
      if ( _count > len - _index ) _count = len - _index;
      T[] res = new T[_count];
      Array.Copy( _a, _index, res, 0, _count );
      return res;
    }

    /// <summary>
    ///   Removes up to _count characters of _s from position _index (0-based); an index outside
    ///   the string removes nothing.
    /// </summary>
    public static void Delete( ref string _s, int _index, int _count )
    {
      if ( _s == null ) return;
      int len = _s.Length;
      if ( _index < 0 || _index >= len || _count <= 0 ) return;
      if ( _count > len - _index ) _count = len - _index;
      _s = _s.Remove( _index, _count );
    }

    /// <summary>
    ///   Inserts _sub into _s before position _index (0-based); an index before the start
    ///   inserts at the start, one past the end appends.
    /// </summary>
    public static void Insert( string _sub, ref string _s, int _index )
    {
      if ( string.IsNullOrEmpty( _sub ) ) return;
      if ( _s == null ) _s = "";
      if ( _index < 0 ) _index = 0;
      if ( _index > _s.Length ) _index = _s.Length;
      _s = _s.Insert( _index, _sub );
    }

    /// <summary>
    ///   Number of characters of _s (0 for null).
    /// </summary>
    public static int Length( string _s )
    {
      return _s == null ? 0 : _s.Length;
    }

    /// <summary>
    ///   Number of elements of _a (0 for null).
    /// </summary>
    public static int Length<T>( T[] _a )
    {
      return _a == null ? 0 : _a.Length;
    }

    /// <summary>
    ///   Number of elements of _a (0 for null).
    /// </summary>
    public static int Length( Array _a )
    {
      return _a == null ? 0 : _a.Length;
    }

    /// <summary>
    ///   Cuts _s to _len characters or lengthens it with #0 characters.
    /// </summary>
    public static void SetLength( ref string _s, int _len )
    {
      if ( _len <= 0 ) { _s = ""; return; }
      if ( _s == null ) _s = "";
      if ( _s.Length > _len ) _s = _s.Substring( 0, _len );
      else if ( _s.Length < _len ) _s = _s.PadRight( _len, '\0' );
    }

    /// <summary>
    ///   Resizes a dynamic array, keeping its elements; new elements are default values. A
    ///   length of 0 gives an empty array.
    /// </summary>
    public static void SetLength<T>( ref T[] _a, int _len )
    {
      if ( _len < 0 ) _len = 0;
      if ( _a == null ) { _a = new T[_len]; return; }
      if ( _a.Length != _len ) Array.Resize( ref _a, _len );
    }

    /// <summary>
    ///   Resizes an array of arrays to _len1 rows of _len2 elements, keeping the elements.
    /// </summary>
    public static void SetLength<T>( ref T[][] _a, int _len1, int _len2 )
    {
      if ( _len1 < 0 ) _len1 = 0;
      if ( _len2 < 0 ) _len2 = 0;
      T[][] res = new T[_len1][];
      for ( int i = 0; i < _len1; i++ )
      {
        T[] row = ( _a != null && i < _a.Length ) ? _a[i] : null;
        SetLength( ref row, _len2 );
        res[i] = row;
      }
      _a = res;
    }

    /// <summary>
    ///   Resizes a two-dimensional array to _len1 x _len2, keeping the elements that stay
    ///   inside.
    /// </summary>
    public static void SetLength<T>( ref T[,] _a, int _len1, int _len2 )
    {
      if ( _len1 < 0 ) _len1 = 0;
      if ( _len2 < 0 ) _len2 = 0;
      T[,] res = new T[_len1, _len2];
      if ( _a != null )
      {
        int m1 = Math.Min( _len1, _a.GetLength( 0 ) );
        int m2 = Math.Min( _len2, _a.GetLength( 1 ) );
        for ( int i = 0; i < m1; i++ )
          for ( int j = 0; j < m2; j++ )
            res[i, j] = _a[i, j];
      }
      _a = res;
    }

    #endregion

    #region trimming, case and comparison

    /// <summary>
    ///   _s without leading and trailing characters up to ' ' (spaces and control characters).
    /// </summary>
    public static string Trim( string _s )
    {
      if ( _s == null ) return "";
      int i = 0, j = _s.Length - 1;
      while ( i <= j && _s[i] <= ' ' ) i++;
      while ( j >= i && _s[j] <= ' ' ) j--;
      return ( i == 0 && j == _s.Length - 1 ) ? _s : _s.Substring( i, j - i + 1 );
    }

    /// <summary>
    ///   _s without leading characters up to ' '.
    /// </summary>
    public static string TrimLeft( string _s )
    {
      if ( _s == null ) return "";
      int i = 0;
      while ( i < _s.Length && _s[i] <= ' ' ) i++;
      return i == 0 ? _s : _s.Substring( i );
    }

    /// <summary>
    ///   _s without trailing characters up to ' '.
    /// </summary>
    public static string TrimRight( string _s )
    {
      if ( _s == null ) return "";
      int j = _s.Length - 1;
      while ( j >= 0 && _s[j] <= ' ' ) j--;
      return j == _s.Length - 1 ? _s : _s.Substring( 0, j + 1 );
    }

    /// <summary>
    ///   _s with the letters a..z turned to A..Z; other characters stay (Delphi UpperCase).
    /// </summary>
    public static string UpperCase( string _s )
    {
      if ( _s == null ) return "";
      char[] a = null;
      for ( int i = 0; i < _s.Length; i++ )
      {
        char c = _s[i];
        if ( c >= 'a' && c <= 'z' )
        {
          if ( a == null ) a = _s.ToCharArray();
          a[i] = (char)( c - 32 );
        }
      }
      return a == null ? _s : new string( a );
    }

    /// <summary>
    ///   _s with the letters A..Z turned to a..z; other characters stay (Delphi LowerCase).
    /// </summary>
    public static string LowerCase( string _s )
    {
      if ( _s == null ) return "";
      char[] a = null;
      for ( int i = 0; i < _s.Length; i++ )
      {
        char c = _s[i];
        if ( c >= 'A' && c <= 'Z' )
        {
          if ( a == null ) a = _s.ToCharArray();
          a[i] = (char)( c + 32 );
        }
      }
      return a == null ? _s : new string( a );
    }

    /// <summary>
    ///   _c as an upper-case letter when it is one of a..z.
    /// </summary>
    public static char UpCase( char _c )
    {
      return ( _c >= 'a' && _c <= 'z' ) ? (char)( _c - 32 ) : _c;
    }

    /// <summary>
    ///   _c as a lower-case letter when it is one of A..Z.
    /// </summary>
    public static char LowCase( char _c )
    {
      return ( _c >= 'A' && _c <= 'Z' ) ? (char)( _c + 32 ) : _c;
    }

    /// <summary>
    ///   Compares two strings ignoring the case of a..z, character by character: below 0, 0 or
    ///   above 0 as _s1 sorts before, equal to or after _s2.
    /// </summary>
    public static int CompareText( string _s1, string _s2 )
    {
      _s1 = _s1 ?? ""; _s2 = _s2 ?? "";
      int n = Math.Min( _s1.Length, _s2.Length );
      for ( int i = 0; i < n; i++ )
      {
        int d = UpCase( _s1[i] ) - UpCase( _s2[i] );
        if ( d != 0 ) return d;
      }
      return _s1.Length - _s2.Length;
    }

    /// <summary>
    ///   True when the two strings are equal ignoring case, compared by the rules of the locale
    ///   _lcid (Windows locale id; 0x007F is the invariant locale, an unknown id also falls
    ///   back to it).
    /// </summary>
    public static bool DotEquals( string _a, string _b, int _lcid )
    {
      System.Globalization.CultureInfo ci;
      try { ci = System.Globalization.CultureInfo.GetCultureInfo( _lcid ); }
      catch ( ArgumentException ) { ci = System.Globalization.CultureInfo.InvariantCulture; }
      return string.Compare( _a ?? "", _b ?? "", ci, System.Globalization.CompareOptions.IgnoreCase ) == 0;
    }

    /// <summary>
    ///   Compares two strings character by character, case-sensitively.
    /// </summary>
    public static int CompareStr( string _s1, string _s2 )
    {
      return string.CompareOrdinal( _s1 ?? "", _s2 ?? "" );
    }

    /// <summary>
    ///   _s in single quotes, quotes inside doubled.
    /// </summary>
    public static string QuotedStr( string _s )
    {
      return QuotedStr( _s, '\'' );
    }

    /// <summary>
    ///   _s between two _quote characters, _quote characters inside doubled.
    /// </summary>
    public static string QuotedStr( string _s, char _quote )
    {
      string q = new string( _quote, 1 );
      return q + ( _s ?? "" ).Replace( q, q + q ) + q;
    }

    /// <summary>
    ///   Text of a string quoted with _quote (doubled quotes inside become single). A string
    ///   that is not quoted is given back as it is.
    /// </summary>
    public static string AnsiDequotedStr( string _s, char _quote )
    {
      if ( string.IsNullOrEmpty( _s ) ) return _s ?? "";
      var sb = new StringBuilder();
      int len = _s.Length, p = 0;
      if ( _s[0] == _quote )
      {
        p = 1;
        while ( p < len )
        {
          if ( _s[p] == _quote )
          {
            if ( p + 1 < len && _s[p + 1] == _quote ) { sb.Append( _quote ); p += 2; continue; }
            p++;
            break;
          }
          sb.Append( _s[p] );
          p++;
        }
      }
      // As Delphi: an empty text, or one read up to the end of the string, stands only when the
      // string starts and ends with the quote; otherwise the string was not quoted.
      if ( ( sb.Length == 0 || p >= len ) && ( _s[0] != _quote || _s[len - 1] != _quote ) )
        return _s;
      return sb.ToString();
    }

    /// <summary>
    ///   _s with _old replaced by _new: the first occurrence, or every one with rfReplaceAll,
    ///   matched without regard to case with rfIgnoreCase (TReplaceFlag.All gives both).
    /// </summary>
    public static string StringReplace( string _s, string _old, string _new, IEnumerable<TReplaceFlag> _flags )
    {
      bool all = false, ignoreCase = false;
      if ( _flags != null )
        foreach ( TReplaceFlag f in _flags )
        {
          if ( f == TReplaceFlag.rfReplaceAll || f == TReplaceFlag.All ) all = true;
          if ( f == TReplaceFlag.rfIgnoreCase || f == TReplaceFlag.All ) ignoreCase = true;
        }
      if ( _s == null ) return "";
      if ( string.IsNullOrEmpty( _old ) ) return _s;
      _new = _new ?? "";
      StringComparison cmp = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
      var sb = new StringBuilder();
      int from = 0;
      while ( from <= _s.Length )
      {
        int p = _s.IndexOf( _old, from, cmp );
        if ( p < 0 ) break;
        sb.Append( _s, from, p - from ).Append( _new );
        from = p + _old.Length;
        if ( !all ) break;
      }
      if ( from == 0 ) return _s;
      sb.Append( _s, from, _s.Length - from );
      return sb.ToString();
    }

    /// <summary>
    ///   True when _c is a member of the character set _set.
    /// </summary>
    public static bool CharInSet( char _c, Helpers.Set<char> _set )
    {
      return _set != null && _set.Contains( _c );
    }

    /// <summary>
    ///   True when _c is one of the characters of _set.
    /// </summary>
    public static bool CharInSet( char _c, IEnumerable<char> _set )
    {
      if ( _set == null ) return false;
      foreach ( char c in _set ) if ( c == _c ) return true;
      return false;
    }

    /// <summary>
    ///   Bytes of a string of 8-bit characters (Delphi BytesOf of an AnsiString): each character
    ///   below 256 is its byte; a string with wider characters is encoded with the system's
    ///   default code page.
    /// </summary>
    public static byte[] BytesOf( string _s )
    {
      if ( string.IsNullOrEmpty( _s ) ) return new byte[0];
      byte[] res = new byte[_s.Length];
      for ( int i = 0; i < _s.Length; i++ )
      {
        if ( _s[i] > 0xFF ) return Encoding.Default.GetBytes( _s );
        res[i] = (byte)_s[i];
      }
      return res;
    }

    #endregion

    #region integers and text

    /// <summary>Decimal text of _v.</summary>
    public static string IntToStr( int _v ) { return _v.ToString( CultureInfo.InvariantCulture ); }

    /// <summary>Decimal text of _v.</summary>
    public static string IntToStr( long _v ) { return _v.ToString( CultureInfo.InvariantCulture ); }

    /// <summary>Decimal text of _v.</summary>
    public static string IntToStr( ulong _v ) { return _v.ToString( CultureInfo.InvariantCulture ); }

    /// <summary>
    ///   Upper-case hexadecimal text of _v with at least _digits digits; a negative value
    ///   gives its 32-bit two's complement.
    /// </summary>
    public static string IntToHex( int _v, int _digits )
    {
      return unchecked( (uint)_v ).ToString( "X", CultureInfo.InvariantCulture ).PadLeft( Math.Max( 0, _digits ), '0' );
    }

    /// <summary>
    ///   Upper-case hexadecimal text of _v with at least _digits digits; a negative value
    ///   gives its 64-bit two's complement.
    /// </summary>
    public static string IntToHex( long _v, int _digits )
    {
      return unchecked( (ulong)_v ).ToString( "X", CultureInfo.InvariantCulture ).PadLeft( Math.Max( 0, _digits ), '0' );
    }

    /// <summary>"True"/"False", or "-1"/"0" when _useBoolStrs is false (Delphi BoolToStr).</summary>
    public static string BoolToStr( bool _v, bool _useBoolStrs )
    {
      if ( _useBoolStrs ) return _v ? "True" : "False";
      return _v ? "-1" : "0";
    }

    /// <summary>
    ///   Reads an integer as Delphi Val does: leading spaces, a sign, then decimal digits or
    ///   hexadecimal digits after '$', 'x', 'X', '0x' or '0X'. Gives the index (0-based) of the
    ///   first character that stops the reading, or -1 when the whole text was read; _bits is
    ///   the size of the target (32 or 64), hexadecimal text may fill it completely.
    /// </summary>
    private static int scanInteger( string _s, int _bits, out long _value )
    {
      _value = 0;
      if ( _s == null ) _s = "";
      int i = 0, n = _s.Length;
      while ( i < n && _s[i] == ' ' ) i++;
      bool neg = false;
      if ( i < n && ( _s[i] == '+' || _s[i] == '-' ) ) { neg = _s[i] == '-'; i++; }
      bool hex = false;
      if ( i < n && ( _s[i] == '$' || _s[i] == 'x' || _s[i] == 'X' ) ) { hex = true; i++; }
      else if ( i + 1 < n && _s[i] == '0' && ( _s[i + 1] == 'x' || _s[i + 1] == 'X' ) ) { hex = true; i += 2; }
      if ( i >= n ) return i;
      ulong acc = 0;
      ulong limit = hex ? ( _bits == 64 ? ulong.MaxValue : uint.MaxValue )
                        : ( _bits == 64 ? ( neg ? 9223372036854775808UL : long.MaxValue )
                                        : ( neg ? 2147483648UL : int.MaxValue ) );
      int start = i;
      while ( i < n )
      {
        char c = _s[i];
        int d;
        if ( c >= '0' && c <= '9' ) d = c - '0';
        else if ( hex && c >= 'a' && c <= 'f' ) d = c - 'a' + 10;
        else if ( hex && c >= 'A' && c <= 'F' ) d = c - 'A' + 10;
        else break;
        ulong b = hex ? 16UL : 10UL;
        if ( acc > ( limit - (ulong)d ) / b ) return i; // overflow
        acc = acc * b + (ulong)d;
        i++;
      }
      if ( i == start || i < n ) return i;
      if ( hex && _bits == 32 ) _value = unchecked( (int)(uint)acc );
      else _value = unchecked( (long)acc );
      if ( neg ) _value = unchecked( -_value );
      return -1;
    }

    private static EConvertError invalidInteger( string _s )
    {
      return new EConvertError( "'" + _s + "' is not a valid integer value" );
    }

    /// <summary>
    ///   Integer value of _s (decimal, or hexadecimal after '$' or '0x'); raises EConvertError
    ///   for any other text.
    /// </summary>
    public static int StrToInt( string _s )
    {
      long v;
      if ( scanInteger( _s, 32, out v ) >= 0 ) throw invalidInteger( _s );
      return (int)v;
    }

    /// <summary>
    ///   64-bit integer value of _s; raises EConvertError for a text that is not one.
    /// </summary>
    public static long StrToInt64( string _s )
    {
      long v;
      if ( scanInteger( _s, 64, out v ) >= 0 ) throw invalidInteger( _s );
      return v;
    }

    /// <summary>
    ///   Integer value of _s, or _default when _s is not an integer.
    /// </summary>
    public static int StrToIntDef( string _s, int _default )
    {
      long v;
      return scanInteger( _s, 32, out v ) >= 0 ? _default : (int)v;
    }

    /// <summary>
    ///   True and the integer value of _s in _v when _s is an integer.
    /// </summary>
    public static bool TryStrToInt( string _s, out int _v )
    {
      long v;
      bool ok = scanInteger( _s, 32, out v ) < 0;
      _v = ok ? (int)v : 0;
      return ok;
    }

    /// <summary>
    ///   Delphi Val for integers: the value of _s in _v and 0 in _code, or in _code the
    ///   position (1-based, as Delphi gives it) of the first character that is not part of it.
    /// </summary>
    public static void Val( string _s, ref int _v, ref int _code )
    {
      long v;
      int p = scanInteger( _s, 32, out v );
      if ( p < 0 ) { _v = (int)v; _code = 0; }
      else _code = p + 1;
    }

    /// <summary>
    ///   Delphi Val for 64-bit integers (see Val(string, ref int, ref int)).
    /// </summary>
    public static void Val( string _s, ref long _v, ref int _code )
    {
      long v;
      int p = scanInteger( _s, 64, out v );
      if ( p < 0 ) { _v = v; _code = 0; }
      else _code = p + 1;
    }

    /// <summary>
    ///   Delphi Val for floating-point values: leading spaces, then a number with '.' as its
    ///   decimal point and an optional exponent; _code as for integers.
    /// </summary>
    public static void Val( string _s, ref double _v, ref int _code )
    {
      double v;
      int p = scanFloat( _s ?? "", ".", true, false, out v );
      if ( p < 0 ) { _v = v; _code = 0; }
      else _code = p + 1;
    }

    #endregion

    #region floating-point values and text

    /// <summary>
    ///   Reads a floating-point number: spaces before (and after when _trailingSpaces), a
    ///   sign, digits with _sep as decimal separator, an optional exponent; INF and NAN are
    ///   read when _special. Gives -1 when the whole text is the number, otherwise the index
    ///   of the character that stops it.
    /// </summary>
    private static int scanFloat( string _s, string _sep, bool _leadingOnly, bool _special, out double _value )
    {
      _value = 0;
      int n = _s.Length, i = 0;
      while ( i < n && _s[i] == ' ' ) i++;
      int end = n;
      if ( !_leadingOnly ) while ( end > i && _s[end - 1] == ' ' ) end--;
      var sb = new StringBuilder();
      int p = i;
      if ( p < end && ( _s[p] == '+' || _s[p] == '-' ) ) { sb.Append( _s[p] ); p++; }
      if ( _special )
      {
        string rest = _s.Substring( p, end - p ).ToUpperInvariant();
        if ( rest == "INF" ) { _value = sb.ToString() == "-" ? double.NegativeInfinity : double.PositiveInfinity; return -1; }
        if ( rest == "NAN" ) { _value = double.NaN; return -1; }
      }
      int digits = 0;
      while ( p < end && _s[p] >= '0' && _s[p] <= '9' ) { sb.Append( _s[p] ); p++; digits++; }
      if ( !string.IsNullOrEmpty( _sep ) && p < end && string.CompareOrdinal( _s, p, _sep, 0, _sep.Length ) == 0 )
      {
        sb.Append( '.' );
        p += _sep.Length;
        while ( p < end && _s[p] >= '0' && _s[p] <= '9' ) { sb.Append( _s[p] ); p++; digits++; }
      }
      if ( digits == 0 ) return p;
      if ( p < end && ( _s[p] == 'e' || _s[p] == 'E' ) )
      {
        int q = p + 1;
        var e = new StringBuilder( "E" );
        if ( q < end && ( _s[q] == '+' || _s[q] == '-' ) ) { e.Append( _s[q] ); q++; }
        int ed = 0;
        while ( q < end && _s[q] >= '0' && _s[q] <= '9' ) { e.Append( _s[q] ); q++; ed++; }
        if ( ed == 0 ) return q;
        sb.Append( e );
        p = q;
      }
      if ( p < end ) return p;
      if ( _leadingOnly && end < n ) return end;
      _value = double.Parse( sb.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture );
      return -1;
    }

    /// <summary>
    ///   Floating-point value of _s written with the current DecimalSeparator; raises
    ///   EConvertError for any other text.
    /// </summary>
    public static double StrToFloat( string _s )
    {
      double v;
      if ( _s == null || scanFloat( _s, DecimalSeparator, false, true, out v ) >= 0 )
        throw new EConvertError( "'" + _s + "' is not a valid floating point value" );
      return v;
    }

    /// <summary>
    ///   Floating-point value of _s written with '.' as decimal separator; raises
    ///   EConvertError for any other text.
    /// </summary>
    public static double DotStrToFloat( string _s )
    {
      double v;
      if ( _s == null || scanFloat( _s, ".", false, true, out v ) >= 0 )
        throw new EConvertError( "'" + _s + "' is not a valid floating point value" );
      return v;
    }

    /// <summary>
    ///   Number format of the current separators.
    /// </summary>
    private static NumberFormatInfo numberFormat()
    {
      var nfi = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
      nfi.NumberDecimalSeparator = DecimalSeparator;
      nfi.NumberGroupSeparator = ThousandSeparator;
      nfi.CurrencyDecimalSeparator = DecimalSeparator;
      nfi.CurrencyGroupSeparator = ThousandSeparator;
      nfi.CurrencySymbol = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
      nfi.CurrencyPositivePattern = CultureInfo.CurrentCulture.NumberFormat.CurrencyPositivePattern;
      nfi.CurrencyNegativePattern = CultureInfo.CurrentCulture.NumberFormat.CurrencyNegativePattern;
      nfi.NumberNegativePattern = 1;
      return nfi;
    }

    /// <summary>
    ///   Text of a value that is not a number (NAN, INF, -INF), or null.
    /// </summary>
    private static string specialFloat( double _v )
    {
      if ( double.IsNaN( _v ) ) return "NAN";
      if ( double.IsPositiveInfinity( _v ) ) return "INF";
      if ( double.IsNegativeInfinity( _v ) ) return "-INF";
      return null;
    }

    /// <summary>
    ///   Digits and decimal exponent of _v rounded to _prec significant digits: _v is
    ///   0.d1d2d3... * 10^_exp (Delphi's FloatRec); trailing zeros are dropped.
    /// </summary>
    private static string floatDigits( double _v, int _prec, out int _exp )
    {
      string e = Math.Abs( _v ).ToString( "E" + ( _prec - 1 ), CultureInfo.InvariantCulture );
      int ep = e.IndexOf( 'E' );
      string mant = e.Substring( 0, ep ).Replace( ".", "" );
      _exp = int.Parse( e.Substring( ep + 1 ), CultureInfo.InvariantCulture ) + 1;
      return mant.TrimEnd( '0' );
    }

    /// <summary>
    ///   Exponent part E+ddd / E-ddd with at least _minDigits digits; the plus sign is left
    ///   out when _plus is false.
    /// </summary>
    private static string exponentText( int _x, int _minDigits, bool _plus )
    {
      string d = Math.Abs( _x ).ToString( CultureInfo.InvariantCulture ).PadLeft( _minDigits, '0' );
      return "E" + ( _x < 0 ? "-" : ( _plus ? "+" : "" ) ) + d;
    }

    /// <summary>
    ///   Delphi ffGeneral: the shortest of fixed and scientific notation with _prec significant
    ///   digits, trailing zeros removed; scientific when the value needs more than _prec
    ///   digits before the decimal point or is below 0.0001.
    /// </summary>
    private static string formatGeneral( double _v, int _prec, int _expDigits )
    {
      string sp = specialFloat( _v );
      if ( sp != null ) return sp;
      if ( _prec < 1 ) _prec = 1;
      if ( _prec > 18 ) _prec = 18;
      if ( _v == 0 ) return "0";
      int exp;
      string dg = floatDigits( _v, _prec, out exp );
      if ( dg.Length == 0 ) return "0";
      string sign = _v < 0 ? "-" : "";
      string sep = DecimalSeparator;
      if ( exp > _prec || exp < -3 )
      {
        string m = dg.Substring( 0, 1 ) + ( dg.Length > 1 ? sep + dg.Substring( 1 ) : "" );
        return sign + m + exponentText( exp - 1, _expDigits, false );
      }
      if ( exp <= 0 ) return sign + "0" + sep + new string( '0', -exp ) + dg;
      if ( dg.Length <= exp ) return sign + dg + new string( '0', exp - dg.Length );
      return sign + dg.Substring( 0, exp ) + sep + dg.Substring( exp );
    }

    /// <summary>
    ///   Delphi ffExponent: d.ddd...E+ddd with _prec significant digits.
    /// </summary>
    private static string formatExponent( double _v, int _prec, int _expDigits )
    {
      string sp = specialFloat( _v );
      if ( sp != null ) return sp;
      if ( _prec < 1 ) _prec = 1;
      if ( _prec > 18 ) _prec = 18;
      string e = Math.Abs( _v ).ToString( "E" + ( _prec - 1 ), CultureInfo.InvariantCulture );
      int ep = e.IndexOf( 'E' );
      int x = int.Parse( e.Substring( ep + 1 ), CultureInfo.InvariantCulture );
      string m = e.Substring( 0, ep ).Replace( ".", DecimalSeparator );
      return ( _v < 0 ? "-" : "" ) + m + exponentText( x, _expDigits, true );
    }

    /// <summary>
    ///   Delphi ffFixed (with thousand separators when _groups, ffNumber): _digits decimals;
    ///   values of 1E18 and beyond go to scientific notation.
    /// </summary>
    private static string formatFixed( double _v, int _digits, bool _groups )
    {
      string sp = specialFloat( _v );
      if ( sp != null ) return sp;
      if ( _digits < 0 ) _digits = 0;
      if ( _digits > 18 ) _digits = 18;
      if ( Math.Abs( _v ) >= 1e18 ) return formatGeneral( _v, 18, 0 );
      string s = _v.ToString( ( _groups ? "N" : "F" ) + _digits, numberFormat() );
      // A value that rounds to zero is written without a minus sign.
      if ( s.StartsWith( "-" ) && s.IndexOfAny( "123456789".ToCharArray() ) < 0 ) s = s.Substring( 1 );
      return s;
    }

    /// <summary>
    ///   Text of a floating-point value as Delphi FloatToStr gives it (15 significant digits).
    /// </summary>
    public static string FloatToStr( double _v )
    {
      return formatGeneral( _v, 15, 0 );
    }

    #endregion

    #region Format

    private static EConvertError formatError( string _fmt )
    {
      return new EConvertError( "Format '" + _fmt + "' invalid or incompatible with argument" );
    }

    /// <summary>
    ///   Integer of a Format argument: integral values, enumerations; as for a variant, a
    ///   floating-point value is rounded and a string read with StrToInt64. _is32 tells that
    ///   the value has at most 32 bits (for the hexadecimal and unsigned forms).
    /// </summary>
    private static bool formatInteger( object _arg, out long _v, out ulong _u, out bool _isU64, out bool _is32 )
    {
      _v = 0; _u = 0; _isU64 = false; _is32 = true;
      if ( _arg is Enum ) _arg = Convert.ChangeType( _arg, Enum.GetUnderlyingType( _arg.GetType() ), CultureInfo.InvariantCulture );
      switch ( _arg )
      {
        case int i:    _v = i; return true;
        case short s:  _v = s; return true;
        case sbyte sb: _v = sb; return true;
        case byte b:   _v = b; return true;
        case ushort us:_v = us; return true;
        case uint ui:  _v = ui; _is32 = true; return true;
        case long l:   _v = l; _is32 = false; return true;
        case ulong ul: _u = ul; _isU64 = true; _is32 = false; return true;
        case double d: if ( double.IsNaN( d ) || double.IsInfinity( d ) ) return false;
                       _v = (long)Math.Round( d ); _is32 = _v >= int.MinValue && _v <= int.MaxValue; return true;
        case float f:  if ( float.IsNaN( f ) || float.IsInfinity( f ) ) return false;
                       _v = (long)Math.Round( (double)f ); _is32 = _v >= int.MinValue && _v <= int.MaxValue; return true;
        case decimal m: _v = (long)Math.Round( m ); _is32 = _v >= int.MinValue && _v <= int.MaxValue; return true;
        case string str:
          if ( scanInteger( str, 64, out _v ) >= 0 ) return false;
          _is32 = _v >= int.MinValue && _v <= int.MaxValue;
          return true;
      }
      return false;
    }

    /// <summary>
    ///   Floating-point value of a Format argument: floating-point and integral values,
    ///   dates (as Delphi TDateTime numbers) and, as for a variant, numeric strings.
    /// </summary>
    private static bool formatFloat( object _arg, out double _v )
    {
      _v = 0;
      switch ( _arg )
      {
        case double d:  _v = d; return true;
        case float f:   _v = f; return true;
        case decimal m: _v = (double)m; return true;
        case DateTime t: _v = t.ToOADate(); return true;
        case string s:  return scanFloat( s, DecimalSeparator, false, true, out _v ) < 0;
        case bool _:    return false;
        case char _:    return false;
      }
      long l; ulong u; bool isU64, is32;
      if ( _arg != null && formatInteger( _arg, out l, out u, out isU64, out is32 ) )
      {
        _v = isU64 ? (double)u : l;
        return true;
      }
      return false;
    }

    /// <summary>
    ///   Text of a %s argument: strings and characters as they are, null and Null as "",
    ///   numbers, booleans and dates as a variant gives them.
    /// </summary>
    private static string formatString( object _arg )
    {
      return VarToString( _arg );
    }

    /// <summary>
    ///   Format item of a .NET composite format: "{" index ["," alignment] [":" format] "}".
    /// </summary>
    private static readonly System.Text.RegularExpressions.Regex compositeItem =
      new System.Text.RegularExpressions.Regex( @"\{\d+(,\s*-?\d+)?(:[^{}]*)?\}" );

    /// <summary>
    ///   Delphi Format: _fmt with each specifier "%" [index ":"] ["-"] [width] ["." prec] type
    ///   replaced by the next (or the indexed) argument; types d, u, x, e, f, g, n, m, p, s;
    ///   "%%" gives "%". Width and precision may be "*" (taken from the arguments). A missing
    ///   or unfit argument raises EConvertError; extra arguments are ignored. A format that
    ///   holds no "%" but .NET composite items ("{0}", "{1:G}" ...) is a .NET format: it goes
    ///   to String.Format (invariant culture).
    /// </summary>
    public static string Format( string _fmt, params object[] _args )
    {
      if ( _fmt == null ) return "";
      object[] args = _args ?? new object[0];
      if ( ( _fmt.IndexOf( '%' ) < 0 ) && compositeItem.IsMatch( _fmt ) )
        return string.Format( CultureInfo.InvariantCulture, _fmt, args );
      var sb = new StringBuilder( _fmt.Length + 16 );
      int n = _fmt.Length, i = 0, argIdx = 0;

      Func<int> nextInt = () =>
      {
        if ( argIdx >= args.Length ) throw formatError( _fmt );
        long l; ulong u; bool u64, is32;
        if ( !formatInteger( args[argIdx], out l, out u, out u64, out is32 ) || u64 ) throw formatError( _fmt );
        argIdx++;
        return (int)l;
      };

      while ( i < n )
      {
        char c = _fmt[i];
        if ( c != '%' ) { sb.Append( c ); i++; continue; }
        i++;
        if ( i >= n ) throw formatError( _fmt );
        if ( _fmt[i] == '%' ) { sb.Append( '%' ); i++; continue; }

        int width = -1, prec = -1;
        bool left = false, haveWidth = false;
        if ( _fmt[i] == '*' || char.IsDigit( _fmt[i] ) )
        {
          int v;
          if ( _fmt[i] == '*' ) { v = nextInt(); i++; }
          else { v = 0; while ( i < n && char.IsDigit( _fmt[i] ) ) { v = v * 10 + ( _fmt[i] - '0' ); i++; } }
          if ( i < n && _fmt[i] == ':' ) { argIdx = v; i++; }
          else { width = v; haveWidth = true; if ( width < 0 ) { left = true; width = -width; } }
        }
        if ( !haveWidth )
        {
          if ( i < n && _fmt[i] == '-' ) { left = true; i++; }
          if ( i < n && _fmt[i] == '*' ) { width = nextInt(); if ( width < 0 ) { left = true; width = -width; } i++; }
          else if ( i < n && char.IsDigit( _fmt[i] ) )
          {
            width = 0;
            while ( i < n && char.IsDigit( _fmt[i] ) ) { width = width * 10 + ( _fmt[i] - '0' ); i++; }
          }
        }
        if ( i < n && _fmt[i] == '.' )
        {
          i++;
          prec = 0;
          if ( i < n && _fmt[i] == '*' ) { prec = nextInt(); i++; }
          else while ( i < n && char.IsDigit( _fmt[i] ) ) { prec = prec * 10 + ( _fmt[i] - '0' ); i++; }
        }
        if ( i >= n ) throw formatError( _fmt );
        char t = char.ToLowerInvariant( _fmt[i] );
        i++;
        if ( argIdx >= args.Length ) throw formatError( _fmt );
        object arg = args[argIdx++];
        string s;
        switch ( t )
        {
          case 'd':
          case 'u':
          case 'x':
          {
            long l; ulong u; bool u64, is32;
            if ( !formatInteger( arg, out l, out u, out u64, out is32 ) ) throw formatError( _fmt );
            string digits;
            bool neg = false;
            if ( t == 'x' )
              digits = u64 ? u.ToString( "X", CultureInfo.InvariantCulture )
                           : ( is32 ? unchecked( (uint)l ).ToString( "X", CultureInfo.InvariantCulture )
                                    : unchecked( (ulong)l ).ToString( "X", CultureInfo.InvariantCulture ) );
            else if ( u64 )
              digits = u.ToString( CultureInfo.InvariantCulture );
            else if ( t == 'u' && l < 0 )
              digits = is32 ? unchecked( (uint)l ).ToString( CultureInfo.InvariantCulture )
                            : unchecked( (ulong)l ).ToString( CultureInfo.InvariantCulture );
            else
            {
              neg = l < 0;
              digits = neg ? unchecked( (ulong)( -l ) ).ToString( CultureInfo.InvariantCulture )
                           : l.ToString( CultureInfo.InvariantCulture );
            }
            if ( prec > digits.Length ) digits = digits.PadLeft( prec, '0' );
            s = ( neg ? "-" : "" ) + digits;
            break;
          }
          case 'e':
          case 'f':
          case 'g':
          case 'n':
          case 'm':
          {
            double v;
            if ( !formatFloat( arg, out v ) ) throw formatError( _fmt );
            switch ( t )
            {
              case 'e': s = formatExponent( v, prec < 0 ? 15 : prec, 3 ); break;
              case 'g': s = formatGeneral( v, prec < 0 ? 15 : prec, 3 ); break;
              case 'f': s = formatFixed( v, prec < 0 ? 2 : prec, false ); break;
              case 'n': s = formatFixed( v, prec < 0 ? 2 : prec, true ); break;
              default:
              {
                string sp = specialFloat( v );
                int dg = prec < 0 ? CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalDigits : Math.Min( prec, 18 );
                s = sp ?? v.ToString( "C" + dg, numberFormat() );
                break;
              }
            }
            break;
          }
          case 'p':
          {
            long l;
            if ( arg is IntPtr ) l = ( (IntPtr)arg ).ToInt64();
            else if ( arg is UIntPtr ) l = unchecked( (long)( (UIntPtr)arg ).ToUInt64() );
            else { ulong u; bool u64, is32; if ( arg == null ) l = 0; else if ( !formatInteger( arg, out l, out u, out u64, out is32 ) ) throw formatError( _fmt ); }
            s = unchecked( (ulong)l ).ToString( "X", CultureInfo.InvariantCulture ).PadLeft( IntPtr.Size * 2, '0' );
            break;
          }
          case 's':
          {
            s = formatString( arg );
            if ( prec >= 0 && s.Length > prec ) s = s.Substring( 0, prec );
            break;
          }
          default:
            throw formatError( _fmt );
        }
        if ( width > s.Length ) s = left ? s.PadRight( width ) : s.PadLeft( width );
        sb.Append( s );
      }
      return sb.ToString();
    }

    #endregion
  }
}
