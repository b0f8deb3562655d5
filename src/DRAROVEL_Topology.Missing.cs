namespace LorlaRel.NDK
{
    using System;

    public partial class DRAROVEL_Topology : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        ///   Tolerance last computed by computeTolerance (0 if none); a Tolerance equal to it was
        ///   not set by the user and is computed again for the next shapes.
        /// </summary>
        private double FToleranceAuto;

        /// <summary>
        ///   Makes the tolerance ready for an operation on pshape1 (and pshape2, if any). A
        ///   Tolerance set by the user is kept; otherwise it is derived from the shapes: a
        ///   hundred-millionth of the larger side of their common extent, but no less than the
        ///   rounding noise of coordinates of that magnitude. interTolerance, used by the inner
        ///   overlays, follows it.
        /// </summary>
        internal void computeTolerance()
        {
            if ( ( FTolerance <= 0 ) || ( FTolerance == FToleranceAuto ) ) {
                bool first = true;
                DRAROVEL_Extent ext = new DRAROVEL_Extent();
                foreach ( DRAROVEL_Shape shp in new DRAROVEL_Shape[] { pshape1, pshape2 } ) {
                    if ( shp == null )
                        continue;
                    DRAROVEL_Extent e;
                    if ( shp.LockLevel >= DRAROVEL_Lock.gisLockProjection )
                        e = shp.Extent;
                    else
                        e = shp.ProjectedExtent;
                    if ( first ) {
                        ext = e;
                        first = false;
                    }
                    else {
                        ext.XMin = Math.Min( ext.XMin, e.XMin );
                        ext.YMin = Math.Min( ext.YMin, e.YMin );
                        ext.XMax = Math.Max( ext.XMax, e.XMax );
                        ext.YMax = Math.Max( ext.YMax, e.YMax );
                    }
                }

                double tol = 0;
                if ( !first ) {
                    double size = Math.Max( ext.XMax - ext.XMin, ext.YMax - ext.YMin );
                    double magnitude = Math.Max( Math.Max( Math.Abs( ext.XMin ), Math.Abs( ext.XMax ) ),
                                                 Math.Max( Math.Abs( ext.YMin ), Math.Abs( ext.YMax ) ) );
                    if ( !double.IsNaN( size ) && !double.IsInfinity( size ) && !double.IsInfinity( magnitude ) )
                        tol = Math.Max( size * 1e-8, magnitude * 1e-12 );
                }
                if ( !( tol > 0 ) )
                    tol = 1e-8;

                setTolerance( tol );
                FToleranceAuto = FTolerance;
            }
            interTolerance = FTolerance;
        }

        /// <summary>
        ///   Second phase of splitting a polygon by an open line (see SplitByArc): the line
        ///   parts are trimmed to the pieces that run through the polygon, then each piece is
        ///   doubled back on itself (OverlayAddLine), so that both sides of the cut can be walked.
        ///   A line that keeps nothing inside the polygon only has its edges marked as used, so
        ///   the walk gives the polygon whole.
        /// </summary>
        private void phaseIIForOpenContour( ref T_Edge _edge )
        {
            if ( CleanEdgesInContour2Parts() ) {
                OverlayAddLine( ref _edge );
                return;
            }

            for ( int i = 0; i < listOfEdges.Count; i++ ) {
                _edge = listOfEdges[ i ] as T_Edge;
                if ( _edge.PrevVertex.Owner == contour2 )
                    _edge.Marked = true;
            }
        }
    }
}
