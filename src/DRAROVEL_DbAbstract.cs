using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml.Xsl;




using LorlaRel.RTL;








namespace LorlaRel.NDK
{
    /// <summary>
    ///   General database provider.
    /// </summary>
    [ System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto ) ]
    public abstract class DRAROVEL_DbAbstract : DRAROVEL_ObjectDisposable {

        #region Struct

        /// <summary>
        /// Database options.
        /// </summary>
        public struct T_optionsDB
        {

            /// <summary>
            /// Raw settings.
            /// </summary>
            public Int32 Value ;

            /// <summary>
            ///  If <c>true</c>, updates are transacted.
            /// </summary>
           public bool   UpdateTransact ;

            /// <summary>
            ///  If <c>true</c> and data are already fetched
            ///  (like in Sqlite), next query will not connect with the
            ///  database server, but with already fetched data. In such
            ///  case edited fields in the database might not be visible.
            ///  If <c>false</c> data will be requeried on every query.
            /// </summary>
            public bool   Requery   ;

            /// <summary>
            ///  If <c>true</c>, table recreation is transacted by if in fact
            ///  transaction.
            /// </summary>
           public bool   RestructTransact ;

            /// <summary>
            ///  If <c>true</c> request is fetched by by portions using
            ///  server cursor.
            /// </summary>
           public bool   ServerCursor ;

           /// <summary>
           ///  If <c>true</c> updates are transacted by a few transacaction.
           /// </summary>
           public bool GlobalUpdateTransact;
        }
        #endregion

        #region MetaClass

        /// <summary>
        /// Class that provides all the static methods to indirectly access the database
        /// provider class.
        /// </summary>
        [ System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto ) ]
        public class MetaClass
        {

            #region FIELDS

            /// <summary>
            /// One shared instance is created when the type initialises, and Instance and
            /// GetMetaClass both hand it out.
            /// </summary>
            internal static readonly DRAROVEL_DbAbstract.MetaClass fInstance = new DRAROVEL_DbAbstract.MetaClass();

            #endregion // FIELDS

            #region NDK_METHODS

            /// <summary>
            /// Standard constructor.
            /// </summary>
            public MetaClass()
            {
            }

            #endregion // NDK_METHODS

            #region NDK_METACLASS

            /// <summary>
            /// Static instance.
            /// </summary>
            public static DRAROVEL_DbAbstract.MetaClass Instance { get { return fInstance; } }

            /// <summary>
            /// Reference to Delphi class.
            /// </summary>
            public virtual System.Type ActualType { get { return typeof( DRAROVEL_DbAbstract ) ; } }

            /// <summary>
            /// Standard new object constructor.
            /// </summary>
            /// <returns>
            /// New object.
            /// </returns>
            public virtual Object @new() { throw new Exception( @"Actual class should be used only."); }

            #endregion // NDK_METACLASS
        }
        #endregion

        #region Private

        /// <summary>
        /// Left side of "::" database dialect.
        /// </summary>
        protected String FDialect;

        /// <summary>
        /// True if database is PostgreSQL.
        /// </summary>
        protected bool   FisPostgreSql;
        /// <summary>
        /// True if database is Oracle.
        /// </summary>
        protected bool   FisOracle;
        /// <summary>
        /// True if database is MySQL.
        /// </summary>
        protected bool   FisMySql;
        /// <summary>
        /// True if database is MSSQL.
        /// </summary>
        protected bool   FisMsSql;
        /// <summary>
        /// True if database is MS Jet (Access).
        /// </summary>
        protected bool   FisMsJet;
        /// <summary>
        /// True if database is IBM DB2.
        /// </summary>
        protected bool   FisDb2;
        /// <summary>
        /// True if database is Borland Interbase.
        /// </summary>
        protected bool   FisInterbase;
        /// <summary>
        /// True if database is Sqlite.
        /// </summary>
        protected bool   FisSqlite;
        /// <summary>
        /// True if database is Informix
        /// </summary>
        protected bool   FisInformix;
        /// <summary>
        /// True if database is Sybase
        /// </summary>
        protected bool   FisSybase;

        /// <summary>
        /// CodePage to be used instead ow system one.
        /// </summary>
        protected int    FiCodePage;

        /// <summary>
        /// CodePage to be used instead ow OUTPUT system one.
        /// </summary>
        protected int    FiOutCodePage;

        /// <summary>
        /// CodePage to be used instead ow JOIN system one.
        /// </summary>
        protected int    FiJoinCodePage;

        /// <summary>
        /// Database options.
        /// </summary>
        protected T_optionsDB options;

        /// <summary>
        /// Access configurator for MultiUser support.
        /// </summary>
        protected DRAROVEL_MultiUser FMultiUserMode;

        /// <summary>
        ///  If true provider is opened and ready.
        /// </summary>
        protected bool FIsInitializedProvider;

        /// <summary>
        /// Parameter prefix.
        /// </summary>
        protected string FParameterPrefix;

        /// <summary>
        /// Name max length.
        /// </summary>
        protected int FNameMaxLength;

        /// <summary>
        /// Used by inmemory models to determine if convert .NET DateTime to ISO string value.
        /// </summary>
        protected bool FUseTextParameters;

        /// <summary>
        /// If true, updates are delayed until BatchUpdateEnd is called.
        /// </summary>
        protected bool FInBatchMode;

        /// <summary>
        /// Procedure executed every time command passed to the database server.
        /// </summary>
        protected TGetStrProc FOnSQLExecute;

        #endregion

        #region Protected

        /// <summary>
        /// Set actual SQL dialect.
        /// Left side of sql string.
        /// </summary>
        /// <param name="_dialect">
        /// dialect name
        /// </param>
        protected void setCurrentSQLDialect( string _dialect )
        {
            // The stored dialect is upper-cased, but the flags below compare the argument as
            // given, so CurrentSQLDialect can read "MSSQL" while IsMsSql stays false for an
            // argument of "mssql".
            FDialect = LorlaRel.RTL.__Global.UpperCase(_dialect);

            // Exact, case-sensitive matches. At most one of these flags ends up true, and an
            // unrecognised dialect clears them all. Every call resets flags set earlier, including
            // by the IsPostgreSql setter.
            FisOracle = ( _dialect == @"ORA" ) ;
            FisMySql = ( _dialect == @"MYSQL" ) ;
            FisPostgreSql = ( _dialect == @"POSTGRE" ) ;
            FisMsSql = ( _dialect == @"MSSQL" ) ;
            FisMsJet = ( _dialect == @"JET" ) ;
            FisDb2 = ( _dialect == @"DB2" ) ;
            FisInterbase = ( _dialect == @"INTERBASE" ) ;
            FisInformix = ( _dialect == @"IFMX" ) ;
            FisSqlite = ( _dialect == @"SQLITE" ) ;
            FisSybase = ( _dialect == @"SYBASE" ) ;
            // Recomputed on every dialect change, so a value set through UseTextParameters before
            // this call is overwritten. It is true only for DB2 and PostgreSQL.
            FUseTextParameters = FisDb2 || FisPostgreSql ;
        }

        /// <summary>
        ///  Set database engine options.
        /// </summary>
        /// <param name="_option">
        ///  bit set
        /// </param>
        protected void setEngineOptions( int _option )
        {
            // The raw bit set is kept as given, including bits above 16 that no flag reads.
            options.Value                    = _option;
            // Bits map as 1 UpdateTransact, 2 Requery, 4 RestructTransact, 8 ServerCursor, 16
            // GlobalUpdateTransact. For example, 9 sets UpdateTransact and ServerCursor and clears
            // the other three.
            options.UpdateTransact         = ( options.Value &  1 ) != 0 ;
            options.Requery                = ( options.Value &  2 ) != 0 ;
            options.RestructTransact = ( options.Value &  4 ) != 0 ;
            options.ServerCursor            = ( options.Value &  8 ) != 0 ;
            options.GlobalUpdateTransact = (options.Value & 16) != 0 ;
        }
        #endregion

        #region Public
			
        /// <summary>
        /// Connect to database server.
        /// </summary>
        /// <param name="_sqlParameters">
        /// list of parameters required
        /// </param>
        public abstract void sqlConnect( DRAROVEL_Strings _sqlParameters ) ;

            /// <summary>
            /// Disconnect from database server.
            /// </summary>
		public abstract void sqlDisconnect() ;

            /// <summary>
            /// Start transaction for update operations.
            /// </summary>
		public abstract void sqlTransactUpdateStart() ;

            /// <summary>
            /// Commit transaction for update operations.
            /// </summary>
		public abstract void sqlTransactUpdateCommit() ;

        /// <summary>
        /// Start global transaction for update operations.
        /// </summary>
        public abstract void sqlTransactGlobalUpdateStart();

        /// <summary>
        /// Commit global transaction for update operations.
        /// </summary>
        public abstract void sqlTransactGlobalUpdateCommit();

        /// <summary>
            /// Start transaction for restructure operations.
            /// </summary>
		public abstract void sqlTransactRestructStart() ;

            /// <summary>
            /// Commit transaction for restructure operations.
            /// </summary>
		public abstract void sqlTransactRestructCommit() ;

            /// <summary>
            /// Rollback transaction.
            /// </summary>
		public abstract void sqlTransactRollback() ;

            /// <summary>
            /// Close cursor.
            /// </summary>
            /// <param name="_cursor">
            /// request id
            /// </param>
		public abstract void sqlQueryClose(int _cursor) ;

            /// <summary>
            /// Close cursor.
            /// </summary>
            /// <param name="_id">
            /// table id
            /// </param>
		public abstract void sqlTableClose(int _id) ;

            /// <summary>
            /// Post cursor.
            /// </summary>
            /// <param name="_id">
            /// table id
            /// </param>
		public abstract void sqlTablePost(int _id) ;

            /// <summary>
            /// Open cursor in a read mode.
            /// </summary>
            /// <param name="_id">
            /// table id
            /// </param>
            /// <param name="_query">
            /// query where clause
            /// </param>
		public abstract void sqlTableOpenRead(int _id, string _query) ;

            /// <summary>
            /// Open cursor in a write mode.
            /// </summary>
            /// <param name="_id">
            /// table id
            /// </param>
            /// <param name="_query">
            /// query where clause
            /// </param>
		public abstract void sqlTableOpenWrite(int _id, string _query) ;

            /// <summary>
            /// Open cursor for append.
            /// </summary>
            /// <param name="_id">
            /// table id
            /// </param>
            /// <param name="_query">
            /// query where clause
            /// </param>
		public abstract void sqlTableAppend(int _id, string _query) ;

            /// <summary>
            /// Check if table has been prepared for write.
            /// </summary>
            /// <param name="_id">
            /// table id
            /// </param>
            /// <returns>
            /// True if already prepared
            /// </returns>
		public abstract bool sqlTablePrepared(int _id) ;

            /// <summary>
            /// Open query.
            /// </summary>
            /// <param name="_query">
            /// query text
            /// </param>
            /// <param name="_cursor">
            /// request id
            /// </param>
		public abstract void sqlQueryOpen(string _query, int _cursor) ;

            /// <summary>
            /// Reset query.
            /// </summary>
            /// <param name="_cursor">
            /// request id
            /// </param>
		public abstract void sqlQueryReset(int _cursor) ;

            /// <summary>
            /// Execute query.
            /// </summary>
            /// <param name="_command">
            /// command text
            /// </param>
        public abstract void sqlExec( string _command ) ;

            /// <summary>
            /// Move cursor to first record.
            /// </summary>
            /// <param name="_cursor">
            /// request id
            /// </param>
		public abstract void sqlQueryMoveFirst(int _cursor) ;

            /// <summary>
            /// Move cursor to next record.
            /// </summary>
            /// <param name="_cursor">
            /// request id
            /// </param>
		public abstract void sqlQueryMoveNext(int _cursor) ;

            /// <summary>
            /// Check if query is on last record.
            /// </summary>
            /// <param name="_cursor">
            /// request id
            /// </param>
            /// <returns>
            ///  True if last record
            /// </returns>
		public abstract bool sqlQueryEof(int _cursor) ;

            /// <summary>
            /// Check if table is on last record.
            /// </summary>
            /// <param name="_id">
            /// table id
            /// </param>
            /// <returns>
            ///  True if last record
            /// </returns>
		public abstract bool sqlTableEof(int _id) ;

            /// <summary>
            /// If exists return index of given field.
            /// </summary>
            /// <param name="_name">
            /// field name
            /// </param>
            /// <param name="_cursor">
            /// request id
            /// </param>
            /// <returns>
            /// Index of a field or -1 if field is not found
            /// </returns>
		public abstract int sqlQueryGetFieldIndex(string _name, int _cursor) ;

            /// <summary>
            /// Get query field value.
            /// </summary>
            /// <param name="_name">
            /// field name
            /// </param>
            /// <param name="_cursor">
            /// request id
            /// </param>
            /// <returns>
            /// Query field value
            /// </returns>
		public abstract object sqlQueryGetField(string _name, int _cursor) ;

            /// <summary>
            /// Get query field value.
            /// </summary>
            /// <param name="_id">
            /// field id
            /// </param>
            /// <param name="_cursor">
            /// request id
            /// </param>
            /// <returns>
            /// Query field value
            /// </returns>
		public abstract object sqlQueryGetFieldById(int _id, int _cursor) ;

            /// <summary>
            /// Get table field value.
            /// </summary>
            /// <param name="_id">
            /// table id
            /// </param>
            /// <param name="_name">
            /// field name
            /// </param>
            /// <returns>
            /// Table field value
            /// </returns>
		public abstract object sqlTableGetField(int _id, String _name) ;

            /// <summary>
            /// Set table field.
            /// </summary>
            /// <param name="_id">
            /// table id
            /// </param>
            /// <param name="_name">
            /// field name
            /// </param>
            /// <param name="_val">
            /// value
            /// </param>
            /// <param name="_defSize"></param>
		public abstract void sqlTableSetField(int _id, String _name, Object _val, int _defSize) ;

            /// <summary>
            /// Get value of a binded field (Null if exception occured).
            /// </summary>
            /// <param name="_field">
            /// field id
            /// </param>
            /// <param name="_rebindFields">
            /// if true rebind all fields
            /// </param>
            /// <param name="_cursor">
            /// request id
            /// </param>
            /// <returns>
            /// value of a field
            /// </returns>
		public abstract object sqlGetBindedField(int _field, bool _rebindFields, int _cursor) ;

            /// <summary>
            /// Open and sqlParse source layer description. Discover all fields.
            /// </summary>
            /// <param name="_tableName">
            /// table name
            /// </param>
            /// <param name="_uidName">
            /// unique record name
            /// </param>
            /// <param name="_OnAddField">
            /// action form sqlQueryStructure
            /// </param>
		public abstract void sqlQueryStructure(string _tableName, string _uidName, DRAROVEL_OnLayerAddField _OnAddField );

            /// <summary>
            /// Ensure unique record identifier exists in query. If exists, return position.
            /// </summary>
            /// <param name="_field">
            /// name of field with unique value; empty if unknown
            /// </param>
            /// <param name="_fieldEx">
            /// extra field for geometry or empty if not used
            /// </param>
            /// <param name="_cursor">
            /// request id
            /// </param>
            /// <returns></returns>
		public abstract int sqlQueryNameGEOUID(string _field, string _fieldEx, int _cursor) ;

            /// <summary>
            /// Return unique record identifier.
            /// </summary>
            /// <param name="_field">
            /// field name with unique value; empty if unknown
            /// </param>
            /// <param name="_cursor">
            /// request id
            /// </param>
            /// <returns>
            /// value of unique field
            /// </returns>
		public abstract object sqlQueryGetGEOUID(string _field, int _cursor) ;

        /// <summary>
		/// Return unique record identifier by position.
		/// </summary>
		/// <param name="_index">
		/// field index
		/// </param>
        /// <param name="_cursor">
        /// request id
        /// </param>
        /// <returns>
        /// value of unique field
        /// </returns>
		public abstract object sqlQueryGetGEOUID(int _index, int _cursor) ;

            /// <summary>
            /// Return shape type read from layer if exists.
            /// </summary>
            /// <param name="_field">
            /// field name; empty if unknown
            /// </param>
            /// <param name="_cursor">
            /// request id
            /// </param>
            /// <returns>
            /// value of a field; empty if field not found
            /// </returns>
		public abstract object sqlQueryGetSHAPETYPE(string _field, int _cursor) ;

            /// <summary>
            /// Return item xmin read from layer if exists.
            /// </summary>
            /// <param name="_field">
            /// field name; empty if unknown
            /// </param>
            /// <param name="_cursor">
            /// request id
            /// </param>
            /// <returns>
            /// value of a field; empty if field not found
            /// </returns>
		public abstract object sqlQueryGetXMIN(string _field, int _cursor) ;

            /// <summary>
            /// Return item ymin read from layer if exists.
            /// </summary>
            /// <param name="_field">
            /// field name; empty if unknown
            /// </param>
            /// <param name="_cursor">
            /// request id
            /// </param>
            /// <returns>
            /// value of a field; empty if field not found
            /// </returns>
		public abstract object sqlQueryGetYMIN(string _field, int _cursor) ;

            /// <summary>
            /// Return value of geometry field as System.String.
            /// </summary>
            /// <param name="_field">
            /// field name
            /// </param>
            /// <param name="_fieldEx">
            /// extra field for geometry or empty if not used
            /// </param>
            /// <param name="_cursor">
            /// request id
            /// </param>
            /// <param name="_forceValue">
            /// True to force return value instead of stream
            /// </param>
            /// <returns>
            /// value of geometry
            /// </returns>
		public abstract object sqlQueryGetGeomVAR(string _field, string _fieldEx, int _cursor, bool _forceValue = false) ;

            /// <summary>
            /// Return value of blob field into System.Array.
            /// </summary>
            /// <param name="_name">
            /// field name
            /// </param>
            /// <param name="_cursor">
            /// request id
            /// </param>
            /// <returns>
            /// value of geometry
            /// </returns>
		public abstract System.IO.Stream sqlQueryGetBlob(string _name, int _cursor) ;

            /// <summary>
            /// Return value of blob field into pointer to IntPtr.
            /// </summary>
            /// <param name="_field">
            /// field name
            /// </param>
            /// <param name="_fieldEx">
            /// extra field for geometry or empty if not used
            /// </param>
            /// <param name="_cursor">
            /// request id
            /// </param>
            /// <param name="_size">
            ///  data size in bytes
            /// </param>
            /// <returns>
            /// value of geometry as DRAROVEL_Bytes
            /// </returns>
		public abstract DRAROVEL_Bytes sqlQueryGetGeomPtr(string _field, string _fieldEx, int _cursor, ref int _size) ;

            /// <summary>
            /// Return value of blob field into System.Array.
            /// </summary>
            /// <param name="_field">
            /// field name
            /// </param>
            /// <param name="_cursor">
            /// request id
            /// </param>
            /// <param name="_size"></param>
            /// <returns>
            /// value of geometry as System.Array
            /// </returns>
		public abstract byte[] sqlQueryGetGeomPtr(string _field, int _cursor, ref int _size) ;

            /// <summary>
            /// Get geometric field data. Return blob field into System.SqlTypes.SqlBytes
            /// or string.
            /// </summary>
            /// <param name="_field">
            /// field name
            /// </param>
            /// <param name="_cursor">
            /// request id
            /// </param>
            /// <returns></returns>
		public abstract object sqlQueryGetGeomObj(string _field, int _cursor) ;

            /// <summary>
            /// Set field value of geometry in a table. For inline storage procedure
            /// is automatically converted into the text format. For OLE storage
            /// the blob field is set.
            /// </summary>
            /// <param name="_id">
            /// table id
            /// </param>
            /// <param name="_name">
            /// name of field
            /// </param>
            /// <param name="_data">
            /// data value to be set
            /// </param>
            /// <param name="_blob">
            /// source of blob field
            /// if null should be set to _data
            /// </param>
		public abstract void sqlTableSetGeometry(int _id, string _name, object _data, DRAROVEL_MemoryStream _blob) ;

            /// <summary>
            /// Set field value of geometry in a table. For inline storage procedure
            /// is automatically converted into the text format. For OLE storage
            /// the blob field is set.
            /// </summary>
            /// <param name="_id">
            /// table id
            /// </param>
            /// <param name="_name">
            /// name of field
            /// </param>
            /// <param name="_data">
            /// data value to be set
            /// </param>
		public abstract void sqlTableSetGeometry(int _id, string _name, object _data) ;

		/// <summary>
		/// Set field value of blob in a table. For inline storage procedure
		/// is automatically converted into the text format. For OLE storage
		/// the blob field is set.
		/// </summary>
		/// <param name="_id">
		/// table id
		/// </param>
		/// <param name="_name">
		/// name of field
		/// </param>
		/// <param name="_data">
		/// data value to be set
		/// </param>
		/// <param name="_blob"></param>
		public abstract void sqlTableSetBlob(int _id, string _name, object _data, DRAROVEL_MemoryStream _blob) ;

        /// <summary>
        ///  Clean after get value of geometry stat was unprepared.
        /// </summary>
		public abstract void sqlQueryUnPrepareGetGeom() ;

            /// <summary>
            /// Bind the specified field name to given query.
            /// </summary>
            /// <param name="_field">
            /// field name
            /// </param>
            /// <param name="_cursor">
            /// request id
            /// </param>
            /// <returns>
            /// Index of field
            /// </returns>
		public abstract int sqlBindField(string _field, int _cursor) ;

            /// <summary>
            /// Huge general procedure. Should start update transact. Create empty table
            /// and geometry extent table; set proper permissions; commit update transact.
            /// </summary>
            /// <param name="_path">
            /// path to file
            /// </param>
            /// <param name="_extent">
            /// path to file
            /// </param>
            /// <param name="_type">
            /// shape type
            /// </param>
            /// <param name="_storage">
            /// storage procedure (empty take default)
            /// </param>
            /// <param name="_layerName">
            ///  physical layer name
            /// </param>
		public abstract void sqlBuild(string _path, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type, string _storage, string _layerName) ;

            /// <summary>
            /// Gets the params.
            /// </summary>
            /// <param name="_idx">
            /// The _idx.
            /// </param>
            /// <returns>
            /// Corresponding DRAROVEL_Strings.
            /// </returns>
		public abstract DRAROVEL_StringList sqlGetParams(Int32 _idx) ;

            /// <summary>
            /// Start update indexes procedure.
            /// </summary>
            /// <param name="_table">
            /// table name
            /// </param>
            /// <param name="_tableEx">
            /// internal table
            /// </param>
		public abstract void sqlUpdateStart(String _table, String _tableEx) ;

            /// <summary>
            /// Create parameter which can be set by application.
            /// </summary>
            /// <param name="_id">
            /// table id
            /// </param>
            /// <param name="_name">
            /// parameter name
            /// </param>
            /// <param name="_type">
            /// parameter type
            /// </param>
            /// <param name="_subtype">
            /// parameter subtype
            /// </param>
            /// <param name="_size">
            /// parameter size
            /// </param>
		public abstract void sqlTableCreateParam(int _id, string _name, DRAROVEL_DataType _type, DRAROVEL_SubDataType _subtype, Int32 _size) ;

        /// <summary>
        /// Set if geometry should be converted to Text for MsAccess.
        /// </summary>
        /// <param name="_cursor">
        /// table id
        /// </param>
        /// <returns>
        /// True if text
        /// </returns>
        public abstract System.Boolean sqlQueryGeometryIsText(int _cursor);

        /// <summary>
        /// Cursor open.
        /// </summary>
        /// <param name="_cursor">
        /// request id
        /// </param>
        public abstract void cursorOpen(int _cursor);

        /// <summary>
        /// Cursor close.
        /// </summary>
        /// <param name="_cursor">
        /// request id
        /// </param>
        public abstract void cursorClose(int _cursor);

        /// <summary>
        ///   General SQL dialect initialization.
        /// </summary>
        /// <param name="_sqlParameters">
        ///   connection parameters
        /// </param>
        /// <param name="_sqlDialectList">
        ///   dialect parameters list
        /// </param>
        public virtual void sqlInitialize(
                                           DRAROVEL_Strings _sqlParameters,
                                           DRAROVEL_Strings _sqlDialectList
                                         )
        {
            // The connection parameter wins over the dialect list, and the dialect list wins over
            // the default of 0 (no options set).
            EngineOptions = __Global.ParamInteger(  _sqlParameters.get_Values(@"EngineOptions"),
                                                    __Global.ParamInteger( _sqlDialectList.get_Values(@"EngineOptions"), 0 )
                                                  ) ;

            // Upper-cased here because setCurrentSQLDialect compares the flags against its
            // argument exactly. An upper-case key in the dialect list therefore always reaches the
            // right flag.
            CurrentSQLDialect              =  LorlaRel.RTL.__Global.UpperCase( _sqlDialectList.get_Values(@"Dialect") );
            // Falls back on DRAROVEL_MultiUser.gisDefault when the connection gives no
            // MultiUserMode.
            FMultiUserMode =  __Global.ParamMultiUser( _sqlParameters.get_Values(@"MultiUserMode"), DRAROVEL_MultiUser.gisDefault ) ;
        
            // Taken from the dialect list only; the connection parameters cannot change it. Absent
            // means 0.
            FNameMaxLength = __Global.ParamInteger( _sqlDialectList.get_Values(@"NamingConvention"), 0) ;
        }

        /// <summary>
        /// Add extra quotes for parameters if required for some drivers.
        /// </summary>
        /// <param name="_param">
        /// Text.
        /// </param>
        /// <returns>
        /// Correctly prepared text.
        /// </returns>
        public virtual string safeParam( string _param )
        {
            // The prefix is ":" unless a subclass or caller has changed ParameterPrefix.
            string result = LorlaRel.RTL.__Global.Format(@"{0}{1}", new object[] { ParameterPrefix, _param });
            // Truncation counts the prefix against NameMaxLength. For example, with prefix ":" and
            // a limit of 4, "abcdef" becomes ":abc".
            result = LorlaRel.RTL.__Global.Copy(result, __Global.StringFirst(), NameMaxLength);
            return result;
        }

        /// <summary>
        /// A value bound to a parameter of a query (see sqlQuerySetParam).
        /// </summary>
        protected internal class T_queryParam
        {
            /// <summary>Name of the parameter as the query text writes it (safeParam of the name).</summary>
            public string Name;
            /// <summary>Value; null or DBNull for NULL.</summary>
            public object Value;
        }

        /// <summary>
        /// Pending bound values per cursor id, in the order they were set. An entry exists only
        /// between the first sqlQuerySetParam for a cursor and the takeQueryParams that consumes
        /// it.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<T_queryParam>>
            FQueryParams = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<T_queryParam>>();

        /// <summary>
        /// True when the next sqlQueryOpen binds the values given by sqlQuerySetParam; false for
        /// an access that cannot bind query parameters.
        /// </summary>
        protected virtual bool supportsQueryParams
        {
            // Base providers cannot bind, so sqlQuerySetParam always throws unless a subclass
            // overrides this.
            get { return false; }
        }

        /// <summary>
        /// Binds _value to the parameter _name of the next query opened on _cursor. The query
        /// text names the parameter as safeParam( _name ) gives it; the values are bound by
        /// sqlQueryOpen and then forgotten.
        /// </summary>
        /// <param name="_cursor">cursor of the query</param>
        /// <param name="_name">parameter name, without the parameter prefix</param>
        /// <param name="_value">value; null or DBNull for NULL</param>
        public void sqlQuerySetParam( int _cursor, string _name, object _value )
        {
            // Rejects before anything is stored, so a refused call leaves no pending value behind.
            if ( !supportsQueryParams )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_BADPARAM ), _name, 0 );
            System.Collections.Generic.List<T_queryParam> lst;
            // The list is created on the first value for a cursor; later calls append to it.
            if ( !FQueryParams.TryGetValue( _cursor, out lst ) )
            {
                lst = new System.Collections.Generic.List<T_queryParam>();
                FQueryParams[ _cursor ] = lst;
            }
            T_queryParam p = new T_queryParam();
            // Stored under the prefixed and truncated name, so it matches the text the query was
            // built with. Setting the same name twice keeps both entries, and two names that
            // truncate alike also both stay.
            p.Name  = safeParam( _name );
            p.Value = _value;
            lst.Add( p );
        }

        /// <summary>
        /// Values set by sqlQuerySetParam for the query being opened on _cursor (empty when
        /// none); they are forgotten.
        /// </summary>
        protected System.Collections.Generic.List<T_queryParam> takeQueryParams( int _cursor )
        {
            System.Collections.Generic.List<T_queryParam> lst;
            // Removing the entry makes the values bind to one query only; the next query on the
            // same cursor starts empty.
            if ( FQueryParams.TryGetValue( _cursor, out lst ) )
                FQueryParams.Remove( _cursor );
            else
                lst = new System.Collections.Generic.List<T_queryParam>();
            return lst;
        }

        /// <summary>
        /// True when values wait for the next query opened on _cursor.
        /// </summary>
        protected bool hasQueryParams( int _cursor )
        {
            // True only between a sqlQuerySetParam and the takeQueryParams for that cursor.
            return FQueryParams.ContainsKey( _cursor );
        }

        /// <summary>
        /// Destroy object.
        /// </summary>
        protected override void doDestroy()
        {
            base.doDestroy();
        }

        #endregion

        #region NDK_METHODS

        /// <summary>
        /// Create an instance.
        /// </summary>
        public DRAROVEL_DbAbstract() {
// Default prefix, which safeParam puts in front of every parameter name.
FParameterPrefix = @":";
// Stays false until setCurrentSQLDialect picks DB2 or PostgreSQL, or the property is set.
FUseTextParameters = false;
FInBatchMode = false;
        }

        /// <summary>
        /// Detect a valid SQL dialect and return dialect-specific settings.
        /// </summary>
        /// <param name="_path">
        /// path
        /// </param>
        /// <param name="_storage">
        /// storage
        /// </param>
        /// <param name="_sqlType">
        /// db type
        /// </param>
        /// <returns>
        /// True if path complies with SQL dialect
        /// </returns>
        public virtual bool PreRecognize(string _path, string _storage, int _sqlType)
        {
            string row_collection;
            int sql_type;
            String sp;

            sp = null;
            row_collection = null;
            // The SQL type comes from the ":::" part of the path, and row_collection receives the
            // dialect found there.
            sql_type = __Global.GetSQLParamFromPath(_path, @":::", ref row_collection);

            // With no dialect after ":::", the "::" provider name chooses one instead. The match
            // is exact and case-sensitive, and any other name, empty included, maps to INFORMIX.
            if (__Global.IsStringEmpty(row_collection))
            {
                __Global.GetSQLParamFromPath(_path, @"::", ref sp);
                if (sp == @"ADO")
                    row_collection = @"JET";
                else if (sp == @"DB2")
                    row_collection = @"DB2";
                else if (sp == @"FIREBIRD")
                    row_collection = @"INTERBASE";
                else
                    row_collection = @"INFORMIX";
            }
            // Both must hold: the SQL type must equal _sqlType, and _storage must equal the chosen
            // dialect, ignoring case.
            return sql_type == _sqlType && this.isStorageDialect(_storage, row_collection);
        }

        /// <summary>
        ///  Initialize a provider.
        /// </summary>
        /// <returns>
        ///  True if success.
        /// </returns>
        public virtual bool InitializeProvider()
        {
            bool result = true;
            
            // No check is made, so this always reports success and marks the provider ready.
            // FinalizeProvider clears the mark.
            FIsInitializedProvider = true;
            
            return result;
        }

        /// <summary>
        ///  Finalize a provider.
        /// </summary>
        public virtual void FinalizeProvider()
        {
            FIsInitializedProvider = false;
        }

        /// <summary>
        ///  Return last error message.
        /// </summary>
        /// <returns>
        ///  Message.
        /// </returns>
        public virtual string GetLastErrorMessage()
        {
            // The base provider keeps no error text and always returns an empty string.
            return @"";
        }

        /// <summary>
        /// Return the reference to Delphi metaclass.
        /// </summary>
        /// <returns>
        /// Delphi metaclass.
        /// </returns>
        public virtual DRAROVEL_DbAbstract.MetaClass GetMetaClass()
        {
            // Returns the shared MetaClass of this abstract type, whose @new throws. A concrete
            // provider must override this to return its own metaclass.
            return DRAROVEL_DbAbstract.MetaClass.fInstance;
        }
        #endregion

        #region NDK_PROPERTIES        
			
        /// <summary>
        ///   Get the actual SQL dialect representation.
        ///   Left part of the connection string.
        ///   Set the actual SQL dialect representation
        /// </summary>
        public String   CurrentSQLDialect
        {
            get {
                    // Always upper case once set through the setter, whatever case the caller
                    // used.
                    return FDialect ;
                }
            set {
                    
                    // Goes through setCurrentSQLDialect so the engine flags and UseTextParameters
                    // are recomputed together with the text.
                    this.setCurrentSQLDialect( value ) ;
                }
        }

        /// <summary>
        /// Set selected database engine options.
        /// Essential for unbuffered drivers like OCI.
        /// </summary>
        public int  EngineOptions
        {
                // Write-only. The decoded flags are read from the protected options field.
                set {
                    
                    this.setEngineOptions( value ) ;
                }
        }
			
        /// <summary>
        ///   Get if query is PostgreSQL.
        ///   Set if query is PostgreSQL.
        /// </summary>
        public bool IsPostgreSql
        {
            get
            {
                return FisPostgreSql;
            }
            set
            {
                // Changes only this flag. UseTextParameters and CurrentSQLDialect are left as they
                // were.
                FisPostgreSql = value;
            }
        }
			
        /// <summary>
        ///   Get if query is Oracle.
        /// </summary>
        public bool IsOracle
        {
            get
            {
                return FisOracle ;
            }
        }
			
        /// <summary>
        ///   Get if query is MySQL.
        /// </summary>
        public bool IsMySql
        {
            get
            {
                return FisMySql ;
            }
        }
			
        /// <summary>
        ///   Get if query is MsSQL.
        /// </summary>
        public bool IsMsSql
        {
            get
            {
                return FisMsSql ;
            }
        }
			
        /// <summary>
        ///   Get if query is MsJet.
        /// </summary>
        public bool IsMsJet
        {
            get
            {
                return FisMsJet ;
            }
        }
			
        /// <summary>
        ///   Get if query is IBM DB2.
        /// </summary>
        public bool IsDb2
        {
            get
            {
                return FisDb2 ;
            }
        }
			
        /// <summary>
        ///   Get if query is Interbase.
        /// </summary>
        public bool IsInterbase
        {
            get
            {
                return FisInterbase ;
            }
        }
			
        /// <summary>
        ///   Get if query is Informix.
        /// </summary>
        public bool IsInformix
        {
            get
            {
                return FisInformix ;
            }
        }
			
        /// <summary>
        ///   Get if query is Sybase.
        /// </summary>
        public bool IsSybase
        {
            get
            {
                return FisSybase ;
            }
        }
			
        /// <summary>
        ///   Get if query is Sqlite.
        /// </summary>
        public bool IsSqlite
        {
            get
            {
                return FisSqlite ;
            }
        }

        /// <summary>
        /// CodePage to be used instead ow system one.
        /// </summary>
        public int iCodePage
        {
            get
            {
                return FiCodePage;
            }
            set
            {
                FiCodePage = value;
            }
        }

        /// <summary>
        /// CodePage to be used instead ow OUTPUT system one.
        /// </summary>
        public int iOutCodePage
        {
            get
            {
                return FiOutCodePage;
            }
            set
            {
                FiOutCodePage = value;
            }

        }

        /// <summary>
        /// CodePage to be used instead ow JOIN system one.
        /// </summary>
        public int iJoinCodePage
        {
            get
            {
                return FiJoinCodePage;
            }
            set
            {
                FiJoinCodePage = value;
            }

        }

        /// <summary>
        /// Get DRAROVEL_MultiUser flag.
        /// </summary>
        public DRAROVEL_MultiUser MultiUserMode
        {
            get
            {
                return FMultiUserMode;
            }
        }

        /// <summary>
        ///  Return information about provider status.
        /// </summary>
        public bool IsProviderInitialized
        {
            get
            {
                return FIsInitializedProvider;
            }
        }

        /// <summary>
        /// Get or set parameter prefix.
        /// </summary>
        public string ParameterPrefix
        {
            get
            {
                return FParameterPrefix;
            }
            set
            {
                // Changing the prefix affects only names produced by later safeParam calls. Values
                // already pending keep the names they were stored under.
                FParameterPrefix = value;
            }
        }

        /// <summary>
        /// Get name max length .
        /// </summary>
        public int NameMaxLength
        {
            get
            {
                return FNameMaxLength;
            }
        }

        /// <summary>
        /// Get or set flag to use string for text parameters.
        /// </summary>
        public bool UseTextParameters
        {
            get
            {
                return FUseTextParameters;
            }
            set
            {
                // A later CurrentSQLDialect assignment overrides this value.
                FUseTextParameters = value;
            }
        }

        /// <summary>
        /// If true, updates are delayed until BatchUpdateEnd is called.
        /// </summary>
        public bool InBatchMode
        {
            get
            {
                return FInBatchMode;
            }
            set
            {
                FInBatchMode = value;
            }
        }

        /// <summary>
        /// Procedure executed every time command passed to the database server.
        /// </summary>
        public TGetStrProc OnSQLExecute
        {
            get
            {
                return FOnSQLExecute;
            }
            set
            {
                FOnSQLExecute = value;
            }
        }
        #endregion

        #region NDK_PRIVATE
        private bool isStorageDialect(string _storage, string _dialect)
        {
            // Case-insensitive equality; 0 means the texts match.
            return LorlaRel.RTL.__Global.CompareText(_dialect, _storage) == 0;
        }
        #endregion //NDK_PRIVATE
    } //end DRAROVEL_DbAbstract
}
