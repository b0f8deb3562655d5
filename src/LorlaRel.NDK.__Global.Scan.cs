using System;
using System.Text;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Helpers of the SQL text scanners (ReplaceToken, CopyIdentifier,
    ///   MatchTokenInList and their number, quote, operator and character readers). Each scanner
    ///   family reads _command from the position query_pos (0-based, see StringFirst): a peek at
    ///   the current character, a read that moves past it, an end test, and an output that
    ///   either appends to the result or drops the text (the skipping readers). Also the
    ///   16-bit word readers of ReadWord.
    /// </summary>
    public static partial class __Global
    {
        #region peek: current character

        private static char peekChar( string _command, int _pos )
        {
            return _command[_pos];
        }

        #endregion

        #region read: current character, then move past it

        private static char readChar( ref int _pos, string _command )
        {
            return _command[_pos++];
        }

        #endregion

        #region end of the text

        private static bool atEnd( int _pos, string _command )
        {
            return ( _command == null ) || ( _pos > StringLast( _command ) );
        }

        #endregion

        #region output

        /// <summary>Appends _text to the result (ReplaceToken and CopyIdentifier families).</summary>
        private static void appendText( string _text, StringBuilder _res ) { _res.Append( _text ); }

        /// <summary>
        ///   Output of the MatchTokenInList family, which only tests the tokens: the text that
        ///   was read past is dropped.
        /// </summary>
        private static void dropText( string _text ) { }

        #endregion

        #region others

        /// <summary>16-bit word, little endian, at _off of _buf; _off moves past it.</summary>
        private static ushort readUInt16LE( byte[] _buf, ref int _off )
        {
            return readUInt16( true, _buf, ref _off );
        }

        /// <summary>16-bit word, big endian, at _off of _buf; _off moves past it.</summary>
        private static ushort readUInt16BE( byte[] _buf, ref int _off )
        {
            return readUInt16( false, _buf, ref _off );
        }

        #endregion

        #region word delimiters

        /// <summary>
        ///   Bytes that separate words (Delphi StrUtils WordDelimiters): every byte but the
        ///   digits and the ASCII letters.
        /// </summary>
        private static LorlaRel.RTL.Set<byte> wordDelimiters()
        {
            byte[] mask = new byte[32];
            for ( int b = 0; b < 256; b++ )
            {
                char c = (char)b;
                bool word = ( ( c >= '0' ) && ( c <= '9' ) ) || ( ( c >= 'A' ) && ( c <= 'Z' ) ) ||
                            ( ( c >= 'a' ) && ( c <= 'z' ) );
                if ( !word )
                    mask[b / 8] |= (byte)( 1 << ( b % 8 ) );
            }
            return new LorlaRel.RTL.Set<byte>( mask );
        }

        #endregion
    }
}
