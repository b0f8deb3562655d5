/*
 * Wraps a native PostgreSQL client handle. Open connects using the "connectinfo" parameter, reads
 * the server's integer_datetimes setting, then either sets or reads back the client encoding to
 * decide whether server text is UTF-8. Every string read from the server passes through
 * IntPtrToString, which depends on that decision. Failed calls become an EGIS_Exception built from
 * the server's error text. Close and doDestroy finish the handle, and the nested MetaClass creates
 * instances.
 */
using System ;
using System.Text ;
using System.Runtime.InteropServices ;
namespace LorlaRel.NDK
{
	using LorlaRel.RTL;
	
	internal partial class TPgConnection : DRAROVEL_AnyConnection
	{
		/// <summary>
		/// Native connection handle, zero while closed. CheckError sets it, so it holds the new
		/// handle even when the status check then throws.
		/// </summary>
		private System.IntPtr FPgConn;
		/// <summary>
		/// True when the server reports integer_datetimes as "on"; exposed as IntegerDateTimes.
		/// </summary>
		private bool FNameInBinaryMode;
		/// <summary>
		/// True when the server's client_encoding is UTF8 or utf8, which makes IntPtrToString
		/// re-decode text as UTF-8.
		/// </summary>
		private bool FUnicodeUsed;
		/// <summary>
		/// Stores the handle first, then throws unless its status is 0. The server's message is
		/// used, or sComment when the server gives none.
		/// </summary>
		private void CheckError( System.IntPtr pObj, string sComment )
		{
			{
				FPgConn = pObj;
				if (__Global.PQstatus(FPgConn) == 0) {
					return;
				}
				string sMessage = this.IntPtrToString(__Global.PQerrorMessage(FPgConn));
				if (__Global.IsStringEmpty(sMessage)) {
					sMessage = sComment;
				}
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_SERVER_ERROR), sMessage, 0);
			}
		}
		
		/// <summary>
		/// Status codes 0, 1 and 2 return quietly. Any other code throws with the result message
		/// (or sComment), followed by the 'C' and 'P' error fields.
		/// </summary>
		private void CheckPQCE( System.IntPtr pObj, string sComment )
		{
			System.IntPtr mess ;
		
			var _stmp = __Global.PQresultStatus(pObj);
			if ((_stmp == 0) || (_stmp == 1) || (_stmp == 2)) {
				return;
			}
			mess = __Global.PQresultErrorMessage(pObj);
			string sMessage = this.IntPtrToString(mess);
		
			if (__Global.IsStringEmpty(sMessage)) {
				sMessage = sComment;
			}
		
			mess = __Global.PQresultErrorField(pObj, 'C');
			sMessage = sMessage + ' ' + this.IntPtrToString(mess);
			mess = __Global.PQresultErrorField(pObj, 'P');
			// A missing or non-numeric position becomes -1, so the message always ends in a
			// number.
			sMessage = sMessage + ' ' + LorlaRel.RTL.__Global.IntToStr(LorlaRel.RTL.__Global.StrToIntDef(this.IntPtrToString(mess), -1));
		
			throw new EGIS_Exception(__Global._rsrc(
				ref __Global.GIS_RS_ERR_SERVER_ERROR
			),
			sMessage, 0) ;
		}
		
		/// <summary>
		/// Converts a native zero-terminated string. A null result becomes an empty string, so
		/// callers can compare it without null checks.
		/// </summary>
		private string IntPtrToString( System.IntPtr arr )
		{
			string result;
			if (FUnicodeUsed) {
				// On a UTF-8 connection, the text read as ANSI is turned back into bytes and
				// decoded as UTF-8.
				result = DB2String(Marshal.PtrToStringAnsi(arr));
			}
			else {
				result = Marshal.PtrToStringAnsi(arr);
			}
		
			if (result == null) {
				result = "";
			}
		
		    return result;
		}
		
		/// <summary>
		/// Allocates unmanaged memory that the caller releases with FreeIntPtr. Size is in bytes
		/// without the terminator, e.g. "abc" gives 6 when unicode and 3 otherwise.
		/// </summary>
		private System.IntPtr StringToIntPtr( string ws, ref int size, bool unicode )
		{
			if (unicode) {
				size = (ws != null ? ws.Length : 0) * 2;
				return Marshal.StringToHGlobalUni(ws);
			}
			else {
				size = (ws != null ? ws.Length : 0);
				return Marshal.StringToHGlobalAnsi(ws);
			}
		}
		
		private void FreeIntPtr( System.IntPtr ptr )
		{
			Marshal.FreeHGlobal(ptr);
		}
		
		private void InitializeNameBinaryMode()
		{
			
			{
				string strUrySql;
				int size = 0;
			
				{
					try {
						// A client_encoding is derived from the system code page only when the
						// "additional" parameter doesn't already contain one (case-insensitive
						// search).
						if (LorlaRel.RTL.__Global.Pos(
							"client_encoding",
							LorlaRel.RTL.__Global.LowerCase(Params.get_Values("additional"))
						) < __Global.StringFirst()) {
							strUrySql = "";
							// Maps Windows code pages to server encoding names, e.g. 1251 sends
							// "set client_encoding to 'win1251'". Any other code page leaves the
							// string empty and nothing is sent.
							switch (__Global.GisSystemCodePage()) {
							case 874:
								strUrySql = "win874";
								break;
							case 866:
								strUrySql = "win866";
								break;
							case 1250:
								strUrySql = "win1250";
								break;
							case 1251:
								strUrySql = "win1251";
								break;
							case 1252:
								strUrySql = "win1252";
								break;
							case 1253:
								strUrySql = "win1253";
								break;
							case 1254:
								strUrySql = "win1254";
								break;
							case 1255:
								strUrySql = "win1255";
								break;
							case 1256:
								strUrySql = "win1256";
								break;
							case 1257:
								strUrySql = "win1257";
								break;
							case 1258:
								strUrySql = "win1258";
								break;
							}
							if (!__Global.IsStringEmpty(strUrySql)) {
								ExecSQL(LorlaRel.RTL.__Global.Format(
									"set client_encoding to '%s'", new object[] { strUrySql }));
							}
						}
						// Reads back the encoding actually in effect, whether it was set here or
						// through the connection parameters.
						strUrySql = IntPtrToString(
							__Global.PQparameterStatus(
								FPgConn,
								StringToIntPtr("client_encoding", ref size, false)));
						FUnicodeUsed = (strUrySql == "UTF8") || (strUrySql == "utf8");
					}
					catch (System.Exception) {
						// Any failure, including a rejected encoding command, falls back to
						// non-UTF-8 decoding.
						FUnicodeUsed = false;
					}
				}
			}
		}
		
		/// <summary>
		/// Runs one statement and keeps no result rows. The result is cleared and the buffer freed
		/// even when CheckPQCE throws.
		/// </summary>
		private void ExecSQL( string sql )
		{
			{
				System.IntPtr membuf ;
				System.IntPtr pgresres ;
				int size = 0;
			
					membuf = StringToIntPtr(sql, ref size, false);
					// Starts at zero so the finally block has a defined value to clear if PQexec
					// itself throws.
					pgresres = System.IntPtr.Zero;
					try {
						pgresres = __Global.PQexec(FPgConn, membuf);
						CheckPQCE(pgresres,
							"Error occurred during communication with database: ");
					}
					finally {
						__Global.PQclear(pgresres);
						FreeIntPtr(membuf);
					}
			}
		}
		
		private string DB2String( string s )
		{
			string result;
			result = System.Text.Encoding.UTF8.GetString(LorlaRel.RTL.__Global.BytesOf(s));
			return result;
		}
		
		//-----------------------------------------------------------------
		//......................PUBLIC_METHODS.............................
		//-----------------------------------------------------------------
		// Destroy
		protected override void doDestroy()
		{
			// Releases the native handle before base cleanup runs.
			Close();
			FPgConn = System.IntPtr.Zero;
			base.doDestroy();
		}
		
		//-----------------------------------------------------------------
		//......................PUBLIC_METHODS.............................
		//-----------------------------------------------------------------
		// Create
		public TPgConnection()
		{
			FPgConn = System.IntPtr.Zero;
		}
		
		//-----------------------------------------------------------------
		//......................PUBLIC_METHODS.............................
		//-----------------------------------------------------------------
		public override void Open()
		{
			System.IntPtr membuf ;
			int dummy = 0;
		
			// The connection string comes from the "connectinfo" parameter; the error text quotes
			// "serveraddress".
			membuf = Marshal.StringToHGlobalAnsi(Params.get_Values("connectinfo"));
			CheckError(
				__Global.PQconnectdb(membuf),
				LorlaRel.RTL.__Global.Format(
					"Establishing connection with server \"%s\" failed.",
					new object[] { Params.get_Values("serveraddress") }
				)
			);
		
			// Relies on FPgConn having just been set by CheckError.
			FNameInBinaryMode = IntPtrToString(
				__Global.PQparameterStatus(
					FPgConn, 
					StringToIntPtr("integer_datetimes", ref dummy, false)
				)
			) == "on";
		
			// Must run after the handle is valid, because it may execute SQL on it.
			InitializeNameBinaryMode();
		
			Marshal.FreeHGlobal(membuf);
		}
		
		//-----------------------------------------------------------------
		//......................PUBLIC_METHODS.............................
		//-----------------------------------------------------------------
		public override void Close()
		{
			// Resetting to zero makes repeated Close calls do nothing.
			if (__Global.AssignedPtr(FPgConn)) {
				__Global.PQfinish(FPgConn);
				FPgConn = System.IntPtr.Zero;
			}
		}
		
		//-----------------------------------------------------------------
		//......................PUBLIC_PROPERTIES..........................
		//-----------------------------------------------------------------
		public System.IntPtr PGConn
		{
			// Raw handle for code making native calls; zero while closed.
			get
			{
				return FPgConn;
			}
		}
		
		public bool UnicodeUsed
		{
			get
			{
				return FUnicodeUsed;
			}
		}
		
		public bool IntegerDateTimes
		{
			get
			{
				return FNameInBinaryMode;
			}
		}
		
		public override DRAROVEL_AnyConnection.MetaClass GetMetaClass()
		{
			return MetaClass.Instance;
		}
	}
}
namespace LorlaRel.NDK
{
	using LorlaRel.RTL;
	
	internal partial class TPgConnection
	{
		public class MetaClass : DRAROVEL_AnyConnection.MetaClass
		{
			internal static readonly MetaClass fInstance = new MetaClass();
			public override object @new()
			{
				return new TPgConnection();
			}
			public static MetaClass Instance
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
					return typeof(TPgConnection);
				}
			}
		}
	}
}
