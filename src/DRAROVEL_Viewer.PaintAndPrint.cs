/*
 * Renders the viewer's map layers to a window, a printer page, a big image or a bitmap. PaintFull
 * is the entry point. It raises zoom and extent events and assigns a canvas. It then either
 * renders through the ghost device (cached window paint, tiled printer output, big-image tiles) or
 * paints directly, and restores Device, viewport, zoom and flags when done. Draw walks the layer
 * list chosen by DrawMode, bracketed by PrepareCache/PostCache and InitSelection/DrawSelection.
 * The Print overloads hook doPrintPage to a PrintDocument, and PrintBmp renders through PrintDC.
 * Paint state such as FInPaint, FDeviceOld, FViewport and the incremental/direct flags is shared
 * across these methods.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace LorlaRel.NDK
{
	public partial class DRAROVEL_Viewer : DRAROVEL_BaseControl 
	{
		#region Internal 

		/// <summary>
		/// Returns 1 only when Device is the ghost or bitmap device and DeviceOld is neither
		/// printer nor big image, after preparing the label and chart caches on that device.
		/// Otherwise it returns 0. Draw keeps the result in FChartLabelCache and paints LabelsOnTop
		/// charts and labels itself only when it is 0.
		/// </summary>
		public int PrepareCache() 
		{
			int __result;

			__result = 0 ;
			if ((Device != DRAROVEL_Device.gisDeviceGhost && Device != DRAROVEL_Device.gisDeviceBitmap) ||
				DeviceOld == DRAROVEL_Device.gisDevicePrinter ||
				DeviceOld == DRAROVEL_Device.gisDeviceBigImage) return __result;

			// Labels are prepared before charts; PostCache releases them in the reverse order.
			if (Device == DRAROVEL_Device.gisDeviceGhost)
				#pragma warning disable 183
			{
					FDeviceGhostLabel.PrepareCache( FDeviceGhost ) ;
					FDeviceGhostChart.PrepareCache( FDeviceGhost ) ;
			}
				#pragma warning restore 183
			else if (Device == DRAROVEL_Device.gisDeviceBitmap) 
			{
				FDeviceGhostLabel.PrepareCache( FDeviceBitmap ) ;
				FDeviceGhostChart.PrepareCache( FDeviceBitmap ) ;
			}

			__result = 1 ;

			return __result;
		}

		public void PostCache(int _handle) 
		{
			// A handle of 0 means PrepareCache prepared nothing, so there is nothing to post.
			if (_handle == 0) 
				return;
			if (Device == DRAROVEL_Device.gisDeviceGhost)
				#pragma warning disable 183
			{
				FDeviceGhostChart.PostCache( FDeviceGhost ) ;
				FDeviceGhostLabel.PostCache( FDeviceGhost ) ;
			}
				#pragma warning restore 183
			else if (Device == DRAROVEL_Device.gisDeviceBitmap) 
			{
				FDeviceGhostChart.PostCache( FDeviceBitmap ) ;
				FDeviceGhostLabel.PostCache( FDeviceBitmap ) ;
			}
		}
		#endregion

		/// <summary>
		/// Returns the current Device so the caller can pass it to UnlockCache. It switches Device
		/// to the ghost label device and locks the label cache on FDeviceGhost.
		/// </summary>
		public new DRAROVEL_Device LockCacheLabel() 
		{
			DRAROVEL_Device result = Device;
			Device = DRAROVEL_Device.gisDeviceGhostLabel;
			FDeviceGhostLabel.LockCache( FDeviceGhost );

			return result;
		}

		/// <summary>
		/// Same pattern as LockCacheLabel, but for the chart cache and the ghost chart device.
		/// </summary>
		public new DRAROVEL_Device LockCacheChart() 
		{
			DRAROVEL_Device result = Device;
			Device = DRAROVEL_Device.gisDeviceGhostChart;
					FDeviceGhostChart.LockCache( FDeviceGhost ) ;

			return result;
		}

		/// <summary>
		/// Restores the Device value returned by a LockCache call, unless Device is currently
		/// unknown.
		/// </summary>
		public new void UnlockCache(DRAROVEL_Device _handle)
		{
			if (Device != DRAROVEL_Device.gisDeviceUnknown) 
				Device = _handle;
		}


		public new virtual void Update() 
		{
			// Clearing the label registry lets labels be placed again after the extent is
			// invalidated; the after-update event fires last.
			this.LabelsReg.Reset();
			InvalidateExtent( VisibleExtent, true ) ;
			base.Update();
			if (FOnAfterUpdate != null)
				#pragma warning disable 183
				FOnAfterUpdate( this, new EventArgs() ) ;
				#pragma warning restore 183
		}

		public void PaintMinimum( PaintEventArgs _e )
		{ 
			// Skipped while a paint is running or the viewer is busy. The incremental flag makes
			// PaintFull keep the label registry and oldGhostExtent, and makes Draw paint only
			// layers with IncrementalPaint.
			if (InPaint || IsBusy) return;

			FInIncrementalPaint = true;
			PaintFull( _e );
		}

		public void PaintFull( PaintEventArgs _e ) 
		{
			DRAROVEL_Device oldDevice ;
			DRAROVEL_GDI  oldCanvas ;
			bool      assignedCanvas , refresh ;
			DRAROVEL_PaintEventArgs pea = null ;
			int  steps , ii, jj ;
			Rectangle   clipRect = Rectangle.Empty ;
			bool        doAbort ;
			int  done ;
			Bitmap      pRBuffer;
			double      tmpZoom;
			int  maxTileSizeX = 0;
			int  maxTileSizeY = 0;

			// FInPaint above zero means a paint is already under way on this viewer (Draw also
			// raises it when called on its own), so nested paints are ignored.
			if (FInPaint > 0) return ;
			fullDrawExtent = getVisibleExtent();

			if (FullPaint && !InIncrementalPaint)
				this.LabelsReg.Reset();

			if (ClientWidth <= 0 || ClientHeight <= 0) return ;

			// These events fire only when zoom or extent differ from the values stored at the last
			// paint, which are then updated.
			if (FOnZoomChange != null && lastPaint.Zoom != Zoom)
				#pragma warning disable 183
				FOnZoomChange( this, _e ) ;
				#pragma warning restore 183
			if (FOnVisibleExtentChange != null && !__Global.GisIsSameExtent( lastPaint.VisibleExtent, VisibleExtent))
				#pragma warning disable 183
				FOnVisibleExtentChange( this, _e ) ;
				#pragma warning restore 183
			lastPaint.Zoom = Zoom;
			lastPaint.VisibleExtent = VisibleExtent;

			// assignedCanvas records whether this call assigned the canvas, so the outer finally
			// releases only what was assigned here. For the big image device the canvas is
			// assigned only around OnBeforePaint.
			assignedCanvas = false ;
			if ((Device != DRAROVEL_Device.gisDeviceBigImage) && !Canvas.AssignedCanvasEx)
				assignedCanvas = Canvas.AssignCanvas( _e.Graphics, _e.ClipRectangle ) ;
			// Incremented before the try; the outer finally decrements it on every path.
			FInPaint ++ ;
			try {
				if (FOnBeforePaint != null) 
				{
					if (Device == DRAROVEL_Device.gisDeviceBigImage) 
					{
						if( !Canvas.AssignedCanvasEx )
							assignedCanvas = Canvas.AssignCanvas( _e.Graphics, _e.ClipRectangle ) ;
						try {
							FOnBeforePaint( this, _e ) ;
						}
						finally 
						{
							Canvas.ReleaseCanvas( assignedCanvas );
							assignedCanvas = false;
						}
					}
					else
						#pragma warning disable 183
						FOnBeforePaint( this, _e ) ;
						#pragma warning restore 183
				}

				// Keeps ghost text at the same resolution as the target canvas.
				FDeviceGhost.Font.PixelsPerInch = Canvas.Font.PixelsPerInch;

				originalViewport = Viewport;
				oldDevice = Device;
				oldCanvas = Canvas;
				try
				{
					// Cached window paint. When PrepareGhostDevice returns false, FInDirectPaint
					// stays false, layers are not redrawn and the existing ghost image is only
					// copied to the window below. oldGhostExtent follows only full paints.
					if (Device == DRAROVEL_Device.gisDeviceWindow && CachedPaint)
					{
						if (FDeviceGhost.PrepareGhostDevice(Canvas, ClientWidth, ClientHeight, oldGhostExtent, fullDrawExtent))
						{
							FInDirectPaint = true;
						}
						FDeviceOld = Device ;
						Device = DRAROVEL_Device.gisDeviceGhost;
						if (!InIncrementalPaint)
							oldGhostExtent = fullDrawExtent;
					}
					else if (Device == DRAROVEL_Device.gisDevicePrinter && CachedPaint)
					{
						// Tiled ghost rendering is used for printing when forced, or when any
						// active layer has transparency, addition, forced cache mode, is a pixel
						// layer, or limits its tile size. It is also used when a vector layer has
						// a selected shape while SelectionTransparency is not 100. Otherwise the
						// layers are painted straight onto the printer canvas.
						var isThereLayerToMeasure = PrinterModeForceBitmap;
						if (!isThereLayerToMeasure)
						{
							for (int i = 0; i <= Items.Count - 1; i++)
							{
								var layer = Items[i] as DRAROVEL_LayerAbstract;
								if (layer.Active && (layer.Transparency != 100 || layer.Addition != 0 || layer.forceCachedMode || (layer is DRAROVEL_LayerPixel)))
								{
									isThereLayerToMeasure = true;
									break;
								}
								if ((layer.MaxTileSize.X < int.MaxValue) || (layer.MaxTileSize.Y < int.MaxValue))
								{
									isThereLayerToMeasure = true;
									break;
								}
								if ((SelectionTransparency != 100) && (layer is DRAROVEL_LayerVector))
								{
									for (int j = 0; j <= (layer as DRAROVEL_LayerVector).Items.Count - 1; j++)
									{
										if ((((layer as DRAROVEL_LayerVector).Items[j]) as DRAROVEL_Shape).IsSelected)
										{
											isThereLayerToMeasure = true;
											break;
										}
									}
								}
							}
						}
						if (isThereLayerToMeasure)
						{
							FDeviceGhost.Lock();
							try
							{
								// Tile size is the clip rectangle capped at 3600 for PDF or
								// PrinterTileSize otherwise, then at each layer's MaxTileSize.
								// Example: a 5000x4000 clip, PrinterTileSize 2048 and one layer
								// with MaxTileSize.X 1024 give 1024x2048.
								FDeviceGhost.SetGhostFormat(0, 0);
								clipRect = getClipRect();	
								if (pdfPrint)
								{
									maxTileSizeX = Math.Min(clipRect.Right - clipRect.Left, 3600);
									maxTileSizeY = Math.Min(clipRect.Bottom - clipRect.Top, 3600);
								}
								else
								{
									maxTileSizeX = Math.Min(clipRect.Right - clipRect.Left, PrinterTileSize);
									maxTileSizeY = Math.Min(clipRect.Bottom - clipRect.Top, PrinterTileSize);
								}

								for (int i = 0; i <= Items.Count - 1; i++)
								{
									var layer = Items[i] as DRAROVEL_LayerAbstract;

									maxTileSizeX = Math.Min(maxTileSizeX, layer.MaxTileSize.X);
									maxTileSizeY = Math.Min(maxTileSizeY, layer.MaxTileSize.Y);
								}
							}
							finally
							{
								FDeviceGhost.Unlock();
							}

							clipRect = getClipRect();	
							FDeviceOld = Device ;
							Device = DRAROVEL_Device.gisDeviceGhost;
						}
						FInDirectPaint = true;
					}
					else if (Device == DRAROVEL_Device.gisDeviceBigImage)
					{
						// Each ghost bitmap is sized to one write tile of the big image, so every
						// pass of the loop below writes exactly one tile.
						FDeviceGhost.Lock();
						try
						{
							FDeviceGhost.SetGhostFormat(FDeviceBigImage.WriteTileWidth, FDeviceBigImage.WriteTileHeight);
						}
						finally
						{
							FDeviceGhost.Unlock();
						}

						clipRect = getClipRect();
						FDeviceOld = Device ;
						Device = DRAROVEL_Device.gisDeviceGhost;
						assignedCanvas = false ; // canvas is already assigned
						FInDirectPaint = true;
					}
					else FInDirectPaint = true;

					if (FInDirectPaint)
					{
						// Printer output is rendered tile by tile into the ghost bitmap, and each
						// tile is copied onto the page.
						if (Device == DRAROVEL_Device.gisDeviceGhost && DeviceOld == DRAROVEL_Device.gisDevicePrinter)
						{
							printShift = new Point(0, 0);

							if (!bPaintTexture)
								BusyPrepare(this, __Global._rsrc(ref __Global.GIS_RS_BUSY_PAINT));

							var zoom = Zoom ;
							var ppi = Canvas.Font.PixelsPerInch ;
							var oldClipRect2 = clipRect;
							try {
								// Caps render resolution: draft mode above 100 ppi scales to 100,
								// otherwise anything above 300 ppi scales to 300. Example: 600 ppi
								// gives tmpZoom 0.5, so zoom is halved, ppi becomes 300 and a
								// 4800x3600 clip becomes 2400x1800. All of these are restored in
								// the finally.
								if (Canvas.Font.PixelsPerInch > 100 && PrinterModeDraft)
								{
									tmpZoom = 100d / Canvas.Font.PixelsPerInch;
									Zoom = Zoom * tmpZoom;
									Canvas.Font.PixelsPerInch = (int)Math.Round(Canvas.Font.PixelsPerInch * tmpZoom);
										clipRect.Y = (int)Math.Round(clipRect.Y * tmpZoom);
										clipRect.X = (int)Math.Round(clipRect.X * tmpZoom);
										clipRect.Width = (int)Math.Round(clipRect.Width * tmpZoom);
										clipRect.Height = (int)Math.Round(clipRect.Height * tmpZoom);
								}
								else if (Canvas.Font.PixelsPerInch > 300)
								{
									tmpZoom = 300d / Canvas.Font.PixelsPerInch;
									Zoom = Zoom * tmpZoom;
									Canvas.Font.PixelsPerInch = (int)Math.Round(Canvas.Font.PixelsPerInch * tmpZoom);
										clipRect.Y = (int)Math.Round(clipRect.Y * tmpZoom);
										clipRect.X = (int)Math.Round(clipRect.X * tmpZoom);
										clipRect.Width = (int)Math.Round(clipRect.Width * tmpZoom);
										clipRect.Height = (int)Math.Round(clipRect.Height * tmpZoom);
								}
								else
									tmpZoom = 1d;
			

								__prepareGhostCanvas( clipRect, ref maxTileSizeX, tmpZoom, ref maxTileSizeY);
		
                                    // Tile count is ceil(height/BitmapHeight) times
                                    // ceil(width/BitmapWidth), and it drives the progress display.
                                    // Example: 2400x1800 with 1024x1024 bitmaps gives
                                    // (1799/1024+1)=2 rows and (2399/1024+1)=3 columns, so 6
                                    // steps.
                                    steps = ((clipRect.Bottom - clipRect.Top - 1) / FDeviceGhost.BitmapHeight + 1) *
					                ((clipRect.Right  - clipRect.Left - 1) / FDeviceGhost.BitmapWidth + 1);
								done = 0;
								doAbort = false;
								for (ii = clipRect.Top; ii < clipRect.Bottom; ii += FDeviceGhost.BitmapHeight)
								{
					                doAbort = false;
									// Dividing the tile's pixel offset by Zoom converts it to map
									// units, so each tile shows the next part of the map.
									FViewport.Y = originalViewport.Y + ((ii - clipRect.Top) / Zoom);
									for (jj = clipRect.Left; jj < clipRect.Right; jj += FDeviceGhost.BitmapWidth )
									{
										FViewport.X = originalViewport.X + ((jj - clipRect.Left) / Zoom);
										assignedCanvas = Canvas.AssignBitmapCanvas( CreateGraphics() ) ;
										try {
											LabelsReg.Reset();
											__prepareBackgroundCanvas( ref pea ) ;
										}
										finally {
											Canvas.ReleaseBitmapCanvas( assignedCanvas );
											assignedCanvas = false;
										}
										// The tile is copied to the page with the inverse scale
										// (1/tmpZoom), so it lines up with the unscaled page
										// rectangle kept in oldClipRect2.
										__copyFromGhostCanvas( jj, ii, 1 / tmpZoom, oldClipRect2) ;
				
										++done;
	
										if (!bPaintTexture) 
										{
											// BusyShake reports progress; a set doAbort leaves
											// both loops, and the finally still restores state.
											BusyShake( this, done, steps, ref doAbort ) ;
											if (doAbort) break;
										}

									}
									if (doAbort) break;
								}
								FViewport.X = originalViewport.X + (-clipRect.Left / Zoom);
								FViewport.Y = originalViewport.Y + (-clipRect.Top / Zoom);
							}
							finally
							{
								// Runs on completion, abort or exception. It puts back zoom, ppi,
								// clip rectangle and device, and resets the ghost format to 0,0.
								Zoom = zoom ;
								Canvas.Font.PixelsPerInch = ppi ;
								clipRect = oldClipRect2;
								Device = DeviceOld ;
								FDeviceGhost.SetGhostFormat(0, 0);
								if (!bPaintTexture) 
									BusyRelease( this ) ;
							}
						}
						else if (Device == DRAROVEL_Device.gisDeviceGhost && DeviceOld == DRAROVEL_Device.gisDeviceBigImage)
						{
							// Same tiling as the printer path but without rescaling. Each ghost
							// bitmap is written to the big image at its tile origin and released
							// even if the write fails.
							steps = ((clipRect.Bottom - clipRect.Top - 1) / FDeviceGhost.BitmapHeight + 1) *
								((clipRect.Right  - clipRect.Left - 1) / FDeviceGhost.BitmapWidth + 1);
							done = 0;
							doAbort = false;

							BusyPrepare(this, __Global._rsrc(ref __Global.GIS_RS_BUSY_PAINT));
							try {
								for (ii = clipRect.Top; ii < clipRect.Bottom; ii += FDeviceGhost.BitmapHeight)
								{
									doAbort = false;
									FViewport.Y = originalViewport.Y + ((ii - clipRect.Top) / Zoom);
									for (jj = clipRect.Left; jj < clipRect.Right; jj += FDeviceGhost.BitmapWidth )
									{
										FViewport.X = originalViewport.X + ((jj - clipRect.Left) / Zoom);
										assignedCanvas = Canvas.AssignBitmapCanvas( _e.Graphics ) ;
										try {
											LabelsReg.Reset();
											__prepareBackgroundCanvas( ref pea ) ;
										}
										finally {
											Canvas.ReleaseBitmapCanvas( assignedCanvas );
											assignedCanvas = false;
										}
			
										pRBuffer = FDeviceGhost.GetBitmap() ;
										try {
											FDeviceBigImage.Write( jj, ii, pRBuffer ) ;
										}
										finally {
											FDeviceGhost.ReleaseBitmap( pRBuffer ) ;
										}
										
										++done;
	
										BusyShake( this, done, steps, ref doAbort ) ;
										if (doAbort) break;

									}
									if (doAbort) break;
								}
								FViewport.X = originalViewport.X + (-clipRect.Left / Zoom);
								FViewport.Y = originalViewport.Y + (-clipRect.Top / Zoom);
							}
							finally 
							{
								BusyRelease( this ) ;
								Device = DeviceOld ;
								FDeviceGhost.SetGhostFormat(0, 0);
							}
						}
						else
							__prepareBackgroundCanvas( ref pea ) ;
					}

					// Cached window path: the ghost image is copied to the output. When the editor
					// has a current shape or the top layer is uncached, the uncached layers are
					// first drawn in gisDrawTop mode through OnPaint or Draw, and refresh tells
					// AssignCopyCache about it.
					if (DeviceOld != DRAROVEL_Device.gisDevicePrinter && DeviceOld != DRAROVEL_Device.gisDeviceBigImage &&
						Device == DRAROVEL_Device.gisDeviceGhost) {

						// copy final device to output
						refresh = false ;
						if (Items.Count > 0 &&
							(Editor.CurrentShape != null ||
							!(Items[Items.Count - 1] as DRAROVEL_LayerAbstract).CachedPaint))
						{

							FDrawMode = DRAROVEL_DrawMode.gisDrawTop ;
							FDeviceGhost.InitCopyCache( _e.Graphics );
							refresh = true ;

							if (FOnPaint != null) {
								pea = new DRAROVEL_PaintEventArgs( oldCanvas ) ;
								try {
									#pragma warning disable 183
											FOnPaint( this, pea ) ;
									#pragma warning restore 183
								}
								finally {
									pea.Dispose() ;
								}
							}
							else
								Draw() ;
							FDrawMode = DRAROVEL_DrawMode.gisDrawAll ;
						}

						clipRect = getClipRect();
						// Device is restored before DrawCache so the copy goes to the real canvas;
						// source and destination use the same clip rectangle, with BackColor as
						// background.
						Device = DeviceOld ;
						Canvas.DrawCache(
							LorlaRel.RTL.__Global.Rect( clipRect.Left, clipRect.Top, clipRect.Right, clipRect.Bottom ),
							FDeviceGhost,
							LorlaRel.RTL.__Global.Rect( clipRect.Left, clipRect.Top, clipRect.Right, clipRect.Bottom ),
							true,
							__Global.ConvertColor(BackColor)
						) ;
						FDeviceGhost.AssignCopyCache(refresh) ;
					}
					// Paint state is reset so the next paint starts fresh; the catch below repeats
					// this before rethrowing.
					FInIncrementalPaint = false;
					FInDirectPaint = false;
					FDeviceOld = DRAROVEL_Device.gisDeviceUnknown ;
					FViewport = originalViewport;
				}
				catch (Exception) {
					// On failure the ghost device is cleaned only on the cached window path,
					// Device is restored if it was switched, and the exception is rethrown.
					if ((DeviceOld != DRAROVEL_Device.gisDevicePrinter && DeviceOld != DRAROVEL_Device.gisDeviceBigImage && Device == DRAROVEL_Device.gisDeviceGhost))
						Canvas.CleanGhostDevice();
					if (Device != oldDevice)
						Device = DeviceOld ;
					FInIncrementalPaint = false;
					FInDirectPaint = false;
					FDeviceOld = DRAROVEL_Device.gisDeviceUnknown ;
					FViewport = originalViewport;
					throw ;
				}

				if (FOnAfterPaint != null) {
					// Canvas handles are released before handlers of the after-paint event run.
					Canvas.ReleaseHandles();
					#pragma warning disable 183
						FOnAfterPaint( this, _e ) ;
					#pragma warning restore 183
				}
			}
			finally 
			{
				Canvas.ReleaseCanvas( assignedCanvas );
				FInPaint -- ;
			}
			// Reached only on normal completion after FInPaint is lowered; early returns and
			// rethrown exceptions skip it.
			NotifySubscribers( DRAROVEL_PaintNotify.WallpaperPaint, _e.Graphics ) ;
		}

		public virtual void Draw() 
		{ 
			// Nothing is drawn at a non-positive zoom or when the viewer is empty.
			if (Zoom <= 0 ) return ;
			if (this.IsEmpty ) return ;

			bool isSlimThread = false;
			// When called outside a paint, Draw raises FInPaint itself and lowers it in the final
			// finally.
			if (FInPaint == 0)
			{
				FInPaint ++ ;
				fullDrawExtent = getVisibleExtentEx();
				isSlimThread = true;
			}

			// For the window device, the draw-thread lock is held for the whole drawing.
			bool doThread = (Device == DRAROVEL_Device.gisDeviceWindow ||
				DeviceOld == DRAROVEL_Device.gisDeviceWindow);
			if (doThread)
				__Global.threadDrawViewer().LockThread();

			try {
				// Scans down from the top layer to the highest layer with CachedPaint. Example:
				// five layers where 3 and 4 are uncached give jj=2 and isThereUCLayer true.
				int ii = 0 ;
				int jj = Items.Count-1 ;
				bool isThereUCLayer = false ;
				while (jj >= 0) {
					if ((Items[jj] as DRAROVEL_LayerAbstract).CachedPaint) 
						break ;
					jj -- ;
					isThereUCLayer = true ;
				}
				// i and j keep the cached range for the printer pass below, before DrawMode
				// changes ii and jj.
				int i = ii;
				int j = jj;
            			bool isPaintLayerSelection = false;
				// All paints every layer; Bottom paints up to the top cached layer, or all if none
				// are uncached; Top paints only the uncached layers above it, or nothing (jj=-1).
				// In the example, Bottom paints 0..2 and Top paints 3..4.
				switch (DrawMode)
				{
					#pragma warning disable 183
				case DRAROVEL_DrawMode.gisDrawAll :
						ii = 0 ;
						jj = Items.Count - 1 ;
						isPaintLayerSelection = true ;
						break;
					case DRAROVEL_DrawMode.gisDrawBottom :
						isPaintLayerSelection = false ;
						if (!isThereUCLayer) jj = Items.Count - 1 ;
						break;
					case DRAROVEL_DrawMode.gisDrawTop :
						if (isThereUCLayer) { ii = jj + 1; jj = Items.Count - 1; }
						isPaintLayerSelection = true ;
						if (!isThereUCLayer) jj = -1 ;
						break;
				}
					#pragma warning restore 183

				InitSelection();
				FChartLabelCache = 0;
				int prepareCacheResult = 0 ;
				try{
					// When top layers are drawn on the printer ghost path, LabelsOnTop charts and
					// then labels of the cached range 0..j are painted first, so all charts lie
					// under any label. A true result from HourglassShake ends Draw.
					if (DrawMode == DRAROVEL_DrawMode.gisDrawTop &&
						DeviceOld == DRAROVEL_Device.gisDevicePrinter)
					{
						for( int LL = i ; LL <= j ; LL++ ) 
						{ 
							DRAROVEL_LayerAbstract layer = Items[LL] as DRAROVEL_LayerAbstract ; 
							if (layer.LabelsOnTop && __isLayerRendered( layer ))
							{
								try 
								{  
									layer.PaintChart(); 
								}
								catch(Exception e1)
								{ 
									notifyPaintExceptionEvent( layer.Name, e1 ); 
								}

							}
							if (HourglassShake())
								return;
						}
						for( int LL = i ; LL <= j ; LL++ )
						{ 
							DRAROVEL_LayerAbstract layer = Items[LL] as DRAROVEL_LayerAbstract ;
							if (layer.LabelsOnTop && __isLayerRendered( layer ))
							{
								try 
								{ 
									layer.PaintLabel();
								}
								catch(Exception e1)
								{ 
									notifyPaintExceptionEvent( layer.Name, e1 ); 
								}

							}
							if (HourglassShake())
								return;
						}

					}

					// A non-zero result means chart and label caches are active; the finally posts
					// them even if Draw returns early.
					FChartLabelCache = PrepareCache() ;
					prepareCacheResult = FChartLabelCache ;

					
					for( int LL = ii ; LL <= jj ; LL++ ) {
						DRAROVEL_LayerAbstract layer = Items[LL] as DRAROVEL_LayerAbstract ;
						if (__isLayerRendered( layer ))
						{
					  		// During incremental paint only layers with IncrementalPaint are
					  		// painted, but __dormant runs for every rendered layer.
					  		if (!InIncrementalPaint || layer.IncrementalPaint) {
						  		// Each layer paints inside its transparency and addition lock.
						  		// Charts and labels of layers without LabelsOnTop follow right
						  		// after their features, while LabelsOnTop layers wait for the
						  		// later passes. A failing layer is reported and the loop goes on.
						  		int trs = LockTransparent( layer.Transparency, layer.Addition ) ;
						  		try {
							  		try {
								  		layer.Paint() ;
										if (!layer.LabelsOnTop)
										{
									  		layer.PaintChart() ;
									  		layer.PaintLabel() ;
										}
							  		}
							  		catch(Exception e) {
								  		notifyPaintExceptionEvent( layer.Name, e ) ;
							  		}
						  		}
						  		finally {
							  		UnlockTransparent( trs ) ;
						  		}
					  		}
					  		__dormant(layer);
						}
					  	if (HourglassShake()) return ;
					}
			}
				finally {
					// Selection is finished and caches posted even after an early return or a
					// layer error.
					DrawSelection();
					if (FChartLabelCache != 0) { ;
						PostCache( FChartLabelCache ) ;
						FChartLabelCache = 0 ;
					}
				}
				// "bottom" out of cached drawing mode

				if (prepareCacheResult != 0 && (DrawMode != DRAROVEL_DrawMode.gisDrawTop)) return ;
			             
				// Draw ends here when caches were active outside Top mode, or during incremental
				// paint, so editing points and top labels are skipped.
				if (InIncrementalPaint) return;

				// Editing points are drawn only in modes that paint the selection, All and Top.
				if ((Editor.InEdit) && (isPaintLayerSelection) && (Editor.CurrentShape != null)) 
					(Editor.CurrentShape as DRAROVEL_Shape).DrawEditingPoints() ;

				// Without caches, all LabelsOnTop charts are painted before any of their labels,
				// so labels lie above every chart.
				if (prepareCacheResult == 0)
				{
					for( int LL = ii ; LL <= jj ; LL++ ) {
						DRAROVEL_LayerAbstract layer = Items[LL] as DRAROVEL_LayerAbstract ;
						if (layer.LabelsOnTop && __isLayerRendered( layer ))
						{
							try { 
								layer.PaintChart(); 
							}
							catch(Exception e) { 
								notifyPaintExceptionEvent( layer.Name, e ); 
							}

						}
						if (HourglassShake()) return ;
					}

					for( int LL = ii ; LL <= jj ; LL++ ) {
						DRAROVEL_LayerAbstract layer = Items[LL] as DRAROVEL_LayerAbstract ;
						if (layer.LabelsOnTop && __isLayerRendered( layer ))
						{
							try { 
								layer.PaintLabel(); 
							}
							catch(Exception e) { 
								notifyPaintExceptionEvent( layer.Name, e ); 
							}
							__dormant(layer);
						}
					  	if (HourglassShake()) return ;
					}
				}
			}
			finally {
				if (doThread)
					__Global.threadDrawViewer().UnlockThread();
				if (isSlimThread)
					FInPaint --;
			}

		}

		#pragma warning restore 108,109

		public void InitSelection() 
		{
			// Sets up the canvas selection with the current Device before layers paint;
			// DrawSelection completes it.
			Canvas.InitSelection( SelectionColor, SelectionPattern, SelectionOutlineOnly, Device );
		}

		/// <summary>
		/// When the canvas reports a selection, it fills it under SelectionTransparency. A colour
		/// other than white gives a solid fill. White uses SelectionPattern tiled from the screen
		/// position of the visible extent's top-left corner. ResetSelection always runs.
		/// </summary>
		public void DrawSelection() 
		{
			Point algn = new Point() ;
			Point offset = new Point() ;
			Canvas.FinishSelection() ;
			try {
				if (Canvas.DrawSelection()) {
					int trs = LockTransparent( SelectionTransparency, 0 ) ;
					try {
						if( SelectionColor != __Global.ConvertColor( 0xFFFFFF ) ) {
							Canvas.FillSelection( SelectionColor ) ;
						}
						else {
							if (SelectionPattern != null) {
								algn.X = SelectionPattern.Width ;
								algn.Y = SelectionPattern.Height ;
								// Patterns of width or height up to 1 are not drawn; the return
								// still passes through both finally blocks.
								if (algn.X <= 1 || algn.Y <= 1) return ;
								DRAROVEL_Point wEx1 = MapToScreenEx( __Global.GisPoint( VisibleExtent.XMin, VisibleExtent.YMax)) ;
								// Offset is the corner coordinate minus a whole multiple of the
								// pattern size. Example, taking Int as the integer part: 130.4
								// with width 32 gives 130.4-4*32=2.4, truncated to 2.
								offset.X = (int)Math.Truncate( wEx1.X - LorlaRel.RTL.__Global.Int( wEx1.X / algn.X ) * algn.X );
								offset.Y = (int)Math.Round( wEx1.Y - LorlaRel.RTL.__Global.Int( wEx1.Y / algn.Y ) * algn.Y );
								var rect = __Global.MakeRectEx( offset.X, offset.Y,  ClientWidth,  ClientHeight );
								Canvas.FillSelection( SelectionPattern, rect, CachedPaint) ;
							}
						}
					}
					finally {
						UnlockTransparent( trs ) ;
					}
				}
				else if (Canvas.DrawSelectionEx() ) {
					int trs = LockTransparent( SelectionTransparency, 0 ) ;
					try {
						if( SelectionColor != __Global.ConvertColor( 0xFFFFFF ) ) {
							Canvas.FillSelection( SelectionColor ) ;
						}
						else {
							if (SelectionPattern != null) {
								algn.X = SelectionPattern.Width ;
								algn.Y = SelectionPattern.Height ;
								if (algn.X <= 1 || algn.Y <= 1) return ;
								DRAROVEL_Point wEx1 = MapToScreenEx( __Global.GisPoint( VisibleExtent.XMin, VisibleExtent.YMax)) ;
								offset.X = (int)Math.Truncate( wEx1.X - LorlaRel.RTL.__Global.Int( wEx1.X / algn.X ) * algn.X );
								offset.Y = (int)Math.Round( wEx1.Y - LorlaRel.RTL.__Global.Int( wEx1.Y / algn.Y ) * algn.Y );
								var rect = __Global.MakeRectEx( offset.X, offset.Y,  ClientWidth,  ClientHeight );
								Canvas.FillSelection( SelectionPattern, rect, CachedPaint ) ;
							}
						}
					}
					finally {
						UnlockTransparent( trs ) ;
					}
				}
			}
			finally {
				Canvas.ResetSelection() ;
			}
		}

		/// <summary>
		/// Prints with a default PrintDocument starting at page 1; both the wrapper and the
		/// document are freed afterwards.
		/// </summary>
		public virtual void Print() 
		{	
			if (FInPaint > 0) return ;

			PrintDocument doc   = new PrintDocument() ;
			DRAROVEL_Printer printer = new DRAROVEL_Printer( doc ) ;
			printer.PageNumber  = 1 ;
			try {
				Print( printer ) ;
			}
			finally {
				object __obj = printer ;
				__Global.FreeObject( ref __obj ) ;
				printer = (DRAROVEL_Printer)__obj ;

				__obj = doc ;
				__Global.FreeObject( ref __obj ) ;
				doc = (PrintDocument)__obj ;
            }
		}

		/// <summary>
		/// Wraps the caller's PrintDocument; only the wrapper created here is freed.
		/// </summary>
		public virtual void Print( PrintDocument _printer ) 
		{	
			if (FInPaint > 0) return ;

			DRAROVEL_Printer printer = new DRAROVEL_Printer( _printer ) ;
			printer.PageNumber = 1 ;
			try {
				Print( printer ) ;
			}
			finally {
				object __obj = printer ;
				__Global.FreeObject( ref __obj ) ;
				printer = (DRAROVEL_Printer)__obj ;
			}
		}

		/// <summary>
		/// Nothing happens during a paint or with a null printer. FDevicePrinter is set only for
		/// this call. The document name is the title, plus " : subtitle." when one is given, else
		/// the product name, else the executable's file name. Example: "Map" and "North" give "Map
		/// : North.".
		/// </summary>
		public virtual void Print( DRAROVEL_Printer _printer ) 
		{	
			if (FInPaint > 0) return ;
			if (_printer == null) return ;

			FDevicePrinter = _printer ;
			try {
				if (FOnBeforePrint != null) {
					#pragma warning disable 183
					FOnBeforePrint( this, new DRAROVEL_PrintEventArgs( FDevicePrinter.Printer ) ) ;
					#pragma warning restore 183
				}

				FDevicePrinter.Printer.DocumentName = PrintTitle ;
				if (!__Global.IsStringEmpty( PrintSubtitle )) {
					FDevicePrinter.Printer.DocumentName += " : " + PrintSubtitle +  "." ;
				}
				if (__Global.IsStringEmpty( FDevicePrinter.Printer.DocumentName ))
					FDevicePrinter.Printer.DocumentName = System.Windows.Forms.Application.ProductName ;
				if (__Global.IsStringEmpty( FDevicePrinter.Printer.DocumentName ))
					FDevicePrinter.Printer.DocumentName = __Global.GetFileName( System.Windows.Forms.Application.ExecutablePath ); 
		
				// With no world extent nothing is printed, but OnAfterPrint still fires from the
				// finally.
				if (__Global.GisIsNoWorld( Extent )) return ;

				// doPrintPage is attached only for this Print call and detached even if printing
				// throws.
				FDevicePrinter.Printer.PrintPage += new PrintPageEventHandler( doPrintPage ) ;
				try {
					FDevicePrinter.Printer.Print() ;
				}
				finally {
					FDevicePrinter.Printer.PrintPage -= new PrintPageEventHandler( doPrintPage ) ;
				}
			}
			finally {
				if (FOnAfterPrint != null) {
					#pragma warning disable 183
					FOnAfterPrint( this, new DRAROVEL_PrintEventArgs( FDevicePrinter.Printer ) ) ;
					#pragma warning restore 183
				}

				FDevicePrinter = null ;
			}
		}

		/// <summary>
		/// Renders the visible extent through PrintDC onto _bmp, or onto a new bitmap of client
		/// size. The new bitmap is returned in _bmp only if rendering succeeds, and VisibleExtent
		/// is always put back.
		/// </summary>
		public virtual void PrintBmp( ref Bitmap _bmp ) 
		{	
			Bitmap bitmap;
			if (_bmp != null)
				bitmap = _bmp;
			else
				bitmap = new Bitmap( ClientWidth, ClientHeight ) ;

			var oldExtent = VisibleExtent;
			try {
				double oldZoom = 0 ;
				DRAROVEL_GDI gdi = __Global.DRAROVEL_GDICreateOnBitmapProc( FGdiType, bitmap ) ;
				try {
					PrintDC( gdi, __Global.MakeRect( 0, 0, bitmap.Width, bitmap.Height ), VisibleExtent, ref oldZoom ) ;				
				}
				finally {
					object __obj = gdi ;
					__Global.FreeObject( ref __obj ) ;
					gdi = (DRAROVEL_GDI)__obj ;
				}
				if (_bmp == null)
					_bmp = bitmap;
			}
			finally {
				VisibleExtent = oldExtent;
			}
        }
    }
}
