/*
 * Reads a triangulated irregular network stored as SDO_TIN blocks in a spatial database and
 * exposes it as a vector layer of triangle multipatch shapes. setUp connects with the SQL
 * parameters, which also takes the block table and an optional TIN layer name from SUB_TYPE. It
 * then reads one TIN metadata row and from it derives the extent, the dimension, the coordinate
 * system and the lowest NODENUM, which caps the level of detail. cursorFirst builds a block query
 * with an optional BLK_LOD filter chosen from the viewer zoom and an optional extent clip, and
 * cursorNext walks the rows, decoding each row's node and node-number blobs into a multipatch
 * through sqlQueryGetGeometry. Per-cursor state lives in cursorSql, which cursorOpen grows and
 * cursorClose trims, while metadata, uid and table-list queries share query slot 0 and close it
 * when done.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;

    using LorlaRel.RTL;
    using LorlaRel.NDK;

    using _Global = LorlaRel.RTL.__Global ;

    /// <summary>
    ///     <para>
    ///         Base class of Oracle SDO_TIN layer.
    ///     </para>
    /// </summary>
    [ StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public abstract partial class DRAROVEL_LayerSqlSdoTinAbstract : DRAROVEL_LayerVectorSqlAbstract
    {
        #region types
        /// <summary>
        ///   Class associated to DRAROVEL_LayerSqlSdoTinAbstract class.
        /// </summary>
        [ StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        public class MetaClass : DRAROVEL_LayerVectorSqlAbstract.MetaClass {
            /// <summary>
            ///   Instance of class associated to DRAROVEL_LayerSqlSdoTinAbstract class.
            /// </summary>
            /// <returns>
            ///   Instance of class associated to DRAROVEL_LayerSqlSdoTinAbstract class.
            /// </returns>
            internal static readonly MetaClass fInstance ;

            /// <summary>
            /// Builds the single shared metaclass instance that Instance and GetMetaClass both
            /// return.
            /// </summary>
            static MetaClass(
            ) {
                fInstance = new MetaClass() ;
            }

            /// <summary>
            ///   Constructor.
            /// </summary>
            public MetaClass(
            ) : base() {
            }

            /// <summary>
            ///   Instance of class associated to DRAROVEL_LayerSqlSdoTinAbstract class.
            /// </summary>
            /// <returns>
            ///   Instance of class associated to DRAROVEL_LayerSqlSdoTinAbstract class.
            /// </returns>
            public static MetaClass Instance {
                get { return fInstance ; }
            }

            /// <summary>
            ///   Actual type associated to this instance.
            /// </summary>
            /// <returns>
            ///   Actual type associated to this instance.
            /// </returns>
            public override System.Type ActualType {
                // Reports the abstract layer type, so code that inspects the metaclass sees this
                // class and not the base vector SQL layer.
                get { return typeof( LorlaRel.NDK.DRAROVEL_LayerSqlSdoTinAbstract ) ; }
            }

            /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_LayerAbstract.MetaClass.new"/>
            public override Object @new(
            ) {
                // Creating a layer through this metaclass always throws, because the described
                // class is abstract.
                throw new Exception( "Class is abstract" ) ;
            }
        }
        #endregion

        #region private
            /// <summary>
            ///   For internal use only
            /// </summary>
            public struct T_SDOTIN {
                /// <summary>
                /// The fields mirror one row of MDSYS.SDO_TIN_METADATA_TABLE as filled by
                /// macroGetMetadata; blk_table names the block table that every cursor, uid and
                /// lookup query reads.
                /// </summary>
                internal string base_table ;
                internal string base_table_col ;
                /// <summary>
                /// Every block query filters on this id with "WHERE TIN_ID = ...", so only blocks
                /// of the selected TIN are read.
                /// </summary>
                internal int tin_id ;
                internal string blk_table ;
                internal string ptn_params ;
                /// <summary>
                /// Built from the MBR ordinates selected alongside TIN_EXTENT, not from the
                /// geometry object itself, so it is always a plain 2D rectangle.
                /// </summary>
                internal DRAROVEL_Extent tin_extent ;
                /// <summary>
                /// A positive value is emitted as SRID text by macroGetSRID and used for the
                /// coordinate system lookup in setUp; zero or negative means no SRID.
                /// </summary>
                internal int tin_srid ;
                internal double tin_tol ;
                /// <summary>
                /// Selects the layer dimension in setUp and tells sqlQueryGetGeometry how many
                /// 8-byte ordinates each stored node carries.
                /// </summary>
                internal int tin_tot_dimensions ;
                internal string tin_domain ;
                internal string tin_val_attr_tables ;
                internal string tin_other_attrs ;
                /// <summary>
                /// True only when the metadata query returned a row; setUp raises an error when it
                /// stays false.
                /// </summary>
                internal bool valid ;
            }

            /// <summary>
            ///   For internal use only
            /// </summary>
            public struct T_cursorSqlSdoTinAbstract {
                /// <summary>
                /// Marks the slot as open; cursorClose shrinks the array past trailing slots where
                /// this is false.
                /// </summary>
                internal bool curInUse ;
                /// <summary>
                /// Set when the expanded query contains an {ATTR token; such queries are sent
                /// without the attribute condition, and every row is then checked by isInScope in
                /// cursorNext.
                /// </summary>
                internal bool fullSearch ;
                /// <summary>
                /// Set by cursorNext when both the result set and the candidate list are exhausted,
                /// and by any exception in cursorFirst or cursorNext.
                /// </summary>
                internal bool isEof ;
                /// <summary>
                /// Makes the first cursorNext after cursorFirst decode the current row instead of
                /// moving past it.
                /// </summary>
                internal bool isFirst ;
                /// <summary>
                /// While true, ordering falls back to the uid column; it is also one of the
                /// conditions that force the isInScope check in cursorNext, so only with it set can
                /// a plain row skip that check.
                /// </summary>
                internal bool disableJoinPrimary ;
                /// <summary>
                /// Shape of the current row or candidate; null before the first read and after a
                /// failed decode.
                /// </summary>
                internal DRAROVEL_Shape currShape ;
                /// <summary>
                /// Reusable multipatch allocated in cursorOpen; sqlQueryGetGeometry rebuilds it for
                /// every row and exposes it as currShape, so a shape returned earlier from this
                /// cursor is overwritten by the next read.
                /// </summary>
                internal DRAROVEL_ShapeMultiPatch currMultiPatch ;
            }

            /// <summary>
            ///   For internal use only
            /// </summary>
            protected internal T_cursorSqlSdoTinAbstract[] cursorSql ;
        #endregion

        #region private

        /// <summary>
        /// Blob column holding node coordinates; set to NODE3D in setUp once metadata is valid.
        /// </summary>
        private string nodeColumn ;
        /// <summary>
        /// Blob column holding the node references of each triangle; set to NODE3D_NUMS in setUp.
        /// </summary>
        private string nodeNumsColumn ;
        /// <summary>
        /// Set to TIN_ID in setUp; it serves as the record uid in reads, ORDER BY clauses, MAX
        /// queries and uid range lookups, and replaces the {TABLEID} token.
        /// </summary>
        private string uidColumn ;
        /// <summary>
        /// Becomes 2 or 3 in setUp; it decides how many ordinates are decoded per node, which clip
        /// geometry is built and which point-adding call is used.
        /// </summary>
        private int dimension ;
        private int srid ;

        /// <summary>
        /// The schema and user names are upper-cased parameter values; ownerName is the schema when
        /// one is given and the user otherwise, and useSchema picks the table filter in
        /// GetAvailableLayers.
        /// </summary>
        private string schemaName ;
        private string userName ;
        private string ownerName ;
        private bool useSchema ;
        /// <summary>
        /// Optional second SUB_TYPE token; when present it narrows the metadata lookup by
        /// TIN_LAYER_NAME.
        /// </summary>
        private string tinLayerName ;
        private T_SDOTIN sdoTin ;

        /// <summary>
        /// Minimum NODENUM of the block table, read in setUp and set to 1 when the query returns no
        /// row; cursorFirst never selects a BLK_LOD above it.
        /// </summary>
        private int lodLevel ;
        #endregion

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, for example A'B
        /// becomes A''B; null gives an empty string.
        /// </summary>
        private static string escapeSqlText(
            string _text
        ) {
            if ( _text == null ) return "" ;
            return _text.Replace( "'", "''" ) ;
        }

        /// <summary>
        /// Always throws, so callers never continue past it; the message starts with the table name
        /// when Path is empty and otherwise with the path as returned by GetSafeSQLPath, followed
        /// by the given text.
        /// </summary>
        private void raiseSqlError(
            string _text
        ) {

            if( __Global.IsStringEmpty( Path ) ) {
                throw new EGIS_Exception(
                          __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSQLERROR ),
                          String.Format( "{0}; {1}", Table, _text ),
                          0
                      ) ;
            }
            else {
                throw new EGIS_Exception(
                         __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSQLERROR ),
                         String.Format( "{0}; {1}", __Global.GetSafeSQLPath( Path ), _text ),
                         0
                     ) ;
            }
        }

        /// <summary>
        ///   Actually make connection to database.
        /// </summary>
        protected override void macroConnect(
        ) {

            // Connection setup and parameter parsing both run before the connect call, which
            // receives FSQLParameters.
            initializeConnect( true ) ;

            macroParseConfig() ;

            try
            {
                // The working directory is switched to the layer path only for the connect call,
                // and the finally block restores the previous directory even when connecting
                // fails.
                var  bck_dir = __Global.ChangeDir( Path ) ;

                // make connections
                try
                {
                    oGisDb.sqlConnect( FSQLParameters ) ;
                }
                finally
                {
                    __Global.RestoreDir( bck_dir ) ;
                }
            }
            catch( Exception e )
            {
                // Any failure here, including the directory change, surfaces as a layer SQL error
                // that carries the original message.
                raiseSqlError( e.Message ) ;
            }
        }

        /// <summary>
        ///   Actually make disconnection from database.
        /// </summary>
        protected override void macroDisconnect(
        ) {
            oGisDb.sqlDisconnect() ;
        }

        /// <summary>
        ///   Parse Configuration string for full connectionString. For internal use only.
        /// </summary>
        protected internal void macroParseConfig(
        ) {

            // User and schema names are upper-cased here, and GetAvailableLayers compares
            // ownerName against UPPER(OWNER).
            userName = _Global.UpperCase(__Global.ParamString(
                                                                     FSQLParameters.get_Values("USER_NAME"),
                                                                    ""
                                                                  )
                                 ) ;
            schemaName = _Global.UpperCase(__Global.ParamString(
                                                                     FSQLParameters.get_Values("SCHEMA_NAME"),
                                                                    ""
                                                                  )
                                 ) ;
            // With no SCHEMA_NAME the owner falls back to the user name and useSchema is false;
            // with SCHEMA_NAME set to GIS, ownerName is GIS and useSchema is true.
            if ( __Global.IsStringEmpty( schemaName ) ) {
                ownerName = userName ;
                useSchema  = false ;
            }
            else {
                ownerName = schemaName ;
                useSchema  = true ;
            }

            // The current table is upper-cased first and may then be replaced by the first
            // SUB_TYPE token, which is taken as written.
            FCurrTable = _Global.UpperCase( FCurrTable ) ;
            DRAROVEL_Tokenizer oSubTokens ;
            // SUB_TYPE defaults to the layer Name and is split on ';'. For example, "BLOCKS;MYTIN"
            // sets the table to BLOCKS and tinLayerName to MYTIN, and a single token sets only the
            // table.
            var confLine = __Global.ParamString(
                               FSQLParameters.get_Values("SUB_TYPE"), Name
                           ) ;
            oSubTokens = new DRAROVEL_Tokenizer() ;
            try {
                oSubTokens.ExecuteEx( confLine, ';' ) ;
                if( oSubTokens.Result.Count > 0 ) {
                    FCurrTable = oSubTokens.Result[0] ;
                }
                if( oSubTokens.Result.Count > 1 ) {
                    tinLayerName = oSubTokens.Result[1] ;
                }
            }
            finally {
                // The tokenizer is freed in the finally block even if splitting throws.
                object obj = oSubTokens ;
                __Global.FreeObject( ref obj ) ;
                oSubTokens = (DRAROVEL_Tokenizer)obj ;
            }
        }

        /// <summary>
        ///   Read metadata from SDO_TIN_METADATA_TABLE table.
        /// </summary>
        protected internal void macroGetMetadata(
        ) {

            // Dimension, extent and srid are reset first, so a lookup that finds no row leaves no
            // stale values from an earlier call.
            dimension = 0 ;
            Extent = __Global.GisNoWorld() ;
            srid  = -1 ;

            string domain = "" ;
            // A TIN layer name adds an escaped TIN_LAYER_NAME condition; without one, any TIN
            // registered for the table can match.
            if( __Global.IsStringEmpty( tinLayerName ) ) {
                domain = "" ;
            }
            else{
                domain = " And TIN_LAYER_NAME = '"+escapeSqlText( tinLayerName )+"'" ;
            }
            // Matches the metadata row by comparing UPPER(TABLE_NAME) against the escaped Table
            // value, and selects the MBR minimum and maximum of ordinates 1 and 2 as XMIN, YMIN,
            // XMAX and YMAX.
            oGisDb.sqlQueryOpen(
                 String.Format(
                              @"SELECT BASE_TABLE, BASE_TABLE_COL, 
                                TIN_ID, BLK_TABLE, 
                                PTN_PARAMS, TIN_EXTENT, 
                                TIN_SRID, TIN_TOL, 
                                TIN_TOT_DIMENSIONS, TIN_DOMAIN, 
				                TIN_VAL_ATTR_TABLES, TIN_OTHER_ATTRS 
                                , SDO_GEOM.SDO_MIN_MBR_ORDINATE(TIN_EXTENT, 1) AS XMIN, SDO_GEOM.SDO_MIN_MBR_ORDINATE(TIN_EXTENT, 2) AS YMIN
                                , SDO_GEOM.SDO_MAX_MBR_ORDINATE(TIN_EXTENT, 1) AS XMAX, SDO_GEOM.SDO_MAX_MBR_ORDINATE(TIN_EXTENT, 2) AS YMAX
                    FROM MDSYS.SDO_TIN_METADATA_TABLE WHERE UPPER(TABLE_NAME) = '{0}'{1}",
                    escapeSqlText( Table ),
                    domain
                    ),
                    0
                    ) ;

            try {
                // Only the first returned row is read, so when several TINs match without a layer
                // name, the others are ignored.
                if( !oGisDb.sqlQueryEof( 0 ) ) {

                    sdoTin.base_table         = __Global.VarToString( oGisDb.sqlQueryGetField( "BASE_TABLE"        , 0 ) ) ;
                    sdoTin.base_table_col     = __Global.VarToString( oGisDb.sqlQueryGetField( "BASE_TABLE_COL"    , 0 ) ) ;
                    sdoTin.tin_id             = __Global.VarToInt32( oGisDb.sqlQueryGetField( "TIN_ID"          , 0 ) ) ;
                    sdoTin.blk_table          = __Global.VarToString( oGisDb.sqlQueryGetField( "BLK_TABLE"         , 0 ) ) ;
                    sdoTin.ptn_params         = __Global.VarToString( oGisDb.sqlQueryGetField( "PTN_PARAMS"        , 0 ) ) ;
                    // XMIN, YMIN, XMAX and YMAX are the MBR ordinates of TIN_EXTENT from the select
                    // list.
                    sdoTin.tin_extent         = __Global.GisExtent (__Global.VarToDouble( oGisDb.sqlQueryGetField( "XMIN"              , 0 ) ),
                                                                                  __Global.VarToDouble( oGisDb.sqlQueryGetField( "YMIN"              , 0 ) ),
                                                                                  __Global.VarToDouble( oGisDb.sqlQueryGetField( "XMAX"              , 0 ) ),
                                                                                  __Global.VarToDouble( oGisDb.sqlQueryGetField( "YMAX"              , 0 ) )
                                                                                             ) ;
                    sdoTin.tin_srid           = __Global.VarToInt32( oGisDb.sqlQueryGetField( "TIN_SRID"        , 0 ) ) ;
                    sdoTin.tin_tol            = __Global.VarToDouble( oGisDb.sqlQueryGetField( "TIN_TOL"        , 0 ) ) ;
                    sdoTin.tin_tot_dimensions = __Global.VarToInt32(oGisDb.sqlQueryGetField( "TIN_TOT_DIMENSIONS", 0 ) );
                    sdoTin.tin_domain         = __Global.VarToString( oGisDb.sqlQueryGetField( "TIN_DOMAIN"     , 0 ) ) ;
                    sdoTin.tin_val_attr_tables= __Global.VarToString( oGisDb.sqlQueryGetField( "TIN_VAL_ATTR_TABLES", 0 ) ) ;
                    sdoTin.tin_other_attrs    = __Global.VarToString( oGisDb.sqlQueryGetField( "TIN_OTHER_ATTRS", 0 ) ) ;
                    sdoTin.valid = true ;
                }
                else{
                    // No matching row leaves valid false, and setUp then raises "No SDO_TIN
                    // metadata".
                    sdoTin.valid = false ;
                }
            }
            finally{
                    // Slot 0 is closed even when a field conversion throws.
                    oGisDb.sqlQueryClose( 0 ) ;
            }
        }
        /// <summary>
        ///   Get SRID as SQL text.
        /// </summary>
        protected internal String macroGetSRID(
        ) {
            String ssrid ;
            // A positive SRID becomes its decimal text and anything else becomes the SQL literal
            // NULL; for example, 4326 gives "4326", while 0 or -1 gives "NULL".
            if ( sdoTin.tin_srid > 0 ) {
                ssrid = _Global.IntToStr( sdoTin.tin_srid ) ;
            }
            else
            {
                ssrid = "NULL" ;
            }
            return ssrid;
        }
        /// <summary>
        ///   Fetch record (for internal use only)
        /// </summary>
        /// <param name="_uid">
        ///   uid
        /// </param>
        /// <param name="_cursor">
        ///   cursor handle
        /// </param>
        /// <returns>
        ///   <c>true</c> if successful; <c>false</c> otherwise
        /// </returns>
        protected internal bool macroFetchRecord(
            int _uid    ,
            int _cursor
        ) {
            // Returns false without querying when the cursor already sits on a row with this uid;
            // otherwise it returns true after reopening the cursor on "SELECT * FROM block table
            // WHERE uid = value". A true result does not mean a row was found.
            bool res = true;
            bool same_id = false;

            // The uid comparison is made only when the cursor still has a row, so an exhausted
            // cursor always triggers a requery.
            same_id = !oGisDb.sqlQueryEof( _cursor )
                   && (__Global.VarToInt32( oGisDb.sqlQueryGetGEOUID( uidColumn, _cursor ) ) == _uid) ;

            if( same_id )
                res = false  ;

            // The requery replaces whatever result set this cursor held, including one opened by
            // cursorFirst, so calling this in the middle of an iteration moves that cursor.
            if( res ) {
                oGisDb.sqlQueryClose( _cursor ) ;
                oGisDb.sqlQueryOpen(
                    String.Format(
                        @"SELECT * FROM {0} WHERE {1}={2}",
                        sdoTin.blk_table, uidColumn, _uid
                        ),
                        _cursor
                        ) ;
            }

            return res ;
        }

        /// <summary>
        ///   Get last uid. If file does not exist return 0.
        /// </summary>
        /// <returns>
        ///   Last uid. 
        /// </returns>
        protected internal int macroUidLast() {
            // Returns the highest uid in the block table, or 0 when the table gives a NULL maximum
            // or the read throws.
            int uid ;

            oGisDb.sqlQueryOpen(
                 String.Format(
                    "SELECT MAX({0}) AS MAX_UID FROM {1}",
                    uidColumn, sdoTin.blk_table
                 ),
                 0
            ) ;
            try{
                try{
                    // The maximum is aliased as MAX_UID in the query. A failed read is caught
                    // and gives 0, as does a NULL maximum.
                    object max = oGisDb.sqlQueryGetField( "MAX_UID", 0 ) ;
                    // Returning here still runs the outer finally, so slot 0 is closed on this
                    // path too.
                    if( _Global.VarIsNull( max ) ) {
                        return 0 ;
                    }
                    else {
                        uid = __Global.VarToInt32( max ) ;
                    }
                }
                catch( Exception ) {
                    uid = 0 ;
                }
            }
            finally {
                oGisDb.sqlQueryClose( 0 ) ;
            }

            return uid ;
        }
        /// <inheritdoc/>
        protected internal override void setUp(
        ) {

            FUseRTree = false ;

            base.setUp(
            ) ;

            // The connection is opened before metadata is read; missing metadata raises an error
            // only after the connection is already open.
            macroConnect() ;

            macroGetMetadata() ;
            if( sdoTin.valid ) {
                // Column names are fixed for SDO_TIN blocks and are assigned only when metadata
                // was found.
                uidColumn = "TIN_ID";
                nodeColumn     = "NODE3D";
                nodeNumsColumn    = "NODE3D_NUMS";

                // An all-zero extent is treated like no extent at all, so the layer never reports
                // a degenerate rectangle at the origin.
                if( ( __Global.GisIsNoWorld( sdoTin.tin_extent ) ) ||
                    ( __Global.GisIsSameExtent(sdoTin.tin_extent,__Global.GisExtent(0d,0d,0d,0d))) ) {
                    Extent = __Global.GisNoWorld();
                }
                else{
                    Extent = sdoTin.tin_extent;
                }
                // TIN_TOT_DIMENSIONS 3 gives a Z layer. Above 3 it gives a ZM layer with dimension
                // still 3, so M is not decoded and the extra ordinates are skipped; for example, 4
                // means X, Y and Z are read and one 8-byte value is skipped per node. Any other
                // value gives 2D.
                if( sdoTin.tin_tot_dimensions == 3 ) {
                    dimension = 3 ;
                    SupportedDimensions = __Global.ConvertDimensionSet(new Set<DRAROVEL_DimensionType>(new DRAROVEL_DimensionType[]{ DRAROVEL_DimensionType.gisDimensionTypeZ }));
                    DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZ ;
                }
                else if ( sdoTin.tin_tot_dimensions > 3 ) {
                    dimension = 3 ;
                    SupportedDimensions = __Global.ConvertDimensionSet(new Set<DRAROVEL_DimensionType>(new DRAROVEL_DimensionType[]{ DRAROVEL_DimensionType.gisDimensionTypeZM }));
                    DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZM ;
                }
                else {
                    dimension = 2 ;
                    SupportedDimensions = __Global.ConvertDimensionSet(new Set<DRAROVEL_DimensionType>(new DRAROVEL_DimensionType[]{ DRAROVEL_DimensionType.gisDimensionType2D }));
                    DefaultDimension = DRAROVEL_DimensionType.gisDimensionType2D ;
                }

                // The layer only ever produces multipatch shapes.
                SupportedShapes = __Global.ConvertShapeSet(new Set<DRAROVEL_ShapeType>(new DRAROVEL_ShapeType[]{ DRAROVEL_ShapeType.gisShapeTypeMultiPatch }));

                // The lowest NODENUM in the block table becomes the level-of-detail ceiling used
                // when picking BLK_LOD in cursorFirst.
                oGisDb.sqlQueryOpen(
                    String.Format(
                                "SELECT MIN(NODENUM) FROM {0}",
                                sdoTin.blk_table
                                ),0
                ) ;
                if( !oGisDb.sqlQueryEof(0) ) {
                    lodLevel = __Global.VarToInt32(oGisDb.sqlQueryGetFieldById( 0, 0 ) );
                }else{
                    lodLevel = 1;
                }
                    oGisDb.sqlQueryClose( 0 );

                // The coordinate system is first taken from the SRID as an EPSG code; only when
                // that stays unknown and the SRID is positive is the WKT text in MDSYS.CS_SRS
                // tried.
                SetCSByEPSG( sdoTin.tin_srid ) ;
                if( ( CS == __Global.CSUnknownCoordinateSystem() ) &&
                    ( sdoTin.tin_srid > 0 )
                ) {
                    oGisDb.sqlQueryOpen(
                        String.Format(
                            @"SELECT SRTEXT FROM MDSYS.CS_SRS WHERE SRID={0}",
                            sdoTin.tin_srid
                        ),
                        0
                    ) ;
                    if( !oGisDb.sqlQueryEof( 0 ) ) {
                        var srtext = oGisDb.sqlQueryGetFieldById( 0, 0 ) ;
                        // A NULL or empty SRTEXT leaves the coordinate system unknown.
                        if( !_Global.VarIsNull( srtext ) && !_Global.VarIsEmpty( srtext ) )
                            SetCSByWKT( __Global.VarToString( srtext ) ) ;
                    }
                    oGisDb.sqlQueryClose( 0 ) ;
                }
            }
            else{
                raiseSqlError( "No SDO_TIN metadata" );
            }

            // Marker defaults are set after all metadata work, so they apply whether or not a
            // coordinate system was found.
            Params.Marker.Size = 2 ;
            Params.Marker.OutlineWidth = 0 ;

            FFileInfo = "[Use DATABASE]" ;
        }

        /// <inheritdoc/>
        protected internal override Object getFieldInternal(
            int        _uid   ,
            string     _field ,
            int        _cursor
        ) {

            // Reopens the cursor on the record only when it is not already there, then reads the
            // named field; a missing row or an unreadable field gives Unassigned instead of an
            // exception.
            macroFetchRecord( _uid, _cursor ) ;
            if( !oGisDb.sqlQueryEof( _cursor ) ) {
                try {
                    return oGisDb.sqlQueryGetField( _field, _cursor ) ;
                }
                catch (Exception ) {
                    return _Global.Unassigned() ;
                }

            }
            return _Global.Unassigned() ; // record doesn't exists
        }

        /// <inheritdoc/>
        protected internal override int bindFieldInternal(
            String _field ,
            int    _cursor
        ) {
            // Binding is delegated to the database object, which returns the field handle later
            // passed to getBindedFieldInternal.
            return oGisDb.sqlBindField( _field, _cursor ) ;
        }

        /// <inheritdoc/>
        protected internal override Object getBindedFieldInternal(
            Object _shape ,
            int    _field ,
            int    _cursor
        ) {
            // Anything that is not a shape gives Unassigned straight away.
            DRAROVEL_Shape shp = null ;
            bool canFetch = false ;

            Object value = _Global.Unassigned();
            shp = _shape as DRAROVEL_Shape ;
            if ( shp == null ) {
                return value ;
            }

            // For an editable shape, the cursor is first repositioned on its database record and
            // the bound fields are read once with field -1.
            if ( shp.IsEditable ) {
                if ( macroFetchRecord( shp.Uid, _cursor ) ) {
                    oGisDb.sqlGetBindedField( -1, true, _cursor ) ;
                }
            }

            // The shape is fetched through GetShape only when the cursor holds no shape or a shape
            // with another uid, and that choice is passed on to the bound-field read.
            canFetch = cursorSql[ _cursor ].currShape == null
                        || ( cursorSql[ _cursor ].currShape.Uid != shp.Uid ) ;

            if ( canFetch ) {
                cursorSql[_cursor].currShape = GetShape( shp.Uid, _cursor ) ;
            }

            value = oGisDb.sqlGetBindedField( _field, canFetch, _cursor ) ;

            return value ;
        }

        /// <inheritdoc/>
        protected internal override int cursorOpen(
        ) {
            int cur;

            // The base allocates the handle; the per-cursor array is then grown to cover it, for
            // example handle 2 with a one-slot array gives three slots.
            cur = base.cursorOpen() ;

            if( cur >= ( ( cursorSql != null ) ? ( cursorSql.Length ) : ( 0 ) ) ) {
                _Global.SetLength( ref cursorSql, cur + 1 ) ;
            }
            cursorSql[ cur ].curInUse = true ;
            // Each cursor gets its own multipatch, which sqlQueryGetGeometry reuses for every
            // decoded row.
            cursorSql[ cur ].currMultiPatch = new DRAROVEL_ShapeMultiPatch( null, null, false, -1, null ) ;

            // Join ordering starts enabled; only GetShape switches it off, and only for the
            // duration of its range query.
            cursorSql[ cur ].disableJoinPrimary = false ;

            // Only handles above 0 are opened on the database object; handle 0 is not.
            if( cur > 0 ) {
                oGisDb.cursorOpen( cur ) ;
            }

            return cur;
        }

        /// <inheritdoc/>
        protected internal override void cursorClose(
            int _cursor
        ) {
            // The cursor's multipatch is freed, then trailing slots not in use are dropped. For
            // example, with slots 0 and 1 in use and slots 2 and 3 free, the array shrinks to two
            // slots; if every slot is free, it becomes empty.
            cursorSql[ _cursor ].curInUse = false ;
            object obj = cursorSql[ _cursor ].currMultiPatch ;
            __Global.FreeObject( ref obj ) ;
            cursorSql[ _cursor ].currMultiPatch = (DRAROVEL_ShapeMultiPatch)obj ;
            for ( int i = ( ( cursorSql != null ) ? ( cursorSql.Length ) : ( 0 ) ) - 1 ; i >= 0 ; i-- ) {
                if ( cursorSql[ i ].curInUse == true ) {
                    break ;
                }
                else {
                    _Global.SetLength( ref cursorSql, i ) ;
                }
            }

            // The database cursor is closed only for handles above 0 and only while the database
            // object still exists.
            if( ( _cursor > 0 ) && ( oGisDb != null ) ) {
                oGisDb.cursorClose( _cursor ) ;
            }

            // The base close runs last, after the per-cursor state is released.
            base.cursorClose( _cursor ) ;
        }

        /// <inheritdoc/>
        protected internal override void cursorFirst(
            int                   _cursor      ,
            bool                  _viewerCS    ,
            DRAROVEL_Extent           _extent      ,
            string                _query       ,
            DRAROVEL_Shape            _shape       ,
            string                _de9i        ,
            bool                  _skipDeleted
        ) {

            // copy current state
            iCodePage = CodePage;
            // The current code pages are copied into both the layer fields and the database object
            // before any query is opened on this cursor.
            iOutCodePage = OutCodePage;
            iJoinCodePage = JoinCodePage;
            oGisDb.iCodePage = iCodePage;
            oGisDb.iOutCodePage = iOutCodePage;

            // Cleared first so that a failing query does not leave the previous shape visible
            // through cursorShape.
            cursorSql[ _cursor ].currShape = null ;

            try {
                // The base call fills cursorState with the query, extents and options;
                // prepareCandidates then sets up the list that cursorNext falls back on when a row
                // yields no shape.
                base.cursorFirstInternal( _cursor, _viewerCS, _extent, _query, _shape, _de9i, _skipDeleted ) ;

                prepareCandidates( _cursor ) ;

                // SQL macros are expanded for the configured dialects, and {TABLEID} is replaced
                // by the uid column name.
                string stmt = __Global.ExpandSQLMacros( cursorState[ _cursor ].curQuery, FSQLDialectList );
                    stmt = __Global.ReplaceSQLToken( stmt, "{TABLEID}", uidColumn );

                cursorSql[ _cursor ].fullSearch = __Global.TestSQLTokens( stmt, "{ATTR" ) ;

                // JoinPrimary is normalized to an empty string so the text comparisons below never
                // see null.
                if ( JoinPrimary == null ) JoinPrimary = "" ;

                String PrimaryAddonString ;
                // While painting with no JoinPrimary, no ORDER BY is added. Otherwise the uid
                // column sorts the rows when join ordering is disabled or JoinPrimary is empty,
                // "$auto" or the uid column itself, and JoinPrimary sorts them in every other
                // case, always with NULLS FIRST.
                if (( Viewer != null ) && (Viewer.InPaint) && (__Global.IsStringEmpty( JoinPrimary ))){
                    PrimaryAddonString = "";
                }
                else if(  cursorSql[_cursor].disableJoinPrimary
                       || __Global.IsStringEmpty( JoinPrimary )
                       || ( _Global.CompareText( JoinPrimary, "$auto" ) == 0 )
                       || ( _Global.CompareText( JoinPrimary, uidColumn ) == 0 )
                       )
                {
                    // Without a usable JoinPrimary the rows are ordered by the uid column.
                    PrimaryAddonString = String.Format( "ORDER BY {0} NULLS FIRST", uidColumn );
                }
                else {
                    PrimaryAddonString = String.Format( "ORDER BY {0} NULLS FIRST", JoinPrimary );
                }

                String sel_addon ;
                if ( ( Viewer != null ) ) {
                    // Picks the BLK_LOD level from the zoom. With a positive zoom, zoom becomes
                    // findSmartSizeFactor times Zoom squared, and exp counts down from lodLevel
                    // until 2^exp is at most 1/zoom, staying at least 1 and at most lodLevel. For
                    // example, lodLevel 4 and a factor-zoom product of 0.1 give 1/zoom = 10, so 16
                    // is too big, 8 fits and the filter is BLK_LOD=3.
                    var zoom_scale = 1d/(findSmartSizeFactor * Viewer.Zoom) ;

                    var zoom = Viewer.Zoom/((double)(Extent.XMax - Extent.XMin)) ;
                    var exp  = 0 ;
                    if ( zoom > 0 ) {
                        exp = lodLevel ;
                        zoom = zoom * (((double)(Extent.XMax - Extent.XMin))/zoom_scale);
                    } else {
                        // A zero or negative zoom starts one level lower and uses the absolute
                        // value of the zoom.
                        exp = lodLevel - 1 ;
                        zoom = _Global.Abs(zoom) ;
                    }

                    while( exp > 0 ) {
                        if( _Global.Power(2d, exp) <= (1/zoom) )
                          break ;
                        --exp ;
                    }
                    if (exp == 0) exp = 1 ;

                    sel_addon = "AND BLK_LOD=" +
                                _Global.IntToStr( _Global.Min( exp, lodLevel ))
                                ;
                }else {
                    // Without a viewer, no level filter is applied and blocks of every level are
                    // returned.
                    sel_addon = "" ;
                }

                // Clipping is used only when the requested raw extent is not the whole world; the
                // extent is clamped to ±1e37 so the numbers stay printable in SQL.
                if( !__Global.GisIsWholeWorld( cursorState[_cursor].curRawExtent ) ) {
                    var ext = __Global.GisCommonExtent(  cursorState[_cursor].curExtent,
                                                       __Global.GisExtent(-1.0E+037,-1.0E+037,1.0E+037,1.0E+037)) ;

                    string geom_txt ;
                    // The clip window is built from the four corner values of the clamped extent,
                    // as a 2002 geometry for 2D data, or for 3D data as a 3001 geometry whose Z
                    // ordinates are the character '0'.
                    if( dimension == 2 ) {
                        geom_txt = String.Format(
                                     @"MDSYS.SDO_GEOMETRY( 2002, NULL, NULL,
                                                          MDSYS.SDO_ELEM_INFO_ARRAY(1, 4, 2, 1, 2, 1, 2, 1, 3),
                                                          MDSYS.SDO_ORDINATE_ARRAY( {0}, {1}, {2}, {3}, {0}, {3}, {2}, {3}, {2}, {1}, {0}, {1} ) )",
                                                __Global.DotFloatToStr( ext.XMin ),
                                                __Global.DotFloatToStr( ext.YMin ),
                                                __Global.DotFloatToStr( ext.XMax ),
                                                __Global.DotFloatToStr( ext.YMax )
                                   ) ;
                    }
                    else {
                        geom_txt = String.Format(
                                      @"MDSYS.SDO_GEOMETRY( 3001, NULL, NULL,
                                                           MDSYS.SDO_ELEM_INFO_ARRAY(1, 4, 2, 1, 2, 1, 2, 1, 3),
                                                           MDSYS.SDO_ORDINATE_ARRAY( {0}, {1},{2},{5}, {3}, {4},{2},{5}, {3}, {1},{2},{5}, {0}, {4},{2},{5} )  )",
                                                 __Global.DotFloatToStr( ext.XMin ),
                                                 __Global.DotFloatToStr( ext.YMin ),
                                                 '0',
                                                 __Global.DotFloatToStr( ext.XMax ),
                                                 __Global.DotFloatToStr( ext.YMax ),
                                                 '0'
                                    ) ;
                    }

                    // Four query forms arise from clipping or not and attribute filter or not. The
                    // attribute condition is left out when it is empty or fullSearch is set, and
                    // every form filters by tin_id, appends the LOD filter and ends with the
                    // ordering clause.
                    if( __Global.IsStringEmpty(stmt) || cursorSql[_cursor].fullSearch ){
                        // The clipped forms pass the window geometry, the dimension and the SRID
                        // text to SDO_TIN_PKG.EXTRACT_S in that order.
                        oGisDb.sqlQueryOpen( String.Format(
                                             @"SELECT {0}.*,SDO_ENCODE_TIN(SDO_TIN_PKG.EXTRACT_S(MDSYS.SDO_TIN_BLK(
                                                 BLK_COMP_TYPE, BLK_LOD, BLK_MBR, BLK_ID, BLK_NUM, BLK_PARENT, BLK_PARENT_RELATION, 
                                                  NODEHEIGHT,NODENUM, NODE, NUMFULLTRIANGLES, 
                                                  TRIANGLETABLE, NUMTRIANGLES,TRIANGLENUMS), {5}, {3}, {4} )) AS GEOMETRY 
                                                  FROM {0} 
                                                  WHERE TIN_ID = {1} {2} {6}",
                                                 sdoTin.blk_table,
                                                 sdoTin.tin_id,
                                                 sel_addon,
                                                 dimension,
                                                 macroGetSRID(),
                                                 geom_txt,
                                                 PrimaryAddonString
                                    ),
                                    _cursor
                        ) ;
                    }else{
                        oGisDb.sqlQueryOpen( String.Format(
                                             @"SELECT {0}.*,SDO_ENCODE_TIN(SDO_TIN_PKG.EXTRACT_S(MDSYS.SDO_TIN_BLK(
                                                 BLK_COMP_TYPE, BLK_LOD, BLK_MBR, BLK_ID, BLK_NUM, BLK_PARENT, BLK_PARENT_RELATION, 
                                                  NODEHEIGHT,NODENUM, NODE, NUMFULLTRIANGLES, 
                                                  TRIANGLETABLE, NUMTRIANGLES,TRIANGLENUMS), {6}, {4}, {5} )) AS GEOMETRY
                                                  FROM {0} 
                                                  WHERE TIN_ID = {1} {2} AND ({3}) {7}",
                                                 sdoTin.blk_table,
                                                 sdoTin.tin_id,
                                                 sel_addon,
                                                 stmt,
                                                 dimension,
                                                 macroGetSRID(),
                                                 geom_txt,
                                                 PrimaryAddonString
                                    ),
                                    _cursor
                        ) ;
                    }
                }
                else{
                    if( __Global.IsStringEmpty(stmt) || cursorSql[_cursor].fullSearch ){
                        oGisDb.sqlQueryOpen( String.Format(
                                 @"SELECT {0}.*, SDO_ENCODE_TIN(
                                                 SDO_TIN_PKG.EXTRACT_S(
                                                     MDSYS.SDO_TIN_BLK(BLK_COMP_TYPE, BLK_LOD, BLK_MBR, BLK_ID, 
                                                                       BLK_NUM, BLK_PARENT, BLK_PARENT_RELATION, 
                                                                       NODEHEIGHT, NODENUM, NODE, 
                                                                       NUMFULLTRIANGLES, TRIANGLETABLE, NUMTRIANGLES,
                                                                       TRIANGLENUMS )
                                                    )
                                                  ) AS GEOMETRY 
                                            FROM {0} 
                                            WHERE TIN_ID = {1} {2} {3}",
                                            sdoTin.blk_table,
                                            sdoTin.tin_id,
                                            sel_addon,
                                            PrimaryAddonString
                                         ),
                                    _cursor
                        ) ;
                    }else{
                        oGisDb.sqlQueryOpen( String.Format(
                                 @"SELECT {0}.* ,
                                     SDO_ENCODE_TIN(SDO_TIN_PKG.EXTRACT_S(MDSYS.SDO_TIN_BLK(
                                         BLK_COMP_TYPE, BLK_LOD, BLK_MBR, BLK_ID, 
                                         BLK_NUM, BLK_PARENT, BLK_PARENT_RELATION, 
                                         NODEHEIGHT, NODENUM, NODE, NUMFULLTRIANGLES, 
                                         TRIANGLETABLE, NUMTRIANGLES,TRIANGLENUMS))) AS GEOMETRY 
                                     FROM {0} 
                                     WHERE TIN_ID = {1} {2} AND ({3}) {4}",
                                     sdoTin.blk_table,
                                     sdoTin.tin_id,
                                     sel_addon,
                                     stmt,
                                     PrimaryAddonString
                                ),
                                _cursor
                        ) ;
                    }
                }

                // isFirst makes the following cursorNext decode the first row in place instead of
                // advancing past it.
                cursorSql[ _cursor ].isEof      = false ;
                cursorSql[ _cursor ].isFirst    = true ;

                cursorNext( _cursor ) ;
            }
            catch( Exception ) {
                // Any failure while building or opening the query ends the cursor instead of
                // propagating.
                cursorSql[ _cursor ].isEof = true ;
            }
        }

        /// <inheritdoc/>
        protected internal override void cursorNext(
            int _cursor
        ) {

            // Each pass advances the result set, except on the first call, and decodes the row.
            // When no shape results it takes the next candidate, and it marks end of data only
            // when no candidate is left and the result set is exhausted. A user break through
            // HourglassShake stops the walk with no current shape and without setting isEof.
            try {
                while( !cursorEof( _cursor ) ) {
                    if ( HourglassShake() ) {
                        cursorSql[ _cursor ].currShape = null;
                        break;
                    }

                    cursorSql[ _cursor ].currShape = null ;

                    if( !oGisDb.sqlQueryEof( _cursor ) && !cursorSql[ _cursor ].isFirst ) {
                        oGisDb.sqlQueryMoveNext( _cursor ) ;
                    }

                    cursorSql[ _cursor ].isFirst = false ;

                    if( !oGisDb.sqlQueryEof( _cursor ) ) {
                        readShape( _cursor ) ;
                    }
                    if( cursorSql[ _cursor ].currShape == null ) {
                        cursorSql[ _cursor ].currShape = nextCandidate( _cursor ) ;

                        if( cursorSql[ _cursor ].currShape == null ) {
                            if( oGisDb.sqlQueryEof( _cursor ) ) {
                                cursorSql[ _cursor ].isEof = true ;
                                break ;
                            }
                            continue ;
                        }
                    }

                    // The returned shape is removed from the candidate list so it is not returned
                    // again from that list.
                    removeCandidate( _cursor, cursorSql[ _cursor ].currShape );

                    // Deleted shapes are skipped only when the cursor was opened with skipDeleted.
                    if ( cursorState[ _cursor ].curSkipDeleted && cursorSql[ _cursor ].currShape.IsDeleted ) {
                        continue;
                    }

                    // isInScope is applied when the shape is editable, fullSearch is set, a
                    // relation shape is given, a painting viewer sees a nonzero SmartSize, or join
                    // ordering is enabled; a shape failing it is skipped.
                    if ( ( cursorSql[ _cursor ].currShape.IsEditable
                           || cursorSql[ _cursor ].fullSearch
                           || ( cursorState[ _cursor ].curRelShape != null )
                           || ( ( Viewer != null ) && ( Viewer.InPaint ) && ( cursorSql[ _cursor ].currShape.SmartSize != 0 ) )
                           || !cursorSql[ _cursor ].disableJoinPrimary
                         ) && !isInScope( cursorSql[ _cursor ].currShape, _cursor ) ) {
                        continue;
                    }

                    // Reaching this point means the current shape is accepted, and the loop stops
                    // with it in currShape.
                    break;

                }
            }
            catch( Exception ) {
                cursorSql[ _cursor ].isEof = true ;
            }
        }

        /// <inheritdoc/>
        protected internal override bool cursorEof(
            int _cursor
        ) {
            return cursorSql[ _cursor ].isEof ;
        }

        /// <inheritdoc/>
        protected internal override DRAROVEL_Shape cursorShape(
            int _cursor
        ) {
            // quickest way to return shape
            if ( cursorSql[ _cursor ].currShape != null ) {
                return cursorSql[ _cursor ].currShape;
            }
            else {
                // With no shape of its own, the cursor defers to the base implementation.
                return base.cursorShape( _cursor );
            }
        }

        /// <inheritdoc/>
        protected override void doDestroy(
        ) {
            // The database object is freed before the base teardown runs.
            object obj = oGisDb ;
            __Global.FreeObject( ref obj ) ;
            oGisDb = (DRAROVEL_DbAbstract)obj ;

            base.doDestroy() ;
        }

        /// <inheritdoc/>
        protected override void prepareCommandList(
        ) {
            // The layer registers an empty command list.
            initializeCommandList( 0 ) ;
            finalizeCommandList() ;
        }

        /// <inheritdoc/>
        protected override void prepareParametersExList(
        ) {
            base.prepareParametersExList(
            ) ;
        }

        /// <summary>
        ///   Read Shape from cursor.
        /// </summary>
        /// <param name="_cursor">
        ///   Cursor handle.
        /// </param>
        protected internal void readShape(
          int _cursor
        ) {

          // The uid is read from the uid column of the current row before decoding, and getEdited
          // then replaces the decoded shape with its edited version when there is one.
          HourglassShake();

          int uid = __Global.VarToInt32( oGisDb.sqlQueryGetGEOUID( uidColumn, _cursor ) ) ;
          sqlQueryGetGeometry( uid, _cursor );

          // edit part
          cursorSql[ _cursor ].currShape = getEdited( cursorSql[ _cursor ].currShape ) ;
        }

        /// <summary>
        ///   Read geometry of the current record.
        /// </summary>
        /// <param name="_uid">
        ///   Uid of the shape.
        /// </param>
        /// <param name="_cursor">
        ///   Cursor handle.
        /// </param>
        protected internal void sqlQueryGetGeometry(
            int _uid,
            int _cursor
        ) {
            // Decodes one block. The node blob holds, per point, dimension big-endian doubles,
            // then tin_tot_dimensions minus dimension skipped doubles, then two 4-byte ints
            // forming an "x_y" key, which makes 32 bytes per node when both values are 3. The
            // node-number blob holds three such int pairs per triangle, 24 bytes each, and each
            // pair is resolved to a stored point.
            MemoryStream mem, mem_i ;
            DRAROVEL_Bytes  databuff;
            DRAROVEL_Bytes  data_index;
            int i, j, idxpos, tot_points, tot_triangles;
            int node_num = 0 ;
            int x, y;
            DRAROVEL_Point3D p, p1;
            p1 = new DRAROVEL_Point3D();

            p = p1;

            byte [] bshort = new byte[ 8 ] ;
            byte [] temp = new byte[ 8 ] ;

            cursorSql[ _cursor ].currShape = null;

            DRAROVEL_StringList pnPoints ;
            DRAROVEL_Point3DList tPoints ;
            object obj ;
            try {
                mem   = (MemoryStream)oGisDb.sqlQueryGetBlob( nodeColumn , _cursor );
                mem_i = (MemoryStream)oGisDb.sqlQueryGetBlob( nodeNumsColumn  , _cursor );
                try {
                    databuff     = new DRAROVEL_Bytes( TStreamExtender.Memory( mem ), 0, (int)TStreamExtender.Size( mem ) );
                    data_index   = new DRAROVEL_Bytes( TStreamExtender.Memory( mem_i ), 0, (int)TStreamExtender.Size( mem_i ) );

                    try {
                        // Point and triangle counts come from the NPoints and NTriangles fields of
                        // the current row.
                        tot_points = __Global.VarToInt32(oGisDb.sqlQueryGetField( "NPoints"   , _cursor ) );
                        pnPoints = new DRAROVEL_StringList();
                        pnPoints.Capacity = tot_points;
                        tPoints  = new DRAROVEL_Point3DList();
                        tPoints.Capacity = tot_points;

                        tot_triangles = __Global.VarToInt32(oGisDb.sqlQueryGetField( "NTriangles"   , _cursor ) );

                        idxpos = 0;

                        // With no points the method returns with currShape null; the finally
                        // blocks still free both buffers and both streams.
                        if ( tot_points <= 0 ) return ;

                        idxpos = 0;
                        for ( i = 0; i <= tot_points - 1; i++ ) {
                            if( dimension >= 2 ) {
                                p.X = readDouble( databuff,bshort,idxpos,temp ); idxpos += 8 ;
                                p.Y = readDouble( databuff,bshort,idxpos,temp ); idxpos += 8 ;
                            }
                            if( dimension >= 3 ) {
                                p.Z = readDouble( databuff,bshort,idxpos,temp ); idxpos += 8 ;
                            }
                            if(dimension >= 4){
                                p.M = readDouble( databuff,bshort,idxpos,temp ); idxpos += 8 ;
                            }else{
                                p.M = 0;
                            }
                            // Ordinates beyond the decoded dimension are skipped 8 bytes each; for
                            // example, dimension 3 with 4 total skips one value per node.
                            for( j = dimension ; j <= sdoTin.tin_tot_dimensions-1 ; ++j ) {
                                idxpos += 8 ;
                            }
                            x = swapInt(databuff.ReadInt32( idxpos )) ; idxpos += 4 ;
                            y =   swapInt(databuff.ReadInt32( idxpos )) ; idxpos += 4 ;
                            // The "x_y" key is stored with what tPoints.Add returns as its object,
                            // which the triangle loop later uses as an index into tPoints.
                            pnPoints.AddObject( _Global.IntToStr(x) + "_" +
                                                _Global.IntToStr(y), tPoints.Add(p)
                            ); 
                        }

                        // The key list is sorted before lookups so that Find can locate keys.
                        pnPoints.Sorted = true ;
                        // The triangles go into one triangle part, locked while points are added
                        // and unlocked once every triangle has been read.
                        cursorSql[ _cursor ].currShape = new DRAROVEL_ShapeMultiPatch( DefaultDimension );
                        cursorSql[ _cursor ].currShape.AddPart();
                        cursorSql[ _cursor ].currShape.SetPartType(0,DRAROVEL_PartType.gisPartTypeTriangle);
                        cursorSql[ _cursor ].currShape.Lock ( DRAROVEL_Lock.gisLockInternal ) ;

                        // The node-number blob is read from its own start, three vertices per
                        // triangle, and each vertex is found by its "x_y" key.
                        idxpos = 0; // now we start on the nodenums
                        for ( i = 0 ; i<= tot_triangles-1 ;i++ ) {
                            for ( j = 0 ; j <= 2 ; j++ ) {
                                //read x,y of the node
                                x = swapInt(data_index.ReadInt32(idxpos) );  idxpos += 4 ;
                                y = swapInt(data_index.ReadInt32(idxpos) );  idxpos += 4 ;

                                // search for the current point
                                if (pnPoints.Find ( _Global.IntToStr(x) + "_" + _Global.IntToStr(y), ref node_num )){
                                    p = tPoints[ (int)pnPoints.get_Objects(node_num) ];
                                }
                                // For 2D data only X and Y are added; otherwise the full 3D point
                                // is added.
                                if( dimension == 2 ) {
                                    cursorSql[ _cursor ].currShape.AddPointUnconditional( __Global.GisPoint( p.X, p.Y ) ) ;
                                }else
                                {
                                    cursorSql[ _cursor ].currShape.AddPointUnconditional3D( p ) ;
                                }
                            }
                        }
                        obj = tPoints ;
                        __Global.FreeObject( ref obj ) ;
                        tPoints = (DRAROVEL_Point3DList)obj ;
                        obj = pnPoints ;
                        __Global.FreeObject( ref obj ) ;
                        pnPoints = (DRAROVEL_StringList)obj ;

                        cursorSql[ _cursor ].currShape.Unlock() ;
                    }
                    finally {
                        // Buffers and streams are freed in finally blocks, so they are released
                        // whether decoding succeeds or throws.
                        obj = databuff ;
                        __Global.FreeObject( ref obj ) ;
                        databuff = (DRAROVEL_Bytes)obj ;
                        obj = data_index ;
                        __Global.FreeObject( ref obj ) ;
                        data_index = (DRAROVEL_Bytes)obj ;
                    }
                }
                finally {
                    obj = mem ;
                    __Global.FreeObject( ref obj ) ;
                    mem = (MemoryStream)obj ;
                    obj = mem_i ;
                    __Global.FreeObject( ref obj ) ;
                    mem_i = (MemoryStream)obj ;
                }
            }
            catch ( Exception ) {
                // Any decoding failure leaves the cursor with no shape and returns without
                // rebuilding the multipatch.
                cursorSql[ _cursor ].currShape = null;
                return ;
            }

            if (cursorSql[_cursor].currShape == null) return;

            // The decoded shape is copied into the cursor's reusable multipatch along with the
            // uid, the layer and the default dimension, then freed, and the cursor exposes the
            // multipatch instead.
            cursorSql[_cursor].currMultiPatch.Recreate(cursorSql[ _cursor ].currShape, null, false, _uid, this,DefaultDimension);
            obj = cursorSql[ _cursor ].currShape ;
            __Global.FreeObject( ref obj ) ;
            cursorSql[ _cursor ].currShape = (DRAROVEL_Shape)obj ;
            cursorSql[_cursor].currShape = cursorSql[_cursor].currMultiPatch;

        }

        /// <summary>
        ///   Reverse byte order of a double value.
        /// </summary>
        /// <param name="_bytes">
        ///   Bytes with data.
        /// </param>
        /// <param name="_buffer">
        ///   Temporaray buffer.
        /// </param>
        /// <returns>
        ///   Converted value.
        /// </returns>
        private double swapDouble(
            byte[] _bytes  ,
            byte[] _buffer
        )
        {
            // Reversing the eight bytes before BitConverter reads them makes big-endian stored
            // doubles come out right on a little-endian host.
            _buffer[0] = _bytes[7];
            _buffer[1] = _bytes[6];
            _buffer[2] = _bytes[5];
            _buffer[3] = _bytes[4];
            _buffer[4] = _bytes[3];
            _buffer[5] = _bytes[2];
            _buffer[6] = _bytes[1];
            _buffer[7] = _bytes[0];

            return BitConverter.ToDouble(_buffer, 0);
        }

        private double readDouble(
            DRAROVEL_Bytes _data,
            byte[] _buffer  ,
            int _index      ,
            byte[] _temp
        )
        {
                // Copies eight bytes from the given offset into the buffer and converts them
                // through swapDouble; the caller advances the offset by 8.
                _data.CopyTo( _buffer, 0, _index, 8 );
                return swapDouble( _buffer, _temp );
        }

        #region intern

        /// <summary>
        /// Constructor.
        /// </summary>
        public DRAROVEL_LayerSqlSdoTinAbstract(
        ) {
            // The exportable and importable subtypes are added to those inherited from the base.
            FSubType = __Global.ConvertSubTypeSet(
                           __Global.ConvertSubTypeSet( FSubType ) +
                           new Set<DRAROVEL_LayerSubType>( new DRAROVEL_LayerSubType[] {
                               DRAROVEL_LayerSubType.gisLayerSubTypeExportable,
                               DRAROVEL_LayerSubType.gisLayerSubTypeImportable
                           } )
                       ) ;

            // These defaults apply until setUp reads the metadata and fills in the real column
            // names and dimension.
            srid  = -1 ;

            nodeColumn     = "" ;
            uidColumn    = "" ;

            dimension = 0 ;
        }

        /// <inheritdoc/>
        public override DRAROVEL_Shape GetShape(
            int _uid, int _cursor
        ) {
            // Looks for the uid in stages: first the base, then the cursor's current shape, then a
            // forward walk of the open cursor. As a last resort it re-queries a uid range with
            // join ordering disabled, and it returns null when every stage misses.
            DRAROVEL_Shape shp = base.GetShape( _uid, _cursor );
            if ( shp != null ) return shp;

            if ( cursorShape( _cursor ) != null && cursorShape( _cursor ).Uid == _uid ) {
                shp = cursorShape( _cursor );
                return shp;
            }

            // This forward walk moves the cursor, so after the call the cursor no longer points
            // where the caller left it.
            while ( !cursorEof( _cursor ) ) {
                cursorNext( _cursor );

                if ( cursorShape( _cursor ) != null && cursorShape( _cursor ).Uid == _uid ) {
                    shp = cursorShape( _cursor );
                    return shp;
                }
            }

            cursorSql[ _cursor ].disableJoinPrimary = true ;
            try {
                // The range query covers the uid and the ten following values; for uid 42 the
                // condition is "TIN_ID >= 42 AND TIN_ID <= 52" once the uid column is TIN_ID.
                cursorFirst( _cursor, false, __Global.GisWholeWorld(),
                            String.Format( @"{0} >= {1} AND {2} <= {3}",
                            uidColumn,
                            _uid,
                            uidColumn,
                            _uid + 10
                            ), null, "", true ) ;
            }
            finally {
                // The flag is restored in finally so later cursorFirst calls order by JoinPrimary
                // again.
                cursorSql[ _cursor ].disableJoinPrimary = false ;
            }

            if ( cursorShape( _cursor ) != null && cursorShape( _cursor ).Uid == _uid ) {
                shp = cursorShape( _cursor );
                return shp;
            }
            return shp;

        }

        /// <inheritdoc/>
        public override bool PreRecognize(
            string  _path     ,
        ref string _newPath
        ) {
            // Recognizes the path only when its LayerName parameter equals SDO_TIN, ignoring case;
            // _newPath is left unchanged.
            string CPath = null ;
            __Global.GetSQLParamFromPath(
                _path, "LayerName", ref CPath
            );
            return ( _Global.CompareText(CPath, "SDO_TIN") == 0 );
        }

        /// <inheritdoc/>
        public override int GetLastUid(
        ) {
            int uid ;
            int uid_b ;

            // The result is the larger of the database maximum and the uid reported by the base,
            // so uids known only to the base are still counted.
            uid = macroUidLast();

            uid_b = base.GetLastUid() ;

            if( uid > uid_b ) uid_b = uid ;

            return uid_b ;
        }


        /// <inheritdoc/>
        public override void Dormant(
        ) {
            // After the base goes dormant, slot 0's query and table are closed as well.
            base.Dormant() ;
            oGisDb.sqlQueryClose( 0 ) ;
            oGisDb.sqlTableClose( 0 ) ;
        }

        /// <inheritdoc/>
        public override DRAROVEL_Strings GetAvailableLayers(
        ) {
            // macroConnect parses the configuration first, so useSchema and ownerName are current
            // when the table list is queried. Query errors and connect errors are swallowed, and
            // the list gathered up to that point is returned, which may be empty.
            string table_name ;

            DRAROVEL_Strings result = new DRAROVEL_StringList() ;
            try {
                macroConnect() ;
                try{
                    try{
                        if ( useSchema ) {
                            oGisDb.sqlQueryOpen( String.Format(
                               @"SELECT TABLE_NAME FROM ALL_TABLES WHERE UPPER(OWNER) = '{0}' ",
                                escapeSqlText( ownerName )
                            ),
                            0
                            ) ;
                        }
                        else {
                            // Without a schema, the tables owned by the session user are listed.
                            oGisDb.sqlQueryOpen(
                                @"SELECT TABLE_NAME FROM ALL_TABLES WHERE UPPER(OWNER) = UPPER(SYS_CONTEXT( 'USERENV', 'SESSION_USER' )) ",
                                0
                            ) ;
                        }

                        while( !oGisDb.sqlQueryEof( 0 ) ) {
                            table_name = __Global.VarToString( oGisDb.sqlQueryGetField( "TABLE_NAME", 0 ) ) ;
                            result.AddObject( table_name, 0 ) ;

                            oGisDb.sqlQueryMoveNext( 0 ) ;
                        }
                    }
                    catch( Exception )
                    {
                        ;
                    }
                }
                finally {
                    // Slot 0 is closed and the connection dropped whether or not listing
                    // succeeded.
                    oGisDb.sqlQueryClose( 0 ) ;
                    macroDisconnect() ;
                }
            }
            catch( Exception )
            {
                ;
            }

            return result;
        }
        #endregion
        #region properties

            /// <summary>
            ///   Enforced table in Oracle.
            /// </summary>
            public string TableName
            {
                get {
                        // Returns whatever getTable gives for the current layer.
                        return getTable();
                }
            }

            /// <summary>
            ///   Enforced schema in Oracle.
            /// </summary>
            public string SchemaName {
                get{
                    return schemaName;
                }
            }
            /// <summary>
            ///   Enforced username in Oracle.
            /// </summary>
            public string UserName {
                get{
                    return userName;
                }
            }
        #endregion

        #region metaclass

        /// <summary>
        ///   Get associated class.
        /// </summary>
        /// <returns>
        ///   Class associated with current instance.
        /// </returns>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass(
        ) {
            // Returns the shared metaclass instance created by the static constructor.
            return DRAROVEL_LayerSqlSdoTinAbstract.MetaClass.fInstance ;
        }
        #endregion
    }
}
//##############################################################################
