// Runtime library of the port: variants and dates (Delphi Variants, SysUtils and DateUtils).
// A variant is an object: Unassigned (varEmpty) is null, Null is System.DBNull.Value, arrays
// are System.Array; a date is a System.DateTime, the Delphi day 0 being 1899-12-30.
using System;
using System.Globalization;
using System.Text;

namespace LorlaRel.RTL
{
  public static partial class __Global
  {
    #region variants

    /// <summary>The Unassigned variant (varEmpty): null.</summary>
    public static object Unassigned()
    {
      return null;
    }

    /// <summary>The Null variant: System.DBNull.Value.</summary>
    public static object NullVar()
    {
      return DBNull.Value;
    }

    /// <summary>True for the Null variant.</summary>
    public static bool VarIsNull( object _v )
    {
      return _v is DBNull;
    }

    /// <summary>True for the Unassigned variant.</summary>
    public static bool VarIsEmpty( object _v )
    {
      return _v == null;
    }

    /// <summary>True for an integral or boolean variant (Delphi VarIsOrdinal).</summary>
    public static bool VarIsOrdinal( object _v )
    {
      return _v is bool || _v is sbyte || _v is byte || _v is short || _v is ushort ||
             _v is int || _v is uint || _v is long || _v is ulong || _v is char;
    }

    /// <summary>
    ///   Type code of a variant (see LorlaRel.RTL.VarType); an array gives
    ///   VarType.Array | code of its elements.
    /// </summary>
    public static int VarType( object _v )
    {
      if ( _v == null ) return LorlaRel.RTL.VarType.Empty;
      if ( _v is Array ) return LorlaRel.RTL.VarType.Array | typeCode( _v.GetType().GetElementType() );
      return typeCode( _v.GetType() );
    }

    private static int typeCode( Type _t )
    {
      if ( _t == null ) return LorlaRel.RTL.VarType.Empty;
      if ( _t.IsEnum ) _t = Enum.GetUnderlyingType( _t );
      switch ( Type.GetTypeCode( _t ) )
      {
        case TypeCode.DBNull:   return LorlaRel.RTL.VarType.Null;
        case TypeCode.Boolean:  return LorlaRel.RTL.VarType.Boolean;
        case TypeCode.Char:     return LorlaRel.RTL.VarType.Char;
        case TypeCode.SByte:    return LorlaRel.RTL.VarType.SByte;
        case TypeCode.Byte:     return LorlaRel.RTL.VarType.Byte;
        case TypeCode.Int16:    return LorlaRel.RTL.VarType.Int16;
        case TypeCode.UInt16:   return LorlaRel.RTL.VarType.UInt16;
        case TypeCode.Int32:    return LorlaRel.RTL.VarType.Int32;
        case TypeCode.UInt32:   return LorlaRel.RTL.VarType.UInt32;
        case TypeCode.Int64:    return LorlaRel.RTL.VarType.Int64;
        case TypeCode.UInt64:   return LorlaRel.RTL.VarType.UInt64;
        case TypeCode.Single:   return LorlaRel.RTL.VarType.Single;
        case TypeCode.Double:   return LorlaRel.RTL.VarType.Double;
        case TypeCode.Decimal:  return LorlaRel.RTL.VarType.Decimal;
        case TypeCode.String:   return LorlaRel.RTL.VarType.String;
        case TypeCode.DateTime: return LorlaRel.RTL.VarType.DateTime;
      }
      return LorlaRel.RTL.VarType.Object;
    }

    private static Type elementType( int _code )
    {
      switch ( _code & ~LorlaRel.RTL.VarType.Array )
      {
        case LorlaRel.RTL.VarType.Boolean:  return typeof( bool );
        case LorlaRel.RTL.VarType.Char:     return typeof( char );
        case LorlaRel.RTL.VarType.SByte:    return typeof( sbyte );
        case LorlaRel.RTL.VarType.Byte:     return typeof( byte );
        case LorlaRel.RTL.VarType.Int16:    return typeof( short );
        case LorlaRel.RTL.VarType.UInt16:   return typeof( ushort );
        case LorlaRel.RTL.VarType.Int32:    return typeof( int );
        case LorlaRel.RTL.VarType.UInt32:   return typeof( uint );
        case LorlaRel.RTL.VarType.Int64:    return typeof( long );
        case LorlaRel.RTL.VarType.UInt64:   return typeof( ulong );
        case LorlaRel.RTL.VarType.Single:   return typeof( float );
        case LorlaRel.RTL.VarType.Double:   return typeof( double );
        case LorlaRel.RTL.VarType.Decimal:  return typeof( decimal );
        case LorlaRel.RTL.VarType.String:   return typeof( string );
        case LorlaRel.RTL.VarType.DateTime: return typeof( DateTime );
      }
      return typeof( object );
    }

    /// <summary>
    ///   Variant array with the bounds _bounds (low, high pairs, one per dimension) and the
    ///   elements of type code _varType (5 = bytes). An array whose low bounds are all 0 is a
    ///   plain .NET array (byte[] for bytes).
    /// </summary>
    public static object VarArrayCreate( int[] _bounds, int _varType )
    {
      if ( _bounds == null || _bounds.Length < 2 || ( _bounds.Length & 1 ) != 0 )
        throw new ArgumentException( "Variant array bounds must be given in low, high pairs" );
      int dims = _bounds.Length / 2;
      int[] lengths = new int[dims], lows = new int[dims];
      bool zeroBased = true;
      for ( int d = 0; d < dims; d++ )
      {
        lows[d] = _bounds[2 * d];
        lengths[d] = Math.Max( 0, _bounds[2 * d + 1] - _bounds[2 * d] + 1 );
        if ( lows[d] != 0 ) zeroBased = false;
      }
      Type et = elementType( _varType );
      if ( zeroBased && dims == 1 ) return Array.CreateInstance( et, lengths[0] );
      return zeroBased ? Array.CreateInstance( et, lengths ) : Array.CreateInstance( et, lengths, lows );
    }

    /// <summary>
    ///   Variant array with the bounds _bounds and elements of the type code _varType.
    /// </summary>
    public static object VarArrayCreate( int[] _bounds, DRAROVEL_VarType _varType )
    {
      return VarArrayCreate( _bounds, (int)_varType );
    }

    /// <summary>High bound of dimension _dim (1-based) of a variant array.</summary>
    public static int VarArrayHighBound( object _a, int _dim )
    {
      return variantArray( _a ).GetUpperBound( _dim - 1 );
    }

    /// <summary>Element _index of a one-dimensional variant array.</summary>
    public static object VarArrayGetItem( object _a, int _index )
    {
      return variantArray( _a ).GetValue( _index );
    }

    private static Array variantArray( object _a )
    {
      Array a = _a as Array;
      if ( a == null ) throw new InvalidCastException( "Variant is not an array" );
      return a;
    }

    private static InvalidCastException castError( object _v, string _to )
    {
      return new InvalidCastException( "Could not convert variant of type (" +
        ( _v == null ? "Empty" : _v is DBNull ? "Null" : _v.GetType().Name ) + ") into type (" + _to + ")" );
    }

    /// <summary>
    ///   Text of a variant (Delphi VarToStr): "" for Unassigned and Null, numbers as FloatToStr
    ///   and IntToStr give them, booleans as True/False, dates as DateTimeToStr.
    /// </summary>
    public static string VarToString( object _v )
    {
      switch ( _v )
      {
        case null:       return "";
        case DBNull _:   return "";
        case string s:   return s;
        case char c:     return new string( c, 1 );
        case char[] ca:  return new string( ca );
        case bool b:     return b ? "True" : "False";
        case double d:   return FloatToStr( d );
        case float f:    return formatGeneral( f, 7, 0 );
        case decimal m:  return FloatToStr( (double)m );
        case DateTime t: return dateTimeToStr( t );
        case IFormattable fm: return fm.ToString( null, CultureInfo.InvariantCulture );
      }
      return _v.ToString();
    }

    /// <summary>
    ///   Floating-point value of a variant: 0 for Unassigned and Null, a date as its Delphi day
    ///   number, True as -1, a string read with the current DecimalSeparator (or '.').
    /// </summary>
    public static double VarToDouble( object _v )
    {
      switch ( _v )
      {
        case null:       return 0;
        case DBNull _:   return 0;
        case double d:   return d;
        case float f:    return f;
        case bool b:     return b ? -1 : 0;
        case DateTime t: return t.ToOADate();
        case string s:
        {
          double r;
          if ( scanFloat( s, DecimalSeparator, false, true, out r ) < 0 ) return r;
          if ( scanFloat( s, ".", false, true, out r ) < 0 ) return r;
          throw castError( _v, "Double" );
        }
        case IConvertible c: return c.ToDouble( CultureInfo.InvariantCulture );
      }
      throw castError( _v, "Double" );
    }

    /// <summary>
    ///   64-bit integer value of a variant: 0 for Unassigned and Null, floating-point values
    ///   rounded (halves to even), True as -1, strings read as integers or numbers.
    /// </summary>
    public static long VarToInt64( object _v )
    {
      switch ( _v )
      {
        case null:     return 0;
        case DBNull _: return 0;
        case bool b:   return b ? -1 : 0;
        case long l:   return l;
        case int i:    return i;
        case double d: return Round( d );
        case float f:  return Round( (double)f );
        case decimal m: return Round( (double)m );
        case DateTime t: return Round( t.ToOADate() );
        case string s:
        {
          long r;
          if ( scanInteger( s, 64, out r ) < 0 ) return r;
          return Round( VarToDouble( s ) );
        }
        case IConvertible c: return c.ToInt64( CultureInfo.InvariantCulture );
      }
      throw castError( _v, "Int64" );
    }

    /// <summary>
    ///   Integer value of a variant (see VarToInt64); raises OverflowException outside Int32.
    /// </summary>
    public static int VarToInt32( object _v )
    {
      if ( _v is uint ) return unchecked( (int)(uint)_v );
      return checked( (int)VarToInt64( _v ) );
    }

    /// <summary>
    ///   Date of a variant: a date as it is, a number as a Delphi day number, a string read
    ///   with StrToDateTime; Unassigned and Null give day 0 (1899-12-30).
    /// </summary>
    public static DateTime VarToDateTime( object _v )
    {
      switch ( _v )
      {
        case null:       return DateTime.FromOADate( 0 );
        case DBNull _:   return DateTime.FromOADate( 0 );
        case DateTime t: return t;
        case string s:   return StrToDateTime( s );
        case bool _:     throw castError( _v, "Date" );
      }
      return DateTime.FromOADate( VarToDouble( _v ) );
    }

    /// <summary>
    ///   Variant _v converted to the type code _varType (Delphi VarAsType). Unassigned
    ///   converts to 0, "" or False; converting Null to anything but Null raises.
    /// </summary>
    public static object VarAsType( object _v, int _varType )
    {
      if ( _varType == LorlaRel.RTL.VarType.Empty ) return null;
      if ( _varType == LorlaRel.RTL.VarType.Null ) return DBNull.Value;
      if ( _v is DBNull ) throw castError( _v, elementType( _varType ).Name );
      switch ( _varType )
      {
        case LorlaRel.RTL.VarType.Boolean:
          if ( _v is string )
          {
            string s = Trim( (string)_v );
            if ( CompareText( s, "True" ) == 0 ) return true;
            if ( CompareText( s, "False" ) == 0 ) return false;
          }
          return VarToDouble( _v ) != 0;
        case LorlaRel.RTL.VarType.Char:     return VarToString( _v ).Length > 0 ? VarToString( _v )[0] : '\0';
        case LorlaRel.RTL.VarType.SByte:    return checked( (sbyte)VarToInt64( _v ) );
        case LorlaRel.RTL.VarType.Byte:     return checked( (byte)VarToInt64( _v ) );
        case LorlaRel.RTL.VarType.Int16:    return checked( (short)VarToInt64( _v ) );
        case LorlaRel.RTL.VarType.UInt16:   return checked( (ushort)VarToInt64( _v ) );
        case LorlaRel.RTL.VarType.Int32:    return checked( (int)VarToInt64( _v ) );
        case LorlaRel.RTL.VarType.UInt32:   return checked( (uint)VarToInt64( _v ) );
        case LorlaRel.RTL.VarType.Int64:    return VarToInt64( _v );
        case LorlaRel.RTL.VarType.UInt64:   return _v is ulong ? _v : (object)checked( (ulong)VarToInt64( _v ) );
        case LorlaRel.RTL.VarType.Single:   return (float)VarToDouble( _v );
        case LorlaRel.RTL.VarType.Double:   return VarToDouble( _v );
        case LorlaRel.RTL.VarType.Decimal:  return _v is decimal ? _v : (object)(decimal)VarToDouble( _v );
        case LorlaRel.RTL.VarType.String:   return VarToString( _v );
        case LorlaRel.RTL.VarType.DateTime: return VarToDateTime( _v );
      }
      return _v;
    }

    /// <summary>
    ///   Variant _v converted to the type code _varType.
    /// </summary>
    public static object VarAsType( object _v, DRAROVEL_VarType _varType )
    {
      return VarAsType( _v, (int)_varType );
    }

    private static bool isNumberVariant( object _v )
    {
      return _v is sbyte || _v is byte || _v is short || _v is ushort || _v is int || _v is uint ||
             _v is long || _v is ulong || _v is float || _v is double || _v is decimal || _v is bool;
    }

    /// <summary>
    ///   Relation of two variants (Delphi VarCompareValue): two Unassigned are equal, Null or
    ///   Unassigned against anything else is vrNotEqual; numbers compare as numbers (a string
    ///   against a number is read as a number), dates as dates, strings case-sensitively.
    /// </summary>
    public static TVariantRelationship VarCompareRel( object _a, object _b )
    {
      bool ea = _a == null || _a is DBNull, eb = _b == null || _b is DBNull;
      if ( ea || eb )
      {
        if ( _a == null && _b == null ) return TVariantRelationship.vrEqual;
        if ( _a is DBNull && _b is DBNull ) return TVariantRelationship.vrEqual;
        return TVariantRelationship.vrNotEqual;
      }
      int r;
      if ( _a is DateTime || _b is DateTime )
        r = VarToDateTime( _a ).CompareTo( VarToDateTime( _b ) );
      else if ( isNumberVariant( _a ) || isNumberVariant( _b ) )
      {
        double x = VarToDouble( _a ), y = VarToDouble( _b );
        if ( double.IsNaN( x ) || double.IsNaN( y ) ) return TVariantRelationship.vrNotEqual;
        r = x.CompareTo( y );
      }
      else
        r = string.Compare( VarToString( _a ), VarToString( _b ), StringComparison.CurrentCulture );
      return r < 0 ? TVariantRelationship.vrLess : ( r > 0 ? TVariantRelationship.vrGreater : TVariantRelationship.vrEqual );
    }

    /// <summary>
    ///   Comparison of two variants for sorting: -1, 0 or 1; Unassigned and Null sort first.
    /// </summary>
    public static int VarCompareInt( object _a, object _b )
    {
      bool ea = _a == null || _a is DBNull, eb = _b == null || _b is DBNull;
      if ( ea || eb ) return ea == eb ? 0 : ( ea ? -1 : 1 );
      switch ( VarCompareRel( _a, _b ) )
      {
        case TVariantRelationship.vrLess:    return -1;
        case TVariantRelationship.vrGreater: return 1;
        case TVariantRelationship.vrEqual:   return 0;
      }
      return string.CompareOrdinal( VarToString( _a ), VarToString( _b ) ) < 0 ? -1 : 1;
    }

    #endregion

    #region dates

    /// <summary>Current date and time.</summary>
    public static DateTime Now()
    {
      return DateTime.Now;
    }

    /// <summary>Current time of day on the Delphi day 0 (1899-12-30).</summary>
    public static DateTime Time()
    {
      return DateTime.FromOADate( 0 ).Add( DateTime.Now.TimeOfDay );
    }

    /// <summary>Date _year-_month-_day; raises EConvertError for an impossible date.</summary>
    public static DateTime EncodeDate( ushort _year, ushort _month, ushort _day )
    {
      if ( _year < 1 || _year > 9999 || _month < 1 || _month > 12 || _day < 1 ||
           _day > DateTime.DaysInMonth( _year, _month ) )
        throw new EConvertError( "Invalid argument to date encode" );
      return new DateTime( _year, _month, _day );
    }

    /// <summary>Time of day on the Delphi day 0; raises EConvertError for an impossible time.</summary>
    public static DateTime EncodeTime( ushort _hour, ushort _min, ushort _sec, ushort _msec )
    {
      if ( _hour > 23 || _min > 59 || _sec > 59 || _msec > 999 )
        throw new EConvertError( "Invalid argument to time encode" );
      return DateTime.FromOADate( 0 ).Add( new TimeSpan( 0, _hour, _min, _sec, _msec ) );
    }

    /// <summary>Date and time; raises EConvertError when either is impossible.</summary>
    public static DateTime EncodeDateTime( ushort _year, ushort _month, ushort _day,
                                           ushort _hour, ushort _min, ushort _sec, ushort _msec )
    {
      DateTime d = EncodeDate( _year, _month, _day );
      if ( _hour > 23 || _min > 59 || _sec > 59 || _msec > 999 )
        throw new EConvertError( "Invalid argument to time encode" );
      return d.Add( new TimeSpan( 0, _hour, _min, _sec, _msec ) );
    }

    /// <summary>Year, month and day of _d.</summary>
    public static void DecodeDate( DateTime _d, out ushort _year, out ushort _month, out ushort _day )
    {
      _year = (ushort)_d.Year; _month = (ushort)_d.Month; _day = (ushort)_d.Day;
    }

    /// <summary>Hour, minute, second and millisecond of _d.</summary>
    public static void DecodeTime( DateTime _d, out ushort _hour, out ushort _min, out ushort _sec, out ushort _msec )
    {
      _hour = (ushort)_d.Hour; _min = (ushort)_d.Minute; _sec = (ushort)_d.Second; _msec = (ushort)_d.Millisecond;
    }

    /// <summary>
    ///   Date and/or time read from _s with the current culture's formats (Delphi
    ///   StrToDateTime); raises EConvertError when _s is not one.
    /// </summary>
    public static DateTime StrToDateTime( string _s )
    {
      DateTime d;
      string s = Trim( _s );
      if ( DateTime.TryParse( s, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.NoCurrentDateDefault, out d ) ||
           DateTime.TryParse( s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.NoCurrentDateDefault, out d ) )
      {
        // A time without a date lies on the Delphi day 0.
        if ( d.Date == DateTime.MinValue.Date ) d = DateTime.FromOADate( 0 ).Add( d.TimeOfDay );
        return d;
      }
      throw new EConvertError( "'" + _s + "' is not a valid date and time" );
    }

    /// <summary>
    ///   Text of a date as Delphi DateTimeToStr gives it: the short date, then the long time
    ///   when the time is not 00:00:00.
    /// </summary>
    private static string dateTimeToStr( DateTime _d )
    {
      return FormatDateTime( _d.TimeOfDay == TimeSpan.Zero ? "ddddd" : "ddddd tt", _d );
    }

    /// <summary>
    ///   Delphi DateTimeToString: _d written with the format _format (see FormatDateTime).
    /// </summary>
    public static void DateTimeToString( out string _result, string _format, DateTime _d )
    {
      _result = FormatDateTime( _format, _d );
    }

    /// <summary>
    ///   Delphi FormatDateTime: d dd ddd dddd ddddd dddddd, m mm mmm mmmm (minutes after h or
    ///   hh), yy yyyy, h hh, n nn, s ss, z zzz, t tt, am/pm a/p ampm, c, / and :, and text in
    ///   quotes. An empty format is "c".
    /// </summary>
    public static string FormatDateTime( string _format, DateTime _d )
    {
      var sb = new StringBuilder();
      appendDateTime( sb, string.IsNullOrEmpty( _format ) ? "c" : _format, _d, 0 );
      return sb.ToString();
    }

    private static void appendDateTime( StringBuilder _sb, string _f, DateTime _d, int _depth )
    {
      DateTimeFormatInfo dfi = CultureInfo.CurrentCulture.DateTimeFormat;
      int i = 0, n = _f.Length;
      bool lastWasHour = false;
      bool ampm = hasAmPm( _f );
      while ( i < n )
      {
        char c = _f[i];
        char u = char.ToUpperInvariant( c );
        int run = 1;
        while ( i + run < n && char.ToUpperInvariant( _f[i + run] ) == u && u != '"' && u != '\'' ) run++;
        switch ( u )
        {
          case '"':
          case '\'':
          {
            int j = _f.IndexOf( c, i + 1 );
            if ( j < 0 ) j = n;
            _sb.Append( _f, i + 1, j - i - 1 );
            i = Math.Min( n, j + 1 );
            continue;
          }
          case 'Y':
            _sb.Append( run <= 2 ? ( _d.Year % 100 ).ToString( "00" ) : _d.Year.ToString( "0000" ) );
            break;
          case 'M':
            if ( lastWasHour && run <= 2 )
              _sb.Append( run == 1 ? _d.Minute.ToString() : _d.Minute.ToString( "00" ) );
            else if ( run == 1 ) _sb.Append( _d.Month );
            else if ( run == 2 ) _sb.Append( _d.Month.ToString( "00" ) );
            else if ( run == 3 ) _sb.Append( dfi.AbbreviatedMonthNames[_d.Month - 1] );
            else _sb.Append( dfi.MonthNames[_d.Month - 1] );
            break;
          case 'D':
            if ( run == 1 ) _sb.Append( _d.Day );
            else if ( run == 2 ) _sb.Append( _d.Day.ToString( "00" ) );
            else if ( run == 3 ) _sb.Append( dfi.AbbreviatedDayNames[(int)_d.DayOfWeek] );
            else if ( run == 4 ) _sb.Append( dfi.DayNames[(int)_d.DayOfWeek] );
            else if ( run == 5 ) appendDateTime( _sb, delphiPattern( dfi.ShortDatePattern ), _d, _depth + 1 );
            else appendDateTime( _sb, delphiPattern( dfi.LongDatePattern ), _d, _depth + 1 );
            break;
          case 'H':
          {
            int h = _d.Hour;
            if ( ampm ) { h %= 12; if ( h == 0 ) h = 12; }
            _sb.Append( run >= 2 ? h.ToString( "00" ) : h.ToString() );
            lastWasHour = true;
            i += Math.Min( run, 2 );
            continue;
          }
          case 'N':
            _sb.Append( run >= 2 ? _d.Minute.ToString( "00" ) : _d.Minute.ToString() );
            break;
          case 'S':
            _sb.Append( run >= 2 ? _d.Second.ToString( "00" ) : _d.Second.ToString() );
            break;
          case 'Z':
            _sb.Append( run >= 3 ? _d.Millisecond.ToString( "000" ) : _d.Millisecond.ToString() );
            break;
          case 'T':
            if ( _depth < 2 )
              appendDateTime( _sb, delphiPattern( run >= 2 ? dfi.LongTimePattern : dfi.ShortTimePattern ), _d, _depth + 1 );
            break;
          case 'C':
            if ( _depth < 2 )
            {
              appendDateTime( _sb, delphiPattern( dfi.ShortDatePattern ), _d, _depth + 1 );
              if ( _d.TimeOfDay != TimeSpan.Zero )
              {
                _sb.Append( ' ' );
                appendDateTime( _sb, delphiPattern( dfi.LongTimePattern ), _d, _depth + 1 );
              }
            }
            break;
          case 'A':
            if ( string.Compare( _f, i, "AM/PM", 0, 5, StringComparison.OrdinalIgnoreCase ) == 0 )
            {
              string t = _d.Hour < 12 ? "am" : "pm";
              _sb.Append( char.IsUpper( _f[i] ) ? t.ToUpperInvariant() : t );
              i += 5; continue;
            }
            if ( string.Compare( _f, i, "A/P", 0, 3, StringComparison.OrdinalIgnoreCase ) == 0 )
            {
              string t = _d.Hour < 12 ? "a" : "p";
              _sb.Append( char.IsUpper( _f[i] ) ? t.ToUpperInvariant() : t );
              i += 3; continue;
            }
            if ( string.Compare( _f, i, "AMPM", 0, 4, StringComparison.OrdinalIgnoreCase ) == 0 )
            {
              _sb.Append( _d.Hour < 12 ? dfi.AMDesignator : dfi.PMDesignator );
              i += 4; continue;
            }
            _sb.Append( _f, i, run );
            break;
          case '/':
            _sb.Append( dfi.DateSeparator, 0, dfi.DateSeparator.Length );
            i++; continue;
          case ':':
            _sb.Append( dfi.TimeSeparator, 0, dfi.TimeSeparator.Length );
            i++; continue;
          default:
            _sb.Append( _f, i, run );
            break;
        }
        // Only specifiers count for "m after h": separators and literal text do not.
        if ( u >= 'A' && u <= 'Z' ) lastWasHour = false;
        i += run;
      }
    }

    private static bool hasAmPm( string _f )
    {
      string f = _f.ToUpperInvariant();
      return f.Contains( "AM/PM" ) || f.Contains( "A/P" ) || f.Contains( "AMPM" );
    }

    /// <summary>
    ///   A .NET date or time pattern written as a Delphi format (minutes "mm" become "nn",
    ///   "tt" becomes "ampm").
    /// </summary>
    private static string delphiPattern( string _p )
    {
      var sb = new StringBuilder();
      for ( int i = 0; i < _p.Length; i++ )
      {
        char c = _p[i];
        if ( c == 'm' ) sb.Append( 'n' );
        else if ( c == 'M' ) sb.Append( 'm' );
        else if ( c == 't' ) { if ( i + 1 < _p.Length && _p[i + 1] == 't' ) i++; sb.Append( "ampm" ); }
        else if ( c == 'f' ) sb.Append( 'z' );
        else if ( c == 'y' || c == 'd' || c == 'h' || c == 'H' || c == 's' ) sb.Append( c );
        else if ( c == '/' || c == ':' ) sb.Append( '"' ).Append( c ).Append( '"' );
        else if ( char.IsLetter( c ) ) sb.Append( '"' ).Append( c ).Append( '"' );
        else sb.Append( c );
      }
      return sb.ToString();
    }

    #endregion
  }
}
