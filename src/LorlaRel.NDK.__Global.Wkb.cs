using System;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Helpers of the geometry builders: the (E)WKB reader buildShapeFromWkb, and the
    ///   small geometry routines of the edge joining (GisPolygonFromEdges) and of the circle
    ///   from three points.
    /// </summary>
    public static partial class __Global
    {
        #region three points

        // Radius of the circle through three points: the product of the sides over four times
        // the area of their triangle; 0 for points on one line.
        private static double circumRadiusOrZero( double _x1, double _y1, double _x2, double _y2, double _x3, double _y3 )
        {
            double a = Math.Sqrt( ( _x2 - _x1 ) * ( _x2 - _x1 ) + ( _y2 - _y1 ) * ( _y2 - _y1 ) );
            double b = Math.Sqrt( ( _x3 - _x2 ) * ( _x3 - _x2 ) + ( _y3 - _y2 ) * ( _y3 - _y2 ) );
            double c = Math.Sqrt( ( _x1 - _x3 ) * ( _x1 - _x3 ) + ( _y1 - _y3 ) * ( _y1 - _y3 ) );
            double area2 = Math.Abs( ( _x2 - _x1 ) * ( _y3 - _y1 ) - ( _x3 - _x1 ) * ( _y2 - _y1 ) );
            return area2 == 0 ? 0 : a * b * c / ( 2 * area2 );
        }

        /// <summary>Radius of the circle through three points (0 for points on one line).</summary>
        private static double circumRadiusOrZero( DRAROVEL_Point _p1, DRAROVEL_Point _p2, DRAROVEL_Point _p3 )
        {
            return circumRadiusOrZero( _p1.X, _p1.Y, _p2.X, _p2.Y, _p3.X, _p3.Y );
        }

        /// <summary>Radius of the circle through three points, measured in XY (0 for points on one line).</summary>
        private static double circumRadiusOrZero( DRAROVEL_Point3D _p1, DRAROVEL_Point3D _p2, DRAROVEL_Point3D _p3 )
        {
            return circumRadiusOrZero( _p1.X, _p1.Y, _p2.X, _p2.Y, _p3.X, _p3.Y );
        }

        #endregion

        #region edges

        /// <summary>
        ///   True if point _pointA of part _partA of _shpA and point _pointB of part _partB of
        ///   _shpB lie within _tol of each other; the distance then becomes the new _tol, so that
        ///   a later test only matches a nearer point. An index outside its part gives false.
        /// </summary>
        private static bool pointsWithinTolerance( DRAROVEL_Shape _shpA, int _partA, int _pointA,
                                                   DRAROVEL_Shape _shpB, int _partB, int _pointB, ref double _tol )
        {
            if ( ( _partA < 0 ) || ( _partA >= _shpA.GetNumParts() ) ||
                 ( _partB < 0 ) || ( _partB >= _shpB.GetNumParts() ) )
                return false;
            if ( ( _pointA < 0 ) || ( _pointA >= _shpA.GetPartSize( _partA ) ) ||
                 ( _pointB < 0 ) || ( _pointB >= _shpB.GetPartSize( _partB ) ) )
                return false;
            double d = GisPoint2Point( _shpA.GetPoint( _partA, _pointA ), _shpB.GetPoint( _partB, _pointB ) );
            if ( d > _tol )
                return false;
            _tol = d;
            return true;
        }

        /// <summary>
        ///   Appends the points of the first part of edge _shp to the current (last) part of
        ///   _edge, in reverse order when _reversed; a first point equal to the point the part
        ///   ends with is not repeated.
        /// </summary>
        private static void appendEdgePoints( DRAROVEL_Shape _shp, bool _reversed, DRAROVEL_Shape _edge )
        {
            if ( ( _shp == null ) || ( _shp.GetNumParts() == 0 ) )
                return;
            int part = _edge.GetNumParts() - 1;
            int cnt = _shp.GetPartSize( 0 );
            for ( int i = 0; i < cnt; i++ )
            {
                DRAROVEL_Point3D p = _shp.GetPoint3D( 0, _reversed ? cnt - 1 - i : i );
                int size = _edge.GetPartSize( part );
                if ( ( i == 0 ) && ( size > 0 ) &&
                     GisIsSamePoint( GisPoint2DFrom3D( p ), _edge.GetPoint( part, size - 1 ) ) )
                    continue;
                _edge.AddPoint3D( p );
            }
        }

        #endregion

        #region WKB

        /// <summary>
        ///   Builds the shape of the WKB or EWKB geometry that starts at offset _d of _wkb
        ///   (_d is left after it), with the ReadWkb* readers: a point, multipoint, arc
        ///   (line strings), polygon (polygons) or, for a geometry collection, a complex shape of
        ///   its members. _shpt and _be receive the ISO type (Z adds 1000, M 2000) and the byte
        ///   order of the geometry, _srid its SRID when its header has one, _st the type of the
        ///   shape made. _sf and _mf tell that the coordinates carry Z and M (the EWKB flags of
        ///   the header); _ptf that the header carries a SRID (the readers see that themselves).
        ///   _xyarr and _xyzarr are working buffers of the polygon reader. Any other type raises
        ///   EGIS_Exception.
        /// </summary>
        private static DRAROVEL_Shape buildShapeFromWkb( ref uint _shpt, ref int _st, DRAROVEL_Shape _source, DRAROVEL_Bytes _ptr,
                                                         bool _mapped, int _uid, DRAROVEL_LayerVector _layer, ref bool _be,
                                                         ref int _d, bool _ptf, byte[] _wkb, ref int _srid, bool _sf, bool _mf,
                                                         ref DRAROVEL_Point[] _xyarr, ref DRAROVEL_Point3D[] _xyzarr )
        {
            int start = _d;
            _be = readByte( _wkb, ref _d ) == 1;
            uint wkbtype = 0;
            ReadWkbType( ref wkbtype, ref _srid, _sf, _mf, _be, _wkb, ref _d );
            _shpt = wkbtype;
            int wkbDim = (int)( wkbtype / 1000 );
            DRAROVEL_DimensionType dim = DimensionFromFlags( wkbDim );

            DRAROVEL_Shape res;
            switch ( wkbtype % 1000 )
            {
                case 1: res = new DRAROVEL_ShapePoint( _source, _ptr, _mapped, _uid, _layer, dim );      break;
                case 2:
                case 5: res = new DRAROVEL_ShapeArc( _source, _ptr, _mapped, _uid, _layer, dim );        break;
                case 3:
                case 6: res = new DRAROVEL_ShapePolygon( _source, _ptr, _mapped, _uid, _layer, dim );    break;
                case 4: res = new DRAROVEL_ShapeMultiPoint( _source, _ptr, _mapped, _uid, _layer, dim ); break;
                case 7:
                {
                    DRAROVEL_ShapeComplex cpx = new DRAROVEL_ShapeComplex( _source, _ptr, _mapped, _uid, _layer, dim );
                    int n = (int)readWkbUInt32( _be, _wkb, ref _d );
                    for ( int i = 0; i < n; i++ )
                    {
                        // Each member has its own header, with its own EWKB flags.
                        int peek = _d;
                        bool le = readByte( _wkb, ref peek ) == 1;
                        uint raw = readWkbUInt32( le, _wkb, ref peek );
                        uint t = 0;
                        int st = 0;
                        cpx.AddShape( buildShapeFromWkb( ref t, ref st, null, null, false, -1, null, ref le, ref _d, false, _wkb,
                                                         ref _srid, ( raw & 0x80000000 ) != 0, ( raw & 0x40000000 ) != 0,
                                          ref _xyarr, ref _xyzarr ) );
                    }
                    _st = (int)DRAROVEL_ShapeType.gisShapeTypeComplex;
                    return cpx;
                }
                default:
                    throw new EGIS_Exception( _rsrc( ref GIS_RS_ERR_UNSUPPORTEDWKB ), "", (int)wkbtype );
            }

            // The readers read the header again.
            _d = start;
            res.Lock( DRAROVEL_Lock.gisLockInternal );
            try
            {
                switch ( wkbtype % 1000 )
                {
                    case 1: ReadWkbPoint( res, ref _be, ref wkbtype, wkbDim, _wkb, ref _d, ref _srid, _sf, _mf ); break;
                    case 2: ReadWkbLineString( res, ref _be, ref wkbtype, wkbDim, _wkb, ref _d, ref _srid, _sf, _mf ); break;
                    case 3: ReadWkbPolygon( res, ref _be, ref wkbtype, wkbDim, ref _xyarr, ref _xyzarr, _wkb, ref _d, ref _srid, _sf, _mf ); break;
                    case 4: ReadWkbMultiPoint( res, ref _be, ref wkbtype, _wkb, ref _d, ref _srid, _sf, _mf, wkbDim ); break;
                    case 5: ReadWkbMultiLineString( res, ref _be, ref wkbtype, _wkb, ref _d, ref _srid, _sf, _mf, wkbDim ); break;
                    case 6: ReadWkbMultiPolygon( res, ref _be, ref wkbtype, _wkb, ref _d, ref _srid, _sf, _mf, wkbDim, ref _xyarr, ref _xyzarr ); break;
                }
            }
            finally
            {
                res.Unlock();
            }
            _st = (int)res.ShapeType;
            return res;
        }

        #endregion
    }
}
