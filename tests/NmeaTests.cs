/*
 * Feeds NMEA sentences, whole or in pieces, into a GPS control through its text handler and checks
 * the readings derived from them. Latitude and longitude come out in radians, beside altitude,
 * satellite count, precision, speed and course. The checks also pin two order rules: RMC position
 * and GSA precision hold only until a GGA arrives. They also pin the values given for empty
 * fields.
 */
using System;
using System.Windows.Forms;
using Xunit;
using LorlaRel.NDK.WinForms;

namespace LorlaRel.NDK.Tests
{
    // The GPS control's readings, fed through the port's text handler as a receiver sends them.
    public class NmeaTests
    {
        const string GGA = "$GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*47\r\n";
        const string RMC = "$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*6A\r\n";
        const string VTG = "$GPVTG,054.7,T,034.4,M,005.5,N,010.2,K*48\r\n";
        const string GSA = "$GPGSA,A,3,04,05,,09,12,,,24,,,,,2.5,1.3,2.1*39\r\n";

        sealed class Receiver : DRAROVEL_GpsNmea
        {
            /// <summary>
            /// Each chunk goes to rxChar in order, as a port would pass received text, so a
            /// sentence may span chunks.
            /// </summary>
            public Receiver( params string[] _chunks ) { foreach ( string c in _chunks ) rxChar( null, c ); }
        }

        static double Deg( double _rad ) { return _rad * 180 / Math.PI; }

        [Fact]
        public void RealSentencesGivePositionAltitudeSatellitesSpeedAndCourse()
        {
            using ( var gps = new Receiver( GGA, RMC, VTG ) ) {
                // 4807.038 is 48 degrees and 7.038 minutes, 48 + 7.038 / 60 = 48.1173; 01131.000
                // gives 11 + 31 / 60 = 11.5167.
                Assert.Equal( 48.1173, Deg( gps.Latitude ), 4 );
                Assert.Equal( 11.5167, Deg( gps.Longitude ), 4 );
                Assert.Equal( 545.4, gps.Altitude, 6 );
                Assert.Equal( 8, gps.Satellites );
                Assert.Equal( 0.9, gps.PositionPrec, 6 );
                // Speed and course are RMC's 22.4 knots, times 1.852 to 41.4848 km/h, and 84.4,
                // not the 010.2 K and 054.7 of the VTG that follows.
                Assert.Equal( 22.4 * 1.852, gps.Speed, 6 );
                Assert.Equal( 84.4, gps.Course, 6 );
            }
        }

        [Fact]
        public void ASentenceSplitAcrossChunksParsesAndSouthAndWestAreNegative()
        {
            using ( var gps = new Receiver( "$GPGGA,123519,4807.0", "38,S,01131.000,W,1,08,0.9,545.4,M,46.9,M,,*47\r\n" ) ) {
                Assert.Equal( -48.1173, Deg( gps.Latitude ), 4 );
                Assert.Equal( -11.5167, Deg( gps.Longitude ), 4 );
            }
        }

        [Fact]
        public void RmcGivesDateAndPositionOnlyUntilAGgaIsSeen()
        {
            using ( var gps = new Receiver( RMC ) ) {
                Assert.Equal( new DateTime( 1994, 3, 23, 12, 35, 19 ), gps.PositionTime );
                Assert.Equal( 48.1173, Deg( gps.Latitude ), 4 );
            }
            // After a GGA, an RMC with another latitude leaves the GGA position in place.
            using ( var gps = new Receiver( GGA, RMC.Replace( "4807.038", "5213.500" ) ) )
                Assert.Equal( 48.1173, Deg( gps.Latitude ), 4 );
        }

        [Fact]
        public void GsaCountsSatelliteSlotsAndGivesPrecisionOnlyUntilAGgaIsSeen()
        {
            using ( var gps = new Receiver( GSA ) ) {
                // Five of the twelve slots hold a satellite number (04, 05, 09, 12, 24), and the
                // first of the three precision fields, 2.5, is the one taken.
                Assert.Equal( 5, gps.Satellites );
                Assert.Equal( 2.5, gps.PositionPrec, 6 );
            }
            // After a GGA, the GGA's 0.9 stays even though the GSA reports 2.5.
            using ( var gps = new Receiver( GGA, GSA ) )
                Assert.Equal( 0.9, gps.PositionPrec, 6 );
        }

        [Fact]
        public void TheFieldAfterTheLastSeparatorIsKept()
        {
            // The sentence ends in 2.5 and a bare carriage return, with no checksum, and the field
            // after the last comma is still read.
            using ( var gps = new Receiver( "$GPGSA,A,3,04,05,,09,12,,,24,,,,,2.5\r" ) )
                Assert.Equal( 2.5, gps.PositionPrec, 6 );
        }

        [Fact]
        public void EmptyOrUndefinedFieldsGiveTheirSentinels()
        {
            using ( var gps = new Receiver( "$GPGGA,123519,,N,01131.000,E,1,08,,545.4,M,46.9,M,,*47\r\n",
                                            "$GPRMC,123519,A,4807.038,N,01131.000,E,,360.0,230394,003.1,W*6A\r\n" ) ) {
                // The empty GGA latitude gives 0, and the RMC latitude cannot replace it once a
                // GGA is seen; the empty precision gives 99 and the empty speed -1.
                Assert.Equal( 0, gps.Latitude );
                Assert.Equal( 99, gps.PositionPrec );
                Assert.Equal( -1, gps.Speed );
                Assert.Equal( 360, gps.Course );
            }
        }
    }

    // The key events of the scale bar and the north arrow: the Ex handlers run first, and a key
    // they handle goes no further.
    public class ScaleAndNorthArrowKeyTests
    {
        sealed class Scale : DRAROVEL_ControlScale
        {
            /// <summary>
            /// Raises down, press and up in the order a key stroke brings them, through the
            /// protected handlers.
            /// </summary>
            public void Press( Keys _key ) { OnKeyDown( new KeyEventArgs( _key ) ); OnKeyPress( new KeyPressEventArgs( 'a' ) ); OnKeyUp( new KeyEventArgs( _key ) ); }
        }

        sealed class Arrow : DRAROVEL_ControlNorthArrow
        {
            public void Press( Keys _key ) { OnKeyDown( new KeyEventArgs( _key ) ); OnKeyPress( new KeyPressEventArgs( 'a' ) ); OnKeyUp( new KeyEventArgs( _key ) ); }
        }

        [Fact]
        public void TheScaleBarRaisesItsKeyEventsAndAHandledKeyGoesNoFurther()
        {
            string seen = "";
            using ( var c = new Scale() ) {
                c.KeyDownEx  += ( s, e ) => { seen += "D"; e.Handled = true; };
                c.KeyPressEx += ( s, e ) => seen += e.KeyChar;
                c.KeyUpEx    += ( s, e ) => seen += "U";
                c.KeyDown    += ( s, e ) => seen += "d";
                c.KeyUp      += ( s, e ) => seen += "u";
                c.Press( Keys.A );
            }
            // There is no d because the KeyDownEx handler set Handled; the press still arrives,
            // and U before u shows that KeyUpEx runs before KeyUp.
            Assert.Equal( "DaUu", seen );
        }

        [Fact]
        public void TheNorthArrowRaisesItsKeyEventsAndAHandledKeyGoesNoFurther()
        {
            string seen = "";
            using ( var c = new Arrow() ) {
                c.KeyDownEx  += ( s, e ) => { seen += "D"; e.Handled = true; };
                c.KeyPressEx += ( s, e ) => seen += e.KeyChar;
                c.KeyUpEx    += ( s, e ) => seen += "U";
                c.KeyDown    += ( s, e ) => seen += "d";
                c.KeyUp      += ( s, e ) => seen += "u";
                c.Press( Keys.A );
            }
            Assert.Equal( "DaUu", seen );
        }
    }
}
