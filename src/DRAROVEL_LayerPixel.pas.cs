/*
 * Draws a raster layer onto the viewer canvas and sets up the band, transparency and
 * colour-correction state that drawing relies on. `drawInternalPS` has two paths. When projection
 * or rotation is needed, it saves the layer's geometry fields and overwrites them to describe a
 * cropped, projected sub-image. It then hands off to `drawInternal` and restores every saved
 * field. Otherwise it clips the image to the visible area and splits it into horizontal bands,
 * keeping the pixel buffer near 1,024,000 bytes. Each band is read with `cutBitmapExt` and blitted
 * with `StretchDIBits`. `setUp` fills in missing sizes, band counts, bit depth and extent, then
 * runs `setUpInternal`, and `setupParams` runs last. `setupParams` turns `Params.Pixel` into band
 * maps, transparency flags and correction tables, which the draw path reads through shared fields.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Data.SqlTypes;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
   public partial class DRAROVEL_LayerPixel : DRAROVEL_LayerAbstract
   {
        #region internal methods

        /// <summary>
        /// Returns true only when the direct path blits at least one band. The transform path
        /// returns false even after `drawInternal` has painted, as do the early exits for zero
        /// zoom, an empty params cache, an invisible layer, no overlap, zero sizes and a failed
        /// buffer allocation.
        /// </summary>
        protected internal bool drawInternalPS(
            DRAROVEL_Extent _extent ,
            bool _border
        )
        {
            DRAROVEL_Extent    extWorldPS = default(DRAROVEL_Extent);
            DRAROVEL_Extent    extScrRect;
            DRAROVEL_Extent    extImgRect;
            Rectangle      scrR           ;
            Rectangle      imgR           ;
            int            workSrcRectX1  ;
            int            workSrcRectY1  ;
            int            workSrcRectX2  ;
            int            workSrcRectY2  ;
            Rectangle      scrRect        ;
            byte[] bmpBuf = null          ;
            byte[] dstBmpBuf              ;
            IntPtr ptrBitmapInfo          ;
            double stepX                  ;
            double stepY                  ;
            int srcWidth                  ;
            int srcHeight                 ;
            int destWidth                 ;
            int destHeight                ;
            int destRowBytes              ;
            int dstRowBytes               ;
            int bufferSize                ;
            uint dwRop                    ;
            double scrSqrtX               ;
            double scrSqrtY               ;

            DRAROVEL_Extent extViewPort       ;
            DRAROVEL_Extent extProjExt = default(DRAROVEL_Extent);
            DRAROVEL_Extent procExt           ;
            DRAROVEL_Extent tmpExt            ;
            double o_scaleX               ;
            double o_scaleY               ;
            Rectangle srcRect             ;
            int o_FCellWidth              ;
            int o_FCellHeight             ;
            int o_FBitWidth               ;
            int o_FBitHeight              ;
            int o_baseCellWidth           ;
            int o_baseCellHeight          ;
            DRAROVEL_Extent o_baseProjectedExtent       ;
            DRAROVEL_Extent o_FProjectedExtent          ;
            DRAROVEL_Extent o_FExtent         ;
            bool rotNeed                  ;
            DRAROVEL_Extent tmpProjectedExt   ;
            DRAROVEL_Extent procProjectedExt  ;
            DRAROVEL_CSCoordinateSystem wgsCS ;
            double divisor                    ;
            double buffSqrX               ;
            double buffSqrY               ;
            bool projNeed                 ;
            bool transformNeeded          ;
            bool tmpMakeTransparent       ;
            int  counter                  ;
            int imgRectY2                 ;
            double scrOffset              ;
            double imgOffset              ;
            double imgRectHeight          ;
            int imgRectWidth              ;
            object  tmp_ap                ;

            Boolean result = false ;

            // A zoom of zero or below means there is no screen mapping, so nothing is drawn.
            if (Viewer.Zoom <= 0)
                return result;

            //must be there!
            prepareParamsCache("");
            optimizeParamsCache(paramsCache.Count - 1);

            // An empty cache after preparing and optimizing it ends the draw with false before
            // `Params` is read.
            if (paramsCache.Count <= 0)
                return result;

            if (! Params.Visible )
                return result;

            // Keeps the flag as it was before `setupParams` runs. Inside the band loop, a false
            // value here means transparency was switched on during this call, so `prepTransparent`
            // is run again before masking.
            tmpMakeTransparent = makeTransparent;
            
            //Params actual
            setupParams();

            // cut off first preview for incremental painting
            if ( ( Viewer.InIncrementalPaint )&&
                 ( !IncrementalPaint )
               )
                return result;

            Viewer.Canvas.Brush.Color     = __Global.ConvertColor( 32896 );
            Viewer.Canvas.Brush.Style     = DRAROVEL_BrushStyle.gisBsSolid;

            // Each need-flag is computed once. `transformNeeded` alone chooses between the
            // resampling path below and the direct blit further down.
            projNeed = projectionNeed();
            rotNeed = rotationNeed();
            transformNeeded = transformNeed();

            if (transformNeeded)
            {
              // The viewport extent and all geometry fields are saved here. The block rewrites
              // them to describe a cropped sub-image and restores them all before returning, so
              // the layer's own geometry is unchanged afterwards.
              extViewPort    = drawExtent();
              o_FProjectedExtent = FProjectedExtent;
              o_baseProjectedExtent = baseProjectedExtent;
              o_scaleX       = scaleX         ;
              o_scaleY       = scaleY         ;
              o_FExtent      = FExtent        ;
              o_FCellWidth   = FCellWidth     ;
              o_FCellHeight  = FCellHeight    ;
              o_FBitWidth    = FBitWidth      ;
              o_FBitHeight   = FBitHeight     ;
              o_baseCellWidth= baseCellWidth  ;
              o_baseCellHeight= baseCellHeight;

              if (projNeed)
              {
                 // `procExt` is the requested extent in viewer coordinates. If both X bounds or
                 // both Y bounds come back above 1e30, the extent is treated as not convertible
                 // and nothing is drawn.
                 procExt = Viewer.CS.ExtentFromCS(CS, _extent);
                 if (((procExt.XMin > 1e30) && (procExt.XMax > 1e30)) ||
                  ((procExt.YMin > 1e30) && (procExt.YMax > 1e30))) return result;
              }
              else
                 procExt = _extent;

              scrRect = Viewer.MapToScreenRect(procExt);

              // World units per screen pixel of the requested extent. For example, 1000 units
              // across screen columns 0..99 gives 1000/100 = 10.
              scrSqrtX       = (_extent.XMax - _extent.XMin)/(scrRect.Right - scrRect.Left + 1);
              scrSqrtY       = (_extent.YMax - _extent.YMin)/(scrRect.Bottom - scrRect.Top + 1);              

              // `divisor` is the diagonal of the base image in cells. For example, 300 by 400
              // cells gives 500, so a 1000-unit-wide extent gives `buffSqrX` = 2. The larger of
              // the two sizes per axis is kept as the margin.
              divisor = LorlaRel.RTL.__Global.Sqrt(LorlaRel.RTL.__Global.Sqr(o_baseCellWidth)+LorlaRel.RTL.__Global.Sqr(o_baseCellHeight));           
              buffSqrX =(_extent.XMax - _extent.XMin)/ divisor;
              buffSqrY =(_extent.YMax - _extent.YMin)/ divisor;

              if (scrSqrtX < buffSqrX)
                 scrSqrtX = buffSqrX;

              if (scrSqrtY < buffSqrY )
                 scrSqrtY = buffSqrY;

              // Widens the extent by one margin on every side so cells at the edges survive
              // reprojection and are not cut off.
              extWorldPS.XMin = _extent.XMin - scrSqrtX;
              extWorldPS.XMax = _extent.XMax + scrSqrtX;
              extWorldPS.YMin = _extent.YMin - scrSqrtY;
              extWorldPS.YMax = _extent.YMax + scrSqrtY;

              // `tmpExt` is the widened extent clipped to the layer's own extent. It is the area
              // that will actually be resampled.
              tmpExt= __Global.GisCommonExtent     (extWorldPS, FExtent);

              if (projNeed)
              {
                 // A near-whole-world latitude/longitude box in WGS 84 (EPSG 4326) is converted
                 // into the layer's system. Both extents are then clipped to it so projection is
                 // never asked for points outside that range.
                 procProjectedExt = __Global.GisExtent (-179.9999, -89.9999, 179.9999, 89.9999);
                 wgsCS = DRAROVEL_CSFactory.ByEPSG(4326);
                 procProjectedExt = CS.ExtentFromCS(wgsCS, procProjectedExt);
                 extWorldPS = __Global.GisCommonExtent     (extWorldPS, procProjectedExt);
                 tmpExt     = __Global.GisCommonExtent     (tmpExt, procProjectedExt);
              }
              

              // Starts from the full base size and removes cells in proportion to each part of
              // `_extent` that lies outside `tmpExt`.
              baseCellWidth  = o_baseCellWidth;
              baseCellHeight = o_baseCellHeight;

              // For example, if `_extent` runs X 0..1000, `tmpExt` starts at 250 and the base
              // width is 400, then round(250/1000*400) = 100 cells are removed, leaving 300.
              procExt = _extent;
              divisor = procExt.XMax - procExt.XMin;
              if (procExt.XMin < tmpExt.XMin)
              {
                 baseCellWidth -= (int)(LorlaRel.RTL.__Global.Round((tmpExt.XMin - procExt.XMin) / divisor * o_baseCellWidth));
              }
              if (procExt.XMax > tmpExt.XMax)
              {
                 baseCellWidth -= (int)(LorlaRel.RTL.__Global.Round((procExt.XMax - tmpExt.XMax) / divisor * o_baseCellWidth));
              }
              if (procExt.YMin < tmpExt.YMin)
              {
                 baseCellHeight -= (int)(LorlaRel.RTL.__Global.Round((tmpExt.YMin - procExt.YMin) / (procExt.YMax - procExt.YMin) * o_baseCellHeight));
              }
              if (procExt.YMax > tmpExt.YMax)
              {
                 baseCellHeight -= (int)(LorlaRel.RTL.__Global.Round((procExt.YMax - tmpExt.YMax) / (procExt.YMax - procExt.YMin) * o_baseCellHeight));
              }

              // A zero cell width or height restores the base sizes and returns. No other geometry
              // field has been changed yet, so no further restore is needed.
              if ((baseCellWidth == 0) || (baseCellHeight == 0))
              {
                 baseCellWidth = o_baseCellWidth;
                 baseCellHeight = o_baseCellHeight;
                 return result;
              }

              // The cropped cell size becomes the bitmap size that `drawInternal` will read
              // against.
              FBitWidth  = baseCellWidth;
              FBitHeight = baseCellHeight;

              if (projNeed)
              {
                  // The helper converts the clipped extent into projected coordinates for
                  // `procProjectedExt` and is freed right after. Without projection, the extents
                  // are used as they are.
                  tmp_ap = new T_TransClass(this);
                 tmpProjectedExt = ((T_TransClass)tmp_ap).projectedExt(extWorldPS);
                 tmpProjectedExt = __Global.GisCommonExtent(tmpProjectedExt, baseProjectedExtent);
                 procProjectedExt = ((T_TransClass)tmp_ap).projectedExt(tmpExt);
                  __Global.FreeObject(ref tmp_ap);
              }
              else
              {
                 tmpProjectedExt = extWorldPS;
                 procProjectedExt = tmpExt;
              }

              // With rotation, the projected extent is replaced by its rotated bounding extent,
              // which can be larger than the unrotated one.
              if (rotNeed)
                 extProjExt = Viewer.RotatedExtent(procProjectedExt);
              else
                 extProjExt = procProjectedExt;

              // Projected units per cell. Y is negated because rows run downward as Y decreases.
              // For example, 3000 projected units over 300 cells gives `scaleX` = 10.
              scaleX = ((procProjectedExt.XMax - procProjectedExt.XMin) / baseCellWidth);
              scaleY = -((procProjectedExt.YMax - procProjectedExt.YMin) / baseCellHeight);

              // A zero scale skips drawing, but the fields are still restored below.
              if ((scaleX != 0) && (scaleY != 0))
              {
                 baseProjectedExtent = procProjectedExt;
                 FProjectedExtent = extProjExt;
                 FExtent = tmpExt;
                 // Cell counts that cover the possibly rotated extent at the new scale. For
                 // example, a rotated width of 4000 at `scaleX` 10 gives 400 cells where the base
                 // had 300.
                 FCellWidth = (int)LorlaRel.RTL.__Global.Round((extProjExt.XMax - extProjExt.XMin) / scaleX);
                 FCellHeight = (int)LorlaRel.RTL.__Global.Round((extProjExt.YMin - extProjExt.YMax) / scaleY);

                 // `drawInternal` reads the temporarily rewritten fields, and is given the
                 // projected extent clipped to the viewport saved earlier.
                 drawInternal(__Global.GisCommonExtent(extProjExt, extViewPort));
              }

              // Restores every field saved at the start of the block so later draws see the
              // layer's own geometry.
              FExtent = o_FExtent;
              scaleX = o_scaleX;
              scaleY = o_scaleY;
              FProjectedExtent = o_FProjectedExtent;
              baseProjectedExtent = o_baseProjectedExtent;
              FCellWidth = o_FCellWidth;
              FCellHeight = o_FCellHeight;
              FBitWidth = o_FBitWidth;
              FBitHeight = o_FBitHeight;
              baseCellWidth = o_baseCellWidth;
              baseCellHeight = o_baseCellHeight;

              return result;
            }

            // Direct path: the image is already in viewer coordinates and is drawn with no
            // resampling besides stretching.
            extImgRect = _extent;
            if (!__Global.GisIsCommonExtent(extImgRect, Extent))
            {
               extImgRect = Extent;
               return result;
            }

            // A true result from `HourglassShake` ends the draw with false before any pixels are
            // read.
            if (HourglassShake())
               return result;

            Alive();
            // The integer source rectangle and the fractional `extWorldPS` both start as the whole
            // image in cell units. Each side of the image lying outside the visible part of the
            // layer is then trimmed from both.
            workSrcRectX1 = 0;
            workSrcRectY1 = 0;
            workSrcRectX2 = FCellWidth;
            workSrcRectY2 = FCellHeight;
            extWorldPS = __Global.GisExtent(0.0, 0.0, FCellWidth, FCellHeight);
            // `extScrRect` is the part of the layer extent inside the drawing extent.
            extScrRect = __Global.GisCommonExtent(drawExtent(), Extent);
            scrSqrtX = extImgRect.XMax - extImgRect.XMin;
            scrSqrtY = extImgRect.YMax - extImgRect.YMin;
            // For example, if FCellWidth is 1000, the image spans X 0..500 and the visible part
            // starts at 100, then X1 moves by trunc(1000*100/500) = 200 cells.
            if (extImgRect.XMin < extScrRect.XMin)
            {
               workSrcRectX1 += 
                 (int)LorlaRel.RTL.__Global.Trunc(FCellWidth * ((extScrRect.XMin - extImgRect.XMin) / scrSqrtX));
               extWorldPS.XMin += FCellWidth * ((extScrRect.XMin - extImgRect.XMin) / scrSqrtX);
               extImgRect.XMin = extScrRect.XMin;
            }
            // World YMin is the bottom of the image, so trimming the low Y side pulls in the
            // bottom row (Y2) of the source rectangle.
            if (extImgRect.YMin < extScrRect.YMin)
            {
               workSrcRectY2 -= 
                 (int)LorlaRel.RTL.__Global.Trunc(FCellHeight * ((extScrRect.YMin - extImgRect.YMin) / scrSqrtY));
               extWorldPS.YMax -= FCellHeight * ((extScrRect.YMin - extImgRect.YMin) / scrSqrtY);
               extImgRect.YMin = extScrRect.YMin;
            }
            // The right edge is rounded after adding 0.25 rather than truncated, so more of a
            // partial cell is dropped than on the left edge.
            if (extImgRect.XMax > extScrRect.XMax)
            {
               workSrcRectX2 -= 
                 (int)LorlaRel.RTL.__Global.Round((FCellWidth * ((extImgRect.XMax - extScrRect.XMax) / scrSqrtX) + 0.25));
               extWorldPS.XMax -= FCellWidth * ((extImgRect.XMax - extScrRect.XMax) / scrSqrtX);
               extImgRect.XMax = extScrRect.XMax;
            }
            // World YMax is the top of the image, so trimming it advances the top row (Y1).
            if (extImgRect.YMax > extScrRect.YMax)
            {
               workSrcRectY1 += 
                 (int)LorlaRel.RTL.__Global.Trunc(FCellHeight * ((extImgRect.YMax - extScrRect.YMax) / scrSqrtY));
               extWorldPS.YMin += FCellHeight * ((extImgRect.YMax - extScrRect.YMax) / scrSqrtY);
               extImgRect.YMax = extScrRect.YMax;
            }

            // Clamps the end indices to the last valid column and row.
            if (workSrcRectX2 >= FCellWidth)
               workSrcRectX2 = FCellWidth - 1;
            if (workSrcRectY2 >= FCellHeight)
               workSrcRectY2 = FCellHeight - 1;


            srcRect = __Global.MakeRectEx(workSrcRectX1, workSrcRectY1, workSrcRectX2, workSrcRectY2);
            scrR = Viewer.MapToScreenRect(extImgRect);
            imgR = srcRect;
            scrRect = LorlaRel.RTL.__Global.Rect(scrR.Left, scrR.Top, scrR.Right, scrR.Bottom);

            // A zero width is bumped to one column so the row-size arithmetic below never works on
            // an empty row.
            srcWidth = imgR.Right - imgR.Left;
            if (srcWidth == 0) ++srcWidth;
            srcHeight = imgR.Bottom - imgR.Top;

            if (!((srcWidth >= 0) && (srcHeight >= 0)))
               return result;

            destHeight = scrRect.Bottom - scrRect.Top;
            destWidth = scrRect.Right - scrRect.Left;
            // Rows of 24-bit pixels padded to a multiple of 4 bytes. For example, 10 source pixels
            // need 30 bytes, which round up to 32. The destination row allows 3 extra pixels, so
            // 100 pixels give 312 bytes.
            destRowBytes = (int)((srcWidth * 3 + 3) / 4 * 4);
            dstRowBytes = (int)(((destWidth + 3) * 3 + 3) / 4 * 4);

            // The first buffer size estimate is based on whichever row size is larger.
            if (dstRowBytes > destRowBytes)
            {
               bufferSize =
                 (int)((imgR.Bottom - imgR.Top + 3) * (imgR.Right - imgR.Left + 2) * 3);

            }
            else
            {
               bufferSize = (int)(((destHeight + 1) * dstRowBytes) + destRowBytes);

            }
            // These fields are read by `getImgViewRect`, `getScrViewRect` and `getImgViewExtent`,
            // so they must be set before those calls. The loop doubles the band count and halves
            // the size until it is at most 1,024,000 bytes, capped at one band per screen row. For
            // example, 4,000,000 bytes becomes 2,000,000 and then 1,000,000, giving 4 bands.
            rowsNr = 1;
            workSrcRect = srcRect;
            workDestRect = scrRect;
            partSrcRect = workSrcRect;
            workImgExtent = extWorldPS;
            while (true)
            {
               if (bufferSize <= 1024000)
                  break;
               rowsNr *= 2;
               bufferSize /= 2;
               if (rowsNr > destHeight)
               {
                  rowsNr = destHeight;
                  break;
               }
            }
            // With several bands, the buffer is sized for the first band's screen height rather
            // than the whole image.
            if (rowsNr > 1)
            {
               imgR = getImgViewRect(0);
               scrRect = getScrViewRect(0);
               srcWidth = imgR.Right - imgR.Left;
               if (srcWidth == 0) ++srcWidth;
               destHeight = scrRect.Bottom - scrRect.Top;
               bufferSize = (int)((destHeight * dstRowBytes) + destRowBytes);
            }
            LorlaRel.RTL.__Global.SetLength<byte>( ref bmpBuf, bufferSize);
            if (bmpBuf == null)
               return result;
            dstBmpBuf = bmpBuf;
            // An area with no width or height on screen draws nothing, even after the buffer has
            // been allocated.
            if ((destHeight == 0) || (destWidth == 0))
            {
               return result;
            }

            // Runs once, before the loop, with the clipped extent and the first source width.
            prepareShadow (extImgRect, srcWidth);

            // Keeps the fractional source extent no larger than the image itself.
            if (extWorldPS.XMax - extWorldPS.XMin > FCellWidth)
               extWorldPS.XMax = FCellWidth + extWorldPS.XMin;
            if (extWorldPS.YMax - extWorldPS.YMin > FCellHeight)
               extWorldPS.YMax = FCellHeight + extWorldPS.YMin;

            scrOffset = extWorldPS.XMax - extWorldPS.XMin;

            // Screen rows per source row over the whole area. When enlarging (above 1), it is
            // recomputed from the fractional source height so partial edge rows are counted
            // exactly.
            stepY = 1.0 * (workDestRect.Bottom - workDestRect.Top + 1) /
                    (workSrcRect.Bottom - workSrcRect.Top + 1);

            if (stepY > 1 )
               stepY = destHeight/(extWorldPS.YMax - extWorldPS.YMin);

            // Screen pixels per source column. When enlarging, `imgOffset` shifts the blit left by
            // the hidden part of the first cell. For example, XMin 200.4 with `stepX` 5 gives 2
            // pixels.
            stepX = destWidth/scrOffset;
            
            if (stepX > 1)
                imgOffset = (extWorldPS.XMin-LorlaRel.RTL.__Global.Trunc(extWorldPS.XMin))*stepX;
            else
               imgOffset = 0;

            counter = 0;

            if (0 <= rowsNr - 1)
            {
               imgRectHeight = 0;

               int StopVal_1 = rowsNr - 1;
               // One pass per band. Each band gets its own screen rectangle, source rectangle and
               // fractional extent from the shared fields set above.
               for (int I = 0; I <= StopVal_1; I++)
               {
                  scrRect    = getScrViewRect(I);
                  imgR       = getImgViewRect(I);
                  extWorldPS = getImgViewExtent(I);

                  // When enlarging, the source height stays in cells and the screen height is that
                  // count times `stepY`. `imgRectHeight` moves the blit up by the hidden part of
                  // the first row.
                  if (stepY >= 1) 
                  { 
                      imgRectHeight = (extWorldPS.YMin - LorlaRel.RTL.__Global.Trunc(extWorldPS.YMin)) * stepY; 
                      imgR = __Global.MakeRectEx( imgR.Left , (int)LorlaRel.RTL.__Global.Trunc( __Global.GisDMin( LorlaRel.RTL.__Global.Abs(extWorldPS.YMin) ,LorlaRel.RTL.__Global.Abs(extWorldPS.YMax)) ), imgR.Right, imgR.Bottom ) ;
                      imgRectY2     = imgR.Bottom - imgR.Top+ 1;

                      destHeight = (int)LorlaRel.RTL.__Global.Round( imgRectY2 * stepY);

                      // When shrinking horizontally, the bitmap width itself is the reduced pixel
                      // count, and the screen width equals it, so that axis is copied one to one.
                      if (stepX < 1)
                      {
                         imgRectWidth = (int)( LorlaRel.RTL.__Global.Round( ( imgR.Right - imgR.Left + 1) * stepX ) );
                         destWidth = imgRectWidth;
                      }else
                      {
                         imgRectWidth = imgR.Right - imgR.Left + 1;
                         destWidth = (int)LorlaRel.RTL.__Global.Round( stepX * imgRectWidth );
                      }
                  }
                  else
                  {
                     // When shrinking vertically, the row count is reduced before reading, and the
                     // screen height equals it.
                     imgRectY2 = (int)LorlaRel.RTL.__Global.Round((imgR.Bottom - imgR.Top + 1) * stepY);
                     if (stepX >= 1)
                     {
                        imgRectWidth = imgR.Right - imgR.Left + 1;
                        destWidth = (int)LorlaRel.RTL.__Global.Round( imgRectWidth * stepX);
                     }
                     else
                     {
                        imgRectWidth = (int)(LorlaRel.RTL.__Global.Round( ( imgR.Right - imgR.Left + 1) * stepX ) );
                        destWidth = imgRectWidth;
                     } 
                    destHeight = imgRectY2;
                  }
                  
                  // A band that rounds down to no rows or no columns is skipped and leaves the
                  // result unchanged.
                  if ((imgRectY2 <= 0) || (imgRectWidth <= 0))
                     continue;

                  // The DIB header describes the band about to be read. It is copied into
                  // unmanaged memory just before each `StretchDIBits` call.
                  bitmapInfo.bmiHeader.biHeight = imgRectY2;
                  bitmapInfo.bmiHeader.biWidth = imgRectWidth;

                  // When `setFileScale` returns anything other than 1, the source rectangle is
                  // multiplied by it before reading, so pixels come from a differently scaled copy
                  // of the file.
                  extZoom = setFileScale((extImgRect.XMax - extImgRect.XMin) * Viewer.Zoom, extWorldPS.XMax - extWorldPS.XMin);
                  
                  if (extZoom != 1)
                  {
                      imgR = LorlaRel.RTL.__Global.Rect((int)LorlaRel.RTL.__Global.Trunc(imgR.Left * extZoom), (int)LorlaRel.RTL.__Global.Trunc(imgR.Top * extZoom), (int)LorlaRel.RTL.__Global.Trunc(imgR.Right * extZoom), (int)LorlaRel.RTL.__Global.Trunc(imgR.Bottom * extZoom));
                  }


                  // Fills `bmpBuf` with `imgRectY2` rows of `imgRectWidth` pixels from the source
                  // rectangle.
                  cutBitmapExt(ref bmpBuf, imgR, imgRectY2, imgRectWidth);
                  // Transparent drawing uses two blits. First, a mask is ANDed onto the canvas
                  // with the GDI raster code SRCAND (0x008800C6). Then the image is ORed in with
                  // SRCPAINT (0x00EE0086).
                  if (makeTransparent)
                  {                          
                     if (tmpMakeTransparent != true)
                     {
                        prepTransparent();
                     }
                     // The mask needs its own buffer, so the first transparent band splits
                     // `dstBmpBuf` from the source buffer.
                     if (dstBmpBuf == bmpBuf)
                     {
                        dstBmpBuf = null;
                        LorlaRel.RTL.__Global.SetLength<byte>(ref dstBmpBuf, bufferSize);
                     }
                     get24bAndMask(bmpBuf, dstBmpBuf);
                     
                     dwRop = 0x008800C6;

                     // The unmanaged copy of the header is freed in `finally` even if
                     // `StretchDIBits` throws.
                     ptrBitmapInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LorlaRel.RTL.TBitmapInfo)));
                     try
                     {
                         Marshal.StructureToPtr(bitmapInfo, ptrBitmapInfo, false);
                         // The destination is shifted left and up by the fractional offsets so
                         // partial edge cells line up with the screen.
                         Viewer.Canvas.StretchDIBits(
                             (int)(scrRect.Left - LorlaRel.RTL.__Global.Round(imgOffset)),
                                      (int)(scrRect.Top - LorlaRel.RTL.__Global.Round(imgRectHeight)),
                                      destWidth, destHeight,
                                      counter, 0,
                                      imgRectWidth, imgRectY2,
                                      dstBmpBuf,
                                      ptrBitmapInfo,
                                      0, //  DIB_RGB_COLORS
                                      dwRop);
                     }
                     finally
                     {
                         Marshal.FreeHGlobal(ptrBitmapInfo);
                     }

                     get24bOrMask(bmpBuf, dstBmpBuf);

                     dwRop = 0x00EE0086;
                  }
                  else
                  {
                     // SRCCOPY (0x00CC0020) copies the band straight onto the canvas when no
                     // transparency is needed.
                     dwRop = 0x00CC0020;
                  }

                  ptrBitmapInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LorlaRel.RTL.TBitmapInfo)));
                  try
                  {
                      Marshal.StructureToPtr(bitmapInfo, ptrBitmapInfo, false);

                      Viewer.Canvas.StretchDIBits(
                          (int)(scrRect.Left - LorlaRel.RTL.__Global.Round(imgOffset)),
                          (int)(scrRect.Top - LorlaRel.RTL.__Global.Round(imgRectHeight)),
                          destWidth, destHeight,
                          counter, 0,
                          imgRectWidth, imgRectY2,
                          dstBmpBuf,
                          ptrBitmapInfo,
                          0, //  DIB_RGB_COLORS
                          dwRop);
                  }
                  finally
                  {
                      Marshal.FreeHGlobal(ptrBitmapInfo);
                  }

                 // Set only after a band has actually been blitted.
                 result = true;
               }
            }
            // Drops the buffer references once all bands are drawn.
            if (dstBmpBuf != bmpBuf)
                dstBmpBuf = null;

            if (bufferSize > 0)
               bmpBuf = null;
            // `FrameRect` excludes the right and bottom edges, so one pixel is added to each to
            // frame the whole drawn area.
            if( _border )
            {
               Viewer.Canvas.Brush.Color     = __Global.ConvertColor( 16776960 );
               Viewer.Canvas.FrameRect(__Global.MakeRect(
                                                         scrR.Left, 
                                                         scrR.Top, 
                                                         scrR.Right + 1, 
                                                         scrR.Bottom + 1));

            
            }
            return result;
        }

        /// <summary>
        /// Builds the correction table first. It then picks the line reader by real bit depth: the
        /// 1-bit reader uses eight single-bit masks from the high bit down, the 4-bit reader uses
        /// high and low nibble masks, and other depths use `setLineFuncAddr`. Finally it resets the
        /// working source rectangle to the whole image with inclusive end indices.
        /// </summary>
        protected internal void setUpInternal()
        {
            DRAROVEL_LayerPixel self = this;

            self.prepCorTbl();
            colorsNo = 256;
            switch (realBitCount)
            {
                   case 1: 
                   getLineFunc = new T_GetLineFunc(get1BLine);
                   testMask[0] = 0x80;
                   testMask[1] = 0x40;
                   testMask[2] = 0x20;
                   testMask[3] = 0x10;
                   testMask[4] = 8;
                   testMask[5] = 4;
                   testMask[6] = 2;
                   testMask[7] = 1;

                   break;
                   case 4: 
                   getLineFunc = new T_GetLineFunc(get4BLine);
                   testMask[0] = 0xF0;
                   testMask[1] = 0x0F;
                   
                   break;
                   default: 
                   setLineFuncAddr(ref getLineFunc);
                   break;
            }

            workSrcRect = LorlaRel.RTL.__Global.Rect(0, 0, FCellWidth - 1, FCellHeight - 1);
        }


        /// <summary>
        /// Zero cell sizes are taken from the bitmap sizes. This must happen before
        /// `setUpInternal`, because the working rectangle is built from `FCellWidth` and
        /// `FCellHeight`.
        /// </summary>
        protected internal override void setUp()
        {
            DRAROVEL_LayerPixel self = this;
            base.setUp();

            if (FCellWidth == 0)
            {
                FCellWidth = FBitWidth;
            }
            if (FCellHeight == 0)
            {
                FCellHeight = FBitHeight;
            }

            // A positive grid band in `Params` turns the image into a grid image even if the file
            // did not mark it as one.
            if ((!FIsGridImage) && (self.Params.Pixel.GridBand > 0))
            {
               FIsGridImage = true;
            }

            self.setUpInternal();

            if (FPagesCount == 0)
            {
                FPagesCount = 1;
                FCurrentPage = 1;
            }
            // Grayscale and native grid images default to one band; all others default to three.
            if (FBandsCount == 0)
            {
                if ((isGrayScaleImage) || (FIsNativeGridImage))
                    FBandsCount = 1;
                else
                    FBandsCount = 3;
            }
            // Bits per pixel are filled only when the file gave none. A single band becomes 8 bits
            // and is marked grayscale unless it is a grid. The band count and grid and grayscale
            // flags are copied along with it.
            if (FPixelFileInfo.BitsPerPixel == 0)
            {
                if (FBandsCount == 1)
                {
                    FPixelFileInfo.BitsPerPixel = 8;
                    if (!FIsGridImage) isGrayScaleImage = true;
                }
                else
                {
                    FPixelFileInfo.BitsPerPixel = realBitCount;
                }
                FPixelFileInfo.BandsNumber = FBandsCount;
                FPixelFileInfo.GridImage = FIsGridImage;
                FPixelFileInfo.GrayScaleImage = isGrayScaleImage;
            }

            // Unscaled cell sizes that the projected draw path shrinks and restores.
            baseCellWidth = FCellWidth;
            baseCellHeight = FCellHeight;

            DRAROVEL_Extent E = self.Extent;
            // Without a scale, a unit scale with downward rows and an origin-based extent are
            // assumed.
            if ((scaleX == 0) || (scaleY == 0))
            {
               scaleX = 1.0;
               scaleY = -1.0;
               E = __Global.GisExtent(
                        0, 0,
                        0, 0);
            }
            
            // An empty extent is built from the cell size with pixel centres on whole coordinates.
            // For example, a scale of 1 and -1 with 200 by 100 cells gives X -0.5..199.5 and Y
            // -99.5..0.5.
            if (__Global.GisIsEmptyExtent( self.Extent ))
            {
                E.XMin = E.XMin - 0.5 * scaleX;
                E.YMax = E.YMax - 0.5 * scaleY;
                E.XMax = E.XMin + FCellWidth * scaleX;
                E.YMin = E.YMax + FCellHeight * scaleY;

                self.Extent = E;

            }

            // Images that are not 24-bit get a palette built.
            if( realBitCount != 24 )
                this.makeBitmapPaletteSafe();

            // Every other pixel layer in the viewer is made dormant when this one is set up.
            if (self.Viewer != null)
            {
               int I;
               int StopVal = self.Viewer.Items.Count - 1;
               for (I = 0; I <= StopVal; I++)
               {
                  if ((self.Viewer.Items[I] is DRAROVEL_LayerPixel) &&
                    (self.Viewer.Items[I] != (object)this))
                     (self.Viewer.Items[I] as DRAROVEL_LayerAbstract).Dormant();
               }
            }
            
            // Runs after all geometry and band defaults are set, because it reads the band count
            // and grid flags.
            setupParams();

            if (FIsGridImage)
            {
               setGridImage(true);

               // The info text is only filled when empty, with the bitmap width and height as
               // format arguments.
               if (__Global.IsStringEmpty(FFileInfo))
                  FFileInfo = LorlaRel.RTL.__Global.Format("NDKPixelGridImageInfo", new object[] { this.FBitWidth, this.FBitHeight });
            }
            else
            {
               if (__Global.IsStringEmpty(FFileInfo))
                  FFileInfo = LorlaRel.RTL.__Global.Format("NDKPixelImageInfo", new object[] { this.FBitWidth, this.FBitHeight });
            }
        }

        protected internal override void attachViewer()
        {
            base.attachViewer();
        }

        protected internal override void applyConfigOptions(DRAROVEL_Ini _ini)
        {
            DRAROVEL_LayerPixel self = this;

            base.applyConfigOptions(_ini);

            // The stored page is read back, and the current page is used when the key is missing.
            self.CurrentPage = _ini.ReadInteger("CurrentPage", self.CurrentPage);
        }

        protected internal override void storeConfigOptions(DRAROVEL_Ini _ini)
        {
            DRAROVEL_LayerPixel self = this;

            base.storeConfigOptions(_ini);

            _ini.WriteInteger("CurrentPage", self.CurrentPage, 0);
        }

        protected internal virtual void setupParams()
        {
            DRAROVEL_LayerPixel self = this;
            
            // Without a viewer, nothing here is recomputed.
            if (self.Viewer == null)
                return;

            // AlphaBand -1 disables partial transparency, 0 uses the layer default, and any
            // positive band enables it. It only takes effect when the viewer uses cached paint.
            if (self.Params.Pixel.AlphaBand == -1)
            {
                isPartialTransparent = false;
            }
            else
            {
                if (self.Params.Pixel.AlphaBand == 0)
                {
                    isPartialTransparent = this.defaultPartialTransparent;
                }
                else
                {
                    isPartialTransparent = true;
                }
            }

            if (!self.Viewer.CachedPaint)
            {
                isEffectivePartialTransparent = false;
            }
            else
            {
                isEffectivePartialTransparent = isPartialTransparent;
            }

            int foundTransparentBands = 0;

            if ((!FIsGridImage) && (self.Params.Pixel.GridBand > 0))
            {
                FIsGridImage = true;
            }

            // For grid images, GridBand -1 counts as three transparent bands. A GridBand of 0, or
            // one beyond the band count, is reset to band 1.
            if (FIsGridImage)
            {
                if (self.Params.Pixel.GridBand == -1) //auto
                {
                    if ((FIsNativeGridImage)||(FIsGridImage))
                    { 
                        foundTransparentBands += 3;
                    }
                }
                else
                {
                    if (self.Params.Pixel.GridBand == 0) self.Params.Pixel.GridBand = 1;
                    else
                    {
                        if (self.Params.Pixel.GridBand > FBandsCount)
                        {
                            self.Params.Pixel.GridBand = 1;
                        }
                    }
                }
                if (FGridBand == 0)
                    FGridBand = self.Params.Pixel.GridBand;
                bandsMap[0] = 0;
                bandsMap[1] = 1;
                bandsMap[2] = 2;
            }
            else
            {
                // For colour images, a positive band number becomes a zero-based index and 0 keeps
                // the default position. A negative value maps to band 0 and counts as a
                // transparent band.
                if (self.Params.Pixel.RedBand > 0)
                    bandsMap[0] = self.Params.Pixel.RedBand - 1;
                else
                {
                    if (self.Params.Pixel.RedBand == 0)
                        bandsMap[0] = 0;
                    else
                    {
                        bandsMap[0] = 0;
                        foundTransparentBands++;
                    }
                }

                if (self.Params.Pixel.GreenBand > 0)
                    bandsMap[1] = self.Params.Pixel.GreenBand - 1;
                else
                {
                    if (self.Params.Pixel.GreenBand == 0)
                        bandsMap[1] = 1;
                    else
                    {
                        bandsMap[1] = 0;
                        foundTransparentBands++;
                    }
                }

                if (self.Params.Pixel.BlueBand > 0)
                    bandsMap[2] = self.Params.Pixel.BlueBand - 1;
                else
                {
                    if (self.Params.Pixel.BlueBand == 0)
                        bandsMap[2] = 2;
                    else
                    {
                        bandsMap[2] = 0;
                        foundTransparentBands++;
                    }
                }

                if (self.Params.Pixel.AlphaBand > 0)
                    bandsMap[3] = self.Params.Pixel.AlphaBand - 1;
                else
                {
                    if (self.Params.Pixel.AlphaBand == 0)
                        bandsMap[3] = 3;
                    else
                    {
                        bandsMap[3] = 0;
                    }
                }
            }

            // One-based band numbers derived from the map.
            iRedBand = bandsMap[0] + 1;
            iGreenBand = bandsMap[1] + 1;
            iBlueBand = bandsMap[2] + 1;
            iAlphaBand = bandsMap[3] + 1;

            //adding shortcute read/write in 32bits images
            if (FBandsCount > 3)
            {
               bandsIdxReMapArray[0] = 0;
                bandsIdxReMapArray[1] = 1;
                bandsIdxReMapArray[2] = 2;
                bandsIdxReMapArray[3] = 3;
            }
            else
            {
               bandsIdxReMapArray[0] = bandsMap[0];
                bandsIdxReMapArray[1] = bandsMap[1];
                bandsIdxReMapArray[2] = bandsMap[2];
                bandsIdxReMapArray[3] = bandsMap[3];
               
               bandsMap[0] = 0;
                bandsMap[1] = 1;
                bandsMap[2] = 2;
                bandsMap[3] = 3;
            }

            // When all three colour bands are marked transparent, the transparent colour is set to
            // black, with `rgbReserved` 255 marking it active, and transparency tables are
            // prepared once.
            if (foundTransparentBands >= 3)
            {
                if (internalTransparentColor.rgbReserved != 255)
                {
                    internalTransparentColor.rgbReserved = 255;
                    internalTransparentColor.rgbBlue = 0;
                    internalTransparentColor.rgbGreen = 0;
                    internalTransparentColor.rgbRed = 0;
                }
                if (makeTransparent != true)
                {
                    self.prepTransparent();
                    makeTransparent = true;
                }
            }

            makeSomeCorrection = false;

            // A nonzero GridBand makes the image a grid image, and all three display channels read
            // that same band.
            if (!FIsGridImage)
            {
                if (self.Params.Pixel.GridBand != 0)
                {
                    if (self.Params.Pixel.GridBand > FBandsCount)
                    {
                        self.Params.Pixel.GridBand = 1;
                    }
                    FGridBand = self.Params.Pixel.GridBand;
                    FIsGridImage = true;
                    bandsIdxReMapArray[0] = 0;
                    bandsMap[0] = FGridBand - 1;
                    bandsMap[1] = bandsMap[0];
                    bandsMap[2] = bandsMap[0];
                }
            }
            else
            {
                bandsMap[0] = FGridBand - 1;
                bandsMap[1] = bandsMap[0];
                bandsMap[2] = bandsMap[0];
            }
            
            FGridBand = self.Params.Pixel.GridBand;
            if (self.IsGridImage)
            {
                prepAltitudeMapTbl();
            }

            // Transparency zones always force masking. Otherwise masking is used for an active
            // transparent colour or partial transparency, but not when cached paint handles
            // partial transparency itself.
            if (self.Params.Pixel.TransparentZones.Count > 0)
                makeTransparent = true;
            else
                makeTransparent = (((internalTransparentColor.rgbReserved == 255) || isPartialTransparent) && !isEffectivePartialTransparent);

            makeGrayMap = self.Params.Pixel.GrayMapZones.Count > 0;
            makeRedMap = self.Params.Pixel.RedMapZones.Count > 0;
            makeGreenMap = self.Params.Pixel.GreenMapZones.Count > 0;
            makeBlueMap = self.Params.Pixel.BlueMapZones.Count > 0;
            makeFullRGBMap = self.Params.Pixel.FullRGBMapZones.Count > 0;

            if ((makeTransparent) && (!isBasicHistogram))
                self.prepTransparent();

            if ((self.Params.Pixel.Histogram) && (!isBasicHistogram) && (!isFromNet))
            {
                self.makeHistogram();
            }

            if (makeFullRGBMap)
                self.prepFullRGBMapTbl();

            // RGB mapping is needed if any channel map is set or any colour, brightness or
            // contrast adjustment is nonzero.
            makeRGBMap = (!((!makeRedMap) &&
                            (!makeGreenMap) &&
                            (!makeBlueMap) &&
                            (self.Params.Pixel.Red == 0) &&
                            (self.Params.Pixel.Blue == 0) &&
                            (self.Params.Pixel.Green == 0) &&
                            (self.Params.Pixel.Brightness == 0) &&
                            (self.Params.Pixel.Contrast == 0)));

            makeSomeCorrection = ((makeTransparent) || (makeRGBMap) ||
                                  (self.Params.Pixel.Inversion) ||
                                  (self.Params.Pixel.Histogram) || (self.Params.Pixel.GrayScale));

            // A change in inversion clears `isHistogram` and records the new setting.
            if (isInverted != self.Params.Pixel.Inversion)
            {
                isHistogram = false;
                isInverted = self.Params.Pixel.Inversion;
            }

            if (makeSomeCorrection)          
                self.prepFinalCorTable();

            if ((FIsGridImage))
            {
                // A non-native grid with no value range is given 0..255.
                if ((FMinZ == FMaxZ) && (!FIsNativeGridImage))
                {
                    FMinZ = 0;
                    FMaxZ = 255;
                }
                // When the float values differ, `FNoDataValue` is copied back into `Params` so the
                // params match the layer's no-data value.
                if( FNoDataValue != (float)self.Params.Pixel.GridNoValue)
                   self.Params.Pixel.GridNoValue = FNoDataValue;
            }
           
            // A non-native grid with `iGridBand` 0 and fewer than three bands reads every channel
            // from band index 0.
            if (((FIsGridImage)&&(!FIsNativeGridImage)&&(iGridBand == 0))&&(FIsGridImage)&&(FBandsCount < 3))
            {
                bandsIdxMapArray[0] = 0;
                bandsIdxMapArray[1] = 0;
                bandsIdxMapArray[2] = 0;
            }

            if (makeTransparent)
                self.prepTransparent();
        }

        #endregion
   }
}
