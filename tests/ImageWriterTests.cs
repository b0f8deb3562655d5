/*
 * Writes a tile of known colours into a larger file at an offset, through the BMP, PNG and JPEG
 * writers, and reads the file back with GDI+. Each colour block must sit at the offset with its
 * colour: exactly for the lossless formats and within a tolerance for JPEG. Pixels outside the
 * tile are checked against the canvas, and a one-bit PNG checks a tile cut at the right edge.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The writers that export to image uses, used directly (the export starts in the viewer,
    // behind its licence): a tile written at an offset must read back in its place.
    public class ImageWriterTests
    {
        // A 4 x 3 tile of distinct colours, in 8 x 8 blocks when _block is 8.
        private static Bitmap tile( int _block )
        {
            var bmp = new Bitmap( 4 * _block, 3 * _block, PixelFormat.Format24bppRgb ) ;
            for ( int y = 0 ; y < bmp.Height ; y++ )
                for ( int x = 0 ; x < bmp.Width ; x++ )
                    bmp.SetPixel( x, y, colour( x / _block, y / _block ) ) ;
            return bmp ;
        }

        private static Color colour( int _x, int _y )
        {
            // Each block gets its own colour, from (40, 40, 200) at block (0, 0) to (220, 200, 50)
            // at block (3, 2).
            return Color.FromArgb( 40 + 60 * _x, 40 + 80 * _y, 200 - 50 * _x ) ;
        }

        // Writes the tile at (_x, _y) of a file of the writer and reads the file back.
        private static Bitmap roundTrip( string _ext, int _block, int _x, int _y,
                                         Func<string, int, int, DRAROVEL_FilePixel> _create )
        {
            string path = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString( "N" ) + _ext ) ;
            // The file is 6 x 5 blocks and the tile 4 x 3, so a tile at block offset (2, 1), as
            // both callers place it, reaches the right edge and leaves a free row below.
            using ( var src = tile( _block ) )
            using ( var file = _create( path, 6 * _block, 5 * _block ) )
                file.Write( _x, _y, src ) ;
            try {
                // The copy lets the Bitmap read from the file be disposed, since GDI+ keeps its
                // source file open and the delete in finally would fail otherwise.
                using ( var img = new Bitmap( path ) )
                    return new Bitmap( img ) ;
            }
            finally { File.Delete( path ) ; }
        }

        private static void assertTile( Bitmap _bmp, int _block, int _x, int _y, int _tolerance )
        {
            for ( int ty = 0 ; ty < 3 ; ty++ )
                for ( int tx = 0 ; tx < 4 ; tx++ ) {
                    Color want = colour( tx, ty ) ;
                    // Samples the centre of each block, offset _block / 2, so JPEG blurring at
                    // block edges stays out of the check; with _block 1 the offset is 0.
                    Color got  = _bmp.GetPixel( _x + tx * _block + _block / 2, _y + ty * _block + _block / 2 ) ;
                    Assert.InRange( got.R - want.R, -_tolerance, _tolerance ) ;
                    Assert.InRange( got.G - want.G, -_tolerance, _tolerance ) ;
                    Assert.InRange( got.B - want.B, -_tolerance, _tolerance ) ;
                }
        }

        [Fact]
        public void BmpKeepsEveryPixelInItsPlace()
        {
            using ( var bmp = roundTrip( ".bmp", 1, 2, 1, ( p, w, h ) =>
                        new DRAROVEL_FileBMP( p, __Global.GisNoWorld(), w, h, 0, 0, 96, null ) ) ) {
                Assert.Equal( new Size( 6, 5 ), bmp.Size ) ;
                assertTile( bmp, 1, 2, 1, 0 ) ;
                // (0, 0) lies left of the tile and (5, 4) below it, so both show canvas that was
                // never written.
                Assert.Equal( Color.Black.ToArgb(), bmp.GetPixel( 0, 0 ).ToArgb() ) ;
                Assert.Equal( Color.Black.ToArgb(), bmp.GetPixel( 5, 4 ).ToArgb() ) ;
            }
        }

        [Fact]
        public void PngKeepsEveryPixelInItsPlace()
        {
            using ( var bmp = roundTrip( ".png", 1, 2, 1, ( p, w, h ) =>
                        new DRAROVEL_FilePNG( p, __Global.GisNoWorld(), w, h, 0, 0, 96, null ) ) ) {
                Assert.Equal( new Size( 6, 5 ), bmp.Size ) ;
                assertTile( bmp, 1, 2, 1, 0 ) ;
            }
        }

        [Fact]
        public void OneBitPngKeepsTheLastPixelsOfATileCutAtTheRightEdge()
        {
            string path = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString( "N" ) + ".png" ) ;
            using ( var src = new Bitmap( 8, 2, PixelFormat.Format24bppRgb ) ) {
                using ( var g = Graphics.FromImage( src ) )
                    g.Clear( Color.White ) ;
                // The 8-wide tile at x 8 of a 12-wide file keeps only columns 8 to 11; columns 0
                // to 7 are never written and must read back as 0.
                using ( var file = new DRAROVEL_FilePNG( path, __Global.GisNoWorld(), 12, 2, 0, 3, 96, null ) )
                    file.Write( 8, 0, src ) ;
            }
            try {
                using ( var img = new Bitmap( path ) )
                    for ( int x = 0 ; x < 12 ; x++ )
                        Assert.Equal( x < 8 ? 0 : 255, (int)img.GetPixel( x, 1 ).R ) ;
            }
            finally { File.Delete( path ) ; }
        }

        [Fact]
        public void JpegKeepsThePixelsWithinItsLoss()
        {
            using ( var bmp = roundTrip( ".jpg", 8, 16, 8, ( p, w, h ) =>
                        new DRAROVEL_FileJPEG( p, __Global.GisNoWorld(), w, h, 95, 0, 96, null ) ) ) {
                Assert.Equal( new Size( 48, 40 ), bmp.Size ) ;
                assertTile( bmp, 8, 16, 8, 12 ) ;
                Assert.InRange( bmp.GetPixel( 4, 4 ).R, 240, 255 ) ;   // the canvas is white
            }
        }
    }
}
