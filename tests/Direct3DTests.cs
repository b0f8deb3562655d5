using System;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The Direct3D helpers that the 3D viewer builds its lights and materials from.
    public class Direct3DTests
    {
        [Fact]
        public void DirectXColorKeepsEachChannelInPlace()
        {
            SharpDX.Color4 c = LorlaRel.D3D.__Global.GetDirectXColor( 0.4f, 0.1f, 0.2f, 0.3f );
            Assert.Equal( 0.1f, c.Red );
            Assert.Equal( 0.2f, c.Green );
            Assert.Equal( 0.3f, c.Blue );
            Assert.Equal( 0.4f, c.Alpha );
        }
    }
}
