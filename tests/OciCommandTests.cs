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
            // Built without running a constructor, since only the date decoding is exercised.
            object cmd = FormatterServices.GetUninitializedObject( t ) ;
            // The object's fields were never set, so its finalizer must not run.
            GC.SuppressFinalize( cmd ) ;
            // getOCIDate reads from a pointer, so the 7 bytes go to unmanaged memory.
            IntPtr p = Marshal.AllocHGlobal( 7 ) ;
            try {
                Marshal.Copy( d, 0, p, 7 ) ;
                object v = t.GetMethod( "getOCIDate", BindingFlags.NonPublic | BindingFlags.Instance )
                            .Invoke( cmd, new object[] { p } ) ;
                // Before day zero an OLE date is negative. Treating its time as a signed fraction
                // would move the time backward.
                Assert.Equal( new DateTime( 1899, 12, 29, 6, 30, 15 ), (DateTime)v ) ;
            }
            finally { Marshal.FreeHGlobal( p ) ; }
        }
    }
}
