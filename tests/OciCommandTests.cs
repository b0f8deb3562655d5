/*
 * Tests internal Oracle types of the kernel, which are reached by reflection from the assembly of
 * DRAROVEL_ObjectDisposable. Objects are made with GetUninitializedObject, so no constructor runs,
 * and their finalizers are suppressed. Native buffers are laid out with Marshal by hand and freed
 * in finally blocks.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // Decoding of the values fetched by the Oracle command.
    public class OciCommandTests
    {
        [Fact]
        public void ADateBeforeTheOleDayZeroKeepsItsTimeForward()
        {
            // 1899-12-29 06:30:15 in the 7-byte Oracle DATE layout
            byte[] d = { 118, 199, 12, 29, 7, 31, 16 } ;
            Type t = typeof( DRAROVEL_ObjectDisposable ).Assembly.GetType( "LorlaRel.NDK.TOCI_Command" ) ;
            object cmd = FormatterServices.GetUninitializedObject( t ) ;
            // This object was made without running its constructor, so its finalizer is kept from
            // running on those unset fields.
            GC.SuppressFinalize( cmd ) ;
            // getOCIDate reads from a native pointer, so the bytes are copied into unmanaged
            // memory first.
            IntPtr p = Marshal.AllocHGlobal( 7 ) ;
            try {
                Marshal.Copy( d, 0, p, 7 ) ;
                object v = t.GetMethod( "getOCIDate", BindingFlags.NonPublic | BindingFlags.Instance )
                            .Invoke( cmd, new object[] { p } ) ;
                // The date is one day before the OLE Automation day zero (1899-12-30), and the
                // time of day must still come out as 06:30:15.
                Assert.Equal( new DateTime( 1899, 12, 29, 6, 30, 15 ), (DateTime)v ) ;
            }
            finally { Marshal.FreeHGlobal( p ) ; }
        }

        [Fact]
        public void SetNullOnAGeometryRowMarksItsOwnIndicatorStructure()
        {
            // Geometry rows keep one pointer per row to an indicator structure, as allocBuffer lays them out.
            Type t = typeof( DRAROVEL_ObjectDisposable ).Assembly.GetType( "LorlaRel.NDK.TParamDesc" ) ;
            object prm = FormatterServices.GetUninitializedObject( t ) ;
            GC.SuppressFinalize( prm ) ;
            BindingFlags bf = BindingFlags.NonPublic | BindingFlags.Instance ;
            FieldInfo type = t.GetField( "FOCIDataType", bf ) ;
            // The enum type is not public, so its dtCLRudt member is parsed by name. That marks
            // the parameter as a geometry row.
            type.SetValue( prm, Enum.Parse( type.FieldType, "dtCLRudt" ) ) ;
            // slots is the per-row table of two pointers, and each pointer leads to a separate
            // 16-byte indicator block.
            IntPtr slots = Marshal.AllocHGlobal( 2 * IntPtr.Size ), ind0 = Marshal.AllocHGlobal( 16 ), ind1 = Marshal.AllocHGlobal( 16 ) ;
            try {
                Marshal.WriteIntPtr( slots, ind0 ) ;
                Marshal.WriteIntPtr( slots, IntPtr.Size, ind1 ) ;
                // Row 1's indicator starts at 0, so the -1 checked below can only have come from
                // SetNull.
                Marshal.WriteInt16( ind1, 0 ) ;
                t.GetField( "FIndicator", bf ).SetValue( prm, slots ) ;
                // The per-row stride of the indicator table is one pointer.
                t.GetField( "FIndicatorSize", bf ).SetValue( prm, IntPtr.Size ) ;
                t.GetMethod( "SetNull" ).Invoke( prm, new object[] { 1, true } ) ;
                // Slot 0 still holds its pointer, and row 1's own block holds -1. So SetNull wrote
                // through row 1's pointer and not over the table.
                Assert.Equal( ind0, Marshal.ReadIntPtr( slots ) ) ;
                Assert.Equal( (short)-1, Marshal.ReadInt16( ind1 ) ) ;
            }
            finally { Marshal.FreeHGlobal( slots ) ; Marshal.FreeHGlobal( ind0 ) ; Marshal.FreeHGlobal( ind1 ) ; }
        }

        [Fact]
        public void CloseDropsTheTypeDescriptorsOfItsSession()
        {
            Type t = typeof( DRAROVEL_ObjectDisposable ).Assembly.GetType( "LorlaRel.NDK.TOCI_Connection" ) ;
            // The true argument lets Activator use a non-public constructor.
            DRAROVEL_AnyConnection conn = (DRAROVEL_AnyConnection)Activator.CreateInstance( t, true ) ;
            BindingFlags bf = BindingFlags.NonPublic | BindingFlags.Instance ;
            DRAROVEL_StringList tdo = (DRAROVEL_StringList)t.GetField( "FTDOList", bf ).GetValue( conn ) ;
            // This adds one cached type descriptor entry to the list that Close is expected to
            // empty.
            tdo.AddObject( "MDSYS.SDO_GEOMETRY", new IntPtr( 1 ) ) ;
            // The connection is flagged as connected so that Close acts on an open session.
            t.GetField( "FConnected", bf ).SetValue( conn, true ) ;
            conn.Close() ;
            Assert.Equal( 0, tdo.Count ) ;
        }
    }
}
