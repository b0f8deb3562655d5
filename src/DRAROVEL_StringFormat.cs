namespace LorlaRel.NDK
{
  using System;
  using System.Globalization;

  /// <summary>
  ///   Formatting of the field values in the label syntax {FIELD:format}: the format is a .NET
  ///   format string (for example "N0" or "yyyy-MM-dd"), applied in the current culture.
  /// </summary>
  public static class DRAROVEL_StringFormat
  {
    /// <summary>
    ///   Format a value.
    /// </summary>
    /// <param name="_format">
    ///   .NET format string; empty for the plain text of the value
    /// </param>
    /// <param name="_value">value to format</param>
    /// <returns>
    ///   formatted text; an empty text for a null value, and the plain text of the value when
    ///   the format does not suit it
    /// </returns>
    public static string Format( string _format, object _value )
    {
      if ( ( _value == null ) || ( _value is DBNull ) )
        return "" ;

      if ( String.IsNullOrEmpty( _format ) )
        return Convert.ToString( _value, CultureInfo.CurrentCulture ) ;

      try
      {
        return String.Format( CultureInfo.CurrentCulture, "{0:" + _format + "}", _value ) ;
      }
      catch ( FormatException )
      {
        return Convert.ToString( _value, CultureInfo.CurrentCulture ) ;
      }
    }
  }
}
