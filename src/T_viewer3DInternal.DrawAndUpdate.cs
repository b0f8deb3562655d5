/*
 * Sets up and drives a Direct3D 9 terrain viewer bound to a GIS viewer window. SetInitValues runs
 * first: it resets every rendering option, loads the DEM, and derives grid, frame, level-of-detail
 * and camera values from the two extents and the window size. BeforeHandleChange and
 * AfterHandleChange are called as a pair around a window-handle swap, and the uponHandleChange
 * counter they share makes Draw and Update return early in between. Draw builds and renders a full
 * frame, calling itself once after a resize. Update either redraws after a resize, re-renders, or
 * arms a timer for a later refresh.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SharpDX.Direct3D;
using SharpDX.Direct3D9;
using LorlaRel.RTL;
using LorlaRel.NDK;
using LorlaRel.NDK.WPF;
using LorlaRel.D3D;
using static LorlaRel.RTL.__Global;

using LorlaRel.RTL;
using Windows  = LorlaRel.RTL.Windows;

namespace LorlaRel.NDK
{
        internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
        {

            #region set internals
            /// <summary>
            /// Puts the viewer into its default state from the cut extent, the visible extent and
            /// the owning viewer. The window behind hWindow must already exist, because its size
            /// feeds the screen ratio, the vertex buffer size and the camera radius. All mesh
            /// counters, buffers and GPU resources are reset, so calling this again starts from an
            /// empty scene.
            /// </summary>
            public void SetInitValues(
                                      DRAROVEL_Extent _cutextent,
                                      DRAROVEL_Extent _visibleextent,
                                      DRAROVEL_Viewer _gis
                                     )
            {
                // Receives the scale from PrepareFrame2Dxy_points, which is later used to derive
                // the camera radius.
                double dtmpscale = 0 ;

                oGIS          = _gis  ;
                gisScale      = oGIS.ScaleAsFloat        ;
                gisZoom       = oGIS.Zoom     ;
                Control oWindow = Control.FromHandle(hWindow);
                windowWidth   = oWindow.Width  ;
                windowHeight  = oWindow.Height ;

				// Adjustment is requested only when both extents match on all four bounds. For
				// example, identical cut and visible extents give mustAdjust true.
				if( _cutextent.XMin == _visibleextent.XMin &&
					_cutextent.YMin == _visibleextent.YMin &&
					_cutextent.XMax == _visibleextent.XMax &&
					_cutextent.YMax == _visibleextent.YMax
				   )
                	mustAdjust    = true ;
                else
                	mustAdjust    = false ;

                newTransform                  = false ;
                ChangeRotationPoint           = false;

                transpPrior                   = DRAROVEL_Viewer3DTransparencyPriority.gis3DTransparencyPriorityAuto ;

                texDir                        = true  ;
                texMode                       = true  ;

                viewRestriction               = DRAROVEL_Viewer3DViewRestriction.gis3DViewRestrictionsAboveHorizont ;

                shadowsLevel                  = 0.2   ;
                // With shadowsLevel 0.2, each channel is Trunc(0.2*255) = 51, so the ambient
                // colour is an opaque grey (255, 51, 51, 51).
                ambColor = LorlaRel.D3D.__Global.D3DCOLOR_ARGB(255, (int)Trunc(shadowsLevel * 255),
                                                  (int)Trunc(shadowsLevel * 255),
                                                  (int)Trunc(shadowsLevel * 255)
                                                 );

                imageTexture                  = true  ;
                preciseSwitch                 = false ;

                referenceMode                 = DRAROVEL_Viewer3DReferenceLevelMode.gis3DReferenceLevelAboveZero;
                referencePointMode            = DRAROVEL_Viewer3DReferenceMode.gis3DReferenceHighest;
                referencePointOffset          = 0     ;
                wasReferenceSet               = false;

                bFastMode                     = false ;
                bIgnoreEllipsoidHeight        = false ;
                bWasProjected                 = false ;

                unitDistance                  = 1     ;
                origOffset                    = 0     ;

                bTrace                        = false ;
                generalLock                   = 0     ;
                lockReadingData               = 0     ;

                lightSwitch                   = false ;
                vectorEdges                   = true  ;

                errorTreatment                = false ;
                demWall                       = DRAROVEL_Viewer3DDemWall.gis3DDemWallTexture ;

                baseSize                      = 100   ;
                detailCoeff                   = 1     ;
                roughCoeff                    = 4     ;
                vectorCoeff                   = 1.5   ;

                dDemDetailExtentFactor        = detailCoeff ;
                dDemDraftExtentFactor         = roughCoeff  ;
                dVectorExtentFactor           = vectorCoeff ;

                bVectorSimplification         = true ;
                iVectorSmartSize              = 2    ;

                cameraFocus                   = 50 ;
                // The view angle falls as the focus grows. With focus 50 it is 1700 / 55^0.89 - 2
                // ≈ 1700/35.4 - 2 ≈ 46 degrees, and the half angle is about 23 degrees.
                cameraViewAngle               = 1700 / Power(cameraFocus + 5, 0.89) - 2;
                cameraHalfViewAngle           = 0.5 * cameraViewAngle;

                // Min-type fields start at +_max and max-type fields at -_max, so the first real
                // value read replaces them. gridsExt is built inverted in the same way.
                double _max = 3.4e+38;
                gridsExt = __Global.GisExtent(_max, _max, _max * -1, _max * -1);

                zLevel    =  _max ;
                zLevelMax = -_max ;
                dIgnoreBelow = -_max ;
                dCutBelow = -_max ;
                zMin      =  0    ;
                xDemSize  =  _max ;
                yDemSize  =  _max ;
                noDataValue = -99999;
 
                noDem     = true;  
                noImg     = true;  

                demTransparency                 = 255 ;
                curDemTransp                    = 255 ;
                allowDemTransp                  = true;


                heightRange    = 0;
                heightRangeMin = _max;
                heightRangeMax = _max * -1;

                exExtent = _visibleextent;

                // Loading the DEM sets noDem, noImg, the cell sizes and the height limits that
                // every later step reads.
                LoadDemFile(true);
                curVLListSize = curVLSize;

                DRAROVEL_Extent oExt;
                // A cut extent with zero width or zero height is treated as absent, and the
                // visible extent is used instead.
                if ((_cutextent.XMin == _cutextent.XMax) ||
                    (_cutextent.YMin == _cutextent.YMax))
                {
                    oExt = _visibleextent;
                }
                else oExt = _cutextent;

                gridsExt = oExt;
                exExtent = oExt;


                // Without a DEM the scene is a flat plane at height 0. The cell size is chosen so
                // the extent spans baseSize (100) cells in each direction.
                if ( noDem )
                {
                    exExtent = oExt;
                    zLevel    = 0 ;
                    zLevelMax = 0 ;
                    gridsExt  = exExtent ;
                    xDemSize  = ( exExtent.XMax - exExtent.XMin ) / baseSize ;
                    yDemSize  = ( exExtent.YMax - exExtent.YMin ) / baseSize ;
                    isolineGap = 0 ;
                    Flood.Level = 1;
                }

                zMin = zLevel ;
                zLevelMin = zLevel ;

                solidWallColor = (int)RGB(100,  100,  100);
                isolineColor   = (int)RGB(249,  170,    6);
                edgesColor     = (int)RGB(  0,    0,  0);

                CalculateHeightRange();
                if (!noDem)
                {
                    // The isoline gap is a power of ten, roughly one tenth of the height range,
                    // raised tenfold if that would give more than 50 lines. For a range of 600:
                    // Trunc(log10 600 - 1) = 1, so the gap is 10. Since 600/10 = 60 > 50, it
                    // becomes 100. A flat DEM gets a gap of 1.
                    if ( zLevelMax == zLevelMin )
                        isolineGap = 1;
                    else
                    {
                        isolineGap = 1 * Trunc(Log10(zLevelMax - zLevelMin) - 1) ;
                        isolineGap = Power(10, isolineGap) ;
                        if ( ( zLevelMax - zLevelMin ) / isolineGap > 50 )
                            isolineGap = 10 * isolineGap ;
                    }
                }

                Flood.Active       = false ;
                Flood.Level        = zLevel ;
                Flood.Color        = (int)RGB(  0,     0,  255 ) ;
                Flood.Transparency = 70 ;

                BasePlane.Active       = true  ;
                BasePlane.Level        = 0     ;
                BasePlane.BackgroundColor  = (int)RGB( 60,    60,   60 ) ;
                BasePlane.GridColor        = (int)RGB(255,   255,  255 ) ;

                computeZUnit();

                // grdRatio is the grid's height/width and scrRatio is the window's height/width.
                // For an 800x600 window, scrRatio = 0.75. For a grid 2000 wide and 1000 high,
                // grdRatio = 0.5, so Y spans -50..50 before AdjustExtents.
                grdRatio = ( gridsExt.YMax - gridsExt.YMin ) / ( gridsExt.XMax - gridsExt.XMin ) ;
                scrRatio = 1.0 * windowHeight / windowWidth ;

                adjustRatio = scrRatio ;
                xMin = -baseSize ;
                xMax =  baseSize ;
                YMin = -baseSize * grdRatio ;
                yMax =  baseSize * grdRatio ;

                // An empty scene uses a fixed 512 buffer. Otherwise the buffer follows the larger
                // window side times detailCoeff, capped at 2048. A 1600x900 window gives 1600 and
                // a 2500-pixel side gives 2048.
                if ( noImg && noDem)
                {
                    vertexBufferSize = 512;
                    enDemCachedSize = DRAROVEL_Viewer3DDemCacheSize.gis3DDemCacheSizeMedium;
                }
                else
                {
                    vertexBufferSize = (int)Trunc(detailCoeff * Max( windowWidth, windowHeight ) );
                    if ( vertexBufferSize > 2048 )
                        vertexBufferSize = 2048 ;
                    enDemCachedSize  = DRAROVEL_Viewer3DDemCacheSize.gis3DDemCacheSizeWindow;

                }

                iDemGridSize = vertexBufferSize;

                // The frame holds one vertex per DEM cell across the chosen extent, made even,
                // capped by the vertex buffer and defaulted to 128 when zero. For example, width
                // 1000 with cell size 3 gives 333, which becomes 334.
                demFrameSize = (int)Trunc( ( oExt.XMax - oExt.XMin ) / xDemSize) ;
                if ( demFrameSize % 2 != 0 )
                    demFrameSize ++ ;

                if ( demFrameSize > vertexBufferSize )
                    demFrameSize = vertexBufferSize ;

                if ( demFrameSize == 0 )
                    demFrameSize = 128 ;

                imgFrameSize = vertexBufferSize ;
                
                // AdjustExtents fills xxMin..yyMax, which replace the provisional scene bounds set
                // above.
                AdjustExtents() ;

                xMin = xxMin ;
                xMax = xxMax ;
                YMin = yyMin ;
                yMax = yyMax ;

                // maxExt becomes the largest of -xxMin, -yyMin, xxMax and yyMax, giving one
                // half-size that covers every side of the scene box.
                maxExt = -xxMin ;
                if ( maxExt < -yyMin )
                    maxExt = -yyMin;
                if ( maxExt < xxMax )
                    maxExt = xxMax;
                if ( maxExt < yyMax )
                    maxExt = yyMax;

                normExt = __Global.GisExtent(xxMin, yyMin, xxMax, yyMax) ;

                // Column and row counts fall back when the extent is smaller than one cell.
                // Columns default to 128, and rows default to columns scaled by grdRatio, so the
                // grid keeps the extent's shape.
                grdColumns = (int)Trunc( ( gridsExt.XMax - gridsExt.XMin ) / xDemSize ) ;
                if ( grdColumns == 0 )
                    grdColumns = 128 ;

                grdRows    = (int)Trunc( ( gridsExt.YMax - gridsExt.YMin ) / yDemSize ) ;
                if ( grdRows == 0 )
                    grdRows = (int)Trunc( grdColumns * grdRatio );

                int exGrdColumns = (int)Trunc( ( exExtent.XMax - exExtent.XMin ) / xDemSize ) ;
                if ( exGrdColumns == 0 )
                    exGrdColumns = grdColumns ;

                int exGrdRows    = (int)Trunc( ( exExtent.YMax - exExtent.YMin ) / yDemSize ) ;
                if ( exGrdRows == 0 )
                    exGrdRows = grdRows ;

                // Converts the cell size into scene units by spreading the scene box over the
                // number of cells in exExtent.
                nxDemSize = ( normExt.XMax - normExt.XMin ) / exGrdColumns ;
                nyDemSize = ( normExt.YMax - normExt.YMin ) / exGrdRows    ;

                // Both frame grids are square, demFrameSize on a side. The read grid is cleared
                // straight after sizing.
                SetLength(ref arGrid_r, demFrameSize, demFrameSize);
                SetLength(ref arGrid_w, demFrameSize, demFrameSize);
                DeleteGrid(ref arGrid_r);

                arBitmap    = new Bitmap(imgFrameSize, imgFrameSize, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                arBitmap_w  = new Bitmap(16, 256, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
     
				lod = 0;
				// determining maximum LOD for a given density factor (62500)
				do
				{
					// Doubles the step until the frame, sampled at that step, drops below 62500
					// points, then backs off by one. For demFrameSize 512: step 1 gives 262144,
					// step 2 gives 65536, and step 4 gives 16384, which stops the loop. That
					// leaves lod at 2, so maxLod is 2 and maxLodStep is 4.
					lodStep = (int)Trunc(Power(2, lod * 1));
					lod += 1;
				} while ((double)(demFrameSize * demFrameSize) / (double)(lodStep * lodStep) >= 62500);
				lod -= 1;
				maxLod = lod;
				maxLodStep = (int)Trunc(Power(2, maxLod * 1));

				// Each GPU resource goes through an object variable because ReleaseInterface takes
				// an object by reference. Its result is cast back into the typed field.
				object intf = pdataVB ;
				__Global.ReleaseInterface( ref intf ) ;
				pdataVB = intf as VertexBuffer ;
				intf = cdataVB ;
				__Global.ReleaseInterface( ref intf ) ;
				cdataVB = intf as VertexBuffer ;
				intf = pdataTEX_d ;
				__Global.ReleaseInterface( ref intf ) ;
				pdataTEX_d = intf as Texture ;
				intf = pdataTEX_r ;
				__Global.ReleaseInterface( ref intf ) ;
				pdataTEX_r = intf as Texture ;
				intf = pdataTEX_w ;
				__Global.ReleaseInterface( ref intf ) ;
				pdataTEX_w = intf as Texture ;
				intf = pdataTEX_v ;
				__Global.ReleaseInterface( ref intf ) ;
				pdataTEX_v = intf as Texture ;
				intf = pdataTEX_t ;
				__Global.ReleaseInterface( ref intf ) ;
				pdataTEX_t = intf as Texture ;

				bmpRough = null;
				bmpDetail = null;
				bmpWall = null;

				zFactor = 1;
				mFactor = 1;
				dispMode = false;
				labelMode = true;

				backColor = Color.FromArgb(0x99, 0xD9, 0xEA);

				Color _bordercolor = oGIS.BackColor;
				borderColor = _bordercolor;

				// Fills dTurn, dFly and dtmpscale from the visible extent. These become the
				// initial view and the basis for the camera distance.
				PrepareFrame2Dxy_points(_visibleextent, 
							 ref dTurn , 
							 ref dFly  , 
							 ref dtmpscale );

				this.initTurn = dTurn;
				this.initFly = dFly;

				// Places the camera where dtmpscale subtends the half view angle, then scales by
				// half the screen ratio. The result is also kept as initRadius and lastRadius so
				// later zooms can compare against it.
				dRadius      = 1.0 * dtmpscale / Tan (DegToRad(cameraHalfViewAngle));

				dRadius      = 0.5 * dRadius * scrRatio;
				initRadius   = dRadius;

				basicEyeAt.X = 0;
				basicEyeAt.Y = 0.01f;
				basicEyeAt.Z = (float)(dRadius);

				basicEyeTo.X = 0;
				basicEyeTo.Y = 0;
				basicEyeTo.Z = 0;

				zEyeTo        = 0             ;
				zOffset       = 0             ;
				spinX         = 0             ;
				spinY         = 0             ;
				spinZ         = 0             ;
				cspinX        = 0             ;

				captureScreen = false ;

				bArrow        = false            ;
				drawArrow     = true             ;

				scrExtent     = __Global.GisExtent(0, 0, 0, 0)  ;
				roughExtent   = scrExtent ;

				// Converts the lowest height into scene Z. The same formula (height minus zLevel,
				// times zScaleFactor, over zUnit) is used for every height-to-scene conversion in
				// Draw.
				defaultZ      = (float)(zScaleFactor * (zMin - zLevel) / zUnit);

				_resetCutLevels()   ;
				InitFonts()    ;
				initMaterial();

				cameraPosition.Y = 180;

				initLight();

				// Every triangle and point list is preallocated to the same length. Subset arrays
				// get one entry per three list entries plus one.
				SetLength( ref vTLBufCR.TriLst , 58248 ) ;
				SetLength( ref vTLBufCW.TriLst , 58248 ) ;
				SetLength( ref vTLBufTR.TriLst , 58248 ) ;
				SetLength( ref vTLBufTR.Subset , (int)(Trunc(58248/3)+1)) ;
				SetLength( ref vTLBufTW.TriLst , 58248 ) ;
				SetLength( ref vTLBufTW.Subset , (int)(Trunc(58248/3)+1)) ;
				SetLength( ref wTLBufT.TriLst  , 58248 ) ;
				SetLength( ref tinBufT.TriLst  , 58248 ) ;
				SetLength( ref tinBufC.TriLst  , 58248 ) ;
				SetLength( ref mpatchBufC.TriLst , 58248 ) ;
				SetLength( ref mpatchBufT.TriLst , 58248 ) ;
				SetLength( ref mpatchBufT.Subset , (int)(Trunc(58248/3)+1)) ;
				SetLength( ref wPLBuf.PntLst   , 58248 ) ;
				SetLength( ref wPBuf.PntLst    , 58248 ) ;

				SetLength( ref arBufSelInfo , 0) ;

				SetLength( ref arVectorTilesInfo, 0) ;
				vectorTilesInfoCounter = 0 ;

				bufSelInfoCounter = 0 ;

				meshDemTilesCounter     = 0 ;
				meshWallTilesCounter    = 0 ;
				meshTinTilesCounterC    = 0 ;
				meshTinTilesCounterT    = 0 ;
				meshMPatchTilesCounterC = 0 ;
				meshMPatchTilesCounterT = 0 ;
				meshVectTilesCounterCR  = 0 ;
				meshVectTilesCounterCW  = 0 ;
				arVectPolyRoofCounterC  = 0 ;
				arVectPolyRoofCounterT  = 0 ;
				meshVectTilesCounterTR  = 0 ;
				meshVectTilesCounterTW  = 0 ;
				meshLineTilesCounter    = 0 ;
				meshPointTilesCounter   = 0 ;

				mpatchSubsetCounter = -1 ;

				// Per-tile info, label and transparency lists start empty and are filled while
				// meshes are built.
				SetLength( ref mpatchTileInfo , 0 , 0 ) ;
				SetLength( ref meshTileInfoR  , 0 , 0 ) ;
				SetLength( ref meshTileInfoW  , 0 , 0 ) ;
				SetLength( ref arVectPolyRoofT, 0 , 0 ) ;
				SetLength( ref arVectPolyRoofC, 0 , 0 ) ;
				SetLength( ref labelInfo      , 0 ) ;
				SetLength( ref transpInfo.TCT , 0 ) ;
				SetLength( ref transpInfo.TTT , 0 ) ;
				SetLength( ref transpInfo.MPC , 0 ) ;
				SetLength( ref transpInfo.MPT , 0 ) ;
				SetLength( ref transpInfo.PCTR, 0 ) ;
				SetLength( ref transpInfo.PCTW, 0 ) ;
				SetLength( ref transpInfo.PTTR, 0 ) ;
				SetLength( ref transpInfo.PTTW, 0 ) ;
				SetLength( ref transpInfo.LT  , 0 ) ;
				SetLength( ref transpInfo.PT  , 0 ) ;

				curMeshTexR           = null;
				curMeshTexW           = null;
				curMeshSubset         = -1  ;
				lastMeshSubsetR       = -1  ;
				lastMeshSubsetW       = -1  ;
				demMeshExists         = false ;

				// firstScene makes the next Draw build the DEM meshes and triangulate visual
				// objects. Later calls reuse them.
				firstScene            = true  ;
				updateVector          = true  ;
				bMustReRender         = false ;
				bPartialUpdate        = false ;

				lastRadius            = dRadius ;
				bLightVector          = true ;

				lastTurn              = dTurn ;
				lastFly               = dFly  ;
				lastScaleZ            = zFactor  ;

				currentVL             = null  ;
            }
            #endregion internals

            #region BeforeHandleChange
            /// <summary>
            /// Prepares for a handle swap by first waiting until no paint is in progress, disabling
            /// the timer and keeping the hourglass alive while it waits. Returns true and
            /// increments uponHandleChange only when _hwnd is this viewer's window, and only then
            /// should AfterHandleChange be expected to do work.
            /// </summary>
            public bool BeforeHandleChange(
                                           IntPtr _hwnd
                                          )
            {
                bool result = false;
				while ( inPaint )
				{
					oTimer.Enabled = false;
					oGIS.HourglassShake(); // updating hourglass
				}

                if ( hWindow != _hwnd )
                    return result;

                uponHandleChange = uponHandleChange + 1;
                result = true;

                return result;
            }
            #endregion

            #region AfterHandleChange
            /// <summary>
            /// Finishes a swap begun by BeforeHandleChange. It does nothing if no swap is pending.
            /// Otherwise it decrements the counter and rebuilds Direct3D on the new handle, which
            /// lets Draw and Update run again once the counter reaches zero.
            /// </summary>
            public void AfterHandleChange(
                                          IntPtr _hwnd
                                         )
            {
				if ( uponHandleChange == 0 )
					return ;

				uponHandleChange = uponHandleChange - 1 ;
                ReInitD3D(_hwnd);
            }
            #endregion

            #region DrawNew
            //
            // Creates the scene, and updates the window
            //
            public int Draw( )
            {
                // Starts as a negative failure code, which is returned only when there is no
                // device. Every other early exit returns 0 or the failing call's result.
                int   result = -2147467259;
                int   dRslt = 0;
                int   idx ;
                Control oWindow ;
                long  dFrameRate ;
                double dblScaleFactorTemp ;

                // While are dead we are pretty dead
                if ( pD3DDevice == null )
                    return result;

                // A pending handle change or a positive generalLock skips the frame but still
                // reports success.
                result = 0;

                if ( uponHandleChange > 0 )
                    return result;

                errorMsg = "";
                reRenderCall = false;

				if ( generalLock > 0 )
					return result ;

                oGIS.HourglassPrepare();

                try
                {
                    defaultZ      = (float)(zScaleFactor * (zMin - zLevel) / zUnit);
                    iFps = 0;

                    oWindow = Control.FromHandle(hWindow);

					// On a resize, the device is rebuilt for the new size and Draw calls itself
					// once. The sizes now match, so the inner call renders normally. Windows
					// smaller than 10 pixels in either direction are not rendered.
					if ( ( oWindow.Width != windowWidth ) ||
						 ( oWindow.Height != windowHeight )
					   )
					{
						windowWidth  = oWindow.Width  ;
						windowHeight = oWindow.Height ;

						if ( windowWidth < 10 || windowHeight < 10 )
						{
							return result;
						}

						scrRatio = 1.0 * windowHeight / windowWidth;

                        dRslt = initD3D() ;
                        if ( dRslt != 0 )
                        {
                            // A failed device rebuild tears down the viewer and locks it before
                            // raising, so later calls find no device.
                            internalDestroy();
                            Lock();
                            throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_3D_FAIL ), "Device error", 1 ) ;
                        }
						if ( enDemCachedSize == DRAROVEL_Viewer3DDemCacheSize.gis3DDemCacheSizeImage )
						{
							if ( !( noImg && noDem ) )
								SetDemCachedSize(enDemCachedSize);
						}

						if ( lightSwitch )
							LockSubset();

						lockReadingData = 1 ;

						dRslt = Draw() ;
						result = dRslt ;
						return result ;
					}

					if ( enDemCachedSize == DRAROVEL_Viewer3DDemCacheSize.gis3DDemCacheSizeImage )
					{
						if ( !( noImg && noDem ) )
							SetDemCachedSize(enDemCachedSize);
					}

					// Half the visible width at the camera distance. For example, an 800x600
					// window at radius 100 with a 23-degree half angle gives 800*100*0.424/600 ≈
					// 56.6.
					wndXSize = windowWidth * dRadius * Tan(DegToRad(cameraHalfViewAngle)) / windowHeight;

					basicEyeAt.Z = (float)(dRadius);
					eyeAt   = basicEyeAt;
					eyeTo   = basicEyeTo;

					demTransparency = 255 ;
					curDemTransp    = 255 ;
					updateCamera();
					refreshScene();

					UpdateEyeLevel( bTrace );

					// Converts the height cut-off limits into scene Z with the same formula as
					// defaultZ, so they can be compared with vertex heights.
					sglIgnoreAbove = (float)(zScaleFactor * (dIgnoreAbove - zLevel) / zUnit);
					sglIgnoreBelow = (float)(zScaleFactor * (dIgnoreBelow - zLevel) / zUnit);
					sglCutBelow    = (float)(zScaleFactor * (dCutBelow - zLevel) / zUnit);

					dRslt = pD3DDevice.Clear(0, null, ClearFlags.Target | ClearFlags.ZBuffer, backColor, 1, 0);
					if ( dRslt != 0 )
					{
						result = dRslt;
						return result;
					}

					dRslt = fillInternalsForExport();
					if ( dRslt != 0 )
					{
						result = dRslt;
						return result;
					}
					// Render-state failures are caught and turned into a result of 1 instead of
					// propagating.
					try
					{
						if ( dispMode )
							pD3DDevice.SetRenderState(RenderState.FillMode, FillMode.Wireframe);
						else
							pD3DDevice.SetRenderState(RenderState.FillMode, FillMode.Solid);
						dRslt = 0;
					}
					catch( Exception )
					{
                        dRslt = 1;
                    }

                    if ( dRslt != 0 )
                    {
                        result = dRslt;
                        return result;
                    }

                    try
                    {
                        pD3DDevice.SetRenderState(RenderState.CullMode, Cull.None);
                        dRslt = 0;
                    }
                    catch( Exception )
                    {
                        dRslt = 1;
                    }

					if ( dRslt != 0 )
					{
						result = dRslt;
						return result;
					}

					SetShadowMapSize();

					pD3DDevice.SetMaterial(oMtrl);
					pD3DDevice.SetLight(0, ref oLight);

					timeStart = (uint)Windows.GetTickCount();
					dFrameRate = timeStart;

					ComputeInitialBoundingExtent();

					CreateWallBitmap();

					// Repeats the level-of-detail search for the current frame size, but forces at
					// least lod 1 with step 2. idx is the last grid index that stays inside the
					// frame. For demFrameSize 512, lodStep is 4, and idx = 128 is reduced to 127
					// because 128*4 reaches 512. For demFrameSize 128, the loop ends at lod 0,
					// which is forced to 1 with step 2, and idx becomes 63.
					lod = 0 ;
					do
					{
						lodStep = (int)Trunc(Power(2, lod * 1));
						lod += 1;
					} while ((double)(demFrameSize * demFrameSize) / (double)(lodStep * lodStep) >= 62500);
					lod -= 1 ;
					if ( lod == 0 )
					{
						lod = 1 ;
						lodStep = 2 ;
					}
					idx = (int)Trunc( 1.0 * demFrameSize / lodStep );
					if ( idx * lodStep >= demFrameSize )
						idx -- ;

					DrawBasement();
					// Labels, points and the arrow are drawn either before the DEM (Fast, or Auto
					// with a transparent DEM) or after it (Slow, or Auto with an opaque DEM). For
					// these three priorities, exactly one of the two blocks runs.
					if ( ( transpPrior == DRAROVEL_Viewer3DTransparencyPriority.gis3DTransparencyPriorityAuto &&
						   demTransparency != 255
						 ) ||
						 transpPrior == DRAROVEL_Viewer3DTransparencyPriority.gis3DTransparencyPriorityFast
						)
					{
						timeStart = (uint)Windows.GetTickCount();
						if ( DoLabelsAndNCPoints() != 0 ) {
							result = -1 ;
							return result ;
						}
						SetArrowPosition();
						if ( bArrow )
						{
							pD3DDevice.BeginScene();
							DrawLines( true );
							pD3DDevice.EndScene();
						}
					}

					if ( demTransparency != 255 )
						SetDiffuseAlphaBlend();

					lockReadingData = 1 ;

					timeStart = (uint)Windows.GetTickCount();

					// The first scene builds the DEM meshes. meshDemDetailIndex records the tile
					// count at which the detail mesh starts, after any rough mesh. Later frames
					// only re-render at the current idx.
					if ( firstScene )
					{
						if ( preciseSwitch )
						{
							// With decimation, a rough mesh is rendered first, then a detail mesh
							// over the normalised extent.
							if ( Enable_Decimation() )
							{
								createNormExt();
								dRslt = RenderVertices( (uint)idx, false) ;
								meshDemDetailIndex = meshDemTilesCounter ;
								dRslt = RenderVertices( (uint)idx, true) ;
								demMeshExists = true ;
								TriangulateVisualObjects();
							}
							else
							{
								xMin1 = 0 ;
								xMax1 = 0 ;
								yMin1 = 0 ;
								yMax1 = 0 ;

								// Without decimation, roughCoeff is set to detailCoeff for one
								// detail render over detailExtent and then restored. This means
								// only a detail mesh is built.
								dblScaleFactorTemp = roughCoeff ;
								roughCoeff = detailCoeff ;

								detWnd = __Global.MakeRectEx(0, -1, demFrameSize - lodStep, idx);
								xMin = detailExtent.XMin ;
								YMin = detailExtent.YMin ;
								xMax = detailExtent.XMax ;
								yMax = detailExtent.YMax ;

								dRslt = RenderVertices( (uint)idx, true) ;
								meshDemDetailIndex = meshDemTilesCounter ;
								demMeshExists = true ;

								roughCoeff = dblScaleFactorTemp ;
							}
							TriangulateVisualObjects();
						}
						else
						{
							xMin1 = 0 ;
							xMax1 = 0 ;
							yMin1 = 0 ;
							yMax1 = 0 ;
							dRslt = RenderVertices( (uint)idx, false) ;
							meshDemDetailIndex = meshDemTilesCounter ;
							demMeshExists = true ;
							TriangulateVisualObjects();
						}
					}
					else
					{
						RenderVertices( (uint)idx, false) ;
					}

					// Alpha blending enabled for a transparent DEM is switched off again so that
					// later drawing is opaque.
					if ( demTransparency != 255 )
						pD3DDevice.SetRenderState(RenderState.AlphaBlendEnable, 0);

					if ( transpPrior == DRAROVEL_Viewer3DTransparencyPriority.gis3DTransparencyPrioritySlow ||
						 ( transpPrior == DRAROVEL_Viewer3DTransparencyPriority.gis3DTransparencyPriorityAuto &&
						   demTransparency == 255
						 )
						)
					{
						timeStart = (uint)Windows.GetTickCount();
						if ( DoLabelsAndNCPoints() != 0 ) {
							result = -1 ;
							return result ;
						}

						if ( bArrow )
						{
							pD3DDevice.BeginScene();
							DrawLines( true );
							pD3DDevice.EndScene();
						}
					}

					if ( firstScene )
						DrawBasement();

					if ( Flood.Active )
					{
						pD3DDevice.BeginScene();
						DrawLines( false );
						pD3DDevice.EndScene();
					}

					SetArrowPosition();

					// iFps measures from dFrameRate, which is taken before scene setup, so it
					// covers the whole pass. 40 ms gives 25, and a zero-millisecond pass is
					// reported as 1000.
					timeStart = (uint)Windows.GetTickCount();
					renderScene();
					timeEnd = (uint)Windows.GetTickCount();

					if ( timeEnd - dFrameRate == 0 )
						iFps = 1000 ;
					else
						iFps = (int)Trunc(1000.0 / (timeEnd - dFrameRate) ) ;
				}
				finally
				{
					// The hourglass is released and the timer stamp updated on every exit from the
					// try block, including early returns and exceptions.
					oGIS.HourglassRelease();
					iTimerLast = Windows.GetTickCount() ;
				}
				// Reached only when the try block completes. Early returns leave firstScene and
				// updateVector set, so the meshes are built again on the next call.
				firstScene = false ;
				updateVector = false ;
				result = dRslt ;
				return result ;
			}
			#endregion

			#region Update
			/// <summary>
			/// Refreshes the view without always rendering at once. A resize forces a full Draw
			/// with reading unlocked, followed by ReRenderOrg. A pending re-render outside fast
			/// mode runs ReRenderOrg directly. Otherwise the timer is restarted from now so a later
			/// tick can do the work. It always returns 0 and does nothing while a handle change is
			/// pending.
			/// </summary>
			public int Update()
			{
                int result = 0 ;
                Control oWindow ;

                if ( uponHandleChange > 0 )
                    return result;
                oWindow = Control.FromHandle(hWindow);
                if (
                    ( oWindow.Width != windowWidth ) ||
                    ( oWindow.Height != windowHeight )

                  )
                {
                    lockReadingData = 0 ;
                    Draw();
                    ReRenderOrg();
                    result = 0 ;
                    return result ;
                }


				if ( bMustReRender && !bFastMode )
				{
					ReRenderOrg();
					result = 0;
					return result;
				}

				iTimerLast = Windows.GetTickCount() ;
				oTimer.Enabled = true ;

				result = 0 ;
				return result ;
			}
			#endregion

		}
}
