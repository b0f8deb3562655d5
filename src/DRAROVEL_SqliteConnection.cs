using System ;
namespace LorlaRel.NDK
{
	using LorlaRel.RTL;

	/// <summary>
	///   Shared connection to an SQLite database file through the native SQLite library that
	///   DRAROVEL_DbSqlite has loaded. Server holds the path of the database file.
	/// </summary>
	internal class TSqliteConnection : DRAROVEL_AnyConnection
	{
		private System.IntPtr FDB;

		// Destroy
		protected override void doDestroy()
		{
			Close();
			base.doDestroy();
		}

		// Create
		public TSqliteConnection()
		{
			FDB = System.IntPtr.Zero;
		}

		/// <summary>
		///   Opens the database file Server (created when it does not exist); EGIS_Exception
		///   with SQLite's message when it cannot be opened.
		/// </summary>
		public override void Open()
		{
			if (__Global.AssignedPtr(FDB)) {
				return;
			}

			System.IntPtr db = System.IntPtr.Zero;
			int res = __Global._sqlite3_open(
				__Global.toUTF8(Server),
				ref db,
				__Global.SQLITE_OPEN_READWRITE | __Global.SQLITE_OPEN_CREATE,
				0
			);
			if (res != __Global.SQLITE_OK) {
				string sMessage = "";
				if (__Global.AssignedPtr(db)) {
					sMessage = __Global.convertString(__Global._sqlite3_errmsg(db));
					__Global._sqlite3_close(db);
				}
				if (__Global.IsStringEmpty(sMessage)) {
					sMessage = LorlaRel.RTL.__Global.Format("Cannot open %s", new object[] { Server });
				}
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_SERVER_ERROR), sMessage, 0);
			}
			FDB = db;
		}

		/// <summary>
		///   Closes the database.
		/// </summary>
		public override void Close()
		{
			if (__Global.AssignedPtr(FDB)) {
				__Global._sqlite3_close(FDB);
				FDB = System.IntPtr.Zero;
			}
		}

		/// <summary>
		///   Handle of the open database (sqlite3*), zero while closed.
		/// </summary>
		public System.IntPtr DB
		{
			get
			{
				return FDB;
			}
		}

		public override DRAROVEL_AnyConnection.MetaClass GetMetaClass()
		{
			return MetaClass.Instance;
		}

		public new class MetaClass : DRAROVEL_AnyConnection.MetaClass
		{
			internal static readonly MetaClass fInstance = new MetaClass();
			public override object @new()
			{
				return new TSqliteConnection();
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
					return typeof(TSqliteConnection);
				}
			}
		}
	}
}
