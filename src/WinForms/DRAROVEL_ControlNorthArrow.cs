/*
 * Draws a north-arrow symbol rotated to match the map orientation of a viewer this panel is
 * attached to. Attaching a viewer subscribes the panel to it, and viewer notifications arrive in
 * SubscribedEvent, which routes draw requests through getDrawInternal and OnPaint into
 * drawInternal. In opaque mode the arrow is painted in the panel's own client area. In transparent
 * mode the panel itself is hidden and the arrow is painted onto the viewer's graphics instead. The
 * bitmap, metafile, clipboard and rectangle outputs all go through PrintDC, which raises FPrinting
 * around drawInternal so no background is filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using LorlaRel.RTL;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;

namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    /// GIS Viewer control NorthArrow.
    /// </summary> 
    [System.Drawing.ToolboxBitmap( typeof(DRAROVEL_Viewer), "Glyphs.DRAROVEL_ControlNorthArrow.icon.bmp" )]
    public class DRAROVEL_ControlNorthArrow : Panel 
                                         , IGIS_Subscribe
    {
        /// <summary>
        /// Logical visibility, kept apart from base.Visible because in transparent mode the real
        /// panel stays hidden while the arrow can still be shown.
        /// </summary>
        private bool            FVisible ;
        private bool            FTransparent ;
        /// <summary>
        /// Optional cached bitmap; while it is null, OnPaint and Update also run the base Panel
        /// paint and update.
        /// </summary>
        private Bitmap          FBitmap ;
        private DRAROVEL_Viewer     FViewer ;
        private Color           FColor1 ;
        private Color           FColor2 ;
        private bool            FFreeThread ;
        private String          FPath ;
        private int             FSymbol ;
        /// <summary>
        /// Symbol streams built in doCreate, indexed by FSymbol and used when Path is empty.
        /// </summary>
        private DRAROVEL_ObjectList FSymbols ;
        protected KeyEventHandler      FOnKeyDown ;
        protected KeyPressEventHandler FOnKeyPress ;
        protected KeyEventHandler      FOnKeyUp ;
        /// <summary>
        /// Set by viewer event 3 and cleared by event 4; while it is set, canTransparentDraw is
        /// false, so the arrow is not painted on the viewer.
        /// </summary>
        private bool            FTransparentForceRefresh ;
        private DRAROVEL_GdiType    FPrintType ;
        /// <summary>
        /// True only while PrintDC runs; drawInternal then skips the background fill.
        /// </summary>
        private bool            FPrinting ;
        /// <summary>
        /// FLastZoom and FLastViewport record the viewer state after each viewer-driven draw; a
        /// viewer change resets the zoom to 0.
        /// </summary>
        private double          FLastZoom ;
        private DRAROVEL_Point      FLastViewport ;
        /// <summary>
        /// Ensures doDestroy runs only once, even if Dispose is called more than once.
        /// </summary>
        private bool            FIsDestroyed ;
        private System.ComponentModel.Container components ;

        /// <summary>
        /// Keeps at most one subscription: the old viewer is unsubscribed before the new one is
        /// subscribed. Assigning the same viewer again is a no-op and does not redraw.
        /// </summary>
        protected void setGIS_Viewer( DRAROVEL_Viewer _value )
        {
            if ( FViewer == _value ) return;

            if ( FViewer != null ) FViewer.UnSubscribe( this );
            FViewer = _value;
            if ( FViewer != null ) FViewer.Subscribe( this );

            FLastZoom     = 0.0;

            Update();
        }

        protected bool getVisible()
        {
            return FVisible;
        }

        /// <summary>
        /// In opaque mode this maps straight to the panel's visibility. In transparent mode the
        /// panel is already hidden, so the viewer is invalidated instead, and its repaint shows or
        /// omits the arrow via canTransparentDraw.
        /// </summary>
        protected void setVisible( bool _value )
        {
            FVisible = _value;

            if ( !Transparent )
                base.Visible = _value;
            else {
                if ( GIS_Viewer != null )
                    GIS_Viewer.Invalidate();
            }
        }

        /// <summary>
        /// Outside the designer, a transparent panel is hidden because the arrow is drawn on the
        /// viewer. Switching back shows the panel only if it is logically visible. In design mode
        /// the panel stays visible either way.
        /// </summary>
        protected void setTransparent( bool _value )
        {
            FTransparent    = _value ;

            if ( !DesignMode ) {
                if ( FTransparent ) {
                    base.Visible = false;
                }
                else {
                    if (FVisible ) base.Visible = true;
                 }
            }
        }

        /// <summary>
        /// Clamps the index to the available symbols. With 12 streams, 15 becomes 11 and -3 becomes
        /// 0. It then redraws through the viewer when one is attached, otherwise through this
        /// panel.
        /// </summary>
        protected void setSymbol( int _value )
        {
            if      ( _value < 0                       ) FSymbol = 0;
            else if ( _value >= FSymbols.Count ) FSymbol = FSymbols.Count - 1;
            else FSymbol = _value;

            if ( this.GIS_Viewer != null ) this.GIS_Viewer.Update();
            else this.Update();
        }

        protected void setPath( String _value )
        {
            // Any non-empty path makes drawInternal load the symbol from it instead of the
            // built-in stream.
            FPath = _value ;

            if ( this.GIS_Viewer != null ) this.GIS_Viewer.Update();
            else this.Update();
        }

        private bool canTransparentDraw()
        {
            // A transparent draw needs all of these: a visible, non-printing control, a non-empty
            // viewer painting its window, and no forced refresh pending.
            return ( FTransparent &&  !FPrinting && Visible && GIS_Viewer != null &&
                     !GIS_Viewer.IsEmpty && GIS_Viewer.Device == DRAROVEL_Device.gisDeviceWindow &&
                     !FTransparentForceRefresh
                   ) ;
        }

        /// <summary>
        /// Handles viewer draw notifications, but only for a non-empty viewer rendering to a
        /// window. When transparent drawing is allowed and the viewer supplied a context, the arrow
        /// is painted onto that Graphics. Otherwise it is painted onto the panel's own surface.
        /// </summary>
        private void getDrawInternal( object dc )
        {
            if ( DRAROVEL_Utils.IsTerminating )
                return;

            if ( GIS_Viewer == null || GIS_Viewer.IsEmpty ) return;

            DRAROVEL_Device lDevice = GIS_Viewer.Device;
            if ( lDevice != DRAROVEL_Device.gisDeviceWindow
               ) return;

            if ( canTransparentDraw() && dc != null )
                OnPaint( new PaintEventArgs( dc as Graphics, ClientRectangle ) );
            else {
                using ( Graphics lGr = this.CreateGraphics() )
                    OnPaint( new PaintEventArgs( lGr, ClientRectangle ) );
            }

            // Stored after drawing, so the recorded values match what was just rendered.
            FLastZoom     = GIS_Viewer.Zoom     ;
            FLastViewport = GIS_Viewer.Viewport ;
        }


        /// <summary>
        /// Core renderer used by every paint and print path. Unless FreeThread is set, it holds the
        /// shared north-arrow draw lock, and the outer finally releases it even on the early return
        /// when no viewer is attached.
        /// </summary>
        protected void drawInternal( DRAROVEL_GDI _canvas, Rectangle _rect )
        {
            if ( DRAROVEL_Utils.IsTerminating )
                return;

            if ( !FreeThread )
                __Global.threadDrawNorthArrow().LockThread();
            try
            {
                if ( FViewer == null ) return;
                
                // The clip keeps the symbol inside _rect; the inner finally resets it even if
                // symbol preparation throws.
                _canvas.IntersectClip( _rect ) ;

                try {
                     _canvas.Brush.Color   = BackColor;

                     // Printing leaves the target's existing content, such as the map beneath a
                     // transparent arrow, uncovered.
                     if ( !FPrinting )
                        _canvas.FillRect( _rect );

                    int w = _rect.Right  - _rect.Left ;
                    int h = _rect.Bottom - _rect.Top  ;

                    DRAROVEL_SymbolAbstract  lSymbol ;
                    double rotation ;

                    // With no path, the built-in symbol is prepared under an internal name made of
                    // the prefix, separator, north-arrow name and index. For example, Symbol 3
                    // gives a name ending in "3", loaded from FSymbols[3].
                    if ( LorlaRel.NDK.__Global.IsStringEmpty( FPath ) ) {
                        lSymbol = LorlaRel.NDK.__Global.SymbolList().Prepare( 
                                 LorlaRel.RTL.__Global.Format( DRAROVEL_Config.SYMBOL_PREFIX_INTERNAL + DRAROVEL_Config.SYMBOL_SEP +
                                         DRAROVEL_Config.SYMBOL_VIEWER_NORTH_ARROW + "{0}",
                                         new object[] { Symbol }
                                         ),
                                 FSymbols[Symbol] as System.IO.Stream
                                 );
                    }
                    else {
                        lSymbol = LorlaRel.NDK.__Global.SymbolList().Prepare( FPath ) ;
                    }

                    // If the chosen symbol cannot be prepared, this falls back to internal symbol
                    // "1", looked up by name alone. If that also fails, nothing is drawn.
                    if ( lSymbol == null ) {
                        lSymbol = LorlaRel.NDK.__Global.SymbolList().Prepare( 
                            DRAROVEL_Config.SYMBOL_PREFIX_INTERNAL + DRAROVEL_Config.SYMBOL_SEP +
                            DRAROVEL_Config.SYMBOL_VIEWER_NORTH_ARROW + "1" 
                        ) ;
                    }

                    if ( lSymbol == null ) return ;

                    // The rotation is found by converting the screen centre and a point 10 pixels
                    // below it to WGS coordinates. On a north-up map the centre lies further
                    // north: dY > 0 and dX = 0, so ArcTan2 gives π/2 and the rotation is 0. Any
                    // other bearing turns the arrow by the matching angle.
                    if ( GIS_Viewer.IsEmpty ) {
                        rotation = 0 ;
                    }
                    else {
                        Point center = LorlaRel.RTL.__Global.Point( GIS_Viewer.Width /2, GIS_Viewer.Height/2) ;
                        DRAROVEL_Point p1 = GIS_Viewer.ScreenToMap( center );
                        DRAROVEL_Point p2 = GIS_Viewer.ScreenToMap( LorlaRel.RTL.__Global.Point( center.X, center.Y + 10 ) );
                        p1 = GIS_Viewer.CS.ToWGS( p1 );
                        p2 = GIS_Viewer.CS.ToWGS( p2 );
                        rotation =
                                    LorlaRel.RTL.__Global.ArcTan2( ( p1.Y - p2.Y ),
                                             ( p1.X - p2.X ) 
                                           ) - Math.PI / 2 ;
                    }

                    // The size is derived from the shorter side of the rectangle, passed negated.
                    // For a 128x128 rectangle it is -(128*8/9) = -113 in integer arithmetic. The
                    // symbol is then drawn at the rectangle's centre, for example (64,64).
                    lSymbol.Prepare( GIS_Viewer, - LorlaRel.RTL.__Global.Min(w,h) * 8 / 9,
                                        Color1, Color2, rotation, 0,
                                        DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter,
                                        false, _canvas
                                   );

                    lSymbol.Draw( _rect.Left + w/2, _rect.Top + h/2 );
                }
                finally {
                    _canvas.ResetClip() ;
                }
            }
            finally
            {
                if ( !FreeThread )
                    __Global.threadDrawNorthArrow().UnlockThread();
            }
}


        private void subscriberClassConstructorBody()
        {
        }

        /// <summary>
        /// Runs doDestroy once, before the designer container and the base panel are released.
        /// </summary>
        protected override void Dispose( bool _disposing )
        {
            if ( !FIsDestroyed )
                doDestroy();

            if(_disposing && (components != null))
                components.Dispose();
            base.Dispose(_disposing);
        }

        public DRAROVEL_ControlNorthArrow ()
        {
            components = null ;
            // The method called here has an empty body; doCreate does all the setup.
            subscriberClassConstructorBody() ;

            doCreate() ;
        }

        public DRAROVEL_ControlNorthArrow( bool _createbmp )
        {
            components = null ;

            doCreate() ;
        }

        /// <summary>
        /// Sets the defaults: shared draw lock, double buffering, 128x128 opaque panel, both
        /// colours from ConvertColor(0), and the GDI+ canvas type. During application termination
        /// it returns before any of this, leaving the fields unset.
        /// </summary>
        protected void doCreate()
        {
            if ( DRAROVEL_Utils.IsTerminating )
                return;

            FreeThread         = false;

            this.DoubleBuffered = true;

            this.BorderStyle  = BorderStyle.FixedSingle ;
            FVisible          = true ;
            Transparent       = false ;
            Color1            = LorlaRel.NDK.__Global.ConvertColor( 0 ) ;
            Color2            = LorlaRel.NDK.__Global.ConvertColor( 0 ) ;
            FPrintType        = DRAROVEL_GdiType.gisGDIPLUS ;
            this.Size = new System.Drawing.Size(128,128);
            FBitmap           = null;

            // The 12 built-in symbols are loaded in a fixed order, which is what the Symbol index
            // (0 to 11) selects from.
            FSymbols = new DRAROVEL_ObjectList(true) ;
            FSymbols.Add( new MemoryStream( Properties.Resources.NORTHARROW_00 ) ) ;
            FSymbols.Add( new MemoryStream( Properties.Resources.NORTHARROW_01 ) ) ;
            FSymbols.Add( new MemoryStream( Properties.Resources.NORTHARROW_02 ) ) ;
            FSymbols.Add( new MemoryStream( Properties.Resources.NORTHARROW_10 ) ) ;
            FSymbols.Add( new MemoryStream( Properties.Resources.NORTHARROW_11 ) ) ;
            FSymbols.Add( new MemoryStream( Properties.Resources.NORTHARROW_12 ) ) ;
            FSymbols.Add( new MemoryStream( Properties.Resources.NORTHARROW_20 ) ) ;
            FSymbols.Add( new MemoryStream( Properties.Resources.NORTHARROW_21 ) ) ;
            FSymbols.Add( new MemoryStream( Properties.Resources.NORTHARROW_22 ) ) ;
            FSymbols.Add( new MemoryStream( Properties.Resources.NORTHARROW_30 ) ) ;
            FSymbols.Add( new MemoryStream( Properties.Resources.NORTHARROW_31 ) ) ;
            FSymbols.Add( new MemoryStream( Properties.Resources.NORTHARROW_32 ) ) ;
            // Assigned directly rather than through Symbol, which avoids the redraw that setSymbol
            // triggers before the panel is on screen.
            FSymbol            = 0;

            FIsDestroyed      = false ;
        }

        /// <summary>
        /// Unsubscribes from the viewer and releases the bitmap and symbol list. Each release
        /// passes the object by ref to FreeObject and stores back whatever it returns.
        /// </summary>
        protected void doDestroy()
        {
            FIsDestroyed       = true ;

            if ( FViewer != null ) FViewer.UnSubscribe( this );

            Object lo = FBitmap         ; LorlaRel.NDK.__Global.FreeObject( ref lo ); FBitmap          = (Bitmap        )lo ;
            lo = FSymbols        ; LorlaRel.NDK.__Global.FreeObject( ref lo ); FSymbols         = (DRAROVEL_ObjectList)lo ;
        }

        /// <summary>
        /// The transparent branch paints only when canTransparentDraw allows it, otherwise nothing
        /// is drawn. The opaque branch always renders into the panel's own client area.
        /// </summary>
        protected override void OnPaint(PaintEventArgs _e)
        {
            if (DRAROVEL_Utils.IsTerminating )
                return;

            Rectangle rect ;

            if ( FTransparent && !FPrinting ) {
                if ( canTransparentDraw() ) {
                    // When both viewer and panel sit at (0,0), the arrow goes in the viewer's
                    // top-right corner with a 4-pixel margin. For an 800-wide viewer and a 128x128
                    // panel this gives (668,4)-(796,132). Otherwise the panel's own bounds are
                    // used as the viewer-relative rectangle.
                    if ( GIS_Viewer.Left   == 0 &&
                         GIS_Viewer.Top    == 0 &&
                         this.Left         == 0 &&
                         this.Top          == 0
                       ) {
                        rect = LorlaRel.NDK.__Global.MakeRect( GIS_Viewer.Width - this.Width - 4, 4,
                                         GIS_Viewer.Width - 4, this.Height + 4);
                    }
                    else {
                        rect = LorlaRel.NDK.__Global.MakeRect( Left, Top, Left + Width , Top + Height ) ;
                    }
                    _e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    var printCanvas = LorlaRel.NDK.__Global.DRAROVEL_GDICreateProc( FPrintType,
                                                                   _e.Graphics, rect
                                                                 ) ;
                    try {
                        // Drawing through PrintDC sets FPrinting, so drawInternal does not fill a
                        // background over the map.
                        PrintDC( printCanvas, rect ) ;
                    }
                    finally {
                        Object lo = printCanvas ; LorlaRel.NDK.__Global.FreeObject( ref lo ) ; printCanvas = (DRAROVEL_GDI)lo ;
                    }
                }
            }
            else {
                // If a cached bitmap exists, it is replaced by a fresh one sized to the panel's
                // current dimensions.
                if (FBitmap == null )
                    base.OnPaint(_e);

                if ( FBitmap != null )
                {
                    Object lo = FBitmap ; LorlaRel.NDK.__Global.FreeObject( ref lo ) ; FBitmap = (Bitmap)lo ;
                    FBitmap = new Bitmap(this.Width, this.Height) ;
                }
                rect = LorlaRel.NDK.__Global.MakeRect( 0, 0, this.Width, this.Height ) ;

                // The canvas covers only the invalidated clip area, while drawInternal centres the
                // arrow on the full client rectangle.
                var drawCanvas = LorlaRel.NDK.__Global.DRAROVEL_GDICreateProc( FPrintType,
                                                              _e.Graphics, _e.ClipRectangle
                                                            ) ;
                // drawInternal returns on its own when no viewer is attached. With an empty viewer
                // it still fills the background and draws the arrow unrotated.
                try {
                    if ( GIS_Viewer != null && !GIS_Viewer.IsEmpty ) {
                        drawInternal( drawCanvas, rect ) ;
                    }
                    else {
                        drawInternal( drawCanvas, rect ) ;
                    }
                }
                finally {
                    // The canvas is released before the wrapper object is freed.
                    drawCanvas.ReleaseCanvas( true );
                    Object lo = drawCanvas ; LorlaRel.NDK.__Global.FreeObject( ref lo ); drawCanvas = (DRAROVEL_GDI)lo ;
                }
            }
        }

        /// <summary>
        /// KeyDownEx handlers run first. If they set Handled, the base handling, which also raises
        /// the standard KeyDown event, is skipped. OnKeyPress and OnKeyUp below follow the same
        /// rule.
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

        /// <summary>
        /// Draw NorthArrow.
        /// </summary>
        public void Draw()
        {
            // Paints synchronously on a temporary Graphics instead of waiting for a paint message.
            using ( Graphics lGr = this.CreateGraphics() )
                OnPaint( new PaintEventArgs( lGr, this.ClientRectangle ) );
        }

        /// <summary>
        /// Create bitmap copy of actual drawing.
        /// </summary>
        /// <param name="_bmp">
        /// if not null bitmap to be extended;
        /// if null new bitmap will be created
        /// </param>
        public void PrintBmp( ref Bitmap _bmp)
        {
            // When no bitmap is passed, a new one sized to the panel and filled with BackColor is
            // drawn into and handed back through _bmp.
            if (DRAROVEL_Utils.IsTerminating )
                return;

            Bitmap lBmp;
            Graphics lG;

            if (_bmp != null) {
                lBmp = _bmp;
            }
            else {
                lBmp = new Bitmap( this.Width, this.Height ) ;

                lG = Graphics.FromImage( lBmp ) ;
                try {
                    using (Brush brush = new SolidBrush(this.BackColor)) {
                        lG.FillRectangle(brush, new RectangleF(0, 0, lBmp.Width, lBmp.Height)); }
                }
                finally
                { 
                    lG.Dispose();
                }
            }
            
            // With no viewer or an empty viewer, this returns before _bmp is assigned, so a caller
            // that passed null still gets null back.
            if ( GIS_Viewer == null || GIS_Viewer.IsEmpty ) {
                return;
            }

            lG = Graphics.FromImage( lBmp );
            DRAROVEL_GDI lPrinter ;
            try {
                // The arrow is rendered through the bitmap's device context, with the DPI rounded
                // to an integer for the canvas.
                int dpi  = (Int32)LorlaRel.RTL.__Global.Round( lG.DpiX ) ;
                IntPtr dc = lG.GetHdc() ;
                lPrinter = LorlaRel.NDK.__Global.DRAROVEL_GDICreateProc( FPrintType, dc, dpi ) ;
                try {
                    PrintDC( lPrinter, LorlaRel.NDK.__Global.MakeRect( 0, 0, lBmp.Width, lBmp.Height ) ) ;
                }
                finally {
                    object lo = lPrinter ; LorlaRel.NDK.__Global.FreeObject( ref lo ) ; lPrinter = (DRAROVEL_GDI)lo ;
                    // The HDC is released after the printer wrapper is freed and before the
                    // Graphics object itself is freed.
                    lG.ReleaseHdc(dc);
                }

                if ( _bmp == null ) {
                    _bmp = lBmp;
                }
            }
            finally {
                object lo = lG ; LorlaRel.NDK.__Global.FreeObject( ref lo ); lG = (Graphics)lo ;
            }
        }

        /// <summary>
        /// Save NorthArrow content into Metafile.
        /// </summary>
        /// <param name="_wmf">
        /// if not null Metafile to be extended;
        /// if null new Metafile will be created
        /// </param>
        public void PrintWmf ( ref Metafile _wmf )
        {
            if (DRAROVEL_Utils.IsTerminating )
                return;

            Metafile lWmf = null ;
            Graphics lG;
            DRAROVEL_GDI lPrinter ;
            IntPtr hdc ;

            // A new metafile is an EMF referenced to the screen DC and sized in pixels to the
            // client area. The temporary Graphics is needed only for that reference context.
            if (_wmf != null) {
                lWmf = _wmf;
            }
            else {
                lG = this.CreateGraphics();
                hdc = lG.GetHdc();
                try {
                    lWmf = new Metafile(hdc, LorlaRel.NDK.__Global.MakeRect(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height),
                      System.Drawing.Imaging.MetafileFrameUnit.Pixel, System.Drawing.Imaging.EmfType.EmfOnly);
                }
                finally {
                    lG.ReleaseHdc( hdc );
                    object lo = lG ;LorlaRel.NDK.__Global.FreeObject( ref lo ) ; lG = (Graphics)lo ;
                }
            }

            lG = Graphics.FromImage( lWmf );
            try {
                lPrinter = LorlaRel.NDK.__Global.DRAROVEL_GDICreateProc( FPrintType, lG, this.ClientRectangle ) ;
                try {
                    // There is no viewer check here; drawInternal returns early without one,
                    // leaving an empty metafile.
                    PrintDC( lPrinter, this.ClientRectangle ) ;
                }
                finally {
                    object lo = lPrinter ; LorlaRel.NDK.__Global.FreeObject( ref lo ) ; lPrinter = (DRAROVEL_GDI)lo ;
                }

                if ( _wmf == null )  {
                    _wmf = lWmf ;
                }
            }
            finally {
                object lo = lG ; LorlaRel.NDK.__Global.FreeObject( ref lo ) ; lG = (Graphics)lo ;
            }
        }

        /// <inheritdoc/>
        public virtual void PrintClipboard()
        {
            // Copies the arrow to the clipboard as an EMF. Passing true keeps the data available
            // after the application exits. The local metafile is freed afterwards either way.
            Metafile lWmf = null ;

            try {
                PrintWmf ( ref lWmf );
                if ( lWmf != null ) {
                    Clipboard.SetDataObject (lWmf, true);
                }
            }
            finally {
                object lo = lWmf  ; LorlaRel.NDK.__Global.FreeObject( ref lo ); lWmf  = (Metafile)lo ;
            }
        }

        /// <summary>
        /// Save the NorthArrow content into graphic context.
        /// </summary>
        /// <param name="_printer">
        /// device context to which the NorthArrow content will be created
        /// </param>
        /// <param name="_rect">
        /// location in device context coordinates
        /// </param>
        public void PrintRect(DRAROVEL_GDI _printer, Rectangle _rect)
        {
            if (_printer == null)
            {
                // invalid printer reference
                return;
            }

            // Delegates to PrintDC, so the target's background is left unfilled.
            PrintDC( _printer, _rect );
        }

        /// <summary>
        /// Save the NorthArrow content into device context.
        /// </summary>
        /// <param name="_dc">
        /// canvas to which the NorthArrow content will be drawn
        /// </param>
        /// <param name="_rect">
        /// location in device context coordinates
        /// </param>
        public void PrintDC ( DRAROVEL_GDI _dc, Rectangle _rect )
        {
            // The flag is reset in finally, so a failed draw cannot leave later screen paints
            // skipping their background fill.
            FPrinting = true ;
            try {
                drawInternal( _dc, _rect ) ;
            }
            finally {
                FPrinting = false ;
            }
        }

        /// <summary>
        /// Update locked canvas content.
        /// </summary>
        public void Update ()
        {
            // Hides Control.Update. The base update runs only when no bitmap is cached, then a
            // synchronous repaint follows.
            if ( FBitmap == null )
                base.Update();

            using ( Graphics lGr = this.CreateGraphics() )
                OnPaint( new PaintEventArgs( lGr, this.ClientRectangle ) );
        }

        /// <inheritdoc/>
        public void SubscribedEvent( Object _sender, int _event, Object _context ) {
            // Codes not listed here are ignored.
            switch ( _event ) {

            case 0 :
                // Only the reference is dropped, with no unsubscribe; later draws return early
                // because no viewer is attached.
                FViewer = null ;
            break;

            case 1 :
                getDrawInternal( _context );
            break;

            case 3 :
                // Printing is skipped so that a print-driven viewer refresh does not trigger
                // another invalidate.
                if ( FPrinting ) return;

                if ( Transparent ) { // must refresh to hide/show transparent control
                    FTransparentForceRefresh = true;
                    GIS_Viewer.Invalidate();
                }
            break;

            case 4 :
                // Ends the forced refresh, so transparent drawing onto the viewer resumes.
                FTransparentForceRefresh = false;
            break;

            } // switch ( _event )
        }

        #region  Events Handlers
        /// <summary>
        /// KeyDown event
        /// </summary>
        public event KeyEventHandler KeyDownEx
        {
            // Handlers are kept in the protected fields and called first by the OnKey overrides.
            // The same add/remove pattern is used for KeyPressEx and KeyUpEx.
            add     { this.FOnKeyDown = Delegate.Combine( this.FOnKeyDown, value ) as KeyEventHandler; }
            remove  { this.FOnKeyDown = Delegate.Remove( this.FOnKeyDown, value ) as KeyEventHandler; }
        }

        /// <summary>
        /// KeyPress event
        /// </summary>
        public event KeyPressEventHandler KeyPressEx
        {
            add     { this.FOnKeyPress = Delegate.Combine( this.FOnKeyPress, value ) as KeyPressEventHandler; }
            remove  { this.FOnKeyPress = Delegate.Remove( this.FOnKeyPress, value ) as KeyPressEventHandler; }
        }

        /// <summary>
        /// KeyUp event
        /// </summary>
        public event KeyEventHandler KeyUpEx
        {
            add     { this.FOnKeyUp = Delegate.Combine( this.FOnKeyUp, value ) as KeyEventHandler; }
            remove  { this.FOnKeyUp = Delegate.Remove( this.FOnKeyUp, value ) as KeyEventHandler; }
        }
        #endregion


        /// <summary>
        /// GIS bitmap canvas.
        /// </summary>
        [Browsable(false)]
        public Bitmap Bitmap
        {
            get
            {
                return FBitmap;
            }
        }

        /// <summary>
        /// If true, drawing is done without locking the shared
        /// north arrow drawing lock.
        /// </summary>
        [Browsable(false)]
        public bool FreeThread
        {
            get
            {
                 return FFreeThread ;
            }
            set
            {
                FFreeThread = value ;
            }
        }

        /// <inheritdoc/>
        public DRAROVEL_Viewer GIS_Viewer
        {
            get {
                return FViewer;
            }
            set {
                setGIS_Viewer( value );
            }
        }

        /// <inheritdoc/>
        public bool Visible
        {
            // Hides Control.Visible and returns the logical flag, which can be true while the real
            // panel is hidden in transparent mode.
            get {
                return getVisible();
            }
            set {
                setVisible( value );
            }
        }

        /// <summary>
        /// Color one.
        /// </summary>
        public System.Drawing.Color Color1
        {
            get {
                return FColor1;
            }
            // Passed to the symbol when it is prepared. Setting Color1 or Color2 does not redraw;
            // the new colour appears on the next paint.
            set {
                FColor1 = value;
            }
        }

        /// <summary>
        /// Color two.
        /// </summary>
        public System.Drawing.Color Color2
        {
            get {
                return FColor2;
            }
            set {
                FColor2 = value;
            }
        }

        /// <summary>
        /// Predefined symbol <c>(from 0 up to 11)</c>.
        /// </summary>
        public int Symbol
        {
            get {
                return FSymbol;
            }
            // Out-of-range values are clamped by setSymbol rather than rejected.
            set {
                setSymbol( value );
            }
        }

        /// <summary>
        /// Custom symbol path. Value takes precedence over <c>Symbol</c>.
        /// </summary>
        public String Path
        {
            get {
                return FPath;
            }
            set {
                setPath( value );
            }
        }

        /// <summary>
        /// True, if north arrow is to be transparent
        /// </summary>
        public bool Transparent
        {
            get {
                return FTransparent;
            }
            // Changing this only shows or hides the panel; the viewer is not invalidated here.
            set {
                setTransparent( value );
            }
        }
    }
}
