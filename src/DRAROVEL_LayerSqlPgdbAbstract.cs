using System;
using System.Windows.Forms;
using LorlaRel.RTL;
using static LorlaRel.NDK.__Global;
using static LorlaRel.RTL.__Global;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Base class for file layers based on <see cref="DRAROVEL_LayerSqlPgdb">DRAROVEL_LayerSqlPgdb</see>.
    /// </summary>
    public abstract class DRAROVEL_LayerSqlPgdbAbstract : DRAROVEL_LayerVectorSqlAbstract
    {
        #region fields

        /// <summary>
        ///   Cursor state of the layer.
        /// </summary>
        public struct T_cursorSql_LayerSqlPgdb
        {
            /// <summary>
            /// Set to true when cursorOpen hands out this slot and to false in cursorClose.
            /// cursorClose then trims the array from its end back to the last slot that is still in
            /// use, so an unused slot below a used one stays allocated.
            /// </summary>
            public bool curInUse;
            /// <summary>
            /// Set by cursorFirst so that the first cursorNext call reads the row the query opened
            /// on, instead of moving past it with sqlQueryMoveNext.
            /// </summary>
            public bool isFirst;
            /// <summary>
            /// Returned by cursorEof. It is set when both the SQL rows and the candidate list are
            /// exhausted, or when building, opening or reading the query throws.
            /// </summary>
            public bool isEof;
            /// <summary>
            /// Set only while GetShape runs its fallback query. It makes cursorFirst join on the
            /// built-in UID expression instead of JoinPrimary.
            /// </summary>
            public bool disableJoinPrimary;
            /// <summary>
            /// When set, an unfiltered non-grid scan in cursorFirst selects from the feature view
            /// alone, without joining the index table. macroMasterUpdate sets it on cursor 0 while
            /// it empties and refills that table.
            /// </summary>
            public bool disableJoin;
            /// <summary>
            /// Set in cursorFirst when the expanded query contains the Version or SemiJoined
            /// tokens. Such a query is then not embedded in the SQL, and cursorNext applies the
            /// isInScope test to every shape.
            /// </summary>
            public bool fullSearch;
            /// <summary>
            /// Shape at the current cursor position, or null. cursorShape falls back to the base
            /// class when this is null, and readShape fills it through the geometry hook and
            /// getEdited.
            /// </summary>
            public DRAROVEL_Shape currShape;
            /// <summary>
            /// Reusable shape holders, one per geometry type. cursorOpen creates them each time it
            /// opens a slot, and cursorClose disposes them and clears the references.
            /// </summary>
            public DRAROVEL_ShapePoint currPoint;
            public DRAROVEL_ShapeArc currArc;
            public DRAROVEL_ShapePolygon currPolygon;
            public DRAROVEL_ShapeMultiPatch currMultiPatch;
            public DRAROVEL_ShapeMultiPoint currMultipoint;
        }

        /// <summary>
        /// Reset to 0 in every query branch of cursorFirst before the query is opened.
        /// </summary>
        protected int memGID;

        /// <summary>
        /// Per-cursor state indexed by the number that cursorOpen returns. cursorOpen grows the
        /// array to fit that number and cursorClose shrinks it from the end.
        /// </summary>
        protected T_cursorSql_LayerSqlPgdb[] cursorSql;

        #endregion //fields

    #region Properties

        /// <summary>
        /// Z flag and range, read in setUp from HAS_Z, MIN_Z and MAX_Z. macroTableCreate resets the
        /// flag to false and writes flag and range into the properties row of a new table.
        /// </summary>
        protected bool hasElevation ;
        protected double ZLow ;
        protected double ZHigh ;
        /// <summary>
        /// M flag and range, handled like the Z values but read from HAS_M, MIN_M and MAX_M.
        /// </summary>
        protected bool hasMeasure ;
        protected double MLow ;
        protected double MHigh ;

        /// <summary>
        /// True only when the index probe in setUp succeeds and returns no rows. cursorFirst uses
        /// the grid query only while this is true and idxGridSize is positive.
        /// </summary>
        protected bool useIndex ;
        /// <summary>
        /// Grid origin and cell size. A coordinate x maps to cell Floor((x - idxOriginX) /
        /// idxGridSize); for example, with origin 0 and size 10, x = 25 falls into cell 2 and x =
        /// -3 into cell -1.
        /// </summary>
        protected double idxOriginX ;
        protected double idxOriginY ;
        protected double idxGridSize ;
        /// <summary>
        /// Value of column exp_1 from the properties query (entry 43), loaded in setUp.
        /// macroMasterUpdate rebuilds the grid when a freshly read value differs from it.
        /// </summary>
        protected int idxCount ;

        /// <summary>
        /// Coordinate offsets and scales from GEO_COLUMNS. setUp falls back to 0 for an offset and
        /// 1 for a scale when a column cannot be read, and macroTableCreate writes exactly these
        /// defaults for a new table.
        /// </summary>
        protected double falseX ;
        protected double falseY ;
        protected double falseZ ;
        protected double falseM ;
        protected double scaleXY ;
        protected double scaleZ ;
        protected double scaleM ;

        /// <summary>
        /// Resolved in macroConnect from the COLUMN_NAME of the catalog query; when that yields
        /// nothing it becomes entry 109 (UID). Used as the key in fetch, delete and open-for-write
        /// calls.
        /// </summary>
        protected string nameColumnUID   ;
        /// <summary>
        /// Resolved in macroConnect from F_GEOMETRY_COLUMN of the catalog probe, with entry 114
        /// (GEOMETRY) as fallback. macroShapeUpdate writes geometry under this name.
        /// </summary>
        protected string nameColumnGeometry ;
        /// <summary>
        /// Raw Layer connection parameter. parseConfigLayerName splits it into Table and
        /// nameDataset.
        /// </summary>
        protected string nameLayer       ;
        /// <summary>
        /// Second part of the Layer parameter, naming a GEO_EXTENTS entry; empty when only a table
        /// is given. macroTableCreate uses it to pick the SRID and copy CRS settings.
        /// </summary>
        protected string nameDataset     ;
        /// <summary>
        /// Name of the per-layer grid index table, built in macroConnect. prepareAppendCommand and
        /// prepareFilterUid compare table names against it with string equality to choose column
        /// lists.
        /// </summary>
        protected string nameTableIndex  ;

        /// <summary>
        /// Set in macroConnect when the catalog probe throws. While it is true, Build, ImportLayer,
        /// MergeLayer and SaveData return without writing anything.
        /// </summary>
        protected bool isNewVersion      ;
        /// <summary>
        /// Spatial reference id. setUp reads it from the layer query, macroTableCreate determines
        /// it for new tables, and both fall back to 0.
        /// </summary>
        protected int  srId              ;

        /// <summary>
        /// Set to -1 at the end of setUp.
        /// </summary>
        protected int fixGEOUID          ;

        /// <summary>
        /// Last UID handed out by import writes. -1 means not yet known; macroUpdateStart resets
        /// it, so the first imported shape of each update queries the table maximum again.
        /// </summary>
        protected int lastUid ;
    #endregion //Properties

    #region Abstracts
        /// <summary>
        ///   Prepare query to retrive shape by UID and type.
        /// </summary>
        /// <param name="_uid">
        ///   shape UID
        /// </param>
        /// <param name="_type">
        ///   shape type
        /// </param>
        /// <param name="_cursor">
        ///   cursor to be bindd in the query
        /// </param>
        protected abstract void sqlQueryGetGeometry(
           int     _uid     ,
           DRAROVEL_ShapeType _type     ,
           int      _cursor
        ) ;

        /// <summary>
        ///   Prepare query to retrive shape UID.
        /// </summary>
        /// <param name="_cursor">
        ///   cursor to be bindd in the query
        /// </param>
        /// <returns>
        ///   name of UID column
        /// </returns>
        protected abstract string  sqlQueryNameGEOUID(
            int _cursor
        );

        /// <summary>
        ///   Retrive shape UID from current record.
        /// </summary>
        /// <param name="_cursor">
        ///   cursor to be bindd in the query
        /// </param>
        /// <returns>
        ///   shape UID
        /// </returns>
        protected abstract object  sqlQueryGetGEOUID(
            int _cursor
        ) ;

        /// <summary>
        ///   Prepare query to insert new shape record into table.
        /// </summary>
        /// <param name="_id">
        ///   table to index (0-layer, 1-index)
        /// </param>
        /// <param name="_table">
        ///   original table name (without indexing table)
        /// </param>
        /// <param name="_type">
        ///   shape type
        /// </param>
        protected abstract void sqlTableAppend(
            int           _id    ,
            string        _table ,
            DRAROVEL_ShapeType   _type
        ) ;

        /// <summary>
        ///   Prepare query to update existing shape record for further update operation by sqlTableSetGeometry.
        /// </summary>
        /// <param name="_id">
        ///   table to index (0-layer, 1-index)
        /// </param>
        /// <param name="_table">
        ///   original table name (without indexing table)
        /// </param>
        /// <param name="_uidCol">
        ///   name of UID column
        /// </param>
        /// <param name="_uidVal">
        ///   shape UID
        /// </param>
        protected abstract void sqlTableOpenWrite(
            int       _id    ,
            string    _table ,
            string    _uidCol ,
            int       _uidVal
        ) ;

        /// <summary>
        ///   Set shape geometry of fileds in the table opened by append command.
        /// </summary>
        /// <param name="_id">
        ///   table to index (0-layer, 1-index)
        /// </param>
        /// <param name="_name">
        ///   column name
        /// </param>
        /// <param name="_shp">
        ///   shape which geometry is to be stored
        /// </param>
        protected abstract void sqlTableSetGeometry(
            int        _id   ,
            string     _name ,
            DRAROVEL_Shape _shp
        ) ;
    #endregion //Abstracts

    #region protected

        /// <inheritdoc/>
        protected string getTableMaster() {
            // Returns the text of entry 94, which is the catalog listing query over
            // zz_general_catalog rather than a table name. GetAvailableLayers runs the same entry.
            return getCmd( 94 );
        }

        /// <inheritdoc/>
        protected override string getViewFeatures()
        {
            // A configured feature view takes precedence; without one, features are read from the
            // layer table itself.
            if ( !IsStringEmpty( FViewFeatures ) )
                return FViewFeatures;
            else
                return Table;
        }

        /// <summary>
        ///   Read shape.
        /// </summary>
        /// <param name="_cursor">
        ///   cursor number
        /// </param>
        protected void  readShape(
            int _cursor
        )
        {
            // The UID comes from the current row through the derived class's hook. The geometry
            // hook is then called for that UID with DefaultShapeType, so every row is read as the
            // layer's default type.
            int uid = LorlaRel.NDK.__Global.VarToInt32 ( sqlQueryGetGEOUID( _cursor ) );
            DRAROVEL_ShapeType typ = DefaultShapeType;
            sqlQueryGetGeometry( uid, typ, _cursor );

            // readShape never assigns currShape itself before this call, so getEdited receives
            // whatever sqlQueryGetGeometry left in the slot. cursorNext treats a null result as a
            // row to skip.
            cursorSql[ _cursor ].currShape =
                getEdited( cursorSql[ _cursor ].currShape ) ;
        }

        /// <inheritdoc/>
        protected override void prepareCommandList()
        {
            #region ![\\\#COMMANDLIST////]!

                // The entries fall into groups: 0-34 create catalog, index and feature tables and
                // indexes; 35-59 drop, select and delete; 60-70 insert into and update the
                // catalog; 71-91 alter columns and form WHERE fragments; 92-94 query project
                // settings and the layer catalog; 95-127 are bare column names; 128-131 create
                // indexes. Callers address entries only by number, so inserting or reordering
                // entries changes the meaning of every getCmd call.
                this.initializeCommandList( 131 );
                // GEO_COLUMNS holds one row per table and geometry column, with CRS text and the
                // offset and scale values. setUp reads these columns and macroTableCreate writes
                // them, using the names in entries 120-127.
                FSQLCommands[  0 ] = "CREATE TABLE GEO_COLUMNS ( F_TABLE_NAME VARCHAR(32) NOT NULL, F_GEOMETRY_COLUMN VARCHAR(32) NOT NULL, CRS_WKT VARCHAR(4000) NULL, FALSE_X DOUBLE NULL, FALSE_Y DOUBLE NULL, XY_SCALE DOUBLE NULL, FALSE_Z DOUBLE NULL, Z_SCALE DOUBLE NULL, FALSE_M DOUBLE NULL, M_SCALE DOUBLE NULL, CONSTRAINT GEO_COL_UKEY PRIMARY KEY (F_TABLE_NAME, F_GEOMETRY_COLUMN) )" ;
                FSQLCommands[  1 ] = "CREATE TABLE GEO_EXTENTS ( EXTENT_NAME VARCHAR(128) NOT NULL, CRS_WKT VARCHAR(4000) NULL, FALSE_X DOUBLE NULL, FALSE_Y DOUBLE NULL, XY_SCALE DOUBLE NULL, FALSE_Z DOUBLE NULL, Z_SCALE DOUBLE NULL, FALSE_M DOUBLE NULL, M_SCALE DOUBLE NULL, CONSTRAINT GEO_EXT_UKEY PRIMARY KEY ( EXTENT_NAME ) )" ;
                // Properties table keyed by table name, holding shape type code, extent, grid
                // origin and size, SRID, and the Z/M flags and ranges. macroMasterUpdate reads it
                // through entry 43 and rewrites it through entry 60.
                FSQLCommands[  2 ] = "CREATE TABLE GEO_COLPROPSxGEO_CBIND_GBA ( F_TABLE_NAME VARCHAR(32) NOT NULL, SHAPE_TYPE INTEGER NOT NULL, MIN_X DOUBLE NOT NULL, MAX_X DOUBLE NOT NULL, MIN_Y DOUBLE NOT NULL, MAX_Y DOUBLE NOT NULL,  ORIGIN_X DOUBLE NULL, ORIGIN_Y DOUBLE NULL, GRID_SIZE DOUBLE NULL, SRID INTEGER NULL,  HAS_Z INTEGER NULL, HAS_M INTEGER NULL, MIN_Z DOUBLE NULL, MAX_Z DOUBLE NULL, MIN_M DOUBLE NULL, MAX_M DOUBLE NULL, CONSTRAINT GEO_CPR_UKEY PRIMARY KEY ( F_TABLE_NAME ) )" ;
                FSQLCommands[  3 ] = "CREATE TABLE GEO_PROPSxGEO_BIND_GBA ( GEOM_TYPE INTEGER NOT NULL, PROP_VALUE INTEGER NOT NULL, PROP_DESC VARCHAR(64) NOT NULL, CONSTRAINT GEO_PR_UKEY PRIMARY KEY (GEOM_TYPE, PROP_VALUE) )" ;
                FSQLCommands[  4 ] = "CREATE TABLE GEO_PROPSxGEO_BIND_ASA_S1 ( GEOM_TYPE INTEGER NOT NULL, PROP_VALUE INTEGER NOT NULL, PROP_DESC VARCHAR(64) NOT NULL, CONSTRAINT GEO_PR_UKEY PRIMARY KEY (GEOM_TYPE, PROP_VALUE) )" ;
                // Index tables hold integer grid-cell bounds for each UID. The spatial templates
                // 47 and 48 keep a row when its cell range overlaps the query's cell window on
                // both axes.
                FSQLCommands[  5 ] = "CREATE TABLE INDEX_POINTS ( UID INTEGER NOT NULL, MINX INTEGER NULL, MAXX INTEGER NULL, MINY INTEGER NULL, MAXY INTEGER NULL, PRIMARY KEY ( UID ) )" ;
                FSQLCommands[  6 ] = "CREATE TABLE INDEX_MULTIPOINTS ( UID INTEGER NOT NULL, MINX INTEGER NULL, MAXX INTEGER NULL, MINY INTEGER NULL, MAXY INTEGER NULL, PRIMARY KEY ( UID ) )" ;
                FSQLCommands[  7 ] = "CREATE TABLE INDEX_LINES ( UID INTEGER NOT NULL, MINX INTEGER NULL, MAXX INTEGER NULL, MINY INTEGER NULL, MAXY INTEGER NULL, PRIMARY KEY ( UID ) )" ;
                FSQLCommands[  8 ] = "CREATE TABLE INDEX_PATCHING ( UID INTEGER NOT NULL, MINX INTEGER NULL, MAXX INTEGER NULL, MINY INTEGER NULL, MAXY INTEGER NULL, PRIMARY KEY ( UID ) )" ;
                FSQLCommands[  9 ] = "CREATE TABLE INDEX_POLYGONS ( UID INTEGER NOT NULL, MINX INTEGER NULL, MAXX INTEGER NULL, MINY INTEGER NULL, MAXY INTEGER NULL, PRIMARY KEY ( UID ) )" ;
                FSQLCommands[ 10 ] = "CREATE INDEX INDEX_POINTS_MINX ON INDEX_POINTS ( MINX, UID )" ;
                FSQLCommands[ 11 ] = "CREATE INDEX INDEX_MULTIPOINTS_MINX ON INDEX_MULTIPOINTS ( MINX, UID )" ;
                FSQLCommands[ 12 ] = "CREATE INDEX INDEX_LINES_MINX ON INDEX_LINES ( MINX, UID )" ;
                FSQLCommands[ 13 ] = "CREATE INDEX INDEX_PATCHING_MINX ON INDEX_PATCHING ( MINX, UID )" ;
                FSQLCommands[ 14 ] = "CREATE INDEX INDEX_POLYGONS_MINX ON INDEX_POLYGONS ( MINX, UID )" ;
                FSQLCommands[ 15 ] = "CREATE TABLE INDEX_POINTS_S1 ( UID INTEGER NOT NULL, MINX INTEGER NULL, MAXX INTEGER NULL, MINY INTEGER NULL, MAXY INTEGER NULL, PRIMARY KEY ( UID ) )" ;
                FSQLCommands[ 16 ] = "CREATE TABLE INDEX_MULTIPOINTS_S1 ( UID INTEGER NOT NULL, MINX INTEGER NULL, MAXX INTEGER NULL, MINY INTEGER NULL, MAXY INTEGER NULL, PRIMARY KEY ( UID ) )" ;
                FSQLCommands[ 17 ] = "CREATE TABLE INDEX_LINES_S1 ( UID INTEGER NOT NULL, MINX INTEGER NULL, MAXX INTEGER NULL, MINY INTEGER NULL, MAXY INTEGER NULL, PRIMARY KEY ( UID ) )" ;
                FSQLCommands[ 18 ] = "CREATE TABLE INDEX_PATCHING_S1 ( UID INTEGER NOT NULL, MINX INTEGER NULL, MAXX INTEGER NULL, MINY INTEGER NULL, MAXY INTEGER NULL, PRIMARY KEY ( UID ) )" ;
                FSQLCommands[ 19 ] = "CREATE TABLE INDEX_POLYGONS_S1 ( UID INTEGER NOT NULL, MINX INTEGER NULL, MAXX INTEGER NULL, MINY INTEGER NULL, MAXY INTEGER NULL, PRIMARY KEY ( UID ) )" ;
                FSQLCommands[ 20 ] = "CREATE INDEX INDEX_POINTS_MINX_S1 ON INDEX_POINTS_S1 ( MINX, UID )" ;
                FSQLCommands[ 21 ] = "CREATE INDEX INDEX_MULTIPOINTS_MINX_S1 ON INDEX_MULTIPOINTS_S1 ( MINX, UID )" ;
                FSQLCommands[ 22 ] = "CREATE INDEX INDEX_LINES_MINX_S1 ON INDEX_LINES_S1 ( MINX, UID )" ;
                FSQLCommands[ 23 ] = "CREATE INDEX INDEX_PATCHING_MINX_S1 ON INDEX_PATCHING_S1 ( MINX, UID )" ;
                FSQLCommands[ 24 ] = "CREATE INDEX INDEX_POLYGONS_MINX_S1 ON INDEX_POLYGONS_S1 ( MINX, UID )" ;
                // Shared feature tables carrying a GEOM_TYPE code next to the geometry;
                // macroMasterCreate executes these entries inside its error-tolerant blocks.
                FSQLCommands[ 25 ] = "CREATE TABLE POINTS ( UID INTEGER NOT NULL, GEOM_TYPE SMALLINT NOT NULL, GEOMETRY IMAGE NOT NULL, PRIMARY KEY ( UID ) )" ;
                FSQLCommands[ 26 ] = "CREATE TABLE MULTIPOINTS ( UID INTEGER NOT NULL, GEOM_TYPE SMALLINT NOT NULL, GEOMETRY IMAGE NOT NULL, PRIMARY KEY ( UID ) )" ;
                FSQLCommands[ 27 ] = "CREATE TABLE LINES ( UID INTEGER NOT NULL, GEOM_TYPE SMALLINT NOT NULL, GEOMETRY IMAGE NOT NULL, PRIMARY KEY ( UID ) )" ;
                FSQLCommands[ 28 ] = "CREATE TABLE PATCHING ( UID INTEGER NOT NULL, GEOM_TYPE SMALLINT NOT NULL, GEOMETRY IMAGE NOT NULL, PRIMARY KEY ( UID ) )" ;
                FSQLCommands[ 29 ] = "CREATE TABLE POLYGONS ( UID INTEGER NOT NULL, GEOM_TYPE SMALLINT NOT NULL, GEOMETRY IMAGE NOT NULL, PRIMARY KEY ( UID ) )" ;
                FSQLCommands[ 30 ] = "alter table POLYGONS DROP GEOM_TYPE" ;
                // Feature table templates. macroTableCreate picks 31 for point, multipoint and
                // other types, 32 (with LENGTH) for arcs and 33 (with LENGTH and AREA) for
                // polygons; macroShapeUpdate fills LENGTH and AREA from the shape.
                FSQLCommands[ 31 ] = "CREATE TABLE ^TABLE^ ( UID INTEGER NOT NULL, GEOMETRY IMAGE NOT NULL, PRIMARY KEY ( UID ) )" ;
                FSQLCommands[ 32 ] = "CREATE TABLE ^TABLE^ ( UID INTEGER NOT NULL, GEOMETRY IMAGE NOT NULL, LENGTH DOUBLE NOT NULL, PRIMARY KEY ( UID ) )" ;
                FSQLCommands[ 33 ] = "CREATE TABLE ^TABLE^ ( UID INTEGER NOT NULL, GEOMETRY IMAGE NOT NULL, LENGTH DOUBLE NOT NULL, AREA DOUBLE NOT NULL, PRIMARY KEY ( UID ) )" ;
                // Template for the per-layer index table, created by macroTableCreate under the
                // name nameTableIndex.
                FSQLCommands[ 34 ] = "CREATE TABLE ^TABLE^ ( UID INTEGER NOT NULL, MINX INTEGER NULL,  MAXX INTEGER NULL, MINY INTEGER NULL, MAXY INTEGER NULL, PRIMARY KEY ( UID ) )" ;
                FSQLCommands[ 35 ] = "DROP TABLE ^TABLE^" ;
                // Looks up an extent by name; macroTableCreate passes nameDataset with single
                // quotes doubled.
                FSQLCommands[ 36 ] = "SELECT * FROM GEO_EXTENTS WHERE EXTENT_NAME = '^NAME^'";
                // Catalog probe run by macroConnect to find the geometry column of the table. If
                // it throws, the layer is treated as the new catalog version and writing is
                // disabled.
                FSQLCommands[ 37 ] = "SELECT probe.*, SQLColumns.COLUMN_NAME FROM ( SELECT * FROM INDEX_POINTS,  GEO_COLUMNS, GEO_COLPROPSxGEO_CBIND_GBA WHERE GEO_COLUMNS.F_GEOMETRY_COLUMN='^COLUMN^' AND GEO_COLUMNS.F_TABLE_NAME=GEO_COLPROPSxGEO_CBIND_GBA.F_TABLE_NAME AND GEO_COLUMNS.F_GEOMETRY_COLUMN=GEO_COLPROPSxGEO_CBIND_GBA.F_GEOMETRY_COLUMN AND GEO_COLUMNS.F_TABLE_NAME='^TABLE^' ) AS probe, SQLColumns WHERE SQLColumns.TABLE_NAME='^TABLE^' AND SQLColumns.INDEX_TYPE=1" ;
                // Used by setUp: joins every row of the layer table with the SQLColumns rows of
                // INDEX_TYPE 1 for that table. An empty result makes setUp report that the layer
                // does not exist.
                FSQLCommands[ 38 ] = "SELECT probe.*, SQLColumns.COLUMN_NAME as UID_NAME FROM ( SELECT * FROM ^TABLE^ ) AS probe, SQLColumns WHERE SQLColumns.TABLE_NAME='^TABLE^' AND SQLColumns.INDEX_TYPE=1" ;
                FSQLCommands[ 39 ] = "SELECT COUNT(*) FROM ^TABLE^" ;
                FSQLCommands[ 40 ] = "SELECT COUNT(*) FROM ^TABLE^0" ;
                // Maximum stored UID, read by macroUidLast from column exp_1.
                FSQLCommands[ 41 ] = "SELECT MAX(UID) FROM ^TABLE^";
                FSQLCommands[ 42 ] = "SELECT * FROM GEO_COLUMNS WHERE F_TABLE_NAME = '^TABLE^'";
                FSQLCommands[ 43 ] = "SELECT * FROM GEO_COLPROPSxGEO_CBIND_GBA WHERE F_TABLE_NAME = '^TABLE^'" ;
                FSQLCommands[ 44 ] = "SELECT * FROM ^TABLE^" ;
                // Filtered select used by prepareSelectCommand and by the index probe in setUp;
                // the filter text is inserted as given.
                FSQLCommands[ 45 ] = "SELECT * FROM ^TABLE^ WHERE ^FILTER^" ;
                // Single-record fetch used by macroFetchRecord, with the view, UID column and UID
                // value as arguments.
                FSQLCommands[ 46 ] = "SELECT * FROM ^FROM^ WHERE ^COLUMN^ = ^VALUE^";
                // Grid window query. cursorFirst passes the view, the index table and four cell
                // bounds, and rows are returned when their stored cell range overlaps that window,
                // so a shape touching the window is returned at least once.
                FSQLCommands[ 47 ] = "SELECT DISTINCT ^FROM^.* FROM ^FROM^, ^FROMIDX^ WHERE (^FROMIDX^.UID=^FROM^.UID AND ^FROMIDX^.MINX<=^MAXX^ AND ^FROMIDX^.MAXX>=^MINX^ AND ^FROMIDX^.MINY<=^MAXY^ AND ^FROMIDX^.MAXY>=^MINY^)" ;
                // Grid window query combined with an attribute filter and a join expression; used
                // when cursorFirst has both a spatial window and a filter that is not fullSearch.
                FSQLCommands[ 48 ] = "SELECT DISTINCT ^FROM^.* FROM ^FROM^, ^FROMIDX^ WHERE ^FILTER^ AND(^FROMIDX^.UID=^FROM^.UID AND ^FROMIDX^.MINX<=^MAXX^ AND ^FROMIDX^.MAXX>=^MINX^ AND ^FROMIDX^.MINY<=^MAXY^ AND ^FROMIDX^.MAXY>=^MINY^) ORDER BY ^ORDER^" ;
                FSQLCommands[ 49 ] = "SELECT ^FROM^.* FROM ^FROM^" ;
                // Join of the view with the index table; cursorFirst passes the view, the index
                // table and the join expression chosen from JoinPrimary.
                FSQLCommands[ 50 ] = "SELECT DISTINCT ^FROM^.* FROM ^FROM^, ^FROMIDX^ WHERE ^FROMIDX^.UID=^ORDER^ ORDER BY ^ORDER^" ;
                FSQLCommands[ 51 ] = "SELECT DISTINCT ^FROM^.* FROM ^FROM^, ^FROMIDX^ WHERE ^FILTER^ AND ^FROMIDX^.UID=^ORDER^ ORDER BY ^ORDER^" ;
                // Row deletion by one column value, used by macroShapeDelete for the feature row
                // and for the index row.
                FSQLCommands[ 52 ] = "DELETE FROM ^TABLE^ WHERE ^WHERE^ = ^VALUE^" ;
                // Empties a whole table; macroMasterUpdate runs it on the index table before
                // rebuilding it.
                FSQLCommands[ 53 ] = "DELETE FROM ^TABLE^" ;
                // Copies CRS and offset settings of a table's GEO_COLUMNS row into a named extent.
                FSQLCommands[ 54 ] = "INSERT INTO GEO_EXTENTS ( EXTENT_NAME, CRS_WKT, FALSE_X, FALSE_Y, XY_SCALE, FALSE_Z, Z_SCALE, FALSE_M, M_SCALE ) SELECT '^NAME^', CRS_WKT, FALSE_X, FALSE_Y, XY_SCALE, FALSE_Z, Z_SCALE, FALSE_M, M_SCALE FROM GEO_COLUMNS WHERE F_TABLE_NAME='^TABLE^'" ;
                FSQLCommands[ 55 ] = "DELETE FROM ^TABLE^0" ;
                FSQLCommands[ 56 ] = "DELETE FROM ^TABLE^" ;
                FSQLCommands[ 57 ] = "DELETE FROM ^TABLE^0S1" ;
                FSQLCommands[ 58 ] = "DELETE FROM ^TABLE^S1" ;
                FSQLCommands[ 59 ] = "DELETE FROM ^TABLE^0S1S1" ;
                // Rewrites the shape type code, extent and grid parameters of the layer's
                // properties row. macroMasterUpdate passes nine arguments, with the table name
                // last.
                FSQLCommands[ 60 ] = "UPDATE GEO_COLPROPSxGEO_CBIND_GBA SET SHAPE_TYPE=^STYPE^, MIN_X=^XMIN^, MIN_Y=^YMIN^, MAX_X=^XMAX^, MAX_Y=^YMAX^, ORIGIN_X=^XORG^, ORIGIN_Y=^YORG^, GRID_SIZE=^GRID^ WHERE F_TABLE_NAME='^TABLE^'" ;
                // Fragments for prepareUpdateCommand: entry 62 is the UPDATE statement, and entry
                // 61 is the fixed SET list used when the target is the layer table.
                FSQLCommands[ 61 ] = "^FIELD_NAME4^=^FIELD_NAME6^" ;
                FSQLCommands[ 62 ] = "UPDATE ^FIELD_NAME1^ SET ^FIELD_NAME2^ WHERE ^FIELD_NAME3^=^FIELD_NAME5^" ;
                // Fallback GEO_COLUMNS insert that macroTableCreate executes when appending
                // through table slot 0 fails.
                FSQLCommands[ 63 ] = "INSERT INTO GEO_COLUMNS ( F_TABLE_NAME, F_GEOMETRY_COLUMN, CRS_WKT, FALSE_X, FALSE_Y, XY_SCALE, FALSE_Z, Z_SCALE, FALSE_M, M_SCALE ) VALUES ( '^GEO_COLUMNS_NAME^', 'GEOMETRY', '^CRS_WKT^', ^FALSE_X^, ^FALSE_Y^, ^XY_SCALE^, ^FALSE_Z^, ^Z_SCALE^, ^FALSE_M^, ^M_SCALE^ )" ;
                // Registers the defaults for a dataset as a named extent by copying an existing
                // GEO_COLUMNS row with the given SRID.
                FSQLCommands[ 64 ] = "INSERT INTO GEO_EXTENTS ( EXTENT_NAME, CRS_WKT, FALSE_X, FALSE_Y, XY_SCALE, FALSE_Z, Z_SCALE, FALSE_M, M_SCALE ) SELECT '^NAME^', CRS_WKT, FALSE_X, FALSE_Y, XY_SCALE, FALSE_Z, Z_SCALE, FALSE_M, M_SCALE FROM GEO_COLUMNS WHERE SRID=^SRID^ AND GEO_COLUMNS.F_TABLE_NAME<>'^TABLE^' GROUP BY SRID, CRS_WKT, FALSE_X, FALSE_Y, XY_SCALE, FALSE_Z, Z_SCALE, FALSE_M, M_SCALE, SRID, AUTH_SRID" ;
                // Copies CRS and offset settings from an existing GEO_COLUMNS row to register a
                // new table when no dataset name is given.
                FSQLCommands[ 65 ] = "INSERT INTO GEO_COLUMNS ( F_TABLE_NAME, F_GEOMETRY_COLUMN, CRS_WKT, FALSE_X, FALSE_Y, XY_SCALE, FALSE_Z, Z_SCALE, FALSE_M, M_SCALE, SRID, AUTH_SRID, AUTH_NAME ) SELECT '^GEO_COLUMNS_NAME^', 'GEOMETRY', CRS_WKT, FALSE_X, FALSE_Y, XY_SCALE, FALSE_Z, Z_SCALE, FALSE_M, M_SCALE, SRID, AUTH_SRID, AUTH_NAME FROM GEO_COLUMNS WHERE ^WHERE^ = 0" ;
                // Copies the settings stored for a named extent into a new GEO_COLUMNS row,
                // linking the new table to that extent.
                FSQLCommands[ 66 ] = "INSERT INTO GEO_COLUMNS ( F_TABLE_NAME, F_GEOMETRY_COLUMN, CRS_WKT, FALSE_X, FALSE_Y, XY_SCALE, FALSE_Z, Z_SCALE, FALSE_M, M_SCALE, SRID, AUTH_SRID, AUTH_NAME ) SELECT '^GEO_COLUMNS_NAME^', 'GEOMETRY', CRS_WKT, FALSE_X, FALSE_Y, XY_SCALE, FALSE_Z, Z_SCALE, FALSE_M, M_SCALE, SRID, AUTH_SRID, AUTH_NAME FROM GEO_EXTENTS WHERE EXTENT_NAME='^WHERE^'" ;
                // Three inserts into the properties table: 67 with zeroed Z/M flags and ranges, 69
                // with full Z/M values, and 68 with flags only. macroTableCreate runs 67 first,
                // then tries 69 and falls back to 68.
                FSQLCommands[ 67 ] = "INSERT INTO GEO_COLPROPSxGEO_CBIND_GBA ( F_TABLE_NAME, SHAPE_TYPE, MIN_X, MIN_Y, MAX_X, MAX_Y, ORIGIN_X, ORIGIN_Y, GRID_SIZE, SRID,  HAS_Z, HAS_M, MIN_Z, MAX_Z, MIN_M, MAX_M ) VALUES ( '^GEO_COLUMNS_NAME^', ^SHAPE_TYPE^, ^MIN_X^, ^MIN_Y^, ^MAX_X^, ^MAX_Y^, ^ORIGIN_X^, ^ORIGIN_Y^, ^GRID_SIZE^, ^SRID^, 0, 0, 0, 0, 0, 0 )" ;
                FSQLCommands[ 68 ] = "INSERT INTO GEO_COLPROPSxGEO_CBIND_GBA ( F_TABLE_NAME, SHAPE_TYPE, MIN_X, MIN_Y, MAX_X, MAX_Y, ORIGIN_X, ORIGIN_Y, GRID_SIZE, SRID,  HAS_Z, HAS_M ) VALUES ( '^GEO_COLUMNS_NAME^', ^SHAPE_TYPE^, ^MIN_X^, ^MIN_Y^, ^MAX_X^, ^MAX_Y^, ^ORIGIN_X^, ^ORIGIN_Y^, ^GRID_SIZE^, ^SRID^, ^HAS_Z^, ^HAS_M^ )" ;
                FSQLCommands[ 69 ] = "INSERT INTO GEO_COLPROPSxGEO_CBIND_GBA ( F_TABLE_NAME, SHAPE_TYPE, MIN_X, MIN_Y, MAX_X, MAX_Y, ORIGIN_X, ORIGIN_Y, GRID_SIZE, SRID,  HAS_Z, HAS_M, MIN_Z, MAX_Z, MIN_M, MAX_M ) VALUES ( '^GEO_COLUMNS_NAME^', ^SHAPE_TYPE^, ^MIN_X^, ^MIN_Y^, ^MAX_X^, ^MAX_Y^, ^ORIGIN_X^, ^ORIGIN_Y^, ^GRID_SIZE^, ^SRID^, ^HAS_Z^, ^HAS_M^, ^MIN_Z^, ^MAX_Z^, ^MIN_M^, ^MAX_M^ )" ;
                // Registers a column in SQLColumns. macroTableCreate and macAddField pass seven
                // arguments: the column name three times, then three integer flags, then the table
                // name.
                FSQLCommands[ 70 ] = "insert into SQLColumns (COLUMN_NAME,INDEX_TYPE,UPPER_CASE,IGNORE_CASE,TABLE_NAME) values ('^COLUMN_NAME^',^INDEX_TYPE^,^UPPER_CASE^,^IGNORE_CASE^,'^TABLE_NAME^')"  ;
                // Base column lists that prepareAppendCommand places ahead of the field names it
                // appends: 73/74 for points, 75/76 for arcs, 71/72 for other types and 77/78 for
                // the index table.
                FSQLCommands[ 71 ] = "alter table POINTS add ^FIELD_NAME^ integer" ;
                FSQLCommands[ 72 ] = "alter table POINTS add ^FIELD_NAME^ double precision" ;
                FSQLCommands[ 73 ] = "alter table POINTS add ^FIELD_NAME^ char(^FIELD_LENGTH^)" ;
                FSQLCommands[ 74 ] = "alter table POINTS add ^FIELD_NAME^ image" ;
                FSQLCommands[ 75 ] = "alter table LINES add ^FIELD_NAME^ integer" ;
                FSQLCommands[ 76 ] = "alter table LINES add ^FIELD_NAME^ double precision" ;
                FSQLCommands[ 77 ] = "alter table ^TABLE^S1S1 add ^FIELD_NAME^ integer" ;
                FSQLCommands[ 78 ] = "alter table ^TABLE^S1S1 add ^FIELD_NAME^ double precision" ;
                FSQLCommands[ 79 ] = "DELETE FROM GEO_COLUMNS WHERE F_GEOMETRY_COLUMN<>'GEOMETRY'" ;
                // Generic INSERT built by prepareAppendCommand from the table name, the column
                // list and the value list.
                FSQLCommands[ 80 ] = "INSERT INTO ^TABLE^ ( ^FIELDS1^ ) VALUES ( ^FIELDS2^ )" ;
                // Column drop and type-change statements, chosen by macroTableAlter from field
                // type, width and decimals.
                FSQLCommands[ 81 ] = "alter table ^TABLE^ DROP ^FIELD^" ;
                FSQLCommands[ 82 ] = "alter table ^TABLE^ alter ^FIELD^ varchar(^FIELD_WIDTH^)" ;
                FSQLCommands[ 83 ] = "alter table ^TABLE^ alter ^FIELD^ varchar(254)" ;
                FSQLCommands[ 84 ] = "alter table ^TABLE^ alter ^FIELD^ char(^FIELD_WIDTH^)" ;
                FSQLCommands[ 85 ] = "alter table ^TABLE^ alter ^FIELD^ long varchar" ;
                FSQLCommands[ 86 ] = "alter table ^TABLE^ alter ^FIELD^ image" ;
                FSQLCommands[ 87 ] = "alter table ^TABLE^ alter ^FIELD^ integer" ;
                FSQLCommands[ 88 ] = "alter table ^TABLE^ alter ^FIELD^ double precision" ;
                // Lists the names of all stored extents.
                FSQLCommands[ 89 ] = "SELECT EXTENT_NAME FROM GEO_EXTENTS";
                // WHERE fragments: 90 compares one column with a value in prepareFilterUid, and 91
                // is the UID window that GetShape's fallback query uses.
                FSQLCommands[ 90 ] = "WHERE ^FIELD^ = ^VALUE^";
                FSQLCommands[ 91 ] = "WHERE ^UID^ < ^UIDVAL^ AND  ^UIDNEW^ >= ^UIDNEWVAL^";
                // Project settings queries on zz_project_definition for the field width and the
                // geometry support limit.
                FSQLCommands[ 92 ] = "SELECT TO_NUMBER(PD_PROPERTY_VALUE) as PWIDTH FROM zz_project_definition WHERE PD_PROPERTY_NAME='prop_ESRI_fieldWidth'" ;
                FSQLCommands[ 93 ] = "SELECT TO_NUMBER(PD_PROPERTY_VALUE) as PLIMIT FROM zz_project_definition WHERE PD_PROPERTY_NAME='prop_ESRI_geomSupportLimit'" ;
                // Layer catalog listing used by GetAvailableLayers and returned by TableMaster.
                // Its columns are read by position, the name first and the type second, restricted
                // to types 0 to 3.
                FSQLCommands[ 94 ] = "SELECT name AS Layer, type AS LayerType FROM zz_general_catalog WHERE type BETWEEN 0 AND 3 ORDER BY name" ;
                // Cell-bound column names of the index table, used as field names when writing
                // index rows in macroMasterUpdate and macroShapeUpdate.
                FSQLCommands[ 95 ] = "MINX" ;
                FSQLCommands[ 96 ] = "MAXX" ;
                FSQLCommands[ 97 ] = "MINY" ;
                FSQLCommands[ 98 ] = "MAXY" ;
                // Extent and grid column names that setUp reads from the layer query.
                FSQLCommands[ 99 ] = "MIN_X" ;
                FSQLCommands[100 ] = "MAX_X" ;
                FSQLCommands[101 ] = "MIN_Y" ;
                FSQLCommands[102 ] = "MAX_Y" ;
                FSQLCommands[103 ] = "ORIGIN_X" ;
                FSQLCommands[104 ] = "ORIGIN_Y" ;
                FSQLCommands[105 ] = "GRID_SIZE" ;
                // Column names read from catalog rows: SHAPE_TYPE in setUp, F_GEOMETRY_COLUMN and
                // COLUMN_NAME in macroConnect.
                FSQLCommands[106 ] = "SHAPE_TYPE" ;
                FSQLCommands[107 ] = "F_GEOMETRY_COLUMN" ;
                FSQLCommands[108 ] = "COLUMN_NAME" ;
                // Default UID column name. It is used whenever nameColumnUID is empty, to read the
                // UID field value in macroShapeUpdate, and to register the UID column in
                // macroTableCreate.
                FSQLCommands[109 ] = "UID" ;
                // UID column of the index table, used by prepareFilterUid, macroShapeDelete and
                // all index row writes.
                FSQLCommands[110 ] = "UID0" ;
                // Fixed geometry column name returned by getCmdGEOMETRY.
                FSQLCommands[111 ] = "GEOMETRY" ;
                // Template for nameTableIndex; macroConnect passes the table name, the geometry
                // column name and this entry itself as arguments.
                FSQLCommands[112 ] = "MTABLE0";
                // Column name for aggregate results: nCnt and idxCount from entry 43, the maximum
                // UID from entry 41, and the srId fallback from entry 42.
                FSQLCommands[113 ] = "exp_1";
                // Geometry name used as the fallback geometry column, registered in SQLColumns and
                // written into the properties rows.
                FSQLCommands[114 ] = "GEOMETRY";
                // LENGTH and AREA columns that macroShapeUpdate fills for arcs and polygons.
                FSQLCommands[115 ] = "LENGTH";
                FSQLCommands[116 ] = "AREA";
                // Alias of the derived table in entries 37 and 38; getCmdGEOUID(1) joins it with
                // the UID name.
                FSQLCommands[117 ] = "probe";
                // SRID column name, read back after the GEO_COLUMNS append in macroTableCreate and
                // from the layer query in setUp.
                FSQLCommands[118 ] = "SRID";
                FSQLCommands[119 ] = "SRID";
                // GEO_COLUMNS column names that macroTableCreate writes and setUp reads; CRS_WKT
                // also sets the layer coordinate system.
                FSQLCommands[120 ] = "CRS_WKT";
                FSQLCommands[121 ] = "FALSE_X";
                FSQLCommands[122 ] = "FALSE_Y";
                FSQLCommands[123 ] = "FALSE_Z";
                FSQLCommands[124 ] = "FALSE_M";
                FSQLCommands[125 ] = "XY_SCALE";
                FSQLCommands[126 ] = "Z_SCALE";
                FSQLCommands[127 ] = "M_SCALE";
                // Index creation templates used by macroMasterCreate and macroTableCreate, each
                // filled with three arguments.
                FSQLCommands[128 ] = "CREATE INDEX idx_^F_TABLE_NAME^_^F_GEOMETRY_COLUMN^_FALSE_X ON ^TABLE^ ( FALSE_X )";
                FSQLCommands[129 ] = "CREATE INDEX idx_^TABLE^_^F_GEOMETRY_COLUMN^_FALSE_Y ON ^TABLE^ ( FALSE_Y )";
                FSQLCommands[130 ] = "CREATE INDEX idx_^TABLE^_^F_GEOMETRY_COLUMN^_XY_SCALE ON ^TABLE^ ( XY_SCALE )";
                FSQLCommands[131 ] = "CREATE INDEX idx_^TABLE^_^F_GEOMETRY_COLUMN^_FALSE_Z ON ^TABLE^ ( FALSE_Z )";
            #endregion            
            #region ![\\\#COMMANDLIST////]!
                // Closes the list that initializeCommandList opened above.
                finalizeCommandList();
            #endregion
        }

        /// <summary>
        ///   Get SQL query command to find geo columns.
        /// </summary>
        /// <param name="_id">
        ///   id number
        /// </param>
        /// <returns>
        ///   results of the query.
        /// </returns>
        protected string getCmdGEOUID(
            int _id
        ) {
            // Id 0 gives the bare UID column name and id 1 gives "probe.*, UID"; any other id
            // returns null. cursorFirst substitutes form 1 for the GEOMETRY token and compares
            // JoinPrimary with both forms.
            switch ( _id ) {
                case 0 : return getCmd( 109 );
                case 1 : return getCmd( 117 ) + ".*, " + getCmd( 109 );
                default: return null;
            }
        }

        /// <summary>
        ///   Get SQL query command to find geo type of shape.
        /// </summary>
        /// <returns>
        ///   results of the query.
        /// </returns>
        protected string getCmdSHAPETYPE() {
            // Entry 106, the SHAPE_TYPE column that setUp maps to the default shape type.
            return getCmd( 106 );
        }

        /// <summary>
        ///   Get SQL query command to find min X from shape extent.
        /// </summary>
        /// <returns>
        ///   results of the query.
        /// </returns>
        protected string getCmdXMIN() {
            // Entry 95 is MINX, the index table column, not MIN_X of the properties table (entry
            // 99).
            return getCmd( 95 );
        }

        /// <summary>
        ///   Get SQL query command to find min Y from shape extent.
        /// </summary>
        /// <returns>
        ///   results of the query.
        /// </returns>
        protected string getCmdYMIN() {
            // Entry 97 is MINY of the index table, not MIN_Y of the properties table (entry 101).
            return getCmd( 97 );
        }

        /// <summary>
        ///   Get SQL query command to find geo column.
        /// </summary>
        /// <returns>
        ///   results of the query.
        /// </returns>
        protected string getCmdGEOMETRY() {
            // Entry 111 is always the literal GEOMETRY, independent of the nameColumnGeometry
            // resolved at connect time.
            return getCmd( 111 );
        }

        /// <summary>
        ///   Prepare command to create append shape to the table.
        /// </summary>
        /// <param name="_table"> table name</param>
        /// <param name="_type"> Shape type</param>
        /// <returns>
        ///   SQL commands results
        /// </returns>
        protected string prepareAppendCommand(
            string _table   ,
            DRAROVEL_ShapeType  _type
        ) {
            #region ![\\\#PREPAREAPPENDCOMMAND////]!

                    int fnt ;
                    string flist1 ;
                    string flist2 ;

                    // Both lists stay null for a table that is neither the index table nor the
                    // layer table, so the INSERT receives empty column and value lists.
                    flist1 = null ;
                    flist2 = null ;
                    // The index table gets the fixed lists from entries 77 and 78. The layer table
                    // gets a base list chosen by shape type, followed by every field whose lowest
                    // Flags bit is set.
                    if ( _table == nameTableIndex ) {
                        flist2 = getCmd( 77 );
                        flist1 = getCmd( 78 );
                    } else if ( _table == Table ) {
                        // Points use entries 73/74, arcs 75/76, and every other type, including
                        // multipoint and polygon, uses 71/72.
                        if ( _type == DRAROVEL_ShapeType.gisShapeTypePoint ) {
                            flist2 = getCmd( 73 );
                            flist1 = getCmd( 74 );
                        } else if ( _type == DRAROVEL_ShapeType.gisShapeTypeArc ) {
                            flist2 = getCmd( 75 );
                            flist1 = getCmd( 76 );
                        } else {
                            flist2 = getCmd( 71 );
                            flist1 = getCmd( 72 );
                        }
                        // Only fields with the lowest Flags bit set are written. Each adds its
                        // export name to the column list and the same name with a leading colon to
                        // the value list, so base lists L2 and L1 with flagged fields A and B
                        // become L2,A,B and L1,:A,:B.
                        for ( fnt = 0 ; fnt <= Fields.Count - 1 ; fnt++ ) {
                            if( ( 1 & (int)FieldInfo( fnt ).Flags ) == 0 ) continue;
                            if ( ! IsStringEmpty( flist2 ) ) flist2 += "," ;
                            flist2 += FieldInfo( fnt ).ExportName ;
                            if ( ! IsStringEmpty( flist1 ) ) flist1 += "," ;
                            flist1 += ":" + FieldInfo( fnt ).ExportName ;
                        }
                    }

                    // The INSERT template receives the table name, the column list and the value
                    // list, in that order.
                    return  Format(getCmd( 80 ),
                                   new object[]{ _table, flist2, flist1}
                            );
            #endregion
        }

        /// <summary>
        ///   Prepare command to update shape to the table.
        /// </summary>
        /// <param name="_table"> table name</param>
        /// <param name="_column"> geometry column</param>
        /// <returns>
        ///   SQL commands results
        /// </returns>
        protected string prepareUpdateCommand(
            string _table ,
            string _column
        ) {
            #region ![\\\#PREPAREUPDATECOMMAND////]!
                int fnt;
                string attr;

                attr = "";
                // For the layer table the SET list is the fixed entry 61. For any other table it
                // is built from the flagged fields as NAME=:NAME pairs joined by commas, so fields
                // A and B give A=:A,B=:B.
                if ( _table == Table ) {
                    attr = getCmd( 61 );
                } else {
                    for ( fnt = 0 ; fnt <= Fields.Count - 1 ; fnt++ ) {
                        if( ( 1 & (int)FieldInfo( fnt ).Flags ) == 0 ) continue;
                        if ( !IsStringEmpty( attr ) ) attr +=   "," ;
                        attr += FieldInfo( fnt ).ExportName +
                                 "=" + ":" + FieldInfo( fnt ).ExportName ;
                    }
                }

                // Arguments are the table name, the SET list and the key column name twice.
                return  Format(getCmd(62)
                                ,
                                new object[]{ _table, attr, _column, _column }
                        );
            #endregion
        }

        /// <summary>
        ///   Prepare command to select shape from the table with optional additional where.
        /// </summary>
        /// <param name="_table"> table name</param>
        /// <param name="_filter"> optional filter</param>
        /// <returns>
        ///   SQL commands results
        /// </returns>
        protected string prepareSelectCommand(
            string _table ,
            string _filter
        ) {
            // An empty filter selects the whole table through entry 44; otherwise entry 45 inserts
            // the filter into the WHERE clause as given.
            if ( !IsStringEmpty( _filter ) ) {
                return Format(getCmd( 45 ), new object[] { _table, _filter });
            } else {
                return Format(getCmd( 44 ), new object[] { _table });
            }
        }

        /// <summary>
        ///   Prepare command to filter shapes by their UID.
        /// </summary>
        /// <param name="_table"></param>
        /// <param name="_uid"></param>
        /// <returns>
        ///   SQL commands results
        /// </returns>
        protected string prepareFilterUid(
            string _table,
            int _uid
        ) {
            #region ![\\\#PREPAREFILTERUID////]!
                // The key column depends on the table: the layer table uses nameColumnUID, or the
                // default UID name when that is empty; the index table uses UID0; any other table
                // yields an empty string.
                if ( _table == Table ) {
                    if( IsStringEmpty( nameColumnUID ) ) {
                        // For uid 7 on the layer table with no resolved UID column, entry 90 is
                        // filled with UID and 7.
                        return Format(getCmd( 90 ), new object[] { getCmd( 109 ), _uid });
                    } else {
                        return Format(getCmd( 90 ), new object[] { nameColumnUID, _uid });
                    }
                } else if ( _table == nameTableIndex ) {
                    return Format(getCmd( 90 ), new object[] { getCmd( 110 ), _uid });
                } else {
                    return "";
                }
            #endregion
        }

        /// <inheritdoc/>
        protected override void macroConnect()
        {
            #region ![\\\#MACROCONNECT////]!
                // Holds the cleaned directory of Path, or an empty string when Path is empty.
                string pth  ; // Read only layer
                // Previous working directory; it stays empty unless the directory was switched,
                // which tells the finally block whether to restore it.
                string cwd  ; // Read only layer

                // Connection preparation comes first; the Layer parameter is read only after it.
                initializeConnect(true) ;
                // The Layer parameter may hold TABLE or TABLE;EXTENT; parseConfigLayerName splits
                // it below.
                nameLayer = FSQLParameters.get_Values( "Layer" ) ;

                // Only a connection for which oGisDb reports IsMsJet is accepted; any other raises
                // an unsupported-dialect error that names the vendor from the dialect list.
                if( ! oGisDb.IsMsJet )
                    throw  new EGIS_Exception( LorlaRel.NDK.__Global._rsrc( ref GIS_RS_ERR_UNSUPPORTEDDIALECT ),
                                               FSQLDialectList.get_Values( "Vendor" ), 0 );

               parseConfigLayerName() ;

               // A relative Path is made absolute and reduced to its directory part; an empty Path
               // leaves pth empty so the working directory is not changed.
               if( !IsStringEmpty( Path ) )
                   pth = GetFilePath( LorlaRel.NDK.__Global.GetPathAbsolute( "", Path ) ) ; // clean up path
               else
                   pth = "" ;

               cwd = "";
               // When that directory exists, the working directory is switched to it for the
               // connection and restored in the finally block below.
               if( ( !IsStringEmpty( pth ) ) && DirectoryExists( pth ) ) {
                    GetDir( 0, ref cwd ) ;
                    ChDir( pth ) ;
               }

               try {
                    // Connects with the SQL parameters; any failure from here on is rethrown below
                    // as a layer SQL error.
                    oGisDb.sqlConnect( FSQLParameters ) ;
                    try {
                        // Probes the catalog for the geometry column of this table. Success marks
                        // the old catalog version; any exception closes the query and marks the
                        // new version, which makes the writing operations return at once.
                        oGisDb.sqlQueryOpen( Format(getCmd( 37 ),
                                                    new object[] { Table }),
                                             0
                                       ) ;
                        if ( !oGisDb.sqlQueryEof( 0 ) ) {
                            nameColumnGeometry = LorlaRel.NDK.__Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 107 ), 0 ) ) ;
                        }
                        oGisDb.sqlQueryClose(0);
                        isNewVersion = false;
                    } catch( Exception ) {
                        oGisDb.sqlQueryClose(0);
                        isNewVersion = true;
                    }
                    // Falls back to GEOMETRY (entry 114) when the probe returned no row or an
                    // empty name.
                    if ( IsStringEmpty(nameColumnGeometry) ) {
                        nameColumnGeometry = getCmd( 114 );
                    }

                    // The GEOMETRY macro in the dialect list becomes the resolved column name, or
                    // is removed when the name is GEOMETRY itself; see updateDialectList.
                    updateDialectList("GEOMETRY", nameColumnGeometry );

                    try {
                        // Runs entry 40 with the table and geometry column and takes COLUMN_NAME
                        // from the first row as the UID column. An exception or an empty result
                        // leaves nameColumnUID unchanged, and an empty value then falls back to
                        // entry 109.
                        oGisDb.sqlQueryOpen( Format(getCmd( 40 ),
                                                    new object[] { Table, nameColumnGeometry }),
                                             0
                                       ) ;
                        if ( !oGisDb.sqlQueryEof( 0 ) ) {
                            nameColumnUID = LorlaRel.NDK.__Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 108 ), 0 ) ) ;
                        }
                        oGisDb.sqlQueryClose(0);
                    } catch( Exception ) {
                        oGisDb.sqlQueryClose(0);
                    }
                    if ( IsStringEmpty(nameColumnUID) ) {
                        nameColumnUID = getCmd( 109 );
                    }

                    // The UNIQUEID macro follows the same rule as GEOMETRY above.
                    updateDialectList("UNIQUEID", nameColumnUID );

                    // The command list is prepared again once the column names and dialect entries
                    // are resolved, before nameTableIndex is derived from it.
                    prepareCommandList();

                    // nameTableIndex is built from entry 112 with the table name, the geometry
                    // column name and entry 112 itself as arguments.
                    nameTableIndex = Format(getCmd( 112 ),
                                                    new object[] { Table,
                                                                   nameColumnGeometry,
                                                                   getCmd( 112 ) });

                } catch( Exception exception ){
                    // Every failure is rethrown as a layer SQL error that carries the table name
                    // when Path is empty, or GetSafeSQLPath(Path) otherwise, followed by the
                    // original message.
                    if( IsStringEmpty( Path ) ) {
                        throw new EGIS_Exception( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_ERR_LAYERSQLERROR ),
                                                  Format("{0} {1}", new object[] { Table,
                                                              exception.Message }
                                                              ),
                                                  0 );
                    } else {
                        throw new EGIS_Exception( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_ERR_LAYERSQLERROR ),
                                                  Format( "{0} {1}", new object[] {
                                                              GetSafeSQLPath( Path ),
                                                              exception.Message }
                                                              ),
                                                  0 );
                     }
                } finally {
                    // Restores the previous working directory whether connecting succeeded or
                    // failed.
                    if( !IsStringEmpty( cwd ) )
                        ChDir( cwd ) ;
                }
            #endregion
        }

        /// <inheritdoc/>
        protected override void macroDisconnect()
        {
            // Counterpart of macroConnect. Build, ImportLayer and GetAvailableLayers call it in
            // finally blocks once their work is done.
            oGisDb.sqlDisconnect();
        }

        /// <inheritdoc/>
        protected override void macroUpdateStart()
        {
            // Clearing lastUid forces the first imported shape of this update to query the current
            // maximum UID from the table.
            lastUid = -1;
            // Starts the global transaction that macroUpdateEnd commits; macroShapeUpdate nests
            // its own update transactions inside it.
            oGisDb.sqlTransactGlobalUpdateStart();
        }

        /// <inheritdoc />
        protected override void macroUpdateEnd()
        {
            // Both table slots are closed before committing: slot 0 holds feature rows and slot 1
            // index rows opened by sqlTableAppend or sqlTableOpenWrite.
            oGisDb.sqlTableClose( 0 ) ;
            oGisDb.sqlTableClose( 1 ) ;
            oGisDb.sqlTransactGlobalUpdateCommit();
        }

        /// <summary>
        ///   Create master index.
        /// </summary>
        virtual protected void macroMasterCreate()
        {
            #region ![\\\#MACROMASTERCREATE////]!
                // Read-only layers never touch the schema.
                if ( IsReadOnly ) return;

                // Each CREATE statement and its index statements sit in their own try block with
                // an empty catch, so an existing table or index does not stop the remaining
                // blocks. The restructure transaction is committed in the finally block whatever
                // happened.
                oGisDb.sqlTransactRestructStart();
                try {
                    try {
                        // The catalog and properties tables come first, then the index tables and
                        // their S1 variants, then the shared feature tables. A failing statement
                        // skips only the rest of its own block.
                        oGisDb.sqlExec( getCmd( 0 ) ) ;
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "GEO_COLUMNS", "FALSE_X", "FALSE_X" }
                                        )
                        ) ;
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( getCmd( 1 ) ) ;
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                             new object[]{ "GEO_EXTENTS", "FALSE_X", "EXTENT_NAME" }
                                      )
                                ) ;
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( getCmd( 2 ) ) ;
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "GEO_COLPROPSxGEO_CBIND_GBA", "MIN_X", "F_TABLE_NAME" }
                                        )
                        ) ;
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( getCmd( 3 ) ) ;
                        oGisDb.sqlExec( Format(getCmd( 128 ),
                                               new object[]{ "GEO_PROPSxGEO_BIND_GBA", "GEOM_TYPE", "GEOM_TYPE" }
                                        )
                        ) ;
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( getCmd( 4 ) ) ;
                        oGisDb.sqlExec( Format(getCmd( 128 ),
                                               new object[]{ "GEO_PROPSxGEO_BIND_ASA_S1", "GEOM_TYPE", "GEOM_TYPE"}
                                        )
                        ) ;
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( getCmd(  5 ) ) ;
                        oGisDb.sqlExec( Format(getCmd( 131 ),
                                               new object[]{ "INDEX_POINTS", "INDEX_POINTS_MINX", "INDEX_POINTS" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_POINTS", "INDEX_POINTS", "MINX" }
                                        )
                        ) ;
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( getCmd(  6 ) ) ;
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_MULTIPOINTS",  "INDEX_MULTIPOINTS", "MINX" }
                                        )
                        ) ;
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( getCmd(  7) ) ;
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_LINES", "INDEX_LINES_MINX", "INDEX_LINES" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_LINES", "INDEX_LINES", "MINX" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_LINES", "INDEX_LINES", "UID" }
                                        )
                        ) ;
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( getCmd(  8) ) ;
                        oGisDb.sqlExec( Format(getCmd( 130 ),
                                               new object[]{ "INDEX_PATCHING", "INDEX_PATCHING_MINX", "INDEX_PATCHING" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 130 ),
                                               new object[]{ "INDEX_PATCHING", "INDEX_PATCHING", "MINX" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_PATCHING", "INDEX_PATCHING", "MINX" }
                                        )
                        ) ;
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( getCmd(  9) ) ;
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_POLYGONS", "INDEX_POLYGONS_MINX", "INDEX_POLYGONS" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 131 ),
                                               new object[]{ "INDEX_POLYGONS", "INDEX_POLYGONS", "MINX" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 128 ),
                                               new object[]{ "INDEX_POLYGONS", "INDEX_POLYGONS", "UID" }
                                        )
                        ) ;
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( getCmd( 10) ) ;
                        oGisDb.sqlExec( Format(getCmd( 128 ),
                                               new object[]{ "INDEX_POINTS_S1", "INDEX_POINTS_MINX_S1", "INDEX_POINTS_S1" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 128 ),
                                               new object[]{ "INDEX_POINTS_S1", "INDEX_POINTS", "MINX" }
                                        )
                        ) ;
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( getCmd( 11) ) ;
                        oGisDb.sqlExec( Format(getCmd( 128 ),
                                               new object[]{ "INDEX_MULTIPOINTS_S1", "INDEX_MULTIPOINTS_MINX_S1", "INDEX_POINTS_S1" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 128 ),
                                               new object[]{ "INDEX_MULTIPOINTS_S1",  "INDEX_MULTIPOINTS", "MINX" }
                                        )
                        ) ;
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( getCmd( 12) ) ;
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_LINES_S1", "INDEX_LINES_MINX_S1", "INDEX_LINES_S1" }
                                        )
                        ) ;
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( getCmd( 13) ) ;
                        oGisDb.sqlExec( Format(getCmd( 131 ),
                                               new object[]{ "INDEX_PATCHING_S1", "INDEX_PATCHING_MINX_S1", "INDEX_PATCHING_S1" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_PATCHING_S1", "INDEX_PATCHING", "MINX" }
                                        )
                        ) ;
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( getCmd( 14) ) ;
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_POLYGONS_S1", "INDEX_POLYGONS_MINX_S1", "INDEX_POLYGONS_S1" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 130 ),
                                               new object[]{ "INDEX_POLYGONS_S1", "INDEX_POLYGONS", "MINX" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 130 ),
                                               new object[]{ "INDEX_POLYGONS_S1", "INDEX_POLYGONS_S1", "MINX" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 131 ),
                                               new object[]{ "INDEX_POLYGONS_S1", "INDEX_POLYGONS_MINX_S1", "INDEX_POLYGONS_S1" }
                                        )
                        ) ;
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( getCmd(  15) );
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_POINTS", "INDEX_POINTS", "MINX" }
                                        )
                        ) ;
                    } catch( Exception ) { }
                    try {
                        oGisDb.sqlExec( getCmd(  16) );
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_MULTIPOINTS", "INDEX_MULTIPOINTS", "MINX" }
                                        )
                        ) ;
                    } catch( Exception ) { }
                    try {
                        oGisDb.sqlExec( getCmd(  17) );
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_LINES", "INDEX_LINES", "MINX" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 131 ),
                                               new object[]{ "INDEX_LINES", "INDEX_LINES_MINX", "INDEX_LINES" }
                                        )
                        ) ;
                    } catch( Exception ) { }
                    // Entry 79 deletes GEO_COLUMNS rows whose geometry column is not GEOMETRY. It
                    // runs only when entry 19 succeeds, because both share one try block.
                    try {
                        oGisDb.sqlExec( getCmd(  19) );
                        oGisDb.sqlExec( getCmd( 79) );
                    } catch( Exception ) { }
                    try {
                        oGisDb.sqlExec( getCmd(  18) );
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "GEO_COLUMNS", "GEO_COLUMNS1", "F_TABLE_NAME" }
                                        )
                        ) ;
                    } catch( Exception ) { }
                    try {
                        oGisDb.sqlExec( getCmd(  20) );
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "GEO_COLUMNS", "Z_SCALE", "GEO_COLUMNS_SCALE_Z" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 128 ),
                                               new object[]{ "GEO_COLUMNS", "M_SCALE", "GEO_COLUMNS_SCALE_M" }
                                        )
                        ) ;
                    } catch( Exception ) { }
                    try {
                        oGisDb.sqlExec( getCmd(  21) );
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "GEO_COLPROPSxGEO_CBIND_GBA", "GEO_COLPROPS_CBIND1", "F_TABLE_NAME" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "GEO_COLPROPSxGEO_CBIND_GBA", "GEO_COLPROPS_CBIND2", "F_GEOMETRY_COLUMN" }
                                        )
                        ) ;
                    } catch( Exception ) { }
                    try {
                        oGisDb.sqlExec( getCmd(  22) );
                        oGisDb.sqlExec( Format(getCmd( 128 ),
                                               new object[]{ "GEO_PROPSxGEO_BIND_GBA", "GEO_PROPS_BIND1", "GEOM_TYPE" }
                                        )
                        ) ;
                    } catch( Exception ) { }
                    try {
                        oGisDb.sqlExec( getCmd(  23) );
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "GEO_PROPSxGEO_BIND_ASA_S1", "GEO_PROPS_BIND_AS_S11", "GEOM_TYPE" }
                                        )
                        ) ;
                    } catch( Exception ) { }
                    try {
                        oGisDb.sqlExec( getCmd(  24) );
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_POINTS", "INDEX_POINTS1", "MINX" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 128 ),
                                               new object[]{ "INDEX_POINTS", "INDEX_POINTS2", "UID" }
                                        )
                        ) ;
                    } catch( Exception ) { }
                    try {
                        oGisDb.sqlExec( getCmd(  25) );
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_MULTIPOINTS", "INDEX_MULTIPOINTS1", "MINX" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_MULTIPOINTS2", "INDEX_MULTIPOINTS2", "UID"}
                                        )
                        ) ;
                    } catch( Exception ) { }
                    try {
                        oGisDb.sqlExec( getCmd(  26) );
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_LINES", "INDEX_LINES1", "MINX" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 128 ),
                                               new object[]{ "INDEX_LINES", "INDEX_LINES2", "UID" }
                                        )
                        ) ;
                    } catch( Exception ) { }
                    try {
                        oGisDb.sqlExec( getCmd(  28) );
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_PATCHING", "INDEX_PATCHING1", "MINX" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 128 ),
                                               new object[]{ "INDEX_PATCHING", "INDEX_PATCHING2", "UID" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_PATCHING", "INDEX_PATCHING3", "MAXX" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_PATCHING", "INDEX_PATCHING4", "MAXY" }
                                        )
                        ) ;
                    } catch( Exception ) { }
                    try {
                        oGisDb.sqlExec( getCmd(  27) );
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_POLYGONS", "INDEX_POLYGONS1", "MINX" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_POLYGONS", "INDEX_POLYGONS2", "UID" }
                                        )
                        ) ;
                    } catch( Exception ) { }
                    try {
                        oGisDb.sqlExec( getCmd(  29) );
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_POINTS_S1", "INDEX_POINTS_S12", "MINX" }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 131 ),
                                               new object[]{ "INDEX_POINTS_S1", "INDEX_POINTS_S11", "UID" }
                                        )
                        ) ;
                    } catch( Exception ) { }
                    try {
                        // Entry 30 drops GEOM_TYPE from POLYGONS.
                        oGisDb.sqlExec( getCmd(  30) );
                        oGisDb.sqlExec( Format(getCmd( 129 ),
                                               new object[]{ "INDEX_MULTIPOINTS_S1", "INDEX_MULTIPOINTS_S12", "MINX" }
                                        )
                        ) ;
                    } catch( Exception ) { }

                } finally {
                    // Committed even after errors, since every failure above has already been
                    // swallowed.
                    oGisDb.sqlTransactRestructCommit();
                }
            #endregion
        }

        /// <inheritdoc/>
        override protected void macroMasterUpdate(
            DRAROVEL_Extent _extent,
            DRAROVEL_ShapeType _type,
            string _name,
            DRAROVEL_DimensionType _dim
        ) {
            #region ![\\\#MACROMASTERUPDATE////]!
                int i;
                double dx;
                int    nCnt;
                uint rc;
                int newUid;
                bool bAbort;
                DRAROVEL_Extent ext;
                // Reused for the cell bounds of every shape written during a grid rebuild.
                DRAROVEL_Extent newext = new DRAROVEL_Extent();

                // Read-only layers leave the catalog and the index unchanged.
                if( IsReadOnly ) {
                  return;
                }
                // The requested type is added to the supported set and becomes the default shape
                // type, even when the rebuild below is skipped.
                FSupportedShapes = ConvertShapeSet( ConvertShapeSet( FSupportedShapes ) +
                                                    new Set<DRAROVEL_ShapeType>().Include( _type ) );
                DefaultShapeType = _type ;

                // Query slot 0 and both table slots are closed so the query and appends below
                // start from a clean state.
                oGisDb.sqlQueryClose( 0 ) ;
                oGisDb.sqlTableClose( 0 ) ;
                oGisDb.sqlTableClose( 1 ) ;

                try {
                    // nCnt is read from column exp_1 of the layer's properties row; an unreadable
                    // value becomes 0, and the query is closed in the finally block.
                    oGisDb.sqlQueryOpen( Format(getCmd( 43 ),
                                                new object[] { Table }),
                                         0
                                   ) ;
                    try {
                        nCnt = LorlaRel.NDK.__Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 113 ), 0 ) ) ;
                    } catch( Exception ) {
                        nCnt = 0 ;
                    }
                } finally {
                    oGisDb.sqlQueryClose( 0 ) ;
                }

                // The grid is rebuilt when nCnt differs from idxCount loaded in setUp, or when
                // GisIsContainExtent(Extent, _extent) is false. Only a positive nCnt and a
                // positive cell size lead to a rebuild.
                if ( (idxCount != nCnt)
                     || !GisIsContainExtent(Extent, _extent)
                     ) {
                    if ( nCnt > 0 ) {
                        // The cell size is the side of a square whose area is the extent area
                        // divided by nCnt. An extent of 1000 by 400 with nCnt 100 gives
                        // sqrt(4000), about 63.25; a degenerate extent gives 0 and skips the
                        // rebuild.
                        dx = Sqrt( ( _extent.XMax - _extent.XMin ) * ( _extent.YMax - _extent.YMin ) /
                                     nCnt ) ;
                        if ( dx > 0 ) {
                            rc = 0  ;
                            // newUid is only the upper bound passed to the progress callback.
                            newUid   = GetLastUid();
                            bAbort = false;
                            macroUpdateStart() ;
                            try {
                                // With disableJoin set, cursorFirst's unfiltered non-grid branch
                                // selects from the view alone instead of joining the index table,
                                // which is emptied next; the flag is cleared in the finally block.
                                this.cursorSql[ 0 ].disableJoin = true;
                                // Entry 53 empties the index table before every live shape is
                                // added back.
                                oGisDb.sqlExec( Format(getCmd( 53 ),
                                                        new object[] { nameTableIndex })
                                               ) ;

                                // Scans cursor 0 with a whole-world extent and deleted shapes
                                // skipped, which steers cursorFirst to its non-grid branch.
                                cursorFirst( 0, false, GisWholeWorld(), "", null, "", true ) ;
                                while( !cursorEof( 0 )) {
                                    try {
                                        if ( ( cursorShape( 0 ) != null ) && ( ! cursorShape( 0 ).IsDeleted ) ) {
                                            // Each live shape gets a new row in table slot 1.
                                            sqlTableAppend( 1, nameTableIndex, _type );

                                            ext = cursorShape( 0 ).Extent;
                                            // Cell bounds use the new cell size dx with the
                                            // existing origin. With origin 0 and dx 63.25, XMin
                                            // 100 gives cell 1 and XMax 190 gives cell 3, since
                                            // 190 / 63.25 is about 3.004.
                                            newext.XMin = Floor( ( ext.XMin - idxOriginX ) / dx );
                                            ext = cursorShape( 0 ).Extent;
                                            newext.XMax = Floor( ( ext.XMax - idxOriginX ) / dx );
                                            ext = cursorShape( 0 ).Extent;
                                            newext.YMin = Floor( ( ext.YMin - idxOriginY ) / dx );
                                            ext = cursorShape( 0 ).Extent;
                                            newext.YMax = Floor( ( ext.YMax - idxOriginY ) / dx );

                                            // UID0 links the index row to the shape. The four cell
                                            // bounds are truncated to integers for the integer
                                            // columns before the row is posted.
                                            macroTableSetField( 1, getCmd( 110 ), cursorShape( 0 ).Uid );
                                            macroTableSetField( 1, getCmd(  95 ), LorlaRel.NDK.__Global.Trunc( newext.XMin ) );
                                            macroTableSetField( 1, getCmd(  96 ), LorlaRel.NDK.__Global.Trunc( newext.XMax ) );
                                            macroTableSetField( 1, getCmd(  97 ), LorlaRel.NDK.__Global.Trunc( newext.YMin ) );
                                            macroTableSetField( 1, getCmd(  98 ), LorlaRel.NDK.__Global.Trunc( newext.YMax ) );

                                            oGisDb.sqlTablePost( 1 );
                                        }
                                        // rc counts every visited row, live or not. Progress is
                                        // reported when rc is 1, 101, 201 and so on, and an abort
                                        // from the viewer ends the scan while the finally block
                                        // still commits.
                                        rc++ ;
                                        if( ( ( rc % 100 ) == 1 ) && ( Viewer != null ) ) {
                                            Viewer.BusyShake( this, cursorShape(0).Uid, newUid, ref bAbort ) ;
                                            if( bAbort == true ) break ;
                                        }
                                    }
                                    finally
                                    {
                                        // The cursor advances in the finally block even when a row
                                        // throws; that exception then leaves the loop, and the
                                        // outer finally still commits and restores state.
                                        cursorNext( 0 );
                                    }
                                }

                            } finally {
                                // Commits the index rows, records the new cell size and re-enables
                                // joins, whether or not the scan completed.
                                macroUpdateEnd() ;
                                idxGridSize = dx ;
                                this.cursorSql[ 0 ].disableJoin = false;
                            }
                        }
                    }
                }

                // Shape type codes written to SHAPE_TYPE: point 1, multipoint 2, arc 3, polygon 4,
                // and 1 for every other type. setUp maps the codes back and also accepts 9 for
                // multipatch.
                switch (_type) {
                  case DRAROVEL_ShapeType.gisShapeTypePoint      : { i = 1; break; }
                  case DRAROVEL_ShapeType.gisShapeTypeMultiPoint : { i = 2; break; }
                  case DRAROVEL_ShapeType.gisShapeTypeArc        : { i = 3; break; }
                  case DRAROVEL_ShapeType.gisShapeTypePolygon    : { i = 4; break; }
                  default                                    : { i = 1; break; }
                }

              try {
                // Writes the extent and grid values through entry 60 with decimals formatted by
                // DotFloatToStr. A failure here is swallowed, and the grid values in memory set
                // above stay in effect.
                oGisDb.sqlExec( Format(getCmd(60)
                                       ,
                                       new object[] {
                                         i,
                                        DotFloatToStr(_extent.XMin),
                                        DotFloatToStr(_extent.YMin),
                                        DotFloatToStr(_extent.XMax),
                                        DotFloatToStr(_extent.YMax),
                                        DotFloatToStr(idxOriginX),
                                        DotFloatToStr(idxOriginY),
                                        DotFloatToStr(idxGridSize),
                                        Table
                                       }
                               )
                              ) ;

              }
              catch( Exception ) { }
            #endregion
        }

        /// <summary>
        ///   Create master table.
        /// </summary>
        /// <param name="_extent"> Shape extent</param>
        /// <param name="_type"> Shape type</param>
        virtual protected void macroTableCreate(
            DRAROVEL_Extent _extent,
            DRAROVEL_ShapeType _type
        ) {
            #region ![\\\#MACROTABLECREATE////]!
                uint shpType;
                string crs;

                // Read-only layers create nothing.
                if( IsReadOnly ) return;

                // shpType stays 1 for types other than point, multipoint, arc and polygon,
                // matching the codes that macroMasterUpdate writes.
                shpType = 1 ;

                oGisDb.sqlTransactRestructStart();
                try {
                    // Creates the feature table: point, multipoint and other types use the
                    // UID/GEOMETRY template, arcs add LENGTH, and polygons add LENGTH and AREA.
                    // Errors in this step are swallowed.
                    try {
                        if ( _type == DRAROVEL_ShapeType.gisShapeTypePoint ) {
                            oGisDb.sqlExec( Format(getCmd( 31 ),
                                                   new object[]{Table}
                                            )
                                    ) ;
                            shpType = 1 ;
                        } else if ( _type == DRAROVEL_ShapeType.gisShapeTypeMultiPoint ) {
                            oGisDb.sqlExec( Format(getCmd( 31 ),
                                                   new object[]{Table}
                                            )
                                    ) ;
                            shpType = 2 ;
                        } else if ( _type == DRAROVEL_ShapeType.gisShapeTypeArc ) {
                             oGisDb.sqlExec( Format(getCmd( 32 ),
                                                    new object[]{Table}
                                             )
                                    ) ;
                            shpType = 3 ;
                        } else if ( _type == DRAROVEL_ShapeType.gisShapeTypePolygon ) {
                            oGisDb.sqlExec( Format(getCmd( 33 ),
                                                   new object[]{Table}
                                             )
                                    ) ;
                            shpType = 4 ;
                        } else {
                            oGisDb.sqlExec( Format(getCmd( 31 ),
                                                   new object[]{Table}
                                            )
                                    ) ;
                        }
                    } catch( Exception ) { }

                    try {
                        // Creates the index table and then index statements from entry 128, each
                        // filled with INDEX, the index table name and one column name; the first
                        // failure skips the remaining statements of this block.
                        oGisDb.sqlExec( Format(getCmd(34), new object[] { nameTableIndex }) ) ;
                        oGisDb.sqlExec( Format(getCmd( 128 ),
                                               new object[]{ "INDEX", nameTableIndex, "FALSE_X"  }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 128 ),
                                               new object[]{ "INDEX", nameTableIndex, "FALSE_Y"  }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 128 ),
                                               new object[]{ "INDEX", nameTableIndex, "XY_SCALE"  }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 128 ),
                                               new object[]{ "INDEX", nameTableIndex, "FALSE_Z"  }
                                        )
                        ) ;
                        oGisDb.sqlExec( Format(getCmd( 128 ),
                                               new object[]{ "INDEX", nameTableIndex, "Z_SCALE"  }
                                        )
                        ) ;
                    } catch( Exception ) { }

                } finally {
                    // Commits the restructure transaction even when creation failed.
                    oGisDb.sqlTransactRestructCommit();
                }

                try {
                    // Defaults for a new table: no Z or M, no grid, zero offsets and unit scales.
                    // These are the values written to GEO_COLUMNS and the properties row below.
                    hasElevation      = false;
                    hasMeasure        = false;
                    idxOriginX        = 0;
                    idxOriginY        = 0;
                    idxGridSize       = 0;
                    falseX            = 0;
                    falseY            = 0;
                    scaleXY           = 1;
                    falseZ            = 0;
                    scaleZ            = 1;
                    falseM            = 0;
                    scaleM            = 1;

                    bool defaultSRID;
                    // With a dataset name, the SRID is looked up in GEO_EXTENTS by that name with
                    // single quotes doubled. A found row supplies srId and skips creating a
                    // default GEO_COLUMNS row.
                    if ( !IsStringEmpty( this.nameDataset ) ) {
                        defaultSRID = true ;
                        try {
                            oGisDb.sqlQueryOpen( Format(getCmd( 36 ),
                                                new object[] { (this.nameDataset).Replace( "'", "''" ) }),
                                                0
                                         ) ;
                            if ( !oGisDb.sqlQueryEof( 0 ) ) {
                                defaultSRID = false;
                                srId     = LorlaRel.NDK.__Global.VarToInt32 ( oGisDb.sqlQueryGetField( getCmd( 118 ), 0 ) ) ;
                            }
                        } finally {
                            oGisDb.sqlQueryClose( 0 ) ;
                        }
                    } else {
                        defaultSRID = true;
                    }

                    // EPSG 0 stores an empty CRS text; otherwise the full WKT of the layer
                    // coordinate system is stored.
                    if ( CS.EPSG == 0 )
                        crs = "";
                    else
                        crs = CS.FullWKT;

                    // A default GEO_COLUMNS row is first appended through table slot 0, and srId
                    // is read back from it after posting. If that throws, entry 63 inserts the row
                    // and srId is read from entry 42, becoming 0 when unreadable.
                    if ( defaultSRID ) {
                        try {
                            oGisDb.sqlTableClose( 0 ) ;
                            try {
                                sqlTableAppend( 0, "GEO_COLUMNS", _type );
                                macroTableSetField( 0, getCmd( 120 ), crs );
                                macroTableSetField( 0, getCmd( 121 ), DotFloatToStr(falseX) );
                                macroTableSetField( 0, getCmd( 122 ), DotFloatToStr(falseY) );
                                macroTableSetField( 0, getCmd( 125 ), DotFloatToStr(scaleXY) );
                                macroTableSetField( 0, getCmd( 123 ), DotFloatToStr(falseZ) );
                                macroTableSetField( 0, getCmd( 126 ), DotFloatToStr(scaleZ) );
                                macroTableSetField( 0, getCmd( 124 ), DotFloatToStr(falseM) );
                                macroTableSetField( 0, getCmd( 127 ), DotFloatToStr(scaleM) );
                                oGisDb.sqlTablePost( 0 ) ;
                                srId = LorlaRel.NDK.__Global.VarToInt32( oGisDb.sqlTableGetField( 0, getCmd( 118 ) ) );
                                oGisDb.sqlTableClose( 0 ) ;
                            } catch( Exception ) {
                                oGisDb.sqlExec( Format(getCmd( 63 ),
                                                                new object[]{
                                                                    crs,
                                                                    DotFloatToStr(falseX),
                                                                    DotFloatToStr(falseY),
                                                                    DotFloatToStr(scaleXY),
                                                                    DotFloatToStr(falseZ),
                                                                    DotFloatToStr(scaleZ),
                                                                    DotFloatToStr(falseM),
                                                                    DotFloatToStr(scaleM)
                                                                    }
                                                            )
                                        ) ;
                                oGisDb.sqlQueryOpen(getCmd( 42 ), 0 ) ;
                                try {
                                    try {
                                        srId = LorlaRel.NDK.__Global.VarToInt32 ( oGisDb.sqlQueryGetField( getCmd( 113 ), 0 ) ) ;
                                    } catch( Exception ) {
                                        srId = 0 ;
                                    }
                                } finally {
                                    oGisDb.sqlQueryClose( 0 ) ;
                                }
                            }
                        } catch( Exception ) {
                            // If the fallback path fails too, srId is 0 and slot 0 is closed.
                            srId = 0;
                            oGisDb.sqlTableClose( 0 ) ;
                        }
                    }

                    // Without a dataset, the table's GEO_COLUMNS row is copied through entry 65.
                    // With a dataset, the defaults are first registered as an extent through entry
                    // 64 when no extent row was found, and then the extent's settings are copied
                    // through entry 66.
                    if ( IsStringEmpty( this.nameDataset ) ) {
                        // Table name == Layer Name - GEO_COLUMNS read
                        oGisDb.sqlExec( Format(getCmd( 65 ),
                                                new object[]{ Table, "GEO", "GEO_COLUMNS_NAME" })
                                   ) ;
                    } else {
                        // Extent name == Layer Name
                        if ( defaultSRID ) {
                            try {
                                oGisDb.sqlExec( Format(getCmd( 64 ),
                                                new object[]{ ( this.nameDataset ).Replace( "'", "''" ),  srId} )
                                 ) ;
                            } catch( Exception ) { }
                        }
                        // join with GEO_EXTENTS
                        oGisDb.sqlExec( Format(getCmd( 66 ),
                                               new object[]{ Table, "GEO", ( this.nameDataset ).Replace( "'", "''" ) })
                                ) ;
                    }

                    // Entry 67 inserts the properties row with zeroed Z/M values; entry 69 is then
                    // tried with full Z/M values, with entry 68 as the fallback.
                    oGisDb.sqlExec( Format(getCmd( 67 ),
                                           new object[] { 1, shpType, getCmd( 114 ), Table })
                            );

                    try {
                        oGisDb.sqlExec( Format(getCmd( 69 ),
                                               new object[] { Table,
                                                              getCmd( 114 ),
                                                              shpType,
                                                              DotFloatToStr( _extent.XMin ),
                                                              DotFloatToStr( _extent.YMin ),
                                                              DotFloatToStr( _extent.XMax ),
                                                              DotFloatToStr( _extent.YMax ),
                                                              DotFloatToStr( idxOriginX ),
                                                              DotFloatToStr( idxOriginY ),
                                                              DotFloatToStr( idxGridSize ),
                                                              srId,
                                                              hasElevation?1:0,
                                                              hasMeasure?1:0,
                                                              DotFloatToStr( ZLow ),
                                                              DotFloatToStr( ZHigh ),
                                                              DotFloatToStr( MLow ),
                                                              DotFloatToStr( MHigh ) }
                                               )
                                ) ;
                    } catch( Exception ) {
                        oGisDb.sqlExec( Format(getCmd( 68 ),
                                               new object[] { Table,
                                                              getCmd( 114 ),
                                                              shpType,
                                                              DotFloatToStr( _extent.XMin ),
                                                              DotFloatToStr( _extent.YMin ),
                                                              DotFloatToStr( _extent.XMax ),
                                                              DotFloatToStr( _extent.YMax ),
                                                              DotFloatToStr( idxOriginX ),
                                                              DotFloatToStr( idxOriginY ),
                                                              DotFloatToStr( idxGridSize ),
                                                              srId,
                                                              hasElevation?1:0,
                                                              hasMeasure?1:0 }
                                               )
                                ) ;
                    }
                } catch( Exception ) {
                    // Any failure in the registration block falls back to macroMasterUpdate with
                    // the same extent and type.
                    macroMasterUpdate( _extent, _type, "", DefaultDimension );
                }

                try {
                    // Registers the UID and geometry columns in SQLColumns, plus LENGTH for arcs
                    // and polygons and AREA for polygons; errors are ignored.
                    oGisDb.sqlExec( Format(getCmd( 70 ),
                                            new object[]{ getCmd( 109 ), getCmd( 109 ), getCmd( 109 ), 1, 0, 0, Table }));
                    oGisDb.sqlExec( Format(getCmd( 70 ),
                                            new object[]{ getCmd( 114 ), getCmd( 114 ), getCmd( 114 ), 1, 0, 1, Table }));
                    if ((_type == DRAROVEL_ShapeType.gisShapeTypeArc)
                     || (_type == DRAROVEL_ShapeType.gisShapeTypePolygon)) {
                        oGisDb.sqlExec( Format(getCmd( 70 ),
                                                new object[]{ getCmd( 115 ), getCmd( 115 ), getCmd( 115 ), 1, 0, 0, Table }));
                    }
                    if  (_type == DRAROVEL_ShapeType.gisShapeTypePolygon) {
                        oGisDb.sqlExec( Format(getCmd( 70 ),
                                                new object[]{ getCmd( 116 ), getCmd( 116 ), getCmd( 116 ), 1, 0, 0, Table }));
                    }
                } catch( Exception ) { }
            #endregion
        }

        /// <inheritdoc/>
        override protected void macroTableAlter(
            DRAROVEL_LayerVector _layer
        ) {
            #region ![\\\#MACROTABLEALTER////]!

                int i ;
                DRAROVEL_FieldInfo fld;
                int fnt ;
                string fName;
                int macAddLength;
                int macMaxLength;

                // Read-only layers keep their column structure.
                if ( IsReadOnly ) return;

                // The open query and table slot 0 are closed before restructuring starts.
                oGisDb.sqlQueryClose( 0 ) ;
                oGisDb.sqlTableClose( 0 ) ;

                // macAddLength falls back to 16 and macMaxLength to 1999 when entry 92 or 93 does
                // not convert to an integer; an empty entry 93 also gives 1999.
                try {
                    macAddLength = Convert.ToInt32( getCmd( 92 ) );
                } catch( Exception ) {
                    macAddLength = 16;
                }

                try {
                    if(  !IsStringEmpty(  getCmd( 93 ) ) )
                        macMaxLength = Convert.ToInt32( getCmd( 93 ) );
                    else
                        macMaxLength = 1999 ;
                } catch ( Exception ) {
                    macMaxLength = 1999 ;
                }

                // Export names are prepared on the source layer; the second argument is true when
                // the source is a layer other than this one.
                _layer.PrepareExportFieldNames( macAddLength, !Object.ReferenceEquals(this, _layer ) ) ;
                int macAddLength2;
                string src2 = Table ;
                oGisDb.sqlTransactRestructStart();
                try
                {
                    for ( fnt = 0; fnt <= _layer.Fields.Count - 1; fnt++  ) {
                        fld      = _layer.FieldInfo( fnt ) ;
                        fName    = fld.ExportName ;
                        // macAddLength2 is the export name length plus 2, capped at macAddLength.
                        // A name CITY (4 characters) with cap 16 gives 6, so retries cut the name
                        // back to 4 characters before adding the attempt number.
                        macAddLength2 = Min( ( fName != null ? fName.Length : 0 ) + 2, macAddLength ) ;
                        // Temporary fields are never written to the table.
                        if (fld.Temporary) continue;
                        // Deleted fields are dropped from the table, ignoring errors, and their
                        // SQLColumns entry is removed.
                        if ( fld.Deleted ) {
                            try{
                                oGisDb.sqlExec(
                                    Format(getCmd( 81 ),
                                           new object[]{src2, fName}
                                           )
                                               ) ;
                            } catch( Exception ) { }
                            macDropField( fName ) ;
                        }
                        else if ( !fld.Saved || (_layer != this)) {
                            for (i = 0; i <= 255;  i++) {
                                try {
                                    switch ( fld.FieldType ) {
                                        case DRAROVEL_FieldType.gisFieldTypeString : {
                                            // Strings up to macMaxLength get varchar of the new
                                            // width; longer ones get varchar(254).
                                            if( fld.NewWidth <= macMaxLength ) {
                                                oGisDb.sqlExec(
                                                    Format(getCmd( 82 ),
                                                           new object[]{src2, fName, fld.NewWidth }
                                                           )
                                                               ) ;
                                            }
                                            else {
                                                oGisDb.sqlExec(
                                                    Format(getCmd( 83 ),
                                                           new object[]{ src2, fName }
                                                    )
                                                               ) ;
                                            }
                                            macAddField( fName, fld.FieldType ) ;
                                            break ;
                                        }
                                        case DRAROVEL_FieldType.gisFieldTypeDate : {
                                            oGisDb.sqlExec(
                                                Format(getCmd( 85 ),
                                                       new object[]{src2, fName}
                                                       )
                                                           ) ;
                                            macAddField( fName, fld.FieldType ) ;
                                            break ;
                                        }
                                        case DRAROVEL_FieldType.gisFieldTypeBoolean : {
                                            oGisDb.sqlExec(
                                                Format(getCmd( 86 ),
                                                       new object[]{ src2, fName}
                                                       )
                                                           ) ;
                                            macAddField( fName, fld.FieldType ) ;
                                            break ;
                                        }
                                        case DRAROVEL_FieldType.gisFieldTypeNumber : {
                                            // Numbers without decimals become integer and are
                                            // registered as Number; numbers with decimals become
                                            // double precision and are registered as Float.
                                            if( fld.NewDecimal == 0 ) {
                                                oGisDb.sqlExec(
                                                    Format(getCmd( 87 ),
                                                           new object[]{ src2, fName}
                                                    )
                                                               ) ;
                                                macAddField( fName, DRAROVEL_FieldType.gisFieldTypeNumber ) ;
                                            }
                                            else {
                                                oGisDb.sqlExec(
                                                    Format(getCmd( 88 ),
                                                           new object[]{ src2, fName}
                                                    )
                                                               ) ;
                                                macAddField( fName, DRAROVEL_FieldType.gisFieldTypeFloat ) ;
                                            }
                                            break;
                                        }
                                        case DRAROVEL_FieldType.gisFieldTypeFloat : {
                                            oGisDb.sqlExec(
                                                Format(getCmd( 88 ),
                                                       new object[]{ src2, fName}
                                                       )
                                                           ) ;
                                            macAddField( fName, fld.FieldType ) ;
                                            break ;
                                        }
                                        default: {
                                            // An unsupported field type raises an error that the
                                            // catch below treats like a failed statement, so it is
                                            // retried under new names until the last attempt
                                            // rethrows it.
                                            throw new EGIS_Exception( LorlaRel.NDK.__Global._rsrc( ref GIS_RS_ERR_WRONGFIELD ), "", 0 ) ;
                                          }
                                    }
                                    // Leaves the attempt loop after the first statement that
                                    // succeeds.
                                    break;
                                }
                                catch( Exception ){
                                    // On failure the name is cut to macAddLength2 - 2 characters
                                    // and the attempt number is appended, so CITY becomes CITY0,
                                    // then CITY1; at attempt 255 the exception is rethrown.
                                    fName = Format("{0}{1}",
                                                    new object[] {
                                                      Copy( fName, LorlaRel.NDK.__Global.StringFirst(),
                                                            macAddLength2 - 2 ),
                                                      i }
                                                 ) ;
                                    if( i == 255 ) throw ;
                                }
                            }
                            // Records the final name, width and decimals as the saved state of the
                            // field.
                            fld.Saved     = true;
                            fld.ExportName  = fName;
                            fld.Name        = fld.ExportName ;
                            fld.Width       = fld.NewWidth ;
                            fld.Decimal     = fld.NewDecimal ;
                        }
                        else {
                            // For saved fields of this layer a pending rename is reverted rather
                            // than applied.
                            if ( fld.NewName != fld.Name ) {
                                fld.NewName     = fld.Name ;
                                fld.ExportName  = fld.Name ;
                            }

                            // A saved string field whose width changed is altered to char of the
                            // new width; if that fails, the new width is reset to the old one.
                            if( ( fld.FieldType == DRAROVEL_FieldType.gisFieldTypeString ) &&
                                ( fld.NewWidth  != fld.Width )
                              ) {
                                try {
                                    oGisDb.sqlExec(
                                        Format(getCmd( 84 ),
                                               new object[]{src2, fName, fld.NewWidth}
                                               )
                                                  ) ;
                                } catch( Exception ) {
                                    fld.NewWidth = fld.Width ;
                                }
                            }
                        }
                    }
                } finally {
                    // Commits the restructure transaction even when a field failed.
                    oGisDb.sqlTransactRestructCommit();
                }
            #endregion
        }

        /// <summary>
        ///   Drop both master tables.
        /// </summary>
        virtual protected void macroTableDrop()
        {
            #region ![\\\#MACROTABLEDROP////]!
                // Read-only layers are never dropped.
                if (IsReadOnly) return;

                oGisDb.sqlTransactRestructStart();

                try {
                    try {
                        // Deletes the rows of the tables named with the suffixes 0, none, 0S1, S1
                        // and 0S1S1, then drops the layer and index tables. Each step ignores its
                        // own errors, and the transaction is committed in the finally block.
                        oGisDb.sqlExec( Format(getCmd(55), new object[] { Table }) );
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( Format(getCmd(56), new object[] { Table }) );
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( Format(getCmd(57), new object[] { Table }) );
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( Format(getCmd(58), new object[] { Table }) );
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( Format(getCmd(59), new object[] { Table }) );
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( Format(getCmd(35), new object[] { Table }) );
                    } catch( Exception ) { }

                    try {
                        oGisDb.sqlExec( Format(getCmd(35), new object[] { nameTableIndex }) );
                    } catch( Exception ) { }
                } finally {
                    oGisDb.sqlTransactRestructCommit();
                }
            #endregion
        }

        /// <inheritdoc/>
        virtual protected void macroTableSetField(
            int       _id,
            string    _name,
            object    _val
        ) {
            #region ![\\\#MACROTABLESETFIELD////]!
            int fnt ;

            if (IsReadOnly) return;

            // A known field not marked FileFormat is written under its export name with its
            // NewWidth. Anything else, including the UID field that macroAddField marks FileFormat
            // and names that are not fields, is written under the given name with width 1.
            fnt = FindField(_name);
            try {
                if ( ( fnt >= 0 ) && (! FieldInfo(fnt).FileFormat ) ) {
                    oGisDb.sqlTableSetField( _id, FieldInfo( fnt ).ExportName,
                                             _val, FieldInfo( fnt ).NewWidth ) ;
                } else {
                    oGisDb.sqlTableSetField( _id, _name, _val, 1 ) ;
                }
            } catch( Exception ) {
                // Errors from the connection reach the caller unchanged.
                throw ;
            }
            #endregion
        }

        /// <inheritdoc/>
        virtual protected void macroShapeDelete(
            int _uid
        ) {
            #region ![\\\#MACROSHAPEDELETE////]!

                // Read-only layers delete nothing.
                if (IsReadOnly) return;

                try {
                    // Removes the feature row by nameColumnUID and the index row by UID0. Each
                    // delete ignores its own errors, so a failure in one does not stop the other.
                    oGisDb.sqlExec( Format(getCmd( 52 ),
                                           new object[]{Table, nameColumnUID, _uid }
                                    )
                    ) ;
                } catch( Exception ) { }

                try {
                    oGisDb.sqlExec( Format(getCmd( 52 ),
                                           new object[]{  nameTableIndex, getCmd( 110 ), _uid }
                                    )
                    ) ;
                } catch( Exception ) { }

            #endregion
        }

        /// <inheritdoc/>
        override protected void macroShapeUpdate(
            DRAROVEL_Shape _shp,
            bool _import
        ) {
            #region ![\\\#MACROSHAPEUPDATE////]!
                int i ;
                uint rc;
                DRAROVEL_FieldInfo fld;
                object fld_val;
                int wuid;
                string val;
                DRAROVEL_Extent ext;
                DRAROVEL_Extent newext = new DRAROVEL_Extent();
                bool bPost;
                bool geomNoChange;

                if( IsReadOnly )
                    return;

                // wuid ends as the UID that was written, and the index maintenance after the
                // commit reuses it.
                wuid = -1;

                // Opens the update transaction that the finally block commits.
                oGisDb.sqlTransactUpdateStart();
                try {
                    // Up to 9 attempts. After a failure it sleeps 0-99 ms and refreshes lastUid
                    // from GetLastUid; the ninth failure is rethrown after the transaction has
                    // been committed in the finally block.
                    rc = 9;
                    while ( rc > 0 ) {
                        try {
                            bPost = false;
                            geomNoChange = false;
                            if ( _import )
                            {
                                // On import the UID is lastUid + 1, with lastUid loaded from the
                                // table maximum the first time; a table whose largest UID is 41
                                // yields 42, then 43 for the next imported shape.
                                if( lastUid < 0 ) lastUid = macroUidLast();
                                lastUid++;
                                wuid     = lastUid;
                                // Only the first attempt appends a row; retries reuse the appended
                                // row and set a new UID on it.
                                if ( rc==9 ) sqlTableAppend( 0, Table, _shp.ShapeType ) ;
                                if ( IsStringEmpty( nameColumnUID ))
                                    macroTableSetField( 0 , getCmd( 109 ), wuid );
                                else
                                    macroTableSetField( 0 , nameColumnUID, wuid );
                            } else {
                                // An update opens the existing row by its UID and sets bPost,
                                // which enables the modified-field check below.
                                bPost = true ;
                                wuid         =_shp.Uid ;
                                // Geometry is rewritten unless the shape is neither changed nor
                                // new.
                                geomNoChange = (!_shp.GeometryChanged) && (!_shp.IsNewShape);
                                sqlTableOpenWrite( 0, Table, nameColumnUID, wuid ) ;
                            }
                            if ( !geomNoChange )
                                sqlTableSetGeometry( 0, nameColumnGeometry, _shp ) ;

                            for ( i = 0; i <= Fields.Count - 1; i++ ) {
                                fld = FieldInfo( i ) ;
                                // Fields without the lowest Flags bit set are skipped.
                                if ( ( 1 & (int)fld.Flags ) == 0 ) continue ;

                                // if no modyfication - skip
                                if ( bPost ) {
                                    // For updates, unmodified fields are skipped: checked by index
                                    // when the shape's own layer has the same NewName at that
                                    // index, otherwise checked by name.
                                    if( _shp.Layer.FieldInfo( i ).NewName == fld.NewName ) {
                                        if(! _shp.IsFieldModifiedEx( i ) )
                                            continue;
                                    } else {
                                        if(! _shp.IsFieldModified( fld.NewName ) )
                                            continue;
                                    }
                                }

                                // The UID field reads its value through the default UID name
                                // rather than through its own name.
                                if (fld.IsUID) {
                                    fld_val = _shp.GetFieldEx(getCmd( 109 ));
                                }
                                else {
                                    fld_val = _shp.GetFieldEx(fld.NewName);
                                }

                                switch ( fld.FieldType ) {
                                    case DRAROVEL_FieldType.gisFieldTypeString: {
                                       // Non-null string values are converted to text; a null
                                       // value is passed through unchanged.
                                       if (VarIsNull(fld_val)) {
                                          macroTableSetField( 0, fld.NewName, fld_val );
                                       }
                                       else {
                                          val = LorlaRel.NDK.__Global.VarToString( fld_val )   ;
                                          macroTableSetField( 0, fld.NewName, val );
                                       }
                                        break;
                                    }
                                    case DRAROVEL_FieldType.gisFieldTypeDate: {
                                        macroTableSetField( 0, fld.NewName, fld_val );
                                        break ;
                                    }
                                    case DRAROVEL_FieldType.gisFieldTypeBoolean: {
                                        macroTableSetField( 0, fld.NewName, fld_val );
                                        break ;
                                    }
                                    case DRAROVEL_FieldType.gisFieldTypeNumber: {
                                        macroTableSetField( 0, fld.NewName, fld_val );
                                        break ;
                                    }
                                    case DRAROVEL_FieldType.gisFieldTypeFloat: {
                                        macroTableSetField( 0, fld.NewName, fld_val );
                                        break ;
                                    }
                                    default: {
                                        // Other field types abort this attempt and count as a
                                        // failure for the retry loop.
                                        throw  new EGIS_Exception( LorlaRel.NDK.__Global._rsrc( ref GIS_RS_ERR_WRONGFIELD ), "", 0 ) ;
                                    }
                                }
                            }
                            // Arcs and polygons store their length; polygons also store their
                            // area.
                            if( ( _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypeArc )
                             || ( _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon )) {
                                macroTableSetField( 0, getCmd( 115 ), _shp.Length() ) ;
                            }
                            if( ( _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon ) ) {
                                macroTableSetField( 0, getCmd( 116 ), _shp.Area() ) ;
                            }
                            // Posting succeeded, so the retry loop ends.
                            oGisDb.sqlTablePost( 0 );
                            rc = 0 ;
                        }
                        catch( Exception ) {
                            rc-- ;
                            if ( rc <= 0) throw;
                            System.Random rnd = new System.Random();
                            Sleep( rnd.Next(100) );
                            lastUid = GetLastUid();
                        }
                    }
                } finally {
                    oGisDb.sqlTransactUpdateCommit();
                }

              // Index maintenance runs after the feature commit. An updated existing shape with
              // unchanged geometry returns here without touching the index.
              try {
                if ( ( !_import ) && ( !_shp.IsNewShape ) ) {
                    if (!_shp.GeometryChanged ) {
                        return ;
                    }

                    // Existing shapes reopen their index row by UID0; new and imported shapes
                    // append one.
                    sqlTableOpenWrite( 1, nameTableIndex, getCmd( 110 ), wuid ) ;
                } else {
                    sqlTableAppend( 1, nameTableIndex, _shp.ShapeType );
                    macroTableSetField( 1, getCmd( 110 ), wuid );
                }
                // With a grid, the cell bounds follow the same floor formula as in
                // macroMasterUpdate; without one (size 0) all four bounds are written as 0.
                if ( idxGridSize > 0 ) {
                    ext = _shp.Extent;
                    newext.XMin = Floor( ( ext.XMin - idxOriginX) / idxGridSize );
                    ext = _shp.Extent;
                    newext.XMax = Floor( ( ext.XMax - idxOriginX) / idxGridSize );
                    ext = _shp.Extent;
                    newext.YMin = Floor( ( ext.YMin - idxOriginY) / idxGridSize );
                    ext = _shp.Extent;
                    newext.YMax = Floor( ( ext.YMax - idxOriginY) / idxGridSize );
                    macroTableSetField( 1, getCmd( 95 ), newext.XMin );
                    macroTableSetField( 1, getCmd( 96 ), newext.XMax );
                    macroTableSetField( 1, getCmd( 97 ), newext.YMin );
                    macroTableSetField( 1, getCmd( 98 ), newext.YMax );
                } else {
                    macroTableSetField( 1, getCmd( 95 ), 0 );
                    macroTableSetField( 1, getCmd( 96 ), 0 );
                    macroTableSetField( 1, getCmd( 97 ), 0 );
                    macroTableSetField( 1, getCmd( 98 ), 0 );
                }
                // Errors in index maintenance are swallowed, so the feature row stays committed
                // even when its index row is not written.
                oGisDb.sqlTablePost( 1 );
              }
            catch( Exception ) { }
            #endregion
        }

        /// <inheritdoc/>
        virtual protected int  macroUidLast()
        {
            #region ![\\\#MACROUIDLAST////]!
                // Reads MAX(UID) through column exp_1. An empty table or an unreadable value gives
                // 0, and query slot 0 is closed in the finally block in every case.
                oGisDb.sqlQueryOpen( Format(getCmd( 41 ),
                                            new object[] { Table }),
                                     0
                               ) ;
                try {
                    return LorlaRel.NDK.__Global.VarToInt32 ( oGisDb.sqlQueryGetField( getCmd( 113 ), 0 ) ) ;
                } catch( Exception ) {
                    return 0 ;
                } finally {
                    oGisDb.sqlQueryClose( 0 ) ;
                }
            #endregion
        }

        /// <inheritdoc/>
        virtual protected int macroUidNew()
        {
            #region ![\\\#MACROUIDNEW////]!
                // One above the stored maximum, so 42 when the largest UID is 41; nothing is
                // written here.
                return macroUidLast() + 1 ;
            #endregion
        }

        /// <inheritdoc/>
        virtual protected int macroUidReserve()
        {
            #region ![\\\#MACROUIDRESERVE////]!
                int wuid;
                int rc;
                int result = -1;

                // Read-only layers get -1.
                if (IsReadOnly) return result;

                // Reserves a UID by posting a row that has only the UID set, inside its own update
                // that is committed in the finally block.
                macroUpdateStart()       ;
                try {
                    wuid   = -1;
                    rc     = 9 ;
                    while ( rc > 0 ) {
                        try {
                            // The first attempt takes macroUidNew; each retry adds one, so with a
                            // stored maximum of 41 a failure on 42 moves on to 43.
                            if (wuid >= 0) wuid++;
                            else wuid = macroUidNew() ;
                            // Only the first attempt appends a row; retries set a new UID on the
                            // same row.
                            if (rc==9) {
                                sqlTableAppend( 0, Table, DRAROVEL_ShapeType.gisShapeTypeUnknown );
                            }
                            if ( IsStringEmpty( nameColumnUID ))
                                macroTableSetField( 0, getCmd( 109 ), wuid );
                            else
                                macroTableSetField( 0, nameColumnUID, wuid );
                            oGisDb.sqlTablePost( 0 );
                            rc = 0 ;
                        }
                        catch( Exception ) {
                            rc-- ;
                            // After the ninth failure the exception is rethrown; the finally block
                            // still closes the update.
                            if ( rc <= 0) throw;
                            System.Random rnd = new System.Random();
                            Sleep( rnd.Next(100) );
                            lastUid = GetLastUid();
                        }
                    }
                    // Reached only after a successful post, so result holds the UID that was
                    // stored.
                    result = wuid ;
                } finally {
                    macroUpdateEnd() ;
                }

                return result ;
            #endregion
        }

        /// <summary>
        ///   Add field to the layer structure.
        /// </summary>
        protected void macroAddField(
                string _uidname,
                string _name,
                DRAROVEL_FieldType _type,
                int _width,
                int _decimal
                )
        {
            // Shorthand with saved set to true and binary set to 0.
            macroAddField( _uidname, _name, _type, _width, _decimal, true, 0 );
        }

        /// <summary>
        ///   Add field to the layer structure.
        /// </summary>
        protected void macroAddField(
                string _uidname,
                string _name,
                DRAROVEL_FieldType _type,
                int _width,
                int _decimal,
                bool _saved
                )
        {
            // Shorthand with binary set to 0.
            macroAddField( _uidname, _name, _type, _width, _decimal, _saved, 0 );
        }

        /// <summary>
        ///   Add field to the layer structure.
        /// </summary>
        protected void macroAddField(
                string _uidname,
                string _name,
                DRAROVEL_FieldType _type,
                int _width,
                int _decimal,
                bool _saved  ,
                int _binary
                )
        {
            #region ![\\\#MACROADDFIELD////]!

                // The field is added first. If its name matches the UID column by CompareText, the
                // field just added is marked FileFormat, read-only, hidden and UID.
                AddFieldInternal( _name, _type, _width, _decimal, _saved, _binary ) ;

                if ( CompareText( _name, _uidname ) == 0 ){
                    if ( Fields.Count > 0 ) {
                        DRAROVEL_FieldInfo fld = FieldInfo(Fields.Count - 1) ;
                        fld.FileFormat = true ;
                        fld.ReadOnly   = true ;
                        fld.Hidden = true ;
                        fld.IsUID      = true ;
                    }
                }
            #endregion            
        }

        /// <inheritdoc/>
        protected void updateDialectList (
             string _name,
             string _value
        ) {
            #region ![\\\#UPDATEDIALECTLIST////]!

            // Keeps a NAME=VALUE entry only where the value differs from the name. An existing
            // entry is overwritten, or deleted when the value equals the name; a missing entry is
            // added only when they differ. GEOMETRY resolved to SHAPE adds GEOMETRY=SHAPE, while
            // GEOMETRY resolved to GEOMETRY removes it.
            int index = FSQLDialectList.IndexOfName(_name) ;
            if (index != -1) {
                if (_name != _value)
                    FSQLDialectList[index] = _name + "=" + _value ;
                else
                    FSQLDialectList.Delete(index);
            }
            else
                if (_name != _value)
                    FSQLDialectList.Add ( _name + "=" + _value ) ;

            #endregion
        }

        /// <inheritdoc/>
        virtual protected bool macroFetchRecord(
            int _uid,
            int _cursor
        ) {
            #region ![\\\#MACROFETCHRECORD////]!
                bool result;

                result = true;

                // If the open query already sits on a row with this UID, nothing is reopened and
                // false is returned.
                if ( ( !oGisDb.sqlQueryEof( _cursor )) &&
                     ( LorlaRel.NDK.__Global.VarToInt32( sqlQueryGetGEOUID( _cursor ))== _uid )
                   ) {
                     result = false;
                }

                if ( result ) {
                    // Otherwise the cursor's query is replaced by a single-record select through
                    // entry 46 and true is returned, so the rows the cursor was walking are
                    // discarded.
                    oGisDb.sqlQueryClose( _cursor ) ;
                    oGisDb.sqlQueryOpen( Format(getCmd( 46 ),
                                                new object[] { ViewFeatures, nameColumnUID, _uid }),
                                         _cursor
                                   ) ;
                }
                return result;
            #endregion
        }

        /// <summary>
        ///   Parses nameLayer. This layer uses nameLayer in a bit
        ///   different way then `Table` constructor. Depends on number of
        ///   parts in nameLayer - table name is or table and extent name
        ///   PARAMETERS format GEODB:
        ///   &lt;Layer name&gt; and &lt;ExtentName&gt; so:
        ///   File Format - TABLE;EXTENT
        ///   Parser pays attention on dalimiter like: ';' in GEODB;
        /// </summary>
        protected void  parseConfigLayerName()
        {
            #region ![\\\#PARSECONFIGLAYERNAME////]!

                // if ; exist in the name and is the file format
                //first value - layer
                //second extent name if it does not exist = "" and conect parameter default table is used

                DRAROVEL_Tokenizer tks;
                // Splits nameLayer on ';', with ' ' as the second separator argument. An empty
                // result or an empty first part raises a bad-parameter error.
                tks = new DRAROVEL_Tokenizer();
                try {
                    tks.ExecuteEx( this.nameLayer, ';', ' ' );
                    if( ( tks.Result.Count == 0 ) || ( IsStringEmpty( tks.Result[0] ) ) ) {
                        throw new EGIS_Exception( LorlaRel.NDK.__Global._rsrc( ref GIS_RS_ERR_BADPARAM ), "Layer expected on first position;", 0 );
                    }

                    // One part sets only the table and clears the dataset; two parts also set the
                    // dataset. With three or more parts neither Table nor nameDataset is changed.
                    switch ( tks.Result.Count ) {
                        case 1 : {
                            this.Table = tks.Result[ 0 ];
                            this.nameDataset = "";
                        } break;
                        case 2 : {
                            this.Table = tks.Result[ 0 ];
                            this.nameDataset = tks.Result[ 1 ];
                        } break;
                    }
                }
                finally
                {
                    // The tokenizer is released even when the parameter was rejected.
                    tks.Dispose();
                }
            #endregion
        }


        /// <summary>
        /// Backs field reads by UID: macroFetchRecord moves or reopens the cursor's query onto the
        /// record, then the field is read from it. A missing row or an unreadable field yields
        /// Unassigned.
        /// </summary>
        protected internal override object getFieldInternal( int  _uid,
                                          string _field,
                                          int _cursor
        ) {
            macroFetchRecord( _uid, _cursor ) ;
            if ( !oGisDb.sqlQueryEof( _cursor ) ) {
                try {
                    return   oGisDb.sqlQueryGetField( _field, _cursor);
                } catch( Exception ) {
                    return   LorlaRel.NDK.__Global.Unassigned();
                }
            } else {
               return   LorlaRel.NDK.__Global.Unassigned();
            }
        }
        /// <summary>
        /// Opening sequence: base setup, connect, read the metadata from the first layer row, load
        /// the grid count, probe the index, and load the field structure. Connecting must come
        /// first because every query below depends on the names it resolves.
        /// </summary>
        protected internal override void setUp()
        {
            #region ![\\\#OPEN////]!
                DRAROVEL_Extent   ext = new DRAROVEL_Extent() ;
                System.Object comp;

                // The R-tree is switched off before base setup; spatial filtering goes through the
                // SQL grid index in cursorFirst.
                this.FUseRTree = false ;
                base.setUp();

                macroConnect() ;

                // Entry 38 returns the layer rows joined with SQLColumns, and no row raises
                // layer-not-found. All metadata below is read from the first row of this query.
                oGisDb.sqlQueryOpen( Format(getCmd( 38 ),
                                            new object[] { Table }),
                                     0
                               ) ;
                if( oGisDb.sqlQueryEof( 0 ) ) {
                    oGisDb.sqlQueryClose( 0 ) ;
                    throw  new EGIS_Exception( LorlaRel.NDK.__Global._rsrc( ref GIS_RS_ERR_LAYERNOEXIST ), Table, 0 ) ;
                }

                try {
                    // SHAPE_TYPE codes 1-4 and 9 map to point, multipoint, arc, polygon and
                    // multipatch; any other or unreadable value gives Unknown.
                    switch ( Convert.ToInt32(oGisDb.sqlQueryGetField( getCmd( 106 ), 0)) ) {
                        case 1: DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypePoint;break;
                        case 2: DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeMultiPoint;break;
                        case 3: DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeArc;break;
                        case 4: DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypePolygon;break;
                        case 9: DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeMultiPatch;break;
                        default: DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeUnknown;break;
                    }
                } catch( Exception ) {
                    DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeUnknown;
                }

                // Each catalog value is read on its own, so a missing column falls back to 0 for
                // SRID and offsets and to 1 for scales without affecting the others.
                try {
                    srId       = LorlaRel.NDK.__Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 119 ), 0 ) ) ;
                } catch( Exception ) {
                    srId       = 0 ;
                }

                try {
                    falseX     = LorlaRel.NDK.__Global.VarToDouble( oGisDb.sqlQueryGetField( getCmd( 121 ), 0 ) ) ;
                } catch( Exception ) {
                    falseX     = 0 ;
                }

                try {
                    falseY     = LorlaRel.NDK.__Global.VarToDouble( oGisDb.sqlQueryGetField( getCmd( 122 ), 0 ) ) ;
                } catch( Exception ) {
                    falseY     = 0 ;
                }

                try {
                    falseZ     = LorlaRel.NDK.__Global.VarToDouble( oGisDb.sqlQueryGetField( getCmd( 123 ), 0 ) ) ;
                } catch( Exception ) {
                    falseZ     = 0 ;
                }

                try {
                    falseM     = LorlaRel.NDK.__Global.VarToDouble( oGisDb.sqlQueryGetField( getCmd( 124 ), 0 ) ) ;
                } catch( Exception ) {
                    falseM     = 0 ;
                }

                try {
                    scaleXY    = LorlaRel.NDK.__Global.VarToDouble( oGisDb.sqlQueryGetField( getCmd( 125 ), 0 ) ) ;
                } catch( Exception ) {
                    scaleXY    = 1 ;
                }

                try {
                    scaleZ    = LorlaRel.NDK.__Global.VarToDouble( oGisDb.sqlQueryGetField( getCmd( 126 ), 0 ) ) ;
                } catch( Exception ) {
                    scaleZ    = 1 ;
                }

                try {
                    scaleM    = LorlaRel.NDK.__Global.VarToDouble( oGisDb.sqlQueryGetField( getCmd( 127 ), 0 ) ) ;
                } catch( Exception ) {
                    scaleM    = 1 ;
                }

                // The extent needs all four bounds; if any of them fails, the layer extent becomes
                // GisNoWorld.
                try {
                    ext.XMin = LorlaRel.NDK.__Global.VarToDouble( oGisDb.sqlQueryGetField( getCmd( 99 ), 0 ) ) ;
                    ext.XMax = LorlaRel.NDK.__Global.VarToDouble( oGisDb.sqlQueryGetField( getCmd(100 ), 0 ) ) ;
                    ext.YMin = LorlaRel.NDK.__Global.VarToDouble( oGisDb.sqlQueryGetField( getCmd(101 ), 0 ) ) ;
                    ext.YMax = LorlaRel.NDK.__Global.VarToDouble( oGisDb.sqlQueryGetField( getCmd(102 ), 0 ) ) ;
                    Extent = ext ;
                } catch( Exception ) {
                    Extent = GisNoWorld();
                }

                // The three grid values fall back to 0 together. A grid size of 0 turns off the
                // grid query in cursorFirst and the cell computation in macroShapeUpdate.
                try {
                    idxOriginX  = LorlaRel.NDK.__Global.VarToDouble( oGisDb.sqlQueryGetField( getCmd(103 ), 0 ) ) ;
                    idxOriginY  = LorlaRel.NDK.__Global.VarToDouble( oGisDb.sqlQueryGetField( getCmd(104 ), 0 ) ) ;
                    idxGridSize = LorlaRel.NDK.__Global.VarToDouble( oGisDb.sqlQueryGetField( getCmd(105 ), 0 ) ) ;
                } catch( Exception ) {
                    idxOriginX  = 0 ;
                    idxOriginY  = 0 ;
                    idxGridSize = 0 ;
                }

                #region dimension Z

                // A HAS_Z value that is not null, not empty and not zero makes the default
                // dimension Z and loads the Z range when it is readable.
                comp = oGisDb.sqlQueryGetField( "HAS_Z", 0 ) ;
                if ( ( !VarIsNull( comp ) ) && ( !VarIsEmpty( comp ) ) && ( LorlaRel.NDK.__Global.VarToInt32( comp ) != 0 ) ) {
                    DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZ;
                    hasElevation = true ;
                    try {
                        ZLow       = LorlaRel.NDK.__Global.VarToDouble( oGisDb.sqlQueryGetField( "MIN_Z", 0 )) ;
                        ZHigh      = LorlaRel.NDK.__Global.VarToDouble( oGisDb.sqlQueryGetField( "MAX_Z", 0 )) ;
                    } catch( Exception ) {
                    }
                }
                #endregion
                #region dimension M

                comp = oGisDb.sqlQueryGetField( "HAS_M", 0 ) ;
                // HAS_M sets the default dimension to ZM even when HAS_Z is off, because it is
                // checked after Z and overwrites that result.
                if ( ( !VarIsNull( comp ) ) && ( !VarIsEmpty( comp ) ) && ( LorlaRel.NDK.__Global.VarToInt32( comp ) != 0 ) ) {
                    DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZM;
                    hasMeasure = true ;
                    try {
                        MLow       = LorlaRel.NDK.__Global.VarToDouble( oGisDb.sqlQueryGetField( "MIN_M", 0 ) ) ;
                        MHigh      = LorlaRel.NDK.__Global.VarToDouble( oGisDb.sqlQueryGetField( "MAX_M", 0 ) ) ;
                    } catch( Exception ) {
                    }
                }
                #endregion

                // A non-empty CRS_WKT replaces the layer coordinate system.
                comp = oGisDb.sqlQueryGetField( getCmd(120), 0 ) ;
                if ( ( !VarIsNull( comp ) ) && ( !VarIsEmpty( comp ) ) ) {
                    SetCSByWKT( LorlaRel.NDK.__Global.VarToString( comp ) );
                }

                oGisDb.sqlQueryClose( 0 ) ;

                // idxCount comes from column exp_1 of entry 43 and becomes 0 when unavailable;
                // macroMasterUpdate compares against it later.
                try {
                    oGisDb.sqlQueryOpen( Format(getCmd( 43 ),
                                                new object[] { Table }),
                                         0
                                   ) ;
                    idxCount = LorlaRel.NDK.__Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 113 ), 0 )) ;
                } catch( Exception ) {
                    idxCount = 0 ;
                } finally{
                    oGisDb.sqlQueryClose( 0 ) ;
                }

                // Probes the index table for rows whose FALSE_X, FALSE_Y, XY_SCALE and FALSE_Z all
                // equal the smallest 32-bit integer. The grid is used only if this probe succeeds
                // and finds no rows.
                try {
                    oGisDb.sqlQueryOpen( Format(getCmd( 45 ),
                                                new object[] { nameTableIndex ,
                                                               Format("FALSE_X={0} AND FALSE_Y={1} AND XY_SCALE={2} AND FALSE_Z={3}",
                                                                      new object[] { -2147483648L, -2147483648L,
                                                                                     -2147483648L, -2147483648L })}),
                                         0
                                   ) ;
                    if ( oGisDb.sqlQueryEof(0) )
                        useIndex = true;
                    else
                        useIndex = false;
                } catch( Exception ) {
                        useIndex = false;
                } finally{
                    oGisDb.sqlQueryClose( 0 ) ;
                }

                // Loads the field structure from the rows with a non-null UID; macroAddField marks
                // the UID column as the columns are reported.
                oGisDb.sqlQueryOpen( Format(getCmd( 45 ),
                                            new object[] { Table, Format("\"{0}\" is not NULL", new object[]{nameColumnUID})}),
                                     0
                               ) ;
                oGisDb.sqlQueryStructure( Table,
                                          nameColumnUID,
                                          new DRAROVEL_OnLayerAddField( macroAddField )
                );
                oGisDb.sqlQueryClose( 0 ) ;

                // Reset on every open.
                fixGEOUID = -1;

                FFileInfo = "Microsoft ADO";
                #endregion
        }

        /// <inheritdoc/>
        protected internal override int cursorOpen()
        {
            int result = 0 ;

            #region ![\\\#CURSOROPEN////]!

                // The base class allocates the cursor number; the state array grows to hold it, so
                // result 2 with length 1 grows the array to 3.
                result = base.cursorOpen();
                if( result >= (cursorSql != null ? cursorSql.Length : 0) ) {
                   SetLength(ref cursorSql, result + 1);
                }
                // Fresh shape holders are created each time a slot is opened and disposed again in
                // cursorClose.
                cursorSql[result].curInUse   = true;
                cursorSql[result].currPoint  = new DRAROVEL_ShapePoint( null, null, false, -1, null );
                cursorSql[result].currMultipoint  = new DRAROVEL_ShapeMultiPoint( null, null, false, -1, null );
                cursorSql[result].currArc    = new DRAROVEL_ShapeArc( null, null, false, -1, null );
                cursorSql[result].currPolygon= new DRAROVEL_ShapePolygon( null, null, false, -1, null );
            #endregion
            cursorSql[result].currMultiPatch= new DRAROVEL_ShapeMultiPatch( null, null, false, -1, null );
            // Join flags start cleared on every open, so settings from an earlier use of the slot
            // do not carry over.
            cursorSql[result].disableJoinPrimary = false;
            cursorSql[result].disableJoin = false;
            // Only cursors above 0 are opened in oGisDb; cursorClose likewise closes only those.
            if( result > 0 ) {
                oGisDb.cursorOpen( result );
            }

            return result;
        }

        /// <inheritdoc/>
        protected internal override void cursorClose( int _cursor )
        {
            int i ;

            #region ![\\\#CURSORCLOSE////]!

                // Releases the holders created in cursorOpen and clears the references.
                cursorSql[ _cursor ].curInUse = false ;
                cursorSql[ _cursor ].currPoint .Dispose()     ;
                cursorSql[ _cursor ].currPoint   = null ;
                cursorSql[ _cursor ].currMultipoint.Dispose()     ;
                cursorSql[ _cursor ].currMultipoint   = null ;
                cursorSql[ _cursor ].currArc .Dispose()       ;
                cursorSql[ _cursor ].currArc     = null ;
                cursorSql[ _cursor ].currPolygon.Dispose()    ;
                cursorSql[ _cursor ].currPolygon = null ;
                cursorSql[ _cursor ].currMultiPatch.Dispose()    ;
                cursorSql[ _cursor ].currMultiPatch = null ;

                // Trims the array from its end while slots are unused: with slots in use, not in
                // use, not in use, the length drops to 1. The walk stops at the first slot still
                // in use.
                for ( i = ( cursorSql != null ? cursorSql.Length : 0 ) - 1; i >= 0; i--  ) {
                    if ( !cursorSql[ i ].curInUse ) {
                        SetLength( ref cursorSql, i ) ;
                    } else {
                        break ;
                    }
                }

            #endregion
            // Only cursors above 0 are closed in oGisDb, and only while the connection object
            // exists.
            if( ( _cursor > 0 ) && ( oGisDb != null ) ) {
                oGisDb.cursorClose( _cursor );
            }
            // The base cursor is closed last, after the SQL state has been released.
            base.cursorClose( _cursor );
        }

        /// <inheritdoc/>
        protected internal override void cursorFirst(
            int _cursor,
            bool _viewerCS,
            DRAROVEL_Extent _extent,
            string _query,
            DRAROVEL_Shape _shape,
            string _de9i,
            bool _skipDeleted
        ) {
            #region ![\\\#CURSORFIRST////]!

            String qry ;
            String sjoin ;

            // The code pages are copied to the connection before each query, so field conversion
            // follows the layer's current settings.
            iCodePage = CodePage;
            iOutCodePage = OutCodePage;
            iJoinCodePage = JoinCodePage;
            oGisDb.iCodePage = iCodePage;
            oGisDb.iOutCodePage = iOutCodePage;
            // Cleared first so a failure below leaves no stale current shape.
            cursorSql[ _cursor ].currShape = null;

            try {

                // The base fills cursorState with the query, extents, skip flag and relation
                // shape; prepareCandidates then prepares the list that cursorNext draws from with
                // nextCandidate once the SQL rows run out.
                base.cursorFirstInternal( _cursor, _viewerCS, _extent, _query, _shape, _de9i, _skipDeleted );

                prepareCandidates( _cursor );

                // The filter text gets its dialect macros expanded, and the GEOMETRY token is
                // replaced by "probe.*, UID" from getCmdGEOUID(1).
                qry = ExpandSQLMacros( cursorState[_cursor].curQuery, FSQLDialectList );

                qry = ReplaceSQLToken(qry, "GEOMETRY", this.getCmdGEOUID(1) );

                // Queries with the Version or SemiJoined tokens are not embedded in the SQL;
                // fullSearch also forces the isInScope check in cursorNext.
                cursorSql[_cursor].fullSearch = TestSQLTokens( qry, "Version,SemiJoined" );

                // The join uses the built-in UID expression unless JoinPrimary names some other
                // non-empty relation; disableJoinPrimary from GetShape also forces the built-in
                // form.
                if (JoinPrimary == null) JoinPrimary = "";
                if ( cursorSql[_cursor].disableJoinPrimary
                  || IsStringEmpty(JoinPrimary)
                  || CompareText(JoinPrimary,"DRAROVEL_PrimaryRelationFull") == 0
                  || CompareText(JoinPrimary, getCmdGEOUID(0)) == 0
                  || CompareText(JoinPrimary, getCmdGEOUID(1)) == 0
                ){
                    sjoin = this.getCmdGEOUID(1);
                }else{
                    sjoin = JoinPrimary;
                }

                // Without a spatial restriction, a positive grid size or a passing index probe, no
                // grid query is used. With no usable filter the select is plain when joins are
                // disabled and a join otherwise; with a filter it is the filtered join through
                // entry 51.
                if ( GisIsWholeWorld(cursorState[_cursor].curRawExtent ) ||
                     ( idxGridSize <= 0  )  || (!useIndex)
                   ) {
                    if (IsStringEmpty(qry) || cursorSql[_cursor].fullSearch) {
                        memGID = 0 ;
                        if ( cursorSql[_cursor].disableJoin ) {
                            oGisDb.sqlQueryOpen(
                                Format(getCmd( 49 ),
                                   new object[] { ViewFeatures }),
                                   _cursor
                            );
                        } else {
                            oGisDb.sqlQueryOpen(
                                Format(getCmd( 50 ),
                                   new object[] { ViewFeatures, nameTableIndex, sjoin }),
                                   _cursor
                            ) ;
                        }
                    }
                    else {
                        memGID = 0 ;
                        oGisDb.sqlQueryOpen(
                            Format(getCmd(51),
                            new object[] { ViewFeatures, nameTableIndex, qry, sjoin }), _cursor
                        ) ;
                    }
                }
                else {
                    // The extent is clipped to plus or minus 1e37 and converted to cell indexes
                    // with the floor formula. With origin 0 and size 10, a window from X 15 to 42
                    // gives cells 1 to 4.
                    DRAROVEL_Extent ext, newext = new DRAROVEL_Extent();
                    ext = GisCommonExtent(cursorState[_cursor].curExtent, GisExtent(-1e+37, -1e+37, 1e+37, 1e+37));
                    newext.XMin = Floor((ext.XMin - idxOriginX) / idxGridSize);
                    newext.XMax = Floor((ext.XMax - idxOriginX) / idxGridSize);
                    newext.YMin = Floor((ext.YMin - idxOriginY) / idxGridSize);
                    newext.YMax = Floor((ext.YMax - idxOriginY) / idxGridSize);

                    if (IsStringEmpty(qry) || cursorSql[_cursor].fullSearch) {
                        memGID = 0 ;
                        oGisDb.sqlQueryOpen(
                            Format(getCmd( 47 ),
                            new object[] { ViewFeatures, nameTableIndex, LorlaRel.NDK.__Global.Trunc(newext.XMin), LorlaRel.NDK.__Global.Trunc(newext.XMax),
                                  LorlaRel.NDK.__Global.Trunc(newext.YMin), LorlaRel.NDK.__Global.Trunc(newext.YMax) }), _cursor
                        );

                    }
                    else {
                        memGID = 0 ;
                        oGisDb.sqlQueryOpen(
                            Format(getCmd( 48 ),
                                new object[] { ViewFeatures, nameTableIndex, qry, LorlaRel.NDK.__Global.Trunc(newext.XMin), LorlaRel.NDK.__Global.Trunc(newext.XMax),
                                            LorlaRel.NDK.__Global.Trunc(newext.YMin), LorlaRel.NDK.__Global.Trunc(newext.YMax), sjoin} ), _cursor );
                    }
                }
                // isFirst makes the first cursorNext read the row the query opened on instead of
                // skipping it.
                cursorSql[ _cursor ].isEof = false;
                cursorSql[ _cursor ].isFirst = true;
                cursorNext( _cursor ) ;
            } catch( Exception ) {
                // Any failure while building or opening the query ends the cursor at EOF instead
                // of throwing.
                cursorSql[ _cursor ].isEof = true ;
            }

            #endregion
        }

        /// <inheritdoc/>
        protected internal override void cursorNext( int _cursor )
        {
            #region ![\\\#CURSORNEXT////]!
            try
            {
                // Every 1000 iterations HourglassShake is polled; a true result ends the walk with
                // no current shape but does not set EOF.
                int cnt = 0;
                while ( !cursorEof( _cursor ) ) {
                    cnt++;
                    if ( ( cnt % 1000 == 0 ) && (HourglassShake()) ) {
                        cursorSql[ _cursor ].currShape = null;
                        break;
                    }

                    cursorSql[ _cursor ].currShape = null;
                    // The query is advanced only after the first row has been consumed.
                    if ( (!oGisDb.sqlQueryEof( _cursor )) && (!cursorSql[_cursor].isFirst) ) {
                        oGisDb.sqlQueryMoveNext( _cursor ) ;
                    }
                    cursorSql[_cursor].isFirst = false;

                    if ( !oGisDb.sqlQueryEof( _cursor ) ) {
                        // Rows whose shape resolves to null are skipped.
                        readShape( _cursor ) ;
                        if( cursorSql[_cursor].currShape == null ) continue ;
                    }

                    if( cursorSql[_cursor].currShape == null ) {
                        // Once the SQL rows run out, the remaining candidates are returned; EOF is
                        // set only when the query is exhausted and no candidate is left.
                        cursorSql[_cursor].currShape = nextCandidate( _cursor ) ;
                        if ( cursorSql[_cursor].currShape == null ) {
                            if ( oGisDb.sqlQueryEof( _cursor ) ) {
                                cursorSql[_cursor].isEof = true ;
                                break;
                            } else {
                                continue;
                            }
                        }
                    }

                    // The current shape is removed from the candidate list before the filters
                    // below.
                    removeCandidate( _cursor, cursorSql[_cursor].currShape ) ;

                    // Deleted shapes are skipped when the cursor was opened with skipDeleted.
                    if ( cursorState[_cursor].curSkipDeleted &&
                         cursorSql[_cursor].currShape.IsDeleted
                       ) continue ;

                    // isInScope runs only for editable shapes, fullSearch cursors, relation
                    // queries, or shapes with a nonzero SmartSize while the viewer paints; other
                    // shapes are accepted without it.
                    if ( ( cursorSql[_cursor].currShape.IsEditable || cursorSql[_cursor].fullSearch ||
                           ( cursorState[_cursor].curRelShape != null ) ||
                           ( ( Viewer != null && Viewer.InPaint ) && ( cursorSql[_cursor].currShape.SmartSize != 0 ) ) ) &&
                         ( !isInScope( cursorSql[_cursor].currShape, _cursor ) )
                       ) continue ;

                    // A shape passed every test and stays current.
                    break;
                }
            }
            catch( Exception ) {
                // Any exception ends the cursor at EOF.
                cursorSql[ _cursor ].isEof = true ;
            }
            #endregion
        }

        /// <inheritdoc/>
        protected internal override bool cursorEof( int _cursor )
        {
            bool result ;

            #region ![\\\#CURSOREOF////]!

                // Reflects only the flag set by cursorFirst and cursorNext; it does not query the
                // connection.
                result = cursorSql[ _cursor ].isEof  ;
            #endregion

            return result;
        }

        /// <inheritdoc/>
        protected internal override DRAROVEL_Shape cursorShape( int _cursor )
        {
            // Falls back to the base cursor shape when no SQL shape is current.
            if ( cursorSql[ _cursor ].currShape != null ) {
                return cursorSql[ _cursor ].currShape ;
            } else {
                return base.cursorShape( _cursor );
            }
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            #region ![\\\#DODESTROY////]!

            // Only the base teardown runs; cursor state is released by cursorClose.
            base.doDestroy() ;
            #endregion
        }

        /// <summary>
        ///   Remove field description from the column catalog.
        /// </summary>
        /// <param name="_name">field name</param>
        private void macDropField(
            string _name
        ) {
            // The column name and table name are bound as parameters, and the DELETE runs through
            // sqlQueryOpen on slot 0, which is closed right after.
            oGisDb.sqlQuerySetParam( 0, getCmd( 108 ), _name ) ;
            oGisDb.sqlQuerySetParam( 0, "TABLE_NAME", Table ) ;
            oGisDb.sqlQueryOpen( "DELETE FROM SQLColumns WHERE " + getCmd( 108 ) + "=" + safeParam( getCmd( 108 ) ) +
                                 " AND TABLE_NAME=" + safeParam( "TABLE_NAME" ), 0 ) ;
            oGisDb.sqlQueryClose( 0 ) ;
        }

        /// <summary>
        ///   Register field description in the column catalog.
        /// </summary>
        /// <param name="_name">field name</param>
        /// <param name="_type">field type</param>
        private void macAddField(
            string         _name,
            DRAROVEL_FieldType _type
        ) {
            // Registers the column in SQLColumns for this table through entry 70, passing the name
            // three times and the flags 1, 0, 1.
            oGisDb.sqlExec( Format(getCmd( 70 ),
                                   new object[]{ _name, _name, _name, 1, 0, 1, Table } ) ) ;
        }
    #endregion //protected

    #region Public
    #region  .ctor

        /// <summary>
        ///   Constructor.
        /// </summary>
        public DRAROVEL_LayerSqlPgdbAbstract()
        {
            // Adds the database subtype to the inherited subtype flags.
            FSubType  |= DRAROVEL_LayerSubType.Db ;
        }
        #endregion  .ctor

        /// <inheritdoc/>
        public override void Build(
          string        _path      ,
          DRAROVEL_Extent   _extent    ,
          DRAROVEL_ShapeType   _type      ,
          DRAROVEL_DimensionType _dim
        )
        {
            #region ![\\\#BUILD////]!
            // The base Build runs first; read-only layers and new-version catalogs stop there.
            base.Build( _path, _extent, _type, _dim ) ;

            if ( IsReadOnly || isNewVersion )
            {
                return;
            }

            // With a path, a second instance of the same concrete type gets copies of the
            // parameters, CS, password handler and SQL-execute hook, is pointed at the path, and
            // creates the catalog, drops the old table and creates the new one.
            if (!IsStringEmpty(_path)) {
                // Needs the concrete type to have a public parameterless constructor.
                DRAROVEL_LayerSqlPgdbAbstract lr2 = Activator.CreateInstance(this.GetType()) as DRAROVEL_LayerSqlPgdbAbstract;
                lr2.FSQLParameters.Assign(FSQLParameters);
                lr2.oGisDb.OnSQLExecute = oGisDb.OnSQLExecute ;
                try {
                    lr2.CS = CS ;
                    lr2.FOnPassword = FOnPassword;
                    lr2.Path = _path ;

                    lr2.macroConnect() ;
                    try {
                        try {
                            // Errors from catalog creation and table drop are ignored, so only
                            // macroTableCreate can fail the build; the connection and the
                            // temporary instance are released either way.
                            lr2.macroMasterCreate() ;
                        } catch( Exception ) { }

                        try {
                            lr2.macroTableDrop() ;
                        } catch( Exception ) { }

                        lr2.macroTableCreate(_extent, _type);
                    } finally {
                        lr2.macroDisconnect() ;
                    }
                } finally {
                    lr2.Dispose() ;
                }

            } else {
                // Without a path this instance builds in place; no old table is dropped here.
                macroConnect() ;

                try {
                    try {
                        macroMasterCreate() ;
                    } catch( Exception ) { }

                    macroTableCreate(_extent, _type);
                } finally {
                    macroDisconnect() ;
                }
            }
            #endregion
        }
        /// <inheritdoc cref="DRAROVEL_LayerVector" />
        public override void ImportLayer(
            DRAROVEL_LayerVector _layer    ,
            DRAROVEL_Extent      _extent   ,
            DRAROVEL_ShapeType   _type     ,
            string           _scope    ,
            bool             _truncated
        )
        {
            #region ![\\\#IMPORTLAYER////]!

                // Read-only layers and new-version catalogs are left untouched.
                if ( IsReadOnly || isNewVersion ){
                    return;
                }

                if( _layer == null ) return ;

                int macAddLength ;
                DRAROVEL_Shape shp;
                DRAROVEL_ShapeType shape;
                bool boundDefined;
                uint rc;
                int newUid;
                bool bAbort;
                string prevView;

                rc = 0;
                // newUid, the source layer's last UID, serves only as the progress upper bound.
                newUid = _layer.GetLastUid();
                bAbort = false;

                // Extent starts as the source extent, is replaced by the first imported shape's
                // extent, and is then widened by each later shape.
                Extent   = _layer.Extent ;
                shape      = _type;
                boundDefined = true;

                // Unknown means the source layer's default type is kept; only shapes of the chosen
                // type are copied, unless that type is Unknown too.
                if ( _type == DRAROVEL_ShapeType.gisShapeTypeUnknown ) // unchanged
                    shape = _layer.DefaultShapeType;

                if( _layer.Viewer != null ) {
                    _layer.Viewer.BusyPrepare( _layer,
                                               Format( LorlaRel.NDK.__Global._rsrc( ref GIS_RS_BUSY_SAVE ), new object[] { Name } ) ) ;
                }
                if( AssignedEventBusy() ) {
                    FireEventBusy( _layer, new DRAROVEL_BusyEventArgs( -1, -1, bAbort ) );
                }

                // The view is cleared during the import and restored before the layer is reopened
                // at the end.
                prevView = FViewFeatures;
                try {
                    // The existing table is dropped over a separate connect and disconnect;
                    // failures are ignored.
                    try {
                        macroConnect() ;
                        macroTableDrop() ;
                        macroDisconnect() ;
                    } catch( Exception ) {
                    }
                    ViewFeatures="";

                    // Rebuilds with an empty extent; the extent gathered from the imported shapes
                    // is written by macroMasterUpdate at the end.
                    Build( Path,
                            GisExtent(0, 0, 0, 0),
                            shape,
                            _layer.DefaultDimension
                     );
                    macroConnect() ;

                    ViewFeatures="";
                    // The fields are replaced by the source structure and given export names
                    // limited to macAddLength, which is 16 when entry 92 does not convert.
                    Fields.Clear() ;
                    ImportStructure( _layer );
                    try {
                        macAddLength = Convert.ToInt32( getCmd( 92 ) );
                    } catch( Exception ) {
                        macAddLength = 16;
                    }
                    PrepareExportFieldNames( macAddLength );

                    // Columns are created on the new table before any shape is written.
                    macroTableAlter( this) ;
                    ExportStructureToFLD() ;

                    // One update and one batch mode span the whole copy.
                    macroUpdateStart() ;
                    macroBeginBatchMode() ;
                    try {

                        foreach( DRAROVEL_Shape it in _layer.Loop( _extent, _scope ) ) {
                            // PrepareExportShape returns either the source shape itself or a
                            // converted copy; only a copy is disposed after writing.
                            shp = it.PrepareExportShape( CS,_extent,_truncated,true);
                            if ( shp != null ) {
                                try {
                                    if( ( !shp.IsDeleted ) &&
                                        ( ( shp.ShapeType == shape ) || ( shape == DRAROVEL_ShapeType.gisShapeTypeUnknown ) )
                                      ) {
                                        if ( boundDefined ) {
                                            Extent         = shp.Extent ;
                                            boundDefined = false;
                                        } else
                                            Extent = GisMaxExtent( Extent, shp.Extent ) ;

                                        // Shapes are written on the import path, so they receive
                                        // new UIDs and the source UIDs are not kept.
                                        macroShapeUpdate( shp, true ) ;
                                    }
                                } finally {
                                    if (!Object.ReferenceEquals(it, shp)){
                                        shp.Dispose();
                                    }
                                }
                            }

                            // rc is checked before it is incremented, so progress is reported on
                            // the 2nd, 102nd, 202nd shape and so on; either the viewer or the busy
                            // event can abort.
                            if ( (rc % 100) == 1 ) {
                                if( _layer.Viewer != null ) {
                                    _layer.Viewer.BusyShake( _layer, it.Uid, newUid, ref bAbort ) ;
                                    if( bAbort == true ) break ;
                                }
                                if( AssignedEventBusy() ) {
                                    using( DRAROVEL_BusyEventArgs e = new DRAROVEL_BusyEventArgs( it.Uid, newUid, bAbort ) ) {
                                        FireEventBusy( _layer, e ) ;
                                        bAbort = e.Abort;
                                    }
                                    if( bAbort == true ) break ;
                                }
                            }

                            rc++ ;

                        }
                    } finally {
                        // Even after an abort or an error, the properties row and grid are updated
                        // for the gathered extent, the update is committed and batch mode ends.
                        macroMasterUpdate( Extent, shape, "", DefaultDimension  ) ;
                        macroUpdateEnd() ;
                        macroEndBatchMode() ;
                        // object is unchanged - isModified must be false
                        FIsModified = false;
                    }
                }finally {
                   // The layer is disconnected, cleared, marked closed and reopened with its
                   // previous view so its in-memory state matches the new table; errors in this
                   // step are ignored.
                   try {
                      macroDisconnect() ;
                      Items.Clear() ;
                      Fields.Clear() ;
                      // object is unchanged - isModified must be false
                      FIsModified = false;
                      FIsOpened = false;
                      ViewFeatures=prevView;
                      Open();
                   } catch( Exception ){}

                   // Busy state is released on every path, and subscribers get a final event with
                   // -1 positions.
                   if( _layer.Viewer != null ) {
                       _layer.Viewer.BusyRelease( _layer ) ;
                   }

                   if( AssignedEventBusy() ) {
                       FireEventBusy( _layer, new DRAROVEL_BusyEventArgs( -1, -1, bAbort ) );
                   }
                }
            #endregion
        }

        /// <inheritdoc/>
        /// <param name="_restrict">
        ///    restrict result to allowed names
        /// </param>
        public override void MergeLayer(
           DRAROVEL_LayerVector _layer   ,
           DRAROVEL_Extent _extent ,
           DRAROVEL_ShapeType _type  ,
           string _scope       ,
           bool _truncated,
           bool _restrict
        )
        {
            #region ![\\\#MERGELAYER////]!

                // Read-only layers and new-version catalogs are left untouched.
                if ( IsReadOnly || isNewVersion ){
                    return;
                }

                if( _layer == null ) return ;

                int macAddLength ;
                DRAROVEL_Shape shp;
                DRAROVEL_ShapeType shape;
                bool boundDefined;
                uint rc ;
                int newUid ;
                bool bAbort;

                // Unlike ImportLayer, the existing table and its rows are kept and the new shapes
                // are appended.
                macroConnect();

                newUid = _layer.GetLastUid();
                // merge part
                Extent = Extent;
                // A whole-world extent counts as undefined, so the first merged shape replaces it;
                // otherwise every merged shape widens the current extent.
                if (GisIsWholeWorld( Extent ))
                  boundDefined = true;
                else
                  boundDefined = false;

                rc     = 0 ;
                shape   = _type ;
                bAbort = false;
                if( _layer.Viewer != null ) {
                    _layer.Viewer.BusyPrepare( _layer,
                                               Format(LorlaRel.NDK.__Global._rsrc( ref GIS_RS_BUSY_SAVE ), new object[] { Name })
                                               ) ;
                }
                if( AssignedEventBusy() ) {
                    FireEventBusy( _layer, new DRAROVEL_BusyEventArgs( -1, -1, bAbort ) );
                }

                try {
                    try {
                        macAddLength = Convert.ToInt32( getCmd( 92 ) );
                    } catch( Exception ) {
                        macAddLength = 16 ;
                    }
                    // Export names are prepared for both layers before the source structure is
                    // merged into this one.
                    PrepareExportFieldNames( macAddLength ) ;
                    _layer.PrepareExportFieldNames( macAddLength, !Object.ReferenceEquals( this, _layer ) ) ;

                    // Merging the structure adds the source fields that are still missing, within
                    // the limits set by _restrict.
                    MergeStructure( _layer, _restrict, true );
                    macroUpdateStart() ;
                    try {

                        foreach( DRAROVEL_Shape it in _layer.Loop( _extent, _scope) ) {
                            shp = it.PrepareExportShape( CS,_extent,_truncated,true);
                            if ( shp != null ) {
                                try {
                                    if( ( !shp.IsDeleted ) &&
                                        ( ( shp.ShapeType == shape ) || ( shape == DRAROVEL_ShapeType.gisShapeTypeUnknown ) )
                                      ) {
                                        if ( boundDefined ) {
                                            Extent         = shp.Extent ;
                                            boundDefined = false;
                                        } else
                                            Extent = GisMaxExtent( Extent, shp.Extent ) ;

                                        // Like ImportLayer, merged shapes get new UIDs through the
                                        // import path.
                                        macroShapeUpdate( shp, true ) ;
                                    }
                                } finally {
                                    if (!Object.ReferenceEquals(it, shp)){
                                        shp.Dispose();
                                    }
                                }
                            }

                            // Progress and abort handling follow the same rule as in ImportLayer.
                            if ( (rc % 100) == 1 ) {
                                if( _layer.Viewer != null ) {
                                    _layer.Viewer.BusyShake( _layer, it.Uid, newUid, ref bAbort ) ;
                                    if( bAbort == true ) break ;
                                }
                                if( AssignedEventBusy() ) {
                                    using( DRAROVEL_BusyEventArgs e = new DRAROVEL_BusyEventArgs( it.Uid, newUid, bAbort ) ) {
                                        FireEventBusy( _layer, e ) ;
                                        bAbort = e.Abort;
                                    }
                                    if( bAbort == true ) break ;
                                }
                            }

                            rc++ ;
                        }
                    } finally {
                        // The properties row and grid are refreshed with the merged extent even
                        // when the loop was aborted.
                        macroMasterUpdate( Extent, shape, Table, DefaultDimension  ) ;
                        macroUpdateEnd() ;
                        // object is unchanged - isModified must be false
                        FIsModified = false;
                    }
                }finally {
                   if( _layer.Viewer != null ) {
                       _layer.Viewer.BusyRelease( _layer ) ;
                   }

                   if( AssignedEventBusy() ) {
                       FireEventBusy( _layer, new DRAROVEL_BusyEventArgs( -1, -1, bAbort ) );
                   }
                }
            #endregion
        }

        /// <inheritdoc/>
        public override DRAROVEL_Strings GetAvailableLayers(
        )
        {
            #region ![\\\#GETAVAILABLELAYERS////]!

            string tmp;
            int fieldId;
            DRAROVEL_ShapeType shpTyp ;
            DRAROVEL_Strings res ;

            // Errors at any stage are swallowed and the entries collected so far are returned.
            res = new DRAROVEL_StringList();
            try {
                macroConnect();
                try {
                    try {
                        oGisDb.sqlQueryOpen( getCmd( 94 ), 0 ) ;
                        while ( !oGisDb.sqlQueryEof( 0 ) ) {
                            tmp = LorlaRel.NDK.__Global.VarToString( oGisDb.sqlQueryGetFieldById( 0, 0 ) ) ;
                            fieldId = LorlaRel.NDK.__Global.VarToInt32( oGisDb.sqlQueryGetFieldById( 1, 0 ) ) ;
                            // The catalog type code becomes a shape type and then the code stored
                            // with the name: 1-4 stay 1-4, 9 becomes 6, anything else 0. With the
                            // query limited to types 0 to 3, a type 0 row gets 0.
                            switch ( fieldId ) {
                                case 1: shpTyp = DRAROVEL_ShapeType.gisShapeTypePoint;break;
                                case 2: shpTyp = DRAROVEL_ShapeType.gisShapeTypeMultiPoint;break;
                                case 3: shpTyp = DRAROVEL_ShapeType.gisShapeTypeArc;break;
                                case 4: shpTyp = DRAROVEL_ShapeType.gisShapeTypePolygon;break;
                                case 9: shpTyp = DRAROVEL_ShapeType.gisShapeTypeMultiPatch;break;
                                default: shpTyp = DRAROVEL_ShapeType.gisShapeTypeUnknown;break;
                            }
                            switch ( shpTyp ) {
                                case DRAROVEL_ShapeType.gisShapeTypePoint      : fieldId = 1; break;
                                case DRAROVEL_ShapeType.gisShapeTypeMultiPoint : fieldId = 2; break;
                                case DRAROVEL_ShapeType.gisShapeTypeArc        : fieldId = 3; break;
                                case DRAROVEL_ShapeType.gisShapeTypePolygon    : fieldId = 4; break;
                                case DRAROVEL_ShapeType.gisShapeTypeComplex    : fieldId = 5; break;
                                case DRAROVEL_ShapeType.gisShapeTypeMultiPatch : fieldId = 6; break;
                                default                                    : fieldId = 0; break;
                            }
                            res.AddObject( tmp, fieldId );
                            // Rows are read by position, so the listing query must keep the name
                            // first and the type second.
                            oGisDb.sqlQueryMoveNext( 0 ) ;
                        }
                    } catch ( Exception )  {
                        // do nothing
                    }
                } finally {
                    oGisDb.sqlQueryClose( 0 ) ;
                    macroDisconnect()           ;
                }
            } catch( Exception ){
                // do nothing
            }
            return res;
            #endregion
        }

        /// <see cref="DRAROVEL_LayerAbstract.GetMetaClass"/>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
          // Returns the shared meta class instance, whose @new refuses to create objects.
          return
            DRAROVEL_LayerSqlPgdbAbstract.MetaClass.fInstance ;
        }

        /// <inheritdoc/>
        public override DRAROVEL_Shape GetShape( int _uid, int _cursor )
        {
            #region ![\\\#GETSHAPE////]!
            DRAROVEL_Shape result;

            // Lookup order: the base class, the cursor's current shape, the rest of the cursor's
            // current walk, then a fresh query by UID.
            result = base.GetShape( _uid, _cursor );
            if ( result != null ) return result;

            if ( ( cursorShape( _cursor ) !=null )
                 && ( cursorShape( _cursor ).Uid == _uid)
               ) {
                result = cursorShape( _cursor ) ;
                return result;
            }

            // Moves the existing cursor forward only; shapes already passed are not revisited
            // here.
            while ( ! cursorEof( _cursor ) ) {
                cursorNext( _cursor ) ;
                if ( ( cursorShape( _cursor ) !=null )
                     && ( cursorShape( _cursor ).Uid == _uid )
                   ) {
                    result = cursorShape( _cursor ) ;
                    return result;
                }
            }

            // The fallback query uses entry 91 with UIDs below uid + 500 and at least uid, so uid
            // 10 selects UIDs 10 to 509. disableJoinPrimary forces the built-in join for this
            // query and is cleared in the finally block.
            cursorSql[_cursor].disableJoinPrimary = true;
            try
            {
                cursorFirst( _cursor, false,
                 GisWholeWorld(),
                 Format(this.getCmd(91),
                                   new object[]{this.getCmdGEOUID(0),
                                       _uid + 500,
                                       this.getCmdGEOUID(0),
                                       _uid}),
                 null, "", true ) ;
            }
            finally
            {
                cursorSql[_cursor].disableJoinPrimary = false;
            }

            // Only the first row of the fallback query is checked; null is returned when it is not
            // the requested UID.
            if ( ( cursorShape( _cursor ) !=null )
                 && ( cursorShape( _cursor ).Uid == _uid )
               ) {
                result = cursorShape( _cursor ) ;
                return result;
            }
            return result;
            #endregion
        }

        /// <inheritdoc/>
        public override int  GetLastUid(
        )
        {
            #region ![\\\#GETLASTUID////]!

            int result;
            int tlast;
            // Takes the larger of the stored maximum and the base class value, so a stored 41 and
            // a base 45 give 45.
            result = macroUidLast() ;
            tlast = base.GetLastUid() ;
            if( result < tlast )  result = tlast;
            return result;
            #endregion
        }

        /// <inheritdoc/>
        public override int GetNewUid(
        )
        {
            #region ![\\\#GETNEWUID////]!
            // Reserves the UID by posting a row, not just by computing the next value.
            int result = macroUidReserve() ;
            return result;
            #endregion
        }

        /// <inheritdoc/>
        public override void SaveData(
        )
        {
            #region ![\\\#SAVEDATA////]!
                // Read-only layers and new-version catalogs are not saved.
                if ( IsReadOnly || isNewVersion ){
                    return;
                }

                // The code pages are copied before the base save and the writes below.
                iCodePage = CodePage;
                iOutCodePage = OutCodePage;
                iJoinCodePage = JoinCodePage;

                base.SaveData() ;
                
                int i;
                DRAROVEL_Shape shp;
                bool boundDefined;
                uint rc;
                int tcnt;
                bool bAbort;
                

                rc   = 0 ;
                // tcnt, the item count, is the progress total.
                tcnt = Items.Count;
                bAbort = false;
                if( Viewer != null ) {
                    Viewer.BusyPrepare( this,
                                        Format(LorlaRel.NDK.__Global._rsrc( ref GIS_RS_BUSY_SAVE ), new object[] { Name } )
                                      );
                }
                try {
                    macroConnect() ;

                    // Pending column changes are applied to the table before any shape is written.
                    macroTableAlter( this) ;

                    boundDefined = true ;
                    ExportStructureToFLD() ;

                    bool finallydone = false;
                    macroUpdateStart() ;
                    try {
                        for ( i = 0; i <= Items.Count - 1; i++  ) {
                            shp = ( DRAROVEL_Shape )(Items[i])           ;

                            // Only modified items are written; deleted ones remove both their
                            // feature row and their index row.
                            if (! shp.IsModified ) continue;

                            if ( shp.IsDeleted ) {
                                macroShapeDelete( shp.Uid );
                            } else {
                                // Extent is reset to the first written shape only when it was
                                // NoWorld or WholeWorld; every written shape then widens it.
                                if ( boundDefined ) {
                                    if ( GisIsNoWorld(Extent) || GisIsWholeWorld(Extent) ){
                                        Extent = shp.Extent ;
                                    }
                                    boundDefined = false;
                                }
                                Extent = GisMaxExtent( Extent, shp.Extent ) ;

                                macroShapeUpdate( shp, false ) ;

                                rc++ ;

                                // Progress is reported on written shapes 1, 101, 201 and so on; an
                                // abort stops the loop but still counts as a completed pass below.
                                if( ( ( rc % 100 ) == 1 ) && ( Viewer != null ) ) {
                                    Viewer.BusyShake( this, i + 1, tcnt, ref bAbort ) ;
                                    if( bAbort == true ) break ;
                                }
                            }
                        }
                        finallydone = true;
                    } finally {
                    // Only when the loop finished or was aborted, not when it threw, are the
                    // properties updated and the items cleared; the update is committed and
                    // currShape cleared in every case.
                    if (finallydone) {
                        // Skipped when no shape was written, since Extent was not touched.
                        if ( !boundDefined ) {
                            macroMasterUpdate( Extent, DefaultShapeType, Table, DefaultDimension  ) ;
                        }

                        Items.Clear() ;
                    }
                        macroUpdateEnd() ;
                        FIsModified = false ;
                        cursorSql[ 0 ].currShape = null ;
                    }
                } finally {
                    if( Viewer != null ) {
                        Viewer.BusyRelease( this ) ;
                    }
                }
            #endregion
        }

        /// <inheritdoc/>
        public override void Dormant(
        ){
            #region ![\\\#DORMANT////]!

            // After the base call, query slot 0 and both table slots are closed.
            base.Dormant();

            // close dummy tables
            oGisDb.sqlQueryClose( 0 ) ;
            oGisDb.sqlTableClose( 0 ) ;
            oGisDb.sqlTableClose( 1 ) ;
            #endregion
        }
    #endregion //Public

    #region Properties
        /// <summary>
        ///   Returns Master table name.
        /// </summary>
        public string TableMaster {
            get {
                // Returns the catalog query text, not a table name.
                return  getTableMaster();
            }
        }

        /// <summary>
        ///   Returns Dataset name.
        /// </summary>
        public string Dataset {
            get {
                // Second part of the Layer parameter, or empty.
                return  nameDataset;
            }
        }
    #endregion //properties

    #region MetaClass
        /// <summary>
        ///   Meta class of the layer.
        /// </summary>
        public class MetaClass : DRAROVEL_LayerVectorSqlAbstract.MetaClass
        {
            /// <summary>
            /// Single shared instance returned by GetMetaClass and Instance.
            /// </summary>
            internal static readonly DRAROVEL_LayerSqlPgdbAbstract.MetaClass fInstance =
                new DRAROVEL_LayerSqlPgdbAbstract.MetaClass() ;

            /// <summary>
            ///   Constructor.
            /// </summary>
            public MetaClass()
            {
            }

            /// <summary>
            ///   Shared meta class instance.
            /// </summary>
            public static DRAROVEL_LayerSqlPgdbAbstract.MetaClass Instance {
                get {
                    return fInstance ;
                }
            }

            /// <inheritdoc/>
            public override Type ActualType {
                get {
                    // Reports the abstract base type itself.
                    return typeof( DRAROVEL_LayerSqlPgdbAbstract ) ;
                }
            }

            /// <inheritdoc/>
            public override object @new()
            {
                // Creating a layer through this meta class always throws, because the layer class
                // is abstract.
                throw new Exception( "Abstract layer class cannot be instantiated." ) ;
            }
        }
    #endregion //MetaClass
    }
}
