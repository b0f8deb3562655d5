/*
 * Implements a WPF map viewer panel that turns mouse, touch and size changes into redraws of a
 * cached map image, using routed events to report viewer activity to containing elements. Mouse
 * down, move and up are first filtered by emptiness, touch state and the configured button, then
 * dispatched on viewerMode to per-mode handlers; the WinForms mouse overloads convert their
 * arguments and re-raise them as WPF routed mouse events on this element. Resizing and zooming
 * share one drawing pattern: clear targetCanvas, drop logoVisual, draw a white background plus a
 * scaled copy of renderBitmap into a clipped DrawingVisual, then call drawLogo. A resize timer
 * delays reallocating bmp until the size settles, and a zoom timer steps a frame animation before
 * committing the final VisibleExtent. Two-finger touches within 100 ms start a pinch preview that
 * scales renderBitmap around the first finger and suppresses the mouse handlers while it runs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Markup;

using System.Windows.Media.Effects;

using LorlaRel.NDK;
using Microsoft.Win32;


namespace LorlaRel.NDK.WPF
{
  [System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto )]
  public partial class DRAROVEL_ViewerWnd : Panel, IGIS_ViewerWnd, IComponentConnector
  {
    #region Events

    /// <summary>
    /// Occurs when the visible extent is changed.
    /// </summary>
    public static           RoutedEvent
                            ExtentChangeEvent
                            = EventManager.RegisterRoutedEvent(
                            "ExtentChange",    RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_ExtentEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs when the zoom is changed.
    /// </summary>
    public static           RoutedEvent
                            ZoomChangeEvent
                            = EventManager.RegisterRoutedEvent(
                            "ZoomChange",      RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_NotifyEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs when the visible extent is changed.
    /// </summary>
    public static           RoutedEvent
                            VisibleExtentChangeEvent
                            = EventManager.RegisterRoutedEvent(
                            "VisibleExtentChange", RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_ExtentEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs when exception is to be handled.
    /// </summary>
    public static           RoutedEvent
                            PaintExceptionEvent
                            = EventManager.RegisterRoutedEvent(
                            "PaintException",  RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_ExceptionEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs just before the component starts rendering an image.
    /// </summary>
    public static           RoutedEvent
                            BeforePaintEvent
                            = EventManager.RegisterRoutedEvent(
                            "BeforePaint",     RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_NotifyEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs when the component finish rendering image.
    /// </summary>
    public static           RoutedEvent
                            AfterPaintEvent
                            = EventManager.RegisterRoutedEvent(
                            "AfterPaint",      RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_NotifyEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs while the component starts rendering an image.
    /// </summary>
    public static           RoutedEvent
                            PaintEvent
                            = EventManager.RegisterRoutedEvent(
                            "Paint",           RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_PaintEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs when the component is about to start rendering self image to the
    /// Printer device context.
    /// </summary>
    public static           RoutedEvent
                            BeforePrintEvent
                            = EventManager.RegisterRoutedEvent(
                            "BeforePrint",     RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_NotifyEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs when the component finish rendering self image to the Printer
    /// device context.
    /// </summary>
    public static           RoutedEvent
                            AfterPrintEvent
                            = EventManager.RegisterRoutedEvent(
                            "AfterPrint",      RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_NotifyEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs when the component starts rendering self image page to the
    /// Printer device context.
    /// </summary>
    public static           RoutedEvent
                            PrintPageEvent
                            = EventManager.RegisterRoutedEvent(
                            "PrintPage",       RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_PrintEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs while busy status changes.
    /// </summary>
    public static           RoutedEvent
                            BusyEvent
                            = EventManager.RegisterRoutedEvent(
                            "Busy",            RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_BusyEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs when the layer is added to Viewer.Items.
    /// </summary>
    public static           RoutedEvent
                            LayerAddEvent
                            = EventManager.RegisterRoutedEvent(
                            "LayerAdd",        RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_UniversalEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs when the layer is removed from Viewer.Items.
    /// </summary>
    public static           RoutedEvent
                            LayerDeleteEvent
                            = EventManager.RegisterRoutedEvent(
                            "LayerDelete",     RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_NotifyEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs after snap point is set.
    /// </summary>
    public static           RoutedEvent
                            EditorSnapPointEvent
                            = EventManager.RegisterRoutedEvent(
                            "EditorSnapPoint", RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_SnapEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs while opening/writing secure layer.
    /// </summary>
    public static           RoutedEvent
                            PasswordEvent
                            = EventManager.RegisterRoutedEvent(
                            "Password",        RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_PasswordEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs when the project is opened.
    /// </summary>
    public static           RoutedEvent
                            ProjectOpenEvent
                            = EventManager.RegisterRoutedEvent(
                            "ProjectOpen",     RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_NotifyEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs when the project is closed.
    /// </summary>
    public static           RoutedEvent
                            ProjectCloseEvent
                            = EventManager.RegisterRoutedEvent(
                            "ProjectClose",    RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_NotifyEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs when a key is pressed.
    /// </summary>
    public static           RoutedEvent
                            KeyDownExEvent
                            = EventManager.RegisterRoutedEvent(
                            "KeyDownEx",       RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_EventGISArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs when a key is pressed down and the key corresponds to an ASCII
    /// character value.
    /// </summary>
    public static           RoutedEvent
                            KeyPressExEvent
                            = EventManager.RegisterRoutedEvent(
                            "KeyPressEx",      RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_EventGISArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs when a key is released.
    /// </summary>
    public static           RoutedEvent
                            KeyUpExEvent
                            = EventManager.RegisterRoutedEvent(
                            "KeyUpEx",         RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_EventGISArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs when viewer is been resized.
    /// </summary>
    public static           RoutedEvent
                            ResizeEvent
                            = EventManager.RegisterRoutedEvent(
                            "Resize",         RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_ResizeEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs every time editor's shape is modified.
    /// </summary>
    public static           RoutedEvent
                            EditorChangeEvent
                            = EventManager.RegisterRoutedEvent(
                            "EditorChange",    RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_UniversalEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs when viewer mode is been changed.
    /// </summary>
    public static           RoutedEvent
                            ModeChangeEvent
                            = EventManager.RegisterRoutedEvent(
                            "ModeChange",    RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_ModeEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );

    /// <summary>
    /// Occurs after the visible extent is changed.
    /// </summary>
    public static           RoutedEvent
                            AfterVisibleExtentChangedEvent
                            = EventManager.RegisterRoutedEvent(
                            "AfterVisibleExtentChanged", RoutingStrategy.Bubble,
                            typeof( EventHandler<DRAROVEL_ExtentEventArgs> ),
                            typeof( DRAROVEL_ViewerWnd )
                            );


    #endregion


    #region Globals

    /// <summary>
    /// When true, a size change is applied at once through resizeNow; otherwise it is deferred to
    /// resizeTimer so that repeated size changes during a drag only reallocate the bitmap once.
    /// </summary>
    private bool              resizeImmediately ;
    /// <summary>
    /// Restarted on every deferred size change and stopped by its own tick, so it fires once after
    /// the last change within its interval.
    /// </summary>
    private DispatcherTimer   resizeTimer;
    /// <summary>
    /// Held as object and cast to T_drawingElement at each use; all preview frames are added to it
    /// as DrawingVisual children after Clear.
    /// </summary>
    private object            targetCanvas;

    private BitmapImage       imgSplash;
    private object            imgLogo;
    /// <summary>
    /// Snapshot of the current map image that zoom and pinch frames stretch and offset, so these
    /// previews never re-render the map itself.
    /// </summary>
    private RenderTargetBitmap renderBitmap;
    internal System.Windows.Point ptNow = new System.Windows.Point();
    /// <summary>
    /// Buffer visual and its validity flag for the rendered map.
    /// </summary>
    private DrawingVisual     bufferVisual = null;
    private bool              bufferValid ;
    private DRAROVEL_Extent       currentExtent = null;

    private DRAROVEL_Shape      manipulationShape = null;

    /// <summary>
    /// Pixel position of the last mouse press; -1 on both axes before any press has been recorded.
    /// </summary>
    private int mousePressed_X = -1;
    private int mousePressed_Y = -1;
    private bool mousePressed = false;
    private bool manipulateStarted = false;
    private bool mouseMoved ;

    /// <summary>
    /// Current busy state of the viewer.
    /// </summary>
    private bool isBusy ;

    #endregion // Globals

    #region Timers

    /// <summary>
    /// Drives the zoom animation: each tick draws one frame until zoomLevel passes zoomLevelCount,
    /// then the last tick applies the real extent.
    /// </summary>
    private DispatcherTimer zoomTimer;
    /// <summary>
    /// Final magnification of the zoom animation; values above 1 enlarge the image and values below
    /// 1 shrink it, both applied around zoomPoint.
    /// </summary>
    private double zoomScale ;
    /// <summary>
    /// Frame counter of the current zoom animation, incremented after every drawn frame.
    /// </summary>
    private int zoomLevel ;
    private int zoomLevelCount ;
    /// <summary>
    /// Screen point that stays fixed during the zoom animation and whose map coordinate stays under
    /// it after the final extent is set.
    /// </summary>
    private System.Windows.Point zoomPoint ;

    #endregion // Timers

    #region ManipulationParameters

    /// <summary>
    /// Manipulation state: whether a manipulation is active and the distances it is measured with.
    /// </summary>
    private bool manipulation = false ;
    private double manipulationDistance ;
    private double manipulationCurrentDistance ;

    #endregion // ManipulationParameters

    #region Touch

    /// <summary>
    /// Cached logo drawing; set to null whenever targetCanvas is cleared so drawLogo builds it
    /// again for the new canvas content.
    /// </summary>
    private DrawingVisual logoVisual ;
    /// <summary>
    /// Screen positions of touches in the order they went down; the first two become the pinch
    /// anchors and touchPoints[0] stays the reference origin for the pinch scaling.
    /// </summary>
    private List<System.Windows.Point> touchPoints ;
    /// <summary>
    /// Current positions of the two pinch fingers, updated as moves arrive within 40 pixels of
    /// them.
    /// </summary>
    private System.Windows.Point touchPoint1 ;
    private System.Windows.Point touchPoint2 ;
    /// <summary>
    /// Number of touch-down events counted; only the values 1 and 2 trigger any action in
    /// viewerTouchDown.
    /// </summary>
    private int touchCount ;
    /// <summary>
    /// True while a two-finger pinch is active; mouse down, move and up handlers return at once
    /// while it is set.
    /// </summary>
    private bool touchManipulation ;
    /// <summary>
    /// Set when a touch has handled the input, so the following mouse move is ignored and the next
    /// mouse up is swallowed and clears it.
    /// </summary>
    private bool touchHandled ;
    /// <summary>
    /// Timestamp of the first touch, in the milliseconds of InputEventArgs.Timestamp, used to
    /// decide whether a second touch is part of the same pinch.
    /// </summary>
    private int touchTimestamp ;
    /// <summary>
    /// Finger spacing that pinch scaling is measured against; it is reset once the spacing first
    /// moves more than 40 pixels from its start.
    /// </summary>
    private double touchDistance ;
    /// <summary>
    /// False during the pinch dead zone where scale stays 1, true once the baseline has been reset
    /// and real scaling applies.
    /// </summary>
    private bool touchDistanceChanged ;

    #endregion // Touch

    #region Mode

    /// <summary>
    /// Selects which per-mode handler receives each mouse down, move and up event.
    /// </summary>
    private DRAROVEL_ViewerMode viewerMode ;
    private bool viewerModeLocked ;
    /// <summary>
    /// Only this button's down and up events are handled, and mouse moves are handled only while
    /// this button is held.
    /// </summary>
    private MouseButton mouseButton ;
    private int mouseTolerance ;

    private Cursor cursorSelect ;
    private Cursor cursorDrag ;
    private Cursor cursorZoom ;
    private Cursor cursorZoomEx ;
    private Cursor cursorEdit ;
    private Cursor cursorCustom ;
    private Cursor cursorRotate ;
    private Cursor cursorWait ;
    private Cursor cursorHand ;
    private Cursor cursorCross ;
    private Cursor cursorMove ;
    private Cursor cursorSnap ;

    /// <summary>
    /// Holds the viewer's bitmap size and its VisibleExtent; the resize and zoom code read its
    /// Width, Height and Bitmap dimensions as the screen size in pixels.
    /// </summary>
    private DRAROVEL_ViewerBmp bmp ;

    #endregion // Mode


    #region Events
    /// <summary>
    /// Handles a size change either immediately or by showing only the logo on a cleared canvas and
    /// restarting resizeTimer, so the stale image is not stretched while the size is still
    /// changing.
    /// </summary>
    private void viewerSizeChanged( object _sender, SizeChangedEventArgs _e )
    {
      if ( resizeImmediately )
        resizeNow();
      else
      {
        ( targetCanvas as T_drawingElement ).Clear();

        // Clearing the canvas removed the logo visual, so the cached one is dropped before
        // drawLogo recreates it.
        logoVisual = null;    // reset logo visual
        drawLogo();
        // Stop followed by Start restarts the interval, so the tick only runs once no further size
        // change has arrived for a whole interval.
        resizeTimer.Stop();
        resizeTimer.Start();
      }
    }

    /// <summary>
    /// Deferred resize: reallocates bmp only when the rounded control size differs from the bitmap
    /// size, then redraws and stops the timer so it fires once per burst of size changes.
    /// </summary>
    private void resizeTimerTick( object _sender, EventArgs _e )
    {
      int            dszw,
                     dszh;
      DRAROVEL_Extent    ext      ;

      // Convert.ToInt32 rounds to the nearest integer with ties to even, so an actual width of
      // 640.5 gives 640 and 641.5 gives 642.
      dszw  = Convert.ToInt32( this.ActualWidth );
      dszh  = Convert.ToInt32( this.ActualHeight );

      if ( ( dszw != bmp.Width ) || ( dszh != bmp.Height ) )
      {
        // The extent is saved before Reinit and assigned back afterwards, so the area shown before
        // the resize is the one shown after it.
        ext = bmp.VisibleExtent;
        bmp.Reinit( dszw, dszh );
        bmp.VisibleExtent = ext;
        ( targetCanvas as T_drawingElement ).Width  = ( this.ActualWidth );
        ( targetCanvas as T_drawingElement ).Height = ( this.ActualHeight );

      }
      // Runs even when the size did not change, because viewerSizeChanged already cleared the
      // canvas and only the logo is visible.
      updateView();

      resizeTimer.Stop();

    }

    /// <summary>
    /// Each tick draws one zoom frame by stretching renderBitmap around zoomPoint; once zoomLevel
    /// exceeds zoomLevelCount it stops the timer and replaces the preview with a real extent
    /// change.
    /// </summary>
    private void zoomTimerTick( object _sender, EventArgs _e )
    {
      System.Windows.Media.SolidColorBrush   br;
      System.Windows.Media.Pen                pn;
      System.Windows.Media.DrawingContext     dct;
      System.Windows.Media.DrawingVisual      vis;
      System.Windows.Rect                     rct;
      double scale ;

      // The last tick computes the final extent, so the frame count is zoomLevelCount + 1 drawn
      // frames from level 0 before the commit.
      if ( zoomLevel > zoomLevelCount )
      {
        zoomTimer.Stop();

        scale = zoomScale;
        // pnt is the map coordinate under zoomPoint and ptPixel is zoomPoint as a fraction of the
        // bitmap size, so the new extent can keep pnt at the same fraction of the screen.
        DRAROVEL_Point pnt = ScreenToMap( zoomPoint );
        System.Windows.Point ptPixel = new System.Windows.Point( zoomPoint.X/bmp.Bitmap.Width, zoomPoint.Y/bmp.Bitmap.Height );
        DRAROVEL_Extent ext = bmp.VisibleExtent;
        // Abs makes the width and height positive whatever the corner order, so the scaled extent
        // is built from sizes rather than from signed differences.
        double extW = Math.Abs( ext.XMax - ext.XMin );
        double extH = Math.Abs( ext.YMax - ext.YMin );

        // Example: extW 1000, scale 2, ptPixel.X 0.25 gives XMin pnt.X - 125 and XMax pnt.X + 375,
        // a 500-wide extent with pnt a quarter from the left. Y uses 1 - ptPixel.Y for the minimum
        // because screen Y grows downward while map Y grows upward: with ptPixel.Y 0.2 and extH
        // 800, YMin is pnt.Y - 320 and YMax pnt.Y + 80.
        VisibleExtent = DRAROVEL_Utils.GisExtent(
                                            pnt.X - ( ptPixel.X )*extW/( scale ),
                                            pnt.Y - ( 1 - ptPixel.Y )*extH/( scale ),
                                            pnt.X + ( 1 - ptPixel.X )*extW/( scale ),
                                            pnt.Y +  ( ptPixel.Y )*extH/( scale )
                                          );

        // Renders the map at the new extent in place of the stretched preview.
        updateView() ;
        // Returning here skips the frame drawing below, so the final tick adds no further frame
        // and zoomLevel is not advanced.
        return;

      }

      // A white brush both fills and outlines the background rectangle, so any area the scaled
      // image does not cover, such as when zooming out, shows white.
      br = new System.Windows.Media.SolidColorBrush( System.Windows.Media.Colors.White );
      pn = new System.Windows.Media.Pen( br, 1 );
      vis = new System.Windows.Media.DrawingVisual();
      rct = new System.Windows.Rect( 0, 0, bmp.Bitmap.Width, bmp.Bitmap.Height );

      ( targetCanvas as T_drawingElement ).Clear();

      // The canvas was just cleared, so the cached logo is discarded and drawLogo below adds it
      // again on top of the frame.
      logoVisual = null; // reset logo visual

      // The clip keeps a frame larger than the bitmap from drawing outside the viewer area.
      vis.Clip = new System.Windows.Media.RectangleGeometry( rct );
      ( targetCanvas as T_drawingElement ).AddVisual( vis );
      dct = vis.RenderOpen();
      dct.DrawRectangle( br, pn, rct );

      // Interpolates linearly from 1 to zoomScale: with zoomScale 2 and zoomLevelCount 4, frames 0
      // to 4 use 1, 1.25, 1.5, 1.75 and 2.
      scale = 1 + zoomLevel*
            ( ( zoomScale - 1 )/( zoomLevelCount ) );
      // Offsetting by zoomPoint minus scale times zoomPoint keeps zoomPoint fixed: with zoomPoint
      // (100, 50) and scale 2 the image starts at (-100, -50), and image pixel 100 lands at -100 +
      // 2 * 100 = 100.
      rct = new System.Windows.Rect( zoomPoint.X - scale*zoomPoint.X,
                                    zoomPoint.Y - scale*zoomPoint.Y,
                                    scale*bmp.Bitmap.Width,
                                    scale*bmp.Bitmap.Height );

      dct.DrawImage( renderBitmap, rct ) ;
      dct.Close();

      // The logo is drawn after the frame so it stays on top of the scaled image.
      drawLogo();
      zoomLevel ++;
    }

    /// <summary>
    /// Ignores presses on an empty viewer, during a pinch, or with another button, then hands the
    /// press to the handler for the current mode; modes without a case do nothing here.
    /// </summary>
    private void viewerMouseDown( object _sender, MouseButtonEventArgs _e )
    {
      if ( IsEmpty )
        return ;

      if ( touchManipulation )
        return;

      // Comparing ChangedButton rather than button states lets a press of another button while the
      // configured one is held pass through unhandled.
      if ( ! ( _e.ChangedButton == mouseButton ) )
        return ;

      switch( viewerMode )
      {
        case DRAROVEL_ViewerMode.ZoomIn      : zoomInMouseDown      ( _e ) ;
                                           break ;
        case DRAROVEL_ViewerMode.ZoomOut     : zoomOutMouseDown     ( _e ) ;
                                           break ;
        case DRAROVEL_ViewerMode.gisSelect   : selectMouseDown      ( _e ) ;
                                           break ;
        case DRAROVEL_ViewerMode.gisEdit     : editMouseDown        ( _e ) ;
                                           break ;
        case DRAROVEL_ViewerMode.gisUserDefined : customMouseDown      ( _e ) ;
                                           break ;
        case DRAROVEL_ViewerMode.Rotate      : rotateMouseDown      ( ) ;
                                           break ;
      }
    }

    /// <summary>
    /// Converts a WinForms press into a WPF MouseButtonEventArgs and raises it as
    /// Mouse.MouseDownEvent on this element, so WPF handlers for that event see it.
    /// </summary>
    private void viewerMouseDown( object _sender, System.Windows.Forms.MouseEventArgs _e )
    {
      MouseButtonEventArgs ex = toMouseButtonEventArgs( _sender, _e ) ;
      ex.RoutedEvent = Mouse.MouseDownEvent ;
      this.RaiseEvent( ex );
    }

    /// <summary>
    /// Dispatches a move to the current mode only while the configured button is held; the locals
    /// are passed by reference so the mode handlers can use them as work variables.
    /// </summary>
    private void viewerMouseMove( object _sender, System.Windows.Input.MouseEventArgs _e )
    {
      System.Windows.Point pt  = new System.Windows.Point() ;
      int                  x1  = 0 ;
      int                  y1  = 0 ;
      int                  x2  = 0 ;
      int                  y2  = 0 ;
      System.Windows.Rect  rct = new System.Windows.Rect() ;

      if ( IsEmpty )
        return ;
      if ( touchManipulation )
        return;
      // A move after a touch that was already handled is skipped; touchHandled is cleared later by
      // the next mouse up, not here.
      if ( touchHandled )
        return;

      // Unlike down and up, a move has no changed button, so the configured button's pressed state
      // is checked; any other mouseButton value falls through and the move is always handled.
      switch( mouseButton )
      {
        case MouseButton.Left   : if ( ! ( _e.LeftButton   == MouseButtonState.Pressed ) ) return ;
                                  break ;
        case MouseButton.Middle : if ( ! ( _e.MiddleButton == MouseButtonState.Pressed ) ) return ;
                                  break ;
        case MouseButton.Right  : if ( ! ( _e.RightButton  == MouseButtonState.Pressed ) ) return ;
                                  break ;
      }

      switch( viewerMode )
      {
        case DRAROVEL_ViewerMode.ZoomIn      : zoomInMouseMove();
                                           break ;
        case DRAROVEL_ViewerMode.ZoomOut     : zoomOutMouseMove( _e, ref pt, ref rct ) ;
                                           break ;
        case DRAROVEL_ViewerMode.gisSelect   : selectMouseMove( _e, ref pt, ref x1, ref x2, ref y1, ref y2, ref rct ) ;
                                           break ;
        case DRAROVEL_ViewerMode.gisEdit     : editMouseMove( _e, ref pt, ref rct ) ;
                                           break ;
        case DRAROVEL_ViewerMode.gisUserDefined : customMouseMove( _e, ref pt, ref rct ) ;
                                           break ;
        case DRAROVEL_ViewerMode.Rotate      : rotateMouseMove();
                                           break ;
      }
    }

    /// <summary>
    /// Rebuilds a WPF MouseEventArgs on the primary mouse device from a WinForms move and raises it
    /// as Mouse.MouseMoveEvent; the WinForms coordinates are not carried over.
    /// </summary>
    private void viewerMouseMove( object _sender, System.Windows.Forms.MouseEventArgs _e )
    {
      System.Windows.Input.MouseDevice paramMouseDevice = Mouse.PrimaryDevice;
      System.Windows.Input.MouseEventArgs  ex ;
      // The timestamp is taken from the current time's ticks cast to int.
      ex = new System.Windows.Input.MouseEventArgs( paramMouseDevice, (int)DateTime.Now.Ticks );
      ex.RoutedEvent = Mouse.MouseMoveEvent ;
      RaiseEvent( ex );
    }

    /// <summary>
    /// Ends the gesture for the current mode; pt, the corner values and ext start empty and are
    /// handed to the mode handlers by reference.
    /// </summary>
    private void viewerMouseUp( object _sender, MouseButtonEventArgs _e )
    {
      System.Windows.Point pt  = new System.Windows.Point() ;
      int                  x1  = 0 ;
      int                  y1  = 0 ;
      int                  x2  = 0 ;
      int                  y2  = 0 ;
      DRAROVEL_Extent          ext = null ;

      if ( IsEmpty )
        return ;
      if ( touchManipulation )
        return;

      // The first mouse up after a handled touch only clears the flag and is otherwise ignored, so
      // the promoted touch does not end a mouse gesture.
      if ( touchHandled )
      {
        touchHandled = false ;
        return ;
      }

      if ( ! ( _e.ChangedButton == mouseButton ) )
        return ;

      switch( viewerMode )
      {
        case DRAROVEL_ViewerMode.ZoomIn      : zoomInMouseUp( _e, ref pt ) ;
                                           break ;
        case DRAROVEL_ViewerMode.ZoomOut     : zoomOutMouseUp( _e, ref pt ) ;
                                           break ;
        case DRAROVEL_ViewerMode.gisSelect   : selectMouseUp( _e, ref pt, ref x1, ref x2, ref y1, ref y2, ref ext ) ;
                                           break ;
        case DRAROVEL_ViewerMode.gisEdit     : editMouseUp( _e, ref pt ) ;
                                           break ;
        case DRAROVEL_ViewerMode.gisUserDefined : customMouseUp( _e, ref pt, ref ext ) ;
                                           break ;
        case DRAROVEL_ViewerMode.Rotate      : rotateMouseUp();
                                           break ;
      }
    }

    /// <summary>
    /// Same conversion as the WinForms press, but raised as Mouse.MouseUpEvent.
    /// </summary>
    private void viewerMouseUp( object _sender, System.Windows.Forms.MouseEventArgs _e )
    {
      MouseButtonEventArgs ex = toMouseButtonEventArgs( _sender, _e ) ;
      ex.RoutedEvent = Mouse.MouseUpEvent ;
      this.RaiseEvent( ex );
    }

    /// <summary>
    /// Records each touch position and, on the second touch, starts a pinch only if it came within
    /// 100 ms of the first, storing both anchors and their starting distance.
    /// </summary>
    private void viewerTouchDown( object _sender, TouchEventArgs _e )
    {
      System.Windows.Input.TouchPoint tp ;

      if ( IsEmpty )
        return ;

      // The count and point list only grow here, so touchPoints[0] and touchPoints[1] are always
      // the first two touches that were recorded.
      touchCount++;
      tp = _e.GetTouchPoint( this ) ;
      touchPoints.Add( tp.Position ) ;

      switch( touchCount )
      {
        case 1 : touchTimestamp = _e.Timestamp ;
                 break ;
        // Example: touches at timestamps 1000 and 1060 differ by 60, so the pinch starts; a second
        // touch at 1150 leaves touchManipulation false and mouse handling continues.
        case 2 : if ( ( _e.Timestamp - touchTimestamp ) < 100 )
                 {
                   touchPoint1 = touchPoints[ 0 ] ;
                   touchPoint2 = touchPoints[ 1 ] ;

                   touchDistance = pointDistance(
                                                  touchPoint1,
                                                  touchPoint2 );
                   touchDistanceChanged = false ;
                   touchManipulation = true ;

                 }
                 else
                 {
                   touchManipulation = false ;
                 }
                 break;
      }
    }

    /// <summary>
    /// Updates the pinch preview: moves the nearer tracked finger, derives a scale from the finger
    /// spacing and redraws renderBitmap scaled around the first finger, leaving the map extent
    /// unchanged.
    /// </summary>
    private void viewerTouchMove( object _sender, TouchEventArgs _e )
    {
      double                sclx ;
      System.Windows.Point  tp ;
      System.Windows.Media.Brush             br  ;
      System.Windows.Media.Pen               pn  ;
      System.Windows.Rect                    rct ;
      System.Windows.Media.DrawingVisual     vis ;
      System.Windows.Media.DrawingContext    dct ;

      if ( IsEmpty )
        return ;

      if ( ( touchManipulation ) &&
           ( touchCount > 1 ) )
      {
        tp = _e.GetTouchPoint( this ).Position;

        // A move is assigned to a finger only if it lies within 40 pixels of that finger's last
        // position, with the first finger checked first; other moves are ignored.
        if ( pointDistance( tp, touchPoint1 ) < 40 )
          touchPoint1 = tp ;
        else if ( pointDistance( tp, touchPoint2 ) < 40 )
          touchPoint2 = tp ;

        br = new System.Windows.Media.SolidColorBrush( System.Windows.Media.Colors.White );
        pn = new System.Windows.Media.Pen( br, 1 );
        rct = new System.Windows.Rect( 0, 0, bmp.Bitmap.Width, bmp.Bitmap.Height );

        // Dead zone: the scale stays 1 until the spacing differs from its start by more than 40
        // pixels, then the baseline is reset to the current spacing so scaling begins at 1 with no
        // jump.
        if ( ! touchDistanceChanged )
        {
          sclx = pointDistance(
                                touchPoint1,
                                touchPoint2
                              ) ;
          // Example: a starting spacing of 200 and a current one of 250 differ by 50, so the
          // baseline becomes 250; a later spacing of 375 then gives a scale of 1.5.
          if ( Math.Abs( touchDistance - sclx ) > 40 )
          {
            touchDistance = pointDistance(
                                           touchPoint1,
                                           touchPoint2
                                         ) ;
            touchDistanceChanged = true ;
          }

          // Scale 1 is used on the frame where the baseline is reset as well, because the new
          // baseline equals the current spacing.
          sclx  = 1 ;
        }
        else
        {
          // Ratio of the current spacing to the baseline, so pulling the fingers apart enlarges
          // the image and pinching them together shrinks it.
          sclx = pointDistance(
                                touchPoint1,
                                touchPoint2 ) / touchDistance ;
        }

        ( targetCanvas as T_drawingElement ).Clear();
        // The canvas was cleared, so the logo cache is dropped and drawLogo adds the logo again
        // after the frame.
        logoVisual = null; // reset logo visual

        vis = new System.Windows.Media.DrawingVisual();
        vis.Clip = new System.Windows.Media.RectangleGeometry( rct );
        ( targetCanvas as T_drawingElement ).AddVisual( vis );
        dct = vis.RenderOpen();
        dct.DrawRectangle( br, pn, rct );

        // The image point that was under the first finger when it went down follows that finger:
        // with the first touch at (100, 100), the finger now at (120, 110) and scale 1.5, the
        // image starts at (-30, -40) and pixel (100, 100) lands at (120, 110).
        rct = new System.Windows.Rect(
                                       touchPoint1.X - sclx*touchPoints[ 0 ].X,
                                       touchPoint1.Y - sclx*touchPoints[ 0 ].Y,
                                       sclx*bmp.Bitmap.Width,
                                       sclx*bmp.Bitmap.Height
                                     ) ;
        dct.DrawImage( renderBitmap, rct ) ;
        dct.Close();

        // Draws the logo on top of the pinch frame, matching the zoom animation frames.
        drawLogo();
      }
    }

    #endregion // Events
  }
}
