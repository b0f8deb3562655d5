/*
 * Tests polynomial transforms fitted on ground control points. fit builds an n by n grid of points
 * through a given map, then Prepare fits at a chosen order. The tests check the RMS, the forward
 * and inverse maps at a point off the grid, the error codes, and reloading from a saved file.
 */
using System;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The polynomial transformation fitted on ground control points.
    public class PolynomialTransformTests
    {
        private static DRAROVEL_TransformPolynomial fit( Func<double, double, DRAROVEL_Point> _map, int _n )
        {
            var t = new DRAROVEL_TransformPolynomial() ;
            int uid = 0 ;
            // With _n = 3 this gives 9 points at x = 0, 10, 20 and y = 0, 7, 14, numbered 0 to 8.
            for ( int x = 0 ; x < _n ; x++ )
                for ( int y = 0 ; y < _n ; y++ )
                    t.AddPoint( __Global.GisPoint( x * 10, y * 7 ), _map( x * 10, y * 7 ), uid++ ) ;
            return t ;
        }

        /// <summary>
        /// Checks each coordinate on its own within ±_tol.
        /// </summary>
        private static void assertNear( DRAROVEL_Point _want, DRAROVEL_Point _got, double _tol )
        {
            Assert.InRange( _got.X - _want.X, -_tol, _tol ) ;
            Assert.InRange( _got.Y - _want.Y, -_tol, _tol ) ;
        }

        [Fact]
        public void AnAffineMapIsFittedExactly()
        {
            Func<double, double, DRAROVEL_Point> affine = ( x, y ) => __Global.GisPoint( 2 * x + 0.5 * y + 100, -x + 3 * y - 50 ) ;
            var t = fit( affine, 3 ) ;   // 9 points: least squares
            Assert.True( t.Prepare( DRAROVEL_PolynomialOrder.gisPolynomialOrderFirst ) ) ;
            Assert.Equal( 0, t.Error ) ;
            Assert.InRange( t.RMS, 0, 1e-9 ) ;
            // (7, 11) is not one of the control points, so this checks the fitted map between
            // them.
            assertNear( affine( 7, 11 ), t.Transform( __Global.GisPoint( 7, 11 ) ), 1e-9 ) ;
            // Untransform must lead back from the mapped point to (7, 11).
            assertNear( __Global.GisPoint( 7, 11 ), t.Untransform( affine( 7, 11 ) ), 1e-9 ) ;
        }

        [Fact]
        public void ASecondOrderFitFollowsAQuadraticMapThatTheFirstOrderCannot()
        {
            Func<double, double, DRAROVEL_Point> quad = ( x, y ) => __Global.GisPoint( 0.01 * x * x + y, 0.02 * x * y - 2 * x + 1 ) ;
            // This gives 16 points. The map uses only x², xy, x, y and a constant, so a
            // second-order fit can match it and the RMS stays near zero.
            var t = fit( quad, 4 ) ;
            Assert.True( t.Prepare( DRAROVEL_PolynomialOrder.gisPolynomialOrderSecond ) ) ;
            Assert.InRange( t.RMS, 0, 1e-6 ) ;
            assertNear( quad( 15, 10 ), t.Transform( __Global.GisPoint( 15, 10 ) ), 1e-6 ) ;

            // Refitting the same points at first order replaces the fit. Since an affine map
            // cannot follow the x² and xy terms, the RMS rises above 0.1.
            Assert.True( t.Prepare( DRAROVEL_PolynomialOrder.gisPolynomialOrderFirst ) ) ;
            Assert.True( t.RMS > 0.1 ) ;
        }

        [Fact]
        public void TooFewPointsFailWithTheirError()
        {
            // _n = 1 gives one point at (0, 0), and the next line adds (1, 1). Two points cannot
            // fix the three coefficients per coordinate of an affine map.
            var t = fit( ( x, y ) => __Global.GisPoint( x, y ), 1 ) ;
            t.AddPoint( __Global.GisPoint( 1, 1 ), __Global.GisPoint( 2, 2 ), 9 ) ;
            Assert.False( t.Prepare( DRAROVEL_PolynomialOrder.gisPolynomialOrderFirst ) ) ;
            Assert.Equal( 101, t.Error ) ;
            var p = __Global.GisPoint( 3, 4 ) ;
            Assert.Equal( p, t.Transform( p ) ) ;   // not prepared: the point comes back as it is
            // Transform on a transform that was never prepared sets error 102, which replaces the
            // 101 left by the failed Prepare.
            Assert.Equal( 102, t.Error ) ;
        }

        [Fact]
        public void ASavedTransformIsCreatedAgainFromItsFile()
        {
            Func<double, double, DRAROVEL_Point> affine = ( x, y ) => __Global.GisPoint( 2 * x + 100, 3 * y - 50 ) ;
            var t = fit( affine, 3 ) ;
            Assert.True( t.Prepare( DRAROVEL_PolynomialOrder.gisPolynomialOrderFirst ) ) ;
            string path = System.IO.Path.GetTempFileName() ;
            try {
                t.SaveToFile( path ) ;
                // The factory builds the transform from the file. The "as" cast gives null for any
                // other type, so NotNull also checks the kind.
                var loaded = __Global.GisTransformFactory( path ) as DRAROVEL_TransformPolynomial ;
                Assert.NotNull( loaded ) ;
                assertNear( affine( 7, 11 ), loaded.Transform( __Global.GisPoint( 7, 11 ) ), 1e-9 ) ;
            }
            finally {
                System.IO.File.Delete( path ) ;
            }
        }
    }
}
