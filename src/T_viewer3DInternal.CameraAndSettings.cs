//==============================================================================
// 2D/3D map display components
// Classes for internal use only
//==============================================================================
using System.Runtime.InteropServices;
using System.Runtime;
using System.Linq;
using System.Windows.Forms;
using System;
using System.IO;
using LorlaRel.NDK;
using LorlaRel.RTL;
using SD_I = System.Int32;   // VCL: int              // FPC: Int32      System.Int32
using SD_U = System.UInt32;  // VCL: unsigned         // FPC: UInt32     System.UInt32
using SD_B = System.Byte;    // VCL: unsigned char    // FPC: System.Byte
using SD_C = System.Char;    // VCL: char wide        // FPC: System.Char
using SD_S = System.UInt16;  // VCL: unsigned short   // FPC: System.UInt16
using SD_E = System.Int64;   // VCL: __int64          // FPC: System.Int64
namespace LorlaRel.NDK
{
    internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
    {
        /// <summary>
        /// Renew screen.
        /// </summary>
        /// <returns>
        /// 0:ok , !0:error
        /// </returns>
        public int ReRenderOrg(
        )
        {
            // lodOrg keeps the level of detail on entry so that it can be put back after the finer
            // pass. maxFrame is the highest frame index that fits in demFrameSize at the finer
            // step.
            int lodOrg;                                      // FPC: LongWord
            int maxFrame;                                    // FPC: LongWord
            int BitReR;                                      // FPC: LongInt
            double sclZ;                                      // FPC: Double
            int RERenderOrg_Result;                          // FPC: LongInt

            RERenderOrg_Result = 0;
            // Returns 0 without drawing when the viewer is not ready or a render is already
            // running. inPaint is the re-entry guard and is cleared only by the outer finally.
            if ( !isViewerReady() ) return RERenderOrg_Result;
            if ( inPaint ) return RERenderOrg_Result;
            try
            {
                inPaint = true;
                reRenderCall = true;

                if ( generalLock > 0) return RERenderOrg_Result;
                // The hourglass is paired with HourglassRelease in the inner finally, so it is
                // released on the -1 returns and on exceptions as well.
                oGIS.HourglassPrepare( );
                try
                {
                    // Clears the colour target to backColor and the depth buffer to 1 (far) before
                    // anything is drawn.
                    LorlaRel.D3D.IDirect3DDevice9Extender.Clear(pD3DDevice, 0, null, SharpDX.Direct3D9.ClearFlags.Target | SharpDX.Direct3D9.ClearFlags.ZBuffer, backColor, 1, 0);

                    prepareFrame( ) ;

                    // oldLodStep records the step in use before lod is lowered. lockReadingData
                    // stays 0 through refreshScene and is set to 1 before any geometry is drawn.
                    lodOrg = lod;
                    oldLodStep = lodStep;
                    lockReadingData = 0;

                    // timeStart is reset before each drawing stage, so each stage is timed from
                    // its own start.
                    timeStart = (long)(ulong)LorlaRel.RTL.Windows.GetTickCount();

                    refreshScene();

                    updateVector = true;

                    // Example: lod 3 becomes 2, so lodStep = 2^2 = 4. With demFrameSize 256,
                    // maxFrame = trunc(256/4) = 64, and because 64*4 >= 256 it drops to 63. A lod
                    // of 0 stays at 0, giving step 1.
                    lod--;
                    if (lod < 0) lod = 0;
                    lodStep = (int)LorlaRel.RTL.__Global.Trunc( LorlaRel.RTL.__Global.Power( 2, lod * 1.0 ) );
                    maxFrame = (Int32)LorlaRel.RTL.__Global.Trunc(1.0 * demFrameSize / lodStep);
                    if (maxFrame * lodStep >= demFrameSize) maxFrame--;

                    lockReadingData = 1;

                    // Converts the ignore and cut heights from map Z to scene Z as
                    // zScaleFactor*(value - zLevel)/zUnit. Example: zScaleFactor 2, dIgnoreAbove
                    // 1100, zLevel 100, zUnit 10 gives 200.
                    sglIgnoreAbove = (float)(zScaleFactor * (dIgnoreAbove - zLevel) / zUnit);
                    sglIgnoreBelow = (float)(zScaleFactor * (dIgnoreBelow - zLevel) / zUnit);
                    sglCutBelow =    (float)(zScaleFactor * (dCutBelow - zLevel) / zUnit);

                    DrawBasement( );

                    if (((transpPrior == global::LorlaRel.NDK.DRAROVEL_Viewer3DTransparencyPriority.gis3DTransparencyPriorityNone) &&
                         (demTransparency != 255)) ||
                        (transpPrior == global::LorlaRel.NDK.DRAROVEL_Viewer3DTransparencyPriority.gis3DTransparencyPriorityDem))
                    {
                        timeStart = (long)(ulong)LorlaRel.RTL.Windows.GetTickCount();
                        // A failing vector pass ends the render with -1. Both finally blocks still
                        // run.
                        if (DrawVectorsCached() != 0) { RERenderOrg_Result = -1; return RERenderOrg_Result; }
                        DrawLabels() ;
                    }

                    timeStart = (long)(ulong)LorlaRel.RTL.Windows.GetTickCount();

                    if (demTransparency != 255)
                    {
                        SetDiffuseAlphaBlend();
                    }

                    if (preciseSwitch)
                    {
                        // With decimation enabled, the mesh is rendered in two passes, false then
                        // true. meshDemDetailIndex records the tile counter between the passes,
                        // marking where the tiles of the second pass begin.
                        if (Enable_Decimation()) {
                            createNormExt() ;
                            BitReR = RenderVertices(
                                (uint)(maxFrame), false
                            );
                            meshDemDetailIndex = meshDemTilesCounter;

                            BitReR = RenderVertices(
                                (uint)(maxFrame), true
                            );
                            demMeshExists = true;
                            TriangulateVisualObjects( );
                        }
                        else {
                            sclZ = roughCoeff;
                            roughCoeff = detailCoeff;

                            // The detail window runs from (0, -1) to (demFrameSize - lodStep,
                            // maxFrame). Example: with 256, step 4 and maxFrame 63, that is (0,
                            // -1, 252, 63).
                            detWnd = __Global.MakeRectEx(
                                0, -1, demFrameSize - lodStep, maxFrame
                            );
                            // The working bounds are taken from detailExtent before RenderVertices
                            // is called.
                            xMin = detailExtent.XMin;
                            YMin = detailExtent.YMin;
                            xMax = detailExtent.XMax;
                            yMax = detailExtent.YMax;
                            BitReR = RenderVertices(
                                (uint)(maxFrame), true
                            );
                            meshDemDetailIndex = meshDemTilesCounter;
                            demMeshExists = true;
                            roughCoeff = sclZ;
                        }
                        TriangulateVisualObjects( );
                    }
                    else {
                        // Without precise mode, the secondary bounds are zeroed and the mesh is
                        // rendered in a single pass with false.
                        xMin1 = 0; xMax1 = 0; yMin1 = 0; yMax1 = 0;
                        BitReR = RenderVertices(
                            (uint)(maxFrame), false
                        );
                        meshDemDetailIndex = meshDemTilesCounter;
                        demMeshExists = true;
                        TriangulateVisualObjects( );
                    }

                    if (demTransparency != 255)
                    {
                        pD3DDevice.SetRenderState(SharpDX.Direct3D9.RenderState.AlphaBlendEnable, 0);
                    }

                    if (((transpPrior == DRAROVEL_Viewer3DTransparencyPriority.gis3DTransparencyPriorityNone) &&
                         (demTransparency == 255)) ||
                        (transpPrior == DRAROVEL_Viewer3DTransparencyPriority.gis3DTransparencyPriorityVector))
                    {
                        timeStart = (long)(ulong)LorlaRel.RTL.Windows.GetTickCount();
                        if (DrawVectorsCached() != 0) { RERenderOrg_Result = -1; return RERenderOrg_Result; }

                        DrawLabels();
                    }

                    // bArrow is cleared on every render. SetOriginPointer clears it too.
                    bArrow = false;

                    // Flood lines are drawn inside their own BeginScene/EndScene pair.
                    if (Flood.Active)
                    {
                        pD3DDevice.BeginScene();

                        DrawLines(false);
                        pD3DDevice.EndScene();
                    }

                    timeStart = (long)(ulong)LorlaRel.RTL.Windows.GetTickCount();

                    renderScene();

                    lod = lodOrg;
                    lodStep = (int)LorlaRel.RTL.__Global.Trunc( LorlaRel.RTL.__Global.Power( 2, lod * 1.0 ) );
                    updateVector = false;
                }
                finally
                {
                    oGIS.HourglassRelease( );
                }

                RERenderOrg_Result = BitReR;
            }
            finally
            {
                inPaint = false;
            }

            // These flags are cleared only when the render went through the normal path. The early
            // returns leave them untouched.
            bMustReRender = false;
            bPartialUpdate = false;

            return RERenderOrg_Result;
        }

        /// <summary>
        /// Fill the bitmap object by the current 3D view with exact size.
        /// </summary>
        /// <param name="_rect">
        /// output rectangle
        /// </param>
        /// <param name="_bmp">
        /// output bitmap
        /// </param>
        public void PrintBmp(
            System.Drawing.Rectangle _rect,
            ref System.Drawing.Bitmap _bmp
        )
        {
            int iLoop, RetVal;                               // FPC: Integer
            int jLoop;                                       // FPC: Integer
            int i, j, k, l;                                  // FPC: Integer
            int minV, maxV;                                  // FPC: Integer
            int minH, maxH;                                  // FPC: Integer

            int rW,rH;                                       // FPC: Integer
            int pY, pX, pcY, pcX;                            // FPC: Integer
            SharpDX.Matrix oldMtrxP;                              // FPC: DXTypes.D3DMATRIX
            System.Drawing.Bitmap img = null;                                // FPC: DRAROVEL_Bitmap
            IntPtr pRs;                                  // FPC: ^Byte
            IntPtr pRd;                                  // FPC: ^Byte

            SharpDX.Direct3D9.Surface dxSurface, snapSurface, sSurface;                    // FPC: IDirect3DSurface9
            SharpDX.Direct3D9.SurfaceDescription dxD;                       // FPC: DXTypes.D3DSURFACE_DESC
            SharpDX.DataStream saveImg;                           // FPC: ID3DXBuffer
            double xScale, yScale, fscale;                    // FPC: Double
            int xbS, xeS, ybS, yeS;                                     // FPC: LongWord
            System.Drawing.Rectangle winRect;                                     // FPC: DXTypes.TRect
            LorlaRel.RTL.TBitmapEx scanImg, scanBMP;        // FPC: DRAROVEL_BitmapLine

            // Returns silently on a null bitmap or one smaller than 3x3.
            if (_bmp == null) return;

            if ((_bmp.Width < 3) || (_bmp.Height < 3))
                return;

            // A rectangle with a negative left or top edge throws a bad-call error.
            if ((_rect.Left < 0) || (_rect.Top < 0))
                throw new EGIS_Exception(__Global._rsrc(
                    ref __Global.GIS_RS_ERR_BAD_CALL),
                    __Global._rsrc(ref __Global.GIS_RS_ERR_BAD_CALL),
                    0
                ) ;

            // fscale is the smaller axis ratio, so the aspect ratio is kept. Example: a 2000x1000
            // bitmap and a 500x500 rect give xScale 4, yScale 2, and fscale 2.
            xScale = 1.0 * _bmp.Width / (_rect.Right - _rect.Left);
            yScale = 1.0 * _bmp.Height / (_rect.Bottom - _rect.Top);
            fscale = LorlaRel.RTL.__Global.Min(xScale, yScale);

            // The back buffer is fetched only to read its size and format, then released at once.
            LorlaRel.D3D.IDirect3DDevice9Extender.GetBackBuffer(pD3DDevice, 0, 0, 0, out dxSurface);
            LorlaRel.D3D.IDirect3DSurface9Extender.GetDesc(dxSurface, out dxD);
            object interfaceQSurface = dxSurface;
            __Global.ReleaseInterface(ref interfaceQSurface);
            dxSurface = (SharpDX.Direct3D9.Surface)interfaceQSurface;
            // These are the indices of the first and last back-buffer-sized tiles covered by the
            // rect scaled by fscale. Example: fscale 2, right edge 500, width 800 gives xeS =
            // trunc(1000/800) = 1. With xbS 0 that is two tiles, so rW = 1600.
            xbS = (int)LorlaRel.RTL.__Global.Trunc(fscale * _rect.Left  / dxD.Width);
            xeS = (int)LorlaRel.RTL.__Global.Trunc(fscale * _rect.Right / dxD.Width);
            ybS = (int)LorlaRel.RTL.__Global.Trunc(fscale * _rect.Top / dxD.Height);
            yeS = (int)LorlaRel.RTL.__Global.Trunc(fscale * _rect.Bottom / dxD.Height);
            rW = dxD.Width * (Int32)(xeS - xbS + 1);
            rH = dxD.Height * (Int32)(yeS - ybS + 1);

            // The mosaic surface is rW by rH in the back-buffer format, in the scratch pool. If it
            // cannot be created, an image-too-big error is thrown.
            RetVal = LorlaRel.D3D.IDirect3DDevice9Extender.CreateOffscreenPlainSurface(
                pD3DDevice, rW, rH, dxD.Format, SharpDX.Direct3D9.Pool.Scratch, out  sSurface, null
            ) ;
            if (RetVal != 0)
                throw new EGIS_Exception(__Global._rsrc(
                                  ref __Global.GIS_RS_ERR_IMAGETOBIG),
                                  "",
                                  0) ;

            oldMtrxP = mtxProjection ;

            mtxProjection.M11 = (Single)(mtxProjection.M11 * fscale);
            mtxProjection.M22 = (Single)(mtxProjection.M22 * fscale);

            captureScreen = true ;

            for (jLoop = xbS; jLoop <= xeS; jLoop++)
            {
                // The M31 and M32 offsets shift the enlarged view so that each pass renders a
                // different tile. Example: with fscale 2, jLoop 0 gives M31 = 1 and jLoop 1 gives
                // -1. M32 has the opposite sign because rows grow downward.
                mtxProjection.M31 = (Single)(fscale - 1 - jLoop * 2.0);
                for (iLoop = ybS; iLoop <= yeS; iLoop++)
                {
                    mtxProjection.M32 = (Single)(-(fscale - 1 - iLoop * 2.0));
                    pD3DDevice.SetTransform(SharpDX.Direct3D9.TransformState.Projection, ref mtxProjection);

                    Draw();

                    RetVal = LorlaRel.D3D.IDirect3DDevice9Extender.GetBackBuffer(pD3DDevice, 0, 0, 0, out snapSurface);
                    // If the back buffer cannot be fetched, the method releases the mosaic and
                    // returns without filling the bitmap.
                    if (RetVal != 0)
                    {
                        object interfaceQSSurface = sSurface;
                        __Global.ReleaseInterface(ref interfaceQSSurface);
                        sSurface = (SharpDX.Direct3D9.Surface)interfaceQSSurface;
                        return;
                    }

                    // The tile's destination in the mosaic is columns l..i and rows k..j. Example:
                    // jLoop 1, xbS 0, width 800 gives l 800 and i 1600.
                    l = dxD.Width * (jLoop - xbS);
                    i = l + dxD.Width;
                    k = dxD.Height * (iLoop - ybS);
                    j = k + dxD.Height;
                    winRect = __Global.MakeRectEx(l, k, i, j) ;

                    // The source and destination are the same size, so the copy uses no filtering.
                    RetVal = LorlaRel.D3D.__Global.D3DXLoadSurfaceFromSurface(
                        sSurface, new SharpDX.Rectangle(winRect.X, winRect.Y, winRect.Width, winRect.Height), snapSurface, SharpDX.Direct3D9.Filter.None, 0
                    );
                    if (RetVal != 0)
                    {
                        object interfaceQSnapSurface = snapSurface;
                        __Global.ReleaseInterface(ref interfaceQSnapSurface);
                        snapSurface = (SharpDX.Direct3D9.Surface)interfaceQSnapSurface;
                        object interfaceQSSurface = sSurface;
                        __Global.ReleaseInterface(ref interfaceQSSurface);
                        sSurface = (SharpDX.Direct3D9.Surface)interfaceQSSurface;
                        return;
                    }

                    // The snapshot surface is released on every iteration, so each tile fetches
                    // the back buffer anew.
                    object interfaceQSnapSurface1 = snapSurface;
                    __Global.ReleaseInterface(ref interfaceQSnapSurface1);
                    snapSurface = (SharpDX.Direct3D9.Surface)interfaceQSnapSurface1;
                }
            }

            mtxProjection = oldMtrxP;

            captureScreen = false ;

            // The mosaic is encoded as a BMP in memory and decoded into a Bitmap. The stream and
            // the surface are both released in the finally, even if decoding fails.
            RetVal = LorlaRel.D3D.__Global.D3DXSaveSurfaceToFileInMemory(
                out saveImg, SharpDX.Direct3D9.ImageFileFormat.Bmp, sSurface);
            if ( RetVal != 0 )
                throw new EGIS_Exception(__Global._rsrc(
                                  ref __Global.GIS_RS_ERR_IMAGETOBIG),
                                  "",
                                  0);
            try
            {
                img = new System.Drawing.Bitmap( (System.IO.Stream)saveImg );
            }
            finally
            {
                object interfaceQSaveImg = saveImg;
                __Global.ReleaseInterface(ref interfaceQSaveImg);
                saveImg = (SharpDX.DataStream)interfaceQSaveImg;
                object interfaceQSSurface = sSurface;
                __Global.ReleaseInterface(ref interfaceQSSurface);
                sSurface = (SharpDX.Direct3D9.Surface)interfaceQSSurface;
            }

            // k and l are the pixel origin of the mosaic within the scaled view. The min/max
            // values give the requested rect in mosaic pixels. Example: top 100, fscale 2, ybS 0
            // gives minV 200.
            k = ybS * dxD.Height;
            l = xbS * dxD.Width;
            minV = (int)(LorlaRel.RTL.__Global.Trunc(_rect.Top * fscale) - k);
            maxV = (int)(LorlaRel.RTL.__Global.Trunc(_rect.Bottom * fscale) - k);
            minH = (int)(LorlaRel.RTL.__Global.Trunc(_rect.Left * fscale) - l);
            maxH = (int)(LorlaRel.RTL.__Global.Trunc(_rect.Right * fscale) - l);
            // pY centres the copied block vertically. Example: bitmap height 1000 and a 800-row
            // block give pY 100. pX centres it the same way horizontally, line by line.
            pY = (int)(LorlaRel.RTL.__Global.Trunc(1.0 * (_bmp.Height - (maxV - minV)) / 2));

            scanImg = new LorlaRel.RTL.TBitmapEx(img);
            scanBMP = new LorlaRel.RTL.TBitmapEx(_bmp);
            for (iLoop = minV; iLoop < maxV; iLoop++)
            {
                pRs = scanImg[iLoop];
                pRd = scanBMP[pY];

                pX = (int)(LorlaRel.RTL.__Global.Trunc(1.0 * (_bmp.Width - (maxH - minH)) / 2));
                for (jLoop = minH; jLoop < maxH; jLoop++)
                {
                    // Destination pixels are stepped at 3 bytes and source pixels at 4. The first
                    // three source bytes are copied and the fourth is dropped.
                    pcX = 3 * pX;
                    pcY = 4 * jLoop;

                    global::System.Runtime.InteropServices.Marshal.WriteByte(pRd, (pcX), global::System.Runtime.InteropServices.Marshal.ReadByte(pRs, (pcY)));
                    global::System.Runtime.InteropServices.Marshal.WriteByte(pRd, (pcX + 1), global::System.Runtime.InteropServices.Marshal.ReadByte(pRs, (pcY + 1)));
                    global::System.Runtime.InteropServices.Marshal.WriteByte(pRd, (pcX + 2), global::System.Runtime.InteropServices.Marshal.ReadByte(pRs, (pcY + 2)));

                    pX++;

                    // The column and row loops stop early once the index reaches the mosaic width
                    // rW or height rH.
                    if (jLoop == rW) break;
                }

                pY++;

                if (iLoop == rH) break;

            }

            {
                // The scanline wrappers and the decoded image are freed. _bmp itself is left to
                // the caller.
                object objScanImg = scanImg;
                __Global.FreeObject(ref objScanImg);
                scanImg = (global::LorlaRel.RTL.TBitmapEx)objScanImg;
            }
            {
                object objScanBmp = scanBMP;
                __Global.FreeObject(ref objScanBmp);
                scanBMP = (global::LorlaRel.RTL.TBitmapEx)objScanBmp;
            }
            {
                object objImg = img;
                __Global.FreeObject(ref objImg);
                img = (System.Drawing.Bitmap)objImg;
            }
        }

        /// <summary>
        /// Move camera.
        /// </summary>
        /// <param name="_delta">
        /// translate in COS system
        /// </param>
        public void Move3D(
            DRAROVEL_Point3D _delta
        )
        {
            // Each non-zero component pans the view. X decreases dTurn and Y increases dFly, each
            // scaled by roughExtent width over gridsExt width. Example: widths 1000 and 500 with
            // delta.X 3 reduce dTurn by 6.
            if (_delta.X != 0)
                dTurn = dTurn - (_delta.X * (roughExtent.XMax - roughExtent.XMin) /
                                                  (gridsExt.XMax - gridsExt.XMin));

            if (_delta.Y != 0)
                dFly = dFly + (_delta.Y * (roughExtent.XMax - roughExtent.XMin) /
                                               (gridsExt.XMax - gridsExt.XMin));
        }

        /// <summary>
        /// Drag camera.
        /// </summary>
        /// <param name="_delta">
        /// translate in COS system
        /// </param>
        public void Drag3D(
            DRAROVEL_Point3D _delta
        )
        {
            double dfX, dfY;                                   // FPC: Double

            // Converts the delta to pixels with GetPixelSize, then to scene units as
            // |2*pixels*wndXSize/windowWidth|. Example: delta 10, pixel size 2, wndXSize 4, width
            // 800 gives 0.05. The sign is handled by the branches below.
            dfX = _delta.X / GetPixelSize( ).X;
            dfX = LorlaRel.RTL.__Global.Abs(2 * dfX * wndXSize / windowWidth);

            dfY = _delta.Y / GetPixelSize( ).Y;
            dfY = LorlaRel.RTL.__Global.Abs(2 * dfY * wndXSize / windowWidth);

            // The horizontal drag moves along the screen X axis rotated by spinZ. Example: at
            // spinZ 0, a positive X adds dfX to dTurn and leaves dFly unchanged. A zero delta
            // takes the else branch, but dfX is 0, so nothing moves.
            if (_delta.X > 0)
            {
                dTurn = dTurn + LorlaRel.RTL.__Global.Cos(LorlaRel.RTL.__Global.DegToRad(spinZ)) * dfX;
                dFly  = dFly -  LorlaRel.RTL.__Global.Sin(LorlaRel.RTL.__Global.DegToRad(spinZ)) * dfX;
            }
            else
            {
                dTurn = dTurn - LorlaRel.RTL.__Global.Cos(LorlaRel.RTL.__Global.DegToRad(spinZ)) * dfX;
                dFly = dFly + LorlaRel.RTL.__Global.Sin(LorlaRel.RTL.__Global.DegToRad(spinZ)) * dfX;
            }

            // The vertical drag uses spinZ + 90, the axis perpendicular to the horizontal one.
            // Example: at spinZ 0, sin is 1 and cos is 0, so only dFly changes.
            if ( _delta.Y > 0) {
                dFly  = dFly + LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad( spinZ + 90 ) ) * dfY;
                dTurn = dTurn - LorlaRel.RTL.__Global.Cos( LorlaRel.RTL.__Global.DegToRad( spinZ + 90 ) ) * dfY;
            }
            else {
                dFly = dFly - LorlaRel.RTL.__Global.Sin(LorlaRel.RTL.__Global.DegToRad(spinZ + 90)) * dfY;
                dTurn = dTurn + LorlaRel.RTL.__Global.Cos(LorlaRel.RTL.__Global.DegToRad(spinZ + 90)) * dfY;
            }
        }

        /// <summary>
        /// Drag extended camera.
        /// </summary>
        /// <param name="_delta">
        /// translate in COS system
        /// </param>
        public void Drag3DEx(
            DRAROVEL_Point3D _delta
        )
        {
            double dfX, dfY;                                   // FPC: Double

            // In water reference mode, the drag is the same as Drag3D.
            if (referencePointMode == global::LorlaRel.NDK.DRAROVEL_Viewer3DReferenceMode.gis3DReferenceWater) 
            {
                Drag3D(_delta);
                return;
            }

            // Switches to highest-point reference mode while keeping the current origin height.
            // The offset is the origin Z, computed under the old mode, minus rangeExtent.ZMax.
            if (referencePointMode != global::LorlaRel.NDK.DRAROVEL_Viewer3DReferenceMode.gis3DReferenceHighest)
            {
                referencePointMode   = global::LorlaRel.NDK.DRAROVEL_Viewer3DReferenceMode.gis3DReferenceHighest;
                referencePointOffset = GetOriginPoint().Z - rangeExtent.ZMax;
                SetReferencePoint(referencePointMode, referencePointOffset);
            }

            dfX = _delta.X / GetPixelSize().X;
            dfX = LorlaRel.RTL.__Global.Abs(2 * dfX * wndXSize / windowWidth);

            dfY = _delta.Y / GetPixelSize().Y;
            dfY = LorlaRel.RTL.__Global.Abs(2 * dfY * wndXSize / windowWidth);

            // With exaggerated Z and a tilted camera, the vertical step is divided by
            // |zFactor*sin(spinX)|. Example: zFactor 2 at spinX 30 divides by 1. At spinX 90 it
            // halves the step.
            if ((zFactor > 1.0) && (spinX != 0))
                dfY = dfY / LorlaRel.RTL.__Global.Abs(zFactor * LorlaRel.RTL.__Global.Sin(LorlaRel.RTL.__Global.DegToRad(spinX)));
            
            if (_delta.X > 0)
            {
                dTurn = dTurn + LorlaRel.RTL.__Global.Cos(LorlaRel.RTL.__Global.DegToRad(spinZ)) * dfX;
                dFly  = dFly -  LorlaRel.RTL.__Global.Sin(LorlaRel.RTL.__Global.DegToRad(spinZ)) * dfX;
            }
            else
            {
                dTurn = dTurn - LorlaRel.RTL.__Global.Cos(LorlaRel.RTL.__Global.DegToRad(spinZ)) * dfX;
                dFly = dFly + LorlaRel.RTL.__Global.Sin(LorlaRel.RTL.__Global.DegToRad(spinZ)) * dfX;
            }

            // A vertical drag is split by the tilt. The cos(spinX) part moves the view over the
            // ground, and the sin(spinX) part, times zUnit, changes the reference height. Example:
            // at spinX 0 the drag is fully horizontal, and at spinX 90 it only changes height.
            if ( _delta.Y > 0 ) {
                dTurn = dTurn - LorlaRel.RTL.__Global.Cos(LorlaRel.RTL.__Global.DegToRad(spinZ + 90)) * LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad(90-spinX)) * dfY;
                dFly = dFly + LorlaRel.RTL.__Global.Sin(LorlaRel.RTL.__Global.DegToRad(spinZ + 90)) * LorlaRel.RTL.__Global.Sin(LorlaRel.RTL.__Global.DegToRad(90 - spinX)) * dfY;

                SetReferencePointOffset( GetReferencePointOffset() + (zUnit * dfY *  LorlaRel.RTL.__Global.Cos( LorlaRel.RTL.__Global.DegToRad(90 - spinX))) );
            }
            else {
                dTurn = dTurn + LorlaRel.RTL.__Global.Cos(LorlaRel.RTL.__Global.DegToRad(spinZ + 90)) * LorlaRel.RTL.__Global.Sin(LorlaRel.RTL.__Global.DegToRad(90 - spinX)) * dfY;
                dFly = dFly - LorlaRel.RTL.__Global.Sin(LorlaRel.RTL.__Global.DegToRad(spinZ + 90)) * LorlaRel.RTL.__Global.Sin(LorlaRel.RTL.__Global.DegToRad(90 - spinX)) * dfY;

                SetReferencePointOffset(GetReferencePointOffset() - (zUnit * dfY * LorlaRel.RTL.__Global.Cos(LorlaRel.RTL.__Global.DegToRad(90 - spinX))));
            }
        }

        /// <summary>
        /// Rotate camera.
        /// </summary>
        /// <param name="_delta">
        /// rotate in degrees
        /// </param>
        public void Rotate3D(
            DRAROVEL_Point3D _delta
        )
        {

            // The deltas arrive in radians and are added in degrees. After normalizing, spinX is
            // held at 0 or more, and at no more than 90 only in obliqued mode.
            if (_delta.X != 0)
                spinX = spinX + LorlaRel.RTL.__Global.RadToDeg(_delta.X);

            // trick
            spinX = normalizeAngle(spinX);
            if (spinX < 0   ) spinX = 0;
            if (viewRestriction == global::LorlaRel.NDK.DRAROVEL_Viewer3DViewRestriction.gis3DRestrictionObliqued)
                if ( spinX > 90 ) spinX = 90;

            if (_delta.Y != 0)
                spinY = spinY + LorlaRel.RTL.__Global.RadToDeg(_delta.Y);

            // trick
            spinY = normalizeAngle( spinY );
            // spinY is always clamped to the range -90 to 90. spinZ below is only normalized.
            if (spinY < -90) spinY = -90;
            if (spinY > 90)  spinY = 90;

            if (_delta.Z != 0)
                spinZ = spinZ + LorlaRel.RTL.__Global.RadToDeg(_delta.Z);

            // trick
            spinZ = normalizeAngle( spinZ );
        }

        /// <summary>
        /// Set zoom level.
        /// </summary>
        /// <param name="_value">
        /// 1 - 0.5
        /// </param>
        public void SetRadius(
            double _value
        )
        {
            // The value divides the radius, so values above 1 zoom in. Zero is ignored, and any
            // result under 0.5 is rejected, which also rejects negative values. Example: a radius
            // of 10 with value 2 becomes 5, but 0.8 with value 2 would be 0.4 and stays 0.8.
            if ( _value == 0 ) return;

            // trick
            if ( (dRadius / _value) < 0.5 ) return;

            dRadius = dRadius / _value;
        }

        /// <summary>
        /// Z scalling.
        /// </summary>
        /// <returns>
        /// Z scalling
        /// </returns>
        public Double GetScaleZ(
        )
        {
            double GetScaleZ_Result;                         // FPC: Double

            GetScaleZ_Result = zFactor;
            return GetScaleZ_Result;
        }

        /// <summary>
        /// Z scalling.
        /// </summary>
        /// <param name="_value">
        /// z scalling
        /// </param>
        public void SetScaleZ(
            double _value
        )
        {
            // Zero is ignored. ScaleZ receives the ratio of the new factor to the current one
            // before zFactor is stored. Example: going from 2 to 4 calls ScaleZ(2).
            if ( _value == 0 ) return;

            ScaleZ(_value / zFactor);
            zFactor = _value;
        }

        /// <summary>
        /// M scalling.
        /// </summary>
        /// <returns>
        /// M scalling
        /// </returns>
        public Double GetScaleM(
        )
        {
            double GetScaleM_Result;                         // FPC: Double

            GetScaleM_Result = mFactor;
            return GetScaleM_Result;
        }

        /// <summary>
        /// M scalling.
        /// </summary>
        /// <param name="_value">
        /// m scalling
        /// </param>
        public void SetScaleM(
            double _value
        )
        {
            // Works like SetScaleZ: zero is ignored, and the vector heights are scaled by the
            // ratio of the new mFactor to the old one.
            if ( _value == 0 ) return;

            scaleVectorHeights(_value / mFactor);
            mFactor = _value;
        }

        /// <summary>
        /// TIN wireframe.
        /// </summary>
        /// <returns>
        /// if true then Terrain display as wireframe
        /// </returns>
        public Boolean GetWireframe(
        )
        {
            bool GetWireframe_Result;                        // FPC: Boolean

            GetWireframe_Result = dispMode;
            return GetWireframe_Result;
        }

        /// <summary>
        /// TIN wireframe.
        /// </summary>
        /// <param name="_value">
        /// if true then Terrain display as wireframe
        /// </param>
        public void SetWireframe(
            Boolean _value
        )
        {
            dispMode = _value;
        }

        /// <summary>
        /// Lights.
        /// </summary>
        /// <returns>
        /// if true than lights are turned on
        /// </returns>
        public Boolean GetLights(
        )
        {
            bool GetLights_Result;                           // FPC: Boolean

            GetLights_Result = lightSwitch;
            return GetLights_Result;
        }

        /// <summary>
        /// Lights.
        /// </summary>
        /// <param name="_value">
        /// if true than lights are turned on
        /// </param>
        public void SetLights(
            Boolean _value
        )
        {
            lightSwitch = _value;
        }

        /// <summary>
        /// Labels.
        /// </summary>
        /// <returns>
        /// if true than labels are displayed
        /// </returns>
        public Boolean GetLabels(
        )
        {
            bool GetLabels_Result;                           // FPC: Boolean

            GetLabels_Result = labelMode;
            return GetLabels_Result;
        }

        /// <summary>
        /// Labels.
        /// </summary>
        /// <param name="_value">
        /// if true than labels are displayed
        /// </param>
        public void SetLabels(
            Boolean _value
        )
        {
            labelMode = _value;
        }

        /// <summary>
        /// Vector edges.
        /// </summary>
        /// <returns>
        /// if true than vector edges are displayed
        /// </returns>
        public Boolean GetVectorEdges(
        )
        {
            bool GetVectorEdges_Result;                      // FPC: Boolean

            GetVectorEdges_Result = vectorEdges;
            return GetVectorEdges_Result;
        }

        /// <summary>
        /// Vector edges.
        /// </summary>
        /// <param name="_value">
        /// if true than vector edges are displayed
        /// </param>
        public void SetVectorEdges(
            Boolean _value
        )
        {
            vectorEdges = _value;

            // Changing vector edges triggers an immediate full render instead of waiting for the
            // next paint.
            bMustReRender = true;
            ReRenderOrg( );
        }

        /// <summary>
        /// Returns color of the edges when wireframe is used.
        /// </summary>
        /// <returns>
        /// color of the edges when wireframe is used
        /// </returns>
        public int GetEdgesColor(
        )
        {
            int GetEdgesColor_Result;                    // FPC: DRAROVEL_Color

            GetEdgesColor_Result = edgesColor;
            return GetEdgesColor_Result;
        }

        /// <summary>
        /// Sets color of the edges when wireframe is used.
        /// </summary>
        /// <param name="_value">
        /// color of the edges when wireframe is used
        /// </param>
        public void SetEdgesColor(
            int _value
        )
        {
            edgesColor = _value;
        }

        /// <summary>
        /// OriginPointer wireframe.
        /// </summary>
        /// <returns>
        /// if true then OriginPointer display
        /// </returns>
        public Boolean GetOriginPointer(
        )
        {
            bool GetOriginPointer_Result;                    // FPC: Boolean

            GetOriginPointer_Result = drawArrow;
            return GetOriginPointer_Result;
        }

        /// <summary>
        /// OriginPointer wireframe.
        /// </summary>
        /// <param name="_value">
        /// if true then OriginPointer display
        /// </param>
        public void SetOriginPointer(
            Boolean _value
        )
        {
            // bArrow is cleared along with the flag. ReRenderOrg clears it as well.
            drawArrow = _value;
            bArrow = false;
        }

        /// <summary>
        /// Position of observe direction.
        /// </summary>
        /// <returns>
        /// </returns>
        public DRAROVEL_Point3D GetOriginPoint(
        )
        {
            DRAROVEL_Point3D GetOriginPoint_Result;                  // FPC: DRAROVEL_Point3D

            // The scene point (-dTurn, dFly) goes through gll_PCinv to give map X and Y. Z
            // reverses the conversion used for the ignore heights in ReRenderOrg. Example:
            // zEyeTo+zOffset 200, zUnit 10, zScaleFactor 2, zLevel 100 gives 1100. A zero
            // zScaleFactor gives zLevel.
            GetOriginPoint_Result = new DRAROVEL_Point3D();
            GetOriginPoint_Result.X = -dTurn;
            GetOriginPoint_Result.Y = dFly;
            GetOriginPoint_Result.Z = 0;
            GetOriginPoint_Result.M = 0;
            GetOriginPoint_Result = gll_PCinv(GetOriginPoint_Result);

            if ( zScaleFactor != 0) {
                GetOriginPoint_Result.Z = (zEyeTo + zOffset) * zUnit / zScaleFactor + zLevel;
            }
            else {
                GetOriginPoint_Result.Z = zLevel;
            }

            return GetOriginPoint_Result;
        }

        /// <summary>
        /// Camera position.
        /// </summary>
        /// <returns>
        /// </returns>
        public DRAROVEL_Point3D GetCameraPosition(
        )
        {
            DRAROVEL_Point3D GetCameraPosition_Result;                  // FPC: DRAROVEL_Point3D

            GetCameraPosition_Result = new DRAROVEL_Point3D();
            // The angles are stored in degrees and returned in radians. Z converts dRadius to map
            // units by gridsExt width over 2*baseSize. Example: radius 20, width 1000, baseSize
            // 100 gives 100. The WGS case also multiplies by gisCSzUnit.
            GetCameraPosition_Result.X = LorlaRel.RTL.__Global.DegToRad(cameraPosition.X);
            GetCameraPosition_Result.Y = LorlaRel.RTL.__Global.DegToRad(cameraPosition.Y);
            GetCameraPosition_Result.Z = dRadius * (gridsExt.XMax - gridsExt.XMin) / (2 * baseSize);

            if (CheckCSWGS()) 
                GetCameraPosition_Result.Z = GetCameraPosition_Result.Z * gisCSzUnit;

            GetCameraPosition_Result.M = cameraPosition.M;
            return GetCameraPosition_Result;
        }

        /// <summary>
        /// Camera position.
        /// </summary>
        /// <param name="_value">
        /// </param>
        public void SetCameraPosition(
            DRAROVEL_Point3D _value
        )
        {

            // The inverse of the Z conversion in GetCameraPosition. Example: Z 100, baseSize 100,
            // width 1000 gives dRadius 20.
            dRadius = _value.Z * 2 * baseSize / (gridsExt.XMax - gridsExt.XMin);

            if (CheckCSWGS())
                dRadius = dRadius / gisCSzUnit;

            // cameraPosition.Z still holds the previous radius. A change above 0.05 in advanced
            // navigation anchors the zoom at the cursor, or at the last mouse-down position while
            // navigating.
            if (advNavigation && LorlaRel.RTL.__Global.Abs(cameraPosition.Z - dRadius) > 0.05 ) {
                // mouse pointer position
                System.Drawing.Point pw1;                                     // FPC: DXTypes.POINT
                if ( viewerMode != global::LorlaRel.NDK.DRAROVEL_Viewer3DMode.gisViewer3DModeNavigating) {
                    LorlaRel.RTL.Windows.GetCursorPos(
                        out pw1
                    );
                    pw1 = oGIS.PointToClient(pw1);
                }
                else {
                    pw1 = lastMouseDownPos;
                }

                // A pointer outside the client area is replaced with the window centre.
                if ((pw1.X < 0) || (pw1.X > windowWidth) ||
                   (pw1.Y < 0) || (pw1.Y > windowHeight)) {
                    pw1 = LorlaRel.RTL.__Global.Point(
                        (int)(LorlaRel.RTL.__Global.Trunc(1.0 * windowWidth / 2)),
                        (int)(LorlaRel.RTL.__Global.Trunc(1.0 * windowHeight / 2))
                    );
                }
                storeZoomPoint(pw1);
                AdaptMouseToViewer( );
            }

            // cameraPosition.X keeps the given elevation, clamped to 0..90 in obliqued mode, and
            // spinX becomes 90 minus it. Example: 30 degrees gives spinX 60. The azimuth maps to
            // spinZ = 180 - Y, so 0 gives 180.
            if (viewRestriction == global::LorlaRel.NDK.DRAROVEL_Viewer3DViewRestriction.gis3DRestrictionObliqued)
            {
                spinX = LorlaRel.RTL.__Global.RadToDeg( _value.X );
                if (spinX > 90) spinX = 90;
                if (spinX < 0) spinX = 0;
            }
            else
            {
                spinX = normalizeAngle(LorlaRel.RTL.__Global.RadToDeg(_value.X));
            }
            cameraPosition.X = spinX;
            spinX = 90 - spinX;
            cameraPosition.Y = normalizeAngle(LorlaRel.RTL.__Global.RadToDeg(_value.Y));
            spinZ = normalizeAngle( 180 - cameraPosition.Y );
            cameraPosition.Z = dRadius;
            cameraPosition.M = _value.M;
        }

        /// <summary>
        /// Extended Camera position.
        /// </summary>
        /// <returns>
        /// </returns>
        public DRAROVEL_Point3D GetCameraPositionEx(
        )
        {
            double xcenter, ycenter;                         // FPC: Double
            DRAROVEL_Point3D GetCameraPositionEx_Result;                  // FPC: DRAROVEL_Point3D

            GetCameraPositionEx_Result = new DRAROVEL_Point3D();

            // The eye is the target (-dTurn, dFly) offset by dRadius along spinZ and tilted by
            // spinX. Example: at spinX 0 the sine terms vanish and the eye sits straight above the
            // target at height dRadius. X and Y both scale by the grid X width around the grid
            // centre. cameraPositionEx is updated as a side effect.
            xcenter = (gridsExt.XMax + gridsExt.XMin) / 2.0;
            ycenter = (gridsExt.YMax + gridsExt.YMin) / 2.0;

            cameraPositionEx.X = -dTurn + dRadius * LorlaRel.RTL.__Global.Sin(LorlaRel.RTL.__Global.DegToRad(spinZ)) * LorlaRel.RTL.__Global.Sin(LorlaRel.RTL.__Global.DegToRad(spinX));
            GetCameraPositionEx_Result.X = xcenter + cameraPositionEx.X * (gridsExt.XMax - gridsExt.XMin) / (2 * baseSize);

            cameraPositionEx.Y = dFly - dRadius * LorlaRel.RTL.__Global.Cos(LorlaRel.RTL.__Global.DegToRad(spinZ)) * LorlaRel.RTL.__Global.Sin(LorlaRel.RTL.__Global.DegToRad(spinX));
            GetCameraPositionEx_Result.Y = ycenter + cameraPositionEx.Y * (gridsExt.XMax - gridsExt.XMin) / (2 * baseSize);

            cameraPositionEx.Z = dRadius * LorlaRel.RTL.__Global.Cos( LorlaRel.RTL.__Global.DegToRad(spinX) );

            // The height is added to GetReferenceLevel. WGS systems scale it by zUnit, and other
            // systems use the same grid ratio as X and Y.
            if (CheckCSWGS())
                GetCameraPositionEx_Result.Z = GetReferenceLevel() + zUnit * cameraPositionEx.Z;
            else
                GetCameraPositionEx_Result.Z = GetReferenceLevel() + cameraPositionEx.Z * (gridsExt.XMax - gridsExt.XMin) / (2 * baseSize);

            cameraPositionEx.M = 0;
            GetCameraPositionEx_Result.M = cameraPositionEx.M;
            return GetCameraPositionEx_Result;
        }

        /// <summary>
        /// Extended Camera position.
        /// </summary>
        /// <param name="_value">
        /// </param>
        public void SetCameraPositionEx(
            DRAROVEL_Point3D _value
        )
        {
            double xcenter, ycenter, dfPreY, dfDeltaY;       // FPC: Double

            // Reverses GetCameraPositionEx. The requested height above the reference level is
            // converted to scene units, and the radius follows as height/cos(spinX). Example:
            // height 30 at spinX 60 gives dRadius 60.
            xcenter = (gridsExt.XMax + gridsExt.XMin) / 2;
            ycenter = (gridsExt.YMax + gridsExt.YMin) / 2;
            dfPreY = GetReferenceLevel();
            
            if (CheckCSWGS())
                cameraPositionEx.Z = (_value.Z - dfPreY) / zUnit;
            else
                cameraPositionEx.Z = (_value.Z - dfPreY) / ((gridsExt.XMax - gridsExt.XMin) / (2 * baseSize));

            if (cameraPositionEx.Z != 0 && spinX != 90)
                dRadius = cameraPositionEx.Z / LorlaRel.RTL.__Global.Cos(LorlaRel.RTL.__Global.DegToRad(spinX));

            // A zero height, a spinX of 90, or a radius under 20 forces dRadius to 20. The
            // reference offset is then shifted by the gap between the height that radius gives and
            // the requested Z, so the camera still ends at that Z. Example: height 5 at spinX 60
            // would give 10, so 20 is used.
            if ( !( cameraPositionEx.Z != 0 && spinX != 90) ||
            (dRadius < 20) ) {
                dRadius = 20;
                // Only Z of this call is used. It depends on dRadius, spinX and the reference
                // level, not on the old dTurn or dFly.
                dfPreY = GetCameraPositionEx( ).Z;
                dfDeltaY = dfPreY - _value.Z;
                cameraPositionEx.X = 2 * baseSize * (_value.X - xcenter) / (gridsExt.XMax - gridsExt.XMin);
                dTurn = -cameraPositionEx.X + dRadius * LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad(spinZ) ) * LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad(spinX) );
                cameraPositionEx.Y = 2 * baseSize * (_value.Y - ycenter) / (gridsExt.XMax - gridsExt.XMin);
                dFly = cameraPositionEx.Y + dRadius * LorlaRel.RTL.__Global.Cos(LorlaRel.RTL.__Global.DegToRad(spinZ)) * LorlaRel.RTL.__Global.Sin(LorlaRel.RTL.__Global.DegToRad(spinX));

                cameraPositionEx.Z = dRadius * LorlaRel.RTL.__Global.Cos(LorlaRel.RTL.__Global.DegToRad(spinX));
                cameraPositionEx.M = 0;

                SetReferencePointOffset(GetReferencePointOffset() - dfDeltaY);
            }
            else {
                // dTurn and dFly are recovered from the requested X and Y by reversing the eye
                // offset in GetCameraPositionEx, so the target lies behind the camera at dRadius.
                cameraPositionEx.X = 2 * baseSize * (_value.X - xcenter) / (gridsExt.XMax - gridsExt.XMin);
                dTurn = -cameraPositionEx.X + dRadius * LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad(spinZ) ) * LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad(spinX))                    ;

                cameraPositionEx.Y = 2 * baseSize * (_value.Y - ycenter) / (gridsExt.XMax - gridsExt.XMin);
                dFly = cameraPositionEx.Y + dRadius * LorlaRel.RTL.__Global.Cos( LorlaRel.RTL.__Global.DegToRad(spinZ) ) * LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad(spinX) );

                cameraPositionEx.M = 0;
            }

        }

    }
}
