/*
 * Interactive editing of one part of a vector shape shown in a viewer. EditShape or CreateShape
 * takes an editable copy of the shape and loads the chosen part's points into a point buffer with
 * an active position; consecutive duplicates are dropped and points sit in layer coordinates. The
 * mouse calls and the point methods change that buffer through fPushUndo, which also records the
 * change for undo. RefreshShape then rebuilds the shape from the buffer and reloads the buffer
 * from the result. Undo and Redo replay records between group markers, and EndEdit restores layer
 * transparency and clears the edit state. Public edit actions other than MouseMove and
 * RefreshShape run their private counterparts inside the viewer's busy bracket.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using LorlaRel.RTL;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using System.Windows;
using System.Windows.Controls;
#pragma warning disable 1591

namespace LorlaRel.NDK
{
	/// <summary>
	///   Editor control.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class DRAROVEL_Editor
		: TPersistent
	{
		/// <summary>
		/// Editable copy returned by MakeEditable in fStart; every edit is written here, and it is
		/// null outside an edit.
		/// </summary>
		private object FShape;
		private bool FInEdit;
		private object FViewer;
		/// <summary>
		/// Index of the part whose points are held in FPointStruct; RefreshShape resets it to 0
		/// when that part is deleted and moves it to a newly created part.
		/// </summary>
		private int FEditedPart;
		private int FSnapTolerance;
		/// <summary>
		/// Converted with TwipsToPixels and divided by the zoom to give the snap radius in map
		/// units.
		/// </summary>
		private int FSnapMargin;
		private object FSnapLayer;
		/// <summary>
		/// Compared, after TwipsToPixels, with the pixel distance of a drag in fMouseEnd; shorter
		/// drags are dropped.
		/// </summary>
		private int FMinMove;
		private bool FShowTrackingMind;
		private bool FShowFast;
		private bool FShowPointsNumbers;
		private bool FShowPoints3D;
		private DRAROVEL_EditorSnapType FSnapType;
		private DRAROVEL_EditorMode FMode;
		private bool FShowDraggingTrack;
		private DRAROVEL_EditorStyle FEdtLinesStyle;
		private DRAROVEL_EditorEditingPointsStyle FEdtPtsStyle;
		private DRAROVEL_EditorSnapPointEvent FOnSnapPoint;
		protected EventHandler FOnChange;
		/// <summary>
		/// Pending part deletion or creation, set by fDeletePart and fCreatePart and consumed by
		/// the next RefreshShape.
		/// </summary>
		private DRAROVEL_EditorPartState FPartStruct;
		/// <summary>
		/// Working copy of the edited part: Buf holds the points in layer coordinates with Count
		/// valid entries (Buf may be longer), Pos is the active point, and the rest carries the
		/// state of one mouse gesture.
		/// </summary>
		private DRAROVEL_EditorPointState FPointStruct;
		/// <summary>
		/// Undo records in push order; group markers separate the steps that one Undo call
		/// reverses.
		/// </summary>
		private DRAROVEL_List FUndo;
		private DRAROVEL_List FRedo;
		/// <summary>
		/// Layer transparency saved when an edit starts and restored in fEndEdit.
		/// </summary>
		private int FStaticLayerTransp;
		/// <summary>
		/// Map point of the previous MouseEnd, used to pan an auto-centring viewer; NaN in X means
		/// there is no previous point.
		/// </summary>
		private DRAROVEL_Point3D FLastMousePoint;
		/// <summary>
		/// Any value other than gisEditNormal makes fMouseEnd compute the new point but leave the
		/// shape unchanged.
		/// </summary>
		private DRAROVEL_EditorModeEx FEditorMode;

		/// <summary>
		///   Create an editor for a viewer.
		/// </summary>
		/// <param name="_viewer">
		///   viewer whose shapes are edited
		/// </param>
		public DRAROVEL_Editor( object _viewer )
		{
			FViewer = _viewer;
			FShape = null;
			FInEdit = false;
			FEditedPart = 0;
			FSnapLayer = null;
			FUndo = new DRAROVEL_List();
			FRedo = new DRAROVEL_List();
			// An empty array rather than null, so SetLength and the buffer loops start from a
			// valid array.
			FPointStruct.Buf = new DRAROVEL_Point3D[0];
			// NaN marks "no previous mouse point", so the first MouseEnd of an edit does not pan
			// the viewer.
			FLastMousePoint.X = double.NaN;

			// Distances in screen pixels: a move shorter than MinMove is no move, and a point
			// within SelectTolerance of the mouse is picked or snapped to.
			FMinMove = 5;
			FSnapTolerance = 5;
			FSnapMargin = 10;
			FSnapType = DRAROVEL_EditorSnapType.gisSnapVertex;
			FMode = DRAROVEL_EditorMode.gisEditorModeDefault;
			FEditorMode = DRAROVEL_EditorModeEx.gisEditNormal;
			FShowTrackingMind = true;
			FShowDraggingTrack = true;
			FShowFast = false;
			FShowPointsNumbers = false;
			FShowPoints3D = false;

			// Edited lines are drawn red over the map; the points as small boxes: active red,
			// inactive white, selected yellow, 3D ones blue, tracking ones green.
			FEdtLinesStyle = new DRAROVEL_EditorStyle();
			setEditorStyle( FEdtLinesStyle, DRAROVEL_BrushStyle.gisBsClear, Color.White, Color.Red );
			FEdtPtsStyle = new DRAROVEL_EditorEditingPointsStyle();
			setEditorStyle( FEdtPtsStyle.ActivePoints, DRAROVEL_BrushStyle.gisBsSolid, Color.Red, Color.Black );
			setEditorStyle( FEdtPtsStyle.InactivePoints, DRAROVEL_BrushStyle.gisBsSolid, Color.White, Color.Black );
			setEditorStyle( FEdtPtsStyle.SelectedPoints, DRAROVEL_BrushStyle.gisBsSolid, Color.Yellow, Color.Black );
			setEditorStyle( FEdtPtsStyle.Points3D, DRAROVEL_BrushStyle.gisBsSolid, Color.Blue, Color.Black );
			setEditorStyle( FEdtPtsStyle.TrackingPoints, DRAROVEL_BrushStyle.gisBsSolid, Color.Lime, Color.Black );
		}

		/// <summary>
		/// Only brush style, brush colour and pen colour vary; the pen is solid with width 1 for
		/// every default style.
		/// </summary>
		private static void setEditorStyle( DRAROVEL_EditorStyle _style, DRAROVEL_BrushStyle _brushStyle,
											Color _brushColor, Color _penColor )
		{
			_style.BrushStyle = _brushStyle;
			_style.BrushColor = _brushColor;
			_style.PenStyle = DRAROVEL_PenStyle.gisPsSolid;
			_style.PenColor = _penColor;
			_style.PenWidth = 1;
		}

		/// <summary>
		///   Copy the settings of another editor (tolerances, modes, display options and
		///   styles). The edited shape, the undo history and the viewer stay as they are.
		/// </summary>
		/// <param name="_source">
		///   editor to copy from
		/// </param>
		public override void Assign( TPersistent _source )
		{
			// Anything that is not an editor is passed to the base Assign; assigning an editor to
			// itself does nothing.
			DRAROVEL_Editor src = _source as DRAROVEL_Editor;
			if ( src == null ) {
				base.Assign( _source );
				return;
			}
			if ( src == this ) return;

			FSnapTolerance = src.FSnapTolerance;
			FSnapMargin = src.FSnapMargin;
			// The snap layer reference itself is shared, so both editors then snap to the same
			// layer object.
			FSnapLayer = src.FSnapLayer;
			FMinMove = src.FMinMove;
			FShowTrackingMind = src.FShowTrackingMind;
			FShowFast = src.FShowFast;
			FShowPointsNumbers = src.FShowPointsNumbers;
			FShowPoints3D = src.FShowPoints3D;
			FSnapType = src.FSnapType;
			FMode = src.FMode;
			FShowDraggingTrack = src.FShowDraggingTrack;
			FEditorMode = src.FEditorMode;
			// Style values are copied into this editor's own style objects, so later changes on
			// the source do not reach this editor.
			copyEditorStyle( FEdtLinesStyle, src.FEdtLinesStyle );
			copyEditorStyle( FEdtPtsStyle.ActivePoints, src.FEdtPtsStyle.ActivePoints );
			copyEditorStyle( FEdtPtsStyle.InactivePoints, src.FEdtPtsStyle.InactivePoints );
			copyEditorStyle( FEdtPtsStyle.SelectedPoints, src.FEdtPtsStyle.SelectedPoints );
			copyEditorStyle( FEdtPtsStyle.Points3D, src.FEdtPtsStyle.Points3D );
			copyEditorStyle( FEdtPtsStyle.TrackingPoints, src.FEdtPtsStyle.TrackingPoints );
			FEdtPtsStyle.PointsFont = src.FEdtPtsStyle.PointsFont;
		}

		/// <summary>
		/// Copies the five fields into the existing destination object instead of replacing it.
		/// </summary>
		private static void copyEditorStyle( DRAROVEL_EditorStyle _dest, DRAROVEL_EditorStyle _source )
		{
			_dest.BrushStyle = _source.BrushStyle;
			_dest.BrushColor = _source.BrushColor;
			_dest.PenStyle = _source.PenStyle;
			_dest.PenColor = _source.PenColor;
			_dest.PenWidth = _source.PenWidth;
		}

		/// <summary>
		/// The indexer reads and writes the point buffer directly; changes reach the shape only at
		/// the next RefreshShape.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName( "Point" )]
		public DRAROVEL_Point3D this[ int _pos ] {
			get {
				return getPoint( _pos );
			}
			set {
				setPoint( _pos, value );
			}
		}

		/// <summary>
		/// Returns -1 outside an edit because it reads through InEdit; fRevertShape therefore reads
		/// Uid before it calls EndEdit.
		/// </summary>
		protected int getUid(
		)
		{
			if( InEdit )
				return ( FShape as DRAROVEL_Shape ).Uid;
			else
				return -1;
		}

		/// <summary>
		/// Returns null outside an edit, so Layer must be read while FInEdit is still true, which
		/// fStart and fEndEdit take care of.
		/// </summary>
		protected object getLayer(
		)
		{
			if( InEdit )
				return ( FShape as DRAROVEL_Shape ).Layer;
			else
				return null;
		}

		/// <summary>
		/// A negative position reads the first point; for example -1, which fMouseBegin uses to
		/// mean "before the first point", returns Buf[0].
		/// </summary>
		protected DRAROVEL_Point3D getPoint(
				   int _pos
			   )
		{
			if( _pos < 0 )
				return FPointStruct.Buf[0];
			else
				return FPointStruct.Buf[_pos];
		}

		protected void setPoint(
				   int _pos,
				   DRAROVEL_Point3D _value
			   )
		{
			FPointStruct.Buf[_pos] = _value;
		}

		protected int getPointCount(
		)
		{
			return FPointStruct.Count;
		}

		protected int getPointPos(
		)
		{
			return FPointStruct.Pos;
		}

		/// <summary>
		/// When tracking is shown and a shape is loaded, the whole viewer area is repainted,
		/// converted from client pixels to a map extent.
		/// </summary>
		protected void setSnapLayer(
				   object _val
			   )
		{
			FSnapLayer = _val;
			if( ( ShowTracking ) &&
				( FShape != null )
			  )
			{
				DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
				viewer.InvalidateExtent( viewer.ScreenToMapRect( __Global.MakeRect(
						  0,
						  0,
						  viewer.Width,
						  viewer.Height
					  ) ) );
			}
		}

		protected void setPointPos(
					int _pos
				)
		{
			FPointStruct.Pos = _pos;
		}

		protected bool getUndoState(
		)
		{
			return FUndo.Count > 0;
		}

		protected bool getRedoState(
		)
		{
			return FRedo.Count > 0;
		}

		/// <summary>
		/// Zeroes the buffer count and position, but the Buf array itself is kept; both histories
		/// are emptied.
		/// </summary>
		private void fReset(
		)
		{

			FPointStruct.Count = 0;
			FPointStruct.Pos = 0;
			FPointStruct.MustDeleteOrMove = false;
			FPointStruct.WasMouseBegin = false;
			FEditorMode = DRAROVEL_EditorModeEx.gisEditNormal;
			fClearUndo(
			);
			fClearRedo(
			);
		}

		/// <summary>
		/// Frees and removes items from the last index down, so each Delete takes the current end
		/// of the list; an empty list gives ii = -1 and the loop does not run.
		/// </summary>
		private void fClearUndo(
				   
			   )
		{
			int i;
			int ii ;
			int stop;

			ii = FUndo.Count - 1;

			stop = 0;
			i = ii;
			while( i >= stop )
			{

			{
				__Global.FreeObjectNotNil( FUndo[i]);
				;
				FUndo.Delete( i );
			}
			;
			i--;
			}
		}

		private void fClearRedo(
				   
			   )
		{
			int i;
			int ii ;
			int stop;

			ii = FRedo.Count - 1;
			stop = 0;
			i = ii;
			while( i >= stop )
			{

			{
				__Global.FreeObjectNotNil( FRedo[i]);
				;
				FRedo.Delete( i );
			}
			;
			i--;
			}
		}

		/// <summary>
		/// Same as fPushUndo(true), so a group marker precedes the record.
		/// </summary>
		private void fPushUndoWithCheck(
				   
			   )
		{
			fPushUndo(true);
		}

		/// <summary>
		/// Applies FPointStruct.Action to the buffer using Pos and Point, records the undo entry,
		/// then calls RefreshShape to write the buffer into the shape. Any other action, such as
		/// gisEditorLocate, only refreshes. checkBuf decides whether a group marker is pushed
		/// first.
		/// </summary>
		private void fPushUndo(
					bool checkBuf
				)
		{
			switch (FPointStruct.Action) {
				case DRAROVEL_EditorAction.gisEditorDelete:
						  // With one point left nothing is removed, so a part keeps at least one
						  // point. Example: Buf [A,B,C], Pos 1 records (1, B), shifts C down to
						  // give [A,C], and Pos becomes 0.
						  if ( FPointStruct.Count > 1 ) {
							 // The group marker is pushed before the point record, so fUndo, which
							 // pops from the end, reverses the point record and stops at the marker
							 // after this single step.
							 if ( checkBuf ) fUndoGroup() ;
							 fPushUndoRecord( FPointStruct.Action, FPointStruct.Pos,
												  FPointStruct.Buf[FPointStruct.Pos]);
							 // reallign buffer points
							 FPointStruct.Count = FPointStruct.Count - 1 ;
							 {  int stop = FPointStruct.Pos;
								int step = FPointStruct.Count-1;
								while( stop <= step )
								{
								   FPointStruct.Buf[stop] = FPointStruct.Buf[stop+1];
								   stop++;
								}
							  }
							 FPointStruct.Pos = FPointStruct.Pos-1;
							 // Pos is then clamped to 0..Count-1; a delete at index 0 would
							 // otherwise leave Pos at -1.
							 if ( ( FPointStruct.Pos < 0 ) && ( FPointStruct.Count > 0 ) ) {
							   FPointStruct.Pos = 0;
							 }
							 if ( FPointStruct.Pos > ( FPointStruct.Count - 1 ) ) {
							   FPointStruct.Pos = FPointStruct.Count - 1 ;
							 }
						  }
				  break ;
				case DRAROVEL_EditorAction.gisEditorMove:
						  // Records the difference between the stored and the new point at Pos,
						  // then replaces the stored point.
						  if ( FPointStruct.Pos >= 0 ) {
							 fPushUndoRecord( FPointStruct.Action, FPointStruct.Pos, __Global.GisPointsDelta3D(FPointStruct.Buf[FPointStruct.Pos],FPointStruct.Point));
							 FPointStruct.Buf[FPointStruct.Pos] = FPointStruct.Point;
						  }
				  break ;
				case DRAROVEL_EditorAction.gisEditorAdd:
						  // reallign buffer points
						  FPointStruct.Count = FPointStruct.Count+1;
						  LorlaRel.RTL.__Global.SetLength(ref FPointStruct.Buf, FPointStruct.Count);
						  // first occur
						  if ( FPointStruct.Count <=2 ) {
							 int stop = FPointStruct.Count-1;
							 int step = 1;
							 while( stop >= step )
							 {
								FPointStruct.Buf[stop] = FPointStruct.Buf[stop-1];
								stop--;
							 }
							 FPointStruct.Buf[1] = FPointStruct.Point;
							 FPointStruct.Pos = 1;
						  } else if ( FPointStruct.Pos == -1) {
							 int stop = FPointStruct.Count-1;
							 int step = 1;
							 while( stop >= step )
							 {
								FPointStruct.Buf[stop] = FPointStruct.Buf[stop-1];
								stop--;
							 }
							 FPointStruct.Buf[0] = FPointStruct.Point;
							 FPointStruct.Pos = 0;
						  } else {
							 int stop = FPointStruct.Count-1;
							 int step = FPointStruct.Pos+1;
							 while( stop >= step )
							 {
								FPointStruct.Buf[stop] = FPointStruct.Buf[stop-1];
								stop--;
							 }
							 FPointStruct.Buf[FPointStruct.Pos+1] = FPointStruct.Point;
							 FPointStruct.Pos = FPointStruct.Pos+1;
						  }
						  // For adds the group marker goes before the point record, as for delete;
						  // fUndo then reverses the add and fRedo sees the marker as the end of a
						  // group.
						  if(checkBuf) fUndoGroup();
						  fPushUndoRecord( FPointStruct.Action, FPointStruct.Pos, FPointStruct.Point );
				  break;
			}

			RefreshShape(
					 ) ;
		}

		/// <summary>
		/// Applies one record in the direction given by its Undo flag. While undoing, an add
		/// becomes a delete and a delete an add; while redoing, actions stay as recorded. Move
		/// deltas are applied as stored on undo and negated on redo, so the two directions move the
		/// point opposite ways. Add and delete records carry the point itself in Delta.
		/// </summary>
		private void fUndoPointChange(
					Object _item
				)
		{

			DRAROVEL_EditorAction action ;
			int      pos ;
			DRAROVEL_Point3D delta;

				action = ((T_undoItem)(_item)).Action;
				pos      = ((T_undoItem)(_item)).PointPos;
				delta    = ((T_undoItem)(_item)).Delta;
				if ( ((T_undoItem)(_item)).Undo ) {
					switch ( action ) {
					   case DRAROVEL_EditorAction.gisEditorAdd: action = DRAROVEL_EditorAction.gisEditorDelete;
						 break ;
					   case DRAROVEL_EditorAction.gisEditorMove: action = DRAROVEL_EditorAction.gisEditorMove;
						 break ;
					   case DRAROVEL_EditorAction.gisEditorDelete: action = DRAROVEL_EditorAction.gisEditorAdd;
						 break ;
					}
				} else {
					switch ( action ) {
						case DRAROVEL_EditorAction.gisEditorAdd: action = DRAROVEL_EditorAction.gisEditorAdd;
						  break ;
						case DRAROVEL_EditorAction.gisEditorMove:
						  { action = DRAROVEL_EditorAction.gisEditorMove;
							 // X, Y, Z and M are negated, so a move record carries every
							 // coordinate change through redo.
							 delta.X = -delta.X;
							 delta.Y = -delta.Y;
							 delta.Z = -delta.Z;
							 delta.M = -delta.M;
							}
						  break ;
						case DRAROVEL_EditorAction.gisEditorDelete: action = DRAROVEL_EditorAction.gisEditorDelete;
						  break ;
					}
				}
				switch ( action ) {
					case DRAROVEL_EditorAction.gisEditorDelete:
							// Removes the entry at pos by shifting the later entries down one
							// place.
							FPointStruct.Count = FPointStruct.Count-1;
							{
								int stop = pos;
								int step = FPointStruct.Count-1;
								while( stop <= step )
								{
								   FPointStruct.Buf[stop] = FPointStruct.Buf[stop+1];
								   stop++;
								}
							 }
						break ;
					case DRAROVEL_EditorAction.gisEditorMove:
							if ( pos >= 0 ) {
								FPointStruct.Buf[pos] = __Global.GisMovePoint3D(FPointStruct.Buf[pos], delta);
							}
						break ;
					case DRAROVEL_EditorAction.gisEditorAdd:
							// Grows the buffer, shifts entries from pos upward by one, and puts
							// the recorded point back at pos.
							FPointStruct.Count = FPointStruct.Count+1;
							LorlaRel.RTL.__Global.SetLength(ref FPointStruct.Buf, FPointStruct.Count);
							{
								int stop = FPointStruct.Count-1;
								int step = pos+1;
								while( stop >= step )
								{
								   FPointStruct.Buf[stop] = FPointStruct.Buf[stop-1];
								   stop--;
								}
							 }
							FPointStruct.Buf[pos] = delta;
						break;
				}

				// The record's position becomes active, clamped to 0..Count-1; for example,
				// undoing an add at the last index leaves Pos on the new last point.
				FPointStruct.Pos = pos;
				if ( FPointStruct.Pos > ( FPointStruct.Count - 1 ) ) {
				  FPointStruct.Pos = FPointStruct.Count - 1 ;
				}
				if ( FPointStruct.Pos < 0 ) {
					FPointStruct.Pos = 0;
				}
		}

		/// <summary>
		/// A new record clears the redo list, so Redo works only when no edit was recorded after
		/// the last Undo. Records start with Undo true because they live on the undo list.
		/// </summary>
		private void fPushUndoRecord(
					DRAROVEL_EditorAction _action ,
					int           _pos ,
					DRAROVEL_Point3D  _delta
				)
		{

			fClearRedo(
					 ) ;
			T_undoItem tmp;
			tmp = default(T_undoItem);
			T_undoItem item = tmp;
			item.Undo = true;
			item.Action = _action;
			item.PointPos = _pos;
			item.Delta = _delta;
			FUndo.Add(item);
		}

		/// <summary>
		/// Marker record with a zero point; fUndo and fRedo move it between the lists without
		/// applying it.
		/// </summary>
		private void fUndoGroup(
				   
			   )
		{

			fPushUndoRecord( DRAROVEL_EditorAction.gisEditorGroup, 0, __Global.GisPoint3D(0,0,0) ) ;
		}

		/// <summary>
		/// Reloads the edited part from the shape into the buffer, dropping consecutive equal
		/// points. Pos is only clamped, not reset. The shape is locked for projection while it is
		/// read and unlocked in finally even if reading fails.
		/// </summary>
		private void fStartUndoRedo(
				   
			   )
		{

				FPointStruct.Count = 0     ;
				DRAROVEL_Point3D lastPoint = new DRAROVEL_Point3D();
				// Sentinel far outside normal coordinates, so the first point is never treated as
				// a duplicate.
				lastPoint.X = 1.7E308 ;
				lastPoint.Y = 1.7E308 ;
				( FShape as DRAROVEL_Shape ).Lock( DRAROVEL_Lock.gisLockProjection ) ;
				try {
				  LorlaRel.RTL.__Global.SetLength(ref FPointStruct.Buf, ( FShape as DRAROVEL_Shape ).GetPartSize(
						  FEditedPart
					  ) ) ;
				  {
					 int i ;  int stop = ( FShape as DRAROVEL_Shape ).GetPartSize( FEditedPart ) - 1;
					 i = 0;
					 while( i <= stop )
					 {
						DRAROVEL_Point3D p;
						p = ( FShape as DRAROVEL_Shape ).GetPoint3D( FEditedPart, i ) ;
						// Example: stored points A, A, B give a buffer A, B with Count 2, while
						// Buf keeps length 3.
						if ( !__Global.GisIsSamePoint3D(lastPoint, p) )
						{
							FPointStruct.Buf[FPointStruct.Count] = p;
							lastPoint = p ;
							FPointStruct.Count = FPointStruct.Count+1;
						}
					 ;
					 i++;}
				  }
				  // For polygons the last point is dropped when more than two remain; for example,
				  // stored A,B,C,A gives A,B,C.
				  if ( ( FShape as DRAROVEL_Shape ) is DRAROVEL_ShapePolygon )
				  {
					if( FPointStruct.Count > 2 )
					 FPointStruct.Count = FPointStruct.Count -1 ;
				  }
				  if ( FPointStruct.Pos > ( FPointStruct.Count - 1 ) ) {
					  FPointStruct.Pos = FPointStruct.Count - 1 ;
				  }
				} finally {
					( FShape as DRAROVEL_Shape ).Unlock(  ) ;
				}
		}

		/// <summary>
		/// Returns the point snapped to the nearest shape of the snap layer within the snap radius,
		/// or the input unchanged when there is no snap layer, no shape in reach, or a custom snap
		/// without a handler.
		/// </summary>
		private DRAROVEL_Point3D fAlignPointToLayer(
					DRAROVEL_Point3D _point
				)
		{

			double snapRadius ;
			DRAROVEL_Shape snapLayerShape;
			DRAROVEL_Point r;
			double d;
			DRAROVEL_Point3D pt;
			int part;
			DRAROVEL_LayerVector v;
			DRAROVEL_LayerVector snaplayer;

				d = 0;
				r = default(DRAROVEL_Point);
				part = 0;
				DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
				v = Layer as DRAROVEL_LayerVector;
				snaplayer = FSnapLayer as DRAROVEL_LayerVector;

				// Example: if SnapMargin converts to 12 pixels at zoom 4, the radius is 3 map
				// units.
				snapRadius = ( viewer.TwipsToPixels( SnapMargin ) /
						   viewer.Zoom );
				pt = _point;
				snapLayerShape = null;

				if(snaplayer != null)
				{
				  if (snaplayer==Layer)
				   snapLayerShape = v.LocateEx(__Global.GisPoint2DFrom3D(_point), snapRadius, -1, ref d, ref part, ref r ) as DRAROVEL_Shape ;
				  else
				   snapLayerShape = snaplayer.LocateEx(__Global.GisPoint2DFrom3D(_point), snapRadius, -1, ref d, ref part, ref r ) as DRAROVEL_Shape ;
				}

				if( snapLayerShape != null ) {
					switch ( FSnapType ) {
						case DRAROVEL_EditorSnapType.gisSnapVertex: pt = snapLayerShape.GetSnapPoint3D (  _point, snapRadius, ref d );
							break ;
						case DRAROVEL_EditorSnapType.gisSnapLine: pt = fSnapLine(_point, snapRadius, ref d, snapLayerShape );
							break ;
						case DRAROVEL_EditorSnapType.gisSnapCustom: if( FOnSnapPoint != null )
							{
							   // The event args receive the input point, the radius, the current
							   // candidate (still the input here) and the distance from LocateEx;
							   // the handler's Proj becomes the result.
							   var e = new DRAROVEL_EditorSnapPointEventArgs(_point, snapRadius, pt, d);
							   FOnSnapPoint(this, e);
							   pt = e.Proj;
							} else {
								pt = _point;
							}
							break ;
					}
				}

			return pt;

		}

		/// <summary>
		/// True unless ShowFast is on and an edit is active; the value is passed on as the second
		/// argument of InvalidateExtent and Invalidate.
		/// </summary>
		private bool fNoTracking(
				   
			   )
		{

			return !( FShowFast && ( Layer != null ) );
		}

#pragma warning disable 168
		/// <summary>
		/// Ends any current edit, takes an editable copy of the shape, loads the part's points,
		/// then sets up display and raises Change. A null shape leaves the current edit running.
		/// </summary>
		private void fStart(
					object _shp,
					int _part
				)
		{
				DRAROVEL_Viewer viewer ;
				viewer = FViewer as DRAROVEL_Viewer ;

				if ( _shp == null ) return;

				// finish current edit
				fClearUndo();
				fClearRedo();
				// EndEdit needs the old FShape, so it runs before FShape is replaced.
				EndEdit();

				// Starting an edit makes the shape's own layer the snap layer, replacing any
				// earlier SnapLayer.
				FSnapLayer = ( _shp as DRAROVEL_Shape ).Layer ;
				FEditedPart      = _part ;
				FShape           = ( _shp as DRAROVEL_Shape ).MakeEditable() ;

				fStartUndoRedo();

				// FInEdit must be true here because Layer returns null outside an edit and is read
				// on the next line.
				FInEdit          = true ;
				FStaticLayerTransp = ( Layer as DRAROVEL_LayerAbstract ).Transparency ;

				// Unless ShowFast is set, the layer is shown at transparency 60 during the edit;
				// fEndEdit restores the saved value.
				if (!FShowFast) {
					(Layer as DRAROVEL_LayerAbstract).Transparency = 60;
				}

				if ( ( FShowTrackingMind ) &&
					 ( SnapLayer != null )
				   ) {
					viewer.InvalidateExtent( viewer.ScreenToMapRect( __Global.MakeRect(
							  0,
							  0,
							  viewer.Width,
							  viewer.Height
						  ) ) );
				} else {
					viewer.InvalidateExtent( ( _shp as DRAROVEL_Shape ).ProjectedExtent, fNoTracking(
							 ) ) ;
				}
				FLastMousePoint.X = double.NaN;
				FInEdit          = true ;
				if( FOnChange != null)
				FOnChange( this, new EventArgs() ) ;

				// In this mode new points are appended after the last point, so the last point
				// starts active.
				if ( FMode == DRAROVEL_EditorMode.gisEditorModeAfterActivePoint ) {
				   FPointStruct.Pos = FPointStruct.Count - 1;
				}
		}
#pragma warning restore 168
#pragma warning disable 168
		/// <summary>
		/// Creates a one-point shape on a vector layer and starts editing its part 0. A null layer,
		/// a non-vector layer or a failed CreateShape leaves things unchanged.
		/// </summary>
		private void fCreateShape(
					object _layer,
					DRAROVEL_Point3D _ptg,
					DRAROVEL_ShapeType _type,
					DRAROVEL_DimensionType _dim
				)
		{
				if ( _layer == null ) return;
				if ( !( _layer as DRAROVEL_LayerAbstract is DRAROVEL_LayerVector ) ) return;
				DRAROVEL_Shape shape = (_layer as DRAROVEL_LayerVector).CreateShape(_type, _dim);
				if ( shape == null ) return;

				shape.Lock (  DRAROVEL_Lock.gisLockExtent ) ;
				shape.AddPart (  ) ;
				shape.AddPoint3D ( fAlignPointToLayer( _ptg ) ) ;
				shape.Unlock (  ) ;

				EditShape( shape, 0 ) ;

				// The buffer holds layer coordinates, so the active point is rewritten with the
				// snapped point unprojected into the layer, and RefreshShape writes it back into
				// the shape.
				FPointStruct.Buf[FPointStruct.Pos] =
					( FShape as DRAROVEL_Shape ).Layer.Unproject3D (  fAlignPointToLayer( _ptg ) ) ;

				RefreshShape(  ) ;
		}
#pragma warning restore 168
#pragma warning disable 168
		/// <summary>
		/// Restores layer transparency, repairs 3D multipatch shapes, clears the buffer and
		/// history, repaints, then clears FInEdit, raises Change and drops FShape.
		/// </summary>
		private void fEndEdit(
				   
			   )
		{
				DRAROVEL_Viewer viewer;
				// Runs while FInEdit is still true, since Layer is null once the edit has ended.
				if ( !FShowFast ) {
				   ( Layer as DRAROVEL_LayerAbstract ).Transparency = FStaticLayerTransp ;
				}
				if ( ( FShape != null ) &&
					 ( ( FShape as DRAROVEL_Shape ).ShapeType == DRAROVEL_ShapeType.gisMultiPatch ) &&
					 ( ( FShape as DRAROVEL_Shape ).Dimension == DRAROVEL_DimensionType.gis3D )
				   )
				{
				   {
					  DRAROVEL_Topology topo;
					  topo = new DRAROVEL_Topology(  );
					  try {
						 topo.FixShape( FShape as DRAROVEL_Shape ) ;
					  } finally {
					   {
						  object __objFreeobj;
						  __objFreeobj = topo; __Global.FreeObject( ref __objFreeobj ); topo = (DRAROVEL_Topology)__objFreeobj;}
					  }
				   }
				}
				viewer = FViewer as DRAROVEL_Viewer;
				try {
				  fReset(  ) ;
				  try {
					if ( ( FShowTrackingMind ) &&
					 ( SnapLayer != null )
				   ) {
						viewer.InvalidateExtent( viewer.ScreenToMapRect( __Global.MakeRect(
								0,
								0,
								viewer.Width,
								viewer.Height
							) ) );
					} else {
					   viewer.InvalidateExtent( ( FShape as DRAROVEL_Shape ).ProjectedExtent ) ;
					}
				  } catch(System.Exception) {  }
				}
				// REFRESH INTERFACE
				finally {
					FInEdit   = false ;
					if( FOnChange != null)
					FOnChange( this, new EventArgs() ) ;
				}

				FShape = null ;
		}
#pragma warning restore 168
#pragma warning disable 168
		/// <summary>
		/// Does nothing outside an edit; the area is invalidated before the shape is deleted so its
		/// old place is repainted.
		/// </summary>
		private void fDeleteShape(
				   
			   )
		{
				if(! FInEdit) return ;

				( FShape as DRAROVEL_Shape ).Invalidate (  fNoTracking(  ) ) ;
				( FShape as DRAROVEL_Shape ).Delete (  ) ;
				EndEdit(  ) ;
		}
#pragma warning restore 168
#pragma warning disable 168
		private void fRevertShape(
				   
			   )
		{
				if(! FInEdit) return ;

				int uid;
				int part;
				DRAROVEL_LayerVector layer;
				DRAROVEL_Shape shape;
				// Uid, Part and Layer read through InEdit, so they are captured before EndEdit
				// clears it.
				uid = Uid;
				part = Part;
				layer = Layer as DRAROVEL_LayerVector;
				( FShape as DRAROVEL_Shape ).Invalidate (  fNoTracking(  ) ) ;
				EndEdit(  ) ;
				layer.Revert( uid );
				shape = layer.GetShape( uid );
				if( shape == null ) return;
				// The reverted shape may have fewer parts; for example, editing part 3 of a shape
				// that now has 2 parts continues on part 1.
				part = Math.Min( part, shape.GetNumParts() - 1 );
				EditShape( shape, part );
		}
#pragma warning restore 168
#pragma warning disable 168
		/// <summary>
		/// Pops records from the end and applies each in reverse until a group marker has been
		/// moved, or the list runs out. Each record goes onto the redo list with Undo false, so
		/// redo replays it forward.
		/// </summary>
		private void fUndo(
				   
			   )
		{
				if(! InEdit) return ;
				if(! CanUndo ) return ;

				T_undoItem item;
				DRAROVEL_EditorAction action = DRAROVEL_EditorAction.gisEditorAdd  ;
				do {
					if ( FUndo.Count == 0 ) break;
					item = (T_undoItem)FUndo.Last();
					FUndo.Delete( FUndo.Count-1 );
					action = item.Action;
					if ( action != DRAROVEL_EditorAction.gisEditorGroup )
					{
						fUndoPointChange( item ) ;
					}
					item.Undo = false;
					FRedo.Add(item);
				}  while( action != DRAROVEL_EditorAction.gisEditorGroup );
				RefreshShape(  ) ;
		}
#pragma warning restore 168
#pragma warning disable 168
		/// <summary>
		/// Moves records back from the redo list, applying each forward, until it meets a second
		/// group marker. Example: undo list [G1,P1,G2,P2] undone twice leaves redo [P2,G2,P1,G1];
		/// one Redo moves G1 and P1 and stops at G2.
		/// </summary>
		private void fRedo(
				   
			   )
		{
				if(! InEdit) return ;
				if(! CanRedo ) return ;

				T_undoItem item;
				DRAROVEL_EditorAction action;
				int group = 0  ;
				while( true  ) {
					if ( FRedo.Count == 0 ) break;
					item = (T_undoItem)FRedo.Last();
					// The first record is the group marker that fUndo moved last, so a marker
					// stops the loop only after something has been taken.
					if ( ( item.Action == DRAROVEL_EditorAction.gisEditorGroup )
						   && ( group > 0 )
						  )
						break;
					FRedo.Delete( FRedo.Count-1 );
					action = item.Action;
					if ( action != DRAROVEL_EditorAction.gisEditorGroup )
					{
						fUndoPointChange( item ) ;
					}
					item.Undo = true;
					FUndo.Add(item);

					group++;
				}
				RefreshShape(  ) ;
		}
#pragma warning restore 168
#pragma warning disable 168
		/// <summary>
		/// Reverses the order of the buffer points. The first refresh reloads the buffer from the
		/// shape; the second writes the reversed order into the shape. No undo record is pushed.
		/// </summary>
		private void fChangeWinding(
				   
			   )
		{
				if(! InEdit) return ;

				int mid ;
				int i , ii , j;
				DRAROVEL_Point3D p;

				RefreshShape(  ) ;

				mid = FPointStruct.Count - 1;
				j = 0;
				ii = (FPointStruct.Count - 1)/2;
				i = 0 ;
				// Swaps pairs from both ends toward the middle: with Count 4 it swaps (0,3) and
				// (1,2); with Count 5 it also swaps index 2 with itself.
				while( i <= ii )
				{
				  p = FPointStruct.Buf[j];
				  FPointStruct.Buf[j] = FPointStruct.Buf[mid];
				  FPointStruct.Buf[mid] = p ;
				  j = j + 1 ;
				  mid = mid - 1 ;
				i++;
				}

				RefreshShape(  ) ;
		}
#pragma warning restore 168
#pragma warning disable 168
		/// <summary>
		/// The flag is set between the two refreshes, so the second one adds a part holding the
		/// snapped point, unprojected into the layer, and makes it the edited part.
		/// </summary>
		private void fCreatePart(
					DRAROVEL_Point3D _ptg
				)
		{
				if(! InEdit) return ;

				RefreshShape(  ) ;

				FPartStruct.MustCreate = true ;
				FPartStruct.PointToAdd = ( FShape as DRAROVEL_Shape ).Layer.Unproject3D (  fAlignPointToLayer( _ptg ) ) ;

				RefreshShape(  ) ;

				// History is cleared because its records refer to positions in the previous part's
				// buffer.
				FPointStruct.Pos = 0 ;
				fClearUndo(  ) ;
				fClearRedo(  ) ;
		}
#pragma warning restore 168
#pragma warning disable 168
		/// <summary>
		/// RefreshShape drops the edited part and switches to part 0; history is cleared because
		/// its records belong to the removed part.
		/// </summary>
		private void fDeletePart(
				   
			   )
		{
				if(! InEdit) return ;

				FPartStruct.MustDelete = true ;

				RefreshShape(  ) ;

				fClearUndo(  ) ;
				fClearRedo(  ) ;
		}
#pragma warning restore 168
#pragma warning disable 168
		/// <summary>
		/// Hit-tests a mouse press and chooses what fMouseEnd will do: delete or locate an existing
		/// point, locate on a snap hit, or add a point at a chosen position. Nothing changes in the
		/// shape here.
		/// </summary>
		private void fMouseBegin(
					System.Drawing.Point _pt ,
					bool _nearest
				)
		{

			int i ;
			DRAROVEL_Point3D projPt;
			double d, dsl, dd;
			int pos, snapPos;
			DRAROVEL_Viewer viewer;
			DRAROVEL_LayerAbstract layer;
			DRAROVEL_Shape shape;
			bool useNearest;

				if( !InEdit ) return ;

				viewer = (FViewer as DRAROVEL_Viewer) ;

				shape = FShape as DRAROVEL_Shape;
				layer = shape.Layer;

				// Default mode follows the caller's flag, Reversed inverts it, NearestPoint always
				// inserts on the nearest segment, and AfterActivePoint always adds after the
				// active point.
				switch ( Mode ) {
					case DRAROVEL_EditorMode.gisEditorModeDefault:
						useNearest = _nearest;
						break;
					case DRAROVEL_EditorMode.gisEditorModeReversed:
						useNearest = !_nearest;
						break;
					case DRAROVEL_EditorMode.gisEditorModeNearestPoint:
						useNearest = true;
						break;
					case DRAROVEL_EditorMode.gisEditorModeAfterActivePoint:
						useNearest = false;
						break;
					default:
						useNearest = _nearest ;
						break;
				}

				FPointStruct.MouseStart  = _pt ;
				FPointStruct.WasMouseBegin = true ;

				// Converts the screen point to map coordinates, then into the layer's coordinate
				// system like the buffer points.
				projPt = viewer.ScreenToMap3D(_pt);
				projPt = layer.Unproject3D(projPt);

				// Pick radius in map units: at least 5 pixels divided by the zoom; for example, at
				// zoom 2 and a smaller tolerance it is 2.5.
				d = Math.Max(5, viewer.TwipsToPixels(SelectTolerance)) / viewer.Zoom;
				// A snap distance is used only when the snap layer is the edited shape's own
				// layer, and it is never smaller than the pick radius.
				if( ( SnapLayer != null) && ( SnapLayer == layer ) )
				{
					dsl = Math.Max(d, viewer.TwipsToPixels(SnapMargin) / viewer.Zoom);
				} else {
					dsl = 0;
				}

				pos = -1;
				snapPos = -1;
				i = 0;
				while( i < FPointStruct.Count )
				{
					// Distances are measured after converting both points from the layer's to the
					// viewer's coordinate system.
					dd = __Global.GisPoint2Point(viewer.CS.FromCS(layer.CS, __Global.GisPoint2DFrom3D(projPt)),viewer.CS.FromCS(layer.CS, __Global.GisPoint2DFrom3D(FPointStruct.Buf[i])));
					if ( dd < d ) {
						d = dd;
						pos = i;
					}
					if ( dd < dsl ) {
						dsl = dd;
						snapPos = i;
					}
				i++;
				}

				// point hit
				if ( pos >= 0 ) {
					FPointStruct.MustDeleteOrMove = true ;
					if ( FPointStruct.Pos == pos ) {
						FPointStruct.Action = DRAROVEL_EditorAction.gisEditorDelete ;
					} else {
						FPointStruct.Action = DRAROVEL_EditorAction.gisEditorLocate;
						FPointStruct.Pos = pos;
					}
					return;
				}

				// snap layer hit
				if ( snapPos >= 0 ) {
					FPointStruct.Action = DRAROVEL_EditorAction.gisEditorLocate;
					return;
				}

				FPointStruct.MustDeleteOrMove = false ;
				FPointStruct.Action = DRAROVEL_EditorAction.gisEditorAdd ;


				// add point not allowed
				if ( !useNearest ) {
					if( ( FPointStruct.Pos == 0 ) && !(shape is DRAROVEL_ShapePolygon) ) FPointStruct.Pos = - 1 ;
					return;
				}

				// Pos becomes the start index of the segment nearest to the press, so the add
				// inserts between that segment's ends.
				d = 1e305 ;
				FPointStruct.Pos = 0 ;
				i = 0;
				while( i < FPointStruct.Count - 1 )
				{
					dd = __Global.GisLine2Point3DFuzzy( FPointStruct.Buf[i], FPointStruct.Buf[i + 1], projPt );
					if ( dd < d ) {
						d = dd;
						FPointStruct.Pos = i;
					}
				i++;
				}
				// The closing segment from the last to the first point is tested too; if it is
				// nearest, the point is appended after the last point.
				if ( shape is DRAROVEL_ShapePolygon ) {
					dd = __Global.GisLine2Point3DFuzzy(
						FPointStruct.Buf[FPointStruct.Count-1],
						FPointStruct.Buf[0],
						projPt );
					if ( dd < d ) {
						FPointStruct.Pos = FPointStruct.Count - 1 ;
					}
				} else {
					// For open shapes, a press at least as close to an end point as to any segment
					// extends the line at that end; the first point wins ties with the last.
					dd = __Global.GisPoint2Point(__Global.GisPoint2DFrom3D(FPointStruct.Buf[FPointStruct.Count - 1]), __Global.GisPoint2DFrom3D(projPt));
					if ( dd <= d ) {
						d = dd;
						FPointStruct.Pos = FPointStruct.Count - 1 ;
					}

					dd = __Global.GisPoint2Point(__Global.GisPoint2DFrom3D(FPointStruct.Buf[0]), __Global.GisPoint2DFrom3D(projPt)) ;
					if ( dd <= d ) {
						FPointStruct.Pos = -1 ;
					}
				}
		}
#pragma warning restore 168
#pragma warning disable 168
		/// <summary>
		/// Only turns an armed delete into a move once the mouse has left its start position; other
		/// actions stay as set.
		/// </summary>
		private void fMouseMove(
					System.Drawing.Point _pt
				)
		{
				if( !InEdit ) return ;
				if( !FPointStruct.WasMouseBegin ) return ;
				if( ( FPointStruct.MouseStart.X == _pt.X ) && ( FPointStruct.MouseStart.Y == _pt.Y ) ) return ;
				if ( FPointStruct.MustDeleteOrMove ) {
					FPointStruct.Action = DRAROVEL_EditorAction.gisEditorMove ;
				}
		}
#pragma warning restore 168
#pragma warning disable 168
		private void fMouseEnd(
					System.Drawing.Point _pt
				)
		{
				if( !InEdit ) return ;
				if( !FPointStruct.WasMouseBegin ) return ;
				FPointStruct.WasMouseBegin = false ;

				// Example: a drag from (100,100) to (103,104) is 5 pixels; if MinMove converts to
				// 5 pixels, 5 < 5 is false and the move is applied.
				if ( ( FPointStruct.Action == DRAROVEL_EditorAction.gisEditorMove )
					  && ( Math.Sqrt( ( FPointStruct.MouseStart.X-_pt.X ) * ( FPointStruct.MouseStart.X-_pt.X )
						   + ( FPointStruct.MouseStart.Y-_pt.Y ) * ( FPointStruct.MouseStart.Y-_pt.Y ) ) <
						 ( FViewer as DRAROVEL_Viewer).TwipsToPixels(MinMove) )
					)
				{
				   return ;
				}

				// A point shape takes no added points.
				if ( ( ( FShape as DRAROVEL_Shape ).ShapeType == DRAROVEL_ShapeType.gisPoint ) &&
					 ( FPointStruct.Action == DRAROVEL_EditorAction.gisEditorAdd )
				   )
				{
				   return ;
				}

				DRAROVEL_Point3D projectedPoint;
				DRAROVEL_Point3D pointToEdit;
				projectedPoint = fAlignPointToLayer( ( FViewer as DRAROVEL_Viewer).ScreenToMap3D( _pt ) );
				// With Pos outside the buffer, such as -1 for insertion at the start, the new
				// point's own Z and M are kept.
				if ( FPointStruct.Pos < 0 || FPointStruct.Pos >= FPointStruct.Count )
				   pointToEdit = projectedPoint;
				else
				   pointToEdit = FPointStruct.Buf[FPointStruct.Pos];
				// Only X and Y come from the mouse; Z and M of the edited point are kept.
				double z = pointToEdit.Z;
				double m = pointToEdit.M;
				FPointStruct.Point = ( FShape as DRAROVEL_Shape ).Layer.Unproject3D (  projectedPoint );
				FPointStruct.Point.Z = z;
				FPointStruct.Point.M = m;

				if ( FEditorMode != DRAROVEL_EditorModeEx.gisEditNormal ) return ;

				// Applies the chosen action; a locate changes nothing but still refreshes the
				// shape.
				fPushUndo(true) ;

				projectedPoint = (FViewer as DRAROVEL_Viewer).ScreenToMap3D(_pt);

				// An auto-centring window viewer is panned by the change between the previous and
				// current mouse map points, then updated.
				if( ( FViewer is LorlaRel.NDK.WinForms.DRAROVEL_ViewerWnd ) &&
					( (FViewer as LorlaRel.NDK.WinForms.DRAROVEL_ViewerWnd)).AutoCenter &&
					( !__Global.IsNan( FLastMousePoint.X ) )
				   )
				{
					double deltaX = -(FLastMousePoint.X - projectedPoint.X);
					double deltaY = FLastMousePoint.Y - projectedPoint.Y;
					((FViewer as LorlaRel.NDK.WinForms.DRAROVEL_ViewerWnd)).MoveViewportEx(ref deltaX, ref deltaY);
					((FViewer as LorlaRel.NDK.WinForms.DRAROVEL_ViewerWnd)).Update();
				}
				FLastMousePoint = projectedPoint;
		}
#pragma warning restore 168
#pragma warning disable 168

		/// <summary>
		/// Appends after the last buffer point. The flag only decides whether a group marker
		/// precedes the record: AddPoint passes false, so one Undo removes every point added that
		/// way since the last marked step.
		/// </summary>
		private void fAddPoint(
					DRAROVEL_Point3D _ptg,
					bool _snap
				)
		{
				if( !InEdit ) return ;

				FPointStruct.Action = DRAROVEL_EditorAction.gisEditorAdd ;
				FPointStruct.Pos = FPointStruct.Count-1 ;
				FPointStruct.Point = ( FShape as DRAROVEL_Shape ).Layer.Unproject3D(_ptg);

				fPushUndo(_snap) ;
		}
#pragma warning restore 168
#pragma warning disable 168
		/// <summary>
		/// Pos is set to _pos - 1 and the add inserts after it, so the new point lands at index
		/// _pos; for _pos 0 it goes before the first point.
		/// </summary>
		private void fInsertPoint(
					int _pos ,
					DRAROVEL_Point3D _ptg
				)
		{
				if(! InEdit) return ;

				FPointStruct.Action = DRAROVEL_EditorAction.gisEditorAdd ;
				FPointStruct.Pos = _pos - 1 ;
				FPointStruct.Point = ( FShape as DRAROVEL_Shape ).Layer.Unproject3D(_ptg);

				fPushUndo(true) ;
		}
#pragma warning restore 168
#pragma warning disable 168
		/// <summary>
		/// The move applies to Buf[_pos - 1]; for example, MovePoint(1, p) moves the first point.
		/// </summary>
		private void fMovePoint(
					int _pos ,
					DRAROVEL_Point3D _ptg
				)
		{
				if( !InEdit ) return ;

				FPointStruct.Action = DRAROVEL_EditorAction.gisEditorMove ;
				FPointStruct.Pos = _pos - 1 ;
				FPointStruct.Point = ( FShape as DRAROVEL_Shape ).Layer.Unproject3D(_ptg);

				fPushUndo(true) ;
		}
#pragma warning restore 168
#pragma warning disable 168
		/// <summary>
		/// Deletes Buf[_pos - 1] when more than one point remains.
		/// </summary>
		private void fDeletePoint(
					int _pos
				)
		{
				if(! InEdit) return ;

				FPointStruct.Action = DRAROVEL_EditorAction.gisEditorDelete ;
				FPointStruct.Pos = _pos - 1 ;

				fPushUndo(true) ;
		}
#pragma warning restore 168
		/// <inheritdoc/>
		public void EditShape (
					object _shp ,
					int _part
				)
		{
		 {
			// Runs the action between BusyPrepare and BusyRelease, with the release in finally so
			// an exception still releases the viewer; the public methods below follow the same
			// pattern.
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
				fStart(_shp, _part
				 );
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}


		/// <inheritdoc/>
		public void CreateShape (
					object _layer ,
					DRAROVEL_Point _ptg ,
					DRAROVEL_ShapeType _type
				)
		{
		 {
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
				// The 2D point is widened to 3D, and the dimension is left unknown for the layer
				// to decide.
				fCreateShape(_layer, __Global.GisPoint3DFrom2D(_ptg), _type, DRAROVEL_DimensionType.gisDimensionTypeUnknown
				 );
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}


		/// <inheritdoc/>
		public void CreateShape (
					object _layer ,
					DRAROVEL_Point3D _ptg ,
					DRAROVEL_ShapeType _type
				)
		{
		 {
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
				fCreateShape(_layer, _ptg, _type, DRAROVEL_DimensionType.gisDimensionTypeUnknown
				 );
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}


		/// <inheritdoc/>
		public void CreateShape(
					object _layer,
					DRAROVEL_Point3D _ptg,
					DRAROVEL_ShapeType _type,
					DRAROVEL_DimensionType _dim
		)
		{
		 {
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
			   fCreateShape( _layer, _ptg, _type, _dim );
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}

		/// <inheritdoc/>
		public void EndEdit (
				   
			   )
		{
		 {
			// Returns early outside an edit, so fStart can call it unconditionally.
			if(! InEdit ) return ;
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
			   fEndEdit(
					 )  ;
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}


		/// <inheritdoc/>
		public void DeleteShape (
				   
			   )
		{
		 {
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
			   fDeleteShape(
					 )  ;
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}


		/// <inheritdoc/>
		public void RevertShape (
				   
			   )
		{
		 {
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
			   fRevertShape(
					 )  ;
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}


		/// <inheritdoc/>
		public void Undo (
				   
			   )
		{
		 {
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
			   fUndo(
					 )  ;
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}


		/// <inheritdoc/>
		public void Redo (
				   
			   )
		{
		 {
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
			   fRedo(
					 )  ;
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}


		/// <inheritdoc/>
		public void RefreshShape (
				   
			   )
		{

			// Writes the buffer into the shape: copies the shape, empties the original, re-adds
			// each part from the copy with the buffer in place of the edited part, applies pending
			// part deletion or creation, then reloads the buffer. With no parts left the shape is
			// deleted and the edit ends. Raises Change.
			int i, j, k;
			DRAROVEL_Shape shp;
			DRAROVEL_Shape shpOld;
			DRAROVEL_Extent ext ;
			int hframe;
			int vframe ;
			int part ;

				if ( FShape == null ) return ;
					vframe = 0 ;hframe = 0 ;

					DRAROVEL_Font font ;

					bool unlockViewer;
					DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
					shpOld = FShape as DRAROVEL_Shape ;
					shp    = shpOld.CreateCopy (  ) ;
					ext    = shpOld.ProjectedExtent;

					font = new DRAROVEL_Font();
					// The canvas font is set to Courier New 6 only to measure a frame, and the
					// saved font is restored in finally.
					try {
						font.Assign( viewer.Canvas.Font );
						viewer.Canvas.Font.Name = "Courier New";
						viewer.Canvas.Font.Size = 6;
						unlockViewer = viewer.Canvas.AssignCanvasEx(viewer.CreateGraphics(),
							viewer.ClientRectangle);
						try {
							hframe = viewer.Canvas.TextWidth("WWWWW");
							vframe = viewer.Canvas.TextWidth("I");
						} finally {
							viewer.Canvas.ReleaseCanvas(unlockViewer);
						}
						// The repaint extent grows by the width of "WWWWW" to the right and the
						// width of "I" below, both converted from pixels to map units through the
						// zoom.
						ext.XMax = ext.XMax + hframe / (this.Viewer as DRAROVEL_Viewer).Zoom;
						ext.YMin = ext.YMin - vframe / (this.Viewer as DRAROVEL_Viewer).Zoom;
					} finally {
						viewer.Canvas.Font.Assign( font );
						{
						   object __objFreeobj;
						   __objFreeobj = font; __Global.FreeObject( ref __objFreeobj ); font = (DRAROVEL_Font)__objFreeobj;}
					}

					shp    .Lock( DRAROVEL_Lock.gisLockProjection ) ;
					shpOld .Lock( DRAROVEL_Lock.gisLockProjection ) ;

					// The original shape is emptied and rebuilt from the copy, which is freed
					// afterwards.
					shpOld.Reset() ;

					part = 0;
					{
					   i = 0;
					   int stop = shp.GetNumParts() - 1;
					   while( i <= stop )
					   {
						  if ( i == FEditedPart ) {
							 // A pending deletion skips the edited part and makes part 0 the
							 // edited part.
							 if ( FPartStruct.MustDelete ) {
								 FPartStruct.MustDelete = false;
								 FEditedPart = 0;
							 } else {
								 shpOld.AddPart() ;
								 part ++ ;
								 j = 0;
								 k = FPointStruct.Count-1 ;
								 while( j <= k )
								 {
									shpOld.AddPoint3D(FPointStruct.Buf[j]) ;
								 j++;
								 }
							  }
						  }
						  else
						  {
							  shpOld.AddPart() ;
							  part ++ ;
							  k = shp.GetPartSize( i ) ;
							  j = 0;
							  {
								 int stop1 = k-1;
								 while( j <= stop1 )
								 {
									shpOld.AddPoint3D(shp.GetPoint3D(i, j)) ;
								 j++;
								 }
							  }
						  }
					   ;
					   i++;}
					}
					shp.Unlock() ;
					{
					   object __objFreeobj;
					   __objFreeobj = shp; __Global.FreeObject( ref __objFreeobj ); shp = (DRAROVEL_Shape)__objFreeobj;}

					// A pending new part is added last with its single point; part then equals its
					// index, since part counts the parts added before it.
					if( FPartStruct.MustCreate ) { // until created not in undo/redo list
					  shpOld.AddPart() ;
					  shpOld.AddPoint3D(FPartStruct.PointToAdd) ;
					  FEditedPart = part ;
					  FPartStruct.MustCreate = false ;
					}

					shpOld.Unlock() ;
					// Reloading brings the buffer in line with what the shape stored, dropping
					// duplicates and a polygon's last point.
					fStartUndoRedo(  ) ;

					// No parts left: the shape is deleted, its former extent repainted, and the
					// edit ended.
					if( part <= 0) {
						shpOld.Lock(DRAROVEL_Lock.gisLockExtent);
						shpOld.AddPart() ;
						shpOld.AddPoint(__Global.GisCenterPoint(ext));
						shpOld.Delete() ;
						viewer.InvalidateExtent( ext );
						shpOld.Unlock();
						EndEdit(  ) ;
					} else {
						// Otherwise the union of the old and new extents is repainted so both old
						// and new outlines are redrawn.
						viewer.InvalidateExtent( __Global.GisMaxExtent(ext, shpOld.ProjectedExtent),
							fNoTracking() ) ;
					}

					if( FOnChange != null)
						FOnChange( this, new EventArgs() ) ;
		}
#pragma warning restore 168
#pragma warning disable 168
		/// <inheritdoc/>
		public void ChangeWinding (
				   
			   )
		{
		 {
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
			   fChangeWinding(
					 )  ;
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}


		/// <inheritdoc/>
		public void CreatePart (
					DRAROVEL_Point3D _ptg
				)
		{
		 {
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
				fCreatePart(_ptg
				 );
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}


		/// <inheritdoc/>
		public void DeletePart (
				   
			   )
		{
		 {
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
			   fDeletePart(
					 )  ;
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}


		/// <inheritdoc/>
		public void MouseBegin (
					System.Drawing.Point _pt ,
					bool _nearest
				)
		{
		 {
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
				fMouseBegin(_pt, _nearest
				 );
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}


		/// <inheritdoc/>
		public void MouseMove (
					System.Drawing.Point _pt
				)
		{
			// Called on every mouse move, so it skips the busy bracket; it only updates the
			// pending action.
			fMouseMove(_pt
		   );
		}


		/// <inheritdoc/>
		public void MouseEnd (
					System.Drawing.Point _pt
				)
		{
		 {
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
				fMouseEnd(_pt
				 );
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}

		/// <inheritdoc/>
		public void AddPoint (
					DRAROVEL_Point3D _ptg
				)
		{
		 {
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
			   // Passes false, so no group marker is pushed; AddPointEx passes true and makes each
			   // point its own undo step.
			   fAddPoint(_ptg, false  )  ;
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}

		/// <inheritdoc/>
		public void AddPointEx (
					DRAROVEL_Point3D _ptg
				)
		{
		 {
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
			   fAddPoint(_ptg, true)  ;
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}


		/// <inheritdoc/>
		public void InsertPoint (
					int _pos ,
					DRAROVEL_Point3D _ptg
				)
		{
		 {
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
			   fInsertPoint(_pos, _ptg)  ;
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}


		/// <inheritdoc/>
		public void MovePoint (
					int _pos ,
					DRAROVEL_Point3D _ptg
				)
		{
		 {
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
			   fMovePoint(_pos, _ptg)  ;
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}


		/// <inheritdoc/>
		public void DeletePoint (
					int _pos
				)
		{
		 {
			DRAROVEL_Viewer viewer = FViewer as DRAROVEL_Viewer;
			viewer.BusyPrepare( this,  "Editing prepare");
			try
			{
			   fDeletePoint(_pos)  ;
			}
			finally
			{
				viewer.BusyRelease(this);
			}
		 }
		}


		/// <inheritdoc/>
		public object CurrentShape{
		  // Returns the editable copy being changed, not the shape passed to EditShape.
		  get {
				return FShape;
		  }
		}


		/// <inheritdoc/>
		public bool InEdit{
		  get {
				return FInEdit;
		  }
		}


		/// <inheritdoc/>
		public object Viewer{
		  get {
				return FViewer;
		  }
		}


		/// <inheritdoc/>
		public int Uid{
		  // -1 outside an edit.
		  get {
			  return getUid(
					  );
		  }
		}


		/// <inheritdoc/>
		public int Part{
		  get {
			  return FEditedPart;
		  }
		}


		/// <inheritdoc/>
		public object Layer{
		  get {
			  return getLayer(
					  );
		  }
		}


		/// <inheritdoc/>
		public int PointCount{
		  get {
			  return getPointCount(
					  );
		  }
		}


		/// <inheritdoc/>
		public int PointPos{
		  // Set without a range check; fMouseEnd treats values outside 0..Count-1 as no active
		  // point, and getPoint reads negatives as index 0.
		  get {
			  return getPointPos(
					  );
		  }
		  set {
			setPointPos( value
						);}
		}


		/// <inheritdoc/>
		public object SnapLayer{
		  get {
				return FSnapLayer;
		  }
		  set {
			setSnapLayer( value
						);}
		}


		/// <inheritdoc/>
		public DRAROVEL_EditorMode Mode{
		  get {
				return FMode;
		  }
		  set {
				FMode = value;
		  }
		}


		/// <inheritdoc/>
		public bool CanUndo{
		  get {
			  return getUndoState(
					  );
		  }
		}


		/// <inheritdoc/>
		public bool CanRedo{
		  get {
			  return getRedoState(
					  );
		  }
		}


		/// <summary>
		/// Raised when an edit starts or ends and after each RefreshShape.
		/// </summary>
		public event EventHandler Change {
			add {
				FOnChange = (EventHandler)System.Delegate.Combine(FOnChange, value);
			}
			remove {
				FOnChange = (EventHandler)System.Delegate.Remove(FOnChange, value);
			}
		}

		/// <summary>
		/// Consulted only with SnapType gisSnapCustom, from fAlignPointToLayer.
		/// </summary>
		public event DRAROVEL_EditorSnapPointEvent SnapPoint
		{
			add
			{
				FOnSnapPoint = (DRAROVEL_EditorSnapPointEvent)System.Delegate.Combine(FOnSnapPoint, value);
			}
			remove
			{
				FOnSnapPoint = (DRAROVEL_EditorSnapPointEvent)System.Delegate.Remove(FOnSnapPoint, value);
			}
		}

		/// <inheritdoc/>
		public int MinMove{
		  get {
				return FMinMove;
		  }
		  set {
				FMinMove = value;
		  }
		}


		/// <inheritdoc/>
		public int SelectTolerance{
		  // Backed by FSnapTolerance and used as the pick radius in fMouseBegin.
		  get {
				return FSnapTolerance;
		  }
		  set {
				FSnapTolerance = value;
		  }
		}


		/// <inheritdoc/>
		public int SnapMargin{
		  get {
				return FSnapMargin;
		  }
		  set {
				FSnapMargin = value;
		  }
		}


		/// <inheritdoc/>
		public bool ShowTracking{
		  // Backed by FShowTrackingMind; when true and a snap layer is set, editing repaints the
		  // whole viewer.
		  get {
				return FShowTrackingMind;
		  }
		  set {
				FShowTrackingMind = value;
		  }
		}


		/// <inheritdoc/>
		public bool ShowDraggingTrack{
		  get {
				return FShowDraggingTrack;
		  }
		  set {
				FShowDraggingTrack = value;
		  }
		}


		/// <inheritdoc/>
		public bool ShowFast{
		  // When true, layer transparency is left alone during edits and fNoTracking returns
		  // false.
		  get {
				return FShowFast;
		  }
		  set {
				FShowFast = value;
		  }
		}


		/// <inheritdoc/>
		public bool ShowPointsNumbers{
		  get {
				return FShowPointsNumbers;
		  }
		  set {
				FShowPointsNumbers = value;
		  }
		}


		/// <inheritdoc/>
		public bool ShowPoints3D{
		  get {
				return FShowPoints3D;
		  }
		  set {
				FShowPoints3D = value;
		  }
		}


		/// <inheritdoc/>
		public DRAROVEL_EditorStyle EditingLinesStyle{
		  get {
				return FEdtLinesStyle;
		  }
		  set {
				FEdtLinesStyle = value;
		  }
		}


		/// <inheritdoc/>
		public DRAROVEL_EditorEditingPointsStyle EditingPointsStyle{
		  get {
				return FEdtPtsStyle;
		  }
		  set {
				FEdtPtsStyle = value;
		  }
		}


		/// <inheritdoc/>
		public DRAROVEL_EditorModeEx EditorMode{
		  get {
				return FEditorMode;
		  }
		  set {
				FEditorMode = value;
		  }
		}


		/// <inheritdoc/>
		public DRAROVEL_EditorSnapType SnapType{
		  get {
				return FSnapType;
		  }
		  set {
				FSnapType = value;
		  }
		}
#pragma warning restore 1591

		/// <summary>
		/// Projects the point onto each segment of each part and keeps the nearest projection in
		/// 2D. _dist reports the smallest distance found, but the point moves only when that
		/// projection lies within the radius. Example: with radius 2, a segment at distance 1.5
		/// snaps; if the nearest is at 3, the input returns with _dist 3.
		/// </summary>
		private DRAROVEL_Point3D fSnapLine (
					DRAROVEL_Point3D _point ,
					double _snap_radius ,
					ref double _dist ,
					DRAROVEL_Shape _shape
				)
		{

			int i, j;
			double d ;
			DRAROVEL_Point3D snappt = new DRAROVEL_Point3D();

				snappt = _point;
				_dist = 1.7E308;

				// Point and multipoint shapes have no segments and use the shape's own vertex
				// snapping.
				if ( _shape is DRAROVEL_ShapePoint ) {
					snappt = _shape.GetSnapPoint3D(_point, _snap_radius, ref _dist);
					return snappt;
				}

				if ( _shape is DRAROVEL_ShapeMultiPoint ) {
					snappt = _shape.GetSnapPoint3D(_point, _snap_radius, ref _dist);
					return snappt;
				}

				d = 1.7E308;
				i = 0;
				int stop = _shape.GetNumParts() - 1;
				while( i <= stop )
				{
					j = 0;
					// A part with one point gives stop1 -1 and contributes no segments.
					int stop1 = _shape.GetPartSize(i) - 2;
					while( j <= stop1 )
					{
						DRAROVEL_Point3D pt;
						double pd;
						pt = __Global.GisPointOnLine3D(_shape.GetPoint3D(i, j), _shape.GetPoint3D(i, j + 1), _point);
						pd = __Global.GisPoint2Point(__Global.GisPoint2DFrom3D(_point), __Global.GisPoint2DFrom3D(pt));
						if (  pd < d  ) {
							d = pd;
							_dist = pd;
							if (  pd < _snap_radius  ) {
								snappt = pt;
							}
						}
					j++;
					}
				i++;
				}

			return snappt;
		}
    }
}
