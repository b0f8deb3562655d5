namespace LorlaRel.NDK
{
    using System;

    /// <summary>
    ///   Polyline geometry helpers of the CAD readers.
    /// </summary>
    internal static class T_Polyline
    {
        /// <summary>
        ///   Arc of a bulged polyline segment. The bulge of the segment _pt1 -> _pt2 is kept in
        ///   _pt1.M: the tangent of a quarter of the included angle, positive for an arc that
        ///   turns counterclockwise (a bulge of 1 is a half circle).
        /// </summary>
        /// <param name="_shape">shape the segment is added to (its points are not read)</param>
        /// <param name="_pt1">segment start, bulge in M</param>
        /// <param name="_pt2">segment end</param>
        /// <param name="_center">centre of the arc (Z taken from _pt1)</param>
        /// <param name="_radius">radius along X</param>
        /// <param name="_radius2">radius along Y (the same: a circular arc)</param>
        /// <param name="_startAngle">parameter of _pt1</param>
        /// <param name="_endAngle">parameter of _pt2, reached from _startAngle by the sweep
        /// (so _endAngle - _startAngle is the signed sweep, at most 2 pi in size)</param>
        /// <param name="_rotation">rotation of the arc axes (0)</param>
        /// <returns>
        ///   false when the segment is straight (no bulge, or both ends at the same place); the
        ///   out values are then left as they are.
        /// </returns>
        /// <remarks>
        ///   The parameters are those of DRAROVEL_LayerDXF.DrawPoint3DInEllipse, which puts the
        ///   point of parameter t at (cx + r cos t, cy - r sin t): t grows clockwise. So the
        ///   parameter of a point P is -atan2(P.Y - cy, P.X - cx), and a counterclockwise arc
        ///   has a falling parameter.
        /// </remarks>
        public static bool CalculateBulge( DRAROVEL_Shape _shape,
                                           DRAROVEL_Point3D _pt1, DRAROVEL_Point3D _pt2,
                                           ref DRAROVEL_Point3D _center,
                                           ref double _radius, ref double _radius2,
                                           ref double _startAngle, ref double _endAngle,
                                           ref double _rotation )
        {
            double bulge = _pt1.M ;
            double dx    = _pt2.X - _pt1.X ;
            double dy    = _pt2.Y - _pt1.Y ;
            double chord = Math.Sqrt( dx * dx + dy * dy ) ;

            if ( ( bulge == 0 ) || ( chord == 0 ) || double.IsNaN( bulge ) || double.IsInfinity( bulge ) )
                return false ;

            // included angle, and the signed distance from the chord middle to the centre along
            // the left normal of the chord
            double sweep = 4 * Math.Atan( Math.Abs( bulge ) ) ;
            double h     = chord * ( 1 - bulge * bulge ) / ( 4 * bulge ) ;
            double r     = chord * ( 1 + bulge * bulge ) / ( 4 * Math.Abs( bulge ) ) ;

            double cx = ( _pt1.X + _pt2.X ) / 2 - dy / chord * h ;
            double cy = ( _pt1.Y + _pt2.Y ) / 2 + dx / chord * h ;

            _center   = __Global.GisPoint3D( cx, cy, _pt1.Z ) ;
            _radius   = r ;
            _radius2  = r ;
            _rotation = 0 ;

            _startAngle = -Math.Atan2( _pt1.Y - cy, _pt1.X - cx ) ;
            if ( bulge > 0 )
                _endAngle = _startAngle - sweep ;
            else
                _endAngle = _startAngle + sweep ;

            return true ;
        }
    }
}
