namespace LorlaRel.NDK {

    using System;

    /// <summary>
    ///   Screen buffers of an arc: the points that Draw, the selection and the following labels
    ///   hand to the canvas.
    /// </summary>
	public partial class DRAROVEL_ShapeArc
            : DRAROVEL_Shape
	{
        /// <summary>
        /// Prepares buffer with part of geometry
        /// to draw with desired max tolerance.
        /// </summary>
        /// <param name="_max_tlrnc">desired max tolerance</param>
        /// <param name="_act_part_no">
        /// number of parts put in the buffer (their sizes stand in Viewer.PartsBuf)
        /// </param>
        /// <returns>
        /// False in case of problem due to near points to each other or shape is empty;
        /// True otherwise
        /// </returns>
        protected internal override bool prepareDrawBuf(
          int          _max_tlrnc ,
          ref int      _act_part_no
        ) {
            bool result = false ;
            int  start  = 0 ;
            int  size   = 0 ;

            _act_part_no = 0 ;
            if ( IsEmpty )
                return result ;

            // The parts follow each other in DrawBuf; PartsBuf holds the number of points of each.
            for ( int i = 0 ; i <= GetNumParts() - 1 ; i++ )
            {
                if ( !fillDrawBuf( _max_tlrnc, i, start, ref size ) )
                    continue ;
                Viewer.PartsBuf[ _act_part_no ] = size ;
                _act_part_no++ ;
                start += size ;
                result = true ;
            }
            return result ;
        }

        /// <summary>
        /// Prepares buffer with part of geometry
        /// to draw with desired max tolerance.
        /// </summary>
        /// <param name="_max_tlrnc">desired max tolerance</param>
        /// <param name="_part_no">current part number</param>
        /// <param name="_cur_size">actual size of the drawbuf per each part</param>
        /// <returns>
        /// False in case of problem due to near points to each other or shape is empty;
        /// True otherwise
        /// </returns>
        protected internal override bool prepareDrawBufPart(
           int      _max_tlrnc ,
           int      _part_no ,
           ref int  _cur_size
        ) {
            _cur_size = 0 ;
            if ( IsEmpty || ( _part_no < 0 ) || ( _part_no >= GetNumParts() ) )
                return false ;
            return fillDrawBuf( _max_tlrnc, _part_no, 0, ref _cur_size ) ;
        }

        /// <summary>
        ///   Put the screen points of one part in Viewer.DrawBuf from index _start. The first and
        ///   the last point are always kept; a point between them is kept only when it lies more
        ///   than _max_tlrnc pixels (city-block distance) from the point kept before it. Points
        ///   that the layer cannot project (beyond 1E+30) are left out.
        /// </summary>
        /// <returns>true when the part gives at least two points</returns>
        private bool fillDrawBuf( int _max_tlrnc, int _part, int _start, ref int _size )
        {
            DRAROVEL_Viewer viewer = Viewer ;
            double zoom ;
            double offX, offY ;
            int    shiftX, shiftY ;
            double xx = 0, yy = 0 ;
            int    dx, dy ;
            int    count ;
            int    i ;

            zoom = viewer.Zoom ;
            // A zoom of 0 or below cannot map coordinates to pixels, so drawing is aborted.
            if ( zoom <= 0.0 )
                LorlaRel.RTL.__Global.Abort() ;

            // The same map to pixel mapping as the polygons: dx = (x + offX) * zoom + shiftX and
            // dy = (-y + offY) * zoom + shiftY, the Y axis flipped.
            shiftX = viewer.ViewportOffset.X + viewer.PrintShiftPt.X ;
            shiftY = viewer.ViewportOffset.Y + viewer.PrintShiftPt.Y ;
            offX   = -viewer.Extent.XMin - viewer.Viewport.X ;
            offY   =  viewer.Extent.YMax - viewer.Viewport.Y ;

            count = GetPartSize( _part ) ;
            i     = _start ;
            for ( int j = 0 ; j <= count - 1 ; j++ )
            {
                GetPointEx( _part, j, ref xx, ref yy ) ;
                if ( ( xx > 1E+30 ) || ( yy > 1E+30 ) )
                    continue ;

                dx = Convert.ToInt32( (  xx + offX ) * zoom ) + shiftX ;
                dy = Convert.ToInt32( ( -yy + offY ) * zoom ) + shiftY ;

                if ( ( j > 0 ) && ( j < count - 1 ) && ( i > _start ) )
                {
                    if ( LorlaRel.RTL.__Global.Abs( dx - viewer.DrawBuf[ i - 1 ].X ) +
                         LorlaRel.RTL.__Global.Abs( dy - viewer.DrawBuf[ i - 1 ].Y ) <= _max_tlrnc )
                        continue ;
                }
                viewer.DrawBuf[ i ].X = dx ;
                viewer.DrawBuf[ i ].Y = dy ;
                i++ ;
            }

            _size = i - _start ;
            return _size > 1 ;
        }
	}
}
