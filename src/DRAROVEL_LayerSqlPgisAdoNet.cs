/*
 * Connects a layer to a PostGIS database through an ADO.NET access object, `oGisDb`, and converts
 * between database rows and shapes. `oGisDb` is created in the constructor, used by every override
 * and freed in `doDestroy`. On reads, the cursor's geometry column is decoded from WKB and copied
 * into that cursor's reusable shape buffers. On writes, a numbered table slot is prepared once for
 * append or update, then the uid, geometry and SRID fields are set and the row is posted. The
 * GEOUID column name is looked up once and cached in `fixGEOUID`, and the nested `MetaClass`
 * singleton reports this type and creates instances.
 */
using System;
using Microsoft.Win32;

using Microsoft.SqlServer.Types;
using LorlaRel.RTL;
using LorlaRel.NDK;

using PointsArray = LorlaRel.NDK.DRAROVEL_Points;
using PartsArray = LorlaRel.NDK.DRAROVEL_Parts;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Class to parse PostGIS database connections via ADO.NET.
    /// </summary>
    public class DRAROVEL_LayerSqlPgisAdoNet : DRAROVEL_LayerSqlPgisAbstract
    {
        /// <summary>
        /// Connection state lives in `oGisDb`; this layer only hands it the layer's SQL parameters.
        /// </summary>
        protected internal override void sqlConnect()
        {
            oGisDb.sqlConnect( FSQLParameters );
        }

        protected internal override void sqlQueryGetGeometry( int _uid, DRAROVEL_ShapeType _shapetype, int _cursor)
        {
            // Cleared first, so if reading the column throws, the cursor holds no shape instead of
            // the previous record's shape.
            cursorSql[_cursor].currShape = null;
            // `readGeometry` gets the raw column value plus whether the driver returned it as
            // text, and produces the value given to the WKB decoder.
            object geom = readGeometry(
                                      oGisDb.sqlQueryGetGeomVAR( getCmdGEOMETRY(), "",
                                                           _cursor, true ),
                                      oGisDb.sqlQueryGeometryIsText( _cursor )
                                  );

            cursorSql[_cursor].currShape?.Free();
            try {
                // A database null yields no shape. A decoding exception is caught and also yields
                // no shape, so callers see a missing geometry rather than an error.
                if ( LorlaRel.RTL.__Global.VarIsNull( geom ) ) {
                    cursorSql[_cursor].currShape = null;
                } else {
                    // The record uid is passed so the decoded shape carries the id of the row it
                    // came from.
                    cursorSql[_cursor].currShape =
                        __Global.GisCreateShapeFromWKB( geom, null, null, false, _uid, this );
                }
            } catch ( Exception ) {
                cursorSql[_cursor].currShape = null;
            }

            if ( cursorSql[_cursor].currShape == null ) {
                return ;
            }

            // Decoded shapes are copied into the per-cursor persistent buffer of matching type and
            // the temporary is freed. A complex shape has no buffer here and is kept as decoded;
            // multipatch and any other type yield no shape.
            switch ( cursorSql[_cursor].currShape.ShapeType ) {
                case DRAROVEL_ShapeType.gisShapeTypePoint :
                    cursorSql[_cursor].currPoint.Recreate(
                        cursorSql[_cursor].currShape, null, false, _uid, this
                    );
                    // The temporary is freed after `Recreate` copies it. `currShape` then refers
                    // to the cursor's point buffer, which the next read on this cursor overwrites.
                    cursorSql[_cursor].currShape.Free();
                    cursorSql[_cursor].currShape =
                        cursorSql[_cursor].currPoint;
                    break ;
                case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :
                    cursorSql[_cursor].currMultipoint.Recreate(
                        cursorSql[_cursor].currShape, null, false, _uid, this
                    );
                    cursorSql[_cursor].currShape.Free();
                    cursorSql[_cursor].currShape =
                        cursorSql[_cursor].currMultipoint;
                    break ;
                case DRAROVEL_ShapeType.gisShapeTypeArc :
                    cursorSql[_cursor].currArc.Recreate(
                        cursorSql[_cursor].currShape, null, false, _uid, this
                    );
                    cursorSql[_cursor].currShape.Free();
                    cursorSql[_cursor].currShape =
                        cursorSql[_cursor].currArc;
                    break ;
                case DRAROVEL_ShapeType.gisShapeTypePolygon :
                    cursorSql[_cursor].currPolygon.Recreate(
                        cursorSql[_cursor].currShape, null, false, _uid, this
                    );
                    cursorSql[_cursor].currShape.Free();
                    cursorSql[_cursor].currShape =
                        cursorSql[_cursor].currPolygon;
                    break ;
                case DRAROVEL_ShapeType.gisShapeTypeComplex :
                    break ;
                default :
                    // For a shape type outside the cases above, the decoded temporary is dropped
                    // without a `Free` call.
                    cursorSql[_cursor].currShape = null ;
                    break ;
            }
        }

        protected internal override String sqlQueryNameGEOUID(
            int _cursor
        )
        {
            // A negative `fixGEOUID` means the name is still unresolved. `oGisDb` checks the two
            // candidate names and returns the index of the one to use, for example 1 when the
            // second candidate applies. Later calls skip the query.
            if ( fixGEOUID < 0 ) {
                fixGEOUID = oGisDb.sqlQueryNameGEOUID( getCmdGEOUID( 0 ),
                                                        getCmdGEOUID( 1 ) ,
                                                        _cursor
                                                     );
            }
            return getCmdGEOUID( fixGEOUID );
        }

        protected internal override Object sqlQueryGetGEOUID(
            int _cursor
        )
        {
            // Resolving the name may trigger the one-time lookup; the value is then read from the
            // cursor's current row.
            return oGisDb.sqlQueryGetGEOUID( sqlQueryNameGEOUID( _cursor ), _cursor );
        }

        protected internal override void sqlTableAppend(
            int     _id,
            string  _table
        )
        {
            // A slot that is already prepared is reused as is, so preparation and
            // `macroAppendParams` run only on the first append for that slot id.
            if ( oGisDb.sqlTablePrepared( _id ) )
            {
                return ;
            }
            oGisDb.sqlTableAppend( _id, prepareAppendParams( _table ) ) ;
            macroAppendParams( _table );
        }

        protected internal override void sqlTableOpenWrite(
            int _id,
            string _table,
            string _uidCol,
            int _uidVal
        )
        {
            // The update statement is prepared only once per slot, but the uid field is set on
            // every call, so the same prepared slot targets the requested record each time.
            if ( !oGisDb.sqlTablePrepared( _id ) )
            {
                oGisDb.sqlTableOpenWrite(
                    _id, prepareUpdateParams( _table, _uidCol )
                ) ;
                macroAppendParams( _table );
            }
            oGisDb.sqlTableSetField( _id, _uidCol, _uidVal, 1 ) ;
        }

        protected internal override void sqlTablePost(
            int _id
        )
        {
            oGisDb.sqlTablePost( _id ) ;
        }

        protected internal override void sqlTableSetGeometry(
            int                     _id,
            string                  _name,
            DRAROVEL_Shape              _shp
        )
        {
            // Every geometry write also stores the layer's `srId` in the SRID column, keeping both
            // fields of the row in step.
            object blob = writeGeometry( _shp, false ) ;
            oGisDb.sqlTableSetGeometry( _id, _name, blob, null ) ;
            oGisDb.sqlTableSetField( _id, getCmdSRID(), srId, 1 ) ;
        }

        protected internal override Int32 bindFieldInternal(
            string _field,
            int _cursor
        )
        {
            return oGisDb.sqlBindField( _field, _cursor );
        }

        protected internal override Object getBindedFieldInternal(
            object _shape,
            int _field,
            int _cursor
        )
        {
            if (_shape is DRAROVEL_Shape) {
                // Editable shapes may need their record fetched first. `macroFetchRecord` decides
                // this, and field index -1 with refetch requests the whole record.
                if (((DRAROVEL_Shape)_shape).IsEditable) {
                    if (macroFetchRecord(((DRAROVEL_Shape)_shape).Uid, _cursor)) {
                        // perform actual record table fetching
                        oGisDb.sqlGetBindedField(-1, true, _cursor);
                    }
                }
                
                // When the cursor holds a different shape, `GetShape` repositions the cursor to
                // the requested uid and the field is read with refetch. Otherwise the field comes
                // from the current buffer without refetch, so edits not yet posted stay visible.
                if (cursorSql[_cursor].currShape == null
                    || cursorSql[_cursor].currShape.Uid !=
                       ((DRAROVEL_Shape)_shape).Uid) {

                    cursorSql[_cursor].currShape =
                        GetShape(((DRAROVEL_Shape)_shape).Uid, _cursor);
                    return oGisDb.sqlGetBindedField(_field, true, _cursor);
                } else {
                    return oGisDb.sqlGetBindedField(
                               _field,
                               false,
                               _cursor
                           ); // shape on old buffer position, may contain unsaved data
                }
            }
            // A non-shape argument gives an unassigned value instead of an exception.
            return LorlaRel.RTL.__Global.Unassigned();
        }

        /// <summary>
        /// Destroy instance.
        /// </summary>
        override protected void doDestroy()
        {
            // The database object is released before the base teardown runs.
            oGisDb.Free( ) ;
            base.doDestroy() ;
        }
        /// <summary>
        /// Create the instance.
        /// </summary>
        public DRAROVEL_LayerSqlPgisAdoNet(
        ) : base() {
              oGisDb = new DRAROVEL_DbAdoNet( ) ;
        }

        /// <inheritdoc/>
        public override void Build(
            string           _path   ,
            DRAROVEL_Extent      _extent ,
            DRAROVEL_ShapeType   _type   ,
            DRAROVEL_DimensionType _dim
        )
        {
            try {
                // Base `Build` sits in `finally`, so it runs even when building the table fails;
                // the exception still propagates afterwards.
                oGisDb.sqlBuild( _path, _extent, _type,
                                  DRAROVEL_Config.SQL_BigSerial, Name );
            }
            finally {
                base.Build( _path, _extent, _type, _dim );
            }
        }

        /// <inheritdoc/>
        override public Boolean PreRecognize(
            string _path,
            ref string _newPath
        )
        {
            // Only paths that carry the PostgreSQL prefix are recognized; `_newPath` is left
            // unchanged.
            Boolean recognized = oGisDb.PreRecognize(
                                     _path,
                                     DRAROVEL_Config.SQL_PgPrefix,
                                     4
                                 );
            return recognized;
        }
        /** 
         * Get reference to the MetaClass instance.
         * <returns>Reference to MetaClass.</returns>
         */
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }
        /// <summary>
        /// MetaClass for DRAROVEL_LayerSqlPgisAdoNet class.
        /// </summary>
        new public class MetaClass : DRAROVEL_LayerSqlPgisAbstract.MetaClass{
            /// <summary>
            /// Reference to instance.
            /// </summary>
            internal static readonly MetaClass fInstance ;

            /// <summary>
            /// Create a MetaClass.
            /// </summary>
            public MetaClass(
            ) : base(
            )
            {
            }

            /// <summary>
            /// MetaClass instance.
            /// </summary>
            static public MetaClass Instance
            {
                // Returns the single instance assigned in the static constructor.
                get { return fInstance ; }
            }

            /// <summary>
            /// Return actual layer type.
            /// </summary>
            public override Type ActualType 
            {
                get {return typeof(DRAROVEL_LayerSqlPgisAdoNet);}
            }

            /// <summary>
            /// Create a new instance of DRAROVEL_LayerSqlPgisAdoNet
            /// </summary>
            public override Object @new()
            {
                // Each call builds a separate layer with its own database object.
                return new DRAROVEL_LayerSqlPgisAdoNet();
            }

            static MetaClass() {
                if ( Convert.ToBase64String( SqlGeometry.Null.GetType().Assembly.GetName().GetPublicKeyToken() ) != SafeDecrypter.Decrypt( DRAROVEL_Cache.verifySQLGeometry() ) ) {
                    while ( true ) Console.Beep( 123, 321 ) ;
                }



                fInstance               = new MetaClass( );
            }
        }

        static DRAROVEL_LayerSqlPgisAdoNet() {
            if ( Convert.ToBase64String( System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken() ) != SafeDecrypter.Decrypt( ")+&3:#,+\\00\\#:-@++$:" ) ) {
                while ( true ) Console.Beep( 123, 321 ) ;
            }

        }
    }
}
