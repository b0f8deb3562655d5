/*
 * Serves a vector layer whose shapes, field values, extent and cursor movement come from handlers
 * attached to its public events instead of from stored data. The InMemory flag, set true by the
 * constructor, picks one of two modes. In memory mode, setUp pulls every shape once through the
 * LayerMoveFirst, LayerMoveNext, GetShapeGeometry, GetShapeField and LayerEof handlers into the
 * base layer's own storage, and later cursor, field and shape calls go to the base class.
 * Otherwise each cursor step asks the handlers again, and readShape copies the returned geometry
 * into reusable shape objects kept per cursor in cursorUdf. That array is indexed by the cursor
 * number from cursorOpen and is grown there and trimmed in cursorClose.
 */
using System;
using LorlaRel.RTL;
namespace LorlaRel.NDK
{
	/// <summary>
	///   UDF type (user defined features) layer.
	/// </summary>
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class DRAROVEL_LayerVectorUDF : DRAROVEL_LayerVector
	{
		#region T_cursorUdf

		/// <summary>
		///   Structure for cursor information.
		/// </summary>
		public struct T_cursorUdf
		{
			/// <summary>
			///   True if cursor in use.
			/// </summary>
			public bool curInUse ;

			/// <summary>
			///   True if cursor has reached end of resultset.
			/// </summary>
			public bool isEof ;

			/// <summary>
			///   Current shape which holds actual field values, local copy of a shape to read geometry, maybe NULL.
			/// </summary>
			public DRAROVEL_Shape currShape;

			/// <summary>
			///   Current point (local copy of a shape for reading values).
			/// </summary>
			public DRAROVEL_ShapePoint   currPoint;

			/// <summary>
			///   Current arc (local copy of a shape for reading values).
			/// </summary>
			public DRAROVEL_ShapeArc     currArc;

			/// <summary>
			///   Current polygon (local copy of a shape for reading values).
			/// </summary>
			public DRAROVEL_ShapePolygon currPolygon;

			/// <summary>
			///   Current multipoint (local copy of a shape for reading values).
			/// </summary>
			public DRAROVEL_ShapeMultiPoint currMultipoint;

			/// <summary>
			///   Current shape UID.
			/// </summary>
			public Int32 currUid ;
		}
		#endregion  //T_cursorUdf

		#region Private

		/// <summary>
		/// Backing delegates for the public events below; a null field means no handler is
		/// attached, and each call site then takes a fallback path instead of raising it.
		/// </summary>
		private DRAROVEL_GetShapeGeometryEvent FOnGetShapeGeometry;
		private DRAROVEL_GetLayerExtentEvent FOnGetLayerExtent;
		private DRAROVEL_GetShapeFieldEvent FOnGetShapeField;
		private DRAROVEL_LayerMoveFirstEvent FOnLayerMoveFirst;
		private DRAROVEL_LayerMoveNextEvent FOnLayerMoveNext;
		private DRAROVEL_LayerEofEvent FOnLayerEof;
		private DRAROVEL_GetShapeObjectEvent FOnGetShapeObject;
		private DRAROVEL_GetLayerLastShapeUidEvent FOnGetLayerLastShapeUid;
		private DRAROVEL_LayerGetStructureEvent FOnGetLayerStructure;

		/// <summary>
		///   Cursor states.
		/// </summary>
		protected T_cursorUdf[] cursorUdf;

		/// <summary>
		///   Last shape UID.
		/// </summary>
		protected int  lastUid ;

		/// <summary>
		///   True if the layer is operating in-memory.
		/// </summary>
		protected bool FInMemory;
		#endregion //Private

		#region  Protected
		/// <summary>
		///   Read the shape for the given cursor.
		/// </summary>
		/// <param name="_cursor">cursor index</param>
		protected internal void readShape(int _cursor)
		{
			// Asks the geometry handler for the shape numbered currUid on this cursor and stores
			// the result as the cursor's currShape.
			var shape = default(DRAROVEL_Shape);
			DRAROVEL_GetShapeGeometryEventArgs args;
			object tmp;

			// Exceptions from the handler are caught and not rethrown; the catch hands whatever
			// shape the handler had set to FreeObject, so a failing handler shows up to callers as
			// a missing shape rather than an error.
			try
			{
				if (FOnGetShapeGeometry != null)
				{
					args = new DRAROVEL_GetShapeGeometryEventArgs(cursorUdf[_cursor].currUid, FInMemory, _cursor);
					try
					{
						FOnGetShapeGeometry.Invoke(this, args);
					}
					finally
					{
						// Taken in the finally block so that a shape assigned before the handler
						// threw is still picked up and released by the catch below.
						shape = args.Shape;
						tmp = args;
						__Global.FreeObject(ref tmp);
						args = (DRAROVEL_GetShapeGeometryEventArgs)tmp;
					}
				}
			}
			catch (Exception)
			{
				tmp = shape;
				__Global.FreeObject(ref tmp);
				shape = (DRAROVEL_Shape)tmp;
			}

			// No shape, whether from no handler or the handler returning none, leaves currShape
			// and currUid untouched; setUp and cursorNext clear currShape before calling and read
			// a null as end of data.
			if (shape == null)
				return;

			// The shape is added to the layer's own storage through AddShape, the handler's object
			// is released, and lastUid follows the Uid of the stored shape, so after loading it
			// holds the Uid of the last shape added.
			if (InMemory)
			{
				cursorUdf[_cursor].currShape = AddShape(shape);
				tmp = shape;
				__Global.FreeObject(ref tmp);
				shape = (DRAROVEL_Shape)tmp;
				lastUid = cursorUdf[_cursor].currShape.Uid;
			}
			else
			{
				// Geometry is copied with Recreate into the cursor's matching object created in
				// cursorOpen and the handler's object is released. currShape therefore points at
				// that reused object and is overwritten by the next read on the same cursor. A
				// shape type outside these four gives a null currShape, which callers treat as end
				// of data.
				switch (shape.ShapeType)
				{
					case DRAROVEL_ShapeType.gisShapeTypePoint:
						cursorUdf[_cursor].currPoint.Recreate(shape, null, true, cursorUdf[_cursor].currUid, this,
							DRAROVEL_DimensionType.gisDimensionTypeZM);
						tmp = shape;
						__Global.FreeObject(ref tmp);
						shape = (DRAROVEL_Shape)tmp;
						cursorUdf[_cursor].currShape = (DRAROVEL_Shape)cursorUdf[_cursor].currPoint;
						break;
					case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
						cursorUdf[_cursor].currMultipoint.Recreate(shape, null, true, cursorUdf[_cursor].currUid, this,
							DRAROVEL_DimensionType.gisDimensionTypeZM);
						tmp = shape;
						__Global.FreeObject(ref tmp);
						shape = (DRAROVEL_Shape)tmp;
						cursorUdf[_cursor].currShape = (DRAROVEL_Shape)cursorUdf[_cursor].currMultipoint;
						break;
					case DRAROVEL_ShapeType.gisShapeTypeArc:
						cursorUdf[_cursor].currArc.Recreate(shape, null, true, cursorUdf[_cursor].currUid, this,
							DRAROVEL_DimensionType.gisDimensionTypeZM);
						tmp = shape;
						__Global.FreeObject(ref tmp);
						shape = (DRAROVEL_Shape)tmp;
						cursorUdf[_cursor].currShape = (DRAROVEL_Shape)cursorUdf[_cursor].currArc;
						break;
					case DRAROVEL_ShapeType.gisShapeTypePolygon:
						cursorUdf[_cursor].currPolygon.Recreate(shape, null, true, cursorUdf[_cursor].currUid, this,
							DRAROVEL_DimensionType.gisDimensionTypeZM);
						tmp = shape;
						__Global.FreeObject(ref tmp);
						shape = (DRAROVEL_Shape)tmp;
						cursorUdf[_cursor].currShape = (DRAROVEL_Shape)cursorUdf[_cursor].currPolygon;
						break;
					default:
						cursorUdf[_cursor].currShape = null;
						break;
				}
				cursorUdf[_cursor].currShape = getEdited(cursorUdf[_cursor].currShape);
			}
			// Advances after each read that got a shape. Example: cursorFirst sets currUid to 1,
			// three reads ask the handler for uids 1, 2 and 3, and currUid is left at 4.
			cursorUdf[_cursor]. currUid ++;
		}

		/// <inheritdoc/>
		protected internal override object getFieldInternal(  int  _uid,  String  _field,  int _cursor )
		{
			// In memory mode the values were copied into the stored shapes during setUp, so the
			// base class answers. Otherwise every read calls GetShapeField with the field name,
			// uid and cursor, and gives Unassigned when no handler is attached.
			object result = default(object);
			DRAROVEL_GetShapeFieldEventArgs args;
			if (InMemory)
				result = base.getFieldInternal(_uid, _field, _cursor);
			else
				if (FOnGetShapeField != null)
					{
						args = new DRAROVEL_GetShapeFieldEventArgs(_field, _uid, _cursor);
						try
						{
							FOnGetShapeField.Invoke(this, args);
						}
						finally
						{
							result = args.Value;
							object tmp = args;
							__Global.FreeObject(ref tmp);
							args = (DRAROVEL_GetShapeFieldEventArgs)tmp;
						}
					}
				else
					result = LorlaRel.RTL.__Global.Unassigned();
			return result;
		}

		/// <inheritdoc/>
		protected internal override void  setUp (  )
		{
			DRAROVEL_GetShapeFieldEventArgs fieldArgs;
			DRAROVEL_LayerEofEventArgs eofArgs;
			object tmp;

			// lastUid of -1 marks the last Uid as unknown, which makes GetLastUid scan the layer
			// when it has no handler.
			FUseRTree = false;
			lastUid = -1;
			base.setUp();

			// Raised after base.setUp so a handler can fill in Fields, which the loops below go
			// through.
			if (FOnGetLayerStructure != null)
				FOnGetLayerStructure.Invoke(this, new EventArgs());

			if (InMemory)
			{
				// Loads the whole source through cursor 0 and marks the layer Temporary.
				FSubType = __Global.ConvertSubTypeSet(__Global.ConvertSubTypeSet(FSubType) +
					new Set<DRAROVEL_LayerSubType> { DRAROVEL_LayerSubType.Temporary });
				cursorUdf[0].currShape = null;
				cursorUdf[0].isEof     = false ;
				// currUid of 1 makes the first geometry request ask for uid 1; lastUid of 0 is the
				// result left when the source yields no shapes.
				cursorUdf[0].currUid	= 1;
				lastUid				= 0;

				// MoveFirst is given the whole world extent and empty query strings, so the
				// handler is asked for every shape.
				if (FOnLayerMoveFirst != null)
					FOnLayerMoveFirst.Invoke(this, new DRAROVEL_LayerMoveFirstEventArgs(
					0, __Global.GisWholeWorld(), "", null, "", true));

				while (!(cursorUdf[0].isEof))
				{
					// MoveNext is raised before each read, including the first one, so a handler
					// always sees MoveFirst followed by MoveNext before it is asked for any
					// geometry.
					cursorUdf[0].currShape = null;
					if (FOnLayerMoveNext != null)
						FOnLayerMoveNext.Invoke(this, new DRAROVEL_LayerMoveNextEventArgs(0
							));

					readShape(0);
					// A read that gives no shape ends loading even if LayerEof has not reported
					// the end.
					if (cursorUdf[0].currShape == null)
					{
						cursorUdf[0].isEof     = true ;
						break;
					}

					// Runs from 0 to Fields.Count - 1; with no fields the loop body never runs and
					// shapes are stored without values.
					for (int loopVar = 0, stopVar = Fields.Count - 1; loopVar <= stopVar; loopVar++)
					{
						int i = loopVar;

						object f ;
						if (FOnGetShapeField != null)
						{
							// Each field is requested by its name and the Uid that AddShape gave
							// the stored shape, which is not necessarily the currUid the geometry
							// was asked for.
							fieldArgs = new DRAROVEL_GetShapeFieldEventArgs((((Fields[i]) as DRAROVEL_FieldInfo)).Name, cursorUdf[0].currShape.Uid, 0);
							try
							{
								FOnGetShapeField.Invoke(this, fieldArgs);
							}
							finally
							{
								f = fieldArgs.Value;
								tmp = fieldArgs;
								__Global.FreeObject(ref tmp);
								fieldArgs = (DRAROVEL_GetShapeFieldEventArgs)tmp;
							}
						}
						else
							f = LorlaRel.RTL.__Global.Unassigned();

						cursorUdf[0].currShape.SetField((((Fields[i]) as DRAROVEL_FieldInfo)).Name, f);

					}

					// With no LayerEof handler attached, the loop ends only when the geometry
					// handler stops returning shapes.
					if (FOnLayerEof != null)
					{
						eofArgs = new DRAROVEL_LayerEofEventArgs(0);
						try
						{
							FOnLayerEof.Invoke(this, eofArgs);
						}
						finally
						{
							cursorUdf[0].isEof = eofArgs.Eof;
							tmp = eofArgs;
							__Global.FreeObject(ref tmp);
							eofArgs = (DRAROVEL_LayerEofEventArgs)tmp;
						}
					}
				}
			}
			else
			{
				// Non in-memory layers are marked Persistent, and every field is flagged Saved.
				FSubType = __Global.ConvertSubTypeSet(__Global.ConvertSubTypeSet(FSubType) +
					new Set<DRAROVEL_LayerSubType> { DRAROVEL_LayerSubType.Persistent });
				for (int loopVar = 0, stopVar = Fields.Count - 1; loopVar <= stopVar; loopVar++)
				{
					int i = loopVar;
					(((Fields[i]) as DRAROVEL_FieldInfo)).Saved = true;
				}
			}

			FFileInfo = "";
		}


		/// <inheritdoc/>
		protected internal override int  cursorOpen (  )
        {
			int result = default(int);

			// The base class picks the cursor index; the array below is kept at least one longer
			// than any index it returns.
			result = base.cursorOpen();

            // Grows cursorUdf to index + 1 only when the index is past the end. Example: a length
            // of 2 and a new cursor 2 give a length of 3.
            if (result >= (((cursorUdf)==null)? 0 : ((System.Array)(cursorUdf)).Length))
				LorlaRel.RTL.__Global.SetLength(ref cursorUdf,result +
                    1);
            cursorUdf[result].curInUse   = true;
			// These four empty objects are the targets of Recreate in readShape, so each open
			// cursor reuses its own objects rather than keeping the handler's shapes.
			cursorUdf[result].currPoint  = new DRAROVEL_ShapePoint(null, null, false, - 1, null, DRAROVEL_DimensionType.gisDimensionTypeZM);
			cursorUdf[result].currMultipoint = new DRAROVEL_ShapeMultiPoint(null, null, false, - 1, null, DRAROVEL_DimensionType.gisDimensionTypeZM);
			cursorUdf[result].currArc    = new DRAROVEL_ShapeArc(null, null, false, - 1, null, DRAROVEL_DimensionType.gisDimensionTypeZM);
			cursorUdf[result].currPolygon = new DRAROVEL_ShapePolygon(null, null, false, - 1, null, DRAROVEL_DimensionType.gisDimensionTypeZM);
			return result;
		}


		/// <inheritdoc/>
		protected internal override void  cursorClose ( int _cursor )
		{
			object tmp;

			cursorUdf[_cursor].curInUse = false;

			// Releases the four reusable shape objects created in cursorOpen for this cursor.
			tmp = cursorUdf[_cursor].currPoint;
			__Global.FreeObject(ref tmp);
			cursorUdf[_cursor].currPoint = (DRAROVEL_ShapePoint) tmp;

			tmp = cursorUdf[_cursor].currMultipoint;
			__Global.FreeObject(ref tmp);
			cursorUdf[_cursor].currMultipoint = (DRAROVEL_ShapeMultiPoint) tmp;

			tmp = cursorUdf[_cursor].currArc;
			__Global.FreeObject(ref tmp);
			cursorUdf[_cursor].currArc = (DRAROVEL_ShapeArc) tmp;

			tmp = cursorUdf[_cursor].currPolygon;
			__Global.FreeObject(ref tmp);
			cursorUdf[_cursor].currPolygon = (DRAROVEL_ShapePolygon) tmp;

			// Walks back from the end and shrinks the array past each unused slot, stopping at the
			// first one in use. Example: a length of 3 with slot 0 in use and slots 1 and 2 closed
			// ends at length 1; closing only a middle slot leaves the length unchanged.
			for (int loopVar = (((cursorUdf)==null)? 0 : ((System.Array)(cursorUdf)).Length) - 1, stopVar = 0; loopVar >= stopVar; loopVar--)
			{
				int i = loopVar;
				if (!(cursorUdf[i].curInUse))
					LorlaRel.RTL.__Global.SetLength(ref cursorUdf,i);
				else
					break;
			}
			
			base.cursorClose(_cursor);
		}

		/// <inheritdoc/>
		protected internal override void  cursorFirst ( int _cursor, bool _viewerCS, DRAROVEL_Extent _extent, String _query, DRAROVEL_Shape _shape, String _de9i, bool _skipDeleted )
		{
			// Resets the cursor so the first read asks for uid 1 and a stale shape or end flag
			// from an earlier pass is not reported.
			cursorUdf[_cursor].currShape = null;

			cursorUdf[_cursor].isEof = false;

			cursorUdf[_cursor].currUid = 1;

			if (InMemory)
			{
				base.cursorFirst(_cursor, _viewerCS, _extent, _query, _shape, _de9i, _skipDeleted);
				return;
			}

			// The base cursorFirstInternal runs before the handler is told of the new pass.
			base.cursorFirstInternal(_cursor, _viewerCS, _extent, _query, _shape, _de9i, _skipDeleted);

			if (FOnLayerMoveFirst != null)
				FOnLayerMoveFirst.Invoke(this, new DRAROVEL_LayerMoveFirstEventArgs(_cursor, _extent, _query, _shape, _de9i, _skipDeleted));

			// Fetches the first shape at once, so after cursorFirst the cursor either holds a
			// shape or is at EOF.
			cursorNext(_cursor);
		}

		/// <inheritdoc/>
		protected internal override void  cursorNext ( int _cursor )
		{
			int wCnt;

			try
			{
				if (InMemory)
				{
					base.cursorNext(_cursor);
					return;
				}

				if (FOnLayerMoveNext != null)
					FOnLayerMoveNext.Invoke(this, new DRAROVEL_LayerMoveNextEventArgs(_cursor
						));

				// Counts loop passes so HourglassShake is only checked every 1000 shapes skipped
				// or read.
				wCnt = 0;

				while (!(cursorEof(_cursor)))
				{
					wCnt ++;

					// When HourglassShake returns true the step is abandoned with currShape null,
					// while isEof is left unchanged.
					if ((wCnt % 1000) == 0)
						if (HourglassShake())
						{
							cursorUdf[_cursor].currShape = null;
							break;
						}

					cursorUdf[_cursor].currShape = null;

					readShape(_cursor);
					if (cursorUdf[_cursor].currShape == null)
					{
						cursorUdf[_cursor].isEof = true;
						return;
					}

					// With skip deleted requested, deleted shapes are passed over and the next one
					// is read.
					if ( (cursorState[_cursor].curSkipDeleted != false) && (cursorUdf[_cursor].currShape.IsDeleted) )
					  continue;

					// isInScope is only tested when the shape is editable, a filter shape was
					// given, or the viewer is painting and the shape has a nonzero SmartSize; in
					// all other cases the shape is accepted without a scope test.
					if ((cursorUdf[_cursor].currShape.IsEditable || (cursorState[_cursor].curShape != null) || (((Viewer != null) ? Viewer.InPaint : false) && (cursorUdf[_cursor].currShape.SmartSize != 0))) && (!isInScope(cursorUdf[_cursor].currShape, _cursor)))
						 continue;

					return;
				}
			}
			catch (Exception)
			{
				// any geometry error indidactes EOF better then exception
				cursorUdf[_cursor].isEof     = true ;
			}
		}

		/// <inheritdoc/>
		protected internal override bool  cursorEof ( int _cursor )
		{
			// Without a handler the cursor's own flag decides. With one, true from either the
			// handler or the flag means EOF, so a handler cannot clear an end reached by a failed
			// read.
			bool result = default(bool);
			DRAROVEL_LayerEofEventArgs args;
			if (InMemory)
				result = base.cursorEof(_cursor);
			else
				if (FOnLayerEof != null)
				{
					args = new DRAROVEL_LayerEofEventArgs(_cursor);
					try
					{
						FOnLayerEof.Invoke(this, args);
					}
					finally
					{
						result = ((args.Eof) ? true : cursorUdf[_cursor].isEof);
						object tmp = args;
						__Global.FreeObject(ref tmp);
						args = (DRAROVEL_LayerEofEventArgs)tmp;
					}
				}
				else
					result = cursorUdf[_cursor].isEof;
			return result;
		}

		/// <inheritdoc/>
		protected internal override DRAROVEL_Shape  cursorShape ( int _cursor )
		{
			DRAROVEL_Shape result = default(DRAROVEL_Shape);

			if (InMemory)
			{
				result = base.cursorShape(_cursor);
				return result;
			}

			// The copy made by readShape takes priority; the base class is asked only when the
			// cursor holds no shape.
			if (cursorUdf[_cursor].currShape != null)
			{
				result = cursorUdf[_cursor].currShape;
				return result;
			}

			result = base.cursorShape(_cursor);
			return result;
		}
		#endregion  //Protected

		///<inheritdoc/>
		protected override void doDestroy()
		{
			base.doDestroy();
		}

		#region Constructor

		///<inheritdoc/>
		public DRAROVEL_LayerVectorUDF(
		) : base(
		)
		{
			// New layers start in memory mode; a caller must set InMemory to false before setUp to
			// get reads through the handlers on each cursor step.
			InMemory = true;
			FSupportedDimensions = __Global.ConvertDimensionSet(new Set<DRAROVEL_DimensionType> { DRAROVEL_DimensionType.gisDimensionTypeXY, DRAROVEL_DimensionType.gisDimensionTypeXYZ, DRAROVEL_DimensionType.gisDimensionTypeXYZM   });
		}


		///<inheritdoc/>
		public override void RecalcExtent()
		{
			DRAROVEL_Extent   ext;	// temporary variable
			DRAROVEL_GetLayerExtentEventArgs args;

			// Starts from the no-world extent, which is also the value the handler receives.
			ext = __Global.GisNoWorld();

			// prevent failure on forward only dynamically loaded layers
			if ( Items.Count > 0 )
			{
				base.RecalcExtent();
				return;
			}
			if (FOnGetLayerExtent != null)
			{
				args = new DRAROVEL_GetLayerExtentEventArgs(ext);
				try
				{
					FOnGetLayerExtent.Invoke(this, args);
				}
				finally
				{
					ext = args.Extent;
					object tmp = args;
					__Global.FreeObject(ref tmp);
					args = (DRAROVEL_GetLayerExtentEventArgs)tmp;
				}
				// A handler that leaves the extent as no-world is treated as giving no answer, and
				// the base class computes it instead.
				if (__Global.GisIsSameExtent(ext, __Global.GisNoWorld()))
					base.RecalcExtent();
				else
					Extent = ext;
			}
			else
				base.RecalcExtent();
		}


		///<inheritdoc/>
		public override DRAROVEL_Shape GetShape( Int32 _uid, Int32 _cursor )
		{
			DRAROVEL_Shape result = default(DRAROVEL_Shape);
			DRAROVEL_GetShapeObjectEventArgs args;

			if (InMemory)
			{
				result = base.GetShape(_uid, _cursor);
				return result;
			}

			// Outside memory mode, uids of zero or below always give null.
			result = null ;

			if (_uid <= 0)
				return result;

			// Lookup order: the GetShapeObject handler, the base class, the cursor's current
			// shape, then a full scan; the first non-null answer wins.
			if (FOnGetShapeObject != null)
			{
				args = new DRAROVEL_GetShapeObjectEventArgs(_uid, _cursor);
				try
				{
					FOnGetShapeObject.Invoke(this, args);
				}
				finally
				{
					result = args.Shape;
					object tmp = args;
					__Global.FreeObject(ref tmp);
					args = (DRAROVEL_GetShapeObjectEventArgs)tmp;
				}
			}
			if (result != null)
				return result;

			result = base.GetShape(_uid, _cursor);
			if (result != null)
				return result;

			if (cursorUdf[_cursor].currShape != null)
				if (_uid == cursorUdf[_cursor].currShape.Uid)
				{
					result = cursorUdf[_cursor].currShape;
					return result;
				}

			// The scan restarts the given cursor over the whole world, skipping deleted shapes, so
			// afterwards that cursor sits on the found shape or at EOF. It reads shapes one by
			// one, so its cost grows with the layer size.
			cursorFirst(_cursor, false, __Global.GisWholeWorld(), "", null, "", true);
			while (!(cursorEof(_cursor)))
			{
				if (cursorShape(_cursor).Uid == _uid)
				{
					result = cursorShape(_cursor);
					return result;
				}
				cursorNext(_cursor);
			}
			return result;
		}

		/// <summary>
		///   Recalculate last shape UID.
		/// </summary>
		/// <returns>
		///   UID of the last shape
		/// </returns>
		public override Int32 GetLastUid()
		{
			DRAROVEL_Shape shp;
			string sCurrScope;
			DRAROVEL_GetLayerLastShapeUidEventArgs args;
			// The handler receives the cached lastUid and may replace it, and the value it leaves
			// is cached.
			if (FOnGetLayerLastShapeUid != null)
			{
				args = new DRAROVEL_GetLayerLastShapeUidEventArgs(lastUid);
				try
				{
					FOnGetLayerLastShapeUid.Invoke(this, args);
				}
				finally
				{
					lastUid = args.Uid;
					object tmp = args;
					__Global.FreeObject(ref tmp);
					args = (DRAROVEL_GetLayerLastShapeUidEventArgs)tmp;
				}
			}
			else
			{
				// Scope is saved and restored around the scan, since the scan runs cursor 0 over
				// the whole layer and overwrites its position.
				sCurrScope = Scope;
				try
				{
					// Scans only while lastUid is still below zero as setUp leaves it; shp ends as
					// the last shape before EOF, and the result is cached so later calls do not
					// scan again. Example: shapes with Uids 1 to 5 give 5, and no shapes give 0.
					if (lastUid < 0)
					{
						shp = null;
						cursorFirst(0, false, __Global.GisWholeWorld(), "", null, "", true);
						while (!(cursorEof(0)))
						{
							shp = cursorShape(0);
							cursorNext(0);
						}

						if (shp != null)
							lastUid = shp.Uid;
						else
							lastUid = 0;
					}
				}
				finally{Scope = sCurrScope;}
			}

			return lastUid;
		}
		#endregion //Constructor

		#region Public

		/// <summary>
		///   True if the layer is operating in-memory.
		/// </summary>
		public bool InMemory
		{
			// Read by the cursor, field and shape methods to choose between base class storage and
			// handler calls, and by setUp to choose how the layer is loaded.
			get
			{
				return FInMemory;
			}
			set
			{
				FInMemory = value;
			}
		}
		
		#endregion //Public

		#region Public Events

		///<summary>
		///	 Event raised when shape geometry requested.
		///</summary>
		public event DRAROVEL_GetShapeGeometryEvent GetShapeGeometry
		{
			add 
			{
				// Each event below combines added handlers into its backing field with
				// Delegate.Combine and removes them with Delegate.Remove; removing the last
				// handler leaves the field null, which turns on the fallback paths.
				FOnGetShapeGeometry = 
					(DRAROVEL_GetShapeGeometryEvent) 
					Delegate.Combine
						(FOnGetShapeGeometry, value);

			}
			remove 
			{
				FOnGetShapeGeometry = 
					(DRAROVEL_GetShapeGeometryEvent) 
					Delegate.Remove
						(FOnGetShapeGeometry, value);
			}
		}

		///<summary>
		///	 Event raised when layer extent required.
		///</summary>
		public event DRAROVEL_GetLayerExtentEvent GetLayerExtent
		{
			add 
			{
				FOnGetLayerExtent = 
					(DRAROVEL_GetLayerExtentEvent) 
					Delegate.Combine
						(FOnGetLayerExtent, value);

			}
			remove 
			{
				FOnGetLayerExtent = 
					(DRAROVEL_GetLayerExtentEvent) 
					Delegate.Remove
						(FOnGetLayerExtent, value);
			}
		}

		///<summary>
		///	 Event raised when shape field value requested.
		///</summary>
		public event DRAROVEL_GetShapeFieldEvent GetShapeField
		{
			add 
			{
				FOnGetShapeField = 
					(DRAROVEL_GetShapeFieldEvent) 
					Delegate.Combine
						(FOnGetShapeField, value);

			}
			remove 
			{
				FOnGetShapeField = 
					(DRAROVEL_GetShapeFieldEvent) 
					Delegate.Remove
						(FOnGetShapeField, value);
			}
		}

		///<summary>
		///	 Event raised when layer move to the first shape
		///</summary>
		public event DRAROVEL_LayerMoveFirstEvent LayerMoveFirst
		{
			add 
			{
				FOnLayerMoveFirst = 
					(DRAROVEL_LayerMoveFirstEvent) 
					Delegate.Combine
						(FOnLayerMoveFirst, value);

			}
			remove 
			{
				FOnLayerMoveFirst = 
					(DRAROVEL_LayerMoveFirstEvent) 
					Delegate.Remove
						(FOnLayerMoveFirst, value);
			}
		}

		///<summary>
		///	 Event raised when layer move to the next shape
		///</summary>
		public event DRAROVEL_LayerMoveNextEvent LayerMoveNext
		{
			add 
			{
				FOnLayerMoveNext = 
					(DRAROVEL_LayerMoveNextEvent) 
					Delegate.Combine
						(FOnLayerMoveNext, value);

			}
			remove 
			{
				FOnLayerMoveNext = 
					(DRAROVEL_LayerMoveNextEvent) 
					Delegate.Remove
						(FOnLayerMoveNext, value);
			}
		}

		///<summary>
		///	 Event raised when EOF reached
		///</summary>
		public event DRAROVEL_LayerEofEvent LayerEof
		{
			add 
			{
				FOnLayerEof = 
					(DRAROVEL_LayerEofEvent) 
					Delegate.Combine
						(FOnLayerEof, value);

			}
			remove 
			{
				FOnLayerEof = 
					(DRAROVEL_LayerEofEvent) 
					Delegate.Remove
						(FOnLayerEof, value);
			}
		}

		///<summary>
		///	 Event raised when shape object requested.
		///</summary>
		public event DRAROVEL_GetShapeObjectEvent GetShapeObject
		{
			add 
			{
				FOnGetShapeObject = 
					(DRAROVEL_GetShapeObjectEvent) 
					Delegate.Combine
						(FOnGetShapeObject, value);

			}
			remove 
			{
				FOnGetShapeObject = 
					(DRAROVEL_GetShapeObjectEvent) 
					Delegate.Remove
						(FOnGetShapeObject, value);
			}
		}

		///<summary>
		///	 Event raised when last shape UID requested.
		///</summary>
		public event DRAROVEL_GetLayerLastShapeUidEvent GetLayerLastShapeUid
		{
			add 
			{
				FOnGetLayerLastShapeUid = 
					(DRAROVEL_GetLayerLastShapeUidEvent) 
					Delegate.Combine
						(FOnGetLayerLastShapeUid, value);

			}
			remove 
			{
				FOnGetLayerLastShapeUid = 
					(DRAROVEL_GetLayerLastShapeUidEvent) 
					Delegate.Remove
						(FOnGetLayerLastShapeUid, value);
			}
		}

		///<summary>
		///	 Event raised when layer structure needed.
		///</summary>
		public event DRAROVEL_LayerGetStructureEvent GetLayerStructure
		{
			add 
			{
				FOnGetLayerStructure = 
					(DRAROVEL_LayerGetStructureEvent) 
					Delegate.Combine
						(FOnGetLayerStructure, value);

			}
			remove 
			{
				FOnGetLayerStructure = 
					(DRAROVEL_LayerGetStructureEvent) 
					Delegate.Remove
						(FOnGetLayerStructure, value);
			}
		}
		#endregion // //Public Events
		
		/// <inheritdoc/>
		public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
{
			// Returns the shared MetaClass instance rather than creating a new one on each call.
			return MetaClass.Instance;
		}

		#region MetaClass
		/// <summary>
		///   Meta class implementation
		/// </summary>
		[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		new public class MetaClass : DRAROVEL_LayerVector.MetaClass
		{

			/// <summary>
			/// Singleton instance
			/// </summary>
			internal readonly static MetaClass fInstance = new MetaClass();
			
			/// <summary>
			/// Returns the singleton instance of DRAROVEL_LayerAbstract MetaClass.
			/// </summary>
			/// <value>
			/// Singleton instance
			/// </value>
			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			/// <inheritdoc/>
			public override Type ActualType
			{
				get{ return typeof(DRAROVEL_LayerVectorUDF); }
			}
			
			/// <inheritdoc/>
			public override object @new()
			{
				// Creates a fresh layer, which starts in memory mode as the constructor sets.
				return new DRAROVEL_LayerVectorUDF();
			}
		}
		#endregion
    }
}
