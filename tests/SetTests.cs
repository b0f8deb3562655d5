/*
 * Checks two operators of the public set type. The >= operator is tested as a superset test in
 * both directions. The * operator is tested as an intersection whose result must not hold member
 * 20.
 */
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The set type of the public API.
    public class SetTests
    {
        [Fact]
        public void SupersetHoldsWhenTheRightSetIsContainedInTheLeft()
        {
            PublicAPI.Set<int> ab = PublicAPI.Set<int>.FromData( 1, 2 );
            PublicAPI.Set<int> a  = PublicAPI.Set<int>.FromData( 1 );
            // {1,2} >= {1} holds, but {1} >= {1,2} fails because {1} lacks 2.
            Assert.True( ab >= a );
            Assert.False( a >= ab );
        }

        [Fact]
        public void IntersectionWithAShorterSetDropsTheMembersBeyondIt()
        {
            // {20} takes three bytes, {1} one.
            PublicAPI.Set<int> r = PublicAPI.Set<int>.FromData( 20 ) * PublicAPI.Set<int>.FromData( 1 );
            Assert.False( r.Get( 20 ) );
        }
    }
}
