using System;
using System.IO;
using System.Text;
using System.Data;
using System.Drawing;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using System.Resources;

namespace LorlaRel.NDK
{
	/// <summary>
	///   DbLibpq sql client.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public partial class DRAROVEL_DbLibpq : DRAROVEL_DbAbstract
	{
		#pragma warning disable 1591
		private IntPtr fDBHandle;
		private IntPtr fResultCode;
		private object fInternalConnection;
		private T_cursorDB_Libpq[] fStmt;
		private T_fStmtCP_Libpq[] fStmtPr;
		private IntPtr hProvider;
		private bool fDynLoaded;

		/// <summary>
		///   Cursor state.
		/// </summary>
		public struct T_cursorDB_Libpq
		{
			public bool curInUse;
			public IntPtr fStmtRS;
			public int fStmtRC;
			public T_fStmtCT_Libpq[] fStmtCT;
			public DRAROVEL_StringList fStmtCN;
			public int fRowNum;
			public int fAffCount;
			public int fCount;
			public string oldQuery;
			public int fColUid;
			public int fColGeom;
			public int fColShpType;
			public int fColXmin;
			public int fColYmin;
		}
		#pragma warning restore 1591

		#region Constructor/Destructor

			/// <summary>
			///   This constructor should not be used. Instead please user engine constructor.
			/// </summary>
			public DRAROVEL_DbLibpq()
				: base()
		{
				ParameterPrefix = "]ijj`nRfkbnrmniejj\u007f";

				fDBHandle = IntPtr.Zero;

				fInternalConnection = null;

				RTL.__Global.SetLength(ref fStmtPr, 2);

				cursorOpen(0);
		}

		/// <summary>
		///   Initialize dynamic library. Is called automatically by MetaClass.
		/// </summary>
		public override bool InitializeProvider()
		{
			loadDll("TKFssntf`qmtjvffFi");
			return base.InitializeProvider();
		}
	  
		/// <summary>
		///   Finalize dynamic library. Is called automatically by MetaClass.
		/// </summary>
		public override void FinalizeProvider()
		{
				if (fDynLoaded)
				unloadDll();

			base.FinalizeProvider();
		}

		/// <summary>
		///   Return the last error message of the connection.
		/// </summary>
		/// <returns>
		///   Error message or empty string.
		/// </returns>
		public override string GetLastErrorMessage()
		{
			IntPtr oMsg;
			string Result = "";

			if (__Global.AssignedPtr(fDBHandle))
			{
				oMsg = __Global.PQerrorMessage(fDBHandle);
				Result = FPtrToStr(oMsg);
			}

			return Result;
		}


		#if ODK_METADATA_OFF

		#else

				/// <summary>
				///   Return metainformation about the class.
				/// </summary>
				/// <returns>
				///   Class meta object.
				/// </returns>
				public override DRAROVEL_DbAbstract.MetaClass GetMetaClass()
				{
			  return MetaClass.fInstance;
				}

			/// <summary>
			///   Meta definition of a class.
			/// </summary>
			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
			public new class MetaClass : DRAROVEL_DbAbstract.MetaClass
			{
			  #pragma warning disable 1591
			  internal static readonly DRAROVEL_DbLibpq.MetaClass fInstance = new DRAROVEL_DbLibpq.MetaClass();

			  public MetaClass()
			  { 
			  }
			  #pragma warning restore 1591


				/// <summary>
				///   Singleton of a meta class.
				/// </summary>
				public static DRAROVEL_DbLibpq.MetaClass Instance
				{
					get {
						return fInstance;
					}
				}
			
				
				// Metadata access.

				/// <summary>
				/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.ActualType"/>
				/// </summary>
				public override Type ActualType
				{
					get
				  {
								return typeof(LorlaRel.NDK.DRAROVEL_DbLibpq);
					}
				}

			  /// <summary>
			  /// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.@new"/>
			  /// </summary>
			  public override object @new()
			  { 
					return new DRAROVEL_DbLibpq(); 
			  }
		}
#endif

		#endregion

		#region Public

				// sql* methods

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlConnect"/>
			/// </summary>
			public override void sqlConnect(DRAROVEL_Strings _sqlParameters)
			{
				fDBHandle = IntPtr.Zero;
				fInternalConnection = __Global.SharedConnections().OpenAny(
				"",
				"",
				_sqlParameters.get_Values("LIBPQFILE"),
				"",
				_sqlParameters,
				TPgConnection.MetaClass.Instance);

				if (fInternalConnection != null)
				{
					TPgConnection connection = (fInternalConnection as TPgConnection);
					fDBHandle = connection.PGConn;
				}
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlDisconnect"/>
			/// </summary>
			public override void sqlDisconnect()
			{
						if ( __Global.AssignedPtr( fDBHandle ) )
						{
						__Global.SharedConnections().CloseAny( fInternalConnection as TPgConnection );
					fInternalConnection = null;
					fDBHandle = IntPtr.Zero;
						}
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTransactUpdateStart"/>
			/// </summary>
			public override void sqlTransactUpdateStart()
			{
				if (options.UpdateTransact)
					sqlExec("MOAETBlLCax1Ng+7UY9(GLstp");
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTransactUpdateCommit"/>
			/// </summary>
			public override void sqlTransactUpdateCommit()
			{
				if (options.UpdateTransact)
					sqlExec("MOt_CAHBCAf/M0R90Zqu$GAstri");
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTransactGlobalUpdateStart"/>
			/// </summary>
			public override void sqlTransactGlobalUpdateStart()
			{
				if (options.GlobalUpdateTransact)
					sqlExec("(lLEDg\u0081HywwR3\u009e,F̝\u0080\u008b˹Ԝ");
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTransactGlobalUpdateCommit"/>
			/// </summary>
			public override void sqlTransactGlobalUpdateCommit()
			{
				if (options.GlobalUpdateTransact)
					sqlExec("(lLEDHy=V`#\u007fv3FF,F̝\u0080\u008b˹Ԁԟ");
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTransactRestructStart"/>
			/// </summary>
			public override void sqlTransactRestructStart()
			{
				if (options.RestructTransact)
					sqlExec("YsÀƆL]gdmuBDly~XqfQL̅ǣ˹Ԣԟ");
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTransactRestructCommit"/>
			/// </summary>
			public override void sqlTransactRestructCommit()
			{
				if (options.RestructTransact)
					sqlExec("YsÀƆY]`{Svdacğ]Ѡ˨T̅ǣ˹Ԧԟ");
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTransactRollback"/>
			/// </summary>
			public override void sqlTransactRollback()
			{		   
				sqlExec("YsÀƆX]av9\u0087^3O̝̅Ӿџ");  
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryClose"/>
			/// </summary>
			public override void sqlQueryClose(int _cursor)
			{
				if( __Global.AssignedPtr( fStmt[ _cursor ].fStmtRS ) && fStmt[ _cursor ].fStmtRC != 0 && fStmt[ _cursor ].fStmtRC != 1 ) // check is it active dataset
				{
					__Global.PQclear( fStmt[ _cursor ].fStmtRS );
					fStmt[ _cursor ].fStmtRS  = IntPtr.Zero ;
					fStmt[ _cursor ].fRowNum  = 0 ;
					fStmt[ _cursor ].fCount   = 0 ;
					fStmt[ _cursor ].fStmtRC  = 2 ;
				}
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTableClose"/>
			/// </summary>
			public override void sqlTableClose(int _id)
			{
				if( _id < (fStmtPr == null ? 0 : fStmtPr.Length) )
				{
					try
					{
						__Global.PQclear( fStmtPr[ _id ].stmtFP );
						__Global.PQclear( fStmtPr[ _id ].stmtT );
					}
					finally
					{
						fStmtPr[ _id ].stmtFP = IntPtr.Zero;
						fStmtPr[ _id ].stmtT  = IntPtr.Zero;
					}

					for (int i = 0; i <= fStmtPr[_id].nParams - 1; i++)
					{
						if(fStmtPr[_id].pValues[i] != IntPtr.Zero)
						{
							FreeMemory(fStmtPr[_id].pValues[i]);
							fStmtPr[_id].pValues[i] = IntPtr.Zero;
						}
					}	

					if( fStmtPr[ _id ].command != IntPtr.Zero )
					{
						FreeMemory( fStmtPr[ _id ].command );
						fStmtPr[ _id ].command  = IntPtr.Zero;
					}
				}
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTablePost"/>
			/// </summary>
			public override void sqlTablePost(int _id)
			{
				if( __Global.AssignedPtr( fStmtPr[ _id ].stmtFP ) )
				{
					try
					{
						try
						{
							__Global.PQclear( fStmtPr[ _id ].stmtT );
						}
						finally
						{
							fStmtPr[ _id ].stmtT = IntPtr.Zero;
						}
						CheckTableResult(
										__Global.PQexecParams(
														((TPgConnection)fInternalConnection).PGConn,       
														fStmtPr[_id].command,
														fStmtPr[ _id ].nParams,
														null,
														fStmtPr[ _id ].pValues,
														fStmtPr[ _id ].pLengths,
														fStmtPr[ _id ].pFormats,
														1  
														) ,
														"\\z_S46Wrp",
														_id
														);
					}
					finally
					{
						for (int i = 0; i <= fStmtPr[_id].nParams - 1; i++)
						{   
							FreeMemory(fStmtPr[_id].pValues[i]);
							fStmtPr[_id].pValues[i] = IntPtr.Zero;
						}
					}
						try
						{
					  __Global.PQclear( fStmtPr[ _id ].stmtT );
						}
						finally
						{
						fStmtPr[ _id ].stmtT = IntPtr.Zero;
						}
				}

				if( !InBatchMode )
					sqlTableClose( _id );

				if (FOnSQLExecute != null)
					FOnSQLExecute("HNqBL[m<Ȁ˰̠" + RTL.__Global.IntToStr(_id));
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTableOpenRead"/>
			/// </summary>
			public override void sqlTableOpenRead(int _id, string _query)
			{

			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTableOpenWrite"/>
			/// </summary>
			public override void sqlTableOpenWrite(int _id, string _query)
			{
				int oLen = 0;
				if (FOnSQLExecute != null) 
					FOnSQLExecute(_query);

				sqlCheckStmtPr(_id);

					if (fStmtPr[ _id ].stmtFP == IntPtr.Zero)
					{
						sqlTablePrepare(_id, RTL.__Global.Copy( _query, __Global.StringFirst(), RTL.__Global.Pos("B:", _query) - __Global.StringFirst() ));
					if ((fInternalConnection as TPgConnection).UnicodeUsed)
						fStmtPr[ _id ]. command = MakePointerFromStr( FUnicodedString( RTL.__Global.Copy( _query , RTL.__Global.Pos("AqK", _query) + 1, _query == null ? 0 : _query.Length )), ref oLen, false);
					else
						fStmtPr[ _id ]. command = MakePointerFromStr( RTL.__Global.Copy( _query , RTL.__Global.Pos("AqA", _query) + 1, _query == null ? 0 : _query.Length ), ref oLen, false);
					
				}
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTableAppend"/>
			/// </summary>
			public override void sqlTableAppend(int _id, string _query)
			{
				int oLen = 0;
				if (FOnSQLExecute != null) 
					FOnSQLExecute(_query);

				sqlCheckStmtPr(_id);

					if (fStmtPr[ _id ].stmtFP == IntPtr.Zero)
					{
					sqlTablePrepare(_id, RTL.__Global.Copy( _query, __Global.StringFirst(), RTL.__Global.Pos("MƎ", _query) - __Global.StringFirst() ));
					if ((fInternalConnection as TPgConnection).UnicodeUsed)
						fStmtPr[ _id ]. command = MakePointerFromStr( FUnicodedString( RTL.__Global.Copy( _query , RTL.__Global.Pos("SɊ", _query) + 1, _query == null ? 0 : _query.Length )), ref oLen, false);
					else
						fStmtPr[ _id ]. command = MakePointerFromStr( RTL.__Global.Copy( _query , RTL.__Global.Pos("SɊ", _query) + 1, _query == null ? 0 : _query.Length ), ref oLen, false);
					
				}
			}

			/// <summary>
			///   Prepare query.
			/// </summary>
			/// <param name="_id">
			/// cursor id
			/// </param>
			/// <param name="_query">
			/// sql query
			/// </param>
			public void sqlTablePrepare(int _id, string _query)
			{
				IntPtr oQuery = IntPtr.Zero;
				int    oLen   = 0;
				if( !sqlTablePrepared( _id ) )
				{
					try
					{
						if ((fInternalConnection as TPgConnection).UnicodeUsed)
							oQuery = MakePointerFromStr(FUnicodedString(_query), ref oLen, false);
						else
							oQuery = MakePointerFromStr(_query, ref oLen, false);
						fStmtPr[ _id ]. stmtFP = __Global.PQexecParams(((TPgConnection)fInternalConnection).PGConn, oQuery, 0, null, null, null, null, 1);
						CheckResultErr(fStmtPr[ _id ].stmtFP, "");
					}
					finally
					{
						FreeMemory(oQuery);
					}
					fStmtPr[ _id ].nParams = __Global.PQnfields(fStmtPr[_id].stmtFP);
					RTL.__Global.SetLength(ref fStmtPr[_id].pTypes, fStmtPr[_id].nParams);
					RTL.__Global.SetLength(ref fStmtPr[_id].pValues, fStmtPr[_id].nParams);
					RTL.__Global.SetLength(ref fStmtPr[_id].pLengths, fStmtPr[_id].nParams);
					RTL.__Global.SetLength(ref fStmtPr[_id].pFormats, fStmtPr[_id].nParams);

					for (int i = 0; i <= fStmtPr[_id].nParams - 1; i++)
					{
						fStmtPr[_id].pTypes[i]    = __Global.PQftype(fStmtPr[_id].stmtFP, i);
						fStmtPr[_id].pValues[i]  = IntPtr.Zero;
						fStmtPr[_id].pLengths[i] = __Global.PQfsize(fStmtPr[_id].stmtFP, i);
						switch (fStmtPr[_id].pTypes[i])
						{
							case 1700: // numeric
								fStmtPr[_id].pFormats[i] = 0;
								break;
							default:
								fStmtPr[_id].pFormats[i] = 1;
								break;
						}

					}
				}
			}



			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTablePrepared"/>
			/// </summary>
			public override bool sqlTablePrepared(int _id)
			{
				return fStmtPr[ _id ].stmtFP != IntPtr.Zero ;
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryOpen"/>
			/// </summary>
			public override void sqlQueryOpen(string _query, int _cursor)
			{
				IntPtr oQuery;
				int    oLen   = 0 ;
				if(__Global.AssignedPtr( fStmt[ _cursor ].fStmtRS ) )
				{
					if((fStmt[ _cursor ].oldQuery == _query) && !hasQueryParams(_cursor))
					{
						bool reused = true;
						try
						{
							sqlQueryMoveFirst(_cursor);
						}
						catch(Exception)
						{
							sqlQueryClose(_cursor);
							reused = false;
						}
						if (reused)
							return;
					}
					else
						sqlQueryClose( _cursor );      
				}

				fStmt[ _cursor ].fStmtRC = 2;
				if (FOnSQLExecute != null)
					FOnSQLExecute(_query);
				
				string query = _query;
				IntPtr[] values = bindQueryParams(takeQueryParams(_cursor), ref query);
				if ((fInternalConnection as TPgConnection).UnicodeUsed)
					oQuery = MakePointerFromStr(FUnicodedString(query), ref oLen, false);
				else
					oQuery = MakePointerFromStr(query, ref oLen, false);

				try
				{
					CheckCursorResult(
									__Global.PQexecParams(
											((TPgConnection)fInternalConnection).PGConn,       
											oQuery,
											values.Length,
											null,
											values,
											null,
											null,
											1 // as binary
									) ,
									"KƀǍĩɍ·j\u008aelvǃǤ\"?$<>.b~t;?3eWԟ",
									_cursor
									);
				}
				finally
				{
					FreeMemory( oQuery );
					foreach (IntPtr v in values)
						FreeMemory( v );
				}        

				// if something wrong ( don't accept command and tuples)
				if((fStmt[ _cursor ].fStmtRC != 9) && (fStmt[ _cursor ].fStmtRC != 2))
				{
					try
					{
						CheckResultErr(
										fStmt[ _cursor ].fStmtRS , 
										"KƀǍĩɍ·j\u008aelvǃǤ\"?$<>.b~t;?3eWԟыՒԯœ)BMbed6"
										);
					}
					finally
					{
						sqlQueryClose( _cursor );
					}
				}

					fStmt[ _cursor ].oldQuery      = _query ;

					sqlGetStructure(_cursor);
			}

			/// <inheritdoc/>
			protected override bool supportsQueryParams
			{
				get { return true; }
			}

			/// <summary>
			///   Puts $1, $2, ... where _query names the values of sqlQuerySetParam (longer names
			///   first, so that no name is taken for the start of a longer one) and gives their
			///   texts for PQexecParams (zero for NULL); a value that the query does not name is
			///   left out.
			/// </summary>
			private IntPtr[] bindQueryParams(System.Collections.Generic.List<T_queryParam> _params, ref string _query)
			{
				System.Collections.Generic.List<IntPtr> values = new System.Collections.Generic.List<IntPtr>();
				int oLen = 0;
				_params.Sort((a, b) => b.Name.Length - a.Name.Length);
				foreach (T_queryParam qp in _params)
				{
					if (_query.IndexOf(qp.Name, StringComparison.Ordinal) < 0)
						continue;
					_query = _query.Replace(qp.Name, "$" + (values.Count + 1).ToString());
					if ((qp.Value == null) || (qp.Value is DBNull))
						values.Add(IntPtr.Zero);
					else if ((fInternalConnection as TPgConnection).UnicodeUsed)
						values.Add(MakePointerFromStr(FUnicodedString(Convert.ToString(qp.Value, System.Globalization.CultureInfo.InvariantCulture)), ref oLen, false));
					else
						values.Add(MakePointerFromStr(Convert.ToString(qp.Value, System.Globalization.CultureInfo.InvariantCulture), ref oLen, false));
				}
				return values.ToArray();
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryReset"/>
			/// </summary>
			public override void sqlQueryReset(int _cursor)
			{
				fStmt[ _cursor ].oldQuery = "";
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlExec"/>
			/// </summary>
			public override void sqlExec(string _command)
			{
				IntPtr oCommand;
				int    oLen    = 0 ;
				if (FOnSQLExecute != null)
					FOnSQLExecute(_command);

				if ((fInternalConnection as TPgConnection).UnicodeUsed)
					oCommand = MakePointerFromStr(FUnicodedString(_command), ref oLen ,false);
				else
					oCommand = MakePointerFromStr(_command, ref oLen ,false);



				try
				{
					fResultCode = __Global.PQexec( fDBHandle , oCommand );
					CheckResultErr( 
										fResultCode ,
										"WU\u008eԳ٠ܨή\u007f\u008fٓ݋ଘזʚˏғٕ̕ǨXԚħέע˨̟̔Ť\u009fͥ߃ԏђ²ԐԢַԞݛﻬʌZɬĳ");
				}
				finally{
					__Global.PQclear( fResultCode );
					fResultCode = IntPtr.Zero;
					FreeMemory( oCommand );
				}
			}


			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryMoveFirst"/>
			/// </summary>
			public override void sqlQueryMoveFirst(int _cursor)
			{
				if( __Global.AssignedPtr( fStmt[ _cursor ].fStmtRS ) )
					fStmt[ _cursor ].fRowNum = 0;
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryMoveNext"/>
			/// </summary>
			public override void sqlQueryMoveNext(int _cursor)
			{
				if( __Global.AssignedPtr( fStmt[ _cursor ].fStmtRS ) )
					fStmt[ _cursor ].fRowNum ++;
			}


			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryEof"/>
			/// </summary>
			public override bool sqlQueryEof(int _cursor)
		{
			return fStmt[ _cursor ].fRowNum == fStmt[ _cursor ].fCount;
		}

		/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTableEof"/>
			/// </summary>
			public override bool sqlTableEof(int _id)
			{
			return true;
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryGetFieldIndex"/>
			/// </summary>
			public override int sqlQueryGetFieldIndex(string _name, int _cursor)
			{
			return fStmt[ _cursor ].fStmtCN.IndexOf(_name);
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryGetField"/>
			/// </summary>
			public override object sqlQueryGetField(string _name, int _cursor)
			{
				    int i;
			object Result;

				i = fStmt[ _cursor ].fStmtCN.IndexOf( _name );
				if (i > -1)
					Result = sqlQueryGetFieldById(i, _cursor);
				else
					Result = RTL.__Global.Unassigned();

				return Result;
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryGetFieldById"/>
			/// </summary>
			public override object sqlQueryGetFieldById(int _id, int _cursor)
		{
			IntPtr ptrToBytes;
		object Result = RTL.__Global.Unassigned();

			if (_id >= fStmt[_cursor].fStmtCN.Count)
				return Result;

			if (__Global.PQgetisnull(fStmt[_cursor].fStmtRS, fStmt[_cursor].fRowNum, _id) == 1)
			{
				Result = RTL.__Global.Unassigned();
				return Result;
			}


			try
			{
				ptrToBytes = __Global.PQgetvalue(fStmt[_cursor].fStmtRS, fStmt[_cursor].fRowNum, _id);

				switch (fStmt[_cursor].fStmtCT[_id].dType)
				{
					case 18:   // char
					case 19:   // name
					case 25:   // text
					case 1042: // bpchar
					case 1043: // varchar
					{
						Result = FBufferToChar(ptrToBytes);
					}
					break;
					case 21: // int2
					{
						Result = FBufferToWord(ptrToBytes);
					}
					break;
					case 23: // int4
					{
						Result = FBufferToInt32(ptrToBytes);

					}
					break;
					case 20: // int8
					{
						Result = FBufferToInt64(ptrToBytes);

					}
					break;
					case 16: // bool
					{
						Result = FBufferToBoolean(ptrToBytes);
					}
					break;
					case 1700: // numeric
					{
						Result = FBufferToExt(ptrToBytes);

					}
					break;
					case 700: // float4
					{
						Result = FBufferToSingle(ptrToBytes);
					}
					break;
					case 701: // float8
					{
						Result = FBufferToDouble(ptrToBytes);
					}
					break;
					case 790: // money
					{
						Result = FBufferToCash(ptrToBytes);
					}
					break;
					case 1082: // date
					{
						Result = FBufferToDate(ptrToBytes);
					}
					break;
					case 1083: // time
					case 1266: // timetz
					{
						Result = FBufferToTime(ptrToBytes);
					}
					break;
					case 1114: // timestamp
					case 1184: // timestamptz
					{
						Result = FBufferToTimestamp(ptrToBytes);
					}
					break;
					default:
						Result = RTL.__Global.Unassigned();
						break;
				}
			}
			catch (Exception)
			{
				Result = RTL.__Global.Unassigned();
			}
		return Result;
		}

		/// <summary>
		/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTableGetField"/>
		/// </summary>
		public override object sqlTableGetField(int _id, string _name)
		{
			return RTL.__Global.Unassigned();
		}

		#pragma warning disable 1591
		public int sqlTableGetFieldIndex(string _name, int _id)
		{
			   int Result;
			   int oLen             = 0;
				IntPtr ptrToBytes   = IntPtr.Zero;

				try
			   {
				   ptrToBytes = MakePointerFromStr(_name, ref oLen, false);
				   Result = __Global.PQfnumber(fStmtPr[_id].stmtFP, ptrToBytes);
				   if (Result < 0)
				   {
					   FreeMemory(ptrToBytes);
					   ptrToBytes = MakePointerFromStr(FormatFieldName(_name), ref oLen, false);
					   Result = __Global.PQfnumber(fStmtPr[_id].stmtFP, ptrToBytes);
				   }
			   }
			   finally
			   {
				   FreeMemory(ptrToBytes);
			   }
			  return Result;
		}
		#pragma warning restore 1591

		/// <summary>
		/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTableSetField"/>
		/// </summary>
			public override void sqlTableSetField(int _id, string _name, object _val, int _defSize)
		{
			int i;
			if( __Global.IsStringEmpty(_name) || fStmtPr[_id].stmtFP == IntPtr.Zero )
				return ;

			i = sqlTableGetFieldIndex(_name, _id);
			if (i < 0)
				return ;

			DRAROVEL_VariantType _type = __Global.GetVariantType(_val);
			switch( fStmtPr[_id].pTypes[i] )
			{
				case 1043: //varchar
				case 1042: //bpchar
				case 25:   //text
				case 18:   //char
				case 19:   //name
				{
					switch (_type)
					{
						case DRAROVEL_VariantType.String:
							case DRAROVEL_VariantType.UnicodeString:
							{
								if ((fInternalConnection as TPgConnection).UnicodeUsed)
									fStmtPr[ _id ]. pValues[ i ] = MakePointerFromStr(FUnicodedString(_val as string), ref fStmtPr[ _id ]. pLengths[ i ], false);
								else
									fStmtPr[ _id ].pValues[ i ]  = MakePointerFromStr(__Global.VarToString(_val),           ref fStmtPr[ _id ].pLengths[ i ], false);
							}
							break;
						case DRAROVEL_VariantType.Boolean:
							if (__Global.VarToBoolean(_val))
								fStmtPr[ _id ]. pValues[ i ] = MakePointerFromStr(new string('1', 1), ref fStmtPr[ _id ]. pLengths[ i ], false);
							else
								fStmtPr[ _id ]. pValues[ i ] = MakePointerFromStr(new string('0', 1), ref fStmtPr[ _id ]. pLengths[ i ], false);
							break;
						default:
							if (!RTL.__Global.VarIsNull(_val) && !RTL.__Global.VarIsEmpty(_val))
								fStmtPr[ _id ].pValues[ i ]  = MakePointerFromStr(__Global.VarToString(_val),           ref fStmtPr[ _id ].pLengths[ i ], false);
							break;
					}
				}
				fStmtPr[ _id ]. pLengths[ i ] = 0;
				fStmtPr[ _id ]. pFormats[ i ] = 0;
				break;
				case 21: // int2
				{
					fStmtPr[ _id ].pValues[ i ] = WordToBuffer((UInt16)__Global.VarToInt16(_val));
				}
				break;
				case 23: // int4
				{
					fStmtPr[ _id ].pValues[ i ] = LongWordToBuffer((UInt32)__Global.VarToInt32(_val));
				}
				break;
				case 20: // int8
				{
					fStmtPr[ _id ].pValues[ i ] = Int64ToBuffer(__Global.VarToInt64(_val));
				}
				break;
				case 16: // bool
				{
					fStmtPr[ _id ].pValues[ i ] = ByteToBuffer(__Global.VarToByte(_val));
					fStmtPr[ _id ].pLengths[ i ] = 1;
				}
				break;
				case 1700: // numeric
				{
					fStmtPr[_id].pValues[i] = MakePointerFromStr(__Global.DotFloatToStr(__Global.VarToDouble(_val)), ref fStmtPr[_id].pLengths[i], false);
				}
				break;
				case 700: // float4
				{
					fStmtPr[ _id ]. pValues[ i ] = FloatToBuffer((float)__Global.VarToSingle(_val));
				}
				break;
				case 701: // float8
				{
					fStmtPr[ _id ]. pValues[ i ] = DoubleToBuffer(__Global.VarToDouble(_val));
				}
				break;
				case 1082: // date
				{
								fStmtPr[ _id ]. pValues[ i ] = ToDBLocalDateToBuffer((UInt32)__Global.VarToInt32((__Global.VarToDateTime(_val)).ToOADate()));
				}
				break;
				case 1083: //time
				{
					fStmtPr[ _id ]. pValues[ i ] = ToDBLocalTimeToBuffer((__Global.VarToDateTime(_val)).ToOADate());
				}
				break;
				case 1114: //timestamp
				{
								fStmtPr[ _id ]. pValues[ i ] = ToDBLocalDateTimeToBuffer((__Global.VarToDateTime(_val)).ToOADate());
				}
				break;
			}
		}
		/// <summary>
		/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlGetBindedField"/>
		/// </summary>
		public override object sqlGetBindedField(int _field, bool _rebindFields, int _cursor)
		{
			return sqlQueryGetFieldById(_field, _cursor);
		}


		/// <summary>
		/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryStructure"/>
		/// </summary>
		public override void sqlQueryStructure(string _tableName, string _uidName, DRAROVEL_OnLayerAddField _OnAddField)
			{
				int   i;

				for (i = 0; i <= fStmt[0].fStmtCN.Count - 1; i++)
				{
					if (_OnAddField != null)
					{
						switch (fStmt[0].fStmtCT[i].dType)
						{
							case 16: // bool
								_OnAddField(_uidName, fStmt[0].fStmtCN[i], DRAROVEL_FieldType.gisFieldTypeBoolean, fStmt[0].fStmtCT[i].dSize, fStmt[0].fStmtCT[i].dPrec, true, 0);
								break;
							case 20:   // int8
							case 21:   // int2
							case 23:   // int4
							case 1700: // numeric
								_OnAddField(_uidName, fStmt[0].fStmtCN[i], DRAROVEL_FieldType.gisFieldTypeNumber, fStmt[0].fStmtCT[i].dSize, fStmt[0].fStmtCT[i].dPrec, true, 0);
								break;
							case 790: // money
							case 700: // float4
							case 701: // float8
								_OnAddField(_uidName, fStmt[0].fStmtCN[i], DRAROVEL_FieldType.gisFieldTypeFloat, fStmt[0].fStmtCT[i].dSize, fStmt[0].fStmtCT[i].dPrec, true, 0);
								break;
							case 18:   // char
							case 19:   // name
							case 1560: // bit
							case 1562: // varbit
							case 1042: // bpchar
							case 1043: // varchar
							case 2276: // any
							case 1033: // aclitem
							case 829:  // macaddr
							case 650:  // cidr
							case 869:  // inet
								_OnAddField(_uidName, fStmt[0].fStmtCN[i], DRAROVEL_FieldType.gisFieldTypeString, fStmt[0].fStmtCT[i].dSize, fStmt[0].fStmtCT[i].dPrec, true, 0);
								break;
							case 25: // text
								_OnAddField(_uidName, fStmt[0].fStmtCN[i], DRAROVEL_FieldType.gisFieldTypeString, 1999, fStmt[0].fStmtCT[i].dPrec, true, 0);
								break;
							case 1083: // time
							case 1266: // timetz
							case 1114: // timestamp
							case 1184: // timestamptz
							case 1186: // interval
							case 1082: // date
								_OnAddField(_uidName, fStmt[0].fStmtCN[i], DRAROVEL_FieldType.gisFieldTypeDate, fStmt[0].fStmtCT[i].dSize, fStmt[0].fStmtCT[i].dPrec, true, 0);
								break;
							default:
								break;
						}
					}
				}
			}
		/// <summary>
		/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryNameGEOUID"/>
		/// </summary>
		public override int sqlQueryNameGEOUID(string _field, string _fieldEx, int _cursor)
		{
			int Result;
			if (fStmt[_cursor].fStmtCN.IndexOf(RTL.__Global.AnsiDequotedStr( _field, '\"' )) < 0)
				Result = 1;
			else
				Result = 0;
			return Result;
		}

		/// <summary>
		/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryGetGEOUID"/>
		/// </summary>
		public override object sqlQueryGetGEOUID(string _field, int _cursor)
		{
			if (fStmt[_cursor].fColUid < 0)
				fStmt[_cursor].fColUid = fStmt[_cursor].fStmtCN.IndexOf(RTL.__Global.AnsiDequotedStr(_field, '\"'));
			return sqlQueryGetFieldById(fStmt[_cursor].fColUid, _cursor);
		}

				/// <summary>
				/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryGetGEOUID"/>
				/// </summary>
		public override object sqlQueryGetGEOUID(int _index, int _cursor)
		{
			return sqlQueryGetFieldById(_index, _cursor);
		}

		/// <summary>
		/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryGetSHAPETYPE"/>
		/// </summary>
		public override object sqlQueryGetSHAPETYPE(string _field, int _cursor)
		{
			if (fStmt[_cursor].fColShpType < 0)
				fStmt[_cursor].fColShpType = fStmt[_cursor].fStmtCN.IndexOf(RTL.__Global.AnsiDequotedStr(_field, '\"'));
			object Result = sqlQueryGetFieldById(fStmt[_cursor].fColShpType, _cursor);

			return Result;
		}

		/// <summary>
		/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryGetXMIN"/>
		/// </summary>
		public override object sqlQueryGetXMIN(string _field, int _cursor)
		{
			if (fStmt[_cursor].fColXmin < 0)
				fStmt[_cursor].fColXmin = fStmt[_cursor].fStmtCN.IndexOf(RTL.__Global.AnsiDequotedStr(_field, '\"'));
			object Result = sqlQueryGetFieldById(fStmt[_cursor].fColXmin, _cursor);

			return Result;
		}

		/// <summary>
		/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryGetYMIN"/>
		/// </summary>
		public override object sqlQueryGetYMIN(string _field, int _cursor)
		{
			if (fStmt[_cursor].fColYmin < 0)
				fStmt[_cursor].fColYmin = fStmt[_cursor].fStmtCN.IndexOf(RTL.__Global.AnsiDequotedStr(_field, '\"'));
			object Result = sqlQueryGetFieldById(fStmt[_cursor].fColYmin, _cursor);

			return Result;
		}

		/// <summary>
		/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryGetGeomVAR"/>
		/// </summary>
		public override object sqlQueryGetGeomVAR(string _field, string _fieldEx, int _cursor, bool _forceValue = false )
		{
			int size;
			if(fStmt[_cursor].fColGeom < 0)
			{
				if( __Global.IsStringEmpty(_fieldEx) )
					fStmt[_cursor].fColGeom = fStmt[_cursor].fStmtCN.IndexOf(RTL.__Global.AnsiDequotedStr(_field, '\"'));
				else
					fStmt[_cursor].fColGeom = fStmt[_cursor].fStmtCN.IndexOf(RTL.__Global.AnsiDequotedStr(_fieldEx, '\"'));
			}

			size = __Global.PQgetlength(fStmt[_cursor].fStmtRS, fStmt[_cursor].fRowNum, fStmt[_cursor].fColGeom);
			if (size > 0)
			{
					IntPtr enumPtr = __Global.PQgetvalue(fStmt[_cursor].fStmtRS, fStmt[_cursor].fRowNum, fStmt[_cursor].fColGeom);
					object Result = RTL.__Global.VarArrayCreate(new int[]{ 0, size+1 }, 5);
				__Global.VarFromPtr(Result, enumPtr, size + 1);
					return Result;
			}
			else
			{
					return RTL.__Global.Unassigned();
			}
		}

		/// <summary>
		/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryGetBlob"/>
		/// </summary>
		public override Stream sqlQueryGetBlob(string _name, int _cursor)
		{
			int     size;
			int    i;
			IntPtr ptrBuf;
			byte[] buffer;
			Stream stream;
			buffer = null;
			i = fStmt[_cursor].fStmtCN.IndexOf(_name);
			size = __Global.PQgetlength(fStmt[_cursor].fStmtRS, fStmt[_cursor].fRowNum, i);
			ptrBuf = __Global.PQgetvalue(fStmt[_cursor].fStmtRS, fStmt[_cursor].fRowNum, i);
			stream = new DRAROVEL_MemoryStream();
			RTL.__Global.SetLength(ref buffer, size);
			Marshal.Copy(ptrBuf, buffer, 0, size);
			RTL.TStreamExtender.WriteBuffer(stream, buffer, size);
			stream.Position = 0;
			return stream;
		}

		/// <summary>
		/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryGetGeomPtr"/>
		/// </summary>
		public override byte[] sqlQueryGetGeomPtr(string _field, int _cursor, ref int _size)
			{
				int     size;
				IntPtr  ptrBuf;
				byte[]  dataBuf;

				if(fStmt[_cursor].fColGeom < 0)
					fStmt[_cursor].fColGeom = fStmt[_cursor].fStmtCN.IndexOf(RTL.__Global.AnsiDequotedStr(_field, '\"'));

				 ptrBuf = __Global.PQgetvalue(fStmt[_cursor].fStmtRS, fStmt[_cursor].fRowNum, fStmt[_cursor].fColGeom);
				 size   = __Global.PQgetlength(fStmt[_cursor].fStmtRS, fStmt[_cursor].fRowNum, fStmt[_cursor].fColGeom);

				dataBuf=null;
				RTL.__Global.SetLength(ref dataBuf, size);
				Marshal.Copy(ptrBuf, dataBuf, 0, size);

				_size = size;
				return dataBuf;
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryGetGeomPtr"/>
			/// </summary>
		public override DRAROVEL_Bytes sqlQueryGetGeomPtr(string _field, string _fieldEx, int _cursor, ref int _size)
		{
			int     size;
			IntPtr  ptrBuf = IntPtr.Zero;
				byte[]  dataBuf;

			dataBuf = null;
			if(fStmt[_cursor].fColGeom < 0)
			{
				if (__Global.IsStringEmpty(_fieldEx))
					fStmt[_cursor].fColGeom = fStmt[_cursor].fStmtCN.IndexOf(RTL.__Global.AnsiDequotedStr(_field, '\"'));
				else
					fStmt[_cursor].fColGeom = fStmt[_cursor].fStmtCN.IndexOf(RTL.__Global.AnsiDequotedStr(_fieldEx, '\"'));
			}

			ptrBuf = __Global.PQgetvalue(fStmt[_cursor].fStmtRS, fStmt[_cursor].fRowNum, fStmt[_cursor].fColGeom);
			size   = __Global.PQgetlength(fStmt[_cursor].fStmtRS, fStmt[_cursor].fRowNum, fStmt[_cursor].fColGeom);

			RTL.__Global.SetLength(ref dataBuf, size);
			Marshal.Copy(ptrBuf, dataBuf, 0, size);

				DRAROVEL_Bytes b = new DRAROVEL_Bytes(dataBuf, 0);
			_size = size;

			return b;
		}

		/// <summary>
		/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryGetGeomObj"/>
		/// </summary>
		public override object sqlQueryGetGeomObj(string _field, int _cursor)
			{
				return null;
			}
		/// <summary>
		/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTableSetGeometry"/>
		/// </summary>
		public override void sqlTableSetGeometry(int _id, string _name, object _data, DRAROVEL_MemoryStream _blob)
			{
				int       i;
				int       len;

				i = sqlTableGetFieldIndex(_name, _id);

				if (i < 0)
					return ;

				if (_blob == null)
				{
					len = RTL.__Global.VarArrayHighBound(_data, 1) + 1;

					byte[] bts = _data as byte[];

					fStmtPr[_id].pValues[i] = Marshal.AllocHGlobal(len);
					Marshal.Copy(bts, 0, fStmtPr[_id].pValues[i], len);
					fStmtPr[_id].pLengths[i] = len;
				}
				else
				{
					fStmtPr[_id].pValues[i] = Marshal.AllocHGlobal((int)RTL.TStreamExtender.Size(_blob));
					Marshal.Copy(_blob.Memory, 0, fStmtPr[_id].pValues[i], (int)RTL.TStreamExtender.Size(_blob));
					fStmtPr[_id].pLengths[i] = (int)RTL.TStreamExtender.Size(_blob);
				}

			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTableSetGeometry"/>
			/// </summary>
			public override void sqlTableSetGeometry(int _id, string _name, object _data)
			{			  
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTableSetBlob"/>
			/// </summary>
			public override void sqlTableSetBlob(int _id, string _name, object _data, DRAROVEL_MemoryStream _blob)
			{
				sqlTableSetGeometry(_id, _name, _data, _blob);
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryUnPrepareGetGeom"/>
			/// </summary>
			public override void sqlQueryUnPrepareGetGeom()
			{
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlBindField"/>
			/// </summary>
			public override int sqlBindField(string _field, int _cursor)
			{
			return sqlQueryGetFieldIndex(_field, _cursor);
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlUpdateStart"/>
			/// </summary>
			public override void sqlUpdateStart(string _table, string _tableEx)
			{
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlGetParams"/>
			/// </summary>
			public override DRAROVEL_StringList sqlGetParams(int _idx)
			{
				  return null;
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlTableCreateParam"/>
			/// </summary>
			public override void sqlTableCreateParam(int _id, string _name, DRAROVEL_DataType _type, DRAROVEL_SubDataType _subtype, int _size)
			{
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlBuild"/>
			/// </summary>
			public override void sqlBuild(string _path, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type, string _storage, string _layerName)
			{

		}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.sqlQueryGeometryIsText"/>
			/// </summary>
			public override bool sqlQueryGeometryIsText(int _cursor)
			{
				return false;
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.cursorOpen"/>
			/// </summary>
			public override void cursorOpen(int _cursor)
			{
				if (_cursor >= (fStmt == null ? 0 : fStmt.Length))
					RTL.__Global.SetLength(ref fStmt, _cursor + 1);

				fStmt[_cursor].curInUse = true;
				fStmt[_cursor].fStmtRS  = IntPtr.Zero;
				fStmt[_cursor].fStmtCN  = new DRAROVEL_StringList();
			}

			/// <summary>
			/// <see cref="LorlaRel.NDK.DRAROVEL_DbAbstract.cursorClose"/>
			/// </summary>
			public override void cursorClose(int _cursor)
			{
				sqlQueryClose( _cursor );

				fStmt[ _cursor ].curInUse = false ;

			  object _rtlstringbase_value = fStmt[_cursor].fStmtCN;
			  __Global.FreeObject(ref _rtlstringbase_value);
			  fStmt[_cursor].fStmtCN = (DRAROVEL_StringList)(_rtlstringbase_value);

				for (int i = (fStmt == null ? 0 : fStmt.Length) - 1; i >= 0; i--)
				{
					if (!fStmt[i].curInUse)
						RTL.__Global.SetLength(ref fStmt, i);
					else
						break;
				}
			}

		/// <summary>
		///   Called by destructor to release all allocated resources.
		/// </summary>
		protected override void doDestroy()
		{
			for (int i = (fStmt == null ? 0 : fStmt.Length) - 1; i >= 0; i--)
				 if (i < (fStmt == null ? 0 : fStmt.Length))
					 cursorClose(i);

			 sqlDisconnect();

			 fDBHandle = IntPtr.Zero;

			 FinalizeProvider();

			 base.doDestroy();
		}
		#endregion

		#region Private

			private void loadDll(String _path)
			{
					fDynLoaded   = false;
					hProvider = __Global.LoadLibraryWithinHinstance(_path);
					if (hProvider == IntPtr.Zero)
						throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEMAPPING), _path + "3FW𙆔ꢥܢ" + __Global.SystemErrorMessage(), 0);
						fDynLoaded = true;

					MapProc(ref __Global.PQconnectStartProc, "4vsr~`recwncTx]bJO^U`cT}Kebla\u007fVo™ô");
					MapProc(ref __Global.PQconnectPollProc, "4pwsnqaef`ixyTx]bJO^U`cT}Kebla\u007fVo™ô");
					MapProc(ref __Global.PQconnectdbProc, "4pwsnqaef`ixyxqZJO^U`cT}Kebla\u007fVo™ô");
					MapProc(ref __Global.PQsetdbLoginProc, "4pwsnqaef`ixyv}|XiIMZSOcfRwVnf9㢕앯囌ꠙ");
					MapProc(ref __Global.PQfinishProc, "4aajZHekoYTn㩬뼜䈜핏ꠙ");
					MapProc(ref __Global.PQconndefaultsProc, "4pwsnqaef`ixyv~nnvJOcuamaݢꬬ脵ꫛꠙ");
					MapProc(ref __Global.PQconninfoFreeProc, "4pwsnqaef`ixyv~nnvJOcuamaݣ욎뻯ꈣꠙ짔");
					MapProc(ref __Global.PQresetStartProc, "4su~zj|nWq]ᄻﶺ针짼끩쎓園壞鵉");
					MapProc(ref __Global.PQresetPollProc, "4su~zj|nWqᅜ쀠嵮㳤곱鐏쏈몇ꠙ");
					MapProc(ref __Global.PQresetProc, "4su~zj|nWqꠙꠙ");
					MapProc(ref __Global.PQrequestCancelProc, "4su~zj|nWq၂쀡呸몧虨냟ꠙ쌘");
					MapProc(ref __Global.PQdbProc, "4mk`wTt");
					MapProc(ref __Global.PQuserProc, "4di~nXx");
					MapProc(ref __Global.PQpassProc, "4ltalUu");
					MapProc(ref __Global.PQhostProc, "4qwia]p");
					MapProc(ref __Global.PQportProc, "4ncdafu");
					MapProc(ref __Global.PQttyProc, "4tpj");
					MapProc(ref __Global.PQoptionsProc, "4ml{rgkyvz");
					MapProc(ref __Global.PQstatusProc, "4yz{yfhw");
					MapProc(ref __Global.PQparameterStatusProc, "4wdwmimzmLoZlhxrhd|kxg");
					MapProc(ref __Global.PQerrorMessageProc, "4gpjk`whkIhOvz~|xqUyxcT");
					MapProc(ref __Global.PQsocketProc, "4yt`fhQo");
					MapProc(ref __Global.PQbackendPIDProc, "4\\|dhLswvGz");
					MapProc(ref __Global.PQclientEncodingProc, "4qjpaShvrmpUfvz~|xqEdkjjg");
					MapProc(ref __Global.PQsetClientEncodingProc, "4sao|RhvrmpUfvkp~lxJOcuamaݣ꬀ؘﺤ겺꠳쓬油ﰩ");
					MapProc(ref __Global.PQtraceProc, "4ktfp");
					MapProc(ref __Global.PQuntraceProc, "4][q`f");
					MapProc(ref __Global.PQsetNoticeProcessorProc, "4sao|HcjzNUavp`|UgqxlnUŮ¦");
					MapProc(ref __Global.PQexecProc, "4]abp");
					MapProc(ref __Global.PQexecParamsProc, "4]abpVrlloc");
					MapProc(ref __Global.PQexecPreparedProc, "4]abpSc`qbc]`pgl");
					MapProc(ref __Global.PQnotifiesProc, "4lsr}~ozۣ~A\u008fZ");
					MapProc(ref __Global.PQsendQueryProc, "4lnqhQqvrf");
					MapProc(ref __Global.PQgetResultProc, "4tagtXooqYyxlw");
					MapProc(ref __Global.PQisBusyProc, "4jo][zP~");
					MapProc(ref __Global.PQconsumeInputProc, "4qjpaS`qosbl~xPf{");
					MapProc(ref __Global.PQgetlineProc, "4tagtQbqme");
					MapProc(ref __Global.PQputlineProc, "4zj{iRbqme");
					MapProc(ref __Global.PQgetlineAsyncProc, "4tagtQbqmeDf}jeܡꏛꬔ왠醛쀠春딙ﲧݸ");
					MapProc(ref __Global.PQputnbytesProc, "4zj{iPuce]zL");
					MapProc(ref __Global.PQendcopyProc, "4OL|aפQ۬ꂯ쀡嶶곸曑兙멙굺");
					MapProc(ref __Global.PQsetnonblockingProc, "4sawfToektg}n]ꋶ꠳ʎݐ곆");
					MapProc(ref __Global.PQisnonblockingProc, "4jo][ŵZ͑ĔɜǛʚܠꠙ");
					MapProc(ref __Global.PQflushProc, "4vlyjk");
					MapProc(ref __Global.PQresultStatusProc, "4su~zne]pfWtgmgc");
					MapProc(ref __Global.PQresStatusProc, "4su~zߠꠙٓ");
					MapProc(ref __Global.PQresultErrorMessageProc, "4su~zg}k`UvlkLhOvz~|xqUyxcT");
					MapProc(ref __Global.PQresultErrorFieldProc, "4su~zg}k`R`ggfa\u007fTTך");
					MapProc(ref __Global.PQntuplesProc, "4tarryq־.");
					MapProc(ref __Global.PQnfieldsProc, "4tarrab|͂~");
					MapProc(ref __Global.PQbinaryTuplesProc, "4\\jc}~ozUw[͆8y");
					MapProc(ref __Global.PQfnameProc, "4\\udaa");
					MapProc(ref __Global.PQfnumberProc, "4\\udaaVo᏿");
					MapProc(ref __Global.PQfformatProc, "4\\udaaRmxx");
					MapProc(ref __Global.PQftypeProc, "4\\udaaSpk");
					MapProc(ref __Global.PQfsizeProc, "4\\udaaTven");
					MapProc(ref __Global.PQfmodProc, "4\\udaaP|\u007fġ");
					MapProc(ref __Global.PQcmdStatusProc, "4Pndwgݢꤪ먓닪갎");
					MapProc(ref __Global.PQoidStatusProc, "4Lg[nz{祁");
					MapProc(ref __Global.PQoidValueProc, "4V`{mjkzÞ");
					MapProc(ref __Global.PQcmdTuplesProc, "4PndwgݢꤪԞԎ돌");
					MapProc(ref __Global.PQgetvalueProc, "4tagtldre");
					MapProc(ref __Global.PQgetlengthProc, "4tagtqfdࡢĉ");
					MapProc(ref __Global.PQgetisnullProc, "4tagtqfmphS");
					MapProc(ref __Global.PQclearProc, "4PlhaMۭꠙ");
					MapProc(ref __Global.PQmakeEmptyPGresultProc, "4wcUa~PgِbVqyk}ׄ؞牉\u0080돊");
					MapProc(ref __Global.PQprintProc, "4vqU");
					MapProc(ref __Global.lo_openProc, "4b{{iư갿");
					MapProc(ref __Global.lo_closeProc, "4b{{i΢");
					MapProc(ref __Global.lo_readProc, "4b{{iļ");
					MapProc(ref __Global.lo_writeProc, "4b{{i;");
					MapProc(ref __Global.lo_lseekProc, "4b{{iTwlk");
					MapProc(ref __Global.lo_creatProc, "4b{{iLav");
					MapProc(ref __Global.lo_tellProc, "4b{{iJep}");
					MapProc(ref __Global.lo_unlinkProc, "4b{{iX`ohm");
					MapProc(ref __Global.lo_importProc, "4b{{iMo|qr");
					MapProc(ref __Global.lo_exportProc, "4b{{iLjbn");
					MapProc(ref __Global.PQmblenProc, "4\\llawݨ굆");
					MapProc(ref __Global.PQenv2encodingProc, "4vkmyQmvcïꢻ殹߽ଡ଱");
					MapProc(ref __Global.pg_encoding_to_charProc, "4zlz[za~jmloxواꎓ횆쇇昘");
			}

			private void unloadDll()
			{
				if(hProvider != IntPtr.Zero)
				{
					RTL.Windows.FreeLibrary(hProvider);
					hProvider = IntPtr.Zero;
				}
				fDynLoaded   = false;
			}

			private void MapProc(ref IntPtr _proc, string _name)
			{
				_proc = RTL.Windows.GetProcAddress(hProvider, _name);
			}

			private string FormatFieldName(string _s)
			{
			   return RTL.__Global.Format("=~xnwhs׿zoނ\u008fҁЇ׿zoþ\u008dὁȝԪȞӬ͔Ü11,PxUQvRlloc~\u008c\u0087\u008e", new object[]{_s});
		}

		private void CheckResultErr(IntPtr _PGresult, string _err)
				{
					if(__Global.PQresultStatus(_PGresult) == 0 || __Global.PQresultStatus(_PGresult) == 1 || __Global.PQresultStatus(_PGresult) == 2)
						return  ;

					IntPtr  oFld;
					string  Result;

					oFld = __Global.PQresultErrorMessage(_PGresult);
					Result = FPtrToStr(oFld);
					if (__Global.IsStringEmpty(Result)) Result = _err;

					oFld = __Global.PQresultErrorField(_PGresult, Convert.ToInt32('C'));
					Result = Result + "" + FPtrToStr(oFld);

					oFld = __Global.PQresultErrorField(_PGresult, Convert.ToInt32('P'));
					Result = Result + "" + RTL.__Global.IntToStr(RTL.__Global.StrToIntDef( FPtrToStr(oFld) , -1));

					throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_SERVER_ERROR), Result, 0);
		}

			private void CheckCursorResult(
			  IntPtr _PGresult,
				string _err,
				int _cursor
			)
			{
			fStmt[ _cursor ].fStmtRS = _PGresult;
			IntPtr  oFld;
			string  Result;
			fStmt[ _cursor ].fStmtRC = __Global.PQresultStatus(_PGresult);
				if( fStmt[ _cursor ].fStmtRC == 0 ||
						fStmt[ _cursor ].fStmtRC == 1 ||
						fStmt[ _cursor ].fStmtRC == 9 ||
						fStmt[ _cursor ].fStmtRC == 2 )
				{
				fStmt[ _cursor ].fRowNum = 0 ;
				fStmt[ _cursor ].fAffCount = RTL.__Global.StrToIntDef( FPtrToStr( __Global.PQcmdTuples(_PGresult) ) , 0 );
				fStmt[ _cursor ].fCount = __Global.PQntuples( _PGresult ) ;
						return  ;
				}

					oFld = __Global.PQresultErrorMessage(_PGresult);
					Result = FPtrToStr(oFld);
					if (__Global.IsStringEmpty(Result)) Result = _err;

					oFld = __Global.PQresultErrorField(_PGresult, Convert.ToInt32('C'));
					Result = Result + "" + FPtrToStr(oFld);

					oFld = __Global.PQresultErrorField(_PGresult, Convert.ToInt32('P'));
					Result = Result + "" + RTL.__Global.IntToStr(RTL.__Global.StrToIntDef( FPtrToStr( oFld ) , -1));

					throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_SERVER_ERROR), Result, 0);

			}

			private void CheckTableResult(
				IntPtr _PGresult,
				string _err,
				int _id
			)
				{
		  fStmtPr[ _id ].stmtT       = _PGresult;

					IntPtr  oFld;
					string  Result;
					int _stmtRC = __Global.PQresultStatus(_PGresult);
				if( _stmtRC == 0 ||
						_stmtRC == 1 ||
						_stmtRC == 9 ||
						_stmtRC == 2 )
				{
				return  ;
				}

					oFld = __Global.PQresultErrorMessage(_PGresult);
					Result = FPtrToStr(oFld);
					if (__Global.IsStringEmpty(Result)) Result = _err;

					oFld = __Global.PQresultErrorField(_PGresult, Convert.ToInt32('C'));
					Result = Result + "" + FPtrToStr(oFld);

					oFld = __Global.PQresultErrorField(_PGresult, Convert.ToInt32('P'));
					Result = Result + "" + RTL.__Global.IntToStr(RTL.__Global.StrToIntDef( FPtrToStr( oFld ) , -1));

					throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_SERVER_ERROR), Result, 0);
				}

				private void GetFieldInfo(
			int    _cursor,
			int    _column,
			ref string _name,
			ref int _type,
			ref string _typename,
			ref int _size,
			ref int _prec
				)
		{

					_size = 0 ;
					_prec = 0 ;
				  if( __Global.AssignedPtr( fStmt[ _cursor ].fStmtRS ) )
					{
					  _name      = FPtrToStr(__Global.PQfname(fStmt[_cursor].fStmtRS, _column));
					_type      = (int)__Global.PQftype(fStmt[_cursor].fStmtRS, _column);
					  _size = __Global.PQfsize(fStmt[_cursor].fStmtRS, _column);
					  int _attlen = __Global.PQfmod(fStmt[_cursor].fStmtRS, _column);
						FFieldInfo( (UInt32) _type , _attlen , ref _size , _cursor , _column , ref _prec ) ;
					}
		}

		private void sqlGetStructure( Int32 _cursor)
				{
					int   ColCount = __Global.PQnfields( fStmt[ _cursor ].fStmtRS );
					RTL.__Global.SetLength(ref fStmt[_cursor].fStmtCT, ColCount);
					fStmt[ _cursor ].fStmtCN.Clear() ;


					string _FieldName = null;
					for (int _ColCounter = 0; _ColCounter <= ColCount - 1; _ColCounter++)
					{
						GetFieldInfo(_cursor, _ColCounter, ref _FieldName , ref fStmt[_cursor].fStmtCT[_ColCounter].dType, ref fStmt[_cursor].fStmtCT[_ColCounter].dName, ref fStmt[_cursor].fStmtCT[_ColCounter].dSize , ref fStmt[_cursor].fStmtCT[_ColCounter].dPrec );
						fStmt[_cursor].fStmtCN.Add(_FieldName);
					}
					fStmt[ _cursor ]. fColUid     = -1;
					fStmt[ _cursor ]. fColGeom    = -1;
					fStmt[ _cursor ]. fColShpType = -1;
					fStmt[ _cursor ]. fColXmin    = -1;
					fStmt[ _cursor ]. fColYmin    = -1;
		}

		private string FPtrToStr(IntPtr _ptr)
		{
				string Result;
			  if(((TPgConnection)fInternalConnection).UnicodeUsed)
			 {
				   Result = System.Text.Encoding.UTF8.GetString(RTL.__Global.BytesOf(Marshal.PtrToStringAnsi(_ptr)));
			   }
			   else
			   {
				   Result = Marshal.PtrToStringAnsi(_ptr);
			   }
			   if (Result == null) Result = "";

			return Result;
				}

		private IntPtr MakePointerFromStr(string _str, ref int _len, bool unicodeRequested)
		{
				IntPtr Result;
				if (!__Global.IsStringEmpty(_str))
			{
				   if (unicodeRequested)
				   {
					   _len = _str.Length * 2;
					   Result = Marshal.StringToHGlobalUni(_str);
				   }
				   else
				   {						
					   _len = _str.Length;
					   Result = Marshal.StringToHGlobalAnsi(_str);
				   }
					}
			   else
			   {
				   Result = IntPtr.Zero;
				}
				return Result;
		}

		private void FreeMemory(IntPtr _ptr)
		{
				try
			{
				Marshal.FreeHGlobal(_ptr);
					}
			catch (Exception) { }
		}

		private void sqlCheckStmtPr(int _id)
				{
					if( _id  >= (fStmtPr == null ? 0 : fStmtPr.Length) )
						RTL.__Global.SetLength<T_fStmtCP_Libpq>(ref fStmtPr, _id + 1);
		}

		private string FUnicodedString(string _s)
		{
				return System.Text.Encoding.Default.GetString(System.Text.Encoding.UTF8.GetBytes(_s ?? ""));
			}

		private double FBufferToCash(IntPtr _ptr)
		{
			return (double)FBufferToInt64(_ptr) / 100;
		}

		private float FBufferToSingle(IntPtr _ptr)
		{
			  byte[] oBuffer = new byte[4];
			Marshal.Copy(_ptr, oBuffer, 0, 4);
			for (int ii = 0; ii <= 1; ii++)
			{
				byte tmp;
				tmp = oBuffer[ii];
				oBuffer[ii] = oBuffer[3 - ii];
				oBuffer[3 - ii] = tmp;
			}

			return BitConverter.ToSingle(oBuffer, 0);
		}

		private double FBufferToDouble(IntPtr _ptr)
		{
			  byte[] oBuffer = new byte[8];
			Marshal.Copy(_ptr, oBuffer, 0, 8);
			for (int ii = 0; ii <= 3; ii++)
			{
				byte tmp;
				tmp = oBuffer[ii];
				oBuffer[ii] = oBuffer[7 - ii];
				oBuffer[7 - ii] = tmp;
			}

			return BitConverter.ToDouble(oBuffer, 0);
		}

		private double BcdToDouble(TBcd _bcd)
		{
			double Result = 0;
			string sValue;
			byte   intDigits;

			if (_bcd.Precision == 0)
				return Result;
			if (_bcd.Precision > 64 || (_bcd.SignSpecialPlaces & 63) > _bcd.Precision)
				return Result;

			sValue = "";
			intDigits = (byte)(_bcd.Precision - (_bcd.SignSpecialPlaces & 63));
			for (int i = 0; i <= _bcd.Precision - 1; i++)
			{
				if (i == intDigits)
				{
					if (i == 0)
						sValue += "";
					sValue += "";
				}
				if ((i & 1) == 0)
					sValue += new string((char)(((_bcd.Fraction[i / 2] & 240) >> 4) + 48), 1);
				else
					sValue += new string((char)((_bcd.Fraction[i / 2] & 15) + 48), 1);
			}

			Result = __Global.DotStrToFloat(sValue);
			return Result;
		}

		private Boolean FBufferToBoolean(IntPtr _ptr)
		{
			  byte[] oBuffer = new byte[1];
			Marshal.Copy(_ptr, oBuffer, 0, 1);
			return ((sbyte)oBuffer[0] != 0);
		}

		private DateTime FBufferToDate(IntPtr _ptr)
		{
			DateTime Result = new DateTime((FBufferToInt32(_ptr) + 693593 + 36526) * 864000000000L);

			if (Result < __Global.MinDateTime) Result = __Global.MinDateTime;
			if (Result > __Global.MaxDateTime) Result = __Global.MaxDateTime;

			return Result;

		}


		private DateTime FBufferToTimestamp(IntPtr _ptr)
		{
			DateTime Result;
			byte[] oBuffer = new byte[8];
			Marshal.Copy(_ptr, oBuffer, 0, 8);
			for (int ii = 0; ii <= 3; ii++)
			{
				byte tmp;
				tmp = oBuffer[ii];
				oBuffer[ii] = oBuffer[7 - ii];
				oBuffer[7 - ii] = tmp;
			}


			double dTemp;
			if ((fInternalConnection as TPgConnection).IntegerDateTimes)
				dTemp = (double)BitConverter.ToInt64(oBuffer, 0) / 1000000;
			else
				dTemp = BitConverter.ToDouble(oBuffer, 0);

			dTemp = dTemp + 3155846400;
			dTemp = dTemp / 86400;

			if (dTemp <= 0 && (RTL.__Global.Frac(dTemp) < 0))
				dTemp = RTL.__Global.Trunc(dTemp) - 2 - RTL.__Global.Frac(dTemp);

			Result = DateTime.FromOADate(dTemp);
			return Result;
		}

		private DateTime FBufferToTime(IntPtr _ptr)
		{
			DateTime Result;
			byte[] oBuffer = new byte[8];
			Marshal.Copy(_ptr, oBuffer, 0, 8);
			for (int ii = 0; ii <= 3; ii++)
			{
				byte tmp;
				tmp = oBuffer[ii];
				oBuffer[ii] = oBuffer[7 - ii];
				oBuffer[7 - ii] = tmp;
			}

			double dTemp;
			if ((fInternalConnection as TPgConnection).IntegerDateTimes)
				dTemp = (double)BitConverter.ToInt64(oBuffer, 0) / 1000000;
			else
				dTemp = BitConverter.ToDouble(oBuffer, 0);

			dTemp = dTemp / 86400;

			if (dTemp <= 0 && (RTL.__Global.Frac(dTemp) < 0))
				dTemp = RTL.__Global.Trunc(dTemp) - 2 - RTL.__Global.Frac(dTemp);

			Result = DateTime.FromOADate(dTemp);
			return Result;
		}


		private string FBufferToChar(IntPtr _ptr)
		{
			return FPtrToStr(_ptr);
		}

		private void GetBuffer ( byte[] _src , ref byte[] _trg , UInt32 _len )
		{
		  System.Buffer.BlockCopy( _src , 0 , _trg , 0 , (int) _len ) ;
		}

		private void GetBuffer(ref byte[] _target, ref Int32 _pos, byte[] _buffer, UInt32 _len)
		{
		  System.Buffer.BlockCopy(_buffer, 0, _target, _pos, (int)_len);
			_pos = _pos + (int)_len;
		}


		private IntPtr WordToBuffer(UInt16 _val)
		{
			IntPtr Result;
			byte[] oBuffer = new byte[2];

			oBuffer[1] = (byte)(_val);
			oBuffer[0] = (byte)(_val >> 8);
			Result = Marshal.AllocHGlobal(2);
			Marshal.Copy(oBuffer, 0, Result, 2);
			return Result;
		}

		private IntPtr LongWordToBuffer(UInt32 _val)
		{
			IntPtr Result;
			byte[] oBuffer = new byte[4];

			oBuffer[3] = (byte)(_val);
			oBuffer[2] = (byte)(_val >> 8);
			oBuffer[1] = (byte)(_val >> 16);
			oBuffer[0] = (byte)(_val >> 24);
			Result = Marshal.AllocHGlobal(4);
			Marshal.Copy(oBuffer, 0, Result, 4);
			return Result;
		}

		private IntPtr Int64ToBuffer(Int64 _val)
		{
				IntPtr Result;
				byte[] oBuffer = new byte[8];
				oBuffer[7] = (byte)(_val);
				oBuffer[6] = (byte)(_val >> 8);
				oBuffer[5] = (byte)(_val >> 16);
				oBuffer[4] = (byte)(_val >> 24);
				oBuffer[3] = (byte)(_val >> 32);
				oBuffer[2] = (byte)(_val >> 40);
				oBuffer[1] = (byte)(_val >> 48);
				oBuffer[0] = (byte)(_val >> 56);
				Result = Marshal.AllocHGlobal(8);
				Marshal.Copy(oBuffer, 0, Result, 8);
				return Result;
		}

		private IntPtr FloatToBuffer(float _val)
		{
				IntPtr Result;
			byte[] oBuffer = new byte[4];
				 oBuffer   = BitConverter.GetBytes(_val);

			for (int i = 0; i <= 1; i++)
			{
				byte tmp;
				tmp = oBuffer[i];
				oBuffer[i] = oBuffer[3 - i];
				oBuffer[3 - i] = tmp;
			}

			Result = Marshal.AllocHGlobal(4);
			Marshal.Copy(oBuffer, 0, Result, 4);
			return Result;
		}

		private IntPtr DoubleToBuffer(double _val)
		{
				IntPtr Result;
			byte[] oBuffer = new byte[8];
				 oBuffer = BitConverter.GetBytes(_val);

			for (int i = 0; i <= 3; i++)
			{
				byte tmp;
				tmp = oBuffer[i];
				oBuffer[i] = oBuffer[7 - i];
				oBuffer[7 - i] = tmp;
			}

			Result = Marshal.AllocHGlobal(8);
			Marshal.Copy(oBuffer, 0, Result, 8);
			return Result;
		}

		private IntPtr ByteToBuffer(byte _val)
		{
			IntPtr Result = Marshal.AllocHGlobal(1);
			Marshal.WriteByte(Result, _val);
			return Result;
		}

		private IntPtr ToDBLocalDateToBuffer(UInt32 _val)
		{
			IntPtr Result;
			byte[] oBuffer = new byte[4];
			UInt32 uVal = _val - 36526;

			oBuffer[3] = (byte)(uVal);
			oBuffer[2] = (byte)(uVal >> 8);
			oBuffer[1] = (byte)(uVal >> 16);
			oBuffer[0] = (byte)(uVal >> 24);
			Result = Marshal.AllocHGlobal(4);
			Marshal.Copy(oBuffer, 0, Result, 4);
			return Result;
		}

		private IntPtr ToDBLocalDateTimeToBuffer(double _val)
		{
			IntPtr Result;
			byte[] oBuffer = new byte[8];
			_val *= 86400;
			_val -= 3155846400;

			 if((fInternalConnection as TPgConnection).IntegerDateTimes)
				oBuffer = BitConverter.GetBytes((long)Math.Round(_val * 1000000));
			 else
				oBuffer = BitConverter.GetBytes(_val);

			for (int i = 0; i <= 3; i++)
			{
				byte tmp;
				tmp = oBuffer[i];
				oBuffer[i] = oBuffer[7 - i];
				oBuffer[7 - i] = tmp;
			}
			Result = Marshal.AllocHGlobal(8);
			Marshal.Copy(oBuffer, 0, Result, 8);
			return Result;
		}

		private IntPtr ToDBLocalTimeToBuffer(double _val)
		{
			IntPtr Result;
			byte[] oBuffer = new byte[8];
			_val *= 86400;

			 if((fInternalConnection as TPgConnection).IntegerDateTimes)
				oBuffer = BitConverter.GetBytes((long)Math.Round(_val * 1000000));
			 else
				oBuffer = BitConverter.GetBytes(_val);

			for (int i = 0; i <= 3; i++)
			{
				byte tmp;
				tmp = oBuffer[i];
				oBuffer[i] =  oBuffer[7 - i];
				 oBuffer[7 - i] = tmp;
			}
			Result = Marshal.AllocHGlobal(8);
			Marshal.Copy(oBuffer, 0, Result, 8);
			return Result;
		}

		private void FFieldInfo(
				uint _ftype,  // in
				int    _attlen, // in

			ref int _size,      // in+out
			int _id,
			int _column,
			ref int _prec      // out
		)
		{
			switch (_ftype)
			{
				case 25: // text
				{
					if( _attlen != -1 )
						_size = _attlen - 4;
					else
						_size = __Global.PQgetlength( fStmt[_id].fStmtRS , fStmt[_id].fRowNum , _column );
					break;
				}
				case 17:   // bytea
				case 18:   // char
				case 19:   // name
				case 1042: // char()
				case 1043: // varchar()
				case 142:  // xml
				case 2276: // any
				case 1033: // aclitem
				case 829:  // macaddr
				case 650:  // cidr
				case 869:  // inet
				{
					if( _attlen >= 4 )
						_size = _attlen - 4;
					break;
				}
				case 1700: // numeric(p,s)
					if (_attlen != -1)
					{
						_size = ((_attlen - 4) >> 16) & 0xFFFF;
						_prec = (_attlen - 4) & 0xFFFF;
					}
					else
						_size = 4;
					break;
				case 1560: // bit
				case 1562: // varbit
				{
				if (_attlen != -1)
					_size = (_attlen + 7) / 8;
				break ;
				}

				case 1083: // time
				case 1266: // timetz
				case 1114: // timestamp
				case 1184: // timestamptz
				case 1186: // interval
				{
					if (_attlen != -1)
						_prec = _attlen;
				break ;
				}
			}
		}

		#endregion
  }
}
