/*
 * Draws lines, a clipped frame and an ellipse into bitmaps through the GDI wrappers of
 * LorlaRel.RTL under a chosen ROP2 mode, then compares pixels with an untouched copy. In the
 * NOTXOR checks, a second identical drawing must restore every pixel. A theory checks how four
 * modes combine one pen colour with one background colour.
 */
using System;
using System.Drawing;
using Xunit;
using Win = LorlaRel.RTL.Windows;

namespace LorlaRel.NDK.Tests
{
    // The drawing modes (SetROP2) of the emulated GDI calls, which the viewer's rubber-band
    // frames rest on: DRAROVEL_GDIPlus draws them in R2_NOTXORPEN so that a second drawing
    // erases them.
    public class RasterOpTests
    {
        static Bitmap picture()
        {
            var bmp = new Bitmap( 40, 30 );
            for ( int y = 0; y < bmp.Height; y++ )
                for ( int x = 0; x < bmp.Width; x++ )
                    bmp.SetPixel( x, y, Color.FromArgb( x * 6, y * 8, ( x * y ) % 256 ) );
            return bmp;
        }

        // Selects a pen of _color (COLORREF) and the mode _rop2 into a DC of _bmp, runs _draw on
        // it and restores the pen, as DRAROVEL_GDIPlus does around a frame.
        static void draw( Bitmap _bmp, uint _color, int _rop2, uint _brushStyle, Action<IntPtr> _draw )
        {
            using ( Graphics g = Graphics.FromImage( _bmp ) )
            {
                IntPtr dc = g.GetHdc();
                try {
                    // Style 0 is a solid pen one pixel wide; brush style 1 is hollow, so only
                    // outlines change, while style 0 fills with the green brush colour.
                    var lp = new LorlaRel.RTL.TLogPen { lopnStyle = 0, lopnWidth = new Point( 1, 0 ), lopnColor = _color };
                    var lb = new LorlaRel.RTL.TLogBrush { lbStyle = _brushStyle, lbColor = 0x00FF00 };
                    IntPtr pen = Win.CreatePenIndirect( ref lp ), brush = Win.CreateBrushIndirect( ref lb );
                    IntPtr oldPen = Win.SelectObject( dc, pen ), oldBrush = Win.SelectObject( dc, brush );
                    Win.SetROP2( dc, _rop2 );
                    _draw( dc );
                    // The old pen and brush are selected back before DeleteObject, since GDI does
                    // not delete an object still selected into a DC.
                    Win.SelectObject( dc, oldBrush );
                    Win.SelectObject( dc, oldPen );
                    Win.DeleteObject( brush );
                    Win.DeleteObject( pen );
                }
                finally { g.ReleaseHdc( dc ); }
            }
        }

        static void frame( IntPtr _dc )
        {
            Point old;
            // The right side lies outside the bitmap.
            Win.MoveToEx( _dc, 5, 5, out old );
            Win.LineTo( _dc, 5, 20 );
            Win.LineTo( _dc, 50, 20 );
            Win.LineTo( _dc, 50, 5 );
            // LineTo leaves out its end point, so closing at the start draws each corner once and
            // a second pass undoes every pixel of the first.
            Win.LineTo( _dc, 5, 5 );
        }

        [Fact]
        public void NotXorFrameDrawnTwiceLeavesTheBitmapAsItWas()
        {
            using ( Bitmap bmp = picture() )
            using ( Bitmap before = picture() )
            {
                // Mode 10 is R2_NOTXORPEN: with a black pen each line pixel becomes 255 - c per
                // channel, and inverting again restores it; (20, 12) lies inside the frame and
                // stays unchanged.
                draw( bmp, 0x000000, 10, 1, frame );
                Color c = before.GetPixel( 5, 12 );
                Assert.Equal( Color.FromArgb( 255 - c.R, 255 - c.G, 255 - c.B ), bmp.GetPixel( 5, 12 ) );
                Assert.Equal( before.GetPixel( 20, 12 ), bmp.GetPixel( 20, 12 ) );

                draw( bmp, 0x000000, 10, 1, frame );
                for ( int y = 0; y < bmp.Height; y++ )
                    for ( int x = 0; x < bmp.Width; x++ )
                        Assert.Equal( before.GetPixel( x, y ), bmp.GetPixel( x, y ) );
            }
        }

        [Fact]
        public void NotXorEllipseDrawnTwiceLeavesTheBitmapAsItWas()
        {
            using ( Bitmap bmp = picture() )
            using ( Bitmap before = picture() )
            {
                Action<IntPtr> ellipse = dc => Win.Ellipse( dc, 4, 4, 30, 26 );
                // 0x0000FF is red as a COLORREF; the solid brush fills the inside, so the centre
                // pixel changes too and must also come back.
                draw( bmp, 0x0000FF, 10, 0, ellipse );
                Assert.NotEqual( before.GetPixel( 17, 15 ), bmp.GetPixel( 17, 15 ) );
                draw( bmp, 0x0000FF, 10, 0, ellipse );
                for ( int y = 0; y < bmp.Height; y++ )
                    for ( int x = 0; x < bmp.Width; x++ )
                        Assert.Equal( before.GetPixel( x, y ), bmp.GetPixel( x, y ) );
            }
        }

        // A line pixel of colour 0x336699 under the pen 0x0F0F0F (R2_COPYPEN 13, R2_XORPEN 7,
        // R2_NOP 11, R2_NOTCOPYPEN 4).
        [Theory]
        [InlineData( 13, 0x0F0F0F )]
        [InlineData( 7, 0x3C6996 )]
        [InlineData( 11, 0x336699 )]
        [InlineData( 4, 0xF0F0F0 )]
        public void EachModeCombinesPenAndPixelByItsRule( int _rop2, int _expected )
        {
            using ( var bmp = new Bitmap( 10, 10 ) )
            {
                using ( Graphics g = Graphics.FromImage( bmp ) )
                    g.Clear( Color.FromArgb( 0x33, 0x66, 0x99 ) );
                draw( bmp, 0x0F0F0F, _rop2, 1, dc => { Point old; Win.MoveToEx( dc, 2, 5, out old ); Win.LineTo( dc, 8, 5 ); } );
                // XOR gives 0x33 ^ 0x0F = 0x3C, 0x66 ^ 0x0F = 0x69 and 0x99 ^ 0x0F = 0x96. The
                // pen's equal bytes make COLORREF and ARGB order agree, and the mask drops alpha.
                Assert.Equal( _expected, bmp.GetPixel( 4, 5 ).ToArgb() & 0xFFFFFF );
                Assert.Equal( 0x336699, bmp.GetPixel( 4, 2 ).ToArgb() & 0xFFFFFF );
            }
        }
    }
}
