/*
 * Writes bitmaps into an in-memory GDI+ bitmap and saves it as PNG when the object is destroyed.
 * prepareCapabilities advertises four pixel formats. Write dispatches on the current PixelFormat:
 * it draws directly with GDI+ for 24-bit RGB, and otherwise quantizes each source pixel through
 * getPaletteIndex into the canvas palette. The indexed writers share scratch state through ref
 * parameters, so consecutive lookups can steer the palette search: the palette copy, its size, a
 * midpoint and the last chosen index. doDestroy saves the bitmap with the stored encoder settings
 * only if the dirty flag is set, then releases the GDI+ objects before the base teardown.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using LorlaRel.NDK;
    using LorlaRel.RTL;

    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    public partial class DRAROVEL_FilePNG : DRAROVEL_FilePixel
    {
        /// <summary>
        /// Canvas that every Write targets and that doDestroy saves; its Height, Width and Palette
        /// drive clipping and quantization in the indexed writers.
        /// </summary>
        private Bitmap _graphics;
        /// <summary>
        /// Encoder and parameters passed to Bitmap.Save in doDestroy; getEncoderInfo is the lookup
        /// that yields an ImageCodecInfo by MIME type.
        /// </summary>
        private ImageCodecInfo _encoderinfo;
        private EncoderParameters _encoderparameters;
        private EncoderParameter _encoderparameter;
        /// <summary>
        /// When true, doDestroy writes _graphics to Path before freeing it; when false the canvas
        /// is discarded.
        /// </summary>
        private bool fvisDirty;

        /// <summary>
        /// Registers four PNG variants after the base capabilities: 24-bit RGB, then 8, 4 and 1 bit
        /// indexed, numbered 0 to 3 in the third argument, all with PNG compression.
        /// </summary>
        protected override void prepareCapabilities()
        {
            base.prepareCapabilities();
            Capabilities.Add(new DRAROVEL_PixelCapabilities(PixelFormat.Format24bppRgb, false, 0, DRAROVEL_CompressionType.gisCompressionTypePNG));
            Capabilities.Add(new DRAROVEL_PixelCapabilities(PixelFormat.Format8bppIndexed, false, 1, DRAROVEL_CompressionType.gisCompressionTypePNG));
            Capabilities.Add(new DRAROVEL_PixelCapabilities(PixelFormat.Format4bppIndexed, false, 2, DRAROVEL_CompressionType.gisCompressionTypePNG));
            Capabilities.Add(new DRAROVEL_PixelCapabilities(PixelFormat.Format1bppIndexed, false, 3, DRAROVEL_CompressionType.gisCompressionTypePNG));
        }
        
        /// <summary>
        /// Returns the first installed GDI+ encoder whose MimeType equals _mimeType by exact,
        /// case-sensitive string equality, or null when none matches.
        /// </summary>
        protected ImageCodecInfo getEncoderInfo(string _mimeType)
        {
            int i;
            ImageCodecInfo[] encoders;
            ImageCodecInfo result;
            // Get image codecs for all image formats
            result = null;
            encoders = ImageCodecInfo.GetImageEncoders();
            i = 0;
            {
                // The upper bound is Length-1, so a null array gives -1, the loop body never runs
                // and null is returned.
                var _W_var1 = (( encoders != null )?( encoders.Length ):( 0))-1;
                i = 0;
                while( i <= _W_var1)
                {
                    if (encoders[i].MimeType == _mimeType)
                    {
                        result = encoders[i];
                        return result;
                    }
                    i++;
                }//wend
            }
            return result;
        }

        protected override void doDestroy()
        {
            // Save sits inside try so that a failing Save still lets the finally block release the
            // GDI+ objects and run the base teardown.
            try {

                // save image if modifed
                if( fvisDirty )
                  _graphics.Save( Path, _encoderinfo, _encoderparameters );
            }
            finally
            {
                // FreeObject takes a ref object, so each field is put into local1, freed, and
                // whatever FreeObject leaves there is cast back into the field.
                object local1;
                // just for sure clear up all GDI+ structures
                local1 = _encoderparameters;
                __Global.FreeObject(ref local1);
                _encoderparameters = (EncoderParameters) local1;
                local1 = _encoderparameter;
                __Global.FreeObject(ref local1);
                _encoderparameter = (EncoderParameter) local1;
                local1 = _graphics;
                __Global.FreeObject(ref local1);
                _graphics = (Bitmap) local1;
                // Base teardown runs last, after this class's GDI+ resources are released.
                base.doDestroy();
            }
        }

        public DRAROVEL_FilePNG() : base()
        {
        }

        /// <summary>
        /// Writes _bmp with its top-left corner at (_x, _y). The locals are scratch state handed by
        /// ref to the indexed helpers. Any PixelFormat other than the four listed matches no case
        /// and draws nothing.
        /// </summary>
        public override void Write(int _x, int _y, Bitmap _bmp)
        {
            int palette_size = 0;
            int palette_middle = 0;
            Color[] bitmap_palette = null;
            int palette_last = 0;
            TBitmapEx bmp_entry = null;
            TBitmapEx canvas_entry = null;
            Graphics graph;
            object local1;
            switch (PixelFormat)
            {
                case PixelFormat.Format24bppRgb:
                    {
                        // A 24-bit canvas needs no palette mapping, so GDI+ draws the bitmap
                        // directly; the Graphics is freed in finally even if DrawImage throws.
                        graph = Graphics.FromImage(_graphics);
                        try {
                            graph.DrawImage(_bmp, __Global.MakePoint(_x, _y));
                        }
                        finally {
                            local1 = graph;
                            __Global.FreeObject(ref local1);
                            graph = (Graphics) local1;
                        }
                        return;
                    }
                case PixelFormat.Format8bppIndexed:
                    {
                        write8bppIndexed(ref palette_size, ref palette_middle, ref bitmap_palette, ref palette_last, _bmp, ref bmp_entry, ref canvas_entry, _y, _x);
                        return;
                    }
                case PixelFormat.Format4bppIndexed:
                    {
                        write4bppIndexed(ref palette_size, ref palette_middle, ref bitmap_palette, ref palette_last, _bmp, ref bmp_entry, ref canvas_entry, _y, _x);
                        return;
                    }
                case PixelFormat.Format1bppIndexed:
                    {
                        write1bppIndexed(ref palette_size, ref palette_middle, ref palette_last, ref bitmap_palette, _bmp, ref bmp_entry, ref canvas_entry, _y, _x);
                        return;
                    }
            }
        }

        /// <summary>
        /// Maps the 3-byte pixel at _pixel to a palette index, reading B at offset 0, G at 1 and R
        /// at 2. Distance is the largest of the three channel differences, and the closest entry
        /// wins. Example: pixel (R30, G40, B20) against black gives max(30, 40, 20) = 40, which is
        /// too far to stop the scan early.
        /// </summary>
        private int getPaletteIndex(nint _pixel, ref int _lastIndex, int _middle, int _count, Color[] _palette)
        {
            int result;
            int r;
            int g;
            int b;
            int distR;
            int distG;
            int distB;
            int colorDist;
            int bestDist;
            int bestIndex;
            // get pixel color and search the best approximation for it
            result = 0;
            r = Marshal.ReadByte(_pixel, 2);
            g = Marshal.ReadByte(_pixel, 1);
            b = Marshal.ReadByte(_pixel, 0);
            // Starting at 255 means an entry must be closer than 255 to be chosen; if none is,
            // index 0 is returned.
            bestDist = 255;
            // Direction follows the previous result: below _middle the scan goes upward from 0,
            // otherwise downward from _count-1.
            if (_lastIndex < _middle)
            {
                {
                    var _W_var1 = _count - 1;
                    bestIndex = 0;
                    while( bestIndex <=  _W_var1)
                    {
                        distR = Math.Abs(_palette[bestIndex].R - r);
                        distG = Math.Abs(_palette[bestIndex].G - g);
                        distB = Math.Abs(_palette[bestIndex].B - b);
                        if (distR > distG)
                        {
                            colorDist = distR;
                        }
                        else
                        {
                            colorDist = distG;
                        }
                        if (distB > colorDist)
                        {
                            colorDist = distB;
                        }
                        if (colorDist < bestDist)
                        {
                            bestDist = colorDist;
                            result = bestIndex;
                        }
                        // Early exit: the first entry within 25 on every channel is accepted, even
                        // if a closer one lies further along the scan.
                        if (bestDist <= 25)
                        {
                            break;
                        }
                        bestIndex++;
                    }//wend
                }
            }
            else
            {
                {
                    var _W_var2 = 0;
                    bestIndex = _count - 1;
                    while( bestIndex >= _W_var2)
                    {
                        distR = Math.Abs(_palette[bestIndex].R - r);
                        distG = Math.Abs(_palette[bestIndex].G - g);
                        distB = Math.Abs(_palette[bestIndex].B - b);
                        if (distR > distG)
                        {
                            colorDist = distR;
                        }
                        else
                        {
                            colorDist = distG;
                        }
                        if (distB > colorDist)
                        {
                            colorDist = distB;
                        }
                        if (colorDist < bestDist)
                        {
                            bestDist = colorDist;
                            result = bestIndex;
                        }
                        if (bestDist <= 25)
                        {
                            break;
                        }
                        bestIndex--;
                    }//wend
                }
            }
            // Stored so the next call chooses its scan direction from this result.
            _lastIndex = result;
            return result;
        }
        
        /// <summary>
        /// Quantizes _bmp into the 8-bit canvas at one byte per pixel. The canvas palette's first
        /// 256 entries are copied as the lookup table, so Array.Copy throws if the canvas palette
        /// has fewer. _middle is 128 and _lastIndex restarts at 0, so the first pixel scans upward.
        /// </summary>
        private void write8bppIndexed(ref int _count, ref int _middle, ref Color[] _palette, ref int _lastIndex, Bitmap _bmp, ref TBitmapEx _bmpEntry, ref TBitmapEx _canvasEntry, int _y, int _x)
        {
            int temp1;
            int temp2;
            int num1;
            int num2;
            IntPtr bmp_scanline;
            nint canvas_scanline;
            object local2;
            _count = 256;
            _middle = _count / 2;
            {
                var _W_var1 = 256;
                LorlaRel.RTL.__Global.SetLength(ref _palette, _W_var1);
                _lastIndex = 0;
                Array.Copy(_graphics.Palette.Entries, 0, _palette, 0, _W_var1);
            }
            try {
                _bmpEntry = new TBitmapEx( _bmp );
                _canvasEntry = new TBitmapEx( _graphics );
                // Clips rows to the canvas: with canvas height 100, _y 90 and bitmap height 20,
                // only 10 rows are written. Zero or fewer rows returns early, and the finally
                // block still frees both entries.
                if ((_y + _bmp.Height) > _graphics.Height)
                {
                    temp1 = (_graphics.Height - _y);
                }
                else
                {
                    temp1 = _bmp.Height;
                }
                if (temp1 <= 0)
                {
                    return;
                }
                // Columns are clipped the same way against the canvas width.
                if ((_x + _bmp.Width) > _graphics.Width)
                {
                    temp2 = (_graphics.Width - _x);
                }
                else
                {
                    temp2 = _bmp.Width;
                }
                if (temp2 <= 0)
                {
                    return;
                }
                {
                    var _W_var3 = temp1 - 1;
                    num1 = 0;
                    while( num1 <= _W_var3)
                    {
                        // Rows are addressed through the TBitmapEx indexers. The source row is
                        // read at 3 bytes per pixel, and the canvas row is offset by _x bytes
                        // because each canvas pixel is one byte.
                        bmp_scanline = _bmpEntry[num1];
                        canvas_scanline = _canvasEntry[num1 + _y] + _x;
                        {
                            var _W_var2 = temp2 - 1;
                            num2 = 0;
                            while( num2 <= _W_var2)
                            {
                                Marshal.WriteByte(canvas_scanline, num2, (byte) getPaletteIndex(bmp_scanline + (3 * num2), ref _lastIndex, _middle, _count, _palette));
                                num2++;
                            }//wend
                        }
                        num1++;
                    }//wend
                }
            }
            finally {
                // Releases the canvas entry first, then the source entry, whether the loop
                // finished, returned early or threw.
                local2 = _canvasEntry;
                __Global.FreeObject(ref local2);
                _canvasEntry = (TBitmapEx) local2;
                local2 = _bmpEntry;
                __Global.FreeObject(ref local2);
                _bmpEntry = (TBitmapEx) local2;
            }
        }
        
        /// <summary>
        /// Quantizes _bmp into the 1-bit canvas, packing eight pixels per byte with the first pixel
        /// in the high bit. With _count and _middle both 2, _lastIndex (0 or 1) is always below
        /// _middle, so every lookup scans upward from index 0.
        /// </summary>
        private void write1bppIndexed(ref int _count, ref int _middle, ref int _lastIndex, ref Color[] _palette, Bitmap _bmp, ref TBitmapEx _bmpEntry, ref TBitmapEx _canvasEntry, int _y, int _x)
        {
            int temp1;
            int temp2;
            int num1;
            int num2;
            int num3;
            int num4;
            int num5;
            bool bitmap_specific;
            IntPtr bmp_scanline;
            nint canvas_scanline;
            object local2;
            _count = 2;
            _middle = _count;
            _lastIndex = 0;
            {
                var _W_var1 = 2;
                LorlaRel.RTL.__Global.SetLength(ref _palette, _W_var1);
                Array.Copy(_graphics.Palette.Entries, 0, _palette, 0, _W_var1);
            }
            if (_bmp.Width % 8 == 0)
            {
                bitmap_specific = false;
            }
            else
            {
                bitmap_specific = true;
            }
            try {
                _bmpEntry = new TBitmapEx( _bmp );
                _canvasEntry = new TBitmapEx( _graphics );
                if ((_y + _bmp.Height) > _graphics.Height)
                {
                    temp1 = (_graphics.Height - _y);
                }
                else
                {
                    temp1 = _bmp.Height;
                }
                if (temp1 <= 0)
                {
                    return;
                }
                if ((_x + _bmp.Width) > _graphics.Width)
                {
                    temp2 = (_graphics.Width - _x);
                }
                else
                {
                    temp2 = _bmp.Width;
                }
                if (temp2 <= 0)
                {
                    return;
                }
                // Recomputed from the clipped width, the number of pixels actually packed per row;
                // a partial final byte exists only when that width is not a multiple of 8.
                bitmap_specific = temp2 % 8 != 0;
                {
                    var _W_var3 = temp1 - 1;
                    num1 = 0;
                    while( num1 <= _W_var3)
                    {
                        bmp_scanline = _bmpEntry[num1];
                        // Canvas row start plus _x / 8 whole bytes; the integer division drops any
                        // bit offset within the byte.
                        canvas_scanline = (_canvasEntry[num1 + _y] + (_x / 8)) + 0;
                        // num3 accumulates the bits of the current output byte and is reset after
                        // every eighth pixel.
                        num2 = 0;
                        num3 = 0;
                        num4 = 0;
                        {
                            var _W_var2 = temp2 - 1;
                            num4 = 0;
                            while( num4 <= _W_var2)
                            {
                                // Position within the byte: 0 maps to bit value 128, down to 7,
                                // which maps to 1.
                                num5 = num4 % 8;
                                num2 = getPaletteIndex(bmp_scanline + (3 * num4), ref _lastIndex, _middle, _count, _palette);
                                
                                // Only palette index 1 sets a bit; index 0 leaves it clear.
                                switch(num5)
                                {
                                    case 0:
                                        if (num2 == 1)
                                        {
                                            num3 = num3 | 128;
                                        }
                                        break;
                                    case 1:
                                        if (num2 == 1)
                                        {
                                            num3 = num3 | 64;
                                        }
                                        break;
                                    case 2:
                                        if (num2 == 1)
                                        {
                                            num3 = num3 | 32;
                                        }
                                        break;
                                    case 3:
                                        if (num2 == 1)
                                        {
                                            num3 = num3 | 16;
                                        }
                                        break;
                                    case 4:
                                        if (num2 == 1)
                                        {
                                            num3 = num3 | 8;
                                        }
                                        break;
                                    case 5:
                                        if (num2 == 1)
                                        {
                                            num3 = num3 | 4;
                                        }
                                        break;
                                    case 6:
                                        if (num2 == 1)
                                        {
                                            num3 = num3 | 2;
                                        }
                                        break;
                                    // On the eighth pixel of a group, the completed byte goes to
                                    // byte num4 / 8 of the canvas row and the accumulator
                                    // restarts.
                                    default:
                                        if (num2 == 1)
                                        {
                                            num3 = num3 | 1;
                                        }
                                        Marshal.WriteByte(canvas_scanline, num4 / 8, (byte) num3);
                                        num3 = 0;
                                        break;
                                }
                                num4++;
                            }//wend
                        }
                        // After the loop num4 equals the clipped width, so num4 / 8 is the byte
                        // after the last full one. Example: width 10 writes byte 0 at pixel 7,
                        // pixels 8 and 9 set bits 128 and 64, and this line writes byte 1 with its
                        // low six bits clear.
                        if (bitmap_specific)
                        {
                            Marshal.WriteByte(canvas_scanline, num4 / 8, (byte) num3);
                        }
                        num1++;
                    }//wend
                }
            }
            finally {
                local2 = _canvasEntry;
                __Global.FreeObject(ref local2);
                _canvasEntry = (TBitmapEx) local2;
                local2 = _bmpEntry;
                __Global.FreeObject(ref local2);
                _bmpEntry = (TBitmapEx) local2;
            }
        }

        /// <summary>
        /// Returns the shared metaclass singleton that serves as this type's factory.
        /// </summary>
        public override DRAROVEL_FilePixel.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }

        /// <summary>
        /// Factory describing DRAROVEL_FilePNG: it reports the concrete type and constructs new
        /// instances, either empty or with the full creation arguments.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
        public class MetaClass : DRAROVEL_FilePixel.MetaClass
        {
            internal static readonly DRAROVEL_FilePNG.MetaClass fInstance = new DRAROVEL_FilePNG.MetaClass();

            public static DRAROVEL_FilePNG.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            public override System.Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_FilePNG);
                }
            }
            public override object @new()
            {
                return new DRAROVEL_FilePNG();
            }

            /// <summary>
            /// Passes the arguments unchanged to the matching DRAROVEL_FilePNG constructor.
            /// </summary>
            public override object @new(string _path, DRAROVEL_Extent _ext, int _width, int _height, int _compression, int _subformat, int _dpi, DRAROVEL_CSCoordinateSystem _cs)
            {
                return new DRAROVEL_FilePNG(_path, _ext, _width, _height, _compression, _subformat, _dpi, _cs);
            }
    
        }
    }
}
