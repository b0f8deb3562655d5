using System.Text;

namespace LorlaRel.RTL
{
    /// <summary>
    ///   Message formats of the WinForms helpers, written as Delphi Format strings, and their
    ///   conversion to .NET composite formats.
    /// </summary>
    internal static class Messages
    {
        /// <summary>
        ///   Caption of the panel that DRAROVEL_FieldButton shows in place of the bound
        ///   control: the name of the field the value is read from.
        /// </summary>
        public const string LabelProps = "%s";

        /// <summary>
        ///   A Delphi format ("%s", "%d", "%.2f", "%1:s" ...) turned into a .NET composite
        ///   format for String.Format: each specifier becomes {n} (n counts up, or is the index
        ///   given before ':'), "%%" becomes "%", and braces are doubled.
        /// </summary>
        public static string GisFmt( string _format )
        {
            if ( string.IsNullOrEmpty( _format ) )
                return _format;

            StringBuilder sb = new StringBuilder();
            int arg = 0;
            int i = 0;
            while ( i < _format.Length )
            {
                char c = _format[i];
                if ( c == '{' || c == '}' )
                {
                    sb.Append( c ).Append( c );
                    i++;
                    continue;
                }
                if ( c != '%' )
                {
                    sb.Append( c );
                    i++;
                    continue;
                }
                if ( ( i + 1 < _format.Length ) && ( _format[i + 1] == '%' ) )
                {
                    sb.Append( '%' );
                    i += 2;
                    continue;
                }

                // %[index:][-][width][.prec]type
                int j = i + 1;
                int start = j;
                while ( ( j < _format.Length ) && char.IsDigit( _format[j] ) ) j++;
                int idx = -1;
                if ( ( j < _format.Length ) && ( _format[j] == ':' ) && ( j > start ) )
                {
                    idx = int.Parse( _format.Substring( start, j - start ) );
                    j++;
                }
                else
                    j = start;
                while ( ( j < _format.Length ) && ( "-0123456789.".IndexOf( _format[j] ) >= 0 ) ) j++;
                if ( j >= _format.Length )
                {
                    // A lone '%' at the end stays as it is.
                    sb.Append( _format, i, _format.Length - i );
                    break;
                }
                if ( idx < 0 )
                    idx = arg++;
                else
                    arg = idx + 1;
                sb.Append( '{' ).Append( idx ).Append( '}' );
                i = j + 1;
            }
            return sb.ToString();
        }
    }
}
