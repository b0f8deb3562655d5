/*
 * Draws a map scale bar for a DRAROVEL_Viewer it subscribes to: a row of blocks in alternating
 * colours whose total length stands for a rounded ground distance, with that distance written
 * below. The viewer reports changes through SubscribedEvent, and an invalidation goes through
 * LocalInvoke to OnPaint. OnPaint either draws into the panel's own client area or, when
 * Transparent, draws straight onto the viewer's graphics at a computed rectangle. Every drawing
 * path, including the bitmap, metafile, clipboard and printer exports through PrintDC, ends in
 * drawInternal. drawInternal turns the available pixel width into a distance, rounds it with
 * CalculateFactor and lays out the blocks. Most property setters store the value and repaint at
 * once through Update.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	/// GIS Scale control.
	/// </summary>
	[ToolboxBitmap(typeof(LorlaRel.NDK.DRAROVEL_Viewer), "Glyphs.DRAROVEL_ControlScale.icon.bmp")]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_ControlScale : System.Windows.Forms.Panel, LorlaRel.NDK.IGIS_Subscribe
	{
		#region Private

		/// <summary>
		/// Logical visibility, kept apart from the panel's own Visible; in transparent mode the
		/// panel stays hidden and this flag alone decides whether the scale is painted onto the
		/// map.
		/// </summary>
		bool FVisible;
		bool FTransparent;
		/// <summary>
		/// Stays null unless assigned elsewhere; OnPaint and Update branch on whether it is null,
		/// and doDestroy frees it.
		/// </summary>
		Bitmap FBitmap;
		LorlaRel.NDK.DRAROVEL_Viewer FGIS_Viewer;
		Color FTextColor;
		int FDividers;
		Color FDividerColor1;
		Color FDividerColor2;
		LorlaRel.NDK.DRAROVEL_CSUnits FUnits;
		bool FFreeThread ;

		protected DRAROVEL_ControlScalePrepareEvent FOnPrepare;
		protected KeyEventHandler FOnKeyDown;
		protected KeyPressEventHandler FOnKeyPress;
		protected KeyEventHandler FOnKeyUp;

		/// <summary>
		/// Set while the viewer reports a full-extent operation in transparent mode; while it is
		/// set, isMapForDraw is false and nothing is painted onto the map.
		/// </summary>
		bool bIsInsideZoom = false;

		DRAROVEL_GdiType FGDIType;
		/// <summary>
		/// Cleared on viewer change and refreshed after each window or bitmap repaint in
		/// LocalInvoke.
		/// </summary>
		double FLastKnownZoom;
		LorlaRel.NDK.DRAROVEL_Point FLastKnownViewport;
		/// <summary>
		/// True only for the duration of PrintDC; drawInternal then skips the background fill, and
		/// isMapForDraw is false.
		/// </summary>
		bool bPrintMode = false;
		/// <summary>
		/// Guards doDestroy so it runs at most once, whichever of Dispose or doDestroy comes first.
		/// </summary>
		bool bDisposed = false;
		System.ComponentModel.Container components = null;

		#endregion //Private

		#region Private function headers
		/// <summary>
		/// Returning early on the same viewer keeps a second Subscribe from registering this
		/// control twice.
		/// </summary>
		protected void setGIS_Viewer(LorlaRel.NDK.DRAROVEL_Viewer _value ) {
			if ( FGIS_Viewer == _value )
				return;

			// Unsubscribes from the old viewer before the switch so it stops sending events to
			// this control.
			if ( FGIS_Viewer != null)
				FGIS_Viewer.UnSubscribe( this ) ;

			FGIS_Viewer = _value ;

			if ( FGIS_Viewer != null)
				FGIS_Viewer.Subscribe( this ) ;

			// Resets the cached zoom so it no longer reflects the previous viewer; the repaint
			// then uses the new viewer's scale.
			FLastKnownZoom = 0.0;
			this.Update();
		}
		protected bool getVisible(		 ) {
			return FVisible;
		}
		
		/// <summary>
		/// With Transparent off, the panel is shown or hidden directly. With it on, the panel is
		/// already hidden, so the viewer is invalidated and its repaint adds or omits the overlay
		/// through isMapForDraw.
		/// </summary>
		protected void setVisible(bool _value ) {
			FVisible = _value;
			if ( !this.Transparent )
				base.Visible = _value;
			else
				if ( this.GIS_Viewer != null )
					this.GIS_Viewer.Invalidate( ) ;
		}
		
		/// <summary>
		/// Outside design mode, a transparent scale is drawn on the viewer, so the panel itself is
		/// hidden; switching back shows the panel only if the logical Visible flag is set.
		/// </summary>
		protected void setTransparent(bool _value ) {
			FTransparent = _value ;
			if ( !this.DesignMode ) {
				if ( FTransparent ) base.Visible = false;
				else if (FVisible) base.Visible = true ;
			}
		}

		/// <summary>
		/// This and the other colour and divider setters compare first, so an unchanged value
		/// causes no repaint.
		/// </summary>
		protected void setTextColor(Color _value) {
			if ( FTextColor == _value ) return ;
			FTextColor = _value;
			this.Update() ;
		}
		
		/// <summary>
		/// Values below 1 are stored as 1, so the divider loop and the width division in
		/// drawInternal always have at least one block.
		/// </summary>
		protected void setDividers(int _value) {
			if ( FDividers == _value ) return ;	
			
			if ( _value < 1 )
				FDividers  = 1 ;
			else if ( _value > 100 )
				FDividers  = 50 ;
			else
				FDividers = _value ;

			this.Update() ;
		}
		
		protected void setDividerColor1(Color _value) {
			if ( FDividerColor1 == _value ) return ;
			FDividerColor1 = _value;
			this.Update();
		}

		protected void setDividerColor2(Color _value) {
			if ( FDividerColor2 == _value ) return ;
			FDividerColor2 = _value;
			this.Update();
		}

		protected LorlaRel.NDK.DRAROVEL_CSUnits getUnits( ) {
			return FUnits;
		}
		
		/// <summary>
		/// A null value falls back to the units whose EPSG code is 9001, so FUnits is not left null
		/// by this setter.
		/// </summary>
		protected void setUnits( LorlaRel.NDK.DRAROVEL_CSUnits _value ) {
			if ( _value != null)
			  FUnits = _value;
			else  
				FUnits = LorlaRel.NDK.__Global.CSUnitsList().ByEPSG(9001);
			this.Update();
		}
		
		protected int getUnitsEPSG() {
			return FUnits.EPSG;
		}
		
		/// <summary>
		/// An EPSG code unknown to the units list falls back to code 9001, as setUnits does for
		/// null.
		/// </summary>
		protected void setUnitsEPSG(int _value ) {
			LorlaRel.NDK.DRAROVEL_CSUnits u ;
			u = LorlaRel.NDK.__Global.CSUnitsList().ByEPSG(_value);
			if ( u != null)
			  FUnits = u ;
			else  
				FUnits = LorlaRel.NDK.__Global.CSUnitsList().ByEPSG(9001);
			this.Update();
		}
		#endregion
		#region Private

		/// <summary>
		/// True only when the scale should be painted over the viewer's own surface: transparent,
		/// not printing, visible, a non-empty map on screen or on a bitmap, and no full-extent operation
		/// in progress.
		/// </summary>
		private bool isMapForDraw() {
			return ( ( FTransparent ) &&
					 ( !bPrintMode ) &&
					 ( this.Visible ) &&
					 ( GIS_Viewer != null ) &&
					 ( ! GIS_Viewer.IsEmpty) &&
					 ( ( LorlaRel.NDK.DRAROVEL_Device.gisDeviceWindow == GIS_Viewer.Device ) ||
					   (LorlaRel.NDK.DRAROVEL_Device.gisDeviceBitmap == GIS_Viewer.Device) ) &&
					 !bIsInsideZoom
				   ) ;
		}

		/// <summary>
		/// Runs on the viewer's invalidate event. When the overlay can be drawn and the event
		/// carries a Graphics, it paints onto that surface; otherwise it paints through a Graphics
		/// made for this control. Devices other than window and bitmap are ignored.
		/// </summary>
		private void LocalInvoke( object _data ) {
			if ((GIS_Viewer == null) || GIS_Viewer.IsEmpty)
				return;

			switch ( GIS_Viewer.Device ) {
			case DRAROVEL_Device.gisDeviceWindow:
			case DRAROVEL_Device.gisDeviceBitmap :
				if ( ( this.isMapForDraw() ) &&
					 ( _data != null )
				   )
					OnPaint( new PaintEventArgs( _data as System.Drawing.Graphics, this.ClientRectangle ) ) ;
				else
					using ( Graphics g = this.CreateGraphics() )
						OnPaint( new PaintEventArgs( g, this.ClientRectangle ) ) ;
				// Zoom and viewport are cached after each repaint on the window or bitmap devices.
				FLastKnownZoom     = GIS_Viewer.Zoom;
				FLastKnownViewport = GIS_Viewer.Viewport;
				break;
			default:
				break;
			}
		}
		
		/// <summary>
		/// Lays out and draws the bar within _rect. A _scale of zero or less means the viewer's
		/// current ScaleAsFloat. Unless FreeThread is set, the whole drawing runs inside a global
		/// lock, released in the outer finally even when drawing returns early.
		/// </summary>
		protected void drawInternal(
									LorlaRel.NDK.DRAROVEL_GDI _canvas,
									Rectangle _rect,
									double _scale
								   ){
			if ( !FreeThread )
				__Global.threadDrawScale().LockThread( ) ;
			try {
				// In design mode nothing is drawn without a non-empty viewer, or when its zoom
				// equals the given constant within Equal's tolerance.
				if ( this.DesignMode ) {
					if ( ( GIS_Viewer == null )  || GIS_Viewer.IsEmpty ||
						 ( this.Equal( GIS_Viewer.Zoom, 1.0031415926535898 ) )
					   ) {
						return ;
					}
				}

				double factor;
				double w, taxis;
				int t,l1;
				double u;
				int w0, l0, h0, blockHeight;

				double visible_scale = _scale;
				int Width, th;

				_canvas.IntersectClip( _rect ) ;
				// The canvas font is copied so the finally block can restore it after the
				// control's own font has been used.
				DRAROVEL_Font curr_font = new DRAROVEL_Font();
				try {
					curr_font.Assign( _canvas.Font )   ;
					_canvas.Font.Assign(this.Font);

					string std ;
					std = "";

					_canvas.Brush.Color = BackColor ;
					_canvas.Brush.Style = DRAROVEL_BrushStyle.gisBsSolid ;
					// Printing and transparent drawing both pass through PrintDC, so they leave
					// the background as it is instead of painting BackColor over it.
					if ( !bPrintMode )
						_canvas.FillRect( _rect ) ;

					if ( ( visible_scale <= 0 ) && ( GIS_Viewer != null ) ) {
						visible_scale = GIS_Viewer.ScaleAsFloat;
					}

					if ( visible_scale <= 0 )
						return ;

					// Leaves a margin of one "X" text height on each side. Example: a rect 185
					// wide with a text height of 13 gives 159 pixels.
					Width  =  _rect.Right - _rect.Left - 2 * _canvas.TextHeight( "X" ) ;

					LorlaRel.NDK.DRAROVEL_CSUnits auto;

					auto = Units;

					// The distance is computed in the current units first so AutoSelect can pick
					// fitting units, adjusting w by reference; it is then computed again in the
					// chosen units.
					w = DistanceToMapValue( Width, visible_scale, _canvas, auto )  ;
					auto = Units.AutoSelect( false, ref w );
					w = DistanceToMapValue( Width, visible_scale, _canvas, auto );

					// Rounds the distance down to a tidy value, e.g. 26.46 with 5 dividers becomes
					// 25, and std becomes its text in the chosen units.
					factor = CalculateFactor( w );
					std = auto.AsLinear( factor * auto.Factor, false );

					if ( factor == 0.0 )
						return;

					// Shrinks the bar so its length matches the rounded distance: round(159 * 25 /
					// 26.46) = 150 pixels, centred by l1 = left + (185 - 150) / 2 = 17.
					Width = (int)LorlaRel.RTL.__Global.Round( Width * factor / w );

					l1 = _rect.Left + (_rect.Right - _rect.Left - Width) / 2 ;
					l0 = l1;

					// u is the exact width of one block, 150 / 5 = 30; w0 is that width rounded,
					// used for every block.
					u = 1.0 * Width / FDividers;
					w0 = (int)LorlaRel.RTL.__Global.Round( u ) ;

					h0 = _canvas.TextHeight( std ) ;

					// Bar height is a quarter of the text height and the gap below it an eighth,
					// each at least 2 pixels.
					t  = h0/ 4 ;
					if (t < 2) t = 2 ;

					th = h0/ 8 ;
					if (th < 2) th = 2 ;

					blockHeight = t + th + h0 ;

					// Centres bar and text vertically, but never above the top of the rectangle.
					taxis = Math.Max( _rect.Top , _rect.Top + (_rect.Bottom - _rect.Top ) / 2  - blockHeight / 2) ;

					_canvas.Brush.Style = DRAROVEL_BrushStyle.gisBsSolid ;
					_canvas.Pen.Style   = DRAROVEL_PenStyle.gisPsSolid ;
					_canvas.Pen.Width   = 1 ;
					_canvas.Pen.Color   = LorlaRel.NDK.__Global.ConvertColor(0);
					for (int n=1; n<=(FDividers); n++ ) {
						if ((n % 2) == 1)
							_canvas.Brush.Color = DividerColor1 ;
						else
							_canvas.Brush.Color = DividerColor2 ;

						_canvas.Polygon( new Point[] {
										 LorlaRel.RTL.__Global.Point(l0, (int)taxis), 
										 LorlaRel.RTL.__Global.Point(l0+w0, (int)taxis),
										 LorlaRel.RTL.__Global.Point(l0+w0, (int)(taxis + t) ),
										 LorlaRel.RTL.__Global.Point(l0, (int)(taxis + t)),
										 LorlaRel.RTL.__Global.Point(l0, (int)taxis)
										}
									   );

						// The next block's left edge is worked out from l1 and n each time, not by
						// adding w0, so rounding errors do not add up along the bar.
						l0 = (int)LorlaRel.RTL.__Global.Round(l1 + n*u);
					}

					_canvas.Brush.Color = this.BackColor;
					_canvas.Pen.Color   = _canvas.Brush.Color;
					_canvas.Brush.Style = DRAROVEL_BrushStyle.gisBsClear ;

					_canvas.Font.Color  = FTextColor;
					// The label area starts just below the bar, after a gap of at least 2 pixels,
					// and runs to the bottom of the rectangle.
					var mrect = LorlaRel.NDK.__Global.MakeRectEx( _rect.Left , (int)taxis + t + Math.Max(2, _canvas.TextHeight( "X" ) / 8), _rect.Right, _rect.Bottom ) ;

					_canvas.DrawText( std, ref mrect,
						2, 0.0, LorlaRel.RTL.__Global.Point(0, 0),
						_canvas.Pen.Color != _canvas.Font.Color, true);

					// Handlers get the bar's end points in canvas coordinates, the rounded
					// distance and the units' description; the event is skipped in transparent
					// mode.
					if ( ( FOnPrepare != null ) && ( !FTransparent ) )
						FOnPrepare( this, new DRAROVEL_ControlScaleEventArgs(
										new DRAROVEL_Point( l1, taxis ), new DRAROVEL_Point( l1 + Width, taxis ),
										factor, auto.Description ) ) ;
				}
				finally {
					// Removes the clip set above and puts the caller's font back, so a shared
					// canvas is left as it was received.
					_canvas.ResetClip( ) ;
					_canvas.Font.Assign( curr_font ) ;
					object obj = curr_font ;
					LorlaRel.NDK.__Global.FreeObject( ref obj ) ;
					curr_font = (DRAROVEL_Font)obj ;
				}
			} finally {
				if ( !FreeThread )
					__Global.threadDrawScale().UnlockThread( ) ;
			}
		}
		#endregion

		#region Private
			private void InitializeComponent()
			{
				this.components = new System.ComponentModel.Container();
			}
		#endregion

		#region Constructors
		public DRAROVEL_ControlScale()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
						
			doCreate();
		}

		public DRAROVEL_ControlScale(bool _createbmp)
		{
			doCreate() ;
		}

		/// <summary>
		/// Sets the defaults shared by both constructors. FVisible is set before Transparent so
		/// that setTransparent(false) shows the panel.
		/// </summary>
		protected void doCreate()
		{
			FFreeThread = false ;
			BorderStyle= BorderStyle.FixedSingle;
			FVisible = true ;
			Transparent = false ;
			FTextColor = LorlaRel.NDK.__Global.ConvertColor(0);
			FDividers = 5 ;
			FDividerColor1 = LorlaRel.NDK.__Global.ConvertColor(0);
			FDividerColor2 = LorlaRel.NDK.__Global.ConvertColor(0x00ffffff);
			// Picks one of two unit codes depending on whether the system uses metric measurement.
			if ( LorlaRel.NDK.__Global.GisIsMetricSystem() )
				FUnits = LorlaRel.NDK.__Global.CSUnitsList().ByEPSG(904201) ;
			else
				FUnits = LorlaRel.NDK.__Global.CSUnitsList().ByEPSG(904202) ;


			FGDIType = DRAROVEL_GdiType.gisGDIPLUS;
			this.Size = new Size(185, 41);
			FBitmap = null ;

			bDisposed = false;
		}

		/// <summary>
		/// Unsubscribes first so the viewer does not send events to a disposed control.
		/// </summary>
		protected void doDestroy()
		{
			bDisposed = true;
			if ( FGIS_Viewer != null ) FGIS_Viewer.UnSubscribe(this) ;
			object obj = FBitmap ;
			LorlaRel.NDK.__Global.FreeObject( ref obj ) ;
			FBitmap = (Bitmap)obj ;
		}
		#endregion //Constructors	


		#region Debug
		protected override void Dispose( bool _disposing )
		{
			if ( !bDisposed )
				doDestroy() ;

        	if ( _disposing && ( components != null ) )
        		components.Dispose();

			base.Dispose( _disposing );
		}
		#endregion


		#region Overrided
		
		/// <summary>
		/// Outside design mode, a viewer whose coordinate system has EPSG code 0 suppresses
		/// drawing. In transparent mode the bar is drawn onto the Graphics passed in, normally the
		/// viewer's own; otherwise it is drawn into this control's client area.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs _e)
		{
			if ( !DesignMode )
				if ( ( GIS_Viewer != null) && ( GIS_Viewer.CS.EPSG == 0 ) )
					return ;

			if ( FTransparent && !bPrintMode ) {
				if ( this.isMapForDraw() ) {
					Rectangle rect;

					// When both viewer and control sit at the origin, the bar goes in the viewer's
					// bottom-right corner with a 4-pixel margin; otherwise it uses the control's
					// bounds as the place on the viewer.
					if ( ( GIS_Viewer.Left == 0 ) &&
						 ( GIS_Viewer.Top  == 0 ) &&
						 ( Left == 0 ) && ( Top == 0 )
					   )
						rect = LorlaRel.NDK.__Global.MakeRect(
										GIS_Viewer.Width - Width - 4,
										GIS_Viewer.Height - Height - 4,
										GIS_Viewer.Width - 4,
										GIS_Viewer.Height - 4
						               ) ;
					else
						rect = LorlaRel.NDK.__Global.MakeRect(
										this.Left, this.Top,
										Left + Width,
										Top + Height
										) ;

					_e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					var gdi = LorlaRel.NDK.__Global.DRAROVEL_GDICreateProc( FGDIType, _e.Graphics, rect);
					try {
						// Drawing through PrintDC sets print mode, so no background is filled over
						// the map.
						PrintDC(gdi, rect, GIS_Viewer.ScaleAsFloat);
					} finally {
						object obj = gdi;
						LorlaRel.NDK.__Global.FreeObject( ref obj ) ;
						gdi = (DRAROVEL_GDI)obj ;
					}
				}
			} else {
				if ( FBitmap == null )
					base.OnPaint( _e );

				if ( FBitmap != null ) {
					object obj = FBitmap ;
					LorlaRel.NDK.__Global.FreeObject( ref obj ) ;
					FBitmap = (Bitmap)obj ;
					FBitmap = new Bitmap( Width, Height );
				}

				Rectangle rect;
					rect = LorlaRel.NDK.__Global.MakeRect( 0, 0, Width, Height );

				var gdi = LorlaRel.NDK.__Global.DRAROVEL_GDICreateProc(
					FGDIType, _e.Graphics, _e.ClipRectangle );
				try {
					// With no viewer or an empty map, a scale of 0 is passed; drawInternal then
					// still fills the background but returns before drawing the bar.
					if ( ( GIS_Viewer != null) && !GIS_Viewer.IsEmpty )
						drawInternal(
									gdi,
									rect,
									GIS_Viewer.ScaleAsFloat
									) ;
					else
						drawInternal(
							gdi,
							rect,
							0
							) ;
				}finally{
						// The canvas is released before the wrapper is freed, so the paint
						// Graphics goes back to WinForms.
						gdi.ReleaseCanvas( true );
						object obj = gdi;
						LorlaRel.NDK.__Global.FreeObject( ref obj ) ;
						gdi = (DRAROVEL_GDI)obj ;
				}
			}
		}

		/// <summary>
		/// A KeyDownEx handler runs first; if it sets Handled, the base method, which raises the
		/// standard KeyDown event, is skipped. The KeyPress and KeyUp overrides below work the same
		/// way.
		/// </summary>
		protected override void OnKeyDown( KeyEventArgs _e )
		{
			if ( FOnKeyDown != null ) {
				FOnKeyDown( this, _e ) ;
				if ( _e.Handled ) return ;
			}
			base.OnKeyDown( _e ) ;
		}

		protected override void OnKeyPress( KeyPressEventArgs _e )
		{
			if ( FOnKeyPress != null ) {
				FOnKeyPress( this, _e ) ;
				if ( _e.Handled ) return ;
			}
			base.OnKeyPress( _e ) ;
		}

		protected override void OnKeyUp( KeyEventArgs _e )
		{
			if ( FOnKeyUp != null ) {
				FOnKeyUp( this, _e ) ;
				if ( _e.Handled ) return ;
			}
			base.OnKeyUp( _e ) ;
		}
		#endregion



		#region Public

		/// <summary>
		/// Force to repaint the control.
		/// </summary>
		public void Draw()
		{
			// Paints at once through a Graphics made for this control instead of waiting for a
			// WM_PAINT message.
			using (Graphics g = this.CreateGraphics())
				OnPaint(new PaintEventArgs(g, this.ClientRectangle));
		}

		/// <summary>
		/// Paint the control on the bitmap. Bitmap should be passed by reference.
		/// </summary>
		/// <param name="_bmp">
		/// bitmap canvas; if null create new Bitmap of the size of scale control
		/// and background of BackColor; dropped if passed
		/// </param>
		/// <param name="_scale">
		/// scale to be used (1/Zoom)
		/// </param>
		public void PrintBmp( ref Bitmap _bmp, double _scale )
		{
			// A caller's bitmap is drawn on as it is; a new one is created at the control's size
			// and filled with BackColor.
			Bitmap bitmap;

			if (_bmp != null)
				bitmap = _bmp;
			else {
				bitmap = new Bitmap(Width, Height);
				using (Graphics g = Graphics.FromImage(bitmap) )
				using( Brush bkg = new SolidBrush(BackColor) ) {
					g.FillRectangle(bkg, 0, 0, bitmap.Width, bitmap.Height);
				}
			}

			if ((GIS_Viewer == null) || GIS_Viewer.IsEmpty)
				return;

			using (Graphics g = Graphics.FromImage(bitmap) ) {
				g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
				g.SmoothingMode = SmoothingMode.AntiAlias ;

				DRAROVEL_GDI gdi;
				var rect = LorlaRel.NDK.__Global.MakeRect( 0, 0, Width, Height);
				gdi = LorlaRel.NDK.__Global.DRAROVEL_GDICreateProc(
					FGDIType, g, rect);
				try {
					// The bar is laid out over the whole bitmap, which may be larger or smaller
					// than the control.
					PrintDC(gdi, LorlaRel.NDK.__Global.MakeRect(0, 0, bitmap.Width,
						bitmap.Height), _scale);
				} finally {
					object obj = gdi;
					LorlaRel.NDK.__Global.FreeObject( ref obj ) ;
					gdi = (DRAROVEL_GDI)obj ;
				}
				if (_bmp == null)
					_bmp = bitmap;
			}
		}

		/// <summary>
		/// Paint the control on the metafile. Metafile should be passed by reference.
		/// </summary>
		/// <param name="_wmf">
		/// metafile if null create new WMF of the screen size with background
		/// of BackColor; not changed if passed
		/// </param>
		/// <param name="_scale">
		/// scale to be used (1/Zoom)
		/// </param>
		public void PrintWmf( ref Metafile _wmf, double _scale)
		{
			// A new metafile is based on the screen device context, sized to the client area in
			// pixels, and written as EMF only.
			Metafile mf = null;

			if (_wmf != null)
				mf = _wmf;
			else {
				using (Graphics g = CreateGraphics()) {
					IntPtr hdc = g.GetHdc() ;
					try {
					    mf = new Metafile(hdc, 
					    				  LorlaRel.NDK.__Global.MakeRect(0, 0, ClientRectangle.Width, ClientRectangle.Height),
					    				  MetafileFrameUnit.Pixel, EmfType.EmfOnly );
					} finally {
						 g.ReleaseHdc( hdc ) ;
					}
				}
			}

			using ( Graphics g = Graphics.FromImage(mf) ) {
				DRAROVEL_GDI gdi;
				gdi = LorlaRel.NDK.__Global.DRAROVEL_GDICreateProc(
					FGDIType, g, ClientRectangle);
				try {
					PrintDC(gdi,
						ClientRectangle, _scale);
				} finally {
					object obj = gdi;
					LorlaRel.NDK.__Global.FreeObject( ref obj ) ;
					gdi = (DRAROVEL_GDI)obj ;
				}
				// Only a metafile created here is handed back; a caller's metafile is drawn into
				// and left in place.
				if (_wmf == null)
					_wmf = mf;
			}
		}

		/// <summary>
		/// Paint the control on the clipboard.
		/// Equivalent of: 
		///  PrintWmf( md, -1);
		///  Clipboard.SetDataObject(md, true);
		/// </summary>
		/// <param name="_scale">
		/// scale to be used (1/Zoom)
		/// </param>
		public virtual void PrintClipboard( double _scale)
		{
			// The metafile is built at the given scale and placed on the clipboard; passing true
			// keeps the data there after the application exits.
			Metafile md = null;
			try {
				PrintWmf(ref md, _scale);
				if (md != null)
					System.Windows.Forms.Clipboard.SetDataObject(md, true);
			} finally {
				object obj = md ;
				LorlaRel.NDK.__Global.FreeObject( ref obj ) ;
				md = (Metafile)obj ;
			}
		}

		/// <summary>
		/// Draw on printer canvas.
		/// </summary>
		/// <param name="_printer">
		/// printer canvas
		/// </param>
		/// <param name="_rect">
		/// rectangle subregion of printer canvas
		/// </param>
		/// <param name="_scale">
		/// 'scale to which scale control need to be refreshed
		/// -1 indicate default value ( current zoom )
		/// </param>
		public void PrintRect(LorlaRel.NDK.DRAROVEL_GDI _printer, Rectangle _rect, double _scale)
		{
			if (_printer == null)
				return;

			PrintDC( _printer, _rect, _scale );
		}
 
		/// <summary>
		/// Draw on device context.
		/// </summary>
		/// <param name="_dc">
		/// device context
		/// </param>
		/// <param name="_rect">
		/// subregion of drawing
		/// </param>
		/// <param name="_scale">
		/// scale to which scale control need to be refreshed
		/// -1 indicate default value ( current zoom )
		/// </param>
		public void PrintDC(LorlaRel.NDK.DRAROVEL_GDI _dc, Rectangle _rect, double _scale)
		{
			// The flag is reset in finally, so an exception during drawing does not leave the
			// control stuck in print mode.
			bPrintMode = true;
			try {
				drawInternal( _dc, _rect, _scale );
			} finally {
				bPrintMode = false ;
			}
		}

		/// <summary>
		/// Force repaint the control.
		/// </summary>
		public void Update()
		{
			// Hides Control.Update: it also paints at once through a Graphics made for this
			// control, so a property change shows without a message-loop pass.
			if ( FBitmap == null )
				base.Update();

			using (Graphics g = this.CreateGraphics())
				OnPaint(new PaintEventArgs(g, this.ClientRectangle));
		}
		#endregion

		#region IGIS_Subscribe Members

		/// <summary>
		/// The int event code is cast to DRAROVEL_SubscribedEvent; codes with no case here are
		/// ignored.
		/// </summary>
		public void SubscribedEvent(object _sender, int _event, object _context)
		{
			switch ( (LorlaRel.NDK.DRAROVEL_SubscribedEvent)_event) {
            case DRAROVEL_SubscribedEvent.GIS_EVENT_DISCONNECT:
					// Only drops the reference; no UnSubscribe call is made here.
					FGIS_Viewer = null;
					break;
            case DRAROVEL_SubscribedEvent.GIS_EVENT_INVALIDATE:
					LocalInvoke( _context ) ;
					break;
            case DRAROVEL_SubscribedEvent.GIS_EVENT_FULLEXTENT_BUSY:
					// Inside PrintDC the full-extent signal is ignored, so the export is not
					// interrupted.
					if ( bPrintMode ) return ;
					if ( Transparent ) {
						bIsInsideZoom  = true ;
						// With the flag set, the viewer's repaint leaves the overlay out until
						// FULLEXTENT_READY clears it.
						GIS_Viewer.Invalidate( ) ;
					}
					break;
            case DRAROVEL_SubscribedEvent.GIS_EVENT_FULLEXTENT_READY:
					bIsInsideZoom = false;
					break;
			}
		}

		#endregion

		#region Properties
		[Browsable(false)]
		public System.Drawing.Bitmap Bitmap
		{
			get
			{
				return FBitmap;
			}
		}

		[Browsable(false)]
		public LorlaRel.NDK.DRAROVEL_CSUnits Units
		{
			get
			{
				return getUnits();
			}
			set
			{
				setUnits(value);
			}
		}

		/// <summary>
		/// When true, drawInternal runs without the global drawing lock.
		/// </summary>
		[Browsable( false )]
		public bool FreeThread
		{
			get
			{
				return FFreeThread;
			}
			set
			{
				FFreeThread = value;
			}
		}
		#endregion 

		#region Properties
		/// <summary>
		/// Reference to a DRAROVEL_Viewer component.
		/// </summary>
		public DRAROVEL_Viewer GIS_Viewer
		{
			get
			{
				return FGIS_Viewer;
			}
			set
			{
				setGIS_Viewer(value);
			}
		}

		/// <summary>
		/// If true control would be visible.
		/// </summary>
		public bool Visible
		{
			get
			{
				return getVisible();
			}
			set
			{
				setVisible(value);
			}
		}

		/// <summary>
		/// Color for left-top border text.
		/// </summary>
		public Color TextColor
		{
			get
			{
				return FTextColor;
			}
			set
			{
				setTextColor(value);
			}
		}

		/// <summary>
		/// Number of dividers.
		/// </summary>
		[DefaultValue(5)]
		public int Dividers
		{
			get
			{
				return FDividers;
			}
			set
			{
				setDividers(value);
			}
		}

		/// <summary>
		/// Color of odd dividers.
		/// </summary>
		public Color DividerColor1
		{
			get
			{
				return FDividerColor1;
			}
			set
			{
				setDividerColor1(value);
			}
		}

		/// <summary>
		/// Color of even dividers. 
		/// </summary>
		public Color DividerColor2
		{
			get
			{
				return FDividerColor2;
			}
			set
			{
				setDividerColor2(value);
			}
		}

		/// <summary>
		/// True needs to allow control overlap map. 
		/// </summary>
		public bool Transparent
		{
			get
			{
				return FTransparent;
			}
			set
			{
				setTransparent(value);
			}
		}

		/// <summary>
		/// Unit used by scale component
		/// </summary>
		public int UnitsEPSG
		{
			get
			{
				return getUnitsEPSG();
			}
			set
			{
				setUnitsEPSG(value);
			}
		}
		#endregion

		#region Events

		/// <summary>
		/// Occurs when drawing is finished. Occurs only if Transparent is False.
		/// </summary>
		public event DRAROVEL_ControlScalePrepareEvent Prepare
		{
			add 
			{
				FOnPrepare = System.Delegate.Combine(FOnPrepare, value) as DRAROVEL_ControlScalePrepareEvent;
			}
			remove 
			{
				FOnPrepare = System.Delegate.Remove(FOnPrepare, value) as DRAROVEL_ControlScalePrepareEvent;
			}
		}

		/// <summary>
		/// Occur whenever a key is pressed while control has focus. For defailed description see MSDN help
		/// on KeyUp event and KeyEventArgs.
		/// </summary>
		public event KeyEventHandler KeyDownEx
		{
			add 
			{
				FOnKeyDown = System.Delegate.Combine(FOnKeyDown, value) as KeyEventHandler;
			}
			remove 
			{
				FOnKeyDown = System.Delegate.Remove(FOnKeyDown, value) as KeyEventHandler;
			}
		}

		/// <summary>
		/// Event similar to superior object for backward compatibility.
		/// </summary>
		public event KeyPressEventHandler KeyPressEx
		{
			add 
			{
				FOnKeyPress = System.Delegate.Combine(FOnKeyPress, value) as KeyPressEventHandler;
			}
			remove 
			{
				FOnKeyPress = System.Delegate.Remove(FOnKeyPress, value) as KeyPressEventHandler;
			}
		}


		/// <summary>
		/// Occurs when the user releases a key when the control has focus.
		/// See MSDN Help about KeyUp event and KeyEventArgs for defailed description.
		/// </summary>
		public event KeyEventHandler KeyUpEx
		{
			add 
			{
				FOnKeyUp = System.Delegate.Combine(FOnKeyUp, value) as KeyEventHandler;
			}
			remove 
			{
				FOnKeyUp = System.Delegate.Remove(FOnKeyUp, value) as KeyEventHandler;
			}
		}
		#endregion

		#region Private functions

		/// <summary>
		/// Converts a pixel length to a ground distance in the given units: pixels divided by
		/// pixels per inch gives screen inches, and dividing by 39.37 inches per metre gives screen
		/// metres. Dividing by the map scale and then by the units' Factor gives the result.
		/// Example: 159 pixels at 96 per inch and scale 0.001 gives about 42.07 before the Factor.
		/// </summary>
		private double DistanceToMapValue(        
											int _d,
											double _mapscale,
											DRAROVEL_GDI _canvas,
											DRAROVEL_CSUnits _units
											)
		{
			// _canvas.Font.PixelsPerInch (per inch) means how many pixels will its font
			// take per screen inch
			// zoom is relative to screen pixels 
			double ret = ( 1.0 / _mapscale / ( 39.370078740157480 *
				           _canvas.Font.PixelsPerInch ) )* _d*1 / _units.Factor;
			return ret;
		}

		/// <summary>
		/// Relative comparison: the tolerance is 1e-12 times the smaller magnitude, but never less
		/// than 1e-12, so values near zero still compare within an absolute margin.
		/// </summary>
		private bool Equal(double _m1, double _m2)
		{
			double peps = Math.Max( ( Math.Min( Math.Abs(_m1), Math.Abs(_m2) )) * 1e-12, 1e-12 ) ;
			bool result;
			if (_m1 > _m2)
				result = ((_m1 - _m2) <= peps) ;
			else
				result = ((_m2 - _m1) <= peps) ;
			return result ;
		}

		/// <summary>
		/// Pixels to twips at 1440 twips per inch, using the font's pixels per inch.
		/// </summary>
		private double MapValueToTwips(int _d, DRAROVEL_GDI _canvas )
		{
			double ret;
			ret = 1.0 * _d * 1440 / _canvas.Font.PixelsPerInch ;
			return ret;
		}

		/// <summary>
		/// Rounds the length of one block down to its leading significant digit and scales back up.
		/// Example: 1234 with 5 dividers gives 246.8, the text becomes "200.0", and the result is
		/// 1000. For "0.0372" the leading zeros are kept and the result is 0.03 times the divider
		/// count.
		/// </summary>
		private double CalculateFactor(double _val)
		{
			int idx;
			bool zero, firstnumber;
			System.Text.StringBuilder sb ;

			sb = new System.Text.StringBuilder( LorlaRel.NDK.__Global.DotFloatToStr( _val / FDividers ) ) ;
			try {
				zero = true;
				firstnumber = false;
				for (idx=0; idx<=(sb.Length-1); idx++)
				switch (sb[idx]) {
				case '0':
					break;
				case '1': case '2': case '3': case '4': case '5': 
				case '6': case '7': case '8': case '9':
					// Every non-zero digit after the first becomes 0. Any character other than a
					// digit or '.' stops this zeroing for the rest of the text.
					if (zero && firstnumber)
						sb[idx] = '0' ;
					firstnumber = true ;
					break;
				case '.':
					break;
				default:
					zero = false ;
					break ;
				}

				return LorlaRel.NDK.__Global.DotStrToFloat( sb.ToString() ) * FDividers ;
			}
			finally {
				object obj = sb;
				LorlaRel.NDK.__Global.FreeObject( ref obj ) ;
				sb = (System.Text.StringBuilder)obj ;
			}
		}
		#endregion 
	}
}
