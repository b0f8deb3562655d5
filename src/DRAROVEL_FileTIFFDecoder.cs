namespace LorlaRel.NDK
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.IO.Compression;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Decoder of the strips (or tiles) of a TIFF image: CCITT modified Huffman RLE, CCITT Group 3
    /// and Group 4 fax, LZW, JPEG, Deflate (zlib) and PackBits. Each *DecodeLine call leaves one
    /// decoded row in DecodeState.LineBuffer (RowBytes bytes).
    /// </summary>
    /// <remarks>
    /// A row is addressed either by its number in the image (_plane &lt; 0: the strip is
    /// row / RowsPerStrip) or by the strip or tile index given in _plane and the row inside it.
    /// Rows of a strip are decoded in sequence; asking for an earlier row starts the strip again.
    /// </remarks>
    public class DRAROVEL_FileTIFFDecoder : DRAROVEL_ObjectDisposable
    {
        #region fields

        private DRAROVEL_FileTIFFDecodeState FState ;

        // compressed bytes of the current strip
        private byte[] FData ;
        private int    FDataPos ;
        private int    FDataStrip = -1 ;

        // bit reader of the fax decoders
        private int    FBitPos ;

        // reference and current changing elements of the fax decoders
        private int[]  FRefLine ;
        private int    FRefCount ;
        private int[]  FCurLine ;
        private int    FCurCount ;

        // LZW decoder
        private int[]  FLzwPrefix ;
        private byte[] FLzwSuffix ;
        private byte[] FLzwFirst ;
        private int[]  FLzwLength ;
        private int    FLzwNext ;
        private int    FLzwBits ;
        private int    FLzwOld ;
        private byte[] FLzwPending ;
        private int    FLzwPendingPos ;
        private int    FLzwPendingLen ;
        private bool   FLzwEnd ;

        // Deflate decoder
        private DeflateStream FInflate ;

        // JPEG decoder
        private int    FJpegScale = 1 ;
        private int    FJpegComponents = 3 ;
        private byte[] FJpegRows ;
        private int    FJpegRowBytes ;
        private int    FJpegRowsCount ;

        #endregion

        #region fax code tables

        private const int WHITE = 0 ;
        private const int BLACK = 1 ;

        // code tables: run length, code length, code (highest bit first)
        private static readonly int[] whiteCodes = {
            0,8,0x35, 1,6,0x07, 2,4,0x07, 3,4,0x08, 4,4,0x0B, 5,4,0x0C, 6,4,0x0E, 7,4,0x0F,
            8,5,0x13, 9,5,0x14, 10,5,0x07, 11,5,0x08, 12,6,0x08, 13,6,0x03, 14,6,0x34, 15,6,0x35,
            16,6,0x2A, 17,6,0x2B, 18,7,0x27, 19,7,0x0C, 20,7,0x08, 21,7,0x17, 22,7,0x03, 23,7,0x04,
            24,7,0x28, 25,7,0x2B, 26,7,0x13, 27,7,0x24, 28,7,0x18, 29,8,0x02, 30,8,0x03, 31,8,0x1A,
            32,8,0x1B, 33,8,0x12, 34,8,0x13, 35,8,0x14, 36,8,0x15, 37,8,0x16, 38,8,0x17, 39,8,0x28,
            40,8,0x29, 41,8,0x2A, 42,8,0x2B, 43,8,0x2C, 44,8,0x2D, 45,8,0x04, 46,8,0x05, 47,8,0x0A,
            48,8,0x0B, 49,8,0x52, 50,8,0x53, 51,8,0x54, 52,8,0x55, 53,8,0x24, 54,8,0x25, 55,8,0x58,
            56,8,0x59, 57,8,0x5A, 58,8,0x5B, 59,8,0x4A, 60,8,0x4B, 61,8,0x32, 62,8,0x33, 63,8,0x34,
            64,5,0x1B, 128,5,0x12, 192,6,0x17, 256,7,0x37, 320,8,0x36, 384,8,0x37, 448,8,0x64,
            512,8,0x65, 576,8,0x68, 640,8,0x67, 704,9,0xCC, 768,9,0xCD, 832,9,0xD2, 896,9,0xD3,
            960,9,0xD4, 1024,9,0xD5, 1088,9,0xD6, 1152,9,0xD7, 1216,9,0xD8, 1280,9,0xD9,
            1344,9,0xDA, 1408,9,0xDB, 1472,9,0x98, 1536,9,0x99, 1600,9,0x9A, 1664,6,0x18,
            1728,9,0x9B
        } ;

        private static readonly int[] blackCodes = {
            0,10,0x37, 1,3,0x02, 2,2,0x03, 3,2,0x02, 4,3,0x03, 5,4,0x03, 6,4,0x02, 7,5,0x03,
            8,6,0x05, 9,6,0x04, 10,7,0x04, 11,7,0x05, 12,7,0x07, 13,8,0x04, 14,8,0x07, 15,9,0x18,
            16,10,0x17, 17,10,0x18, 18,10,0x08, 19,11,0x67, 20,11,0x68, 21,11,0x6C, 22,11,0x37,
            23,11,0x28, 24,11,0x17, 25,11,0x18, 26,12,0xCA, 27,12,0xCB, 28,12,0xCC, 29,12,0xCD,
            30,12,0x68, 31,12,0x69, 32,12,0x6A, 33,12,0x6B, 34,12,0xD2, 35,12,0xD3, 36,12,0xD4,
            37,12,0xD5, 38,12,0xD6, 39,12,0xD7, 40,12,0x6C, 41,12,0x6D, 42,12,0xDA, 43,12,0xDB,
            44,12,0x54, 45,12,0x55, 46,12,0x56, 47,12,0x57, 48,12,0x64, 49,12,0x65, 50,12,0x52,
            51,12,0x53, 52,12,0x24, 53,12,0x37, 54,12,0x38, 55,12,0x27, 56,12,0x28, 57,12,0x58,
            58,12,0x59, 59,12,0x2B, 60,12,0x2C, 61,12,0x5A, 62,12,0x66, 63,12,0x67,
            64,10,0x0F, 128,12,0xC8, 192,12,0xC9, 256,12,0x5B, 320,12,0x33, 384,12,0x34,
            448,12,0x35, 512,13,0x6C, 576,13,0x6D, 640,13,0x4A, 704,13,0x4B, 768,13,0x4C,
            832,13,0x4D, 896,13,0x72, 960,13,0x73, 1024,13,0x74, 1088,13,0x75, 1152,13,0x76,
            1216,13,0x77, 1280,13,0x52, 1344,13,0x53, 1408,13,0x54, 1472,13,0x55, 1536,13,0x5A,
            1600,13,0x5B, 1664,13,0x64, 1728,13,0x65
        } ;

        // extended make-up codes, common to both colours
        private static readonly int[] extCodes = {
            1792,11,0x08, 1856,11,0x0C, 1920,11,0x0D, 1984,12,0x12, 2048,12,0x13, 2112,12,0x14,
            2176,12,0x15, 2240,12,0x16, 2304,12,0x17, 2368,12,0x1C, 2432,12,0x1D, 2496,12,0x1E,
            2560,12,0x1F
        } ;

        // lookup by (length << 16 | code) for each colour
        private static readonly Dictionary<int,int>[] runTables = buildRunTables() ;

        private static Dictionary<int,int>[] buildRunTables()
        {
            var res = new Dictionary<int,int>[ 2 ] ;
            res[ WHITE ] = new Dictionary<int,int>() ;
            res[ BLACK ] = new Dictionary<int,int>() ;
            for ( int i = 0 ; i < whiteCodes.Length ; i += 3 )
                res[ WHITE ][ ( whiteCodes[ i + 1 ] << 16 ) | whiteCodes[ i + 2 ] ] = whiteCodes[ i ] ;
            for ( int i = 0 ; i < blackCodes.Length ; i += 3 )
                res[ BLACK ][ ( blackCodes[ i + 1 ] << 16 ) | blackCodes[ i + 2 ] ] = blackCodes[ i ] ;
            for ( int i = 0 ; i < extCodes.Length ; i += 3 ) {
                res[ WHITE ][ ( extCodes[ i + 1 ] << 16 ) | extCodes[ i + 2 ] ] = extCodes[ i ] ;
                res[ BLACK ][ ( extCodes[ i + 1 ] << 16 ) | extCodes[ i + 2 ] ] = extCodes[ i ] ;
            }
            return res ;
        }

        #endregion

        #region strip access

        /// <summary>
        /// Strip and row inside it for a request.
        /// </summary>
        private void locateRow( int _line, int _plane, out int _strip, out int _row )
        {
            int rps = (int)FState.RowsPerStrip ;
            if ( rps <= 0 )
                rps = FState.TotalRowsNo > 0 ? FState.TotalRowsNo : 1 ;
            if ( _plane >= 0 ) {
                _strip = _plane ;
                _row   = _line % rps ;
            }
            else {
                _strip = _line / rps ;
                _row   = _line % rps ;
            }
        }

        /// <summary>
        /// Read the compressed bytes of strip _strip (bit order restored for FillOrder 2).
        /// Returns false when there is no such strip.
        /// </summary>
        private bool loadStrip( int _strip )
        {
            DRAROVEL_FileTIFF_StripInfo64 info ;
            int size ;

            if ( ( FState.StripList == null ) || ( _strip < 0 ) || ( _strip >= FState.StripList.Length ) )
                return false ;

            info = FState.StripList[ _strip ] ;
            size = (int)Math.Max( 0L, info.StripByteCounts ) ;
            FData = new byte[ size ] ;
            if ( ( size > 0 ) && ( FState.TiffStream != null ) ) {
                FState.TiffStream.Position = info.StripOffsets ;
                size = FState.TiffStream.Read( FData, 0, size ) ;
                if ( size < FData.Length )
                    Array.Resize( ref FData, size ) ;
            }
            if ( FState.FillOrder == 2 ) {
                for ( int i = 0 ; i < FData.Length ; i++ )
                    FData[ i ] = reverseBits( FData[ i ] ) ;
            }

            FDataStrip = _strip ;
            FDataPos   = 0 ;
            FBitPos    = 0 ;
            FState.CurStrip       = _strip ;
            FState.CurStripLine   = -1 ;
            FState.StartOffset    = info.StripOffsets ;
            FState.ReadBufferSize = (uint)FData.Length ;
            FState.ReadBufferBC   = 0 ;
            return true ;
        }

        private static byte reverseBits( byte _b )
        {
            int r = 0 ;
            for ( int i = 0 ; i < 8 ; i++ )
                if ( ( _b & ( 1 << i ) ) != 0 )
                    r |= 0x80 >> i ;
            return (byte)r ;
        }

        /// <summary>
        /// Make sure the row buffer exists and is cleared.
        /// </summary>
        private void clearLine()
        {
            int size = (int)FState.RowBytes ;
            if ( ( FState.LineBuffer == null ) || ( FState.LineBuffer.Length < size ) )
                FState.LineBuffer = new byte[ size ] ;
            else
                Array.Clear( FState.LineBuffer, 0, FState.LineBuffer.Length ) ;
        }

        /// <summary>
        /// Common frame of the stream decoders: positions the decoder on the strip and row asked
        /// for (starting the strip again when needed) and lets _decodeRow decode rows in sequence
        /// until the row asked for is in LineBuffer.
        /// </summary>
        private void decodeRows( int _line, int _plane, Action _startStrip, Func<bool> _decodeRow )
        {
            int strip, row ;

            locateRow( _line, _plane, out strip, out row ) ;
            if ( ( strip != FDataStrip ) || ( row <= FState.CurStripLine ) ) {
                if ( !loadStrip( strip ) ) {
                    clearLine() ;
                    return ;
                }
                _startStrip() ;
            }

            while ( FState.CurStripLine < row ) {
                clearLine() ;
                if ( !_decodeRow() ) {
                    // data ended before the row: the row stays empty
                    FState.CurStripLine = row ;
                    clearLine() ;
                    break ;
                }
                FState.CurStripLine++ ;
                if ( FState.CurStripLine == row )
                    postProcessRow() ;
            }
            FState.ReadBufferBC = (uint)Math.Min( FDataPos, FData != null ? FData.Length : 0 ) ;
        }

        /// <summary>
        /// Undo the predictor and bring 3-sample rows to BGR order.
        /// </summary>
        private void postProcessRow()
        {
            byte[] buf = FState.LineBuffer ;
            int    bps = FState.BitsPerSample > 0 ? FState.BitsPerSample : 8 ;
            int    spp = FState.SamplesPerPixel > 0 ? FState.SamplesPerPixel : 1 ;
            int    pixels = (int)FState.RowPixels ;
            int    i ;

            if ( ( FState.Predictor == 2 ) || ( FState.HDifferencing && ( FState.Predictor != 3 ) ) ) {
                if ( bps == 8 ) {
                    for ( i = spp ; i < Math.Min( pixels * spp, buf.Length ) ; i++ )
                        buf[ i ] = (byte)( buf[ i ] + buf[ i - spp ] ) ;
                }
                else if ( bps == 16 ) {
                    for ( i = spp ; i < Math.Min( pixels * spp, buf.Length / 2 ) ; i++ )
                        putUInt16( buf, i, (ushort)( getUInt16( buf, i ) + getUInt16( buf, i - spp ) ) ) ;
                }
                else if ( bps == 32 ) {
                    for ( i = spp ; i < Math.Min( pixels * spp, buf.Length / 4 ) ; i++ )
                        putUInt32( buf, i, getUInt32( buf, i ) + getUInt32( buf, i - spp ) ) ;
                }
            }
            else if ( FState.Predictor == 3 ) {
                // floating point predictor: byte differences, then the bytes of each value come
                // as planes, highest byte first
                int bpv   = bps / 8 ;
                int count = Math.Min( pixels * spp, buf.Length / Math.Max( 1, bpv ) ) ;
                int total = count * bpv ;
                byte[] tmp = new byte[ total ] ;

                for ( i = spp ; i < total ; i++ )
                    buf[ i ] = (byte)( buf[ i ] + buf[ i - spp ] ) ;
                for ( i = 0 ; i < count ; i++ ) {
                    for ( int b = 0 ; b < bpv ; b++ ) {
                        byte v = buf[ b * count + i ] ;
                        // plane 0 holds the highest byte; the value is written in file byte order
                        if ( FState.BigEndian )
                            tmp[ i * bpv + b ] = v ;
                        else
                            tmp[ i * bpv + ( bpv - 1 - b ) ] = v ;
                    }
                }
                Buffer.BlockCopy( tmp, 0, buf, 0, total ) ;
            }

            if ( FState.SwapRB && ( bps == 8 ) && ( spp == 3 ) ) {
                for ( i = 0 ; i + 2 < Math.Min( pixels * 3, buf.Length ) ; i += 3 ) {
                    byte t = buf[ i ] ;
                    buf[ i ] = buf[ i + 2 ] ;
                    buf[ i + 2 ] = t ;
                }
            }
        }

        private ushort getUInt16( byte[] _buf, int _idx )
        {
            if ( FState.BigEndian )
                return (ushort)( ( _buf[ 2 * _idx ] << 8 ) | _buf[ 2 * _idx + 1 ] ) ;
            return (ushort)( _buf[ 2 * _idx ] | ( _buf[ 2 * _idx + 1 ] << 8 ) ) ;
        }

        private void putUInt16( byte[] _buf, int _idx, ushort _val )
        {
            if ( FState.BigEndian ) {
                _buf[ 2 * _idx ]     = (byte)( _val >> 8 ) ;
                _buf[ 2 * _idx + 1 ] = (byte)_val ;
            }
            else {
                _buf[ 2 * _idx ]     = (byte)_val ;
                _buf[ 2 * _idx + 1 ] = (byte)( _val >> 8 ) ;
            }
        }

        private uint getUInt32( byte[] _buf, int _idx )
        {
            int p = 4 * _idx ;
            if ( FState.BigEndian )
                return (uint)( ( _buf[ p ] << 24 ) | ( _buf[ p + 1 ] << 16 ) | ( _buf[ p + 2 ] << 8 ) | _buf[ p + 3 ] ) ;
            return (uint)( _buf[ p ] | ( _buf[ p + 1 ] << 8 ) | ( _buf[ p + 2 ] << 16 ) | ( _buf[ p + 3 ] << 24 ) ) ;
        }

        private void putUInt32( byte[] _buf, int _idx, uint _val )
        {
            int p = 4 * _idx ;
            for ( int b = 0 ; b < 4 ; b++ ) {
                byte v = (byte)( _val >> ( 8 * b ) ) ;
                if ( FState.BigEndian )
                    _buf[ p + 3 - b ] = v ;
                else
                    _buf[ p + b ] = v ;
            }
        }

        #endregion

        #region fax decoding

        private int readBit()
        {
            int idx = FBitPos >> 3 ;
            if ( idx >= FData.Length ) {
                FBitPos++ ;
                return -1 ;
            }
            int bit = ( FData[ idx ] >> ( 7 - ( FBitPos & 7 ) ) ) & 1 ;
            FBitPos++ ;
            return bit ;
        }

        private int peekBits( int _count )
        {
            int res = 0 ;
            int pos = FBitPos ;
            for ( int i = 0 ; i < _count ; i++ ) {
                int idx = pos >> 3 ;
                int bit = idx < FData.Length ? ( FData[ idx ] >> ( 7 - ( pos & 7 ) ) ) & 1 : 0 ;
                res = ( res << 1 ) | bit ;
                pos++ ;
            }
            return res ;
        }

        private bool bitsLeft()
        {
            return ( FBitPos >> 3 ) < FData.Length ;
        }

        /// <summary>
        /// Read one run-length code of colour _color; -1 on bad data.
        /// </summary>
        private int readCode( int _color )
        {
            int code = 0 ;
            int len  = 0 ;
            int run ;

            while ( len < 13 ) {
                int bit = readBit() ;
                if ( bit < 0 )
                    return -1 ;
                code = ( code << 1 ) | bit ;
                len++ ;
                if ( runTables[ _color ].TryGetValue( ( len << 16 ) | code, out run ) )
                    return run ;
            }
            return -1 ;
        }

        /// <summary>
        /// Read a whole run of colour _color (make-up codes followed by a terminating code).
        /// </summary>
        private int readRun( int _color )
        {
            int total = 0 ;
            int run ;
            do {
                run = readCode( _color ) ;
                if ( run < 0 )
                    return -1 ;
                total += run ;
            } while ( run >= 64 ) ;
            return total ;
        }

        /// <summary>
        /// Skip fill bits and an EOL code if one comes next. Returns true if an EOL was read.
        /// </summary>
        private bool skipEOL()
        {
            int save = FBitPos ;
            int zeros = 0 ;
            while ( bitsLeft() && ( peekBits( 1 ) == 0 ) ) {
                FBitPos++ ;
                zeros++ ;
            }
            if ( ( zeros >= 11 ) && bitsLeft() ) {
                FBitPos++ ; // the 1 ending the EOL
                return true ;
            }
            FBitPos = save ;
            return false ;
        }

        private void addChange( int _pos )
        {
            if ( FCurCount >= FCurLine.Length )
                Array.Resize( ref FCurLine, FCurLine.Length * 2 ) ;
            FCurLine[ FCurCount++ ] = _pos ;
        }

        /// <summary>
        /// Decode a one-dimensional (modified Huffman) row into FCurLine.
        /// </summary>
        private bool decode1DRow( int _width )
        {
            int a0 = 0 ;
            int color = WHITE ;
            FCurCount = 0 ;
            while ( a0 < _width ) {
                int run = readRun( color ) ;
                if ( run < 0 )
                    return false ;
                a0 += run ;
                if ( a0 > _width )
                    a0 = _width ;
                addChange( a0 ) ;
                color = 1 - color ;
            }
            return true ;
        }

        /// <summary>
        /// Decode a two-dimensional (READ) row against the reference row into FCurLine.
        /// </summary>
        private bool decode2DRow( int _width )
        {
            int a0 = -1 ;
            int color = WHITE ;
            int b1, b2, k ;

            FCurCount = 0 ;
            while ( a0 < _width ) {
                // b1: first change of the reference row right of a0 with the colour opposite to
                // the one of a0 (even changes turn black, odd ones white)
                k = 0 ;
                while ( ( k < FRefCount ) && ( ( FRefLine[ k ] <= a0 ) || ( ( k & 1 ) != color ) ) )
                    k++ ;
                b1 = k < FRefCount ? FRefLine[ k ] : _width ;
                b2 = k + 1 < FRefCount ? FRefLine[ k + 1 ] : _width ;

                int mode = readMode() ;
                switch ( mode ) {
                    case 0 : // pass
                        a0 = b2 ;
                        break ;
                    case 1 : { // horizontal
                        int start = a0 < 0 ? 0 : a0 ;
                        int r1 = readRun( color ) ;
                        int r2 = readRun( 1 - color ) ;
                        if ( ( r1 < 0 ) || ( r2 < 0 ) )
                            return false ;
                        int a1 = Math.Min( start + r1, _width ) ;
                        int a2 = Math.Min( a1 + r2, _width ) ;
                        addChange( a1 ) ;
                        addChange( a2 ) ;
                        a0 = a2 ;
                        break ;
                    }
                    default :
                        if ( ( mode >= 10 ) && ( mode <= 16 ) ) { // vertical, offset mode - 13
                            int a1 = b1 + ( mode - 13 ) ;
                            if ( a1 < 0 ) a1 = 0 ;
                            if ( a1 > _width ) a1 = _width ;
                            addChange( a1 ) ;
                            a0 = a1 ;
                            color = 1 - color ;
                        }
                        else
                            return false ; // EOL, extension or bad data
                        break ;
                }
            }
            return true ;
        }

        /// <summary>
        /// Read a 2D mode code: 0 pass, 1 horizontal, 10..16 vertical (offset + 13), -1 other.
        /// </summary>
        private int readMode()
        {
            if ( readBit() == 1 ) return 13 ;               // 1       V0
            if ( readBit() == 1 ) {                          // 01x
                return readBit() == 1 ? 14 : 12 ;            // 011 VR1, 010 VL1
            }
            if ( readBit() == 1 ) return 1 ;                // 001     H
            if ( readBit() == 1 ) return 0 ;                // 0001    P
            if ( readBit() == 1 ) {                          // 00001x
                return readBit() == 1 ? 15 : 11 ;            // 000011 VR2, 000010 VL2
            }
            if ( readBit() == 1 ) {                          // 000001x
                return readBit() == 1 ? 16 : 10 ;            // 0000011 VR3, 0000010 VL3
            }
            return -1 ;
        }

        /// <summary>
        /// Turn the changes of FCurLine into packed bits (1 = black) and make them the reference
        /// row of the next one.
        /// </summary>
        private void changesToLine( int _width )
        {
            byte[] buf = FState.LineBuffer ;
            int prev = 0 ;
            for ( int k = 0 ; k < FCurCount ; k++ ) {
                int pos = Math.Min( FCurLine[ k ], _width ) ;
                if ( ( k & 1 ) == 1 ) {
                    // black run from prev to pos
                    for ( int x = prev ; x < pos ; x++ )
                        buf[ x >> 3 ] |= (byte)( 0x80 >> ( x & 7 ) ) ;
                }
                prev = pos ;
            }

            if ( FRefLine.Length < FCurCount + 2 )
                FRefLine = new int[ FCurCount + 2 ] ;
            Array.Copy( FCurLine, FRefLine, FCurCount ) ;
            FRefCount = FCurCount ;
            FRefLine[ FRefCount ]     = _width ;
            FRefLine[ FRefCount + 1 ] = _width ;
            FRefCount += 2 ;
        }

        private void startFaxStrip()
        {
            FBitPos = 0 ;
            ResetPackLineTable() ;
        }

        private int faxWidth()
        {
            return FState.RowPixels > 0 ? (int)FState.RowPixels : (int)FState.RowBytes * 8 ;
        }

        #endregion

        #region LZW decoding

        private void lzwReset()
        {
            FLzwNext = 258 ;
            FLzwBits = 9 ;
            FLzwOld  = -1 ;
        }

        private void startLzwStrip()
        {
            if ( FLzwPrefix == null ) {
                FLzwPrefix  = new int[ 4096 ] ;
                FLzwSuffix  = new byte[ 4096 ] ;
                FLzwFirst   = new byte[ 4096 ] ;
                FLzwLength  = new int[ 4096 ] ;
                FLzwPending = new byte[ 4096 ] ;
                for ( int i = 0 ; i < 256 ; i++ ) {
                    FLzwPrefix[ i ] = -1 ;
                    FLzwSuffix[ i ] = (byte)i ;
                    FLzwFirst[ i ]  = (byte)i ;
                    FLzwLength[ i ] = 1 ;
                }
            }
            FBitPos = 0 ;
            FLzwPendingPos = 0 ;
            FLzwPendingLen = 0 ;
            FLzwEnd = false ;
            lzwReset() ;
        }

        private int lzwReadCode()
        {
            if ( FBitPos + FLzwBits > FData.Length * 8 )
                return 257 ;
            int code = 0 ;
            for ( int i = 0 ; i < FLzwBits ; i++ ) {
                int idx = FBitPos >> 3 ;
                code = ( code << 1 ) | ( ( FData[ idx ] >> ( 7 - ( FBitPos & 7 ) ) ) & 1 ) ;
                FBitPos++ ;
            }
            return code ;
        }

        /// <summary>
        /// Put the string of _code into the pending bytes.
        /// </summary>
        private void lzwEmit( int _code )
        {
            int len = FLzwLength[ _code ] ;
            int c = _code ;
            FLzwPendingPos = 0 ;
            FLzwPendingLen = len ;
            for ( int i = len - 1 ; i >= 0 ; i-- ) {
                FLzwPending[ i ] = FLzwSuffix[ c ] ;
                c = FLzwPrefix[ c ] ;
            }
        }

        private void lzwAdd( int _prefix, byte _suffix )
        {
            if ( FLzwNext >= 4096 )
                return ;
            FLzwPrefix[ FLzwNext ] = _prefix ;
            FLzwSuffix[ FLzwNext ] = _suffix ;
            FLzwFirst[ FLzwNext ]  = FLzwFirst[ _prefix ] ;
            FLzwLength[ FLzwNext ] = FLzwLength[ _prefix ] + 1 ;
            FLzwNext++ ;
            // TIFF LZW widens the codes one code early
            if ( ( FLzwNext >= ( 1 << FLzwBits ) - 1 ) && ( FLzwBits < 12 ) )
                FLzwBits++ ;
        }

        private bool decodeLzwRow()
        {
            byte[] buf = FState.LineBuffer ;
            int need = (int)FState.RowBytes ;
            int pos = 0 ;

            while ( pos < need ) {
                if ( FLzwPendingPos < FLzwPendingLen ) {
                    int n = Math.Min( need - pos, FLzwPendingLen - FLzwPendingPos ) ;
                    Buffer.BlockCopy( FLzwPending, FLzwPendingPos, buf, pos, n ) ;
                    pos += n ;
                    FLzwPendingPos += n ;
                    continue ;
                }
                if ( FLzwEnd )
                    return pos > 0 ;

                int code = lzwReadCode() ;
                if ( code == 257 ) {
                    FLzwEnd = true ;
                    continue ;
                }
                if ( code == 256 ) {
                    lzwReset() ;
                    code = lzwReadCode() ;
                    if ( code == 257 ) {
                        FLzwEnd = true ;
                        continue ;
                    }
                    if ( code > 255 ) {
                        FLzwEnd = true ;
                        continue ;
                    }
                    lzwEmit( code ) ;
                    FLzwOld = code ;
                    continue ;
                }
                if ( FLzwOld < 0 ) {
                    // stream without a leading clear code
                    if ( code > 255 ) {
                        FLzwEnd = true ;
                        continue ;
                    }
                    lzwEmit( code ) ;
                    FLzwOld = code ;
                    continue ;
                }
                if ( code < FLzwNext ) {
                    lzwEmit( code ) ;
                    lzwAdd( FLzwOld, FLzwFirst[ code ] ) ;
                }
                else if ( code == FLzwNext ) {
                    lzwAdd( FLzwOld, FLzwFirst[ FLzwOld ] ) ;
                    lzwEmit( code ) ;
                }
                else {
                    FLzwEnd = true ; // bad code
                    continue ;
                }
                FLzwOld = code ;
            }
            FDataPos = FBitPos >> 3 ;
            return true ;
        }

        #endregion

        #region PackBits and Deflate

        private void startPackBitsStrip()
        {
            FDataPos = 0 ;
        }

        private bool decodePackBitsRow()
        {
            byte[] buf = FState.LineBuffer ;
            int need = (int)FState.RowBytes ;
            int pos = 0 ;

            while ( ( pos < need ) && ( FDataPos < FData.Length ) ) {
                int n = (sbyte)FData[ FDataPos++ ] ;
                if ( n >= 0 ) {
                    // n + 1 literal bytes
                    for ( int i = 0 ; ( i <= n ) && ( FDataPos < FData.Length ) ; i++ ) {
                        byte b = FData[ FDataPos++ ] ;
                        if ( pos < need )
                            buf[ pos++ ] = b ;
                    }
                }
                else if ( n != -128 ) {
                    // byte repeated 1 - n times
                    if ( FDataPos >= FData.Length )
                        break ;
                    byte b = FData[ FDataPos++ ] ;
                    for ( int i = 0 ; i < 1 - n ; i++ )
                        if ( pos < need )
                            buf[ pos++ ] = b ;
                }
            }
            return pos > 0 ;
        }

        private void startDeflateStrip()
        {
            if ( FInflate != null )
                FInflate.Dispose() ;
            // zlib stream: two header bytes before the deflate data
            int skip = 0 ;
            if ( ( FData.Length >= 2 ) && ( ( FData[ 0 ] & 0x0F ) == 8 ) && ( ( ( FData[ 0 ] << 8 ) | FData[ 1 ] ) % 31 == 0 ) )
                skip = 2 ;
            FInflate = new DeflateStream( new MemoryStream( FData, skip, FData.Length - skip ), CompressionMode.Decompress ) ;
        }

        private bool decodeDeflateRow()
        {
            byte[] buf = FState.LineBuffer ;
            int need = (int)FState.RowBytes ;
            int pos = 0 ;
            int n ;

            try {
                while ( pos < need ) {
                    n = FInflate.Read( buf, pos, need - pos ) ;
                    if ( n <= 0 )
                        break ;
                    pos += n ;
                }
            }
            catch ( InvalidDataException ) {
            }
            return pos > 0 ;
        }

        #endregion

        #region JPEG decoding

        /// <summary>
        /// Build a complete JPEG stream of the strip: the tables (JPEGTables or the header built
        /// from old-style JPEG tags) joined with the strip data.
        /// </summary>
        private byte[] jpegStream()
        {
            byte[] tables = FState.jpegTables ;
            MemoryStream ms = new MemoryStream() ;

            if ( ( tables == null ) || ( tables.Length < 4 ) ) {
                ms.Write( FData, 0, FData.Length ) ;
            }
            else if ( endsWithScanHeader( tables ) ) {
                // old-style JPEG: the header ends with the scan header, the strip holds the
                // entropy-coded data only
                ms.Write( tables, 0, tables.Length ) ;
                int start = ( ( FData.Length >= 2 ) && ( FData[ 0 ] == 0xFF ) && ( FData[ 1 ] == 0xD8 ) ) ? 2 : 0 ;
                ms.Write( FData, start, FData.Length - start ) ;
                if ( !( ( FData.Length >= 2 ) && ( FData[ FData.Length - 2 ] == 0xFF ) && ( FData[ FData.Length - 1 ] == 0xD9 ) ) ) {
                    ms.WriteByte( 0xFF ) ;
                    ms.WriteByte( 0xD9 ) ;
                }
            }
            else {
                // tables-only stream (SOI ... EOI) joined with the abbreviated strip stream
                int tlen = tables.Length ;
                if ( ( tables[ tlen - 2 ] == 0xFF ) && ( tables[ tlen - 1 ] == 0xD9 ) )
                    tlen -= 2 ;
                ms.Write( tables, 0, tlen ) ;
                int start = ( ( FData.Length >= 2 ) && ( FData[ 0 ] == 0xFF ) && ( FData[ 1 ] == 0xD8 ) ) ? 2 : 0 ;
                ms.Write( FData, start, FData.Length - start ) ;
            }
            return ms.ToArray() ;
        }

        private static bool endsWithScanHeader( byte[] _tables )
        {
            // the last marker segment of the built header is SOS (FF DA)
            for ( int i = _tables.Length - 2 ; i >= 0 ; i-- ) {
                if ( _tables[ i ] == 0xFF ) {
                    byte m = _tables[ i + 1 ] ;
                    if ( m == 0xDA )
                        return true ;
                    if ( ( m == 0xD9 ) || ( m == 0xC4 ) || ( m == 0xDB ) || ( m == 0xC0 ) )
                        return false ;
                }
            }
            return false ;
        }

        /// <summary>
        /// Decode the whole strip (or tile) with the JPEG codec of System.Drawing and keep its
        /// rows (BGR, or grey for one component).
        /// </summary>
        private void startJpegStrip()
        {
            FJpegRows = null ;
            FJpegRowsCount = 0 ;
            FJpegRowBytes = (int)FState.RowBytes ;

            if ( FData.Length == 0 )
                return ;
            try {
                using ( MemoryStream ms = new MemoryStream( jpegStream() ) )
                using ( Bitmap bmp = new Bitmap( ms ) ) {
                    int w = bmp.Width ;
                    int h = bmp.Height ;
                    BitmapData bd = bmp.LockBits( new Rectangle( 0, 0, w, h ), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb ) ;
                    try {
                        byte[] row = new byte[ w * 3 ] ;
                        FJpegRows = new byte[ FJpegRowBytes * h ] ;
                        FJpegRowsCount = h ;
                        for ( int y = 0 ; y < h ; y++ ) {
                            Marshal.Copy( bd.Scan0 + y * bd.Stride, row, 0, w * 3 ) ;
                            int dst = y * FJpegRowBytes ;
                            if ( FJpegComponents == 1 ) {
                                for ( int x = 0 ; ( x < w ) && ( x < FJpegRowBytes ) ; x++ )
                                    FJpegRows[ dst + x ] = row[ 3 * x + 1 ] ;
                            }
                            else {
                                Buffer.BlockCopy( row, 0, FJpegRows, dst, Math.Min( w * 3, FJpegRowBytes ) ) ;
                            }
                        }
                    }
                    finally {
                        bmp.UnlockBits( bd ) ;
                    }
                }
            }
            catch ( ArgumentException ) {
                FJpegRows = null ;
                FJpegRowsCount = 0 ;
            }
            catch ( ExternalException ) {
                FJpegRows = null ;
                FJpegRowsCount = 0 ;
            }
        }

        private bool decodeJpegRow()
        {
            int row = FState.CurStripLine + 1 ;
            if ( ( FJpegRows == null ) || ( row >= FJpegRowsCount ) )
                return false ;
            Buffer.BlockCopy( FJpegRows, row * FJpegRowBytes, FState.LineBuffer, 0,
                              Math.Min( FJpegRowBytes, FState.LineBuffer.Length ) ) ;
            return true ;
        }

        #endregion

        #region protected

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            if ( FInflate != null ) {
                FInflate.Dispose() ;
                FInflate = null ;
            }
            FData = null ;
            FJpegRows = null ;
            base.doDestroy() ;
        }

        #endregion

        #region public

        /// <summary>
        /// Create a decoder; give it its state through DecodeState and call SetUp.
        /// </summary>
        public DRAROVEL_FileTIFFDecoder()
        {
            FRefLine = new int[ 16 ] ;
            FCurLine = new int[ 16 ] ;
        }

        /// <summary>
        /// State of the decoder (a copy: set it back after changing it).
        /// </summary>
        public DRAROVEL_FileTIFFDecodeState DecodeState
        {
            get { return FState ; }
            set { FState = value ; }
        }

        /// <summary>
        /// Prepare the decoder for its state: row buffer, no strip loaded.
        /// </summary>
        public void SetUp()
        {
            if ( FState.RowBytes == 0 ) {
                int bps = FState.BitsPerSample > 0 ? FState.BitsPerSample : 8 ;
                int spp = FState.SamplesPerPixel > 0 ? FState.SamplesPerPixel : 1 ;
                FState.RowBytes = (uint)( ( FState.RowPixels * bps * spp + 7 ) / 8 ) ;
            }
            FState.LineBuffer = new byte[ Math.Max( 1, (int)FState.RowBytes ) ] ;
            FState.CurStrip = 0 ;
            FState.CurStripLine = -1 ;
            FDataStrip = -1 ;
            FData = null ;
            ResetPackLineTable() ;
        }

        /// <summary>
        /// Make the reference row of the 2D fax decoding an all white row.
        /// </summary>
        public void ResetPackLineTable()
        {
            int width = faxWidth() ;
            FRefCount = 2 ;
            FRefLine[ 0 ] = width ;
            FRefLine[ 1 ] = width ;
        }

        /// <summary>
        /// Decode a row of CCITT Group 4 (T.6) data.
        /// </summary>
        public void Group4DecodeLine( int _line )
        {
            int width = faxWidth() ;
            decodeRows( _line, -1, startFaxStrip, () => {
                if ( !bitsLeft() || !decode2DRow( width ) )
                    return false ;
                changesToLine( width ) ;
                return true ;
            } ) ;
        }

        /// <summary>
        /// Decode a row of CCITT Group 3 (T.4) data, one- or two-dimensional. Rows may begin with
        /// an EOL; after an EOL a tag bit tells a 1D (1) from a 2D (0) row when 2D coding is in use.
        /// </summary>
        public void Group3DecodeLine( int _line )
        {
            int width = faxWidth() ;
            decodeRows( _line, -1, startFaxStrip, () => {
                bool ok ;
                bool eol ;
                bool twoD = false ;

                eol = skipEOL() ;
                // RTC: six EOLs end the data
                if ( eol && ( peekBits( 12 ) == 1 ) )
                    return false ;
                if ( eol && ( ( FState.T4Options & 1 ) != 0 ) )
                    twoD = readBit() == 0 ;
                if ( !bitsLeft() )
                    return false ;
                ok = twoD ? decode2DRow( width ) : decode1DRow( width ) ;
                if ( !ok )
                    return false ;
                changesToLine( width ) ;
                return true ;
            } ) ;
        }

        /// <summary>
        /// Decode a row of CCITT modified Huffman RLE data (TIFF compression 2): one-dimensional
        /// rows, each beginning on a byte boundary.
        /// </summary>
        public void HuffmanRLEDecodeLine( int _line )
        {
            int width = faxWidth() ;
            decodeRows( _line, -1, startFaxStrip, () => {
                if ( ( FBitPos & 7 ) != 0 )
                    FBitPos = ( FBitPos + 7 ) & ~7 ;
                if ( !bitsLeft() || !decode1DRow( width ) )
                    return false ;
                changesToLine( width ) ;
                return true ;
            } ) ;
        }

        /// <summary>
        /// Decode a row of LZW data.
        /// </summary>
        public void LZWDecodeLine( int _line, int _plane )
        {
            decodeRows( _line, _plane, startLzwStrip, decodeLzwRow ) ;
        }

        /// <summary>
        /// Decode a row of Deflate (zlib) data.
        /// </summary>
        public void ZLIBDecodeLine( int _line, int _plane )
        {
            decodeRows( _line, _plane, startDeflateStrip, decodeDeflateRow ) ;
        }

        /// <summary>
        /// Decode a row of PackBits data.
        /// </summary>
        public void PackBitsDecodeLine( int _line, int _plane )
        {
            decodeRows( _line, _plane, startPackBitsStrip, decodePackBitsRow ) ;
        }

        /// <summary>
        /// Decode a row of JPEG data.
        /// </summary>
        public void JpegDecodeLine( int _line, int _plane )
        {
            decodeRows( _line, _plane, startJpegStrip, decodeJpegRow ) ;
        }

        /// <summary>
        /// Ask for a reduction of the JPEG image by _scale; returns the reduction that will be
        /// used. Strips are always decoded at full size here, so the answer is 1.
        /// </summary>
        public int JpegScale( int _scale )
        {
            FJpegScale = 1 ;
            return FJpegScale ;
        }

        /// <summary>
        /// Number of colour components of the JPEG data: 1 gives grey rows, 3 BGR rows.
        /// </summary>
        public void ComponentsJpeg( int _components )
        {
            if ( _components != FJpegComponents ) {
                FJpegComponents = _components == 1 ? 1 : 3 ;
                FDataStrip = -1 ; // decode again with the new layout
            }
        }

        #endregion
    }
}
