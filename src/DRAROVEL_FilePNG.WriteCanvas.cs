namespace LorlaRel.NDK
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using LorlaRel.NDK;
    using LorlaRel.RTL;

    public partial class DRAROVEL_FilePNG : DRAROVEL_FilePixel
    {
        /// <summary>
        /// Create a PNG file for writing: a canvas of _width x _height pixels in the pixel
        /// format of the subformat (0: 24-bit, 1: 8-bit, 2: 4-bit, 3: 1-bit palette), saved to
        /// _path when the object is freed.
        /// </summary>
        public DRAROVEL_FilePNG( string _path,
                                 DRAROVEL_Extent _ext,
                                 int _width,
                                 int _height,
                                 int _compression,
                                 int _subformat,
                                 int _dpi,
                                 DRAROVEL_CSCoordinateSystem _cs
                               ) : base( _path, _ext, _width, _height, _compression, _subformat, _dpi, _cs )
        {
            ColorPalette pal ;

            // The canvas keeps the default resolution: Write draws tiles at their own size only
            // when both bitmaps have the same resolution.
            _graphics = new Bitmap( _width, _height, FPixelFormat ) ;

            // The palettes of the indexed formats are fixed, so every tile is matched against the
            // same colours.
            if ( FPixelFormat != PixelFormat.Format24bppRgb )
            {
                pal = _graphics.Palette ;
                fillPalette( pal.Entries ) ;
                _graphics.Palette = pal ;
            }

            _encoderinfo       = getEncoderInfo( "image/png" ) ;
            _encoderparameters = new EncoderParameters( 1 ) ;
            _encoderparameter  = new EncoderParameter( System.Drawing.Imaging.Encoder.ColorDepth,
                                                       (long)Image.GetPixelFormatSize( FPixelFormat ) ) ;
            _encoderparameters.Param[0] = _encoderparameter ;

            // A file created for writing is written out even if no tile reaches it.
            fvisDirty = true ;
        }

        /// <summary>
        /// Palette of an indexed canvas: black and white for 2 entries, the 16 VGA colours for
        /// 16, and for 256 a 6 x 7 x 6 colour cube followed by greys.
        /// </summary>
        private static void fillPalette( Color[] _entries )
        {
            int[] vga = { 0x000000, 0x800000, 0x008000, 0x808000, 0x000080, 0x800080, 0x008080, 0xC0C0C0,
                          0x808080, 0xFF0000, 0x00FF00, 0xFFFF00, 0x0000FF, 0xFF00FF, 0x00FFFF, 0xFFFFFF } ;
            int i, r, g, b ;

            if ( _entries.Length <= 2 )
            {
                if ( _entries.Length > 0 ) _entries[0] = Color.FromArgb( 255, 0, 0, 0 ) ;
                if ( _entries.Length > 1 ) _entries[1] = Color.FromArgb( 255, 255, 255, 255 ) ;
                return ;
            }
            if ( _entries.Length <= 16 )
            {
                for ( i = 0 ; i < _entries.Length ; i++ )
                    _entries[i] = Color.FromArgb( 255, ( vga[i] >> 16 ) & 0xFF, ( vga[i] >> 8 ) & 0xFF, vga[i] & 0xFF ) ;
                return ;
            }
            i = 0 ;
            for ( r = 0 ; r < 6 ; r++ )
                for ( g = 0 ; g < 7 ; g++ )
                    for ( b = 0 ; b < 6 ; b++ )
                    {
                        if ( i >= _entries.Length ) return ;
                        _entries[i++] = Color.FromArgb( 255, r * 51, g * 255 / 6, b * 51 ) ;
                    }
            for ( g = 0 ; i < _entries.Length ; g++ )
            {
                r = ( _entries.Length - 252 > 1 ) ? 255 * ( g + 1 ) / ( _entries.Length - 252 + 1 ) : 128 ;
                _entries[i++] = Color.FromArgb( 255, r, r, r ) ;
            }
        }

        /// <summary>
        /// Copies the 16-entry canvas palette and writes two indices per byte, the left pixel in
        /// the high nibble. The tile is clipped to the canvas on the bottom and right; the other
        /// nibble of a shared byte keeps its pixel.
        /// </summary>
        private void write4bppIndexed( ref int _count, ref int _middle, ref Color[] _palette, ref int _lastIndex, Bitmap _bmp, ref TBitmapEx _bmpEntry, ref TBitmapEx _canvasEntry, int _y, int _x )
        {
            int    rows, cols, row, col, cx, idx, old ;
            IntPtr bmp_scanline ;
            IntPtr canvas_scanline ;
            object obj ;

            _count  = 16 ;
            _middle = _count / 2 ;
            _lastIndex = 0 ;
            LorlaRel.RTL.__Global.SetLength( ref _palette, _count ) ;
            Array.Copy( _graphics.Palette.Entries, 0, _palette, 0, _count ) ;

            try {
                _bmpEntry    = new TBitmapEx( _bmp ) ;
                _canvasEntry = new TBitmapEx( _graphics ) ;

                rows = Math.Min( _bmp.Height, _graphics.Height - _y ) ;
                cols = Math.Min( _bmp.Width,  _graphics.Width  - _x ) ;
                if ( ( rows <= 0 ) || ( cols <= 0 ) )
                    return ;

                for ( row = 0 ; row < rows ; row++ )
                {
                    bmp_scanline    = _bmpEntry[row] ;
                    canvas_scanline = _canvasEntry[row + _y] ;
                    for ( col = 0 ; col < cols ; col++ )
                    {
                        // The source is read at 3 bytes per pixel, so _bmp is expected to be
                        // 24bpp.
                        idx = getPaletteIndex( bmp_scanline + 3 * col, ref _lastIndex, _middle, _count, _palette ) ;
                        cx  = _x + col ;
                        old = Marshal.ReadByte( canvas_scanline, cx / 2 ) ;
                        if ( cx % 2 == 0 )
                            old = ( old & 0x0F ) | ( idx << 4 ) ;
                        else
                            old = ( old & 0xF0 ) | idx ;
                        Marshal.WriteByte( canvas_scanline, cx / 2, (byte)old ) ;
                    }
                }
            }
            finally {
                obj = _canvasEntry ;
                __Global.FreeObject( ref obj ) ;
                _canvasEntry = (TBitmapEx)obj ;
                obj = _bmpEntry ;
                __Global.FreeObject( ref obj ) ;
                _bmpEntry = (TBitmapEx)obj ;
            }
        }
    }
}
