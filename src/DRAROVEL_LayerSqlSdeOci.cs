/*
 * Reads and writes layer geometry through an Oracle connection object (DRAROVEL_DbOci), converting
 * between the library's shape objects and SDO geometry records or binary blobs. On read,
 * sqlQueryGetGeometry fetches the geometry column for a cursor, decodes it, and copies the result
 * into per-cursor cached shape objects of the matching type. On write, getSDOFromShape refills the
 * SDO record held in GSDO from a shape, using the fAddElement and encodePoint3D helpers to append
 * element triplets and ordinates. GSDO is only assigned by an SDO read, so getSDOFromShape depends
 * on such a read having happened first.
 */
using System;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class DRAROVEL_LayerSqlSdeOci : DRAROVEL_LayerSqlSdeAbstract
	{
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class MetaClass : LorlaRel.NDK.DRAROVEL_LayerSqlSdeAbstract.MetaClass
		{
			internal static readonly LorlaRel.NDK.DRAROVEL_LayerSqlSdeOci.MetaClass fInstance;
			static MetaClass()
			{
				fInstance = new LorlaRel.NDK.DRAROVEL_LayerSqlSdeOci.MetaClass();
			}
			public MetaClass()
			{
			}
			public static DRAROVEL_LayerSqlSdeOci.MetaClass Instance
			{
				get { return fInstance; }
			}
			public override Type ActualType
			{
				get { return typeof(LorlaRel.NDK.DRAROVEL_LayerSqlSdeOci); }
			}
			public override object @new()
			{
				return new LorlaRel.NDK.DRAROVEL_LayerSqlSdeOci();
			}
		}
		/// <summary>
		/// SDO record from the last SDO-path read; getSDOFromShape reuses and overwrites this same
		/// object instead of allocating a new one.
		/// </summary>
		private Object GSDO ;
		/// <summary>
		/// Loads the current row's geometry for _cursor into cursorSql[_cursor].currShape, reusing
		/// the cursor's cached shape objects. Any exception ends with currShape set to null.
		/// </summary>
		protected internal override void sqlQueryGetGeometry(
			int       _uid  ,
			DRAROVEL_ShapeType _shapetype,
			int       _points,
			int       _cursor
		)
		{
			
			try 
			{
				Object oGeometry;
				// SDO path: the fetched object is kept in GSDO. A null result returns early and
				// leaves currShape as it was.
				if ( storTypeIsSdoGeometry() )
				{
					GSDO = oGisDb.sqlQueryGetGeomObj(getCmdGEOMETRY(), _cursor);
					LorlaRel.NDK.DRAROVEL_SdoGeometry SDOGeo;
					SDOGeo = (LorlaRel.NDK.DRAROVEL_SdoGeometry) GSDO;
					if (SDOGeo == null)
					{
						return ;
					}
					// Recreate resets the cached shape of the decoded type, and
					// GisBuildShapeFromSdo then fills it from SDOGeo. The point case passes null
					// as its source, while the other cases pass the previous currShape. An unknown
					// type leaves currShape null before the build call.
					switch (getShapeTypeFromSDO(SDOGeo.GType))
					{
						case DRAROVEL_ShapeType.gisShapeTypePoint:
							cursorSql[_cursor].currPoint.Recreate(null, null, false, _uid, this, DefaultDimension)   ;
							cursorSql[_cursor].currShape = cursorSql[_cursor].currPoint;
							break;
						case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
							cursorSql[_cursor].currMultipoint.Recreate(cursorSql[_cursor].currShape, null, false, _uid, this, DefaultDimension);
							cursorSql[_cursor].currShape = cursorSql[_cursor].currMultipoint;
							break;
						case DRAROVEL_ShapeType.gisShapeTypeArc:
							cursorSql[_cursor].currArc.Recreate(cursorSql[_cursor].currShape, null, false, _uid, this, DefaultDimension);
							cursorSql[_cursor].currShape = cursorSql[_cursor].currArc;
							break;
						case DRAROVEL_ShapeType.gisShapeTypePolygon:
							cursorSql[_cursor].currPolygon.Recreate(cursorSql[_cursor].currShape, null, false, _uid, this, DefaultDimension);
							cursorSql[_cursor].currShape = cursorSql[_cursor].currPolygon;
							break;
						case DRAROVEL_ShapeType.gisShapeTypeComplex:
							cursorSql[_cursor].currComplex.Recreate(cursorSql[_cursor].currShape, null, false, _uid, this, DefaultDimension);
							cursorSql[_cursor].currShape = cursorSql[_cursor].currComplex;
							break;
						case DRAROVEL_ShapeType.gisShapeTypeMultiPatch:
							cursorSql[_cursor].currMultiPatch.Recreate(cursorSql[_cursor].currShape, null, false, _uid, this, DefaultDimension);
							cursorSql[_cursor].currShape = cursorSql[_cursor].currMultiPatch;
							break;
						default:
							cursorSql[_cursor].currShape = null;
							break;
					}
					__Global.GisBuildShapeFromSdo(cursorSql[_cursor].currShape, SDOGeo);
				}
				else
				{
					// Raw path: the previous currShape is freed before the new value is parsed, so
					// nothing points at a released shape.
					oGeometry = oGisDb.sqlQueryGetGeomVAR(getCmdGEOMETRY(), "", _cursor, false)
						;
					object previousShape = cursorSql[_cursor].currShape;
					__Global.FreeObject(ref previousShape);
					cursorSql[_cursor].currShape = (LorlaRel.NDK.DRAROVEL_Shape) previousShape;
					try 
					{
						// Binary, LOB and ST storage are decoded by createFromSCB using the type,
						// point count and uid. Any other storage is read as WKB.
						if ( (
							storTypeIsBinary() || 
							storTypeIsLob() ) || 
							storTypeIsStGeometry() )
						{
							cursorSql[_cursor].currShape = createFromSCB(oGeometry, _shapetype, _points, _uid);
						}
						else
						{
							cursorSql[_cursor].currShape = __Global.GisCreateShapeFromWKB(oGeometry);
						}
					}
					catch (System.Exception)
					{
						// A parse failure frees whatever shape was assigned, so the null check
						// below returns early.
						object failedShape = cursorSql[_cursor].currShape;
						__Global.FreeObject(ref failedShape);
						cursorSql[_cursor].currShape = (LorlaRel.NDK.DRAROVEL_Shape) failedShape;
					}
					if ( cursorSql[_cursor].currShape == null )
					{
						return ;
					}
					// The freshly parsed shape is copied into the cursor's cached object of the
					// same type and then freed. currShape therefore always ends up as one of the
					// cached objects, never the temporary one. Unlisted types give null.
					switch (cursorSql[_cursor].currShape.ShapeType)
					{
						case DRAROVEL_ShapeType.gisShapeTypePoint:
							cursorSql[_cursor].currPoint.Recreate(cursorSql[_cursor].currShape, null, false, _uid, this);
							object createdPoint = cursorSql[_cursor].currShape;
							__Global.FreeObject(ref createdPoint);
							cursorSql[_cursor].currShape = (LorlaRel.NDK.DRAROVEL_Shape) createdPoint;
							cursorSql[_cursor].currShape = cursorSql[_cursor].currPoint;
							break;
						case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
							cursorSql[_cursor].currMultipoint.Recreate(cursorSql[_cursor].currShape, null, false, _uid, this);
							object createdMultiPoint = cursorSql[_cursor].currShape;
							__Global.FreeObject(ref createdMultiPoint);
							cursorSql[_cursor].currShape = (LorlaRel.NDK.DRAROVEL_Shape) createdMultiPoint;
							cursorSql[_cursor].currShape = cursorSql[_cursor].currMultipoint;
							break;
						case DRAROVEL_ShapeType.gisShapeTypeArc:
							cursorSql[_cursor].currArc.Recreate(cursorSql[_cursor].currShape, null, false, _uid, this);
							object createdArc = cursorSql[_cursor].currShape;
							__Global.FreeObject(ref createdArc);
							cursorSql[_cursor].currShape = (LorlaRel.NDK.DRAROVEL_Shape) createdArc;
							cursorSql[_cursor].currShape = cursorSql[_cursor].currArc;
							break;
						case DRAROVEL_ShapeType.gisShapeTypePolygon:
							cursorSql[_cursor].currPolygon.Recreate(cursorSql[_cursor].currShape, null, false, _uid, this);
							object createdPolygon = cursorSql[_cursor].currShape;
							__Global.FreeObject(ref createdPolygon);
							cursorSql[_cursor].currShape = (LorlaRel.NDK.DRAROVEL_Shape) createdPolygon;
							cursorSql[_cursor].currShape = cursorSql[_cursor].currPolygon;
							break;
						case DRAROVEL_ShapeType.gisShapeTypeMultiPatch:
							cursorSql[_cursor].currMultiPatch.Recreate(cursorSql[_cursor].currShape, null, false, _uid, this);
							object createdMultiPatch = cursorSql[_cursor].currShape;
							__Global.FreeObject(ref createdMultiPatch);
							cursorSql[_cursor].currShape = (LorlaRel.NDK.DRAROVEL_Shape) createdMultiPatch;
							cursorSql[_cursor].currShape = cursorSql[_cursor].currMultiPatch;
							break;
						case DRAROVEL_ShapeType.gisShapeTypeComplex:
							cursorSql[_cursor].currComplex.Recreate(cursorSql[_cursor].currShape, null, false, _uid, this);
							object createdComplex = cursorSql[_cursor].currShape;
							__Global.FreeObject(ref createdComplex);
							cursorSql[_cursor].currShape = (LorlaRel.NDK.DRAROVEL_Shape) createdComplex;
							cursorSql[_cursor].currShape = cursorSql[_cursor].currComplex;
							break;
						default:
							cursorSql[_cursor].currShape = null;
							break;
					}
				}
			}
			catch (System.Exception)
			{
				cursorSql[_cursor].currShape = null;
			}
		}
		protected internal override void sqlTableAppend(int _id, string _table)
		{
			macroTableAppend(_id, _table);
		}
		protected internal override void sqlTableOpenWrite(
			int          _id     ,
			string       _table  ,
			string       _uidCol ,
			int          _uidVal
		)
		{
			// Opens the row for update with a prepared command, then sets the uid column to
			// _uidVal so the row to change can be located.
			oGisDb.sqlTableOpenWrite(_id, prepareUpdateCommand(_table, _uidCol));
			oGisDb.sqlTableSetField(_id, _uidCol, _uidVal, 1);
		}
		protected internal override void sqlTableSetGeometry(int _id, string _name, DRAROVEL_Shape _shp)
		{
			Object oGeo;
			Object wkb = null;
			_shp.ExportToWKB(ref wkb);
			oGeo = wkb;
			oGeo = LorlaRel.RTL.__Global.Unassigned();
		}
		/// <summary>
		/// fixGEOUID caches which of the two candidate uid column names (index 0 or 1) the query
		/// exposes. A negative value means not yet resolved, so the database is probed only on the
		/// first call.
		/// </summary>
		protected internal override string sqlQueryNameGEOUID(int _cursor)
		{
			if (fixGEOUID < 0)
			{
				fixGEOUID = oGisDb.sqlQueryNameGEOUID(getCmdGEOUID(0), getCmdGEOUID(1), _cursor);
			}
			return getCmdGEOUID(fixGEOUID);
		}
		protected internal override Object sqlQueryGetGEOUID(int _cursor)
		{
			return oGisDb.sqlQueryGetGEOUID(sqlQueryNameGEOUID(_cursor), _cursor);
		}
		protected internal override Object sqlQueryGetNUMOFPTS(int _cursor)
		{
			return oGisDb.sqlQueryGetField(getCmdNUMOFPTS(), _cursor);
		}
		/// <summary>
		/// Fills GSDO from _shape and returns it, or returns null for a null shape. The lengths are
		/// reset but the arrays are not, because fAddElement and encodePoint3D grow them from
		/// ElemInfoLen and CoordsLen.
		/// </summary>
		protected internal Object getSDOFromShape(DRAROVEL_Shape _shape)
		{
			DRAROVEL_SdoGeometry SDOGeo;
			Object result = null;
			if (_shape == null)
			{
				return result;
			}
			SDOGeo = (DRAROVEL_SdoGeometry) GSDO;
			SDOGeo.ElemInfoLen = 0;
			SDOGeo.CoordsLen = 0;
			SDOGeo.HasPoint = false;
			SDOGeo.Srid = getSDE_AuthSRID();
			// The projection lock is held while points are read, and Unlock runs in finally even
			// if encoding throws.
			_shape.Lock(DRAROVEL_Lock.gisLockProjection);
			try 
			{
				// GType follows the SDO convention of dimension times 1000 plus a geometry kind.
				// For example, a two-dimensional polygon with one part gives 2*1000+3 = 2003, and
				// with several parts gives 2007.
				switch (_shape.ShapeType)
				{
					case DRAROVEL_ShapeType.gisShapeTypePoint:
						setSdoGeoPoint(_shape, SDOGeo);
						break;
					case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
						SDOGeo.GType = FDimension * 1000 + 5;
						setSdoGeoMultiPoint(_shape, SDOGeo);
						break;
					case DRAROVEL_ShapeType.gisShapeTypeArc:
						if (_shape.GetNumParts() == 1)
						{
							SDOGeo.GType = FDimension * 1000 + 2;
						}
						else
						{
							SDOGeo.GType = FDimension * 1000 + 6;
						}
						setSdoGeoArc(_shape, SDOGeo);
						break;
					case DRAROVEL_ShapeType.gisShapeTypePolygon:
						if (_shape.GetNumParts() == 1)
						{
							SDOGeo.GType = FDimension * 1000 + 3;
						}
						else
						{
							SDOGeo.GType = FDimension * 1000 + 7;
						}
						setSdoGeoPolygon(_shape, SDOGeo);
						break;
					case DRAROVEL_ShapeType.gisShapeTypeComplex:
						SDOGeo.GType = FDimension * 1000 + 4;
						setSdoGeoComplex(_shape, SDOGeo);
						break;
				}
			}
			finally
			{
				_shape.Unlock();
			}
			result = GSDO;
			return result;
		}
		protected internal override void sqlTablePost(int _id)
		{
		}
		protected internal override int bindFieldInternal(string _field, int _cursor)
		{
			return oGisDb.sqlBindField(_field, _cursor);
		}
		/// <summary>
		/// Returns a bound field value for the shape's uid. Anything that is not a DRAROVEL_Shape
		/// yields the Unassigned value.
		/// </summary>
		protected internal override Object getBindedFieldInternal(Object _shape, int _field, int _cursor)
		{
			LorlaRel.NDK.DRAROVEL_Shape shp ;
			bool sameUid ;
			Object result;
			result = LorlaRel.RTL.__Global.Unassigned();
			shp = _shape as DRAROVEL_Shape;
			if (shp == null)
			{
				return result;
			}
			// For editable shapes whose record fetch succeeds, the bound fields are first
			// refreshed with field index -1 and the flag true.
			if (shp.IsEditable && macroFetchRecord(shp.Uid, _cursor))
			{
				oGisDb.sqlGetBindedField(-1, true, _cursor);
			}
			// sameUid is true when the cursor has no current shape or its uid differs from
			// shp.Uid. In that case the shape is reloaded and the flag is passed on to the field
			// read.
			sameUid = !(cursorSql[_cursor].currShape != null && cursorSql[_cursor].currShape.Uid == shp.Uid);
			if (sameUid)
			{
				cursorSql[_cursor].currShape = GetShape(shp.Uid, _cursor);
			}
			result = oGisDb.sqlGetBindedField(_field, sameUid, _cursor);
			return result;
		}
		/// <summary>
		/// Frees the owned Oracle database object before the base class runs its own teardown.
		/// </summary>
		protected override void doDestroy()
		{
			object dbToFree = oGisDb;
			__Global.FreeObject(ref dbToFree);
			oGisDb = (DRAROVEL_DbAbstract) dbToFree;
			base.doDestroy();
		}
		public DRAROVEL_LayerSqlSdeOci()
		{
			oGisDb = new DRAROVEL_DbOci();
			GSDO = null;
		}
		public override bool PreRecognize( string _path, ref string _newPath )
		{
			// Tries five provider and driver signatures in turn, each with 5. Evaluation stops at
			// the first match.
			bool result = oGisDb.PreRecognize(_path, "OraOLEDB.Oracle", 5) || 
				oGisDb.PreRecognize(_path, "MSDAORA.1", 5) || oGisDb.PreRecognize(_path, 
				"Provider=OraOLEDB.Oracle,ADODB.Connection", 5) || oGisDb.PreRecognize(_path, 
				"Driver={Oracle in XE},ADODB.Connection", 5) || oGisDb.PreRecognize(_path, 
				"Driver={Microsoft ODBC for Oracle},ADODB.Connection", 5)
				;
			return result;
		}
		public override LorlaRel.NDK.DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
		{
			return LorlaRel.NDK.DRAROVEL_LayerSqlSdeOci.MetaClass.Instance;
		}
		/// <summary>
		/// Appends one element triplet: offset, element type, interpretation. The offset is 1-based
		/// into Coords, so a caller that has 6 ordinates written passes CoordsLen+1 = 7.
		/// </summary>
		private void fAddElement(int _offset, int _elementType, int _interpretation, DRAROVEL_SdoGeometry _geometry)
		{
			LorlaRel.RTL.__Global.SetLength(ref _geometry.ElemInfo, _geometry.ElemInfoLen + 3);
			_geometry.ElemInfo[_geometry.ElemInfoLen] = _offset;
			_geometry.ElemInfo[_geometry.ElemInfoLen + 1] = _elementType;
			_geometry.ElemInfo[_geometry.ElemInfoLen + 2] = _interpretation;
			_geometry.ElemInfoLen = _geometry.ElemInfoLen + 3;
		}
		/// <summary>
		/// Appends FDimension ordinates in X, Y, Z, M order and advances CoordsLen. With FDimension
		/// 3, a point adds X, Y and Z, and CoordsLen grows by 3.
		/// </summary>
		private void encodePoint3D(LorlaRel.NDK.DRAROVEL_Point3D _point, DRAROVEL_SdoGeometry _geometry)
		{
			LorlaRel.RTL.__Global.SetLength(ref _geometry.Coords, _geometry.CoordsLen + FDimension);
			_geometry.Coords[_geometry.CoordsLen] = _point.X;
			_geometry.Coords[_geometry.CoordsLen + 1] = _point.Y;
			if (FDimension > 2)
			{
				_geometry.Coords[_geometry.CoordsLen + 2] = _point.Z;
			}
			if (FDimension > 3)
			{
				_geometry.Coords[_geometry.CoordsLen + 3] = _point.M;
			}
			_geometry.CoordsLen = _geometry.CoordsLen + FDimension;
		}
		/// <summary>
		/// A standalone point uses the Point field and HasPoint, with no element triplet or
		/// ordinates.
		/// </summary>
		private void setSdoGeoPoint(DRAROVEL_Shape _shape, DRAROVEL_SdoGeometry _geometry)
		{
			_geometry.HasPoint = true;
			_geometry.GType = FDimension * 1000 + 1;
			_geometry.Point = _shape.GetPoint3D(0, 0);
		}
		/// <summary>
		/// Inside a complex shape, each point is written as an element triplet plus ordinates
		/// instead, since the single Point field can hold only one point.
		/// </summary>
		private void setSdoGeoPointBasic(DRAROVEL_Shape _shape, DRAROVEL_SdoGeometry _geometry)
		{
			fAddElement(_geometry.CoordsLen + 1, 1, 1, _geometry);
			encodePoint3D(_shape.GetPoint3D(0, 0), _geometry);
		}
		private void setSdoGeoMultiPoint(DRAROVEL_Shape _shape, DRAROVEL_SdoGeometry _geometry)
		{
			// One element whose interpretation is the point count of part 0, followed by those
			// points in order.
			fAddElement(_geometry.CoordsLen + 1, 1, _shape.GetPartSize(0), _geometry);
			int i = 0;
			int _stop = _shape.GetPartSize(0) - 1;
			if (i <= _stop)
			do
			{
				encodePoint3D(_shape.GetPoint3D(0, i), _geometry);
			}
			while (++i <= _stop);
		}
		private void setSdoGeoArc(DRAROVEL_Shape _shape, DRAROVEL_SdoGeometry _geometry)
		{
			int i = 0;
			int j;
			int _stop = 0;
			int _partStop;
			// A single-part line becomes one element of type 2. With several parts, each part gets
			// its own type-2 element before its points.
			if (_shape.GetNumParts() == 1)
			{
				fAddElement(_geometry.CoordsLen + 1, 2, 1, _geometry);
				i = 0;
				_stop = _shape.GetPartSize(0) - 1;
				if (i <= _stop)
				do
				{
					encodePoint3D(_shape.GetPoint3D(0, i), _geometry);
				}
				while (++i <= _stop);
			}
			else
			{
				i = 0;
				_stop = _shape.GetNumParts() - 1;
				if (i <= _stop)
				do
				{
					fAddElement(_geometry.CoordsLen + 1, 2, 1, _geometry);
					j = 0;
					_partStop = _shape.GetPartSize(i) - 1;
					if (j <= _partStop)
					do
					{
						encodePoint3D(_shape.GetPoint3D(i, j), _geometry);
					}
					while (++j <= _partStop);
				}
				while (++i <= _stop);
			}
		}
		/// <summary>
		/// Computes the signed-area sum x_i*y_(i+1) - x_(i+1)*y_i over consecutive point pairs of
		/// the part, after shifting coordinates by the projected extent's minimum to keep the
		/// products small. A negative sum means clockwise. Pairs run from 0→1 through (n-2)→(n-1),
		/// and no pair wraps from the last point back to the first.
		/// </summary>
		private bool isClockWise(DRAROVEL_Shape _shape, int _part)
		{
			int i = default(int), j = default(int);
			double _sum = default(double);
			DRAROVEL_Point fOffset, p, pt ;
			fOffset = new DRAROVEL_Point();
			bool result = false;
			_sum = 0;
			DRAROVEL_Extent ext = _shape.ProjectedExtent;
			fOffset.X = -ext.XMin;
			ext = _shape.ProjectedExtent;
			fOffset.Y = -ext.YMin;
			int n = _shape.GetPartSize(_part);
			i = 0;
			int _stop = n - 2;
			if (i <= _stop)
			do
			{
				j = i + 1;
				p = _shape.GetPoint(_part, i);
				p.X = p.X + fOffset.X;
				p.Y = p.Y + fOffset.Y;
				pt = _shape.GetPoint(_part, j);
				pt.X = pt.X + fOffset.X;
				pt.Y = pt.Y + fOffset.Y;
				_sum += (pt.Y * p.X - p.Y * pt.X);
			}
			while (++i <= _stop);
			if (_sum < 0)
			{
				result = true;
			}
			return result;
		}
		private void setSdoGeoPolygon(DRAROVEL_Shape _shape, DRAROVEL_SdoGeometry _geometry)
		{
			int i;
			int parentPart = 0;
			int ip;
			int partStatus = default(int);
			DRAROVEL_Topology topo;
			bool iscw;
			int _stop;
			int _partStop;
			// A single part is written as one exterior ring (1003), reversed if clockwise, so it
			// is always stored counter-clockwise.
			if (_shape.GetNumParts() == 1)
			{
				fAddElement(_geometry.CoordsLen + 1, 1003, 1, _geometry);
				iscw = isClockWise(_shape, 0);
				if (iscw)
				{
					i = _shape.GetPartSize(0) - 1;
					_stop = 0;
					if (i >= _stop)
					do
					{
						encodePoint3D(_shape.GetPoint3D(0, i), _geometry);
					}
					while (--i >= _stop);
				}
				else
				{
					i = 0;
					_stop = _shape.GetPartSize(0) - 1;
					if (i <= _stop)
					do
					{
						encodePoint3D(_shape.GetPoint3D(0, i), _geometry);
					}
					while (++i <= _stop);
				}
			}
			else
			{
				topo = new DRAROVEL_Topology();
				try 
				{
					i = 0;
					_stop = _shape.GetNumParts() - 1;
					if (i <= _stop)
					do
					{
						// PartStatus classifies each part: a non-negative result is written as an
						// exterior ring (1003), a negative one as a hole (2003).
						partStatus = topo.PartStatus(_shape as DRAROVEL_ShapePolygon, i, ref parentPart);
						if (partStatus >= 0)
						{
							fAddElement(_geometry.CoordsLen + 1, 1003, 1, _geometry);
						}
						else
						{
							fAddElement(_geometry.CoordsLen + 1, 2003, 1, _geometry);
						}
						iscw = isClockWise(_shape, i);
						// Points are reversed when an exterior ring is clockwise or a hole is
						// counter-clockwise. Exterior rings are thus stored counter-clockwise and
						// holes clockwise.
						if (partStatus >= 0 && iscw || partStatus < 0 && !iscw)
						{
							ip = _shape.GetPartSize(i) - 1;
							_partStop = 0;
							if (ip >= _partStop)
							do
							{
								encodePoint3D(_shape.GetPoint3D(i, ip), _geometry);
							}
							while (--ip >= _partStop);
						}
						else
						{
							ip = 0;
							_partStop = _shape.GetPartSize(i) - 1;
							if (ip <= _partStop)
							do
							{
								encodePoint3D(_shape.GetPoint3D(i, ip), _geometry);
							}
							while (++ip <= _partStop);
						}
					}
					while (++i <= _stop);
				}
				finally {
					// The topology helper is freed in finally, so it is released even if encoding
					// a part throws.
					object topoToFree = topo;
					__Global.FreeObject(ref topoToFree);
					topo = (LorlaRel.NDK.DRAROVEL_Topology) topoToFree;
				}
			}
		}
		/// <summary>
		/// Appends every sub-shape's elements and ordinates to the same arrays, recursing into
		/// nested complexes. A null sub-shape is skipped, and continue still advances i because it
		/// jumps to the loop condition.
		/// </summary>
		private void setSdoGeoComplex(LorlaRel.NDK.DRAROVEL_Shape _shape, DRAROVEL_SdoGeometry _geometry)
		{
			int i = 0;
			LorlaRel.NDK.DRAROVEL_Shape shp ;
			int _stop = (_shape as DRAROVEL_ShapeComplex).ShapesCount - 1;
			if (i <= _stop)
			do
			{
				shp = (_shape as DRAROVEL_ShapeComplex).GetShape(i);
				if (shp == null)
				{
					continue;
				}
				switch (shp.ShapeType)
				{
					case DRAROVEL_ShapeType.gisShapeTypePoint:
						setSdoGeoPointBasic(shp, _geometry);
						break;
					case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
						setSdoGeoMultiPoint(shp, _geometry);
						break;
					case DRAROVEL_ShapeType.gisShapeTypeArc:
						setSdoGeoArc(shp, _geometry);
						break;
					case DRAROVEL_ShapeType.gisShapeTypePolygon:
						setSdoGeoPolygon(shp, _geometry);
						break;
					case DRAROVEL_ShapeType.gisShapeTypeComplex:
						setSdoGeoComplex(shp, _geometry);
						break;
				}
			}
			while (++i <= _stop);
		}
		/// <summary>
		/// Converts getSRID() to an integer, and returns 0 when the conversion throws.
		/// </summary>
		private int getSDE_AuthSRID()
		{
			try {
				return LorlaRel.RTL.__Global.StrToInt(getSRID());
			}
			catch (System.Exception) {
				return 0;
			}
		}
	}
}
