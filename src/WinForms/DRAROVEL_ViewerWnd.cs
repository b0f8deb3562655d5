/*
 * Map viewer control that turns mouse, touch, keyboard and scroll bar input into panning and
 * zooming of the inherited view, with optional 3D and editing modes. Mouse events are packed into
 * TWMMouse records, filtered by ModeMouseButton and passed through msgButtonDown, msgMouseMove and
 * msgButtonUp, which act according to Mode; WM_TOUCH messages go through processTouch to a
 * two-finger pinch handler. Painting is split into a quick PaintMinimum during pans and a delayed
 * PaintFull driven by FIncrementalPainter, while FZoomPainter applies zoom gathered in FAccZoom
 * after scaled previews. Gestures bracket extent changes with lockVisibleExtentChange and
 * unlockVisibleExtentChange, so AfterVisibleExtentChanged fires once per gesture. While View3D is
 * on, mouse input, painting and Update are handed to a DRAROVEL_Viewer3D instance.
 */
namespace LorlaRel.NDK.WinForms {
				using System ;
				using System.ComponentModel ;
				using System.Drawing ;
				using System.Drawing.Imaging ;
				using System.Drawing.Printing ;
				using System.Windows.Forms ;
				using System.Runtime.InteropServices ;
				using Microsoft.Win32 ;
				using LorlaRel.Interop ;
				using LorlaRel.NDK ;
				using System.IO;
				using System.Collections.Generic;
				/// <summary>
				/// Main viewer class.
				/// </summary>
				[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
				[ToolboxItem(true)]
				[ToolboxBitmap(typeof(DRAROVEL_Viewer), "Glyphs.DRAROVEL_ViewerWnd.icon.bmp")]
				public class DRAROVEL_ViewerWnd : DRAROVEL_Viewer {
					#region variables
						/// <summary>
						/// Viewport saved when a drag starts; msgButtonUp compares it with the
						/// current Viewport to tell whether the drag moved the map, and refreshes
						/// it after recentring.
						/// </summary>
						private DRAROVEL_Point FOldTouchCenter  = new DRAROVEL_Point  () ;
						/// <summary>
						/// Anchor of the current gesture in client pixels: drag start, fixed zoom
						/// frame corner, edit start, and the fixed point for ZoomBy and ZoomEx
						/// scaling.
						/// </summary>
						private System.Drawing.Point FBegZoomPoint  = new System.Drawing.Point  () ;
						/// <summary>
						/// Other corner of the zoom frame or edit track; int.MinValue in X means
						/// nothing has been drawn since updateMousePos reset it.
						/// </summary>
						private System.Drawing.Point FEndZoomPoint  = new System.Drawing.Point  (int.MinValue, int.MinValue) ;
						/// <summary>
						/// Extent recorded after the last paint; OnPaint compares it with
						/// VisibleExtent to decide whether a pan-only quick paint is possible.
						/// </summary>
						private DRAROVEL_Extent FIncrementalExtent  ;
						/// <summary>
						/// Zoom recorded with FIncrementalExtent; a quick paint is chosen only
						/// while Zoom still equals it.
						/// </summary>
						private double FIncrementalZoom  ;
						/// <summary>
						/// Pending zoom factor that eventTimerZoomBy multiplies into Zoom; 1.0
						/// means none is pending, which ZoomBy takes as the cue to pick a fresh
						/// anchor.
						/// </summary>
						private double FAccZoom  = 1.0 ;
						/// <summary>
						/// Extent that msgSize restores after a resize; refreshed by rotation,
						/// MoveViewport, FullExtent and Reposition.
						/// </summary>
						private DRAROVEL_Extent FVisibleExtent  ;

						/// <summary>
						///   State of the visible extent tracking.
						/// </summary>
						public struct T_stateVisibleExtentChanged {
							/// <summary>
							/// Extent captured when a gesture starts, compared with the final
							/// extent when it ends.
							/// </summary>
							public DRAROVEL_Extent VisibleExtent;
							/// <summary>
							/// False while a gesture is under way, which holds back
							/// AfterVisibleExtentChanged until unlockVisibleExtentChange.
							/// </summary>
							public bool HandleEvents;
						}
						/// <summary>
						/// Shared by the lock and unlock helpers and fireAfterVisibleExtentChanged;
						/// the constructor starts it with HandleEvents true.
						/// </summary>
						private T_stateVisibleExtentChanged FStateVisibleExtent  ;
						/// <summary>
						/// Drives eventTimerIncremental, the delayed full repaint after a quick pan
						/// paint; OnPaint enables it.
						/// </summary>
						private Timer FIncrementalPainter  ;
						/// <summary>
						/// Drives eventTimerZoomBy, which applies FAccZoom after cached ZoomBy
						/// previews; ZoomBy enables it.
						/// </summary>
						private Timer FZoomPainter  ;
						private Timer FTouchTimer  ;
						/// <summary>
						/// Tick count that gates the delayed full repaint: eventTimerIncremental
						/// skips until 600 ticks past it. A drag move pushes it 5000 ticks ahead,
						/// and setting it to 0 lets the next call through.
						/// </summary>
						private uint FMaxIncrementalTicks  ;
						/// <summary>
						/// Set when the next paint may be a quick one; OnPaint clears it after
						/// painting.
						/// </summary>
						private bool FIncrementalPaint ;
						/// <summary>
						/// Each mode has a base cursor, filled by cursorDefault, and a Temp cursor
						/// that the public property returns and setMode applies.
						/// </summary>
						private System.Windows.Forms.Cursor FCursorDrag  ;
						private Cursor FCursorDragTemp  ;
						private Cursor FCursorPointer  ;
						private Cursor FCursorPointerTemp  ;
						private Cursor FCursorZoom  ;
						private Cursor FCursorZoomTemp  ;
						private Cursor FCursorZoomEx  ;
						private Cursor FCursorZoomExTemp  ;
						private Cursor FCursorEdit  ;
						private Cursor FCursorEditTemp  ;
						private Cursor FCursorUser  ;
						private Cursor FCursorUserTemp  ;
						/// <summary>
						/// Minimum zoom frame side in twips; a drag shorter than this along either
						/// axis draws no frame.
						/// </summary>
						private int FMinZoomSize  ;
						private System.Windows.Forms.ScrollBars FScrollBars  ;
						private DRAROVEL_ViewerMode FMode  ;
						/// <summary>
						/// Only this button starts or ends a mode gesture; the per-button handlers
						/// ignore the others.
						/// </summary>
						private System.Windows.Forms.MouseButtons FModeMouseButton  ;
						/// <summary>
						/// FDrag, FZoom and FEdit mark a gesture begun in msgButtonDown; a mouse
						/// move with no button bits set clears all three.
						/// </summary>
						private bool FDrag  ;
						private bool FZoom  ;
						private bool FEdit  ;
						private int OSResolution  ;
						private bool FAutoCenter  ;
						/// <summary>
						/// Non-null exactly while 3D mode is on; View3D reports its presence.
						/// </summary>
						private DRAROVEL_Viewer3D FViewer3D  ;

						/// <summary>
						///   Event fired when a key is pressed.
						/// </summary>
						protected KeyEventHandler  FOnKeyDown ;

						/// <summary>
						///   Event fired when a key is pressed.
						/// </summary>
						protected KeyPressEventHandler  FOnKeyPress ;

						/// <summary>
						///   Event fired when a key is released.
						/// </summary>
						protected KeyEventHandler  FOnKeyUp ;

						/// <summary>
						///   Event fired when the viewer is resized.
						/// </summary>
						protected EventHandler FOnResize;

						/// <summary>
						///   Event fired when the current VisibleExtent is changed.
						/// </summary>
						protected EventHandler FOnExtentChange;

						/// <summary>
						///   Event fired after Update, before Editor screen refreshing.
						/// </summary>
						protected EventHandler FOnEditorChange;

						/// <summary>
						///   Event fired after current VisibleExtent is changed and finished.
						/// </summary>
						protected EventHandler FOnAfterVisibleExtentChanged;

						/// <summary>
						///   Event fired when Mode is changed.
						/// </summary>
						protected EventHandler FOnModeChange;

						/// <summary>
						/// Mode saved when 3D is switched on and restored when it is switched off.
						/// </summary>
						private DRAROVEL_ViewerMode fOldMode ;
						private HScrollBar FHScrollBar  ;
						private VScrollBar FVScrollBar  ;
						private bool fScreenResulutionIs96DPI ;
						/// <summary>
						/// Client points and ids of the touch contacts currently down, in arrival
						/// order; index 0 is the pinch anchor.
						/// </summary>
						private List<System.Drawing.Point> fmoTouchPoit ;
						private List<int> fmoTouchID ;
						/// <summary>
						/// Current positions of the two pinch fingers, updated on each move and on
						/// lift.
						/// </summary>
						private System.Drawing.Point fBegDistTochPoint ;
						private System.Drawing.Point fEndDistTochPoint ;
						/// <summary>
						/// Number of touch contacts down, kept equal to the lengths of the two
						/// lists.
						/// </summary>
						private int fTouchCount ;
						/// <summary>
						/// True while a two-finger pinch is active; mouse events are ignored
						/// meanwhile.
						/// </summary>
						private bool fMultiTouchCreate ;
						/// <summary>
						/// Set when a pinch ends so that the next mouse up or move is swallowed
						/// once.
						/// </summary>
						private bool fTouchDraged ;
						private DateTime fLastTouchEventTime ;
						/// <summary>
						/// Finger distance used as the base for the pinch scale.
						/// </summary>
						private double fZoomingLength ;
						/// <summary>
						/// False until the finger distance first changes by more than 40 pixels;
						/// until then the pinch scale stays 1.
						/// </summary>
						private bool fTouchZoomming ;
						protected IntPtr oldHwnd ;
					#endregion variables

					#region properties internal

						/// <summary>
						///   Drag cursor.
						/// </summary>
						protected internal void setCursorForDrag( System.Windows.Forms.Cursor _value ) {
							// Cursor chosen: the given one, else the current base drag cursor,
							// else the system default. The other setCursorFor methods follow the
							// same rule for their own mode.
							System.Windows.Forms.Cursor c ;
							if ( _value != null )
								c = _value ;
							else if ( FCursorDrag != null )
								c = FCursorDrag ;
							else
								c = System.Windows.Forms.Cursors.Default ;
							// At design time the value is kept without touching the live cursor.
							if ( DesignMode ) {
								FCursorDragTemp = c ;
							} else {
								// At run time the value is kept only once base cursors exist, that
								// is after setMode has called cursorDefault.
								if ( FCursorDrag != null ) {
									FCursorDragTemp = c ;
									// Reassigning the current mode makes setMode apply the new
									// cursor straight away.
									if ( FMode == DRAROVEL_ViewerMode.gisDrag )
										Mode = FMode  ;
								}
							}
						}

						/// <summary>
						///   Select cursor.
						/// </summary>
						protected internal void setCursorForSelect( System.Windows.Forms.Cursor _value ) {
							System.Windows.Forms.Cursor c ;
							if ( _value != null )
								c = _value ;
							else if ( FCursorPointer != null )
								c = FCursorPointer ;
							else
								c = System.Windows.Forms.Cursors.Default ;

								if ( DesignMode ) {
								FCursorPointerTemp = c ;
							} else {
								if ( FCursorPointer != null ) {
									FCursorPointerTemp = c ;
									if ( FMode == DRAROVEL_ViewerMode.gisSelect )
										Mode = FMode ;
								}
							}
						}

						/// <summary>
						///   Zoom cursor.
						/// </summary>
						protected internal void setCursorForZoom( System.Windows.Forms.Cursor _value ) {
							System.Windows.Forms.Cursor c ;
							if ( _value != null )
								c = _value ;
							else if ( FCursorZoom != null )
								c = FCursorZoom ;
							else
								c = System.Windows.Forms.Cursors.Default  ;
							if ( DesignMode ) {
								FCursorZoomTemp = c ;
							} else {
								if ( FCursorZoom != null ) {
									FCursorZoomTemp = c ;
									if ( FMode == DRAROVEL_ViewerMode.gisZoom )
										Mode = FMode ;
								}
							}
						}

						/// <summary>
						///   ZoomEx cursor.
						/// </summary>
						protected internal void setCursorForZoomEx( System.Windows.Forms.Cursor _value ) {
							System.Windows.Forms.Cursor c ;
							if ( _value != null )
								c = _value ;
							else if ( FCursorZoomEx != null )
								c = FCursorZoomEx ;
							else
								c = System.Windows.Forms.Cursors.Default ;
							if ( DesignMode ) {
								FCursorZoomExTemp = c ;
							} else {
								if ( FCursorZoomEx != null ) {
									FCursorZoomExTemp = c ;
									if ( FMode == DRAROVEL_ViewerMode.gisZoomEx )
										Mode = FMode  ;
								}
							}
						}

						/// <summary>
						///   Edit cursor.
						/// </summary>
						protected internal void setCursorForEdit( System.Windows.Forms.Cursor _value ) {
							System.Windows.Forms.Cursor c ;
							if ( _value != null )
								c = _value ;
							else if ( FCursorEdit != null )
								c = FCursorEdit ;
							else
								c = System.Windows.Forms.Cursors.Default ;
							if ( DesignMode ) {
								FCursorEditTemp = c ;
							} else {
								if ( FCursorEdit != null ) {
									FCursorEditTemp = c ;
									if ( FMode == DRAROVEL_ViewerMode.gisEdit )
										Mode = FMode ;
								}
							}
						}

						/// <summary>
						///   UserDefined cursor.
						/// </summary>
						protected internal void setCursorForUserDefined( System.Windows.Forms.Cursor _value ) {
							System.Windows.Forms.Cursor c ;
							if ( _value != null )
								c = _value ;
							else if ( FCursorUser != null )
								c = FCursorUser ;
							else
								c = System.Windows.Forms.Cursors.Default ;
							if ( DesignMode ) {
								FCursorUserTemp = c ;
							} else {
								if ( FCursorUser != null ) {
									FCursorUserTemp = c ;
									if ( FMode == DRAROVEL_ViewerMode.gisUserDefined )
										Mode = FMode ;
								}
							}
						}

						/// <summary>
						/// Stores the mode, loads default cursors on first use, shows the mode's
						/// cursor and raises ModeChange.
						/// </summary>
						protected internal void setMode(
							DRAROVEL_ViewerMode _value
						) {
							FMode = _value ;

							// At design time only the field changes; no cursor is set and no event
							// is raised.
							if ( DesignMode ) return ;

							// A null FCursorDrag serves as the sign that defaults were never
							// loaded; loading also overwrites each Temp cursor with its default.
							if ( FCursorDrag == null )
								cursorDefault() ;

							switch ( FMode ) {
								case DRAROVEL_ViewerMode.gisDrag:
									Cursor = CursorForDrag ;
									break;
								case DRAROVEL_ViewerMode.gisSelect:
									Cursor = CursorForSelect ;
									break;
								case DRAROVEL_ViewerMode.gisZoom:
									Cursor = CursorForZoom ;
									break;
								case DRAROVEL_ViewerMode.gisZoomEx:
									Cursor =CursorForZoomEx ;
									break;
								case DRAROVEL_ViewerMode.gisEdit:
									Cursor = CursorForEdit ;
									break;
								case DRAROVEL_ViewerMode.gisUserDefined:
									Cursor = CursorForUserDefined ;
									break;
							}

							// Reading Handle forces the window handle to be created if it does not
							// exist yet.
							IntPtr h = Handle ;
							// Raised on every assignment, even when the mode did not change.
							if ( FOnModeChange != null ) FOnModeChange( this, new System.EventArgs() ) ;
						}

						protected internal override void setRotationAngle(
							double _value
						) {
							// A new angle can change the visible extent, so the extent that
							// msgSize restores is refreshed from it.
							base.setRotationAngle( _value ) ;
							FVisibleExtent = VisibleExtent ;
						}


						/// <summary>
						///   Set scroll bars.
						/// </summary>
						protected internal void setScrollBars(
							System.Windows.Forms.ScrollBars _value
						) {
							// On Mono on Mac the value is ignored, so the bars keep their previous
							// state.
							if (DRAROVEL_EnvironmentInfo.IsMono && DRAROVEL_EnvironmentInfo.IsMac)
								return ;
							// Visibility follows the value: Horizontal or Both shows the
							// horizontal bar, Vertical or Both the vertical one.
							if ( FScrollBars != _value ) {
								FScrollBars = _value ;

								if ( FScrollBars == ScrollBars.Horizontal ||
									FScrollBars == ScrollBars.Both ) {
									FHScrollBar.Visible = true ;
								} else {
									FHScrollBar.Visible = false ;
								}
								if ( FScrollBars == ScrollBars.Vertical ||
									FScrollBars == ScrollBars.Both ) {
									FVScrollBar.Visible = true ;
								} else {
									FVScrollBar.Visible = false ;
								}
							}
						}

						/// <summary>
						///   Client area without scroll bars.
						/// </summary>
						protected internal override System.Drawing.Rectangle getClientRectangle() {
							// For any setting other than None the area is cut at the vertical
							// bar's left edge and the horizontal bar's top edge, even when only
							// one of the bars is visible.
							System.Drawing.Rectangle r = base.getClientRectangle() ;
							if ( FScrollBars == ScrollBars.Both ||
								FScrollBars == ScrollBars.Horizontal ||
								FScrollBars == ScrollBars.Vertical ) {
								r = new System.Drawing.Rectangle(
									r.Left,
									r.Top,
									FVScrollBar.Left - r.Left,
									FHScrollBar.Top - r.Top
								) ;
							}
							return r ;
						}
					#endregion properties internal

					#region functions private

						/// <summary>
						/// Boxes the reference into object so __Global.FreeObject can take it by
						/// ref, then writes back whatever it leaves there into the typed variable.
						/// </summary>
						private static void freeObject<T>(
							ref T _obj
						) {
							object obj = _obj ;
							LorlaRel.NDK.__Global.FreeObject( ref obj ) ;
							_obj = ( T )obj ;
						}

						private bool viewer3DExists(
						) {
							return FViewer3D != null ;
						}

						private void setViewer3D(
							bool _value
						) {
							// Setting the current state again does nothing.
							if ( !_value && Viewer3D == null )
								return ;
							if (  _value && Viewer3D != null )
								return ;

							if ( _value ) {
								// The 3D viewer starts on the part of the visible extent that lies
								// inside the full extent, and is told whether this viewer is
								// unlocked; subscribers then get code 5.
								fOldMode = Mode ;
								FViewer3D = new DRAROVEL_Viewer3D(
									Handle,
									this,
									LorlaRel.NDK.__Global.GisCommonExtent( VisibleExtent, Extent ),
									!IsLocked
								) ;
								NotifySubscribers( 5, null ) ;
							}
							else {
								// The 2D extent is read from the 3D view before the viewer is
								// freed, because it cannot be read afterwards.
								DRAROVEL_Extent e3d = LorlaRel.NDK.__Global.GisExtent(
									Viewer3D.VisibleExtent3D.XMin,
									Viewer3D.VisibleExtent3D.YMin,
									Viewer3D.VisibleExtent3D.XMax,
									Viewer3D.VisibleExtent3D.YMax
								) ;
								freeObject( ref FViewer3D ) ;

								// Extent and repaint happen under Lock, and OnPaint does nothing
								// while locked; Unlock runs even if Update throws.
								Lock() ;
								try {
									VisibleExtent = e3d ;
									Update() ;
								}
								finally {
									Unlock() ;
								}
								NotifySubscribers( 1, null ) ;

								// Restores the mode from before 3D, which also reapplies its
								// cursor through setMode.
								Mode = fOldMode ;
							}
						}


						/// <summary>
						/// Starts a new gesture segment at (_x, _y) and marks the end point unset,
						/// so the next draw has no old frame or line to draw again.
						/// </summary>
						private void updateMousePos(
							int _x,
							int _y
						) {
							FBegZoomPoint.X = _x  ;
							FBegZoomPoint.Y = _y  ;
							FEndZoomPoint.X = int.MinValue;
							FEndZoomPoint.Y = int.MinValue;
						}

						/// <summary>
						/// Maps the scrollable pixel range to a fixed 0..15000 bar scale. Example:
						/// extent 1000 units wide, ClientWidth 500, Zoom 2 give s = (1000 - 250) *
						/// 2 = 1500 px; one bar unit is 1500 / 15000 = 0.1 px, so Viewport.X * Zoom
						/// = 75 puts the thumb at 750.
						/// </summary>
						private void updateScrollBars(
						) {
							int n ;
							double s;
							double p;

							if ( ScrollBars == ScrollBars.Horizontal ||
								ScrollBars == ScrollBars.Both ) {
								// No items, zero zoom, drag not restricted, a view wider than the
								// extent, or a range of 1073741824 px or more all give n = -1 and
								// a disabled bar.
								if ( Items.Count == 0 ||
									Zoom == 0.0
								) n = -1 ;
								else {
									s = ( Extent.XMax - Extent.XMin -
												( ClientWidth / Zoom ) ) *
												( Zoom ) ;
									if ( !RestrictedDrag )
										n = -1 ;
									else if ( s < 0 )
										n = -1 ;
									else if ( s < 1073741824.0 )
										n = ( int )( Math.Truncate( s ) ) ;
									else
										n = -1 ;
								}

								// n is the scrollable width in whole pixels; zero or less disables
								// the bar.
								if ( n <= 0 ) {
									FHScrollBar.Enabled = false ;
								} else {
									s = Math.Abs( 1.0 * n / 15000 ) ;
									if ( s == 0 ) return ;
									p = ( Viewport.X * Zoom / s ) ;
									// Positions below zero are clamped to -1 and then shown as 0;
									// positions above 30000 disable the bar, and those between
									// 15000 and 30000 pin the thumb at 15000.
									if ( p <= -1 )
										p = ( -1 ) ;
									if ( p <= 30000 ) {
										FHScrollBar.Enabled = true ;
										FHScrollBar.Minimum = 0 ;
										FHScrollBar.Maximum = 15000;
										if ( p <= 0 ) {
											FHScrollBar.Value = 0 ;
										} else if ( p > 15000  ) {
											FHScrollBar.Value = 15000 ;
										} else {
											FHScrollBar.Value = 
												( int )( Math.Round( p ) ) ;
										}
									} else {
										FHScrollBar.Enabled = false ;
									}
								}
							}

							// The vertical bar repeats the same computation with the extent
							// height, ClientHeight and Viewport.Y.
							if ( ScrollBars == ScrollBars.Vertical ||
								ScrollBars == ScrollBars.Both ) {
								if ( Items.Count == 0 ||
									Zoom == 0.0
								) n = -1 ;
								else {
									s = (
										(
											Extent.YMax - Extent.YMin -
											( ClientHeight / Zoom )
										) *
										( Zoom )
									) ;
									if ( !RestrictedDrag )
										n = -1 ;
									else if ( s < 0 )
										n = -1 ;
									else if ( s < 1073741824.0 )
										n = ( int )( Math.Truncate( s ) ) ;
									else
										n = -1 ;
								}

								if ( n <= 0 ) {
									FVScrollBar.Enabled = false ;
								} else {
									s = Math.Abs( 1.0*n / 15000  ) ;
									if ( s == 0 ) return ;
									p = ( Viewport.Y * Zoom / s ) ;
									if ( p <= -1 )
										p = ( -1 ) ;
									if ( p <= 30000 ) {
										FVScrollBar.Enabled = true ;
										FVScrollBar.Minimum = 0 ;
										FVScrollBar.Maximum = 15000;
										if ( p <= 0 ) {
											FVScrollBar.Value = 0 ;
										} else if ( p > 15000 ) {
											FVScrollBar.Value = 15000 ;
										} else {
											FVScrollBar.Value = 
												( int )( Math.Round( p ) ) ;
										}
									} else {
										FVScrollBar.Enabled = false ;
									}
								}
							}
						}

					/// <summary>
					/// Scales by 1.5 with integer arithmetic, dropping the fraction: 101 becomes
					/// 14544 / 96 = 151.
					/// </summary>
					private int resize96DpiTo144Dpi(
							int value
						)
						{

							int returnValue  ;
							returnValue = value * 144 / 96 ;
							return returnValue ;
						}

						/// <summary>
						/// Only the first lock of a gesture records the extent; nested locks keep
						/// the earlier snapshot and the flag stays false.
						/// </summary>
						private void lockVisibleExtentChange(
						) {
							if ( FStateVisibleExtent.HandleEvents ) {
								FStateVisibleExtent.VisibleExtent = VisibleExtent ;
								FStateVisibleExtent.HandleEvents  = false ;
							}
						}

						/// <summary>
						/// Re-enables the event and fires it if the extent differs from the
						/// snapshot taken by the first lock.
						/// </summary>
						private void unlockVisibleExtentChange(
						) {
							FStateVisibleExtent.HandleEvents = true ;
							fireAfterVisibleExtentChanged( FStateVisibleExtent.VisibleExtent ) ;
						}

						private void fireAfterVisibleExtentChanged(
							DRAROVEL_Extent _extent
						) {
							// Fires only when not locked, a handler is attached and the extent
							// really changed.
							if ( FStateVisibleExtent.HandleEvents &&
								FOnAfterVisibleExtentChanged != null &&
								!LorlaRel.NDK.__Global.GisIsSameExtent( _extent, VisibleExtent )
							) {
								// The incremental repaint timer is paused during the handler so
								// its tick cannot repaint in the middle, then put back to its
								// previous state.
								bool enabled = FIncrementalPainter.Enabled ;
								FIncrementalPainter.Enabled = false ;
								FOnAfterVisibleExtentChanged( this, new System.EventArgs() ) ;
								FIncrementalPainter.Enabled = enabled ;
							}
						}

						/// <summary>
						/// Registers the control for WM_TOUCH messages; any exception from the call
						/// yields false.
						/// </summary>
						private bool registerTouchWindow(
						) {
							bool result ;
							try {
								result = User32.RegisterTouchWindow( Handle, 0u ) ;
							}
							catch ( Exception ) {
								result = false ;
							}
							return result ;
						}

						private double touchDistance(
							System.Drawing.Point _p1,
							System.Drawing.Point _p2
						) {
							// Euclidean distance in pixels; (0,0) and (3,4) give 5.
							return Math.Sqrt(
								Math.Pow( _p1.X - _p2.X, 2 ) +
								Math.Pow( _p1.Y - _p2.Y, 2 )
							) ;
						}

						private System.Drawing.Point touchPointToClient(
							int _x,
							int _y
						) {
							// TOUCHINPUT coordinates are screen positions in hundredths of a
							// pixel, so they are divided by 100 and then shifted by the form's
							// position, its frame and caption, and the control's position.
							Form frm = FindForm() ;
							// The side frame is taken as half the difference between outer and
							// client width; the top offset is the rest of the non-client height.
							int border = Convert.ToInt32( ( frm.Width - frm.ClientSize.Width ) / 2.0 ) ;
							int x = Convert.ToInt32( _x / 100.0 ) - border - Left - frm.Left ;
							int y = Convert.ToInt32( _y / 100.0 ) -
									( frm.Height - frm.ClientSize.Height - border ) - Top - frm.Top ;
							return new System.Drawing.Point( x, y ) ;
						}

						private bool processTouch(
							ref Message _m
						) {
							bool result = false ;

							// Touch is ignored in 3D, when not drawing to the window, while
							// painting or with nothing loaded; returning false leaves the message
							// result untouched in WndProc.
							if ( View3D ) return result ;
							if ( Device != DRAROVEL_Device.gisDeviceWindow ) return result ;
							if ( InPaint ) return result ;
							if ( IsEmpty ) return result ;

							// The low 24 bits of WParam give the number of contacts reported by
							// this message.
							int count = _m.WParam.ToInt32() & 0xFFFFFF ;
							TOUCHINPUT[] inputs = new TOUCHINPUT[ count ] ;
							// A failed read leaves the message unhandled.
							if ( !User32.GetTouchInputInfo(
									_m.LParam,
									count,
									inputs,
									Marshal.SizeOf( typeof( TOUCHINPUT ) )
								)
							) return result ;

							for ( int i = 0; i < count; i++ ) {
								TOUCHINPUT ti = inputs[ i ] ;
								if ( ( ti.dwFlags & 2 ) != 0 ) {        // touch down
									touchDown( ti ) ;
								}
								else if ( ( ti.dwFlags & 1 ) != 0 ) {   // touch move
									// Moves are used only during a pinch, and only the first two
									// inputs of the message are paired, whichever of them moved.
									if ( fMultiTouchCreate && i == 0 )
										touchMove( ti, inputs[ 1 ] ) ;
									else if ( fMultiTouchCreate && i == 1 )
										touchMove( inputs[ 0 ], ti ) ;
								}
								else if ( ( ti.dwFlags & 4 ) != 0 ) {   // touch up
									touchUp( ti ) ;
								}
							}

							// True tells WndProc to set the message result to 1.
							result = true ;
							return result ;
						}

						private void touchDown(
							TOUCHINPUT _ti
						) {
							// Each new contact is appended, so the counter and both lists grow
							// together.
							fTouchCount++ ;
							fmoTouchPoit.Add( touchPointToClient( _ti.x, _ti.y ) ) ;
							fmoTouchID.Add( _ti.dwID ) ;

							if ( fTouchCount == 1 ) {
								fLastTouchEventTime = DateTime.Now ;
							}
							else if ( fTouchCount == 2 ) {
								// DateTime ticks are 100 ns, so 1000000 ticks is 100 ms: a second
								// finger landing within that time of the first starts a pinch, a
								// later one does not.
								if ( ( DateTime.Now - fLastTouchEventTime ).Ticks < 1000000L ) {
									fBegDistTochPoint = fmoTouchPoit[ 0 ] ;
									fEndDistTochPoint = fmoTouchPoit[ 1 ] ;
									// The starting finger distance is the base for the 40 px
									// threshold in touchScale.
									fZoomingLength = touchDistance( fBegDistTochPoint, fEndDistTochPoint ) ;
									fTouchZoomming = false ;
									fMultiTouchCreate = true ;
								}
								else {
									fMultiTouchCreate = false ;
								}
							}
						}

						/// <summary>
						/// Returns 1 until the finger distance first moves more than 40 px from its
						/// start, then makes that distance the base; afterwards the scale is
						/// current distance over base. Example: start 200, fingers at 250 give base
						/// 250 and scale 1; later at 500 the scale is 2.
						/// </summary>
						private double touchScale(
						) {
							double scale ;
							if ( !fTouchZoomming ) {
								scale = touchDistance( fBegDistTochPoint, fEndDistTochPoint ) ;
								if ( Math.Abs( fZoomingLength - scale ) > 40 ) {
									fZoomingLength = touchDistance( fBegDistTochPoint, fEndDistTochPoint ) ;
									fTouchZoomming = true ;
								}
								scale = 1 ;
							}
							else {
								scale = touchDistance( fBegDistTochPoint, fEndDistTochPoint ) / fZoomingLength ;
							}
							return scale ;
						}

						private void touchMove(
							TOUCHINPUT _ti1,
							TOUCHINPUT _ti2
						) {
							// Requires an active pinch with at least two contacts down.
							if ( !( fMultiTouchCreate && fTouchCount > 1 ) ) return ;

							fBegDistTochPoint = touchPointToClient( _ti1.x, _ti1.y ) ;
							fEndDistTochPoint = touchPointToClient( _ti2.x, _ti2.y ) ;

							// A move that puts either finger outside the control's bounds is
							// dropped.
							if ( fBegDistTochPoint.X < 0 || fBegDistTochPoint.X > Width  ||
								fBegDistTochPoint.Y < 0 || fBegDistTochPoint.Y > Height ||
								fEndDistTochPoint.X < 0 || fEndDistTochPoint.X > Width  ||
								fEndDistTochPoint.Y < 0 || fEndDistTochPoint.Y > Height
							) return ;

							double scale = touchScale() ;

							// Stretches the cached image by scale and shifts it so the first
							// finger's start point lands under its current position. Example:
							// start x 100, now 150, scale 2, ClientWidth 400: left = 150 - 200 =
							// -50, right = 150 + 600 = 750, and x 100 maps to -50 + 200 = 150.
							System.Drawing.Rectangle r = LorlaRel.NDK.__Global.MakeRectEx(
								( int )Math.Round( fBegDistTochPoint.X - scale * fmoTouchPoit[ 0 ].X ),
								( int )Math.Round( fBegDistTochPoint.Y - scale * fmoTouchPoit[ 0 ].Y ),
								( int )Math.Round( fBegDistTochPoint.X + scale * ( ClientWidth  - fmoTouchPoit[ 0 ].X ) ),
								( int )Math.Round( fBegDistTochPoint.Y + scale * ( ClientHeight - fmoTouchPoit[ 0 ].Y ) )
							) ;
							stretchDrawOnCanvas( r ) ;
						}

						private void touchUp(
							TOUCHINPUT _ti
						) {
							// Only the lift that ends a two-finger pinch changes the map; other
							// lifts just update the lists.
							if ( fMultiTouchCreate && fTouchCount == 2 ) {
								System.Drawing.Point pt = touchPointToClient( _ti.x, _ti.y ) ;
								// The lifted finger's final position replaces the matching pinch
								// point, matched by contact id.
								if ( _ti.dwID == fmoTouchID[ 0 ] )
									fBegDistTochPoint = pt ;
								else if ( _ti.dwID == fmoTouchID[ 1 ] )
									fEndDistTochPoint = pt ;

								double scale = touchScale() ;

								// Zooms about the map point under the first finger's start,
								// keeping its relative place in the window. Example: scale 2,
								// width 100, rx 0.25 give XMin = ptg.X - 12.5 and XMax = ptg.X +
								// 37.5, half the old width.
								if ( scale != 1 ) {
									// This Lock pairs with the Unlock below under the same scale
									// test, so zoom and recentre are applied together.
									Lock() ;
									double rx = ( double )fmoTouchPoit[ 0 ].X / ClientWidth  ;
									double ry = ( double )fmoTouchPoit[ 0 ].Y / ClientHeight ;
									DRAROVEL_Point ptg = ScreenToMap( fmoTouchPoit[ 0 ] ) ;
									double w = Math.Abs( VisibleExtent.XMax - VisibleExtent.XMin ) ;
									double h = Math.Abs( VisibleExtent.YMax - VisibleExtent.YMin ) ;
									VisibleExtent = LorlaRel.NDK.__Global.GisExtent(
										ptg.X - rx * w / scale,
										ptg.Y - ( 1 - ry ) * h / scale,
										ptg.X + ( 1 - rx ) * w / scale,
										ptg.Y + ry * h / scale
									) ;
								}

								// Pans by how far the first finger moved from its start, moving
								// the screen centre the opposite way so the map follows the
								// finger.
								System.Drawing.Point center = MapToScreen( Center ) ;
								center.X = center.X + ( fmoTouchPoit[ 0 ].X - fBegDistTochPoint.X ) ;
								center.Y = center.Y + ( fmoTouchPoit[ 0 ].Y - fBegDistTochPoint.Y ) ;
								Center = ScreenToMap( center ) ;

								if ( scale != 1 )
									Unlock() ;

								// Marks the pinch as finished so OnMouseUp or OnMouseMove ignores
								// the next mouse event once.
								fTouchDraged = true ;
							}

							// The lists shrink from the end; when fewer than two contacts remain
							// the pinch ends.
							fTouchCount-- ;
							fmoTouchPoit.RemoveAt( fTouchCount ) ;
							fmoTouchID.RemoveAt( fTouchCount ) ;
							if ( fTouchCount < 2 )
								fMultiTouchCreate = false ;
						}

						/// <summary>
						/// Handler for the base ExtentChange: scroll bars are resynced before this
						/// class's ExtentChange subscribers run.
						/// </summary>
						private void msgExtentChanged(
							object _sender,
							EventArgs _e
						) {
							updateScrollBars() ;
							if ( FOnExtentChange != null ) FOnExtentChange( this, _e ) ;
						}

						private void msgEditorChanged(
							object _sender,
							EventArgs _e
						) {
							// Passes the editor's own sender through, unlike the other events
							// raised here, which pass this viewer.
							if ( FOnEditorChange != null ) FOnEditorChange( _sender, _e ) ;
						}

						private void cursorDefault(
						) {
							// Cursors are built from embedded resources; zoom and ZoomEx share one
							// image, as do select and user-defined.
							FCursorDrag = new System.Windows.Forms.Cursor( new System.IO.MemoryStream(
								global::LorlaRel.NDK.Properties.Resources.HANDGRAB
								) ) ;
							FCursorPointer = new System.Windows.Forms.Cursor( new System.IO.MemoryStream(
								global::LorlaRel.NDK.Properties.Resources.HANDPNT
								) ) ;
							FCursorZoom = new System.Windows.Forms.Cursor( new System.IO.MemoryStream(
								global::LorlaRel.NDK.Properties.Resources.HANDZOOM
								) ) ;
							FCursorZoomEx = new System.Windows.Forms.Cursor( new System.IO.MemoryStream(
								global::LorlaRel.NDK.Properties.Resources.HANDZOOM
								) ) ;
							FCursorEdit = new System.Windows.Forms.Cursor( new System.IO.MemoryStream(
								global::LorlaRel.NDK.Properties.Resources.HANDEDIT
								) ) ;
							FCursorUser = new System.Windows.Forms.Cursor( new System.IO.MemoryStream(
								global::LorlaRel.NDK.Properties.Resources.HANDPNT
								) ) ;
							// Each Temp cursor, the one the public properties return, is reset to
							// its default.
							FCursorDragTemp      = FCursorDrag      ;
							FCursorPointerTemp   = FCursorPointer   ;
							FCursorZoomTemp      = FCursorZoom      ;
							FCursorZoomExTemp    = FCursorZoomEx    ;
							FCursorEditTemp      = FCursorEdit      ;
							FCursorUserTemp      = FCursorUser      ;
						}

					#endregion functions private

					#region functions

						/// <summary>
						/// Handles scroll bar input for one axis: _orient 0 is horizontal and 1
						/// vertical, _sign is the code from eventScroll, and _x the new bar value
						/// on the 0..15000 scale.
						/// </summary>
						private void scrollBarShortStep(
							int     _x     ,
							int     _sign  ,
							int     _orient
						) {
							double s ;
							int dx, dy ;
							int d ;
							int value ;
							bool ok ;
							int newPos ;

							if ( IsEmpty ) return ;

							// A graphics object of the control is bound to the canvas for the
							// whole step and released in finally.
							bool recanvas = Canvas.AssignCanvasEx(
								CreateGraphics(),
								ClientRectangle
							) ;
							try {
								if ( _orient == 0 )
									newPos = FHScrollBar.Value ;
								else newPos = FVScrollBar.Value ;

								value = _x  ;
								// Bar values within 4.2% of either end snap to that end; on the
								// 15000 scale that is 630 units, so 14500 becomes 15000 and 500
								// becomes 0.
								if ( Math.Abs( 1.0*(value-15000 ) /
									15000 ) < 0.042
								) value = 15000 ;
								if ( Math.Abs( 1.0*value /
									15000 ) < 0.042
								) value = 0 ;

								if ( _orient == 0 )
									d = ClientWidth ;
								else
									d = ClientHeight ;

								ok = false ;

								// Small steps move a tenth of the client size and large steps nine
								// tenths; codes 6 and 7 move 15000 px, and any other code, such as
								// 8, returns with no move.
								switch ( _sign ) {
									case 0:  s = - d * 0.1 ;   // small decrement
										break ;
									case 1:  s =   d * 0.1 ;   // small increment
										break ;
									case 2:  s = - d * 0.9 ;   // large decrement
										break ;
									case 3:  s =   d * 0.9 ;   // large increment
										break ;
									case 4:  s = value - newPos ;   // thumb position
										ok = true ;
										break ;
									// Thumb tracking holds back AfterVisibleExtentChanged until
									// the thumb is released with code 4.
									case 5:  lockVisibleExtentChange() ;   // thumb track
										s = value - newPos ;
										ok = true ;
										break ;
									case 7:  s = 15000 ;   // last
										break ;
									case 6:  s = -15000 ;   // first
										break ;
									default:    return ;
								}
								// Moves under half a pixel are ignored. For thumb codes the offset
								// comes from the bar value: range 1500 px and value 7500 give a
								// target of 750 px; with Viewport.X * Zoom at 300, dx = -round(300
								// - 750) = 450.
								if ( Math.Abs(s) > 0.5 ) {
									if ( _orient == 0 ) {
										if ( ok ) {
											dx = ( int )
											(
												-Math.Round(
												(
													Viewport.X*Zoom -
													value *
													(
														Math.Abs(
															(
																Extent.XMax - Extent.XMin -
																( ClientWidth / Zoom ) )*Zoom
														) / 15000 )
												)
											)
											);
										}else dx = ( int )( Math.Round(s) );
										dy = 0 ;
										if ( dx != 0 )
											MoveViewport(
												ref dx,
												ref dy
											);
									} else {
										dx = 0 ;
										if ( ok ) {
											dy = ( int )
											(
												-Math.Round(
												(
													Viewport.Y*Zoom -
													value*
													(
														Math.Abs(
															(
																Extent.YMax-Extent.YMin -
																( ClientHeight / Zoom ) )*Zoom
														) / 15000 )
												)
											)
											);
										}else dy = ( int )( Math.Round(s) );
										if ( dy != 0 )
											MoveViewport(
												ref dx,
												ref dy
											);
           }
            }
            // On thumb release the incremental repaint runs right away, because a limit of 0
            // passes its delay check, and the extent event held since tracking began is released.
            if (_sign == 4) {
               if (IncrementalPaint) {
                  if(FIncrementalPaint){
                     FIncrementalPaint = false;
                     }
            FMaxIncrementalTicks = 0;
            this.eventTimerIncremental(this, new PaintEventArgs(Canvas.Canvas, this.ClientRectangle));
            }
            unlockVisibleExtentChange();
            }
            } finally {
            Canvas.ReleaseCanvas(recanvas);
            }
            }

            /// <summary>
            /// Draws the cached image scaled by _zoomFactor about FBegZoomPoint so that point stays
            /// put. Example: ClientWidth 400, factor 2, anchor x 300: zlx = 200, dx = round(100 *
            /// 200 / 400) * 2 = 100, rectangle -300..500, and 300 maps to -300 + 600 = 300.
            /// </summary>
            private void scaleTemporaryImage(
            double _zoomFactor
            ) {
            double zlx;
            double zly;
            int dx;
            int dy;
            zlx = (1.0 * ClientWidth * _zoomFactor - ClientWidth) / 2;
            zly = (1.0 * ClientHeight * _zoomFactor - ClientHeight) / 2;

            dx = (int)(Math.Round((FBegZoomPoint.X - 1.0 * ClientWidth / 2) * zlx / ClientWidth) * 2);
            dy = (int)(Math.Round((FBegZoomPoint.Y - 1.0 * ClientHeight / 2) * zly / ClientHeight) * 2);

            stretchDrawOnCanvas(LorlaRel.NDK.__Global.MakeRectEx(
            (int)(Math.Round(0 - zlx - dx)),
            (int)(Math.Round(0 - zly - dy)),
            (int)(Math.Round(ClientWidth + zlx - dx)),
            (int)(Math.Round(ClientHeight + zly - dy))

            ));
            }

						/// <summary>
						///   Handle a mouse button press in the current mode.
						/// </summary>
						/// <param name="_msg">
						///   mouse message
						/// </param>
						protected void msgButtonDown(
							ref TWMMouse _msg
						) {
							// Nothing to act on when the viewer is empty; in 3D the press goes to
							// the 3D viewer.
							if ( IsEmpty ) return ;

							if ( View3D ) {
								FViewer3D.DoMouseDown( _msg ) ;
								return ;
							}

							// Interrupts work under way first; a viewer that is still busy ignores
							// the press.
							Interrupt() ;
							if ( IsBusy ) return ;

							bool recanvas = Canvas.AssignCanvasEx( CreateGraphics(), ClientRectangle ) ;
							try {
								if ( FMode == DRAROVEL_ViewerMode.gisDrag ) {
									// Drag start: extent events are held back until release, and
									// the viewport is kept to tell later whether it moved.
									FDrag = true ;
									lockVisibleExtentChange() ;
									updateMousePos( _msg.XPos, _msg.YPos ) ;
									FOldTouchCenter = Viewport ;
									NotifySubscribers( 3, null ) ;
								}

								if ( FMode == DRAROVEL_ViewerMode.gisZoom ||
									FMode == DRAROVEL_ViewerMode.gisZoomEx
								) {
									FZoom = true ;
									updateMousePos( _msg.XPos, _msg.YPos ) ;
								}

								if ( FMode == DRAROVEL_ViewerMode.gisZoomEx )
									NotifySubscribers( 4, null ) ;

								if ( FMode == DRAROVEL_ViewerMode.gisEdit ) {
									FEdit = true ;
									updateMousePos( _msg.XPos, _msg.YPos ) ;
									// The second argument is true when Control was not held, since
									// the mouse handlers set bit 16 only for Control.
									Editor.MouseBegin(
										LorlaRel.NDK.__Global.MakePoint( _msg.XPos, _msg.YPos ),
										( 16 & _msg.Keys ) == 0
									) ;
								}
							}
							finally {
								Canvas.ReleaseCanvas( recanvas ) ;
							}
						}

						/// <summary>
						///   Handle a left mouse button press.
						/// </summary>
						protected void msgLButtonDown(
							ref TWMMouse _msg
						) {
							// The per-button handlers act only on window output, outside painting,
							// and when their button is ModeMouseButton.
							if ( Device != DRAROVEL_Device.gisDeviceWindow ) return ;
							if ( InPaint ) return ;
							if ( FModeMouseButton == MouseButtons.Left )
								msgButtonDown( ref _msg ) ;
						}

						/// <summary>
						///   Handle a middle mouse button press.
						/// </summary>
						protected void msgMButtonDown(
							ref TWMMouse _msg
						) {
							if ( Device != DRAROVEL_Device.gisDeviceWindow ) return ;
							if ( InPaint ) return ;
							if ( FModeMouseButton == MouseButtons.Middle )
								msgButtonDown( ref _msg ) ;
						}

						/// <summary>
						///   Handle a right mouse button press.
						/// </summary>
						protected void msgRButtonDown(
							ref TWMMouse _msg
						) {
							if ( Device != DRAROVEL_Device.gisDeviceWindow ) return ;
							if ( InPaint ) return ;
							if ( FModeMouseButton == MouseButtons.Right )
								msgButtonDown( ref _msg ) ;
						}

						/// <summary>
						///   Handle a mouse button release in the current mode.
						/// </summary>
						/// <param name="_msg">
						///   mouse message
						/// </param>
						protected void msgButtonUp(
							ref TWMMouse _msg
						) {
							int    x1, y1, x2, y2 ;
							double dist, diag ;
							System.Drawing.Point p1, p2 ;

							if ( IsEmpty ) return ;
							if ( IsBusy  ) return ;

							if ( View3D ) {
								Viewer3D.DoMouseUp( _msg ) ;
								return ;
							}

							bool recanvas = Canvas.AssignCanvasEx( CreateGraphics(), ClientRectangle ) ;
							try {
								// In select mode a release only recentres on the clicked point,
								// and only when AutoCenter is on.
								if ( FMode == DRAROVEL_ViewerMode.gisSelect ) {
									if ( AutoCenter )
										CenterViewport( ScreenToMap(
											LorlaRel.NDK.__Global.MakePoint( _msg.XPos, _msg.YPos )
										) ) ;
									return ;
								}

								if ( FMode == DRAROVEL_ViewerMode.gisDrag ) {
									if ( !FDrag ) return ;
									FDrag = false ;

									// If the drag moved the map it is recentred on the client
									// centre and repainted under Lock, with the incremental paint
									// forced by zeroing the tick limit; a click without movement
									// only invalidates.
									if ( !LorlaRel.NDK.__Global.GisIsSamePoint( FOldTouchCenter, Viewport ) ) {
										Lock() ;
										try {
											CenterViewport( ScreenToMapEx(
												LorlaRel.NDK.__Global.GisPoint( 1.0 * ClientWidth / 2, 1.0 * ClientHeight / 2 )
											) ) ;
											FIncrementalExtent = VisibleExtent ;
											if ( FullPaint )
												Update() ;
											if ( IncrementalPaint ) {
												if ( FIncrementalPaint )
													FIncrementalPaint = false ;
												FMaxIncrementalTicks = 0 ;
												eventTimerIncremental( this, new PaintEventArgs( Canvas.Canvas, Canvas.ClipRect ) ) ;
											}
										}
										finally {
											Unlock() ;
											NotifySubscribers( 4, null ) ;
										}
										FOldTouchCenter = Viewport ;
									}
									else {
										NotifySubscribers( 4, null ) ;
										Invalidate() ;
									}
									// Releases the extent event held since the press, so one
									// AfterVisibleExtentChanged covers the whole drag.
									unlockVisibleExtentChange() ;
									return ;
								}

								if ( FMode == DRAROVEL_ViewerMode.gisZoom ||
									( FMode == DRAROVEL_ViewerMode.gisZoomEx && !CachedPaint )
								) {
									if ( !FZoom ) return ;
									FZoom = false ;

									// With the end point still unset no frame was drawn and
									// nothing is zoomed; otherwise the last frame is drawn once
									// more before the zoom.
									if ( FEndZoomPoint.X != int.MinValue ) {
										p1 = PointToScreen( FEndZoomPoint ) ;
										p2 = PointToScreen( FBegZoomPoint ) ;
										if ( OSResolution == 144 )
											Canvas.DrawZoomingFrame(
												resize96DpiTo144Dpi( p1.X ), resize96DpiTo144Dpi( p1.Y ),
												resize96DpiTo144Dpi( p2.X ), resize96DpiTo144Dpi( p2.Y )
											) ;
										else
											Canvas.DrawZoomingFrame( p1.X, p1.Y, p2.X, p2.Y ) ;

										// A frame dragged left or up zooms out: Zoom is multiplied
										// by frame diagonal over client diagonal, so on an 800x600
										// client (diagonal 1000) a 100 px drag gives Zoom * 0.1.
										// The new centre is the map centre of the frame reflected
										// through the client centre.
										if ( FEndZoomPoint.X - FBegZoomPoint.X < 0 ||
											FEndZoomPoint.Y - FBegZoomPoint.Y < 0
										) {
											dist = Math.Sqrt(
												Math.Pow( FEndZoomPoint.X - FBegZoomPoint.X, 2 ) +
												Math.Pow( FEndZoomPoint.Y - FBegZoomPoint.Y, 2 )
											) ;
											diag = Math.Sqrt(
												Math.Pow( ClientWidth, 2 ) +
												Math.Pow( ClientHeight, 2 )
											) ;
											if ( FEndZoomPoint.X < FBegZoomPoint.X )
												x1 = ClientWidth - FBegZoomPoint.X ;
											else
												x1 = ClientWidth - FEndZoomPoint.X ;
											if ( FEndZoomPoint.Y < FBegZoomPoint.Y )
												y1 = ClientHeight - FBegZoomPoint.Y ;
											else
												y1 = ClientHeight - FEndZoomPoint.Y ;
											x2 = x1 + Math.Abs( FEndZoomPoint.X - FBegZoomPoint.X ) ;
											y2 = y1 + Math.Abs( FEndZoomPoint.Y - FBegZoomPoint.Y ) ;
											CenterPtg = LorlaRel.NDK.__Global.GisCenterPoint(
												ScreenToMapRect( LorlaRel.NDK.__Global.MakeRect( x1, y1, x2, y2 ) )
											) ;
											Zoom = Zoom * ( dist / diag ) ;
										}
										else {
											// A frame dragged right and down becomes the new
											// visible extent.
											VisibleExtent = ScreenToMapRect( LorlaRel.NDK.__Global.MakeRect(
												FBegZoomPoint.X, FBegZoomPoint.Y,
												FEndZoomPoint.X, FEndZoomPoint.Y
											) ) ;
										}
									}
									return ;
								}

								if ( FMode == DRAROVEL_ViewerMode.gisZoomEx && CachedPaint ) {
									if ( !FZoom ) return ;
									FZoom = false ;
									// Without a move there is no factor to apply.
									if ( FEndZoomPoint.Y == int.MinValue ) return ;

									// Factor is (1 + |dy| / ClientHeight) raised to 10, inverted
									// for upward drags: 50 px on a 500 px client gives 1.1^10 ≈
									// 2.59, or ≈ 0.386 upward. It is applied at once through
									// eventTimerZoomBy.
									FAccZoom = Math.Pow(
										1 + 1.0 * Math.Abs( FEndZoomPoint.Y - FBegZoomPoint.Y ) / ClientHeight,
										10
									) ;
									if ( FEndZoomPoint.Y - FBegZoomPoint.Y < 0 )
										FAccZoom = 1 / FAccZoom ;
									eventTimerZoomBy( this, new EventArgs() ) ;
									NotifySubscribers( 4, null ) ;
									return ;
								}

								if ( FMode == DRAROVEL_ViewerMode.gisEdit ) {
									if ( !FEdit ) return ;

									// The last track line is drawn once more before the editor is
									// told the gesture ended.
									if ( Editor.ShowDraggingTrack &&
										FEndZoomPoint.X != int.MinValue &&
										Canvas.Canvas != null
									) {
										p1 = PointToScreen( FEndZoomPoint ) ;
										p2 = PointToScreen( FBegZoomPoint ) ;
										if ( OSResolution == 144 )
											Canvas.DrawZoomingLine(
												resize96DpiTo144Dpi( p1.X ), resize96DpiTo144Dpi( p1.Y ),
												resize96DpiTo144Dpi( p2.X ), resize96DpiTo144Dpi( p2.Y )
											) ;
										else
											Canvas.DrawZoomingLine( p1.X, p1.Y, p2.X, p2.Y ) ;
									}
									Editor.MouseEnd( LorlaRel.NDK.__Global.MakePoint( _msg.XPos, _msg.YPos ) ) ;
									FEdit = false ;
									return ;
								}
							}
							finally {
								Canvas.ReleaseCanvas( recanvas ) ;
							}
						}

						/// <summary>
						///   Handle a left mouse button release.
						/// </summary>
						protected void msgLButtonUp(
							ref TWMMouse _msg
						) {
							if ( Device != DRAROVEL_Device.gisDeviceWindow ) return ;
							if ( InPaint ) return ;
							if ( FModeMouseButton == MouseButtons.Left )
								msgButtonUp( ref _msg ) ;
						}

						/// <summary>
						///   Handle a middle mouse button release.
						/// </summary>
						protected void msgMButtonUp(
							ref TWMMouse _msg
						) {
							if ( Device != DRAROVEL_Device.gisDeviceWindow ) return ;
							if ( InPaint ) return ;
							if ( FModeMouseButton == MouseButtons.Middle )
								msgButtonUp( ref _msg ) ;
						}

						/// <summary>
						///   Handle a right mouse button release.
						/// </summary>
						protected void msgRButtonUp(
							ref TWMMouse _msg
						) {
							// The context menu is cleared after a right-button gesture and put
							// back in finally on every path, including the early returns.
							ContextMenu menu = ContextMenu ;
							try {
								if ( Device != DRAROVEL_Device.gisDeviceWindow ) return ;
								if ( InPaint ) return ;
								if ( FModeMouseButton == MouseButtons.Right ) {
									msgButtonUp( ref _msg ) ;
									ContextMenu = null ;
								}
							}
							finally {
								ContextMenu = menu ;
							}
						}

						/// <summary>
						///   Handle a mouse move in the current mode.
						/// </summary>
						/// <param name="_msg">
						///   mouse message
						/// </param>
						protected void msgMouseMove(
							ref TWMMouseMove _msg
						) {
							int    dx, dy ;
							double zf ;
							System.Drawing.Point p1, p2 ;
							Random rnd ;

							if ( Device != DRAROVEL_Device.gisDeviceWindow ) return ;
							if ( InPaint ) return ;

							if ( View3D ) {
								Viewer3D.DoMouseMove( _msg ) ;
								return ;
							}

							int x = _msg.XPos ;
							int y = _msg.YPos ;

							// OnMouseMove sets bits 1, 2 and 4 for left, middle and right; with
							// none down any leftover gesture ends.
							if ( ( _msg.Keys & 7 ) == 0 ) {
								FDrag = false ;
								FZoom = false ;
								FEdit = false ;
							}

							bool recanvas = Canvas.AssignCanvasEx( CreateGraphics(), ClientRectangle ) ;
							try {
								if ( FDrag ) {
									// Moves outside the client area are ignored during a drag.
									if ( x < 0 || y < 0 || x > ClientWidth || y > ClientHeight ) return ;
									// Moving the mouse left or up gives positive offsets; the
									// anchor then follows the mouse so each move applies only its
									// own delta.
									dx = FBegZoomPoint.X - x ;
									dy = FBegZoomPoint.Y - y ;
									MoveViewport( ref dx, ref dy ) ;
									updateMousePos( x, y ) ;
									// A quick paint is armed and the full repaint pushed 5000
									// ticks ahead, plus the 600 tick delay, after each drag move.
									FIncrementalPaint = IncrementalPaint ;
									FMaxIncrementalTicks = LorlaRel.RTL.__Global.GetTickCount() + 5000u ;
									return ;
								}

								if ( FMode == DRAROVEL_ViewerMode.gisZoom ||
									( FMode == DRAROVEL_ViewerMode.gisZoomEx && !CachedPaint )
								) {
									if ( !FZoom ) return ;
									Canvas.StartZooming() ;

									// The frame corner is kept inside the client area.
									if ( x < 0 ) x = 0 ;
									if ( y < 0 ) y = 0 ;
									if ( x > Width  ) x = ClientWidth  - 1 ;
									if ( y > Height ) y = ClientHeight - 1 ;

									// The previous frame is drawn once more at its old corners
									// before a new one, and the end point is unset.
									if ( FEndZoomPoint.X != int.MinValue ) {
										p1 = PointToScreen( FEndZoomPoint ) ;
										p2 = PointToScreen( FBegZoomPoint ) ;
										if ( OSResolution == 144 )
											Canvas.DrawZoomingFrame(
												resize96DpiTo144Dpi( p1.X ), resize96DpiTo144Dpi( p1.Y ),
												resize96DpiTo144Dpi( p2.X ), resize96DpiTo144Dpi( p2.Y )
											) ;
										else
											Canvas.DrawZoomingFrame( p1.X, p1.Y, p2.X, p2.Y ) ;
										updateMousePos( FBegZoomPoint.X, FBegZoomPoint.Y ) ;
									}

									// Frames smaller than MinZoomSize along either axis are not
									// drawn, and the end point stays unset.
									if ( Math.Abs( FBegZoomPoint.X - x ) < TwipsToPixels( MinZoomSize ) ) return ;
									if ( Math.Abs( FBegZoomPoint.Y - y ) < TwipsToPixels( MinZoomSize ) ) return ;

									rnd = new Random() ;
									// Each frame is drawn in a random colour below 0xFFFFFF.
									Canvas.ZoomingColor = rnd.Next( 0xFFFFFF ) ;
									p1 = PointToScreen( new System.Drawing.Point( x, y ) ) ;
									p2 = PointToScreen( FBegZoomPoint ) ;
									if ( OSResolution == 144 )
										Canvas.DrawZoomingFrame(
											resize96DpiTo144Dpi( p1.X ), resize96DpiTo144Dpi( p1.Y ),
											resize96DpiTo144Dpi( p2.X ), resize96DpiTo144Dpi( p2.Y )
										) ;
									else
										Canvas.DrawZoomingFrame( p1.X, p1.Y, p2.X, p2.Y ) ;
									FEndZoomPoint.X = x ;
									FEndZoomPoint.Y = y ;
								}

								if ( FMode == DRAROVEL_ViewerMode.gisZoomEx && CachedPaint ) {
									if ( !FZoom ) return ;
									FEndZoomPoint.X = x ;
									FEndZoomPoint.Y = y ;
									// Same factor as on release in msgButtonUp, previewed by
									// scaling the cached image; a factor of exactly 1 is skipped.
									zf = Math.Pow(
										1 + 1.0 * Math.Abs( FEndZoomPoint.Y - FBegZoomPoint.Y ) / ClientHeight,
										10
									) ;
									if ( FEndZoomPoint.Y - FBegZoomPoint.Y < 0 )
										zf = 1 / zf ;
									if ( zf == 1 ) return ;
									scaleTemporaryImage( zf ) ;
									return ;
								}

								// Edit gestures draw the optional track line from the start point
								// the same way as zoom frames, then pass the raw position to the
								// editor.
								if ( FEdit ) {
									if ( Editor.ShowDraggingTrack ) {
										if ( FEndZoomPoint.X != int.MinValue ) {
											if ( Canvas.Canvas != null ) {
												p1 = PointToScreen( FEndZoomPoint ) ;
												p2 = PointToScreen( FBegZoomPoint ) ;
												if ( OSResolution == 144 )
													Canvas.DrawZoomingLine(
														resize96DpiTo144Dpi( p1.X ), resize96DpiTo144Dpi( p1.Y ),
														resize96DpiTo144Dpi( p2.X ), resize96DpiTo144Dpi( p2.Y )
													) ;
												else
													Canvas.DrawZoomingLine( p1.X, p1.Y, p2.X, p2.Y ) ;
											}
											updateMousePos( FBegZoomPoint.X, FBegZoomPoint.Y ) ;
										}
										if ( Canvas.Canvas != null ) {
											rnd = new Random() ;
											Canvas.ZoomingColor = rnd.Next( 0xFFFFFF ) ;
											p1 = PointToScreen( new System.Drawing.Point( x, y ) ) ;
											p2 = PointToScreen( FBegZoomPoint ) ;
											if ( OSResolution == 144 )
												Canvas.DrawZoomingLine(
													resize96DpiTo144Dpi( p1.X ), resize96DpiTo144Dpi( p1.Y ),
													resize96DpiTo144Dpi( p2.X ), resize96DpiTo144Dpi( p2.Y )
												) ;
											else
												Canvas.DrawZoomingLine( p1.X, p1.Y, p2.X, p2.Y ) ;
										}
									}
									FEndZoomPoint.X = x ;
									FEndZoomPoint.Y = y ;
									Editor.MouseMove( LorlaRel.NDK.__Global.MakePoint( _msg.XPos, _msg.YPos ) ) ;
									return ;
								}
							}
							finally {
								Canvas.ReleaseCanvas( recanvas ) ;
							}
						}

						/// <summary>
						///   Handle resizing of the control.
						/// </summary>
						/// <param name="_e">
						///   event arguments
						/// </param>
						protected void msgSize(
							EventArgs _e
						) {
							// Ignored while painting. Keeps the map extent across a resize: the
							// extent stored before the resize is reassigned under Lock, and
							// FVisibleExtent is put back afterwards whatever the assignment did to
							// it.
							if ( InPaint ) return ;

							FIncrementalPaint = IncrementalPaint ;
							if ( FOnResize != null ) FOnResize( this, _e ) ;

							DRAROVEL_Extent ext = FVisibleExtent ;
							Lock() ;
							try {
								FIncrementalExtent = VisibleExtent ;
								VisibleExtent = FVisibleExtent ;
								// Zoom and extent from before the reassignment are recorded so
								// OnPaint can choose between a quick and a full paint.
								FIncrementalZoom = Zoom ;
								FIncrementalPaint = IncrementalPaint ;
							}
							finally {
								Unlock() ;
							}
							FVisibleExtent = ext ;
						}

						/// <summary>
						///   Handle erasing of the background.
						/// </summary>
						/// <param name="_e">
						///   event arguments
						/// </param>
						protected void msgEraseBkgnd(
							PaintEventArgs _e
						) {
							// Erasing only arms a quick paint; no background is drawn here.
							FIncrementalPaint = IncrementalPaint ;
						}

						/// <summary>
						///   Incremental painting timer.
						/// </summary>
						/// <param name="_sender">
						///   event sender
						/// </param>
						/// <param name="_e">
						///   event arguments
						/// </param>
						protected void eventTimerIncremental(
							object _sender,
							EventArgs _e
						) {
							bool skip ;

							// Does nothing without FullPaint.
							if ( !FullPaint ) return ;

							// Skips until 600 ticks have passed since FMaxIncrementalTicks; a
							// limit still in the future also skips.
							if ( LorlaRel.RTL.__Global.GetTickCount() < FMaxIncrementalTicks )
								skip = true ;
							else
								skip = LorlaRel.RTL.__Global.GetTickCount() - FMaxIncrementalTicks < 600u ;
							if ( skip ) return ;

							// No repaint happens while printing to an external device context.
							if ( Device == DRAROVEL_Device.gisDeviceDC ) return ;

							// Stops the timer, records the repaint time, resets the label registry
							// and repaints fully.
							FIncrementalPainter.Enabled = false ;
							FMaxIncrementalTicks = LorlaRel.RTL.__Global.GetTickCount() ;
							LabelsReg.Reset() ;
							Update() ;
						}

						/// <summary>
						///   Zooming timer.
						/// </summary>
						/// <param name="_sender">
						///   event sender
						/// </param>
						/// <param name="_e">
						///   event arguments
						/// </param>
						protected void eventTimerZoomBy(
							object _sender,
							EventArgs _e
						) {
							// Tag holds cTAG(1) while a zoom is applied, so a nested call returns
							// at once; it goes back to cTAG(0) afterwards.
							if ( FZoomPainter.Tag == __Global.cTAG( 1 ) ) return ;

							HourglassPrepare() ;
							try {
								FZoomPainter.Tag = __Global.cTAG( 1 ) ;
								FZoomPainter.Enabled = false ;

								System.Drawing.Rectangle r = MapToScreenRect( VisibleExtent ) ;
								// Same anchor arithmetic as scaleTemporaryImage, with the visible
								// extent's screen rectangle in place of the client size, so the
								// applied view follows the preview about FBegZoomPoint.
								double zlx = ( r.Right  * FAccZoom - r.Right  ) / 2 ;
								double zly = ( r.Bottom * FAccZoom - r.Bottom ) / 2 ;
								int dx = ( int )( Math.Round( ( FBegZoomPoint.X - 1.0 * ClientWidth  / 2 ) * zlx / ClientWidth  ) * 2 ) ;
								int dy = ( int )( Math.Round( ( FBegZoomPoint.Y - 1.0 * ClientHeight / 2 ) * zly / ClientHeight ) * 2 ) ;

								Lock() ;
								try {
									// FAccZoom goes back to 1 so the next ZoomBy starts a new
									// anchor.
									Zoom = Zoom * FAccZoom ;
									FAccZoom = 1 ;
									bool recanvas = Canvas.AssignCanvasEx( CreateGraphics(), ClientRectangle ) ;
									try {
										MoveViewport( ref dx, ref dy ) ;
									}
									finally {
										Canvas.ReleaseCanvas( recanvas ) ;
									}
									CenterPtg = LorlaRel.NDK.__Global.GisCenterPoint( VisibleExtent ) ;
								}
								finally {
									Unlock() ;
									FZoomPainter.Tag = __Global.cTAG( 0 ) ;
								}
							}
							finally {
								HourglassRelease() ;
							}
						}

#endregion functions
#region overides
/// <summary>
/// The 3D viewer is told of the new handle after the base creates it, and of the old one before the
/// base destroys it.
/// </summary>
protected override void CreateHandle() {
base.CreateHandle();
if (this.View3D) {
this.Viewer3D.AfterHandleChange(this.Handle);
}
}
protected override void DestroyHandle() {
if (this.View3D) {
this.Viewer3D.BeforeHandleChange(this.Handle);
}
base.DestroyHandle();
}
/// <summary>
/// Process window messages, including touch input.
/// </summary>
/// <param name="_m">
/// window message
/// </param>
protected override void WndProc(
ref Message _m
) {
// The base handler still runs for touch messages; the result is set to 1 only afterwards, when
// processTouch handled them.
bool handled = false;
if (_m.Msg == 0x0240) // WM_TOUCH
handled = processTouch(ref _m);
base.WndProc(ref _m);
if (handled)
_m.Result = new IntPtr(1);
}
/// <summary>
/// Paint layers background.
/// </summary>
/// <param name="_e">
/// information about the control paint event.
/// </param>
protected override void OnPaintBackground(
PaintEventArgs _e
) {
msgEraseBkgnd(_e);
}
/// <summary>
/// Paint layers.
/// </summary>
/// <param name="_e">
/// information about the control paint event.
/// </param>
protected override void OnPaint(
PaintEventArgs _e
) {
try {
// Nothing is painted while locked, while printing to an external device context, or when either side is 3 px or less.
if (this.IsLocked) return;

if (Device == DRAROVEL_Device.gisDeviceDC) return;

if (this.View3D) {
FViewer3D.Paint();
return;
}
if (this.Height <= 3) return;
if (this.Width <= 3) return;
// Scroll bars are resynced on each 2D paint.
updateScrollBars();
// A pan with unchanged zoom and a quick paint armed draws only PaintMinimum and starts the timer
// for a delayed full repaint; anything else paints fully at once.
if (FIncrementalPaint && !LorlaRel.NDK.__Global.GisIsSameExtent(this.VisibleExtent, FIncrementalExtent) && FIncrementalZoom == this.Zoom) {
HourglassPrepare();
try {
PaintMinimum(_e);
}
finally {
HourglassRelease();
}
// The delay base moves to now unless a drag has pushed it further ahead.
if (LorlaRel.RTL.__Global.GetTickCount() > FMaxIncrementalTicks)
FMaxIncrementalTicks = LorlaRel.RTL.__Global.GetTickCount();
FIncrementalPainter.Enabled = true;
FIncrementalPaint = false ;
} else {
HourglassPrepare();
try {
PaintFull(_e);
FIncrementalPaint = false ;
}
finally {
HourglassRelease();
}
}
// Fires with the extent from before this paint, then records the new extent and zoom as the
// baseline for the next paint.
fireAfterVisibleExtentChanged (FIncrementalExtent) ;
FIncrementalExtent = this.VisibleExtent ;
FIncrementalZoom= this.Zoom;
}
catch (Exception ex) {
// Paint errors are reported through notifyPaintExceptionEvent instead of leaving OnPaint.
notifyPaintExceptionEvent("", ex) ;
}
}
/// <summary>
/// Resize the control.
/// </summary>
/// <param name="_e">
/// information about the control paint event.
/// </param>
protected override void OnResize(
EventArgs _e
) {
base.OnResize( _e ) ;
msgSize( _e ) ;
}
/// <summary>
/// Raises the MouseDown event.
/// </summary>
/// <param name="_e">
/// information about the control mouse event.
/// </param>
protected override void OnMouseDown(
MouseEventArgs _e
) {
// Mouse input is ignored during a pinch; the base MouseDown is raised only after that check.
if (fMultiTouchCreate ) return;
base.OnMouseDown( _e ) ;
if ( Device != DRAROVEL_Device.gisDeviceWindow ) return ;

if (InPaint) return ;

TWMMouse  Msg = new TWMMouse ();

try
 {
Msg.XPos = _e.X  ;
Msg.YPos = _e.Y  ;
// Keys carries the bits read by the handlers: Control and Shift set 8, Control also 16, and left,
// middle and right buttons set 1, 2 and 4.
Msg.Keys = 0 ;

if((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control)!=0) {
Msg.Keys = ( Msg.Keys | 8 )  ;
}

if((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift)!=0) {
Msg.Keys = ( Msg.Keys | 8 )  ;
}

if((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control)!=0) {
Msg.Keys = ( Msg.Keys | 16 )  ;
}

if((System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Left)!=0) {
Msg.Keys = ( Msg.Keys | 1 )  ;
}

if((System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Right)!=0) {
Msg.Keys = ( Msg.Keys | 4 )  ;
}

if((System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Middle)!=0) {
Msg.Keys = ( Msg.Keys | 2 )  ;
}

// Only presses of the left, middle or right button are passed on.
switch ( _e.Button ) {
case MouseButtons.Left:
msgLButtonDown( ref Msg ) ;
break;
case MouseButtons.Middle:
msgMButtonDown( ref Msg ) ;
break;
case MouseButtons.Right:
msgRButtonDown( ref Msg ) ;
break;

}
}
 finally { freeObject( ref Msg ); }}
/// <summary>
/// Raises the MouseUp event.
/// </summary>
/// <param name="_e">
/// information about the control mouse event.
/// </param>
protected override void OnMouseUp(
MouseEventArgs _e
) {
if (fMultiTouchCreate ) return;
// The first mouse event after a pinch ends is swallowed without raising the base event.
if (fTouchDraged ) {
fTouchDraged = false ;
return ;
}
// base.OnMouseUp sits in finally, so MouseUp is raised after handling even on the returns inside
// this block.
try {
if ( Device != DRAROVEL_Device.gisDeviceWindow ) return ;

if (InPaint ) return ;

TWMMouse  Msg = new TWMMouse ();

try
 {
Msg.XPos = _e.X  ;
Msg.YPos = _e.Y  ;

Msg.Keys = 0 ;

if((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control)!=0) {
Msg.Keys = ( Msg.Keys | 8 )  ;
}

if((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift)!=0) {
Msg.Keys = ( Msg.Keys | 8 )  ;
}

if((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control)!=0) {
Msg.Keys = ( Msg.Keys | 16 )  ;
}

if((System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Left)!=0) {
Msg.Keys = ( Msg.Keys | 1 )  ;
}

if((System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Right)!=0) {
Msg.Keys = ( Msg.Keys | 4 )  ;
}

if((System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Middle)!=0) {
Msg.Keys = ( Msg.Keys | 2 )  ;
}

switch ( _e.Button ) {
case MouseButtons.Left:
msgLButtonUp( ref Msg ) ;
break;
case MouseButtons.Middle:
msgMButtonUp( ref Msg ) ;
break;
case MouseButtons.Right:
msgRButtonUp( ref Msg ) ;
break;

}
}
 finally { freeObject( ref Msg ); }} finally {
base.OnMouseUp( _e ) ;
}
}
/// <summary>
/// Raises the MouseMove event.
/// </summary>
/// <param name="_e">
/// information about the control mouse event.
/// </param>
protected override void OnMouseMove(
MouseEventArgs _e
) {
if (fMultiTouchCreate ) return;
if (fTouchDraged ) {
fTouchDraged = false ;
return ;
}
try {
if ( Device != DRAROVEL_Device.gisDeviceWindow ) return ;

if (InPaint ) return ;

TWMMouseMove  Msg = new TWMMouseMove ();

try
 {
Msg.XPos = _e.X  ;
Msg.YPos = _e.Y  ;
Msg.Keys = 0 ;

if((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control)!=0) {
Msg.Keys = ( Msg.Keys | 8 )  ;
}

if((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift)!=0) {
Msg.Keys = ( Msg.Keys | 8 )  ;
}

if((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control)!=0) {
Msg.Keys = ( Msg.Keys | 16 )  ;
}

if((System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Left)!=0) {
Msg.Keys = ( Msg.Keys | 1 )  ;
}

if((System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Right)!=0) {
Msg.Keys = ( Msg.Keys | 4 )  ;
}

if((System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Middle)!=0) {
Msg.Keys = ( Msg.Keys | 2 )  ;
}

msgMouseMove( ref Msg ) ;
}
 finally { freeObject( ref Msg ); }} finally {
base.OnMouseMove( _e ) ;
}
}
/// <summary>
/// Raise the DoubleClick event.
/// </summary>
/// <param name="_e">
/// information.
/// </param>
protected override void OnDoubleClick(
EventArgs _e
)
{
base.OnDoubleClick( _e ) ;
}

/// <summary>
/// The event is raised when a key is pressed down while
/// the control has focus.
/// </summary>
/// <param name="_e">
///   event arguments
/// </param>
protected override void OnKeyDown(
KeyEventArgs _e
) {
 // KeyDownEx handlers run first; if one sets Handled, the base handler and the standard KeyDown
 // event it raises are skipped. KeyPress and KeyUp below follow the same rule.
 if (FOnKeyDown != null) {
FOnKeyDown( this, _e ) ;
if (_e.Handled) return ;
}
base.OnKeyDown( _e ) ;
}

/// <summary>
/// The event is raised when a character key is pressed down
/// while the control has focus.
/// </summary>
/// <param name="_e">
///   event arguments
/// </param>
protected override void OnKeyPress(
KeyPressEventArgs _e
) {
if (FOnKeyPress != null) {
FOnKeyPress( this, _e ) ;
if (_e.Handled) return ;
}
base.OnKeyPress( _e ) ;
}

/// <summary>
/// The event is raised when a key is up, while the control has
/// focus
/// </summary>
/// <param name="_e">
///   event arguments
/// </param>
protected override void OnKeyUp(
KeyEventArgs _e
) {
if (FOnKeyUp != null) {
FOnKeyUp( this, _e ) ;
if (_e.Handled) return ;
}
base.OnKeyUp( _e ) ;
}

/// <summary>
/// Scroll event of Scrollbar.
/// </summary>
/// <param name="_sender">
///   event sender
/// </param>
/// <param name="_e">
///   event arguments
/// </param>
protected void eventScroll(
object _sender,
ScrollEventArgs _e
) {
  // Events that do not move the thumb are dropped, except the thumb release. EndScroll is
  // given code 8, which scrollBarShortStep ignores.
  if (_e.OldValue == _e.NewValue && _e.Type != ScrollEventType.ThumbPosition) return;
  // Maps the scroll type to the codes scrollBarShortStep switches on; unlisted types are dropped.
  int stype;
      switch (_e.Type) {
          case ScrollEventType.SmallDecrement: stype = 0; break;
          case ScrollEventType.SmallIncrement: stype = 1; break;
          case ScrollEventType.LargeDecrement: stype = 2; break;
          case ScrollEventType.LargeIncrement: stype = 3; break;
          case ScrollEventType.ThumbPosition: stype = 4; break;
          case ScrollEventType.ThumbTrack: stype = 5; break;
          case ScrollEventType.First: stype = 6; break;
          case ScrollEventType.Last: stype = 7; break;
          case ScrollEventType.EndScroll: stype = 8; break;
          default: return;
      }
      // NewValue is passed as the bar value on the 0..15000 scale.
      if (_e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
          scrollBarShortStep(_e.NewValue, stype, 0);
      else if (_e.ScrollOrientation == ScrollOrientation.VerticalScroll)
          scrollBarShortStep(_e.NewValue, stype, 1);
}

		/// <summary>
		/// Class creator.
		/// </summary>
		public DRAROVEL_ViewerWnd() : base() {
			// The defaults that the properties declare. AfterVisibleExtentChanged is held back
			// only while a gesture runs.
			FModeMouseButton = MouseButtons.Left ;
			FMinZoomSize = -5 ;
			FStateVisibleExtent.HandleEvents = true ;

			// WinForms timers start disabled; OnPaint and ZoomBy enable these.
			FIncrementalPainter = new Timer() ;
			FIncrementalPainter.Tick += new EventHandler(this.eventTimerIncremental);
			FZoomPainter = new Timer() ;
			FZoomPainter.Tick += new EventHandler(this.eventTimerZoomBy);

			// The bars stay hidden until ScrollBars shows them. They are placed at the bottom and
			// right edges, whose places getClientRectangle reads once any bar is on.
			FHScrollBar = new HScrollBar() ;
			FVScrollBar = new VScrollBar() ;
			FHScrollBar.SetBounds( 0, ClientSize.Height - FHScrollBar.Height, ClientSize.Width - FVScrollBar.Width, FHScrollBar.Height ) ;
			FVScrollBar.SetBounds( ClientSize.Width - FVScrollBar.Width, 0, FVScrollBar.Width, ClientSize.Height - FHScrollBar.Height ) ;
			FHScrollBar.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom ;
			FVScrollBar.Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom ;
			FHScrollBar.Visible = false ;
			FVScrollBar.Visible = false ;
			FHScrollBar.Scroll += new ScrollEventHandler(this.eventScroll);
			FVScrollBar.Scroll += new ScrollEventHandler(this.eventScroll);
			Controls.Add( FHScrollBar ) ;
			Controls.Add( FVScrollBar ) ;

			// Editor and base extent changes are relayed through msgEditorChanged and
			// msgExtentChanged; doDestroy removes both.
			Editor.Change += new EventHandler(this.msgEditorChanged);

			base.ExtentChange += new EventHandler(this.msgExtentChanged);
		}

		/// <summary>
		/// Free the instance.
		/// </summary>
		protected override void doDestroy() {
			// Frees the 3D viewer, the base cursors and the timers, unhooking timer ticks first,
			// then drops the editor and extent subscriptions before the base teardown.
			freeObject( ref FViewer3D ) ;
			if (FCursorDrag != null)
				freeObject( ref FCursorDrag );
			if (FCursorPointer != null)
				freeObject( ref FCursorPointer );
			if (FCursorZoom != null)
				freeObject( ref FCursorZoom );
			if (FCursorZoomEx != null)
				freeObject( ref FCursorZoomEx );
			if (FCursorEdit != null)
				freeObject( ref FCursorEdit );
			if (FCursorUser != null)
				freeObject( ref FCursorUser );
			if (FIncrementalPainter != null) {
				FIncrementalPainter.Tick -= new EventHandler(this.eventTimerIncremental);
				freeObject( ref FIncrementalPainter );
			}
			if (FZoomPainter != null) {
				FZoomPainter.Tick -= new EventHandler(this.eventTimerZoomBy);
				freeObject( ref FZoomPainter );
			}
			if (FTouchTimer != null) {
				freeObject( ref FTouchTimer );
			}

			Editor.Change -= new EventHandler(this.msgEditorChanged);

			base.ExtentChange -= new EventHandler(this.msgExtentChanged);
			base.doDestroy();
		}

		/// <summary>
		/// Force an entire repaint.
		/// </summary>
		public override void Update() {
			// In 3D on a window the 3D viewer repaints itself instead of the base.
			if (this.View3D && (Device == DRAROVEL_Device.gisDeviceWindow)) {
				Viewer3D.Update();
			} else {
			base.Update();
			}
		}

		/// <summary>
		///   Force closing a current project.
		/// </summary>
		public override void Close() {
			// The 3D viewer is freed before the project closes.
			freeObject( ref FViewer3D ) ;
			base.Close() ;
		}

		public override void FullExtent() {
			base.FullExtent();
			// FVisibleExtent is refreshed only when the resulting zoom is positive.
			if (this.Zoom <= 0.0) return;
			FVisibleExtent = VisibleExtent;
		}

		/// <summary>
		///   Print the contents of the viewer.
		/// </summary>
		public override void Print() {
			base.Print();
		}

		/// <summary>
		///   Print the contents of the viewer.
		/// </summary>
		/// <param name="_printer">
		///   document in which the viewer may print its contents
		/// </param>
		public override void Print(
			PrintDocument _printer
		) {
			base.Print( _printer ) ;
		}

		/// <summary>
		///   Repaint only the properly layers and not the background.
		/// </summary>
		public override void Reposition() {
			base.Reposition() ;
			// Keeps the extent that msgSize restores up to date.
			FVisibleExtent = VisibleExtent;
		}

		public override void MoveViewport(
			ref int _dx,
			ref int _dy
		) {
			LorlaRel.RTL.TSystemRect wrect = default( LorlaRel.RTL.TSystemRect ) ;

			// The base may change _dx and _dy through ref, so the test below uses the offsets it
			// actually applied.
			base.MoveViewport( ref _dx, ref _dy ) ;

			if ( (_dx != 0) || (_dy != 0) ) {
				FIncrementalPaint =  IncrementalPaint ;
				// When unlocked and a partial paint mode applies, the window contents are scrolled
				// by the move and only the exposed strip is invalidated; otherwise everything
				// repaints.
				if ( !IsLocked && ( !FullPaint || FIncrementalPaint ) ) {
					Rectangle r = Canvas.ClipRect ;
					wrect.Left   = r.Left   ;
					wrect.Top    = r.Top    ;
					wrect.Right  = r.Right  ;
					wrect.Bottom = r.Bottom ;
					// SW_INVALIDATE | SW_ERASE
					LorlaRel.RTL.Windows.ScrollWindowEx( Handle, -_dx, -_dy, 0, ref wrect, 0, 0, 6u ) ;
				}
				else {
					Update() ;
				}
				// Centre and stored extent follow each actual move.
				CenterPtg = LorlaRel.NDK.__Global.GisCenterPoint( VisibleExtent ) ;

				FVisibleExtent = VisibleExtent ;
			}
		}

		/// <summary>
		///   Rescale only the properly layers and not the background.
		/// </summary>
		/// <param name="_zm">
		///   new zoom value
		/// </param>
		/// <param name="_x">
		///   old zoom point, x
		/// </param>
		/// <param name="_y">
		///   old zoom point, y
		/// </param>
		public void ZoomBy(
			double _zm,
			int _x,
			int _y
		) {
			// Three preview steps by default.
			ZoomBy(_zm, _x, _y, 3);
		}

		/// <summary>
		///   Rescale only the properly layers and not the background.
		/// </summary>
		/// <param name="_zm">
		///   new zoom value
		/// </param>
		/// <param name="_x">
		///   old zoom point, x
		/// </param>
		/// <param name="_y">
		///   old zoom point, y
		/// </param>
		/// <param name="_steps">
		///   number of zoom steps
		/// </param>
		public void ZoomBy(
			double _zm,
			int _x,
			int _y,
			int _steps
		) {
			int     i, sc ;
			double  s, zu, zm ;

			// Only window output can zoom.
			if ( Device != DRAROVEL_Device.gisDeviceWindow  ) return ;

 HourglassPrepare();
			try {
				FZoomPainter.Enabled = false ;

				// The first call of a burst fixes the anchor; 1.00001 marks a zoom as pending
				// while staying close to 1, so later calls keep that anchor until eventTimerZoomBy
				// resets the factor.
				if ( FAccZoom == 1.0 ) {
					FBegZoomPoint.X = _x ;
					FBegZoomPoint.Y = _y ;
					FAccZoom = 1.00001 ;
				}

				// Negative factors are clamped to 0 for the cached preview.
				zm = Math.Max( 0, _zm ) ;

				if ( CachedPaint ) {

					// Steps from the pending factor s to s * zm in equal parts: s ≈ 1, zm 2 and 3
					// steps give 1.33, 1.67 and 2.0. Only factors between 0.001 and 100 are
					// previewed, but the last one stays pending either way.
					s = FAccZoom ;
					zu = ( zm - 1 ) / Math.Max( 1, _steps ) ;
					sc = Math.Max( 1, _steps ) ;

					for ( i = 1 ; i <= sc ; i++ ) {
						FAccZoom = s * ( 1 + i * zu ) ;
						if ( ( FAccZoom > 0.001 ) &&
							( FAccZoom < 100 )
						)
							scaleTemporaryImage( FAccZoom );
					}

					// The timer later calls eventTimerZoomBy to apply the pending factor, so quick
					// repeated calls add up to one real zoom.
					FZoomPainter.Enabled = true ;

				}
				else {
					// Without cached paint the factor is multiplied in and applied at once.
					FAccZoom = FAccZoom * _zm ;
					eventTimerZoomBy(this, new EventArgs() ) ;
				}
			}
			finally {
				HourglassRelease();
			}
		}

		///<summary>
		///   Test if View3D is capable on this system.
		///</summary>
		///<returns>
		///   True, if ok; otherwise False.
		///</returns>
		public bool View3DCapable() {
			bool result = true ;

			// Already being in 3D counts as capable without a check.
			if ( View3D ) return result ;

			result = __Global.GisCheck3DCapability( Handle ) ;
			return result ;
		}

#endregion overides
#region props
/// <summary>
/// Viewer3D.
/// </summary>
[Browsable( false )]
public DRAROVEL_Viewer3D Viewer3D {
get{
return FViewer3D ;
}
 }
/// <summary>
/// 3D mode.
/// </summary>
[Browsable( false )]
public bool View3D {
get{
return viewer3DExists() ;
}
set {
// Assigning true creates the 3D viewer and false frees it and returns to 2D; repeating the current
// value does nothing.
setViewer3D( value ) ;
}
 }
/// <summary>
/// Viewer mode (mouse action).
/// </summary>
[DefaultValue(DRAROVEL_ViewerMode.gisSelect)]
public DRAROVEL_ViewerMode Mode {
get{
return FMode ;
}
set {
// Goes through setMode, which raises ModeChange on each assignment.
setMode( value ) ;
}
 }
/// <summary>
/// Mouse button used for mode operations.
/// </summary>
[DefaultValue(System.Windows.Forms.MouseButtons.Left)]
public System.Windows.Forms.MouseButtons ModeMouseButton {
get{
return FModeMouseButton;
}
set {
FModeMouseButton = value ;
}
 }
/// <summary>
/// Cursor for drag mode.
/// </summary>
[Browsable( false )]
public System.Windows.Forms.Cursor CursorForDrag {
get{
// Getters return the Temp cursor, the one setMode applies.
return FCursorDragTemp;
}
set {
setCursorForDrag( value ) ;
}
 }
/// <summary>
/// Cursor for select mode.
/// </summary>
[Browsable( false )]
public System.Windows.Forms.Cursor CursorForSelect {
get{
return FCursorPointerTemp;
}
set {
setCursorForSelect( value ) ;
}
 }
/// <summary>
/// Cursor for zoom mode.
/// </summary>
[Browsable( false )]
public System.Windows.Forms.Cursor CursorForZoom {
get{
return FCursorZoomTemp;
}
set {
setCursorForZoom( value ) ;
}
 }
/// <summary>
/// Cursor for zoomEx mode.
/// </summary>
[Browsable( false )]
public System.Windows.Forms.Cursor CursorForZoomEx {
get{
return FCursorZoomExTemp;
}
set {
setCursorForZoomEx( value ) ;
}
 }
/// <summary>
/// Cursor for edit mode.
/// </summary>
[Browsable( false )]
public System.Windows.Forms.Cursor CursorForEdit {
get{
return FCursorEditTemp;
}
set {
setCursorForEdit( value ) ;
}
 }
/// <summary>
/// Cursor for UserDefined mode.
/// </summary>
[Browsable( false )]
public System.Windows.Forms.Cursor CursorForUserDefined {
get{
return FCursorUserTemp;
}
set {
setCursorForUserDefined( value ) ;
}
 }
/// <summary>
/// Min zoom rectangle size limit.
/// </summary>
[DefaultValue(-5)]
public int MinZoomSize {
get{
return FMinZoomSize;
}
set {
FMinZoomSize = value ;
}
 }
/// <summary>
/// Scroll bars
/// </summary>
[DefaultValue(System.Windows.Forms.ScrollBars.None)]
		public System.Windows.Forms.ScrollBars ScrollBars {
	      get{
		      return FScrollBars ;
	      }
	      set {
				// Goes through setScrollBars, which ignores the value on Mono on Mac.
				setScrollBars( value ) ;
	      }
	     }

		/// <summary>
		/// Center on click in select mode.
		/// </summary>
		[DefaultValue(false)]
		public bool AutoCenter {
			get {
				return FAutoCenter ;
			}
			set {
				FAutoCenter = value ;
			}
		}
#endregion props

#region events

		/// <summary>
		///   Event fired when a key is pressed.
		/// </summary>
		public event KeyEventHandler KeyDownEx {
			add{
				// Handlers are kept in the protected FOnKeyDown field, which OnKeyDown invokes;
				// the other events below are stored the same way.
				FOnKeyDown = (KeyEventHandler)Delegate.Combine(FOnKeyDown, value);
			}
			remove{
				FOnKeyDown = (KeyEventHandler)Delegate.Remove(FOnKeyDown, value);
			}
		}

		/// <summary>
		///   Event fired when a key is pressed.
		/// </summary>
		public event KeyPressEventHandler KeyPressEx {
			add{
				FOnKeyPress = (KeyPressEventHandler)Delegate.Combine(FOnKeyPress, value);
			}
			remove{
				FOnKeyPress = (KeyPressEventHandler)Delegate.Remove(FOnKeyPress, value);
			}
		}

		/// <summary>
		///   Event fired when a key is released.
		/// </summary>
		public event KeyEventHandler KeyUpEx {
			add{
				FOnKeyUp = (KeyEventHandler)Delegate.Combine(FOnKeyUp, value);
			}
			remove{
				FOnKeyUp = (KeyEventHandler)Delegate.Remove(FOnKeyUp, value);
			}
		}

		/// <summary>
		///   Event fired when the viewer is resized.
		/// </summary>
		public new event EventHandler Resize {
			add{
				// Hides Control.Resize: subscriptions through this type go to FOnResize, raised
				// from msgSize, while one made through a base-typed reference still reaches
				// Control.Resize.
				FOnResize = (EventHandler)Delegate.Combine(FOnResize, value);
			}
			remove{
				FOnResize = (EventHandler)Delegate.Remove(FOnResize, value);
			}
		}

		/// <summary>
		///   Event fired when the current VisibleExtent is changed.
		/// </summary>
		public event EventHandler ExtentChange {
			add{
				// Raised from msgExtentChanged after the scroll bars are resynced.
				FOnExtentChange = (EventHandler)Delegate.Combine(FOnExtentChange, value);
			}
			remove{
				FOnExtentChange = (EventHandler)Delegate.Remove(FOnExtentChange, value);
			}
		}

		/// <summary>
		///   Event fired after Update, before Editor screen refreshing.
		/// </summary>
		public event EventHandler EditorChange {
			add{
				FOnEditorChange = (EventHandler)Delegate.Combine(FOnEditorChange, value);
			}
			remove{
				FOnEditorChange = (EventHandler)Delegate.Remove(FOnEditorChange, value);
			}
		}

		/// <summary>
		///   Event fired when Mode is changed.
		/// </summary>
		public event EventHandler ModeChange {
			add{
				FOnModeChange = (EventHandler)Delegate.Combine(FOnModeChange, value);
			}
			remove{
				FOnModeChange = (EventHandler)Delegate.Remove(FOnModeChange, value);
			}
		}

		/// <summary>
		///   Event fired after current VisibleExtent is changed and finished.
		/// </summary>
		public event EventHandler AfterVisibleExtentChanged {
			add{
				// Raised through fireAfterVisibleExtentChanged, at most once per gesture and only
				// when the extent actually changed.
				FOnAfterVisibleExtentChanged = (EventHandler)Delegate.Combine(FOnAfterVisibleExtentChanged, value);
			}
			remove{
				FOnAfterVisibleExtentChanged = (EventHandler)Delegate.Remove(FOnAfterVisibleExtentChanged, value);
			}
		}
#endregion events

/// <summary>
/// Reads the LogPixels setting from the current user's Control Panel\Desktop key and returns it, or
/// 0 when the key or value is missing or is not an int.
/// </summary>
private int OSVersion()
{

Microsoft.Win32.RegistryKey regKey = null;
Microsoft.Win32.RegistryKey regRoot = null;

string[] sa;
int i, result;
result = 0;

try
   {
   try
   {
   // Any exception, including the null key when the subkey is missing, leaves the result at 0.
   regRoot = Microsoft.Win32.Registry.CurrentUser;
   regKey = regRoot.OpenSubKey("Control Panel\\Desktop");

   sa = regKey.GetValueNames();
   for (i = 0; i <= sa.Length-1; i++)
       if (sa[i] == "LogPixels")
       {
       result = (int)regKey.GetValue(sa[i]);
       break;
       }
   }
   catch (Exception) { result=0; }
   }
 finally {
// Both keys are closed on every path.
if ( regKey != null ) regKey.Close() ;
if ( regRoot != null ) regRoot.Close() ;
}
return result;
}
}
}
