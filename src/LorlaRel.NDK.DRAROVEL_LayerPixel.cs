/*
 * Renders 24-bit pixel rows of a raster layer onto the viewer canvas and builds colour histograms
 * and equalisation tables from the same pixels. drawInternal clips the requested map extent to the
 * layer and sizes a row buffer. For each horizontal band it then reads or transforms pixels into
 * that buffer, optionally masks transparent colours through get24bOrMask, and stretches the band
 * onto the canvas. makeHistogram clears the histograms with histClear and samples rows through
 * prepRGBHist. histEqPav and paletteHistEqPav then turn the gray histogram into the corRGB mapping
 * and the palette. The redTransp, greenTransp and blueTransp tables are shared by the drawing and
 * histogram paths: a pixel counts as transparent only when the AND of its three entries is
 * nonzero.
 */
using System;
using System.Runtime.InteropServices;

using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    public partial class DRAROVEL_LayerPixel :
        DRAROVEL_LayerAbstract
    {
        #region protected
            /// <summary>
            /// Copies a band of 24-bit pixels into maskpixels, writing 0,0,0 for every pixel judged
            /// transparent. The band is bitmapInfo.bmiHeader.biHeight rows of biWidth pixels. Reads
            /// and writes use the same offsets, so the copy also works when both arrays are the
            /// same buffer.
            /// </summary>
            protected internal void get24bOrMask(
                byte[] _pixelstart,
                byte[] _maskpixels
            )
            {
                if(CodeGuard.Current.IsSet(11876))
                    return;

                int line1s;
                int line2s;
                int bitlinewidth;
                Boolean makezones;
                byte[] pixelstart = _pixelstart;
                byte[] maskpixels = _maskpixels;
                int line, pixel;
                int p;
                byte r, g, b;
                byte alpha;
                long maskInArray;
                int maskp;

                Byte[] ap = alphaBuffer;

                maskp = 0;
                // Row stride in bytes, rounded up to a multiple of four. For example, a width of 5
                // gives (6*3)/4*4 = 16 bytes: 15 bytes of pixel data plus 1 byte of padding.
                bitlinewidth = ((bitmapInfo.bmiHeader.biWidth+ 1) * 3) / 4 * 4;
                p = 0;
                if( isPartialTransparent ) {
                    var alphaPos = 0;
                    // Colour zones are applied on top of the alpha only when zones are configured
                    // and the layer is not drawn through the effective partial-transparency path.
                    makezones = Params.Pixel.TransparentZones.Count > 0 && !isEffectivePartialTransparent;
                    for( line = 1 ;line <= bitmapInfo.bmiHeader.biHeight ;line ++) {
                        for( pixel = 0 ;pixel <= bitmapInfo.bmiHeader.biWidth- 1 ;pixel ++) {
                            line2s = p+3*pixel;
                            line1s = p+3*pixel;
                            if( makezones ) {
                                line1s = p+3*pixel;
                                b = pixelstart[line1s+2];
                                g = pixelstart[line1s+1];
                                r = pixelstart[line1s+0];
                                // The three lookups are ANDed, so a pixel is masked only when all
                                // three tables flag its byte values; a single zero entry keeps the
                                // pixel.
                                maskInArray = redTransp[b]& greenTransp[g]& blueTransp[r];
                                if( maskInArray != 0 )
                                    alpha = 0;
                                else
                                    alpha = alphaBuffer[alphaPos+pixel];
                            }
                            else
                            alpha = alphaBuffer[alphaPos+pixel];
                            // Alpha values below 10 count as fully transparent and the pixel is
                            // blacked out; any higher alpha keeps the original colour.
                            if( alpha < 10 )
                            {
                                maskpixels[line2s+2]= 0;
                                maskpixels[line2s+1]= 0;
                                maskpixels[line2s+0]= 0;
                            }
                            else
                            {
                                maskpixels[line2s+2]= pixelstart[line1s+2];
                                maskpixels[line2s+1]= pixelstart[line1s+1];
                                maskpixels[line2s+0]= pixelstart[line1s+0];
                            }
                        }
                        p+=  bitlinewidth;
                        // The alpha buffer holds one byte per pixel with no row padding, so it
                        // advances by the width while p advances by the padded stride.
                        alphaPos+=  bitmapInfo.bmiHeader.biWidth;
                    }
                }
                else
                {
                for( line = 1 ;line <= bitmapInfo.bmiHeader.biHeight ;line ++) {
                    for( pixel = 0 ;pixel <= bitmapInfo.bmiHeader.biWidth- 1 ;pixel ++) {
                    line2s = p+3*pixel;
                    line1s = p+3*pixel;
                    b = pixelstart[line1s+2];
                    g = pixelstart[line1s+1];
                    r = pixelstart[line1s+0];
                    maskInArray = redTransp[b] & greenTransp[g] & blueTransp[r];
                    if( maskInArray!=0
                    )
                    {
                        maskpixels[line2s+2]= 0;
                        maskpixels[line2s+1]= 0;
                        maskpixels[line2s+0]= 0;
                        // Without partial transparency, a masked pixel also gets a zero entry in
                        // alphaBuffer, when that buffer exists, so later alpha users see it as
                        // transparent.
                        if( ap!=null
                        )
                             ap[maskp+pixel]=0;
                    }
                    else
                    {
                        maskpixels[line2s+2]= pixelstart[line1s+2];
                        maskpixels[line2s+1]= pixelstart[line1s+1];
                        maskpixels[line2s+0]= pixelstart[line1s+0];
                    }
                    }
                    p+=  bitlinewidth;
                    maskp+=  bitmapInfo.bmiHeader.biWidth;
                }
                }
            }

            /// <summary>
            /// Uses a negative zoom, which makes the overload sample a fixed 200 rows.
            /// </summary>
            protected internal void makeHistogram(
             )
            {
                makeHistogram(-1.0);
            }

            /// <summary>
            /// Rebuilds the histograms from a vertical sample of the image. The number of sampled
            /// rows is 200 when _zoom is negative; otherwise it is baseCellHeight times _zoom
            /// clamped to 1. Either way it is capped at baseCellHeight, and a zero or very small
            /// zoom samples no rows.
            /// </summary>
            protected internal void makeHistogram(
                 double _zoom
            )
            {
                if(CodeGuard.Current.IsSet(11880))
                    return;

                int WorkBitmapHeight;
                int gY;
                int bY;
                int linesNr;
                Byte[] buffer;
                double scale;

                buffer = null ;

                Alive() ;

                histClear();
                if( _zoom < 0 )
                    WorkBitmapHeight = 200;
                else
                {
                    if( _zoom > 1.0 )
                        scale =1;
                    else
                        scale =_zoom;
                    WorkBitmapHeight = (int)( Trunc( baseCellHeight*scale) );
                }
                if( WorkBitmapHeight > baseCellHeight )
                    WorkBitmapHeight = baseCellHeight;

                // Error-accumulator row picker: linesNr gains WorkBitmapHeight on every step and a
                // row is sampled each time it reaches baseCellHeight. With baseCellHeight 1000 and
                // 200 rows requested, this samples roughly every fifth row until gY reaches 200.
                gY = 0;
                bY = 0;
                linesNr = FCellHeight;
                scale = setFileScale( WorkBitmapHeight,baseCellHeight );
                // The file view covers the whole image at the sampling scale, so getLineFunc can
                // read any sampled row.
                var fullFileExtent = Rect( 0, 0, (int)(Trunc((baseCellWidth - 1) * scale)), (int)(Trunc((baseCellHeight - 1) * scale)) );
                setFileView( fullFileExtent );
                SetLength( ref buffer, intLineWidth );
                Alive() ;
                if( buffer!=null
                )
                {
                while( gY < WorkBitmapHeight )
                {
                if( linesNr >= baseCellHeight )
                {
                    // Each sampled row has its shadow reset and is then read at scaled
                    // coordinates. Its bytes are added to the running histograms, and the gray
                    // histogram is recomputed each time.
                    resetShadow(Params.Pixel.GridShadow, (int)Trunc(bY * scale));
                    getLineFunc(ref buffer, 0, (int)Trunc(bY * scale), 0,
                        (int)Trunc(intLineWidth * scale));
                    prepRGBHist( buffer, (int)Trunc(intLineWidth*scale) );
                    linesNr -= baseCellHeight;
                    gY++;
                }
                linesNr += WorkBitmapHeight;
                bY++;
                }

                    buffer = null;
                }

                // Marks that the raw histograms are filled; histClear resets this flag.
                isBasicHistogram = true;

            }

            /// <summary>
            /// Equalises the palette from hisGray. Each level i is mapped to the midpoint of the
            /// quota bins its cumulative count passes through. The mapping is stored in
            /// corRGB[i].rgbtBlue and in hisBlue[i], so the blue histogram is overwritten. The
            /// palette colours are then nudged by a third of the shift.
            /// </summary>
            protected internal void paletteHistEqPav(
            )
            {
                if(CodeGuard.Current.IsSet(11884))
                    return;

                int i;
                int sumup;
                int roudPartSum;
                int idx;
                int pIdx;
                uint[] col  ;
                int je;

                col = bitmapInfo.bmiColors;

                sumup = 0;

                for( i = 0 ; i <= 255 ; i++ )
                    sumup += hisGray[i] ;

                // Per-bin quota: a total of 2550 samples gives 10 per output level. Fewer than 255
                // samples gives a quota of 0 and leaves the palette untouched.
                roudPartSum = sumup / 255;

                if( roudPartSum == 0 )
                    return ;

                pIdx = 0;
                int sum = 0;

                for( i = 0 ; i <= 255 ; i++ ) {
                    idx = pIdx;

                    sum += hisGray[i];
                    // Uses a strict comparison, so a cumulative sum exactly equal to the quota
                    // does not advance the output level. For example, with quota 10 and hisGray[0]
                    // = 25, pIdx goes 0→2 and level 0 maps to (0+2)/2 = 1. The leftover 5 carries
                    // into the next level.
                    while( sum > roudPartSum )
                    {
                        sum -= roudPartSum;
                        pIdx ++ ;
                    }
                    // While no output level has been reached yet, the quota grows by one per input
                    // level, which slows the start of the mapping.
                    if( pIdx == 0 )
                        roudPartSum ++ ;

                    je = pIdx;
                    sumup = ( idx + je ) / 2;
                    if( sumup > 255)
                        sumup = 255;

                    corRGB[i].rgbtBlue = (byte)sumup ;
                    hisBlue[i]= (byte)sumup;
                }

                for( i = 0 ; i <= 255 ; i++ ) {

                    // Levels left unchanged copy their colour straight from palette2ndCpy. Changed
                    // levels shift each channel by (mapped − i)/3, using integer division that
                    // truncates toward zero: a shift of −10 gives −3. Each result is clamped to
                    // 0..255.
                    if( corRGB[i].rgbtBlue != i )
                    {
                        sumup = ( palette2ndCpy[i].rgbRed + (-i + corRGB[i].rgbtBlue ) /3) ;
                        if( sumup < 0 )
                            sumup = 0;
                        else if( sumup  > 255  )
                            sumup = 255;
                        // Each of the three RGB calls rebuilds col[i] from two bytes read back out
                        // of col[i] plus one adjusted value, so the three steps must run in this
                        // order to keep the earlier replacements.
                        col[i] = RGB( (Byte)(col[i]), (Byte)(col[i] >> 8),
                                        (Byte)( sumup) );
                        sumup = (  palette2ndCpy[i].rgbGreen + (-i + corRGB[i].rgbtBlue ) /3);
                        if( sumup < 0 )
                            sumup = 0;
                        else if( sumup  > 255  )
                            sumup = 255;
                        col[i] = RGB( (Byte)(col[i] ),
                                        (Byte)sumup, (Byte)( col[i] >> 16 ));
                        sumup = ( palette2ndCpy[i].rgbBlue + (-i + corRGB[i].rgbtBlue ) /3 );
                        if( sumup < 0 )
                            sumup = 0;
                        else if( sumup  > 255  )
                            sumup = 255;
                        col[i] = RGB( (Byte)( sumup ), (Byte)(col[i] >> 8),
                                        (Byte)( col[i] >> 16 ));
                    }
                    else
                    {
                        col[i] = RGB( palette2ndCpy[i].rgbBlue,
                            palette2ndCpy[i].rgbGreen, palette2ndCpy[i].rgbRed );
                    }
                }
            }

            /// <summary>
            /// Builds the same equalisation mapping as paletteHistEqPav, but without the growing
            /// quota for leading levels. It writes the mapping into all three channels of corRGB,
            /// inverts it when isInverted is set, and then sets isHistogram.
            /// </summary>
            protected internal void histEqPav(
            )
            {
                if(!CodeGuard.Current.IsSet(11888))
                    return;

                int i;
                int sumup;
                int roudPartSum;
                int idx;
                int pIdx;
                int je;

                sumup = 0;

                for( i = 0 ; i <= 255 ; i++ ) {
                    sumup += hisGray[i];
                }

                roudPartSum = sumup / 255;

                // Fewer than 255 gray samples gives a zero quota; the method returns before
                // touching corRGB or isHistogram.
                if (roudPartSum == 0)
                    return;

                pIdx = 0;
                int sum = 0;

                for( i = 0 ; i <= 255 ; i++ ) {
                    idx = pIdx;

                    sum += hisGray[i];
                    while (sum > roudPartSum)
                    {
                        sum -= roudPartSum;
                        pIdx ++ ;
                    }

                    je = pIdx;
                    sumup = ( idx + je ) / 2;
                    if (sumup > 255)
                        sumup = 255;

                    corRGB[i].rgbtBlue = (byte)sumup;
                    corRGB[i].rgbtGreen = (byte)sumup;
                    corRGB[i].rgbtRed = (byte)sumup;
                }


                // Inversion happens after equalisation, so level i ends up at 255 minus its
                // equalised value.
                if( isInverted )
                {
                    for( i = 0 ; i <= 255 ; i++ ) {
                        corRGB[i].rgbtBlue =(byte)( 255-corRGB[i].rgbtBlue);
                        corRGB[i].rgbtGreen=(byte)( 255-corRGB[i].rgbtGreen);
                        corRGB[i].rgbtRed =(byte)( 255-corRGB[i].rgbtRed);
                    }
                }

                isHistogram = true;
            }

            /// <summary>
            /// Zeroes all four 256-entry histograms and both histogram flags. makeHistogram calls
            /// it before sampling because prepRGBHist only ever adds counts.
            /// </summary>
            protected internal void histClear(
             )
            {
                int i;

                for( i = 0 ; i <= 255 ; i++ ) {
                    hisRed[i]  = 0;
                    hisGreen[i]= 0;
                    hisBlue[i] = 0;
                    hisGray[i] = 0;
                }

                isHistogram=false ;
                isBasicHistogram = false ;
            }

            protected internal void histRGB2Gray(
            )
            {
                int i;

                // Gray weights add up to 1.0, so equal counts stay equal: red, green and blue
                // counts of 100 give a gray count of 100.
                for( i = 0 ; i <= 255 ; i++ ) {
                    hisGray[i] = (int)(Round(0.35*hisRed[i]+
                                    0.45*hisGreen[i]+0.2*hisBlue[i]));
                }

            }

            /// <summary>
            /// Adds _bytes/3 pixels to the histograms, taking bytes 0, 1 and 2 of each triple as
            /// blue, green and red. Any trailing bytes that do not form a full triple are ignored.
            /// </summary>
            protected internal void prepRGBHist(
                byte[] _buffer,
                int _bytes
            )
            {
                if(!CodeGuard.Current.IsSet(11892))
                    return;

                int i;
                long fCloudCode;

                int count = _bytes/ 3;

                for( i = 0 ; i <= count - 1 ; i++ ) {
					// Pixels flagged transparent by all three tables are left out of the counts,
					// so masked colours do not skew equalisation.
					fCloudCode = blueTransp[_buffer[3*i]] & greenTransp[_buffer[3*i+1]]
                        & redTransp[_buffer[3*i+2]];
					if (fCloudCode == 0)
					{
					    hisBlue[_buffer[ 3 * i ]]++ ;
                        hisGreen[_buffer[ 3 * i + 1 ]]++ ;
                        hisRed[_buffer[ 3 * i + 2 ]]++ ;
                    }
                }
                // Gray is recomputed from the full accumulated colour histograms, not just from
                // this buffer.
                histRGB2Gray() ;
            }

            /// <summary>
            /// Fills the 256-entry paletteCpy with a gray ramp weighted per channel. For example,
            /// entry 255 becomes red 89, green 114 and blue 51 after truncation.
            /// </summary>
            protected internal void prepFullGrayTable(
            )
            {
                if(!CodeGuard.Current.IsSet(11896))
                    return;

                int i;
                TRGBQuad[] palit;

                colorsNo = 256;
                palit=paletteCpy;

                for( i = 0 ; i <= colorsNo - 1 ; i++ ) {
                    palit[i].rgbRed = (byte) Trunc(0.35* i) ;
                    palit[i].rgbGreen = (byte) Trunc(0.45* i);
                    palit[i].rgbBlue = (byte) Trunc(0.2* i);
                }
            }

            /// <summary>
            /// Draws the part of the layer inside _extent onto Viewer.Canvas one horizontal band at
            /// a time. It returns true once any band has been blitted and false on every early
            /// exit. Drawing stops early when the hourglass check or the async state asks it to
            /// stop.
            /// </summary>
            protected internal   Boolean drawInternal(
                 DRAROVEL_Extent _extent
             )
            {
                Boolean result;
                DRAROVEL_Extent scrExt,tmpExt;
                DRAROVEL_Extent vExt;
                System.Drawing.Rectangle r1, r2, r4;
                DRAROVEL_Extent r3;
                int srcLeft;
                double tm;
                int currentRowNr;
                int ar, ai;
                DRAROVEL_Extent newRec;
                System.Drawing.Rectangle tmpRect;
                DRAROVEL_Extent usedSrcExt;
                Byte[] pixelstart;
                int readpos;
                int readline;
                IntPtr dataPixel ;
                int cx, cy,cdx,cdy;
                Byte[] maskpixels;
                uint copyMode;
                int physicalScrExtent;
                int physicalFileExtent;
                double physicalScrTop;
                double physicalScrLeft;
                double physicalScrRight;
                double physicalScrBottom;
                int rasterResult;
                Boolean asyncStop;
                Boolean asyncDrawnSth;
                Boolean incrementalDorm;
                DRAROVEL_Extent bufFileExt;
                T_TransClass transRGB;
                Boolean useOrigin, useWrap;
                DRAROVEL_Extent recParams;

                tmpExt = default(DRAROVEL_Extent);
                r3 = default(DRAROVEL_Extent);
                bufFileExt = default(DRAROVEL_Extent);
                usedSrcExt = default(DRAROVEL_Extent);
                recParams = default(DRAROVEL_Extent);
                tmpRect = default(System.Drawing.Rectangle);
                r2 = default(System.Drawing.Rectangle);
                r4 = default(System.Drawing.Rectangle);
                readpos = 0;
                readline = 0;
                cdx = 0;
                cdy = 0;
                ar = 0;
                ai = 0;
                cx = 0;
                cy = 0;
                currentRowNr = 0;
                pixelstart = null;

                result = false;
                // Nothing is drawn for a non-positive zoom, an empty parameter cache, a hidden
                // layer, an incremental paint the layer does not take part in, or an extent that
                // misses the layer.
                if (Viewer.Zoom <= 0)
                    return result;

                this.prepareParamsCache("");
                optimizeParamsCache(paramsCache.Count - 1);
                if (paramsCache.Count <= 0)
                    return result;

                if (!Params.Visible)
                    return result;

                useWrap = this.transformNeed();
                setupParams();

                if( Viewer.InIncrementalPaint && !IncrementalPaint  )
                    return result;

                Viewer.Canvas.Brush.Color = __Global.ConvertColor( 32896 ) ;
                Viewer.Canvas.Brush.Style = DRAROVEL_BrushStyle.gisBsSolid ;

                vExt = _extent;

                if(!DRAROVEL_Utils.GisIsCommonExtent( vExt, FProjectedExtent ))
                    return result ;

                Alive() ;
                // Widens the view by the map size of the small screen rectangle from (−1,−1) to
                // (1,1) on every side, then clips it back to the layer extent, so edge pixels
                // partly on screen are still read.
                scrExt = Viewer.ScreenToMapRect(__Global.MakeRect(-1, -1, 1, 1));
                vExt.XMin -= Abs(scrExt.XMax - scrExt.XMin);
                vExt.XMax += Abs(scrExt.XMax - scrExt.XMin);
                vExt.YMin -= Abs(scrExt.YMax - scrExt.YMin);
                vExt.YMax += Abs(scrExt.YMax - scrExt.YMin);
                vExt = DRAROVEL_Utils.GisCommonExtent(vExt, FProjectedExtent);

                // Offsets are taken from the layer's left and top edges. Dividing by scaleX and
                // scaleY turns them into pixel coordinates; Y min and max swap because rows run
                // downward from the top edge.
                newRec = vExt;
                newRec.XMin -= this.ProjectedExtent.XMin;
                newRec.XMax -= this.ProjectedExtent.XMin;
                newRec.YMin -= this.ProjectedExtent.YMax;
                newRec.YMax -= this.ProjectedExtent.YMax;

                r1 = Viewer.MapToScreenRect(vExt);

                tmpExt.XMin = newRec.XMin / scaleX;
                tmpExt.XMax = newRec.XMax / scaleX;
                tmpExt.YMin = newRec.YMax / scaleY;
                tmpExt.YMax = newRec.YMin / scaleY;

                r3.XMin = r1.Left;
                r3.YMin = r1.Top;
                r3.XMax = r1.Right;
                r3.YMax = r1.Bottom;

                // Wrapped drawing reads at full resolution. Otherwise the file scale follows the
                // ratio of screen width to pixel width, with one extra screen pixel when
                // antialiasing.
                if( useWrap )
                    extZoom = 1;
                else if(FAntialias )
                    extZoom = setFileScale((vExt.XMax - vExt.XMin) * Viewer.Zoom + 1, (tmpExt.XMax - tmpExt.XMin));
                else
                    extZoom = setFileScale((vExt.XMax - vExt.XMin) * Viewer.Zoom, (tmpExt.XMax - tmpExt.XMin ));

                // calcImgRects fills all the source and destination rectangles and sizes passed by
                // ref; if it fails, nothing is allocated or drawn.
                if (!calcImgRects(tmpExt, ref usedSrcExt, ref readpos, ref readline,
                    ref cdx, ref cdy, ref tmpRect, r1, r3, ref r2, ref r4, ref recParams, ref newRec, ref ar, ref ai,
                    ref cx, ref cy, ref currentRowNr))
                    return result;

                // The buffer size is three bytes per pixel plus a margin. The band-based formula
                // is used when the row count exceeds cy and antialiasing is off.
                if (currentRowNr > cy && !this.Antialias)
                    physicalFileExtent = (r2.Bottom - r2.Top + 4) * (r2.Right - r2.Left + 4) * 3;
                else
                    physicalFileExtent = ((ai + 1) * (currentRowNr + 3)) * 3 + cy;

                SetLength(ref pixelstart, physicalFileExtent ) ;
                if ( pixelstart == null )
                    return result;

                if (isPartialTransparent)
                {
                    // One alpha byte per pixel, hence a third of the RGB buffer size. If
                    // allocation fails, the pixel buffer is dropped and the method returns false.
                    SetLength(ref alphaBuffer, physicalFileExtent / 3);
                    if (alphaBuffer == null)
                    {
                        pixelstart = null;
                        return result;
                    }
                }

                // maskpixels starts as an alias of pixelstart. A separate mask buffer is allocated
                // only when masking is needed, and the cleanup at the end compares the two
                // references to decide what to release.
                maskpixels = pixelstart;

                srcLeft = 0 ;

                asyncStop = false;
                asyncDrawnSth = false;
                incrementalDorm =false;

                prepareShadow(vExt, ar);
                usedSrcExt = recParams;
                tm = usedSrcExt.XMax -usedSrcExt.XMin ;
                // Screen pixels per source pixel horizontally; physicalScrTop is the vertical
                // counterpart, derived from it through the scaleY/scaleX aspect and negated.
                physicalScrBottom = cx / tm;
                physicalScrTop = -(physicalScrBottom * scaleY) / scaleX;
                // When a source pixel covers more than one screen pixel, the fractional part of
                // the source left edge is converted to a screen shift. For example, XMin 10.25 at
                // a ratio of 4 moves the blit one screen pixel to the left.
                if(physicalScrBottom > 1)
                    physicalScrLeft = Frac(usedSrcExt.XMin) * physicalScrBottom;
                else
                    physicalScrLeft = 0;

                physicalScrRight = 0;
                bitmapInfo.bmiHeader.biSizeImage = 0;
                if( useWrap )
                    transRGB = new T_TransClass(this) ;
                else
                    transRGB = null ;

                for( readline = 0 ; readline <= rowsNr - 1 ; readline++ ) {

                    tmpRect = getScrViewRect(readline);
                    r1 = getImgViewRect(readline);
                    useOrigin = false ;
                    recParams = getImgViewExtent(readline);
                    // When enlarging vertically, the band's source rows come from its image
                    // extent, and the destination height is rounded up from ai times the ratio.
                    // For example, 10 rows at a ratio of 2.5 give Round(25.49) = 25 screen rows.
                    if (physicalScrTop >= 1)
                    {
                        physicalScrRight = Frac(recParams.YMin) * physicalScrTop;
                        r1 = Rect(r1.Left, (int)Trunc(__Global.GisDMin(Abs(recParams.YMin), Abs(recParams.YMax))), r1.Right, r1.Bottom);
                        if (r1.Left > r1.Right)
                            r1 = Rect(r1.Left, r1.Top, r1.Left, r1.Bottom);

                        ai = r1.Bottom - r1.Top + 1;
                        r2 = r1;
                        physicalScrExtent = (int)(Round(ai * physicalScrTop + 0.49));
                        // When shrinking horizontally, the source width itself is cut down to the
                        // rounded screen width, so source and destination widths match.
                        if (physicalScrBottom < 1)
                        {

                            r2 = Rect(tmpRect.Left, r2.Top, tmpRect.Right, r2.Bottom);
                            ar = (int)(Round((r1.Right - r1.Left + 1) * physicalScrBottom));
                            cdx = ar;
                        }
                        else
                        {
                            ar = r1.Right - r1.Left + 1;
                            cdx = (int)(Round(physicalScrBottom * ar + 0.49));
                        }
                    }
                    else
                    {
                        r2 = tmpRect;
                        ai = r2.Bottom - r2.Top + 1;
                        physicalScrExtent = ai;
                        if (physicalScrBottom >= 1)
                        {
                            ar = r1.Right - r1.Left + 1;

                            r2 = Rect(r1.Left, r2.Top, r1.Right, r2.Bottom);
                            cdx = (int)(Round((r1.Right - r1.Left + 1) * physicalScrBottom));
                        }
                        else
                        {
                            ar = (int)(Round((r1.Right - r1.Left + 1) * physicalScrBottom));
                            cdx = ar;
                        }
                    }

                    // A nonzero fractional offset means the last column is only partly covered.
                    // Unless the band is already at the image's right edge, one more source column
                    // is read and the destination grows by one rounded ratio step; the row check
                    // below does the same for the bottom edge.
                    if ((physicalScrLeft > 0) && (r1.Right < FBitWidth - 1))
                    {
                        r1 = Rect(r1.Left, r1.Top, r1.Right + 1, r1.Bottom);
                        ar ++;
                        cdx += ( int )Round(physicalScrBottom);
                    }

                    if ((physicalScrRight > 0) && (r1.Bottom < FBitHeight - 1))
                    {
                        r1 = Rect(r1.Left, r1.Top, r1.Right, r1.Bottom + 1);
                        ai++;
                        physicalScrExtent += (int)(Round(physicalScrTop));
                    }

                    if (ai > 0 && ar > 0)
                    {
                        // The shared bitmap header is resized to this band before each read and
                        // blit, so get24bOrMask and StretchDIBits see the band's dimensions.
                        bitmapInfo.bmiHeader.biHeight = ai;
                        bitmapInfo.bmiHeader.biWidth = ar;
                        if (!useWrap)
                            setFileView(r1);
                        do
                        {
                            // A pending hourglass interrupt stops the whole draw after the async
                            // state is refreshed.
                            if (HourglassShake())
                            {
                                asyncStop = true;
                                getAsyncState(ref asyncStop, ref asyncDrawnSth, ref incrementalDorm);
                                break;
                            }
                            getAsyncState(ref asyncStop, ref asyncDrawnSth, ref incrementalDorm);
                            if (!useWrap)
                            {
                                asyncDrawnSth = this.cutBitmapExt2(ref pixelstart, r1, ai, ar);
                            }
                            else     // if wrap
                            {
                                // In wrapped mode, entry 0 of each table is set to flag, so a
                                // pixel with byte value 0 in all three positions is masked.
                                redTransp[0] = 1;
                                greenTransp[0] = 1;
                                blueTransp[0] = 1;

                                cx = ar;
                                cy = ai;
                                if (readline == 0)
                                {
                                    bufFileExt.XMin = vExt.XMin;
                                    bufFileExt.XMax = vExt.XMax;
                                }
                                // The view height is split evenly into rowsNr slices from the top.
                                // For example, Y from 0 to 100 with 4 rows gives band 1 the slice
                                // 50..75.
                                bufFileExt.YMax = vExt.YMax - ((readline * (vExt.YMax - vExt.YMin)) / rowsNr);
                                bufFileExt.YMin = bufFileExt.YMax - ((vExt.YMax - vExt.YMin) / rowsNr);

                                if (isPartialTransparent)
                                    asyncDrawnSth = transRGB.getTransformedRGBAlphaData(pixelstart, bufFileExt, ref cx, ref cy, useOrigin);
                                else
                                    asyncDrawnSth = transRGB.getTransformedRGBData(pixelstart, bufFileExt, ref cx, ref cy, useOrigin);

                                // Later reads within the same band pass useOrigin as true.
                                useOrigin = true;
                            }
                            rasterResult = tmpRect.Right - tmpRect.Left + 1;
                            // When a single source pixel is wider than the whole band on screen,
                            // the source width is scaled up and the leftover offset is reduced.
                            // The offset is clamped at 0 so the blit never starts right of the
                            // band. The vertical block below applies the same rule to height.
                            if (physicalScrBottom > rasterResult)
                            {
                                rasterResult = ar * rasterResult;
                                physicalScrLeft = physicalScrLeft - physicalScrBottom + (double)rasterResult / ar;
                                cdx = rasterResult;
                                if (physicalScrLeft < 0)
                                {
                                    physicalScrLeft = 0;
                                    cdx = rasterResult;
                                }
                            }

                            readpos = tmpRect.Bottom - tmpRect.Top + 1;
                            if (physicalScrTop > readpos)
                            {
                                readpos = ai * readpos;
                                physicalScrRight = physicalScrRight - physicalScrTop + (double)readpos / ai;
                                physicalScrExtent = readpos;
                                if (physicalScrRight < 0)
                                    physicalScrRight = 0;

                                physicalScrExtent = readpos;
                            }
                            if (makeTransparent || useWrap)
                            {
                                // The mask needs its own buffer so the original pixels survive. It
                                // is allocated once and reused by later bands.
                                if (maskpixels == pixelstart)
                                {
                                    Byte[] _temp3 = null;
                                    SetLength(ref _temp3, physicalFileExtent);
                                    maskpixels = _temp3;
                                }
                                // Without effective partial transparency, transparent areas are
                                // drawn in two passes. First the output of get24bAndMask is
                                // blitted with one raster code, then the pixels produced by
                                // get24bOrMask are blitted with copyMode.
                                if (!isEffectivePartialTransparent)
                                {
                                    this.get24bAndMask(pixelstart, maskpixels);
                                    // StretchDIBits takes the header as unmanaged memory, so
                                    // bitmapInfo is marshalled into a temporary block that the
                                    // finally block always frees.
                                    dataPixel = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TBitmapInfo)));
                                    try
                                    {
                                        Marshal.StructureToPtr(bitmapInfo, dataPixel, false);
                                        Viewer.Canvas.StretchDIBits(tmpRect.Left - (int)(Round(physicalScrLeft)),
                                            tmpRect.Top - (int)(Round(physicalScrRight)), cdx, physicalScrExtent,
                                            srcLeft, 0, ar, ai, maskpixels, dataPixel, 0, 8913094);
                                    }
                                    finally
                                    {
                                        Marshal.FreeHGlobal(dataPixel);
                                    }
                                }
                                this.get24bOrMask(pixelstart, maskpixels);
                                copyMode = 15597702;
                            }
                            else
                                copyMode = 13369376;

                            // Layers with effective partial transparency are blended through
                            // addPartialRGBPixelsFromMemory instead of a raster blit.
                            if (isEffectivePartialTransparent)
                                addPartialRGBPixelsFromMemory( cdx, ar, physicalScrExtent, ai,
                                                                tmpRect, physicalScrRight,
                                                                maskpixels, physicalScrLeft);
                            else
                            {
                                dataPixel = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TBitmapInfo)));
                                try
                                {
                                    Marshal.StructureToPtr(bitmapInfo, dataPixel, false);
                                    Viewer.Canvas.StretchDIBits(tmpRect.Left - (int)(Round(physicalScrLeft)),
                                                                    tmpRect.Top - (int)(Round(physicalScrRight)),
                                                                    cdx, physicalScrExtent, srcLeft, 0, ar, ai,
                                                                    maskpixels, dataPixel, 0, copyMode);
                                }
                                finally
                                {
                                    Marshal.FreeHGlobal(dataPixel);
                                }
                            }
                            result = true;

                            // Without a callback, a read that drew nothing resets the file view
                            // and the band is tried again. The loop ends only once something has
                            // been drawn or a stop has been requested.
                            if (!(useCallBack ) && (!(asyncDrawnSth)))
                                setFileView(r1);
                        } while (!(asyncDrawnSth == true || asyncStop == true));

                        if (asyncStop == true)
                            break;
                    }
                }

                // The transform object exists only in wrapped mode and is released through
                // FreeObject after all bands.
                if( useWrap )
                {
                    object transObj = transRGB;
                    FreeObject(ref transObj);
                    transRGB = (T_TransClass)transObj;
                }
                noBigImgMinMax = false;
                if (isFromNet)
                    Dormant();

                // Releases the separate mask buffer, the alpha buffer and the pixel buffer; the
                // mask is released only when it is not an alias of the pixel buffer.
                if (physicalFileExtent > 0)
                {
                    if (maskpixels != pixelstart)
                        maskpixels = null;

                    if (isPartialTransparent)
                        alphaBuffer = null;

                    pixelstart = null;
                }

                return result;
            }
        #endregion protected
    }
}
