using System;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Helpers of GisCreateShapeFromShapeEx (LorlaRel.NDK.GlobalFunctions.cs), the reader of
    ///   extended shape buffers: the curve segment descriptions, the dimension of a record
    ///   type, and the stroking of circular arcs and Bezier curves into points.
    /// </summary>
    public static partial class __Global
    {
        /// <summary>
        ///   Curve segment of an extended shape buffer: the index of the point it starts at, its
        ///   type (1 circular arc, 4 cubic Bezier curve, 5 spiral), its values and its flags.
        /// </summary>
        private struct T_curve
        {
            public int    startPoint;
            public int    segmentType;
            public double v1, v2, v3, v4, v5;
            public int    bits;
        }

        /// <summary>Dimension of a shape record from its Z and M flags.</summary>
        private static class DRAROVEL_GeometryHelper2
        {
            /// <summary>XY, XYZ, XYM or XYZM after the record's Z and M flags.</summary>
            public static DRAROVEL_DimensionType ShapeTypeFromRecordType( bool _hasZ, bool _hasM )
            {
                if ( _hasZ && _hasM )
                    return DRAROVEL_DimensionType.gisDimensionTypeZM;
                if ( _hasZ )
                    return DRAROVEL_DimensionType.gisDimensionTypeZ;
                if ( _hasM )
                    return DRAROVEL_DimensionType.gisDimensionTypeM;
                return DRAROVEL_DimensionType.gisDimensionType2D;
            }
        }

        // Angle of _ptg around _center in the convention of DRAROVEL_Shape.StrokeArc (which
        // places angle a at center + (r cos a, -r sin a)).
        private static double strokeAngle( DRAROVEL_Point _center, DRAROVEL_Point _ptg )
        {
            return Math.Atan2( -( _ptg.Y - _center.Y ), _ptg.X - _center.X );
        }

        /// <summary>
        ///   Adds to _shp the circular arc of radius _radius around _center from _start to _end,
        ///   counter-clockwise when _ccw (else clockwise); a full circle when both ends meet.
        /// </summary>
        private static void strokeArcByCenter( DRAROVEL_Shape _shp, DRAROVEL_Point _start, DRAROVEL_Point _end,
                                               DRAROVEL_Point _center, bool _ccw, double _radius )
        {
            double a0 = strokeAngle( _center, _start );
            double a1 = strokeAngle( _center, _end );
            // StrokeArc angles grow clockwise (Y grows upwards on the map).
            double sweep = _ccw ? a0 - a1 : a1 - a0;
            while ( sweep <= 0 )
                sweep += 2 * Math.PI;
            while ( sweep > 2 * Math.PI )
                sweep -= 2 * Math.PI;
            double stop = _ccw ? a0 - sweep : a0 + sweep;
            _shp.StrokeArc( GisPoint3DFrom2D( _center ), _radius, _radius, a0, stop, 0, 45 );
        }

        /// <summary>
        ///   Point at _t (0..1) of the cubic Bezier curve of the four control points _pts.
        /// </summary>
        private static DRAROVEL_Point bezierPoint( double _t, DRAROVEL_Point[] _pts )
        {
            double u = 1 - _t;
            double b0 = u * u * u;
            double b1 = 3 * u * u * _t;
            double b2 = 3 * u * _t * _t;
            double b3 = _t * _t * _t;
            return GisPoint( b0 * _pts[0].X + b1 * _pts[1].X + b2 * _pts[2].X + b3 * _pts[3].X,
                             b0 * _pts[0].Y + b1 * _pts[1].Y + b2 * _pts[2].Y + b3 * _pts[3].Y );
        }
    }
}
