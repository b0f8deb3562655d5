namespace LorlaRel.NDK
{
    using System;
    using System.Text;

    /// <summary>
    ///   Conversions of VPF (Vector Product Format, MIL-STD-2407) table data. Numbers are
    ///   decoded big-endian; a table stored little-endian is turned around by toBigEndian first.
    /// </summary>
    internal static class DataUtils
    {
        /// <summary>
        ///   Reverse the bytes of a value read from a little-endian table, giving the big-endian
        ///   order the decode functions expect. A new array is returned.
        /// </summary>
        public static byte[] toBigEndian( byte[] _source )
        {
            if ( _source == null )
                return null ;
            byte[] result = new byte[_source.Length] ;
            for ( int i = 0 ; i < _source.Length ; i++ )
                result[i] = _source[_source.Length - 1 - i] ;
            return result ;
        }

        private static ulong decode( byte[] _bytes, int _size )
        {
            ulong result = 0 ;
            for ( int i = 0 ; i < _size ; i++ )
                result = ( result << 8 ) | _bytes[i] ;
            return result ;
        }

        /// <summary>
        ///   Decode a big-endian 16 bit value.
        /// </summary>
        public static ushort decodeShort( byte[] _bytes )
        {
            return (ushort)decode( _bytes, 2 ) ;
        }

        /// <summary>
        ///   Decode a big-endian 32 bit integer.
        /// </summary>
        public static int decodeInt( byte[] _bytes )
        {
            return unchecked( (int)(uint)decode( _bytes, 4 ) ) ;
        }

        /// <summary>
        ///   Decode a big-endian 32 bit IEEE float.
        /// </summary>
        public static float decodeFloat( byte[] _bytes )
        {
            return BitConverter.ToSingle( BitConverter.GetBytes( unchecked( (int)(uint)decode( _bytes, 4 ) ) ), 0 ) ;
        }

        /// <summary>
        ///   Decode a big-endian 64 bit IEEE double.
        /// </summary>
        public static double decodeDouble( byte[] _bytes )
        {
            return BitConverter.Int64BitsToDouble( unchecked( (long)decode( _bytes, 8 ) ) ) ;
        }

        /// <summary>
        ///   Size in bytes of one element of a VPF data type: text 1, short 2, integer and float
        ///   4, double 8, coordinates 8 (2 floats), 16 (2 doubles), 12 (3 floats), 24 (3
        ///   doubles), date 20, null 0. A triplet id has no fixed size and gives -1.
        /// </summary>
        public static int getDataTypeSize( char _type )
        {
            switch ( _type )
            {
                case 'T' :
                case 'L' :
                case 'N' :
                case 'M' :
                    return 1 ;
                case 'S' :
                    return 2 ;
                case 'I' :
                case 'F' :
                    return 4 ;
                case 'R' :
                case 'C' :
                    return 8 ;
                case 'Z' :
                    return 12 ;
                case 'B' :
                    return 16 ;
                case 'D' :
                    return 20 ;
                case 'Y' :
                    return 24 ;
                case 'X' :
                    return 0 ;
                default :
                    return -1 ;
            }
        }

        /// <summary>
        ///   Decode a text or date value: T and D are ASCII, L, N and M are Latin (ISO 8859)
        ///   text. Padding spaces and NULs at the end are removed.
        /// </summary>
        public static object decodeData( byte[] _bytes, char _type )
        {
            if ( _bytes == null )
                return "" ;

            Encoding enc ;
            switch ( _type )
            {
                case 'L' :
                case 'N' :
                case 'M' :
                    enc = Encoding.GetEncoding( 28591 ) ;
                    break ;
                default :
                    enc = Encoding.ASCII ;
                    break ;
            }
            return enc.GetString( _bytes ).TrimEnd( ' ', '\0' ) ;
        }
    }
}
