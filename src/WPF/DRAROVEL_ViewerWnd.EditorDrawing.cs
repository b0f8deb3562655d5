/*
 * Hit-tests, edits and draws the shape under edit in the viewer window. EDITOR_OverPart projects a
 * map point onto the segments of the editor's current part, and EDITOR_InsertNode turns the
 * nearest projection into a new selected vertex. EDITOR_AddNextNode chains a vertex after the
 * current selection. The drawing methods read editorShape, keep only vertices inside
 * VisibleExtent, and each adds a new DrawingVisual, clipped to the size of editorViewerBmp, to
 * editorCanvas, whose T_drawingElement hosts them as children. EDITOR_CreateImage renders
 * editorViewerBmp into a BitmapImage and records the map extent it covers.
 */
#define MODE_NET_WPF

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace LorlaRel.NDK.WPF
{
	#region DRAROVEL_ViewerWnd

	/// <summary>
	/// DRAROVEL_ViewerWnd provides a standard interface for visualization
	/// of the GIS layer.
	/// </summary>
	public partial class DRAROVEL_ViewerWnd
		: Panel,
		IGIS_ViewerWnd
	{
		#region Editor support

		/// <summary>
		/// Walks each segment of part Editor.Part and keeps the closest projection of _pt that
		/// falls inside the segment's span. _ptidx is set to the index of the segment's end vertex,
		/// which is the insert position between its two ends. If no projection lands inside any
		/// segment, the ref outputs keep the caller's values. For example, segment (0,0)-(10,0) and
		/// _pt (4,3) give t=0, tk=0 and a projection of (4,0) at distance 3.
		/// </summary>
		private void EDITOR_OverPart( DRAROVEL_Point3D _pt, ref int _part, ref int _ptidx, ref DRAROVEL_Point3D _res )
		{
			DRAROVEL_Point3D tres = new DRAROVEL_Point3D();

			// The starting minimum of 1e10 means a segment only counts when its distance is below
			// that.
			double dmin = Math.Pow( 10, 10 );
			double d;

			DRAROVEL_Point3D p1;
			DRAROVEL_Point3D p2;

			int part = this.Editor.Part;
			int pi;

			for ( pi = 0; pi <= editorShape.GetPartSize( part ) - 2; pi++ )
			{
				p1 = editorShape.GetPoint3D( part, pi );
				p2 = editorShape.GetPoint3D( part, ( pi + 1 ) );

				if ( p1.X == p2.X )   // vertical line
				{
					// The ends are ordered by Y so the range test below works; tres serves as the
					// swap temporary before it is overwritten.
					if ( p1.Y > p2.Y )
					{
						tres = p1;
						p1 = p2;
						p2 = tres;
					}
					tres.X = p1.X;
					tres.Y = _pt.Y;

					if ( ( tres.Y < p1.Y ) || ( tres.Y > p2.Y ) )
						continue;// out of scope

					// Z is interpolated along Y. When both ends share Y, p1.Z is used so there is
					// no division by zero.
					tres.Z = ( p1.Y == p2.Y ) ? p1.Z : p1.Z + ( p2.Z - p1.Z ) * ( tres.Y - p1.Y ) / ( p2.Y - p1.Y );

					// On a vertical segment the projection keeps _pt.Y, so the distance is just
					// the horizontal gap.
					d = Math.Abs( _pt.X - tres.X );
				}
				else // other
				{
					// The ends are ordered by X for the range test. The swap does not change pi,
					// so _ptidx still refers to the stored vertex order.
					if ( p1.X > p2.X )
					{
						tres = p1;
						p1 = p2;
						p2 = tres;
					}
					// The segment's line is written as y = t*x + tk; substituting x = p1.X gives
					// back p1.Y.
					double t = ( p1.Y - p2.Y ) / ( p1.X - p2.X );
					double tk = ( p1.X * p2.Y - p2.X * p1.Y ) / ( p1.X - p2.X );
					// These give the foot of the perpendicular from _pt onto that line, ((x0 +
					// t(y0 - tk)) / (1+t²), (t*x0 + t²*y0 + tk) / (1+t²)).
					tres.X = ( t * _pt.Y + _pt.X - t * tk ) / ( t * t + 1 );
					tres.Y = ( t * t * _pt.Y + t * _pt.X + tk ) / ( t * t + 1 ); 

					// A foot lying beyond either end means _pt is not beside this segment, so the
					// segment is ignored.
					if ( ( tres.X < p1.X ) || ( tres.X > p2.X ) )
						continue;// out of scope

					tres.Z = p1.Z + ( p2.Z - p1.Z ) * ( tres.X - p1.X ) / ( p2.X - p1.X );

					d = Math.Sqrt( Math.Pow( _pt.X - tres.X, 2 ) + Math.Pow( _pt.Y - tres.Y, 2 ) );
				}
				// The comparison is strict, so on a tie the earlier segment keeps the match.
				if ( d < dmin )
				{
					dmin = d;
					_part = part;
					_ptidx = pi + 1;
					_res = tres;
				}
			}
		}

		/// <summary>
		/// Inserting at _ptidx puts the projected point between the matched segment's two ends, and
		/// the new vertex becomes the selected point.
		/// </summary>
		private void EDITOR_InsertNode( DRAROVEL_Point3D _pt, ref int _part, ref int _ptidx, ref DRAROVEL_Point3D _res )
		{
			this.EDITOR_OverPart( _pt, ref _part, ref _ptidx, ref _res );

			this.Editor.InsertPoint( _ptidx, _res );
			editorSelectedPoint = _ptidx;
		}

		/// <summary>
		/// Inserts after the selected vertex and then advances the selection, so repeated calls
		/// append points in click order.
		/// </summary>
		private void EDITOR_AddNextNode( DRAROVEL_Point3D _pt )
		{
			this.Editor.InsertPoint( editorSelectedPoint + 1, _pt );
			editorSelectedPoint = editorSelectedPoint + 1;
		}

		#endregion                           // Editor support

		#region Protected

		/// <summary>
		/// Draw the bitmap to the image.
		/// </summary>
		private void EDITOR_CreateImage( ref MemoryStream _ms )
		{
			// draw the bitmap
			editorViewerBmp.Draw( );

			// A fresh stream is returned through _ms, and the BitmapImage decodes from it.
			// Position is reset to 0 so decoding starts at the BMP header and not at the end of
			// the written data.
			_ms = new MemoryStream( );
			editorViewerBmp.Bitmap.Save( _ms, System.Drawing.Imaging.ImageFormat.Bmp );
			_ms.Position = 0;

			editorBitmapImage = new BitmapImage( );
			editorBitmapImage.BeginInit( );
			editorBitmapImage.StreamSource = _ms;
			editorBitmapImage.EndInit( );

			// This records which map extent the produced image shows.
			editorImageExtent = editorViewerBmp.VisibleExtent;
		}

		#endregion                           // Protected

		#region Private

		/// <summary>
		/// Draw the shape path.
		/// </summary>
		private void EDITOR_DrawShape( Color _color, int _phase,
										 ref Brush _brush,
										 ref Pen _pen,
										 ref GeometryGroup _gg,
										 ref bool _extinit,
										 ref bool _inscope,
										 ref System.Windows.Point _p1,
										 ref bool _valid,
										 ref System.Windows.Point _ptm,
										 ref DRAROVEL_Extent _ext,
										 ref Geometry _geomln,
										 ref GeometryDrawing _drwgeom,
										 ref DrawingImage _drwimg,
										 ref DrawingVisual _vis,
										 ref Rect _visclip,
										 ref DrawingContext _drcxt
										 )
		{
			#region Hack 2.0

			// Only arcs and polygons get a path. For other types the method returns before
			// touching any ref output.
			if ( ( editorShape.ShapeType != DRAROVEL_ShapeType.Arc )
			  && ( editorShape.ShapeType != DRAROVEL_ShapeType.Polygon ) )
			  return;

			_brush        = new SolidColorBrush( _color );
			_pen          = new Pen( _brush, 1 );

			_gg = new GeometryGroup( );
			_gg.FillRule = FillRule.Nonzero;

			// _ext is seeded from the first drawn segment's start point, and _extinit marks that
			// this has happened.
			_extinit = false;

			for ( int part = 0; part <= editorShape.GetNumParts( ) - 1; part++ )
			{
				_inscope = false;

				// _p1 and _inscope describe the previous vertex, its screen position and whether
				// it lies in view.
				_p1 = MapToScreenF3D( editorShape.GetPoint3D( part, 0 ) );

				if ( DRAROVEL_Utils.GisIsPointInsideExtent( DRAROVEL_Utils.GisPoint(editorShape.GetPoint3D( part, 0 ).X,
										       editorShape.GetPoint3D( part, 0 ).Y
											  ),
									  this.VisibleExtent
									)
				   )
				  _inscope = true;

				for ( int ptidx = 1; ptidx <= editorShape.GetPartSize( part ) - 1; ptidx++ )
				{
				  if ( DRAROVEL_Utils.GisIsPointInsideExtent( DRAROVEL_Utils.GisPoint( editorShape.GetPoint3D( part, ptidx ).X,
										               editorShape.GetPoint3D( part, ptidx ).Y
												    ),
									    this.VisibleExtent
									 )
				  )
				    _valid = true;
				  else
				    _valid = false;

				  // path node
				  _ptm = MapToScreenF3D(editorShape.GetPoint3D( part, ptidx ) );

				  // A segment is drawn when either end is in view, so lines crossing the view
				  // border still show.
				  if ( _inscope || _valid )
				  {
					 // Segments of 3 screen units or less are skipped. Because continue also skips
					 // the update of _p1, the next segment starts from the last drawn vertex, so
					 // short steps add up until they exceed 3.
					 if ( Math.Sqrt( Math.Pow( _p1.X - _ptm.X, 2 ) +
									 Math.Pow( _p1.Y - _ptm.Y, 2 ) ) <= 3
						)
					   continue;

					 if ( !_extinit )
					 {
					   _ext = DRAROVEL_Utils.GisExtent(editorShape.GetPoint3D( part, ptidx - 1 ).X,
													editorShape.GetPoint3D( part, ptidx - 1 ).Y,
													editorShape.GetPoint3D( part, ptidx - 1 ).X,
													editorShape.GetPoint3D( part, ptidx - 1 ).Y
												  );
					   _extinit = true;
					 }

					 // The extent grows in map units to cover both ends, and it later decides
					 // where the line image is placed on screen.
					 this.PATH_AddPointToExtent( ref _ext, editorShape.GetPoint3D( part, ptidx - 1 ) );
					 this.PATH_AddPointToExtent( ref _ext, editorShape.GetPoint3D( part, ptidx     ) );

					 _geomln = new LineGeometry( _p1, _ptm );
					 _gg.Children.Add( _geomln );
				  }
				
				  _p1 = _ptm;
				  _inscope = _valid;
				}
			}

			_drwgeom      = new GeometryDrawing( );
			_drwgeom.Geometry = _gg;
			_drwgeom.Brush = _brush;
			_drwgeom.Pen = _pen;

			_drwimg       = new DrawingImage( _drwgeom );
			// Freezing makes the drawing read-only before a drawing context uses it.
			_drwimg.Freeze( );

			// Each call adds another visual to the canvas, clipped to the bitmap's pixel size.
			_vis          = new DrawingVisual( );
			_visclip      = new Rect( 0, 0,
									  editorViewerBmp.Bitmap.Width,
									  editorViewerBmp.Bitmap.Height
									);
			_vis.Clip     = new RectangleGeometry( _visclip );
			( editorCanvas as T_drawingElement ).AddVisual( _vis );
			_drcxt        = _vis.RenderOpen( );

			// The frozen line image is stretched into the screen rectangle of the map extent,
			// rounded to whole pixels.
			_visclip      = MapToScreenRectF( _ext );
			_visclip.X = Math.Round( _visclip.X );
			_visclip.Y = Math.Round( _visclip.Y );
			_visclip.Width = Math.Round( _visclip.Width );
			_visclip.Height = Math.Round( _visclip.Height );

		    _drcxt.DrawImage( _drwimg, _visclip );
		    _drcxt.Close( );
			#endregion
		}

		/// <summary>
		/// Draw the shape points.
		/// </summary>
		private void EDITOR_DrawShapePoints( ref bool _extinit,
											   ref GeometryGroup _gg,
											   ref Point _ptm,
											   ref Brush _brush,
											   ref Pen _pen,
											   ref DRAROVEL_Extent _ext,
											   ref Point _p1,
											   ref Geometry _geompt,
											   ref GeometryDrawing _drwgeom,
											   ref DrawingImage _drwimg,
											   ref DrawingVisual _vis,
											   ref Rect _visclip,
											   ref DrawingContext _drcxt ) 
		{
			#region Hack2.0

		    // Each part gets its own geometry group, extent and visual. The part Editor.Part is
		    // green and the others are blue.
		    for ( int part = 0; part <= editorShape.GetNumParts( ) - 1; part++)
		    {
		        _extinit = false;

		        _gg = new GeometryGroup();
		        _gg.FillRule = FillRule.Nonzero;
		        // Starting the last marker position at double.MaxValue makes the first distance
		        // test infinite, so the first visible vertex is always kept.
		        _ptm = new System.Windows.Point( double.MaxValue, double.MaxValue );

		        if ( part == this.Editor.Part )
		        {
		           _brush = new SolidColorBrush( Colors.Green );

				   _pen = new Pen( _brush, 1 );
				}
				else
				{
				  _brush = new SolidColorBrush( Colors.Blue );

				  _pen = new Pen( _brush, 1 );
				}

				int shiftptcount;

				// For polygons the loop stops at size-2 and leaves out the last stored vertex;
				// arcs run to size-1. With size 5, polygons draw indices 0 to 3 and arcs 0 to 4.
				if ( editorShape.ShapeType == DRAROVEL_ShapeType.Polygon )
				  shiftptcount = 2;
				else
				  shiftptcount = 1;

				for ( int ptidx = 0; ptidx <= editorShape.GetPartSize( part ) - shiftptcount; ptidx++ )
				{
				  // The selected vertex is left out here and drawn in red by
				  // EDITOR_DrawSelectedShapePoints.
				  if ( ( part == editorSelectedPart ) && ( ptidx == editorSelectedPoint ) )
				     continue;

				  // path node
				  if ( !DRAROVEL_Utils.GisIsPointInsideExtent( DRAROVEL_Utils.GisPoint( editorShape.GetPoint3D( part, ptidx ).X, editorShape.GetPoint3D( part, ptidx ).Y ),this.VisibleExtent ) )
				    continue;

				  if ( !_extinit )
				  {
				    _ext = DRAROVEL_Utils.GisExtent( editorShape.GetPoint3D( part, ptidx ).X,
												 editorShape.GetPoint3D( part, ptidx ).Y,
											     editorShape.GetPoint3D( part, ptidx ).X,
											     editorShape.GetPoint3D( part, ptidx ).Y
											  );
				    _extinit = true;
				  }

				  _p1 = MapToScreenF3D( editorShape.GetPoint3D( part, ptidx ) );

				  // Vertices within 3 screen units of the last drawn marker are skipped so markers
				  // do not pile up.
				  if ( Math.Sqrt( Math.Pow( _p1.X - _ptm.X, 2 ) +
								  Math.Pow( _p1.Y - _ptm.Y, 2 ) ) <= 3
				  )
				     continue;

				  _ptm = _p1;

				  this.PATH_AddPointToExtent( ref _ext, editorShape.GetPoint3D( part, ptidx ) );

				  _geompt       = new EllipseGeometry( _p1, 3, 3 );
				  _gg.Children.Add( _geompt );
				}

				_drwgeom      = new GeometryDrawing( );
				_drwgeom.Geometry = _gg;
				_drwgeom.Brush = _brush;
				_drwgeom.Pen = _pen;

				_drwimg       = new DrawingImage( _drwgeom );
				_drwimg.Freeze( );

				_vis          = new DrawingVisual( );
				_visclip      = new Rect( 0, 0,
											editorViewerBmp.Bitmap.Width,
											editorViewerBmp.Bitmap.Height
										);
				_vis.Clip     = new RectangleGeometry( _visclip );
				( editorCanvas as T_drawingElement ).AddVisual( _vis );
				_drcxt        = _vis.RenderOpen( );

				_visclip      = MapToScreenRectF( _ext );
				// The rectangle is widened by 3 on each side to fit the radius-3 circles that sit
				// on the extent's edge.
				_visclip.X = Math.Round( _visclip.X ) - 3;
				_visclip.Y = Math.Round( _visclip.Y ) - 3;
				_visclip.Width = Math.Round( _visclip.Width ) + 6;
				_visclip.Height = Math.Round( _visclip.Height ) + 6;

				_drcxt.DrawImage( _drwimg, _visclip );
				_drcxt.Close( );
		   }

			#endregion

		}

		/// <summary>
		/// Draw the selected shapes' points.
		/// </summary>
		private void EDITOR_DrawSelectedShapePoints( ref Brush _brush,
													   ref Pen _pen,
													   ref DrawingVisual _vis,
													   ref Rect _visclip,
													   ref DrawingContext _drcxt )
		{
			#region Hack 2.0

				// A selected part of -1 means nothing is selected, and no visual is added.
				if ( editorSelectedPart == -1 )
				  return;

				_brush      = new SolidColorBrush( Colors.Red );

				_pen          = new Pen( _brush, 1 );

				_vis          = new DrawingVisual( );
				_visclip      = new Rect( 0, 0,
										  editorViewerBmp.Bitmap.Width,
										  editorViewerBmp.Bitmap.Height
										);
				_vis.Clip     = new RectangleGeometry( _visclip );
				( editorCanvas as T_drawingElement ).AddVisual( _vis );
				_drcxt        = _vis.RenderOpen( );
				// The selected vertex is drawn directly as a filled red circle of radius 3 at its
				// screen position.
				_drcxt.DrawEllipse( _brush, _pen,
									MapToScreenF3D( editorShape.GetPoint3D( editorSelectedPart, editorSelectedPoint ) ),
									3, 3
								  );
				_drcxt.Close( );
			#endregion

		}

		/// <summary>
		/// Draw shapes' point numbers and Z coordinates
		/// </summary>
		private void EDITOR_DrawShapePointsCoordinates( ref Brush _brush,
														  ref DrawingVisual _vis,
														  ref Rect _visclip,
														  ref DrawingContext _drcxt,
														  ref Point _ptpm,
														  ref Point _ptm
														 ) 
		{

			// White is the label text colour. The per-part brush fills the number boxes, and the
			// red tmpbrush fills the Z boxes.
			_brush = new SolidColorBrush( Colors.White );

			int shiftptcount;

			if ( editorShape.ShapeType == DRAROVEL_ShapeType.Polygon )
				shiftptcount = 2;
			else
				shiftptcount = 1;

			Brush brush;
			Brush tmpbrush = new SolidColorBrush( Colors.Red );
			 
			Pen pen;
			Pen tmppen = new Pen( tmpbrush, 1 );

			// All labels share one visual, whose context stays open until the single Close after
			// both loops.
			_vis          = new DrawingVisual( );
			_visclip      = new Rect( 0, 0,
										editorViewerBmp.Bitmap.Width,
										editorViewerBmp.Bitmap.Height
									);
			_vis.Clip     = new RectangleGeometry( _visclip );
			( editorCanvas as T_drawingElement ).AddVisual( _vis );
			_drcxt        = _vis.RenderOpen( );

			System.Windows.Media.FormattedText ft2;

			for ( int part = 0; part <= editorShape.GetNumParts( ) - 1; part++ )
			{

				// The spacing check is reset for each part.
				_ptpm = new System.Windows.Point( double.MaxValue, double.MaxValue );
				
				if ( part == this.Editor.Part )
				{
				    brush = new SolidColorBrush( Colors.Green );
				    pen = new Pen( brush, 1 );
				}
				else
				{
				    brush = new SolidColorBrush( Colors.Blue );
				    pen = new Pen( brush, 1 );
				}

				for ( int ptidx = 0; ptidx <= editorShape.GetPartSize( part ) - shiftptcount; ptidx++ )
				{
				    if ( !DRAROVEL_Utils.GisIsPointInsideExtent( DRAROVEL_Utils.GisPoint( editorShape.GetPoint3D( part, ptidx ).X, editorShape.GetPoint3D( part, ptidx ).Y ), this.VisibleExtent ) )
				       continue;

				    _ptm = MapToScreenF3D( editorShape.GetPoint3D( part, ptidx ) );

					// The 15-unit gap keeps neighbouring labels from overlapping.
					if ( Math.Sqrt( Math.Pow( _ptm.X - _ptpm.X, 2 ) +
									Math.Pow( _ptm.Y - _ptpm.Y, 2 ) ) <= 15
					   )
				       continue;  // too small

				    _ptpm = _ptm;

				    if ( this.Editor.ShowPointsNumbers )
				    {
				       ft2 = new FormattedText(ptidx.ToString( ),
		                                        System.Threading.Thread.CurrentThread.CurrentCulture,
		                                        FlowDirection.LeftToRight,
		                                        new Typeface(new System.Windows.Media.FontFamily("Verdana"),
		                                                     FontStyles.Normal,
		                                                     FontWeights.Normal,
		                                                     FontStretches.Normal,
		                                                     new System.Windows.Media.FontFamily("Arial")
		                                                     ),
		                                        9,
		                                        _brush
		                                    );

				       // The index box sits below and right of the vertex and is 5 units wide per
				       // character, so "12" gets width 10 and height 8.
				       _visclip      = new Rect( _ptm.X + 3, _ptm.Y + 4,
					   								_visclip.Width = 5 * ft2.Text.Length,
					   								_visclip.Height = 8
					   							  );
				       _drcxt.DrawRectangle( brush, pen, _visclip );
				       _drcxt.DrawText( ft2, new Point( _visclip.X, _visclip.Y - 1 ) ); 
				    }

					if ( this.Editor.ShowPoints3D )
					{
					    DRAROVEL_Point3D pt = editorShape.GetPoint3D( part, ptidx );
		                // Z is shown with two decimals, so 12.5 becomes "12.50".
		                ft2 = new FormattedText(pt.Z.ToString( "f2" ),
		                                        System.Threading.Thread.CurrentThread.CurrentCulture,
		                                        FlowDirection.LeftToRight,
		                                        new Typeface(new System.Windows.Media.FontFamily("Verdana"),
		                                                     FontStyles.Normal,
		                                                     FontWeights.Normal,
		                                                     FontStretches.Normal,
		                                                     new System.Windows.Media.FontFamily("Arial")
		                                                     ),
		                                        9,
		                                        _brush
		                                    );

					    // The Z box sits above and left of the vertex. For "12.50" it starts 29
					    // units to the left and is 23 units wide.
					    _visclip      = new Rect( _ptm.X - 5*ft2.Text.Length - 4, _ptm.Y - 5,
		                                              _visclip.Width = 5 * ft2.Text.Length - 2,
		                                              _visclip.Height = 8
		                                            );
					   	_drcxt.DrawRectangle( tmpbrush, tmppen, _visclip );
					   	_drcxt.DrawText( ft2, new Point( _visclip.X, _visclip.Y - 1 ) ); 
					}

				}
			}
			_drcxt.Close( );
		}
		#endregion
	}
	#endregion                                        // DRAROVEL_ViewerWnd

	#region T_drawingElement
	/// <summary>
	/// Helper class to host a collection of visuals using drawing Visual.
	/// </summary>
	class T_drawingElement
		: FrameworkElement
	{
		/// <summary>
		/// The list order is the visual child order that WPF reads, so later entries render on top.
		/// </summary>
		List<Visual> _visuals;
		#region VisualChildrenCount & GetVisualChild

		/// <summary>
		/// WPF asks this count and GetVisualChild to enumerate, render and hit-test the hosted
		/// visuals.
		/// </summary>
		protected override int VisualChildrenCount
		{
			get
			{
				int res = _visuals.Count;
				return res;
			}
		}

		protected override Visual GetVisualChild( int _idx )
		{
			Visual res = _visuals[_idx];
			return res;
		}

		#endregion

		#region Constructor

		public T_drawingElement( )
		{
			_visuals = new List<Visual>( );
		}

		#endregion
		#region AddVisual

		/// <summary>
		/// The visual is registered as both a visual and a logical child so it renders and joins
		/// the element tree.
		/// </summary>
		public void AddVisual( Visual _vis )
		{
			_visuals.Add( _vis );
			AddVisualChild( _vis );
			AddLogicalChild( _vis );
		}

		#endregion
		#region DeleteVisual
		
		/// <summary>
		/// Visuals not in the list are ignored rather than removed.
		/// </summary>
		public void DeleteVisual( Visual _vis )
		{
			if ( _visuals.IndexOf( _vis ) < 0)
			   return;

			_visuals.Remove( _vis );
			RemoveVisualChild( _vis );
			RemoveLogicalChild( _vis );
		}

		#endregion
		#region VisualCount
		
		/// <summary>
		/// Uses the same index order as the rendering, and throws for an out-of-range index as List
		/// does.
		/// </summary>
		public Visual GetVisual( int _idx )
		{
			Visual res = _visuals[ _idx ];
			return res;
		}

		#endregion
		#region DeleteLast
	
		/// <summary>
		/// Removes only the most recently added visual, and does nothing when the list is empty.
		/// </summary>
		public void DeleteLast( )
		{
			if ( _visuals.Count <= 0 )
			  return;

			Visual _vis   = _visuals[ _visuals.Count - 1 ];

			RemoveVisualChild( _vis );
			RemoveLogicalChild( _vis );

			_visuals      .Remove( _vis );
		}

		#endregion
		#region Clear

		public void Clear( )
		{
			// Going from the end keeps the remaining indexes valid while items are removed.
			for ( int i = _visuals.Count - 1; i >= 0; i-- )
			{
				Visual _vis = _visuals[ i ];
				RemoveVisualChild( _vis );
				RemoveLogicalChild( _vis );

				_visuals.Remove( _vis );
			}
		}

		#endregion
	}
	#endregion                                        // T_drawingElement
}
