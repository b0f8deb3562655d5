using System;
using System.Collections.Generic;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The projected runs written from the EPSG dataset. A projected system stops at the assembly
    // check of the projection list, so the rows are read as the list's own Init gives them to Add,
    // and their parameters go to a projection made directly.
    public class ProjectedRowTests
    {
        class RowsOfInit : DRAROVEL_CSProjectedCoordinateSystemList
        {
            public Dictionary<int, Tuple<int, int, DRAROVEL_CSProjParameters>> Rows =
                new Dictionary<int, Tuple<int, int, DRAROVEL_CSProjParameters>>();

            public override DRAROVEL_CSProjectedCoordinateSystem Add( int _epsg, string _wkt,
                int _geogcs, int _units, int _projection, DRAROVEL_CSProjParameters _parameters,
                bool _reversed, int _area )
            {
                Rows[ _epsg ] = Tuple.Create( _geogcs, _units, _parameters );
                return null;
            }

            public override void AddAlias( int _epsg, string _wkt, int _master ) { }
        }

        [Fact]
        public void UsFootRowProjectsTheDatasetExample()
        {
            // NAD27 / Texas South Central (32040): lon 96W, lat 28.5N is E 2963503.91,
            // N 254759.80 US survey feet in the EPSG dataset's worked example.
            Tuple<int, int, DRAROVEL_CSProjParameters> row = new RowsOfInit().Rows[ 32040 ];
            DRAROVEL_CSProjAbstract proj = new DRAROVEL_CSProjLambertConformalConic( -1, "" );
            proj.Parameters = row.Item3;
            proj.Datum = __Global.CSGeographicCoordinateSystemList().ByEPSG( row.Item1 ).Datum;
            double ft = __Global.CSUnitsList().ByEPSG( row.Item2 ).Factor;

            DRAROVEL_Point p = proj.Project( new DRAROVEL_Point( -96 * Math.PI / 180, 28.5 * Math.PI / 180 ) );
            Assert.Equal( 2963503.91, p.X / ft, 2 );
            Assert.Equal( 254759.80, p.Y / ft, 2 );
        }

        [Fact]
        public void AzimuthFormOfHotineObliqueMercatorProjects()
        {
            // NAD83 / Michigan Oblique Mercator (3078): lon 84W, lat 45N is E 657465.3149,
            // N 496197.1016 m (PROJ). The two-point form's checks must not stop the azimuth form.
            Tuple<int, int, DRAROVEL_CSProjParameters> row = new RowsOfInit().Rows[ 3078 ];
            DRAROVEL_CSProjAbstract proj = new DRAROVEL_CSProjHotineObliqueMercatorAzimuthNaturalOrigin( -1, "" );
            proj.Parameters = row.Item3;
            proj.Datum = __Global.CSGeographicCoordinateSystemList().ByEPSG( row.Item1 ).Datum;

            DRAROVEL_Point p = proj.Project( new DRAROVEL_Point( -84 * Math.PI / 180, 45 * Math.PI / 180 ) );
            Assert.Equal( 657465.3149, p.X, 2 );
            Assert.Equal( 496197.1016, p.Y, 2 );
        }
    }
}
