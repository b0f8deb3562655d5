/*
 * Implements the database-provider contract on top of Oracle's OCI client library.
 * InitializeProvider loads the library and stores its entry points in shared __Global function
 * pointers, and FinalizeProvider unloads it. Connections come from a shared pool. Queries run
 * through per-cursor TOCI_Command objects held in the rcursor array, and writes go through up to
 * three prepared commands held in tabelOfTables. A write follows this order: open
 * (sqlTableOpenWrite or sqlTableAppend), optional sqlTableCreateParam, setters that fill the
 * current row, then sqlTablePost, which executes once the row count reaches the command's batch
 * size; sqlTableClose flushes any rows still pending. Reads go open, move, then field getters, and
 * column indexes for id, geometry, shape type and extent stay cached per cursor until the next
 * open.
 */
namespace LorlaRel.NDK
{
	/// <summary>
	///   Oracle OCI provider implementation.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class DRAROVEL_DbOci : DRAROVEL_DbAbstract
	{
		/// <summary>
		/// Loads the library at _path and stores the address of each OCI export this provider calls
		/// in a static __Global field, so the addresses are shared rather than held per instance.
		/// </summary>
		private void LoadDLLForDBL(string _path)
		{
			// Cleared first so that a failed load leaves the flag false and FinalizeProvider does
			// not try to unload anything.
			dllLoaded = false;
			hDll = __Global.LoadLibraryWithinHinstance(_path);
			// A zero handle means the load failed; the exception carries the path and the system
			// error text.
			if (hDll == 0)
			{
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEMAPPING), _path + " " + __Global.SystemErrorMessage(), 0);
			}
			// From here on, FinalizeProvider will free hDll.
			dllLoaded = true;
			// Each call looks up one export by its exact symbol name and writes the result into
			// the given __Global field.
			dllImport(ref __Global.OCIEnvCreateProc, "OCIEnvCreate");
			dllImport(ref __Global.OCIEnvNlsCreateProc, "OCIEnvNlsCreate");
			dllImport(ref __Global.OCIHandleAllocProc, "OCIHandleAlloc");
			dllImport(ref __Global.OCIHandleFreeProc, "OCIHandleFree");
			dllImport(ref __Global.OCIErrorGetProc, "OCIErrorGet");
			dllImport(ref __Global.OCIServerAttachProc, "OCIServerAttach");
			dllImport(ref __Global.OCIAttrSetProc, "OCIAttrSet");
			dllImport(ref __Global.OCISessionBeginProc, "OCISessionBegin");
			dllImport(ref __Global.OCISessionEndProc, "OCISessionEnd");
			dllImport(ref __Global.OCIServerDetachProc, "OCIServerDetach");
			dllImport(ref __Global.OCIServerVersionProc, "OCIServerVersion");
			dllImport(ref __Global.OCIDescribeAnyProc, "OCIDescribeAny");
			dllImport(ref __Global.OCIAttrGetProc, "OCIAttrGet");
			dllImport(ref __Global.OCIObjectPinProc, "OCIObjectPin");
			dllImport(ref __Global.OCIParamGetProc, "OCIParamGet");
			dllImport(ref __Global.OCIStmtPrepareProc, "OCIStmtPrepare");
			dllImport(ref __Global.OCIStmtExecuteProc, "OCIStmtExecute");
			dllImport(ref __Global.OCIStmtFetch2Proc, "OCIStmtFetch2");
			dllImport(ref __Global.OCIStmtFetchProc, "OCIStmtFetch");
			dllImport(ref __Global.OCIDefineByPosProc, "OCIDefineByPos");
			dllImport(ref __Global.OCIDefineArrayOfStructProc, "OCIDefineArrayOfStruct");
			dllImport(ref __Global.OCIDefineObjectProc, "OCIDefineObject");
			dllImport(ref __Global.OCINumberToIntProc, "OCINumberToInt");
			dllImport(ref __Global.OCINumberToRealProc, "OCINumberToReal");
			dllImport(ref __Global.OCIDescriptorAllocProc, "OCIDescriptorAlloc");
			dllImport(ref __Global.OCIDescriptorFreeProc, "OCIDescriptorFree");
			dllImport(ref __Global.OCILobLocatorIsInitProc, "OCILobLocatorIsInit");
			dllImport(ref __Global.OCILobGetLengthProc, "OCILobGetLength");
			dllImport(ref __Global.OCILobReadProc, "OCILobRead");
			dllImport(ref __Global.OCICollSizeProc, "OCICollSize");
			dllImport(ref __Global.OCICollGetElemProc, "OCICollGetElem");
			dllImport(ref __Global.OCICollTrimProc, "OCICollTrim");
			dllImport(ref __Global.OCICollAppendProc, "OCICollAppend");
			dllImport(ref __Global.OCIBindArrayOfStructProc, "OCIBindArrayOfStruct");
			dllImport(ref __Global.OCIBindByNameProc, "OCIBindByName");
			dllImport(ref __Global.OCINumberFromIntProc, "OCINumberFromInt");
			dllImport(ref __Global.OCINumberFromRealProc, "OCINumberFromReal");
			dllImport(ref __Global.OCIObjectNewProc, "OCIObjectNew");
			dllImport(ref __Global.OCIBindObjectProc, "OCIBindObject");
			dllImport(ref __Global.OCIObjectFreeProc, "OCIObjectFree");
			dllImport(ref __Global.OCITransStartProc, "OCITransStart");
			dllImport(ref __Global.OCITransCommitProc, "OCITransCommit");
			dllImport(ref __Global.OCITransRollbackProc, "OCITransRollback");
			dllImport(ref __Global.OCILobTrimProc, "OCILobTrim");
			dllImport(ref __Global.OCILobWriteProc, "OCILobWrite");
		}

		/// <summary>
		/// Frees the library and zeroes hDll, so a repeated call does nothing.
		/// </summary>
		private void UnLoadDLLForDBL()
		{
			if (hDll != 0)
			{
				LorlaRel.RTL.Windows.FreeLibrary(hDll);
				hDll = 0;
			}
			dllLoaded = false;
		}

		/// <inheritdoc/>
		public override void sqlConnect(DRAROVEL_Strings _sqlParameters)
		{
			// Any earlier connection, with its open cursors and table commands, is released first,
			// so calling sqlConnect twice does not keep the previous pooled connection.
			sqlDisconnect();
			// BINDED_PARAMETERS holds one user/password@target string; when it is present, the
			// separate USERNAME, PASSWORD and ROLE values are not read.
			string conn = _sqlParameters.get_Values("BINDED_PARAMETERS");
			if (!__Global.IsStringEmpty(conn))
			{
				DRAROVEL_Tokenizer tkzer = new DRAROVEL_Tokenizer();
				try
				{
					string user = "";
					string password = "";
					string ebs = "";
					// Position of the first '@'. The text before it is split on '/': the first
					// token becomes user, the second becomes password, and any further tokens are
					// ignored. Example: "u/p@db" gives user "u", password "p" and ebs "db".
					int p = LorlaRel.RTL.__Global.Pos("@", conn);
					tkzer.Execute(LorlaRel.RTL.__Global.Copy(conn, __Global.StringFirst(), p - __Global.StringFirst()), new char[] { '/' });
					if (tkzer.Result.Count > 0)
						user = tkzer.Result[0];
					if (tkzer.Result.Count > 1)
						password = tkzer.Result[1];
					// subj_len is the length of the whole string, so copying subj_len - p
					// characters from p + 1 takes everything after the '@' to the end.
					string val_start = conn;
					int val_idx = p + 1;
					string val_subj = conn;
					int subj_len;
					if (conn != null)
						subj_len = val_subj.Length;
					else
						subj_len = 0;
					ebs = LorlaRel.RTL.__Global.Copy(val_start, val_idx, subj_len - p);
					// The pool receives the credentials, the XA_CONTEXT value and the whole
					// parameter set, and returns the connection kept in FOCIContext.
					FOCIContext = __Global.SharedConnections().OpenAny(user, password, ebs, _sqlParameters.get_Values("XA_CONTEXT"), _sqlParameters, TOCI_Connection.MetaClass.Instance);
				}
				finally
				{
					// The tokenizer is released whether parsing succeeded or threw; the object
					// round trip exists because FreeObject takes a ref object.
					object obj = tkzer;
					__Global.FreeObject(ref obj);
					tkzer = (DRAROVEL_Tokenizer)obj;
				}
			}
			else
			{
				// Without a combined string, the ROLE value goes in the position that the text
				// after '@' takes above.
				FOCIContext = __Global.SharedConnections().OpenAny(_sqlParameters.get_Values("USERNAME"), _sqlParameters.get_Values("PASSWORD"), _sqlParameters.get_Values("ROLE"), _sqlParameters.get_Values("XA_CONTEXT"), _sqlParameters, TOCI_Connection.MetaClass.Instance);
			}
		}

		/// <inheritdoc/>
		public override void sqlDisconnect()
		{
			// Cursors are closed from the highest index down; each entry below the array length
			// exists because cursorOpen created it.
			for (int i = (rcursor != null ? rcursor.Length : 0) - 1; i >= 0; i-- )
				sqlQueryClose(i);
			// Closes the three table slots created in the constructor. sqlTableClose flushes
			// pending rows, so a disconnect can still execute DML and throw.
			for (int i = 0; i <= 2;i++ )
				sqlTableClose(i);
			// Returns the connection to the shared pool; FOCIContext is then cleared, so later
			// calls see no connection.
			__Global.SharedConnections().CloseAny(FOCIContext as TOCI_Connection);
			FOCIContext = null;
		}

		/// <inheritdoc/>
		public override void sqlTransactUpdateStart()
		{
			// Each start/commit pair acts only when its option flag is set; with the flag off,
			// these calls do nothing.
			if (options.UpdateTransact)
				(FOCIContext as TOCI_Connection).StartTransaction();
		}

		/// <inheritdoc/>
		public override void sqlTransactUpdateCommit()
		{
			// Commits only under the same UpdateTransact flag that governs sqlTransactUpdateStart.
			if (options.UpdateTransact)
				(FOCIContext as TOCI_Connection).Commit();
		}

		/// <inheritdoc/>
		public override void sqlTransactGlobalUpdateStart()
		{
			// Guarded by GlobalUpdateTransact, independently of the per-update flag.
			if (options.GlobalUpdateTransact)
				(FOCIContext as TOCI_Connection).StartTransaction();
		}

		/// <inheritdoc/>
		public override void sqlTransactGlobalUpdateCommit()
		{
			if (options.GlobalUpdateTransact)
				(FOCIContext as TOCI_Connection).Commit();
		}

		/// <inheritdoc/>
		public override void sqlTransactRestructStart()
		{
			// Guarded by RestructTransact; the commit below checks the same flag.
			if (options.RestructTransact)
				(FOCIContext as TOCI_Connection).StartTransaction();
		}

		/// <inheritdoc/>
		public override void sqlTransactRestructCommit()
		{
			if (options.RestructTransact)
				(FOCIContext as TOCI_Connection).Commit();
		}

		/// <inheritdoc/>
		public override void sqlTransactRollback()
		{
			(FOCIContext as TOCI_Connection).Rollback();
		}

		/// <inheritdoc/>
		public override void sqlQueryClose(int _cursor)
		{
			// A null command means the cursor is already closed, so closing it twice does nothing.
			if (rcursor[_cursor].FOCICommand != null)
			{
				__Global.FreeObject(ref rcursor[_cursor].FOCICommand);
				rcursor[_cursor].FOCIStatus = 0;
				// Clearing oldQuery stops sqlQueryOpen from treating the next call with the same
				// text as a cursor it can rewind.
				rcursor[_cursor].oldQuery = "";
			}
		}

		/// <inheritdoc/>
		public override void sqlTableClose(int _id)
		{
			if (tabelOfTables[_id] != null)
			{
				TOCI_Command cmd = tabelOfTables[_id] as TOCI_Command;
				System.Exception flushError = null;
				// FDMLIndex counts rows posted since the last execute, and those rows are executed
				// now so closing loses none. Example: with FDMLSize 10 and three posts, FDMLIndex
				// is 3 and ExecuteNonQuery(3) runs.
				if (cmd.FDMLIndex > 0)
				{
					try
					{
						__Global.checkError(cmd.ExecuteNonQuery(cmd.FDMLIndex), cmd.hError, cmd.FConnection.FIsUnicode);
					}
					catch (System.Exception e) { flushError = e; }
					cmd.FDMLIndex = 0;
				}
				// FreeObject takes a ref object, hence the local. The slot is then nulled so
				// sqlTablePrepared reports false.
				object obj = tabelOfTables[_id];
				__Global.FreeObject(ref obj);
				tabelOfTables[_id] = obj;
				tabelOfTables[_id] = null;
				// Rethrows the flush error after cleanup, keeping its original stack trace.
				if (flushError != null)
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(flushError).Throw();
			}
		}

		/// <inheritdoc/>
		public override void sqlTablePost(int _id)
		{
			// Posting to a slot with no open command does nothing.
			if (tabelOfTables[_id] != null)
			{
				TOCI_Command cmd = tabelOfTables[_id] as TOCI_Command;
				// Counts the row just filled by the setters and executes the batch once the count
				// reaches FDMLSize. Example: after sqlTableOpenWrite, FDMLSize is 1, so the first
				// post moves FDMLIndex from 0 to 1 and executes one row.
				cmd.FDMLIndex = cmd.FDMLIndex + 1;
				if (cmd.FDMLIndex == cmd.FDMLSize)
				{
					if (FOnSQLExecute != null)
						FOnSQLExecute("TableWrite " + LorlaRel.RTL.__Global.IntToStr(_id));
					__Global.checkError(cmd.ExecuteNonQuery(cmd.FDMLSize), cmd.hError, cmd.FConnection.FIsUnicode);
					// Reset so that the setters start filling row 0 of the next batch.
					cmd.FDMLIndex = 0;
					// Outside batch mode the command is closed after each executed batch, so the
					// next write must open the slot again.
					if (!InBatchMode)
						sqlTableClose(_id);
				}
			}
		}

		/// <inheritdoc/>
		public override void sqlTableOpenRead(int _id, string _query)
		{
		}

		/// <inheritdoc/>
		public override void sqlTableOpenWrite(int _id, string _query)
		{
			// The query is reported even when the slot already holds a command; in that case the
			// existing command and its SQL are kept.
			if (FOnSQLExecute != null)
				FOnSQLExecute(_query);
			if (tabelOfTables[_id] == null)
			{
				// Creates the command for the slot; FDMLSize is then set to 1, so every
				// sqlTablePost executes at once.
				tabelOfTables[_id] = (FOCIContext as TOCI_Connection).CreateCommand(_query);
				(tabelOfTables[_id] as TOCI_Command).FDMLSize = 1;
			}
		}

		/// <inheritdoc/>
		public override void sqlTableAppend(int _id, string _query)
		{
			if (FOnSQLExecute != null)
				FOnSQLExecute(_query);
			if (tabelOfTables[_id] == null)
			{
				// Unlike sqlTableOpenWrite, FDMLSize is left at whatever value the command was
				// created with.
				tabelOfTables[_id] = (FOCIContext as TOCI_Connection).CreateCommand(_query);
			}
		}

		/// <inheritdoc/>
		public override bool sqlTablePrepared(int _id)
		{
			// True from the moment a write or append command is created until sqlTableClose clears
			// the slot.
			return !(tabelOfTables[_id] == null);
		}

		/// <inheritdoc/>
		/// <inheritdoc/>
		protected override bool supportsQueryParams
		{
			// Returns true because sqlQueryOpen binds the collected query parameters through
			// bindQueryParams.
			get { return true; }
		}

		/// <summary>
		/// Binds the values of sqlQuerySetParam to the bind variables of a query command (one
		/// row, index 0): the OCI type follows the value (text, integer, number, date, boolean).
		/// </summary>
		private void bindQueryParams(TOCI_Command _cmd, System.Collections.Generic.List<T_queryParam> _params)
		{
			// Each value gets its own parameter bound by name, so the names must match the bind
			// variables in the query text.
			foreach (T_queryParam qp in _params)
			{
				object v = qp.Value;
				TParamDesc p = _cmd.addParam();
				p.FName = qp.Name;
				p.FDMLSize = 1;
				// The OCI type follows the value's runtime type: long and uint go to LargeInt
				// because their values can exceed Int32, decimal and float are widened to Float,
				// and anything else, null included, is sent as text.
				if ((v is int) || (v is short) || (v is byte))
					p.FDataType = DRAROVEL_DataType.Integer;
				else if ((v is long) || (v is uint))
					p.FDataType = DRAROVEL_DataType.LargeInt;
				else if ((v is double) || (v is float) || (v is decimal))
					p.FDataType = DRAROVEL_DataType.Float;
				else if (v is System.DateTime)
					p.FDataType = DRAROVEL_DataType.DateTime;
				else if (v is bool)
					p.FDataType = DRAROVEL_DataType.Boolean;
				else
				{
					p.FDataType = DRAROVEL_DataType.String;
					// The text buffer allows four bytes per character, with a minimum of one.
					// Example: "abc" gives 12 bytes; an empty string gives 1.
					p.FBufferSize = System.Math.Max(LorlaRel.RTL.__Global.VarToString(v).Length * 4, 1);
				}
				// The parameter is bound first; the setters below write row 0 of its buffer.
				_cmd.bindParam(p);
				// Null and DBNull values are marked null and skip the value setters.
				if ((v == null) || (v is System.DBNull))
				{
					p.SetNull(0, true);
					continue;
				}
				switch (p.FDataType)
				{
					case DRAROVEL_DataType.Integer:  p.SetInteger(0, System.Convert.ToInt32(v)); break;
					case DRAROVEL_DataType.LargeInt: p.SetLargeInt(0, System.Convert.ToInt64(v)); break;
					case DRAROVEL_DataType.Float:    p.SetFloat(0, System.Convert.ToDouble(v)); break;
					case DRAROVEL_DataType.DateTime: p.SetDatTime(0, (System.DateTime)v); break;
					case DRAROVEL_DataType.Boolean:  p.SetBoolean(0, (bool)v); break;
					// Text is written in the output code page iOutCodePage.
					default: p.SetString(0, LorlaRel.RTL.__Global.VarToString(v), iOutCodePage); break;
				}
			}
		}

		/// <summary>
		/// Opens or reuses the query on _cursor, which cursorOpen must already have created. Reuse
		/// requires the same text and no parameters to bind; in that case the cursor is rewound
		/// instead of executed again.
		/// </summary>
		public override void sqlQueryOpen(string _query, int _cursor)
		{
			if (rcursor[_cursor].FOCICommand != null)
			{
				if ((rcursor[_cursor].oldQuery == _query) && !hasQueryParams(_cursor))
				{
					bool reopen = false;
					// If rewinding throws, the cursor is closed and the query is executed anew, so
					// the error is not passed on.
					try
					{
						sqlQueryMoveFirst(_cursor);
					}
					catch (System.Exception )
					{
						sqlQueryClose(_cursor);
						reopen = true;
					}
					if (!reopen)
						return;
				}
				else
					sqlQueryClose(_cursor);
			}
			if (FOnSQLExecute != null)
				FOnSQLExecute(_query);
			TOCI_Connection oci_ctx = FOCIContext as TOCI_Connection;
			rcursor[_cursor].FOCICommand = oci_ctx.CreateCommand(_query);
			TOCI_Command ocic = rcursor[_cursor].FOCICommand as TOCI_Command;
			// Parameters collected for this cursor are bound before the statement runs.
			bindQueryParams(ocic, takeQueryParams(_cursor));
			rcursor[_cursor].FOCIStatus = ocic.Execute(0);
			if (rcursor[_cursor].FOCIStatus != 0)
			{
				// The finally frees the failed command and clears the cursor whether or not
				// checkError throws.
				try
				{
					__Global.checkError(rcursor[_cursor].FOCIStatus, ocic.hError, ocic.FConnection.FIsUnicode);
				}
				finally
				{
					sqlQueryClose(_cursor);
				}
			}
			ocic = rcursor[_cursor].FOCICommand as TOCI_Command;
			// Fetches the first block of FFetchRows rows, so the field getters can read the first
			// row right after opening.
			rcursor[_cursor].FOCIStatus = ocic.Fetch(ocic.FFetchRows, OCI_FETCH_NEXT);
			rcursor[_cursor].oldQuery = _query;
			// The cached column indexes are reset to -1, so each getter resolves its column again
			// against the new result.
			rcursor[_cursor].fColUid = -1;
			rcursor[_cursor].fColGeom = -1;
			rcursor[_cursor].fColShpType = -1;
			rcursor[_cursor].fColXmin = -1;
			rcursor[_cursor].fColYmin = -1;
		}

		/// <inheritdoc/>
		public override void sqlQueryReset(int _cursor)
		{
			// Forces the next sqlQueryOpen with the same text to execute again instead of
			// rewinding.
			rcursor[_cursor].oldQuery = "";
		}

		/// <inheritdoc/>
		public override void sqlExec(string _command)
		{
			if (FOnSQLExecute != null)
				FOnSQLExecute(_command);
			// A one-off command, executed once and freed in the finally even when checkError
			// throws.
			TOCI_Command cmd = (FOCIContext as TOCI_Connection).CreateCommand(_command);
			try
			{
				__Global.checkError(cmd.ExecuteNonQuery(1), cmd.hError, (FOCIContext as TOCI_Connection).FIsUnicode);
			}
			finally
			{
				object obj = cmd;
				__Global.FreeObject(ref obj);
				cmd = (TOCI_Command)obj;
			}
		}

		/// <inheritdoc/>
		public override void sqlQueryMoveFirst(int _cursor)
		{
			if (rcursor[_cursor].FOCICommand == null)
				return;
			TOCI_Command ocic = rcursor[_cursor].FOCICommand as TOCI_Command;
			// The command's record position, fetched count and EOF flag are reset before the
			// OCI_FETCH_FIRST fetch, so reading restarts at the first row.
			ocic.FRecordIdx = -1;
			ocic.FLastFetched = 0;
			ocic.FEof = false;
			rcursor[_cursor].FOCIStatus = ocic.Fetch(ocic.FFetchRows, OCI_FETCH_FIRST);
		}

		/// <inheritdoc/>
		public override void sqlQueryMoveNext(int _cursor)
		{
			if (rcursor[_cursor].FOCICommand == null)
				return;
			TOCI_Command ocic = rcursor[_cursor].FOCICommand as TOCI_Command;
			// The fetch status is kept on the cursor; with no command, the method returned above
			// without fetching.
			rcursor[_cursor].FOCIStatus = ocic.Fetch(ocic.FFetchRows, OCI_FETCH_NEXT);
		}

		/// <inheritdoc/>
		public override bool sqlQueryEof(int _cursor)
		{
			TOCI_Command ocic;
			bool Result;
			// A cursor with no command reports EOF, so read loops over a closed or failed cursor
			// end at once.
			if (rcursor[_cursor].FOCICommand != null)
			{
				ocic = rcursor[_cursor].FOCICommand as TOCI_Command;
				Result = ocic.FEof;
			}
			else
				Result = true;
			return Result;
		}

		/// <inheritdoc/>
		public override bool sqlTableEof(int _id)
		{
			return false;
		}

		/// <inheritdoc/>
		public override int sqlQueryGetFieldIndex(string _name, int _cursor)
		{
			TOCI_Command ocic;
			int Result;
			// -1 when the cursor has no command; otherwise the command resolves the name.
			if (rcursor[_cursor].FOCICommand != null)
			{
				ocic = rcursor[_cursor].FOCICommand as TOCI_Command;
				Result = ocic.GetFieldIndex(_name);
			}
			else
				Result = -1;
			return Result;
		}

		/// <inheritdoc/>
		public override object sqlQueryGetField(string _name, int _cursor)
		{
			// Unknown names (-1) and closed cursors give Unassigned instead of an error.
			int f = sqlQueryGetFieldIndex(_name, _cursor);
			TOCI_Command ocic;
			object Result;
			if (f > -1 && rcursor[_cursor].FOCICommand != null)
			{
				ocic = rcursor[_cursor].FOCICommand as TOCI_Command;
				// Both code pages are passed to the command's value conversion.
				Result = ocic.FieldValue(f, this.iCodePage, this.iOutCodePage);
			}
			else
				Result = LorlaRel.RTL.__Global.Unassigned();
			return Result;
		}

		/// <inheritdoc/>
		public override object sqlQueryGetFieldById(int _id, int _cursor)
		{
			TOCI_Command ocic;
			object Result;
			if (rcursor[_cursor].FOCICommand != null)
			{
				ocic = rcursor[_cursor].FOCICommand as TOCI_Command;
				Result = ocic.FieldValue(_id, this.iCodePage, this.iOutCodePage);
			}
			else
				Result = LorlaRel.RTL.__Global.Unassigned();
			return Result;
		}

		/// <inheritdoc/>
		public override object sqlTableGetField(int _id, string _name)
		{
			// Table slots are only written through in this class; this always returns Unassigned.
			return LorlaRel.RTL.__Global.Unassigned();
		}

		/// <inheritdoc/>
		public override void sqlTableSetField(int _id, string _name, object _val, int _defSize)
		{
			// Empty names, unopened slots and names matching no parameter are ignored without
			// error.
			if (!__Global.IsStringEmpty(_name) && tabelOfTables[_id] != null)
			{
				int f;
				TParamDesc param = null;
				TOCI_Command cmd = tabelOfTables[_id] as TOCI_Command;
				// The lookup uses safeParam(_name), not the raw field name.
				f = cmd.GetParamIndex(safeParam(_name));
				if (f > -1)
				{
					param = cmd.FParams[f] as TParamDesc;
				}
				if (param == null)
					return;
				// Values go into row FDMLIndex, the row the next sqlTablePost counts. The
				// conversion follows the parameter's declared type, not the value's type.
				if (__Global.GetVariantType(_val) == DRAROVEL_VariantType.Null)
					param.SetNull(cmd.FDMLIndex, true);
				else
				{
					switch (param.FDataType)
					{
						case DRAROVEL_DataType.String:
							param.SetString(cmd.FDMLIndex, LorlaRel.RTL.__Global.VarToString(_val), this.iOutCodePage);
							break;
						case DRAROVEL_DataType.Boolean:
							param.SetBoolean(cmd.FDMLIndex, __Global.VarToBoolean(_val));
							break;
						case DRAROVEL_DataType.SmallInt:
							param.SetSmallInt(cmd.FDMLIndex, (short)LorlaRel.RTL.__Global.VarToInt32(_val));
							break;
						case DRAROVEL_DataType.Integer:
							param.SetInteger(cmd.FDMLIndex, LorlaRel.RTL.__Global.VarToInt32(_val));
							break;
						case DRAROVEL_DataType.LargeInt:
							param.SetLargeInt(cmd.FDMLIndex, LorlaRel.RTL.__Global.VarToInt64(_val));
							break;
						case DRAROVEL_DataType.Float:
							param.SetFloat(cmd.FDMLIndex, LorlaRel.RTL.__Global.VarToDouble(_val));
							break;
						case DRAROVEL_DataType.DateTime:
							param.SetDatTime(cmd.FDMLIndex, LorlaRel.RTL.__Global.VarToDateTime(_val));
							break;
						// No value is written for Bytes, BCD or Guid parameters.
						case DRAROVEL_DataType.Bytes:
							break;
						case DRAROVEL_DataType.BCD:
							break;
						case DRAROVEL_DataType.Guid:
							break;
					}
				}
			}
		}

		/// <inheritdoc/>
		public override object sqlGetBindedField(int _field, bool _rebindFields, int _cursor)
		{
			object Result;
			// At EOF the result is Unassigned; otherwise the value is read by column index _field.
			if (sqlQueryEof(_cursor))
				Result = LorlaRel.RTL.__Global.Unassigned();
			else
				Result = sqlQueryGetFieldById(_field, _cursor);
			return Result;
		}

		/// <inheritdoc/>
		public override void sqlQueryStructure(string _tableName, string _uidName, DRAROVEL_OnLayerAddField _OnAddField)
		{
			// The structure always comes from cursor 0, which must hold an open query.
			TOCI_Command ocic = rcursor[0].FOCICommand as TOCI_Command;
			for (int i = 0; i < ocic.FFields.Count; i++)
			{
				TFieldDesc fd = ocic.FFields[i] as TFieldDesc;
				// Booleans are reported as numbers, dates get size and scale 0, and column types
				// not listed here add no field.
				switch (fd.DataType)
				{
					case TDataType.dtString:
					case TDataType.dtMemo:
					case TDataType.dtExtString:
					case TDataType.dtOraClob:
					case TDataType.dtWideString:
						_OnAddField(_uidName, fd.OCIName, DRAROVEL_FieldType.gisFieldTypeString, fd.Length, fd.Scale, true, 0);
						break;
					case TDataType.dtSmallInt:
					case TDataType.dtInteger:
					case TDataType.dtLargeInt:
					case TDataType.dtBoolean:
						_OnAddField(_uidName, fd.OCIName, DRAROVEL_FieldType.gisFieldTypeNumber, fd.Length, fd.Scale, true, 0);
						break;
					case TDataType.dtFloat:
						_OnAddField(_uidName, fd.OCIName, DRAROVEL_FieldType.gisFieldTypeFloat, fd.Length, fd.Scale, true, 0);
						break;
					case TDataType.dtDateTime:
					case TDataType.dtDate:
						_OnAddField(_uidName, fd.OCIName, DRAROVEL_FieldType.gisFieldTypeDate, 0, 0, true, 0);
						break;
				}
			}
		}

		/// <inheritdoc/>
		public override int sqlQueryNameGEOUID(string _field, string _fieldEx, int _cursor)
		{
			int f;
			int Result;
			// Until the UID index is cached, this returns 0 if _field is found and 1 if not,
			// without caching anything; once cached, it returns that index.
			if (rcursor[_cursor].fColUid < 0)
			{
				f = sqlQueryGetFieldIndex(_field, _cursor);
				if (f < 0)
					Result = 1;
				else
					Result = 0;
			}
			else
				Result = rcursor[_cursor].fColUid;
			return Result;
		}

		/// <inheritdoc/>
		public override object sqlQueryGetGEOUID(string _field, int _cursor)
		{
			// The first call caches the column index, and the cache lasts until the next
			// sqlQueryOpen resets it.
			if (rcursor[_cursor].fColUid < 0)
				rcursor[_cursor].fColUid = sqlQueryGetFieldIndex(_field, _cursor);
			object Result = sqlQueryGetFieldById(rcursor[_cursor].fColUid, _cursor);
			// A null UID comes back as -1.
			if (LorlaRel.RTL.__Global.VarIsNull(Result))
				Result = -1;
			return Result;
		}

		/// <inheritdoc/>
		public override object sqlQueryGetGEOUID(int _index, int _cursor)
		{
			// Uses the given index directly, with no caching.
			object Result = sqlQueryGetFieldById(_index, _cursor);
			if (LorlaRel.RTL.__Global.VarIsNull(Result))
				Result = -1;
			return Result;
		}

		/// <inheritdoc/>
		public override object sqlQueryGetSHAPETYPE(string _field, int _cursor)
		{
			// Same caching and null-to--1 rule as the UID getter, using the shape-type column.
			if (rcursor[_cursor].fColShpType < 0)
				rcursor[_cursor].fColShpType = sqlQueryGetFieldIndex(_field, _cursor);
			object Result = sqlQueryGetFieldById(rcursor[_cursor].fColShpType, _cursor);
			if (LorlaRel.RTL.__Global.VarIsNull(Result))
				Result = -1;
			return Result;
		}

		/// <inheritdoc/>
		public override object sqlQueryGetXMIN(string _field, int _cursor)
		{
			// Same pattern for the XMIN column.
			if (rcursor[_cursor].fColXmin < 0)
				rcursor[_cursor].fColXmin = sqlQueryGetFieldIndex(_field, _cursor);
			object Result = sqlQueryGetFieldById(rcursor[_cursor].fColXmin, _cursor);
			if (LorlaRel.RTL.__Global.VarIsNull(Result))
				Result = -1;
			return Result;
		}

		/// <inheritdoc/>
		public override object sqlQueryGetYMIN(string _field, int _cursor)
		{
			// Same pattern for the YMIN column.
			if (rcursor[_cursor].fColYmin < 0)
				rcursor[_cursor].fColYmin = sqlQueryGetFieldIndex(_field, _cursor);
			object Result = sqlQueryGetFieldById(rcursor[_cursor].fColYmin, _cursor);
			if (LorlaRel.RTL.__Global.VarIsNull(Result))
				Result = -1;
			return Result;
		}

		/// <inheritdoc/>
		public override object sqlQueryGetGeomVAR(string _field, string _fieldEx, int _cursor, bool _forceValue = false)
		{
			return sqlQueryGetField(_field, _cursor);
		}

		/// <inheritdoc/>
		public override System.IO.Stream sqlQueryGetBlob(string _name, int _cursor)
		{
			int f = sqlQueryGetFieldIndex(_name, _cursor);
			TOCI_Command ocic;
			System.IO.Stream Result;
			if (f > -1 && rcursor[_cursor].FOCICommand != null)
			{
				ocic = rcursor[_cursor].FOCICommand as TOCI_Command;
				Result = ocic.GetBlob(f);
			}
			else
				Result = null;
			return Result;
		}

		/// <inheritdoc/>
		public override byte[] sqlQueryGetGeomPtr(string _field, int _cursor, ref int _size)
		{
			System.IO.Stream ocis;
			int _size_ = 0;
			byte[] Result = null;
			// The geometry column index is cached on the first call and kept until the next open.
			if (rcursor[_cursor].fColGeom < 0)
				rcursor[_cursor].fColGeom = sqlQueryGetFieldIndex(_field, _cursor);
			// With no command, _size is left unchanged and null is returned.
			if (rcursor[_cursor].FOCICommand != null)
			{
				TOCI_Command ocic = rcursor[_cursor].FOCICommand as TOCI_Command;
				ocis = ocic.GetBlob(rcursor[_cursor].fColGeom);
				try
				{
					// The blob is copied into BufferOCI, a buffer reused across calls. The
					// returned array is that shared buffer, so its contents may change on the next
					// read.
					_size_ = (int)LorlaRel.RTL.TStreamExtender.Size(ocis);
					if (_size_ > 0)
					{
						LorlaRel.RTL.__Global.SetLength<byte>(ref BufferOCI, _size_);
						LorlaRel.RTL.TStreamExtender.ReadBuffer(ocis, ref BufferOCI, _size_);
						Result = BufferOCI;
					}
					else
						Result = null;
					_size = _size_;
				}
				finally
				{
					// The stream from GetBlob is freed whether or not reading succeeded.
					object obj = ocis;
					__Global.FreeObject(ref obj);
					ocis = (System.IO.Stream)obj;
				}
			}
			return Result;
		}

		/// <inheritdoc/>
		public override DRAROVEL_Bytes sqlQueryGetGeomPtr(string _field, string _fieldEx, int _cursor, ref int _size)
		{
			System.IO.Stream ocis;
			int _size_ = 0;
			DRAROVEL_Bytes Result = null;
			// When _fieldEx is given, it names the geometry column instead of _field.
			if (rcursor[_cursor].fColGeom < 0)
			{
				if (__Global.IsStringEmpty(_fieldEx))
					rcursor[_cursor].fColGeom = sqlQueryGetFieldIndex(_field, _cursor);
				else
					rcursor[_cursor].fColGeom = sqlQueryGetFieldIndex(_fieldEx, _cursor);
			}
			if (rcursor[_cursor].FOCICommand != null)
			{
				TOCI_Command ocic = rcursor[_cursor].FOCICommand as TOCI_Command;
				ocis = ocic.GetBlob(rcursor[_cursor].fColGeom);
				try
				{
					_size_ = (int)LorlaRel.RTL.TStreamExtender.Size(ocis);
					if (_size_ > 0)
					{
						LorlaRel.RTL.__Global.SetLength<byte>(ref BufferOCI, _size_);
						LorlaRel.RTL.TStreamExtender.ReadBuffer(ocis, ref BufferOCI, _size_);
						// Wraps the shared buffer at offset 0, so the same reuse rule applies as
						// in the byte[] overload.
						Result = new DRAROVEL_Bytes(BufferOCI, 0);
					}
					else
						Result = null;
					_size = _size_;
				}
				finally
				{
					object obj = ocis;
					__Global.FreeObject(ref obj);
					ocis = (System.IO.Stream)obj;
				}
			}
			return Result;
		}

		/// <inheritdoc/>
		public override object sqlQueryGetGeomObj(string _field, int _cursor)
		{
			if (rcursor[_cursor].fColGeom < 0)
				rcursor[_cursor].fColGeom = sqlQueryGetFieldIndex(_field, _cursor);
			TOCI_Command ocic;
			object Result;
			if (rcursor[_cursor].FOCICommand != null)
			{
				ocic = rcursor[_cursor].FOCICommand as TOCI_Command;
				// Uses the same cached geometry index as sqlQueryGetGeomPtr.
				Result = ocic.GetGeometry(rcursor[_cursor].fColGeom);
			}
			else
				Result = null;
			return Result;
		}

		/// <inheritdoc/>
		public override void sqlTableSetGeometry(int _id, string _name, object _data, DRAROVEL_MemoryStream _blob)
		{
			// Same lookup rules as sqlTableSetField; the value goes into row FDMLIndex.
			if (!__Global.IsStringEmpty(_name) && tabelOfTables[_id] != null)
			{
				int f;
				TParamDesc param = null;
				TOCI_Command cmd = tabelOfTables[_id] as TOCI_Command;
				f = cmd.GetParamIndex(safeParam(_name));
				if (f > -1)
				{
					param = cmd.FParams[f] as TParamDesc;
				}
				if (param == null)
					return;
				param.SetBlob(cmd.FDMLIndex, _data);
				// Clears the command's FCmmitOnExec flag once a blob has been set.
				cmd.FCmmitOnExec = false;
			}
		}

		/// <inheritdoc/>
		public override void sqlTableSetGeometry(int _id, string _name, object _data)
		{
			if (!__Global.IsStringEmpty(_name) && tabelOfTables[_id] != null)
			{
				int f;
				TParamDesc param = null;
				TOCI_Command cmd = tabelOfTables[_id] as TOCI_Command;
				f = cmd.GetParamIndex(safeParam(_name));
				if (f > -1)
				{
					param = cmd.FParams[f] as TParamDesc;
				}
				if (param == null)
					return;
				// Sets the value as an object rather than a blob, and leaves FCmmitOnExec
				// untouched.
				param.SetObject(cmd.FDMLIndex, _data);
			}
		}

		/// <inheritdoc/>
		public override void sqlTableSetBlob(int _id, string _name, object _data, DRAROVEL_MemoryStream _blob)
		{
			// Blobs take the same path as geometry.
			sqlTableSetGeometry(_id, _name, _data, _blob);
		}

		/// <inheritdoc/>
		public override void sqlQueryUnPrepareGetGeom()
		{
		}

		/// <inheritdoc/>
		public override int sqlBindField(string _field, int _cursor)
		{
			// Binding a field only resolves its column index on the cursor.
			return sqlQueryGetFieldIndex(_field, _cursor);
		}

		/// <inheritdoc/>
		public override void sqlUpdateStart(string _table, string _tableEx)
		{
		}

		/// <inheritdoc/>
		public override DRAROVEL_StringList sqlGetParams(int _idx)
		{
			// No parameter list is kept, so this returns null.
			return null;
		}

		/// <inheritdoc/>
		public override void sqlTableCreateParam(int _id, string _name, DRAROVEL_DataType _type, DRAROVEL_SubDataType _subtype, int _size)
		{
			// Ignored unless a command has been opened in the slot.
			if (tabelOfTables[_id] == null)
				return;
			TParamDesc p;
			TOCI_Command cmd = tabelOfTables[_id] as TOCI_Command;
			p = cmd.addParam();
			p.FName = _name;
			p.FDataType = _type;
			p.FBufferSize = _size;
			// The buffer gets as many rows as the command's FDMLSize, so every row of a batch has
			// a slot.
			p.FDMLSize = cmd.FDMLSize;
			cmd.bindParam(p);
		}

		/// <inheritdoc/>
		public override void sqlBuild(string _path, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type, string _storage, string _layerName)
		{
		}

		/// <inheritdoc/>
		public override bool sqlQueryGeometryIsText(int _cursor)
		{
			// Geometry is never read as text by this provider.
			return false;
		}

		/// <inheritdoc/>
		public override void cursorOpen(int _cursor)
		{
			// Grows the array so that index _cursor exists; new entries start with default values
			// and a null command.
			if (_cursor >= (rcursor != null ? rcursor.Length : 0))
				LorlaRel.RTL.__Global.SetLength<DRAROVEL_DbOci.T_cursorDBOci>(ref rcursor, _cursor + 1);
			rcursor[_cursor].curInUse = true;
		}

		/// <inheritdoc/>
		public override void cursorClose(int _cursor)
		{
			sqlQueryClose(_cursor);
			rcursor[_cursor].curInUse = false;
			// Trims unused entries from the end, stopping at the first in-use one. Example: with
			// cursors 0, 1 and 2 in use, closing 1 trims nothing; closing 2 afterwards shrinks the
			// length from 3 to 2 and then to 1, stopping at cursor 0.
			for (int i = (rcursor != null ? rcursor.Length : 0) - 1; i >= 0; i--)
			{
				if (!rcursor[i].curInUse)
					LorlaRel.RTL.__Global.SetLength<DRAROVEL_DbOci.T_cursorDBOci>(ref rcursor, i);
				else
					break;
			}
		}

		/// <summary>
		/// Releases cursor 0 first, then the connection with any remaining cursors and table
		/// commands, then the buffer, so all of these are released before FinalizeProvider unloads
		/// the library.
		/// </summary>
		protected override void doDestroy()
		{
			cursorClose(0);
			sqlDisconnect();
			if (BufferOCI != null)
			{
				// The buffer is emptied, then released through FreeObject.
				LorlaRel.RTL.__Global.SetLength<byte>(ref BufferOCI, 0);
				object obj = BufferOCI;
				__Global.FreeObject(ref obj);
				BufferOCI = (byte[])obj;
			}
			FinalizeProvider();
			base.doDestroy();
		}

		/// <summary>
		/// Creates three table slots and uses ':' as the parameter prefix, Oracle's bind-variable
		/// marker. Cursor 0 is opened at once so it exists before any query.
		/// </summary>
		public DRAROVEL_DbOci()
		{
			tabelOfTables = new object[3];
			FParameterPrefix = ":";
			FOCIContext = null;
			cursorOpen(0);
		}

		/// <inheritdoc/>
		public override bool InitializeProvider()
		{
			// A failed load throws before base.InitializeProvider runs.
			this.LoadDLLForDBL("OCI");
			return base.InitializeProvider();
		}

		/// <summary>
		/// Free any system resources used by this provider.
		/// </summary>
		public override void FinalizeProvider()
		{
			// Unloads only if the library was loaded; the base class then finalizes.
			if (dllLoaded)
				this.UnLoadDLLForDBL();
			base.FinalizeProvider();
		}

		/// <inheritdoc/>
		public override string GetLastErrorMessage()
		{
			// No message is stored here; failures in this class are reported through the
			// checkError calls.
			return "";
		}

		/// <inheritdoc/>
		public override DRAROVEL_DbAbstract.MetaClass GetMetaClass()
		{
			// Returns the static singleton created by the meta class's static constructor.
			return DRAROVEL_DbOci.MetaClass.fInstance;
		}

		// Prepare each DLL call function
		private void dllImport(ref nint _funcAddr, string _funcName)
		{
			// Writes the looked-up address through the ref argument into the __Global field the
			// caller passed.
			_funcAddr = LorlaRel.RTL.Windows.GetProcAddress(hDll, _funcName);
		}

		/// <summary>
		/// Per-cursor state; rcursor holds one entry per cursor index.
		/// </summary>
		public struct T_cursorDBOci
		{
			/// <summary>
			/// Set by cursorOpen and cleared by cursorClose; used when trimming the array.
			/// </summary>
			internal bool curInUse;

			/// <summary>
			/// Text of the last query opened on this cursor; sqlQueryOpen compares it to decide
			/// between rewinding and executing again.
			/// </summary>
			internal string oldQuery;

			/// <summary>
			/// Cached column indexes for UID, geometry, shape type and extent; sqlQueryOpen sets
			/// each to -1, and the getters resolve them on first use.
			/// </summary>
			internal int fColUid;

			internal int fColGeom;

			internal int fColShpType;

			internal int fColXmin;

			internal int fColYmin;

			/// <summary>
			/// Held as object and cast to TOCI_Command at each use; null when the cursor is closed.
			/// </summary>
			internal object FOCICommand;

			/// <summary>
			/// Last status returned by Execute or Fetch for this cursor.
			/// </summary>
			internal int FOCIStatus;
		}

		/// <summary>
		/// Meta class of the Oracle OCI provider.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class MetaClass : DRAROVEL_DbAbstract.MetaClass
		{
			/// <summary>
			/// Created once by the static constructor and returned by Instance and GetMetaClass.
			/// </summary>
			internal static readonly DRAROVEL_DbOci.MetaClass fInstance;

			public MetaClass()
			{
			}

			/// <summary>
			/// Create _new_ method as Object.
			/// </summary>
			/// <returns>
			///   newly created object instance
			/// </returns>
			public override object @new()
			{
				// Each call builds a new provider, whose constructor opens cursor 0.
				return new DRAROVEL_DbOci();
			}

			public static DRAROVEL_DbOci.MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override System.Type ActualType
			{
				get
				{
					return typeof(DRAROVEL_DbOci);
				}
			}

			static MetaClass()
			{
				fInstance = new LorlaRel.NDK.DRAROVEL_DbOci.MetaClass();
			}
		}

		/// <summary>
		/// Fetch orientation values passed to the command's Fetch; NEXT continues reading, and
		/// FIRST is used by sqlQueryMoveFirst.
		/// </summary>
		private const int OCI_FETCH_NEXT = 2;

		private const int OCI_FETCH_FIRST = 4;

		/// <summary>
		/// Indexed by cursor number; grown by cursorOpen and trimmed from the end by cursorClose.
		/// </summary>
		private DRAROVEL_DbOci.T_cursorDBOci[] rcursor;

		/// <summary>
		/// Held as object and cast to TOCI_Connection at each use; null while disconnected.
		/// </summary>
		private object FOCIContext;

		/// <summary>
		/// Write commands indexed by table id, 0 to 2.
		/// </summary>
		private object[] tabelOfTables;

		/// <summary>
		/// Shared read buffer for geometry blobs, resized on each read.
		/// </summary>
		private byte[] BufferOCI;

		// A handle to the OCI DLL.
		private nint hDll;

		/// <summary>
		/// True from a successful load until the unload.
		/// </summary>
		private bool dllLoaded;
	}
}
