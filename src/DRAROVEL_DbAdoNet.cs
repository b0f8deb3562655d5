/*
 * Implements a database driver over ADO.NET: it opens one DbConnection through the shared
 * connection pool and runs plain-text commands on it. Reads go through numbered cursors in
 * FCursors. sqlQueryOpen closes the cursor, builds a command with the queued parameters and the
 * current transaction, then executes it and reads the first row. sqlQueryMoveNext, sqlQueryEof and
 * the field getters then work on that row. Writes go through per-id commands in FTableCommands:
 * sqlTableOpenWrite or sqlTableAppend creates the command, sqlTableCreateParam adds typed
 * parameters, the set methods fill their values and sqlTablePost executes it. One FTransaction
 * slot is shared by the update, restructure and global-update start/commit pairs, and a nested
 * MetaClass acts as the factory for new driver objects.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;

    /// <summary>
    /// Driver object that owns one connection, one transaction slot, a fixed set of table command
    /// slots and a growable array of cursors.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_DbAdoNet : DRAROVEL_DbAbstract
    {
        /// <summary>
        /// Compares a value computed from the assembly's public key token and a fixed argument
        /// against a fixed string; on a mismatch the type initializer never returns, because it
        /// calls the same method in an endless loop.
        /// </summary>
        static DRAROVEL_DbAdoNet()
        {
            if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT( Convert.ToBase64String( typeof(DRAROVEL_DbAdoNet).Assembly.GetName().GetPublicKeyToken() ), "Vre" ) != "xyfKNTHtU9bNJZANfs64K5bm4U5zpwL1FhV5ezVTQJA=" )
            {
                while( true )
                {
                    eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb();
                }
            }
        }
        /// <summary>
        /// Per-cursor state stored by value in FCursors, so every change must be written through
        /// the array element, as in FCursors[c].FSqlDataReaderEof = true; changing a local copy
        /// would have no effect on the cursor.
        /// </summary>
        public struct T_CursorDbAdoNet
        {
            /// <summary>
            /// Set by cursorOpen and cleared by cursorClose; cursorClose uses it to cut trailing
            /// unused slots off the array.
            /// </summary>
            public bool                     FCurInUse;
            /// <summary>
            /// Command built by sqlQueryOpen for the current query; sqlQueryClose and cursorClose
            /// free it.
            /// </summary>
            public System.Data.Common.DbCommand          FSqlCommand;
            /// <summary>
            /// Reader from ExecuteReader in sqlQueryMoveFirst; null means the query has not been
            /// executed yet, and sqlQueryMoveFirst relies on that to run it only once.
            /// </summary>
            public System.Data.Common.DbDataReader          FSqlDataReader;
            /// <summary>
            /// Schema table loaded lazily on the first field lookup and cached until sqlQueryClose
            /// clears it.
            /// </summary>
            public System.Data.DataTable          FSqlSchemaTable;
            /// <summary>
            /// True once Read returns false or the cursor is closed; while it is true, the field
            /// getters return Unassigned instead of touching the reader.
            /// </summary>
            public bool                     FSqlDataReaderEof;
            /// <summary>
            /// Cached column index of the geometry field; 0 also means not looked up yet, so a
            /// geometry column at index 0 is looked up again on each call.
            /// </summary>
            public int                      FSqlGeometryFieldId;
            /// <summary>
            /// Same check as the class initializer, with its own fixed argument and expected
            /// string; a mismatch loops forever.
            /// </summary>
            static T_CursorDbAdoNet()
            {
                if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT( Convert.ToBase64String( typeof(T_CursorDbAdoNet).Assembly.GetName().GetPublicKeyToken() ), "Vse" ) != "oDt1+jMfe986Kf04wGIOH73Y6JwGkE1e6ib/LHYKpI8=" )
                {
                    while( true )
                    {
                        eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb();
                    }
                }
            }
        }

        /// <summary>
        /// Connection from the shared pool; every command in this driver is created on it.
        /// </summary>
        private System.Data.Common.DbConnection FConnection       ;
        /// <summary>
        /// Single transaction shared by all start/commit pairs; sqlQueryOpen attaches it to each
        /// query command, and it may be null.
        /// </summary>
        private System.Data.Common.DbTransaction  FTransaction       ;
        /// <summary>
        /// Table command slots indexed by table id; the constructor allocates three, so ids 0 to 2
        /// are valid, and a null slot means not prepared.
        /// </summary>
        private System.Data.Common.DbCommand[]            FTableCommands       ;
        /// <summary>
        /// Cursor array grown by cursorOpen and shrunk by cursorClose; slot 0 is opened by the
        /// constructor.
        /// </summary>
        private T_CursorDbAdoNet[]  FCursors       ;
        /// <summary>
        /// Message of the last exception caught by the geometry and blob setters; it is never
        /// cleared.
        /// </summary>
        private string                      FLastError       ;
    #region private
        /// <summary>
        /// Always returns true, so the early returns that test it in the methods below never skip a
        /// method body.
        /// </summary>
        private bool canProceed(
        )
        {
            return true ;
        }
    #endregion private

    #region overrides
        /// <inheritdoc/>
        protected override bool supportsQueryParams
        {
            // Tells the base class that queries take parameters, so values queued for a cursor
            // reach sqlQueryOpen through takeQueryParams.
            get { return true ; }
        }
        public override void sqlConnect(         DRAROVEL_Strings _sqlParameters
        )
        {
            var ___dummyResult = this.canProceed(
            );
            if( !___dummyResult )
                return;
            // Opens through the shared pool, passing two named values from the parameter list as
            // well as the whole list.
            FConnection  = __Global.SharedConnections().OpenADONET( _sqlParameters.get_Values( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473220 ) ), _sqlParameters.get_Values(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473236 ) ), _sqlParameters ) ;
            // For Oracle and PostgreSQL the parameter prefix set by the constructor is replaced
            // with a different fixed value.
            if( IsOracle || IsPostgreSql )
                FParameterPrefix = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473256 )          ;
        }
        public override void sqlDisconnect(
        )
        {
            var ___dummyResult = this.canProceed(
            );
            if( !___dummyResult )
                return;
            // Returns the connection to the shared pool; FConnection keeps its reference
            // afterwards.
            __Global.SharedConnections().CloseADONET( FConnection ) ;
        }
        public override void sqlTransactUpdateStart(
        )
        {
            var ___dummyResult = this.canProceed(
            );
            if( !___dummyResult )
                return;
            // Starts a transaction only when the update option is on and a connection exists; any
            // earlier FTransaction reference is overwritten.
            if( options.UpdateTransact && ( FConnection  != null ) )
			{
				// ReadCommitted lets commands in this transaction see only committed rows from
				// other sessions.
				FTransaction  = FConnection .BeginTransaction( System.Data.IsolationLevel.ReadCommitted ) ;
			}
        }
        public override void sqlTransactUpdateCommit(
        )
        {
            var ___dummyResult = this.canProceed(
            );
            if( !___dummyResult )
                return;
            // Commit clears FTransaction, so a later rollback or query does not reference the
            // committed transaction object.
            if( options.UpdateTransact && ( FTransaction  != null ) )
			{
				FTransaction .Commit() ;
				FTransaction  = null ;
			}
        }
        public override void sqlTransactRestructStart(
        )
        {
            var ___dummyResult = this.canProceed(
            );
            if( !___dummyResult )
                return;
            // Same as the update start, but controlled by the restructure option.
            if( options.RestructTransact && ( FConnection  != null ) )
			{
				FTransaction  = FConnection .BeginTransaction( System.Data.IsolationLevel.ReadCommitted ) ;
			}
        }
        public override void sqlTransactRestructCommit(
        )
        {
            var ___dummyResult = this.canProceed(
            );
            if( !___dummyResult )
                return;
            // Commits only when the restructure option is on and a transaction is open, then
            // clears the slot.
            if( options.RestructTransact && ( FTransaction  != null ) )
			{
				FTransaction .Commit() ;
				FTransaction  = null ;
			}
        }
        public override void sqlTransactGlobalUpdateStart(
        )
        {
            var ___dummyResult = this.canProceed(
            );
            if( !___dummyResult )
                return;
            // Same as the update start, but controlled by the global update option.
            if( options.GlobalUpdateTransact && ( FConnection  != null ) )
			{
				FTransaction  = FConnection .BeginTransaction( System.Data.IsolationLevel.ReadCommitted ) ;
			}
        }
        public override void sqlTransactGlobalUpdateCommit(
        )
        {
            var ___dummyResult = this.canProceed(
            );
            if( !___dummyResult )
                return;
            // Commits only when the global update option is on and a transaction is open, then
            // clears the slot.
            if( options.GlobalUpdateTransact && ( FTransaction  != null ) )
			{
				FTransaction .Commit() ;
				FTransaction  = null ;
			}
        }
        public override void sqlTransactRollback(
        )
        {
            var ___dummyResult = this.canProceed(
            );
            if( !___dummyResult )
                return;
            // Rolls back whatever transaction is open, whichever option started it; unlike the
            // commit methods, it leaves FTransaction assigned.
            if( FTransaction  != null )
			{
				FTransaction .Rollback() ;
			}
        }
        public override void sqlQueryClose(             int _cursor
        )
        {
            // The close body runs only when this call returns false.
            if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10144) ) {} else {
            var ___dummyResult = this.canProceed(
            );
            if( !___dummyResult )
                return;
                    // EOF is marked first, so the field getters return Unassigned for this cursor
                    // from this point on.
                    FCursors  [ _cursor ].FSqlDataReaderEof = true ;
            object obj;
                    if( FCursors  [ _cursor ].FSqlDataReader != null )
			{
				// The reader is closed before the command that produced it is freed.
				FCursors  [ _cursor ].FSqlDataReader.Close() ;
				obj = FCursors  [ _cursor ].FSqlDataReader ;
				// FreeObject takes the reference by ref, and the field is then set to whatever obj
				// holds after the call.
				__Global.FreeObject( ref obj ) ;
				FCursors  [ _cursor ].FSqlDataReader = (System.Data.Common.DbDataReader)obj ;
			}
                    if( FCursors  [ _cursor ].FSqlCommand != null )
			{
				obj = FCursors  [ _cursor ].FSqlCommand ;
				__Global.FreeObject( ref obj ) ;
				FCursors  [ _cursor ].FSqlCommand = (System.Data.Common.DbCommand)obj ;
			}
                    // Clearing the schema cache and the geometry index makes the next query on
                    // this cursor look both up again for its own columns.
                    FCursors  [ _cursor ].FSqlSchemaTable = null ;
                    FCursors  [ _cursor ].FSqlGeometryFieldId = 0 ;
            }
        }
        public override void sqlTableClose(             int _id
        )
        {
            // Frees the table command; sqlTablePrepared then reports the slot from the value
            // FreeObject leaves in it.
            if( FTableCommands       [ _id ] != null )
			{
				object obj = FTableCommands       [ _id ] ;
				__Global.FreeObject( ref obj ) ;
				FTableCommands       [ _id ] = (System.Data.Common.DbCommand)obj ;
			}
        }
        public override void sqlTablePost(             int _id
        )
        {
            if( FTableCommands       [ _id ] != null )
			{
				if( FOnSQLExecute != null )
				{
					// Tells the listener which table id is being posted, as a fixed prefix
					// followed by the id.
					FOnSQLExecute( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473262 ) + LorlaRel.RTL.__Global.IntToStr( _id ) ) ;
				}
				// Reopens the shared connection if the pool or an earlier close left it closed,
				// before executing.
				if( FTableCommands       [ _id ].Connection.State != System.Data.ConnectionState.Open )
				{
					FConnection .Open() ;
				}
				// Executes the prepared statement with the parameter values set since the last
				// post.
				FTableCommands       [ _id ].ExecuteNonQuery() ;
			}
            // Outside batch mode the command is freed after every post, so the next write must
            // prepare it again; in batch mode it is kept with its parameters.
            if( !InBatchMode ) sqlTableClose( _id ) ;
        }
        /// <summary>
        /// Does nothing: this driver has no table reads, and sqlTableEof always reports true.
        /// </summary>
        public override void sqlTableOpenRead(             int _id     ,
                                           string _query
        )
        {
        }
        public override void sqlTableOpenWrite(             int _id     ,
                                           string _query
        )
        {
            // The body runs only when this call returns true.
            if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10148) ) {
                if( FOnSQLExecute != null )
				{
					FOnSQLExecute( _query ) ;
				}
                    // A new command is created for an empty slot; an existing one is reused with
                    // its parameters cleared, so sqlTableCreateParam must add them again.
                    if( FTableCommands       [ _id ] == null )
			{
				FTableCommands       [ _id ] = FConnection .CreateCommand() ;
				FTableCommands       [ _id ].Parameters.Clear() ;
				FTableCommands       [ _id ].CommandType = System.Data.CommandType.Text ;
				FTableCommands       [ _id ].CommandText = _query ;
			}
			else
			{
				FTableCommands       [ _id ].Parameters.Clear() ;
				FTableCommands       [ _id ].CommandType = System.Data.CommandType.Text ;
				FTableCommands       [ _id ].CommandText = _query ;
			}
            }
        }
        /// <summary>
        /// Unlike sqlTableOpenWrite, this leaves an existing command and its parameters untouched,
        /// so repeated appends reuse one prepared statement, and only the first query text is kept.
        /// </summary>
        public override void sqlTableAppend(             int _id     ,
                                           string _query
        )
        {
                if( FOnSQLExecute != null )
				{
					FOnSQLExecute( _query ) ;
				}
                    if( FTableCommands       [ _id ] == null )
			{
				FTableCommands       [ _id ] = FConnection .CreateCommand() ;
				FTableCommands       [ _id ].Parameters.Clear() ;
				FTableCommands       [ _id ].CommandType = System.Data.CommandType.Text ;
				FTableCommands       [ _id ].CommandText = _query ;
			}
        }
        public override bool sqlTablePrepared(             int _id
        )
        {
            // A table counts as prepared while its command slot is not null.
            return ( FTableCommands       [ _id ] != null ) ;
        }
        public override void sqlQueryOpen(             string _query  ,
                                           int _cursor
        )
        {
            // The body runs only when this call returns true.
            if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10152) ) {
            var ___dummyResult = this.canProceed(
            );
            if( !___dummyResult )
                return;
                    string query = _query ;
                    // Closing first releases the previous reader and command on this cursor and
                    // resets its EOF, schema and geometry state.
                    sqlQueryClose( _cursor ) ;
				if( FOnSQLExecute != null )
				{
					FOnSQLExecute( query ) ;
				}
                    FCursors  [ _cursor ].FSqlCommand = FConnection .CreateCommand() ;
                    FCursors  [ _cursor ].FSqlCommand.CommandType = System.Data.CommandType.Text ;
                    FCursors  [ _cursor ].FSqlCommand.CommandText = query ;
                    // values given by sqlQuerySetParam for this query
                    foreach( T_queryParam qp in takeQueryParams( _cursor ) )
                    {
                        // Each queued value becomes one provider-specific parameter with the
                        // queued name.
                        System.Data.Common.DbParameter prm = FCursors  [ _cursor ].FSqlCommand.CreateParameter() ;
                        prm.ParameterName = qp.Name ;
                        // A null ADO.NET parameter value is not treated as SQL NULL, so
                        // DBNull.Value is used instead.
                        prm.Value = qp.Value ?? System.DBNull.Value ;
                        FCursors  [ _cursor ].FSqlCommand.Parameters.Add( prm ) ;
                    }
                    // The query runs inside the current transaction, or outside any transaction
                    // when FTransaction is null.
                    FCursors  [ _cursor ].FSqlCommand.Transaction = FTransaction  ;
                    if( FCursors  [ _cursor ].FSqlCommand.Connection.State != System.Data.ConnectionState.Open )
			{
				FConnection .Open() ;
			}
                    // Executes the command and reads the first row, so the cursor is ready for the
                    // field getters and sqlQueryEof right after opening.
                    sqlQueryMoveFirst( _cursor ) ;
            }
        }
        public override void sqlQueryReset(             int _cursor
        )
        {
        }
        public override void sqlExec(         string _command
        )
        {
            var ___dummyResult = this.canProceed(
            );
            if( !___dummyResult )
                return;
            // An empty command returns without notifying the listener or touching the connection.
            if( __Global.IsStringEmpty( _command ) )
			{
				return ;
			}
            if( FOnSQLExecute != null )
			{
				FOnSQLExecute( _command ) ;
			}
            System.Data.Common.DbCommand cmd = FConnection .CreateCommand() ;
            cmd.CommandText = _command ;
            // The timeout is raised tenfold; with a provider default of 30 seconds this gives 300.
            // The command is not attached to FTransaction.
            cmd.CommandTimeout = cmd.CommandTimeout * 10 ;
			try
			{
				cmd.ExecuteNonQuery() ;
			}
			finally
			{
				// The finally block frees the command whether or not the execution threw.
				object obj = cmd ;
				__Global.FreeObject( ref obj ) ;
				cmd = (System.Data.Common.DbCommand)obj ;
			}
        }
        public override void sqlQueryMoveFirst(             int _cursor
        )
        {
            var ___dummyResult = this.canProceed(
            );
            if( !___dummyResult )
                return;
            // Runs the query only when the cursor has no reader, so a second call on an open
            // cursor neither executes it again nor rewinds it.
            if( FCursors  [ _cursor ].FSqlDataReader == null )
			{
				FCursors  [ _cursor ].FSqlDataReader = FCursors  [ _cursor ].FSqlCommand.ExecuteReader() ;
				sqlQueryMoveNext( _cursor ) ;
			}
        }
        public override void sqlQueryMoveNext(             int _cursor
        )
        {
            var ___dummyResult = this.canProceed(
            );
            if( !___dummyResult )
                return;
            // Needs a reader from sqlQueryMoveFirst; when Read finds no further row, EOF becomes
            // true.
            FCursors  [ _cursor ].FSqlDataReaderEof = ! FCursors  [ _cursor ].FSqlDataReader.Read() ;
        }
        public override bool sqlQueryEof(             int _cursor
        )
        {
            return FCursors  [ _cursor ].FSqlDataReaderEof ;
        }
        public override bool sqlTableEof(             int _id
        )
        {
            // Always true, because this driver reads no rows through tables.
            return true ;
        }
        public override int sqlQueryGetFieldIndex(             string _name   ,
                                           int _cursor
        )
        {
            // Returns -1 when there is no reader or no column matches. When the guard call below
            // returns true, the search is skipped and 0 is returned.
            int result = default(int)                                                                ,
                i      = default(int)                                                                ,
                stop      = default(int)                                                                ;
            if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10156) ) {} else {
            if( FCursors  [ _cursor ].FSqlDataReader != null )
			{
				if( FCursors  [ _cursor ].FSqlSchemaTable == null )
				{
					// The schema table is loaded once per query and reused by later lookups and by
					// sqlQueryStructure.
					FCursors  [ _cursor ].FSqlSchemaTable = FCursors  [ _cursor ].FSqlDataReader.GetSchemaTable() ;
				}
				result = -1;
				i        = 0 ;
				// The loop covers indexes 0 to FieldCount-1: with 3 fields, stop becomes 2 and
				// then 3, so i takes 0, 1 and 2. With no fields stop is -1, the loop is skipped
				// and the result stays -1.
				stop = FCursors  [ _cursor ].FSqlDataReader.FieldCount - 1 ;
				if( i <= stop )
				{
					stop++;
					do
					{
						// Compares _name with the column-name entry of schema row i, read under a
						// fixed key; the first match wins.
						if( 0 == LorlaRel.RTL.__Global.CompareText( FCursors  [ _cursor ].FSqlSchemaTable.Rows[ i ][ eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473290 ) ].ToString() , _name ) )
						{
							result = i ;
							break ;
						}
					}
					while( ++i != stop ) ;
				}
			}
			else
			{
				result = -1 ;
			}
            }
            return result                                                             ;
        }
        public override object sqlQueryGetField(             string _name   ,
                                           int _cursor
        )
        {
            try
			{
				// Returns Unassigned past the last row; a name the reader does not know throws,
				// and the catch turns that into Unassigned too.
				if( ! FCursors  [ _cursor ].FSqlDataReaderEof )
				{
					return FCursors  [ _cursor ].FSqlDataReader[ _name ] ;
				}
				else
				{
					return LorlaRel.RTL.__Global.Unassigned() ;
				}
			}
			catch( Exception )
			{
				return LorlaRel.RTL.__Global.Unassigned() ;
			}
        }
        public override object sqlQueryGetFieldById(             int _id        ,
                                           int _cursor
        )
        {
            object result;
            result = LorlaRel.RTL.__Global.Unassigned();
            // A negative index, such as the -1 from a failed sqlQueryGetFieldIndex, gives
            // Unassigned without reading the cursor.
            if( _id < 0 )
				return result ;
			try
			{
				if( ! FCursors  [ _cursor ].FSqlDataReaderEof )
				{
					result = FCursors  [ _cursor ].FSqlDataReader[ _id ] ;
				}
				else
				{
					result = LorlaRel.RTL.__Global.Unassigned() ;
				}
			}
			catch( Exception )
			{
				result = LorlaRel.RTL.__Global.Unassigned() ;
			}
            return result                                                             ;
        }
        public override object sqlTableGetField(             int _id        ,
                                           string _name
        )
        {
            // Always Unassigned, since table reads are not supported.
            object result;
            result = LorlaRel.RTL.__Global.Unassigned();
            return result                                                             ;
        }
        public override void sqlTableSetField(             int _id        ,
                                           string _name     ,
                                           object _val      ,
                                           int _defSize
        )
        {
            // The body runs only when this call returns false.
            if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10160) ) {} else {
            string s;
            // Does nothing for an empty name or an unprepared table.
            if( __Global.IsStringEmpty( _name ) || ( FTableCommands       [ _id ] == null ) )
			{
				return ;
			}
            // The prefixed name is tried first and the bare name is the fallback, so callers may
            // pass the name with or without the prefix.
            if( FTableCommands       [ _id ].Parameters.IndexOf( this.ParameterPrefix + _name ) >= 0 )
			{
				s = this.ParameterPrefix + _name ;
			}
			else
			{
				s = _name ;
			}
            // Null or empty variant values are stored as DBNull, so they reach the database as SQL
            // NULL.
            if( LorlaRel.RTL.__Global.VarIsNull( _val ) || LorlaRel.RTL.__Global.VarIsEmpty( _val ) )
			{
				FTableCommands       [ _id ].Parameters[ s ].Value = System.DBNull.Value ;
			}
			else
			{
				FTableCommands       [ _id ].Parameters[ s ].Value = _val        ;
			}
            }
        }
        public override object sqlGetBindedField(             int _field        ,
                                           bool _rebindFields
               ,
                                           int _cursor
        )
        {
            // The rebind flag is ignored; the field is read by index from the current row.
            return sqlQueryGetFieldById( _field, _cursor );
        }
        public override void sqlQueryStructure(         string    _tableName,
                                           string    _uidName  ,
                                           DRAROVEL_OnLayerAddField  _OnAddField
        )
        {
            // The body runs only when this call returns false. It works on cursor 0 only, the
            // cursor the constructor opens.
            if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10164) ) {} else {
            int i,
                dataFieldsCount                           ;
            if( FCursors  [ 0 ].FSqlDataReader != null )
			{
				// With no reader the column count is 0, so nothing is reported.
				dataFieldsCount        = FCursors  [ 0 ].FSqlDataReader.FieldCount ;
			}
			else
			{
				dataFieldsCount        = 0 ;
			}
            for( i = 0; i <= dataFieldsCount - 1; i++ )
			{
				if( FCursors  [ 0 ].FSqlSchemaTable == null )
				{
					FCursors  [ 0 ].FSqlSchemaTable = FCursors  [ 0 ].FSqlDataReader.GetSchemaTable() ;
				}
				// Name, size, precision and scale are read from the schema row under fixed keys
				// and converted from their string forms.
				string FName      = FCursors  [ 0 ].FSqlSchemaTable.Rows[ i ][ eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473314 ) ].ToString() ;
				int    FSize      = LorlaRel.RTL.__Global.StrToInt( FCursors  [ 0 ].FSqlSchemaTable.Rows[ i ][ eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473338 ) ].ToString() ) ;
				int    FPrecision = LorlaRel.RTL.__Global.StrToInt( FCursors  [ 0 ].FSqlSchemaTable.Rows[ i ][ eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473362 ) ].ToString() ) ;
				int    FScale      = LorlaRel.RTL.__Global.StrToInt( FCursors  [ 0 ].FSqlSchemaTable.Rows[ i ][ eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473398 ) ].ToString() ) ;
				// A scale of 255 is reported as 0.
				if( FScale == 255 )
				{
					FScale        = 0 ;
				}
                DRAROVEL_DataType fieldType;
                Type fv = FCursors  [ 0 ].FSqlDataReader.GetFieldType( i );
                // Maps the CLR type code of the column to a driver data type; for example, Decimal
                // and UInt32 both become integers, and Object becomes the object type.
                switch( Type.GetTypeCode( fv ) )
				{
					case TypeCode.Boolean  :
					{
						fieldType = DRAROVEL_DataType.gisDataTypeBoolean;
						break;
					}
					case TypeCode.Char     :
					case TypeCode.String     :
					{
						fieldType = DRAROVEL_DataType.gisDataTypeString;
						break;
					}
					case TypeCode.SByte    :
					case TypeCode.Byte     :
					case TypeCode.Int16    :
					case TypeCode.UInt16   :
					{
						fieldType = DRAROVEL_DataType.gisDataTypeSmallInt;
						break;
					}
					case TypeCode.Int32    :
					case TypeCode.UInt32   :
					case TypeCode.Decimal  :
					{
						fieldType = DRAROVEL_DataType.gisDataTypeInteger;
						break;
					}
					case TypeCode.Int64    :
					case TypeCode.UInt64   :
					{
						fieldType = DRAROVEL_DataType.gisDataTypeLargeInt;
						break;
					}
					case TypeCode.Single   :
					case TypeCode.Double   :
					{
						fieldType = DRAROVEL_DataType.gisDataTypeFloat;
						break;
					}
					case TypeCode.DateTime :
					{
						fieldType = DRAROVEL_DataType.gisDataTypeDateTime;
						break;
					}
					case TypeCode.Object   :
					{
						fieldType = DRAROVEL_DataType.gisDataTypeObject;
						break;
					}
					default                :
					{
						fieldType = DRAROVEL_DataType.gisDataTypeUnknown;
						break;
					}
				}
				// Only columns still unknown after the type-code switch are compared against
				// byte[] and a set of types looked up by handle.
				if( fieldType == DRAROVEL_DataType.gisDataTypeUnknown )
				{
					if( fv.Equals( typeof( System.Byte[] ) ) || fv.Equals( Type.GetTypeFromHandle( eB5H6EOjMBqW3SU7iM.eRUKE9oZtd5xlEE9Xg.e53w34m968awCm9P85taUZe(16777689 ) ) ) )
					{
						fieldType = DRAROVEL_DataType.gisDataTypeBlob;
					}
					else if( fv.Equals( Type.GetTypeFromHandle( eB5H6EOjMBqW3SU7iM.eRUKE9oZtd5xlEE9Xg.e53w34m968awCm9P85taUZe(16777690 ) ) ) )
					{
						fieldType = DRAROVEL_DataType.gisDataTypeUnknown;
					}
					else if( fv.Equals( Type.GetTypeFromHandle( eB5H6EOjMBqW3SU7iM.eRUKE9oZtd5xlEE9Xg.e53w34m968awCm9P85taUZe(16777691 ) ) ) )
					{
						fieldType = DRAROVEL_DataType.gisDataTypeBoolean;
					}
					else if( fv.Equals( Type.GetTypeFromHandle( eB5H6EOjMBqW3SU7iM.eRUKE9oZtd5xlEE9Xg.e53w34m968awCm9P85taUZe(16777692 ) ) ) )
					{
						fieldType = DRAROVEL_DataType.gisDataTypeDateTime;
					}
					else if( fv.Equals( Type.GetTypeFromHandle( eB5H6EOjMBqW3SU7iM.eRUKE9oZtd5xlEE9Xg.e53w34m968awCm9P85taUZe(16777693 ) ) ) )
					{
						fieldType = DRAROVEL_DataType.gisDataTypeInteger;
					}
					else if( fv.Equals( Type.GetTypeFromHandle( eB5H6EOjMBqW3SU7iM.eRUKE9oZtd5xlEE9Xg.e53w34m968awCm9P85taUZe(16777694 ) ) ) ||
						fv.Equals( Type.GetTypeFromHandle( eB5H6EOjMBqW3SU7iM.eRUKE9oZtd5xlEE9Xg.e53w34m968awCm9P85taUZe(16777695 ) ) ) )
					{
						fieldType = DRAROVEL_DataType.gisDataTypeFloat;
					}
					else if( fv.Equals( Type.GetTypeFromHandle( eB5H6EOjMBqW3SU7iM.eRUKE9oZtd5xlEE9Xg.e53w34m968awCm9P85taUZe(16777696 ) ) ) ||
						fv.Equals( Type.GetTypeFromHandle( eB5H6EOjMBqW3SU7iM.eRUKE9oZtd5xlEE9Xg.e53w34m968awCm9P85taUZe(16777697 ) ) ) )
					{
						fieldType = DRAROVEL_DataType.gisDataTypeSmallInt;
					}
					else if( fv.Equals( Type.GetTypeFromHandle( eB5H6EOjMBqW3SU7iM.eRUKE9oZtd5xlEE9Xg.e53w34m968awCm9P85taUZe(16777698 ) ) ) )
					{
						fieldType = DRAROVEL_DataType.gisDataTypeInteger;
					}
					else if( fv.Equals( Type.GetTypeFromHandle( eB5H6EOjMBqW3SU7iM.eRUKE9oZtd5xlEE9Xg.e53w34m968awCm9P85taUZe(16777699 ) ) ) )
					{
						fieldType = DRAROVEL_DataType.gisDataTypeLargeInt;
					}
					else if( fv.Equals( Type.GetTypeFromHandle( eB5H6EOjMBqW3SU7iM.eRUKE9oZtd5xlEE9Xg.e53w34m968awCm9P85taUZe(16777700 ) ) ) )
					{
						fieldType = DRAROVEL_DataType.gisDataTypeFloat;
					}
					else if( fv.Equals( Type.GetTypeFromHandle( eB5H6EOjMBqW3SU7iM.eRUKE9oZtd5xlEE9Xg.e53w34m968awCm9P85taUZe(16777701 ) ) ) )
					{
						fieldType = DRAROVEL_DataType.gisDataTypeString;
					}
				}
				if( fieldType == DRAROVEL_DataType.gisDataTypeString )
				{
					// A string column whose reported size reaches int.MaxValue is reported with
					// size 1999.
					if( FSize >= int.MaxValue )
					{
						FSize      = 1999 ;
					}
				}
				// Only string, integer, float, boolean and date columns reach the callback;
				// object, blob and unknown columns are left out.
				switch( fieldType )
				{
					case DRAROVEL_DataType.gisDataTypeString :
					{
						_OnAddField.Invoke(
							_uidName, FName,
							DRAROVEL_FieldType.gisFieldTypeString, FSize, 0, true, 0
						) ;
						break;
					}
					case DRAROVEL_DataType.gisDataTypeSmallInt :
					case DRAROVEL_DataType.gisDataTypeInteger  :
					case DRAROVEL_DataType.gisDataTypeLargeInt :
					{
						// Integer columns are reported with the reader's precision and scale, not
						// with its size.
						_OnAddField.Invoke(
							_uidName, FName,
							DRAROVEL_FieldType.gisFieldTypeNumber, FPrecision, FScale, true, 0
						) ;
						break;
					}
					case DRAROVEL_DataType.gisDataTypeFloat    :
					{
						_OnAddField.Invoke(
							_uidName, FName,
							DRAROVEL_FieldType.gisFieldTypeFloat, FPrecision, FScale, true, 0
						) ;
						break;
					}
					case DRAROVEL_DataType.gisDataTypeBoolean :
					{
						_OnAddField.Invoke(
							_uidName, FName,
							DRAROVEL_FieldType.gisFieldTypeBoolean, 0, 0, true, 0
						) ;
						break;
					}
					case DRAROVEL_DataType.gisDataTypeDateTime :
					{
						_OnAddField.Invoke(
							_uidName, FName,
							DRAROVEL_FieldType.gisFieldTypeDate           , 0, 0, true, 0
						) ;
						break;
					}
				}
			}
            }
        }
        public override int sqlQueryNameGEOUID(         string _field   ,
                                           string _fieldEx  ,
                                           int _cursor
        )
        {
            // Returns 1 when the field is missing from the result and 0 when it is present.
            return ( sqlQueryGetFieldIndex( _field, _cursor ) < 0 ) ? 1 : 0;
        }
        public override object sqlQueryGetGEOUID(         string _field  ,
                                           int _cursor
        )
        {
            try
			{
				// Values that cannot be read come back as Unassigned from sqlQueryGetField; -1 is
				// returned only for exceptions that escape it.
				return sqlQueryGetField( _field, _cursor );
			}
			catch( Exception )
			{
				return -1                                                                 ;
			}
        }
        public override object sqlQueryGetGEOUID(         int _index        ,
                                           int _cursor
        )
        {
            try
			{
				// Reads the identifier by column index; -1 is returned only for exceptions that
				// escape sqlQueryGetFieldById.
				return sqlQueryGetFieldById( _index, _cursor ) ;
			}
			catch( Exception )
			{
				return -1                                                                 ;
			}
        }
        public override object sqlQueryGetSHAPETYPE(             string _field  ,
                                           int _cursor
        )
        {
            try
			{
				// Reads the shape type from the named column of the current row, with -1 for
				// exceptions that escape the lookup.
				return sqlQueryGetField( _field, _cursor );
			}
			catch( Exception )
			{
				return -1 ;
			}
        }
        public override object sqlQueryGetXMIN(             string _field  ,
                                           int _cursor
        )
        {
            try
			{
				// Reads the minimum X from the named column of the current row, with -1 for
				// exceptions that escape the lookup.
				return sqlQueryGetField( _field, _cursor );
			}
			catch( Exception )
			{
				return -1 ;
			}
        }
        public override object sqlQueryGetYMIN(             string _field  ,
                                           int _cursor
        )
        {
            try
			{
				// Reads the minimum Y from the named column of the current row, with -1 for
				// exceptions that escape the lookup.
				return sqlQueryGetField( _field, _cursor );
			}
			catch( Exception )
			{
				return -1 ;
			}
        }
        public override object sqlQueryGetGeomVAR(         string _field         ,
                                           string _fieldEx       ,
                                           int _cursor        ,
                                           bool _forceValue = false
        )
        {
            object res;
            // A non-empty _fieldEx takes precedence over _field.
            if( __Global.IsStringEmpty( _fieldEx ) )
			{
				res = sqlQueryGetField( _field, _cursor ) ;
			}
			else
			{
				res = sqlQueryGetField( _fieldEx, _cursor ) ;
			}
            return res                                                                ;
        }
        public override System.IO.Stream sqlQueryGetBlob(         string _name  ,
                                           int _cursor
        )
        {
            // A missing or non-binary value gives a null array, and the stream is then written
            // with length 0.
            byte[] fv = sqlQueryGetField( _name, _cursor ) as System.Byte[];

            System.IO.Stream result = new DRAROVEL_MemoryStream();
            result.WriteBuffer( fv, fv != null ? fv.Length : 0 );
            // The stream is rewound so the caller reads from the start.
            result.Position = 0 ;
            return result                                                             ;
        }
        public override byte[] sqlQueryGetGeomPtr(         string _field         ,
                                           int _cursor        ,
                                           ref int _size
        )
        {
            byte[] result;
            result = null;
            // This overload always returns null with size -1.
            _size = -1;
            return result                                                             ;
        }
        public override DRAROVEL_Bytes sqlQueryGetGeomPtr(         string _field         ,
                                           string _fieldEx       ,
                                           int _cursor        ,
                                           ref int _size
        )
        {
            // Reads only _field; _fieldEx is not used.
            byte[] val = sqlQueryGetField( _field, _cursor ) as System.Byte[];
            DRAROVEL_Bytes result = new DRAROVEL_Bytes( val, 0 );
            // A null or non-binary value gives size 0. The DRAROVEL_Bytes wrapper is still created
            // around the null array.
            _size = val != null ? val.Length : 0;
            return result                                                             ;
        }
        public override object sqlQueryGetGeomObj(         string _field  ,
                                           int _cursor
        )
        {
            // The geometry column index is looked up once per query and reused for later rows
            // until sqlQueryClose resets it.
            if( FCursors  [ _cursor ].FSqlGeometryFieldId == 0 )
			{
				FCursors  [ _cursor ].FSqlGeometryFieldId = sqlQueryGetFieldIndex( _field, _cursor ) ;
			}
            return sqlQueryGetFieldById( FCursors  [ _cursor ].FSqlGeometryFieldId, _cursor ) ;
        }
        public override void sqlTableSetGeometry(             int _id        ,
                                           string _name     ,
                                           object _data     ,
                                           DRAROVEL_MemoryStream _blob
        )
        {
            // The body runs only when this call returns true.
            if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10168) ) {
                if( __Global.IsStringEmpty( _name ) || ( FTableCommands       [ _id ] == null ) )
			{
				return ;
			}
                string s;
                // The prefixed name is tried first, then the bare name, as in sqlTableSetField.
                if( FTableCommands       [ _id ].Parameters.IndexOf( this.ParameterPrefix + _name ) >= 0 )
			{
				s     = this.ParameterPrefix + _name ;
			}
			else
			{
				s     = _name ;
			}
                try
				{
					// The parameter size is taken from the array length, so a 120-byte array gives
					// Size 120; data that is null or not an array throws here.
					FTableCommands       [ _id ].Parameters[ s ].Size = ((Array)_data).Length ;
					FTableCommands       [ _id ].Parameters[ s ].Value = _data                    ;
				}
				catch( Exception ex )
				{
					// The exception is stored for GetLastErrorMessage instead of being passed to
					// the caller.
					FLastError =ex.Message                    ;
					// The fallback writes to the same parameter name that was chosen above.
					FTableCommands       [ _id ].Parameters[ s ].Value = System.DBNull.Value ;
				}
            }
        }
        public override void sqlTableSetGeometry(             int _id        ,
                                           string _name     ,
                                           object _data
        )
        {
            // Does nothing for an empty name or an unprepared table.
            if( __Global.IsStringEmpty( _name ) || ( FTableCommands       [ _id ] == null ) )
			{
				return ;
			}
            try
			{
				// Unlike the four-argument overload, this one always uses the prefixed parameter
				// name.
				FTableCommands       [ _id ].Parameters[ this.ParameterPrefix + _name ].Value = _data ;
			}
			catch( Exception ex )
			{
				FLastError =ex.Message                    ;
				// On failure the error is kept and the parameter gets a null SQL Server geometry
				// value instead of DBNull.
				FTableCommands       [ _id ].Parameters[ this.ParameterPrefix + _name ].Value = Microsoft.SqlServer.Types.SqlGeometry.Null ;
			}
        }
        public override void sqlTableSetBlob(             int _id        ,
                                           string _name     ,
                                           object _data     ,
                                           DRAROVEL_MemoryStream _blob
        )
        {
            // The body runs only when this call returns true; the steps match the four-argument
            // sqlTableSetGeometry.
            if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10172) ) {
                if( __Global.IsStringEmpty( _name ) || ( FTableCommands       [ _id ] == null ) )
			{
				return ;
			}
                string s;
                if( FTableCommands       [ _id ].Parameters.IndexOf( this.ParameterPrefix + _name ) >= 0 )
			{
				s     = this.ParameterPrefix + _name ;
			}
			else
			{
				s     = _name ;
			}
                try
				{
					// The size comes from the array length; data that is not an array throws, and
					// the catch stores DBNull.
					FTableCommands       [ _id ].Parameters[ s ].Size = ((Array)_data).Length ;
					FTableCommands       [ _id ].Parameters[ s ].Value = _data                    ;
				}
				catch( Exception ex )
				{
					FLastError =ex.Message                    ;
					FTableCommands       [ _id ].Parameters[ s ].Value = System.DBNull.Value ;
				}
            }
        }
        /// <summary>
        /// Does nothing.
        /// </summary>
        public override void sqlQueryUnPrepareGetGeom(
        )
        {
        }
        public override int sqlBindField(
                                 string _field  ,
                                           int _cursor
        )
        {
            // Binding a field returns its column index, or -1 when it is not found.
            return sqlQueryGetFieldIndex( _field, _cursor );
        }
        /// <summary>
        /// Does nothing.
        /// </summary>
        public override void sqlUpdateStart(
                               string _table     ,
                                           string _tableEx
        )
        {
        }
        public override DRAROVEL_StringList sqlGetParams(
                                 int _idx
        )
        {
            // Always null.
            return null;
        }
        public override void sqlTableCreateParam(         int _id      ,
                                           string _name     ,
                                           DRAROVEL_DataType _type      ,
                                           DRAROVEL_SubDataType _subtype,
                                           int _size
        )
        {
            // The body runs only when this call returns false; an unprepared table is left
            // unchanged.
            if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10176) ) {} else {
            if( FTableCommands       [ _id ] == null )
			{
				return ;
			}
            // The parameter is created by the command, so it has the provider's own parameter
            // type.
            var param = FTableCommands       [ _id ].CreateParameter() ;
            switch( _type )
			{
				case DRAROVEL_DataType.gisDataTypeString   :
				{
					param.DbType = System.Data.DbType.String ;
					break;
				}
				case DRAROVEL_DataType.gisDataTypeSmallInt :
				{
					param.DbType = System.Data.DbType.Int16;
					break;
				}
				case DRAROVEL_DataType.gisDataTypeInteger  :
				{
					param.DbType = System.Data.DbType.Int32;
					break;
				}
				case DRAROVEL_DataType.gisDataTypeLargeInt :
				{
					// Large integers are bound as Decimal.
					param.DbType = System.Data.DbType.Decimal;
					break;
				}
				case DRAROVEL_DataType.gisDataTypeFloat    :
				{
					param.DbType = System.Data.DbType.Double;
					break;
				}
				case DRAROVEL_DataType.gisDataTypeBoolean  :
				{
					param.DbType = System.Data.DbType.Boolean;
					break;
				}
				case DRAROVEL_DataType.gisDataTypeDateTime :
				{
					param.DbType = System.Data.DbType.DateTime;
					break;
				}
				// For spatial values only SqlClient parameters get a UDT type name from the
				// subtype, and DbType keeps its default.
				case DRAROVEL_DataType.gisDataTypeGeometry :
				{
					switch( _subtype )
					{
						case DRAROVEL_SubDataType.gisSubDataTypeSqlGeography     :
						{
							if( param is System.Data.SqlClient.SqlParameter )
							{
								(param as System.Data.SqlClient.SqlParameter).UdtTypeName = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473426 ) ;
							}
							break;
						}
						case DRAROVEL_SubDataType.gisSubDataTypeSqlGeometry :
						{
							if( param is System.Data.SqlClient.SqlParameter )
							{
								( param as System.Data.SqlClient.SqlParameter ).UdtTypeName = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473448 ) ;
							}
							break;
						}
					}
					break;
				}
				case DRAROVEL_DataType.gisDataTypeMemo     :
				{
					// Memo values are bound as strings.
					param.DbType = System.Data.DbType.String ;
					break;
				}
				case DRAROVEL_DataType.gisDataTypeBlob     :
				{
					// After DbType.Binary is set, two provider type names are matched by their
					// full runtime type name, and a provider-specific type property is set through
					// reflection.
					param.DbType = System.Data.DbType.Binary;
					{
						Type pType = param.GetType() ;
						if( pType != null )
						{
							string pTName = pType.ToString() ;
							if( pTName == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473468 ) )
							{
								System.Reflection.PropertyInfo ppi = pType.GetProperty( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473548 ) ) ;
								if( ppi != null )
								{
									// For the first matching provider, a property looked up by
									// name is set to SqlDbType.Image.
									ppi.SetValue( param, System.Data.SqlDbType.Image, null ) ;
								}
							}
							else
							{
								if( pTName == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473570 ) )
								{
									System.Reflection.PropertyInfo ppi = pType.GetProperty( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473654 ) ) ;
									if( ppi != null )
									{
										pType       = ppi.PropertyType ;
										// For the second, the property's enum type is read and a
										// value parsed from a fixed name is assigned.
										ppi.SetValue( param,Enum.Parse( pType, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473678 ) ), null ) ;
									}
								}
							}
						}
					}
					break;
				}
			}
            // The name is used exactly as given; the set methods look the parameter up by the
            // prefixed name first and the bare name second.
            param.ParameterName = _name ;
            // The start value depends on the subtype alone, whatever _type is: spatial subtypes
            // get the matching SQL Server null, and all others get DBNull.
            if( _subtype == DRAROVEL_SubDataType.gisSubDataTypeSqlGeometry )
			{
				param.Value = Microsoft.SqlServer.Types.SqlGeometry.Null ;
			}
			else
			if( _subtype == DRAROVEL_SubDataType.gisSubDataTypeSqlGeography )
			{
				param.Value = Microsoft.SqlServer.Types.SqlGeography.Null ;
			}
			else
			{
				param.Value = System.DBNull.Value ;
			}
			FTableCommands       [ _id ].Parameters.Add( param ) ;
            }
        }
        public override void sqlBuild(         string _path   ,
                                           DRAROVEL_Extent _extent   ,
                                           DRAROVEL_ShapeType _type,
                                           string         _storage,
                                           string _layerName
        )
        {
            // The body runs only when this call returns true. It writes a layer configuration file
            // and creates a companion database file next to it.
            if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10180) ) {
                if( __Global.IsStringEmpty( _path ) )
			{
				return ;
			}
                // Empty paths, embedded SQL paths and existing files all return early, so an
                // existing configuration is never overwritten.
                if( __Global.IsEmbeddedSQLPath( _path ) )
			{
				return ;
			}
                string pth       = __Global.GetPathAbsolute( "", _path )                        ;
                if( __Global.SafeFileExists( pth ) )
			{
				return ;
			}
                string layerName = _layerName                                               ;
                // Without a layer name, the file name without directory or extension is used, so a
                // path ending in roads plus an extension gives roads.
                if( __Global.IsStringEmpty( layerName ) )
			{
				layerName = __Global.GetFileName( __Global.GetPathNoExt( _path ) ) ;
			}
                string tableName = __Global.CanonicalSQLName( layerName )                          ;
                // The database is created in the configuration file's directory under a name built
                // from two fixed parts, and the value returned is written into the configuration.
                string iniFile   = __Global.CreateMSJET(
                                           __Global.GetFilePath( pth ) + 
                                           eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473690 ) + 
                                           eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473696 )
                );
                DRAROVEL_Ini ini = new DRAROVEL_Ini( null, _path );
                try
				{
					// Five fixed keys are written in one fixed section: the storage, the table
					// name, a fixed value, the database path and another fixed value.
					ini.Section = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473720) ;
					ini.WriteString( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473752) , _storage           , "" ) ;
					ini.WriteString( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473770) , tableName         , "" ) ;
					ini.WriteString( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473784) , 
						eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473802), "" ) ;
					ini.WriteString( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473816) , iniFile          , "" ) ;
					ini.WriteString( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473832) , 
						eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473852), "" ) ;
				}
				finally
				{
					// The file is saved and the ini object freed even when one of the writes
					// throws.
					ini.Save() ;
					object obj = ini ;
					__Global.FreeObject( ref obj ) ;
					ini = (DRAROVEL_Ini)obj ;
				}
            }
        }
        public override bool sqlQueryGeometryIsText(
                                 int _cursor
        )
        {
            // Geometry is never returned as text by this driver.
            return false;
        }
        public override void cursorOpen(
                     int _cursor
        )
        {
            // The array grows only when needed: opening cursor 2 on a one-slot array gives it
            // length 3, and lower slots are kept.
            if( this.canProceed( ) )
				if( _cursor >= ( FCursors != null ? FCursors.Length : 0 ) )
					LorlaRel.RTL.__Global.SetLength( ref FCursors  , _cursor + 1 ) ;
            // The slot is marked in use and its command reference dropped; a previous command in
            // that slot is not freed here.
            FCursors  [ _cursor ].FCurInUse = true ;
            FCursors  [ _cursor ].FSqlCommand = null ;
        }
        public override void cursorClose(                     int _cursor
        )
        {
            // The body runs only when this call returns true.
            if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10184) ) {
                this.sqlQueryClose( _cursor ) ;
                FCursors  [ _cursor ].FCurInUse = false ;
                object obj = FCursors  [ _cursor ].FSqlCommand ;
                __Global.FreeObject( ref obj ) ;
                FCursors  [ _cursor ].FSqlCommand = (System.Data.Common.DbCommand)obj ;
                int i;
                // Walks down from the end and cuts the array at each unused slot, stopping at the
                // first one in use: with length 3, slot 0 in use and slots 1 and 2 free, the
                // length becomes 1; when all are free it becomes 0.
                for( i = ( FCursors  != null ? FCursors.Length : 0 ) - 1; i >= 0; i--  )
                    if( !FCursors  [ i ].FCurInUse )
                        LorlaRel.RTL.__Global.SetLength( ref FCursors  , i ) ;
                    else
                        break;
            }
        }
        protected override void doDestroy(
        )
        {
            // Disconnects first, then closes cursor 0, then runs the base cleanup.
            sqlDisconnect();
            cursorClose( 0 );
            base.doDestroy();
        }
    #endregion overrides

    #region public
        public DRAROVEL_DbAdoNet()
        {
			ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
            // Three table command slots, so table ids 0 to 2.
            FTableCommands = new System.Data.Common.DbCommand[3];
            FParameterPrefix = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(473890) ;
            FConnection = null ;
            // Cursor 0 is opened here, which sqlQueryStructure relies on.
            cursorOpen( 0 ) ;
            // Code page 65001 is UTF-8.
            FiCodePage = 65001 ;
        }

        public override bool InitializeProvider()
        {
            // Adds nothing to the base initialization and passes its result through.
            bool result = base.InitializeProvider();

            return result;
        }

        public override void FinalizeProvider()
        {
            // Adds nothing to the base cleanup.
            base.FinalizeProvider();
        }


        public override string GetLastErrorMessage()
        {
            // Returns the message of the last caught geometry or blob error; it stays set after
            // later successful calls.
            return FLastError ;
        }
        public override DRAROVEL_DbAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }
        /// <summary>
        /// Factory descriptor for the driver: a single shared instance reports the driver type and
        /// creates new driver objects.
        /// </summary>
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        public class MetaClass : DRAROVEL_DbAbstract.MetaClass
        {
			/// <summary>
			/// Set once by the static constructor and returned by Instance and GetMetaClass.
			/// </summary>
			internal static readonly MetaClass fInstance;
			
            public MetaClass() : base()
			{
				ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
			}
			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}
			public override Type ActualType
			{
				get
				{
					// The concrete type this descriptor creates.
					return typeof(DRAROVEL_DbAdoNet);
				}
			}
			static MetaClass()
			{
				// Same public key token check as the driver class, with its own fixed argument and
				// expected string; a mismatch loops forever before the instance is created.
				if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT( Convert.ToBase64String( typeof(MetaClass).Assembly.GetName().GetPublicKeyToken() ), "Vte" ) != "m8wqoTUq2TjmTEjkivpvmEUZDsGq1tKMyWltU2PRZno=" )
				{
					while( true )
					{
						eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb();
					}
				}
				ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
				// There is a single shared MetaClass instance, which creates new DRAROVEL_DbAdoNet
				// objects through @new.
				fInstance = new MetaClass();
			}
            public override object @new()
            {
                // Each call returns a new driver, with its own table slots, cursor 0 and prefix,
                // and without a connection until sqlConnect is called.
                return new DRAROVEL_DbAdoNet();
            }
        }
    #endregion public
    }
}
