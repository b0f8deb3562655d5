using System;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   OCI calls of the connection (TOCI_Connection). They go through the OCI entry points
    ///   that DRAROVEL_DbOci loads (see __Global.OCI*), so a missing OCI client library fails
    ///   at load with its own message.
    /// </summary>
    internal static class TOCIProvider
    {
        internal static int OCIEnvCreate( out IntPtr _envp, uint _mode, nint _ctxp, nint _malocfp, nint _ralocfp,
                                          nint _mfreefp, nint _xtramemsz, nint _usrmempp )
        {
            return __Global.OCIEnvCreate( out _envp, _mode, _ctxp, _malocfp, _ralocfp, _mfreefp, _xtramemsz,
                                          _usrmempp );
        }

        internal static int OCIEnvNlsCreate( out IntPtr _envp, uint _mode, nint _ctxp, nint _malocfp,
                                             nint _ralocfp, nint _mfreefp, nint _xtramemsz, nint _usrmempp,
                                             ushort _charset, ushort _ncharset )
        {
            return __Global.OCIEnvNlsCreate( out _envp, _mode, _ctxp, _malocfp, _ralocfp, _mfreefp, _xtramemsz,
                                             _usrmempp, _charset, _ncharset );
        }

        internal static int OCIHandleAlloc( IntPtr _parent, out IntPtr _hndl, uint _type, nint _xtramem,
                                            nint _usrmem )
        {
            return __Global.OCIHandleAlloc( _parent, out _hndl, _type, _xtramem, _usrmem );
        }

        internal static int OCIHandleFree( IntPtr _hndl, uint _type )
        {
            return __Global.OCIHandleFree( _hndl, _type );
        }

        internal static int OCIServerAttach( IntPtr _srv, IntPtr _err, IntPtr _dblink, int _dblinkLen, uint _mode )
        {
            return __Global.OCIServerAttach( _srv, _err, _dblink, _dblinkLen, _mode );
        }

        internal static int OCIServerDetach( IntPtr _srv, IntPtr _err, uint _mode )
        {
            return __Global.OCIServerDetach( _srv, _err, _mode );
        }

        internal static int OCIServerVersion( IntPtr _hndl, IntPtr _err, IntPtr _buf, uint _bufSize, byte _htype )
        {
            return __Global.OCIServerVersion( _hndl, _err, _buf, _bufSize, _htype );
        }

        internal static int OCISessionBegin( IntPtr _svc, IntPtr _err, IntPtr _usr, uint _credt, uint _mode )
        {
            return __Global.OCISessionBegin( _svc, _err, _usr, _credt, _mode );
        }

        internal static int OCISessionEnd( IntPtr _svc, IntPtr _err, IntPtr _usr, uint _mode )
        {
            return __Global.OCISessionEnd( _svc, _err, _usr, _mode );
        }

        internal static int OCIAttrSet( IntPtr _hndl, uint _htype, IntPtr _value, uint _size, uint _attr,
                                        IntPtr _err )
        {
            return __Global.OCIAttrSet( _hndl, _htype, _value, _size, _attr, _err );
        }

        /// <summary>
        ///   Attribute _attr as an integer (its low 32 bits); _sizep receives its size in bytes
        ///   when not zero.
        /// </summary>
        internal static int OCIAttrGet( IntPtr _hndl, uint _htype, out int _value, nint _sizep, uint _attr,
                                        IntPtr _err )
        {
            _value = 0;
            return __Global.OCIAttrGet( _hndl, _htype, ref _value, _sizep, _attr, _err );
        }

        internal static int OCIDescribeAny( IntPtr _svc, IntPtr _err, IntPtr _obj, uint _objLen, byte _objType,
                                            byte _infoLevel, byte _paramType, IntPtr _describe )
        {
            return __Global.OCIDescribeAny( _svc, _err, _obj, _objLen, _objType, _infoLevel, _paramType, _describe );
        }

        internal static int OCIObjectPin( IntPtr _env, IntPtr _err, IntPtr _ref, nint _corhdl, int _pinOption,
                                          ushort _duration, int _lockOption, IntPtr _object )
        {
            return __Global.OCIObjectPin( _env, _err, _ref, _corhdl, _pinOption, _duration, _lockOption, _object );
        }

        internal static int OCIParamGet( IntPtr _hndl, uint _htype, IntPtr _err, out IntPtr _param, uint _pos )
        {
            return __Global.OCIParamGet( _hndl, _htype, _err, out _param, _pos );
        }

        internal static int OCITransStart( IntPtr _svc, IntPtr _err, uint _timeout, uint _flags )
        {
            return __Global.OCITransStart( _svc, _err, _timeout, _flags );
        }

        internal static int OCITransCommit( IntPtr _svc, IntPtr _err, uint _flags )
        {
            return __Global.OCITransCommit( _svc, _err, _flags );
        }

        internal static int OCITransRollback( IntPtr _svc, IntPtr _err, uint _flags )
        {
            return __Global.OCITransRollback( _svc, _err, _flags );
        }

        /// <summary>
        ///   Raises the OCI error of _res (see __Global.checkError); OCI_SUCCESS returns.
        /// </summary>
        internal static void checkError( int _res, IntPtr _hError, bool _unicode )
        {
            __Global.checkError( _res, _hError, _unicode );
        }
    }

    /// <summary>
    ///   OCI constants (values of oci.h) used by the connection.
    /// </summary>
    internal static class TOCIConst
    {
        public const int OCI_SUCCESS = 0;
        public const int OCI_DEFAULT = 0;

        // environment modes
        public const int OCI_THREADED = 0x01;
        public const int OCI_OBJECT = 0x02;
        public const int OCI_UTF16ID = 1000;

        // handle types
        public const int OCI_HTYPE_ENV = 1;
        public const int OCI_HTYPE_ERROR = 2;
        public const int OCI_HTYPE_SVCCTX = 3;
        public const int OCI_HTYPE_DESCRIBE = 7;
        public const int OCI_HTYPE_SERVER = 8;
        public const int OCI_HTYPE_SESSION = 9;

        // descriptor types
        public const int OCI_DTYPE_PARAM = 53;

        // handle attributes
        public const int OCI_ATTR_SERVER = 6;
        public const int OCI_ATTR_SESSION = 7;
        public const int OCI_ATTR_USERNAME = 22;
        public const int OCI_ATTR_PASSWORD = 23;

        // describe attributes
        public const int OCI_ATTR_DATA_SIZE = 1;
        public const int OCI_ATTR_DATA_TYPE = 2;
        public const int OCI_ATTR_NAME = 4;
        public const int OCI_ATTR_PRECISION = 5;
        public const int OCI_ATTR_SCALE = 6;
        public const int OCI_ATTR_IS_NULL = 7;
        public const int OCI_ATTR_TYPE_NAME = 8;
        public const int OCI_ATTR_SCHEMA_NAME = 9;
        public const int OCI_ATTR_FSPRECISION = 16;
        public const int OCI_ATTR_NUM_COLS = 102;
        public const int OCI_ATTR_LIST_COLUMNS = 103;
        public const int OCI_ATTR_REF_TDO = 110;
        public const int OCI_ATTR_PARAM = 124;

        // credentials
        public const int OCI_CRED_RDBMS = 1;
        public const int OCI_CRED_EXT = 2;

        // describe
        public const int OCI_OTYPE_NAME = 1;
        public const int OCI_PTYPE_TABLE = 1;
        public const int OCI_PTYPE_TYPE = 6;

        // objects
        public const int OCI_PIN_ANY = 3;
        public const int OCI_LOCK_NONE = 1;
        public const int OCI_DURATION_SESSION = 10;

        // transactions
        public const int OCI_TRANS_NEW = 0x01;
    }

    /// <summary>
    ///   External OCI data types (SQLT_* of ocidfn.h) reported by a column describe.
    /// </summary>
    internal enum SQLDataTypes : ushort
    {
        /// <summary>No type reported.</summary>
        SQLT_UNK = 0,
        SQLT_CHR = 1,
        SQLT_NUM = 2,
        SQLT_LNG = 8,
        SQLT_RID = 11,
        SQLT_DAT = 12,
        SQLT_BIN = 23,
        SQLT_LBI = 24,
        SQLT_AFC = 96,
        SQLT_IBFLOAT = 100,
        SQLT_IBDOUBLE = 101,
        SQLT_RDD = 104,
        SQLT_OSL = 106,
        SQLT_NTY = 108,
        SQLT_REF = 110,
        SQLT_CLOB = 112,
        SQLT_BLOB = 113,
        SQLT_BFILE = 114,
        SQLT_CFILE = 115,
        SQLT_RSET = 116,
        SQLT_TIMESTAMP = 187,
        SQLT_TIMESTAMP_TZ = 188,
        SQLT_INTERVAL_YM = 189,
        SQLT_INTERVAL_DS = 190,
        SQLT_TIMESTAMP_LTZ = 232
    }

    /// <summary>
    ///   OCI values used by the parameters of a command.
    /// </summary>
    internal enum OCIEnum : uint
    {
        /// <summary>Free an object even when it is pinned or dirty.</summary>
        OCI_OBJECTFREE_FORCE = 0x0001,
        /// <summary>Implicit (database) character set form.</summary>
        SQLCS_IMPLICIT = 1,
        /// <summary>Signed OCINumber conversion.</summary>
        OCI_NUMBER_SIGNED = 2,
        /// <summary>LOB locator descriptor.</summary>
        OCI_DTYPE_LOB = 50
    }

    /// <summary>
    ///   Life time of OCI objects.
    /// </summary>
    internal enum OCIDuration : ushort
    {
        /// <summary>Until the session ends.</summary>
        OCI_DURATION_SESSION = 10
    }

    /// <summary>
    ///   Data types of the fields and parameters of an OCI command. Names that mean the same
    ///   storage share a value: dtSmallInt and dtWord are dtInt16, dtInteger is dtInt32,
    ///   dtLargeInt is dtInt64, dtBinaryFloat/dtBinaryDouble are dtBFloat/dtBDouble, the
    ///   dtOraTimeStamp*/dtOraInterval* names are the dtTimeStamp*/dtInterval* ones, and
    ///   dtCLRudt (a user-defined object bound as a parameter) is dtObject.
    /// </summary>
    internal enum TDataType
    {
        dtUnknown = 0,
        dtString,
        dtInt16,
        dtInt32,
        dtBoolean,
        dtFloat,
        dtBCD,
        dtDate,
        dtDateTime,
        dtBytes,
        dtVarBytes,
        dtBlob,
        dtMemo,
        dtFixedChar,
        dtWideString,
        dtInt64,
        dtVariant,
        dtCursor,
        dtFMTBCD,
        dtFixedWideChar,
        dtWideMemo,
        dtUnsignedInt32,
        dtExtString,
        dtExtWideString,
        dtNumber,
        dtNString,
        dtNFixedChar,
        dtObject,
        dtReference,
        dtArray,
        dtTable,
        dtXML,
        dtOraBlob,
        dtOraClob,
        dtWideOraClob,
        dtBFILE,
        dtCFILE,
        dtLabel,
        dtTimeStamp,
        dtTimeStampTZ,
        dtTimeStampLTZ,
        dtIntervalYM,
        dtIntervalDS,
        dtBFloat,
        dtBDouble,
        dtRowId,
        dtURowId,
        dtUndefined,
        dtSdoGeometry,
        dtSdoDimArray,

        dtSmallInt = dtInt16,
        dtWord = dtInt16,
        dtInteger = dtInt32,
        dtLargeInt = dtInt64,
        dtBinaryFloat = dtBFloat,
        dtBinaryDouble = dtBDouble,
        dtOraTimeStamp = dtTimeStamp,
        dtOraTimeStampTZ = dtTimeStampTZ,
        dtOraTimeStampLTZ = dtTimeStampLTZ,
        dtOraIntervalYM = dtIntervalYM,
        dtOraIntervalDS = dtIntervalDS,
        dtCLRudt = dtObject
    }
}
