/*
 * Connects a PostGIS layer to a libpq-backed database object and moves geometry and attribute data
 * between them. Reads fetch each row's geometry as EWKB, parse it into a shape and copy it into
 * per-cursor buffers. Writes export a shape to EWKB with the layer's SRID, or to plain WKB when
 * there is none. The constructor creates the database object, and doDestroy frees it. The GEOUID
 * column name is resolved on the first call and then cached in fixGEOUID.
 */
using System;
using LorlaRel.RTL;
namespace LorlaRel.NDK
{
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_LayerSqlPgisLibpq : DRAROVEL_LayerSqlPgisAbstract
    {

        /// <inheritdoc/>
        protected internal override void sqlConnect()
        {
            // Hands the layer's stored SQL parameters to oGisDb, the database object that every
            // other method here also uses.
            oGisDb.sqlConnect(FSQLParameters);
        }

        /// <inheritdoc/>
        protected internal override void sqlQueryGetGeometry(
                 int _uid,
                 DRAROVEL_ShapeType _shapetype,
                 int _cursor
                 )
        {
            cursorSql[_cursor].currShape = null;
            // Fetches this cursor's geometry value for the command from getCmdGEOMETRY; an empty
            // variant means the current row has no geometry.
            object fd =
                oGisDb.sqlQueryGetGeomVAR(
                    getCmdGEOMETRY(),
                    "",
                    _cursor,
                    true
                );
            object obj = cursorSql[_cursor].currShape;
            __Global.FreeObject(ref obj);
            cursorSql[_cursor].currShape = (DRAROVEL_Shape)obj;
            try
            {
                // Both an empty value and a parse exception in the catch end with currShape null,
                // so callers get no shape instead of an exception.
                if (LorlaRel.RTL.__Global.VarIsEmpty(fd))
                {
                    cursorSql[_cursor].currShape = null;
                }
                else
                {
                    // The parsed shape is a new object tagged with the requested uid and this
                    // layer.
                    cursorSql[_cursor].currShape = __Global.GisCreateShapeFromEWKB(fd, null, null, false, _uid, this);
                }
            }
            catch (Exception )
            {
                cursorSql[_cursor].currShape = null;
            }
            // Null here means the value was empty, the parse failed, or the parser returned
            // nothing, so there is nothing to move into a buffer.
            if (cursorSql[_cursor].currShape == null )
            {
                return;
            }
            // For the four basic types, Recreate copies the parsed shape into the cursor's buffer
            // of that type, the parsed object is freed, and currShape then points at the buffer,
            // so reading many rows reuses one object per type.
            switch (cursorSql[_cursor].currShape.ShapeType )
            {
                case DRAROVEL_ShapeType.gisShapeTypePoint:
                    {
                        cursorSql[_cursor].currPoint.Recreate(cursorSql[_cursor].currShape, null, false, _uid, this);
                        // The temporary parsed shape is freed only after Recreate has copied it;
                        // freeing it earlier would leave Recreate nothing to copy from.
                        obj = cursorSql[_cursor].currShape;
                        __Global.FreeObject(ref obj);
                        cursorSql[_cursor].currShape = (DRAROVEL_Shape)obj;
                        cursorSql[_cursor].currShape = cursorSql[_cursor].currPoint;
                        break;
                    }
                case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
                    {
                        cursorSql[_cursor].currMultipoint.Recreate(cursorSql[_cursor].currShape, null, false, _uid, this);
                        obj = cursorSql[_cursor].currShape;
                        __Global.FreeObject(ref obj);
                        cursorSql[_cursor].currShape = (DRAROVEL_Shape)obj;
                        cursorSql[_cursor].currShape = cursorSql[_cursor].currMultipoint;
                        break;
                    }
                case DRAROVEL_ShapeType.gisShapeTypeArc:
                    {
                        cursorSql[_cursor].currArc.Recreate(cursorSql[_cursor].currShape, null, false, _uid, this);
                        obj = cursorSql[_cursor].currShape;
                        __Global.FreeObject(ref obj);
                        cursorSql[_cursor].currShape = (DRAROVEL_Shape)obj;
                        cursorSql[_cursor].currShape = cursorSql[_cursor].currArc;
                        break;
                    }
                case DRAROVEL_ShapeType.gisShapeTypePolygon:
                    {
                        cursorSql[_cursor].currPolygon.Recreate(cursorSql[_cursor].currShape, null, false, _uid, this);
                        obj = cursorSql[_cursor].currShape;
                        __Global.FreeObject(ref obj);
                        cursorSql[_cursor].currShape = (DRAROVEL_Shape)obj;
                        cursorSql[_cursor].currShape = cursorSql[_cursor].currPolygon;
                        break;
                    }
                // Complex shapes have no per-cursor buffer, so the parsed shape itself is kept.
                case DRAROVEL_ShapeType.gisShapeTypeComplex:
                    {
                        break;
                    }
                // Other types without a per-cursor buffer are discarded and the cursor reports
                // no shape.
                default:
                    {
                        cursorSql[_cursor].currShape = null;
                        break;
                    }
            }
        }

        /// <inheritdoc/>
        protected internal override string sqlQueryNameGEOUID(int _cursor)
        {
            // A negative fixGEOUID means unresolved: the database reports which candidate name,
            // index 0 or 1, the table uses. For example, a result of 1 makes this and every later
            // call return getCmdGEOUID(1) with no further query.
            if (fixGEOUID < 0) {
                fixGEOUID =
                    oGisDb.sqlQueryNameGEOUID(
                        getCmdGEOUID(0),
                        getCmdGEOUID(1),
                        _cursor
                    );
            }
            return getCmdGEOUID(fixGEOUID);
        }

        /// <inheritdoc/>
        protected internal override object sqlQueryGetGEOUID(int _cursor)
        {

            // Resolving the name first means the GEOUID value is read from whichever column was
            // detected on the first call.
            return oGisDb.sqlQueryGetGEOUID(sqlQueryNameGEOUID(_cursor), _cursor);
        }

        /// <inheritdoc/>
        protected internal override void sqlTableAppend(int _id, string _table)
        {
            // Once the append statement for this id is prepared it is reused, so a later call with
            // the same id but another table changes nothing.
            if (oGisDb.sqlTablePrepared(_id))
            {
                return;
            }
            // Builds the append command for the table with the uid filter made for -1 and gives it
            // to the database object to prepare.
            oGisDb.sqlTableAppend(_id, prepareAppendCmd(_table, prepareFilterUid(-1)));
        }

        /// <inheritdoc/>
        protected internal override void sqlTableOpenWrite(
                 int _id,
                 string _table,
                 string _uidCol,
                 int _uidVal
                 )
        {
            // Every call builds a new update command filtered to _uidVal, so each row opened for
            // writing gets its own statement.
            oGisDb.sqlTableOpenWrite(_id, prepareUpdateCmd(_table, prepareFilterUid(_uidVal)));
        }

        /// <inheritdoc/>
        protected internal override void sqlTablePost(int _id)
        {
            // Leaves posting the row pending under this id entirely to the database object.
            oGisDb.sqlTablePost(_id);
        }

        /// <inheritdoc/>
        protected internal override void sqlTableSetGeometry(
                 int _id,
                 string _name,
                 DRAROVEL_Shape _shp
                 )
        {
            object fld = null;
            // A positive srId exports EWKB that carries the SRID; zero or negative falls back to
            // plain WKB from the shape itself. Types missing from the switch leave fld null.
            if (srId > 0)
            {
                switch (_shp.ShapeType)
                {
                    case DRAROVEL_ShapeType.gisShapeTypePoint:
                        __Global.GisExportPointToEWKB(_shp, srId, ref fld);
                        break;
                    case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
                        __Global.GisExportMultiPointToEWKB(_shp, srId, ref fld);
                        break;
                    case DRAROVEL_ShapeType.gisShapeTypeArc:
                        // When the layer's own geometry type is MultiPoint, arcs use the export
                        // overload with the extra true argument; otherwise the plain overload is
                        // used.
                        if (geometryShapeType == DRAROVEL_ShapeType.gisShapeTypeMultiPoint)
                        {
                            __Global.GisExportArcToEWKB(_shp, srId, true, ref fld);
                        }
                        else
                        {
                            __Global.GisExportArcToEWKB(_shp, srId, ref fld);
                        }
                        break;
                    case DRAROVEL_ShapeType.gisShapeTypePolygon:
                        // Polygons follow the same rule as arcs: the true-flag overload only when
                        // the layer's geometry type is MultiPoint.
                        if (geometryShapeType == DRAROVEL_ShapeType.gisShapeTypeMultiPoint)
                        {
                            __Global.GisExportPolygonToEWKB(_shp, srId, true, ref fld);
                        }
                        else
                        {
                            __Global.GisExportPolygonToEWKB(_shp, srId, ref fld);
                        }
                        break;
                    case DRAROVEL_ShapeType.gisShapeTypeComplex:
                        __Global.GisExportComplexToEWKB(_shp, srId, ref fld);
                        break;
                }
            }
            else
            {
                _shp.ExportToWKB(ref fld);
            }
            object geometry = fld;
            // The exported bytes go to the database object with a null last argument.
            oGisDb.sqlTableSetGeometry(_id, _name, geometry, null);
            geometry = LorlaRel.RTL.__Global.Unassigned();
        }

        /// <inheritdoc/>
        protected internal override int bindFieldInternal(
                 string _field,
                 int _cursor
                 )
        {
            return oGisDb.sqlBindField(_field, _cursor);
        }

        /// <inheritdoc/>
        protected internal override object getBindedFieldInternal(
                 object _shape,
                 int _field,
                 int _cursor
                 )
        {
            DRAROVEL_Shape shp;
            bool changed;
            object result;

            // Unassigned is returned when _shape is null or not a DRAROVEL_Shape.
            result = LorlaRel.RTL.__Global.Unassigned();
            shp = (_shape as  DRAROVEL_Shape);
            if (shp == null)
            {
                return result;
            }
            // For an editable shape whose record macroFetchRecord reports, sqlGetBindedField is
            // called with field -1 and true before the requested field is read.
            if (shp.IsEditable && macroFetchRecord(shp.Uid, _cursor))
            {
                oGisDb.sqlGetBindedField(-1, true, _cursor);
            }
            // changed is true when the cursor holds no shape or a shape with another uid. For
            // example, a cursor holding uid 5 asked about uid 7 loads shape 7 through GetShape and
            // passes true on to sqlGetBindedField.
            changed = cursorSql[_cursor].currShape == null || cursorSql[_cursor].currShape.Uid != shp.Uid;
            if (changed)
            {
                cursorSql[_cursor].currShape = GetShape(shp.Uid, _cursor);
            }
            result = oGisDb.sqlGetBindedField(_field, changed, _cursor);
            return result;
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            // The layer owns the database object made in the constructor, so it is freed before
            // the base teardown, and the field takes whatever FreeObject leaves.
            object dbToFree = oGisDb;
            __Global.FreeObject(ref dbToFree);
            oGisDb = (DRAROVEL_DbAbstract)dbToFree;
            base.doDestroy();
        }
        public DRAROVEL_LayerSqlPgisLibpq()
            : base()
        {
            // Each layer creates its own libpq database object, which all of its SQL methods
            // delegate to.
            oGisDb = new DRAROVEL_DbLibpq();
        }

        /// <inheritdoc/>
        public override void Build(string _path,
                                    DRAROVEL_Extent _extent,
                                    DRAROVEL_ShapeType _type,
                                    DRAROVEL_DimensionType _dim
                                    )
        {
            try
            {
                // The finally block makes the base Build run even when the database build throws;
                // the exception still propagates after it.
                oGisDb.sqlBuild(_path, _extent, _type, LorlaRel.NDK.DRAROVEL_SqlDbBaseType.PgisLibpq, Name);
            }
            finally
            {
                base.Build(_path, _extent, _type, _dim);
            }
        }

        /// <inheritdoc/>
        public override bool PreRecognize(string _path,
                                          ref string _newPath
                                          )
        {
            bool result;
            // Recognition is left to the database object, which is given the PgisLibpq base type
            // and the constant 6; _newPath is never assigned here.
            result = oGisDb.PreRecognize(_path, LorlaRel.NDK.DRAROVEL_SqlDbBaseType.PgisLibpq, 6);
            return result;
        }

        /// <inheritdoc/>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }
        [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public new class MetaClass : DRAROVEL_LayerSqlPgisAbstract.MetaClass
        {
            internal static readonly DRAROVEL_LayerSqlPgisLibpq.MetaClass fInstance;

            public MetaClass()
            {
            }
            public static new DRAROVEL_LayerSqlPgisLibpq.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }
            public override System.Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_LayerSqlPgisLibpq);
                }
            }
            static MetaClass()
            {
                fInstance = new DRAROVEL_LayerSqlPgisLibpq.MetaClass();
            }

            /// <inheritdoc/>
            public override object @new()
            {
                return new DRAROVEL_LayerSqlPgisLibpq();
            }
        }
    }
}
