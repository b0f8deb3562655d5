using System.Reflection;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // Unpacking of the packed cells of an SDE raster block (internal, reached by reflection).
    public class SdeRasterTests
    {
        [Fact]
        public void FourBitCellsOfAnEvenCountComeFromTheirOwnBytes()
        {
            // Two bytes hold four cells, low nibble first; each cell keeps its nibble.
            byte[] buf = { 0x80, 0x08 } ;
            object[] args = { 2, 4, buf, 4 } ;
            typeof( __Global ).GetMethod( "unpackNBits", BindingFlags.NonPublic | BindingFlags.Static ).Invoke( null, args ) ;
            Assert.Equal( new byte[] { 0, 8, 8, 0 }, (byte[])args[ 2 ] ) ;
        }
    }
}
