/*
 * Reads and writes MS SQL spatial values for a layer through ADO.NET, converting between
 * SqlGeometry or SqlGeography values and the library's own shape objects. On read,
 * sqlQueryGetGeometry serializes the fetched spatial value to bytes, builds a temporary shape from
 * them, copies that into the cursor's reusable shape of the same kind and frees the temporary. On
 * write, polygons and arcs first pass through the oFixTopology helper, and FGeometryType picks
 * geometry (0) or geography (any other value). The database helper oGisDb and the topology helper
 * are created in the constructor, shared by the methods below, and freed in doDestroy.
 */
namespace LorlaRel.NDK {

    using System;
    using System.Data;
    using System.IO;
    using System.Data.Common;
    using System.Data.OleDb;
    using Microsoft.SqlServer.Types;

    using LorlaRel.RTL;
    #pragma warning disable 1591

    /// <summary>
    /// Layer handling ADO .Net MS SQL with spatial extension.<br />
    /// Native mode setting determine what ADO.Net driver is in use:<br />
    /// - native mode: SqlDbType.Udt (requires Microsoft.SqlServer.Types.dll)<br />
    /// - non-native mode: SqlDbType.VarBinary (binary serialized LorlaRel shape)<br />
    /// Native mode enable topology.<br />
    ///
    /// </summary>
    [ System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto,
      CharSet = System.Runtime.InteropServices.CharSet.Auto )]
    public class DRAROVEL_LayerSqlGmMsSpatialAdoNet : DRAROVEL_LayerSqlGmMsSpatialAbstract
    {
        /// <summary>
        /// Topology helper used only by sqlTableSetGeometryNative to repair polygons and arcs
        /// before export; created in the constructor and freed in doDestroy.
        /// </summary>
        private DRAROVEL_Topology oFixTopology;

       #region abstract functions implementation

        /// <summary>
        /// Loads the current record's geometry on a cursor into cursorSql[_cursor].currShape. A
        /// null value, a failed conversion or an unhandled shape type all end with currShape null,
        /// so callers test for null instead of catching exceptions.
        /// </summary>
        protected internal override  void sqlQueryGetGeometry(

         int _uid,
         DRAROVEL_ShapeType _shapetype,
         int _cursor
        )
        {
            // When this check returns true the method returns before currShape is cleared, so the
            // cursor keeps the shape from its previous call.
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(5964))
            {
                return;
            }

            // Cleared first so that a null column value or a failed conversion never leaves the
            // previous record's shape on the cursor.
            cursorSql[_cursor].currShape = null;

            Object geomo = oGisDb.sqlQueryGetGeomObj(FGeometryColumnNative,
                                                     _cursor);
            try
            {
                if (geomo != null)
                {
                    // A value whose runtime type does not match the configured kind makes the as
                    // cast below yield null, and currShape then stays null.
                    if (FGeometryType == 0) // Geometry
                    {
                        SqlGeometry geom = geomo as SqlGeometry;
                        if (geom != null)
                        {
                            // The native value is written into an in-memory stream, and its byte
                            // array and length are handed to the converter that builds a temporary
                            // shape.
                            MemoryStream ms = new MemoryStream();
                            BinaryWriter writer = new BinaryWriter(ms);
                            try
                            {
                                geom.Write(writer);
                                cursorSql[_cursor].currShape
                                    = __Global.GisCreateShapeFromSqlGeometry(
                                                            ms.ToArray(),
                                                            (int)ms.Length);
                            }
                            finally
                            {
                                // The writer is released before the stream it wraps; each
                                // reference goes through an object variable because FreeObject
                                // takes it by ref.
                                Object o = writer; __Global.FreeObject(ref o); writer = (BinaryWriter)o;
                                o = ms; __Global.FreeObject(ref o); ms = (MemoryStream)o;
                            }
                        }
                    }
                    else // Geography
                    {
                        SqlGeography geog = geomo as SqlGeography;
                        if (geog != null)
                        {
                            MemoryStream ms = new MemoryStream();
                            BinaryWriter writer = new BinaryWriter(ms);
                            try
                            {
                                geog.Write(writer);
                                cursorSql[_cursor].currShape
                                    = __Global.GisCreateShapeFromSqlGeography(
                                                            ms.ToArray(),
                                                            (int)ms.Length);
                            }
                            finally
                            {
                                Object o = writer; __Global.FreeObject(ref o); writer = (BinaryWriter)o;
                                o = ms; __Global.FreeObject(ref o); ms = (MemoryStream)o;
                            }
                        }
                    }
                }
                else
                    cursorSql[_cursor].currShape = null;
            }
            catch (Exception)
            {
                // Any exception from serialization or conversion is swallowed and reported as no
                // shape.
                cursorSql[_cursor].currShape = null;
            }

            if (cursorSql[_cursor].currShape == null) return;

            // The temporary shape is copied into the cursor's reusable object of the same kind,
            // with the record uid and this layer as owner, and then freed. For example, a polygon
            // read for uid 42 is copied into currPolygon, the temporary is freed, and currShape
            // ends up pointing at currPolygon, so each cursor reuses one object per kind across
            // records.
            switch (cursorSql[_cursor].currShape.ShapeType)
            {
                case DRAROVEL_ShapeType.gisShapeTypePoint:
                    cursorSql[_cursor].currPoint.Recreate
                        (cursorSql[_cursor].currShape,
                         null,
                         false,
                         _uid,
                         this);
                        { Object o = cursorSql[_cursor].currShape; __Global.FreeObject(ref o); cursorSql[_cursor].currShape = (DRAROVEL_Shape)o; }
                        // Needed after the FreeObject block, which writes back into currShape;
                        // this makes currShape the reusable point instead of the freed temporary.
                        cursorSql[_cursor].currShape = cursorSql[_cursor].currPoint;
                    break;
                case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
                    cursorSql[_cursor].currMultipoint.Recreate
                        (cursorSql[_cursor].currShape,
                         null,
                         false,
                         _uid,
                         this);
                        { Object o = cursorSql[_cursor].currShape; __Global.FreeObject(ref o); cursorSql[_cursor].currShape = (DRAROVEL_Shape)o; }
                        cursorSql[_cursor].currShape = cursorSql[_cursor].currMultipoint;
                    break;
                case DRAROVEL_ShapeType.gisShapeTypeArc:
                    cursorSql[_cursor].currArc.Recreate
                        (cursorSql[_cursor].currShape,
                         null,
                         false,
                         _uid,
                         this);
                        { Object o = cursorSql[_cursor].currShape; __Global.FreeObject(ref o); cursorSql[_cursor].currShape = (DRAROVEL_Shape)o; }
                        cursorSql[_cursor].currShape = cursorSql[_cursor].currArc;
                    break;
                case DRAROVEL_ShapeType.gisShapeTypePolygon:
                    cursorSql[_cursor].currPolygon.Recreate
                        (cursorSql[_cursor].currShape,
                         null,
                         false,
                         _uid,
                         this);
                        { Object o = cursorSql[_cursor].currShape; __Global.FreeObject(ref o); cursorSql[_cursor].currShape = (DRAROVEL_Shape)o; }
                        cursorSql[_cursor].currShape = cursorSql[_cursor].currPolygon;
                    break;
                // Complex shapes are recreated with an unknown dimension type, unlike the other
                // four kinds.
                case DRAROVEL_ShapeType.gisShapeTypeComplex:
                    cursorSql[_cursor].currComplex.Recreate
                        (cursorSql[_cursor].currShape,
                         null,
                         false,
                         _uid,
                         this,
                         DRAROVEL_DimensionType.gisDimensionTypeUnknown);
                        { Object o = cursorSql[_cursor].currShape; __Global.FreeObject(ref o); cursorSql[_cursor].currShape = (DRAROVEL_Shape)o; }
                        cursorSql[_cursor].currShape = cursorSql[_cursor].currComplex;
                    break;
                // Shape types other than the five handled above leave the cursor with no shape.
                default:
                    cursorSql[_cursor].currShape = null;
                    break;
            }
        }

        /// <summary>
        /// Returns the uid column name. A negative fixGEOUID means the name is not yet resolved:
        /// the first call asks the database which of the two candidates, getCmdGEOUID(0) or
        /// getCmdGEOUID(1), applies on this cursor and stores that index, so later calls skip the
        /// query.
        /// </summary>
        protected internal override  String sqlQueryNameGEOUID(
         int _cursor
        )
        {
            if (fixGEOUID < 0)
                fixGEOUID = oGisDb.sqlQueryNameGEOUID(getCmdGEOUID(0),
                                                     getCmdGEOUID(1),
                                                     _cursor);
            String result = getCmdGEOUID(fixGEOUID);

            return result;
        }

        protected internal override  Object sqlQueryGetGEOUID(
         int _cursor
        )
        {
            // The uid value is read by the column name resolved above, so this triggers that
            // one-time resolution if it has not happened yet.
            Object result = oGisDb.sqlQueryGetGEOUID(sqlQueryNameGEOUID(_cursor),
                                                 _cursor);
            return result;
        }

        protected internal override  void sqlTableAppend(
         int    _id,
         String _table
        )
        {
            // The insert command is prepared once per _id; once prepared, later calls return at
            // once, so the parameters from the first call stay in use even if _table differs.
            if (oGisDb.sqlTablePrepared(_id))
                return;

            oGisDb.sqlTableAppend(_id, prepareAppendParams(_table));
            macroAppendParams(_id, _table);
        }

        protected internal override  void sqlTableOpenWrite(
         int    _id,
         String _table,
         String _uidCol,
         int    _uidVal
       )
       {
            // The update command is prepared once per _id, but the uid value below is bound on
            // every call, so each write targets the record given by _uidVal.
            if (!oGisDb.sqlTablePrepared(_id))
            {
                oGisDb.sqlTableOpenWrite(_id,prepareUpdateParams(_table,_uidCol));
                macroAppendParams(_id, _table);
            }
            // important, to be set after prepareUpdateParams
            oGisDb.sqlTableSetField(_id, _uidCol, _uidVal, 1);
        }


        /// <summary>
        /// Non-native write path: the shape is exported to a blob with ExportToGDO and stored
        /// through sqlTableSetBlob, after which the local reference is reset.
        /// </summary>
        protected internal override  void sqlTableSetGeometry(
         int    _id,
         String _name,
         DRAROVEL_Shape _shp
       )
        {
            Object o = null;
            _shp.ExportToGDO(ref o);
            Object blob = o;
            oGisDb.sqlTableSetBlob(_id, _name, blob, null);
            blob = LorlaRel.RTL.__Global.Unassigned();
        }


        /// <summary>
        /// Native write path: the shape is converted to a spatial value and bound as the column
        /// value.
        /// </summary>
        protected internal override  void sqlTableSetGeometryNative(
         int    _id,
         String _name,
         DRAROVEL_Shape _shp
       )
        {
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(5968))
            {
            }
            else
            {
                DRAROVEL_Shape shp;
                bool       isFixed = false;
                Object geo = null;
                // Only polygons and arcs are passed through FixShapeEx; every other shape type is
                // exported unchanged.
                if ((   (_shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon)
                     || (_shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypeArc)
                    )
                )
                    shp = oFixTopology.FixShapeEx(_shp, true, true, ref isFixed);
                else
                    shp = _shp;

                // The layer's SRID string is converted to an integer for the export; the boolean
                // argument is false for geometry and true for geography.
                if (FGeometryType == 0) // Geometry
                    __Global.GisExportShapeToMSO(shp,
                                                 LorlaRel.RTL.__Global.StrToInt(FSrid),
                                                 false,
                                                 ref geo);
                else // Geography
                    __Global.GisExportShapeToMSO(shp,
                                                 LorlaRel.RTL.__Global.StrToInt(FSrid),
                                                 true,
                                                 ref geo);
                oGisDb.sqlTableSetGeometry(_id, _name, geo);
            }
        }

        protected internal override  int bindFieldInternal(
        string _field,
        int _cursor
        )
        {
            // Field binding is delegated entirely to the database helper, which returns the bound
            // field's index.
            int result = oGisDb.sqlBindField(_field, _cursor);
            return result;
        }

        /// <summary>
        /// Returns a bound field value for a shape; when _shape is not a shape object, the result
        /// is the unassigned value.
        /// </summary>
        protected internal override  Object getBindedFieldInternal(
        Object _shape,
        int _field,
        int _cursor
        )
        {
            DRAROVEL_Shape shp = null;
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(5972))
            {
            }
            else
            {
                shp = _shape as DRAROVEL_Shape;

                Object result = LorlaRel.RTL.__Global.Unassigned();

                if (shp == null)
                    return result;

                // For an editable shape, the record is fetched again and the bound values are
                // reloaded with -1 before the requested field is read.
                if (shp.IsEditable)
                {
                    if (macroFetchRecord(shp.Uid, _cursor))
                        oGisDb.sqlGetBindedField(-1, true, _cursor);
                }
            }
            // The shape is rebuilt with GetShape only when the cursor has none or holds a
            // different uid. For example, with currShape at uid 7 and a request for uid 9 the flag
            // is true, and the same flag tells sqlGetBindedField that the record has changed.
            bool recreateShape = ( cursorSql[_cursor].currShape == null ) ||
                               ( cursorSql[_cursor].currShape.Uid !=
                                 shp.Uid
                               );
            if (recreateShape)
                cursorSql[_cursor].currShape = GetShape(shp.Uid, _cursor);

            Object result2 = oGisDb.sqlGetBindedField(_field,
                                                      recreateShape,
                                                      _cursor);

            return result2;
        }
       #endregion

       #region Implementation details

        ///<inheritdoc/>
        protected override void doDestroy         (
        )
        {
            // The database helper and the topology helper are freed before base.doDestroy runs.
            Object o = oGisDb; __Global.FreeObject(ref o); oGisDb = (DRAROVEL_DbAbstract)o;
            o = oFixTopology; __Global.FreeObject(ref o); oFixTopology = (DRAROVEL_Topology)o;

            base.doDestroy();
        }
       #endregion


       #region standard stuff

        static DRAROVEL_LayerSqlGmMsSpatialAdoNet(){ if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT( Convert.ToBase64String( typeof( DRAROVEL_LayerSqlGmMsSpatialAdoNet ).Assembly.GetName().GetPublicKeyToken() ), "Iee" ) != "Q0ZKU4eIBZlRc9l9MMxEf/zZPp0XwJ7qZMLDNubQw68=" ) { while( true ){ eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb();} } }

        [ System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto,
          CharSet = System.Runtime.InteropServices.CharSet.Auto )]
        public class MetaClass : DRAROVEL_LayerSqlGmMsSpatialAbstract.MetaClass
        {
            /// <summary>
            /// Runs the same static helper call as the layer constructor before the instance is
            /// used.
            /// </summary>
            public MetaClass()  {
                ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
            }

            /// <summary>
            /// Single shared descriptor; GetMetaClass returns this same instance.
            /// </summary>
            public static MetaClass Instance {
               get { return fInstance ; }
            }

            public override System.Type ActualType {
                    get { return typeof( DRAROVEL_LayerSqlGmMsSpatialAdoNet ) ; }
            }

            internal static readonly MetaClass fInstance ;

            static MetaClass(){
                if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT( Convert.ToBase64String( typeof( MetaClass ).Assembly.GetName().GetPublicKeyToken() ), "Ife" ) != "DgmoQN96GMrZhkmU0xDGoljHt4c9DjmgwARhqzga7jw=" ) { while( true ){ eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb();} }
                // fInstance is created only after this call, so Instance is ready once the static
                // constructor finishes.
                ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
                fInstance = new MetaClass() ;
            }

            public override object @new (
            )  {
                // Factory used through the descriptor; each call returns a new layer with its own
                // database and topology helpers.
                return new DRAROVEL_LayerSqlGmMsSpatialAdoNet() ;
            }
        }
       #endregion

        public DRAROVEL_LayerSqlGmMsSpatialAdoNet (
        )
        : base()
        {
            ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
            // Each layer owns its own ADO.NET database helper and topology helper; doDestroy frees
            // both.
            oGisDb = new DRAROVEL_DbAdoNet();
            oFixTopology = new DRAROVEL_Topology();
            // Set to true for this layer type.
            canSkipField = true;
        }

        ///<inheritdoc/>
        public override void Build(
             String     _path,
             DRAROVEL_Extent _extent,
             DRAROVEL_ShapeType _type,
             DRAROVEL_DimensionType _dim
        )
        {
            // The database table is built first; base.Build sits in finally, so it runs even when
            // sqlBuild throws, and the exception then still propagates.
            try
            {
                oGisDb.sqlBuild(
                    _path,
                    _extent,
                    _type,
                    eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 270548 ),
                    Name
                );
            }
            finally
            {
                base.Build(_path, _extent, _type, _dim);
            }
        }

        ///<inheritdoc/>
        public override bool PreRecognize(
             String     _path,
         ref String   _newPath
        )
        {
            // Recognition is delegated to the database helper with a fixed argument and the value
            // 4; the base class is not consulted, and _newPath is left unchanged.
            bool result = oGisDb.PreRecognize(
                            _path,
                            eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 270586 ),
                            4
                          );
            return result;
        }

        ///<inheritdoc/>
        override public DRAROVEL_LayerAbstract.MetaClass GetMetaClass(
        )
        {
            // Returns the shared descriptor created in the MetaClass static constructor rather
            // than a new instance.
            return DRAROVEL_LayerSqlGmMsSpatialAdoNet.MetaClass.fInstance;
        }
    }
    #pragma warning restore 1591
}
