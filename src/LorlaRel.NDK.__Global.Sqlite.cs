using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Entry points of the SQLite library. DRAROVEL_DbSqlite loads the library
    ///   (LoadLibraryWithinHinstance) and binds each _sqlite3_*Proc pointer with GetProcAddress;
    ///   the routines of the same name call the function that the pointer addresses, with the C
    ///   calling convention of SQLite. Texts go to SQLite as zero-terminated UTF-8 (toUTF8) and
    ///   come back through convertString.
    /// </summary>
    public static partial class __Global
    {
        #region result codes and flags

        /// <summary>Successful result.</summary>
        public const int SQLITE_OK = 0;

        /// <summary>sqlite3_step has another row ready.</summary>
        public const int SQLITE_ROW = 100;

        /// <summary>sqlite3_step has finished executing.</summary>
        public const int SQLITE_DONE = 101;

        /// <summary>Storage class of a NULL value (sqlite3_column_type).</summary>
        public const int SQLITE_NULL = 5;

        /// <summary>Open the database for reading and writing.</summary>
        public const int SQLITE_OPEN_READWRITE = 0x00000002;

        /// <summary>Create the database if it does not exist.</summary>
        public const int SQLITE_OPEN_CREATE = 0x00000004;

        /// <summary>
        ///   Destructor value of the bind calls that makes SQLite copy the bound data before the
        ///   call returns (-1).
        /// </summary>
        public static IntPtr SQLITE_TRANSIENT = new IntPtr( -1 );

        #endregion

        #region entry points bound by DRAROVEL_DbSqlite

        public static IntPtr _sqlite3_openProc;
        public static IntPtr _sqlite3_closeProc;
        public static IntPtr _sqlite3_errmsgProc;
        public static IntPtr _sqlite3_prepareProc;
        public static IntPtr _sqlite3_stepProc;
        public static IntPtr _sqlite3_finalizeProc;
        public static IntPtr _sqlite3_resetProc;
        public static IntPtr _sqlite3_execProc;
        public static IntPtr _sqlite3_column_countProc;
        public static IntPtr _sqlite3_column_nameProc;
        public static IntPtr _sqlite3_column_decltypeProc;
        public static IntPtr _sqlite3_column_typeProc;
        public static IntPtr _sqlite3_column_blobProc;
        public static IntPtr _sqlite3_column_bytesProc;
        public static IntPtr _sqlite3_column_doubleProc;
        public static IntPtr _sqlite3_column_textProc;
        public static IntPtr _sqlite3_column_intProc;
        public static IntPtr _sqlite3_column_int64Proc;
        public static IntPtr _sqlite3_clear_bindingsProc;
        public static IntPtr _sqlite3_bind_param_countProc;
        public static IntPtr _sqlite3_bind_param_indexProc;
        public static IntPtr _sqlite3_bind_param_nameProc;
        public static IntPtr _sqlite3_bind_blobProc;
        public static IntPtr _sqlite3_bind_doubleProc;
        public static IntPtr _sqlite3_bind_intProc;
        public static IntPtr _sqlite3_bind_int64Proc;
        public static IntPtr _sqlite3_bind_nullProc;
        public static IntPtr _sqlite3_bind_textProc;
        public static IntPtr _sqlite3_bind_valueProc;

        #endregion

        #region signatures

        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_sq_open( byte[] _filename, ref IntPtr _db );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_sq_prepare( IntPtr _db, byte[] _sql, int _nByte, ref IntPtr _stmt, ref IntPtr _tail );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_sq_exec( IntPtr _db, byte[] _sql, IntPtr _callback, IntPtr _arg, ref IntPtr _errmsg );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_sq_int_ptr( IntPtr _a );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate IntPtr T_sq_ptr_ptr( IntPtr _a );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_sq_int_ptr_int( IntPtr _a, int _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate IntPtr T_sq_ptr_ptr_int( IntPtr _a, int _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate double T_sq_double_ptr_int( IntPtr _a, int _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate long T_sq_long_ptr_int( IntPtr _a, int _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_sq_int_ptr_bytes( IntPtr _a, byte[] _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_sq_bind_int( IntPtr _stmt, int _col, int _value );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_sq_bind_int64( IntPtr _stmt, int _col, long _value );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_sq_bind_double( IntPtr _stmt, int _col, double _value );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_sq_bind_text( IntPtr _stmt, int _col, byte[] _text, int _n, IntPtr _destructor );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_sq_bind_blob( IntPtr _stmt, int _col, IntPtr _data, int _n, IntPtr _destructor );

        #endregion

        #region texts

        /// <summary>
        ///   Text _s as zero-terminated UTF-8 bytes, the form in which SQLite takes texts (null
        ///   gives an empty text).
        /// </summary>
        public static byte[] toUTF8( string _s )
        {
            int n = _s == null ? 0 : Encoding.UTF8.GetByteCount( _s );
            byte[] res = new byte[n + 1];
            if ( n > 0 )
                Encoding.UTF8.GetBytes( _s, 0, _s.Length, res, 0 );
            return res;
        }

        /// <summary>
        ///   Zero-terminated UTF-8 text at _ptr (as SQLite gives texts) as a string; a null
        ///   pointer gives an empty string.
        /// </summary>
        public static string convertString( IntPtr _ptr )
        {
            if ( _ptr == IntPtr.Zero )
                return "";
            int n = 0;
            while ( Marshal.ReadByte( _ptr, n ) != 0 )
                n++;
            if ( n == 0 )
                return "";
            byte[] buf = new byte[n];
            Marshal.Copy( _ptr, buf, 0, n );
            return Encoding.UTF8.GetString( buf );
        }

        #endregion

        #region database

        /// <summary>
        ///   sqlite3_open: opens (creating it if needed) the database file _filename (UTF-8) into
        ///   _db. The bound entry point opens for reading and writing and creates the file, so
        ///   _flags must ask for SQLITE_OPEN_READWRITE | SQLITE_OPEN_CREATE and _vfs for the
        ///   default VFS (0).
        /// </summary>
        public static int _sqlite3_open( byte[] _filename, ref IntPtr _db, int _flags, int _vfs )
        {
            if ( ( _flags != ( SQLITE_OPEN_READWRITE | SQLITE_OPEN_CREATE ) ) || ( _vfs != 0 ) )
                throw new ArgumentException( "sqlite3_open opens read-write with create on the default VFS only" );
            return nativeCall<T_sq_open>( _sqlite3_openProc, "sqlite3_open" )( _filename, ref _db );
        }

        /// <summary>sqlite3_close: closes the database _db.</summary>
        public static int _sqlite3_close( IntPtr _db )
        {
            return nativeCall<T_sq_int_ptr>( _sqlite3_closeProc, "sqlite3_close" )( _db );
        }

        /// <summary>sqlite3_errmsg: UTF-8 text of the last error of the database _db.</summary>
        public static IntPtr _sqlite3_errmsg( IntPtr _db )
        {
            return nativeCall<T_sq_ptr_ptr>( _sqlite3_errmsgProc, "sqlite3_errmsg" )( _db );
        }

        /// <summary>sqlite3_exec: runs the UTF-8 statements _sql; an error text lands in _errmsg.</summary>
        public static int _sqlite3_exec( IntPtr _db, byte[] _sql, int _callback, int _arg, ref IntPtr _errmsg )
        {
            return nativeCall<T_sq_exec>( _sqlite3_execProc, "sqlite3_exec" )(
                     _db, _sql, new IntPtr( _callback ), new IntPtr( _arg ), ref _errmsg );
        }

        #endregion

        #region statements

        /// <summary>sqlite3_prepare: compiles the UTF-8 statement _sql (_nByte -1: up to its terminator) into _stmt.</summary>
        public static int _sqlite3_prepare( IntPtr _db, byte[] _sql, int _nByte, ref IntPtr _stmt, ref IntPtr _tail )
        {
            return nativeCall<T_sq_prepare>( _sqlite3_prepareProc, "sqlite3_prepare" )( _db, _sql, _nByte, ref _stmt, ref _tail );
        }

        /// <summary>sqlite3_step: runs _stmt to its next row (SQLITE_ROW) or to its end (SQLITE_DONE).</summary>
        public static int _sqlite3_step( IntPtr _stmt )
        {
            return nativeCall<T_sq_int_ptr>( _sqlite3_stepProc, "sqlite3_step" )( _stmt );
        }

        /// <summary>sqlite3_finalize: frees the statement _stmt.</summary>
        public static int _sqlite3_finalize( IntPtr _stmt )
        {
            return nativeCall<T_sq_int_ptr>( _sqlite3_finalizeProc, "sqlite3_finalize" )( _stmt );
        }

        /// <summary>sqlite3_reset: brings _stmt back to its start.</summary>
        public static int _sqlite3_reset( IntPtr _stmt )
        {
            return nativeCall<T_sq_int_ptr>( _sqlite3_resetProc, "sqlite3_reset" )( _stmt );
        }

        /// <summary>sqlite3_clear_bindings: sets every parameter of _stmt to NULL.</summary>
        public static int _sqlite3_clear_bindings( IntPtr _stmt )
        {
            return nativeCall<T_sq_int_ptr>( _sqlite3_clear_bindingsProc, "sqlite3_clear_bindings" )( _stmt );
        }

        #endregion

        #region columns

        /// <summary>sqlite3_column_count: number of columns of _stmt.</summary>
        public static int _sqlite3_column_count( IntPtr _stmt )
        {
            return nativeCall<T_sq_int_ptr>( _sqlite3_column_countProc, "sqlite3_column_count" )( _stmt );
        }

        /// <summary>sqlite3_column_name: UTF-8 name of column _col.</summary>
        public static IntPtr _sqlite3_column_name( IntPtr _stmt, int _col )
        {
            return nativeCall<T_sq_ptr_ptr_int>( _sqlite3_column_nameProc, "sqlite3_column_name" )( _stmt, _col );
        }

        /// <summary>sqlite3_column_decltype: UTF-8 declared type of column _col (null for an expression).</summary>
        public static IntPtr _sqlite3_column_decltype( IntPtr _stmt, int _col )
        {
            return nativeCall<T_sq_ptr_ptr_int>( _sqlite3_column_decltypeProc, "sqlite3_column_decltype" )( _stmt, _col );
        }

        /// <summary>sqlite3_column_type: storage class of the value of column _col in the current row.</summary>
        public static int _sqlite3_column_type( IntPtr _stmt, int _col )
        {
            return nativeCall<T_sq_int_ptr_int>( _sqlite3_column_typeProc, "sqlite3_column_type" )( _stmt, _col );
        }

        /// <summary>sqlite3_column_blob: address of the bytes of the value of column _col.</summary>
        public static IntPtr _sqlite3_column_blob( IntPtr _stmt, int _col )
        {
            return nativeCall<T_sq_ptr_ptr_int>( _sqlite3_column_blobProc, "sqlite3_column_blob" )( _stmt, _col );
        }

        /// <summary>sqlite3_column_bytes: size in bytes of the value of column _col.</summary>
        public static int _sqlite3_column_bytes( IntPtr _stmt, int _col )
        {
            return nativeCall<T_sq_int_ptr_int>( _sqlite3_column_bytesProc, "sqlite3_column_bytes" )( _stmt, _col );
        }

        /// <summary>sqlite3_column_double: value of column _col as a floating-point number.</summary>
        public static double _sqlite3_column_double( IntPtr _stmt, int _col )
        {
            return nativeCall<T_sq_double_ptr_int>( _sqlite3_column_doubleProc, "sqlite3_column_double" )( _stmt, _col );
        }

        /// <summary>sqlite3_column_text: UTF-8 text of the value of column _col (null for NULL).</summary>
        public static IntPtr _sqlite3_column_text( IntPtr _stmt, int _col )
        {
            return nativeCall<T_sq_ptr_ptr_int>( _sqlite3_column_textProc, "sqlite3_column_text" )( _stmt, _col );
        }

        /// <summary>sqlite3_column_int64: value of column _col as a 64-bit integer.</summary>
        public static long _sqlite3_column_int64( IntPtr _stmt, int _col )
        {
            return nativeCall<T_sq_long_ptr_int>( _sqlite3_column_int64Proc, "sqlite3_column_int64" )( _stmt, _col );
        }

        #endregion

        #region parameters

        /// <summary>sqlite3_bind_parameter_index: index (from 1) of the parameter named _name (UTF-8), 0 if none.</summary>
        public static int _sqlite3_bind_param_index( IntPtr _stmt, byte[] _name )
        {
            return nativeCall<T_sq_int_ptr_bytes>( _sqlite3_bind_param_indexProc, "sqlite3_bind_parameter_index" )( _stmt, _name );
        }

        /// <summary>sqlite3_bind_int: binds the integer _value to parameter _col.</summary>
        public static int _sqlite3_bind_int( IntPtr _stmt, int _col, int _value )
        {
            return nativeCall<T_sq_bind_int>( _sqlite3_bind_intProc, "sqlite3_bind_int" )( _stmt, _col, _value );
        }

        /// <summary>sqlite3_bind_int64: binds the 64-bit integer _value to parameter _col.</summary>
        public static int _sqlite3_bind_int64( IntPtr _stmt, int _col, long _value )
        {
            return nativeCall<T_sq_bind_int64>( _sqlite3_bind_int64Proc, "sqlite3_bind_int64" )( _stmt, _col, _value );
        }

        /// <summary>sqlite3_bind_double: binds the number _value to parameter _col.</summary>
        public static int _sqlite3_bind_double( IntPtr _stmt, int _col, double _value )
        {
            return nativeCall<T_sq_bind_double>( _sqlite3_bind_doubleProc, "sqlite3_bind_double" )( _stmt, _col, _value );
        }

        /// <summary>sqlite3_bind_null: binds NULL to parameter _col.</summary>
        public static int _sqlite3_bind_null( IntPtr _stmt, int _col )
        {
            return nativeCall<T_sq_int_ptr_int>( _sqlite3_bind_nullProc, "sqlite3_bind_null" )( _stmt, _col );
        }

        /// <summary>
        ///   sqlite3_bind_text: binds the UTF-8 text _text (_n bytes, -1: up to its terminator)
        ///   to parameter _col; _destructor SQLITE_TRANSIENT makes SQLite copy it.
        /// </summary>
        public static int _sqlite3_bind_text( IntPtr _stmt, int _col, byte[] _text, int _n, IntPtr _destructor )
        {
            return nativeCall<T_sq_bind_text>( _sqlite3_bind_textProc, "sqlite3_bind_text" )( _stmt, _col, _text, _n, _destructor );
        }

        /// <summary>
        ///   sqlite3_bind_blob: binds the _n bytes at _data to parameter _col; _destructor
        ///   SQLITE_TRANSIENT makes SQLite copy them.
        /// </summary>
        public static int _sqlite3_bind_blob( IntPtr _stmt, int _col, IntPtr _data, int _n, IntPtr _destructor )
        {
            return nativeCall<T_sq_bind_blob>( _sqlite3_bind_blobProc, "sqlite3_bind_blob" )( _stmt, _col, _data, _n, _destructor );
        }

        #endregion
    }
}
