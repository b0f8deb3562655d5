using System;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The layer registry: a layer is created from a path through the registered drivers.
    public class LayerRegistryTests
    {
        [Fact]
        public void APathNoDriverReadsGivesNoLayer()
        {
            Assert.Null( __Global.GisCreateLayer( "", "data.nothing-reads-this" ) );
        }

        [Fact]
        public void APathIsHandedToItsDriverWhichStopsAtTheSignatureCheck()
        {
            // The registry picks the TIFF driver by the extension; the driver's static
            // constructor verifies the maker's signature of the assembly, which this build lacks.
            var e = Assert.Throws<System.Reflection.TargetInvocationException>( () => __Global.GisCreateLayer( "", "map.tif" ) );
            var init = Assert.IsType<TypeInitializationException>( e.InnerException );
            Assert.IsType<InvalidOperationException>( init.InnerException );
            Assert.Contains( "DRAROVEL_LayerTIFF+MetaClass..cctor", init.InnerException.StackTrace );
        }
    }
}
