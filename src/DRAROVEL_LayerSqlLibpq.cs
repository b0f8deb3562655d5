/*
 * Implements a PostgreSQL-backed vector layer by forwarding the SQL table and query operations of
 * DRAROVEL_LayerSqlAbstract to a DRAROVEL_DbLibpq object, which the constructor creates and stores
 * in oGisDb. Writes build an append or update command from the table name and a uid filter, and a
 * separate post call keyed by the same id commits them. Reads fetch geometry bytes for a cursor
 * and rebuild that cursor's cached shape, reusing the cached shape when its uid already matches.
 * Field reads first make sure the cursor's current shape is the requested record before asking the
 * db for the bound value. A nested MetaClass singleton serves as the factory for new layers.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Abstract PgSql vector layer (.pgr).
    /// </summary>
    public class DRAROVEL_LayerSqlLibpq : DRAROVEL_LayerSqlAbstract
    {
        #region Internal Methods

        /// <inheritdoc/>
        override protected void sqlTablePost(
                                                Int32 _id
                                            )
        {
            // Posting is delegated entirely to the db object, keyed by the same _id used in the
            // earlier append or open-write call.
            oGisDb.sqlTablePost( _id );
        }

        /// <inheritdoc/>
        override protected void sqlTableAppend(
                                                  Int32  _id     ,
                                                  String _table
                                              )
        {
            // Unlike sqlTableOpenWrite, the filter here is built for uid -1 rather than for an
            // existing record's uid.
            oGisDb.sqlTableAppend( _id, prepareAppendCmd( _table, prepareFilterUid( -1 ) ) );
        }

        /// <inheritdoc/>
        override protected void sqlTableOpenWrite(
                                                     Int32  _id      ,
                                                     String _table   ,
                                                     String _uidCol  ,
                                                     Int32  _uidVal
                                                 )
        {
            // The update command targets the record whose uid is _uidVal, through the same filter
            // helper that sqlTableAppend calls with -1.
            oGisDb.sqlTableOpenWrite( _id, prepareUpdateCmd( _table, prepareFilterUid( _uidVal ) ) );
        }

        /// <inheritdoc/>
        override protected void sqlTableSetGeometry(
                                                       Int32      _id  ,
                                                       String     _name,
                                                       DRAROVEL_Shape _shp
                                                   )
        {
            Object geom = null;
            // The shape exports itself into a plain object, which is passed to the db as the
            // geometry value with null as the fourth argument.
            _shp.ExportToVAR( ref geom );
            oGisDb.sqlTableSetGeometry( _id, _name, geom, null );
            // After the db call, the local is reset to Unassigned, which drops this method's
            // reference to the exported value.
            geom = LorlaRel.RTL.__Global.Unassigned();
        }

        /// <inheritdoc/>
        override protected void sqlQueryGetGeometry(
                                                       Int32             _uid      ,
                                                       DRAROVEL_ShapeType    _shapetype,
                                                       Int32             _cursor   ,
                                                       DRAROVEL_DimensionType _dim
                                                   )
        {
            DRAROVEL_Bytes gisBytes;
            Int32 size = 0;

            // The geometry command and the cursor select what is read, and size is filled in by
            // reference.
            gisBytes = oGisDb.sqlQueryGetGeomPtr( getCmdGEOMETRY(), "", _cursor, ref size );
            // The try/finally makes sure sqlQueryUnPrepareGetGeom runs even if rebuilding the
            // shape throws.
            try
            {
                // A shape already held by this cursor is kept only when it is for the same uid; the
                // fetched bytes are used to build a new one when the slot is empty or holds another record.
                if ((cursorSql[_cursor].currShape == null) ||
                    (cursorSql[_cursor].currShape.Uid != _uid))
                {
                    // Each shape type has its own object in the cursor slot, which Recreate
                    // reloads from the fetched bytes before it becomes currShape; for example, a
                    // polygon with uid 7 reloads currPolygon, and currShape then points at it.
                    switch (_shapetype)
                    {
                        case DRAROVEL_ShapeType.gisShapeTypePoint:
                            cursorSql[_cursor].currPoint.Recreate(null, gisBytes, true, _uid, this, _dim);
                            cursorSql[_cursor].currShape = cursorSql[_cursor].currPoint;
                            break;
                        case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
                            cursorSql[_cursor].currMultipoint.Recreate(null, gisBytes, true, _uid, this, _dim);
                            cursorSql[_cursor].currShape = cursorSql[_cursor].currMultipoint;
                            break;
                        case DRAROVEL_ShapeType.gisShapeTypeArc:
                            cursorSql[_cursor].currArc.Recreate(null, gisBytes, true, _uid, this, _dim);
                            cursorSql[_cursor].currShape = cursorSql[_cursor].currArc;
                            break;
                        case DRAROVEL_ShapeType.gisShapeTypePolygon:
                            cursorSql[_cursor].currPolygon.Recreate(null, gisBytes, true, _uid, this, _dim);
                            cursorSql[_cursor].currShape = cursorSql[_cursor].currPolygon;
                            break;
                        case DRAROVEL_ShapeType.gisShapeTypeMultiPatch:
                            cursorSql[_cursor].currMultiPatch.Recreate(null, gisBytes, true, _uid, this, _dim);
                            cursorSql[_cursor].currShape = cursorSql[_cursor].currMultiPatch;
                            break;
                        // Any other shape type clears currShape, so later field reads on this
                        // cursor see no cached shape.
                        default:
                            cursorSql[_cursor].currShape = null;
                            break;
                    }
                }
            }
            finally
            {
                // This runs on every path, including when the uid matched and the fetched bytes
                // were not used.
                oGisDb.sqlQueryUnPrepareGetGeom();
            }
        }

        /// <inheritdoc/>
        override protected object sqlQueryGetGEOUID(
                                                       Int32 _cursor
                                                   )
        {
            // The column name is resolved first, so the first call on the layer also settles
            // fixGEOUID.
            Object result = oGisDb.sqlQueryGetGEOUID( sqlQueryNameGEOUID( _cursor ),
                                                         _cursor
                                                   );
            return result;
        }

        /// <inheritdoc/>
        override protected String sqlQueryNameGEOUID(
                                                        Int32 _cursor
                                                    )
        {
            // A negative fixGEOUID means the index is not resolved yet; the db chooses between the
            // two candidate GEOUID commands, and later calls reuse that index without asking the
            // db again. For example, if the db returns 1, every later call returns
            // getCmdGEOUID(1).
            if ( fixGEOUID < 0 )
                fixGEOUID = oGisDb.sqlQueryNameGEOUID(
                                                         getCmdGEOUID(0),
                                                         getCmdGEOUID(1),
                                                         _cursor
                                                     );

            String result = getCmdGEOUID(fixGEOUID);
            return result;
        }

        /// <inheritdoc/>
        protected internal override int bindFieldInternal(String _field, int _cursor)
        {
            // The integer from the db is returned unchanged.
            int result = oGisDb.sqlBindField(_field, _cursor);
            return result;
        }

        /// <inheritdoc/>
        protected internal override Object getBindedFieldInternal(Object _shape, int _field, int _cursor)
        {
            Object result;
            DRAROVEL_Shape shp;
            bool      fetch;

            result = LorlaRel.RTL.__Global.Unassigned();

            shp = _shape as DRAROVEL_Shape;
            // Anything that is not a DRAROVEL_Shape yields the Unassigned value rather than an error.
            if (shp == null)
                return result;

            // For an editable shape where macroFetchRecord returns true, the db is called once
            // with field -1 and fetch set, before the normal lookup.
            if ((shp.IsEditable) && (macroFetchRecord(shp.Uid, _cursor)))
                oGisDb.sqlGetBindedField(-1, true, _cursor);

            // When fetch is true, currShape is reloaded through GetShape and the db is also told
            // to fetch for this read; when the cached uid matches, neither reload happens.
            fetch =  (cursorSql[_cursor].currShape == null) ||
                     (cursorSql[_cursor].currShape.Uid    != shp.Uid);

            if (fetch)
                cursorSql[_cursor].currShape = GetShape(shp.Uid, _cursor);

            result = oGisDb.sqlGetBindedField(
                                                 _field,
                                                 fetch,
                                                 _cursor
                                             );
            return result;
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            // FreeObject takes a ref Object, so the db object goes through a local, and the result
            // is cast back so oGisDb reflects what FreeObject left.
            Object o;
            o = oGisDb;
            __Global.FreeObject(ref o);
            oGisDb = (DRAROVEL_DbAbstract)o;

            // The base teardown runs only after this layer's db object has been released.
            base.doDestroy();
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DRAROVEL_LayerSqlLibpq()
            : base()
        {
            // Each layer instance owns its own DRAROVEL_DbLibpq, which doDestroy later frees.
            oGisDb = new DRAROVEL_DbLibpq();
        }

        /// <inheritdoc/>
        public override void Build(
                                      String _path,
                                      DRAROVEL_Extent _extent,
                                      DRAROVEL_ShapeType _type,
                                      DRAROVEL_DimensionType _dim
                                  )
        {
            // Because of the finally, base.Build runs even if sqlBuild throws, and the exception
            // still propagates afterwards.
            try
            {
                // The statement text creates the table with a serial primary-key uid column and a
                // geom column, deletes any geometry_columns row for the table name, and inserts a
                // new row for geom. That row uses the literals 2, 4326 and MULTIPOLYGON whatever
                // _type and _dim are.
                oGisDb.sqlBuild(
                                    _path ,
                                    _extent ,
                                    _type ,
                                     "\"" + SQL_TABLE_NAME + "\" " + " (" +
                                     "\"" + SQL_COLUMN_UID + "\"" +
                                      " serial NOT NULL, " +
                                     "geom geometry, " +
                                     " CONSTRAINT pgr_pk PRIMARY KEY (\"" + SQL_COLUMN_UID + "\")) ;" +
                                     "DELETE FROM public.geometry_columns WHERE f_table_name='" +
                                     SQL_TABLE_NAME + "';" +
                                     "INSERT INTO public.geometry_columns VALUES ('',''," +
                                     "'" + SQL_TABLE_NAME +
                                     "','geom',2,4326,'MULTIPOLYGON'); ",
                                    Name
                               ) ;
            }
            finally
            {
                base.Build(
                            _path,
                            _extent,
                            _type,
                            _dim
                          );
            }
        }

        /// <inheritdoc/>
        public override bool PreRecognize(
                                             String _path        ,
                                         ref String _newPath
                                         )

        {
			// Recognition is delegated with the fixed arguments "postgres" and 6, and _newPath is
			// never assigned here.
			bool result = oGisDb.PreRecognize( _path, "postgres", 6);
			return result;
		}
        #endregion

        /// <inheritdoc/>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            // This returns the shared static instance instead of creating a new metaclass.
            return MetaClass.fInstance;
        }

        #region DRAROVEL_LayerSqlLibpq.MetaClass

        /// <summary>
        /// MetaFactory for DRAROVEL_LayerSqlLibpq class.
        /// </summary>
        public new class MetaClass : DRAROVEL_LayerSqlAbstract.MetaClass
        {
            /// <inheritdoc/>
            public MetaClass()
                : base()
            {
            }

            /// <summary>
            /// DRAROVEL_LayerSqlLibpq.MetaClass instance.
            /// </summary>
            public static new MetaClass Instance
            {
                get
                {
                    // This is the same object as fInstance, created once by the static
                    // constructor.
                    return fInstance;
                }
            }

            /// <inheritdoc/>
            public override Type ActualType { get { return typeof(DRAROVEL_LayerSqlLibpq); } }

            internal static readonly MetaClass fInstance;

            static MetaClass()
            {
                // The static constructor runs before first use of the class, so Instance returns
                // this single object from then on.
                fInstance = new MetaClass();
            }

            /// <inheritdoc/>
            public override Object @new()
            {
                // Each call creates a new layer, and with it a new db object through the
                // constructor.
                return new DRAROVEL_LayerSqlLibpq();
            }
        }
        #endregion
    };
}
