/*
 * Wraps one OCI statement handle and does the work for a connection: it executes the statement,
 * describes the select-list columns into per-row native buffers, binds named parameters, fetches
 * rows in batches and turns the current row into .NET values, geometry objects or streams. Execute
 * runs the statement and, for a successful select with no fields yet, calls getFieldsDesc, which
 * calls defineData for each column so that OCI fills arrays sized by FFetchRows. Fetch refills
 * those arrays and moves FRecordIdx, and getFieldValue, GetGeometry and GetBlob use that value to
 * find the row inside each array. Parameters come from addParam and are registered by bindParam,
 * and ExecuteNonQuery may write their LOB data before committing. doDestroy releases per-row
 * descriptors and object pointers, then the field and parameter objects, the geometry holder and
 * the statement handle.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

using LorlaRel.RTL;

using ADODB;

namespace LorlaRel.NDK
{
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	 internal partial class TOCI_Command : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// Owning connection, which supplies the environment and service-context handles, the
        /// Unicode flag, the geometry type descriptor, field description through GetNextField, and
        /// Commit.
        /// </summary>
        protected internal TOCI_Connection FConnection;
        protected internal System.IntPtr hStmt;       // statement handle
        protected internal System.IntPtr hError;      // error handle
        /// <summary>
        /// Mode flags passed unchanged to OCIStmtExecute by Execute. ExecuteNonQuery builds its own
        /// mode from FCmmitOnExec instead.
        /// </summary>
        protected internal UInt32 FStmtMode;
        /// <summary>
        /// Compared with OCI_STMT_SELECT in Execute. Only a select that succeeds gets its columns
        /// described and stays open for Fetch.
        /// </summary>
        protected internal UInt16 FStmtType;
        /// <summary>
        /// One TFieldDesc per column in describe order. The list position is the index that
        /// FieldValue, GetBlob, GetGeometry and GetFieldIndex use.
        /// </summary>
        protected internal DRAROVEL_ObjectList FFields;
        /// <summary>
        /// TParamDesc objects in creation order. ExecuteNonQuery walks them to write LOB data, and
        /// doDestroy frees each one.
        /// </summary>
        protected internal DRAROVEL_ObjectList FParams;
        /// <summary>
        /// Rows per batch. It sizes every column buffer allocated in defineData and bounds the
        /// loops in freeAllData and doDestroy, so it must be set before the columns are described
        /// and must not change while buffers exist.
        /// </summary>
        protected internal Int32 FFetchRows;
        protected internal Int32 FDMLSize;
        protected internal Int32 FDMLIndex;
        /// <summary>
        /// Rows the last fetch placed in the buffers: the requested count after OCI_SUCCESS, or the
        /// rows-fetched attribute after OCI_NO_DATA. Fetch compares FRecordIdx with it to set FEof.
        /// </summary>
        protected internal Int32 FLastFetched;
        /// <summary>
        /// Row slot being read inside the batch buffers. Execute sets it to -1 so the first Fetch
        /// performs a real fetch and then sets it to 0.
        /// </summary>
        protected internal Int32 FRecordIdx;
        /// <summary>
        /// Set by Execute when there is nothing to read, and by Fetch when a fetch fails or the
        /// cursor passes the last row of a short batch.
        /// </summary>
        protected internal Boolean FEof;
        /// <summary>
        /// A single reusable instance that GetGeometry fills and returns. Callers get the same
        /// object on every call, so its contents change with the next read.
        /// </summary>
        protected internal DRAROVEL_SdoGeometry FSDOGeometry;
        /// <summary>
        /// When true, ExecuteNonQuery asks OCI to commit on success and skips its own LOB writes
        /// and its explicit Commit.
        /// </summary>
        protected internal Boolean FCmmitOnExec;
        /// <summary>
        /// Holds the FFields index of each geometry column as a decimal string. freeData parses it
        /// back with StrToInt to find the buffer.
        /// </summary>
        protected internal DRAROVEL_StringList FObjectFields;          // fields of 'object' type
    
        /// <summary>
        /// Describes the result columns by asking the connection for one field descriptor per
        /// position, starting at 0, until GetNextField returns false. Each name is made unique, the
        /// field is appended to FFields, and defineData gives it a native buffer. For example, if
        /// two columns are named ID, the second becomes ID_1, or ID_2 if ID_1 is already taken.
        /// </summary>
        protected internal void getFieldsDesc()
        {
            Int32 i, j;
            String name;
            TFieldDesc fld;

            i = 0;
            do {
                fld = new TFieldDesc();
                // The loop's only exit is here. The descriptor created for the first position that
                // returns nothing is freed rather than kept.
                if ( ! FConnection.GetNextField( this.hStmt, 4, i, fld ) )
                {
                    Object obj = fld;
                    __Global.FreeObject( ref obj );
                    break;
                }
                name = fld.OCIName;
                // The suffix counter restarts at 1 for every column. Name matching follows
                // GetFieldIndex, which searches the fields already added.
                j = 1;
                while( GetFieldIndex( name ) >= 0 )
                {
                    name = fld.OCIName + "_" + LorlaRel.RTL.__Global.IntToStr( j );
                    j = j + 1;
                }
                if ( name != fld.OCIName ) fld.OCIName = name;
                // Add returns the new position, which is reused as j and becomes the index
                // recorded for geometry columns. defineData binds by the field's own FieldNo, not
                // by this position.
                j = FFields.Add( fld );
                defineData( fld );
                // Geometry columns are remembered so that freeData can release the object pointer
                // OCI leaves in each row slot.
                if( fld.SubDataType == TDataType.dtSdoGeometry ) FObjectFields.Add( LorlaRel.RTL.__Global.IntToStr( j ) );
                i = i + 1;
            } while( true );
        }

        /// <summary>
        /// Creates a parameter tied to this command and appends it to FParams. It stays unbound
        /// until bindParam is called for it.
        /// </summary>
        protected internal TParamDesc addParam()
        {
            TParamDesc param;

            param = new TParamDesc( this );
            FParams.Add( param );
            return param;
        }

        /// <summary>
        /// Allocates per-row storage for one column and registers it with OCIDefineByPos, then
        /// OCIDefineArrayOfStruct, so a batch fetch writes row n at a fixed stride. The data buffer
        /// is Size * FFetchRows bytes and the indicator buffer is one pointer-sized slot per row,
        /// both zero-filled first. For example, Size 22 with 100 rows gives a 2200-byte data
        /// buffer, and with 8-byte pointers an 800-byte indicator buffer. The define handle OCI
        /// returns is kept in FHandle.
        /// </summary>
        protected internal void defineData( TFieldDesc _field )
        {
            System.IntPtr dataPtr;
            System.IntPtr dataInd;
            System.IntPtr dataLen;
            System.IntPtr hTmp;
            UInt16 iDataSize;
            Int32 iFetchRows;
            UInt16 ociType;

            iFetchRows = FFetchRows;
            ociType = ( UInt16 )getOCIType( _field.DataType, _field.SubDataType );
            _field.FData = Marshal.AllocHGlobal( _field.Size * iFetchRows );
            _field.FInd = Marshal.AllocHGlobal( System.IntPtr.Size * iFetchRows );
            // The zero fill means pointer slots start empty, which lets the free routines skip
            // rows that never received a descriptor or object.
            __Global.FillBufOCI( _field.FData, _field.Size * iFetchRows, 0 );
            __Global.FillBufOCI( _field.FInd, System.IntPtr.Size * iFetchRows, 0 );
        
            dataLen   = new System.IntPtr( 0 );
            dataInd   = _field.FInd;
            // The element stride starts as the field Size and is changed only for dtVarBytes
            // below. Readers step through the buffer by Size.
            iDataSize = _field.Size;

            switch ( _field.DataType )
            {
                case TDataType.dtObject       :
                case TDataType.dtReference    :
                case TDataType.dtArray        :
                // Object-like columns get no data pointer here. OCIDefineObject below hands OCI
                // FData as the place to store the object pointer for each row.
                case TDataType.dtTable        : dataPtr = new System.IntPtr( 0 );
                                                break;
                case TDataType.dtBytes        :
                // Raw byte columns are written two bytes into the buffer, with a separate
                // two-bytes-per-row length array passed as the define's length buffer. For
                // dtVarBytes the stride becomes Length + 2.
                case TDataType.dtVarBytes     : dataPtr = new System.IntPtr( (Int64)(_field.FData) + 2 ) ;
                                                _field.FLen = Marshal.AllocHGlobal( 2 * iFetchRows ) ;
                                                dataLen = _field.FLen ;
                                                if ( _field.DataType == TDataType.dtVarBytes ) iDataSize = ( UInt16 )(_field.Length + 2);
                                                break;
                case TDataType.dtOraBlob      :
                // One LOB descriptor is allocated per row, and its pointer is stored in row slot i
                // at offset i times the pointer size. OCI then writes each row's locator through
                // that descriptor. An allocation failure goes through checkError partway through
                // the loop.
                case TDataType.dtOraClob      : for ( Int32 i = 0; i < iFetchRows; i++ )
                                                {
                                                    hTmp = System.IntPtr.Zero;
                                                    __Global.checkError( __Global.OCIDescriptorAlloc( FConnection.hEnv,
                                                                                                      ref hTmp,
                                                                                                      (UInt32)__Global.OCI_DTYPE_LOB,
                                                                                                      0,
                                                                                                      0 ),
                                                                         this.hError,
                                                                         FConnection.FIsUnicode ) ;
                                                    Marshal.WriteIntPtr( (System.IntPtr)((Int64)(_field.FData) + (i * Marshal.SizeOf(System.IntPtr.Zero))), hTmp ) ;
                                                }                              
                                                dataPtr = _field.FData;
                                                break;
                case TDataType.dtBFILE        : 
                // A single file descriptor is allocated, and the same pointer is written into
                // every row slot.
                case TDataType.dtCFILE        : hTmp = System.IntPtr.Zero;
                                                __Global.checkError( __Global.OCIDescriptorAlloc( FConnection.hEnv,
                                                                                                  ref hTmp,
                                                                                                  56u,
                                                                                                  0,
                                                                                                  0 ),
                                                                     this.hError,
                                                                     FConnection.FIsUnicode ) ;
                                                for ( Int32 i = 0; i < iFetchRows; i++ )
                                                {
                                                    Marshal.WriteIntPtr( (System.IntPtr)((Int64)(_field.FData) + (i * Marshal.SizeOf(System.IntPtr.Zero))), hTmp ) ;
                                                }
                                                dataPtr = _field.FData;
                                                break;
                // XML columns pass neither a data pointer nor an indicator at define time. The
                // indicator given to OCIDefineObject is therefore also empty.
                case TDataType.dtXML          : dataPtr = new System.IntPtr( 0 );
                                                dataInd = new System.IntPtr( 0 );
                                                break;
                default         : dataPtr = _field.FData;
                                                break;
            }
            // Receives the define handle from OCIDefineByPos, and every later call in this method
            // configures that handle.
            System.IntPtr p = System.IntPtr.Zero;
            __Global.checkError( __Global.OCIDefineByPos( this.hStmt,
                                                          ref p,
                                                          this.hError,
                                                          (UInt32)_field.FieldNo,                  
                                                          dataPtr,              
                                                          iDataSize,            
                                                          ociType,              
                                                          dataInd,              
                                                          dataLen,     
                                                          0,
                                                          0 ),            
                                 this.hError,
                                 FConnection.FIsUnicode ) ;
            // Object, collection and XML columns are tied to the field's OCI type descriptor.
            // References are defined with no type. Other types need no object define.
            switch ( _field.DataType )
            {
            case TDataType.dtObject         :
            case TDataType.dtArray          :
            case TDataType.dtTable          :
            case TDataType.dtXML            :
                __Global.checkError( __Global.OCIDefineObject( p,
                                                               this.hError,
                                                               _field.OCIObjectType,
                                                               _field.FData,
                                                               0,
                                                               dataInd,
                                                               0 ),
                                     this.hError,
                                     FConnection.FIsUnicode ) ;
                break;
            case TDataType.dtReference      :
                __Global.checkError( __Global.OCIDefineObject( p,
                                                               this.hError,
                                                               0,
                                                               _field.FData,
                                                               0,
                                                               0,
                                                               0 ),
                                     this.hError,
                                     FConnection.FIsUnicode ) ;
                break;
            default:
                break;
            }
            // Value stride is iDataSize and indicator stride is one pointer size, matching the
            // allocations above. The last two skips are 0.
            __Global.checkError( __Global.OCIDefineArrayOfStruct( p,
                                                                  this.hError,    
                                                                  iDataSize,
                                                                  (UInt32)System.IntPtr.Size,
                                                                  0,
                                                                  0 ),
                                 this.hError,
                                 FConnection.FIsUnicode ) ;
            _field.FHandle = p;
        }

        /// <summary>
        /// Maps a field's TDataType, plus its sub type where it matters, to the OCI external type
        /// code passed to OCIDefineByPos and OCIBindByName. The sub type is consulted only for
        /// dtFloat and memo types. Types with no case map to 0.
        /// </summary>
        protected internal Int32 getOCIType( TDataType _dataType, TDataType _subDataType )
        {
            Int32 res = 0;

            switch ( _dataType )
            {
            case TDataType.dtString       :
            case TDataType.dtExtString    :
            case TDataType.dtWideString   :
            case TDataType.dtExtWideString: res = 5;
                                         break;
            case TDataType.dtInt16     :
            case TDataType.dtInt32     :
            case TDataType.dtUnsignedInt32 : res = 3;
                                         break;
            // Floats whose sub type is a binary double or binary float get their own code. Every
            // other dtFloat uses the general floating code.
            case TDataType.dtFloat     : if ( ( _subDataType == TDataType.dtBinaryDouble ) || ( _subDataType == TDataType.dtBinaryFloat ) )
                                         {
                                            res = 22;
                                         }
                                         else
                                         {
                                            res = 4;
                                         }
                                         break;
            case TDataType.dtDateTime  : res = 12;
                                         break;
            case TDataType.dtInt64     :
            case TDataType.dtBCD       :
            case TDataType.dtFMTBCD    :
            case TDataType.dtNumber    : res = 6;
                                         break;
            case TDataType.dtBlob      : res = 24;
                                         break;
            case TDataType.dtMemo      :
            // A memo whose sub type is a string kind is fetched with the same code as plain
            // strings. Any other memo gets a different code.
            case TDataType.dtWideMemo  : if ( ( _subDataType == TDataType.dtString     ) ||
                                              ( _subDataType == TDataType.dtWideString ) ||
                                              ( _subDataType == TDataType.dtNString    ) ||
                                              ( _subDataType == TDataType.dtNFixedChar ) )
                                         {
                                            res = 5;
                                         }
                                         else
                                         {
                                            res = 8;
                                         }
                                         break;
            case TDataType.dtObject    :
            case TDataType.dtArray     :
            case TDataType.dtTable     :
            case TDataType.dtXML       : res = 108;
                                         break;
            case TDataType.dtReference : res = 110;
                                         break;
            case TDataType.dtBytes     :
            case TDataType.dtVarBytes  : res = 23;
                                         break;
            case TDataType.dtCursor    : res = 116;
                                         break;
            case TDataType.dtOraBlob    : res = 113;
                                         break;
            case TDataType.dtWideOraClob    :
            case TDataType.dtOraClob   : res = 112;
                                         break;
            case TDataType.dtBFILE     : res = 114;
                                         break;
            case TDataType.dtCFILE     : res = 115;
                                         break;
            case TDataType.dtLabel     : res = 106;
                                         break;
            case TDataType.dtFixedChar :
            case TDataType.dtFixedWideChar : res = 97;
                                         break;
            case TDataType.dtUndefined : res = 1;
                                         break;
            case TDataType.dtOraTimeStamp      : res = 187;
                                         break;
            case TDataType.dtOraTimeStampTZ      : res = 188;
                                         break;
            case TDataType.dtOraTimeStampLTZ      : res = 232;
                                         break;
            case TDataType.dtOraIntervalYM      : res = 189;
                                         break;
            case TDataType.dtOraIntervalDS      : res = 190;
                                         break;
            case TDataType.dtRowId     : res = 104;
                                         break;
            // Unlisted types yield 0, which is then passed on to OCI as the type code.
            default           : res = 0;
                                       break;
            }
            return res;
        }

        /// <summary>
        /// Converts the current row of one field into a value. It returns Unassigned when the data
        /// or indicator buffer is missing and NullVar when the row's indicator is -1; otherwise it
        /// decodes by DataType. The row address is FData + FRecordIdx * Size, so row 3 of an 8-byte
        /// field starts at byte 24, and its indicator starts 3 pointer-sizes into FInd.
        /// </summary>
        protected internal Object getFieldValue( TFieldDesc _field, Int32 _iCodePage, Int32 _oCodePage )
        {
            Object ret = null;
            System.IntPtr ptr;

            ret = LorlaRel.RTL.__Global.Unassigned();

            if ( ( ! __Global.AssignedPtr( _field.FData ) ) || ( ! __Global.AssignedPtr( _field.FInd ) ) ) return ret;

            // FRecordIdx must already point at a fetched row. At -1, right after Execute, the
            // computed address lies before the buffers.
            ptr = new System.IntPtr(_field.FData.ToInt64() + FRecordIdx * _field.Size);
            System.IntPtr pind = new System.IntPtr(_field.FInd.ToInt64() + FRecordIdx * System.IntPtr.Size);
            // Only the first 16 bits of the pointer-sized indicator slot are read. The value -1
            // marks a database NULL for this row.
            if ( __Global.AssignedPtr( pind) && ( Marshal.ReadInt16( pind ) == -1 ) )
            {
                ret = LorlaRel.RTL.__Global.NullVar() ; 
                return ret;
            }

            switch ( _field.DataType )
            {
                case TDataType.dtString        :
                case TDataType.dtWideString    : 
                case TDataType.dtExtString    :
                                                // Strings are read with the field's declared Length
                                                // and the connection's Unicode flag, so a Unicode
                                                // connection is read as wide characters.
                                                ret = __Global.PtrToStringOCI( ptr, (int)(_field.Length), FConnection.FIsUnicode );
                                                break;
                // A Boolean column returns the raw byte read from the buffer, not a bool.
                case TDataType.dtBoolean       : ret = Marshal.ReadByte( ptr );
                                                break;
                case TDataType.dtInt16         : ret = Marshal.ReadInt16( ptr );
                                                break;
                case TDataType.dtInt32         : ret = Marshal.ReadInt32( ptr );
                                                break;
                // Int64 columns hold an OCI number in the buffer, which getOCINumber64 converts to
                // a signed 64-bit integer.
                case TDataType.dtInt64         : ret = getOCINumber64( ptr );
                                                break;
                case TDataType.dtFloat         :
                {
                    // The eight buffer bytes are reinterpreted bit for bit as an IEEE double; no
                    // numeric conversion takes place.
                    Int64 intValue = Marshal.ReadInt64(ptr);
                    ret = BitConverter.Int64BitsToDouble(intValue);
                }
                    break;
                case TDataType.dtDate          :
                // Both date kinds use the 7-byte layout that getOCIDate decodes.
                case TDataType.dtDateTime      : ret = getOCIDate( ptr );
                                                break;
                // CLOBs become a string. BLOBs become a byte variant array written through the ref
                // argument, and ret stays Unassigned when the locator is uninitialised or the LOB
                // is empty.
                case TDataType.dtOraClob       : ret = getOCILOB( ptr );
                                                break;
                case TDataType.dtOraBlob       : getOCIBlob( ref ret, ptr );
                                                break;
                // A memo yields text only for the string and wide-string sub types, read like an
                // ordinary string column. Other memos come back as NullVar.
                case TDataType.dtMemo          : if ( ( _field.SubDataType == TDataType.dtString     ) ||
                                                       ( _field.SubDataType == TDataType.dtWideString ) )
                                                {
                                                     ret = __Global.PtrToStringOCI( ptr, (int)(_field.Length), FConnection.FIsUnicode );
                                                }
                                                else {
                                                    ret = LorlaRel.RTL.__Global.NullVar();
                                                }
                                                break;
                // Any data type without a case here, including objects and cursors, yields
                // NullVar.
                default                        : {
                                                    ret = LorlaRel.RTL.__Global.NullVar();
                                                }
                                                break;
            }
            return ret;
        }

        /// <summary>
        /// Binds one parameter by name. It maps the parameter's DRAROVEL type to a TDataType, lets
        /// the parameter allocate its buffer, binds FValue and FIndicator with OCIBindByName, adds
        /// an object bind for geometry objects, and sets the array strides. A parameter with
        /// FIsAllocated set is skipped entirely; this method does not set that flag itself.
        /// </summary>
        protected internal void bindParam( TParamDesc _param )
        {
            System.IntPtr p;
            System.IntPtr pName;
            Int32 retVal;
            UInt16 iDataType;

            if ( _param.FIsAllocated ) return;

            switch ( _param.FDataType )
            {
                case DRAROVEL_DataType.gisDataTypeUnknown : _param.FOCIDataType = TDataType.dtUnknown;
                    break;
                // String parameters follow the connection: wide strings on a Unicode connection,
                // narrow strings otherwise.
                case DRAROVEL_DataType.String : if ( this.FConnection.FIsUnicode == true )
                                                _param.FOCIDataType = TDataType.dtWideString;
                                            else
                                                 _param.FOCIDataType = TDataType.dtString;
                    break;
                case DRAROVEL_DataType.Boolean : _param.FOCIDataType = TDataType.dtBoolean;
                    break;
                case DRAROVEL_DataType.SmallInt  :  _param.FOCIDataType = TDataType.dtInt16;
                    break;
                case DRAROVEL_DataType.Integer  :  _param.FOCIDataType = TDataType.dtInt32;
                    break;
                case DRAROVEL_DataType.LargeInt  :  _param.FOCIDataType = TDataType.dtInt64;
                    break;
                case DRAROVEL_DataType.Float  :  _param.FOCIDataType = TDataType.dtFloat;
                    break;
                case DRAROVEL_DataType.DateTime  :  _param.FOCIDataType = TDataType.dtDateTime;
                    break;
                case DRAROVEL_DataType.gisDataTypeMemo  :  _param.FOCIDataType = TDataType.dtOraClob;
                    break;
                case DRAROVEL_DataType.Blob  :  _param.FOCIDataType = TDataType.dtOraBlob;
                    break;
                case DRAROVEL_DataType.gisDataTypeObject   :  _param.FOCIDataType = TDataType.dtObject;
                    break;
            }

            // allocBuffer runs after the type mapping, so the buffer it prepares can depend on
            // FOCIDataType.
            _param.allocBuffer();
            iDataType  = (UInt16)this.getOCIType( _param.FOCIDataType, _param.FOCISubDataType );
            p = new System.IntPtr(0);
            int t = 0 ;
            // Converts the name to unmanaged memory in the connection's encoding. t receives its
            // length, which is passed as the name length.
            pName = __Global.StringToHGlobalOCI( _param.FName, ref t, FConnection.FIsUnicode ) ;
            // The try block makes sure the unmanaged name is released even if checkError throws on
            // a failed bind.
            try {
                retVal = __Global.OCIBindByName( this.hStmt,            
                                                 ref p,                  
                                                 this.hError,            
                                                 pName,                  
                                                 t,         
                                                 _param.FValue,                 
                                                 _param.FValueSize,             
                                                 iDataType,             
                                                 _param.FIndicator,             
                                                 0,                      
                                                 0,                      
                                                 0,                      
                                                 0,                      
                                                 0 ); 
                 __Global.checkError( retVal,
                                      hError,
                                      FConnection.FIsUnicode ) ;              
            }
            finally {
                __Global.FreeStringOCI( pName ) ;
            }
            // Object parameters are also bound to the connection's geometry type descriptor
            // through the bind handle p. This works only after the name bind has succeeded.
            if ( _param.FOCIDataType == TDataType.dtObject ) {
                   __Global.checkError( __Global.OCIBindObject( p,
                                                                this.hError,
                                                                this.FConnection.hGeometryTDO,
                                                                _param.FValue,
                                                                0,
                                                                _param.FIndicator,
                                                                0),
                                        hError,
                                        FConnection.FIsUnicode ) ;
            }
            // Value stride and length stride are both FValueSize, and the indicator stride is
            // FIndicatorSize. Each array row of the parameter therefore sits at a fixed offset.
            __Global.checkError( __Global.OCIBindArrayOfStruct( p,
                                                                this.hError,
                                                                (UInt32)_param.FValueSize,
                                                                (UInt32)_param.FIndicatorSize,
                                                                (UInt32)_param.FValueSize,
                                                                0 ),
                                hError,
                                FConnection.FIsUnicode ) ;
        }

        /// <summary>
        /// Releases the geometry object pointer held in row slot _index of each recorded geometry
        /// column, at FData + _index * Size. The loop returns at the first entry whose field is not
        /// a geometry or lacks a data or indicator buffer, so later entries are not visited on that
        /// call.
        /// </summary>
        protected internal void freeData( Int32 _index )
        {
            System.IntPtr ptr;
            TFieldDesc fld;

            for ( Int32 i = 0; i <= FObjectFields.Count - 1; i++ )
            {
                fld = FFields[ LorlaRel.RTL.__Global.StrToInt( FObjectFields[ i ] ) ] as TFieldDesc;
                if ( fld.SubDataType != TDataType.dtSdoGeometry ) return;
                if ( ( ! __Global.AssignedPtr( fld.FData ) ) || ( ! __Global.AssignedPtr( fld.FInd ) ) ) return;
                ptr = new System.IntPtr(fld.FData.ToInt64() + _index * fld.Size);
                freeObjectPtr( ptr );
            }
        }


        /// <summary>
        /// Frees the object whose pointer is stored at _ptr and then zeroes the slot. A second call
        /// on the same slot, or a slot that was never filled, does nothing. The object free uses
        /// the connection's error handle, while the result check uses this command's handle.
        /// </summary>
        protected internal void freeObjectPtr( System.IntPtr _ptr )
        {
            System.IntPtr hTmp = Marshal.ReadIntPtr( _ptr );
            if ( __Global.AssignedPtr( hTmp ) )
            {
                __Global.checkError( __Global.OCIObjectFree( FConnection.hEnv,
                                                             FConnection.hError,
                                                             hTmp,
                                                             2 ),
                                     hError,
                                     FConnection.FIsUnicode ) ;
                Marshal.WriteIntPtr( _ptr, System.IntPtr.Zero );
            }
        }
    
        /// <summary>
        /// Releases geometry objects for every slot from 0 to FFetchRows - 1. Fetch calls it before
        /// refilling the buffers, so objects from the previous batch are not lost.
        /// </summary>
        protected internal void freeAllData()
        {
            for ( Int32 i = 0; i <= FFetchRows - 1; i++)
                freeData( i );
        }

		/// <summary>
		/// Tears down native resources in dependency order. Per-row descriptors and objects are
		/// released while the field descriptors that own FData still exist; then fields, the
		/// geometry index list, parameters and the geometry holder are freed; and the statement
		/// handle is released before the base class runs.
		/// </summary>
		protected override void  doDestroy()
		{
            System.IntPtr pTmp;
            Object obj;

            if ( FFields != null )
            {
                for ( Int32 i = 0; i <= FFields.Count - 1; i++)
                {
                    TFieldDesc fld = (TFieldDesc)(FFields[ i ] );

                    // Only these five field types hold a descriptor or object pointer in each row
                    // slot. Other types own nothing beyond their buffers.
                    if( fld.DataType == TDataType.dtCFILE ||
                        fld.DataType == TDataType.dtObject ||
                        fld.DataType == TDataType.dtBFILE ||
                        fld.DataType == TDataType.dtOraClob ||
                        fld.DataType == TDataType.dtOraBlob )
                    {
                        // One descriptor or object pointer is held per fetched row, so every slot
                        // from 0 to FFetchRows-1 is visited; the shared file descriptor is freed
                        // once, from slot 0.
                        for ( Int32 j = 0; j <= FFetchRows - 1; j++)
                        {
                            pTmp = (System.IntPtr)(fld.FData.ToInt64() + j * Marshal.SizeOf( System.IntPtr.Zero ) );
                            switch( fld.DataType )
                            {
                                case TDataType.dtOraBlob :
                                // Each LOB row has its own descriptor, allocated in defineData, so
                                // every slot is freed.
                                case TDataType.dtOraClob : __Global.OCIDescriptorFree( Marshal.ReadIntPtr( pTmp ), (UInt32)__Global.OCI_DTYPE_LOB );
                                                        break;
                                case TDataType.dtBFILE :                                       
                                case TDataType.dtCFILE : if ( j == 0 ) __Global.OCIDescriptorFree( Marshal.ReadIntPtr( pTmp ), 56u );
                                                        break;
                                // Object slots go through freeObjectPtr, which skips empty slots
                                // and zeroes the ones it frees.
                                case TDataType.dtObject : freeObjectPtr( pTmp );
                                                            break;
                                default               : break;
                            }
                        }
                    }
                }

                // Field descriptors are freed only after the loop above has read their FData.
                // Freeing them first would leave those row slots unreachable.
                for ( Int32 i = 0; i <= FFields.Count - 1; i++)
                {
                    __Global.FreeObjectNotNil( FFields[ i ] );
                }

                // FreeObject takes the reference by ref, and whatever it leaves in obj is stored
                // back into the field.
                obj = FFields;
                __Global.FreeObject( ref obj );
                FFields = (DRAROVEL_ObjectList)obj;
            }

            obj = FObjectFields;
            __Global.FreeObject( ref obj );
            FObjectFields = (DRAROVEL_StringList)obj;

            if ( FParams != null )
            {
                for ( Int32 i = 0; i <= FParams.Count - 1; i++)
                {
                    __Global.FreeObjectNotNil( FParams[ i ] );
                }

                obj = FParams;
                __Global.FreeObject( ref obj );
                FParams = (DRAROVEL_ObjectList)obj;
            }

			obj = FSDOGeometry;
			__Global.FreeObject( ref obj ) ;
			FSDOGeometry = (DRAROVEL_SdoGeometry)obj;

			// The handle is zeroed after being freed, so later AssignedPtr checks in Execute and
			// ExecuteNonQuery see it as gone.
			if ( this.hStmt != System.IntPtr.Zero ) 
			{
                __Global.OCIHandleFree( this.hStmt, (UInt32)__Global.OCI_HTYPE_STMT );
                this.hStmt = System.IntPtr.Zero;
			}
            base.doDestroy();
		}

		/// <summary>
		/// Runs the statement with _nRows as the iteration count and resets the cursor: FRecordIdx
		/// is -1, FLastFetched is 0 and FEof is false. Without a statement handle it marks EOF and
		/// returns 0. The OCI return code is returned unchecked, and any result other than a
		/// successful select marks EOF.
		/// </summary>
		public    Int32 Execute(Int32 _nRows)
		{
            Int32 iRetVal;

            this.FRecordIdx = -1;
            this.FLastFetched = 0;
            this.FEof = false;
            if ( __Global.AssignedPtr(this.hStmt ) )
            {
                iRetVal = __Global.OCIStmtExecute( this.FConnection.hSvcCtx, 
                                                   this.hStmt, 
                                                   this.hError, 
                                                   (UInt32)_nRows,
                                                   0,
                                                   0,
                                                   0,
                                                   FStmtMode );
            }
            else {
                this.FEof = true;
                return 0;
            }
            if ( ( iRetVal == __Global.OCI_SUCCESS ) && ( this.FStmtType == __Global.OCI_STMT_SELECT ) )
            {
                // Columns are described only when the field list is empty. Running the same
                // command again reuses the buffers and defines from the first run.
                if ( FFields.Count == 0 ) getFieldsDesc();
            }
            else
            {
                this.FEof = true;
            }
            return iRetVal;
		}
    
        /// <summary>
        /// Runs a statement that returns no rows, with OCI_COMMIT_ON_SUCCESS as the mode when
        /// FCmmitOnExec is set. If there is no statement handle, nothing runs and OCI_SUCCESS is
        /// returned. After a successful run with a positive row count and no auto-commit, it writes
        /// each LOB parameter for every row and then commits through the connection.
        /// </summary>
        public Int32 ExecuteNonQuery(Int32 _nRows)
        {
            Int32 iRetVal;
            Int32 mode;

            iRetVal = __Global.OCI_SUCCESS;

            if ( this.FCmmitOnExec )
            {
                mode = __Global.OCI_COMMIT_ON_SUCCESS;
            }
            else
            {
                mode = 0;
            }
            if ( __Global.AssignedPtr(this.hStmt) )
            {
                iRetVal = __Global.OCIStmtExecute( this.FConnection.hSvcCtx, 
                                                   this.hStmt, 
                                                   this.hError, 
                                                   (UInt32)_nRows,
                                                   0,
                                                   0,
                                                   0,
                                                   (UInt32)mode );
            }

            // With FCmmitOnExec set, this block is skipped, so neither WriteBlob nor Commit runs.
            // A row count of 0 also skips it.
            if ( ( iRetVal == __Global.OCI_SUCCESS ) && ( _nRows > 0 ) && ( ! this.FCmmitOnExec ) )
            {
                // For each row index i from 0 to _nRows - 1, every BLOB or CLOB parameter writes
                // its data for that row. The commit is issued only after all rows are written.
                for ( Int32 i = 0; i <= _nRows - 1; i++)
                {
                    for ( Int32 j = 0; j <= FParams.Count - 1; j++)
                    {
                        TParamDesc param = FParams[ j ] as TParamDesc;

                        switch ( param.FOCIDataType )
                        {
                            case TDataType.dtOraBlob :
                            case TDataType.dtOraClob    : param.WriteBlob( i );
                                                        break;
                        }
                    }
                }
                FConnection.Commit();
            }
            return iRetVal;
        }
    
        /// <summary>
        /// Moves to the next row. A real OCI fetch happens only when not at EOF and the cursor is
        /// at -1 (first call) or at the last slot, FFetchRows - 1; otherwise FRecordIdx just
        /// advances. For example, with FFetchRows and _nRows at 100 and 250 rows in total, the
        /// third fetch returns OCI_NO_DATA with 50 rows. The index then runs 0 to 49, and when it
        /// reaches 50 FEof becomes true because 50 equals FLastFetched and differs from 100.
        /// </summary>
        public Int32 Fetch( Int32 _nRows, UInt16 _orient )
        {
            Int32 cnt = 0;
            Int32 retVal = 0;

            if ( !( this.FEof ) && ( FRecordIdx < 0 || FRecordIdx == FFetchRows - 1 ) )
            {
                // On the first call FRecordIdx is -1 and FLastFetched is 0, so this is true. The
                // zero-filled buffers then make freeAllData a no-op.
                if ( FRecordIdx == FLastFetched - 1 )
                {
                    freeAllData();
                }

                retVal = __Global.OCIStmtFetch2( this.hStmt,
                                                 this.FConnection.hError,
                                                 (UInt32)_nRows,
                                                 _orient,
                                                 0, 
                                                 0 );

                // OCI_NO_DATA still means rows may have arrived, so the rows-fetched attribute
                // gives the real count for a short final batch.
                if ( ( retVal == __Global.OCI_NO_DATA ) || ( retVal == __Global.OCI_SUCCESS ) ) 
                {
                    if ( retVal == __Global.OCI_NO_DATA )
                    {
                        __Global.checkError( __Global.OCIAttrGet( hStmt,
                                                                  (UInt32)__Global.OCI_HTYPE_STMT,
                                                                  ref cnt,
                                                                  0,
                                                                  (UInt32)__Global.OCI_ATTR_ROWS_FETCHED,
                                                                  hError ),
                                             this.hError,
                                             this.FConnection.FIsUnicode ) ;
                        FLastFetched = cnt;
                    }
                    else {
                        FLastFetched = _nRows;
                    }

                }
                else {
                    this.FEof = true;
                    __Global.checkError( retVal,
                                         hError,
                                         FConnection.FIsUnicode ) ;
                }
                // The cursor restarts at slot 0 after every real fetch attempt, including a failed
                // one.
                FRecordIdx = 0;
            }
            else
            {
                FRecordIdx++;
            }
            // EOF is true only when the cursor has moved past the last row of a batch that came
            // back short. A full batch leaves FEof false so that the next call fetches again.
            FEof = ( FRecordIdx == FLastFetched ) && ( FLastFetched != _nRows );
            return retVal;
        }
    
        /// <summary>
        /// Reads the current row of a geometry column into FSDOGeometry and returns that shared
        /// instance. It returns null for an out-of-range index, missing buffers, a non-geometry
        /// field, a NULL row indicator, an atomically NULL object or an empty object pointer. Each
        /// row slot holds pointers: the data slot points to the geometry structure and the
        /// indicator slot to its indicator structure, and each is marshalled into a managed copy.
        /// </summary>
        public Object GetGeometry( Int32 _index )
        {
            System.IntPtr pElem;
            System.IntPtr pTmp;
            sdo_geometry_type pGeom;
            sdo_geometry_ind pInd;
            Int32 nElem;
            Int32 nCoords;
            Int32 res;
            Double dTmp;
            Object ret = null;
            System.IntPtr fldData, fldInd;

            nElem = 0;
            nCoords = 0;
            res = 0;
            pTmp = System.IntPtr.Zero;
            dTmp = 0;
            ret = null;

            TFieldDesc fld ;

            if ( this. FFields.Count > _index && _index >= 0 ) {
                fld = FFields[_index] as TFieldDesc ;
            } else {
                return ret ;
            }
            
            if ( ( ! __Global.AssignedPtr( fld.FData ) ) || ( ! __Global.AssignedPtr( fld.FInd ) ) ) return ret;
            if ( fld.SubDataType != TDataType.dtSdoGeometry ) return ret;

            fldData = new System.IntPtr(fld.FData.ToInt64() + FRecordIdx * fld.Size);
            fldInd = new System.IntPtr(fld.FInd.ToInt64() + FRecordIdx * System.IntPtr.Size );
            if ( __Global.AssignedPtr( fldInd ) && ( Marshal.ReadInt16( fldInd ) == -1 ) ) return ret;

            // The indicator slot is read as a pointer here. The 16-bit read above only checked its
            // leading value for -1.
            pInd =  (sdo_geometry_ind)(Marshal.PtrToStructure( Marshal.ReadIntPtr( fldInd), typeof( sdo_geometry_ind ) ) ) ;
            if ( pInd._atomic == -1 ) return ret;
            if ( __Global.AssignedPtr( Marshal.ReadIntPtr( fldData ) ) )
            {
                pGeom = (sdo_geometry_type)(Marshal.PtrToStructure( Marshal.ReadIntPtr( fldData ), typeof( sdo_geometry_type ) ) )  ;
            }
            else {
                return ret;
            }

            // GType stays 0 when its attribute indicator marks it NULL.
            Int64 intVal = 0;   
            if ( pInd.sdo_gtype == 0 ) {
                __Global.checkError( __Global.OCINumberToInt( this.hError,
                                                              __Global.PtrToBufferOCI( pGeom.sdo_gtype.buf, 0 ),
                                                              8,
                                                              __Global.OCI_NUMBER_SIGNED,
                                                              ref intVal ),
                                     this.hError,
                                     this.FConnection.FIsUnicode ) ;
            }
            FSDOGeometry.GType = (Int32)(intVal) ;
            // Srid stays -1 when its attribute indicator marks it NULL.
            intVal = -1;   
            if ( pInd.sdo_srid == 0 ) {
                __Global.checkError( __Global.OCINumberToInt( this.hError,
                                                              __Global.PtrToBufferOCI( pGeom.sdo_srid.buf, 0 ),
                                                              8,
                                                              __Global.OCI_NUMBER_SIGNED,
                                                              ref intVal ),
                                     this.hError,
                                     this.FConnection.FIsUnicode ) ;
            }
            FSDOGeometry.Srid = (Int32)intVal ;
            // The point is used only when the point object and both its X and Y are present. Z
            // falls back to 0 when NULL, and M is always set to 0.
            if ( ( pInd.sdo_point._atomic == 0 ) && ( pInd.sdo_point.x == 0 ) && ( pInd.sdo_point.y == 0 ) )
            {
                dTmp =0;
                if ( pInd.sdo_point.x == 0  ) __Global.OCINumberToReal( hError, __Global.PtrToBufferOCI( pGeom.sdo_point.x.buf, 0), 8, ref dTmp );
                FSDOGeometry.Point.X = dTmp; 
                dTmp =0;
                if ( pInd.sdo_point.y == 0  ) __Global.OCINumberToReal( hError, __Global.PtrToBufferOCI(pGeom.sdo_point.y.buf, 0), 8, ref dTmp );
                FSDOGeometry.Point.Y = dTmp;
                if ( pInd.sdo_point.z == 0  ) {
                    __Global.OCINumberToReal( hError, __Global.PtrToBufferOCI(pGeom.sdo_point.z.buf, 0), 8, ref dTmp );
                    FSDOGeometry.Point.Z = dTmp;
                }
                else {
                    FSDOGeometry.Point.Z = 0;
                }
                FSDOGeometry.Point.M = 0;
                FSDOGeometry.HasPoint = true;
            }
            else {
                FSDOGeometry.HasPoint = false;
                // Without a point, HasPoint is false and Point is reset to all zeros, so no values
                // from a previous row remain.
                FSDOGeometry.Point = __Global.GisPoint3D( 0, 0, 0, 0);
            }
            // Element info and ordinates are copied element by element from OCI collections; when
            // either is null, its array and length are emptied.
            if ( pInd.sdo_elem_info == 0  ) {
                // The collection size sets both ElemInfoLen and the array length before the
                // per-element loop fills them.
                __Global.checkError( __Global.OCICollSize( FConnection.hEnv,
                                                           hError,
                                                           pGeom.sdo_elem_info,
                                                           ref nElem ),
                                     this.hError,
                                     this.FConnection.FIsUnicode ) ;

                FSDOGeometry.ElemInfoLen = nElem;
                LorlaRel.RTL.__Global.SetLength( ref FSDOGeometry.ElemInfo, nElem );
                intVal= 0;
                for ( Int32 i = 0; i <= nElem - 1; i++)
                {
                    pElem = System.IntPtr.Zero;
                    __Global.OCICollGetElem( FConnection.hEnv,
                                             hError,
                                             pGeom.sdo_elem_info,
                                             i,
                                             ref res,
                                             ref pTmp,
                                             ref pElem );
                    // Each element is converted from an OCI number as a 4-byte unsigned integer
                    // and stored as Int32.
                    __Global.OCINumberToInt( hError,
                                             pTmp, 
                                             4, 
                                             __Global.OCI_NUMBER_UNSIGNED,
                                             ref intVal );
                    FSDOGeometry.ElemInfo[ i ] = (Int32)intVal;
                }
            }   
            else {
                FSDOGeometry.ElemInfoLen = 0;
                LorlaRel.RTL.__Global.SetLength( ref FSDOGeometry.ElemInfo, 0 );
            }
            if ( pInd.sdo_ordinates == 0  ) {
                // Ordinates are handled like element info, but each number is converted to a
                // double.
                __Global.checkError( __Global.OCICollSize( FConnection.hEnv,
                                                           hError,
                                                           pGeom.sdo_ordinates,
                                                           ref nCoords ),
                                     this.hError,
                                     FConnection.FIsUnicode ) ;
                FSDOGeometry.CoordsLen  = nCoords;
                LorlaRel.RTL.__Global.SetLength( ref FSDOGeometry.Coords, nCoords ); 
                for ( Int32 i = 0; i <= nCoords - 1; i++)
                {
                    pElem = System.IntPtr.Zero;
                    __Global.OCICollGetElem( FConnection.hEnv,
                                             hError,
                                             pGeom.sdo_ordinates,
                                             i,
                                             ref res,
                                             ref pTmp,
                                             ref pElem );

                    __Global.OCINumberToReal( hError,
                                              pTmp, 
                                              8, 
                                              ref dTmp );
                    FSDOGeometry.Coords[ i ] = dTmp;
                }
            }
            else {
                FSDOGeometry.CoordsLen = 0;
                LorlaRel.RTL.__Global.SetLength( ref FSDOGeometry.Coords, 0 );
            }
            // The same FSDOGeometry object is returned on every successful call, so a caller that
            // needs an earlier geometry must copy it first.
            ret = FSDOGeometry;
            return ret;
        }
    
        /// <summary>
        /// Returns the current row's BLOB as a new MemoryStream. The stream is empty when the index
        /// is out of range, the buffers are missing, the field is not dtOraBlob, the row is NULL,
        /// the locator is uninitialised or the length is 0. Otherwise the whole LOB is read in one
        /// OCILobRead from offset 1 into an unmanaged buffer of the reported length. It is then
        /// copied to a managed array, written to the stream, and the stream is rewound.
        /// </summary>
        public Stream GetBlob( Int32 _index )
        {
            System.IntPtr fldData;
            System.IntPtr fldInd;
            System.IntPtr pTmp;
            TFieldDesc fld ;

            Int32 iLobInit = 0;
            UInt32 iLobLen = 0;
            UInt32 iCount;
            System.IntPtr pBuf ;
            byte[] bBuf = null ;
            Stream ostream = new MemoryStream() ;
            if (  _index >= 0 && _index < FFields.Count ) {
                fld = FFields[_index] as TFieldDesc ;
            } else {
                return ostream;
            }

            if ( ( ! __Global.AssignedPtr( fld.FData ) ) || ( ! __Global.AssignedPtr( fld.FInd ) ) ) return ostream;
            if ( fld.DataType != TDataType.dtOraBlob ) return ostream ;

            fldData = new System.IntPtr(fld.FData.ToInt64() + FRecordIdx * fld.Size);
            fldInd = new System.IntPtr(fld.FInd.ToInt64() + FRecordIdx * System.IntPtr.Size);
            if ( __Global.AssignedPtr( fldInd ) && ( Marshal.ReadInt16( fldInd ) == -1 ) ) return ostream;

            // The row slot holds the LOB locator pointer that OCI wrote through the descriptor
            // allocated in defineData.
            pTmp = Marshal.ReadIntPtr ( fldData ) ;

            __Global.checkError( __Global.OCILobLocatorIsInit( FConnection.hEnv,
                                                               this.hError,
                                                               pTmp,
                                                               ref iLobInit), 
                                 this.hError,
                                 FConnection.FIsUnicode ) ;
            if( iLobInit != 0 ) { 
                __Global.checkError( __Global.OCILobGetLength( FConnection.hSvcCtx,
                                                               hError, 
                                                               pTmp,
                                                               ref iLobLen),
                                     this.hError,
                                     FConnection.FIsUnicode ) ;
            
                if( iLobLen > 0 ) {
                    iCount = 0;
                    // The buffer holds exactly the reported length; for example, a 1000-byte BLOB
                    // gets a 1000-byte buffer.
                    pBuf = Marshal.AllocHGlobal((Int32)iLobLen);
                    try {
                        int rc = __Global.OCILobRead( FConnection.hSvcCtx,
                                                      hError, 
                                                      pTmp, 
                                                      ref iCount,
                                                      1, 
                                                      pBuf, 
                                                      iLobLen, 
                                                      0,
                                                      0,
                                                      0,
                                                      0);
                        __Global.checkError( rc, this.hError, FConnection.FIsUnicode ) ;
                        LorlaRel.RTL.__Global.SetLength( ref bBuf, (Int32)iLobLen );

                        Marshal.Copy( pBuf, bBuf, 0, (Int32)iLobLen );

                        // The full reported length is copied into the stream, whatever count
                        // OCILobRead leaves in iCount.
                        TStreamExtender.WriteBuffer( ostream, bBuf, (Int32)iLobLen ) ;
                        // The stream is rewound so the caller reads from the first byte. An empty
                        // stream is left at position 0 anyway.
                        ostream.Position = 0;
                    }
                    finally {
                        Marshal.FreeHGlobal( pBuf );
                    }
                }
            }

            return ostream;
        }

        /// <summary>
        /// Public reader for the current row. An index outside 0 to Count - 1 gives Unassigned
        /// instead of throwing, and the code-page arguments are passed on to getFieldValue.
        /// </summary>
        public Object FieldValue( Int32 _index, Int32 _iCodePage, Int32 _oCodePage )
        {
            Object ret ;
            
            if ( _index >= 0 && _index < FFields.Count ) {
                ret = getFieldValue( FFields[ _index ] as TFieldDesc, _iCodePage, _oCodePage );
            }
            else {
                ret = LorlaRel.RTL.__Global.Unassigned();
            }
            return ret;
        }

        /// <summary>
        /// Linear search over field names using CompareText. It returns the first matching
        /// position, or -1 when nothing matches or the list is empty.
        /// </summary>
        public Int32 GetFieldIndex( String _name )
        {
            Int32 res;

            res = -1;
            for (Int32 i = 0; i <= FFields.Count - 1 ; i++)
            {
                if (LorlaRel.RTL.__Global.CompareText((FFields[i] as TFieldDesc).OCIName , _name) == 0 )
                {
                    res = i;
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Same search over parameter names. Parameters are matched by FName, and -1 means no
        /// match.
        /// </summary>
        public Int32 GetParamIndex( String _name )
        {
            Int32 res;

            res = -1;
            for (Int32 i = 0; i <= FParams.Count - 1 ; i++)
            {
                if ( LorlaRel.RTL.__Global.CompareText((FParams[i] as TParamDesc).FName , _name) == 0 )
                {
                    res = i;
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Reads a BLOB locator from row slot p into a variant byte array with bounds 0 to length -
        /// 1; for example, a length of 4 gives bounds 0 to 3. o is left as the caller passed it
        /// when the locator is uninitialised or the LOB is empty.
        /// </summary>
        private void getOCIBlob( ref object o, System.IntPtr p )
        {
            Int32 iLobInit = 0;
            UInt32 iLobLen = 0;
            UInt32 iCount;
            System.IntPtr pBuf;

            iLobInit = 0;
            iLobLen = 0;
            System.IntPtr h = Marshal.ReadIntPtr( p);
            __Global.checkError( __Global.OCILobLocatorIsInit( FConnection.hEnv,
                                                               hError,
                                                               h,
                                                               ref iLobInit), 
                                 this.hError,
                                 FConnection.FIsUnicode ) ;
            
            if ( iLobInit != 0 ){
                __Global.checkError( __Global.OCILobGetLength( FConnection.hSvcCtx,
                                                               hError, 
                                                               h,
                                                               ref iLobLen),
                                     this.hError,
                                     FConnection.FIsUnicode ) ;

                if ( iLobLen > 0 ) {
                    // The array is created before the read so that VarFromPtr can fill it directly
                    // from the unmanaged buffer.
                    o = LorlaRel.RTL.__Global.VarArrayCreate( new Int32[] { 0, (Int32)(iLobLen - 1)}, 5 ) ;
                    iCount = 0;
                    pBuf = Marshal.AllocHGlobal((Int32)iLobLen);
                    try {
                        int rc = __Global.OCILobRead( FConnection.hSvcCtx,
                                                      hError, 
                                                      h,
                                                      ref iCount,
                                                      1, 
                                                      pBuf, 
                                                      iLobLen, 
                                                      0,
                                                      0,
                                                      0,
                                                      0);
                        __Global.checkError( rc, this.hError, FConnection.FIsUnicode ) ;

                        __Global.VarFromPtr( o, pBuf, (Int32)(iLobLen) );
                    }
                    finally {
                        Marshal.FreeHGlobal( pBuf );
                    }
                }
            }
        }

        /// <summary>
        /// Converts the OCI number at a into a signed 8-byte integer. A conversion failure is
        /// raised through checkError.
        /// </summary>
        private Int64 getOCINumber64( System.IntPtr a )
        {
            Int64 ret = new Int64() ;         
            __Global.checkError( __Global.OCINumberToInt( hError,
                                                          a, 
                                                          8,
                                                          __Global.OCI_NUMBER_SIGNED,
                                                          ref ret ),
                                 hError,
                                 FConnection.FIsUnicode ) ;
            return ret;
        }

        /// <summary>
        /// Decodes the 7-byte internal date at a. The first two bytes are century and year, each
        /// offset by 100, so the year is (c - 100) * 100 + (y - 100). Month and day are taken as
        /// they are. Hour, minute and second are each stored plus 1, so an hour byte of 11 means
        /// hour 10. Fractional seconds are set to 0.
        /// </summary>
        private DateTime  getOCIDate( System.IntPtr a )
        {
            DateTime tm, dt, ret = new DateTime() ;
            Byte[] d;

            d = null;
            LorlaRel.RTL.__Global.SetLength( ref d, 7 );

            Marshal.Copy( a, d, 0, 7 );

            // Abs keeps the computed year non-negative before it is cast to UInt16 for EncodeDate.
            ret = LorlaRel.RTL.__Global.EncodeDate( (UInt16)LorlaRel.RTL.__Global.Abs( ( d[0] - 100 ) * 100 +
                                                         d[1] - 100 ),
                                                    d[2], d[3] );
            tm = LorlaRel.RTL.__Global.EncodeTime( (UInt16)(d[4] - 1 ),
                                                   (UInt16)(d[5] - 1 ),
                                                   (UInt16)(d[6] - 1 ), 0 );
            // The time part is added forward for every date, including dates before the day-zero
            // of the OLE Automation calendar.
            if ( ret < new DateTime( 1899, 12, 30 ) ) {
                    dt = ret.AddHours(tm.Hour);
                    dt = dt.AddMinutes(tm.Minute);
                    ret = dt.AddSeconds(tm.Second);
            }
            else {
                dt = ret.AddHours(tm.Hour);
                dt = dt.AddMinutes(tm.Minute);
                ret = dt.AddSeconds(tm.Second);
            }
            return ret;
        }

        /// <summary>
        /// Reads a CLOB locator from row slot a as a string, or returns an empty string when the
        /// locator is uninitialised or the length is 0. On a Unicode connection it asks OCI for
        /// UTF-16 and allocates two bytes per character, so a 10-character CLOB needs a 20-byte
        /// buffer. Otherwise the character set argument is 0 and one byte per character is
        /// allocated.
        /// </summary>
        private String getOCILOB( System.IntPtr a )
        {
            Int32 iLobInit = 0;
            UInt32 iLobLen = 0;
            UInt32 iLobLenBytes;
            UInt32 iOffset;
            System.IntPtr pBuf;
            UInt16 charSetOut;
            String ret = "";

            System.IntPtr h = Marshal.ReadIntPtr( a);
            __Global.checkError( __Global.OCILobLocatorIsInit( FConnection.hEnv,
                                                               hError,
                                                               h,
                                                               ref iLobInit), 
                                 this.hError,
                                 FConnection.FIsUnicode ) ;
            
            if( iLobInit != 0 ) 
            {
                __Global.checkError( __Global.OCILobGetLength(FConnection.hSvcCtx,
                                                              hError, 
                                                              h,
                                                              ref iLobLen),
                                     this.hError,
                                     FConnection.FIsUnicode ) ;
                if ( iLobLen > 0) 
                {
                    // iOffset goes in the amount position of OCILobRead and starts at 0, while the
                    // read offset is the literal 1. The value iOffset holds after the call becomes
                    // the length given to PtrToStringOCI.
                    iOffset = 0;
                    if( this.FConnection.FIsUnicode == true ) 
                    {
                        charSetOut = __Global.OCI_UTF16ID;
                        iLobLenBytes = iLobLen * 2; 
                    }
                    else 
                    {
                        charSetOut = 0;
                        iLobLenBytes = iLobLen; 
                    }

                    pBuf = Marshal.AllocHGlobal((Int32)iLobLenBytes);
                    try 
                    {
                        int retOCI = __Global.OCILobRead( FConnection.hSvcCtx,
                                                          hError, 
                                                          h, 
                                                          ref iOffset,
                                                          1, 
                                                          pBuf, 
                                                          iLobLenBytes,  
                                                          0,
                                                          0,
                                                          charSetOut,
                                                          0);

                        __Global.checkError( retOCI, this.hError, FConnection.FIsUnicode ) ;
                        ret = __Global.PtrToStringOCI( pBuf, (Int32)iOffset, FConnection.FIsUnicode ) ;
                    }
                    finally 
                    {
                        Marshal.FreeHGlobal( pBuf );
                    }
                }
            }
            return ret;    
        }
    }
}
