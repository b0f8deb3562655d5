using System;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // Subfields of ISO 8211 (DDF) records, as read by the SDTS layers.
    public class DdfTests
    {
        [Fact]
        public void AOneByteSignedBinarySubfieldKeepsItsSign()
        {
            var sf = new DRAROVEL_DDFSubfieldDefn( null );
            Assert.True( sf.SetFormat( "b21" ) );
            int used = 0;
            Assert.Equal( -2, sf.GetIntData( new byte[] { 0xFE }, 1, ref used ) );
            Assert.Equal( -2.0, sf.GetFloatData( new byte[] { 0xFE }, 1, ref used ) );
        }
    }
}
