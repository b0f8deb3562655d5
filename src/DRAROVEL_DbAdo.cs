/*
 * Connects the layer SQL calls to a database through ADO, using a Connection that comes from the
 * shared connection pool and goes back to it on disconnect. Reads run on numbered cursors. Each
 * cursor holds one Recordset opened by sqlQueryOpen, either directly or through a parameterised
 * Command when query parameters were queued for that cursor. The move, EOF and field getters all
 * go through the recordset helper, which turns a missing or closed recordset into "no data".
 * Writes follow a fixed order for each table id: sqlTableOpenWrite or sqlTableAppend creates the
 * Command, sqlTableCreateParam appends its parameters, the set-field methods bind values, and
 * sqlTablePost executes it. The update, global update and restructure transaction pairs all share
 * one transaction flag.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;

    /// <summary>
    ///   Database access through ADO (the ADODB library): the connection is opened from the
    ///   OLE DB / ODBC connection string of the "ADO" SQL parameter (with "User" and "Password"),
    ///   queries are read through Recordsets, table writes go through parameterised Commands (one
    ///   command a table id: open, create parameters, set fields, post), other statements through
    ///   Connection.Execute.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_DbAdo : DRAROVEL_DbAbstract
    {
        /// <summary>SQL parameter holding the ADO connection string.</summary>
        public const string GIS_INI_LAYERSQL_CONNECTOR_ADO = "ADO";

        /// <summary>
        ///   Storage name by which the Informix layer and the ArcSDE raster layers recognise
        ///   their SQL paths (PreRecognize( path, SQL_GEOUID_GENERIC_ALL, engine )): the dialect
        ///   that DRAROVEL_DbAbstract.PreRecognize gives a path of no other dialect.
        /// </summary>
        public const string SQL_GEOUID_GENERIC_ALL = "INFORMIX";

        /// <summary>
        /// Keys of the SQL parameters: sqlConnect reads the user and password, and sqlBuild writes
        /// the storage into the new layer file.
        /// </summary>
        private const string SQL_PARAMETER_USER     = "User";
        private const string SQL_PARAMETER_PASSWORD = "Password";
        private const string SQL_PARAMETER_STORAGE  = "Storage";

        // ADO constants (CommandTypeEnum.adCmdText, ExecuteOptionEnum.adExecuteNoRecords).
        private const int adCmdText          = 1;
        /// <summary>
        /// Statements that return no rows are executed with both values combined by OR, which gives
        /// 129.
        /// </summary>
        private const int adExecuteNoRecords = 128;

        /// <summary>State of one query cursor.</summary>
        private struct T_cursorDbAdo
        {
            /// <summary>
            /// Set by cursorOpen and cleared by cursorClose, which uses it to decide how far the
            /// cursor array can be shortened.
            /// </summary>
            public bool            FCurInUse;
            /// <summary>
            /// Result of the last sqlQueryOpen on this cursor; it is null after sqlQueryClose.
            /// </summary>
            public ADODB.Recordset FRecordset;
            /// <summary>Index of the geometry field; -2 while not looked up.</summary>
            public int             FGeometryFieldId;
        }

        /// <summary>
        /// Taken from the shared connection pool in sqlConnect and handed back in sqlDisconnect; it
        /// is null while not connected.
        /// </summary>
        private ADODB._Connection FConnection;
        /// <summary>
        /// One flag serves every transaction kind. A start while a transaction is open does
        /// nothing, and any commit whose option is set, or any rollback, ends it.
        /// </summary>
        private bool              FInTransaction;
        /// <summary>
        /// Indexed by table id. A null entry means no prepared statement: sqlTablePrepared reports
        /// exactly this, and sqlTableAppend checks it before creating a command.
        /// </summary>
        private ADODB.Command[]   FTableCommands;
        /// <summary>
        /// Indexed by cursor number; cursorOpen grows it and cursorClose shortens it.
        /// </summary>
        private T_cursorDbAdo[]   FCursors;
        /// <summary>
        /// Set only when binding a binary value fails in setBinary. GetLastErrorMessage returns it,
        /// or an empty string while it is null.
        /// </summary>
        private string            FLastError;

        #region private

        /// <summary>
        /// Gives the live Recordset of a cursor, or null when the number is out of range, nothing
        /// was opened on the cursor, or the recordset was closed. Callers treat null as end of
        /// data, so reads on such a cursor yield EOF or Unassigned instead of failing.
        /// </summary>
        private ADODB.Recordset recordset( int _cursor )
        {
            if ( ( FCursors == null ) || ( _cursor < 0 ) || ( _cursor >= FCursors.Length ) )
                return null;
            ADODB.Recordset rs = FCursors[_cursor].FRecordset;
            // A Recordset object that exists but is closed would fail on EOF or Fields, so its
            // State is checked as well.
            if ( ( rs == null ) || ( rs.State == (int)ADODB.ObjectStateEnum.adStateClosed ) )
                return null;
            return rs;
        }

        /// <summary>Parameter _name (with or without the parameter prefix) of table _id.</summary>
        private ADODB._Parameter tableParam( int _id, string _name )
        {
            ADODB.Command cmd = FTableCommands[_id];
            if ( ( cmd == null ) || __Global.IsStringEmpty( _name ) )
                return null;
            // The prefixed name is tried against every parameter before the bare name is. With
            // prefix "@" and name "GEOM", a parameter "@GEOM" wins over one named "GEOM".
            string[] names = { ParameterPrefix + _name, _name };
            foreach ( string n in names )
                for ( int i = 0; i < cmd.Parameters.Count; i++ )
                    if ( LorlaRel.RTL.__Global.CompareText( cmd.Parameters[i].Name, n ) == 0 )
                        return cmd.Parameters[i];
            return null;
        }

        /// <summary>Binary value of a table write: the bytes of _blob when given, else _data.</summary>
        private static object binaryValue( object _data, DRAROVEL_MemoryStream _blob )
        {
            // With a stream, its whole content is copied into a new array. The copy reads in a
            // loop because Read may return fewer bytes than asked for. The stream's Position is
            // restored afterwards, so the caller's stream stays where it was.
            if ( _blob != null )
            {
                long pos = _blob.Position;
                byte[] buf = new byte[_blob.Length];
                _blob.Position = 0;
                int done = 0;
                int n;
                while ( ( done < buf.Length ) && ( ( n = _blob.Read( buf, done, buf.Length - done ) ) > 0 ) )
                    done += n;
                _blob.Position = pos;
                return buf;
            }
            // Without a stream, a null or empty variant becomes DBNull so that the parameter is
            // sent as SQL NULL; any other value passes through unchanged.
            if ( LorlaRel.RTL.__Global.VarIsNull( _data ) || LorlaRel.RTL.__Global.VarIsEmpty( _data ) )
                return DBNull.Value;
            return _data;
        }

        /// <summary>
        /// Binds a geometry or blob value to the named parameter of a table command; an unknown
        /// name or a missing command makes it do nothing.
        /// </summary>
        private void setBinary( int _id, string _name, object _data, DRAROVEL_MemoryStream _blob )
        {
            ADODB._Parameter p = tableParam( _id, _name );
            if ( p == null )
                return;
            object v = binaryValue( _data, _blob );
            try
            {
                byte[] b = v as byte[];
                // The parameter size must cover the whole array, and an empty array still gets
                // size 1: 0 bytes gives Size 1, and 300 bytes gives 300.
                if ( b != null )
                    p.Size = Math.Max( b.Length, 1 );
                p.Value = v;
            }
            catch ( Exception e )
            {
                // On failure the message is kept for GetLastErrorMessage and the parameter falls
                // back to NULL, so a later post still runs with a NULL value.
                FLastError = e.Message;
                p.Value = DBNull.Value;
            }
        }

        /// <summary>
        /// Maps the layer data type given to sqlTableCreateParam to an ADO parameter type. Blob and
        /// geometry both become long binary, and any type not listed is sent as a variant.
        /// </summary>
        private static ADODB.DataTypeEnum adoType( DRAROVEL_DataType _type )
        {
            switch ( _type )
            {
                case DRAROVEL_DataType.gisDataTypeString   : return ADODB.DataTypeEnum.adVarWChar;
                case DRAROVEL_DataType.gisDataTypeSmallInt : return ADODB.DataTypeEnum.adSmallInt;
                case DRAROVEL_DataType.gisDataTypeInteger  : return ADODB.DataTypeEnum.adInteger;
                case DRAROVEL_DataType.gisDataTypeLargeInt : return ADODB.DataTypeEnum.adBigInt;
                case DRAROVEL_DataType.gisDataTypeFloat    : return ADODB.DataTypeEnum.adDouble;
                case DRAROVEL_DataType.gisDataTypeBoolean  : return ADODB.DataTypeEnum.adBoolean;
                case DRAROVEL_DataType.gisDataTypeDateTime : return ADODB.DataTypeEnum.adDate;
                case DRAROVEL_DataType.gisDataTypeMemo     : return ADODB.DataTypeEnum.adLongVarWChar;
                case DRAROVEL_DataType.gisDataTypeBlob     :
                case DRAROVEL_DataType.gisDataTypeGeometry : return ADODB.DataTypeEnum.adLongVarBinary;
                default                                    : return ADODB.DataTypeEnum.adVariant;
            }
        }

        /// <summary>
        /// Picks the ADO type of a query parameter from the runtime type of its value, since
        /// sqlQueryOpen has no declared type. Byte and short widen to adInteger and float to
        /// adDouble; everything else, DBNull and strings included, goes as a wide varchar.
        /// </summary>
        private static ADODB.DataTypeEnum adoValueType( object _value )
        {
            if ( ( _value is int ) || ( _value is short ) || ( _value is byte ) ) return ADODB.DataTypeEnum.adInteger;
            if ( _value is long )     return ADODB.DataTypeEnum.adBigInt;
            if ( ( _value is double ) || ( _value is float ) ) return ADODB.DataTypeEnum.adDouble;
            if ( _value is decimal )  return ADODB.DataTypeEnum.adDecimal;
            if ( _value is DateTime ) return ADODB.DataTypeEnum.adDate;
            if ( _value is bool )     return ADODB.DataTypeEnum.adBoolean;
            if ( _value is byte[] )   return ADODB.DataTypeEnum.adLongVarBinary;
            return ADODB.DataTypeEnum.adVarWChar;
        }

        /// <summary>
        /// A transaction starts only when the option is on, a connection exists and none is open
        /// yet, so a second start is ignored.
        /// </summary>
        private void beginTransaction( bool _option )
        {
            if ( _option && ( FConnection != null ) && !FInTransaction )
            {
                FConnection.BeginTrans();
                FInTransaction = true;
            }
        }

        /// <summary>
        /// The flag is cleared before CommitTrans, so it is already reset if the commit throws.
        /// </summary>
        private void commitTransaction( bool _option )
        {
            if ( _option && FInTransaction )
            {
                FInTransaction = false;
                FConnection.CommitTrans();
            }
        }

        #endregion

        #region overrides

        /// <inheritdoc/>
        protected override bool supportsQueryParams
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public override void sqlConnect( DRAROVEL_Strings _sqlParameters )
        {
            // The connection string comes from the "ADO" entry, and the user and password are
            // passed apart from it.
            FConnection = __Global.SharedConnections().OpenADO(
                            _sqlParameters.get_Values( GIS_INI_LAYERSQL_CONNECTOR_ADO ),
                            _sqlParameters.get_Values( SQL_PARAMETER_USER ),
                            _sqlParameters.get_Values( SQL_PARAMETER_PASSWORD ),
                            0 );
            // SQL Server, Jet and Sybase name their parameters @name; the others :name.
            if ( IsMsSql || IsMsJet || IsSybase )
                FParameterPrefix = "@";
            // ADO commands bind the values of every dialect (DB2 and PostgreSQL too), so the
            // values are never written into the SQL text.
            FUseTextParameters = false;
        }

        /// <inheritdoc/>
        public override void sqlDisconnect()
        {
            // Cursors and table commands are released before the connection, so their recordsets
            // are closed while the connection is still open.
            for ( int i = 0; ( FCursors != null ) && ( i < FCursors.Length ); i++ )
                sqlQueryClose( i );
            for ( int i = 0; i < FTableCommands.Length; i++ )
                sqlTableClose( i );
            if ( FConnection != null )
            {
                // An open transaction is rolled back, not committed, before the connection goes
                // back to the pool.
                if ( FInTransaction )
                    sqlTransactRollback();
                __Global.SharedConnections().CloseADO( FConnection );
                FConnection = null;
            }
        }

        /// <inheritdoc/>
        public override void sqlTransactUpdateStart()        { beginTransaction( options.UpdateTransact ); }
        /// <inheritdoc/>
        public override void sqlTransactUpdateCommit()       { commitTransaction( options.UpdateTransact ); }
        /// <inheritdoc/>
        public override void sqlTransactGlobalUpdateStart()  { beginTransaction( options.GlobalUpdateTransact ); }
        /// <inheritdoc/>
        public override void sqlTransactGlobalUpdateCommit() { commitTransaction( options.GlobalUpdateTransact ); }
        /// <inheritdoc/>
        public override void sqlTransactRestructStart()      { beginTransaction( options.RestructTransact ); }
        /// <inheritdoc/>
        public override void sqlTransactRestructCommit()     { commitTransaction( options.RestructTransact ); }

        /// <inheritdoc/>
        public override void sqlTransactRollback()
        {
            // whichever option started it
            if ( FInTransaction )
            {
                // As in commitTransaction, the flag is cleared before the call, so it is reset
                // even if the rollback throws.
                FInTransaction = false;
                FConnection.RollbackTrans();
            }
        }

        /// <inheritdoc/>
        public override void sqlQueryClose( int _cursor )
        {
            // An out-of-range cursor is ignored, which lets sqlDisconnect and cursorClose call
            // this on any slot.
            if ( ( FCursors == null ) || ( _cursor < 0 ) || ( _cursor >= FCursors.Length ) )
                return;
            ADODB.Recordset rs = FCursors[_cursor].FRecordset;
            // The slot is emptied before Close, so it stays empty even if Close throws. The
            // geometry index is reset so that the next sqlQueryGetGeomObj looks the column up
            // again.
            FCursors[_cursor].FRecordset = null;
            FCursors[_cursor].FGeometryFieldId = -2;
            if ( ( rs != null ) && ( rs.State != (int)ADODB.ObjectStateEnum.adStateClosed ) )
                rs.Close();
        }

        /// <inheritdoc/>
        public override void sqlTableClose( int _id )
        {
            // Dropping the reference is all that closing does; the next sqlTableAppend on this id
            // then builds a fresh command.
            FTableCommands[_id] = null;
        }

        /// <inheritdoc/>
        public override void sqlTablePost( int _id )
        {
            ADODB.Command cmd = FTableCommands[_id];
            if ( cmd != null )
            {
                // The callback receives the statement text before it runs.
                if ( FOnSQLExecute != null )
                    FOnSQLExecute( cmd.CommandText );
                object affected;
                object prms = Type.Missing;
                // Passing Type.Missing as the parameters argument makes ADO use the parameters
                // already appended and bound. The options ask for a text command that returns no
                // rows.
                cmd.Execute( out affected, ref prms, adCmdText | adExecuteNoRecords );
            }
            // In batch mode the prepared command and its parameters serve the next row too.
            if ( !InBatchMode )
                sqlTableClose( _id );
        }

        /// <inheritdoc/>
        public override void sqlTableOpenRead( int _id, string _query )
        {
            // tables are written only; queries are read through the cursors
        }

        /// <inheritdoc/>
        public override void sqlTableOpenWrite( int _id, string _query )
        {
            // The callback sees the statement before the command is built.
            if ( FOnSQLExecute != null )
                FOnSQLExecute( _query );
            // a new statement starts without parameters
            ADODB.Command cmd = new ADODB.CommandClass();
            cmd.ActiveConnection = (ADODB.Connection)FConnection;
            cmd.CommandType      = ADODB.CommandTypeEnum.adCmdText;
            cmd.CommandText      = _query;
            // Replaces any earlier command for this id, and with it all of its parameters.
            FTableCommands[_id]  = cmd;
        }

        /// <inheritdoc/>
        public override void sqlTableAppend( int _id, string _query )
        {
            // An existing command keeps its text and parameters: repeated appends only bind new
            // values.
            if ( FTableCommands[_id] == null )
                sqlTableOpenWrite( _id, _query );
            else if ( FOnSQLExecute != null )
                FOnSQLExecute( _query );
        }

        /// <inheritdoc/>
        public override bool sqlTablePrepared( int _id )
        {
            return FTableCommands[_id] != null;
        }

        /// <inheritdoc/>
        public override void sqlQueryOpen( string _query, int _cursor )
        {
            // Any previous recordset on this cursor is closed first.
            sqlQueryClose( _cursor );
            if ( FOnSQLExecute != null )
                FOnSQLExecute( _query );
            ADODB.Recordset rs;
            System.Collections.Generic.List<T_queryParam> prms = takeQueryParams( _cursor );
            if ( prms.Count == 0 )
            {
                // Without parameters the SQL is opened as a static, read-only recordset, which
                // also allows MoveFirst back to the first row.
                rs = new ADODB.RecordsetClass();
                rs.Open( _query, FConnection, ADODB.CursorTypeEnum.adOpenStatic,
                         ADODB.LockTypeEnum.adLockReadOnly, adCmdText );
            }
            else
            {
                // values given by sqlQuerySetParam go through a parameterised command
                ADODB.Command cmd = new ADODB.CommandClass();
                cmd.ActiveConnection = (ADODB.Connection)FConnection;
                cmd.CommandType      = ADODB.CommandTypeEnum.adCmdText;
                cmd.CommandText      = _query;
                foreach ( T_queryParam qp in prms )
                {
                    // A null value is sent as DBNull. Strings get their length as the size, with a
                    // minimum of 1, so "abc" gives 3 and "" gives 1; other types get size 0.
                    object v = qp.Value ?? DBNull.Value;
                    string s = v as string;
                    cmd.Parameters.Append( cmd.CreateParameter( qp.Name, adoValueType( v ),
                                                                ADODB.ParameterDirectionEnum.adParamInput,
                                                                s != null ? Math.Max( s.Length, 1 ) : 0, v ) );
                }
                object affected;
                object missing = Type.Missing;
                // The recordset returned by Execute becomes the cursor's result, just as in the
                // plain path.
                rs = cmd.Execute( out affected, ref missing, adCmdText );
            }
            FCursors[_cursor].FRecordset = rs;
            // A new result may have its geometry in another column, so the cached index is reset.
            FCursors[_cursor].FGeometryFieldId = -2;
        }

        /// <inheritdoc/>
        public override void sqlQueryReset( int _cursor )
        {
        }

        /// <inheritdoc/>
        public override void sqlExec( string _command )
        {
            // An empty command is skipped without a callback or a round trip.
            if ( __Global.IsStringEmpty( _command ) )
                return;
            if ( FOnSQLExecute != null )
                FOnSQLExecute( _command );
            object affected;
            // Runs directly on the connection, outside any table command or cursor.
            FConnection.Execute( _command, out affected, adCmdText | adExecuteNoRecords );
        }

        /// <inheritdoc/>
        public override void sqlQueryMoveFirst( int _cursor )
        {
            // MoveFirst is called only on a non-empty result, since an empty recordset is already
            // at EOF.
            ADODB.Recordset rs = recordset( _cursor );
            if ( ( rs != null ) && !rs.EOF )
                rs.MoveFirst();
        }

        /// <inheritdoc/>
        public override void sqlQueryMoveNext( int _cursor )
        {
            ADODB.Recordset rs = recordset( _cursor );
            // The EOF check stops moves past the end: after the last row EOF turns true, and
            // further calls do nothing.
            if ( ( rs != null ) && !rs.EOF )
                rs.MoveNext();
        }

        /// <inheritdoc/>
        public override bool sqlQueryEof( int _cursor )
        {
            // No recordset counts as end of data, so loops over an unopened cursor end at once.
            ADODB.Recordset rs = recordset( _cursor );
            return ( rs == null ) || rs.EOF;
        }

        /// <inheritdoc/>
        public override bool sqlTableEof( int _id )
        {
            // Table ids are only written, so reading a table is always at its end.
            return true;
        }

        /// <inheritdoc/>
        public override int sqlQueryGetFieldIndex( string _name, int _cursor )
        {
            // Linear search by field name. It returns -1 for no recordset or no match, which
            // sqlQueryGetFieldById turns into Unassigned.
            ADODB.Recordset rs = recordset( _cursor );
            if ( rs == null )
                return -1;
            for ( int i = 0; i < rs.Fields.Count; i++ )
                if ( LorlaRel.RTL.__Global.CompareText( rs.Fields[i].Name, _name ) == 0 )
                    return i;
            return -1;
        }

        /// <inheritdoc/>
        public override object sqlQueryGetField( string _name, int _cursor )
        {
            return sqlQueryGetFieldById( sqlQueryGetFieldIndex( _name, _cursor ), _cursor );
        }

        /// <inheritdoc/>
        public override object sqlQueryGetFieldById( int _id, int _cursor )
        {
            ADODB.Recordset rs = recordset( _cursor );
            // No recordset, no current row (EOF) or a negative index all give Unassigned rather
            // than an exception.
            if ( ( _id < 0 ) || ( rs == null ) || rs.EOF )
                return LorlaRel.RTL.__Global.Unassigned();
            try
            {
                return rs.Fields[_id].Value;
            }
            catch ( COMException )
            {
                // A COM error while reading the value gives Unassigned as well.
                return LorlaRel.RTL.__Global.Unassigned();
            }
        }

        /// <inheritdoc/>
        public override object sqlTableGetField( int _id, string _name )
        {
            // the table commands write values only
            return LorlaRel.RTL.__Global.Unassigned();
        }

        /// <inheritdoc/>
        public override void sqlTableSetField( int _id, string _name, object _val, int _defSize )
        {
            // Values for names without a matching parameter are dropped.
            ADODB._Parameter p = tableParam( _id, _name );
            if ( p == null )
                return;
            // Null and empty variants are sent as SQL NULL.
            if ( LorlaRel.RTL.__Global.VarIsNull( _val ) || LorlaRel.RTL.__Global.VarIsEmpty( _val ) )
                p.Value = DBNull.Value;
            else
            {
                string s = _val as string;
                // Only a string longer than the current size grows the parameter, to the larger of
                // its length and _defSize. For example, size 10 with a 25-character string and
                // _defSize 50 becomes 50, and with _defSize 0 it becomes 25; shorter strings keep
                // the size.
                if ( ( s != null ) && ( p.Size < s.Length ) )
                    p.Size = Math.Max( s.Length, _defSize );
                p.Value = _val;
            }
        }

        /// <inheritdoc/>
        public override object sqlGetBindedField( int _field, bool _rebindFields, int _cursor )
        {
            // No real binding is kept; the field is read by index on every call.
            return sqlQueryGetFieldById( _field, _cursor );
        }

        /// <inheritdoc/>
        public override void sqlQueryStructure( string _tableName, string _uidName,
                                                DRAROVEL_OnLayerAddField _OnAddField )
        {
            // the query which describes the layer stands on cursor 0
            ADODB.Recordset rs = recordset( 0 );
            // Without a query on cursor 0, no fields are reported.
            if ( rs == null )
                return;
            for ( int i = 0; i < rs.Fields.Count; i++ )
            {
                ADODB.Field f = rs.Fields[i];
                int size  = f.DefinedSize;
                int prec  = f.Precision;
                // A scale of 255 is read as 0, which the decimal case then treats as an integer
                // number.
                int scale = f.NumericScale == 255 ? 0 : f.NumericScale;
                switch ( f.Type )
                {
                    case ADODB.DataTypeEnum.adBSTR:
                    case ADODB.DataTypeEnum.adChar:
                    case ADODB.DataTypeEnum.adWChar:
                    case ADODB.DataTypeEnum.adVarChar:
                    case ADODB.DataTypeEnum.adVarWChar:
                    case ADODB.DataTypeEnum.adLongVarChar:
                    case ADODB.DataTypeEnum.adLongVarWChar:
                    case ADODB.DataTypeEnum.adGUID:
                        // a text of unlimited length gets a usable width
                        if ( ( size <= 0 ) || ( size >= int.MaxValue / 2 ) )
                            size = 1999;
                        // For example, a defined size of 1073741823 (int.MaxValue / 2) meets the
                        // bound and is reported as width 1999.
                        _OnAddField( _uidName, f.Name, DRAROVEL_FieldType.gisFieldTypeString, size, 0, true, 0 );
                        break;
                    case ADODB.DataTypeEnum.adTinyInt:
                    case ADODB.DataTypeEnum.adUnsignedTinyInt:
                    case ADODB.DataTypeEnum.adSmallInt:
                    case ADODB.DataTypeEnum.adUnsignedSmallInt:
                    case ADODB.DataTypeEnum.adInteger:
                    case ADODB.DataTypeEnum.adUnsignedInt:
                    case ADODB.DataTypeEnum.adBigInt:
                    case ADODB.DataTypeEnum.adUnsignedBigInt:
                        // Integers of every width become number fields sized by their precision,
                        // with scale 0.
                        _OnAddField( _uidName, f.Name, DRAROVEL_FieldType.gisFieldTypeNumber, prec, 0, true, 0 );
                        break;
                    case ADODB.DataTypeEnum.adDecimal:
                    case ADODB.DataTypeEnum.adNumeric:
                    case ADODB.DataTypeEnum.adVarNumeric:
                    case ADODB.DataTypeEnum.adCurrency:
                        // Exact numerics split on scale: precision 10 with scale 0 becomes a
                        // number field, and precision 10 with scale 2 becomes a float field.
                        _OnAddField( _uidName, f.Name,
                                     scale == 0 ? DRAROVEL_FieldType.gisFieldTypeNumber
                                                : DRAROVEL_FieldType.gisFieldTypeFloat,
                                     prec, scale, true, 0 );
                        break;
                    case ADODB.DataTypeEnum.adSingle:
                    case ADODB.DataTypeEnum.adDouble:
                        // Floating types keep the precision and scale the provider reports.
                        _OnAddField( _uidName, f.Name, DRAROVEL_FieldType.gisFieldTypeFloat, prec, scale, true, 0 );
                        break;
                    case ADODB.DataTypeEnum.adBoolean:
                        _OnAddField( _uidName, f.Name, DRAROVEL_FieldType.gisFieldTypeBoolean, 0, 0, true, 0 );
                        break;
                    case ADODB.DataTypeEnum.adDate:
                    case ADODB.DataTypeEnum.adDBDate:
                    case ADODB.DataTypeEnum.adDBTime:
                    case ADODB.DataTypeEnum.adDBTimeStamp:
                    case ADODB.DataTypeEnum.adFileTime:
                        // Every date and time kind maps to the single date field type.
                        _OnAddField( _uidName, f.Name, DRAROVEL_FieldType.gisFieldTypeDate, 0, 0, true, 0 );
                        break;
                    // binary, object and unknown columns are no layer attributes
                }
            }
        }

        /// <inheritdoc/>
        public override int sqlQueryNameGEOUID( string _field, string _fieldEx, int _cursor )
        {
            // 1 when the field is absent from the result, 0 when it is there
            return ( sqlQueryGetFieldIndex( _field, _cursor ) < 0 ) ? 1 : 0;
        }

        /// <inheritdoc/>
        public override object sqlQueryGetGEOUID( string _field, int _cursor )
        {
            // This getter and the SHAPETYPE, XMIN and YMIN getters read the named column as it is,
            // with no conversion here.
            return sqlQueryGetField( _field, _cursor );
        }

        /// <inheritdoc/>
        public override object sqlQueryGetGEOUID( int _index, int _cursor )
        {
            return sqlQueryGetFieldById( _index, _cursor );
        }

        /// <inheritdoc/>
        public override object sqlQueryGetSHAPETYPE( string _field, int _cursor )
        {
            return sqlQueryGetField( _field, _cursor );
        }

        /// <inheritdoc/>
        public override object sqlQueryGetXMIN( string _field, int _cursor )
        {
            return sqlQueryGetField( _field, _cursor );
        }

        /// <inheritdoc/>
        public override object sqlQueryGetYMIN( string _field, int _cursor )
        {
            return sqlQueryGetField( _field, _cursor );
        }

        /// <inheritdoc/>
        public override object sqlQueryGetGeomVAR( string _field, string _fieldEx, int _cursor,
                                                   bool _forceValue = false )
        {
            // _fieldEx, when given, names the geometry instead of _field
            return sqlQueryGetField( __Global.IsStringEmpty( _fieldEx ) ? _field : _fieldEx, _cursor );
        }

        /// <inheritdoc/>
        public override Stream sqlQueryGetBlob( string _name, int _cursor )
        {
            // anything but binary data (NULL too) gives an empty stream
            byte[] b = sqlQueryGetField( _name, _cursor ) as byte[];
            // NULL or non-binary values leave the stream empty.
            Stream res = new DRAROVEL_MemoryStream();
            if ( b != null )
                res.Write( b, 0, b.Length );
            // Position is set back to 0 so that the caller reads from the start.
            res.Position = 0;
            return res;
        }

        /// <inheritdoc/>
        public override byte[] sqlQueryGetGeomPtr( string _field, int _cursor, ref int _size )
        {
            // no direct access to the geometry buffer through ADO
            _size = -1;
            return null;
        }

        /// <inheritdoc/>
        public override DRAROVEL_Bytes sqlQueryGetGeomPtr( string _field, string _fieldEx, int _cursor,
                                                           ref int _size )
        {
            // A null or non-binary value gives size 0 and a DRAROVEL_Bytes built from a null
            // array.
            byte[] b = sqlQueryGetGeomVAR( _field, _fieldEx, _cursor ) as byte[];
            _size = b != null ? b.Length : 0;
            return new DRAROVEL_Bytes( b, 0 );
        }

        /// <inheritdoc/>
        public override object sqlQueryGetGeomObj( string _field, int _cursor )
        {
            // The geometry column index is looked up once for each opened query and cached in the
            // cursor; -2 marks "not looked up". A result of -1 (not found) is cached too, so later
            // calls go straight to Unassigned.
            if ( FCursors[_cursor].FGeometryFieldId == -2 )
                FCursors[_cursor].FGeometryFieldId = sqlQueryGetFieldIndex( _field, _cursor );
            return sqlQueryGetFieldById( FCursors[_cursor].FGeometryFieldId, _cursor );
        }

        /// <inheritdoc/>
        public override void sqlTableSetGeometry( int _id, string _name, object _data,
                                                  DRAROVEL_MemoryStream _blob )
        {
            // Geometry and blob writes share setBinary, so they follow the same stream, size and
            // NULL rules.
            setBinary( _id, _name, _data, _blob );
        }

        /// <inheritdoc/>
        public override void sqlTableSetGeometry( int _id, string _name, object _data )
        {
            // Without a stream, only _data is bound.
            setBinary( _id, _name, _data, null );
        }

        /// <inheritdoc/>
        public override void sqlTableSetBlob( int _id, string _name, object _data,
                                              DRAROVEL_MemoryStream _blob )
        {
            setBinary( _id, _name, _data, _blob );
        }

        /// <inheritdoc/>
        public override void sqlQueryUnPrepareGetGeom()
        {
        }

        /// <inheritdoc/>
        public override int sqlBindField( string _field, int _cursor )
        {
            // "Binding" returns the column index, which sqlGetBindedField later reads by index.
            return sqlQueryGetFieldIndex( _field, _cursor );
        }

        /// <inheritdoc/>
        public override void sqlUpdateStart( string _table, string _tableEx )
        {
        }

        /// <inheritdoc/>
        public override DRAROVEL_StringList sqlGetParams( int _idx )
        {
            // This engine has no parameter list to give for any index.
            return null;
        }

        /// <inheritdoc/>
        public override void sqlTableCreateParam( int _id, string _name, DRAROVEL_DataType _type,
                                                  DRAROVEL_SubDataType _subtype, int _size )
        {
            // Parameters can be added only after sqlTableOpenWrite or sqlTableAppend has made the
            // command for the id. They are appended in call order with NULL as their first value,
            // and a negative size becomes 0.
            ADODB.Command cmd = FTableCommands[_id];
            if ( cmd == null )
                return;
            ADODB._Parameter p = cmd.CreateParameter( _name, adoType( _type ),
                                                      ADODB.ParameterDirectionEnum.adParamInput,
                                                      Math.Max( _size, 0 ), DBNull.Value );
            cmd.Parameters.Append( p );
        }

        /// <inheritdoc/>
        public override void sqlBuild( string _path, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type,
                                       string _storage, string _layerName )
        {
            // Nothing is made for an empty or embedded path, or over an existing layer file.
            if ( __Global.IsStringEmpty( _path ) || __Global.IsEmbeddedSQLPath( _path ) )
                return;
            string pth = __Global.GetPathAbsolute( "", _path );
            // An existing file at the absolute path stops the build, so no layer file is
            // overwritten.
            if ( __Global.SafeFileExists( pth ) )
                return;

            string layerName = _layerName;
            // The default layer name is the file name without its extension, so a path ending in
            // roads.xyz gives roads.
            if ( __Global.IsStringEmpty( layerName ) )
                layerName = __Global.GetFileName( __Global.GetPathNoExt( _path ) );

            // a new Jet database beside the layer file holds the layer
            string mdb = __Global.CreateMSJET( __Global.GetPathNoExt( pth ) + ".mdb" );
            System.Data.Common.DbConnectionStringBuilder cs = new System.Data.Common.DbConnectionStringBuilder();
            // 64-bit processes use the ACE provider and 32-bit ones Jet 4.0, since the Jet OLE DB
            // provider exists only for 32-bit processes.
            cs["Provider"]    = Environment.Is64BitProcess ? "Microsoft.ACE.OLEDB.12.0" : "Microsoft.Jet.OLEDB.4.0";
            cs["Data Source"] = mdb;

            // The settings name the JET dialect and the ADO engine, and store the connection
            // string under the same "ADO" key that sqlConnect reads.
            DRAROVEL_Ini ini = new DRAROVEL_Ini( null, _path );
            try
            {
                ini.Section = "GENERAL";
                ini.WriteString( SQL_PARAMETER_STORAGE,                  _storage,                               "" );
                ini.WriteString( __Global.GIS_INI_LAYERSQL_LAYER,        __Global.CanonicalSQLName( layerName ), "" );
                ini.WriteString( __Global.GIS_INI_DIALECT,               "JET",                                  "" );
                ini.WriteString( __Global.GIS_INI_ENGINE,                "ADO",                                  "" );
                ini.WriteString( GIS_INI_LAYERSQL_CONNECTOR_ADO,         cs.ConnectionString,                    "" );
            }
            finally
            {
                // Saving and freeing run in finally, so the file is written and the object
                // released even if one of the writes throws.
                ini.Save();
                object obj = ini;
                __Global.FreeObject( ref obj );
            }
        }

        /// <inheritdoc/>
        public override bool sqlQueryGeometryIsText( int _cursor )
        {
            // Geometry from ADO is always handled as binary, never as text.
            return false;
        }

        /// <inheritdoc/>
        public override void cursorOpen( int _cursor )
        {
            // When the cursor number lies beyond the array, the array is resized to _cursor + 1
            // entries.
            if ( _cursor >= ( FCursors != null ? FCursors.Length : 0 ) )
                LorlaRel.RTL.__Global.SetLength( ref FCursors, _cursor + 1 );
            FCursors[_cursor].FCurInUse        = true;
            FCursors[_cursor].FGeometryFieldId = -2;
        }

        /// <inheritdoc/>
        public override void cursorClose( int _cursor )
        {
            if ( ( FCursors == null ) || ( _cursor >= FCursors.Length ) )
                return;
            sqlQueryClose( _cursor );
            FCursors[_cursor].FCurInUse = false;
            // the array ends with the last cursor in use
            int n = FCursors.Length;
            // For example, with cursors 0 and 2 in use and 1 free, closing 2 drops n from 3 past
            // the free entry 1 down to 1, and the array shrinks to one entry.
            while ( ( n > 0 ) && !FCursors[n - 1].FCurInUse )
                n--;
            if ( n != FCursors.Length )
                LorlaRel.RTL.__Global.SetLength( ref FCursors, n );
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            // sqlDisconnect closes every cursor's query, the table commands and the connection;
            // cursorClose then releases cursor 0, which the constructor opened.
            sqlDisconnect();
            cursorClose( 0 );
            base.doDestroy();
        }

        /// <inheritdoc/>
        public override string GetLastErrorMessage()
        {
            return FLastError ?? "";
        }

        /// <inheritdoc/>
        public override DRAROVEL_DbAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }

        #endregion

        #region public

        /// <summary>
        ///   Access without a connection yet; cursor 0 (the one sqlQueryStructure reads) is open
        ///   for the life of the object.
        /// </summary>
        public DRAROVEL_DbAdo()
        {
            // table ids 0 .. 2
            FTableCommands = new ADODB.Command[3];
            FConnection    = null;
            // Cursor 0 is opened at once because sqlQueryStructure reads the layer description
            // from it.
            cursorOpen( 0 );
        }

        /// <summary>
        ///   Class reference of DRAROVEL_DbAdo.
        /// </summary>
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        public new class MetaClass : DRAROVEL_DbAbstract.MetaClass
        {
            /// <summary>
            /// The single instance that both Instance and GetMetaClass return.
            /// </summary>
            internal static readonly MetaClass fInstance = new MetaClass();

            /// <summary>The class reference.</summary>
            public static new MetaClass Instance { get { return fInstance; } }

            /// <inheritdoc/>
            public override Type ActualType { get { return typeof( DRAROVEL_DbAdo ); } }

            /// <inheritdoc/>
            public override object @new()
            {
                // Like a direct constructor call, this gives an object that is not connected, with
                // cursor 0 open.
                return new DRAROVEL_DbAdo();
            }
        }

        #endregion
    }
}
