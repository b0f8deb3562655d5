using System;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // Coordinate systems from the EPSG tables of the kernel, and conversions between them.
    public class CoordinateSystemTests
    {
        [Fact]
        public void GeographicSystemsConvertThroughPrimeMeridianAndUnits()
        {
            DRAROVEL_CSCoordinateSystem wgs = DRAROVEL_CSFactory.ByEPSG( 4326 );
            DRAROVEL_CSCoordinateSystem paris = DRAROVEL_CSFactory.ByEPSG( 4807 );   // Paris meridian, grads
            Assert.Equal( 4326, wgs.EPSG );
            Assert.Equal( 4807, paris.EPSG );

            DRAROVEL_Point p = new DRAROVEL_Point { X = 15, Y = 50 };
            DRAROVEL_Point q = paris.FromCS( wgs, p );
            Assert.Equal( 14.0697, q.X, 4 );
            Assert.Equal( 55.5556, q.Y, 4 );

            DRAROVEL_Point back = wgs.FromCS( paris, q );
            Assert.Equal( 15.0, back.X, 9 );
            Assert.Equal( 50.0, back.Y, 9 );
        }

        [Fact]
        public void ProjectedSystemsStopAtTheAssemblyCheckOfTheProjectionList()
        {
            // Building the list of projection methods initialises classes whose static
            // constructors verify the maker's signing key; an unsigned build fails there.
            Assert.Throws<TypeInitializationException>( () => DRAROVEL_CSFactory.ByEPSG( 32601 ) );
        }
    }
}
