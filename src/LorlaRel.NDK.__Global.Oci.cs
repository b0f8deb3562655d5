/*
 * Calls into the Oracle Call Interface through addresses kept in static fields, so nothing in the
 * OCI client library is resolved until one of these wrappers runs. Each wrapper hands its *Proc
 * field to ociProc, which turns the address into a delegate of that wrapper's own signature type
 * and caches it per delegate type. ociProc raises EGIS_Exception while the field is still zero, so
 * DRAROVEL_DbOci must store the addresses before the first call. Every wrapper returns the raw OCI
 * status, such as OCI_SUCCESS or OCI_NO_DATA, for its caller to check. The constants and the two
 * helpers at the end give callers OCI flag values, a shutdown test and a numbered message format.
 */
using System;
using System.Runtime.InteropServices;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Oracle Call Interface: the table of OCI entry points that DRAROVEL_DbOci fills from the
    ///   OCI client library (oci.dll; libclntsh.so on Linux) through LoadLibrary/GetProcAddress,
    ///   the calls made through that table and the OCI constants their callers use. A call whose
    ///   entry point is not loaded (no OCI client library, or DRAROVEL_DbOci not initialized)
    ///   raises an EGIS_Exception naming the function.
    /// </summary>
    public static partial class __Global
    {
        #region OCI constants

        /// <summary>
        /// A wrapper's return value is the OCI status code, and these are two of its values.
        /// OCI_NO_DATA is the status that ends a fetch loop once no rows remain.
        /// </summary>
        internal const int OCI_SUCCESS = 0;               // OCI call succeeded
        internal const int OCI_NO_DATA = 100;             // no (more) rows
        /// <summary>
        /// This is the handle type passed with a statement handle, for example as _htype to
        /// OCIAttrGet when reading OCI_ATTR_STMT_TYPE or OCI_ATTR_ROWS_FETCHED.
        /// </summary>
        internal const int OCI_HTYPE_STMT = 4;            // statement handle
        internal const int OCI_DTYPE_LOB = 50;            // LOB locator descriptor
        internal const int OCI_ATTR_STMT_TYPE = 24;       // statement type attribute
        /// <summary>
        /// Read on the statement handle after OCIStmtFetch2. The count is a 32-bit value, so it
        /// survives the low-32-bit read that OCIAttrGet does.
        /// </summary>
        internal const int OCI_ATTR_ROWS_FETCHED = 197;   // rows fetched by the last fetch
        /// <summary>
        /// Compare it with the OCI_ATTR_STMT_TYPE value to tell a query from other statements.
        /// </summary>
        internal const int OCI_STMT_SELECT = 1;           // statement type of a query
        /// <summary>
        /// The execute modes are bit flags for the _mode of OCIStmtExecute, so OR-ing them keeps
        /// each bit. Mode 0 is the default.
        /// </summary>
        internal const int OCI_COMMIT_ON_SUCCESS = 0x20;  // execute mode: commit when done
        internal const int OCI_STMT_SCROLLABLE_READONLY = 0x08; // execute mode: scrollable cursor
        /// <summary>
        /// Passed as the _language argument of OCIStmtPrepare.
        /// </summary>
        internal const int OCI_NTV_SYNTAX = 1;            // native SQL syntax of the server
        /// <summary>
        /// These are the flag for OCINumberToInt and OCINumberFromInt: signed for a long that can
        /// be negative, unsigned otherwise.
        /// </summary>
        internal const int OCI_NUMBER_UNSIGNED = 0;       // OCINumber conversion: unsigned
        internal const int OCI_NUMBER_SIGNED = 2;         // OCINumber conversion: signed
        /// <summary>
        /// Can be given as _charset and _ncharset to OCIEnvNlsCreate, so that text exchanged with
        /// that environment is UTF-16, the same encoding as a .NET string.
        /// </summary>
        internal const int OCI_UTF16ID = 1000;            // UTF-16 character set id

        #endregion

        #region OCI entry points (filled by DRAROVEL_DbOci)

        /// <summary>
        /// Each *Proc field holds the address of one OCI function, or 0 (the default) until
        /// DRAROVEL_DbOci stores one. A wrapper called while its field is 0 raises through ociProc
        /// instead of jumping to address 0.
        /// </summary>
        internal static nint OCIEnvCreateProc;
        internal static nint OCIEnvNlsCreateProc;
        internal static nint OCIHandleAllocProc;
        internal static nint OCIHandleFreeProc;
        internal static nint OCIErrorGetProc;
        internal static nint OCIServerAttachProc;
        internal static nint OCIAttrSetProc;
        internal static nint OCISessionBeginProc;
        internal static nint OCISessionEndProc;
        internal static nint OCIServerDetachProc;
        internal static nint OCIServerVersionProc;
        internal static nint OCIDescribeAnyProc;
        internal static nint OCIAttrGetProc;
        internal static nint OCIObjectPinProc;
        internal static nint OCIParamGetProc;
        internal static nint OCIStmtPrepareProc;
        internal static nint OCIStmtExecuteProc;
        /// <summary>
        /// OCIStmtFetch2 takes an orientation and an offset, which a cursor opened with
        /// OCI_STMT_SCROLLABLE_READONLY needs in order to move other than forward.
        /// </summary>
        internal static nint OCIStmtFetch2Proc;
        internal static nint OCIStmtFetchProc;
        internal static nint OCIDefineByPosProc;
        internal static nint OCIDefineArrayOfStructProc;
        internal static nint OCIDefineObjectProc;
        internal static nint OCINumberToIntProc;
        internal static nint OCINumberToRealProc;
        /// <summary>
        /// OCI_DTYPE_LOB is the one descriptor type among the constants. A descriptor is freed with
        /// the same type it was allocated with.
        /// </summary>
        internal static nint OCIDescriptorAllocProc;
        internal static nint OCIDescriptorFreeProc;
        internal static nint OCILobLocatorIsInitProc;
        internal static nint OCILobGetLengthProc;
        internal static nint OCILobReadProc;
        internal static nint OCICollSizeProc;
        internal static nint OCICollGetElemProc;
        internal static nint OCICollTrimProc;
        internal static nint OCICollAppendProc;
        internal static nint OCIBindArrayOfStructProc;
        internal static nint OCIBindByNameProc;
        internal static nint OCINumberFromIntProc;
        internal static nint OCINumberFromRealProc;
        internal static nint OCIObjectNewProc;
        internal static nint OCIBindObjectProc;
        internal static nint OCIObjectFreeProc;
        /// <summary>
        /// The three transaction entry points act on a service context handle with its error
        /// handle.
        /// </summary>
        internal static nint OCITransStartProc;
        internal static nint OCITransCommitProc;
        internal static nint OCITransRollbackProc;
        internal static nint OCILobTrimProc;
        internal static nint OCILobWriteProc;

        // One delegate type for each entry point, so each caches its own delegate.
        /// <summary>Delegate made once for each entry point address.</summary>
        private static class T_ociEntry<T> where T : class
        {
            /// <summary>
            /// Address the cached delegate was made from. It is 0 until the first ociProc call for
            /// this delegate type.
            /// </summary>
            internal static nint Proc;
            /// <summary>
            /// Delegate over Proc. It is read and written only under ociLock.
            /// </summary>
            internal static T Func;
        }

        /// <summary>
        /// Guards both fields of every T_ociEntry&lt;T&gt;, so a reader never sees the Proc of one
        /// address paired with the Func of another.
        /// </summary>
        private static readonly object ociLock = new object();

        /// <summary>
        ///   Callable form of the OCI entry point _proc; raises when it is not loaded.
        /// </summary>
        private static T ociProc<T>( nint _proc, string _name ) where T : class
        {
            // A zero address means the entry point was never stored. The message carries the
            // function name, e.g. "...not loaded: OCIStmtExecute", so it shows which call was
            // missing.
            if ( _proc == 0 )
                throw new EGIS_Exception( _rsrc( ref GIS_RS_ERR_FILEMAPPING ),
                                          "OCI library not found or not loaded: " + _name, 0 );
            // The lock covers only the lookup. The native call runs after ociProc returns, outside
            // the lock, so concurrent OCI calls are not serialized here.
            lock ( ociLock )
            {
                // On the first call Proc is still 0 and _proc is not, so the delegate is built;
                // later calls with the same address reuse it. If the field is later set to another
                // address, the mismatch makes the delegate be rebuilt.
                if ( T_ociEntry<T>.Proc != _proc )
                {
                    // GetDelegateForFunctionPointer returns Delegate, and T is constrained only to
                    // class, so the cast goes through object. If the call throws, neither field
                    // has changed yet.
                    T_ociEntry<T>.Func = (T)(object)Marshal.GetDelegateForFunctionPointer( _proc, typeof( T ) );
                    // Proc is written after Func, so the cache names the new address only once its
                    // delegate exists.
                    T_ociEntry<T>.Proc = _proc;
                }
                return T_ociEntry<T>.Func;
            }
        }

        #endregion

        #region OCI signatures

        /// <summary>
        /// Each signature mirrors one OCI C prototype with the C calling convention. out and ref
        /// parameters pass the address of the caller's variable, and a nint parameter passes a raw
        /// pointer-sized value, so 0 there is a null pointer.
        /// </summary>
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIEnvCreate( out IntPtr envp, uint mode, nint ctxp, nint malocfp, nint ralocfp,
                                              nint mfreefp, nint xtramemsz, nint usrmempp );
        /// <summary>
        /// Same as T_OCIEnvCreate, plus the two character set ids that fix the encoding of CHAR and
        /// NCHAR text in the new environment.
        /// </summary>
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIEnvNlsCreate( out IntPtr envp, uint mode, nint ctxp, nint malocfp, nint ralocfp,
                                                 nint mfreefp, nint xtramemsz, nint usrmempp, ushort charset,
                                                 ushort ncharset );
        /// <summary>
        /// hndlpp is out: OCI writes the new handle, of the kind given by type, as a child of
        /// parenth.
        /// </summary>
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIHandleAlloc( IntPtr parenth, out IntPtr hndlpp, uint type, nint xtramem_sz,
                                                nint usrmempp );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIHandleFree( IntPtr hndlp, uint type );
        /// <summary>
        /// Copies the error text of record recordno into bufp (up to bufsiz bytes) and its Oracle
        /// error number into errcodep.
        /// </summary>
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIErrorGet( IntPtr hndlp, uint recordno, IntPtr sqlstate, ref int errcodep,
                                             IntPtr bufp, uint bufsiz, uint type );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIServerAttach( IntPtr srvhp, IntPtr errhp, IntPtr dblink, int dblink_len,
                                                 uint mode );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIAttrSet( IntPtr trgthndlp, uint trghndltyp, IntPtr attributep, uint size,
                                            uint attrtype, IntPtr errhp );
        /// <summary>
        /// attributep is the buffer OCI writes the attribute into. sizep is an address-sized value,
        /// so 0 passes no size pointer.
        /// </summary>
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIAttrGet( IntPtr trgthndlp, uint trghndltyp, IntPtr attributep, nint sizep,
                                            uint attrtype, IntPtr errhp );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCISessionBegin( IntPtr svchp, IntPtr errhp, IntPtr usrhp, uint credt, uint mode );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCISessionEnd( IntPtr svchp, IntPtr errhp, IntPtr usrhp, uint mode );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIServerDetach( IntPtr srvhp, IntPtr errhp, uint mode );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIServerVersion( IntPtr hndlp, IntPtr errhp, IntPtr bufp, uint bufsz,
                                                  byte hndltype );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIDescribeAny( IntPtr svchp, IntPtr errhp, IntPtr objptr, uint objnm_len,
                                                byte objptr_typ, byte info_level, byte objtyp, IntPtr dschp );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIObjectPin( IntPtr env, IntPtr err, IntPtr object_ref, nint corhdl,
                                              int pin_option, ushort pin_duration, int lock_option,
                                              IntPtr objectpp );
        /// <summary>
        /// pos is the 1-based position of the parameter; for a statement it is the select-list
        /// column.
        /// </summary>
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIParamGet( IntPtr hndlp, uint htype, IntPtr errhp, out IntPtr parmdpp, uint pos );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIStmtPrepare( IntPtr stmtp, IntPtr errhp, IntPtr stmt, uint stmt_len,
                                                uint language, uint mode );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIStmtExecute( IntPtr svchp, IntPtr stmtp, IntPtr errhp, uint iters, uint rowoff,
                                                nint snap_in, nint snap_out, uint mode );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIStmtFetch2( IntPtr stmtp, IntPtr errhp, uint nrows, ushort orientation,
                                               int fetchOffset, uint mode );
        /// <summary>
        /// defnpp is ref: it starts as 0 for a new define, and OCI writes the define handle into
        /// it. valuep, indp and rlenp must stay valid until the rows are fetched into them.
        /// </summary>
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIDefineByPos( IntPtr stmtp, ref IntPtr defnpp, IntPtr errhp, uint position,
                                                IntPtr valuep, int value_sz, ushort dty, IntPtr indp, IntPtr rlenp,
                                                nint rcodep, uint mode );
        /// <summary>
        /// The skip values are byte strides between consecutive rows in the value, indicator,
        /// length and return-code arrays, used to fetch several rows into an array of structs.
        /// </summary>
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIDefineArrayOfStruct( IntPtr defnp, IntPtr errhp, uint pvskip, uint indskip,
                                                        uint rlskip, uint rcskip );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIDefineObject( IntPtr defnp, IntPtr errhp, nint type, nint pgvpp, nint pvszsp,
                                                 nint indpp, nint indszp );
        /// <summary>
        /// rsl_length is the byte size of rsl, which is 8 for the long here. rsl_flag is
        /// OCI_NUMBER_SIGNED or OCI_NUMBER_UNSIGNED.
        /// </summary>
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCINumberToInt( IntPtr err, IntPtr number, uint rsl_length, uint rsl_flag,
                                                ref long rsl );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCINumberToReal( IntPtr err, IntPtr number, uint rsl_length, ref double rsl );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCINumberFromInt( IntPtr err, ref long inum, uint inum_length, uint inum_s_flag,
                                                  IntPtr number );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCINumberFromReal( IntPtr err, ref double rnum, uint rnum_length, IntPtr number );
        /// <summary>
        /// descpp is ref; OCI writes the new descriptor into it.
        /// </summary>
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIDescriptorAlloc( IntPtr parenth, ref IntPtr descpp, uint type, nint xtramem_sz,
                                                    nint usrmempp );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIDescriptorFree( IntPtr descp, uint type );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCILobLocatorIsInit( IntPtr envhp, IntPtr errhp, IntPtr locp, ref int is_initialized );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCILobGetLength( IntPtr svchp, IntPtr errhp, IntPtr locp, ref uint lenp );
        /// <summary>
        /// amtp is both in and out: the amount wanted on entry and the amount read on return.
        /// offset counts from 1 in LOB units.
        /// </summary>
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCILobRead( IntPtr svchp, IntPtr errhp, IntPtr locp, ref uint amtp, uint offset,
                                            IntPtr bufp, uint bufl, nint ctxp, nint cbfp, ushort csid, byte csfrm );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCILobWrite( IntPtr svchp, IntPtr errhp, IntPtr locp, ref uint amtp, uint offset,
                                             IntPtr bufp, uint buflen, byte piece, IntPtr ctxp, IntPtr cbfp,
                                             ushort csid, byte csfrm );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCILobTrim( IntPtr svchp, IntPtr errhp, IntPtr locp, uint newlen );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCICollSize( IntPtr env, IntPtr err, IntPtr coll, ref int size );
        /// <summary>
        /// exists is set nonzero when an element is present at index. elem and elemind receive the
        /// addresses of the element and of its null indicator.
        /// </summary>
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCICollGetElem( IntPtr env, IntPtr err, IntPtr coll, int index, ref int exists,
                                                ref IntPtr elem, ref IntPtr elemind );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCICollTrim( IntPtr env, IntPtr err, int trim_num, IntPtr coll );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCICollAppend( IntPtr env, IntPtr err, IntPtr elem, IntPtr elemind, IntPtr coll );
        /// <summary>
        /// alenp, rcodep and curelep are address-sized values, so 0 passes a null pointer for each.
        /// maxarr_len stays 0 unless a PL/SQL array is bound.
        /// </summary>
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIBindByName( IntPtr stmtp, ref IntPtr bindpp, IntPtr errhp, IntPtr placeholder,
                                               int placeh_len, IntPtr valuep, int value_sz, ushort dty, IntPtr indp,
                                               nint alenp, nint rcodep, uint maxarr_len, nint curelep, uint mode );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIBindObject( IntPtr bindp, IntPtr errhp, IntPtr type, IntPtr pgvpp, nint pvszsp,
                                               IntPtr indpp, nint indszp );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIBindArrayOfStruct( IntPtr bindp, IntPtr errhp, uint pvskip, uint indskip,
                                                      uint alskip, uint rcskip );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIObjectNew( IntPtr env, IntPtr err, IntPtr svc, ushort typecode, IntPtr tdo,
                                              IntPtr table, ushort duration, int value, ref IntPtr instance );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCIObjectFree( IntPtr env, IntPtr err, IntPtr instance, ushort flags );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCITransStart( IntPtr svchp, IntPtr errhp, uint timeout, uint flags );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCITransCommit( IntPtr svchp, IntPtr errhp, uint flags );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        internal delegate int T_OCITransRollback( IntPtr svchp, IntPtr errhp, uint flags );

        #endregion

        #region OCI calls

        /// <summary>
        /// Each wrapper gets the delegate for its *Proc field from ociProc and passes its arguments
        /// straight through. It returns the OCI status unchanged, and none checks that status
        /// itself.
        /// </summary>
        internal static int OCIEnvCreate( out IntPtr _envp, uint _mode, nint _ctxp, nint _malocfp, nint _ralocfp,
                                          nint _mfreefp, nint _xtramemsz, nint _usrmempp )
        {
            return ociProc<T_OCIEnvCreate>( OCIEnvCreateProc, "OCIEnvCreate" )(
                     out _envp, _mode, _ctxp, _malocfp, _ralocfp, _mfreefp, _xtramemsz, _usrmempp );
        }

        /// <summary>
        /// _envp receives the environment handle, which later handle and descriptor allocations use
        /// as their parent.
        /// </summary>
        internal static int OCIEnvNlsCreate( out IntPtr _envp, uint _mode, nint _ctxp, nint _malocfp,
                                             nint _ralocfp, nint _mfreefp, nint _xtramemsz, nint _usrmempp,
                                             ushort _charset, ushort _ncharset )
        {
            return ociProc<T_OCIEnvNlsCreate>( OCIEnvNlsCreateProc, "OCIEnvNlsCreate" )(
                     out _envp, _mode, _ctxp, _malocfp, _ralocfp, _mfreefp, _xtramemsz, _usrmempp,
                     _charset, _ncharset );
        }

        /// <summary>
        /// _hndl holds a usable handle only when the status is OCI_SUCCESS.
        /// </summary>
        internal static int OCIHandleAlloc( IntPtr _parent, out IntPtr _hndl, uint _type, nint _xtramem,
                                            nint _usrmem )
        {
            return ociProc<T_OCIHandleAlloc>( OCIHandleAllocProc, "OCIHandleAlloc" )(
                     _parent, out _hndl, _type, _xtramem, _usrmem );
        }

        /// <summary>
        /// _type must match the type the handle was allocated with.
        /// </summary>
        internal static int OCIHandleFree( IntPtr _hndl, uint _type )
        {
            return ociProc<T_OCIHandleFree>( OCIHandleFreeProc, "OCIHandleFree" )( _hndl, _type );
        }

        internal static int OCIServerAttach( IntPtr _srv, IntPtr _err, IntPtr _dblink, int _dblinkLen, uint _mode )
        {
            return ociProc<T_OCIServerAttach>( OCIServerAttachProc, "OCIServerAttach" )(
                     _srv, _err, _dblink, _dblinkLen, _mode );
        }

        /// <summary>
        /// _size is the byte size of the value at _value; OCI reads the attribute from that
        /// address.
        /// </summary>
        internal static int OCIAttrSet( IntPtr _hndl, uint _htype, IntPtr _value, uint _size, uint _attr,
                                        IntPtr _err )
        {
            return ociProc<T_OCIAttrSet>( OCIAttrSetProc, "OCIAttrSet" )( _hndl, _htype, _value, _size, _attr, _err );
        }

        /// <summary>
        ///   Reads attribute _attr into _value. OCI writes the attribute in its own size (one
        ///   byte up to a pointer), so it is read into a zeroed 8-byte buffer and its low 32 bits
        ///   are returned.
        /// </summary>
        internal static unsafe int OCIAttrGet( IntPtr _hndl, uint _htype, ref int _value, nint _sizep, uint _attr,
                                               IntPtr _err )
        {
            long v = 0;
            // v is a local on the stack, so its address can be taken without pinning. OCI writes
            // through that address before the call returns.
            int rc = ociProc<T_OCIAttrGet>( OCIAttrGetProc, "OCIAttrGet" )(
                       _hndl, _htype, (IntPtr)( &v ), _sizep, _attr, _err );
            // The cast keeps the low 32 bits. On a little-endian machine, a 2-byte value 1 lands
            // in v's first two bytes and reads back as 1, while the zeroed rest keeps stray bytes
            // out.
            _value = (int)v;
            // The status is returned even when it is not OCI_SUCCESS. _value is then whatever v
            // held, which is 0 if OCI wrote nothing.
            return rc;
        }

        internal static int OCISessionBegin( IntPtr _svc, IntPtr _err, IntPtr _usr, uint _credt, uint _mode )
        {
            return ociProc<T_OCISessionBegin>( OCISessionBeginProc, "OCISessionBegin" )( _svc, _err, _usr, _credt, _mode );
        }

        internal static int OCISessionEnd( IntPtr _svc, IntPtr _err, IntPtr _usr, uint _mode )
        {
            return ociProc<T_OCISessionEnd>( OCISessionEndProc, "OCISessionEnd" )( _svc, _err, _usr, _mode );
        }

        internal static int OCIServerDetach( IntPtr _srv, IntPtr _err, uint _mode )
        {
            return ociProc<T_OCIServerDetach>( OCIServerDetachProc, "OCIServerDetach" )( _srv, _err, _mode );
        }

        /// <summary>
        /// _buf receives the server version text, at most _bufSize bytes.
        /// </summary>
        internal static int OCIServerVersion( IntPtr _hndl, IntPtr _err, IntPtr _buf, uint _bufSize, byte _htype )
        {
            return ociProc<T_OCIServerVersion>( OCIServerVersionProc, "OCIServerVersion" )(
                     _hndl, _err, _buf, _bufSize, _htype );
        }

        internal static int OCIDescribeAny( IntPtr _svc, IntPtr _err, IntPtr _obj, uint _objLen, byte _objType,
                                            byte _infoLevel, byte _paramType, IntPtr _describe )
        {
            return ociProc<T_OCIDescribeAny>( OCIDescribeAnyProc, "OCIDescribeAny" )(
                     _svc, _err, _obj, _objLen, _objType, _infoLevel, _paramType, _describe );
        }

        internal static int OCIObjectPin( IntPtr _env, IntPtr _err, IntPtr _ref, nint _corhdl, int _pinOption,
                                          ushort _duration, int _lockOption, IntPtr _object )
        {
            return ociProc<T_OCIObjectPin>( OCIObjectPinProc, "OCIObjectPin" )(
                     _env, _err, _ref, _corhdl, _pinOption, _duration, _lockOption, _object );
        }

        /// <summary>
        /// _param receives the parameter descriptor at position _pos, counted from 1.
        /// </summary>
        internal static int OCIParamGet( IntPtr _hndl, uint _htype, IntPtr _err, out IntPtr _param, uint _pos )
        {
            return ociProc<T_OCIParamGet>( OCIParamGetProc, "OCIParamGet" )( _hndl, _htype, _err, out _param, _pos );
        }

        /// <summary>
        /// _textLen is the byte length of the statement text at _text. _language is normally
        /// OCI_NTV_SYNTAX.
        /// </summary>
        internal static int OCIStmtPrepare( IntPtr _stmt, IntPtr _err, IntPtr _text, uint _textLen, uint _language,
                                            uint _mode )
        {
            return ociProc<T_OCIStmtPrepare>( OCIStmtPrepareProc, "OCIStmtPrepare" )(
                     _stmt, _err, _text, _textLen, _language, _mode );
        }

        /// <summary>
        /// For a query, _iters can be 0 so that no rows are fetched before OCIStmtFetch2; any other
        /// statement needs at least 1. _mode takes flags such as OCI_COMMIT_ON_SUCCESS or
        /// OCI_STMT_SCROLLABLE_READONLY.
        /// </summary>
        internal static int OCIStmtExecute( IntPtr _svc, IntPtr _stmt, IntPtr _err, uint _iters, uint _rowoff,
                                            nint _snapIn, nint _snapOut, uint _mode )
        {
            return ociProc<T_OCIStmtExecute>( OCIStmtExecuteProc, "OCIStmtExecute" )(
                     _svc, _stmt, _err, _iters, _rowoff, _snapIn, _snapOut, _mode );
        }

        /// <summary>
        /// Returns OCI_NO_DATA when no row remains. The number of rows placed in the define buffers
        /// is then read with OCIAttrGet and OCI_ATTR_ROWS_FETCHED.
        /// </summary>
        internal static int OCIStmtFetch2( IntPtr _stmt, IntPtr _err, uint _rows, ushort _orientation,
                                           int _offset, uint _mode )
        {
            return ociProc<T_OCIStmtFetch2>( OCIStmtFetch2Proc, "OCIStmtFetch2" )(
                     _stmt, _err, _rows, _orientation, _offset, _mode );
        }

        internal static int OCIDefineByPos( IntPtr _stmt, ref IntPtr _define, IntPtr _err, uint _position,
                                            IntPtr _value, int _valueSize, ushort _dty, IntPtr _ind, IntPtr _rlen,
                                            nint _rcode, uint _mode )
        {
            return ociProc<T_OCIDefineByPos>( OCIDefineByPosProc, "OCIDefineByPos" )(
                     _stmt, ref _define, _err, _position, _value, _valueSize, _dty, _ind, _rlen, _rcode, _mode );
        }

        internal static int OCIDefineArrayOfStruct( IntPtr _define, IntPtr _err, uint _pvskip, uint _indskip,
                                                    uint _rlskip, uint _rcskip )
        {
            return ociProc<T_OCIDefineArrayOfStruct>( OCIDefineArrayOfStructProc, "OCIDefineArrayOfStruct" )(
                     _define, _err, _pvskip, _indskip, _rlskip, _rcskip );
        }

        internal static int OCIDefineObject( IntPtr _define, IntPtr _err, nint _type, nint _pgvpp, nint _pvszsp,
                                             nint _indpp, nint _indszp )
        {
            return ociProc<T_OCIDefineObject>( OCIDefineObjectProc, "OCIDefineObject" )(
                     _define, _err, _type, _pgvpp, _pvszsp, _indpp, _indszp );
        }

        /// <summary>
        /// For a 64-bit result, pass _rslLength 8 with OCI_NUMBER_SIGNED. A number outside that
        /// range gives an error status instead of a truncated value.
        /// </summary>
        internal static int OCINumberToInt( IntPtr _err, IntPtr _number, uint _rslLength, uint _rslFlag,
                                            ref long _rsl )
        {
            return ociProc<T_OCINumberToInt>( OCINumberToIntProc, "OCINumberToInt" )(
                     _err, _number, _rslLength, _rslFlag, ref _rsl );
        }

        /// <summary>
        /// _rslLength is the byte size of _rsl, which is 8 for a double.
        /// </summary>
        internal static int OCINumberToReal( IntPtr _err, IntPtr _number, uint _rslLength, ref double _rsl )
        {
            return ociProc<T_OCINumberToReal>( OCINumberToRealProc, "OCINumberToReal" )(
                     _err, _number, _rslLength, ref _rsl );
        }

        /// <summary>
        /// _number points to the OCINumber that OCI fills from _inum.
        /// </summary>
        internal static int OCINumberFromInt( IntPtr _err, ref long _inum, uint _inumLength, uint _inumFlag,
                                              IntPtr _number )
        {
            return ociProc<T_OCINumberFromInt>( OCINumberFromIntProc, "OCINumberFromInt" )(
                     _err, ref _inum, _inumLength, _inumFlag, _number );
        }

        internal static int OCINumberFromReal( IntPtr _err, ref double _rnum, uint _rnumLength, IntPtr _number )
        {
            return ociProc<T_OCINumberFromReal>( OCINumberFromRealProc, "OCINumberFromReal" )(
                     _err, ref _rnum, _rnumLength, _number );
        }

        /// <summary>
        /// _desc receives the descriptor, for example a LOB locator when _type is OCI_DTYPE_LOB.
        /// </summary>
        internal static int OCIDescriptorAlloc( IntPtr _parent, ref IntPtr _desc, uint _type, nint _xtramem,
                                                nint _usrmem )
        {
            return ociProc<T_OCIDescriptorAlloc>( OCIDescriptorAllocProc, "OCIDescriptorAlloc" )(
                     _parent, ref _desc, _type, _xtramem, _usrmem );
        }

        internal static int OCIDescriptorFree( IntPtr _desc, uint _type )
        {
            return ociProc<T_OCIDescriptorFree>( OCIDescriptorFreeProc, "OCIDescriptorFree" )( _desc, _type );
        }

        /// <summary>
        /// _isInit is set nonzero when the locator refers to a LOB.
        /// </summary>
        internal static int OCILobLocatorIsInit( IntPtr _env, IntPtr _err, IntPtr _loc, ref int _isInit )
        {
            return ociProc<T_OCILobLocatorIsInit>( OCILobLocatorIsInitProc, "OCILobLocatorIsInit" )(
                     _env, _err, _loc, ref _isInit );
        }

        /// <summary>
        /// _len receives the LOB length: bytes for a binary LOB, characters for a character LOB.
        /// </summary>
        internal static int OCILobGetLength( IntPtr _svc, IntPtr _err, IntPtr _loc, ref uint _len )
        {
            return ociProc<T_OCILobGetLength>( OCILobGetLengthProc, "OCILobGetLength" )( _svc, _err, _loc, ref _len );
        }

        /// <summary>
        /// Reads into _buf, at most _bufLen bytes, starting at the 1-based _offset. _amount holds
        /// the amount wanted on entry and the amount read on return.
        /// </summary>
        internal static int OCILobRead( IntPtr _svc, IntPtr _err, IntPtr _loc, ref uint _amount, uint _offset,
                                        IntPtr _buf, uint _bufLen, nint _ctx, nint _cbf, ushort _csid, byte _csfrm )
        {
            return ociProc<T_OCILobRead>( OCILobReadProc, "OCILobRead" )(
                     _svc, _err, _loc, ref _amount, _offset, _buf, _bufLen, _ctx, _cbf, _csid, _csfrm );
        }

        /// <summary>
        /// _piece and the callback arguments let a write be split over several calls. _amount
        /// returns how much was written.
        /// </summary>
        internal static int OCILobWrite( IntPtr _svc, IntPtr _err, IntPtr _loc, ref uint _amount, uint _offset,
                                         IntPtr _buf, uint _bufLen, byte _piece, IntPtr _ctx, IntPtr _cbf,
                                         ushort _csid, byte _csfrm )
        {
            return ociProc<T_OCILobWrite>( OCILobWriteProc, "OCILobWrite" )(
                     _svc, _err, _loc, ref _amount, _offset, _buf, _bufLen, _piece, _ctx, _cbf, _csid, _csfrm );
        }

        /// <summary>
        /// _newLen becomes the length of the LOB, and anything after it is cut off.
        /// </summary>
        internal static int OCILobTrim( IntPtr _svc, IntPtr _err, IntPtr _loc, uint _newLen )
        {
            return ociProc<T_OCILobTrim>( OCILobTrimProc, "OCILobTrim" )( _svc, _err, _loc, _newLen );
        }

        internal static int OCICollSize( IntPtr _env, IntPtr _err, IntPtr _coll, ref int _size )
        {
            return ociProc<T_OCICollSize>( OCICollSizeProc, "OCICollSize" )( _env, _err, _coll, ref _size );
        }

        /// <summary>
        /// _index counts from 0 into the collection. _exists is 0 when no element is at that index.
        /// </summary>
        internal static int OCICollGetElem( IntPtr _env, IntPtr _err, IntPtr _coll, int _index, ref int _exists,
                                            ref IntPtr _elem, ref IntPtr _elemInd )
        {
            return ociProc<T_OCICollGetElem>( OCICollGetElemProc, "OCICollGetElem" )(
                     _env, _err, _coll, _index, ref _exists, ref _elem, ref _elemInd );
        }

        /// <summary>
        /// Removes _trimNum elements from the end of _coll.
        /// </summary>
        internal static int OCICollTrim( IntPtr _env, IntPtr _err, int _trimNum, IntPtr _coll )
        {
            return ociProc<T_OCICollTrim>( OCICollTrimProc, "OCICollTrim" )( _env, _err, _trimNum, _coll );
        }

        /// <summary>
        /// Appends a copy of _elem, with null indicator _elemInd, to the end of _coll.
        /// </summary>
        internal static int OCICollAppend( IntPtr _env, IntPtr _err, IntPtr _elem, IntPtr _elemInd, IntPtr _coll )
        {
            return ociProc<T_OCICollAppend>( OCICollAppendProc, "OCICollAppend" )( _env, _err, _elem, _elemInd, _coll );
        }

        internal static int OCIBindByName( IntPtr _stmt, ref IntPtr _bind, IntPtr _err, IntPtr _placeholder,
                                           int _placeholderLen, IntPtr _value, int _valueSize, ushort _dty,
                                           IntPtr _ind, nint _alen, nint _rcode, uint _maxarrLen, nint _curele,
                                           uint _mode )
        {
            return ociProc<T_OCIBindByName>( OCIBindByNameProc, "OCIBindByName" )(
                     _stmt, ref _bind, _err, _placeholder, _placeholderLen, _value, _valueSize, _dty, _ind,
                     _alen, _rcode, _maxarrLen, _curele, _mode );
        }

        internal static int OCIBindObject( IntPtr _bind, IntPtr _err, IntPtr _type, IntPtr _pgvpp, nint _pvszsp,
                                           IntPtr _indpp, nint _indszp )
        {
            return ociProc<T_OCIBindObject>( OCIBindObjectProc, "OCIBindObject" )(
                     _bind, _err, _type, _pgvpp, _pvszsp, _indpp, _indszp );
        }

        internal static int OCIBindArrayOfStruct( IntPtr _bind, IntPtr _err, uint _pvskip, uint _indskip,
                                                  uint _alskip, uint _rcskip )
        {
            return ociProc<T_OCIBindArrayOfStruct>( OCIBindArrayOfStructProc, "OCIBindArrayOfStruct" )(
                     _bind, _err, _pvskip, _indskip, _alskip, _rcskip );
        }

        /// <summary>
        /// _instance receives the new object, which is later released with OCIObjectFree.
        /// </summary>
        internal static int OCIObjectNew( IntPtr _env, IntPtr _err, IntPtr _svc, ushort _typecode, IntPtr _tdo,
                                          IntPtr _table, ushort _duration, int _value, ref IntPtr _instance )
        {
            return ociProc<T_OCIObjectNew>( OCIObjectNewProc, "OCIObjectNew" )(
                     _env, _err, _svc, _typecode, _tdo, _table, _duration, _value, ref _instance );
        }

        internal static int OCIObjectFree( IntPtr _env, IntPtr _err, IntPtr _instance, ushort _flags )
        {
            return ociProc<T_OCIObjectFree>( OCIObjectFreeProc, "OCIObjectFree" )( _env, _err, _instance, _flags );
        }

        internal static int OCITransStart( IntPtr _svc, IntPtr _err, uint _timeout, uint _flags )
        {
            return ociProc<T_OCITransStart>( OCITransStartProc, "OCITransStart" )( _svc, _err, _timeout, _flags );
        }

        internal static int OCITransCommit( IntPtr _svc, IntPtr _err, uint _flags )
        {
            return ociProc<T_OCITransCommit>( OCITransCommitProc, "OCITransCommit" )( _svc, _err, _flags );
        }

        internal static int OCITransRollback( IntPtr _svc, IntPtr _err, uint _flags )
        {
            return ociProc<T_OCITransRollback>( OCITransRollbackProc, "OCITransRollback" )( _svc, _err, _flags );
        }

        #endregion

        #region OCI connection helpers

        /// <summary>
        ///   True once the process is shutting down: the shared OCI connections are then closed
        ///   by finalization, when the client library may already be gone, so they do nothing.
        /// </summary>
        internal static bool GisIsFatalError
        {
            // Read afresh at each access, so the value turns true as the process enters shutdown.
            get { return Environment.HasShutdownStarted; }
        }

        /// <summary>
        ///   Text of the numbered message _id with its arguments, e.g. "[201] DataProvider
        ///   OCIEnvCreate" for a provider call that failed.
        /// </summary>
        internal static string GisFormatMessage( int _id, params string[] _args )
        {
            // InvariantCulture keeps the id as plain digits in every locale. The arguments are
            // joined with single spaces, so with no arguments the text is "[201] " with its
            // trailing space, and a null argument becomes an empty piece.
            return "[" + _id.ToString( System.Globalization.CultureInfo.InvariantCulture ) + "] " +
                   string.Join( " ", _args );
        }

        #endregion
    }
}
