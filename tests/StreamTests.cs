/*
 * Tests a signed-byte read through the kernel stream wrapper and an offset copy out of the byte
 * buffer type.
 */
using System.IO;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // Typed reads of the kernel's stream wrapper and the byte buffer that shapes read from.
    public class StreamTests
    {
        [Fact]
        public void ASignedByteAbove127ReadsAsNegative()
        {
            using ( var s = new DRAROVEL_BaseStream( new MemoryStream( new byte[] { 0xF0, 0x05 } ) ) ) {
                sbyte v = 0 ;
                // ReadBuffer returns the count of bytes read; 0xF0 as a signed byte is 240 - 256 =
                // -16.
                Assert.Equal( 1, s.ReadBuffer( ref v, 1 ) ) ;
                Assert.Equal( (sbyte)-16, v ) ;
                Assert.Equal( 1, s.ReadBuffer( ref v, 1 ) ) ;
                Assert.Equal( (sbyte)5, v ) ;
            }
        }

        [Fact]
        public void CopyFromAnOffsetStopsAtTheEndOfTheBuffer()
        {
            var bytes = new DRAROVEL_Bytes( new byte[] { 1, 2, 3, 4, 5, 6 }, 0 ) ;
            byte[] dst = new byte[ 8 ] ;
            // Asks for 8 bytes from offset 4 of a 6-byte buffer; only 5 and 6 exist, so the rest
            // of dst stays zero.
            bytes.CopyTo( dst, 0, 4, 8 ) ;
            Assert.Equal( new byte[] { 5, 6, 0, 0, 0, 0, 0, 0 }, dst ) ;
        }
    }
}
