/*
 * Manages a Direct3D 9 device for the 3D viewer, from resetting it and creating its buffers to
 * building each frame's matrices, presenting, and releasing everything at teardown. initD3D
 * releases the default-pool vertex buffers, resets pD3DDevice with new present parameters, then
 * recreates the buffers through createVertexBuffer and allocVertexBuffers and sets up lighting and
 * sampler state. fillInternalsForExport draws map rasters into arBitmap, turns them into textures
 * through createTexture, and merges the DEM grids, with setDataReady false while it works.
 * refreshScene computes the world, view and projection matrices and renderScene presents the back
 * buffer. When captureScreen is set, neither of these last two touches the device's transforms or
 * presents.
 */
using System;
using System.Drawing;
using System.IO;
using LorlaRel.NDK;
using LorlaRel.RTL;
using LorlaRel.D3D;
using SharpDX;
using SharpDX.Direct3D9;
namespace LorlaRel.NDK
{
    #pragma warning disable 1591
    internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable {
        #pragma warning restore 1591
        /// <summary>
        /// Builds a directional light from a sun at 30° elevation (sunPosition.X) and 315° azimuth
        /// (sunPosition.Y), both in radians.
        /// </summary>
        private void initLight(
           ) { 
            DRAROVEL_Point pt ;
            pt  = default( DRAROVEL_Point ) ;
            pt.X = LorlaRel.RTL.__Global.DegToRad( 30 ) ; // Math.PI / 6 - 30 stopni
            pt.Y = LorlaRel.RTL.__Global.DegToRad( 315 ) ; // 7 * Math.PI / 4 - 315 stopni

            // sunPosition keeps the angles so other code can read the current sun placement.
            sunPosition.X = pt.X ;
            sunPosition.Y = pt.Y ;

            double cosa = LorlaRel.RTL.__Global.Cos( sunPosition.X ) ;
            oLight = new  SharpDX.Direct3D9.Light() ;
            // Diffuse takes all four components at 1.0. Ambient and specular keep the first
            // component at 1.0 and set the other three to 0.1.
            TD3DLight9Extender.SetDiffuse( ref oLight, LorlaRel.D3D.__Global.GetDirectXColor( 1.0f, 1.0f, 1.0f, 1.0f ) ) ;
            TD3DLight9Extender.SetAmbient( ref oLight, LorlaRel.D3D.__Global.GetDirectXColor( 1.0f, 0.1f, 0.1f, 0.1f ) ) ;
            TD3DLight9Extender.SetSpecular( ref oLight, LorlaRel.D3D.__Global.GetDirectXColor( 1.0f, 0.1f,  0.1f, 0.1f ) ) ;
            
            oLight.Type = SharpDX.Direct3D9.LightType.Directional ;
            // Direction is (-cos(el)·sin(az), cos(el)·cos(az), -sin(el)). With 30° and 315° this
            // gives about (0.612, 0.612, -0.5), which points down along Z, the view's up axis.
            SharpDX.Vector3 vecLightDir = new SharpDX.Vector3( (float)( -cosa * LorlaRel.RTL.__Global.Sin(sunPosition.Y) ),
                                                               (float) ( cosa * LorlaRel.RTL.__Global.Cos(sunPosition.Y)),
                                                               (float) ( -LorlaRel.RTL.__Global.Sin( sunPosition.X ) ) ) ;

            // For these angles the vector already has length 1 (0.375 + 0.375 + 0.25). Normalizing
            // keeps that true if other angles are used.
            LorlaRel.D3D.__Global.D3DXVec3Normalize( out vecLightDir, vecLightDir ) ;

            oLight.Direction = vecLightDir ;
            oLight.Range = 2000f ;
        }


        /// <summary>
        /// Resets the existing device for the current window and rebuilds what depends on it.
        /// Returns 0 on success, 0x80004005 when the display mode query or vertex buffer creation
        /// fails, and 1 when Reset throws.
        /// </summary>
        private int initD3D(
           ) {
            int result;
            SharpDX.Direct3D9.DisplayMode d3ddm;
            SharpDX.Direct3D9.PresentParameters d3dpp ;
            Object __tmpObj ;
            int HR;

            // Vertex buffers in Pool.Default must be released before a device Reset can succeed.
            // They are recreated after the reset by createVertexBuffer.
            if ( pdataVB != null ) { 

                __tmpObj = pdataVB; 

                __Global.ReleaseInterface( ref __tmpObj );

                pdataVB = (SharpDX.Direct3D9.VertexBuffer) __tmpObj; 

            }
            pdataVB = null ; 

            if ( cdataVB != null ) { 

                __tmpObj = cdataVB; 

                __Global.ReleaseInterface( ref __tmpObj );

                cdataVB = (SharpDX.Direct3D9.VertexBuffer) __tmpObj; 

            }
            cdataVB = null ;

            // A nonzero return from the adapter query stops the reset, because the back buffer
            // format is copied from the desktop mode.
            if ( pD3D.GetAdapterDisplayMode( LorlaRel.D3D.__Global.D3DADAPTER_DEFAULT(), out d3ddm ) != 0 ) {
                result = unchecked((int)0x80004005);
                return result;
            }

            d3dpp = LorlaRel.D3D.__Global.TD3DPresentParameters_Create();
            d3dpp.Windowed = true ;
            d3dpp.SwapEffect = SharpDX.Direct3D9.SwapEffect.Discard ;
            d3dpp.BackBufferFormat = d3ddm.Format ;
            d3dpp.BackBufferCount = 1 ;

            // In windowed mode a width and height of 0 let Direct3D take the back buffer size from
            // the window's client area.
            d3dpp.BackBufferWidth = 0;
            d3dpp.BackBufferHeight = 0;

            d3dpp.EnableAutoDepthStencil = true;
            d3dpp.AutoDepthStencilFormat = SharpDX.Direct3D9.Format.D16 ;

            d3dpp.PresentationInterval = SharpDX.Direct3D9.PresentInterval.Default;

            // Picks the highest multisample level that the check reports as supported (return 0):
            // four samples, then two, then none.
            if ( pD3D.CheckDeviceMultiSampleType( LorlaRel.D3D.__Global.D3DADAPTER_DEFAULT(), SharpDX.Direct3D9.DeviceType.Hardware,
                                                  SharpDX.Direct3D9.Format.X8R8G8B8, d3dpp.Windowed,
                                                  SharpDX.Direct3D9.MultisampleType.FourSamples, null ) == 0 ) {
                TD3DPresentParametersExtender.SetMultiSampleType( ref d3dpp, SharpDX.Direct3D9.MultisampleType.FourSamples ) ;
            }
            else if ( pD3D.CheckDeviceMultiSampleType( LorlaRel.D3D.__Global.D3DADAPTER_DEFAULT(), SharpDX.Direct3D9.DeviceType.Hardware,
                                                       SharpDX.Direct3D9.Format.X8R8G8B8, d3dpp.Windowed,
                                                       SharpDX.Direct3D9.MultisampleType.TwoSamples, null ) == 0 ) {
                TD3DPresentParametersExtender.SetMultiSampleType( ref d3dpp, SharpDX.Direct3D9.MultisampleType.TwoSamples ) ;
            }
            else {
                TD3DPresentParametersExtender.SetMultiSampleType( ref d3dpp, SharpDX.Direct3D9.MultisampleType.None ) ;
            }

            // Any exception from Reset becomes HR = 1, so callers get a nonzero code instead of an
            // exception.
            try {
                pD3DDevice.Reset( ref d3dpp );
                HR = 0;
                }
            catch(Exception ex) {
                HR = 1;
                }
            
            if ( HR != 0 ) {
                result = HR;
                return result;
            }
            
            // The buffers released above must exist again before anything is drawn. A failure here
            // returns 0x80004005 rather than the HRESULT from allocation.
            if ( createVertexBuffer() != 0 ) {
                result = unchecked((int)0x80004005);
                return result;
            }

            // lightSwitch chooses between initRTSLight and the fixed sun light set up in
            // initLight.
            if ( lightSwitch == true ) { initRTSLight(); }
            else      { initLight(); }

            // Reset discards sampler state, so stage 0 filtering, wrap addressing, border color
            // and anisotropy are applied again. createTexture applies the same set after each
            // texture load.
            pD3DDevice.SetSamplerState(0, SharpDX.Direct3D9.SamplerState.MinFilter, SharpDX.Direct3D9.TextureFilter.Anisotropic);
            pD3DDevice.SetSamplerState(0, SharpDX.Direct3D9.SamplerState.MagFilter, SharpDX.Direct3D9.TextureFilter.Linear);
            pD3DDevice.SetSamplerState(0, SharpDX.Direct3D9.SamplerState.MipFilter, SharpDX.Direct3D9.TextureFilter.Anisotropic);
            pD3DDevice.SetSamplerState(0, SharpDX.Direct3D9.SamplerState.AddressU, SharpDX.Direct3D9.TextureAddress.Wrap);
            pD3DDevice.SetSamplerState(0, SharpDX.Direct3D9.SamplerState.AddressV, SharpDX.Direct3D9.TextureAddress.Wrap);
            IDirect3DDevice9Extender.SetSamplerState( pD3DDevice, 0, SharpDX.Direct3D9.SamplerState.BorderColor, borderColor ) ;
            pD3DDevice.SetSamplerState(0, SharpDX.Direct3D9.SamplerState.MaxAnisotropy, (int)anisotropy_factor);

            result = 0;
            return result;
        }

        /// <summary>
        /// Tears down every resource the viewer holds. GPU buffers and textures go first, then mesh
        /// and geometry arrays, then the device, then the Direct3D object it was created from, then
        /// the bitmaps and streams.
        /// </summary>
        private void internalDestroy(
           ) {

            Object __tmpObj ;


            // Vertex buffers and the textures below belong to the device, so they are released
            // before pD3DDevice itself.
            if ( pdataVB != null ) { 

                __tmpObj = pdataVB; 

                __Global.ReleaseInterface( ref __tmpObj );

                pdataVB = (SharpDX.Direct3D9.VertexBuffer) __tmpObj; 

            }
            if ( cdataVB != null ) { 

                __tmpObj = cdataVB; 

                __Global.ReleaseInterface( ref __tmpObj );

                cdataVB = (SharpDX.Direct3D9.VertexBuffer) __tmpObj; 

            }

            if ( pdataTEX_d != null ) {

                __tmpObj = pdataTEX_d ;

                __Global.ReleaseInterface( ref __tmpObj ) ;

                pdataTEX_d = (SharpDX.Direct3D9.Texture) __tmpObj ;
            }
            if ( pdataTEX_r != null ) {

                __tmpObj = pdataTEX_r ;

                __Global.ReleaseInterface( ref __tmpObj ) ;

                pdataTEX_r = (SharpDX.Direct3D9.Texture) __tmpObj ;
            }
            if ( pdataTEX_w != null ) {

                __tmpObj = pdataTEX_w ;

                __Global.ReleaseInterface( ref __tmpObj ) ;

                pdataTEX_w = (SharpDX.Direct3D9.Texture) __tmpObj ;
            }
            if ( pdataTEX_v != null ) {

                __tmpObj = pdataTEX_v ;

                __Global.ReleaseInterface( ref __tmpObj ) ;

                pdataTEX_v = (SharpDX.Direct3D9.Texture) __tmpObj ;
            }
            if ( pdataTEX_t != null ) {

                __tmpObj = pdataTEX_t ;

                __Global.ReleaseInterface( ref __tmpObj ) ;

                pdataTEX_t = (SharpDX.Direct3D9.Texture) __tmpObj ;
            }

            if ( pdataTEX_b != null ) {

                __tmpObj = pdataTEX_b ;

                __Global.ReleaseInterface( ref __tmpObj ) ;

                pdataTEX_b = (SharpDX.Direct3D9.Texture) __tmpObj ;
            }

            releaseMeshes() ;
            // Each SetLength call with 0 empties a triangle, point, subset or transparency list so
            // the arrays hold no references.
            LorlaRel.RTL.__Global.SetLength( ref wTLBufT.TriLst, 0) ;
            LorlaRel.RTL.__Global.SetLength( ref vTLBufCR.TriLst, 0) ;
            LorlaRel.RTL.__Global.SetLength( ref vTLBufCW.TriLst, 0) ;
            LorlaRel.RTL.__Global.SetLength( ref vTLBufTR.TriLst, 0) ;
            LorlaRel.RTL.__Global.SetLength( ref vTLBufTR.Subset, 0) ;
            LorlaRel.RTL.__Global.SetLength( ref vTLBufTW.TriLst, 0) ;
            LorlaRel.RTL.__Global.SetLength( ref vTLBufTW.Subset, 0) ;
            LorlaRel.RTL.__Global.SetLength( ref tinBufT.TriLst, 0) ;
            LorlaRel.RTL.__Global.SetLength( ref tinBufC.TriLst, 0);
            LorlaRel.RTL.__Global.SetLength( ref mpatchBufC.TriLst, 0);
            LorlaRel.RTL.__Global.SetLength( ref mpatchBufT.TriLst, 0);
            LorlaRel.RTL.__Global.SetLength( ref mpatchBufT.Subset, 0);
            LorlaRel.RTL.__Global.SetLength( ref wPLBuf.PntLst, 0);
            LorlaRel.RTL.__Global.SetLength( ref wPBuf.PntLst, 0);
            // These arrays have two dimensions, so both lengths are set to 0.
            LorlaRel.RTL.__Global.SetLength( ref mpatchTileInfo, 0, 0);
            LorlaRel.RTL.__Global.SetLength( ref meshTileInfoR, 0, 0);
            LorlaRel.RTL.__Global.SetLength( ref meshTileInfoW, 0, 0);
            LorlaRel.RTL.__Global.SetLength( ref arVectPolyRoofC, 0, 0);
            LorlaRel.RTL.__Global.SetLength( ref arVectPolyRoofT, 0, 0);
            freeObjects();
            LorlaRel.RTL.__Global.SetLength( ref transpInfo.TCT, 0 ) ;
            LorlaRel.RTL.__Global.SetLength( ref transpInfo.TTT, 0 ) ;
            LorlaRel.RTL.__Global.SetLength( ref transpInfo.MPC, 0 ) ;
            LorlaRel.RTL.__Global.SetLength( ref transpInfo.MPT, 0 ) ;
            LorlaRel.RTL.__Global.SetLength( ref transpInfo.PCTR, 0 ) ;
            LorlaRel.RTL.__Global.SetLength( ref transpInfo.PCTW, 0 ) ;
            LorlaRel.RTL.__Global.SetLength( ref transpInfo.PTTR, 0 ) ;
            LorlaRel.RTL.__Global.SetLength( ref transpInfo.PTTW, 0 ) ;
            LorlaRel.RTL.__Global.SetLength( ref transpInfo.LT, 0 ) ;
            LorlaRel.RTL.__Global.SetLength( ref transpInfo.PT, 0 ) ;
            LorlaRel.RTL.__Global.SetLength( ref arGrid_r,0);
            LorlaRel.RTL.__Global.SetLength( ref arGrid_w,0);
            LorlaRel.RTL.__Global.SetLength( ref curDem,0);
            LorlaRel.RTL.__Global.SetLength( ref curVL,0);
            LorlaRel.RTL.__Global.SetLength( ref curVLlist,0);
            //COM objects
            if ( pD3DDevice != null ) {

                __tmpObj = pD3DDevice ;

                __Global.ReleaseInterface( ref __tmpObj ) ;

                pD3DDevice = (SharpDX.Direct3D9.Device) __tmpObj ;
            }

            if ( pD3D != null ) {

                __tmpObj = pD3D ;

                __Global.ReleaseInterface( ref __tmpObj ) ;

                pD3D = (LorlaRel.D3D.IDirect3D9) __tmpObj ;
            }

            // Bitmaps, texture streams and shpLst are freed through FreeObject, without the null
            // checks used for the COM objects above.
            __tmpObj = arBitmap ;

            __Global.FreeObject( ref __tmpObj ) ;

            arBitmap = (System.Drawing.Bitmap) __tmpObj ;
            __tmpObj = arBitmap_w ;

            __Global.FreeObject( ref __tmpObj ) ;

            arBitmap_w = (System.Drawing.Bitmap) __tmpObj ;
            __tmpObj = bmpWall ;

            __Global.FreeObject( ref __tmpObj ) ;

            bmpWall = (System.IO.MemoryStream) __tmpObj ;
            __tmpObj = bmpRough ;

            __Global.FreeObject( ref __tmpObj ) ;

            bmpRough = (System.IO.MemoryStream) __tmpObj ;
            __tmpObj = bmpDetail ;

            __Global.FreeObject( ref __tmpObj ) ;

            bmpDetail = (System.IO.MemoryStream) __tmpObj ;
            __tmpObj = shpLst ;

            __Global.FreeObject( ref __tmpObj ) ;

            shpLst = __tmpObj ;
        }

        /// <summary>
        /// Asks for a vertex count of 2·vertexBufferSize + 2 (for vertexBufferSize 100 that is 202)
        /// and passes any nonzero HRESULT from allocVertexBuffers back to the caller.
        /// </summary>
        private int createVertexBuffer(
           ) {
            int result;
            int HR;
            uint nBufferVertices;

            nBufferVertices = (uint)(2 * vertexBufferSize + 2);
            HR = allocVertexBuffers(nBufferVertices);

            if ( HR != 0 ) {
                result = HR;
                return result;
            }
            result = 0;
            return result;
        }

        /// <summary>
        /// Builds the scene data. It draws the map into a rough texture (pdataTEX_r), merges every
        /// current DEM into the grid, and, if preciseSwitch is on, draws a second, finer texture
        /// (pdataTEX_d). Returns 0 or the failing createTexture code.
        /// </summary>
        private int fillInternalsForExport(
           ) {
            int result;
            int k;
            int kEnd;
            double dp;
            bool isRoughCoeff;
            DRAROVEL_GDIPlus Raster ;
            object __tmpObj;

            // While lockReadingData is 1 nothing is rebuilt, and 0 is returned as if the work
            // succeeded.
            if (lockReadingData == 1) {
                result = 0;
                return result;
                }

            result = 0;

            releaseMeshes();
            CalculatePositionOnGrid();
            cutVectExtentV = CalcScrExtent();

            CalcWindowSize(false);

            if ( LorlaRel.RTL.__Global.Abs(scrExtent.XMin) + LorlaRel.RTL.__Global.Abs(scrExtent.XMax) < roughCoeff*200 ) { isRoughCoeff = true; }
             else { isRoughCoeff = false; }

            mapExtent = AdjustGridExtent();

            traceExtent = mapExtent;
            vectExtent = mapExtent;
            if ( mustAdjust == true ) { cutVectExtentV = adjustExtentRatio(cutVectExtentV); }

            // Clamps the vector cut extent to exExtent on each side separately, so it never
            // reaches past the data's full extent.
            if ( cutVectExtentV.XMin < exExtent.XMin ) { cutVectExtentV.XMin = exExtent.XMin; }
            if ( cutVectExtentV.XMax > exExtent.XMax ) { cutVectExtentV.XMax = exExtent.XMax; }
            if ( cutVectExtentV.YMin < exExtent.YMin ) { cutVectExtentV.YMin = exExtent.YMin; }
            if ( cutVectExtentV.YMax > exExtent.YMax ) { cutVectExtentV.YMax = exExtent.YMax; }

            roughExtent = scrExtent;

            // createNormExt reads roughExtent, set just above, and detailExtent, which only
            // changes further down. So it uses the detail extent left by the previous pass.
            createNormExt() ;
            // Data is marked not ready until one of the setDataReady(true) calls. A texture
            // failure returns early and leaves it not ready.
            setDataReady(false);

            k = oGIS.Canvas.Font.PixelsPerInch;

            if ( imageTexture == true ) {

                dp = 0;
                Raster = new DRAROVEL_GDIPlus(arBitmap);

                try {
                    // Scales the raster's DPI so the map fills the texture at rough resolution.
                    // For 96 DPI, imgFrameSize 1024, a larger window side of 512, roughCoeff 2 and
                    // detailCoeff 1: 96·1024/512/2 = 96.
                    Raster.Font.PixelsPerInch = (int) (LorlaRel.RTL.__Global.Round((double)k*imgFrameSize/(double)(LorlaRel.RTL.__Global.Max(windowWidth, windowHeight))/(roughCoeff*detailCoeff)));
                    oGIS.PrintDCTexture( Raster, LorlaRel.RTL.__Global.Rect(0, 0, arBitmap.Width, arBitmap.Height), mapExtent, ref dp);
                }
                finally {
                    __tmpObj = Raster;
                    __Global.FreeObject( ref __tmpObj ) ;
                    Raster = (DRAROVEL_GDIPlus )__tmpObj;
                }
                // The previous rough stream is freed and replaced by the new bitmap's bytes, which
                // createTexture loads into pdataTEX_r (isDEM false).
                if ( bmpRough != null ) { 

                    __tmpObj = bmpRough; 

                    __Global.FreeObject( ref __tmpObj );

                    bmpRough = (System.IO.MemoryStream) __tmpObj; 

                }
                bmpRough = new System.IO.MemoryStream();
                arBitmap.SaveToStream( bmpRough );

                result = createTexture(bmpRough, false);

                if ( result != 0 ) {
                    return result;
                }
            }

            // arGrid_r is cleared first, and each DEM's grid is then merged into it in index
            // order.
            DeleteGrid(ref arGrid_r);
            if ( curDemSize > 0 ) {
                k=0;
                kEnd = curDemSize - 1;
                // The do-while runs exactly curDemSize times. For curDemSize 3, kEnd becomes 3 and
                // k takes 0, 1 and 2.
                if ( k <= kEnd ) {
                    kEnd ++;
                    do {
                        // arGrid_w is scratch space: it is emptied, filled with DEM k's grid over
                        // mapExtent, and merged before the next DEM reuses it.
                        DeleteGrid(ref arGrid_w);
                        curDem[k].Lx.GetGrid(mapExtent, arGrid_w);
                        mergeDemGrid( curDem[k].Lx, k) ;
                        k++ ;
                    } while ( !( k == kEnd ) ) ;
                }
            }


            // Only for the first scene, the visible 3D range sets the reference point, and the
            // offset becomes minus half the Z span. For ZMin 100 and ZMax 300 that is -100.
            if ( firstScene == true ) {
                rangeExtent = GetVisibleExtent3D();
                SetDefaultReferencePoint();
                referencePointOffset = -(rangeExtent.ZMax-rangeExtent.ZMin)/2;
            }

            // Without preciseSwitch the rough texture and grid are the final result.
            if ( preciseSwitch == false ) {
                setDataReady(true);
                return result;
            }

            // The detail pass recomputes the window size in precise mode. The resulting screen
            // extent becomes detailExtent for the next createNormExt call.
            CalcWindowSize(true);
            mapExtent = AdjustGridExtent();
            detailExtent = scrExtent;

            if ( imageTexture == true ) {

                dp = 0;
                Raster = new DRAROVEL_GDIPlus(arBitmap);

                try {
                    // Same DPI scaling without the rough and detail divisors. With the numbers
                    // above: 96·1024/512 = 192.
                    Raster.Font.PixelsPerInch = (int)(LorlaRel.RTL.__Global.Round(1.0*oGIS.Canvas.Font.PixelsPerInch*imgFrameSize/LorlaRel.RTL.__Global.Max(windowWidth, windowHeight)));
                    oGIS.PrintDCTexture( Raster, LorlaRel.RTL.__Global.Rect(0, 0, arBitmap.Width, arBitmap.Height), mapExtent, ref dp);
                }
                finally
                {
                    __tmpObj = Raster;
                    __Global.FreeObject( ref __tmpObj ) ;
                    Raster = (DRAROVEL_GDIPlus )__tmpObj;
                }

                if ( bmpDetail != null ) { 

                    __tmpObj = bmpDetail; 

                    __Global.FreeObject( ref __tmpObj );

                    bmpDetail = (System.IO.MemoryStream) __tmpObj; 

                }
                bmpDetail = new System.IO.MemoryStream();
                arBitmap.SaveToStream( bmpDetail ) ;

                // isDEM true sends this stream to pdataTEX_d instead of pdataTEX_r.
                result = createTexture(bmpDetail , true);
                if ( result != 0 ) {
                    return result;
                }
            }

            setDataReady(true);
            
            return result;
        }

        /// <summary>
        /// Sets xMin1, xMax1, yMin1 and yMax1, the bounds of the normal-resolution area, from
        /// detailExtent or by snapping normExt inward to the rough grid in lodStep node steps.
        /// </summary>
        private void createNormExt(
           ) {
            int k;
            double stp;
            double dy;
            double h ;
            double v ;

            // Node spacing of the rough grid over demFrameSize-1 intervals. For X from 0 to 1000
            // and demFrameSize 101, stp = 10.
            stp = (roughExtent.XMax-roughExtent.XMin)/(demFrameSize-1);
            dy =(roughExtent.YMax-roughExtent.YMin)/(demFrameSize-1);

            // When the detail extent starts inside normExt, its edge is used directly. Otherwise
            // the bound moves to a grid node.
            if ( detailExtent.XMin > normExt.XMin ) { xMin1 = detailExtent.XMin; }
             else {

                h = normExt.XMin ;
                k = 0 ;

                // Steps k up by lodStep until the node lies strictly beyond h. For normExt.XMin
                // 35, stp 10 and lodStep 4: k = 4 gives 40 > 35, so xMin1 = 40. The loops need
                // lodStep > 0 and a nonzero spacing to end.
                do {

                    k += lodStep ;
                    v = roughExtent.XMin + k*stp ;
                }
                  while ( !( v > h ) ) ;

                xMin1 = roughExtent.XMin + k*stp;
            }

            if ( detailExtent.XMax < normExt.XMax ) { xMax1 = detailExtent.XMax; }
             else {

                h = normExt.XMax ;
                // Starts one index past the last node (index demFrameSize-1) and steps down. For h
                // = 965 with the numbers above: k = 97 gives 970, which is not below h; k = 93
                // gives 930, so xMax1 = 930.
                k = demFrameSize ;

                do {

                    k -= lodStep;
                    v = roughExtent.XMin + k*stp;
                }
                  while ( !( v < h ) ) ;

                xMax1 = roughExtent.XMin + k*stp;
            }

            // The Y bounds repeat the X logic using the dy spacing.
            if ( detailExtent.YMin > normExt.YMin ) { yMin1 = detailExtent.YMin; }
             else {

                h = normExt.YMin ;
                k = 0 ;

                do {

                    k += lodStep ;
                    v = roughExtent.YMin + k*dy ;
                }
                  while ( !( v > h ) ) ;

                yMin1 = roughExtent.YMin + k*dy;
            }

            if ( detailExtent.YMax < normExt.YMax ) { yMax1 = detailExtent.YMax; }
             else {

                h = normExt.YMax ;
                k= demFrameSize ;

                do {

                    k -= lodStep;
                    v = roughExtent.YMin + k*dy ;
                }
                  while ( !( v < h ) ) ;

                yMax1 = roughExtent.YMin + k*dy;
            }
        }

        /// <summary>
        /// Replaces both vertex buffers. Each holds 58248 vertices of its type in the dynamic,
        /// write-only default pool, which initD3D releases before a Reset. The method is unsafe
        /// because C# allows sizeof on these structs only in an unsafe context.
        /// </summary>
        private unsafe int allocVertexBuffers(
           uint nBufferVertices
           ) {
            int result;
            int HR;
            object __tmpObj ;

            if ( pdataVB != null ) { 

                __tmpObj = pdataVB; 

                __Global.ReleaseInterface( ref __tmpObj );

                pdataVB = (SharpDX.Direct3D9.VertexBuffer) __tmpObj; 

            }
            if ( cdataVB != null ) { 

                __tmpObj = cdataVB; 

                __Global.ReleaseInterface( ref __tmpObj );

                cdataVB = (SharpDX.Direct3D9.VertexBuffer) __tmpObj; 

            }

            // The textured buffer stores position, normal, diffuse color and one texture
            // coordinate set, matching T_textureVertex.
            HR = IDirect3DDevice9Extender.CreateVertexBuffer( pD3DDevice, sizeof(T_textureVertex)*58248,
                                                               SharpDX.Direct3D9.Usage.Dynamic | SharpDX.Direct3D9.Usage.WriteOnly,
                                                               SharpDX.Direct3D9.VertexFormat.Position | SharpDX.Direct3D9.VertexFormat.Normal | SharpDX.Direct3D9.VertexFormat.Diffuse | SharpDX.Direct3D9.VertexFormat.Texture1,
                                                               SharpDX.Direct3D9.Pool.Default,
                                                               out pdataVB,
                                                               null
                                                              ) ;

            // If the first buffer fails, the method returns before creating cdataVB, so the color
            // buffer stays released.
            if ( HR != 0 ) {
                result = HR;
                return result;
            }

            // The color buffer uses the same layout without texture coordinates, matching
            // T_colorVertex.
            HR = IDirect3DDevice9Extender.CreateVertexBuffer( pD3DDevice, sizeof(T_colorVertex)*58248,
                                                               SharpDX.Direct3D9.Usage.Dynamic | SharpDX.Direct3D9.Usage.WriteOnly,
                                                               SharpDX.Direct3D9.VertexFormat.Position | SharpDX.Direct3D9.VertexFormat.Normal | SharpDX.Direct3D9.VertexFormat.Diffuse,
                                                               SharpDX.Direct3D9.Pool.Default,
                                                               out cdataVB,
                                                               null
                                                              );
            if ( HR != 0 ) {
                result = HR;
                return result;
            }
            result = 0;
            return result;
        }
        
        /// <summary>
        /// Loads an encoded image stream into a texture. isDEM true replaces pdataTEX_d and false
        /// replaces pdataTEX_r, releasing the old texture first. Returns the loader's code, or 0
        /// after sampler setup.
        /// </summary>
        private int createTexture(
               System.IO.MemoryStream trasparentTexture, bool isDEM
           ) {
            int result ;
            Object __tmpObj;

             if ( isDEM ) {
                if ( pdataTEX_d != null ) {

                    __tmpObj = pdataTEX_d ;

                    __Global.ReleaseInterface( ref __tmpObj ) ;

                    pdataTEX_d = (SharpDX.Direct3D9.Texture) __tmpObj ;
                }
                // The stream was just written, so it is rewound to position 0 before loading.
                trasparentTexture.Position = 0;
                result = LorlaRel.D3D.__Global.D3DXCreateTextureFromFileInMemory( pD3DDevice,
                                                        trasparentTexture ,
                                                        (int)trasparentTexture.Size(),
                                                        out pdataTEX_d
                                                       ) ;
            }
            else {
                if ( pdataTEX_r != null ) {

                    __tmpObj = pdataTEX_r ;

                    __Global.ReleaseInterface( ref __tmpObj ) ;

                    pdataTEX_r = (SharpDX.Direct3D9.Texture) __tmpObj ;
                }
                trasparentTexture.Position = 0;
                result = LorlaRel.D3D.__Global.D3DXCreateTextureFromFileInMemory( pD3DDevice,
                                                        trasparentTexture ,
                                                        (int)trasparentTexture.Size(),
                                                        out pdataTEX_r
                                                       ) ;
             }

            // On failure the sampler states are left unchanged, and the target texture field holds
            // whatever the loader returned.
            if ( result != 0 ) {
                return result;
            }

            // Set texture states
            pD3DDevice.SetSamplerState(0, SharpDX.Direct3D9.SamplerState.MinFilter, SharpDX.Direct3D9.TextureFilter.Anisotropic);
            pD3DDevice.SetSamplerState(0, SharpDX.Direct3D9.SamplerState.MagFilter, SharpDX.Direct3D9.TextureFilter.Linear);
            pD3DDevice.SetSamplerState(0, SharpDX.Direct3D9.SamplerState.MipFilter, SharpDX.Direct3D9.TextureFilter.Anisotropic);
            pD3DDevice.SetSamplerState(0, SharpDX.Direct3D9.SamplerState.AddressU, SharpDX.Direct3D9.TextureAddress.Wrap);
            pD3DDevice.SetSamplerState(0, SharpDX.Direct3D9.SamplerState.AddressV, SharpDX.Direct3D9.TextureAddress.Wrap);

            IDirect3DDevice9Extender.SetSamplerState( pD3DDevice, 0, SharpDX.Direct3D9.SamplerState.BorderColor, borderColor ) ;
            pD3DDevice.SetSamplerState(0, SharpDX.Direct3D9.SamplerState.MaxAnisotropy, (int)anisotropy_factor);

            result = 0;
            return result;
        }

        /// <summary>
        /// Computes the world, view and projection matrices for the current camera and sets them on
        /// the device unless captureScreen is set. Returns 1 only if setting the projection throws.
        /// </summary>
        private int refreshScene(
           ) {
            int result;
            SharpDX.Matrix matWorldRotY;
            SharpDX.Matrix matWorldRotX;
            SharpDX.Matrix matWorldTrans;
            SharpDX.Matrix matWorldScale;
            SharpDX.Direct3D9.Surface pdataSurface;
            int XRes;
            int YRes;
            float AspectRatio;
            float zFar;
            float zNear;
            object __tmpObj;
            SharpDX.Matrix __tmpMTX;

            result = 0;

            // Yaw takes spinY, pitch takes spinX and roll takes spinZ, all in degrees converted to
            // radians.
            LorlaRel.D3D.__Global.D3DXMatrixRotationYawPitchRoll( out matWorldRotY, (float)LorlaRel.RTL.__Global.DegToRad(spinY), (float)LorlaRel.RTL.__Global.DegToRad (spinX), (float)LorlaRel.RTL.__Global.DegToRad( spinZ));

            LorlaRel.D3D.__Global.D3DXMatrixScaling( out matWorldScale, 1, 1, 1);

            // In the classic mode the scene moves by (dTurn, dFly, z) and is then rotated, since
            // D3DX row-vector matrices apply the left factor first. z is 0 when zEyeTo is 0,
            // otherwise -zEyeTo-zOffset.
            if ( newTransform == false ) {

                if ( zEyeTo == 0 ) { 

                    LorlaRel.D3D.__Global.D3DXMatrixTranslation( out matWorldTrans, (float)dTurn, (float)dFly, (float)( 0 )); 

                }
                else {

                    LorlaRel.D3D.__Global.D3DXMatrixTranslation( out matWorldTrans, (float)dTurn, (float)dFly, (float)( -zEyeTo-zOffset )); 

                }

                LorlaRel.D3D.__Global.D3DXMatrixMultiply( out matWorldRotX, matWorldTrans, matWorldRotY);
                LorlaRel.D3D.__Global.D3DXMatrixMultiply( out mtxWorld, matWorldScale, matWorldRotX);
            }
            else {

                // In the new mode the scene moves by one offset, rotates, then moves by a second
                // offset before scaling. For zEyeTo 10 and zOffset 2, the Z shifts are -12 before
                // the rotation and 8 after it.
                LorlaRel.D3D.__Global.D3DXMatrixTranslation( out matWorldTrans, -eyeX, eyeY, (float)( -zEyeTo-zOffset ));

                LorlaRel.D3D.__Global.D3DXMatrixMultiply( out matWorldRotX, matWorldTrans, matWorldRotY ) ;

                if ( zEyeTo == 0 ) {

                    LorlaRel.D3D.__Global.D3DXMatrixTranslation( out matWorldTrans, eyeX, -eyeY, (float)( 0 )); 

                }
                else {

                    LorlaRel.D3D.__Global.D3DXMatrixTranslation( out matWorldTrans, eyeX, -eyeY, (float)( zEyeTo-zOffset ));

                }

                LorlaRel.D3D.__Global.D3DXMatrixMultiply( out __tmpMTX, matWorldRotX, matWorldTrans); mtxWorld = __tmpMTX;

                LorlaRel.D3D.__Global.D3DXMatrixMultiply( out __tmpMTX, mtxWorld, matWorldScale); mtxWorld = __tmpMTX;
            }

            //Lookat
            if ( !captureScreen ) {
                pD3DDevice.SetTransform(SharpDX.Direct3D9.TransformState.World, ref mtxWorld );

            }
            // Eye at eyeAt, looking toward eyeTo, with +Z as up in a left-handed system.
            LorlaRel.D3D.__Global.D3DXMatrixLookAtLH( out mtxView, eyeAt, eyeTo, __Global.D3DXVector3Init(0.0f , 0.0f, 1.0f));

            if ( !captureScreen ) {
                pD3DDevice.SetTransform(SharpDX.Direct3D9.TransformState.View, ref mtxView );
            }

            // The back buffer is fetched only to read its size and is released right away.
            IDirect3DDevice9Extender.GetBackBuffer( pD3DDevice, 0, 0, 0, out pdataSurface );

            SharpDX.Direct3D9.SurfaceDescription pDesc = pdataSurface.Description ;

            XRes = pDesc.Width;
            YRes = pDesc.Height;

            __tmpObj = pdataSurface;
            __Global.ReleaseInterface( ref __tmpObj );
            pdataSurface = ( SharpDX.Direct3D9.Surface ) __tmpObj;

            // Aspect ratio from the back buffer, for example 800/600 ≈ 1.333.
            AspectRatio = (float)(1.0*XRes/YRes);
            zFar = 3000;
            // A tighter near plane is used when dRadius is below 2.51, so close-up geometry is not
            // clipped. The far plane stays at 3000.
            if ( dRadius < 2.51 ) { zNear = 0.05f ; }
             else  { zNear = 1.0f ; }

            if ( !captureScreen ) {

                LorlaRel.D3D.__Global.D3DXMatrixPerspectiveFovLH( out mtxProjection, (float)(LorlaRel.RTL.__Global.DegToRad(cameraViewAngle)), AspectRatio, zNear, zFar );

                try{

                    pD3DDevice.SetTransform(SharpDX.Direct3D9.TransformState.Projection, ref mtxProjection);
                    result = 0;

                    }
                catch(Exception ex) {
                    result = 1;
                    }
            }

            return result;
        }

        /// <summary>
        /// Shows the whole back buffer in the device window. It does nothing while captureScreen is
        /// set, so a capture does not reach the screen.
        /// </summary>
        private void renderScene(
           ) {
            if ( captureScreen )  return;
            IDirect3DDevice9Extender.Present( pD3DDevice, null, null, 0, null ) ;
        }
    }
}
