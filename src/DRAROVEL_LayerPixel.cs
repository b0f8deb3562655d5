/*
 * Builds the per-channel lookup tables, palette edits, strip layout and transparency masks used
 * when drawing a pixel layer. prepFinalCorTable resets corRGB through prepCorTbl and then, as the
 * Params.Pixel flags ask, layers histogram, colour-map and gray-map steps on top of it. full2Gray,
 * fullCorrection and fullRGBCorrection then push 24-bit buffers through corRGB, mapGray2RGB,
 * corFullRGB and isCorFullRGB. calcRowsNr sets rowsNr, which the extent and rect methods divide by
 * to turn a strip index into matching source and screen bands. The palette methods rewrite
 * bitmapInfo.bmiColors in place and read bits 16–23 of each entry as red and the low byte as blue.
 */
namespace LorlaRel.NDK
{
    using GDIRect = System.Drawing.Rectangle;

    using System;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Forms;

    using LorlaRel.NDK;
    using LorlaRel.RTL;

    /// <summary>
    /// An abstract class for all Layer Pixel files formats.
    /// </summary>
    public partial class DRAROVEL_LayerPixel : DRAROVEL_LayerAbstract
    {
        /// <summary>
        ///  Calls for cutBitmapExt and set visible range during wait.
        /// </summary>
        protected internal bool cutBitmapExt2( ref byte[]    _pbitmap,
                                               GDIRect      _srcrect, 
                                               int          _dstheight,
                                               int          _dstwidth
                                              )
        {

            // Waits before cutting when the async state is busy or the viewer is not in screen
            // context. While busy, the inner loop refreshes the file view unless callbacks are in
            // use, and it leaves early once HourglassShake returns true. The outer loop repeats
            // until isasync is set or the viewer enters screen context. The value returned is
            // isasync as read before cutBitmapExt runs, so it reports the state at the end of the
            // wait, not the outcome of the cut.
            bool isthreaded, isasync, isbusy;
            isthreaded = false;
            isasync    = false;
            isbusy     = false;
            getAsyncState(ref isthreaded, ref isasync, ref isbusy);

            if (isbusy || !Viewer.InScreenContext)
            {
                do
                {
                    getAsyncState(ref isthreaded, ref isasync, ref isbusy);
                    while (isbusy)
                    {
                        if ( !useCallBack )
                            setFileView(_srcrect);

                        getAsyncState(ref isthreaded, ref isasync, ref isbusy);
                        if (HourglassShake())
                        {
                            // getAsyncState receives isthreaded by ref, so this value is what that
                            // call starts with.
                            isthreaded = true;
                            getAsyncState(ref isthreaded, ref isasync, ref isbusy);
                            break;
                        }
                    }
                } while (!isasync && !Viewer.InScreenContext);
            }

            // Read here, before cutBitmapExt, so the cut cannot change what is returned.
            bool result = isasync;

            cutBitmapExt(ref _pbitmap, _srcrect, _dstheight, _dstwidth);

            return result;
        }

        /// <summary>
        /// Fills the first colorsNo palette entries with grays spaced evenly from 0. The step is
        /// integer 255 / (colorsNo - 1). Two colours give step 255 (0 and 255), and sixteen give
        /// step 17 (0, 17, …, 255). Other counts can stop short of white: five colours give step 63
        /// and the values 0, 63, 126, 189, 252. imageType becomes 1 for a two-colour palette and 2
        /// otherwise.
        /// </summary>
        protected internal void setBitmapPalette()
        {
            int i;
            int grayVal;

            grayVal = 0;
            int step = 255 / (colorsNo - 1);
            for ( i = 0; i <= colorsNo - 1; i++ )
            {
                bitmapInfo.bmiColors[i] = LorlaRel.RTL.__Global.RGB((Byte)grayVal,
                                                                    (Byte)grayVal,
                                                                    (Byte)grayVal
                                                                   );
                grayVal += (Byte)step;
            }

            if ( colorsNo == 2 )
                imageType = 1;
            else
                imageType = 2;
        }

        /// <summary>
        /// Rewrites palette entries so that a channel found to be zero is stored as 1. This matches
        /// full2Gray, which lifts a gray of 0 to 1. Each test repacks the entry from the r, g and b
        /// read at the top of the iteration. The components are passed blue, green, red, the same
        /// order the other palette methods use to rebuild entries.
        /// </summary>
        protected internal void makeBitmapPaletteSafe()
        {
            int i;
            Byte r, g, b;

            for (i = 0; i <= colorsNo - 1; i++)
            {
                // The Byte cast keeps only bits 16–23 here, so no mask is needed.
                r = (Byte)((bitmapInfo.bmiColors[i] >> 16));
                g = (Byte)((bitmapInfo.bmiColors[i] >> 8) & 0x00ff);
                b = (Byte)(bitmapInfo.bmiColors[i] & 0x00ff);

                if (r == 0)
                    bitmapInfo.bmiColors[i] = LorlaRel.RTL.__Global.RGB(b, g, 1);
                if (g == 0)
                    bitmapInfo.bmiColors[i] = LorlaRel.RTL.__Global.RGB(b, 1, r);
                if (b == 0)
                    bitmapInfo.bmiColors[i] = LorlaRel.RTL.__Global.RGB(1, g, r);
            }
        }

        /// <summary>
        /// Chooses rowsNr, the number of horizontal strips the drawing is split into; the extent
        /// methods divide by it. Progressive view uses 1 strip on screen and 16 otherwise. Without
        /// progressive view, partial transparency uses 1 strip and anything else uses 8. A needed
        /// transform or antialiasing then forces a single strip.
        /// </summary>
        protected internal void calcRowsNr()
        {

            if (isProgressiveView)
                if (Viewer.InScreenContext)
                    rowsNr = 1;
                else
                    rowsNr = 16;
            else
                if (isPartialTransparent)
                rowsNr = 1;
            else
                rowsNr = 8;
            
            long height, width, bitmap;
            GDIRect rect;
            bool ntrans = transformNeed();

            if ( ntrans || FAntialias ) rowsNr = 1;             

            // Sizes the strips against whichever of the destination and source rectangles is
            // shorter; when the heights are equal, the source is used.
            if (workDestRect.Bottom - workDestRect.Top < workSrcRect.Bottom - workSrcRect.Top)
                rect = workDestRect;
            else
                rect = workSrcRect;
            height = rect.Bottom - rect.Top + 1;

            // Collapses to one strip when the strips would average fewer than 4 lines each; for
            // example, height 30 with 8 strips gives 30 < 32, so rowsNr becomes 1.
            if (height < 4 * rowsNr)
                rowsNr = 1;

            if (rowsNr > 1)
            {
                // Estimates one strip's bytes as 3 bytes per pixel, two extra columns, and the
                // strip's row count rounded up.
                width = (rect.Right - rect.Left + 2) * 3;
                bitmap = width * ((height + rowsNr - 1) / rowsNr);
                // Doubles rowsNr until one strip fits in 1024000 bytes, and stops at one row per
                // strip. Example: Right-Left 3999 and height 4000 starting at 8 give width 12003.
                // Strips of 500 rows need 6001500 bytes, 250 rows need 3000750 and 125 rows need
                // 1500375. At 64 strips of 63 rows the estimate is 756189, so rowsNr stays 64.
                while (true)
                {
                    if (bitmap <= 1024000)
                        break;
                    else
                    {
                        rowsNr = 2 * rowsNr;
                        if (rowsNr >= height)
                        {
                            rowsNr = (int)height;
                            break;
                        }
                        else
                            bitmap = width * ((height + rowsNr - 1) / rowsNr);
                    }
                }
            }
        }

        /// <summary>
        /// Writes a straight ramp into one channel of a 256-entry triple table. Entries from
        /// X.Start to X.Stop take values running from Y.Start toward Y.Stop, stepped with an
        /// integer error counter instead of a division. _color selects the channel: 255 is red,
        /// 32768 is green and 16711680 is blue. Any other value writes nothing, although the loop
        /// still runs. Entries outside the X range keep their values.
        /// </summary>
        protected internal void setMapZone(ref TRGBTriple[] _pfrgbtrip, int _color, DRAROVEL_MapZone _zone)
        {
            int DX, DY, D, index, cnt, sign;

            DRAROVEL_MapZone zone;

            zone = new DRAROVEL_MapZone();

            // Only the low byte of each coordinate is used, which keeps indices and values in
            // 0..255; the 0x010101 that getMapZoneVal substitutes for zero becomes 1.
            zone.X.Start = _zone.X.Start & 0x00ff;
            zone.X.Stop = _zone.X.Stop & 0x00ff;
            zone.Y.Start = _zone.Y.Start & 0x00ff;
            zone.Y.Stop = _zone.Y.Stop & 0x00ff;

            // Only X is swapped, so the ramp still starts at Y.Start at the lower index and ends
            // at Y.Stop at the upper one.
            if (zone.X.Start > zone.X.Stop)
            {
                index = zone.X.Start;
                zone.X.Start = zone.X.Stop;
                zone.X.Stop = index;
            }

            DX = zone.X.Stop - zone.X.Start;

            DY = zone.Y.Stop - zone.Y.Start;
            // Direction moves into sign, and DY is made non-negative so that the error counter
            // only grows.
            if (DY > 0)
            {
                sign = 1;
            }
            else
                if (DY < 0)
                {
                    sign = -1;
                    DY = -DY;
                }
                else
                {
                    sign = 0;
                }

            D = zone.Y.Start;
            cnt = 0;

            for (index = zone.X.Start; index <= zone.X.Stop; index++)
            {
                switch ((_color))
                {
                    case 255:
                        _pfrgbtrip[index].rgbtRed = (Byte)D;
                        break;
                    case 32768:
                        _pfrgbtrip[index].rgbtGreen = (Byte)D;
                        break;
                    case 16711680:
                        _pfrgbtrip[index].rgbtBlue = (Byte)D;
                        break;
                }

                // Each entry adds DY to the counter, and every whole DX moves D one step. X 0..10
                // with Y 0..5 writes 0,0,1,1,2,2,3,3,4,4,5. X 0..2 with Y 0..10 writes 0,5,10.
                // When DX is 0, the single entry gets Y.Start.
                cnt += DY;
                if (DX > 0)
                {
                    while (true)
                    {
                        if (cnt < DX)
                            break;
                        else
                        {
                            cnt -= DX;
                            D += sign;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses up to four integers from _zonestr. The first two become the X range; a third sets
        /// both Y ends, or a third and fourth set Y start and stop. Returns true whenever at least
        /// two numbers are read. With exactly two numbers, _zone.Y keeps what the caller passed in,
        /// and the callers here reuse one zone across all entries of a list.
        /// </summary>
        protected internal bool getMapZoneVal(string _zonestr, ref DRAROVEL_MapZone _zone)
        {
            int count;
            int[] val;
            bool result;
            val = new int[4];

            result = false;
            
            count = __Global.str2int_array(_zonestr, ref val); 
            if (count >= 2)
            {
                // An X value whose low 24 bits are zero becomes 0x010101, while Y values are not
                // changed. Because setMapZone reads the low byte, an X of 0 ends up as index 1.
                if ((val[0] & 0x00ffffff) == 0)
                    val[0] = 65793;//0x00010101
                if ((val[1] & 0x00ffffff) == 0)
                    val[1] = 65793;

                _zone.X.Start = val[0];
                _zone.X.Stop = val[1];
                result = true;
            }

            if (count == 3)
            {
                _zone.Y.Start = val[2];
                _zone.Y.Stop = val[2];
            }
            else
                if (count == 4)
                {
                    _zone.Y.Start = val[2];
                    _zone.Y.Stop = val[3];
                }

            return result;
        }

        /// <summary>
        /// Resets corRGB to the identity, or with Inversion to 255 - x on every channel (200
        /// becomes 55). Later steps in prepFinalCorTable compose onto this table, so resetting it
        /// first keeps repeated rebuilds from stacking.
        /// </summary>
        protected internal void prepCorTbl()
        {

            int x;

            if (Params.Pixel.Inversion)
            {
                for (x = 0; x <= 255; x++)
                {
                    corRGB[x].rgbtBlue = (byte)(255 - x);
                    corRGB[x].rgbtGreen = (byte)(255 - x);
                    corRGB[x].rgbtRed = (byte)(255 - x);
                }
            }
            else
            {
                for (x = 0; x <= 255; x++)
                {
                    corRGB[x].rgbtBlue = (Byte)x;
                    corRGB[x].rgbtGreen = (Byte)x;
                    corRGB[x].rgbtRed = (Byte)x;
                }
            }
        }

        /// <summary>
        /// Builds mapRGB starting from the identity. modifyBitmapLand receives each channel offset
        /// plus brightness, and the contrast. The red, green and blue zone ramps follow in that
        /// order, and within a list a later zone overwrites an earlier one where their ranges
        /// overlap.
        /// </summary>
        protected internal void prepColorMapTbl()
        {

            int idx;

            DRAROVEL_MapZone zone;

            zone = new DRAROVEL_MapZone();

            for (idx = 0; idx <= 255; idx++)
            {
                mapRGB[idx].rgbtRed = (Byte)idx;
                mapRGB[idx].rgbtGreen = (Byte)idx;
                mapRGB[idx].rgbtBlue = (Byte)idx;
            }

            modifyBitmapLand(ref mapRGB,
                               Params.Pixel.Red + Params.Pixel.Brightness,
                               Params.Pixel.Green + Params.Pixel.Brightness,
                               Params.Pixel.Blue + Params.Pixel.Brightness,
                               Params.Pixel.Contrast);

            if (Params.Pixel.RedMapZones.Count > 0)
                for (idx = 0; idx <= Params.Pixel.RedMapZones.Count - 1; idx++)
                {
                    if (getMapZoneVal(Params.Pixel.RedMapZones[idx], ref zone))
                        setMapZone(ref mapRGB, 255, zone);
                }

            if (Params.Pixel.GreenMapZones.Count > 0)
                for (idx = 0; idx <= Params.Pixel.GreenMapZones.Count - 1; idx++)
                {
                    if (getMapZoneVal(Params.Pixel.GreenMapZones[idx], ref zone))
                        setMapZone(ref mapRGB, 32768, zone);
                }

            if (Params.Pixel.BlueMapZones.Count > 0)
                for (idx = 0; idx <= Params.Pixel.BlueMapZones.Count - 1; idx++)
                {
                    if (getMapZoneVal(Params.Pixel.BlueMapZones[idx], ref zone))
                        setMapZone(ref mapRGB, 16711680, zone);
                }

            // Each corRGB output is used as an index into mapRGB, so whatever corRGB held on entry
            // is applied before the colour map. For example, with inversion and mapRGB[55].rgbtRed
            // of 60, corRGB[200].rgbtRed becomes 60.
            for (idx = 0; idx <= 255; idx++)
            {
                corRGB[idx].rgbtRed =mapRGB[corRGB[idx].rgbtRed].rgbtRed;
                corRGB[idx].rgbtGreen = mapRGB[corRGB[idx].rgbtGreen].rgbtGreen;
                corRGB[idx].rgbtBlue =  mapRGB[corRGB[idx].rgbtBlue].rgbtBlue;
            }
        }

        /// <summary>
        /// Builds corFullRGB and the flags in isCorFullRGB that fullRGBCorrection uses. Each zone
        /// needs three RGB tokens: two range ends and a target. For each byte lane, the inclusive
        /// range between the ends maps to the target's byte and is flagged. Example: 0x102030,
        /// 0x405060 and 0x0A0B0C map red 0x10..0x40 to 0x0A, green 0x20..0x50 to 0x0B and blue
        /// 0x30..0x60 to 0x0C. Only corFullRGB is reset; this method sets isCorFullRGB flags but
        /// never clears them.
        /// </summary>
        protected internal void prepFullRGBMapTbl()
        {

            int zone_no, x, crange, color, color1, color2;
            int r, g, b;
            T_ParseZones tokens;
            object obj;

            for (zone_no = 0; zone_no <= 255; zone_no++)
            {
                corFullRGB[zone_no].rgbtRed = (Byte)zone_no;
                corFullRGB[zone_no].rgbtGreen = (Byte)zone_no;
                corFullRGB[zone_no].rgbtBlue = (Byte)zone_no;
            }

            if (Params.Pixel.FullRGBMapZones.Count > 0)
            {
                for (zone_no = 0; zone_no <= Params.Pixel.FullRGBMapZones.Count - 1; zone_no++)
                {
                    tokens = new T_ParseZones(Params.Pixel.FullRGBMapZones[zone_no]);
                    // Entries with fewer than three tokens are freed and skipped. FreeObject takes
                    // an object by ref, so the parser goes through obj and is cast back
                    // afterwards.
                    if (tokens.Count < 3)
                    {
                        obj = tokens;
                        __Global.FreeObject(ref obj);
                        tokens = (T_ParseZones)obj;
                        continue;
                    }

                    color = (int)tokens.ReadRGB(0);
                    // A range end equal to 0x010101 counts as 0; the target color2 is used as
                    // read.
                    if (color == 65793)//0x00010101
                        color = 0;

                    color1 = (int)tokens.ReadRGB(1);
                    if (color1 == 65793)
                        color1 = 0;

                    color2 = (int)tokens.ReadRGB(2);

                    r = color >> 16;
                    g = color1 >> 16;
                    b = color2 >> 16;
                    // The two ends may come in either order, and the swap makes the loop run
                    // upward.
                    if (r > g)
                    {
                        crange = r;
                        r = g;
                        g = crange;
                    }
                    for (x = r; x <= g; x++)
                    {
                        corFullRGB[x].rgbtRed = (Byte)b;
                        isCorFullRGB[x].rgbtRed = 1;
                    }

                    r = (color >> 8) & 0x00ff;
                    g = (color1 >> 8) & 0x00ff;
                    b = (color2 >> 8) & 0x00ff;
                    if (r > g)
                    {
                        crange = r;
                        r = g;
                        g = crange;
                    }
                    for (x = r; x <= g; x++)
                    {
                        corFullRGB[x].rgbtGreen = (Byte)b;
                        isCorFullRGB[x].rgbtGreen = 1;
                    }

                    r = color & 0x00ff;
                    g = color1 & 0x00ff;
                    b = color2 & 0x00ff;
                    if (r > g)
                    {
                        crange = r;
                        r = g;
                        g = crange;
                    }
                    for (x = r; x <= g; x++)
                    {
                        corFullRGB[x].rgbtBlue = (Byte)b;
                        isCorFullRGB[x].rgbtBlue = 1;
                    }

                    obj = tokens;
                    __Global.FreeObject(ref obj);
                    tokens = (T_ParseZones)obj;
                }
            }
        }
        /// <summary>
        /// Rebuilds mapGray2RGB, which maps a gray level to a colour, starting from the identity.
        /// For each GrayMapZones entry, X is the gray input range and the Y colours are split into
        /// three bytes. Each byte is ramped into its own channel, so a band of grays can turn into
        /// a colour gradient.
        /// </summary>
        protected internal void prepGrayMapTbl()
        {

            int zone_no;
            DRAROVEL_MapZone zone, maszone;
            TRGBTriple[] mp;

            zone = new DRAROVEL_MapZone();
            maszone = new DRAROVEL_MapZone();
            mp = new TRGBTriple[256];

            // mp now refers to mapGray2RGB. Arrays are reference types, so setMapZone's writes
            // through mp land in mapGray2RGB; the array allocated above is not kept.
            mp = mapGray2RGB;

            for (zone_no = 0; zone_no <= 255; zone_no++)
            {
                mapGray2RGB[zone_no].rgbtRed = (Byte)zone_no;
                mapGray2RGB[zone_no].rgbtGreen = (Byte)zone_no;
                mapGray2RGB[zone_no].rgbtBlue = (Byte)zone_no;
            }

            if (Params.Pixel.GrayMapZones.Count > 0)
            {
                for (zone_no = 0; zone_no <= Params.Pixel.GrayMapZones.Count - 1; zone_no++)
                {
                    if (getMapZoneVal(Params.Pixel.GrayMapZones[zone_no], ref zone))
                    {
                        // X is passed raw because setMapZone masks it; each call takes its Y pair
                        // from one byte of the zone's two colours.
                        maszone.X = zone.X;
                        maszone.Y.Start = LorlaRel.RTL.__Global.GetBValue((uint)zone.Y.Start);
                        maszone.Y.Stop = LorlaRel.RTL.__Global.GetBValue((uint)zone.Y.Stop);
                        setMapZone(ref mp, 255, maszone);
                        maszone.Y.Start = LorlaRel.RTL.__Global.GetGValue((uint)zone.Y.Start);
                        maszone.Y.Stop = LorlaRel.RTL.__Global.GetGValue((uint)zone.Y.Stop);
                        setMapZone(ref mp, 32768, maszone);
                        maszone.Y.Start = LorlaRel.RTL.__Global.GetRValue((uint)zone.Y.Start);
                        maszone.Y.Stop = LorlaRel.RTL.__Global.GetRValue((uint)zone.Y.Stop);
                        setMapZone(ref mp, 16711680, maszone);
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: corRGB is reset first and every later step builds on it. The gray map is
        /// rebuilt only when makeGrayMap is set and either grayscale output is requested or the
        /// image is already gray.
        /// </summary>
        protected internal void prepFinalCorTable()
        {

            prepCorTbl();
            if ( Params.Pixel.Histogram && isBasicHistogram )
                histEqPav();
            if ( makeRGBMap )
                prepColorMapTbl();
            if ( Params.Pixel.GrayScale )
                prepFullGrayTable();
            if ( (makeGrayMap) && ((Params.Pixel.GrayScale ) || isGrayScaleImage ) )
                prepGrayMapTbl();
        }

        /// <summary>
        /// Returns the source band for strip _r across the full width of workSrcRect. The top is
        /// Trunc(YMin), and the bottom is one less than Round(0.4999 + YMax). For example, YMax 125
        /// gives 124 and YMax 125.3 gives 125, so strips with whole-number bounds meet with no gap
        /// or overlap. The rectangle is also stored in partSrcRect.
        /// </summary>
        protected internal virtual GDIRect getImgViewRect(int _r)
        {

            DRAROVEL_Extent extent = getImgViewExtent(_r);

            GDIRect result
                = LorlaRel.RTL.__Global.Rect( workSrcRect.Left,
                                 (int)LorlaRel.RTL.__Global.Trunc(extent.YMin),
                                 workSrcRect.Right,
                                 (int)(LorlaRel.RTL.__Global.Round(0.4999 + extent.YMax) - 1)
                               );

            partSrcRect = result;

            return result;
        }

        /// <summary>
        /// Returns the screen band for strip _r. Extent Y grows upward while device rows grow
        /// downward from workDestRect.Top, so the band's top is offset by how far its YMax lies
        /// below workScrExtent.YMax. Example: extent 0..100, four strips and Top 10 put strip 0
        /// (75..100) on rows 10..34 and strip 1 (50..75) on rows 35..59.
        /// </summary>
        protected internal GDIRect getScrViewRect(int _r)
        {

            DRAROVEL_Extent extent = getScrViewExtent(_r);

            GDIRect result
                = LorlaRel.RTL.__Global.Rect( workDestRect.Left,
                                 (int)(workDestRect.Top + (LorlaRel.RTL.__Global.Trunc(workScrExtent.YMax)
                                                           - LorlaRel.RTL.__Global.Trunc(extent.YMax)
                                                          )
                                      ),
                                 workDestRect.Right,
                                 (int)(workDestRect.Top + LorlaRel.RTL.__Global.Round(0.4999 + workScrExtent.YMax)
                                                        - (LorlaRel.RTL.__Global.Trunc(extent.YMin)) - 1
                                      )
                               );

            return result;
        }

        /// <summary>
        /// Splits workImgExtent into rowsNr equal bands counted up from YMin, each keeping the full
        /// X span. For example, YMin 0, YMax 1000 and rowsNr 8 give bands of 125, so _r 2 covers
        /// 250..375. rowsNr must already be set by calcRowsNr.
        /// </summary>
        protected internal DRAROVEL_Extent getImgViewExtent(int _r)
        {
            double row_height = (workImgExtent.YMax - workImgExtent.YMin) / rowsNr;

            DRAROVEL_Extent result = new DRAROVEL_Extent();
            result.XMax = workImgExtent.XMax;
            result.XMin = workImgExtent.XMin;

            result.YMin = workImgExtent.YMin + _r * row_height;
            result.YMax = result.YMin + row_height;

            return result;
        }

        /// <summary>
        /// Makes the same split of workScrExtent but counts down from YMax, so strip 0 is the
        /// highest band and pairs with source strip 0 in getScrViewRect.
        /// </summary>
        protected internal DRAROVEL_Extent getScrViewExtent(int _r)
        {
            double row_height = (workScrExtent.YMax - workScrExtent.YMin) / rowsNr;

            DRAROVEL_Extent result = new DRAROVEL_Extent();

            result.XMax = workScrExtent.XMax;

            result.YMax = workScrExtent.YMax - (_r * row_height);
            result.YMin = result.YMax - row_height;

            result.XMin = workScrExtent.XMin;

            return result;
        }

        /// <summary>
        /// Converts _bytes of 24-bit pixels in place starting at _offset; bytes short of a whole
        /// pixel at the end are left alone. Each channel first goes through corRGB. The gray is the
        /// sum of three paletteCpy lookups, one field per channel, and the Byte cast keeps the low
        /// 8 bits of that sum. A result of 0 is lifted to 1. With makeGrayMap the gray indexes
        /// mapGray2RGB; otherwise it is copied to all three bytes.
        /// </summary>
        protected internal void full2Gray(ref Byte[] _buffer, int _offset, int _bytes)
        {
            int idx;
            int cnt;
            int rows;

            rows = _bytes / 3;
            cnt = 0;
            for (idx = 1; idx <= rows; idx++)
            {
                Byte r_byte, g_byte, b_byte, pixel;

                // Byte +2 is red, +1 is green and +0 is blue, the same order every buffer method
                // in this class uses.
                r_byte = corRGB[_buffer[_offset + cnt + 2]].rgbtRed;
                g_byte = corRGB[_buffer[_offset + cnt + 1]].rgbtGreen;
                b_byte = corRGB[_buffer[_offset + cnt]].rgbtBlue;
                pixel = (Byte)(paletteCpy[r_byte].rgbRed
                                + paletteCpy[g_byte].rgbGreen
                                + paletteCpy[b_byte].rgbBlue
                              );
                if (pixel == 0)
                    pixel = 1;
                if (makeGrayMap)
                {
                    _buffer[_offset + cnt + 2] = mapGray2RGB[pixel].rgbtRed;
                    _buffer[_offset + cnt + 1] = mapGray2RGB[pixel].rgbtGreen;
                    _buffer[_offset + cnt] = mapGray2RGB[pixel].rgbtBlue;
                }
                else
                {
                    _buffer[_offset + cnt] = pixel;
                    _buffer[_offset + cnt + 1] = pixel;
                    _buffer[_offset + cnt + 2] = pixel;
                }
                cnt = cnt + 3;
            }
        }

        /// <summary>
        /// Runs each channel of every whole pixel through corRGB. The array parameter is a
        /// reference, so the caller's buffer changes even though it is not passed by ref.
        /// </summary>
        protected internal void fullCorrection(Byte[] _buffer, int _offset, int _bytes)
        {
            int idx;
            int rows;

            rows = _bytes / 3;
            for (idx = 0; idx <= rows - 1; idx++)
            {
                _buffer[_offset + 3 * idx + 2] = corRGB[_buffer[_offset + 3 * idx + 2]].rgbtRed;
                _buffer[_offset + 3 * idx + 1] = corRGB[_buffer[_offset + 3 * idx + 1]].rgbtGreen;
                _buffer[_offset + 3 * idx] = corRGB[_buffer[_offset + 3 * idx]].rgbtBlue;
            }
        }

        /// <summary>
        /// Replaces a pixel only when all three of its channel values are flagged in isCorFullRGB.
        /// The flags are kept per channel, so they may come from different zones. A pixel that
        /// passes takes each channel's own corFullRGB entry, and any other pixel is left unchanged.
        /// </summary>
        protected internal void fullRGBCorrection(Byte[] _buffer, int _offset, int _bytes)
        {
            int idx;
            int rows;

            rows = _bytes / 3;
            for (idx = 0; idx <= rows - 1; idx++)
            {
                if ((isCorFullRGB[_buffer[_offset + 3 * idx + 2]].rgbtRed == 1)
                      && (isCorFullRGB[_buffer[_offset + 3 * idx + 1]].rgbtGreen == 1)
                      && (isCorFullRGB[_buffer[_offset + 3 * idx]].rgbtBlue == 1)
                   )
                {
                    _buffer[_offset + 3 * idx + 2] = corFullRGB[_buffer[_offset + 3 * idx + 2]].rgbtRed;
                    _buffer[_offset + 3 * idx + 1] = corFullRGB[_buffer[_offset + 3 * idx + 1]].rgbtGreen;
                    _buffer[_offset + 3 * idx] = corFullRGB[_buffer[_offset + 3 * idx]].rgbtBlue;
                }
            }
        }

        /// <summary>
        /// Weights 0.35, 0.45 and 0.2 add up to 1, so the weighted gray stays within 0..255 before
        /// truncation. With makeGrayMap the gray is recoloured through mapGray2RGB; otherwise all
        /// three channels get the same value. The arguments go blue, green, red, matching how the
        /// entry was unpacked.
        /// </summary>
        protected internal void colorPalette2Gray()
        {
            int idx; Byte c;
            TRGBQuad rgbquad;

            for (idx = 0; idx <= colorsNo - 1; idx++)
            {
                rgbquad.rgbRed = (Byte)(bitmapInfo.bmiColors[idx] >> 16);
                rgbquad.rgbGreen = (Byte)((bitmapInfo.bmiColors[idx] >> 8) & 0x00ff);
                rgbquad.rgbBlue = (Byte)(bitmapInfo.bmiColors[idx] & 0x00ff);
                c = (Byte)LorlaRel.RTL.__Global.Trunc(0.35 * rgbquad.rgbRed
                                          + 0.45 * rgbquad.rgbGreen
                                          + 0.2 * rgbquad.rgbBlue
                                        );
                if (makeGrayMap)
                    bitmapInfo.bmiColors[idx] = LorlaRel.RTL.__Global.RGB(mapGray2RGB[c].rgbtBlue, mapGray2RGB[c].rgbtGreen, mapGray2RGB[c].rgbtRed);
                else
                    bitmapInfo.bmiColors[idx] = LorlaRel.RTL.__Global.RGB(c, c, c);
            }
        }

        /// <summary>
        /// Sets each channel of the first colorsNo entries to 255 minus its value; for example, red
        /// 255, green 128 and blue 0 become 0, 127 and 255.
        /// </summary>
        protected internal void inversePalette()
        {
            int idx;
            TRGBQuad rgbquad;

            for (idx = 0; idx <= colorsNo - 1; idx++)
            {
                rgbquad.rgbRed = (Byte)(bitmapInfo.bmiColors[idx] >> 16);
                rgbquad.rgbGreen = (Byte)((bitmapInfo.bmiColors[idx] >> 8) & 0x00ff);
                rgbquad.rgbBlue = (Byte)(bitmapInfo.bmiColors[idx] & 0x00ff);
                bitmapInfo.bmiColors[idx] = LorlaRel.RTL.__Global.RGB((Byte)(255 - rgbquad.rgbBlue),
                                                         (Byte)(255 - rgbquad.rgbGreen),
                                                         (Byte)(255 - rgbquad.rgbRed)
                                                        );
            }
        }

        /// <summary>
        /// Applies mapRGB to the palette for each enabled channel flag. Each pass sweeps all
        /// colorsNo entries and rewrites them with only that channel mapped. The local array refers
        /// to bitmapInfo.bmiColors, so the palette is changed in place.
        /// </summary>
        protected internal void mapPalette()
        {
            int idx;

            uint[] _pbitmap = bitmapInfo.bmiColors;

            if (makeRedMap)
                for (idx = 0; idx <= colorsNo - 1; idx++)
                {
                    _pbitmap[idx] = LorlaRel.RTL.__Global.RGB(
                                                (Byte)(_pbitmap[idx] & 0x00ff),
                                                LorlaRel.RTL.__Global.GetGValue(_pbitmap[idx]),
                                                mapRGB[(Byte)(_pbitmap[idx] >> 16)].rgbtRed
                                                );
                }
            if (makeGreenMap)
                for (idx = 0; idx <= colorsNo - 1; idx++)
                {
                    _pbitmap[idx] = LorlaRel.RTL.__Global.RGB(
                                                (Byte)(_pbitmap[idx] & 0x00ff),
                                                mapRGB[LorlaRel.RTL.__Global.GetGValue(_pbitmap[idx])].rgbtGreen,
                                                (Byte)(_pbitmap[idx] >> 16 & 0x00ff)
                                                );
                }
            if (makeBlueMap)
                for (idx = 0; idx <= colorsNo - 1; idx++)
                {
                    _pbitmap[idx] = LorlaRel.RTL.__Global.RGB(
                                                mapRGB[(Byte)(_pbitmap[idx] & 0x00ff)].rgbtBlue,
                                                LorlaRel.RTL.__Global.GetGValue(_pbitmap[idx]),
                                                (Byte)(_pbitmap[idx] >> 16 & 0x00ff)
                                                );
                }
        }

        /// <summary>
        /// Copies the first colorsNo entries into paletteCpy as separate bytes with the reserved
        /// byte set to 0; full2Gray reads from this copy. Slots past colorsNo keep their old
        /// contents.
        /// </summary>
        protected internal void copyPalette()
        {
            int idx;
            uint[] _pbitmap = bitmapInfo.bmiColors;

            for (idx = 0; idx <= colorsNo - 1; idx++)
            {
                paletteCpy[idx].rgbBlue = (Byte)(_pbitmap[idx] & 0x00ff);
                paletteCpy[idx].rgbGreen = (Byte)((_pbitmap[idx] >> 8) & 0x00ff);
                paletteCpy[idx].rgbRed = (Byte)(_pbitmap[idx] >> 16);
                paletteCpy[idx].rgbReserved = 0;
            }
        }

        /// <summary>
        /// Makes the same byte-split copy into palette2ndCpy.
        /// </summary>
        protected internal void copy2ndPalette()
        {
            int idx;
            uint[] _pbitmap = bitmapInfo.bmiColors;

            for (idx = 0; idx <= colorsNo - 1; idx++)
            {
                palette2ndCpy[idx].rgbBlue = (Byte)(_pbitmap[idx] & 0x00ff);
                palette2ndCpy[idx].rgbGreen = (Byte)((_pbitmap[idx] >> 8) & 0x00ff);
                palette2ndCpy[idx].rgbRed = (Byte)(_pbitmap[idx] >> 16);
                palette2ndCpy[idx].rgbReserved = 0;
            }
        }

        /// <summary>
        /// Fills _maskpixels as a 24-bit image with the same layout as _pixelstart. A pixel that
        /// counts as transparent is written as 255,255,255 and any other pixel as 0,0,0. Both
        /// buffers must hold biHeight rows of size bytes each.
        /// </summary>
        protected internal void get24bAndMask(Byte[] _pixelstart, Byte[] _maskpixels)
        {

            int row, col, inx, kx, size;
            Byte[] ps;
            Byte r, b, g, rc;

            ps = _maskpixels;
            // Row stride rounded up to 4 bytes, since (w + 1) * 3 equals 3w + 3. For example,
            // width 5 gives 18 / 4 * 4 = 16 bytes: 15 pixel bytes and 1 byte of padding.
            size = (bitmapInfo.bmiHeader.biWidth + 1) * 3 / 4 * 4;
            kx = 0;
            if (isPartialTransparent)
            {
                int m;
                int alpha;
                bool chk;
                long transparent;

                m = 0;

                // When transparent zones exist, the colour tables can force alpha to 0 on top of
                // the alpha buffer.
                if (Params.Pixel.TransparentZones.Count > 0)
                    chk = true;
                else
                    chk = false;

                for (row = 1; row <= bitmapInfo.bmiHeader.biHeight; row++)
                {
                    for (col = 0; col <= bitmapInfo.bmiHeader.biWidth - 1; col++)
                    {
                        inx = kx + 3 * col;

                        if (chk)
                        {
                            int i;

                            i = kx + 3 * col;
                            r = _pixelstart[i + 2];
                            b = _pixelstart[i + 1];
                            g = _pixelstart[i + 0];
                            // A pixel matches when the bitwise AND of its red, green and blue
                            // table entries, looked up from bytes +2, +1 and +0, is nonzero.
                            transparent = (redTransp[r] & greenTransp[b] & blueTransp[g]);
                            if (transparent != 0)
                                alpha = 0;
                            else
                                alpha = alphaBuffer[m + col];
                        }
                        else
                            alpha = alphaBuffer[m + col];

                        // Alpha below 10 counts as transparent and is written white in the mask.
                        if (alpha < 10)
                        {
                            ps[inx + 2] = 255;
                            ps[inx + 1] = 255;
                            ps[inx + 0] = 255;
                        }
                        else
                        {
                            ps[inx + 2] = 0;
                            ps[inx + 1] = 0;
                            ps[inx + 0] = 0;
                        }
                    }
                    kx += size;
                    // alphaBuffer holds one byte per pixel with no padding, so m steps by biWidth
                    // while kx steps by the padded size.
                    m += bitmapInfo.bmiHeader.biWidth;
                }
            }
            else
            {
                // Without partial transparency, only the colour tables decide which pixels are
                // transparent.
                long transparent;

                for (row = 1; row <= bitmapInfo.bmiHeader.biHeight; row++)
                {
                    for (col = 0; col <= bitmapInfo.bmiHeader.biWidth - 1; col++)
                    {
                        int i;

                        i = kx + 3 * col;
                        inx = kx + 3 * col;
                        rc = _pixelstart[i + 2];
                        b = _pixelstart[i + 1];
                        g = _pixelstart[i + 0];
                        transparent = (redTransp[rc] & greenTransp[b] & blueTransp[g]);
                        if (transparent != 0)
                        {
                            ps[inx + 2] = 255;
                            ps[inx + 1] = 255;
                            ps[inx + 0] = 255;
                        }
                        else
                        {
                            ps[inx + 2] = 0;
                            ps[inx + 1] = 0;
                            ps[inx + 0] = 0;
                        }
                    }
                    kx += size;
                }
            }
        }
    }
}
