/*
 * Declares sequential memory layouts for OCI numbers and SDO geometry records, each paired with an
 * Int16 null-indicator struct of matching shape. It also declares a field descriptor that keeps
 * column metadata alongside unmanaged data, indicator and length buffers, which it frees when
 * destroyed.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
    #region OCI Structures
    /// <summary>
    /// Pack = 1 with Size = 22 fixes the struct at exactly 22 bytes with no padding, so it can sit
    /// inline inside the geometry structs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 22)]
    internal struct OCINumber
    {
        /// <summary>
        /// ByValArray marshals the array inline as 22 bytes; the constructor runs only on an
        /// explicit new, so default instances keep buf null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
        internal Byte[] buf;
        public OCINumber()
        {
            buf = new Byte[22];
        }
    };

    internal struct sdo_point_type
    {
        internal OCINumber x;
        internal OCINumber y;
        internal OCINumber z;
    };

    /// <summary>
    /// _atomic flags the whole point object, then one indicator per coordinate, in the same order
    /// as sdo_point_type.
    /// </summary>
    internal struct sdo_point_type_ind
    {
        internal Int16 _atomic;
        internal Int16 x;
        internal Int16 y;
        internal Int16 z;
    };

    internal struct sdo_geometry_type
    {
        internal OCINumber sdo_gtype;
        internal OCINumber sdo_srid;
        internal sdo_point_type sdo_point;
        /// <summary>
        /// Both collections are referenced by pointer rather than stored inline.
        /// </summary>
        internal IntPtr sdo_elem_info;
        internal IntPtr sdo_ordinates;
    };

    internal struct sdo_geometry_ind
    {
        internal Int16 _atomic;
        internal Int16 sdo_gtype;
        internal Int16 sdo_srid;
        internal sdo_point_type_ind sdo_point;
        internal Int16 sdo_elem_info;
        internal Int16 sdo_ordinates;
    };

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class TFieldDesc : DRAROVEL_ObjectDisposable
    {
        protected internal String OCIName;
        protected internal UInt16 OCIType;
        protected internal UInt16 OCIDataSize;
        protected internal UInt16 OCIPrec;
        protected internal SByte OCIScale;
        protected internal String OCITypeName;
        protected internal IntPtr OCIObjectType;

        protected internal Int32 FieldNo;
        protected internal TDataType DataType;
        protected internal TDataType SubDataType;
        protected internal UInt16 Length;
        protected internal UInt16 Size;
        protected internal UInt16 Scale;
        protected internal Boolean Required;
        //handles
        protected internal IntPtr FHandle;
        protected internal IntPtr FData;
        protected internal IntPtr FInd;
        protected internal IntPtr FLen;

        /// <summary>
        /// Each buffer is freed only when assigned, then every pointer is zeroed so a second
        /// destroy frees nothing; FHandle is left untouched.
        /// </summary>
        protected override void doDestroy()
        {
            if (__Global.AssignedPtr(FData))
                Marshal.FreeHGlobal(FData);
            if (__Global.AssignedPtr(FInd))
                Marshal.FreeHGlobal(FInd);
            if (__Global.AssignedPtr(FLen))
                Marshal.FreeHGlobal(FLen);

            FData = IntPtr.Zero;
            FInd = IntPtr.Zero;
            FLen = IntPtr.Zero;

            base.doDestroy();
        }
    };
    #endregion
}
