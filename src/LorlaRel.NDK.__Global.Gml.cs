using System;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Helpers of the GML geometry reader of __Global.70.cs: the coordinates of a node, the
    ///   dimension of a coordinate count, and the curves (Bezier and B-spline) built from the
    ///   control points of a node.
    /// </summary>
    public static partial class __Global
    {
        // Points a curve is sampled with between two control points.
        private const int GML_CURVE_STEPS = 16;

        /// <summary>
        ///   Reads the coordinates of node _node into _shp and gives their dimension (2, 3 or 4;
        ///   0 when nothing was read): see _setShpFromString.
        /// </summary>
        private static int globalGetWKTCoords( LorlaRel.RTL.IXMLNode _node, DRAROVEL_Shape _shp, int _gdim )
        {
            return _setShpFromString( _node, _shp, _gdim );
        }

        /// <summary>Dimension of a coordinate count (see DimensionFromCoordinateCount).</summary>
        private static DRAROVEL_DimensionType globalGetDimensionType( int _dim )
        {
            return DimensionFromCoordinateCount( _dim );
        }

        // Closes every part of _shp: a part whose last point differs from its first gets its
        // first point again at the end. The geometry is rebuilt only when a part is open.
        private static void closeParts( DRAROVEL_Shape _shp )
        {
            int parts = _shp.GetNumParts();
            bool open = false;
            DRAROVEL_Point3D[][] pts = new DRAROVEL_Point3D[parts][];
            for ( int part = 0; part < parts; part++ )
            {
                int n = _shp.GetPartSize( part );
                pts[part] = new DRAROVEL_Point3D[n];
                for ( int i = 0; i < n; i++ )
                    pts[part][i] = _shp.GetPoint3D( part, i );
                if ( ( n >= 3 ) && ( ( pts[part][0].X != pts[part][n - 1].X ) || ( pts[part][0].Y != pts[part][n - 1].Y ) ) )
                    open = true;
            }
            if ( !open )
                return;
            _shp.Reset();
            for ( int part = 0; part < parts; part++ )
            {
                DRAROVEL_Point3D[] ring = pts[part];
                _shp.AddPart();
                foreach ( DRAROVEL_Point3D p in ring )
                    _shp.AddPoint3D( p );
                if ( ( ring.Length >= 3 ) && ( ( ring[0].X != ring[ring.Length - 1].X ) || ( ring[0].Y != ring[ring.Length - 1].Y ) ) )
                    _shp.AddPoint3D( ring[0] );
            }
        }

        /// <summary>
        ///   Makes the boundary just read for a surface fillable: its ring is closed (see
        ///   closeParts).
        /// </summary>
        private static void globalZFill( DRAROVEL_Shape _shp )
        {
            closeParts( _shp );
        }

        /// <summary>
        ///   Makes the rings just read for a polygon (an outer ring and its holes) fillable:
        ///   every ring is closed (see closeParts).
        /// </summary>
        private static void globalZDonutFill( DRAROVEL_Shape _shp )
        {
            closeParts( _shp );
        }

        /// <summary>
        ///   Curve of the control points that node _node holds, as a new arc (null when the node
        ///   holds fewer than two points): _mode 3 makes Bezier curves (of _degree + 1 control
        ///   points each, sharing their end points; one curve through all of them when _degree
        ///   is 0), _mode 1 a clamped uniform B-spline of degree _degree (3 when 0). _shp gives
        ///   the dimension of the result.
        /// </summary>
        private static DRAROVEL_Shape globalBezierGetWKTCoords( LorlaRel.RTL.IXMLNode _node, DRAROVEL_Shape _shp,
                                                                int _degree, int _mode )
        {
            DRAROVEL_ShapeArc ctrl = new DRAROVEL_ShapeArc( null, null, false, -1, null, _shp.Dimension );
            DRAROVEL_Point[] pts;
            try
            {
                ctrl.Lock( DRAROVEL_Lock.gisLockInternal );
                ctrl.AddPart();
                _setShpFromString( _node, ctrl, 0 );
                ctrl.Unlock();
                int n = ctrl.GetNumParts() > 0 ? ctrl.GetPartSize( 0 ) : 0;
                pts = new DRAROVEL_Point[n];
                for ( int i = 0; i < n; i++ )
                    pts[i] = ctrl.GetPoint( 0, i );
            }
            finally
            {
                object obj = ctrl;
                FreeObject( ref obj );
            }
            if ( pts.Length < 2 )
                return null;

            DRAROVEL_ShapeArc res = new DRAROVEL_ShapeArc( null, null, false, -1, null, _shp.Dimension );
            res.Lock( DRAROVEL_Lock.gisLockInternal );
            res.AddPart();
            if ( _mode == 1 )
                addBSpline( res, pts, _degree > 0 ? _degree : 3 );
            else
            {
                int seg = ( _degree > 0 ) && ( _degree < pts.Length - 1 ) ? _degree : pts.Length - 1;
                for ( int k = 0; k + seg < pts.Length; k += seg )
                {
                    DRAROVEL_Point[] cp = new DRAROVEL_Point[seg + 1];
                    Array.Copy( pts, k, cp, 0, seg + 1 );
                    int steps = GML_CURVE_STEPS * seg;
                    for ( int s = ( k == 0 ? 0 : 1 ); s <= steps; s++ )
                        res.AddPoint( globalGetBezierPoint( (double)s / steps, cp ) );
                }
            }
            res.Unlock();
            return res;
        }

        // Adds the points of the clamped uniform B-spline of degree _p over _cp (de Boor).
        private static void addBSpline( DRAROVEL_Shape _res, DRAROVEL_Point[] _cp, int _p )
        {
            int n = _cp.Length - 1;
            int p = Math.Min( _p, n );
            // Knots 0..n+p+1: p+1 zeros, inner knots 1..n-p, p+1 times n-p+1.
            double[] knots = new double[n + p + 2];
            for ( int i = 0; i < knots.Length; i++ )
                knots[i] = i <= p ? 0 : ( i >= n + 1 ? n - p + 1 : i - p );
            double tmax = n - p + 1;
            int steps = GML_CURVE_STEPS * n;
            DRAROVEL_Point[] d = new DRAROVEL_Point[p + 1];
            for ( int s = 0; s <= steps; s++ )
            {
                double t = tmax * s / steps;
                int k = p;
                while ( ( k < n ) && ( t >= knots[k + 1] ) )
                    k++;
                for ( int j = 0; j <= p; j++ )
                    d[j] = _cp[j + k - p];
                for ( int r = 1; r <= p; r++ )
                {
                    for ( int j = p; j >= r; j-- )
                    {
                        double den = knots[j + 1 + k - r] - knots[j + k - p];
                        double a = den == 0 ? 0 : ( t - knots[j + k - p] ) / den;
                        d[j] = GisPoint( ( 1 - a ) * d[j - 1].X + a * d[j].X, ( 1 - a ) * d[j - 1].Y + a * d[j].Y );
                    }
                }
                _res.AddPoint( d[p] );
            }
        }
    }
}
