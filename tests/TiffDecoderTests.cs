/*
 * Tests the TIFF strip decoders for PackBits, LZW and Deflate by encoding strips here and writing
 * them to a temporary file. A decode state is then filled in by hand with strip offsets and byte
 * counts, row size, samples per pixel and predictor. Each decode call fills the state's LineBuffer
 * with one row, which is copied out and compared with the source. Requests for an earlier row
 * check that the decoder can go back to the start of a strip. Helpers build TIFF LZW codes and
 * pack them into bits, and the zlib test wraps a raw Deflate stream in a header and an Adler-32
 * trailer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The strip decoders of the TIFF layer, used directly (the layer itself stops at its
    // signature check): each strip is encoded here and the rows must come back as they were.
    public class TiffDecoderTests
    {
        // Writes the strips to a file and gives a decoder set up on them (8-bit samples).
        private static DRAROVEL_FileTIFFDecoder decoder( string _path, int _pixels, int _spp, int _rowsPerStrip,
                                                         int _predictor, params byte[][] _strips )
        {
            var st = new DRAROVEL_FileTIFFDecodeState() ;
            st.StripList = new DRAROVEL_FileTIFF_StripInfo64[ _strips.Length ] ;
            using ( var fs = File.Create( _path ) )
                for ( int i = 0 ; i < _strips.Length ; i++ ) {
                    // Strips are written back to back, so each offset is the file position just
                    // before its write.
                    st.StripList[ i ].StripOffsets    = fs.Position ;
                    st.StripList[ i ].StripByteCounts = _strips[ i ].Length ;
                    fs.Write( _strips[ i ], 0, _strips[ i ].Length ) ;
                }
            st.TiffStream      = new DRAROVEL_FileStream( _path ) ;
            st.RowPixels       = (uint)_pixels ;
            st.SamplesPerPixel = _spp ;
            st.BitsPerSample   = 8 ;
            st.RowsPerStrip    = (uint)_rowsPerStrip ;
            // Every strip is taken as full, so the row total is RowsPerStrip times the strip
            // count.
            st.TotalRowsNo     = _rowsPerStrip * _strips.Length ;
            st.Predictor       = _predictor ;
            var dec = new DRAROVEL_FileTIFFDecoder() ;
            dec.DecodeState = st ;
            // SetUp is called only after every field of the state it was given has been filled.
            dec.SetUp() ;
            return dec ;
        }

        private static byte[] row( DRAROVEL_FileTIFFDecoder _dec, int _bytes )
        {
            byte[] res = new byte[ _bytes ] ;
            // Only the first _bytes of LineBuffer are compared, since the buffer may be longer
            // than one row.
            Array.Copy( _dec.DecodeState.LineBuffer, res, _bytes ) ;
            return res ;
        }

        // TIFF LZW codes (clear code first, end code last) of _data.
        private static List<int> lzwCodes( byte[] _data )
        {
            var dict  = new Dictionary<string,int>() ;
            // Starts with clear code 256; single bytes are codes 0 to 255, and new strings take
            // codes from 258 because 257 is the end code.
            var codes = new List<int> { 256 } ;
            int next  = 258 ;
            string w  = "" ;
            foreach ( byte b in _data ) {
                string wc = w + (char)b ;
                // Grows the current string while it is known; a one-byte string is always known,
                // so it needs no dictionary entry.
                if ( ( w.Length == 0 ) || dict.ContainsKey( wc ) ) { w = wc ; continue ; }
                // Emits the longest known prefix: a single byte is its own code, a longer string
                // its dictionary code. For "AAA" the codes are 256, 65, 258 (for "AA", added after
                // the first 65), 257.
                codes.Add( w.Length == 1 ? w[ 0 ] : dict[ w ] ) ;
                dict[ wc ] = next++ ;
                w = ( (char)b ).ToString() ;
            }
            codes.Add( w.Length == 1 ? w[ 0 ] : dict[ w ] ) ;
            codes.Add( 257 ) ;
            return codes ;
        }

        // Packs codes highest bit first, widening one code early as TIFF LZW does.
        private static byte[] lzwPack( IEnumerable<int> _codes )
        {
            var bytes = new List<byte>() ;
            int acc = 0, nacc = 0, width = 9, next = 258 ;
            bool first = true ;
            foreach ( int c in _codes ) {
                // Appends the code, at the current width, below the bits not yet written, highest
                // bit first.
                acc = ( acc << width ) | c ;
                nacc += width ;
                // Flushes whole bytes from the top of the accumulator and masks off what was
                // written, so fewer than 8 bits wait before the next code is added.
                while ( nacc >= 8 ) { bytes.Add( (byte)( acc >> ( nacc - 8 ) ) ) ; nacc -= 8 ; acc &= ( 1 << nacc ) - 1 ; }
                // After a clear code the width returns to 9 and the next free code to 258.
                if ( c == 256 ) { width = 9 ; next = 258 ; first = true ; }
                else if ( first ) first = false ;
                else if ( ( ++next >= ( 1 << width ) - 1 ) && ( width < 12 ) ) width++ ;
            }
            // Pads the last partial byte with zero bits on its low side.
            if ( nacc > 0 ) bytes.Add( (byte)( acc << ( 8 - nacc ) ) ) ;
            return bytes.ToArray() ;
        }

        [Fact]
        public void PackBitsRowsComeBackInAnyOrder()
        {
            byte[] a = { 1, 2, 3, 9, 9, 9, 9, 9 } ;
            byte[] b = { 7, 7, 7, 7, 7, 7, 7, 7 } ;
            byte[] pa = { 2, 1, 2, 3, 0xFC, 9 } ;   // 3 literal bytes, 9 five times
            byte[] pb = { 0x80, 0xF9, 7 } ;         // no-op, 7 eight times
            string path = Path.GetTempFileName() ;
            // Strip 0 holds rows a then b and strip 1 the same runs swapped, two rows per strip,
            // with predictor 1, which TIFF defines as no prediction.
            using ( var dec = decoder( path, 8, 1, 2, 1, Concat( pa, pb ), Concat( pb, pa ) ) ) {
                byte[][] expected = { a, b, b, a } ;
                for ( int i = 0 ; i < 4 ; i++ ) {
                    // With -1 for the strip, the row number counts from the top of the image.
                    dec.PackBitsDecodeLine( i, -1 ) ;
                    Assert.Equal( expected[ i ], row( dec, 8 ) ) ;
                }
                dec.PackBitsDecodeLine( 1, -1 ) ;    // an earlier row starts its strip again
                Assert.Equal( b, row( dec, 8 ) ) ;
                dec.PackBitsDecodeLine( 1, 1 ) ;     // strip given: row 1 of strip 1
                Assert.Equal( a, row( dec, 8 ) ) ;
                // Closes the file stream the helper opened, so File.Delete below can remove the
                // file.
                dec.DecodeState.TiffStream.Dispose() ;
            }
            File.Delete( path ) ;
        }

        [Fact]
        public void LzwRowsComeBackAcrossWiderCodes()
        {
            // 4 rows of 300 bytes give more than 500 codes, so the codes widen to 10 bits
            byte[] data = new byte[ 1200 ] ;
            uint seed = 7 ;
            // A linear congruential generator with a fixed seed gives the same bytes each run;
            // taking them mod 13 keeps repeats common, so strings build up in the table.
            for ( int i = 0 ; i < data.Length ; i++ ) { seed = seed * 1103515245 + 12345 ; data[ i ] = (byte)( ( seed >> 16 ) % 13 ) ; }
            string path = Path.GetTempFileName() ;
            // All four rows go into one strip of four rows.
            using ( var dec = decoder( path, 300, 1, 4, 1, lzwPack( lzwCodes( data ) ) ) ) {
                for ( int i = 0 ; i < 4 ; i++ ) {
                    dec.LZWDecodeLine( i, -1 ) ;
                    Assert.Equal( data.Skip( 300 * i ).Take( 300 ).ToArray(), row( dec, 300 ) ) ;
                }
                dec.LZWDecodeLine( 2, -1 ) ;         // an earlier row starts the code stream again
                Assert.Equal( data.Skip( 600 ).Take( 300 ).ToArray(), row( dec, 300 ) ) ;
                dec.DecodeState.TiffStream.Dispose() ;
            }
            File.Delete( path ) ;
        }

        [Fact]
        public void ACorruptLzwStripEndsTheDataAtTheBadCode()
        {
            // "A", "B", then code 300, which no table holds yet
            string path = Path.GetTempFileName() ;
            using ( var dec = decoder( path, 4, 1, 2, 1, lzwPack( new[] { 256, 65, 66, 300, 67, 257 } ) ) ) {
                dec.LZWDecodeLine( 0, -1 ) ;
                // Decoding stops at code 300, so the row keeps 65 and 66, its remaining bytes are
                // zero, and code 67 is never reached.
                Assert.Equal( new byte[] { 65, 66, 0, 0 }, row( dec, 4 ) ) ;
                dec.LZWDecodeLine( 1, -1 ) ;
                // Row 1 lies past where the data ended, so it comes back all zeros.
                Assert.Equal( new byte[ 4 ], row( dec, 4 ) ) ;
                dec.DecodeState.TiffStream.Dispose() ;
            }
            File.Delete( path ) ;
        }

        [Fact]
        public void DeflateRowsWithTheHorizontalPredictorComeBack()
        {
            // 2 rows of 4 RGB pixels, stored as differences to the pixel on the left
            byte[] data = { 10, 20, 30, 12, 25, 27, 200, 0, 255, 1, 2, 3,
                            0, 0, 0, 5, 250, 128, 9, 9, 9, 255, 255, 255 } ;
            byte[] diff = (byte[])data.Clone() ;
            // Horizontal differencing per row: each byte from the second pixel on becomes itself
            // minus the same channel one pixel (3 bytes) to the left, mod 256; for example, 12 -
            // 10 = 2.
            for ( int r = 0 ; r < 2 ; r++ )
                for ( int i = 3 ; i < 12 ; i++ )
                    diff[ 12 * r + i ] = (byte)( data[ 12 * r + i ] - data[ 12 * r + i - 3 ] ) ;
            var zlib = new MemoryStream() ;
            // DeflateStream writes raw Deflate data, so the zlib header bytes 0x78 0x9C are
            // written by hand first.
            zlib.WriteByte( 0x78 ) ;
            zlib.WriteByte( 0x9C ) ;
            // leaveOpen keeps zlib usable for the checksum trailer written after the compressor is
            // disposed.
            using ( var z = new DeflateStream( zlib, CompressionMode.Compress, true ) )
                z.Write( diff, 0, diff.Length ) ;
            uint s1 = 1, s2 = 0 ;
            // Adler-32 of the uncompressed bytes: s1 is 1 plus the sum of the bytes, s2 the sum of
            // the running s1 values, both mod 65521.
            foreach ( byte x in diff ) { s1 = ( s1 + x ) % 65521 ; s2 = ( s2 + s1 ) % 65521 ; }
            // The checksum goes out big-endian, s2 first, as zlib requires.
            zlib.Write( new[] { (byte)( s2 >> 8 ), (byte)s2, (byte)( s1 >> 8 ), (byte)s1 }, 0, 4 ) ;

            string path = Path.GetTempFileName() ;
            // Predictor 2 is TIFF's horizontal differencing; 4 pixels of 3 samples make 12-byte
            // rows, two rows in one strip.
            using ( var dec = decoder( path, 4, 3, 2, 2, zlib.ToArray() ) ) {
                for ( int i = 0 ; i < 2 ; i++ ) {
                    dec.ZLIBDecodeLine( i, -1 ) ;
                    Assert.Equal( data.Skip( 12 * i ).Take( 12 ).ToArray(), row( dec, 12 ) ) ;
                }
                dec.ZLIBDecodeLine( 0, -1 ) ;        // an earlier row inflates the strip again
                Assert.Equal( data.Take( 12 ).ToArray(), row( dec, 12 ) ) ;
                dec.DecodeState.TiffStream.Dispose() ;
            }
            File.Delete( path ) ;
        }

        private static byte[] Concat( byte[] _a, byte[] _b )
        {
            byte[] res = new byte[ _a.Length + _b.Length ] ;
            _a.CopyTo( res, 0 ) ;
            _b.CopyTo( res, _a.Length ) ;
            return res ;
        }
    }
}
