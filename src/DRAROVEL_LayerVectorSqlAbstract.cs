using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Common base of the SQL vector layers: a layer read from (and written to) a database
    /// table through a database object (oGisDb, a DRAROVEL_DbAbstract). It keeps the SQL
    /// parameters of the layer (read from its path: a parameter file or the parameter text
    /// itself), the settings of the SQL dialect, the list of SQL commands which the descendants
    /// build, the shapes edited in memory that the cursors must return beside the database rows
    /// (the candidates), and the macro steps (connect, update, master table...) which each
    /// database family implements.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public abstract class DRAROVEL_LayerVectorSqlAbstract : DRAROVEL_LayerVector
    {
        #region Fields

        /// <summary>
        /// Database object the layer works through (created by the concrete layer).
        /// </summary>
        protected internal DRAROVEL_DbAbstract oGisDb;

        /// <summary>
        /// SQL parameters of the layer ("NAME=value").
        /// </summary>
        protected internal DRAROVEL_StringList FSQLParameters;

        /// <summary>
        /// Names of the extra SQL parameters the layer understands.
        /// </summary>
        protected internal DRAROVEL_StringList FSQLParametersEx;

        /// <summary>
        /// Settings of the SQL dialect ("NAME=value", see __Global.GetSQLDialect).
        /// </summary>
        protected internal DRAROVEL_StringList FSQLDialectList;

        /// <summary>
        /// SQL commands, by number (built by prepareCommandList).
        /// </summary>
        protected internal DRAROVEL_StringList FSQLCommands;

        /// <summary>
        /// Table or view the features are read from, when it is not the features table.
        /// </summary>
        protected internal string FViewFeatures;

        /// <summary>
        /// Table (layer) name, as given by the SQL parameters or set through Table.
        /// </summary>
        protected internal string FCurrTable;

        /// <summary>
        /// Code page of the texts read (copied from CodePage when a cursor or a save starts).
        /// </summary>
        protected internal int iCodePage;

        /// <summary>
        /// Code page of the texts written.
        /// </summary>
        protected internal int iOutCodePage;

        /// <summary>
        /// Code page of the joined data.
        /// </summary>
        protected internal int iJoinCodePage;

        /// <summary>
        /// Handler of the Busy event.
        /// </summary>
        protected internal DRAROVEL_BusyEvent FOnBusy;

        /// <summary>
        /// Macro standing for the table name in the table definition (storage text) a layer
        /// gives DRAROVEL_DbAbstract.sqlBuild; it is produced from the layer name.
        /// </summary>
        protected internal const string SQL_TABLE_NAME = "<#TABLE_NAME#>";

        /// <summary>
        /// Macro standing for the unique id column in the table definition a layer gives
        /// DRAROVEL_DbAbstract.sqlBuild.
        /// </summary>
        protected internal const string SQL_COLUMN_UID = "<#COLUMN_UID#>";

        // Shapes edited or added in memory which a cursor has not returned yet (by cursor).
        private List<List<DRAROVEL_Shape>> candidates;

        #endregion

        #region Constructor and destructor

        /// <summary>
        /// Create the layer.
        /// </summary>
        public DRAROVEL_LayerVectorSqlAbstract()
        {
            FSQLParameters   = new DRAROVEL_StringList();
            FSQLParametersEx = new DRAROVEL_StringList();
            FSQLDialectList  = new DRAROVEL_StringList();
            FSQLCommands     = new DRAROVEL_StringList();
            FViewFeatures    = "";
            FCurrTable       = "";
            candidates       = new List<List<DRAROVEL_Shape>>();
            FUseRTree        = false;

            prepareParametersExList();
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            object obj;

            obj = FSQLParameters;   __Global.FreeObject(ref obj); FSQLParameters   = null;
            obj = FSQLParametersEx; __Global.FreeObject(ref obj); FSQLParametersEx = null;
            obj = FSQLDialectList;  __Global.FreeObject(ref obj); FSQLDialectList  = null;
            obj = FSQLCommands;     __Global.FreeObject(ref obj); FSQLCommands     = null;
            candidates.Clear();

            base.doDestroy();
        }

        #endregion

        #region Properties and events

        /// <summary>
        /// Table (layer) name.
        /// </summary>
        public string Table
        {
            get { return getTable(); }
            set { setTable(value); }
        }

        /// <summary>
        /// Table or view the features are read from; the features table when not set.
        /// </summary>
        public string ViewFeatures
        {
            get { return getViewFeatures(); }
            set { FViewFeatures = value ?? ""; }
        }

        /// <summary>
        /// Names of the extra SQL parameters the layer understands (beside the common ones).
        /// </summary>
        public DRAROVEL_StringList SQLParametersEx
        {
            get { return FSQLParametersEx; }
        }

        /// <summary>
        /// Raised during long operations (import, merge) with the progress; a handler may ask
        /// to abort.
        /// </summary>
        public event DRAROVEL_BusyEvent Busy
        {
            add { FOnBusy += value; }
            remove { FOnBusy -= value; }
        }

        /// <summary>
        /// Raise the Busy event.
        /// </summary>
        /// <param name="_sender">sender (the layer being read)</param>
        /// <param name="_e">progress; its Abort may be set by the handler</param>
        protected internal void FireEventBusy(object _sender, DRAROVEL_BusyEventArgs _e)
        {
            if (FOnBusy != null)
                FOnBusy(_sender, _e);
        }

        /// <summary>
        /// True if the Busy event has a handler (so the arguments are worth building).
        /// </summary>
        protected internal bool AssignedEventBusy()
        {
            return FOnBusy != null;
        }

        #endregion

        #region Getters and setters

        /// <summary>
        /// Getter of Table.
        /// </summary>
        protected virtual string getTable()
        {
            return FCurrTable;
        }

        /// <summary>
        /// Setter of Table.
        /// </summary>
        protected virtual void setTable(string _value)
        {
            FCurrTable = _value ?? "";
        }

        /// <summary>
        /// Getter of ViewFeatures: the view when set, otherwise the table.
        /// </summary>
        protected virtual string getViewFeatures()
        {
            if (!__Global.IsStringEmpty(FViewFeatures))
                return FViewFeatures;
            return Table;
        }

        /// <summary>
        /// Value of a SQL parameter of the layer.
        /// </summary>
        /// <param name="_name">parameter name</param>
        protected virtual string GetSQLParameter(string _name)
        {
            return FSQLParameters.get_Values(_name);
        }

        /// <summary>
        /// Set a SQL parameter of the layer.
        /// </summary>
        /// <param name="_name">parameter name</param>
        /// <param name="_value">new value</param>
        protected virtual void setSQLParameter(string _name, string _value)
        {
            FSQLParameters.set_Values(_name, _value);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Build the SQL commands (FSQLCommands) for the current dialect: initializeCommandList,
        /// the commands by number, then finalizeCommandList.
        /// </summary>
        protected abstract void prepareCommandList();

        /// <summary>
        /// Fill the list of the extra SQL parameters the layer understands; descendants call
        /// this base first, then add their own names.
        /// </summary>
        protected virtual void prepareParametersExList()
        {
            FSQLParametersEx.Clear();
        }

        /// <summary>
        /// Start building the commands: the list gets the commands 0.._last, all empty.
        /// </summary>
        /// <param name="_last">number of the last command</param>
        protected internal void initializeCommandList(int _last)
        {
            FSQLCommands.Clear();
            for (int i = 0; i <= _last; i++)
                FSQLCommands.Add("");
        }

        /// <summary>
        /// End building the commands: each command is produced from its template with the SQL
        /// parameters and the dialect settings as variables (see __Global.TemplateProducer).
        /// </summary>
        protected internal void finalizeCommandList()
        {
            DRAROVEL_StringList vars = new DRAROVEL_StringList();
            try
            {
                vars.AddStrings(FSQLParameters);
                vars.AddStrings(FSQLDialectList);
                for (int i = 0; i < FSQLCommands.Count; i++)
                    FSQLCommands[i] = __Global.TemplateProducer(FSQLCommands[i], vars, null, false);
            }
            finally
            {
                object obj = vars;
                __Global.FreeObject(ref obj);
            }
        }

        /// <summary>
        /// SQL command number _id.
        /// </summary>
        protected internal string getCmd(int _id)
        {
            return FSQLCommands[_id];
        }

        /// <summary>
        /// Value of a setting of the SQL dialect which the commands put before names: the name
        /// prefix (NAMEPREFIX) or, for _value, the value prefix (VALUEPREFIX); empty when the
        /// dialect has none.
        /// </summary>
        /// <param name="_value">prefix of a value instead of a name</param>
        protected internal string sqlDialectParam(bool _value)
        {
            return FSQLDialectList.get_Values(_value ? "VALUEPREFIX" : "NAMEPREFIX");
        }

        /// <summary>
        /// Name of the command parameter (bind variable) for a column, as the database object
        /// writes it (with its prefix, cut to the longest name the database accepts).
        /// </summary>
        protected internal string safeParam(string _name)
        {
            return oGisDb.safeParam(_name);
        }

        /// <summary>
        /// Column or table name as it can be written into a command: quoted (with the quotes of
        /// the dialect) when it is not a plain identifier, or when the database would fold its
        /// case (PostgreSQL folds unquoted names to lower case).
        /// </summary>
        protected internal string safeName(string _name)
        {
            if (__Global.IsStringEmpty(_name))
                return _name ?? "";

            bool plain = char.IsLetter(_name[0]) || (_name[0] == '_');
            foreach (char c in _name)
            {
                if (!(char.IsLetterOrDigit(c) || (c == '_')))
                {
                    plain = false;
                    break;
                }
            }
            if (plain && oGisDb.IsPostgreSql && (_name != _name.ToLowerInvariant()))
                plain = false;
            if (plain)
                return _name;

            if (oGisDb.IsMsSql || oGisDb.IsMsJet || oGisDb.IsSybase)
                return "[" + _name.Replace("]", "]]") + "]";
            if (oGisDb.IsMySql)
                return "`" + _name.Replace("`", "``") + "`";
            return "\"" + _name.Replace("\"", "\"\"") + "\"";
        }

        #endregion

        #region Connection

        /// <summary>
        /// Answer a template token of the SQL parameters (a password): from the password list
        /// of the process, else from the Password event, else the token itself; an answer is
        /// kept in the password list under the layer name (or the table name).
        /// </summary>
        protected internal string passwordCallBack(string _token)
        {
            string lname = !__Global.IsStringEmpty(Name) ? Name : Table;
            string res = __Global.GisPasswordList().Get(lname, _token);
            if (__Global.IsStringEmpty(res))
            {
                if (FOnPassword != null)
                    res = FOnPassword(this, new DRAROVEL_TemplateProducerEventArgs(_token));
                else
                    res = _token;
                __Global.GisPasswordList().Add(lname, _token, res);
            }
            return res;
        }

        /// <summary>
        /// First step of a connection: the database provider is initialized, the SQL parameters
        /// of the path are added to those not set yet, their templates (passwords) are produced,
        /// and the table is taken from the Layer parameter; then, for _dialect, the dialect
        /// settings are taken from the Dialect parameter and the commands are rebuilt for them.
        /// The database object is initialized with the parameters and the dialect settings in
        /// both cases (a descendant which chooses its dialect itself passes false, sets the
        /// dialect and builds its commands afterwards).
        /// </summary>
        /// <param name="_dialect">take the dialect from the parameters and build the commands</param>
        protected internal void initializeConnect(bool _dialect)
        {
            if (!oGisDb.IsProviderInitialized)
                oGisDb.InitializeProvider();

            DRAROVEL_StringList tmp = new DRAROVEL_StringList();
            try
            {
                __Global.ReadSQLParamsFromPath(Path, tmp);
                for (int i = 0; i < tmp.Count; i++)
                {
                    string name = tmp.get_Names(i);
                    if (__Global.IsStringEmpty(FSQLParameters.get_Values(name)))
                        FSQLParameters.set_Values(name, tmp.get_ValueFromIndex(i));
                }
            }
            finally
            {
                object obj = tmp;
                __Global.FreeObject(ref obj);
            }

            FSQLParameters.Text = __Global.TemplateProducer(
                                    FSQLParameters.Text, null,
                                    new TTemplateProducerCallBack(passwordCallBack), false
                                  );

            string table = FSQLParameters.get_Values(__Global.GIS_INI_LAYERSQL_LAYER);
            if (!__Global.IsStringEmpty(table))
                FCurrTable = table;

            if (_dialect)
            {
                FSQLDialectList.Text = __Global.GetSQLDialect(
                                         LorlaRel.RTL.__Global.UpperCase(
                                           FSQLParameters.get_Values(__Global.GIS_INI_DIALECT)
                                         )
                                       );
                oGisDb.sqlInitialize(FSQLParameters, FSQLDialectList);
                prepareCommandList();
            }
            else
                oGisDb.sqlInitialize(FSQLParameters, FSQLDialectList);
        }

        /// <summary>
        /// Connect to the database: parameters, dialect and commands (initializeConnect), then
        /// the connection itself, made from the folder of the path so that relative database
        /// files resolve.
        /// </summary>
        protected virtual void macroConnect()
        {
            initializeConnect(true);

            string dir = __Global.ChangeDir(Path);
            try
            {
                oGisDb.sqlConnect(FSQLParameters);
            }
            catch (Exception e)
            {
                throw new EGIS_Exception(
                        __Global._rsrc(ref __Global.GIS_RS_ERR_LAYERSQLERROR),
                        LorlaRel.RTL.__Global.Format("<%s> : %s",
                          __Global.IsStringEmpty(Path) ? Table : __Global.GetSafeSQLPath(Path),
                          e.Message),
                        0
                      );
            }
            finally
            {
                __Global.RestoreDir(dir);
            }
        }

        /// <summary>
        /// Disconnect from the database (the query and the tables in use are closed first).
        /// </summary>
        protected virtual void macroDisconnect()
        {
            oGisDb.sqlQueryClose(0);
            oGisDb.sqlTableClose(0);
            oGisDb.sqlTableClose(1);
            oGisDb.sqlDisconnect();
        }

        /// <summary>
        /// Start saving: the transaction around the whole save.
        /// </summary>
        protected virtual void macroUpdateStart()
        {
            oGisDb.sqlTransactGlobalUpdateStart();
        }

        /// <summary>
        /// End saving: the tables written are closed and the transaction committed.
        /// </summary>
        protected virtual void macroUpdateEnd()
        {
            oGisDb.sqlTableClose(0);
            oGisDb.sqlTableClose(1);
            oGisDb.sqlTransactGlobalUpdateCommit();
        }

        /// <summary>
        /// Store the extent, shape type and dimension of the layer in the master table; a layer
        /// which writes overrides it.
        /// </summary>
        protected virtual void macroMasterUpdate(DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type,
                                                 string _name, DRAROVEL_DimensionType _dim)
        {
            throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_UNSUPPORTEDOPERATION), _name, 0);
        }

        /// <summary>
        /// Change the table structure to the fields of _layer; a layer which writes overrides
        /// it.
        /// </summary>
        protected virtual void macroTableAlter(DRAROVEL_LayerVector _layer)
        {
            throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_UNSUPPORTEDOPERATION), Table, 0);
        }

        /// <summary>
        /// Write a shape (geometry and attributes) into the tables; a layer which writes
        /// overrides it.
        /// </summary>
        /// <param name="_shp">shape</param>
        /// <param name="_import">the shape is imported (appended) rather than saved</param>
        protected virtual void macroShapeUpdate(DRAROVEL_Shape _shp, bool _import)
        {
            throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_UNSUPPORTEDOPERATION), Table, 0);
        }

        /// <summary>
        /// Rebuild a spatial index kept in a table of its own. The databases of the layers which
        /// do not override it keep their spatial index themselves, so there is nothing to
        /// rebuild.
        /// </summary>
        protected virtual void macroBuildRtree()
        {
        }

        /// <summary>
        /// Longest name (of a table or a column) the database accepts.
        /// </summary>
        protected virtual int macroMaxNameLength()
        {
            return oGisDb.NameMaxLength;
        }

        /// <summary>
        /// Start the batch mode of the database object: while a layer is imported, the tables
        /// written stay prepared between the rows.
        /// </summary>
        protected internal void macroBeginBatchMode()
        {
            oGisDb.InBatchMode = true;
        }

        /// <summary>
        /// End the batch mode of the database object.
        /// </summary>
        protected internal void macroEndBatchMode()
        {
            oGisDb.InBatchMode = false;
        }

        /// <summary>
        /// _value with its four bytes in the reverse order (a big endian integer of a database
        /// blob read as little endian, and back).
        /// </summary>
        protected internal int swapInt(int _value)
        {
            uint v = (uint)_value;
            return (int)((v >> 24) | ((v >> 8) & 0x0000FF00) | ((v << 8) & 0x00FF0000) | (v << 24));
        }

        /// <summary>
        /// Attach the field rules of the layer configuration (parameter FieldRules, an XML text)
        /// to the fields just read.
        /// </summary>
        protected internal void ReadFieldRules()
        {
            string xml = ReadConfigParam(__Global.GIS_INI_FIELDRULES);
            if (__Global.IsStringEmpty(xml))
                return;
            __Global.ReadFieldRulesXml(this, xml);
        }

        /// <summary>
        /// Name of the table which keeps the styles (visual parameters) of the layer.
        /// </summary>
        protected internal string styleTableName()
        {
            return Table + "_STYLE";
        }

        /// <summary>
        /// Create the style table of the layer: a style name (the key) and the style text (the
        /// parameters of a layer as written by DRAROVEL_ParamsList.SaveToStrings).
        /// </summary>
        protected internal void CreateStyleTable()
        {
            if (IsReadOnly)
                return;

            string text = FSQLDialectList.get_Values("LONGTEXT");
            if (__Global.IsStringEmpty(text))
                text = "TEXT";

            oGisDb.sqlTransactRestructStart();
            try
            {
                oGisDb.sqlExec("CREATE TABLE " + safeName(styleTableName()) + " (" +
                               safeName(STYLE_COLUMN_NAME) + " VARCHAR(255) NOT NULL PRIMARY KEY, " +
                               safeName(STYLE_COLUMN_STYLE) + " " + text + ")");
            }
            finally
            {
                oGisDb.sqlTransactRestructCommit();
            }
        }

        /// <summary>
        /// Store the parameters of _layer in the style table as the style _style (the table name
        /// when empty), replacing a style of the same name.
        /// </summary>
        /// <param name="_style">style name</param>
        /// <param name="_layer">layer whose parameters make the style</param>
        protected internal void WriteStyleEx(string _style, DRAROVEL_LayerVector _layer)
        {
            if (IsReadOnly || (_layer == null))
                return;

            string name = __Global.IsStringEmpty(_style) ? Table : _style;
            string text;
            DRAROVEL_StringList lst = new DRAROVEL_StringList();
            try
            {
                _layer.ParamsList.SaveToStrings(lst);
                text = lst.Text;
            }
            finally
            {
                object obj = lst;
                __Global.FreeObject(ref obj);
            }

            string tbl = safeName(styleTableName());
            string pName = safeParam(STYLE_COLUMN_NAME);
            string pStyle = safeParam(STYLE_COLUMN_STYLE);

            oGisDb.sqlTransactUpdateStart();
            try
            {
                oGisDb.sqlTableClose(STYLE_TABLE_ID);
                oGisDb.sqlTableOpenWrite(STYLE_TABLE_ID,
                                         "DELETE FROM " + tbl + " WHERE " + safeName(STYLE_COLUMN_NAME) + " = " + pName);
                oGisDb.sqlTableCreateParam(STYLE_TABLE_ID, pName, DRAROVEL_DataType.gisDataTypeString,
                                           DRAROVEL_SubDataType.gisSubDataTypeUnknown, 255);
                oGisDb.sqlTableSetField(STYLE_TABLE_ID, STYLE_COLUMN_NAME, name, 255);
                oGisDb.sqlTablePost(STYLE_TABLE_ID);
                oGisDb.sqlTableClose(STYLE_TABLE_ID);

                oGisDb.sqlTableAppend(STYLE_TABLE_ID,
                                      "INSERT INTO " + tbl + " (" + safeName(STYLE_COLUMN_NAME) + ", " +
                                      safeName(STYLE_COLUMN_STYLE) + ") VALUES (" + pName + ", " + pStyle + ")");
                oGisDb.sqlTableCreateParam(STYLE_TABLE_ID, pName, DRAROVEL_DataType.gisDataTypeString,
                                           DRAROVEL_SubDataType.gisSubDataTypeUnknown, 255);
                oGisDb.sqlTableCreateParam(STYLE_TABLE_ID, pStyle, DRAROVEL_DataType.gisDataTypeString,
                                           DRAROVEL_SubDataType.gisSubDataTypeUnknown, -1);
                oGisDb.sqlTableSetField(STYLE_TABLE_ID, STYLE_COLUMN_NAME, name, 255);
                oGisDb.sqlTableSetField(STYLE_TABLE_ID, STYLE_COLUMN_STYLE, text, -1);
                oGisDb.sqlTablePost(STYLE_TABLE_ID);
            }
            finally
            {
                oGisDb.sqlTableClose(STYLE_TABLE_ID);
                oGisDb.sqlTransactUpdateCommit();
            }
        }

        /// <summary>
        /// True if the layer registers itself (geometry column, index column, shape type,
        /// dimension, SRID and extent) in the master table of the database; SQL parameter
        /// UseMasterTable, false when not given.
        /// </summary>
        protected internal bool UseMasterTable
        {
            get
            {
                return __Global.ParamBoolean(FSQLParameters.get_Values(MASTER_PARAMETER), false);
            }
        }

        /// <summary>
        /// Create the master table (one row for each layer of the database).
        /// </summary>
        protected internal void CreateMasterTable()
        {
            oGisDb.sqlExec("CREATE TABLE " + safeName(MASTER_TABLE) + " (" +
                           safeName(MASTER_TABLE_NAME) + " VARCHAR(255) NOT NULL PRIMARY KEY, " +
                           safeName(MASTER_GEOMETRY) + " VARCHAR(255), " +
                           safeName(MASTER_INDEX) + " VARCHAR(255), " +
                           safeName(MASTER_TOLERANCE) + " VARCHAR(64), " +
                           safeName(MASTER_SHAPETYPE) + " INTEGER, " +
                           safeName(MASTER_DIMENSION) + " INTEGER, " +
                           safeName(MASTER_SRID) + " INTEGER, " +
                           safeName(MASTER_XMIN) + " FLOAT, " +
                           safeName(MASTER_YMIN) + " FLOAT, " +
                           safeName(MASTER_XMAX) + " FLOAT, " +
                           safeName(MASTER_YMAX) + " FLOAT)");
        }

        // Runs a command of the master table with the given columns as its parameters.
        private void execMasterCommand(string _sql, bool _append, string[] _names, object[] _values)
        {
            oGisDb.sqlTableClose(STYLE_TABLE_ID);
            if (_append)
                oGisDb.sqlTableAppend(STYLE_TABLE_ID, _sql);
            else
                oGisDb.sqlTableOpenWrite(STYLE_TABLE_ID, _sql);
            try
            {
                for (int i = 0; i < _names.Length; i++)
                {
                    DRAROVEL_DataType dt;
                    if (_values[i] is string)
                        dt = DRAROVEL_DataType.gisDataTypeString;
                    else if (_values[i] is double)
                        dt = DRAROVEL_DataType.gisDataTypeFloat;
                    else
                        dt = DRAROVEL_DataType.gisDataTypeInteger;
                    oGisDb.sqlTableCreateParam(STYLE_TABLE_ID, safeParam(_names[i]), dt,
                                               DRAROVEL_SubDataType.gisSubDataTypeUnknown,
                                               dt == DRAROVEL_DataType.gisDataTypeString ? 255 : 20);
                }
                for (int i = 0; i < _names.Length; i++)
                    oGisDb.sqlTableSetField(STYLE_TABLE_ID, _names[i], _values[i],
                                            _values[i] is string ? 255 : 20);
                oGisDb.sqlTablePost(STYLE_TABLE_ID);
            }
            finally
            {
                oGisDb.sqlTableClose(STYLE_TABLE_ID);
            }
        }

        /// <summary>
        /// Register the layer _table in the master table (a former row of the table is
        /// replaced).
        /// </summary>
        /// <param name="_table">table (layer) name</param>
        /// <param name="_geometryColumn">geometry column</param>
        /// <param name="_indexColumn">unique id column</param>
        /// <param name="_tolerance">tolerance of the geometry ("" when none)</param>
        /// <param name="_type">shape type</param>
        /// <param name="_dim">dimension</param>
        /// <param name="_srid">spatial reference (EPSG) code</param>
        /// <param name="_extent">extent</param>
        protected internal void AddToMasterTable(string _table, string _geometryColumn, string _indexColumn,
                                                 string _tolerance, DRAROVEL_ShapeType _type,
                                                 DRAROVEL_DimensionType _dim, int _srid, DRAROVEL_Extent _extent)
        {
            execMasterCommand("DELETE FROM " + safeName(MASTER_TABLE) + " WHERE " +
                              safeName(MASTER_TABLE_NAME) + " = " + safeParam(MASTER_TABLE_NAME),
                              false, new[] { MASTER_TABLE_NAME }, new object[] { _table });

            string[] names = { MASTER_TABLE_NAME, MASTER_GEOMETRY, MASTER_INDEX, MASTER_TOLERANCE,
                               MASTER_SHAPETYPE, MASTER_DIMENSION, MASTER_SRID,
                               MASTER_XMIN, MASTER_YMIN, MASTER_XMAX, MASTER_YMAX };
            object[] values = { _table, _geometryColumn ?? "", _indexColumn ?? "", _tolerance ?? "",
                                (int)_type, (int)_dim, _srid,
                                _extent.XMin, _extent.YMin, _extent.XMax, _extent.YMax };
            string cols = "";
            string pars = "";
            for (int i = 0; i < names.Length; i++)
            {
                cols += (i > 0 ? ", " : "") + safeName(names[i]);
                pars += (i > 0 ? ", " : "") + safeParam(names[i]);
            }
            execMasterCommand("INSERT INTO " + safeName(MASTER_TABLE) + " (" + cols + ") VALUES (" + pars + ")",
                              true, names, values);
        }

        /// <summary>
        /// Store a new shape type, dimension, spatial reference and extent of the layer _table in
        /// the master table.
        /// </summary>
        protected internal void UpdateMasterTable(string _table, DRAROVEL_ShapeType _type,
                                                  DRAROVEL_DimensionType _dim, int _srid, DRAROVEL_Extent _extent)
        {
            string[] names = { MASTER_SHAPETYPE, MASTER_DIMENSION, MASTER_SRID,
                               MASTER_XMIN, MASTER_YMIN, MASTER_XMAX, MASTER_YMAX, MASTER_TABLE_NAME };
            object[] values = { (int)_type, (int)_dim, _srid,
                                _extent.XMin, _extent.YMin, _extent.XMax, _extent.YMax, _table };
            string sets = "";
            for (int i = 0; i < names.Length - 1; i++)
                sets += (i > 0 ? ", " : "") + safeName(names[i]) + " = " + safeParam(names[i]);
            execMasterCommand("UPDATE " + safeName(MASTER_TABLE) + " SET " + sets + " WHERE " +
                              safeName(MASTER_TABLE_NAME) + " = " + safeParam(MASTER_TABLE_NAME),
                              false, names, values);
        }

        /// <summary>
        /// Read the registration of the layer _table from the master table; an index column the
        /// row leaves empty is taken from the first row of the command _indexQuery (a format of
        /// the table name giving a COLUMN_NAME column) when one is given.
        /// </summary>
        /// <returns>true if the master table registers the layer</returns>
        protected internal bool ReadMasterTable(string _table, string _indexQuery,
                                                ref string _geometryColumn, ref string _indexColumn,
                                                ref DRAROVEL_ShapeType _type, ref int _tolerance,
                                                ref int _srid, ref DRAROVEL_Extent _extent)
        {
            bool found = false;
            try
            {
                // the rows are compared here, so that no value is written into the command
                oGisDb.sqlQueryOpen("SELECT * FROM " + safeName(MASTER_TABLE), 0);
                try
                {
                    while (!oGisDb.sqlQueryEof(0))
                    {
                        string name = __Global.VarToString(oGisDb.sqlQueryGetField(MASTER_TABLE_NAME, 0));
                        if (string.Compare(name, _table, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            _geometryColumn = __Global.VarToString(oGisDb.sqlQueryGetField(MASTER_GEOMETRY, 0));
                            _indexColumn    = __Global.VarToString(oGisDb.sqlQueryGetField(MASTER_INDEX, 0));
                            _tolerance      = __Global.ParamInteger(
                                                __Global.VarToString(oGisDb.sqlQueryGetField(MASTER_TOLERANCE, 0)), 0);
                            _type           = (DRAROVEL_ShapeType)__Global.VarToInt32(oGisDb.sqlQueryGetField(MASTER_SHAPETYPE, 0));
                            _srid           = __Global.VarToInt32(oGisDb.sqlQueryGetField(MASTER_SRID, 0));
                            _extent         = __Global.GisExtent(
                                                __Global.VarToDouble(oGisDb.sqlQueryGetField(MASTER_XMIN, 0)),
                                                __Global.VarToDouble(oGisDb.sqlQueryGetField(MASTER_YMIN, 0)),
                                                __Global.VarToDouble(oGisDb.sqlQueryGetField(MASTER_XMAX, 0)),
                                                __Global.VarToDouble(oGisDb.sqlQueryGetField(MASTER_YMAX, 0)));
                            found = true;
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
            catch (Exception)
            {
                // no master table in the database
                return false;
            }

            if (found && __Global.IsStringEmpty(_indexColumn) && !__Global.IsStringEmpty(_indexQuery))
            {
                oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(_indexQuery, _table), 0);
                try
                {
                    if (!oGisDb.sqlQueryEof(0))
                        _indexColumn = __Global.VarToString(oGisDb.sqlQueryGetField("COLUMN_NAME", 0));
                }
                finally
                {
                    oGisDb.sqlQueryClose(0);
                }
            }
            return found;
        }

        // Master table: its name, the parameter enabling it and its columns.
        private const string MASTER_TABLE      = "GIS_MASTER";
        private const string MASTER_PARAMETER  = "UseMasterTable";
        private const string MASTER_TABLE_NAME = "TABLE_NAME";
        private const string MASTER_GEOMETRY   = "GEOMETRY_COLUMN";
        private const string MASTER_INDEX      = "INDEX_COLUMN";
        private const string MASTER_TOLERANCE  = "TOLERANCE";
        private const string MASTER_SHAPETYPE  = "SHAPE_TYPE";
        private const string MASTER_DIMENSION  = "DIMENSION";
        private const string MASTER_SRID       = "SRID";
        private const string MASTER_XMIN       = "XMIN";
        private const string MASTER_YMIN       = "YMIN";
        private const string MASTER_XMAX       = "XMAX";
        private const string MASTER_YMAX       = "YMAX";

        // Table id of the style writes (0 and 1 are the geometry and feature tables).
        private const int STYLE_TABLE_ID = 2;
        private const string STYLE_COLUMN_NAME = "NAME";
        private const string STYLE_COLUMN_STYLE = "STYLE";

        #endregion

        #region Candidates

        private List<DRAROVEL_Shape> candidateList(int _cursor)
        {
            while (candidates.Count <= _cursor)
                candidates.Add(new List<DRAROVEL_Shape>());
            return candidates[_cursor];
        }

        /// <summary>
        /// Start the candidates of a cursor: every shape edited or added in memory (Items),
        /// since the database rows do not hold them (or hold them as they were before editing).
        /// The cursor removes each one it returns from the database (removeCandidate) and
        /// returns those left at the end (nextCandidate).
        /// </summary>
        protected internal void prepareCandidates(int _cursor)
        {
            List<DRAROVEL_Shape> list = candidateList(_cursor);
            list.Clear();
            for (int i = 0; i < Items.Count; i++)
            {
                DRAROVEL_Shape shp = Items[i] as DRAROVEL_Shape;
                if (shp != null)
                    list.Add(shp);
            }
        }

        /// <summary>
        /// Next candidate of a cursor (taken off its list); null when there is none left.
        /// </summary>
        protected internal DRAROVEL_Shape nextCandidate(int _cursor)
        {
            List<DRAROVEL_Shape> list = candidateList(_cursor);
            if (list.Count == 0)
                return null;
            DRAROVEL_Shape shp = list[0];
            list.RemoveAt(0);
            return shp;
        }

        /// <summary>
        /// Remove a shape already returned by a cursor from its candidates.
        /// </summary>
        protected internal void removeCandidate(int _cursor, DRAROVEL_Shape _shape)
        {
            if (_shape == null)
                return;
            List<DRAROVEL_Shape> list = candidateList(_cursor);
            list.RemoveAll(s => (s == _shape) || (s.Uid == _shape.Uid));
        }

        /// <inheritdoc/>
        protected internal override void cursorClose(int _cursor)
        {
            if ((_cursor >= 0) && (_cursor < candidates.Count))
                candidates[_cursor].Clear();
            base.cursorClose(_cursor);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Save the data. The SQL layers write the shapes edited in memory (deleted ones
        /// included) themselves after calling this base, so unlike the in-memory layer nothing
        /// is dropped from Items nor from the field structure here; they clear the modification
        /// flag when they have written them.
        /// </summary>
        public override void SaveData()
        {
        }

        /// <summary>
        /// Names of the layers (tables) available in the database of the layer, with their
        /// shape types as objects.
        /// </summary>
        public abstract DRAROVEL_Strings GetAvailableLayers();

        #endregion

        #region MetaClass

        /// <inheritdoc/>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        /// <summary>
        /// Class information of DRAROVEL_LayerVectorSqlAbstract.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public new class MetaClass : DRAROVEL_LayerVector.MetaClass
        {
            /// <summary>
            /// Static instance of the class.
            /// </summary>
            internal static new readonly MetaClass fInstance = new MetaClass();

            /// <summary>
            /// Static instance of the class.
            /// </summary>
            public static new MetaClass Instance
            {
                get { return fInstance; }
            }

            /// <inheritdoc/>
            public override Type ActualType
            {
                get { return typeof(DRAROVEL_LayerVectorSqlAbstract); }
            }

            /// <inheritdoc/>
            public override object @new()
            {
                throw new Exception(__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ERR_UNSUPPORTEDOPERATION));
            }
        }

        #endregion
    }

    /// <summary>
    /// Names shared by the SQL layers.
    /// </summary>
    public static class DRAROVEL_LayerSql
    {
        /// <summary>
        /// SQL parameter naming the style under which a SQL layer stores its visual parameters
        /// (see DRAROVEL_LayerVectorSqlAbstract.WriteStyleEx).
        /// </summary>
        public const string cDefaultStyle = "DEFAULT_STYLE";
    }

    /// <summary>
    /// Storage names the SQL layers give the database object when they build a layer
    /// (DRAROVEL_DbAbstract.sqlBuild) and recognize a path (DRAROVEL_DbAbstract.PreRecognize).
    /// </summary>
    public static class DRAROVEL_SqlDbBaseType
    {
        /// <summary>
        /// PostGIS layer reached through libpq (DRAROVEL_LayerSqlPgisLibpq).
        /// </summary>
        public const string PgisLibpq = "POSTGIS";
    }
}
