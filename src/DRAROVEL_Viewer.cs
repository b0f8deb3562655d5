/*
 * Holds the map viewer control's state and its property accessors: drawing surfaces, zoom and
 * scale conversion, busy, lock and paint counters, and printing of one page. getCanvas picks the
 * drawing object that matches the current Device. doPrintPage briefly switches Device to the DC
 * surface, so Canvas, ClientWidth and ClientHeight describe the printed page, and it restores the
 * earlier device and paint state afterwards. setScale and setScaleAsText work only by changing
 * Zoom and ScaleAsFloat. setGdiType rebuilds every drawing surface whenever the GDI type changes.
 */
namespace LorlaRel.NDK
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)][System.ComponentModel.ToolboxItem(false)] public partial class DRAROVEL_Viewer : DRAROVEL_BaseControl
	{
		internal string FCopyright;
		/// <summary>
		/// Nesting counter: getInPaint reports a paint in progress whenever it is above zero.
		/// </summary>
		internal int FInPaint;
		/// <summary>
		/// Used as a stack of busy descriptions: its Count is the busy level and its last entry is
		/// the text that getBusyText reports.
		/// </summary>
		internal DRAROVEL_StringList FBusyText;
		internal bool FInterruptByEsc;
		/// <summary>
		/// When nonzero, getScale returns this value at once instead of measuring the map.
		/// </summary>
		internal double FTemporaryScaleInternal;
		internal bool FRestrictedDrag;
		internal bool FCachedPaint;
		internal bool FOldCachedPaint;
		internal bool FIncrementalPaint;
		internal bool FFullPaint;
		/// <summary>
		/// getIsLocked tests this record's Level, so any positive level counts as locked.
		/// </summary>
		internal DRAROVEL_Viewer.T_Locked FLocked;
		internal bool FInIncrementalPaint;
		internal bool FInDirectPaint;
		internal int FChartLabelCache;
		internal DRAROVEL_DrawMode FDrawMode;
		internal DRAROVEL_Editor FEditor;
		internal string FProjectName;
		internal DRAROVEL_IniProject FProjectFile;
		internal DRAROVEL_ObjectList FItems;
		internal DRAROVEL_Device FDevice;
		internal DRAROVEL_Device FDeviceOld;
		internal DRAROVEL_GdiType FGdiType;
		internal DRAROVEL_GDI FDeviceBitmap;
		internal DRAROVEL_Metafile FDeviceMetafile;
		internal DRAROVEL_GDI FDeviceMetafileGDI;
		internal DRAROVEL_GDI FDeviceGhost;
		internal DRAROVEL_GDI FDeviceGhostLabel;
		internal DRAROVEL_GDI FDeviceGhostChart;
		internal DRAROVEL_GDI FCanvas;
		internal DRAROVEL_FilePixel FDeviceBigImage;
		internal DRAROVEL_Printer FDevicePrinter;
		/// <summary>
		/// Drawing object for the DC device, assigned only while doPrintPage runs and set back to
		/// null in its finally block.
		/// </summary>
		internal DRAROVEL_GDI FDeviceDCCanvas;
		internal DRAROVEL_GDI FDeviceTransparent;
		internal DRAROVEL_Device FDeviceNonTransparent;
		internal DRAROVEL_Point FViewport;
		internal System.Drawing.Point FViewportOffset;
		internal DRAROVEL_Point FCenter;
		internal DRAROVEL_Extent FExtent;
		internal int FBigExtentMargin;
		internal DRAROVEL_Extent FRestrictedExtent;
		internal double FRotationAngle;
		internal DRAROVEL_Point FRotationPoint;
		/// <summary>
		/// Pixels per map unit. setZoom caps it at 1e10.
		/// </summary>
		internal double FZoom;
		internal System.Drawing.Color FColor;
		internal int FSelectionWidth;
		internal bool FSelectionOutlineOnly;
		internal System.Drawing.Bitmap FSelectionPattern;
		internal System.Drawing.Color FSelectionColor;
		internal int FSelectionTransparency;
		internal DRAROVEL_CSCoordinateSystem FCS;
		internal bool FUseRTree;
		internal int FPrinterTileSize;
		internal bool FPrinterModeDraft;
		internal bool FPrinterModeForceBitmap;
		internal int FCodePage;
		internal int FOutCodePage;
		/// <summary>
		/// Derived from FOutCodePage by setOutCodePage, so code that changes one must keep the
		/// other in step.
		/// </summary>
		internal byte FCharset;
		internal string FPrintTitle;
		internal string FPrintSubtitle;
		internal string FPrintFooter;
		internal System.Drawing.Font FPrintTitleFont;
		internal System.Drawing.Color FPrintTitleFontColor;
		internal System.Drawing.Font FPrintSubtitleFont;
		internal System.Drawing.Color FPrintSubtitleFontColor;
		internal System.Drawing.Font FPrintFooterFont;
		internal System.Drawing.Color FPrintFooterFontColor;
		internal DRAROVEL_HierarchyManager FHierarchy;
		internal DRAROVEL_MultiUser FMultiUserMode;
		internal bool FIsModified;

		protected internal DRAROVEL_PaintExceptionEvent FOnPaintException;
		protected internal System.EventHandler FOnExtentChange;
		protected internal System.EventHandler FOnZoomChange;
		protected internal System.EventHandler FOnVisibleExtentChange;
		protected internal System.Windows.Forms.PaintEventHandler FOnBeforePaint;
		protected internal System.Windows.Forms.PaintEventHandler FOnAfterPaint;
		protected internal DRAROVEL_PaintEvent FOnPaint;
		protected internal DRAROVEL_PrintEvent FOnBeforePrint;
		protected internal DRAROVEL_PrintEvent FOnAfterPrint;
		protected internal DRAROVEL_PrintPageEvent FOnPrintPage;
		protected internal DRAROVEL_BusyEvent FOnBusy;
		protected internal DRAROVEL_LayerEvent FOnLayerAdd;
		protected internal DRAROVEL_LayerEvent FOnLayerDelete;
		protected internal DRAROVEL_EditorSnapPointEvent FOnEditorSnapPoint;
		protected internal DRAROVEL_TemplateProducerEvent FOnPassword;
		protected internal System.EventHandler FOnProjectOpen;
		protected internal System.EventHandler FOnProjectClose;
		protected internal System.EventHandler FOnAfterUpdate;
		protected internal DRAROVEL_List lstSubscribers;
		protected internal bool uponDestroy;
		/// <summary>
		/// A snapshot of the paint state is taken through storePaintState before printing and given
		/// back through restorePaintState at the end.
		/// </summary>
		protected internal DRAROVEL_Viewer.T_lastPaint lastPaint;
		protected internal int oldColor;
		protected internal DRAROVEL_Extent oldGhostExtent;
		protected internal DRAROVEL_Point originalViewport;
		protected internal DRAROVEL_Extent fullDrawExtent;
		/// <summary>
		/// Filled by doPrintPage from the printer's PrintArea.
		/// </summary>
		protected internal System.Drawing.Point printSize;
		protected internal System.Drawing.Point printShift;
		protected internal double rotateSin;
		protected internal double rotateCos;
		protected internal double unrotateSin;
		protected internal double unrotateCos;
		protected internal int iUponSave;
		protected internal DRAROVEL_Viewer.T_hourglassState hourglassState;
		protected internal DRAROVEL_Viewer.T_oldProperties oldProperties;
		protected internal bool pdfPrint;
		protected internal bool bPaintTexture;
		#pragma warning disable 1591
		#region public

		public System.Drawing.Point[] DrawBuf;
		public int[] PartsBuf;
		public byte[] HolesBuf;
		public DRAROVEL_LabelsArea LabelsReg;

		#endregion // public
		#region protected

		private void ignoreValue (
			string _value
		)
		{
		}

		private void doPrintPage ( object _sender , System.Drawing.Printing.PrintPageEventArgs _args )
		{
			System.Drawing.Graphics graphics;
			DRAROVEL_Metafile metafile = null;
			DRAROVEL_GDI gdi;
			bool assigned;
			double shiftX;
			double shiftY;
			System.Drawing.Region clipRegion;
			int top;
			int height;
			System.Drawing.Rectangle mapRect;
			System.Drawing.Rectangle titleRect;
			System.Drawing.Rectangle subtitleRect;
			System.Drawing.Rectangle footerRect;
			System.Drawing.Rectangle marginRect;
			int pageNumber;
			// The map is printed over the common area of the full Extent and the VisibleExtent, so
			// parts outside the current view are left out.
			DRAROVEL_Extent commonExtent = LorlaRel.NDK.__Global.GisCommonExtent( Extent , VisibleExtent );
			double scale;
			// Taken before any device, unit or transform change, so the finally block can restore
			// the view exactly as it was.
			T_paintState paintState = storePaintState() as T_paintState;
			System.Drawing.GraphicsUnit oldPageUnit = _args.Graphics.PageUnit;
			bool oldForceBitmap = PrinterModeForceBitmap;
			DRAROVEL_Device oldDevice = Device;
			System.Drawing.Drawing2D.Matrix oldTransform = _args.Graphics.Transform;
			System.Drawing.Region oldClip = null;
			clipRegion = null;
			shiftX = 0;
			shiftY = 0;
			object state;
			bool lastPage;
			bool handled;
			DRAROVEL_PrintPageEventArgs pageArgs;
			System.Drawing.RectangleF bounds;
			// With OriginAtMargins and Display units on a real printer, a negative visible clip
			// origin means the origin sits at the margins. The shift moves drawing back by the
			// margin minus the hard margin. Margins are in hundredths of an inch, scaled here by
			// DPI. Example: margin X 100, HardMarginX 25, DpiX 600, bounds.X -150 give
			// (75*600)/100 - 150 = 300 pixels.
			if( ( ( _args.Graphics.PageUnit == System.Drawing.GraphicsUnit.Display ) && !( FDevicePrinter as object is DRAROVEL_PrinterPreview ) ) && FDevicePrinter.Printer.OriginAtMargins ) {
				bounds = _args.Graphics.VisibleClipBounds;
				if( bounds.X < 0 ) {
					marginRect = _args.MarginBounds;
					shiftX = ( ( marginRect.X - _args.PageSettings.HardMarginX ) * _args.Graphics.DpiX ) / 100 + bounds.X;
				}
				bounds = _args.Graphics.VisibleClipBounds;
				if( bounds.Y < 0 ) {
					marginRect = _args.MarginBounds;
					shiftY = ( ( marginRect.Y - _args.PageSettings.HardMarginY ) * _args.Graphics.DpiY ) / 100 + bounds.Y;
				}
			}
			// From here on all drawing uses device pixels. The old unit is put back in the outer
			// finally.
			_args.Graphics.PageUnit = System.Drawing.GraphicsUnit.Pixel;
			// Clipping to PrintArea applies only when a shift was made, and only then is oldClip
			// restored later.
			if( ( shiftX != 0 ) || ( shiftY != 0 ) ) {
				_args.Graphics.TranslateTransform( ( float )( shiftX ) , ( float )( shiftY ) );
				oldClip = _args.Graphics.Clip;
				_args.Graphics.Clip = new System.Drawing.Region( new System.Drawing.Rectangle( 0 , 0 , FDevicePrinter.PrintArea.Width , FDevicePrinter.PrintArea.Height ) ) ;
				clipRegion = _args.Graphics.Clip;
			}
			object obj;
			try {
				// The printer can request bitmap output for this page. The caller's flag is
				// restored afterwards.
				PrinterModeForceBitmap = PrinterModeForceBitmap || FDevicePrinter.PreferBitmapOutput;
				// PageNumber is saved and written back so that BeginDoc does not reset the running
				// page count between pages.
				pageNumber = FDevicePrinter.PageNumber;
				FDevicePrinter.BeginDoc();
				FDevicePrinter.PageNumber = pageNumber;
				gdi = null;
				assigned = false;
				try {
					// When the printer did not start printing there is nothing to draw. The return
					// still runs both finally blocks, which release the GDI and restore state.
					if( !( FDevicePrinter.Printing ) ) {
						return;
					}
					// Preview pages are drawn into the preview's metafile through a GDI+ object.
					// That object is created against a temporary Graphics of the control, which is
					// freed right after.
					if( FDevicePrinter is DRAROVEL_PrinterPreview ) {
						metafile = ( FDevicePrinter as DRAROVEL_PrinterPreview ).Metafile;
						graphics = this.CreateGraphics( ); try {
							gdi = LorlaRel.NDK.__Global.DRAROVEL_GDICreateOnMetafileProc( LorlaRel.NDK.DRAROVEL_GdiType.gisGDIPLUS , graphics , metafile );
						}
						finally {
							obj = graphics ; LorlaRel.NDK.__Global.FreeObject( ref obj ) ; graphics = ( System.Drawing.Graphics ) obj ;
						}
						metafile.CreateCanvas( );
						// assigned records whether AssignCanvasEx succeeded, and ReleaseCanvas
						// receives this flag in the finally block.
						assigned = gdi.AssignCanvasEx( metafile.Canvas , LorlaRel.NDK.__Global.MakeRect( 0 , 0 , metafile.Width , metafile.Height ) );
					}
					else {
						gdi = LorlaRel.NDK.__Global.DRAROVEL_GDICreateProc( DRAROVEL_GdiType.gisGDIPLUS , _args.Graphics , System.Drawing.Rectangle.Round( _args.Graphics.VisibleClipBounds ) );
					}
					// Setting FDeviceDCCanvas and then Device to gisDeviceDC makes Canvas return
					// the page GDI. ClientWidth and ClientHeight then report the page size through
					// getRawWidth and getRawHeight.
					FDeviceDCCanvas = gdi ;
					Device = DRAROVEL_Device.gisDeviceDC;
					FDevicePrinter.AssignCanvas( Canvas );
					printSize.X = FDevicePrinter.PrintArea.Width;
					printSize.Y = FDevicePrinter.PrintArea.Height;
					// The brush and pen are reset to fixed solid settings, so nothing left over
					// from screen painting carries into the page.
					Canvas.Brush.Color = LorlaRel.NDK.__Global.ConvertColor( 16777215 );
					Canvas.Brush.Style = DRAROVEL_BrushStyle.gisBsSolid;
					Canvas.Pen.Color = LorlaRel.NDK.__Global.ConvertColor( 0 );
					Canvas.Pen.Width = 1;
					Canvas.Pen.Style = DRAROVEL_PenStyle.gisPsSolid;
					handled = false;
					// A FOnPrintPage handler takes over the whole page. lastPage starts as true
					// and the handler may clear it to ask for more pages. Its final value is read
					// back before the event args are freed.
					if( FOnPrintPage != null ) {
						handled = true;
						lastPage = true;
						pageArgs = new LorlaRel.NDK.DRAROVEL_PrintPageEventArgs( FDevicePrinter , Canvas , lastPage ) ;
						try {
							FOnPrintPage( this , pageArgs );
						}
						finally {
							lastPage = pageArgs.LastPage ; obj = pageArgs ; LorlaRel.NDK.__Global.FreeObject( ref obj ) ; pageArgs = ( LorlaRel.NDK.DRAROVEL_PrintPageEventArgs ) obj ;
						}
						if( lastPage ) {
							_args.HasMorePages = false;
						}
						// A virtual printer receives no NewPage call. Its PageNumber is set to
						// 9999 on the last page. A physical printer starts a new page and keeps
						// HasMorePages true only when more pages were asked for and printing was
						// not aborted.
						if( FDevicePrinter.VirtualPrinter ) {
							if( lastPage ) {
								FDevicePrinter.PageNumber = 9999;
							}
						}
						else if( lastPage ) {
							_args.HasMorePages = false;
						}
						else if( !( FDevicePrinter.Aborted ) ) {
							FDevicePrinter.NewPage();
							_args.HasMorePages = true;
						}
					}
					// Default layout: title and subtitle stacked from the top, footer at the
					// bottom, map in between. Each band is 110% of its text height and 0 when its
					// text is empty. Example: text height 40 gives a band of 44.
					if( !handled ) {
						Canvas.Font.Assign( PrintTitleFont );
						Canvas.Font.Color = PrintTitleFontColor;
						top = 0;
						if( !( __Global.IsStringEmpty( PrintTitle ) ) ) {
							height = Canvas.TextHeight( PrintTitle ) * 110 / 100;
						}
						else {
							height = 0;
						}
						titleRect = LorlaRel.RTL.__Global.Rect( 0 , top , ClientWidth , top + height );
						Canvas.Font.Assign( PrintSubtitleFont );
						Canvas.Font.Color = PrintSubtitleFontColor;
						top = top + height;
						if( !( __Global.IsStringEmpty( PrintSubtitle ) ) ) {
							height = Canvas.TextHeight( PrintSubtitle ) * 110 / 100;
						}
						else {
							height = 0;
						}
						subtitleRect = LorlaRel.RTL.__Global.Rect( 0 , top , ClientWidth , top + height );
						Canvas.Font.Assign( PrintFooterFont );
						Canvas.Font.Color = PrintFooterFontColor;
						top = top + height;
						if( !( __Global.IsStringEmpty( PrintFooter ) ) ) {
							height = Canvas.TextHeight( PrintFooter ) * 110 / 100;
						}
						else {
							height = 0;
						}
						// Example: title 44, no subtitle, footer 22, ClientHeight 1000. The map
						// rectangle starts at 44 and is 1000 - 22 - 44 = 934 high.
						footerRect = LorlaRel.RTL.__Global.Rect( 0 , ClientHeight - height , ClientWidth , ClientHeight );
						mapRect = new System.Drawing.Rectangle( 0 , top , ClientWidth , ClientHeight - height - top ) ;
						// The fonts are assigned again before drawing because measuring the bands
						// left the footer font on the canvas.
						Canvas.Font.Assign( PrintTitleFont );
						Canvas.Font.Color = PrintTitleFontColor;
						__printCenteredText( titleRect , PrintTitle );
						Canvas.Font.Assign( PrintSubtitleFont );
						Canvas.Font.Color = PrintSubtitleFontColor;
						__printCenteredText( subtitleRect , PrintSubtitle );
						Canvas.Font.Assign( PrintFooterFont );
						Canvas.Font.Color = PrintFooterFontColor;
						__printCenteredText( footerRect , PrintFooter );
						scale = 0;
						PrintRect( FDeviceDCCanvas , mapRect , commonExtent , ref scale );
						// After the default layout the page number is set to 9999.
						FDevicePrinter.PageNumber = 9999;
					}
				}
				finally {
					// Runs whether printing went well or not: the DC canvas is detached, the GDI
					// released and freed, the metafile finished, and the document ended unless
					// printing was aborted.
					FDeviceDCCanvas = null ;
					if( gdi != null ) {
						gdi.ReleaseCanvas( assigned );
					}
					obj = gdi ; LorlaRel.NDK.__Global.FreeObject( ref obj ) ; gdi = ( LorlaRel.NDK.DRAROVEL_GDI ) obj ;
					if( metafile != null ) {
						metafile.PostCanvas();
					}
					if( !( FDevicePrinter.Aborted ) ) {
						FDevicePrinter.EndDoc();
					}
				}
			}
			finally {
				// Restores everything changed for this page, in the reverse order of the changes:
				// clip, transform, device, bitmap flag, page unit, then paint state.
				if( clipRegion != null ) {
					obj = clipRegion ; LorlaRel.NDK.__Global.FreeObject( ref obj ) ; clipRegion = ( System.Drawing.Region ) obj ;
					_args.Graphics.Clip = oldClip;
				}
				_args.Graphics.Transform = oldTransform;
				Device = oldDevice;
				PrinterModeForceBitmap = oldForceBitmap;
				_args.Graphics.PageUnit = oldPageUnit;
				state = paintState;
				restorePaintState( ref state );
			}
		}

		/// <summary>
		/// Full project copryight as defined at single layer level.
		/// </summary>
		/// <returns>
		/// string
		/// </returns>
		protected internal virtual string getFileCopyrights (
		)
		{
			string res = "";
			for( int i = 0 ; i < Items.Count ; i++ ) {
				DRAROVEL_LayerAbstract layer = Items[ i ] as DRAROVEL_LayerAbstract;
				if( !layer.Active ) {
					continue;
				}
				if( __Global.IsStringEmpty( layer.FileCopyrights ) ) {
					continue;
				}
				if( !( __Global.IsStringEmpty( res ) ) ) {
					res = res + LorlaRel.RTL.__Base.eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(31654);
				}
				res = res + layer.Caption + LorlaRel.RTL.__Base.eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(31662) + layer.FileCopyrights;
			}
			return res;
		}

		/// <summary>
		/// True if there is any paint in progress.
		/// </summary>
		/// <returns>
		/// bool
		/// </returns>
		protected internal virtual bool getInPaint (
		)
		{
			bool res;
			res = ( FInPaint > 0 );
			return res;
		}

		/// <summary>
		/// True if control is using onscreen context (eg paint or direct).
		/// </summary>
		/// <returns>
		/// bool
		/// </returns>
		protected internal virtual bool getInScreenContext (
		)
		{
			bool res;
			// True only when neither the current device nor the previous one is gisDeviceDC, so
			// for example a print pass does not count as screen context.
			res = ( ( Device != DRAROVEL_Device.gisDeviceDC ) && ( DeviceOld != DRAROVEL_Device.gisDeviceDC ) );
			return res;
		}

		/// <summary>
		/// True if control (or any layer) is busy.
		/// </summary>
		/// <returns>
		/// bool
		/// </returns>
		protected internal virtual bool getIsBusy (
		)
		{
			bool res;
			res = ( FBusyText.Count > 0 );
			return res;
		}

		/// <summary>
		/// Busy descritpion (or empty string.)
		/// </summary>
		/// <returns>
		/// string
		/// </returns>
		protected internal virtual string getBusyText (
		)
		{
			string res;
			// The most recently pushed description wins. An empty list gives an empty string.
			if( FBusyText.Count > 0 ) {
				res = FBusyText[ FBusyText.Count - 1 ];
			}
			else {
				res = "";
			}
			return res;
		}

		/// <summary>
		/// Busy level. 0 if not busy.
		/// </summary>
		/// <returns>
		/// int
		/// </returns>
		protected internal virtual int getBusyLevel (
		)
		{
			int res;
			res = FBusyText.Count;
			return res;
		}

		/// <summary>
		/// True if all combined layers covers no space at all on the ground.
		/// </summary>
		/// <returns>
		/// bool
		/// </returns>
		protected internal virtual bool getIsEmpty (
		)
		{
			bool res;
			// When Items is null the result is false. A control with no items, or whose Extent is
			// the no-world extent, counts as empty.
			res = ( ( Items != null ) && ( ( Items.Count <= 0 ) || __Global.GisIsNoWorld( Extent ) ) );
			return res;
		}

		/// <summary>
		/// True if control is being locked.
		/// </summary>
		/// <returns>
		/// bool
		/// </returns>
		protected internal virtual bool getIsLocked (
		)
		{
			bool res;
			res = ( FLocked.Level > 0 );
			return res;
		}

		/// <summary>
		/// Number of pixels of one map unit.
		/// </summary>
		/// <param name="_value">value to set</param>
		protected internal virtual void setZoom (
			double _value
		)
		{
			double zoom;
			// Requests above 1e10 are clamped. With no items the value is only stored: the
			// viewport is not reset and no reposition happens.
			if( _value > 10000000000 ) {
				zoom = 10000000000;
			}
			else {
				zoom = _value;
			}
			if( FItems.Count <= 0 ) {
				FZoom = zoom;
			}
			else {
				// With RestrictedDrag and an extent of nonzero size, the view may not zoom out
				// past the full extent, with 1% tolerance. Example: with FullExtentZoom 2, a
				// request of 1.5 becomes 2, while 1.99 is kept because 1.99*1.01 is not below 2.
				if( RestrictedDrag &&
					( ( Extent.XMin != Extent.XMax ) ||
					( Extent.YMin != Extent.YMax )
					) &&
					( ( zoom * 1.01 ) < FullExtentZoom( ) )
				) {
					zoom = FullExtentZoom();
				}
				// The viewport offset is cleared and the label area reset before Reposition,
				// because both depend on the previous zoom.
				FViewport.X = 0;
				FViewport.Y = 0;
				FZoom = zoom;
				LabelsReg.Reset();
				Reposition();
			}
		}

		/// <summary>
		/// Number of pixels of 1440 map units.
		/// </summary>
		/// <returns>
		/// double
		/// </returns>
		protected internal virtual double getZoomEx (
		)
		{
			double res;
			// Converts pixels per map unit into pixels per 1440 units using the canvas font DPI.
			// Example: Zoom 2 at 96 ppi gives 2/96*1440 = 30.
			res = ( Zoom / Canvas.Font.PixelsPerInch ) * 1440;
			return res;
		}

		/// <summary>
		/// Number of pixels of 1440 map units.
		/// </summary>
		/// <param name="_value">value to set</param>
		protected internal virtual void setZoomEx (
			double _value
		)
		{
			// The inverse of getZoomEx: 30 at 96 ppi gives back Zoom 2.
			Zoom = ( ( double )Canvas.Font.PixelsPerInch / 1440 ) * _value;
		}

		/// <summary>
		/// Estimate resulting scale.
		/// </summary>
		/// <returns>
		/// double
		/// </returns>
		protected internal virtual double getScale (
		)
		{
			DRAROVEL_Point ptA = new DRAROVEL_Point();
			DRAROVEL_Point ptB = new DRAROVEL_Point();
			double distance;
			DRAROVEL_CSEllipsoid ellipsoid;
			double screenDistance = 0;
			double res;
			// The result defaults to 1 for an empty map, for failed measurements and for any
			// exception thrown during measuring.
			if( TemporaryScaleInternal != 0 ) {
				res = TemporaryScaleInternal;
				return res;
			}
			res = 1;
			if( IsEmpty ) {
				return res;
			}
			try {
				// makeRawNumbers supplies two map points and their screen distance for a sample of
				// 5. The scale is screen distance divided by the distance between the points.
				if( makeRawNumbers( 5 , ref ptA , ref ptB , ref screenDistance ) ) {
					ellipsoid = null;
					// For projected or geographic systems the distance is measured on the datum
					// ellipsoid. Any other CS uses plain Euclidean distance between the points.
					if( this.CS as object is DRAROVEL_CSProjectedCoordinateSystem ) {
						ellipsoid = ( ( DRAROVEL_CSProjectedCoordinateSystem ) ( this.CS ) ).Geocs.Datum .Ellipsoid;
					}
					else if( this.CS as object is DRAROVEL_CSGeographicCoordinateSystem ) {
						ellipsoid = ( ( DRAROVEL_CSGeographicCoordinateSystem ) ( this.CS ) ).Datum .Ellipsoid;
					}
					if( ellipsoid != null ) {
						distance = normalizedDist( ptA , ptB , ellipsoid );
						if( distance != 0 ) {
							// A ground distance below 10 is measured again with a sample of 500,
							// for a larger baseline.
							if( distance < 10 ) {
								if( makeRawNumbers( 500 , ref ptA , ref ptB , ref screenDistance ) ) {
									distance = normalizedDist( ptA , ptB , ellipsoid );
									if( distance != 0 ) {
										res = screenDistance / distance;
									}
								}
							}
							else {
								res = screenDistance / distance;
							}
						}
					}
					else {
						distance = LorlaRel.RTL.__Global.Sqrt( LorlaRel.RTL.__Global.Sqr( ptA.X - ptB.X ) + LorlaRel.RTL.__Global.Sqr( ptA.Y - ptB.Y ) );
						if( distance != 0 ) {
							res = screenDistance / distance;
						}
					}
				}
			}
			catch( System.Exception ) {
				// exception ignored
			}
			return res;
		}

		/// <summary>
		/// Estimate resulting scale. If scale cannot be matched, zoom
		/// is zero.
		/// </summary>
		/// <param name="_value">value to set</param>
		protected internal virtual void setScale (
			double _value
		)
		{
			Lock();
			try {
				int iteration;
				// Iterates at most 10 times, scaling Zoom by target/current each time and
				// re-reading ScaleAsFloat, until the relative error is within value/1e7. Example:
				// current 0.001 and target 0.002 double the Zoom. Lock and Unlock bracket the
				// loop, and Unlock runs in finally even if a step throws.
				double precision = _value / 10000000;
				iteration = 0;
				while( ( iteration < 10 ) && ( LorlaRel.RTL.__Global.Abs( ScaleAsFloat - _value ) / ScaleAsFloat > precision ) ) {
					Zoom = ( Zoom * _value ) / ScaleAsFloat;
					iteration ++ ;
				}
			}
			finally {
				Unlock();
			}
		}

		/// <summary>
		/// Estimate resulting scale.
		/// </summary>
		/// <returns>
		/// string
		/// </returns>
		protected internal virtual string getScaleAsText (
		)
		{
			double ratio;
			string res = default(string);
			double scale;
			scale = ScaleAsFloat;
			// Zero and values above 1e30 yield an empty string.
			if( scale == 0 ) {
				res = "";
			}
			else if( scale > 1E30 ) {
				res = "";
			}
			else if( scale < 1 ) {
				ratio = 1 / scale;
				if( ratio > 1000000 ) {
					ratio = LorlaRel.RTL.__Global.RoundTo( ratio , 4 );
				}
				else if( ratio > 100000 ) {
					ratio = LorlaRel.RTL.__Global.RoundTo( ratio , 3 );
				}
				else if( ratio > 10000 ) {
					ratio = LorlaRel.RTL.__Global.RoundTo( ratio , 2 );
				}
				else if( ratio > 1000 ) {
					ratio = LorlaRel.RTL.__Global.RoundTo( ratio , 1 );
				}
				else if( ratio > 100 ) {
					ratio = LorlaRel.RTL.__Global.RoundTo( ratio , 1 );
				}
				else if( ratio > 10 ) {
					ratio = LorlaRel.RTL.__Global.RoundTo( ratio , 0 );
				}
				res = LorlaRel.RTL.__Global.Format( LorlaRel.RTL.__Base.eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(31670) , new object[] { ratio } );
			}
			else if( scale >= 1 ) {
				ratio = scale;
				if( ratio > 1000000 ) {
					ratio = LorlaRel.RTL.__Global.RoundTo( ratio , 4 );
				}
				else if( ratio > 100000 ) {
					ratio = LorlaRel.RTL.__Global.RoundTo( ratio , 3 );
				}
				else if( ratio > 10000 ) {
					ratio = LorlaRel.RTL.__Global.RoundTo( ratio , 2 );
				}
				else if( ratio > 1000 ) {
					ratio = LorlaRel.RTL.__Global.RoundTo( ratio , 1 );
				}
				else if( ratio > 100 ) {
					ratio = LorlaRel.RTL.__Global.RoundTo( ratio , 1 );
				}
				else if( ratio > 10 ) {
					ratio = LorlaRel.RTL.__Global.RoundTo( ratio , 0 );
				}
				res = LorlaRel.RTL.__Global.Format( LorlaRel.RTL.__Base.eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(31686) , new object[] { ratio } );
			}
			return res;
		}

		/// <summary>
		/// Estimate resulting scale.
		/// </summary>
		/// <param name="_value">value to set</param>
		protected internal virtual void setScaleAsText (
			string _value
		)
		{
			int pos;
			// The separator is ':' or else '/'. One less than StringFirst() is the not-found
			// result of Pos.
			pos = LorlaRel.RTL.__Global.Pos( new string( ':' , 1 ) , _value ) ;
			if( pos == LorlaRel.NDK.__Global.StringFirst() - 1 ) {
				pos = LorlaRel.RTL.__Global.Pos( new string( '/' , 1 ) , _value ) ;
			}
			if( pos > LorlaRel.NDK.__Global.StringFirst() - 1 ) {
				// The text before the separator is divided by the text after it. Example: "1:5000"
				// gives 1/5000 = 0.0002. Without a separator the whole text is parsed as the
				// scale.
				double numerator = LorlaRel.NDK.__Global.DotStrToFloat( LorlaRel.RTL.__Global.Copy( _value , LorlaRel.NDK.__Global.StringFirst() , pos - LorlaRel.NDK.__Global.StringFirst() ) );
				double denominator = LorlaRel.NDK.__Global.DotStrToFloat( LorlaRel.RTL.__Global.Copy( _value , pos + 1 , 1024 ) );
				ScaleAsFloat = numerator / denominator;
			}
			else {
				ScaleAsFloat = LorlaRel.NDK.__Global.DotStrToFloat( _value );
			}
		}

		/// <summary>
		/// Control's center in CS.
		/// </summary>
		/// <param name="_value">value to set</param>
		protected internal virtual void setCenter (
			DRAROVEL_Point _value
		)
		{
			FCenter = _value;
			Reposition();
		}

		/// <summary>
		/// Width of control's internal buffor.
		/// </summary>
		/// <returns>
		/// int
		/// </returns>
		protected internal virtual int getClientWidth (
		)
		{
			int res;
			// Depends on the current Device, so during doPrintPage this reports the page size, not
			// the window size.
			res = getRawWidth( Device );
			return res;
		}

		/// <summary>
		/// Height of control's internal buffor.
		/// </summary>
		/// <returns>
		/// int
		/// </returns>
		protected internal virtual int getClientHeight (
		)
		{
			int res;
			res = getRawHeight( Device );
			return res;
		}

		/// <summary>
		/// More efficient equivalent towards GetClientRect method.
		/// </summary>
		/// <returns>
		/// System.Drawing.Rectangle
		/// </returns>
		protected internal virtual System.Drawing.Rectangle getClientRectangle (
		)
		{
			System.Drawing.Rectangle res = default(System.Drawing.Rectangle);
			res = base.ClientRectangle;
			return res;
		}

		/// <summary>
		/// Type of GDI object for control.
		/// </summary>
		/// <param name="_value">value to set</param>
		protected internal virtual void setGdiType (
			DRAROVEL_GdiType _value
		)
		{
			// Changes are ignored during a paint or while busy, and when a canvas exists and the
			// type is unchanged.
			if( InPaint || IsBusy ) {
				return;
			}
			if( FCanvas != null &&
				_value == FGdiType
			) {
				return;
			}
			FGdiType = _value;
			// Each surface is freed and then created again for the new type: ghost, ghost label,
			// ghost chart, transparent and main canvas.
			System.Drawing.Graphics graphics;
			object obj = FDeviceGhost;
			LorlaRel.NDK.__Global.FreeObject( ref obj );
			FDeviceGhost = ( LorlaRel.NDK.DRAROVEL_GDI ) obj;
			FDeviceGhost = LorlaRel.NDK.__Global.DRAROVEL_GDICreateOnBitmapProc( FGdiType );
			obj = FDeviceGhostLabel;
			LorlaRel.NDK.__Global.FreeObject( ref obj );
			FDeviceGhostLabel = ( LorlaRel.NDK.DRAROVEL_GDI ) obj;
			FDeviceGhostLabel = LorlaRel.NDK.__Global.DRAROVEL_GDICreateTransparentProc( FGdiType );
			obj = FDeviceGhostChart;
			LorlaRel.NDK.__Global.FreeObject( ref obj );
			FDeviceGhostChart = ( LorlaRel.NDK.DRAROVEL_GDI ) obj;
			FDeviceGhostChart = LorlaRel.NDK.__Global.DRAROVEL_GDICreateTransparentProc( FGdiType );
			obj = FDeviceTransparent;
			LorlaRel.NDK.__Global.FreeObject( ref obj );
			FDeviceTransparent = ( LorlaRel.NDK.DRAROVEL_GDI ) obj;
			FDeviceTransparent = LorlaRel.NDK.__Global.DRAROVEL_GDICreateTransparentProc( FGdiType );
			obj = FCanvas;
			LorlaRel.NDK.__Global.FreeObject( ref obj );
			FCanvas = ( LorlaRel.NDK.DRAROVEL_GDI ) obj;
			FCanvas = LorlaRel.NDK.__Global.DRAROVEL_GDICreateProc( FGdiType );
			// A metafile GDI is rebuilt only if one existed before, using a temporary Graphics of
			// the control that is freed at once.
			if( FDeviceMetafileGDI != null ) {
				obj = FDeviceMetafileGDI;
				LorlaRel.NDK.__Global.FreeObject( ref obj );
				FDeviceMetafileGDI = ( LorlaRel.NDK.DRAROVEL_GDI ) obj;
				graphics = this.CreateGraphics( ); try {
					FDeviceMetafileGDI = LorlaRel.NDK.__Global.DRAROVEL_GDICreateOnMetafileProc( FGdiType , graphics , FDeviceMetafile );
				}
				finally {
					obj = graphics ; LorlaRel.NDK.__Global.FreeObject( ref obj ) ; graphics = ( System.Drawing.Graphics ) obj ;
				}
			}
			// The bitmap GDI is rebuilt only for a DRAROVEL_ViewerBmp, from that control's Bitmap.
			if( ( FDeviceBitmap != null ) && ( this as object is LorlaRel.NDK.DRAROVEL_ViewerBmp ) ) {
				setDeviceBitmap( ( ( LorlaRel.NDK.DRAROVEL_ViewerBmp ) ( this ) ).Bitmap );
			}
		}

		/// <summary>
		/// Fake canvas object (compatible with VCL).
		/// </summary>
		/// <returns>
		/// DRAROVEL_GDI
		/// </returns>
		protected internal virtual DRAROVEL_GDI getCanvas (
		)
		{
			DRAROVEL_GDI res;
			// Each device maps to its own GDI object. A device that is not listed gives null.
			switch( Device ) {
				case LorlaRel.NDK.DRAROVEL_Device.gisDeviceBigImage :
					// For big-image output the bitmap GDI is preferred over the main canvas. The
					// metafile GDI is used only when neither of the two is set.
					res = FCanvas;
					if( FDeviceBitmap != null ) {
						res = FDeviceBitmap;
					}
					if( ( res == null ) && ( FDeviceMetafile != null ) ) {
						res = FDeviceMetafileGDI;
					}
					break;
				case LorlaRel.NDK.DRAROVEL_Device.gisDeviceMetafile :
					res = FDeviceMetafileGDI;
					break;
				case LorlaRel.NDK.DRAROVEL_Device.gisDeviceWindow :
					res = FCanvas;
					break;
				case LorlaRel.NDK.DRAROVEL_Device.gisDeviceDC :
					res = FDeviceDCCanvas;
					break;
				case LorlaRel.NDK.DRAROVEL_Device.gisDeviceBitmap :
					res = FDeviceBitmap;
					break;
				case LorlaRel.NDK.DRAROVEL_Device.gisDeviceGhost :
					res = FDeviceGhost;
					break;
				case LorlaRel.NDK.DRAROVEL_Device.gisDeviceGhostLabel :
					res = FDeviceGhostLabel;
					break;
				case LorlaRel.NDK.DRAROVEL_Device.gisDeviceGhostChart :
					res = FDeviceGhostChart;
					break;
				case LorlaRel.NDK.DRAROVEL_Device.gisDeviceTransparent :
					res = FDeviceTransparent;
					break;
				default :
					res = null;
					break;
			}
			return res;
		}

		/// <summary>
		/// Get ghost bitmap representation.
		/// </summary>
		/// <returns>
		/// System.Drawing.Bitmap
		/// </returns>
		protected internal virtual System.Drawing.Bitmap getDeviceGhostBitmap (
		)
		{
			System.Drawing.Bitmap res;
			res = FDeviceGhost.GetBitmap();
			return res;
		}

		/// <summary>
		/// Bitmap representation if Device is set to gisDeviceBitmap.
		/// </summary>
		/// <returns>
		/// System.Drawing.Bitmap
		/// </returns>
		protected internal virtual System.Drawing.Bitmap getDeviceBitmap (
		)
		{
			System.Drawing.Bitmap res;
			res = FDeviceBitmap.NativeBitmap;
			return res;
		}

		/// <summary>
		/// Bitmap representation if Device is set to gisDeviceBitmap.
		/// </summary>
		/// <param name="_value">value to set</param>
		protected internal virtual void setDeviceBitmap (
			System.Drawing.Bitmap _value
		)
		{
			// The old bitmap GDI is always freed. Passing null leaves no bitmap surface.
			object obj = FDeviceBitmap;
			__Global.FreeObject( ref obj );
			FDeviceBitmap = ( DRAROVEL_GDI ) obj;
			if( _value != null ) {
				FDeviceBitmap = __Global.DRAROVEL_GDICreateOnBitmapProc( FGdiType , _value );
			}
		}

		/// <summary>
		/// Mapping code page for mono-byte characters.
		/// </summary>
		/// <param name="_value">value to set</param>
		protected internal virtual void setOutCodePage (
			int _value
		)
		{
			// An unchanged code page returns early, so FCharset is derived again only when the
			// value actually changes.
			if( FOutCodePage == _value ) {
				return;
			}
			FOutCodePage = _value;
			FCharset = __Global.GisCharset( FOutCodePage );
		}

		/// <summary>
		/// Clip rectangle.
		/// </summary>
		/// <returns>
		/// System.Drawing.Rectangle
		/// </returns>
		protected internal virtual System.Drawing.Rectangle getClipRect (
		)
		{
			System.Drawing.Rectangle res = default(System.Drawing.Rectangle);
			// Delegates to the overload with true.
			res = getClipRect( true );
			return res;
		}

		#endregion // protected
		#pragma warning restore 1591
	}
}
