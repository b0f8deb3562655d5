using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Common base of the PostGIS layers: a PostgreSQL table with a unique id column, one
    /// PostGIS geometry column (registered in geometry_columns) and the attribute columns. The
    /// concrete layers bring the database object (ADO, ADO.NET, libpq) and the way the rows are
    /// read and written through it.
    /// </summary>
    /// <remarks>
    /// SQL parameters: Layer (the table, as "table", "schema.table" or "table;schema"),
    /// GeometryColumn and UidColumn (when geometry_columns or the default "gid" do not fit).
    /// </remarks>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public abstract class DRAROVEL_LayerSqlPgisAbstract : DRAROVEL_LayerVectorSqlAbstract
    {
        #region Types

        /// <summary>
        /// State of a cursor.
        /// </summary>
        public struct T_cursorSql_LayerSqlPgis
        {
            /// <summary>Cursor is in use.</summary>
            public bool curInUse;
            /// <summary>The next move reads the first row.</summary>
            public bool isFirst;
            /// <summary>No more shapes.</summary>
            public bool isEof;
            /// <summary>Rows are not ordered by JoinPrimary.</summary>
            public bool disableJoinPrimary;
            /// <summary>The query is checked on the client for each shape.</summary>
            public bool fullSearch;
            /// <summary>Uid the next cursorFirst reads alone (-1: none).</summary>
            public int filterUid;
            /// <summary>Current shape.</summary>
            public DRAROVEL_Shape currShape;
            /// <summary>Reused point shape.</summary>
            public DRAROVEL_ShapePoint currPoint;
            /// <summary>Reused multipoint shape.</summary>
            public DRAROVEL_ShapeMultiPoint currMultipoint;
            /// <summary>Reused arc shape.</summary>
            public DRAROVEL_ShapeArc currArc;
            /// <summary>Reused polygon shape.</summary>
            public DRAROVEL_ShapePolygon currPolygon;
        }

        #endregion

        #region Fields

        /// <summary>States of the cursors.</summary>
        protected internal T_cursorSql_LayerSqlPgis[] cursorSql;

        /// <summary>
        /// Which name of the uid column the result sets hold (see getCmdGEOUID); -1 while not
        /// known yet.
        /// </summary>
        protected internal int fixGEOUID;

        /// <summary>Spatial reference id of the geometry column (0 or less: none).</summary>
        protected internal int srId;

        /// <summary>Shape type of the geometry column as geometry_columns declares it.</summary>
        protected internal DRAROVEL_ShapeType geometryShapeType;

        /// <summary>Schema of the table.</summary>
        protected internal string strSchema;

        /// <summary>Name of the table.</summary>
        protected internal string strName;

        /// <summary>Geometry column.</summary>
        protected internal string nameColumnGeometry;

        /// <summary>Unique id column.</summary>
        protected internal string nameColumnUid;

        /// <summary>Last uid given while importing.</summary>
        protected internal int lastUid;

        // numbers of the commands (see prepareCommandList)
        private const int CMD_GEOMETRY_COLUMNS = 0;
        private const int CMD_SELECT           = 1;
        private const int CMD_MAX_UID          = 2;
        private const int CMD_EXTENT           = 3;
        private const int CMD_INSERT           = 4;
        private const int CMD_UPDATE           = 5;
        private const int CMD_DELETE           = 6;
        private const int CMD_CREATE_TABLE     = 7;
        private const int CMD_CREATE_INDEX     = 8;
        private const int CMD_DROP_TABLE       = 9;
        private const int CMD_ADD_COLUMN       = 10;
        private const int CMD_DROP_COLUMN      = 11;
        private const int CMD_ALTER_COLUMN     = 12;
        private const int CMD_RENAME_COLUMN    = 13;
        private const int CMD_STRUCTURE        = 14;
        private const int CMD_FILTER_UID       = 15;
        private const int CMD_FILTER_EXTENT    = 16;
        private const int CMD_GEOMETRY_READ    = 17;
        private const int CMD_GEOMETRY_WRITE   = 18;
        private const int CMD_GEOMETRY_CAST    = 19;
        private const int CMD_SRID_PARAM       = 20;
        private const int CMD_INSERT_CHECKED   = 21;
        private const int CMD_NO_ROW           = 22;
        private const int CMD_GEOMETRY_TEXT    = 23;
        private const int CMD_LAST             = 23;

        // names of the query parameters of the extent filter
        private const string PARAM_XMIN = "GIS_XMIN";
        private const string PARAM_YMIN = "GIS_YMIN";
        private const string PARAM_XMAX = "GIS_XMAX";
        private const string PARAM_YMAX = "GIS_YMAX";

        // SQL parameters of the layer
        private const string PARAM_GEOMETRY_COLUMN = "GeometryColumn";
        private const string PARAM_UID_COLUMN      = "UidColumn";
        private const string DEFAULT_UID_COLUMN    = "gid";
        private const string DEFAULT_GEOMETRY      = "geom";

        #endregion

        #region Constructor

        /// <summary>
        /// Create the layer.
        /// </summary>
        public DRAROVEL_LayerSqlPgisAbstract()
        {
            FSubType = __Global.ConvertSubTypeSet(
                         __Global.ConvertSubTypeSet(FSubType) +
                         new Set<DRAROVEL_LayerSubType>(DRAROVEL_LayerSubType.Persistent,
                                                        DRAROVEL_LayerSubType.Importable,
                                                        DRAROVEL_LayerSubType.Exportable));
            fixGEOUID          = -1;
            srId               = -1;
            lastUid            = -1;
            lastNewUid         = -1;
            geometryShapeType  = DRAROVEL_ShapeType.gisShapeTypeUnknown;
            strSchema          = "";
            strName            = "";
            nameColumnGeometry = DEFAULT_GEOMETRY;
            nameColumnUid      = DEFAULT_UID_COLUMN;
            cursorSql          = new T_cursorSql_LayerSqlPgis[0];
        }

        #endregion

        #region Database operations of the concrete layers

        /// <summary>Connect the database object (with FSQLParameters).</summary>
        protected internal abstract void sqlConnect();

        /// <summary>
        /// Read the geometry of the current row of a cursor into cursorSql[_cursor].currShape
        /// (null when the row has none).
        /// </summary>
        protected internal abstract void sqlQueryGetGeometry(int _uid, DRAROVEL_ShapeType _shapetype, int _cursor);

        /// <summary>Name of the uid column in the result set of a cursor.</summary>
        protected internal abstract string sqlQueryNameGEOUID(int _cursor);

        /// <summary>Uid of the current row of a cursor.</summary>
        protected internal abstract object sqlQueryGetGEOUID(int _cursor);

        /// <summary>Prepare table slot _id for appending a row to _table.</summary>
        protected internal abstract void sqlTableAppend(int _id, string _table);

        /// <summary>Prepare table slot _id for writing the row _uidVal of _table.</summary>
        protected internal abstract void sqlTableOpenWrite(int _id, string _table, string _uidCol, int _uidVal);

        /// <summary>Write the row prepared in table slot _id.</summary>
        protected internal abstract void sqlTablePost(int _id);

        /// <summary>Set the geometry column _name of the row prepared in slot _id.</summary>
        protected internal abstract void sqlTableSetGeometry(int _id, string _name, DRAROVEL_Shape _shp);

        #endregion

        #region Names and commands

        /// <summary>Table name as a command writes it (schema qualified, quoted as needed).</summary>
        protected internal string getTableName()
        {
            if (__Global.IsStringEmpty(strSchema))
                return safeName(strName);
            return safeName(strSchema) + "." + safeName(strName);
        }

        /// <summary>
        /// Name of the geometry column (also the name of the geometry in the result sets and of
        /// its command parameter).
        /// </summary>
        protected internal string getCmdGEOMETRY()
        {
            return nameColumnGeometry;
        }

        /// <summary>
        /// Name of the uid column: 0 as it is, 1 in lower case (the form PostgreSQL gives an
        /// unquoted name).
        /// </summary>
        protected internal string getCmdGEOUID(int _id)
        {
            if (_id == 1)
                return nameColumnUid.ToLowerInvariant();
            return nameColumnUid;
        }

        /// <summary>Name of the command parameter holding the spatial reference id.</summary>
        protected internal string getCmdSRID()
        {
            return getCmd(CMD_SRID_PARAM);
        }

        /// <summary>
        /// Format of a geometry given as a text value: EWKT made of the WKT (%0:s) and the
        /// spatial reference id (%1:d).
        /// </summary>
        protected internal string getCmdGEOMETRY_CAST()
        {
            return getCmd(CMD_GEOMETRY_CAST);
        }

        /// <inheritdoc/>
        protected override void prepareCommandList()
        {
            initializeCommandList(CMD_LAST);
            FSQLCommands[CMD_GEOMETRY_COLUMNS] = "SELECT f_table_schema, f_table_name, f_geometry_column, coord_dimension, srid, type FROM geometry_columns";
            FSQLCommands[CMD_SELECT]           = "SELECT %s FROM %s%s%s";
            FSQLCommands[CMD_MAX_UID]          = "SELECT MAX(%s) AS max_uid FROM %s";
            FSQLCommands[CMD_EXTENT]           = "SELECT ST_XMin(e) AS xmin, ST_YMin(e) AS ymin, ST_XMax(e) AS xmax, ST_YMax(e) AS ymax FROM (SELECT ST_Extent(%s) AS e FROM %s) x";
            FSQLCommands[CMD_INSERT]           = "INSERT INTO %s (%s) VALUES (%s)";
            FSQLCommands[CMD_UPDATE]           = "UPDATE %s SET %s WHERE %s";
            FSQLCommands[CMD_DELETE]           = "DELETE FROM %s WHERE %s";
            FSQLCommands[CMD_CREATE_TABLE]     = "CREATE TABLE %s (%s INTEGER NOT NULL PRIMARY KEY, %s geometry%s)";
            FSQLCommands[CMD_CREATE_INDEX]     = "CREATE INDEX %s ON %s USING GIST (%s)";
            FSQLCommands[CMD_DROP_TABLE]       = "DROP TABLE IF EXISTS %s";
            FSQLCommands[CMD_ADD_COLUMN]       = "ALTER TABLE %s ADD COLUMN %s %s";
            FSQLCommands[CMD_DROP_COLUMN]      = "ALTER TABLE %s DROP COLUMN %s";
            FSQLCommands[CMD_ALTER_COLUMN]     = "ALTER TABLE %s ALTER COLUMN %s TYPE %s";
            FSQLCommands[CMD_RENAME_COLUMN]    = "ALTER TABLE %s RENAME COLUMN %s TO %s";
            FSQLCommands[CMD_STRUCTURE]        = "SELECT * FROM %s WHERE 1 = 0";
            FSQLCommands[CMD_FILTER_UID]       = "%s = %s";
            FSQLCommands[CMD_FILTER_EXTENT]    = "%s && ST_MakeEnvelope(%s, %s, %s, %s, %s)";
            FSQLCommands[CMD_GEOMETRY_READ]    = "ST_AsBinary(%s) AS %s";
            FSQLCommands[CMD_GEOMETRY_WRITE]   = "ST_SetSRID(ST_GeomFromWKB(%s), %s)";
            FSQLCommands[CMD_GEOMETRY_CAST]    = "SRID=%1:d;%0:s";
            FSQLCommands[CMD_SRID_PARAM]       = "GIS_SRID";
            FSQLCommands[CMD_INSERT_CHECKED]   = "INSERT INTO %s (%s) SELECT %s WHERE NOT EXISTS (SELECT 1 FROM %s WHERE %s)";
            FSQLCommands[CMD_NO_ROW]           = "1 = 0";
            FSQLCommands[CMD_GEOMETRY_TEXT]    = "ST_GeomFromEWKT(%s)";
            finalizeCommandList();
        }

        /// <summary>
        /// Split the Table name into the table and its schema ("table", "schema.table" or
        /// "table;schema"); the schema is "public" when not given.
        /// </summary>
        protected internal void parseConfigLayerName()
        {
            string tbl = Table ?? "";
            if (__Global.IsStringEmpty(tbl))
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_BADPARAM), __Global.GIS_INI_LAYERSQL_LAYER, 0);

            DRAROVEL_Tokenizer tkn = new DRAROVEL_Tokenizer();
            try
            {
                tkn.ExecuteEx(tbl, ';', ' ');
                if (tkn.Result.Count >= 2)
                {
                    strName   = tkn.Result[0];
                    strSchema = tkn.Result[1];
                }
                else
                {
                    int dot = tbl.IndexOf('.');
                    if (dot > 0)
                    {
                        strSchema = tbl.Substring(0, dot).Trim().Trim('"');
                        strName   = tbl.Substring(dot + 1).Trim().Trim('"');
                    }
                    else
                    {
                        strSchema = "";
                        strName   = tbl.Trim().Trim('"');
                    }
                }
            }
            finally
            {
                object obj = tkn;
                __Global.FreeObject(ref obj);
            }
            if (__Global.IsStringEmpty(strSchema))
                strSchema = "public";

            string s = GetSQLParameter(PARAM_GEOMETRY_COLUMN);
            if (!__Global.IsStringEmpty(s))
                nameColumnGeometry = s;
            s = GetSQLParameter(PARAM_UID_COLUMN);
            if (!__Global.IsStringEmpty(s))
                nameColumnUid = s;
        }

        // The fields of the layer which are columns of the table, in the order of the commands.
        private List<DRAROVEL_FieldInfo> storedFields()
        {
            List<DRAROVEL_FieldInfo> res = new List<DRAROVEL_FieldInfo>();
            for (int i = 0; i < Fields.Count; i++)
            {
                DRAROVEL_FieldInfo fld = FieldInfo(i);
                if ((fld == null) || fld.Deleted || fld.Temporary || fld.IsUID || fld.FileFormat)
                    continue;
                res.Add(fld);
            }
            return res;
        }

        // Column name a field is written to.
        private static string columnOf(DRAROVEL_FieldInfo _fld)
        {
            return !__Global.IsStringEmpty(_fld.ExportName) ? _fld.ExportName : _fld.NewName;
        }

        /// <summary>
        /// Columns a cursor reads: the uid, the attributes stored in the table and the geometry
        /// (as WKB).
        /// </summary>
        protected internal string prepareColumnsNames()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(safeName(nameColumnUid));
            for (int i = 0; i < Fields.Count; i++)
            {
                DRAROVEL_FieldInfo fld = FieldInfo(i);
                if ((fld == null) || !fld.Saved || fld.IsUID || fld.FileFormat)
                    continue;
                sb.Append(", ");
                sb.Append(safeName(fld.Name));
            }
            sb.Append(", ");
            sb.Append(LorlaRel.RTL.__Global.Format(getCmd(CMD_GEOMETRY_READ),
                                                  safeName(nameColumnGeometry), safeName(nameColumnGeometry)));
            return sb.ToString();
        }

        /// <summary>
        /// Filter selecting the row of a uid: for a uid the uid column equals its parameter
        /// (named as the column; the value is bound with the uid column of the row written, or
        /// by sqlQuerySetParam for a query), for a negative uid no row at all.
        /// </summary>
        protected internal string prepareFilterUid(int _uid)
        {
            if (_uid < 0)
                return getCmd(CMD_NO_ROW);
            return LorlaRel.RTL.__Global.Format(getCmd(CMD_FILTER_UID), safeName(nameColumnUid),
                                               safeParam(nameColumnUid));
        }

        /// <summary>Select command of the rows of _table which match _filter (all for "").</summary>
        protected internal string prepareSelectCommand(string _table, string _filter)
        {
            return LorlaRel.RTL.__Global.Format(getCmd(CMD_SELECT), prepareColumnsNames(), _table,
                                               __Global.IsStringEmpty(_filter) ? "" : " WHERE " + _filter, "");
        }

        // Value expression of the geometry parameter.
        private string geometryParamExpression()
        {
            return LorlaRel.RTL.__Global.Format(getCmd(CMD_GEOMETRY_WRITE),
                                               safeParam(nameColumnGeometry), safeParam(getCmdSRID()));
        }

        /// <summary>
        /// Append command with named parameters (see prepareAppendParams) which adds the row
        /// only when no row matches _filter (such as the filter of prepareFilterUid).
        /// </summary>
        protected internal string prepareAppendCmd(string _table, string _filter)
        {
            if (__Global.IsStringEmpty(_table))
                return "";
            if (__Global.IsStringEmpty(_filter))
                return prepareAppendParams(_table);

            string cols, vals;
            appendLists(out cols, out vals);
            return LorlaRel.RTL.__Global.Format(getCmd(CMD_INSERT_CHECKED), _table, cols, vals, _table, _filter);
        }

        /// <summary>
        /// Update command with named parameters (see prepareUpdateParams) of the rows which
        /// match _filter.
        /// </summary>
        protected internal string prepareUpdateCmd(string _table, string _filter)
        {
            if (__Global.IsStringEmpty(_table))
                return "";
            return LorlaRel.RTL.__Global.Format(getCmd(CMD_UPDATE), _table, updateList(), _filter);
        }

        // Columns and parameters of an appended row.
        private void appendLists(out string _cols, out string _vals)
        {
            StringBuilder cols = new StringBuilder();
            StringBuilder vals = new StringBuilder();
            cols.Append(safeName(nameColumnUid));
            vals.Append(safeParam(nameColumnUid));
            cols.Append(", ").Append(safeName(nameColumnGeometry));
            vals.Append(", ").Append(geometryParamExpression());
            foreach (DRAROVEL_FieldInfo fld in storedFields())
            {
                cols.Append(", ").Append(safeName(columnOf(fld)));
                vals.Append(", ").Append(safeParam(columnOf(fld)));
            }
            _cols = cols.ToString();
            _vals = vals.ToString();
        }

        // Columns set by an update with their parameters.
        private string updateList()
        {
            StringBuilder sets = new StringBuilder();
            sets.Append(safeName(nameColumnGeometry)).Append(" = ").Append(geometryParamExpression());
            foreach (DRAROVEL_FieldInfo fld in storedFields())
                sets.Append(", ").Append(safeName(columnOf(fld))).Append(" = ").Append(safeParam(columnOf(fld)));
            return sets.ToString();
        }

        /// <summary>
        /// Append command with named parameters (one for each column, named as the column; the
        /// geometry with its spatial reference parameter).
        /// </summary>
        protected internal string prepareAppendParams(string _table)
        {
            string cols, vals;
            appendLists(out cols, out vals);
            return LorlaRel.RTL.__Global.Format(getCmd(CMD_INSERT), _table, cols, vals);
        }

        /// <summary>
        /// Update command with named parameters of the row whose column _column equals the
        /// parameter of that name.
        /// </summary>
        protected internal string prepareUpdateParams(string _table, string _column)
        {
            return LorlaRel.RTL.__Global.Format(getCmd(CMD_UPDATE), _table, updateList(),
                                               safeName(_column) + " = " + safeParam(_column));
        }

        // Data type of the command parameter of a field.
        private static DRAROVEL_DataType paramType(DRAROVEL_FieldInfo _fld)
        {
            switch (_fld.FieldType)
            {
                case DRAROVEL_FieldType.gisFieldTypeNumber:
                    if (_fld.NewDecimal != 0)
                        return DRAROVEL_DataType.gisDataTypeFloat;
                    return _fld.NewWidth <= 9 ? DRAROVEL_DataType.gisDataTypeInteger : DRAROVEL_DataType.gisDataTypeLargeInt;
                case DRAROVEL_FieldType.gisFieldTypeInteger:
                    return DRAROVEL_DataType.gisDataTypeInteger;
                case DRAROVEL_FieldType.gisFieldTypeFloat:
                    return DRAROVEL_DataType.gisDataTypeFloat;
                case DRAROVEL_FieldType.gisFieldTypeBoolean:
                    return DRAROVEL_DataType.gisDataTypeBoolean;
                case DRAROVEL_FieldType.gisFieldTypeDate:
                    return DRAROVEL_DataType.gisDataTypeDateTime;
                default:
                    return DRAROVEL_DataType.gisDataTypeString;
            }
        }

        /// <summary>
        /// Create the named parameters of the commands of prepareAppendParams and
        /// prepareUpdateParams (table slot 0).
        /// </summary>
        protected internal void macroAppendParams(string _table)
        {
            oGisDb.sqlTableCreateParam(0, safeParam(nameColumnUid), DRAROVEL_DataType.gisDataTypeInteger,
                                       DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8);
            oGisDb.sqlTableCreateParam(0, safeParam(nameColumnGeometry), DRAROVEL_DataType.gisDataTypeBlob,
                                       DRAROVEL_SubDataType.gisSubDataTypeUnknown, -1);
            oGisDb.sqlTableCreateParam(0, safeParam(getCmdSRID()), DRAROVEL_DataType.gisDataTypeInteger,
                                       DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8);
            foreach (DRAROVEL_FieldInfo fld in storedFields())
                oGisDb.sqlTableCreateParam(0, safeParam(columnOf(fld)), paramType(fld),
                                           DRAROVEL_SubDataType.gisSubDataTypeUnknown, fld.NewWidth);
        }

        /// <summary>
        /// Fill _params with one "column=?" item for each column a row write sets, the uid
        /// column last (for a database object which collects the values of a row as text and
        /// binds them, in this order, to the markers of prepareAppendCommandEx and
        /// prepareUpdateCommandEx).
        /// </summary>
        protected internal void prepareParamsCommand(string _table, DRAROVEL_Strings _params)
        {
            _params.Clear();
            _params.Add(nameColumnGeometry + "=?");
            foreach (DRAROVEL_FieldInfo fld in storedFields())
                _params.Add(columnOf(fld) + "=?");
            _params.Add(nameColumnUid + "=?");
        }

        // Marker of the value of a column in a command whose values are bound in order; the
        // geometry is given as EWKT text (see getCmdGEOMETRY_CAST).
        private string markerOf(string _column)
        {
            if (string.Compare(_column, nameColumnGeometry, StringComparison.OrdinalIgnoreCase) == 0)
                return LorlaRel.RTL.__Global.Format(getCmd(CMD_GEOMETRY_TEXT), "?");
            return "?";
        }

        /// <summary>
        /// Append command for the values collected in _params ("column=value" items, see
        /// prepareParamsCommand): one marker "?" for each item, bound in the order of the list.
        /// </summary>
        protected internal string prepareAppendCommandEx(string _table, DRAROVEL_Strings _params)
        {
            StringBuilder cols = new StringBuilder();
            StringBuilder vals = new StringBuilder();
            for (int i = 0; i < _params.Count; i++)
            {
                string name = _params.get_Names(i);
                if (__Global.IsStringEmpty(name))
                    continue;
                if (cols.Length > 0)
                {
                    cols.Append(", ");
                    vals.Append(", ");
                }
                cols.Append(safeName(name));
                vals.Append(markerOf(name));
            }
            return LorlaRel.RTL.__Global.Format(getCmd(CMD_INSERT), _table, cols.ToString(), vals.ToString());
        }

        /// <summary>
        /// Update command for the values collected in _params: the columns of the items before
        /// the uid item are set from their markers, the row is the one of the uid (the last
        /// item); the values are bound in the order of the list.
        /// </summary>
        protected internal string prepareUpdateCommandEx(string _table, DRAROVEL_Strings _params)
        {
            StringBuilder sets = new StringBuilder();
            for (int i = 0; i < _params.Count; i++)
            {
                string name = _params.get_Names(i);
                if (__Global.IsStringEmpty(name) ||
                    (string.Compare(name, nameColumnUid, StringComparison.OrdinalIgnoreCase) == 0))
                    continue;
                if (sets.Length > 0)
                    sets.Append(", ");
                sets.Append(safeName(name)).Append(" = ").Append(markerOf(name));
            }
            return LorlaRel.RTL.__Global.Format(getCmd(CMD_UPDATE), _table, sets.ToString(),
                                               safeName(nameColumnUid) + " = ?");
        }

        /// <summary>
        /// The geometry value as the database object gave it: a byte array, or (for _isText) the
        /// hexadecimal text of the bytes (with or without the "\x" of a PostgreSQL bytea). Null
        /// stays null.
        /// </summary>
        protected internal object readGeometry(object _value, bool _isText)
        {
            if (LorlaRel.RTL.__Global.VarIsNull(_value) || LorlaRel.RTL.__Global.VarIsEmpty(_value))
                return null;
            if (!_isText || (_value is byte[]))
                return _value;

            string hex = __Global.VarToString(_value).Trim();
            if (hex.StartsWith("\\x", StringComparison.OrdinalIgnoreCase))
                hex = hex.Substring(2);
            if ((hex.Length % 2) != 0)
                return null;
            byte[] res = new byte[hex.Length / 2];
            for (int i = 0; i < res.Length; i++)
                res[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            return res;
        }

        /// <summary>
        /// The geometry of a shape as the database is given it: WKB bytes, or for _asText the
        /// WKT text.
        /// </summary>
        protected internal object writeGeometry(DRAROVEL_Shape _shp, bool _asText)
        {
            if (_asText)
                return _shp.ExportToWKT();
            object wkb = null;
            _shp.ExportToWKB(ref wkb);
            return wkb;
        }

        /// <summary>
        /// Set a column of the row prepared in table slot _id.
        /// </summary>
        protected internal virtual void macroTableSetField(int _id, string _name, object _val)
        {
            oGisDb.sqlTableSetField(_id, _name, _val, 1);
        }

        #endregion

        #region Macros

        /// <summary>
        /// Connect: parameters, the PostgreSQL dialect and the commands, the table name, then
        /// the connection made from the folder of the path.
        /// </summary>
        protected override void macroConnect()
        {
            initializeConnect(false);
            oGisDb.CurrentSQLDialect = __Global.GIS_SQL_DIALECT_POSTGRESQL;
            FSQLDialectList.Text = __Global.GetSQLDialect(__Global.GIS_SQL_DIALECT_POSTGRESQL);
            oGisDb.sqlInitialize(FSQLParameters, FSQLDialectList);
            prepareCommandList();
            parseConfigLayerName();

            string dir = __Global.ChangeDir(Path);
            try
            {
                sqlConnect();
            }
            catch (Exception e)
            {
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_LAYERSQLERROR),
                                         LorlaRel.RTL.__Global.Format("<%s> : %s",
                                           __Global.IsStringEmpty(Path) ? Table : __Global.GetSafeSQLPath(Path),
                                           e.Message),
                                         0);
            }
            finally
            {
                __Global.RestoreDir(dir);
            }
        }

        /// <inheritdoc/>
        protected override void macroUpdateStart()
        {
            lastUid = -1;
            base.macroUpdateStart();
        }

        /// <summary>
        /// Read the registration of the table in geometry_columns: geometry column (unless the
        /// parameters give it), spatial reference, dimension and shape type.
        /// </summary>
        protected internal void macroReadGeometryColumns()
        {
            string geomParam = GetSQLParameter(PARAM_GEOMETRY_COLUMN);
            oGisDb.sqlQueryOpen(getCmd(CMD_GEOMETRY_COLUMNS), 0);
            try
            {
                while (!oGisDb.sqlQueryEof(0))
                {
                    string schema = __Global.VarToString(oGisDb.sqlQueryGetField("f_table_schema", 0));
                    string name   = __Global.VarToString(oGisDb.sqlQueryGetField("f_table_name", 0));
                    string column = __Global.VarToString(oGisDb.sqlQueryGetField("f_geometry_column", 0));
                    if ((string.Compare(schema, strSchema, StringComparison.OrdinalIgnoreCase) == 0) &&
                        (string.Compare(name, strName, StringComparison.OrdinalIgnoreCase) == 0) &&
                        (__Global.IsStringEmpty(geomParam) ||
                         (string.Compare(column, geomParam, StringComparison.OrdinalIgnoreCase) == 0)))
                    {
                        nameColumnGeometry = column;
                        srId = __Global.VarToInt32(oGisDb.sqlQueryGetField("srid", 0));
                        switch (__Global.VarToInt32(oGisDb.sqlQueryGetField("coord_dimension", 0)))
                        {
                            case 3 : DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZ;  break;
                            case 4 : DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZM; break;
                            default: DefaultDimension = DRAROVEL_DimensionType.gisDimensionType2D; break;
                        }
                        geometryShapeType = shapeTypeOf(__Global.VarToString(oGisDb.sqlQueryGetField("type", 0)));
                        break;
                    }
                    oGisDb.sqlQueryMoveNext(0);
                }
            }
            finally
            {
                oGisDb.sqlQueryClose(0);
            }
        }

        // Shape type of a PostGIS geometry type name.
        private static DRAROVEL_ShapeType shapeTypeOf(string _type)
        {
            string t = (_type ?? "").Trim().ToUpperInvariant();
            if (t.EndsWith("M") && !t.EndsWith("GEOM"))
                t = t.Substring(0, t.Length - 1);
            switch (t)
            {
                case "POINT"           : return DRAROVEL_ShapeType.gisShapeTypePoint;
                case "MULTIPOINT"      : return DRAROVEL_ShapeType.gisShapeTypeMultiPoint;
                case "LINESTRING"      :
                case "MULTILINESTRING" : return DRAROVEL_ShapeType.gisShapeTypeArc;
                case "POLYGON"         :
                case "MULTIPOLYGON"    : return DRAROVEL_ShapeType.gisShapeTypePolygon;
                default                : return DRAROVEL_ShapeType.gisShapeTypeUnknown;
            }
        }

        // PostGIS geometry type name of a shape type.
        private static string typeNameOf(DRAROVEL_ShapeType _type)
        {
            switch (_type)
            {
                case DRAROVEL_ShapeType.gisShapeTypePoint      : return "POINT";
                case DRAROVEL_ShapeType.gisShapeTypeMultiPoint : return "MULTIPOINT";
                case DRAROVEL_ShapeType.gisShapeTypeArc        : return "MULTILINESTRING";
                case DRAROVEL_ShapeType.gisShapeTypePolygon    : return "MULTIPOLYGON";
                default                                        : return "GEOMETRY";
            }
        }

        /// <summary>
        /// Read the attribute columns of the table into Fields (the uid column as a hidden,
        /// read only field; the geometry column is not a field).
        /// </summary>
        protected internal virtual void macroQueryStructure()
        {
            Fields.Clear();
            oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(CMD_STRUCTURE), getTableName()), 0);
            try
            {
                oGisDb.sqlQueryStructure(getTableName(), nameColumnUid, new DRAROVEL_OnLayerAddField(macroAddField));
            }
            finally
            {
                oGisDb.sqlQueryClose(0);
            }
            ReadFieldRules();
        }

        /// <summary>
        /// Add a column of the table to the layer structure (see macroQueryStructure).
        /// </summary>
        protected internal void macroAddField(string _uidname, string _name, DRAROVEL_FieldType _type,
                                              int _width, int _decimal, bool _saved, int _binary)
        {
            if (string.Compare(_name, nameColumnGeometry, StringComparison.OrdinalIgnoreCase) == 0)
                return;

            AddFieldInternal(_name, _type, _width, _decimal, _saved, _binary);
            if (string.Compare(_name, _uidname, StringComparison.OrdinalIgnoreCase) == 0)
            {
                DRAROVEL_FieldInfo fld = FieldInfo(Fields.Count - 1);
                fld.FileFormat = true;
                fld.ReadOnly   = true;
                fld.Hidden     = true;
                fld.IsUID      = true;
            }
        }

        // Column type of a field.
        private static string columnTypeOf(DRAROVEL_FieldInfo _fld)
        {
            switch (_fld.FieldType)
            {
                case DRAROVEL_FieldType.gisFieldTypeString:
                    return _fld.NewWidth > 0 ? "VARCHAR(" + _fld.NewWidth + ")" : "TEXT";
                case DRAROVEL_FieldType.gisFieldTypeNumber:
                    if (_fld.NewDecimal == 0)
                        return _fld.NewWidth <= 9 ? "INTEGER" : "BIGINT";
                    return "NUMERIC(" + Math.Max(_fld.NewWidth, _fld.NewDecimal + 1) + "," + _fld.NewDecimal + ")";
                case DRAROVEL_FieldType.gisFieldTypeInteger:
                    return "INTEGER";
                case DRAROVEL_FieldType.gisFieldTypeFloat:
                    return "DOUBLE PRECISION";
                case DRAROVEL_FieldType.gisFieldTypeBoolean:
                    return "BOOLEAN";
                case DRAROVEL_FieldType.gisFieldTypeDate:
                    return "TIMESTAMP";
                default:
                    return "TEXT";
            }
        }

        /// <summary>
        /// Change the columns of the table to the fields of _layer: deleted fields are dropped,
        /// new ones added, renamed ones renamed and widened ones retyped.
        /// </summary>
        protected override void macroTableAlter(DRAROVEL_LayerVector _layer)
        {
            if (IsReadOnly)
                return;

            int maxLength = macroMaxNameLength();
            _layer.PrepareExportFieldNames(maxLength > 0 ? maxLength : 63, !ReferenceEquals(this, _layer), false);

            oGisDb.sqlQueryClose(0);
            oGisDb.sqlTableClose(0);
            oGisDb.sqlTransactRestructStart();
            try
            {
                for (int i = 0; i < _layer.Fields.Count; i++)
                {
                    DRAROVEL_FieldInfo fld = _layer.FieldInfo(i);
                    if ((fld == null) || fld.Temporary || fld.IsUID || fld.FileFormat)
                        continue;
                    string name = safeName(columnOf(fld));
                    bool own = ReferenceEquals(_layer, this);

                    if (fld.Deleted)
                    {
                        if (own && fld.Saved)
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(CMD_DROP_COLUMN), getTableName(),
                                                                       safeName(fld.Name)));
                        continue;
                    }
                    if (!fld.Saved || !own)
                    {
                        oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(CMD_ADD_COLUMN), getTableName(),
                                                                   name, columnTypeOf(fld)));
                        continue;
                    }
                    if (string.Compare(fld.Name, columnOf(fld), StringComparison.Ordinal) != 0)
                        oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(CMD_RENAME_COLUMN), getTableName(),
                                                                   safeName(fld.Name), name));
                    if ((fld.NewWidth != fld.Width) || (fld.NewDecimal != fld.Decimal))
                        oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(CMD_ALTER_COLUMN), getTableName(),
                                                                   name, columnTypeOf(fld)));
                }
            }
            finally
            {
                oGisDb.sqlTransactRestructCommit();
            }
        }

        /// <summary>
        /// Create the table: the uid column (primary key), the geometry column (typed by the
        /// shape type, dimension and spatial reference of the layer) and its spatial index.
        /// </summary>
        protected internal virtual void macroTableCreate(DRAROVEL_ShapeType _type, DRAROVEL_DimensionType _dim)
        {
            if (IsReadOnly)
                return;

            string typmod = "";
            if (_type != DRAROVEL_ShapeType.gisShapeTypeUnknown)
            {
                string tn = typeNameOf(_type);
                if ((_dim == DRAROVEL_DimensionType.gisDimensionTypeZ) ||
                    (_dim == DRAROVEL_DimensionType.gisDimensionTypeZM))
                    tn += "Z";
                if ((_dim == DRAROVEL_DimensionType.gisDimensionTypeM) ||
                    (_dim == DRAROVEL_DimensionType.gisDimensionTypeZM))
                    tn += "M";
                int srid = ((CS != null) && (CS.EPSG > 0)) ? CS.EPSG : 0;
                typmod = "(" + tn + "," + srid + ")";
            }

            oGisDb.sqlTransactRestructStart();
            try
            {
                oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(CMD_CREATE_TABLE), getTableName(),
                                                           safeName(nameColumnUid), safeName(nameColumnGeometry), typmod));
                oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(CMD_CREATE_INDEX),
                                                           safeName(strName + "_" + nameColumnGeometry + "_idx"),
                                                           getTableName(), safeName(nameColumnGeometry)));
            }
            finally
            {
                oGisDb.sqlTransactRestructCommit();
            }
        }

        /// <summary>Drop the table.</summary>
        protected internal virtual void macroTableDrop()
        {
            if (IsReadOnly)
                return;
            oGisDb.sqlTransactRestructStart();
            try
            {
                oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(CMD_DROP_TABLE), getTableName()));
            }
            finally
            {
                oGisDb.sqlTransactRestructCommit();
            }
        }

        /// <summary>
        /// The table keeps no master record beside geometry_columns (which PostGIS maintains
        /// from the column types), so there is nothing to store.
        /// </summary>
        protected override void macroMasterUpdate(DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type,
                                                  string _name, DRAROVEL_DimensionType _dim)
        {
        }

        /// <summary>Delete the row of a shape.</summary>
        protected internal virtual void macroShapeDelete(int _uid)
        {
            if (IsReadOnly)
                return;
            oGisDb.sqlTableClose(0);
            oGisDb.sqlTableOpenWrite(0, LorlaRel.RTL.__Global.Format(getCmd(CMD_DELETE), getTableName(),
                                                                    prepareFilterUid(_uid)));
            oGisDb.sqlTableCreateParam(0, safeParam(nameColumnUid), DRAROVEL_DataType.gisDataTypeInteger,
                                       DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8);
            oGisDb.sqlTableSetField(0, nameColumnUid, _uid, 8);
            oGisDb.sqlTablePost(0);
        }

        /// <summary>
        /// Write a shape: appended as a new row (imported shapes get the next free uid) or
        /// written over its row.
        /// </summary>
        protected override void macroShapeUpdate(DRAROVEL_Shape _shp, bool _import)
        {
            if (IsReadOnly)
                return;

            int uid;
            oGisDb.sqlTransactUpdateStart();
            try
            {
                if (_import)
                {
                    if (lastUid < 0)
                        lastUid = macroUidLast();
                    lastUid++;
                    uid = lastUid;
                    sqlTableAppend(0, getTableName());
                }
                else
                {
                    uid = _shp.Uid;
                    if (_shp.IsNewShape)
                        sqlTableAppend(0, getTableName());
                    else
                        sqlTableOpenWrite(0, getTableName(), nameColumnUid, uid);
                }

                macroTableSetField(0, nameColumnUid, uid);
                sqlTableSetGeometry(0, getCmdGEOMETRY(), _shp);
                foreach (DRAROVEL_FieldInfo fld in storedFields())
                    macroTableSetField(0, columnOf(fld), _shp.GetField(fld.NewName));
                sqlTablePost(0);
            }
            finally
            {
                oGisDb.sqlTransactUpdateCommit();
            }
        }

        /// <summary>Highest uid stored in the table (0 for an empty table).</summary>
        protected internal virtual int macroUidLast()
        {
            oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(CMD_MAX_UID), safeName(nameColumnUid),
                                                            getTableName()), 0);
            try
            {
                if (oGisDb.sqlQueryEof(0))
                    return 0;
                object val = oGisDb.sqlQueryGetFieldById(0, 0);
                if (LorlaRel.RTL.__Global.VarIsNull(val) || LorlaRel.RTL.__Global.VarIsEmpty(val))
                    return 0;
                return __Global.VarToInt32(val);
            }
            finally
            {
                oGisDb.sqlQueryClose(0);
            }
        }

        /// <summary>
        /// Make the current row of a cursor the row of uid _uid (reading it when the cursor is
        /// elsewhere).
        /// </summary>
        /// <returns>true if the row was read again</returns>
        protected internal virtual bool macroFetchRecord(int _uid, int _cursor)
        {
            if (!oGisDb.sqlQueryEof(_cursor) && (__Global.VarToInt32(sqlQueryGetGEOUID(_cursor)) == _uid))
                return false;

            oGisDb.sqlQueryClose(_cursor);
            oGisDb.sqlQuerySetParam(_cursor, nameColumnUid, _uid);
            oGisDb.sqlQueryOpen(prepareSelectCommand(getTableName(), prepareFilterUid(_uid)), _cursor);
            return true;
        }

        #endregion

        #region Cursors

        // Read the shape of the current row of a cursor.
        private void readShape(int _cursor)
        {
            int uid = __Global.VarToInt32(sqlQueryGetGEOUID(_cursor));
            sqlQueryGetGeometry(uid, DefaultShapeType, _cursor);
            if (cursorSql[_cursor].currShape != null)
                cursorSql[_cursor].currShape = getEdited(cursorSql[_cursor].currShape);
        }

        /// <inheritdoc/>
        protected internal override object getFieldInternal(int _uid, string _field, int _cursor)
        {
            macroFetchRecord(_uid, _cursor);
            if (oGisDb.sqlQueryEof(_cursor))
                return LorlaRel.RTL.__Global.Unassigned();
            try
            {
                if (string.Compare(_field, getCmdGEOUID(0), StringComparison.OrdinalIgnoreCase) == 0)
                    return oGisDb.sqlQueryGetField(sqlQueryNameGEOUID(_cursor), _cursor);
                return oGisDb.sqlQueryGetField(_field, _cursor);
            }
            catch (Exception)
            {
                return LorlaRel.RTL.__Global.Unassigned();
            }
        }

        /// <inheritdoc/>
        protected internal override int cursorOpen()
        {
            int cursor = base.cursorOpen();
            if (cursor >= cursorSql.Length)
                Array.Resize(ref cursorSql, cursor + 1);

            cursorSql[cursor].curInUse           = true;
            cursorSql[cursor].isEof              = true;
            cursorSql[cursor].currShape          = null;
            cursorSql[cursor].currPoint          = new DRAROVEL_ShapePoint(null, null, false, -1, null);
            cursorSql[cursor].currMultipoint     = new DRAROVEL_ShapeMultiPoint(null, null, false, -1, null);
            cursorSql[cursor].currArc            = new DRAROVEL_ShapeArc(null, null, false, -1, null);
            cursorSql[cursor].currPolygon        = new DRAROVEL_ShapePolygon(null, null, false, -1, null);
            cursorSql[cursor].disableJoinPrimary = false;
            cursorSql[cursor].filterUid          = -1;

            if ((cursor > 0) && (oGisDb != null))
                oGisDb.cursorOpen(cursor);
            return cursor;
        }

        /// <inheritdoc/>
        protected internal override void cursorClose(int _cursor)
        {
            if ((_cursor >= 0) && (_cursor < cursorSql.Length))
            {
                object obj;
                cursorSql[_cursor].curInUse  = false;
                cursorSql[_cursor].currShape = null;
                obj = cursorSql[_cursor].currPoint;      __Global.FreeObject(ref obj); cursorSql[_cursor].currPoint      = null;
                obj = cursorSql[_cursor].currMultipoint; __Global.FreeObject(ref obj); cursorSql[_cursor].currMultipoint = null;
                obj = cursorSql[_cursor].currArc;        __Global.FreeObject(ref obj); cursorSql[_cursor].currArc        = null;
                obj = cursorSql[_cursor].currPolygon;    __Global.FreeObject(ref obj); cursorSql[_cursor].currPolygon    = null;

                int n = cursorSql.Length;
                while ((n > 0) && !cursorSql[n - 1].curInUse)
                    n--;
                if (n != cursorSql.Length)
                    Array.Resize(ref cursorSql, n);

                if ((_cursor > 0) && (oGisDb != null))
                    oGisDb.cursorClose(_cursor);
            }
            base.cursorClose(_cursor);
        }

        /// <inheritdoc/>
        protected internal override void cursorFirst(int _cursor, bool _viewerCS, DRAROVEL_Extent _extent,
                                                     string _query, DRAROVEL_Shape _shape, string _de9i,
                                                     bool _skipDeleted)
        {
            iCodePage           = CodePage;
            iOutCodePage        = OutCodePage;
            iJoinCodePage       = JoinCodePage;
            oGisDb.iCodePage    = iCodePage;
            oGisDb.iOutCodePage = iOutCodePage;

            cursorSql[_cursor].currShape = null;
            try
            {
                base.cursorFirstInternal(_cursor, _viewerCS, _extent, _query, _shape, _de9i, _skipDeleted);
                prepareCandidates(_cursor);

                // the attribute query goes to the server unless it uses something only the
                // client knows (the virtual fields other than the uid, or a macro the dialect
                // could not expand)
                string query = __Global.ExpandSQLMacros(cursorState[_cursor].curQuery, FSQLDialectList);
                query = __Global.ReplaceSQLToken(query, "GIS_UID", safeName(nameColumnUid));
                cursorSql[_cursor].fullSearch = __Global.TestSQLTokens(
                  query, "GIS_SELECTED,GIS_HIDDEN,GIS_AREA,GIS_LENGTH,GIS_ELEVATION,GIS_MEASURE,GIS_NOW," +
                         __Global.SQL_MACRO_BEGIN);

                StringBuilder where = new StringBuilder();
                if (cursorSql[_cursor].filterUid >= 0)
                {
                    oGisDb.sqlQuerySetParam(_cursor, nameColumnUid, cursorSql[_cursor].filterUid);
                    where.Append(prepareFilterUid(cursorSql[_cursor].filterUid));
                }
                if (!cursorState[_cursor].curWholeWorld)
                {
                    DRAROVEL_Extent ext = cursorState[_cursor].curExtent;
                    oGisDb.sqlQuerySetParam(_cursor, PARAM_XMIN, ext.XMin);
                    oGisDb.sqlQuerySetParam(_cursor, PARAM_YMIN, ext.YMin);
                    oGisDb.sqlQuerySetParam(_cursor, PARAM_XMAX, ext.XMax);
                    oGisDb.sqlQuerySetParam(_cursor, PARAM_YMAX, ext.YMax);
                    oGisDb.sqlQuerySetParam(_cursor, getCmdSRID(), srId > 0 ? srId : 0);
                    if (where.Length > 0)
                        where.Append(" AND ");
                    where.Append(LorlaRel.RTL.__Global.Format(getCmd(CMD_FILTER_EXTENT),
                                   safeName(nameColumnGeometry),
                                   safeParam(PARAM_XMIN), safeParam(PARAM_YMIN),
                                   safeParam(PARAM_XMAX), safeParam(PARAM_YMAX), safeParam(getCmdSRID())));
                }
                if (!__Global.IsStringEmpty(query) && !cursorSql[_cursor].fullSearch)
                {
                    if (where.Length > 0)
                        where.Append(" AND ");
                    where.Append("(").Append(query).Append(")");
                }

                string order;
                if (cursorSql[_cursor].disableJoinPrimary || __Global.IsStringEmpty(JoinPrimary) ||
                    (string.Compare(JoinPrimary, "GIS_UID", StringComparison.OrdinalIgnoreCase) == 0) ||
                    (string.Compare(JoinPrimary, nameColumnUid, StringComparison.OrdinalIgnoreCase) == 0))
                    order = " ORDER BY " + safeName(nameColumnUid);
                else
                    order = " ORDER BY " + safeName(JoinPrimary);

                oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(CMD_SELECT), prepareColumnsNames(),
                                                                getTableName(),
                                                                where.Length > 0 ? " WHERE " + where.ToString() : "",
                                                                order), _cursor);
                cursorSql[_cursor].isEof   = false;
                cursorSql[_cursor].isFirst = true;
                cursorNext(_cursor);
            }
            catch (Exception)
            {
                cursorSql[_cursor].isEof = true;
            }
        }

        /// <inheritdoc/>
        protected internal override void cursorNext(int _cursor)
        {
            try
            {
                int cnt = 0;
                while (!cursorSql[_cursor].isEof)
                {
                    cnt++;
                    if ((cnt % 1000 == 0) && HourglassShake())
                    {
                        cursorSql[_cursor].currShape = null;
                        cursorSql[_cursor].isEof     = true;
                        return;
                    }

                    cursorSql[_cursor].currShape = null;
                    if (!oGisDb.sqlQueryEof(_cursor) && !cursorSql[_cursor].isFirst)
                        oGisDb.sqlQueryMoveNext(_cursor);
                    cursorSql[_cursor].isFirst = false;

                    if (!oGisDb.sqlQueryEof(_cursor))
                        readShape(_cursor);

                    bool fromDb = cursorSql[_cursor].currShape != null;
                    if (!fromDb)
                    {
                        // rows left without a shape, then the shapes edited in memory
                        if (!oGisDb.sqlQueryEof(_cursor))
                            continue;
                        cursorSql[_cursor].currShape = nextCandidate(_cursor);
                        if (cursorSql[_cursor].currShape == null)
                        {
                            cursorSql[_cursor].isEof = true;
                            return;
                        }
                    }

                    removeCandidate(_cursor, cursorSql[_cursor].currShape);

                    if (cursorState[_cursor].curSkipDeleted && cursorSql[_cursor].currShape.IsDeleted)
                        continue;

                    // the server checked the extent and the query of a stored row
                    if ((!fromDb || cursorSql[_cursor].currShape.IsEditable ||
                         cursorSql[_cursor].fullSearch || (cursorState[_cursor].curShape != null)) &&
                        !isInScope(cursorSql[_cursor].currShape, _cursor))
                        continue;

                    return;
                }
            }
            catch (Exception)
            {
                cursorSql[_cursor].isEof = true;
            }
        }

        /// <inheritdoc/>
        protected internal override bool cursorEof(int _cursor)
        {
            return cursorSql[_cursor].isEof;
        }

        /// <inheritdoc/>
        protected internal override DRAROVEL_Shape cursorShape(int _cursor)
        {
            if (cursorSql[_cursor].currShape != null)
                return cursorSql[_cursor].currShape;
            return base.cursorShape(_cursor);
        }

        #endregion

        #region Layer

        /// <inheritdoc/>
        protected internal override void setUp()
        {
            FUseRTree = false;
            base.setUp();

            macroConnect();
            MultiUserMode = oGisDb.MultiUserMode;

            macroReadGeometryColumns();
            DefaultShapeType = geometryShapeType;
            if (geometryShapeType != DRAROVEL_ShapeType.gisShapeTypeUnknown)
                FSupportedShapes = geometryShapeType;
            if (srId > 0)
            {
                try
                {
                    SetCSByEPSG(srId);
                }
                catch (Exception)
                {
                    // a spatial reference the coordinate systems do not know leaves the layer
                    // without one
                }
            }

            try
            {
                oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(CMD_EXTENT), safeName(nameColumnGeometry),
                                                                getTableName()), 0);
                try
                {
                    object xmin = oGisDb.sqlQueryGetField("xmin", 0);
                    if (oGisDb.sqlQueryEof(0) || LorlaRel.RTL.__Global.VarIsNull(xmin) ||
                        LorlaRel.RTL.__Global.VarIsEmpty(xmin))
                        Extent = __Global.GisNoWorld();
                    else
                        Extent = __Global.GisExtent(__Global.VarToDouble(xmin),
                                                    __Global.VarToDouble(oGisDb.sqlQueryGetField("ymin", 0)),
                                                    __Global.VarToDouble(oGisDb.sqlQueryGetField("xmax", 0)),
                                                    __Global.VarToDouble(oGisDb.sqlQueryGetField("ymax", 0)));
                }
                finally
                {
                    oGisDb.sqlQueryClose(0);
                }
            }
            catch (Exception)
            {
                Extent = __Global.GisNoWorld();
            }

            macroQueryStructure();
            fixGEOUID  = -1;
            lastNewUid = -1;

            FFileInfo = "PostGIS";
            if ((DefaultDimension == DRAROVEL_DimensionType.gisDimensionTypeZ) ||
                (DefaultDimension == DRAROVEL_DimensionType.gisDimensionTypeZM))
                FFileInfo += "/3D";
        }

        /// <summary>
        /// Create the table of the layer (dropping a former one), then the layer is empty.
        /// </summary>
        public override void Build(string _path, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type,
                                   DRAROVEL_DimensionType _dim)
        {
            base.Build(_path, _extent, _type, _dim);
            if (IsReadOnly)
                return;

            macroConnect();
            try
            {
                macroTableDrop();
                macroTableCreate(_type, _dim);
            }
            finally
            {
                macroDisconnect();
            }
        }

        // Write the shapes of _layer (a new table for an import, the existing one for a merge).
        private void copyLayer(DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type,
                               string _scope, bool _truncated, bool _merge, bool _restrict)
        {
            if ((_layer == null) || (_layer == this) || IsReadOnly)
                return;

            int count = 0;
            int end = _layer.GetLastUid();
            bool abort = false;
            bool first = true;
            string oldView = FViewFeatures;

            if (_layer.Viewer != null)
                _layer.Viewer.BusyPrepare(_layer, LorlaRel.RTL.__Global.Format(
                                            __Global._rsrc(ref __Global.GIS_RS_BUSY_SAVE), Name));
            if (AssignedEventBusy())
                FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(-1, -1, abort));
            try
            {
                ViewFeatures = "";
                if (!_merge)
                {
                    Build(Path, __Global.GisNoWorld(), _type, _layer.DefaultDimension);
                    Extent = __Global.GisNoWorld();
                }
                macroConnect();
                if (!_merge)
                    Fields.Clear();
                else
                    macroQueryStructure();
                if (!_merge || !_restrict)
                    ImportStructure(_layer);
                macroTableAlter(this);

                macroUpdateStart();
                macroBeginBatchMode();
                try
                {
                    DRAROVEL_LayerVectorEnumerator en = _layer.Loop(_extent, _scope).GetEnumerator();
                    try
                    {
                        while (en.MoveNext())
                        {
                            DRAROVEL_Shape shp = en.GetCurrent();
                            DRAROVEL_Shape tmp = shp.PrepareExportShape(CS, _extent, _truncated, true);
                            if (tmp != null)
                            {
                                try
                                {
                                    if (!tmp.IsDeleted &&
                                        ((tmp.ShapeType == _type) || (_type == DRAROVEL_ShapeType.gisShapeTypeUnknown)))
                                    {
                                        if (first && (!_merge || __Global.GisIsNoWorld(Extent)))
                                            Extent = tmp.Extent;
                                        else
                                            Extent = __Global.GisMaxExtent(Extent, tmp.Extent);
                                        first = false;
                                        macroShapeUpdate(tmp, true);
                                    }
                                }
                                finally
                                {
                                    if (tmp != shp)
                                    {
                                        object obj = tmp;
                                        __Global.FreeObject(ref obj);
                                    }
                                }
                            }

                            if (count % 100 == 1)
                            {
                                if (_layer.Viewer != null)
                                {
                                    _layer.Viewer.BusyShake(_layer, shp.Uid, end, ref abort);
                                    if (abort)
                                        break;
                                }
                                if (AssignedEventBusy())
                                {
                                    DRAROVEL_BusyEventArgs args = new DRAROVEL_BusyEventArgs(shp.Uid, end, abort);
                                    FireEventBusy(_layer, args);
                                    abort = args.Abort;
                                    if (abort)
                                        break;
                                }
                            }
                            count++;
                        }
                    }
                    finally
                    {
                        object obj = en;
                        __Global.FreeObject(ref obj);
                    }
                }
                finally
                {
                    macroMasterUpdate(Extent, _type, Table, DefaultDimension);
                    macroUpdateEnd();
                    macroEndBatchMode();
                    FIsModified = false;
                }
            }
            finally
            {
                try
                {
                    macroDisconnect();
                    Items.Clear();
                    Fields.Clear();
                    FIsModified  = false;
                    FIsOpened    = false;
                    ViewFeatures = oldView;
                    Open();
                }
                finally
                {
                    if (_layer.Viewer != null)
                        _layer.Viewer.BusyRelease(_layer);
                    if (AssignedEventBusy())
                        FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(-1, -1, abort));
                }
            }
        }

        /// <inheritdoc/>
        public override void ImportLayer(DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent,
                                         DRAROVEL_ShapeType _type, string _scope, bool _truncated)
        {
            copyLayer(_layer, _extent, _type, _scope, _truncated, false, false);
        }

        /// <inheritdoc/>
        public override void MergeLayer(DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent,
                                        DRAROVEL_ShapeType _type, string _scope, bool _truncated, bool _restrict)
        {
            copyLayer(_layer, _extent, _type, _scope, _truncated, true, _restrict);
        }

        /// <summary>
        /// Tables of the database registered in geometry_columns, as "schema.table", with their
        /// shape types (DRAROVEL_ShapeType) as objects.
        /// </summary>
        public override DRAROVEL_Strings GetAvailableLayers()
        {
            DRAROVEL_StringList res = new DRAROVEL_StringList();
            macroConnect();
            try
            {
                oGisDb.sqlQueryOpen(getCmd(CMD_GEOMETRY_COLUMNS), 0);
                try
                {
                    while (!oGisDb.sqlQueryEof(0))
                    {
                        string name = __Global.VarToString(oGisDb.sqlQueryGetField("f_table_schema", 0)) + "." +
                                      __Global.VarToString(oGisDb.sqlQueryGetField("f_table_name", 0));
                        res.AddObject(name, shapeTypeOf(__Global.VarToString(oGisDb.sqlQueryGetField("type", 0))));
                        oGisDb.sqlQueryMoveNext(0);
                    }
                }
                finally
                {
                    oGisDb.sqlQueryClose(0);
                }
            }
            finally
            {
                macroDisconnect();
            }
            return res;
        }

        /// <inheritdoc/>
        public override DRAROVEL_Shape GetShape(int _uid, int _cursor)
        {
            DRAROVEL_Shape shp = base.GetShape(_uid, _cursor);
            if (shp != null)
                return shp;

            if ((cursorShape(_cursor) != null) && (cursorShape(_cursor).Uid == _uid))
                return cursorShape(_cursor);

            cursorSql[_cursor].disableJoinPrimary = true;
            cursorSql[_cursor].filterUid          = _uid;
            try
            {
                cursorFirst(_cursor, false, __Global.GisWholeWorld(), "", null, "", true);
            }
            finally
            {
                cursorSql[_cursor].disableJoinPrimary = false;
                cursorSql[_cursor].filterUid          = -1;
            }

            if ((cursorShape(_cursor) != null) && (cursorShape(_cursor).Uid == _uid))
                return cursorShape(_cursor);
            return null;
        }

        /// <inheritdoc/>
        public override int GetLastUid()
        {
            if (MultiUserMode == DRAROVEL_MultiUser.gisMultiUser)
            {
                if (lastNewUid < 0)
                    lastNewUid = macroUidLast();
                return lastNewUid;
            }

            int last = macroUidLast();
            for (int i = 0; i < Items.Count; i++)
            {
                DRAROVEL_Shape shp = Items[i] as DRAROVEL_Shape;
                if ((shp != null) && (shp.Uid > last))
                    last = shp.Uid;
            }
            return last;
        }

        /// <inheritdoc/>
        public override int GetNewUid()
        {
            if (lastNewUid < 0)
                lastNewUid = GetLastUid();
            lastNewUid++;
            return lastNewUid;
        }

        /// <summary>
        /// The rows are written by SaveData of this class after the shapes edited in memory were
        /// read (deleted ones included), so the base only clears the modification flag.
        /// </summary>
        public override void SaveData()
        {
            if (IsReadOnly)
                return;

            iCodePage     = CodePage;
            iOutCodePage  = OutCodePage;
            iJoinCodePage = JoinCodePage;

            base.SaveData();

            bool abort = false;
            int total = Items.Count;
            if (Viewer != null)
                Viewer.BusyPrepare(this, LorlaRel.RTL.__Global.Format(
                                     __Global._rsrc(ref __Global.GIS_RS_BUSY_SAVE), Name));
            try
            {
                macroConnect();
                macroTableAlter(this);

                bool done = false;
                macroUpdateStart();
                try
                {
                    for (int i = 0; i < Items.Count; i++)
                    {
                        DRAROVEL_Shape shp = Items[i] as DRAROVEL_Shape;
                        if ((shp == null) || !shp.IsModified)
                            continue;
                        if (shp.IsDeleted)
                        {
                            if (!shp.IsNewShape)
                                macroShapeDelete(shp.Uid);
                            continue;
                        }
                        Extent = __Global.GisIsNoWorld(Extent) ? shp.Extent : __Global.GisMaxExtent(Extent, shp.Extent);
                        macroShapeUpdate(shp, false);

                        if ((i % 100 == 1) && (Viewer != null))
                        {
                            Viewer.BusyShake(this, i + 1, total, ref abort);
                            if (abort)
                                break;
                        }
                    }
                    done = true;
                }
                finally
                {
                    if (done)
                        Items.Clear();
                    macroUpdateEnd();
                    macroQueryStructure();
                    FIsModified = false;
                    lastNewUid  = -1;
                    if (cursorSql.Length > 0)
                        cursorSql[0].currShape = null;
                }
            }
            finally
            {
                if (Viewer != null)
                    Viewer.BusyRelease(this);
            }
        }

        /// <inheritdoc/>
        public override void Dormant()
        {
            base.Dormant();
            oGisDb.sqlQueryClose(0);
            oGisDb.sqlTableClose(0);
            oGisDb.sqlTableClose(1);
        }

        #endregion

        #region MetaClass

        /// <inheritdoc/>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        /// <summary>
        /// Class information of DRAROVEL_LayerSqlPgisAbstract.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public new class MetaClass : DRAROVEL_LayerVectorSqlAbstract.MetaClass
        {
            /// <summary>Static instance of the class.</summary>
            internal static new readonly MetaClass fInstance = new MetaClass();

            /// <summary>Create the class information.</summary>
            public MetaClass()
            {
            }

            /// <summary>Static instance of the class.</summary>
            public static new MetaClass Instance
            {
                get { return fInstance; }
            }

            /// <inheritdoc/>
            public override Type ActualType
            {
                get { return typeof(DRAROVEL_LayerSqlPgisAbstract); }
            }

            /// <inheritdoc/>
            public override object @new()
            {
                throw new Exception(__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ERR_UNSUPPORTEDOPERATION));
            }
        }

        #endregion
    }
}
