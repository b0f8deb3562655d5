using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The contour generator fed with a cone: each level is a circle around the apex.
    public class ContourTests
    {
        private class line
        {
            public double Level ;
            public float[] X, Y ;
            public bool Closed { get { return ( X[ 0 ] == X[ X.Length - 1 ] ) && ( Y[ 0 ] == Y[ Y.Length - 1 ] ) ; } }
            public double Length
            {
                get {
                    double l = 0 ;
                    for ( int i = 1 ; i < X.Length ; i++ )
                        l += Math.Sqrt( Math.Pow( X[ i ] - X[ i - 1 ], 2 ) + Math.Pow( Y[ i ] - Y[ i - 1 ], 2 ) ) ;
                    return l ;
                }
            }
        }

        // Contours at levels 5, 10, 15 of a 41 x 41 cone of height 20 and slope 1 around cell
        // (20, 20); cells of columns from _noDataFrom on hold the no-data value.
        private static List<line> cone( int _noDataFrom )
        {
            var res = new List<line>() ;
            var gen = new DRAROVEL_ContourGenerator( 41, 41, ( lv, n, x, y, info ) => {
                res.Add( new line { Level = lv, X = x.Take( n ).ToArray(), Y = y.Take( n ).ToArray() } ) ;
                return false ;
            }, null ) ;
            gen.SetFixedLevels( 3, new double[] { 5, 10, 15 } ) ;
            gen.SetNoData( -9999 ) ;
            for ( int r = 0 ; r < 41 ; r++ ) {
                float[] row = new float[ 41 ] ;
                for ( int c = 0 ; c < 41 ; c++ )
                    row[ c ] = c >= _noDataFrom ? -9999 : (float)( 20 - Math.Sqrt( ( c - 20 ) * ( c - 20 ) + ( r - 20 ) * ( r - 20 ) ) ) ;
                Assert.True( gen.FeedLine( row ) ) ;
            }
            return res ;
        }

        [Fact]
        public void EachLevelOfAConeIsAClosedCircle()
        {
            var lines = cone( 41 ) ;
            Assert.Equal( new double[] { 5, 10, 15 }, lines.Select( l => l.Level ).OrderBy( l => l ) ) ;
            foreach ( var l in lines ) {
                Assert.True( l.Closed ) ;
                double circle = 2 * Math.PI * ( 20 - l.Level ) ;
                Assert.InRange( l.Length, 0.98 * circle, 1.01 * circle ) ;
            }
        }

        [Fact]
        public void NoDataCellsAreSkipped()
        {
            // columns 33.. hold no data: the circle of radius 15 is cut there, the others are whole
            var lines = cone( 33 ) ;
            Assert.Equal( new double[] { 5, 10, 15 }, lines.Select( l => l.Level ).OrderBy( l => l ) ) ;
            var cut = lines.Single( l => l.Level == 5 ) ;
            Assert.False( cut.Closed ) ;
            Assert.InRange( cut.Length, 0.75 * 2 * Math.PI * 15, 0.85 * 2 * Math.PI * 15 ) ;
            Assert.All( lines.Where( l => l.Level > 5 ), l => Assert.True( l.Closed ) ) ;
        }
    }
}
