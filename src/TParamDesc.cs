/*
 * Manages the unmanaged memory behind one OCI bind parameter: an array of FDMLSize value slots
 * plus a parallel indicator array, both sized by the parameter's OCI data type. allocBuffer must
 * run first. It sizes each slot and marks every slot null. For LOB and geometry types it fills the
 * slots with pointers to LOB descriptors, or to geometry and indicator structures backed by
 * session-duration collection objects. The Set methods then write one slot by index and update its
 * indicator through SetNull, SetBlob stages bytes that WriteBlob later pushes into that slot's LOB
 * locator, and freeBuffer, also reached through doDestroy, releases everything allocBuffer
 * created.
 */
using System;
using System.Runtime.InteropServices;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
#pragma warning disable 1591
    internal class TParamDesc : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// Typecode handed to OCIObjectNew when allocBuffer creates the two collection objects for
        /// each geometry slot.
        /// </summary>
        private const UInt16 OCI_TYPECODE_VARRAY = 247;

        /// <summary>
        /// Parameter name; starts empty and is not read by the code here.
        /// </summary>
        protected internal String FName;
        /// <summary>
        /// Selects both the per-slot size in allocBuffer and the write format used by the Set
        /// methods and SetNull.
        /// </summary>
        protected internal TDataType FOCIDataType;
        protected internal TDataType FOCISubDataType;
        /// <summary>
        /// Start of one contiguous block of FDMLSize slots, each FValueSize bytes; slot i begins at
        /// FValue + i * FValueSize. For LOB and geometry types each slot holds a pointer instead of
        /// the value itself.
        /// </summary>
        protected internal IntPtr FValue;
        protected internal Int32 FValueSize;
        /// <summary>
        /// Character capacity for string types; allocBuffer adds room for a terminator and, for
        /// wide strings, doubles the size.
        /// </summary>
        protected internal Int32 FBufferSize;
        /// <summary>
        /// Number of slots in the value and indicator arrays. The constructor does not set it, so
        /// it must be assigned before allocBuffer, which sizes every block by it.
        /// </summary>
        protected internal Int32 FDMLSize;
        /// <summary>
        /// Parallel indicator array: an Int16 per slot for plain types, or a pointer per slot for
        /// LOB and geometry types, with stride FIndicatorSize.
        /// </summary>
        protected internal IntPtr FIndicator;
        protected internal Int32 FIndicatorSize;
        protected internal Boolean FIsNull;
        protected internal DRAROVEL_DataType FDataType;
        /// <summary>
        /// Set once allocBuffer has built the buffers and cleared again by freeBuffer.
        /// </summary>
        protected internal Boolean FIsAllocated;
        /// <summary>
        /// Supplies the environment, service context, error handles, unicode flag and geometry type
        /// descriptors for every OCI call made here.
        /// </summary>
        protected internal TOCI_Command FOwner;
        /// <summary>
        /// Managed byte arrays staged by SetBlob, one per slot, sized to FDMLSize by allocBuffer
        /// for LOB types and consumed by WriteBlob.
        /// </summary>
        protected internal Byte[][ ] FBlobData;

        /// <summary>
        /// Builds the value and indicator arrays for FDMLSize slots. Plain types get one zeroed
        /// block of fixed-width slots. LOB and geometry types get arrays of pointers, each filled
        /// with a freshly allocated descriptor or structure.
        /// </summary>
        protected internal unsafe void allocBuffer()
        {
            // With no known DRAROVEL type nothing is allocated and FIsAllocated stays false.
            if ( FDataType == DRAROVEL_DataType.gisDataTypeUnknown )
                return;

                // Types not listed here leave FValueSize unchanged, so a new parameter of such a
                // type keeps the constructor's 0 and gets no value block.
                switch ( FOCIDataType )
                {
                    case TDataType.dtWord:
                    FValueSize = 2;
                    break;
                    case TDataType.dtInt32:
                    FValueSize = 4;
                    break;
                    case TDataType.dtFloat:
                    FValueSize = 8;
                    break;
                    case TDataType.dtString:
                    // One byte is added for the terminator SetString writes. For example,
                    // FBufferSize 10 gives an 11-byte slot, or 33 bytes for FDMLSize 3; with no
                    // capacity the slot still has 2 bytes.
                    if (FBufferSize < 1)
                    FValueSize = 2;
                    else
                    FValueSize = FBufferSize + 1; 
                    break;
                    case TDataType.dtDateTime:
                    FValueSize = 7;
                    break;
                    case TDataType.dtInt64:
                    // SetLargeInt writes an OCINumber (22 bytes) into the slot.
                    FValueSize = 22;
                    break;
                    case TDataType.dtWideString:
                    // Two bytes per character, terminator included. For example, FBufferSize 10
                    // gives (10 + 1) * 2 = 22 bytes per slot.
                    if (FBufferSize < 1)
                    FValueSize = 4;
                    else
                    FValueSize = (FBufferSize + 1) * 2; 
                    break;
                    // LOB and geometry types size 0 here so the generic block below is skipped;
                    // their pointer arrays are built further down.
                    case TDataType.dtOraClob:
                    case TDataType.dtOraBlob:
                    FValueSize = 0;
                    break;
                    case TDataType.dtVariant:
                    FValueSize = 22;
                    break;
                    case TDataType.dtCLRudt:
                    FValueSize = 0;
                    break;
                }

            // The value block is zero-filled, so unset numeric slots read as 0 and string slots as
            // empty.
            if ( FValueSize > 0 )
            {
                FValue = Marshal.AllocHGlobal( FValueSize * FDMLSize );
                __Global.FillBufOCI( FValue, FValueSize*FDMLSize, 0 );
            }

            // Every slot starts null. Filling with byte 255 makes each Int16 read as -1, the OCI
            // null indicator, matching the single -1 written in the one-slot case.
            FIndicatorSize = 2;

            if (FDMLSize > 1)
            {
                FIndicator = Marshal.AllocHGlobal( 2 * FDMLSize );
                __Global.FillBufOCI( FIndicator, 2*FDMLSize, 255 );
            }
            else
            {
                FIndicator = Marshal.AllocHGlobal( 2 );
                Marshal.WriteInt16( FIndicator, -1 );
            }

            FIsAllocated = true;

            IntPtr ptr, ptr_indicator, buffer;
            sdo_geometry_type geometry;
            // For geometry, the 2-byte indicator just built is replaced by an array of pointers.
            // Each slot then points at its own geometry structure and indicator structure.
            if ( FOCIDataType == TDataType.dtCLRudt )
            {
                Int32 i;
                FValue = Marshal.AllocHGlobal( sizeof( IntPtr ) * FDMLSize );
                // Releases the indicator block allocated above so it can be replaced by the
                // pointer array.
                if (__Global.AssignedPtr(FIndicator))
                Marshal.FreeHGlobal( FIndicator );
                FIndicator = Marshal.AllocHGlobal( sizeof( IntPtr ) * FDMLSize );
                FValueSize = sizeof( IntPtr );
                FIndicatorSize = sizeof( IntPtr );
                for ( i = 0; i <= FDMLSize - 1; i++ )
                {
                    ptr = FValue + i * FValueSize;
                    ptr_indicator = FIndicator + i * FIndicatorSize;
                    Marshal.WriteIntPtr( ptr, Marshal.AllocHGlobal( Marshal.SizeOf( typeof( sdo_geometry_type ) ) ) );
                    Marshal.WriteIntPtr( ptr_indicator, Marshal.AllocHGlobal( Marshal.SizeOf( typeof( sdo_geometry_ind ) ) ) );
                    // The structure is copied out so its two collection fields can receive new
                    // object handles by ref. StructureToPtr then writes those handles back into
                    // the unmanaged copy.
                    geometry = (sdo_geometry_type)Marshal.PtrToStructure( Marshal.ReadIntPtr( ptr ), typeof( sdo_geometry_type ) );
                    // Both collections are created with session duration, one from the
                    // element-info type descriptor and one from the ordinates type descriptor held
                    // by the connection.
                    __Global.checkError( __Global.OCIObjectNew( FOwner.FConnection.hEnv, FOwner.FConnection.hError,
                    FOwner.FConnection.hSvcCtx, OCI_TYPECODE_VARRAY, FOwner.FConnection.hElemArrayTDO, IntPtr.Zero,
                    (UInt16)OCIDuration.OCI_DURATION_SESSION, 0, ref geometry.sdo_elem_info ), FOwner.hError,FOwner.FConnection.FIsUnicode );
                    __Global.checkError( __Global.OCIObjectNew( FOwner.FConnection.hEnv, FOwner.FConnection.hError,
                    FOwner.FConnection.hSvcCtx, OCI_TYPECODE_VARRAY, FOwner.FConnection.hOrdnArrayTDO, IntPtr.Zero,
                    (UInt16)OCIDuration.OCI_DURATION_SESSION, 0, ref geometry.sdo_ordinates ), FOwner.hError,FOwner.FConnection.FIsUnicode );
                    Marshal.StructureToPtr( geometry, Marshal.ReadIntPtr( ptr ), true );
                }
            }
            else
            {
                // For LOBs each value slot holds a LOB descriptor pointer, and the indicator is
                // resized to pointer-sized entries to keep the same stride rule.
                bool isLob = FOCIDataType == TDataType.dtOraClob ||
                       FOCIDataType == TDataType.dtOraBlob;
                if ( isLob )
                {
                    Int32 i;
                    FValue = Marshal.AllocHGlobal( sizeof( IntPtr ) * FDMLSize );
                    if (__Global.AssignedPtr(FIndicator))
                        Marshal.FreeHGlobal( FIndicator );
                    FIndicator = Marshal.AllocHGlobal( sizeof( IntPtr ) * FDMLSize );
                    this.FValueSize = sizeof( IntPtr );
                    this.FIndicatorSize = sizeof( IntPtr );
                    // FBlobData gets one entry per slot so SetBlob and WriteBlob can use the same
                    // index as the locator array.
                    RTL.__Global.SetLength<Byte[]>( ref FBlobData, this.FDMLSize );
                    for ( i = 0; i <= FDMLSize - 1; i++ )
                    {
                        ptr = FValue + i * FValueSize;
                        buffer = IntPtr.Zero;
                        // A fresh LOB descriptor is allocated for every slot; the result of each
                        // call is passed to checkError.
                        __Global.checkError( __Global.OCIDescriptorAlloc( FOwner.FConnection.hEnv,
                        ref buffer, (UInt32)OCIEnum.OCI_DTYPE_LOB, 0, IntPtr.Zero), FOwner.hError,FOwner.FConnection.FIsUnicode  );
                        Marshal.WriteIntPtr( ptr, buffer );
                    }
                }
            }
        }

        /// <summary>
        /// Undoes allocBuffer. First it walks the slots to release what each pointer refers to,
        /// then it frees the two pointer or value blocks themselves. The inner releases must come
        /// first, because they read pointers stored in those blocks.
        /// </summary>
        protected internal void freeBuffer()
        {
            if ( ( FOCIDataType == TDataType.dtCLRudt ) )
            {
                Int32 i;
                IntPtr ptr, ptr_indicator, buffer;
                sdo_geometry_type geometry;
                for ( i = 0; i <= FDMLSize - 1; i++ )
                {
                    ptr = FValue + i * FValueSize;
                    ptr_indicator = FIndicator + i * FIndicatorSize;
                    // The geometry is read back so the two collection objects created in
                    // allocBuffer can be freed with the force flag before the structure memory
                    // goes.
                    geometry = (sdo_geometry_type)Marshal.PtrToStructure( Marshal.ReadIntPtr( ptr ), typeof( sdo_geometry_type ) );
                    //Free array
                    buffer = geometry.sdo_elem_info;
                    if ( __Global.AssignedPtr( buffer ) )
                    {
                        __Global.OCIObjectFree( FOwner.FConnection.hEnv, FOwner.FConnection.hError, buffer, (UInt16)OCIEnum.OCI_OBJECTFREE_FORCE );
                    }
                    buffer = geometry.sdo_ordinates;
                    if ( __Global.AssignedPtr( buffer ) )
                    {
                        __Global.OCIObjectFree( FOwner.FConnection.hEnv, FOwner.FConnection.hError, buffer, (UInt16)OCIEnum.OCI_OBJECTFREE_FORCE );
                    }
                    // After the collections, the geometry structure and its indicator structure
                    // are freed; both were allocated separately per slot.
                    buffer = Marshal.ReadIntPtr( ptr );
                    if ( __Global.AssignedPtr( buffer ) )
                    {
                        Marshal.FreeHGlobal( buffer );
                    }
                    buffer = Marshal.ReadIntPtr( ptr_indicator );
                    if ( __Global.AssignedPtr( buffer ) )
                    {
                        Marshal.FreeHGlobal( buffer );
                    }
                }
            }
            else
            {
                bool isLob = FOCIDataType == TDataType.dtOraClob ||
                       FOCIDataType == TDataType.dtOraBlob;
                // Each slot's LOB descriptor is released through OCI rather than FreeHGlobal,
                // since OCIDescriptorAlloc created it.
                if ( isLob )
                {
                    Int32 i;
                    IntPtr ptr, buffer;
                    for ( i = 0; i <= FDMLSize - 1; i++ )
                    {
                        ptr = FValue + i * FValueSize;
                        buffer = Marshal.ReadIntPtr( ptr );
                        if ( __Global.AssignedPtr( buffer ) )
                        {
                            __Global.OCIDescriptorFree( buffer, (uint)OCIEnum.OCI_DTYPE_LOB );
                        }
                    }
                }
            }
            // Value and indicator blocks are freed last, for every type, whenever they were
            // allocated.
            if ( __Global.AssignedPtr( FValue ) )
                Marshal.FreeHGlobal( FValue );
            if ( __Global.AssignedPtr( FIndicator ) )
                Marshal.FreeHGlobal( FIndicator );
            FIsAllocated = false;
        }

        /// <summary>
        /// Unmanaged buffers are released before the base class's own teardown runs.
        /// </summary>
        protected override void doDestroy()
        {
             freeBuffer(); 
             base.doDestroy(); 
        }

        /// <summary>
        /// Starts with no type, no buffers and the null flag set; allocBuffer must be called after
        /// the type, size and FDMLSize are assigned.
        /// </summary>
        public TParamDesc( TOCI_Command _owner )
        {
            FName = "";
            FOCIDataType = TDataType.dtUnknown;
            FOCISubDataType = TDataType.dtUnknown;
            FValue = IntPtr.Zero;
            FValueSize = 0;
            FBufferSize = 0;
            FIndicator = IntPtr.Zero;
            FIsNull = true;
            FDataType = DRAROVEL_DataType.gisDataTypeUnknown;
            FIsAllocated = false;
            FOwner = _owner;
        }

        /// <summary>
        /// Writes a string into slot _index as a terminated buffer, truncating to the slot's
        /// capacity. A null or empty string marks the slot null instead.
        /// </summary>
        public void SetString( Int32 _index, String _value, Int32 _oCP )
        {
            IntPtr point;
            IntPtr str;
            Int32 l;
            point = FValue + _index * FValueSize;
            if ( !String.IsNullOrEmpty( _value ) )
            {
                if ( FOwner.FConnection.FIsUnicode )
                {
                    l = ( _value == null ? 0 : _value.Length );
                    // The cap leaves 2 bytes for the wide terminator. For example, with a 22-byte
                    // slot at most (22 - 2) / 2 = 10 characters are copied and the zero goes at
                    // byte offset 20.
                    if ( l * 2 > FValueSize - 2 )
                        l = ( FValueSize - 2 ) / 2;
                    str = Marshal.StringToHGlobalUni(_value);
                    try
                    {
                        __Global.CopyBufferOCI( str, point, (uint)( l * 2 ) );
                    }
                    finally
                    {
                        // The temporary unmanaged copy is freed even if the copy into the slot
                        // throws.
                        __Global.FreeString( str );
                    }
                    
                    Marshal.WriteInt16( point, l * 2, 0 );
                    SetNull( _index, false );
                }
                else
                {
                    l = ( _value == null ? 0 : _value.Length );
                    // The cap leaves 1 byte for the terminator. For example, an 11-byte slot takes
                    // at most 10 characters with the zero byte at offset 10.
                    if ( l > FValueSize - 1 )
                        l = FValueSize - 1;
                    str = Marshal.StringToHGlobalAnsi(_value);
                    try
                    {
                        __Global.CopyBufferOCI( str, point, (uint)l );
                    }
                    finally
                    {
                        __Global.FreeString( str );
                    }
                    Marshal.WriteByte( point, l, 0 );
                    SetNull( _index, false );
                }
            }
            else
            {
                SetNull( _index, true );
            }
        }

        /// <summary>
        /// Writes a 4-byte integer into slot _index and marks it non-null.
        /// </summary>
        public void SetInteger( Int32 _index, Int32 _value )
        {
            IntPtr point;
            point = FValue + _index * FValueSize;
            Marshal.WriteInt32( point, _value );
            SetNull( _index, false );
        }

        /// <summary>
        /// Writes a 2-byte integer, matching the 2-byte slots allocBuffer gives dtWord.
        /// </summary>
        public void SetSmallInt( Int32 _index, Int16 _value )
        {
            IntPtr point;
            point = FValue + _index * FValueSize;
            Marshal.WriteInt16( point, _value );
            SetNull( _index, false );
        }

        /// <summary>
        /// Converts the value into an OCINumber written directly into the slot, which is why
        /// allocBuffer sizes dtInt64 slots at 22 bytes.
        /// </summary>
        public void SetLargeInt( Int32 _index, Int64 _value )
        {
            IntPtr point;
            Int64 lval;
            point = FValue + _index * FValueSize;
            lval = _value;
            __Global.checkError( __Global.OCINumberFromInt( FOwner.hError, ref lval,
            (uint)sizeof( Int64 ), (uint)OCIEnum.OCI_NUMBER_SIGNED, point ), FOwner.hError,FOwner.FConnection.FIsUnicode  );
            SetNull( _index, false );
        }

        /// <summary>
        /// Stores the raw 8 bits of the double, matching the 8-byte dtFloat slot.
        /// </summary>
        public void SetFloat( Int32 _index, double _value )
        {
            IntPtr point;
            point = FValue + _index * FValueSize;
            Marshal.WriteInt64( point, BitConverter.DoubleToInt64Bits( _value ) );
            SetNull( _index, false );
        }

        /// <summary>
        /// Encodes the value in OCI's 7-byte date layout: century and year-in-century each offset
        /// by 100, then month and day, then hour, minute and second each plus 1. For example, hour
        /// 13 is stored as 14 and minute 0 as 1. Milliseconds are dropped.
        /// </summary>
        public void SetDatTime( Int32 _index, DateTime _value )
        {
            Byte[] oci_date = null;
            UInt16 yy, mm, dd, hh, nn, ss, zz;
            IntPtr ptr = FValue + _index * FValueSize;
            RTL.__Global.SetLength<Byte>( ref oci_date, 8 );
            RTL.__Global.DecodeDate( _value, out yy, out mm, out dd );
            RTL.__Global.DecodeTime( _value, out hh, out nn, out ss, out zz );
            oci_date[0] = (Byte)( yy / 100 + 100 );
            oci_date[1] = (Byte)( yy % 100 + 100 );
            oci_date[2] = (Byte)mm;
            oci_date[3] = (Byte)dd;
            oci_date[4] = (Byte)( hh + 1 );
            oci_date[5] = (Byte)( nn + 1 );
            oci_date[6] = (Byte)( ss + 1 );
            Marshal.Copy( oci_date, 0, ptr, 7 );
            SetNull( _index, false );
        }

        /// <summary>
        /// Stores the flag as an Int32 of 1 or 0, so the slot must be at least 4 bytes wide.
        /// </summary>
        public void SetBoolean( Int32 _index, Boolean _value )
        {
            IntPtr point;
            Int32 val;
            point = FValue + _index * FValueSize;

            val = _value ? 1 : 0;
            Marshal.WriteInt32( point, val );
            SetNull( _index, false );
        }

        /// <summary>
        /// The indicator array is addressed with its own stride, FIndicatorSize; a geometry row's
        /// slot holds a pointer to its indicator structure, whose first field is the atomic flag.
        /// </summary>
        public void SetNull( Int32 _index, Boolean _value )
        {
            IntPtr point;
            long val;
            if ( _value )
            {
                // A null indicator of -1 is written first. The value slot is then cleared only for
                // the types listed below, so dtWord and dtInt64 slots keep their old bytes.
                point = FIndicator + _index * FIndicatorSize;
                if ( FOCIDataType == TDataType.dtCLRudt )
                    point = Marshal.ReadIntPtr( point );
                val = -1;
                Marshal.WriteInt16( point, (Int16)val );
                val = 0;
                point = FValue + _index * FValueSize;

                switch ( FOCIDataType )
                {
                    case TDataType.dtInt32:
                    {
                        Marshal.WriteInt32( point, (Int32)val );
                        break;
                    }
                    case TDataType.dtFloat:
                    {
                        Marshal.WriteInt64( point, val );
                        break;
                    }
                    case TDataType.dtString:
                    {
                        Marshal.WriteByte( point, (Byte)val );
                        break;
                    }
                    case TDataType.dtWideString:
                    {
                        Marshal.WriteInt16( point, (Int16)val );
                        break;
                    }
                    case TDataType.dtDateTime:
                    {
                        // Date slots are zeroed over their whole 7-byte width rather than by a
                        // single write.
                        __Global.FillBufOCI( point, FValueSize, 0 );
                        break;
                    }
                    case TDataType.dtOraClob:
                    case TDataType.dtOraBlob:
                    case TDataType.dtVariant:
                    case TDataType.dtCLRudt:
                        break;
                }
            }
            else
            {
                // Clearing the flag to 0 marks the slot as holding a value; every Set method calls
                // this after writing.
                point = FIndicator + _index * FIndicatorSize;
                if ( FOCIDataType == TDataType.dtCLRudt )
                    point = Marshal.ReadIntPtr( point );
                val = 0;
                Marshal.WriteInt16( point, (Int16)val );
            }
        }
        /// <summary>
        /// Fills one row's geometry and its parallel indicator structure; a value that is not a
        /// DRAROVEL_SdoGeometry is ignored and leaves the row as it was.
        /// </summary>
        public void SetObject( Int32 _index, Object _value )
        {
                // Fills geometry slot _index, which must already point at structures built by
                // allocBuffer.
                DRAROVEL_SdoGeometry geo;
                IntPtr buf;
                IntPtr ind;
                long l;
                double d;
                Int32 size= 0 ;
                sdo_geometry_type geo_struct;
                sdo_geometry_ind geo_ind;
                OCINumber num = new OCINumber() ;
                if ( !( _value is DRAROVEL_SdoGeometry ))
                    return;

                buf = Marshal.ReadIntPtr( FValue + _index * FValueSize );
                geo_struct = (sdo_geometry_type)Marshal.PtrToStructure( buf, typeof ( sdo_geometry_type ) );
                ind = Marshal.ReadIntPtr( FIndicator + _index * FIndicatorSize );
                geo_ind = (sdo_geometry_ind)Marshal.PtrToStructure( ind, typeof( sdo_geometry_ind ) );
                geo = (DRAROVEL_SdoGeometry)_value;

                // The object itself is marked present, and gtype always carries a value.
                geo_ind._atomic = 0;
                //set gtype
                geo_ind.sdo_gtype = 0;
                //set srid
                if ( geo.Srid > 0 )
                {
                    geo_ind.sdo_srid = 0;
                    l = geo.Srid;
                    __Global.checkError( __Global.OCINumberFromInt( FOwner.hError, ref l,
                    (uint)sizeof( Int32 ), (uint)OCIEnum.OCI_NUMBER_SIGNED, __Global.PtrToBufferOCI( geo_struct.sdo_srid.buf, 0 ) ), FOwner.hError,FOwner.FConnection.FIsUnicode  );
                }
                else
                {
                    geo_ind.sdo_srid = -1;
                }
                //set point and elements arrays
                if ( geo.HasPoint )
                {
                    // Point form: the point is present and both collections are marked null.
                    geo_ind.sdo_point._atomic = 0;
                    geo_ind.sdo_point.x = 0;
                    geo_ind.sdo_point.y = 0;
                    geo_ind.sdo_point.z = 0;
                    geo_ind.sdo_elem_info = -1;
                    geo_ind.sdo_ordinates = -1;

                    d = geo.Point.X;
                    __Global.checkError( __Global.OCINumberFromReal( FOwner.hError, ref d, (uint)sizeof( Double ), __Global.PtrToBufferOCI( geo_struct.sdo_point.x.buf, 0 ) ), FOwner.hError,FOwner.FConnection.FIsUnicode  );
                    d = geo.Point.Y;
                    __Global.checkError( __Global.OCINumberFromReal( FOwner.hError, ref d, (uint)sizeof( Double ), __Global.PtrToBufferOCI( geo_struct.sdo_point.y.buf, 0 ) ), FOwner.hError,FOwner.FConnection.FIsUnicode  );
                    // GType / 1000 gives the dimension. For example, 2001 / 1000 = 2, so z is
                    // marked null, while 3001 / 1000 = 3, so z is converted and marked present.
                    if ( geo.GType / 1000 == 2 )
                    {
                        geo_ind.sdo_point.z = -1;
                    }
                    else
                    {
                        d = geo.Point.Z;
                        __Global.checkError( __Global.OCINumberFromReal( FOwner.hError, ref d, (uint)sizeof( Double ), __Global.PtrToBufferOCI( geo_struct.sdo_point.z.buf, 0 ) ), FOwner.hError,FOwner.FConnection.FIsUnicode  );
                        geo_ind.sdo_point.z = 0;
                    }
                }
                else
                {
                    // Array form: the point is null, and each collection is trimmed by its current
                    // size down to empty before the new elements are appended. This stops a reused
                    // slot from keeping elements from an earlier call.
                    geo_ind.sdo_point._atomic = -1;
                    geo_ind.sdo_elem_info = 0;
                    geo_ind.sdo_ordinates = 0;

                    __Global.checkError( __Global.OCICollSize( FOwner.FConnection.hEnv, FOwner.FConnection.hError,
                    geo_struct.sdo_elem_info, ref size ), FOwner.hError,FOwner.FConnection.FIsUnicode );
                    __Global.checkError( __Global.OCICollTrim( FOwner.FConnection.hEnv, FOwner.FConnection.hError,
                    size, geo_struct.sdo_elem_info ), FOwner.hError,FOwner.FConnection.FIsUnicode );
                    __Global.checkError( __Global.OCICollSize( FOwner.FConnection.hEnv, FOwner.FConnection.hError,
                    geo_struct.sdo_ordinates, ref size ), FOwner.hError,FOwner.FConnection.FIsUnicode );
                    __Global.checkError( __Global.OCICollTrim( FOwner.FConnection.hEnv, FOwner.FConnection.hError,
                    size, geo_struct.sdo_ordinates ), FOwner.hError,FOwner.FConnection.FIsUnicode );

                    // num is reused as scratch for every element, so each append must take its
                    // value before the next conversion overwrites it.
                    for ( Int32 i = 0; i <= geo.ElemInfoLen - 1; i++ )
                    {
                        l = geo.ElemInfo[i];
                        __Global.checkError( __Global.OCINumberFromInt( FOwner.FConnection.hError, ref l,
                        (uint)sizeof( Int32 ), (uint)OCIEnum.OCI_NUMBER_SIGNED, __Global.PtrToBufferOCI( num.buf, 0 ) ), FOwner.hError,FOwner.FConnection.FIsUnicode  );
                        __Global.checkError( __Global.OCICollAppend( FOwner.FConnection.hEnv, FOwner.FConnection.hError,
                        __Global.PtrToBufferOCI( num.buf, 0 ), IntPtr.Zero, geo_struct.sdo_elem_info ), FOwner.hError,FOwner.FConnection.FIsUnicode  );
                    }

                    for ( Int32 i = 0; i <= geo.CoordsLen - 1; i++ )
                    {
                        d = geo.Coords[i];
                        __Global.checkError( __Global.OCINumberFromReal( FOwner.FConnection.hError, ref d,
                        (uint)sizeof( Double ), __Global.PtrToBufferOCI( num.buf, 0 ) ), FOwner.hError,FOwner.FConnection.FIsUnicode  );
                        __Global.checkError( __Global.OCICollAppend( FOwner.FConnection.hEnv, FOwner.FConnection.hError,
                        __Global.PtrToBufferOCI( num.buf, 0 ), IntPtr.Zero, geo_struct.sdo_ordinates ), FOwner.hError,FOwner.FConnection.FIsUnicode  );
                    }
                }
                //set geo-type
                
                    l = geo.GType;
                __Global.checkError( __Global.OCINumberFromInt( FOwner.FConnection.hError, ref l,
                (uint)sizeof( Int32 ), (uint)OCIEnum.OCI_NUMBER_SIGNED, __Global.PtrToBufferOCI( geo_struct.sdo_gtype.buf, 0 ) ), FOwner.hError,FOwner.FConnection.FIsUnicode  );
                
                // Both structures are written back over their per-slot memory so OCI sees the new
                // field values.
                Marshal.StructureToPtr( geo_struct, buf, true );
                Marshal.StructureToPtr( geo_ind, ind, true );
            
        }

        /// <summary>
        /// Only stages the bytes; nothing reaches the database until WriteBlob. A value that is not
        /// a byte array stores null, which WriteBlob treats as empty.
        /// </summary>
        public void SetBlob( Int32 _index, Object _value )
        {
            FBlobData[_index] = _value as Byte[];
        }

        /// <summary>
        /// Pushes the bytes staged for slot _index into that slot's LOB locator. Nothing happens
        /// when the locator is not initialized.
        /// </summary>
        public void WriteBlob( Int32 _index )
        {
            IntPtr oci_lob_locator;
            UInt32 amount;
            UInt32 bytesRead;
            UInt32 bytelen;
            Int32 oci_result = 0;
            oci_lob_locator = Marshal.ReadIntPtr( FValue + _index * FValueSize );
                __Global.checkError( __Global.OCILobLocatorIsInit( FOwner.FConnection.hEnv, FOwner.FConnection.hError,
                oci_lob_locator, ref oci_result ), FOwner.hError,FOwner.FConnection.FIsUnicode  );
                if ( oci_result != 0 )
                {
                    // Trimming to zero first means the LOB ends up holding exactly the staged
                    // bytes; a null or empty array leaves it empty.
                    __Global.checkError( __Global.OCILobTrim( FOwner.FConnection.hSvcCtx, FOwner.hError, oci_lob_locator, 0 ), FOwner.hError, FOwner.FConnection.FIsUnicode  );

                    amount = 1;
                    // bytelen is passed by ref and the whole array is written in one call.
                    bytelen = FBlobData[_index] == null ? 0 : (UInt32)FBlobData[_index].Length;
                    bytesRead = bytelen;
                    if ( bytelen > 0 )
                    {
                        __Global.checkError( __Global.OCILobWrite( FOwner.FConnection.hSvcCtx, FOwner.hError, oci_lob_locator,
                        ref bytelen, amount, __Global.PtrToBufferOCI( FBlobData[_index], 0 ), bytesRead, 0, IntPtr.Zero, IntPtr.Zero, 0, (Byte)OCIEnum.SQLCS_IMPLICIT ), FOwner.hError, FOwner.FConnection.FIsUnicode  );
                    }
                }
            
        }
    };
#pragma warning restore 1591
}
