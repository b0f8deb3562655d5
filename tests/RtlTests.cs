/*
 * Checks the RTL helpers on fixed inputs: Delphi-style Format, float formatting and parsing under
 * the shared DecimalSeparator, zero-based Pos and Copy, integer parsing and rounding.
 */
using System;
using Xunit;
using Rtl = LorlaRel.RTL.__Global;

namespace LorlaRel.NDK.Tests
{
    // The runtime rules that formatting and parsing of the whole kernel rest on.
    public class RtlTests
    {
        [Fact]
        public void FormatFollowsDelphiSpecifiers()
        {
            Assert.Equal( "Shape (*.shp, *.SHP)",
                          Rtl.Format( "%s (*.%s, *.%s)", new object[] { "Shape", "shp", "SHP" } ) );
            // %4d pads 42 on the left to four places, %.4d pads 7 with zeros, %x gives FF in
            // capitals, %-3s pads on the right and %% is a literal percent.
            Assert.Equal( "[  42|0007|FF|x  |100%]",
                          Rtl.Format( "[%4d|%.4d|%x|%-3s|%d%%]", new object[] { 42, 7, 255, "x", 100 } ) );
            // The n: prefix picks the argument by index, so the order can differ from the argument
            // list.
            Assert.Equal( "b-a", Rtl.Format( "%1:s-%0:s", new object[] { "a", "b" } ) );
        }

        [Fact]
        public void FormatRaisesWhenAnArgumentIsMissingOrUnfit()
        {
            Assert.Throws<LorlaRel.RTL.EConvertError>( () => Rtl.Format( "%s and %s", new object[] { "one" } ) );
            Assert.Throws<LorlaRel.RTL.EConvertError>( () => Rtl.Format( "%d", new object[] { "text" } ) );
        }

        [Fact]
        public void FloatsUseTheCurrentDecimalSeparator()
        {
            string old = Rtl.DecimalSeparator;
            // DecimalSeparator is global state read by Format and StrToFloat, so it is put back in
            // finally for the other tests.
            try {
                Rtl.DecimalSeparator = ",";
                Assert.Equal( "3,14", Rtl.Format( "%.2f", new object[] { 3.14159 } ) );
                Assert.Equal( 2.5, Rtl.StrToFloat( "2,5" ) );
                Rtl.DecimalSeparator = ".";
                Assert.Equal( "3.1", Rtl.Format( "%.1f", new object[] { 3.14159 } ) );
                Assert.Equal( 2.5, Rtl.StrToFloat( "2.5" ) );
            }
            finally { Rtl.DecimalSeparator = old; }
        }

        [Fact]
        public void PositionsAreZeroBasedAndCopyClamps()
        {
            Assert.Equal( 0, Rtl.StringFirst() );
            Assert.Equal( 2, Rtl.Pos( "c", "abcabc" ) );
            // A string that is not found gives StringFirst() - 1, which is -1 because positions
            // start at 0.
            Assert.Equal( Rtl.StringFirst() - 1, Rtl.Pos( "z", "abc" ) );
            Assert.Equal( "cd", Rtl.Copy( "abcd", 2, 255 ) );
            Assert.Equal( "", Rtl.Copy( "abcd", 9, 1 ) );
        }

        [Fact]
        public void IntegersParseDecimalAndHexAndRejectTheRest()
        {
            Assert.Equal( 255, Rtl.StrToInt( "$FF" ) );
            Assert.Equal( -12, Rtl.StrToInt( " -12" ) );
            Assert.Throws<LorlaRel.RTL.EConvertError>( () => Rtl.StrToInt( "12a" ) );
            Assert.Equal( 7, Rtl.StrToIntDef( "x", 7 ) );
        }

        [Fact]
        public void RoundGoesToEvenAndTruncTowardsZero()
        {
            // Halves go to the even neighbour: 2.5 to 2 and 3.5 to 4.
            Assert.Equal( 2, Rtl.Round( 2.5 ) );
            Assert.Equal( 4, Rtl.Round( 3.5 ) );
            Assert.Equal( -2, Rtl.Round( -2.5 ) );
            Assert.Equal( -2, Rtl.Trunc( -2.7 ) );
        }
    }
}
