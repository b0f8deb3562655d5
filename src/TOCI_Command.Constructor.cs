using System;

namespace LorlaRel.NDK
{
    internal partial class TOCI_Command
    {
        /// <summary>
        ///   Number of rows fetched in one round trip (the size of the define buffers).
        /// </summary>
        private const Int32 FETCH_ROWS = 100;

        /// <summary>
        ///   Prepares _sql on the connection _connection. The statement shares the error handle
        ///   of the connection. A query is executed as a scrollable cursor, so that it can be
        ///   rewound with a first-row fetch; other statements commit on execute until a LOB or
        ///   geometry is bound. Parameters are bound later (addParam/bindParam), one row at a
        ///   time unless FDMLSize is raised before.
        /// </summary>
        public TOCI_Command( TOCI_Connection _connection, String _sql )
        {
            Int32 len = 0;
            Int32 stmtType = 0;
            IntPtr pSql;

            FConnection = _connection;
            hError = _connection.hError;
            hStmt = IntPtr.Zero;
            FFields = new DRAROVEL_ObjectList();
            FParams = new DRAROVEL_ObjectList();
            FObjectFields = new DRAROVEL_StringList();
            FSDOGeometry = new DRAROVEL_SdoGeometry();
            FFetchRows = FETCH_ROWS;
            FDMLSize = 1;
            FDMLIndex = 0;
            FLastFetched = 0;
            FRecordIdx = -1;
            FEof = false;
            FCmmitOnExec = true;
            FStmtMode = 0;
            FStmtType = 0;

            __Global.checkError( __Global.OCIHandleAlloc( FConnection.hEnv, out hStmt,
                                                          (UInt32)__Global.OCI_HTYPE_STMT, 0, 0 ),
                                 hError, FConnection.FIsUnicode );

            try
            {
                // The text is passed in the character set of the environment; len is its byte length.
                pSql = __Global.StringToHGlobalOCI( _sql, ref len, FConnection.FIsUnicode );
                try
                {
                    __Global.checkError( __Global.OCIStmtPrepare( hStmt, hError, pSql, (UInt32)len,
                                                                  (UInt32)__Global.OCI_NTV_SYNTAX, 0 ),
                                         hError, FConnection.FIsUnicode );
                }
                finally
                {
                    __Global.FreeStringOCI( pSql );
                }

                __Global.checkError( __Global.OCIAttrGet( hStmt, (UInt32)__Global.OCI_HTYPE_STMT, ref stmtType, 0,
                                                          (UInt32)__Global.OCI_ATTR_STMT_TYPE, hError ),
                                     hError, FConnection.FIsUnicode );
            }
            catch
            {
                // A statement that cannot be prepared is released at once: the caller gets no
                // command to free.
                __Global.OCIHandleFree( hStmt, (UInt32)__Global.OCI_HTYPE_STMT );
                hStmt = IntPtr.Zero;
                throw;
            }
            FStmtType = (UInt16)stmtType;
            if ( FStmtType == __Global.OCI_STMT_SELECT )
                FStmtMode = (UInt32)__Global.OCI_STMT_SCROLLABLE_READONLY;
        }
    }
}
