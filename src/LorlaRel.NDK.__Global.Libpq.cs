using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Entry points of the PostgreSQL client library (libpq). DRAROVEL_DbLibpq loads the library
    ///   (LoadLibraryWithinHinstance) and binds each *Proc pointer with GetProcAddress; the
    ///   routines of the same name call the function that the pointer addresses, with the C
    ///   calling convention of libpq. A routine whose pointer is not bound raises EGIS_Exception.
    /// </summary>
    public static partial class __Global
    {
        #region entry points bound by DRAROVEL_DbLibpq

        public static IntPtr PQconnectStartProc;
        public static IntPtr PQconnectPollProc;
        public static IntPtr PQconnectdbProc;
        public static IntPtr PQsetdbLoginProc;
        public static IntPtr PQfinishProc;
        public static IntPtr PQconndefaultsProc;
        public static IntPtr PQconninfoFreeProc;
        public static IntPtr PQresetStartProc;
        public static IntPtr PQresetPollProc;
        public static IntPtr PQresetProc;
        public static IntPtr PQrequestCancelProc;
        public static IntPtr PQdbProc;
        public static IntPtr PQuserProc;
        public static IntPtr PQpassProc;
        public static IntPtr PQhostProc;
        public static IntPtr PQportProc;
        public static IntPtr PQttyProc;
        public static IntPtr PQoptionsProc;
        public static IntPtr PQstatusProc;
        public static IntPtr PQparameterStatusProc;
        public static IntPtr PQerrorMessageProc;
        public static IntPtr PQsocketProc;
        public static IntPtr PQbackendPIDProc;
        public static IntPtr PQclientEncodingProc;
        public static IntPtr PQsetClientEncodingProc;
        public static IntPtr PQtraceProc;
        public static IntPtr PQuntraceProc;
        public static IntPtr PQsetNoticeProcessorProc;
        public static IntPtr PQexecProc;
        public static IntPtr PQexecParamsProc;
        public static IntPtr PQexecPreparedProc;
        public static IntPtr PQnotifiesProc;
        public static IntPtr PQsendQueryProc;
        public static IntPtr PQgetResultProc;
        public static IntPtr PQisBusyProc;
        public static IntPtr PQconsumeInputProc;
        public static IntPtr PQgetlineProc;
        public static IntPtr PQputlineProc;
        public static IntPtr PQgetlineAsyncProc;
        public static IntPtr PQputnbytesProc;
        public static IntPtr PQendcopyProc;
        public static IntPtr PQsetnonblockingProc;
        public static IntPtr PQisnonblockingProc;
        public static IntPtr PQflushProc;
        public static IntPtr PQresultStatusProc;
        public static IntPtr PQresStatusProc;
        public static IntPtr PQresultErrorMessageProc;
        public static IntPtr PQresultErrorFieldProc;
        public static IntPtr PQntuplesProc;
        public static IntPtr PQnfieldsProc;
        public static IntPtr PQbinaryTuplesProc;
        public static IntPtr PQfnameProc;
        public static IntPtr PQfnumberProc;
        public static IntPtr PQfformatProc;
        public static IntPtr PQftypeProc;
        public static IntPtr PQfsizeProc;
        public static IntPtr PQfmodProc;
        public static IntPtr PQcmdStatusProc;
        public static IntPtr PQoidStatusProc;
        public static IntPtr PQoidValueProc;
        public static IntPtr PQcmdTuplesProc;
        public static IntPtr PQgetvalueProc;
        public static IntPtr PQgetlengthProc;
        public static IntPtr PQgetisnullProc;
        public static IntPtr PQclearProc;
        public static IntPtr PQmakeEmptyPGresultProc;
        public static IntPtr PQprintProc;
        public static IntPtr lo_openProc;
        public static IntPtr lo_closeProc;
        public static IntPtr lo_readProc;
        public static IntPtr lo_writeProc;
        public static IntPtr lo_lseekProc;
        public static IntPtr lo_creatProc;
        public static IntPtr lo_tellProc;
        public static IntPtr lo_unlinkProc;
        public static IntPtr lo_importProc;
        public static IntPtr lo_exportProc;
        public static IntPtr PQmblenProc;
        public static IntPtr PQenv2encodingProc;
        public static IntPtr pg_encoding_to_charProc;

        #endregion

        #region signatures

        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate IntPtr T_pq_ptr_ptr( IntPtr _a );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate IntPtr T_pq_ptr_ptr_ptr( IntPtr _a, IntPtr _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate IntPtr T_pq_ptr_ptr_int( IntPtr _a, int _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate IntPtr T_pq_ptr_ptr_int_int( IntPtr _a, int _b, int _c );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_pq_int_ptr( IntPtr _a );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_pq_int_ptr_int( IntPtr _a, int _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_pq_int_ptr_int_int( IntPtr _a, int _b, int _c );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_pq_int_ptr_ptr( IntPtr _a, IntPtr _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate uint T_pq_uint_ptr_int( IntPtr _a, int _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate void T_pq_void_ptr( IntPtr _a );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate IntPtr T_pq_execParams(
            IntPtr _conn, IntPtr _command, int _nParams, uint[] _paramTypes, IntPtr[] _paramValues,
            int[] _paramLengths, int[] _paramFormats, int _resultFormat );

        // Delegates made for the bound addresses, one per address.
        private static readonly Dictionary<IntPtr, Delegate> nativeCalls = new Dictionary<IntPtr, Delegate>();

        /// <summary>
        ///   Callable delegate of type T for the native function at _proc (the entry point
        ///   _name); EGIS_Exception when the entry point was not bound.
        /// </summary>
        private static T nativeCall<T>( IntPtr _proc, string _name ) where T : class
        {
            if ( _proc == IntPtr.Zero )
                throw new EGIS_Exception( _rsrc( ref GIS_RS_ERR_FILEMAPPING ), _name, 0 );
            lock ( nativeCalls )
            {
                Delegate d;
                if ( !nativeCalls.TryGetValue( _proc, out d ) || !( d is T ) )
                {
                    d = Marshal.GetDelegateForFunctionPointer( _proc, typeof( T ) );
                    nativeCalls[_proc] = d;
                }
                return d as T;
            }
        }

        #endregion

        #region connection

        /// <summary>PQconnectdb: new connection made from the zero-terminated conninfo text _conninfo.</summary>
        public static IntPtr PQconnectdb( IntPtr _conninfo )
        {
            return nativeCall<T_pq_ptr_ptr>( PQconnectdbProc, "PQconnectdb" )( _conninfo );
        }

        /// <summary>PQfinish: closes the connection _conn and frees it.</summary>
        public static void PQfinish( IntPtr _conn )
        {
            nativeCall<T_pq_void_ptr>( PQfinishProc, "PQfinish" )( _conn );
        }

        /// <summary>PQstatus: status of the connection _conn (0 = CONNECTION_OK, 1 = CONNECTION_BAD).</summary>
        public static int PQstatus( IntPtr _conn )
        {
            return nativeCall<T_pq_int_ptr>( PQstatusProc, "PQstatus" )( _conn );
        }

        /// <summary>PQerrorMessage: last error text of the connection _conn (zero-terminated).</summary>
        public static IntPtr PQerrorMessage( IntPtr _conn )
        {
            return nativeCall<T_pq_ptr_ptr>( PQerrorMessageProc, "PQerrorMessage" )( _conn );
        }

        /// <summary>PQparameterStatus: current value of the server parameter named by _paramName.</summary>
        public static IntPtr PQparameterStatus( IntPtr _conn, IntPtr _paramName )
        {
            return nativeCall<T_pq_ptr_ptr_ptr>( PQparameterStatusProc, "PQparameterStatus" )( _conn, _paramName );
        }

        #endregion

        #region commands

        /// <summary>PQexec: runs the zero-terminated command _query; gives its result.</summary>
        public static IntPtr PQexec( IntPtr _conn, IntPtr _query )
        {
            return nativeCall<T_pq_ptr_ptr_ptr>( PQexecProc, "PQexec" )( _conn, _query );
        }

        /// <summary>
        ///   PQexecParams: runs _command with _nParams parameters (their types, values, lengths
        ///   and formats, 0 text or 1 binary); _resultFormat 1 asks for binary results.
        /// </summary>
        public static IntPtr PQexecParams( IntPtr _conn, IntPtr _command, int _nParams, uint[] _paramTypes,
                                           IntPtr[] _paramValues, int[] _paramLengths, int[] _paramFormats,
                                           int _resultFormat )
        {
            return nativeCall<T_pq_execParams>( PQexecParamsProc, "PQexecParams" )(
                     _conn, _command, _nParams, _paramTypes, _paramValues, _paramLengths, _paramFormats, _resultFormat );
        }

        /// <summary>PQclear: frees the result _res (nothing for a null result).</summary>
        public static void PQclear( IntPtr _res )
        {
            if ( _res == IntPtr.Zero )
                return;
            nativeCall<T_pq_void_ptr>( PQclearProc, "PQclear" )( _res );
        }

        #endregion

        #region results

        /// <summary>
        ///   PQresultStatus: status of the result _res (PGRES_EMPTY_QUERY 0, COMMAND_OK 1,
        ///   TUPLES_OK 2, ..., FATAL_ERROR 7, ..., SINGLE_TUPLE 9).
        /// </summary>
        public static int PQresultStatus( IntPtr _res )
        {
            return nativeCall<T_pq_int_ptr>( PQresultStatusProc, "PQresultStatus" )( _res );
        }

        /// <summary>PQresultErrorMessage: error text of the result _res.</summary>
        public static IntPtr PQresultErrorMessage( IntPtr _res )
        {
            return nativeCall<T_pq_ptr_ptr>( PQresultErrorMessageProc, "PQresultErrorMessage" )( _res );
        }

        /// <summary>PQresultErrorField: field _fieldcode ('C' SQLSTATE, 'P' position, ...) of the error of _res.</summary>
        public static IntPtr PQresultErrorField( IntPtr _res, int _fieldcode )
        {
            return nativeCall<T_pq_ptr_ptr_int>( PQresultErrorFieldProc, "PQresultErrorField" )( _res, _fieldcode );
        }

        /// <summary>PQcmdTuples: number of rows the command of _res touched, as text.</summary>
        public static IntPtr PQcmdTuples( IntPtr _res )
        {
            return nativeCall<T_pq_ptr_ptr>( PQcmdTuplesProc, "PQcmdTuples" )( _res );
        }

        /// <summary>PQntuples: number of rows of the result _res.</summary>
        public static int PQntuples( IntPtr _res )
        {
            return nativeCall<T_pq_int_ptr>( PQntuplesProc, "PQntuples" )( _res );
        }

        /// <summary>PQnfields: number of columns of the result _res.</summary>
        public static int PQnfields( IntPtr _res )
        {
            return nativeCall<T_pq_int_ptr>( PQnfieldsProc, "PQnfields" )( _res );
        }

        /// <summary>PQfname: name of column _column of _res.</summary>
        public static IntPtr PQfname( IntPtr _res, int _column )
        {
            return nativeCall<T_pq_ptr_ptr_int>( PQfnameProc, "PQfname" )( _res, _column );
        }

        /// <summary>PQfnumber: number of the column named by the zero-terminated _name, -1 if none.</summary>
        public static int PQfnumber( IntPtr _res, IntPtr _name )
        {
            return nativeCall<T_pq_int_ptr_ptr>( PQfnumberProc, "PQfnumber" )( _res, _name );
        }

        /// <summary>PQftype: type OID of column _column of _res.</summary>
        public static uint PQftype( IntPtr _res, int _column )
        {
            return nativeCall<T_pq_uint_ptr_int>( PQftypeProc, "PQftype" )( _res, _column );
        }

        /// <summary>PQfsize: size in the server of the type of column _column (-1 for a variable size).</summary>
        public static int PQfsize( IntPtr _res, int _column )
        {
            return nativeCall<T_pq_int_ptr_int>( PQfsizeProc, "PQfsize" )( _res, _column );
        }

        /// <summary>PQfmod: type modifier of column _column (-1 when none).</summary>
        public static int PQfmod( IntPtr _res, int _column )
        {
            return nativeCall<T_pq_int_ptr_int>( PQfmodProc, "PQfmod" )( _res, _column );
        }

        /// <summary>PQgetvalue: address of the value of row _row, column _column of _res.</summary>
        public static IntPtr PQgetvalue( IntPtr _res, int _row, int _column )
        {
            return nativeCall<T_pq_ptr_ptr_int_int>( PQgetvalueProc, "PQgetvalue" )( _res, _row, _column );
        }

        /// <summary>PQgetlength: length in bytes of the value of row _row, column _column.</summary>
        public static int PQgetlength( IntPtr _res, int _row, int _column )
        {
            return nativeCall<T_pq_int_ptr_int_int>( PQgetlengthProc, "PQgetlength" )( _res, _row, _column );
        }

        /// <summary>PQgetisnull: 1 when the value of row _row, column _column is NULL, else 0.</summary>
        public static int PQgetisnull( IntPtr _res, int _row, int _column )
        {
            return nativeCall<T_pq_int_ptr_int_int>( PQgetisnullProc, "PQgetisnull" )( _res, _row, _column );
        }

        #endregion
    }
}
