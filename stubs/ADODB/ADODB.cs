// Stand-in for the ADODB COM library (Microsoft ActiveX Data Objects, interop assembly "ADODB"),
// which cannot be had here. It gives the objects and members that the kernel calls, with ADO's
// behaviour, and hands the real work on to an ADO.NET provider: Connection.Open picks the provider
// from the OLE DB / ODBC connection string (see Providers.cs), a Recordset is the client-side
// snapshot (a DataTable) of what the command's DbDataReader read, Fields/Field give its columns.
// Errors are raised as ADO raises them: a COMException with ADO's HRESULT (0x800A0000 + number).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;

namespace ADODB
{
    /// <summary>State of a Connection or Recordset (ADO ObjectStateEnum).</summary>
    public enum ObjectStateEnum
    {
        adStateClosed     = 0,
        adStateOpen       = 1,
        adStateConnecting = 2,
        adStateExecuting  = 4,
        adStateFetching   = 8
    }

    /// <summary>Kind of cursor asked for by Recordset.Open (ADO CursorTypeEnum).</summary>
    public enum CursorTypeEnum
    {
        adOpenUnspecified = -1,
        adOpenForwardOnly = 0,
        adOpenKeyset      = 1,
        adOpenDynamic     = 2,
        adOpenStatic      = 3
    }

    /// <summary>Locking asked for by Recordset.Open (ADO LockTypeEnum).</summary>
    public enum LockTypeEnum
    {
        adLockUnspecified     = -1,
        adLockReadOnly        = 1,
        adLockPessimistic     = 2,
        adLockOptimistic      = 3,
        adLockBatchOptimistic = 4
    }

    /// <summary>Data type of a Field (ADO DataTypeEnum).</summary>
    public enum DataTypeEnum
    {
        adEmpty            = 0,
        adSmallInt         = 2,
        adInteger          = 3,
        adSingle           = 4,
        adDouble           = 5,
        adCurrency         = 6,
        adDate             = 7,
        adBSTR             = 8,
        adIDispatch        = 9,
        adError            = 10,
        adBoolean          = 11,
        adVariant          = 12,
        adIUnknown         = 13,
        adDecimal          = 14,
        adTinyInt          = 16,
        adUnsignedTinyInt  = 17,
        adUnsignedSmallInt = 18,
        adUnsignedInt      = 19,
        adBigInt           = 20,
        adUnsignedBigInt   = 21,
        adFileTime         = 64,
        adGUID             = 72,
        adBinary           = 128,
        adChar             = 129,
        adWChar            = 130,
        adNumeric          = 131,
        adUserDefined      = 132,
        adDBDate           = 133,
        adDBTime           = 134,
        adDBTimeStamp      = 135,
        adChapter          = 136,
        adPropVariant      = 138,
        adVarNumeric       = 139,
        adVarChar          = 200,
        adLongVarChar      = 201,
        adVarWChar         = 202,
        adLongVarWChar     = 203,
        adVarBinary        = 204,
        adLongVarBinary    = 205,
        adArray            = 0x2000
    }

    /// <summary>Connection to a data source (ADO _Connection).</summary>
    public interface _Connection
    {
        /// <summary>adStateOpen (1) while the connection is open, else adStateClosed (0).</summary>
        int State { get; }

        /// <summary>
        ///   Opens the data source named by ConnectionString (an OLE DB or ODBC connection
        ///   string); UserID and Password, when not empty, are added to it.
        /// </summary>
        void Open( string ConnectionString = "", string UserID = "", string Password = "", int Options = -1 );

        /// <summary>Closes the connection; ADO error 3704 when it is not open.</summary>
        void Close();

        /// <summary>
        ///   Runs CommandText (an SQL text; a table name with adCmdTable / adCmdTableDirect) and
        ///   gives its rows as a Recordset (a closed one for a text that returns no rows, and with
        ///   adExecuteNoRecords); RecordsAffected gets the number of rows changed.
        /// </summary>
        Recordset Execute( string CommandText, out object RecordsAffected, int Options = -1 );

        /// <summary>Starts a transaction (level 1); the statements of the connection join it.</summary>
        int BeginTrans();

        /// <summary>Commits the transaction.</summary>
        void CommitTrans();

        /// <summary>Rolls the transaction back.</summary>
        void RollbackTrans();
    }

    /// <summary>Connection object (ADO Connection).</summary>
    public interface Connection : _Connection
    {
    }

    /// <summary>Creatable Connection (ADO ConnectionClass).</summary>
    public class ConnectionClass : Connection
    {
        private DbConnection connection;
        private DbTransaction transaction;

        /// <summary>The ADO.NET connection that does the work; null while closed.</summary>
        internal DbConnection DbConnection
        {
            get { return connection; }
        }

        /// <summary>The open transaction (BeginTrans); null when none.</summary>
        internal DbTransaction Transaction
        {
            get { return transaction; }
        }

        /// <summary>A command on the connection, in the open transaction.</summary>
        internal DbCommand CreateCommand( string _text, int _options )
        {
            if ( State == (int)ObjectStateEnum.adStateClosed )
                throw Errors.Raise( 3709, "The connection cannot be used to perform this operation. It is either closed or invalid in this context." );
            DbCommand cmd = connection.CreateCommand();
            cmd.CommandText = ( ( _options != -1 ) && ( ( _options & ( 2 | 512 ) ) != 0 ) ) ? "SELECT * FROM " + _text : _text;
            cmd.CommandType = CommandType.Text;
            cmd.Transaction = transaction;
            return cmd;
        }

        /// <inheritdoc/>
        public Recordset Execute( string CommandText, out object RecordsAffected, int Options = -1 )
        {
            if ( string.IsNullOrEmpty( CommandText ) )
                throw Errors.Raise( 3001, "Arguments are of the wrong type, are out of acceptable range, or are in conflict with one another." );
            using ( DbCommand cmd = CreateCommand( CommandText, Options ) )
                return RecordsetClass.Run( cmd, Options, out RecordsAffected );
        }

        /// <inheritdoc/>
        public int BeginTrans()
        {
            if ( State == (int)ObjectStateEnum.adStateClosed )
                throw Errors.Raise( 3709, "The connection cannot be used to perform this operation. It is either closed or invalid in this context." );
            if ( transaction != null )
                throw Errors.Raise( 3251, "Operation is not supported by the provider: nested transactions." );
            transaction = connection.BeginTransaction();
            return 1;
        }

        /// <inheritdoc/>
        public void CommitTrans()
        {
            DbTransaction t = endTransaction();
            try { t.Commit(); } finally { t.Dispose(); }
        }

        /// <inheritdoc/>
        public void RollbackTrans()
        {
            DbTransaction t = endTransaction();
            try { t.Rollback(); } finally { t.Dispose(); }
        }

        private DbTransaction endTransaction()
        {
            if ( transaction == null )
                throw new COMException( "No transaction is active.", unchecked( (int)0x8004D00E ) );
            DbTransaction t = transaction;
            transaction = null;
            return t;
        }

        /// <inheritdoc/>
        public int State
        {
            get
            {
                return ( connection != null ) && ( connection.State != ConnectionState.Closed )
                         ? (int)ObjectStateEnum.adStateOpen
                         : (int)ObjectStateEnum.adStateClosed;
            }
        }

        /// <inheritdoc/>
        public void Open( string ConnectionString = "", string UserID = "", string Password = "", int Options = -1 )
        {
            if ( State != (int)ObjectStateEnum.adStateClosed )
                throw Errors.Raise( 3705, "Operation is not allowed when the object is open." );

            string target;
            DbProviderFactory factory = Providers.Resolve( ConnectionString, UserID, Password, out target );
            DbConnection conn = factory.CreateConnection();
            if ( conn == null )
                throw Errors.Raise( 3706, "Provider cannot be found. It may not be properly installed." );
            try
            {
                conn.ConnectionString = target;
                conn.Open();
            }
            catch
            {
                conn.Dispose();
                throw;
            }
            connection = conn;
        }

        /// <inheritdoc/>
        public void Close()
        {
            if ( State == (int)ObjectStateEnum.adStateClosed )
                throw Errors.Raise( 3704, "Operation is not allowed when the object is closed." );
            DbConnection conn = connection;
            connection = null;
            // an open transaction ends with the connection (rolled back)
            if ( transaction != null )
            {
                transaction.Dispose();
                transaction = null;
            }
            conn.Dispose();
        }
    }

    /// <summary>Set of records (ADO _Recordset).</summary>
    public interface _Recordset
    {
        /// <summary>adStateOpen (1) while the recordset is open, else adStateClosed (0).</summary>
        int State { get; }

        /// <summary>True when the current position is after the last record.</summary>
        bool EOF { get; }

        /// <summary>Fields of the current record.</summary>
        Fields Fields { get; }

        /// <summary>
        ///   Runs Source (an SQL text, or a table name when Options says adCmdTable 2 or
        ///   adCmdTableDirect 512) on ActiveConnection (an open Connection or a connection
        ///   string) and stands on the first record.
        /// </summary>
        void Open( object Source, object ActiveConnection,
                   CursorTypeEnum CursorType = CursorTypeEnum.adOpenUnspecified,
                   LockTypeEnum LockType = LockTypeEnum.adLockUnspecified,
                   int Options = -1 );

        /// <summary>Closes the recordset; ADO error 3704 when it is not open.</summary>
        void Close();

        /// <summary>Goes to the first record.</summary>
        void MoveFirst();

        /// <summary>Goes to the next record; ADO error 3021 at EOF.</summary>
        void MoveNext();

        /// <summary>
        ///   Saves the changes made to the current record; ADO error 3251 on a read-only recordset
        ///   (this stand-in takes no edits, see Field.Value).
        /// </summary>
        void Update();
    }

    /// <summary>Recordset object (ADO Recordset).</summary>
    public interface Recordset : _Recordset
    {
    }

    /// <summary>Creatable Recordset (ADO RecordsetClass).</summary>
    public class RecordsetClass : Recordset
    {
        private const int adCmdTable       = 2;
        private const int adCmdTableDirect = 512;

        private DataTable         table;
        private int               position;
        private LockTypeEnum      lockType;
        private ConnectionClass   ownConnection;
        private readonly FieldsImpl fields;

        /// <summary>Creates a closed recordset.</summary>
        public RecordsetClass()
        {
            fields = new FieldsImpl( this );
        }

        /// <inheritdoc/>
        public int State
        {
            get { return table != null ? (int)ObjectStateEnum.adStateOpen : (int)ObjectStateEnum.adStateClosed; }
        }

        /// <inheritdoc/>
        public bool EOF
        {
            get
            {
                checkOpen();
                return position >= table.Rows.Count;
            }
        }

        /// <inheritdoc/>
        public Fields Fields
        {
            get { return fields; }
        }

        /// <inheritdoc/>
        public void Open( object Source, object ActiveConnection,
                          CursorTypeEnum CursorType = CursorTypeEnum.adOpenUnspecified,
                          LockTypeEnum LockType = LockTypeEnum.adLockUnspecified,
                          int Options = -1 )
        {
            if ( table != null )
                throw Errors.Raise( 3705, "Operation is not allowed when the object is open." );

            string source = Source as string;
            if ( string.IsNullOrEmpty( source ) )
                throw Errors.Raise( 3001, "Arguments are of the wrong type, are out of acceptable range, or are in conflict with one another." );

            ConnectionClass conn = ActiveConnection as ConnectionClass;
            ConnectionClass own = null;
            if ( conn == null )
            {
                string cs = ActiveConnection as string;
                if ( cs == null )
                    throw Errors.Raise( 3001, "Arguments are of the wrong type, are out of acceptable range, or are in conflict with one another." );
                own = new ConnectionClass();
                own.Open( cs );
                conn = own;
            }
            if ( conn.State == (int)ObjectStateEnum.adStateClosed )
                throw Errors.Raise( 3709, "The connection cannot be used to perform this operation. It is either closed or invalid in this context." );

            DataTable data;
            try
            {
                using ( DbCommand cmd = conn.CreateCommand( source, Options ) )
                using ( DbDataReader reader = cmd.ExecuteReader() )
                    data = Load( reader );
            }
            catch
            {
                if ( own != null )
                    own.Close();
                throw;
            }

            table         = data;
            position      = 0;
            lockType      = LockType == LockTypeEnum.adLockUnspecified ? LockTypeEnum.adLockReadOnly : LockType;
            ownConnection = own;
            fields.Reset();
        }

        /// <inheritdoc/>
        public void Close()
        {
            checkOpen();
            table.Dispose();
            table = null;
            position = 0;
            fields.Reset();
            if ( ownConnection != null )
            {
                ownConnection.Close();
                ownConnection = null;
            }
        }

        /// <inheritdoc/>
        public void MoveFirst()
        {
            checkOpen();
            position = 0;
            fields.ResetChunks();
        }

        /// <inheritdoc/>
        public void MoveNext()
        {
            checkOpen();
            if ( position >= table.Rows.Count )
                throw Errors.Raise( 3021, "Either BOF or EOF is True, or the current record has been deleted. Requested operation requires a current record." );
            position++;
            fields.ResetChunks();
        }

        /// <inheritdoc/>
        public void Update()
        {
            // Without a current record ADO reports that first (CurrentRow raises 3021).
            DataRow row = CurrentRow;
            // No field of a snapshot is ever changed, so there is nothing to save.
            if ( ReadOnly )
                throw Errors.Raise( 3251, "Current Recordset does not support updating. This may be a limitation of the provider, or of the selected locktype." );
        }

        /// <summary>
        ///   The rows of _reader as a table; each column keeps its schema size, precision and
        ///   scale (for Field.DefinedSize / Precision / NumericScale).
        /// </summary>
        internal static DataTable Load( DbDataReader _reader )
        {
            DataTable schema = _reader.GetSchemaTable();
            DataTable data = new DataTable();
            try
            {
                data.Load( _reader );
            }
            catch
            {
                data.Dispose();
                throw;
            }
            for ( int i = 0; ( schema != null ) && ( i < schema.Rows.Count ) && ( i < data.Columns.Count ); i++ )
                foreach ( string k in new[] { "ColumnSize", "NumericPrecision", "NumericScale" } )
                    if ( schema.Columns.Contains( k ) )
                        data.Columns[i].ExtendedProperties[k] = schema.Rows[i][k];
            return data;
        }

        /// <summary>
        ///   Runs _cmd: with adExecuteNoRecords (128) it only changes rows, else its rows come
        ///   back as an open Recordset (a closed one when it returns none).
        /// </summary>
        internal static Recordset Run( DbCommand _cmd, int _options, out object _affected )
        {
            RecordsetClass rs = new RecordsetClass();
            if ( ( _options != -1 ) && ( ( _options & 128 ) != 0 ) )
            {
                _affected = _cmd.ExecuteNonQuery();
                return rs;
            }
            using ( DbDataReader reader = _cmd.ExecuteReader() )
            {
                if ( reader.FieldCount > 0 )
                {
                    rs.table    = Load( reader );
                    rs.position = 0;
                    rs.lockType = LockTypeEnum.adLockReadOnly;
                    rs.fields.Reset();
                }
                _affected = reader.RecordsAffected;
            }
            return rs;
        }

        internal DataTable Table
        {
            get
            {
                checkOpen();
                return table;
            }
        }

        internal DataRow CurrentRow
        {
            get
            {
                checkOpen();
                if ( position >= table.Rows.Count )
                    throw Errors.Raise( 3021, "Either BOF or EOF is True, or the current record has been deleted. Requested operation requires a current record." );
                return table.Rows[position];
            }
        }

        internal bool ReadOnly
        {
            get { return lockType == LockTypeEnum.adLockReadOnly; }
        }

        private void checkOpen()
        {
            if ( table == null )
                throw Errors.Raise( 3704, "Operation is not allowed when the object is closed." );
        }
    }

    /// <summary>Fields of a recordset (ADO Fields).</summary>
    public interface Fields : IEnumerable
    {
        /// <summary>Number of fields.</summary>
        int Count { get; }

        /// <summary>Field by name (string) or by position (number, 0-based).</summary>
        Field this[ object Index ] { get; }
    }

    /// <summary>Field of the current record (ADO Field).</summary>
    public interface Field
    {
        /// <summary>Name of the field.</summary>
        string Name { get; }

        /// <summary>Value in the current record (DBNull.Value for NULL).</summary>
        object Value { get; set; }

        /// <summary>Data type of the field.</summary>
        DataTypeEnum Type { get; }

        /// <summary>Length of the value in the current record (bytes of binary data, characters of a text).</summary>
        int ActualSize { get; }

        /// <summary>Declared size of the column (characters of a text, bytes of binary data); 0 when unknown.</summary>
        int DefinedSize { get; }

        /// <summary>Number of digits of a numeric column; 0 when unknown.</summary>
        byte Precision { get; }

        /// <summary>Digits after the decimal point of a numeric column; 0 when unknown.</summary>
        byte NumericScale { get; }

        /// <summary>
        ///   Next Length bytes (binary data) or characters (text) of the value, from where the
        ///   previous call stopped; DBNull.Value once all of it was read.
        /// </summary>
        object GetChunk( int Length );
    }

    internal sealed class FieldsImpl : Fields
    {
        private readonly RecordsetClass owner;
        private readonly List<FieldImpl> items = new List<FieldImpl>();

        internal FieldsImpl( RecordsetClass _owner )
        {
            owner = _owner;
        }

        internal RecordsetClass Owner
        {
            get { return owner; }
        }

        internal void Reset()
        {
            items.Clear();
        }

        internal void ResetChunks()
        {
            foreach ( FieldImpl f in items )
                f.ChunkOffset = 0;
        }

        private List<FieldImpl> list()
        {
            DataTable t = owner.Table;
            if ( items.Count != t.Columns.Count )
            {
                items.Clear();
                foreach ( DataColumn c in t.Columns )
                    items.Add( new FieldImpl( this, c ) );
            }
            return items;
        }

        public int Count
        {
            get { return list().Count; }
        }

        public Field this[ object Index ]
        {
            get
            {
                List<FieldImpl> l = list();
                string name = Index as string;
                if ( name != null )
                {
                    foreach ( FieldImpl f in l )
                        if ( string.Equals( f.Name, name, StringComparison.OrdinalIgnoreCase ) )
                            return f;
                }
                else if ( ( Index is IConvertible ) && !( Index is bool ) )
                {
                    int i;
                    try
                    {
                        i = Convert.ToInt32( Index, System.Globalization.CultureInfo.InvariantCulture );
                    }
                    catch ( Exception )
                    {
                        i = -1;
                    }
                    if ( ( i >= 0 ) && ( i < l.Count ) )
                        return l[i];
                }
                throw Errors.Raise( 3265, "Item cannot be found in the collection corresponding to the requested name or ordinal." );
            }
        }

        public IEnumerator GetEnumerator()
        {
            return list().GetEnumerator();
        }
    }

    internal sealed class FieldImpl : Field
    {
        private readonly FieldsImpl owner;
        private readonly DataColumn column;

        internal int ChunkOffset;

        internal FieldImpl( FieldsImpl _owner, DataColumn _column )
        {
            owner  = _owner;
            column = _column;
        }

        public string Name
        {
            get { return column.ColumnName; }
        }

        public object Value
        {
            get { return owner.Owner.CurrentRow[column]; }
            set
            {
                // Without a current record ADO reports that first (CurrentRow raises 3021).
                DataRow row = owner.Owner.CurrentRow;
                // The recordsets of this stand-in are snapshots that are not written back, so
                // they refuse edits as ADO does for a provider or lock type without updating.
                throw Errors.Raise( 3251, "Current Recordset does not support updating. This may be a limitation of the provider, or of the selected locktype." );
            }
        }

        public DataTypeEnum Type
        {
            get { return typeOf( column ); }
        }

        private int schemaValue( string _key )
        {
            object v = column.ExtendedProperties[_key];
            if ( ( v == null ) || ( v is DBNull ) )
                return 0;
            try
            {
                return Convert.ToInt32( v, System.Globalization.CultureInfo.InvariantCulture );
            }
            catch ( Exception )
            {
                return 0;
            }
        }

        public int DefinedSize
        {
            get
            {
                int n = schemaValue( "ColumnSize" );
                return n > 0 ? n : Math.Max( column.MaxLength, 0 );
            }
        }

        public byte Precision
        {
            get { return (byte)Math.Min( Math.Max( schemaValue( "NumericPrecision" ), 0 ), 255 ); }
        }

        public byte NumericScale
        {
            get { return (byte)Math.Min( Math.Max( schemaValue( "NumericScale" ), 0 ), 255 ); }
        }

        public int ActualSize
        {
            get
            {
                object v = owner.Owner.CurrentRow[column];
                if ( ( v == null ) || ( v is DBNull ) )
                    return 0;
                if ( v is byte[] )
                    return ( (byte[])v ).Length;
                if ( v is string )
                    return ( (string)v ).Length;
                switch ( typeOf( column ) )
                {
                    case DataTypeEnum.adTinyInt:
                    case DataTypeEnum.adUnsignedTinyInt:
                        return 1;
                    case DataTypeEnum.adSmallInt:
                    case DataTypeEnum.adUnsignedSmallInt:
                    case DataTypeEnum.adBoolean:
                        return 2;
                    case DataTypeEnum.adInteger:
                    case DataTypeEnum.adUnsignedInt:
                    case DataTypeEnum.adSingle:
                        return 4;
                    case DataTypeEnum.adGUID:
                    case DataTypeEnum.adNumeric:
                        return 16;
                    default:
                        return 8;
                }
            }
        }

        public object GetChunk( int Length )
        {
            object v = owner.Owner.CurrentRow[column];
            if ( Length < 0 )
                throw Errors.Raise( 3001, "Arguments are of the wrong type, are out of acceptable range, or are in conflict with one another." );
            byte[] b = v as byte[];
            if ( b != null )
            {
                int n = Math.Min( Length, b.Length - ChunkOffset );
                if ( n <= 0 )
                    return DBNull.Value;
                byte[] res = new byte[n];
                Buffer.BlockCopy( b, ChunkOffset, res, 0, n );
                ChunkOffset += n;
                return res;
            }
            string s = v as string;
            if ( s != null )
            {
                int n = Math.Min( Length, s.Length - ChunkOffset );
                if ( n <= 0 )
                    return DBNull.Value;
                string res = s.Substring( ChunkOffset, n );
                ChunkOffset += n;
                return res;
            }
            if ( ( v == null ) || ( v is DBNull ) )
                return DBNull.Value;
            throw Errors.Raise( 3001, "Arguments are of the wrong type, are out of acceptable range, or are in conflict with one another." );
        }

        private static DataTypeEnum typeOf( DataColumn _c )
        {
            Type t = _c.DataType;
            if ( t == typeof( bool ) )     return DataTypeEnum.adBoolean;
            if ( t == typeof( sbyte ) )    return DataTypeEnum.adTinyInt;
            if ( t == typeof( byte ) )     return DataTypeEnum.adUnsignedTinyInt;
            if ( t == typeof( short ) )    return DataTypeEnum.adSmallInt;
            if ( t == typeof( ushort ) )   return DataTypeEnum.adUnsignedSmallInt;
            if ( t == typeof( int ) )      return DataTypeEnum.adInteger;
            if ( t == typeof( uint ) )     return DataTypeEnum.adUnsignedInt;
            if ( t == typeof( long ) )     return DataTypeEnum.adBigInt;
            if ( t == typeof( ulong ) )    return DataTypeEnum.adUnsignedBigInt;
            if ( t == typeof( float ) )    return DataTypeEnum.adSingle;
            if ( t == typeof( double ) )   return DataTypeEnum.adDouble;
            if ( t == typeof( decimal ) )  return DataTypeEnum.adNumeric;
            if ( t == typeof( DateTime ) ) return DataTypeEnum.adDate;
            if ( t == typeof( TimeSpan ) ) return DataTypeEnum.adDBTime;
            if ( t == typeof( Guid ) )     return DataTypeEnum.adGUID;
            if ( t == typeof( char ) )     return DataTypeEnum.adWChar;
            if ( t == typeof( byte[] ) )   return DataTypeEnum.adLongVarBinary;
            if ( t == typeof( string ) )
                return ( _c.MaxLength > 0 ) && ( _c.MaxLength <= 4000 )
                         ? DataTypeEnum.adVarWChar
                         : DataTypeEnum.adLongVarWChar;
            return DataTypeEnum.adVariant;
        }
    }

    /// <summary>ADO's run-time errors, raised as the interop assembly raises them.</summary>
    internal static class Errors
    {
        internal static COMException Raise( int _number, string _message )
        {
            return new COMException( _message, unchecked( (int)0x800A0000 ) + _number );
        }
    }
}
