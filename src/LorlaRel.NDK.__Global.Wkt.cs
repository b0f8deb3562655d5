using System;
using System.Globalization;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Text readers of the (E)WKT parser: blanks, numbers and the keywords
    ///   of the geometries. Positions are 0-based indexes into the text; _len is its length.
    /// </summary>
    public static partial class __Global
    {
        private static bool isWktBlank( char _c )
        {
            return ( _c == ' ' ) || ( _c == '\t' ) || ( _c == '\r' ) || ( _c == '\n' );
        }

        /// <summary>Moves _pos past blanks (spaces, tabs, line breaks).</summary>
        private static void SkipWhitespace( string _ewkt, ref int _pos, int _len )
        {
            while ( ( _pos < _len ) && isWktBlank( _ewkt[_pos] ) )
                _pos++;
        }

        /// <summary>Moves _pos past blanks (spaces, tabs, line breaks).</summary>
        private static void SkipWhitespace( ref int _pos, int _len, string _ewkt )
        {
            SkipWhitespace( _ewkt, ref _pos, _len );
        }

        /// <summary>
        ///   Reads the number at _pos: blanks and opening brackets before it are skipped, the
        ///   number ends at a blank, ',', '(' or ')', and the blanks after it are skipped too, so
        ///   that _pos rests on what follows (the next number, ',' or ')'). The number is read
        ///   with a dot as the decimal separator; text that is no number raises FormatException.
        /// </summary>
        private static double ParseDouble( ref int _pos, int _len, string _ewkt )
        {
            while ( ( _pos < _len ) && ( isWktBlank( _ewkt[_pos] ) || ( _ewkt[_pos] == '(' ) ) )
                _pos++;
            int start = _pos;
            while ( ( _pos < _len ) && !isWktBlank( _ewkt[_pos] ) &&
                    ( _ewkt[_pos] != ',' ) && ( _ewkt[_pos] != '(' ) && ( _ewkt[_pos] != ')' ) )
                _pos++;
            double res = double.Parse( _ewkt.Substring( start, _pos - start ),
                                       NumberStyles.Float, CultureInfo.InvariantCulture );
            SkipWhitespace( _ewkt, ref _pos, _len );
            return res;
        }

        // Geometry keywords of (E)WKT.
        private static readonly string[] wktKeywords = {
            "POINT", "LINESTRING", "POLYGON", "MULTIPOINT", "MULTILINESTRING", "MULTIPOLYGON",
            "GEOMETRYCOLLECTION", "CIRCULARSTRING", "COMPOUNDCURVE", "CURVEPOLYGON", "MULTICURVE",
            "MULTISURFACE", "TRIANGLE", "TIN", "POLYHEDRALSURFACE"
        };

        /// <summary>
        ///   Reads the keyword of a geometry at _pos into _sname (upper case, without a Z, M or
        ///   ZM suffix, written apart or joined to it) and the word EMPTY after it, which sets
        ///   _bempty. _pos then rests on what follows: the '(' of the coordinates, or the text
        ///   after EMPTY.
        /// </summary>
        private static void DecodeText( ref bool _bempty, ref string _sname, ref int _pos, string _ewkt, int _len )
        {
            SkipWhitespace( _ewkt, ref _pos, _len );
            string word = readWktWord( ref _pos, _ewkt, _len );

            if ( Array.IndexOf( wktKeywords, word ) < 0 )
            {
                foreach ( string suffix in new[] { "ZM", "Z", "M" } )
                {
                    if ( word.EndsWith( suffix, StringComparison.Ordinal ) &&
                         ( Array.IndexOf( wktKeywords, word.Substring( 0, word.Length - suffix.Length ) ) >= 0 ) )
                    {
                        word = word.Substring( 0, word.Length - suffix.Length );
                        break;
                    }
                }
            }
            _sname = word;

            for ( ;; )
            {
                SkipWhitespace( _ewkt, ref _pos, _len );
                int save = _pos;
                string next = readWktWord( ref _pos, _ewkt, _len );
                if ( ( next == "Z" ) || ( next == "M" ) || ( next == "ZM" ) )
                    continue;
                if ( next == "EMPTY" )
                {
                    _bempty = true;
                    SkipWhitespace( _ewkt, ref _pos, _len );
                    break;
                }
                _pos = save;
                break;
            }
        }

        #region readers of ParseWktShape

        /// <summary>
        ///   Header of a (E)WKT geometry at _ipos: an EWKT "SRID=n;" prefix (which sets _ewkt)
        ///   is stepped over, then the keyword is read into _sname with its dimension joined to
        ///   it ("POINT", "POINTZ", "POINTM", "POINTZM"; the suffix may be written apart or
        ///   joined in the text). _mode receives the dimension (0 2D, 1 Z, 2 M, 3 ZM) and _bempty
        ///   whether the geometry is EMPTY; _ipos then rests on its '('.
        /// </summary>
        private static void readWktHeader( ref int _mode, ref string _sname, ref bool _ewkt, ref bool _bempty,
                                           ref int _ipos, string _text, int _ilen )
        {
            SkipWhitespace( _text, ref _ipos, _ilen );
            if ( ( _ilen - _ipos >= 5 ) &&
                 string.Compare( _text, _ipos, "SRID=", 0, 5, StringComparison.OrdinalIgnoreCase ) == 0 )
            {
                int semi = _text.IndexOf( ';', _ipos );
                if ( semi >= 0 )
                {
                    _ewkt = true;
                    _ipos = semi + 1;
                }
            }

            string word = "";
            bool empty = false;
            DecodeText( ref empty, ref word, ref _ipos, _text, _ilen );
            _bempty = empty;

            // DecodeText drops the dimension; it is read again from the text of the header.
            string head = _text.Substring( 0, _ipos ).ToUpperInvariant();
            int k = head.LastIndexOf( word, StringComparison.Ordinal );
            string dims = k >= 0 ? head.Substring( k + word.Length ).Replace( "EMPTY", "" ) : "";
            dims = dims.Replace( " ", "" ).Replace( "\t", "" ).Replace( "\r", "" ).Replace( "\n", "" );
            switch ( dims )
            {
                case "Z":  _mode = 1; break;
                case "M":  _mode = 2; break;
                case "ZM": _mode = 3; break;
                default:   _mode = 0; dims = ""; break;
            }
            _sname = word + dims;
        }

        #endregion

        #region readers of the ReadWkb* readers

        private static double readWkbDouble( bool _le, byte[] _buf, ref int _off )
        {
            byte[] b = new byte[8];
            Buffer.BlockCopy( _buf, _off, b, 0, 8 );
            _off += 8;
            if ( _le != BitConverter.IsLittleEndian )
                Array.Reverse( b );
            return BitConverter.ToDouble( b, 0 );
        }

        /// <summary>X and Y of a WKB point at _off (byte order _le: little endian).</summary>
        private static DRAROVEL_Point readWkbXY( bool _le, byte[] _wkb, ref int _off )
        {
            double x = readWkbDouble( _le, _wkb, ref _off );
            double y = readWkbDouble( _le, _wkb, ref _off );
            return GisPoint( x, y );
        }

        /// <summary>
        ///   Coordinates of a WKB point at _off: X, Y, then Z (dimension 1 or 3) and M (2 or 3).
        /// </summary>
        private static DRAROVEL_Point3D readWkbXYZM( bool _le, int _wkbDim, byte[] _wkb, ref int _off )
        {
            double x = readWkbDouble( _le, _wkb, ref _off );
            double y = readWkbDouble( _le, _wkb, ref _off );
            double z = ( ( _wkbDim == 1 ) || ( _wkbDim == 3 ) ) ? readWkbDouble( _le, _wkb, ref _off ) : 0;
            double m = ( ( _wkbDim == 2 ) || ( _wkbDim == 3 ) ) ? readWkbDouble( _le, _wkb, ref _off ) : 0;
            return GisPoint3D( x, y, z, double.IsNaN( m ) ? 0 : m );
        }

        #endregion

        // Letters (and digits after the first letter) at _pos, upper-cased; _pos moves past them.
        private static string readWktWord( ref int _pos, string _ewkt, int _len )
        {
            int start = _pos;
            while ( ( _pos < _len ) && ( char.IsLetter( _ewkt[_pos] ) ||
                                         ( ( _pos > start ) && char.IsDigit( _ewkt[_pos] ) ) ) )
                _pos++;
            return _ewkt.Substring( start, _pos - start ).ToUpperInvariant();
        }
    }
}
