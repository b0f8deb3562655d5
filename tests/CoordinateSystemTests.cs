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
            Assert.Equal( 14.0700, q.X, 4 );
            Assert.Equal( 55.5556, q.Y, 4 );

            DRAROVEL_Point back = wgs.FromCS( paris, q );
            Assert.Equal( 15.0, back.X, 6 );
            Assert.Equal( 50.0, back.Y, 6 );
        }

        [Fact]
        public void ProjectedSystemsStopAtTheAssemblyCheckOfTheProjectionList()
        {
            // Building the list of projection methods initialises classes whose static
            // constructors verify the maker's signing key; an unsigned build fails there.
            Assert.Throws<TypeInitializationException>( () => DRAROVEL_CSFactory.ByEPSG( 32601 ) );
        }

        [Fact]
        public void CataloguedDatumShiftsWgs84ToOsgb36AndBack()
        {
            // EPSG:1195 (OSGB36 to WGS 84 (1)); reference values from the same geocentric shift.
            DRAROVEL_CSCoordinateSystem wgs = DRAROVEL_CSFactory.ByEPSG( 4326 );
            DRAROVEL_CSCoordinateSystem osgb = DRAROVEL_CSFactory.ByEPSG( 4277 );

            DRAROVEL_Point q = osgb.FromCS( wgs, new DRAROVEL_Point { X = -1.5, Y = 52 } );
            Assert.Equal( -1.4985271077, q.X, 1e-7 );
            Assert.Equal( 51.9996081549, q.Y, 1e-7 );

            DRAROVEL_Point back = wgs.FromCS( osgb, q );
            Assert.Equal( -1.5, back.X, 1e-7 );
            Assert.Equal( 52.0, back.Y, 1e-7 );
        }

        [Theory]
        [InlineData( 4314, 10.0, 50.0, 10.0011862650, 50.0011428654 )]     // 9606 position vector
        [InlineData( 4313, 4.5, 50.8, 4.4987314360, 50.8005465169 )]       // 9607 coordinate frame
        [InlineData( 4289, 5.4, 52.1, 5.4004373907, 52.1009818081 )]       // 9636 Molodensky-Badekas
        [InlineData( 4600, -63.05, 18.22, -63.0512222222, 18.2250000000 )] // 9619 geographic offsets
        public void EachTransformationMethodShiftsWithTheEpsgSignConvention(
            int _epsg, double _lon, double _lat, double _x, double _y )
        {
            DRAROVEL_CSCoordinateSystem wgs = DRAROVEL_CSFactory.ByEPSG( 4326 );
            DRAROVEL_Point q = DRAROVEL_CSFactory.ByEPSG( _epsg ).FromCS(
                wgs, new DRAROVEL_Point { X = _lon, Y = _lat } );
            Assert.Equal( _x, q.X, 1e-7 );
            Assert.Equal( _y, q.Y, 1e-7 );
        }

        [Theory]
        [InlineData( "urn:ogc:def:crs:EPSG::4277", 4277 )]
        [InlineData( "http://www.opengis.net/def/crs/EPSG/0/4230", 4230 )]
        public void UrnAndOgcUrlFormsGiveTheCatalogedSystem( string _text, int _epsg )
        {
            Assert.Equal( _epsg, DRAROVEL_CSFactory.ByWKT( _text ).EPSG );
        }

        [Fact]
        public void EsriDatumNameGivesItsCataloguedGeographicSystem()
        {
            // AGD66 by its ESRI datum name on the Australian ellipsoid, whose own datum is 6003.
            DRAROVEL_CSCoordinateSystem cs = DRAROVEL_CSFactory.ByWKT(
                "GEOGCS[\"GCS_X\",DATUM[\"Australian_1966\",SPHEROID[\"Australian\",6378160.0,298.25]]," +
                "PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]]" );
            Assert.Equal( 4202, cs.EPSG );
        }

        [Fact]
        public void SphericalMercatorGivesWebMercatorCoordinates()
        {
            // EPSG:3857 of lon 10, lat 50; the projection takes and gives radians.
            DRAROVEL_CSProjAbstract proj = new DRAROVEL_CSProjMercator_1SP_Spherical( -1, "" );
            DRAROVEL_Point p = proj.Project( new DRAROVEL_Point( 10 * Math.PI / 180, 50 * Math.PI / 180 ) );
            Assert.Equal( 1113194.9079, p.X, 4 );
            Assert.Equal( 6446275.8410, p.Y, 4 );
        }

        [Fact]
        public void TransverseMercatorGivesUtmCoordinatesAndInverts()
        {
            // UTM zone 32N (central meridian 9, scale 0.9996, false easting 500000) on WGS 84.
            DRAROVEL_CSProjAbstract proj = new DRAROVEL_CSProjTransverseMercator( -1, "" );
            DRAROVEL_CSProjParameters pa = proj.Parameters;
            pa.CentralMeridian = 9 * Math.PI / 180;
            pa.LatitudeOfOrigin = 0;
            pa.ScaleFactor = 0.9996;
            pa.FalseEasting = 500000;
            pa.FalseNorthing = 0;
            proj.Parameters = pa;

            DRAROVEL_Point p = proj.Project( new DRAROVEL_Point( 10 * Math.PI / 180, 50 * Math.PI / 180 ) );
            Assert.Equal( 571666.4475, p.X, 4 );
            Assert.Equal( 5539109.8153, p.Y, 4 );

            DRAROVEL_Point g = proj.Unproject( p );
            Assert.Equal( 10.0, g.X * 180 / Math.PI, 9 );
            Assert.Equal( 50.0, g.Y * 180 / Math.PI, 9 );
        }

        [Fact]
        public void ResourceLoaderGivesTheCsAndErrorTextsTheirText()
        {
            // Texts that the projected systems, the DEM and the viewer's errors read.
            Assert.NotEmpty( __Global._rsrc( ref __Global.GIS_RS_CS_PROJCS_WKT ) );
            Assert.NotEmpty( __Global._rsrc( ref __Global.GIS_RS_CS_GENERIC_UTM_WKT_NORTH ) );
            Assert.NotEmpty( __Global._rsrc( ref __Global.GIS_RS_ERR_3D_D3D ) );
            Assert.NotEmpty( __Global._rsrc( ref __Global.GIS_RS_ERR_BUSYPREPARE_MSG ) );
        }

        [Fact]
        public void WinkelTripelAveragesAitoffWithTheCosineOfItsParallel()
        {
            // On the equator Aitoff gives x = lambda, so Winkel Tripel gives
            // x = R * lambda * (1 + cos phi1) / 2 (sphere of 6371000 m, default phi1).
            DRAROVEL_CSProjAbstract proj = new DRAROVEL_CSProjWinkelTripel( -1, "" );
            proj.Datum = __Global.CSDatumList().ByEPSG( 6035 );
            double phi1 = proj.Parameters.StandardParallel_1;
            DRAROVEL_Point p = proj.Project( new DRAROVEL_Point( 1.0, 0 ) );
            Assert.Equal( 6371000 * ( 1 + Math.Cos( phi1 ) ) / 2, p.X, 3 );
        }

        [Fact]
        public void SphericalStereographicInvertsAPointBeyondAQuarterCircle()
        {
            // Equatorial aspect on a sphere: lon 120, lat 10 lies more than 90 degrees from the
            // centre, inside the validity area.
            DRAROVEL_CSProjAbstract proj = new DRAROVEL_CSProjStereographic( -1, "" );
            proj.Datum = __Global.CSDatumList().ByEPSG( 6035 );
            DRAROVEL_Point g = proj.Unproject( proj.Project( new DRAROVEL_Point( 120 * Math.PI / 180, 10 * Math.PI / 180 ) ) );
            Assert.Equal( 0, proj.Error );
            Assert.Equal( 120.0, g.X * 180 / Math.PI, 9 );
            Assert.Equal( 10.0, g.Y * 180 / Math.PI, 9 );
        }

        [Fact]
        public void KrovakWithAnAxisScaleInverts()
        {
            // An X axis scale of 2: the inverse must divide it out again.
            DRAROVEL_CSProjAbstract proj = new DRAROVEL_CSProjKrovak( -1, "" );
            DRAROVEL_CSProjParameters pa = proj.Parameters;
            pa.LatitudeOfCenter = 49.5 * Math.PI / 180;
            pa.LongitudeOfCenter = 24.8333333333 * Math.PI / 180;
            pa.ScaleFactor = 0.9999;
            pa.XScale = 2;
            proj.Parameters = pa;
            DRAROVEL_Point g = proj.Unproject( proj.Project( new DRAROVEL_Point( 16 * Math.PI / 180, 50 * Math.PI / 180 ) ) );
            Assert.Equal( 16.0, g.X * 180 / Math.PI, 9 );
            Assert.Equal( 50.0, g.Y * 180 / Math.PI, 9 );
        }

        [Fact]
        public void EllipsoidalObliqueLambertAzimuthalEqualAreaInverts()
        {
            // Oblique aspect on the default ellipsoid, centred at lat 52, lon 10 (as EPSG:3035).
            DRAROVEL_CSProjAbstract proj = new DRAROVEL_CSProjLambertAzimuthalEqualArea( -1, "" );
            DRAROVEL_CSProjParameters pa = proj.Parameters;
            pa.CentralMeridian = 10 * Math.PI / 180;
            pa.LatitudeOfOrigin = 52 * Math.PI / 180;
            proj.Parameters = pa;
            DRAROVEL_Point g = proj.Unproject( proj.Project( new DRAROVEL_Point( 20 * Math.PI / 180, 45 * Math.PI / 180 ) ) );
            // The authalic latitude series is good to about 1e-9 degree.
            Assert.Equal( 20.0, g.X * 180 / Math.PI, 7 );
            Assert.Equal( 45.0, g.Y * 180 / Math.PI, 7 );
        }

        [Fact]
        public void CentreFormOfHotineObliqueMercatorKeepsItsAzimuth()
        {
            // On a sphere the centre line, a great circle through the centre at the azimuth,
            // keeps its length (scale 1): a point 10 degrees along it lies R * 10 degrees from
            // the centre, which maps to the false origin.
            double az = 75 * Math.PI / 180, lon0 = 10 * Math.PI / 180, lat0 = 46 * Math.PI / 180;
            double s = 10 * Math.PI / 180;
            DRAROVEL_CSProjAbstract proj = new DRAROVEL_CSProjHotineObliqueMercatorAzimuthCenter( -1, "" );
            DRAROVEL_CSProjParameters pa = proj.Parameters;
            pa.LongitudeOfCenter = lon0;
            pa.LatitudeOfCenter = lat0;
            pa.Azimuth = az;
            pa.ScaleFactor = 1;
            pa.FalseEasting = 600000;
            pa.FalseNorthing = 200000;
            proj.Parameters = pa;
            proj.Datum = __Global.CSDatumList().ByEPSG( 6035 );

            double lat = Math.Asin( Math.Sin( lat0 ) * Math.Cos( s ) + Math.Cos( lat0 ) * Math.Sin( s ) * Math.Cos( az ) );
            double lon = lon0 + Math.Atan2( Math.Sin( az ) * Math.Sin( s ) * Math.Cos( lat0 ),
                                            Math.Cos( s ) - Math.Sin( lat0 ) * Math.Sin( lat ) );
            DRAROVEL_Point c = proj.Project( new DRAROVEL_Point( lon0, lat0 ) );
            DRAROVEL_Point p = proj.Project( new DRAROVEL_Point( lon, lat ) );
            Assert.Equal( 600000, c.X, 3 );
            Assert.Equal( 200000, c.Y, 3 );
            Assert.Equal( 6371000 * s, Math.Sqrt( ( p.X - c.X ) * ( p.X - c.X ) + ( p.Y - c.Y ) * ( p.Y - c.Y ) ), 3 );
        }

        [Fact]
        public void EckertIVKeepsAPointWhoseIterationEndsOnTheSixthStep()
        {
            // At lat 89.9895 Newton's method converges on its last allowed step; the point is not
            // a pole and must invert to its own latitude.
            DRAROVEL_CSProjAbstract proj = new DRAROVEL_CSProjEckert_IV( -1, "" );
            proj.Datum = __Global.CSDatumList().ByEPSG( 6035 );
            DRAROVEL_Point g = proj.Unproject( proj.Project( new DRAROVEL_Point( 1.0, 89.9895 * Math.PI / 180 ) ) );
            Assert.Equal( 89.9895, g.Y * 180 / Math.PI, 6 );
        }

        // A list with nothing registered, for the list's own indexes.
        class PlainList : DRAROVEL_CSAbstractList
        {
            public override void Init() { }
        }

        [Fact]
        public void FixDropsTheOldWktKeyOfTheEntry()
        {
            // Fix renames the entry: its old name must no longer find it.
            PlainList list = new PlainList();
            DRAROVEL_CSAbstract entry = list.Add( new DRAROVEL_CSAbstract( 123, "OLD_NAME" ) );
            Assert.Same( entry, list.Fix( new DRAROVEL_CSAbstract( 123, "NEW_NAME" ) ) );
            Assert.Same( entry, list.ByWKT( "NEW_NAME" ) );
            Assert.Null( list.ByWKT( "OLD_NAME" ) );
        }

        [Fact]
        public void AddRejectedForItsCodeLeavesNoWktKey()
        {
            // The code is taken, so the new entry is refused and its name must find nothing.
            PlainList list = new PlainList();
            list.Add( new DRAROVEL_CSAbstract( 123, "FIRST" ) );
            Assert.ThrowsAny<Exception>( () => list.Add( new DRAROVEL_CSAbstract( 123, "SECOND" ) ) );
            Assert.Null( list.ByWKT( "SECOND" ) );
        }
    }
}
