/*
 * Gives the GIS layer code SQLite access by loading a native SQLite library at run time and
 * calling its C functions through entry points stored in __Global. A connection comes from a
 * shared pool in sqlConnect. Reads go through numbered cursors, each holding one prepared
 * statement that is stepped row by row, with column names and mapped field types collected after
 * the first step. Writes go through a separate array of statements indexed by id: each is prepared
 * once, bound by named parameters and stepped in sqlTablePost, then finalized unless batch mode
 * keeps it for reset and reuse. Every native result code passes through rightRes, which turns a
 * failure into an exception.
 */
namespace LorlaRel.NDK 
{
	using System ;
	using System.IO ;
	using System.Windows.Forms ;
	using System.Drawing ;
	using SysDict = System.Collections.Generic.Dictionary <object, object> ;
	using LorlaRel.RTL ;

	//** 
	//  SQLite database access provider.
	public class DRAROVEL_DbSqlite : DRAROVEL_DbAbstract
	{
		/// <summary>
		/// State of one read cursor. It is kept by value in the cursorDB array, so every change is
		/// made through cursorDB[index]; a change to a local copy would be lost.
		/// </summary>
		public struct T_cursorDB_Sqlite
		{
			/// <summary>
			/// True from cursorOpen until cursorClose; cursorClose uses it to decide how far the
			/// array can be trimmed.
			/// </summary>
			public Boolean curInUse ;
			/// <summary>
			/// Native prepared-statement handle; IntPtr.Zero when nothing is prepared.
			/// </summary>
			public IntPtr  fStmt ;
			/// <summary>
			/// Result code of the last sqlite3_step. 0 means not stepped or closed, and sqlQueryEof
			/// treats 0 like SQLITE_DONE; sqlQueryClose finalizes only when this is non-zero.
			/// </summary>
			public Int32   fStmtRC ;
			/// <summary>
			/// One entry per result column, filled by getColumnProperties with the mapped type
			/// code, declared name, size and precision.
			/// </summary>
			public T_fStmtCT_Sqlite [] fStmtCT ; // columns data
			/// <summary>
			/// Column names in result order, so IndexOf on this list gives the column index passed
			/// to the native column functions.
			/// </summary>
			public DRAROVEL_StringList fStmtCN ;// columns name
			/// <summary>
			/// Query text of the last successful open; opening the same text again rewinds the
			/// statement instead of preparing it anew.
			/// </summary>
			public String             oldQuery ;

			/// <summary>
			/// Cached column indexes for the uid, geometry, shape type, xmin and ymin reads; -1
			/// means not looked up yet, and getColumnProperties sets all of them back to -1 for
			/// each new query.
			/// </summary>
			public int fColUid ;
			public int fColGeom ;
			public int fColShpType ;
			public int fColXmin ;
			public int fColYmin ;
		} ;

		#region DLL connection

		// dll caller
		private void loadDll( String _path )
		{
			// Loads the library at _path and binds each SQLite entry point used in this class into
			// a shared __Global field; a failed load throws with the system error text appended to
			// the path.
			sqliteOpened = false ;

			// open handle for sqLite
			sqlite3    = __Global.LoadLibraryWithinHinstance( _path ) ;
			if ( sqlite3 == IntPtr.Zero )
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEMAPPING ), _path + "; " + __Global.SystemErrorMessage(), 0 );
			// Set as soon as the module handle exists, so FinalizeProvider knows there is a handle
			// to free.
			sqliteOpened = true ;

			// Each lookup by exported name stores a function address in the matching __Global
			// field; the addresses are usable only while the module stays loaded.
			BindDLLProc( ref __Global._sqlite3_openProc              , "sqlite3_open"               ) ;
			BindDLLProc( ref __Global._sqlite3_closeProc             , "sqlite3_close"              ) ;
			BindDLLProc( ref __Global._sqlite3_errmsgProc            , "sqlite3_errmsg"             ) ;
			BindDLLProc( ref __Global._sqlite3_prepareProc           , "sqlite3_prepare"            ) ;
			BindDLLProc( ref __Global._sqlite3_stepProc              , "sqlite3_step"               ) ;
			BindDLLProc( ref __Global._sqlite3_finalizeProc          , "sqlite3_finalize"           ) ;
			BindDLLProc( ref __Global._sqlite3_resetProc             , "sqlite3_reset"              ) ;
			BindDLLProc( ref __Global._sqlite3_execProc              , "sqlite3_exec"               ) ;
			BindDLLProc( ref __Global._sqlite3_column_countProc      , "sqlite3_column_count"       ) ;
			BindDLLProc( ref __Global._sqlite3_column_nameProc       , "sqlite3_column_name"        ) ;
			BindDLLProc( ref __Global._sqlite3_column_decltypeProc   , "sqlite3_column_decltype"    ) ;
			BindDLLProc( ref __Global._sqlite3_column_typeProc       , "sqlite3_column_type"        ) ;
			BindDLLProc( ref __Global._sqlite3_column_blobProc       , "sqlite3_column_blob"        ) ;
			BindDLLProc( ref __Global._sqlite3_column_bytesProc      , "sqlite3_column_bytes"       ) ;
			BindDLLProc( ref __Global._sqlite3_column_doubleProc     , "sqlite3_column_double"      ) ;
			BindDLLProc( ref __Global._sqlite3_column_textProc       , "sqlite3_column_text"        ) ;
			BindDLLProc( ref __Global._sqlite3_column_intProc        , "sqlite3_column_int"         ) ;
			BindDLLProc( ref __Global._sqlite3_column_int64Proc      , "sqlite3_column_int64"       ) ;
			BindDLLProc( ref __Global._sqlite3_clear_bindingsProc    , "sqlite3_clear_bindings"     ) ;
			BindDLLProc( ref __Global._sqlite3_bind_param_countProc  , "sqlite3_bind_parameter_count" ) ;
			BindDLLProc( ref __Global._sqlite3_bind_param_indexProc  , "sqlite3_bind_parameter_index" ) ;
			BindDLLProc( ref __Global._sqlite3_bind_param_nameProc   , "sqlite3_bind_parameter_name"  ) ;
			BindDLLProc( ref __Global._sqlite3_bind_blobProc         , "sqlite3_bind_blob"          ) ;
			BindDLLProc( ref __Global._sqlite3_bind_doubleProc       , "sqlite3_bind_double" ) ;
			BindDLLProc( ref __Global._sqlite3_bind_intProc          , "sqlite3_bind_int" ) ;
			BindDLLProc( ref __Global._sqlite3_bind_int64Proc        , "sqlite3_bind_int64" ) ;
			BindDLLProc( ref __Global._sqlite3_bind_nullProc         , "sqlite3_bind_null" ) ;
			BindDLLProc( ref __Global._sqlite3_bind_textProc         , "sqlite3_bind_text" ) ;
			BindDLLProc( ref __Global._sqlite3_bind_valueProc        , "sqlite3_bind_value" ) ;
		}

		private void freeDll()
		{
			// Frees the module and zeroes the handle, so a second call does nothing; none of the
			// bound __Global entry points may be called after this.
			if ( sqlite3 != IntPtr.Zero )
			{
				LorlaRel.RTL.__Global.FreeLibrary( sqlite3 ) ;
				sqlite3 = IntPtr.Zero ;
			}

			sqliteOpened = false ;
		}

		//** 
		//  Check result.
		//   _res - result
		//   _msg - eventual message
		private void rightRes( Int32 _res, String _msg )
		{
			// SQLITE_OK returns at once; any other code, SQLITE_ROW and SQLITE_DONE included,
			// throws, which is why step results are checked against those two before this is
			// called.
			if ( _res == __Global.SQLITE_OK ) return ;

			// The connection's own error text is preferred; _msg is used only when that is empty,
			// for example when no database handle is set and GetLastErrorMessage returns "".
			String res = GetLastErrorMessage() ;
			if ( __Global.IsStringEmpty( res ) )
				res = _msg ;

			throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_SERVER_ERROR ), res, 0 ) ;
		}

		//** 
		//  Retrieve name and field type of a statement column.
		//   _pos         - cursor number
		//   _columns     - column number
		//   _description - column name
		//   _type        - field type
		//   _name        - declared column type
		//   _size        - field size
		//   _prec        - field precision
		private void getColumnType( Int32 _pos, Int32 _columns,
							        ref String _description, ref Int32 _type, ref String _name, ref Int32 _size, ref Int32 _prec )
		{
			// Size and precision start at 0 and stay so for types with no size rule, such as BIT
			// or BLOB.
			_size = 0 ;
			_prec = 0 ;

			// get column name and type
			if ( IntPtr.Zero != cursorDB[ _pos ].fStmt )
			{
				// _type first takes SQLite's storage class of the value in the current row (1
				// integer, 2 float, 3 text, 4 blob, 5 null), and the internal codes reuse these
				// numbers. The checks below overwrite it only for a recognized declared type, so
				// an expression column with no declared type keeps the storage class of the row
				// read when the query was opened.
				_description = __Global.convertString( __Global._sqlite3_column_name( cursorDB[ _pos ].fStmt, _columns ) ) ;
				_type = __Global._sqlite3_column_type( cursorDB[ _pos ].fStmt, _columns ) ;
				_name = __Global.convertString( __Global._sqlite3_column_decltype( cursorDB[ _pos ].fStmt, _columns ) ) ;

				// The declared type is split at '(' and ')': the part before '(' is the type name
				// and the text between them is the size part. A type with no '(' keeps its whole
				// text as the name and has an empty size, which parseTypeInfo and
				// parsePrecisionInfo then replace with their defaults.
				int piL=  LorlaRel.RTL.__Global.Pos( ("(") , _name );
				int piR=  LorlaRel.RTL.__Global.Pos( (")") , _name );

				string fieldName ;
				string sizeName ;

				// Example: "NUMERIC(10,2)" gives fieldName "NUMERIC" and sizeName "10,2"; "double
				// precision" gives fieldName "DOUBLE PRECISION" and an empty sizeName. The name is
				// upper-cased and trimmed, so the matching below ignores case.
				if ( piL == __Global.StringFirst() - 1 )
				{
					fieldName = LorlaRel.RTL.__Global.Trim( LorlaRel.RTL.__Global.UpperCase( _name ) );
					sizeName = "" ;
				}
				else
				{
					fieldName = LorlaRel.RTL.__Global.Trim( LorlaRel.RTL.__Global.UpperCase( LorlaRel.RTL.__Global.Copy( _name , __Global.StringFirst(), piL-__Global.StringFirst() ) ) );
					sizeName = LorlaRel.RTL.__Global.Trim( LorlaRel.RTL.__Global.Copy( _name, piL + 1 ,piR - piL - 1) );
				}

				// A '(' left in the name splits off a qualifier into precName; that is why some
				// comparisons below test values ending in ')'.
				piL =  LorlaRel.RTL.__Global.Pos( ("(") , fieldName ) ;
				String precName ;
				if ( piL == __Global.StringFirst() - 1 )
				{
					precName = "" ;
				}
				else
				{
					precName = fieldName ;
					precName = LorlaRel.RTL.__Global.Trim( LorlaRel.RTL.__Global.Copy(precName, piL + 1, precName.Length )) ;
					fieldName  = LorlaRel.RTL.__Global.Copy(fieldName , __Global.StringFirst(),piL-__Global.StringFirst() ) ;
				}

				// boolean
				if ( fieldName == ( "BIT" )      ||
					 fieldName == ( "BOOL" )     ||
					 fieldName == ( "BOOLEAN" )  ||
					 fieldName == ( "LOGICAL" )  ||
					 fieldName == ( "YESNO" )
				   )
				{
					// Code 7 is boolean; its size stays 0.
					_type = 7;
				}
				// tiny integer
				else if ( fieldName == ( "TINYINT" )       ||
					   fieldName == ( "BYTE" )             ||
					   fieldName == ( "INT1" )             ||
					   fieldName == ( "UNSIGNED_TINY" )    ||
					   fieldName == ( "BYTEINT" )
					 )
				{
					// Each integer family maps to code 1 with a fixed size, here 3 and in the next
					// branches 5, 10 and 20, whatever size the declaration carries.
					_type = 1;
					_size = 3;
				}
				// small integer
				else if ( fieldName == ( "SMALLINT" )      ||
					   fieldName == ( "SMALLIINT" )        ||
					   fieldName == ( "UNSIGNED_SMALL" )   ||
					   fieldName == ( "INT2" )             ||
					   fieldName == ( "SHORT" )
					 )
				{
					_type = 1;
					_size = 5;
				}
				// integer
				else if ( fieldName == ( "INT" )           ||
					   fieldName == ( "INTEGER" )          ||
					   fieldName == ( "MEDIUMINT" )        ||
					   fieldName == ( "INT4" )             ||
					   fieldName == ( "COUNTER" )          ||
					   fieldName == ( "IDENT" )
					 )
				{
					_type = 1;
					_size = 10;
				}
				// big integer
				else if ( fieldName == ( "BIGINT" )        ||
					   fieldName == ( "UNSIGNED_BIG" )     ||
					   fieldName == ( "AUTOINCREMENT" )    ||
					   fieldName == ( "INT IDENTITY" )     ||
					   fieldName == ( "NUMERIC IDENTITY" ) ||
					   fieldName == ( "PRIMARY KEY" )      ||
					   fieldName == ( "INT8" )
					 )
				{
					_type = 1;
					_size = 20;
				}
				// float
				else if ( fieldName == ( "FLOAT" )         ||
					   fieldName == ( "REAL" )             ||
					   ( ( fieldName == ( "DOUBLE" ) || fieldName == ( "DOUBLE PRECISION" ) ) &&
					     ( __Global.IsStringEmpty( precName ) || precName == ( "PRECISION" ) ) )
					 )
				{
					// Floats default to size 20 and precision 8; "FLOAT(12,4)" gives size 12 and
					// precision 4, and a bare "REAL" keeps the defaults.
					parseTypeInfo( 20, 8, sizeName, ref _size, ref _prec ) ;
					_type = 2;
				}
				// numeric
				else if ( fieldName == ( "NUMERIC" )       ||
					   fieldName == ( "DECIMAL" )          ||
					   fieldName == ( "DEC" )              ||
					   fieldName == ( "NUM" )
					 )
				{
					// Numeric types become code 1 with the declared size; "DECIMAL(10,2)" gives
					// size 10 and precision 2, and a bare "NUMERIC" gives 10 and 0.
					parseTypeInfo( 10, 0, sizeName, ref _size, ref _prec ) ;
					_type = 1;
				}
				// money
				else if ( fieldName == ( "NUMBER" )        ||
					   fieldName == ( "MONEY" )            ||
					   fieldName == ( "SMALLMONEY" )       ||
					   fieldName == ( "CURRENCY" )
					 )
				{
					// Money types default to size 19 and precision 4.
					parseTypeInfo( 19, 4, sizeName, ref _size, ref _prec ) ;
					_type = 1;
				}
				// date
				else if ( fieldName == ( "DATE" )          ||
					   fieldName == ( "DATETIME" )         ||
					   fieldName == ( "SMALLDATETIME" )    ||
					   fieldName == ( "TIMESTAMP" )        ||
					   fieldName == ( "TIMESTAMP_N" )      ||
					   fieldName == ( "TIME" )
					 )
				{
					// Dates map to code 6 with size 10; sqlQueryGetFieldById reads them back as
					// text and parses it.
					_type = 6;
					_size = 10;
				}
				// string
				else if ( ( fieldName == ( "VARCHAR" ) || fieldName == ( "NVARCHAR" ) ) &&
					   __Global.IsStringEmpty( precName )
					 )
				{
					// "VARCHAR(50)" gives size 50 and a bare "VARCHAR" gives 255; a size text that
					// is not a number also falls back to 255.
					parsePrecisionInfo( 255, sizeName, ref _size ) ;
					_type = 3;
				}
				else if ( fieldName == ( "NVARCHAR2" )     ||
					   fieldName == ( "VARYING CHARACTER" ) ||
					   fieldName == ( "LPSTR" )            ||
					   ( ( fieldName == ( "CHARACTER" ) || fieldName == ( "NATIONAL CHARACTER" ) ) &&
					     precName == ( "VARYING" ) )
					 )
				{
					parsePrecisionInfo( 255, sizeName, ref _size ) ;
					_type = 3;
				}
				else if ( fieldName == ( "CHAR" )          ||
					   ( fieldName == ( "NCHAR" ) &&
					     ( precName == ( "BYTE" ) || precName == ( "CHAR" ) ) )
					 )
				{
					// CHAR defaults to one character.
					parsePrecisionInfo( 1, sizeName, ref _size ) ;
					_type = 3;
				}
				else if ( fieldName == ( "CHARACTER" )     ||
					   fieldName == ( "NATIONAL_CHAR" )    ||
					   ( fieldName == ( "VARCHAR2" ) &&
					     ( precName == ( "BYTE" )  || precName == ( "CHAR" )  ||
					       precName == ( "BYTE)" ) || precName == ( "CHAR)" ) ) ) ||
					   fieldName == ( "NATIONAL CHARACTER" )
					 )
				{
					parsePrecisionInfo( 255, sizeName, ref _size ) ;
					_type = 3;
				}
				else if ( fieldName == ( "STRING" )        ||
					   fieldName == ( "WSTRING" )          ||
					   fieldName == ( "LONGVARCHAR" )      ||
					   ( fieldName == ( "VARCHAR2" ) &&
					     ( __Global.IsStringEmpty( precName ) || precName == ( "MAX" ) ) )
					 )
				{
					// "VARCHAR2(100)" reaches this branch with an empty precName and gets size
					// 100; a bare VARCHAR2 or STRING gets 1999.
					parsePrecisionInfo( 1999, sizeName, ref _size ) ;
					_type = 3;
				}
				// blob
				else if ( fieldName == ( "BLOB" )          ||
					   fieldName == ( "IMAGE" )            ||
					   fieldName == ( "BINARY" )           ||
					   fieldName == ( "VARBINARY" )        ||
					   ( fieldName == ( "LONG" ) &&
					     ( precName == ( "RAW" ) || precName == ( "BINARY" ) ) ) ||
					   fieldName == ( "RAW" )              ||
					   fieldName == ( "LONGBLOB" )         ||
					   fieldName == ( "MEDIUMBLOB" )       ||
					   fieldName == ( "BYTEA" )
					 )
				{
					// Binary types keep size 0, are read back as byte arrays, and
					// sqlQueryStructure reports no field for them.
					_type = 4;
				}
				// text
				else if ( fieldName == ( "TEXT" )          ||
					   fieldName == ( "CLOB" )             ||
					   fieldName == ( "MEDIUMTEXT" )       ||
					   fieldName == ( "TINYTEXT" )         ||
					   fieldName == ( "LONGTEXT" )         ||
					   fieldName == ( "NTEXT" )            ||
					   ( fieldName == ( "NVARCHAR" ) &&
					     ( __Global.IsStringEmpty( precName ) || precName == ( "MAX" ) ) ) ||
					   fieldName == ( "MEMO" )             ||
					   fieldName == ( "XML" )              ||
					   fieldName == ( "NCLOB" )
					 )
				{
					// Long text types get code 3 with a fixed size of 1999, whatever size is
					// declared.
					_type = 3;
					_size = 1999;
				}
				else if ( fieldName == ( "UNIQUEIDENTIFIER" ) ||
					   fieldName == ( "GUID" )             ||
					   fieldName == ( "UUID" )             ||
					   fieldName == ( "JSON" )             ||
					   ( fieldName == ( "VARCHAR" ) &&
					     ( precName == ( "MAX" ) || precName == ( "MAX)" ) ) ) ||
					   ( fieldName == ( "LONG" ) && precName == ( "VARCHAR" ) ) ||
					   fieldName == ( "VARCHAR(40000)" )   ||
					   fieldName == ( "WKT" )              ||
					   fieldName == ( "GEOMETRY" )
					 )
				{
					// Identifier, JSON and geometry-text names are also read as strings of size
					// 1999.
					_type = 3;
					_size = 1999;
				}
				else if ( fieldName == ( "NOTE" )          ||
					   fieldName == ( "HYPERLINK" )        ||
					   fieldName == ( "CHARACTER LARGE OBJECT" )
					 )
				{
					// A declared name matched by none of these branches, such as "DATETIME2",
					// keeps the storage class read above, with size and precision 0.
					_type = 3;
					_size = 1999;
				}
			}
		}

		//** 
		//  Retrieve field types of the statement columns.
		// <param name="_pos"> cursor number</param>
		private void getColumnProperties( int _pos )
		{
			Int32  columns ;
			String name = null ;
			//Init counter for columns
			columns = __Global._sqlite3_column_count(cursorDB[_pos].fStmt);
			LorlaRel.RTL.__Global.SetLength(ref cursorDB[_pos].fStmtCT, columns);

			// reset fStmtColNames content whats left from previous read
			cursorDB[_pos].fStmtCN.Clear() ;

			//go el by el and collects descriptions
			int column = 0 ;
			// The loop runs for columns 0 to columns-1; with zero columns the guard skips it.
			int stepVar_0 = columns - 1;
			if (column <= stepVar_0)
			{
				int stepVar_1 = stepVar_0 + 1;
				do
				{
					// getColumnType writes the type data straight into the struct array entries
					// through ref, and the name comes back in the reused local.
					getColumnType(_pos,column,
									ref name,
									ref cursorDB[_pos].fStmtCT[column].dType,
									ref cursorDB[_pos].fStmtCT[column].dName,
									ref cursorDB[_pos].fStmtCT[column].dSize,
									ref cursorDB[_pos].fStmtCT[column].dPrec );

					// save the column name
					cursorDB[_pos].fStmtCN.Add( name );
					column++ ;
				}
				while(column != stepVar_1);
			}

			// Clearing the cached indexes makes the next uid, geometry, shape-type or extent read
			// look its column up again in the new result.
			cursorDB[_pos].fColUid = -1 ;
			cursorDB[_pos].fColGeom = -1 ;
			cursorDB[_pos].fColShpType = -1 ;
			cursorDB[_pos].fColXmin = -1 ;
			cursorDB[_pos].fColYmin = -1 ;
		}

		private void checkStmtHolder( int _index )
		{
			// Grows the array to hold _index; index 5 in an array of length 2 gives a new length
			// of 6. The array never shrinks, so existing ids stay valid.
			if ( _index >= stmtHolder.Length )
				LorlaRel.RTL.__Global.SetLength( ref stmtHolder, _index + 1 ) ;
		}
		#endregion

		#region SQL Statements

		public override void sqlConnect( DRAROVEL_Strings _sqlParameters )
		{
			// Cleared first, so the handle stays zero if the pool returns no connection.
			sqlDB = IntPtr.Zero ;
			String openFile = __Global.GetPathAbsolute( ("") , _sqlParameters.get_Values( ( "Database" ) ) );

			// The Host, User and Password values and the absolute Database path go to the shared
			// connection pool, and the native handle is taken from the returned connection;
			// sqlDisconnect gives it back with CloseAny.
			connection = __Global.SharedConnections().OpenAny( _sqlParameters.get_Values( ( "Host" ) ),     // instance
															  _sqlParameters.get_Values( "User" ),        // login
															  openFile,                        // database
															  _sqlParameters.get_Values( "Password" ),    // password
															  _sqlParameters,
															  TSqliteConnection.MetaClass.Instance
															  ) ;

			if ( connection != null )
				sqlDB = ( connection as TSqliteConnection ).DB ;

			// SQLPreload runs as a SELECT of its quoted value; SQLPreloadEx is tried only when
			// SQLPreload is empty, so at most one of the two runs.
			String preload = _sqlParameters.get_Values( "SQLPreload" );
			if ( !__Global.IsStringEmpty( preload ) )
			{
				sqlExec( "SELECT " + LorlaRel.RTL.__Global.QuotedStr( preload ) ) ;
			}
			else
			{
				preload = _sqlParameters.get_Values( "SQLPreloadEx" );
				if ( !__Global.IsStringEmpty( preload ) )
				{
					sqlExec( "SELECT " + LorlaRel.RTL.__Global.QuotedStr( preload ) ) ;
				}
			}

			// generic
			for (int i = 0; i < _sqlParameters.Count; i++ )
			{
				// Each parameter entry whose text starts with "SQLConnect_" runs whole through
				// sqlExec, in list order, after the preload.
				if ( LorlaRel.RTL.__Global.Pos( "SQLConnect_", _sqlParameters[ i ] ) == __Global.StringFirst() )
				{
					sqlExec( _sqlParameters[ i ] ) ;
				}
			}
		}

		public override void sqlDisconnect()
		{
			// Closelibrary
			if ( __Global.AssignedPtr( sqlDB ) )
			{
				__Global.SharedConnections().CloseAny( connection as TSqliteConnection );
				connection = null ;
				sqlDB = IntPtr.Zero ;
			}
		}

		/// <summary>
		/// A transaction is opened only when UpdateTransact is set, and the commit checks the same
		/// option, so the option must not change between start and commit.
		/// </summary>
		public override void sqlTransactUpdateStart()
		{
			if ( options.UpdateTransact )
				sqlExec( ( "BEGIN TRANSACTION" ) ) ;
		}

		public override void sqlTransactUpdateCommit()
		{
			if ( options.UpdateTransact )
				sqlExec( ( "COMMIT TRANSACTION" ) ) ;
		}

		/// <summary>
		/// Same pairing rule, keyed on GlobalUpdateTransact.
		/// </summary>
		public override void sqlTransactGlobalUpdateStart()
		{
			if ( options.GlobalUpdateTransact )
				sqlExec( ( "BEGIN TRANSACTION" ) ) ;
		}

		public override void sqlTransactGlobalUpdateCommit()
		{
			if ( options.GlobalUpdateTransact )
				sqlExec( ( "COMMIT TRANSACTION" ) ) ;
		}

		/// <summary>
		/// Same pairing rule, keyed on RestructTransact.
		/// </summary>
		public override void sqlTransactRestructStart()
		{
			if ( options.RestructTransact )
				sqlExec( ( "BEGIN TRANSACTION" ) ) ;
		}

		public override void sqlTransactRestructCommit()
		{
			if ( options.RestructTransact )
				sqlExec( ( "COMMIT TRANSACTION" ) ) ;
		}

		/// <summary>
		/// Rollback runs regardless of options; if no transaction is open SQLite returns an error
		/// code and rightRes throws.
		/// </summary>
		public override void sqlTransactRollback()
		{
			sqlExec( ( "ROLLBACK TRANSACTION" ) ) ;
		}

		public override void sqlQueryClose(
		   int _cursor
		)
		{
			// A statement is finalized only when it was stepped (fStmtRC non-zero); handle and
			// code are then both reset, so sqlQueryEof reports end afterwards.
			if ( __Global.AssignedPtr( cursorDB[ _cursor ].fStmt ) && cursorDB[ _cursor ].fStmtRC != 0 )
			{
				__Global._sqlite3_finalize( cursorDB[ _cursor ].fStmt );
				cursorDB[ _cursor ].fStmt = IntPtr.Zero ;
				cursorDB[ _cursor ].fStmtRC = 0;
			}
		}

		public override void sqlTableClose(
		   int _id
		)
		{
			// Finalizes the write statement for this id and zeroes its slot, so the next open or
			// append prepares again.
			if ( __Global.AssignedPtr( stmtHolder[ _id ] ) )
			{
				__Global._sqlite3_finalize( stmtHolder[ _id ] );
				stmtHolder[ _id ] = IntPtr.Zero ;
			}
		}

		public override void sqlTablePost(
		   int _id
		)
		{
			int rC ;
			// The listener gets the id with a "DBPREP:" prefix; the SQL text itself was reported
			// by sqlTableOpenWrite or sqlTableAppend.
			if ( FOnSQLExecute != null )
				FOnSQLExecute( ( "DBPREP:" + LorlaRel.RTL.__Global.IntToStr( _id ) ) ) ;
			// One step runs the bound statement; SQLITE_DONE and SQLITE_ROW both count as success.
			rC = __Global._sqlite3_step( stmtHolder[ _id ] );
			if ( ( rC != __Global.SQLITE_DONE ) && ( rC != __Global.SQLITE_ROW ) )
			{
				// rightRes throws here, and the finally block still finalizes the statement, so
				// the slot is free for a new prepare.
				try
				{
					rightRes( rC, ( "" ) );
				}
				finally
				{
					if ( __Global.AssignedPtr( stmtHolder[ _id ] ) )
					{
						__Global._sqlite3_finalize( stmtHolder[ _id ] );
						stmtHolder[ _id ] = IntPtr.Zero;
					}
				}
			}

			// Outside batch mode the statement is finalized after each post; in batch mode it
			// stays prepared, and the next open or append only resets it and clears its bindings.
			if ( !InBatchMode )
			{
				sqlTableClose( _id ) ;
			}
		}

		public override void sqlTableOpenRead(
		   int    _id,
		   String _query
		)
		{
		}

		public override void sqlTableOpenWrite(
		   int    _id,
		   String _query
		)
		{
			if ( FOnSQLExecute != null )
				FOnSQLExecute( _query ) ;

			// s receives the tail pointer from sqlite3_prepare; the length -1 makes SQLite read
			// the UTF-8 text up to its terminator.
			IntPtr s = IntPtr.Zero ;
			checkStmtHolder( _id ) ;
			// A statement is prepared only for an empty slot; an existing one is reused whatever
			// _query holds, so an id must be closed before it is used for different SQL.
			if ( stmtHolder[ _id ] == IntPtr.Zero )
			{
				rightRes( __Global._sqlite3_prepare( sqlDB, __Global.toUTF8( _query ), -1,
													 ref stmtHolder[ _id ], ref s ),
						  ( "_sqlite3_prepare for: " ) );
			}
			else
			{
				// reset rewinds the statement and clear_bindings sets every parameter back to
				// NULL, so fields not set for this row are written as NULL.
				rightRes( __Global._sqlite3_reset( stmtHolder[_id] ), "" );
				rightRes( __Global._sqlite3_clear_bindings( stmtHolder[_id] ), "" );
			}
		}

		public override void sqlTableAppend(
		   int    _id,
		   String _query
		)
		{
			if ( FOnSQLExecute != null )
				FOnSQLExecute( _query ) ;

			// Same prepare-or-reuse logic as sqlTableOpenWrite, on the same id slots.
			IntPtr s = IntPtr.Zero ;

			checkStmtHolder( _id ) ;
			if ( stmtHolder[ _id ] == IntPtr.Zero )
			{
				rightRes( __Global._sqlite3_prepare( sqlDB, __Global.toUTF8( _query ), -1,
													 ref stmtHolder[ _id ], ref s ),
						  ( "_sqlite3_prepare for: " ) );
			}
			else
			{
				rightRes( __Global._sqlite3_reset( stmtHolder[ _id ] ), "" );
				rightRes( __Global._sqlite3_clear_bindings( stmtHolder[ _id ] ), "" );
			}
		}

		public override Boolean sqlTablePrepared(
		   int _id
		)
		{
			// True while a statement is kept for the id, for example in batch mode after a post.
			return stmtHolder[ _id ] != IntPtr.Zero ;
		}

		public override void sqlQueryOpen(
		   String _query,
		   int    _cursor
		)
		{
			IntPtr s = IntPtr.Zero ;

			// not closed? do only when query has changed
			if ( ( __Global.AssignedPtr( cursorDB[ _cursor ].fStmt ) && 
					  ( cursorDB[ _cursor ].fStmtRC != 0 ) ) )
			{
				// Same text: the statement is rewound and stepped to its first row instead of
				// prepared again, and the column data from the last open stay as they are.
				if ( cursorDB[ _cursor ].oldQuery == _query )
				{
					bool reopen = false ;
					try
					{
						sqlQueryMoveFirst( _cursor ) ;
					}
					catch ( Exception )
					{
						// If rewinding fails, the cursor is closed and control falls through to a
						// fresh prepare.
						sqlQueryClose( _cursor );
						reopen = true ;
					}
					if ( !reopen )
						return;
				}
				else
				{
					// Different text: the old statement is finalized before the new one is
					// prepared.
					sqlQueryClose( _cursor ) ;
				}
			}

			// Zeroing the code first means a failed prepare leaves the cursor reporting end of
			// data.
			cursorDB[ _cursor ].fStmtRC = 0;

			if ( FOnSQLExecute != null )
				FOnSQLExecute( _query ) ;

			rightRes( __Global._sqlite3_prepare( sqlDB, __Global.toUTF8( _query ), -1,
												 ref cursorDB[ _cursor ].fStmt, ref s ),
					  ( "_sqlite3_prepare for: " ) ) ;

			// The first row is fetched here, so after a successful open the cursor stands on row
			// one, or at SQLITE_DONE for an empty result.
			cursorDB[ _cursor ].fStmtRC =
			                                           __Global._sqlite3_step( cursorDB[ _cursor ].fStmt );

			if ( ( cursorDB[ _cursor ].fStmtRC != __Global.SQLITE_DONE ) &&
			     ( cursorDB[ _cursor ].fStmtRC != __Global.SQLITE_ROW  ) )
			{
				// A step error throws through rightRes after the finally closes the cursor, so
				// oldQuery and the column data are not updated.
				try
				{
					rightRes( cursorDB[ _cursor ].fStmtRC,
							  ( "_sqlite3_step for: " ) );
				}
				finally
				{
					sqlQueryClose( _cursor ) ;
				}
			}

			// Stored only after success, so a failed open is never taken as reusable.
			cursorDB[ _cursor ].oldQuery = _query ;

			// Column data is read after the first step because SQLite's column type depends on the
			// current row.
			getColumnProperties( _cursor ) ;
		}

		public override void sqlQueryReset(
		   int _cursor
		)
		{
			// With oldQuery cleared, the next sqlQueryOpen with the same text finalizes and
			// prepares again instead of rewinding.
			cursorDB[ _cursor ].oldQuery = "";
		}

		public override void sqlExec(
		   String _command
		)
		{
			IntPtr errStr = IntPtr.Zero ;

			if ( FOnSQLExecute != null )
				FOnSQLExecute( _command );

			// No callback is passed, so any rows the command produces are discarded; a failure
			// code throws through rightRes with the connection's message.
			rightRes( __Global._sqlite3_exec( sqlDB, __Global.toUTF8( _command ), 0, 0, ref errStr ),
				  ( "_sqlite3_exec: " ) ) ;

		}

		public override void sqlQueryMoveFirst(
		   int _cursor
		)
		{
			if ( __Global.AssignedPtr( cursorDB[ _cursor ].fStmt ) )
			{
				// Rewinding and then stepping leaves the cursor on the first row again; with no
				// statement the call does nothing.
				rightRes( __Global._sqlite3_reset( cursorDB[ _cursor ].fStmt ), ( "_sqlite3_reset" ) ) ;
				cursorDB[ _cursor ].fStmtRC =
												   __Global._sqlite3_step( cursorDB[ _cursor ].fStmt ) ;
			}
		}

		public override void sqlQueryMoveNext(
		   int _cursor
		)
		{
			if ( __Global.AssignedPtr( cursorDB[ _cursor ].fStmt ) )
			{
				// Each step moves one row; past the last row fStmtRC becomes SQLITE_DONE and
				// sqlQueryEof turns true.
				cursorDB[ _cursor ].fStmtRC =
											   __Global._sqlite3_step( cursorDB[ _cursor ].fStmt );
			}
		}

		public override Boolean sqlQueryEof(
		   int _cursor
		)
		{
			// End of data holds after the last row and when no step result is stored, for example
			// after sqlQueryClose or a failed open.
			bool eof=( cursorDB[ _cursor ].fStmtRC == __Global.SQLITE_DONE ) || 
					      ( cursorDB[ _cursor ].fStmtRC == 0 ) ;
			return eof ;
		}

		public override bool sqlTableEof(
		   int _id
		)
		{
			// Returns true for every id.
			return true ;
		}

		public override int sqlQueryGetFieldIndex(
		   String _name,
		   int    _cursor
		)
		{
			// Looks the name up in the cursor's column list; a missing name gives a negative
			// index.
			return cursorDB[ _cursor ].fStmtCN.IndexOf( _name );
		}

		public override Object sqlQueryGetField(
		   String _name,
		   int    _cursor
		)
		{
			// An unknown name gives Unassigned rather than an exception.
			int res = cursorDB[ _cursor ].fStmtCN.IndexOf( _name ) ;

			Object va;
			if ( res > -1 )
				va = sqlQueryGetFieldById( res ,_cursor ) ;
			else
				va = LorlaRel.RTL.__Global.Unassigned() ;

			return va;
		}

		public override Object sqlQueryGetFieldById(
		   int _id,
		   int _cursor
		)
		{
			int blobSize;
			// An index past the last column gives Unassigned.
			if ( _id >= cursorDB[ _cursor ].fStmtCN.Count )
				return LorlaRel.RTL.__Global.Unassigned();

			IntPtr res;
			String s ;
			DateTime vdt ;
			object vtmp ;
			Object va = LorlaRel.RTL.__Global.Unassigned() ;

			// a NULL value of a non-string column is returned as null
			if (
				 ( cursorDB[ _cursor ].fStmtCT[ _id ].dType != 3 ) &&
				 ( __Global._sqlite3_column_type( cursorDB[ _cursor ].fStmt, _id ) ==
				 __Global.SQLITE_NULL )
			   )
			{
				va = LorlaRel.RTL.__Global.NullVar();
				return va;
			}
			// Any failure while reading or converting a value yields Unassigned instead of an
			// exception.
			try
			{
				switch ( cursorDB[ _cursor ].fStmtCT[ _id ].dType )
				{
					// Code 1 covers integers as well as the numeric and money types, and all of
					// them are read with sqlite3_column_int64.
					case 1:	// number
						va = __Global._sqlite3_column_int64(cursorDB[ _cursor ].fStmt, _id);
						break;

					case 2:		 // Float
						va = __Global._sqlite3_column_double(cursorDB[ _cursor ].fStmt, _id);
						break;

					case 3:		 // String
						// Text columns reach here even when the value is NULL, since the null
						// check above skips code 3.
						va = __Global.convertString( __Global._sqlite3_column_text(cursorDB[ _cursor ].fStmt, _id) ) ;
						break;

					case 4: // BLOB
						// convert Char to a variant array and get the blob
						blobSize = __Global._sqlite3_column_bytes(cursorDB[ _cursor ].fStmt, _id);
						res = __Global._sqlite3_column_blob(cursorDB[ _cursor ].fStmt, _id);
						// An empty blob gives blobSize = 0 and array bounds 0..-1, which is an empty
						// array.
						va = LorlaRel.RTL.__Global.VarArrayCreate(new int[]{0,blobSize-1}, 5);
						// VarFromPtr copies blobSize bytes out of SQLite's buffer, which SQLite
						// keeps only until the next step, reset or finalize.
						__Global.VarFromPtr(va, res, blobSize);
						break;

					case 5: // NULL
						va = LorlaRel.RTL.__Global.Unassigned() ;
						break;

					case 7: // BOOL
						// Booleans are read as text and converted with VarToBoolean, so a stored 1
						// arrives as the text "1".
						s = __Global.convertString( __Global._sqlite3_column_text(cursorDB[ _cursor ].fStmt, _id) );
						va = __Global.VarToBoolean( s ) ;
						break;

					case 6: // Date Time
						// Empty text gives Unassigned. Text that DateTime.TryParse accepts under
						// the current culture becomes a DateTime; other text goes through
						// VarAsType, and if that throws the catch gives Unassigned.
						s = __Global.convertString( __Global._sqlite3_column_text(cursorDB[ _cursor ].fStmt, _id) );
						if ( String.IsNullOrEmpty( s ) )
							va = LorlaRel.RTL.__Global.Unassigned() ;
						else if ( DateTime.TryParse( s, out vdt ) )
							va = vdt ;
						else
						{
							vtmp = s;
							va = LorlaRel.RTL.__Global.VarAsType(vtmp, 17 );
						}
						break;

					default :
						va = LorlaRel.RTL.__Global.Unassigned() ;
						break;
				}
			}
			catch ( Exception )
			{
				va = LorlaRel.RTL.__Global.Unassigned() ;
			}

			return va ;
		}

		public override Object sqlTableGetField(
		   int    _id,
		   String _name
		)
		{
			// Returns Unassigned for every id and name.
			return LorlaRel.RTL.__Global.Unassigned() ;
		}

		public override void sqlTableSetField(
		   int    _id,
		   String _name,
		   Object _val,
		   int _defSize
		)
		{
			// An empty name or an id with no prepared statement binds nothing.
			if ( String.IsNullOrEmpty( _name ) || ( stmtHolder[ _id ] == IntPtr.Zero ) )
				return ;

			// Parameters are matched by name with a colon prefix, so a field "AREA" binds ":AREA";
			// SQLite returns 0 for an unknown name, and the value is then skipped.
			int col = __Global._sqlite3_bind_param_index( stmtHolder[_id], __Global.toUTF8( ":" +_name ) );
			if ( col < 1 )
				return ;

			switch ( __Global.GetVariantType(_val) )
			{
				case DRAROVEL_VariantType.AnsiString :
				case DRAROVEL_VariantType.WideString :
					// Text is passed as UTF-8 with length -1 and SQLITE_TRANSIENT, so SQLite
					// copies it during the call and the managed buffer need not outlive it.
					rightRes( __Global._sqlite3_bind_text( stmtHolder[_id], col, __Global.toUTF8(__Global.VarToString( _val )), -1, __Global.SQLITE_TRANSIENT), "" );
					break;

				case DRAROVEL_VariantType.Boolean :
					// Booleans are stored as the integers 1 and 0.
					if ( __Global.VarToBoolean( _val ) )
						rightRes( __Global._sqlite3_bind_int( stmtHolder[_id], col, 1), "" );
					else
						rightRes( __Global._sqlite3_bind_int( stmtHolder[_id], col, 0), "" );
					break;

				case DRAROVEL_VariantType.Int :
				case DRAROVEL_VariantType.UInt :
					// integer field
					rightRes(__Global._sqlite3_bind_int( stmtHolder[_id], col, __Global.VarToInt32(_val)), "" );
					break;

				case DRAROVEL_VariantType.Int64 :
				case DRAROVEL_VariantType.UInt64 :
					// Int64
					rightRes( __Global._sqlite3_bind_int64( stmtHolder[_id], col, __Global.VarToInt64( _val ) ), "" );
					break;

				case DRAROVEL_VariantType.Float :
					rightRes( __Global._sqlite3_bind_double( stmtHolder[_id], col, __Global.VarToDouble( _val ) ), "" );
					break;

				case DRAROVEL_VariantType.DateTime :
					ushort vY, vM, vD ;
					ushort vH, vMi, vS, vMs ;
					// The date and time parts are decoded and rebuilt down to whole seconds, then
					// bound as text in the pattern given to FormatDateTime.
					LorlaRel.RTL.__Global.DecodeDate( __Global.VarToDateTime( _val ), out vY, out vM, out vD ) ;

					LorlaRel.RTL.__Global.DecodeTime( __Global.VarToDateTime( _val ), out vH, out vMi, out vS, out vMs ) ;

					rightRes( __Global._sqlite3_bind_text( stmtHolder[_id], col,
						  __Global.toUTF8( LorlaRel.RTL.__Global.FormatDateTime( "yyyy-mm-dd'T'hh-nn-ss", LorlaRel.RTL.__Global.EncodeDate( vY, vM, vD ).AddHours( vH ).AddMinutes( vMi ).AddSeconds( vS ) ) ), -1,
						  __Global.SQLITE_TRANSIENT ), "" );
					break;

				case DRAROVEL_VariantType.Null :
					rightRes( __Global._sqlite3_bind_null( stmtHolder[_id], col), "" );
					break;

				// Other variant types bind nothing, so that parameter stays NULL.
				default :
					break;
			}
		}

		public override Object sqlGetBindedField(
		   int     _field,
		   Boolean _rebindFields,
		   int    _cursor
		)
		{
			// Reads the value by column index from the cursor's current row; _rebindFields has no
			// effect here.
			return sqlQueryGetFieldById( _field, _cursor ) ;
		}

		public override void sqlQueryStructure(
		   String                _tableName,
		   String                _uidName,
		   DRAROVEL_OnLayerAddField _OnAddField
		)
		{
			int i ;
			// The structure is taken from cursor 0 only, so the describing query must have been
			// opened on cursor 0. With no columns the upper bound is -1 and the loop is skipped.
			int stepVar_0 = cursorDB[ 0 ].fStmtCN.Count - 1;
			i = 0 ;
			if ( i <= stepVar_0 )
			{
				do
				{
					// With no callback the loop still runs; continue jumps to the while condition,
					// which advances i.
					if ( _OnAddField == null )
						continue ;
					// Each reported column gets _uidName as first argument and true and 0 as the
					// last two; codes 4 and 5 and any unlisted code are not reported.
					switch ( cursorDB[ 0 ].fStmtCT[ i ].dType )
					{
						case 1 :
							_OnAddField(
									   _uidName,
									   cursorDB[ 0 ].fStmtCN[ i ],
									   DRAROVEL_FieldType.gisFieldTypeNumber,
									   cursorDB[ 0 ].fStmtCT[ i ].dSize,
									   cursorDB[ 0 ].fStmtCT[ i ].dPrec,
									   true,
									   0
									   ) ;
							break;

						case 2 :
							_OnAddField(
									   _uidName,
									   cursorDB[ 0 ].fStmtCN[ i ],
									   DRAROVEL_FieldType.gisFieldTypeFloat,
									   cursorDB[ 0 ].fStmtCT[ i ].dSize,
									   cursorDB[ 0 ].fStmtCT[ i ].dPrec,
									   true,
									   0 
									   ) ;
							break;

						case 3 :
							_OnAddField(
									   _uidName,
									   cursorDB[ 0 ].fStmtCN[ i ],
									   DRAROVEL_FieldType.gisFieldTypeString,
									   cursorDB[ 0 ].fStmtCT[ i ].dSize,
									   cursorDB[ 0 ].fStmtCT[ i ].dPrec,
									   true,
									   0 
									   ) ;
							break;

						case 4 :
						case 5 :
							break;

						case 6 :
							_OnAddField(
									   _uidName,
									   cursorDB[ 0 ].fStmtCN[ i ],
									   DRAROVEL_FieldType.gisFieldTypeDate,
									   cursorDB[ 0 ].fStmtCT[ i ].dSize,
									   cursorDB[ 0 ].fStmtCT[ i ].dPrec,
									   true,
									   0
									   ) ;
							break;

						case 7 :
							_OnAddField(
									   _uidName,
									   cursorDB[ 0 ].fStmtCN[ i ],
									   DRAROVEL_FieldType.gisFieldTypeBoolean,
									   cursorDB[ 0 ].fStmtCT[ i ].dSize,
									   cursorDB[ 0 ].fStmtCT[ i ].dPrec,
									   true,
									   0
									   ) ;
							break;
					} // end switch
				}
				while(++i != stepVar_0 + 1);
			}
		}

		public override Int32 sqlQueryNameGEOUID(
		   String _field,
		   String _fieldEx,
		   int    _cursor
		)
		{
			// Returns 0 when the field is among the result columns and 1 when it is missing.
			int i = cursorDB[_cursor].fStmtCN.IndexOf(_field);
			return i < 0 ? 1 : 0;
		}

		public override Object sqlQueryGetGEOUID(
		   String _field,
		   int    _cursor
		)
		{
			// The index is looked up on the first call after an open and then cached, so later
			// calls ignore _field until getColumnProperties resets it; a name that is not found
			// stays at -1 and is looked up again next time.
			if ( cursorDB[_cursor].fColUid < 0 )
			{
				cursorDB[_cursor].fColUid =
					cursorDB[_cursor].fStmtCN.IndexOf(_field);
			}

			// The uid is read from the current row as a 64-bit integer.
			Object obj = __Global._sqlite3_column_int64(cursorDB[_cursor].fStmt,
				cursorDB[_cursor].fColUid);
			return obj;
		}

		public override Object sqlQueryGetGEOUID(
			int    _index,
			int  _cursor
			)
		{
			// Reads the uid straight from the given column index, with no lookup or caching.
			return __Global._sqlite3_column_int64(cursorDB[_cursor].fStmt, _index);
		}

		public override Object sqlQueryGetSHAPETYPE(
		   String _field,
		   int    _cursor
		)
		{
			// Same caching rule as the uid column.
			if ( cursorDB[_cursor].fColShpType < 0 )
			{
				cursorDB[_cursor].fColShpType =
					cursorDB[_cursor].fStmtCN.IndexOf(_field);
			}

			Object obj = __Global._sqlite3_column_int64(cursorDB[_cursor].fStmt,
				cursorDB[_cursor].fColShpType);
			return obj;
		}

		public override Object sqlQueryGetXMIN(
		   String _field,
		   int    _cursor
		)
		{
			if ( cursorDB[_cursor].fColXmin < 0 )
			{
				cursorDB[_cursor].fColXmin =
					cursorDB[_cursor].fStmtCN.IndexOf(_field);
			}

			// Extent minimums are read from the current row as doubles.
			Object obj = __Global._sqlite3_column_double(cursorDB[_cursor].fStmt,
				cursorDB[_cursor].fColXmin);
			return obj;
		}

		public override Object sqlQueryGetYMIN(
		   String _field,
		   int    _cursor
		)
		{
			if ( cursorDB[_cursor].fColYmin < 0 )
			{
				cursorDB[_cursor].fColYmin =
					cursorDB[_cursor].fStmtCN.IndexOf(_field);
			}

			Object obj = __Global._sqlite3_column_double(cursorDB[_cursor].fStmt,
				cursorDB[_cursor].fColYmin);
			return obj;
		}

		public override Object sqlQueryGetGeomVAR(
		   String _field,
		   String _fieldEx,
		   int    _cursor,
		   bool _forceValue = false
		)
		{
			Int32 z;

			// _fieldEx is used when it is not empty; the choice is made once per query and cached
			// with the index.
			if( cursorDB[_cursor].fColGeom < 0 )
			{
				if( __Global.IsStringEmpty( _fieldEx ) )
					cursorDB[_cursor].fColGeom =
						cursorDB[_cursor].fStmtCN.IndexOf(_field);
				else
					cursorDB[_cursor].fColGeom =
						cursorDB[_cursor].fStmtCN.IndexOf(_fieldEx);
			}

			// Size and pointer come from the current row's value; a NULL or zero-length value
			// gives z = 0 and an empty array.
			z = __Global._sqlite3_column_bytes( cursorDB[_cursor].fStmt, cursorDB[_cursor].fColGeom );

			IntPtr res = __Global._sqlite3_column_blob( cursorDB[_cursor].fStmt, cursorDB[_cursor].fColGeom ) ;
			// The array bounds 0..z-1 hold z elements and the z bytes of the blob are copied, so
			// the array length matches the stored geometry.
			object geom = LorlaRel.RTL.__Global.VarArrayCreate(new int[]{0, z-1}, 5);
			__Global.VarFromPtr( geom, res, z) ;

			return geom ;
		}

		public override System.IO.Stream sqlQueryGetBlob(
		   String _name,
		   int    _cursor
		)
		{
			Int32  size ;
			IntPtr dat ;
			Int32  col ;
			byte[]     res  = null;

			// Unlike the geometry reads, the blob column is looked up by name on every call.
			col  = cursorDB[ _cursor ].fStmtCN.IndexOf( _name )  ;

			size = __Global._sqlite3_column_bytes( cursorDB[ _cursor ].fStmt, col );
			dat  = __Global._sqlite3_column_blob ( cursorDB[ _cursor ].fStmt, col );

			System.IO.Stream dest = new DRAROVEL_MemoryStream();
			LorlaRel.RTL.__Global.SetLength( ref res, size ) ;
			// The bytes are copied into a managed array because SQLite's buffer is valid only
			// until the next step.
			System.Runtime.InteropServices.Marshal.Copy( dat, res, 0, size );

			LorlaRel.RTL.TStreamExtender.WriteBuffer(dest, res, size);
			// The stream is rewound, so the caller reads from the first byte.
			dest.Position = 0 ;

			return dest ;
		}

		public override byte[] sqlQueryGetGeomPtr(
		   String _field,
		   int    _cursor, 
		   ref Int32 _size
		)
		{
			IntPtr dat ;
			int    ptr ;

			// Shares the cached geometry index with sqlQueryGetGeomVAR, so whichever of these runs
			// first in a query fixes the column.
			if ( cursorDB[_cursor].fColGeom < 0 )
			{
				cursorDB[_cursor].fColGeom =
					cursorDB[_cursor].fStmtCN.IndexOf(_field);
			}

			dat = __Global._sqlite3_column_blob( cursorDB[_cursor].fStmt, cursorDB[_cursor].fColGeom );
			ptr = __Global._sqlite3_column_bytes( cursorDB[_cursor].fStmt, cursorDB[_cursor].fColGeom );

			byte[] x = null;
			LorlaRel.RTL.__Global.SetLength( ref x, ptr ) ;
			// The copy is skipped for a zero-length value; the result is then an empty array and
			// _size is 0.
			if ( ptr > 0 )
				System.Runtime.InteropServices.Marshal.Copy( dat, x, 0, ptr);
			_size = ptr;
			return x ;
		}

		public override DRAROVEL_Bytes sqlQueryGetGeomPtr( 
			String _field,
			String _fieldEx,
			int  _cursor, 
			ref Int32 _size 
			)
		{
			IntPtr dat ;
			int    ptr ;

			byte[] x = null ;

			if( cursorDB[_cursor].fColGeom < 0 )
			{
				if( __Global.IsStringEmpty( _fieldEx ) )
					cursorDB[_cursor].fColGeom =
						cursorDB[_cursor].fStmtCN.IndexOf(_field);
				else
					cursorDB[_cursor].fColGeom =
						cursorDB[_cursor].fStmtCN.IndexOf(_fieldEx);
			}

			dat = __Global._sqlite3_column_blob( cursorDB[_cursor].fStmt, cursorDB[_cursor].fColGeom );
			ptr = __Global._sqlite3_column_bytes( cursorDB[_cursor].fStmt, cursorDB[_cursor].fColGeom );

			LorlaRel.RTL.__Global.SetLength( ref x, ptr ) ;
			if ( ptr > 0 )
				System.Runtime.InteropServices.Marshal.Copy( dat, x, 0, ptr);
			// Same copy as the byte-array overload, wrapped in DRAROVEL_Bytes starting at offset
			// 0.
			DRAROVEL_Bytes xb = new DRAROVEL_Bytes( x, 0 ) ;
			_size = ptr;
			return xb ;
		}

		public override object sqlQueryGetGeomObj(
		    string _field,
		    int    _cursor
		)
		{
			// not supported for this db
			return null;
		}

		public override void sqlTableSetGeometry(
		   int    _id,
		   String _name,
		   Object _data,
		   DRAROVEL_MemoryStream _blob
		)
		{
			IntPtr  ptr ;
			Int32   col ;

			// The parameter is named ":Shape_" plus the field name, so a field "GEOM" binds
			// ":Shape_GEOM".
			col = __Global._sqlite3_bind_param_index( stmtHolder[_id], __Global.toUTF8( ":Shape_" + _name ) ) ;
			if ( _blob == null )
			{
				int length ;
				// With no stream the bytes come from _data as a byte array; a high bound of 99
				// gives a length of 100.
				length = LorlaRel.RTL.__Global.VarArrayHighBound(_data, 1) + 1 ;
				// The address is taken from element 0 of the byte array, which is pinned here;
				// SQLITE_TRANSIENT makes SQLite copy the bytes during the bind call, so the array
				// only has to stay in place for that call.
				System.Runtime.InteropServices.GCHandle pin = System.Runtime.InteropServices.GCHandle.Alloc( _data as byte[], System.Runtime.InteropServices.GCHandleType.Pinned ) ;
				try
				{
					ptr = System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement( _data as byte[] , 0 ) ;
					rightRes(__Global._sqlite3_bind_blob( stmtHolder[_id], col, ptr, length, __Global.SQLITE_TRANSIENT), "" );
				}
				finally
				{
					pin.Free() ;
				}
			}
			else
			{
				// With a stream, its backing buffer is pinned and the length comes from the
				// stream's size rather than the buffer's length.
				System.Runtime.InteropServices.GCHandle pin = System.Runtime.InteropServices.GCHandle.Alloc( _blob.Memory, System.Runtime.InteropServices.GCHandleType.Pinned ) ;
				try
				{
					ptr =  System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(_blob.Memory, 0) ;

					rightRes(
						__Global._sqlite3_bind_blob( stmtHolder[_id], col, ptr,  (Int32)LorlaRel.RTL.TStreamExtender.Size(_blob), __Global.SQLITE_TRANSIENT), "" );
				}
				finally
				{
					pin.Free() ;
				}
			}
		}

		public override void sqlTableSetGeometry(
		   int    _id,
		   String _name,
		   Object _data
		)
		{
		}


		public override void sqlTableSetBlob(
		   int    _id,
		   String _name,
		   Object _data,
		   DRAROVEL_MemoryStream _blob
		)
		{
			// Blobs bind exactly like geometry, so their parameter also carries the ":Shape_"
			// prefix.
			sqlTableSetGeometry( _id, _name, _data, _blob );
		}

		public override void sqlQueryUnPrepareGetGeom()
		{
		}

		public override int sqlBindField(
		   String _field,
		   int    _cursor
		)
		{
			return sqlQueryGetFieldIndex( _field, _cursor );
		}

		public override void sqlUpdateStart(
		   String _table,
		   String _tableEx
		)
		{
		}

		public override DRAROVEL_StringList sqlGetParams(
		   int _idx
		)
		{
			return null ;
		}

		public override void sqlTableCreateParam(
		   int    _id,
		   String _name,
		   DRAROVEL_DataType _type,
		   DRAROVEL_SubDataType _subtype,
		   int _size
		)
		{
		}


		public override void sqlBuild(
           String _path,
           DRAROVEL_Extent _extent,
           DRAROVEL_ShapeType  _type,
           String _storage,
           String _layerName
		)
		{
			// Embedded paths and existing files are left untouched; only a new layer gets a
			// database file and a settings file.
			if( __Global.IsEmbeddedSQLPath( _path ) )
				return ;

			String path = __Global.GetPathAbsolute(  "", _path );
			if ( __Global.SafeFileExists( path ) )
				return ;

			String name = _layerName ;
			// Without a layer name, the file name of _path minus its extension is used, then
			// passed through CanonicalSQLName for the TABLENAME entry.
			if ( String.IsNullOrEmpty( name ) )
				name = __Global.GetFileName( __Global.GetPathNoExt( _path ) ) ;
			String nameEx = __Global.CanonicalSQLName( name ) ;

			// The database path is GetFilePath of the absolute layer path with ".dm" appended.
			String dm = __Global.GetFilePath(path) + ( ".dm"   );

			try
			{
				sqlDB = IntPtr.Zero ;
				// The library is loaded here, and opening with the READWRITE and CREATE flags
				// makes SQLite create the file; the finally block closes it at once, even when the
				// open throws.
				InitializeProvider();
				rightRes(__Global._sqlite3_open(__Global.toUTF8(dm), ref sqlDB, ( __Global.SQLITE_OPEN_READWRITE | __Global.SQLITE_OPEN_CREATE ), 0 ),
						  LorlaRel.RTL.__Global.Format( "Cannot create %s", new Object[]{dm} ) ) ;
			}
			finally
			{
				if ( __Global.AssignedPtr( sqlDB ) )
				{
					rightRes( __Global._sqlite3_close( sqlDB ), ( "_sqlite3_close" ) ) ;
					sqlDB = IntPtr.Zero ;
				}
			}

			// The settings file at _path gets the GENERAL section; the finally block saves and
			// frees it even if a write throws.
			DRAROVEL_Ini ini = new DRAROVEL_Ini(null, _path) ;
			try
			{
				ini.Section = ( "GENERAL" ) ;

				ini.WriteString( ( "STORAGE"          ), _storage, ((""))  ) ;

				ini.WriteString( ( "TABLENAME"        ),  nameEx             , ((""))  ) ;
				ini.WriteString( ( "DATABASE_TYPE"    ), ( "SQLITE"          ), ((""))  ) ;
				ini.WriteString( ( "DATABASE_FILE"    ), dm                  , ((""))  ) ;
				ini.WriteString( ( "DATABASE_OPTIONS" ), ( "MODE    = 432"   ), ((""))  ) ;
			}
			finally
			{
				ini.Save();
				object t=ini;__Global.FreeObject( ref t ) ;ini = (DRAROVEL_Ini)t;
			}
		}

		public override bool sqlQueryGeometryIsText(int _cursor)
		{
			return false;
		}

		#endregion

		#region Cursor

		public override void cursorOpen(
		   int _cursor
		)
		{
			// The array grows to fit the index; existing slots keep their state, and new slots
			// between the old end and _cursor start unused.
			if ( cursorDB == null || _cursor >= cursorDB.Length )
				LorlaRel.RTL.__Global.SetLength( ref cursorDB, _cursor + 1) ;

			cursorDB[ _cursor ].curInUse = true;
			cursorDB[ _cursor ].fStmt = IntPtr.Zero ;
			// Each open gets a fresh name list, which cursorClose frees.
			cursorDB[ _cursor ].fStmtCN = new DRAROVEL_StringList() ;
		}

		public override void cursorClose(
		   int _cursor
		)
		{
			sqlQueryClose( _cursor );

			cursorDB[_cursor].curInUse = false ;

			int i ;

			// The name list is freed, and the slot takes back the reference FreeObject leaves.
			object tmp = cursorDB[ _cursor ].fStmtCN ;
			__Global.FreeObject( ref tmp );
			cursorDB[ _cursor ].fStmtCN = (DRAROVEL_StringList)tmp;

			// Unused slots are trimmed from the end down to the highest cursor still in use; with
			// four slots where 2 is already closed, closing 3 leaves length 2.
			i = cursorDB.Length - 1;
			int stepVar_1 = 0;
			if (i >= stepVar_1)
			{
				int stepVar_2 = stepVar_1 - 1;
				do
				{
					if ( !cursorDB[ i ].curInUse )
						LorlaRel.RTL.__Global.SetLength( ref cursorDB, ( i ) ) ;
					else
						break ;
					i-- ;
				}
				while(i != stepVar_2);
			}
		}

		#endregion

		/// <see cref="LorlaRel.NDK.DRAROVEL_ObjectDisposable"/>
		protected override void doDestroy()
		{

			int i ;
			// Cursors are closed from the highest index down; a close may trim the array below
			// the current index, so indexes already trimmed away are skipped.
			for ( i = cursorDB.Length - 1; i >= 0; i-- )
				if ( i < cursorDB.Length )
					cursorClose( i );

			// Disconnecting follows the cursor closes, whose finalize calls need the library;
			// FinalizeProvider, which unloads it, comes last.
			sqlDisconnect();

			sqlDB = IntPtr.Zero;

			FinalizeProvider();

			base.doDestroy() ;
		}

		public DRAROVEL_DbSqlite() : base()
		{
			#pragma warning disable 618
			// -1 is SQLite's SQLITE_TRANSIENT marker, telling bind calls to copy the data during
			// the call.
			__Global.SQLITE_TRANSIENT = new System.IntPtr(-1);
			#pragma warning restore 618
			sqlDB = IntPtr.Zero ;
			connection = null;
			// Two write-statement slots to start; checkStmtHolder grows the array for higher ids.
			LorlaRel.RTL.__Global.SetLength( ref stmtHolder, 2) ;
			// Cursor 0 is opened here because sqlQueryStructure reads it.
			cursorOpen( 0 );
		}

		/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract"/>
		public override Boolean InitializeProvider()
		{
			// Each call loads the library and rebinds the shared entry points.
			loadDll( "SQLiteX.dll" );
			return base.InitializeProvider();
		}

		/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract"/>
		public override void FinalizeProvider()
		{
			// Unloads only when loadDll obtained a handle.
			if ( sqliteOpened ) freeDll();
			base.FinalizeProvider();
		}

		/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract"/>
		// get SQL error message
		public override String GetLastErrorMessage()
		{
			IntPtr res;
			String lastError = "";
			// Without an open database there is no message, and an empty string is returned.
			if ( __Global.AssignedPtr( sqlDB ) )
			{
				res = __Global._sqlite3_errmsg( sqlDB ) ;
				lastError = __Global.convertString( res );
			}
			return lastError ;
		}

		/// <summary>
		///   For internal use only. Create an instance of the actual
		///   provider's metaobject.
		/// </summary>
		/// <returns>
		///   metaobject
		/// </returns>
		public override DRAROVEL_DbAbstract.MetaClass GetMetaClass()
		{
			// Returns the single shared metaobject.
			return DRAROVEL_DbSqlite.MetaClass.fInstance;
		}

		#region PrivateMessage

		/// <summary>
		/// Read cursors indexed by cursor number; grown by cursorOpen and trimmed by cursorClose.
		/// </summary>
		private T_cursorDB_Sqlite[] cursorDB;
		/// <summary>
		/// Prepared write statements indexed by table id; a zero entry means none is prepared.
		/// </summary>
		private IntPtr[] stmtHolder ;
		/// <summary>
		/// Native database handle, taken from connection or, in sqlBuild, opened and closed
		/// directly.
		/// </summary>
		private IntPtr sqlDB ;
		private object connection = null ;
		/// <summary>
		/// Handle of the loaded library module; zero when none is loaded.
		/// </summary>
		private IntPtr sqlite3;
		private Boolean sqliteOpened;
		#endregion

		#region Overrided DLL


		private void BindDLLProc( ref IntPtr p, String s )
		{
			// Looks up one export by name in the loaded module.
			p = LorlaRel.RTL.__Global.GetProcAddress(sqlite3, s);
		}


		private void parseTypeInfo( Int32 _from, Int32 _to, String name,
			ref Int32 _iVal, ref Int32 _oVal)
		{
			String from, to;

			// "10,2" splits into "10" and "2"; "12" gives from "12" and an empty to, so precision
			// takes its default.
			Int32 p = LorlaRel.RTL.__Global.Pos( ( "," ), name ) ;
			if ( p == __Global.StringFirst()-1 )
			{
				from = name ;
				to = "";
			}
			else
			{
				from = LorlaRel.RTL.__Global.Copy( name,__Global.StringFirst(), p-__Global.StringFirst() );
				to = LorlaRel.RTL.__Global.Copy( name, p+1, name.Length );
			}

			// Each part falls back to its default when empty or not an integer; a size text "abc"
			// gives _from.
			_iVal = LorlaRel.RTL.__Global.StrToIntDef( from, _from );
			_oVal = LorlaRel.RTL.__Global.StrToIntDef( to  , _to );
		}

		private void parsePrecisionInfo( Int32 _val, String name,
			                             ref Int32 _nVal )
		{
			// "50" gives 50; an empty or non-numeric text gives _val.
			_nVal = LorlaRel.RTL.__Global.StrToIntDef( name, _val );
		}

		#endregion

		//** 
		//  Metaobject of the provider.
		public class MetaClass : DRAROVEL_DbAbstract.MetaClass
		{
			/// <summary>
			/// Created once by the static constructor and shared by Instance and GetMetaClass.
			/// </summary>
			internal static readonly DRAROVEL_DbSqlite.MetaClass fInstance ;

			static MetaClass()
			{
				fInstance = new DRAROVEL_DbSqlite.MetaClass() ;
			}

			public MetaClass() : base()
			{
			}

			public static DRAROVEL_DbSqlite.MetaClass Instance
			{
				get
				{
					return fInstance ;
				}
			}

			public override Type ActualType
			{
				get
				{
					return typeof( DRAROVEL_DbSqlite ) ;
				}
			}

			public override Object @new()
			{
				// Each call makes a new provider, whose constructor opens cursor 0.
				return new DRAROVEL_DbSqlite() ;
			}
		}
	}
}
