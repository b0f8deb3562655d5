namespace LorlaRel.NDK
{
    using System;
    using LorlaRel.RTL;

    public abstract partial class DRAROVEL_LayerSqlSdeAbstract : DRAROVEL_LayerVectorSqlAbstract
    {
        #region Named commands

        // The other parts of this class look some commands up by name. Their texts are not known
        // and a name cannot be matched to a numbered slot, so each name has its own slot after the
        // numbered ones (0..253), in the order below, and its text is a placeholder made from
        // the name (see addNamedCommands).

        /// <summary>Commands of the SDE tables, by name (slots 254..303).</summary>
        protected internal enum GIS_Sql_Sde_Cmd
        {
            DESCRIBE_TABLE = 254, NAME_SCHEMA, PARAM_SCHEMA, NAME_AUTH, PARAM_AUTH, VERSIONS_TABLE,
            NAME_VERSIONS, PARAM_VERSIONS, NAME_GEO, PARAM_GEO, NAME_INDX, PARAM_INDX, FEA_UID,
            FEA_UID1, ROW_UID, FORMAT_PREPAREAPPEND, FORMAT_PREPAREAPPENDEX,
            FORMAT_RECORDSETSTRUCTURE, INDX_UID, NAME_LENGTH, STNMFNAME_PROVIDER,
            SQSERVERFNAME_PROVIDER, PGRESFNAME_PROVIDER, MSQLSPAFNAME_PROVIDER,
            PGRESPAFNAME_PROVIDER, FORMAT_WKB, FORMAT_WKT, NAME_AREA_EX, FORMAT_PREPAREUPDATE,
            FORMAT_SELECT_OIDSPC, FORMAT_RECORDSET, FORMAT_SELECT, FORMAT_RECORDSET_BYNAME,
            FORMAT_SELECTEX_ALL_OIDSPC, FORMAT_SELECTEX_PART_STGEOM, FORMAT_SELECTEX_ALL,
            FORMAT_SELECTEX_PART, FORMAT_FILTERUID, GEO_UID, NAME_REGID, VRSN_ID, STATES_TABLE,
            STAT_ID, FORMAT_PREPAREUPDATECMD, NAME_LIST, BUFFWKT_PROVIDER, FORMAT_COLUMNS, COLUMN,
            ESRISHAPEFNAME_PROVIDER, MSQLSERVERFNAME_PROVIDER
        }

        /// <summary>Commands of the table and field changes, by name (slots 304..330).</summary>
        protected internal enum DRAROVEL_LayerSqlGisCmdType
        {
            BlobLen = GIS_Sql_Sde_Cmd.MSQLSERVERFNAME_PROVIDER + 1, FieldDropColumn,
            FieldAlterText, FieldAddText, FieldAddDate, FieldAddBool, FieldAddInteger,
            FieldAddSmallNum, IndexDrop, DbRef, IndexDropRi, IndexDropFi, IndexDropAi, TableDrop,
            TableDropStorage, PgDropHelper, TableRename, ViewDrop, DbRemoveViewGeom, IndexDropUk,
            DbRefUnique, IndexDropBi, DbRefIndex, IndexDropGi, IndexDrop2, UID, Delete
        }

        /// <summary>Commands of the layer operations, by name (slots 331..340).</summary>
        protected internal enum DRAROVEL_SQLCommandId
        {
            SqlRelationFieldNameSize = DRAROVEL_LayerSqlGisCmdType.Delete + 1, SqlDropSchemaView,
            SqlCreateSchemaViewArcSde, SqlTruncateTable, SqlUpdateGeometryColumn, SqlCatalogName,
            SqlUpdateMsSqlIndexStatistic, SqlUpdateOracleIndexStatistic, SqlReadAvailableLayers,
            SqlGetShapeByRange
        }

        /// <summary>
        /// Add the slots of the named commands after the numbered ones, each with a placeholder
        /// made from its name.
        /// </summary>
        protected internal void addNamedCommands()
        {
            foreach ( Type t in new Type[] { typeof( GIS_Sql_Sde_Cmd ), typeof( DRAROVEL_LayerSqlGisCmdType ), typeof( DRAROVEL_SQLCommandId ) } )
                foreach ( string name in Enum.GetNames( t ) )
                    FSQLCommands.Add( "<" + name + ">" );
        }

        /// <summary>SQL command of the given name.</summary>
        protected internal string getCmd( GIS_Sql_Sde_Cmd _id ) { return getCmd( (int)_id ); }

        /// <summary>SQL command of the given name.</summary>
        protected internal string getCmd( DRAROVEL_LayerSqlGisCmdType _id ) { return getCmd( (int)_id ); }

        /// <summary>SQL command of the given name.</summary>
        protected internal string getCmd( DRAROVEL_SQLCommandId _id ) { return getCmd( (int)_id ); }

        #endregion

        #region Named texts

        // Texts of the SDE layer that the code names but whose values are not known: as in
        // GisSqlAnywhereWrn, each text stands as its own key.

        /// <summary>Sub-fields of the internal coordinate system, by position.</summary>
        protected internal enum DRAROVEL_SQLSubFieldsType
        {
            SS_FALSE_X, SS_FALSE_Y, SS_SCALE_XY, SS_FALSE_Z, SS_SCALE_Z, SS_FALSE_M, SS_SCALE_M,
            SS_INDEX, SS_INDEX2, SS_INDEX3
        }

        /// <summary>Field flags that select the exported fields.</summary>
        protected internal static class GIS_FieldInfoFlags
        {
            public const DRAROVEL_FieldFlags None        = 0;
            public const DRAROVEL_FieldFlags ExportName  = DRAROVEL_FieldFlags.gisFieldFlagsExportable;
            public const DRAROVEL_FieldFlags ExportValue = DRAROVEL_FieldFlags.gisFieldFlagsExportable;
        }

        /// <summary>Names of the SQL parameters and dialect settings of the layer.</summary>
        protected internal static class Literals
        {
            public static string SQLPARAMETER_STORAGE { get { return "SQLPARAMETER_STORAGE"; } }
            public static string SQLPARAMETER_DATASET { get { return "SQLPARAMETER_DATASET"; } }
            public static string SQLPARAMETER_CS_ID { get { return "SQLPARAMETER_CS_ID"; } }
            public static string SQLPARAMETER_GEOMETRY_FIELD_CAST { get { return "SQLPARAMETER_GEOMETRY_FIELD_CAST"; } }
            public static string SQLPARAMETER_SQLDIALECT { get { return "SQLPARAMETER_SQLDIALECT"; } }
            public static string SQLPARAMETER_CASTGEOMETRY { get { return "SQLPARAMETER_CASTGEOMETRY"; } }
            public static string SQLPARAMETER_GEO_AUTO { get { return "SQLPARAMETER_GEO_AUTO"; } }
            public static string DBMS_SQLSERVER_PROD_VER { get { return "DBMS_SQLSERVER_PROD_VER"; } }
            public static string DIALECT_SQLSERVER { get { return "DIALECT_SQLSERVER"; } }
            public static string DIALECT_MSACCESS { get { return "DIALECT_MSACCESS"; } }
            public static string CONFIGDB_PRODMWVALUE { get { return "CONFIGDB_PRODMWVALUE"; } }
        }

        /// <summary>Values the SQL parameters are compared with.</summary>
        protected internal static class ComparisonValues
        {
            public static string CASTGEOMETRY_NO { get { return "CASTGEOMETRY_NO"; } }
        }

        /// <summary>Resource strings of the messages the layer raises.</summary>
        protected internal static class GisResource
        {
            public static string GIS_RS_ERR_UNSUPPORTEDDIALECT { get { return __Global._rsrc( ref __Global.GIS_RS_ERR_UNSUPPORTEDDIALECT ); } }
            public static string GIS_RS_ERR_LAYERSQLERROR { get { return __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSQLERROR ); } }
        }

        /// <summary>Names of the SDE tables and storage kinds.</summary>
        protected internal static class DRAROVEL_LayerSqlSdeDb
        {
            public static string QMARK { get { return "QMARK"; } }
            public static string DELTA { get { return "DELTA"; } }
            public static string SDE_STORAGE_BINARY { get { return "SDE_STORAGE_BINARY"; } }
            public static string B_STORAGE { get { return "B_STORAGE"; } }
            public static string SDE_STORAGE_SQL_GEOGRAPHY { get { return "SDE_STORAGE_SQL_GEOGRAPHY"; } }
            public static string SDE_STORAGE_SQL_GEOMETRY { get { return "SDE_STORAGE_SQL_GEOMETRY"; } }
            public static string SDE_STORAGE_DB2 { get { return "SDE_STORAGE_DB2"; } }
        }

        /// <summary>Column sizes, flags and SQL fragments of the column registration.</summary>
        protected internal static class DRAROVEL_LayerSqlSdeAbstractUtils
        {
            public static string CON_MIN_COLUMNSIZE { get { return "CON_MIN_COLUMNSIZE"; } }
            public static string CON_MAX_COLUMNSIZE { get { return "CON_MAX_COLUMNSIZE"; } }
            public static string CON_DEFAULT_COLUMNSIZE { get { return "CON_DEFAULT_COLUMNSIZE"; } }
            public static string CON_DEFAULT_PRECISIONSIZE { get { return "CON_DEFAULT_PRECISIONSIZE"; } }
            public static string CON_MAX_PRECISIONSIZE { get { return "CON_MAX_PRECISIONSIZE"; } }
            public static string CON_COLUMNNOTNULL_FLAG_YES { get { return "CON_COLUMNNOTNULL_FLAG_YES"; } }
            public static string CON_COLUMNNOTNULL_FLAG_NO { get { return "CON_COLUMNNOTNULL_FLAG_NO"; } }
            public static string CON_COLUMNUNSIGNED_FLAG_NO { get { return "CON_COLUMNUNSIGNED_FLAG_NO"; } }
            public static string INDICATOR_COLUMN { get { return "INDICATOR_COLUMN"; } }
            public static string INDICATOR_DELIMITER { get { return "INDICATOR_DELIMITER"; } }
            public static string INDICATOR_COMMA { get { return "INDICATOR_COMMA"; } }
            public static string SENTENCE_CONTAINS_POINT { get { return "SENTENCE_CONTAINS_POINT"; } }
            public static string SENTENCE_CONTAINS_UNKNOWN { get { return "SENTENCE_CONTAINS_UNKNOWN"; } }
            public static string CON_SQLWHERE_SDE_POINTSRIDEND { get { return "CON_SQLWHERE_SDE_POINTSRIDEND"; } }
            public static string CON_SQLWHERE_SDE_MPOLYEXTRAST { get { return "CON_SQLWHERE_SDE_MPOLYEXTRAST"; } }
            public static string CON_SQLWHERE_SDE_POLYSHAPEST { get { return "CON_SQLWHERE_SDE_POLYSHAPEST"; } }
            public static string CON_SQLWHERE_SDE_POLYSHAPEOH { get { return "CON_SQLWHERE_SDE_POLYSHAPEOH"; } }
            public static string CON_SQLWHERE_SDE_POLYLINEEN { get { return "CON_SQLWHERE_SDE_POLYLINEEN"; } }
            public static string CON_SQLWHERE_SDE_POLYGONEN { get { return "CON_SQLWHERE_SDE_POLYGONEN"; } }
            public static string CON_SQLWHERE_SDE_INTERIORRING { get { return "CON_SQLWHERE_SDE_INTERIORRING"; } }
            public static string CON_SQLWHERE_SDE_POLYENDEN { get { return "CON_SQLWHERE_SDE_POLYENDEN"; } }
            public static string CON_SQLWHERE_SDE_MPOINTEXTRAST { get { return "CON_SQLWHERE_SDE_MPOINTEXTRAST"; } }
            public static string CON_SQLWHERE_SDE_MPOINTEND { get { return "CON_SQLWHERE_SDE_MPOINTEND"; } }
            public static string CON_SQLWHERE_SDE_ADDEXTENTASTEXT { get { return "CON_SQLWHERE_SDE_ADDEXTENTASTEXT"; } }
            public static string CON_SQLWHERE_SDE_ADDEXTENTASTEXT_EX { get { return "CON_SQLWHERE_SDE_ADDEXTENTASTEXT_EX"; } }
            public static string CON_SQLWHERE_OBJECT_BIGINT { get { return "CON_SQLWHERE_OBJECT_BIGINT"; } }
            public static string CON_SQLWHERE_OBJECT_INT { get { return "CON_SQLWHERE_OBJECT_INT"; } }
            public static string CON_SQLWHERE_OBJECT_FLOAT { get { return "CON_SQLWHERE_OBJECT_FLOAT"; } }
            public static string CON_SQLWHERE_OBJECT_DOUBLE { get { return "CON_SQLWHERE_OBJECT_DOUBLE"; } }
            public static string CON_SQLWHERE_OBJECT_STRING { get { return "CON_SQLWHERE_OBJECT_STRING"; } }
            public static string CON_SQLWHERE_OBJECT_BOOL { get { return "CON_SQLWHERE_OBJECT_BOOL"; } }
            public static string CON_SQLWHERE_OBJECT_DATE { get { return "CON_SQLWHERE_OBJECT_DATE"; } }
            public static string CON_SQLWHERE_OBJECT_MEMO { get { return "CON_SQLWHERE_OBJECT_MEMO"; } }
            public static string CON_SQLWHERE_OBJECT_GUID { get { return "CON_SQLWHERE_OBJECT_GUID"; } }
            public static string CON_SQLWHERE_OBJECT_SMALLINT { get { return "CON_SQLWHERE_OBJECT_SMALLINT"; } }
            public static string CON_SQLWHERE_OBJECT_NSTRING { get { return "CON_SQLWHERE_OBJECT_NSTRING"; } }
            public static string CON_SQLWHERE_OBJECT_BLOB { get { return "CON_SQLWHERE_OBJECT_BLOB"; } }
            public static string CON_SQLWHERE_OBJECT_DATETIME { get { return "CON_SQLWHERE_OBJECT_DATETIME"; } }
            public static string CON_SQLWHERE_OBJECT_XML { get { return "CON_SQLWHERE_OBJECT_XML"; } }
            public static string CON_SQLWHERE_SDE_BIGINT { get { return "CON_SQLWHERE_SDE_BIGINT"; } }
            public static string CON_SQLWHERE_SDE_INTEGER { get { return "CON_SQLWHERE_SDE_INTEGER"; } }
            public static string CON_SQLWHERE_SDE_FLOAT { get { return "CON_SQLWHERE_SDE_FLOAT"; } }
            public static string CON_SQLWHERE_SDE_DOUBLE { get { return "CON_SQLWHERE_SDE_DOUBLE"; } }
            public static string CON_SQLWHERE_SDE_CHAR { get { return "CON_SQLWHERE_SDE_CHAR"; } }
            public static string CON_SQLWHERE_SDE_BOOLEAN { get { return "CON_SQLWHERE_SDE_BOOLEAN"; } }
            public static string CON_SQLWHERE_SDE_DATE { get { return "CON_SQLWHERE_SDE_DATE"; } }
            public static string CON_SQLWHERE_SDE_BLOB { get { return "CON_SQLWHERE_SDE_BLOB"; } }
            public static string CON_SQLWHERE_SDE_UUID { get { return "CON_SQLWHERE_SDE_UUID"; } }
            public static string CON_SQLWHERE_SDE_SMALLINT { get { return "CON_SQLWHERE_SDE_SMALLINT"; } }
            public static string CON_SQLWHERE_SDE_NCHAR { get { return "CON_SQLWHERE_SDE_NCHAR"; } }
            public static string CON_SQLWHERE_SDE_BINARY { get { return "CON_SQLWHERE_SDE_BINARY"; } }
            public static string CON_SQLWHERE_SDE_TIMESTAMP { get { return "CON_SQLWHERE_SDE_TIMESTAMP"; } }
            public static string CON_SQLWHERE_SDE_XML { get { return "CON_SQLWHERE_SDE_XML"; } }
        }

        /// <summary>Storage kinds (the tail of the storage name).</summary>
        protected internal const string GIS_TAIL_DBC  = "GIS_TAIL_DBC";
        protected internal const string GIS_TAIL_DBOR = "GIS_TAIL_DBOR";
        protected internal const string GIS_TAIL_DBIF = "GIS_TAIL_DBIF";
        protected internal const string GIS_TAIL_DBPG = "GIS_TAIL_DBPG";
        protected internal const string GIS_TAIL_DBSG = "GIS_TAIL_DBSG";
        protected internal const string GIS_TAIL_DBSH = "GIS_TAIL_DBSH";
        protected internal const string GIS_TAIL_DBES = "GIS_TAIL_DBES";

        /// <summary>Prefixes of the range clauses of the second and third index grid levels.</summary>
        protected internal const string PREFIX_Level2 = "PREFIX_Level2";
        protected internal const string PREFIX_Level3 = "PREFIX_Level3";

        #endregion

        #region Shapes in SQL

        /// <summary>Shape as well-known binary, written as hexadecimal text.</summary>
        protected internal string ExportShapeToAltWKB( DRAROVEL_Shape _shp )
        {
            object wkb = null;
            _shp.ExportToWKB( ref wkb );
            return BitConverter.ToString( (byte[])wkb ).Replace( "-", "" );
        }

        /// <summary>Geometry type of the shape as well-known text names it.</summary>
        protected internal string ShapeWKTType( DRAROVEL_Shape _shp )
        {
            string wkt = _shp.ExportToWKT();
            return wkt.Substring( 0, wkt.IndexOf( '(' ) ).Trim();
        }

        /// <summary>Geometry type code of the shape's well-known binary.</summary>
        protected internal int ShapeWKBType( DRAROVEL_Shape _shp )
        {
            object wkb = null;
            _shp.ExportToWKB( ref wkb );
            byte[] b = (byte[])wkb;
            return b[0] == 1 ? BitConverter.ToInt32( b, 1 ) : ( b[1] << 24 ) | ( b[2] << 16 ) | ( b[3] << 8 ) | b[4];
        }

        /// <summary>Coordinates per vertex of the shape: 2 for XY, 3 with Z or M, 4 with both.</summary>
        protected internal int ShapeDimension( DRAROVEL_Shape _shp )
        {
            switch ( _shp.Dimension )
            {
                case DRAROVEL_DimensionType.gisDimensionTypeZ  : return 3;
                case DRAROVEL_DimensionType.gisDimensionTypeM  : return 3;
                case DRAROVEL_DimensionType.gisDimensionTypeZM : return 4;
                default                                        : return 2;
            }
        }

        /// <summary>
        /// SDO type code of the search rectangle: a polygon in the layer's coordinate slots, as
        /// coordinateType gives it.
        /// </summary>
        protected internal string getFullExtentCmd()
        {
            return LorlaRel.RTL.__Global.IntToStr( getCoord2DType() * 1000 + 3 );
        }

        /// <summary>
        /// A multipoint is written as one run of points, as the first part of an arc is; its
        /// reader (decodePolyLine_1_2) reads that run back into one part.
        /// </summary>
        protected internal void writeMultiPointToSCB( DRAROVEL_Shape _shp, ref byte[] _scb, ref int _offset, ref long _size )
        {
            EncodeShape_Arc( _shp, ref _scb, ref _offset, ref _size );
        }

        #endregion
    }

    public static partial class __Global
    {
        /// <summary>Compatibility with version 3 of the kernel is off: the current formats are used.</summary>
        public const bool is_compat_version_3 = false;
    }
}
