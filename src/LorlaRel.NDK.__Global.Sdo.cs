using System;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Readers of the binary spatial formats that __Global.3.cs and __Global.11.cs decode:
    ///   the serialized SQL Server geometry/geography (SRID, version, flags, points, Z and M
    ///   blocks, figure table, shape table and, from version 2, segment table), and the Oracle
    ///   SDO_GEOMETRY object (SDO_GTYPE, SDO_SRID, SDO_POINT, SDO_ELEM_INFO, SDO_ORDINATES).
    /// </summary>
    public static partial class __Global
    {
        #region serialized SQL Server value: header

        /// <summary>Little-endian Int32 at _off (the SRID of the header).</summary>
        private static int readSrid( int _off, byte[] _buf )
        {
            return readInteger( _off, _buf );
        }

        /// <summary>Byte at _off.</summary>
        private static byte readByte( int _off, byte[] _buf )
        {
            return _buf[ _off ];
        }

        /// <summary>Little-endian Int32 at _off.</summary>
        private static int readInteger( int _off, byte[] _buf )
        {
            return BitConverter.ToInt32( _buf, _off );
        }

        /// <summary>Little-endian double at _off; a NaN (a null Z or M) reads as 0.</summary>
        private static double readOrdinate( int _off, byte[] _buf )
        {
            double d = BitConverter.ToDouble( _buf, _off );
            return double.IsNaN( d ) ? 0 : d;
        }

        #endregion

        #region serialized SQL Server value: tables

        // Figure records are 5 bytes (attribute byte, Int32 point offset), shape records are
        // 9 bytes (Int32 parent offset, Int32 figure offset, type byte) and segment records are
        // one byte. Each table is preceded by its Int32 count.

        /// <summary>Attribute byte of figure _iFigure (version 2: 1 line, 2 arc, 3 composite curve).</summary>
        static private int f_fSDE_FIGURE_TYPE( int _iFigure, int figurepos, byte[] _buf )
        {
            return _buf[ figurepos + _iFigure * 5 ];
        }

        /// <summary>Index of the first point of figure _iFigure.</summary>
        static private int f_fSDE_FIGURE_GET_SEGMENT_OFFSET( int _iFigure, int figurepos, byte[] _buf )
        {
            return readInteger( figurepos + _iFigure * 5 + 1, _buf );
        }

        /// <summary>
        ///   Index past the last point of figure _iFigure: the first point of the next figure, or
        ///   the point count for the last figure.
        /// </summary>
        static private int f_fSDE_FIGURE_NUM_SEGMENTS( int _iFigure, int numfigures, int numpoints,
                                                       int figurepos, byte[] _buf )
        {
            if ( _iFigure + 1 < numfigures )
                return f_fSDE_FIGURE_GET_SEGMENT_OFFSET( _iFigure + 1, figurepos, _buf );
            return numpoints;
        }

        /// <summary>Type byte of segment _iSegment (0 line, 1 arc, 2 first line, 3 first arc).</summary>
        static private int f_fSDE_SEGMENT_TYPE2( int _iSegment, int segpos, byte[] _buf )
        {
            return _buf[ segpos + _iSegment ];
        }

        /// <summary>Index of the parent of shape _iShape (-1 for the root).</summary>
        static private int f_fSDE_SHAPE_SUB_ELEMENT( int _iShape, int shapepos, byte[] _buf )
        {
            return readInteger( shapepos + _iShape * 9, _buf );
        }

        /// <summary>Index of the first figure of shape _iShape (-1 for an empty shape).</summary>
        static private int f_fSDE_SHAPE_FIGURE_OFFSET( int _iShape, int shapepos, byte[] _buf )
        {
            return readInteger( shapepos + _iShape * 9 + 4, _buf );
        }

        /// <summary>OpenGIS type of shape _iShape (1 point ... 10 curve polygon, 11 full globe).</summary>
        static private byte f_fSDE_SHAPE_TYPE( int _iShape, int shapepos, byte[] _buf )
        {
            return _buf[ shapepos + _iShape * 9 + 8 ];
        }

        /// <summary>True if shape _iShape lies below shape _iParent in the shape tree.</summary>
        static private bool sdeShapeIsDescendant( int _iShape, int _iParent, int shapepos, byte[] _buf )
        {
            int p = f_fSDE_SHAPE_SUB_ELEMENT( _iShape, shapepos, _buf );
            // Parents always come before their children, so the walk up ends.
            while ( p > _iParent )
                p = f_fSDE_SHAPE_SUB_ELEMENT( p, shapepos, _buf );
            return p == _iParent;
        }

        /// <summary>
        ///   Index past the last figure of shape _iShape (its own figures and those of the shapes
        ///   below it): the first figure of the next shape that is not below it, or the figure
        ///   count.
        /// </summary>
        static private int f_fSDE_SHAPE_FIGURE_COUNT( int _iShape, int numshapes, int numfigures,
                                                      int shapepos, byte[] _buf )
        {
            for ( int t = _iShape + 1; t < numshapes; t++ )
            {
                if ( sdeShapeIsDescendant( t, _iShape, shapepos, _buf ) )
                    continue;
                int off = f_fSDE_SHAPE_FIGURE_OFFSET( t, shapepos, _buf );
                if ( off >= 0 )
                    return off;
            }
            return numfigures;
        }

        /// <summary>Number of shapes (the count stored before the shape table).</summary>
        static private int sdeShapeCount( int shapepos, byte[] _buf )
        {
            return readInteger( shapepos - 4, _buf );
        }

        /// <summary>
        ///   Point _i with its Z and M. A geography value (_reverse) stores latitude first, so X
        ///   and Y are swapped back.
        /// </summary>
        static private DRAROVEL_Point3D f_fSDE_GETPOINT( int _i, bool _reverse, bool hasz, bool hasm,
                                                         int pointpos, int pointsize, byte[] _buf,
                                                         int zvaluepos, int mvaluepos )
        {
            DRAROVEL_Point3D p = new DRAROVEL_Point3D();
            int off = pointpos + _i * pointsize;
            if ( _reverse )
            {
                p.Y = BitConverter.ToDouble( _buf, off );
                p.X = BitConverter.ToDouble( _buf, off + 8 );
            }
            else
            {
                p.X = BitConverter.ToDouble( _buf, off );
                p.Y = BitConverter.ToDouble( _buf, off + 8 );
            }
            p.Z = hasz ? readOrdinate( zvaluepos + _i * 8, _buf ) : 0;
            p.M = hasm ? readOrdinate( mvaluepos + _i * 8, _buf ) : 0;
            return p;
        }

        /// <summary>Point _i as X/Y only (see f_fSDE_GETPOINT).</summary>
        static private DRAROVEL_Point f_SDE_GETPT( int _i, bool _reverse, int pointpos, int pointsize,
                                                   byte[] _buf )
        {
            int off = pointpos + _i * pointsize;
            if ( _reverse )
                return GisPoint( BitConverter.ToDouble( _buf, off + 8 ), BitConverter.ToDouble( _buf, off ) );
            return GisPoint( BitConverter.ToDouble( _buf, off ), BitConverter.ToDouble( _buf, off + 8 ) );
        }

        /// <summary>Adds points _first.._last-1 to the current part of _shp.</summary>
        static private void sdeAddPoints( DRAROVEL_Shape _shp, int _first, int _last, bool is3d,
                                          bool _reverse, bool hasz, bool hasm, int pointpos,
                                          int pointsize, byte[] _buf, int zvaluepos, int mvaluepos )
        {
            for ( int i = _first; i < _last; i++ )
            {
                if ( is3d )
                    _shp.AddPoint3D( f_fSDE_GETPOINT( i, _reverse, hasz, hasm, pointpos, pointsize, _buf,
                                                      zvaluepos, mvaluepos ) );
                else
                    _shp.AddPoint( f_SDE_GETPT( i, _reverse, pointpos, pointsize, _buf ) );
            }
        }

        #endregion

        #region serialized SQL Server value: shapes

        /// <summary>
        ///   Point shape of shape _iShape; null for an empty point.
        /// </summary>
        static private DRAROVEL_Shape f_SdePointShapeCompile( int _iShape, int numfigures, int numpoints,
            DRAROVEL_DimensionType dim, bool is3d, int shapepos, byte[] _buf, int figurepos,
            bool _reverse, bool hasz, bool hasm, int pointpos, int pointsize, int zvaluepos, int mvaluepos )
        {
            int fig = f_fSDE_SHAPE_FIGURE_OFFSET( _iShape, shapepos, _buf );
            if ( ( fig < 0 ) || ( fig >= numfigures ) )
                return null;
            int first = f_fSDE_FIGURE_GET_SEGMENT_OFFSET( fig, figurepos, _buf );
            if ( ( first < 0 ) || ( first >= numpoints ) )
                return null;

            DRAROVEL_Shape result = new DRAROVEL_ShapePoint( _dim: dim );
            try
            {
                result.Lock( DRAROVEL_Lock.gisLockInternal );
                result.AddPart();
                sdeAddPoints( result, first, first + 1, is3d, _reverse, hasz, hasm, pointpos, pointsize,
                              _buf, zvaluepos, mvaluepos );
            }
            finally
            {
                result.Unlock();
            }
            return result;
        }

        /// <summary>
        ///   Line string: one part with the points of figure _iFigure, or of the first figure of
        ///   shape _iShape when _iFigure is negative; null for an empty line.
        /// </summary>
        static private DRAROVEL_Shape f_SdeShapeCompile( int _iShape, int _iFigure, DRAROVEL_DimensionType dim,
            bool is3d, int shapepos, byte[] _buf, int numfigures, int numpoints, int figurepos,
            bool _reverse, bool hasz, bool hasm, int pointpos, int pointsize, int zvaluepos, int mvaluepos )
        {
            int fig = _iFigure >= 0 ? _iFigure : f_fSDE_SHAPE_FIGURE_OFFSET( _iShape, shapepos, _buf );
            if ( ( fig < 0 ) || ( fig >= numfigures ) )
                return null;

            DRAROVEL_Shape result = new DRAROVEL_ShapeArc( _dim: dim );
            try
            {
                result.Lock( DRAROVEL_Lock.gisLockInternal );
                result.AddPart();
                sdeAddPoints( result,
                              f_fSDE_FIGURE_GET_SEGMENT_OFFSET( fig, figurepos, _buf ),
                              f_fSDE_FIGURE_NUM_SEGMENTS( fig, numfigures, numpoints, figurepos, _buf ),
                              is3d, _reverse, hasz, hasm, pointpos, pointsize, _buf, zvaluepos, mvaluepos );
            }
            finally
            {
                result.Unlock();
            }
            return result;
        }

        /// <summary>
        ///   Circular string: one part stroked through the arcs (p0,p1,p2), (p2,p3,p4) ... of
        ///   the figure; an arc that cannot be fitted (collinear points) gives its chord.
        /// </summary>
        static private DRAROVEL_Shape f_SdeArcShapeCompile( int _iShape, int _iFigure, DRAROVEL_DimensionType dim,
            bool is3d, int shapepos, byte[] _buf, int numfigures, int numpoints, int figurepos,
            bool _reverse, bool hasz, bool hasm, int pointpos, int pointsize, int zvaluepos, int mvaluepos )
        {
            double R = 0.0;
            double Xc = 0.0;
            double ang = 0.0;
            DRAROVEL_Point pC = new DRAROVEL_Point();
            DRAROVEL_Point3D fC = new DRAROVEL_Point3D();

            int fig = _iFigure >= 0 ? _iFigure : f_fSDE_SHAPE_FIGURE_OFFSET( _iShape, shapepos, _buf );
            if ( ( fig < 0 ) || ( fig >= numfigures ) )
                return null;
            int first = f_fSDE_FIGURE_GET_SEGMENT_OFFSET( fig, figurepos, _buf );
            int last = f_fSDE_FIGURE_NUM_SEGMENTS( fig, numfigures, numpoints, figurepos, _buf );

            DRAROVEL_Shape result = new DRAROVEL_ShapeArc( _dim: dim );
            try
            {
                result.Lock( DRAROVEL_Lock.gisLockInternal );
                result.AddPart();
                int i = first;
                while ( i + 2 < last )
                {
                    if ( is3d )
                    {
                        DRAROVEL_Point3D fF = f_fSDE_GETPOINT( i, _reverse, hasz, hasm, pointpos, pointsize, _buf, zvaluepos, mvaluepos );
                        DRAROVEL_Point3D fM = f_fSDE_GETPOINT( i + 1, _reverse, hasz, hasm, pointpos, pointsize, _buf, zvaluepos, mvaluepos );
                        DRAROVEL_Point3D fL = f_fSDE_GETPOINT( i + 2, _reverse, hasz, hasm, pointpos, pointsize, _buf, zvaluepos, mvaluepos );
                        if ( GisArcFrom3Points3D( fF, fM, fL, ref fC, ref R, ref ang, ref Xc ) )
                            result.StrokeArc( fC, R, R, ang, Xc, 0, 45 );
                        else
                        {
                            result.AddPoint3D( fF );
                            result.AddPoint3D( fL );
                        }
                    }
                    else
                    {
                        DRAROVEL_Point pF = f_SDE_GETPT( i, _reverse, pointpos, pointsize, _buf );
                        DRAROVEL_Point pM = f_SDE_GETPT( i + 1, _reverse, pointpos, pointsize, _buf );
                        DRAROVEL_Point pL = f_SDE_GETPT( i + 2, _reverse, pointpos, pointsize, _buf );
                        if ( GisArcFrom3Points( pF, pM, pL, ref pC, ref R, ref ang, ref Xc ) )
                            result.StrokeArc( GisPoint3DFrom2D( pC ), R, R, ang, Xc, 0, 45 );
                        else
                        {
                            result.AddPoint( pF );
                            result.AddPoint( pL );
                        }
                    }
                    // Consecutive arcs share their end point.
                    i += 2;
                }
                // Fewer than three points: no arc, the points are kept as they are.
                if ( last - first < 3 )
                    sdeAddPoints( result, first, last, is3d, _reverse, hasz, hasm, pointpos, pointsize,
                                  _buf, zvaluepos, mvaluepos );
            }
            finally
            {
                result.Unlock();
            }
            return result;
        }

        /// <summary>Adds every figure of shape _iShape (and of its children) as a part of _shp.</summary>
        static private void sdeAddRings( DRAROVEL_Shape _shp, int _iShape, int numshapes, bool is3d,
            int shapepos, byte[] _buf, int numfigures, int numpoints, int figurepos, bool _reverse,
            bool hasz, bool hasm, int pointpos, int pointsize, int zvaluepos, int mvaluepos )
        {
            int fig = f_fSDE_SHAPE_FIGURE_OFFSET( _iShape, shapepos, _buf );
            if ( fig < 0 )
                return;
            int figEnd = f_fSDE_SHAPE_FIGURE_COUNT( _iShape, numshapes, numfigures, shapepos, _buf );
            for ( ; fig < figEnd; fig++ )
            {
                int first = f_fSDE_FIGURE_GET_SEGMENT_OFFSET( fig, figurepos, _buf );
                int last = f_fSDE_FIGURE_NUM_SEGMENTS( fig, numfigures, numpoints, figurepos, _buf );
                if ( last <= first )
                    continue;
                _shp.AddPart();
                sdeAddPoints( _shp, first, last, is3d, _reverse, hasz, hasm, pointpos, pointsize, _buf,
                              zvaluepos, mvaluepos );
            }
        }

        /// <summary>Polygon: one part for each ring of shape _iShape; null for an empty polygon.</summary>
        static private DRAROVEL_Shape f_SdePolygonShapeCompile( int _iShape, DRAROVEL_DimensionType dim,
            bool is3d, int numshapes, int numfigures, int shapepos, byte[] _buf, int figurepos, int numpoints,
            bool _reverse, bool hasz, bool hasm, int pointpos, int pointsize, int zvaluepos, int mvaluepos )
        {
            if ( f_fSDE_SHAPE_FIGURE_OFFSET( _iShape, shapepos, _buf ) < 0 )
                return null;
            DRAROVEL_Shape result = new DRAROVEL_ShapePolygon( _dim: dim );
            try
            {
                result.Lock( DRAROVEL_Lock.gisLockInternal );
                sdeAddRings( result, _iShape, numshapes, is3d, shapepos, _buf, numfigures, numpoints,
                             figurepos, _reverse, hasz, hasm, pointpos, pointsize, zvaluepos, mvaluepos );
            }
            finally
            {
                result.Unlock();
            }
            return result;
        }

        /// <summary>Multipoint: the points of the child shapes of _iShape, in one part.</summary>
        static private DRAROVEL_Shape f_SdeMultiPointShapeCompile( int _iShape, DRAROVEL_DimensionType dim,
            bool is3d, int shapepos, byte[] _buf, int numfigures, int numpoints, int figurepos,
            bool _reverse, bool hasz, bool hasm, int pointpos, int pointsize, int zvaluepos, int mvaluepos )
        {
            int numshapes = sdeShapeCount( shapepos, _buf );
            DRAROVEL_Shape result = new DRAROVEL_ShapeMultiPoint( _dim: dim );
            try
            {
                result.Lock( DRAROVEL_Lock.gisLockInternal );
                result.AddPart();
                for ( int t = _iShape + 1; t < numshapes; t++ )
                {
                    if ( f_fSDE_SHAPE_SUB_ELEMENT( t, shapepos, _buf ) != _iShape )
                        continue;
                    int fig = f_fSDE_SHAPE_FIGURE_OFFSET( t, shapepos, _buf );
                    if ( ( fig < 0 ) || ( fig >= numfigures ) )
                        continue;
                    int first = f_fSDE_FIGURE_GET_SEGMENT_OFFSET( fig, figurepos, _buf );
                    if ( first < numpoints )
                        sdeAddPoints( result, first, first + 1, is3d, _reverse, hasz, hasm, pointpos,
                                      pointsize, _buf, zvaluepos, mvaluepos );
                }
            }
            finally
            {
                result.Unlock();
            }
            return result;
        }

        /// <summary>Multi line string: one part for each child line of _iShape.</summary>
        static private DRAROVEL_Shape f_SdeArcPolylineShapeCompile( int _iShape, DRAROVEL_DimensionType dim,
            int numshapes, bool is3d, int shapepos, byte[] _buf, int numfigures, int numpoints, int figurepos,
            bool _reverse, bool hasz, bool hasm, int pointpos, int pointsize, int zvaluepos, int mvaluepos )
        {
            DRAROVEL_Shape result = new DRAROVEL_ShapeArc( _dim: dim );
            try
            {
                result.Lock( DRAROVEL_Lock.gisLockInternal );
                sdeAddRings( result, _iShape, numshapes, is3d, shapepos, _buf, numfigures, numpoints,
                             figurepos, _reverse, hasz, hasm, pointpos, pointsize, zvaluepos, mvaluepos );
            }
            finally
            {
                result.Unlock();
            }
            return result;
        }

        /// <summary>Multi polygon: every ring of every child polygon of _iShape as a part.</summary>
        static private DRAROVEL_Shape f_SdeMultiPolygonShapeCompile( int _iShape, DRAROVEL_DimensionType dim,
            int numshapes, bool is3d, int shapepos, byte[] _buf, int numfigures, int figurepos, int numpoints,
            bool _reverse, bool hasz, bool hasm, int pointpos, int pointsize, int zvaluepos, int mvaluepos )
        {
            DRAROVEL_Shape result = new DRAROVEL_ShapePolygon( _dim: dim );
            try
            {
                result.Lock( DRAROVEL_Lock.gisLockInternal );
                sdeAddRings( result, _iShape, numshapes, is3d, shapepos, _buf, numfigures, numpoints,
                             figurepos, _reverse, hasz, hasm, pointpos, pointsize, zvaluepos, mvaluepos );
            }
            finally
            {
                result.Unlock();
            }
            return result;
        }

        #endregion

        #region SDO_GEOMETRY

        /// <summary>
        ///   Decodes the element triplets of _sdo into _shp (a point, multipoint, arc, polygon,
        ///   multipatch or complex shape made for the SDO_GTYPE). Each top-level element of a
        ///   line, polygon or solid opens a part; a multipoint keeps all its points in one part; a
        ///   complex shape gets one child for each element. _curved is set when an element holds
        ///   arcs or circles (interpretation 2 or 4, compound elements).
        /// </summary>
        private static void addSdoGeometry( int _gType, ref bool _curved, DRAROVEL_Shape _shp,
                                            DRAROVEL_SdoGeometry _sdo )
        {
            bool issolid = false;
            int k;
            int start;
            int etype;
            int interp;
            int count;
            // The dimension is the thousands digit of SDO_GTYPE, never less than 2.
            int dim = LorlaRel.RTL.__Global.Max( 2, _gType / 1000 );

            if ( ( _sdo.ElemInfo == null ) || ( _sdo.Coords == null ) )
                return;

            for ( k = 0; k + 2 < _sdo.ElemInfoLen; k += 3 )
            {
                etype = _sdo.ElemInfo[ k + 1 ];
                interp = _sdo.ElemInfo[ k + 2 ];
                if ( ( etype == 4 ) || ( etype % 1000 == 5 ) ||
                     ( ( ( etype == 2 ) || ( etype % 1000 == 3 ) ) && ( ( interp == 2 ) || ( interp == 4 ) ) ) )
                    _curved = true;
            }

            _shp.Lock( DRAROVEL_Lock.gisLockInternal );
            try
            {
                if ( _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypeComplex )
                {
                    f_fSdeInitShape( _gType, _sdo, _shp, ref issolid );
                    return;
                }

                if ( _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypeMultiPoint )
                    _shp.AddPart();

                k = 0;
                while ( k + 2 < _sdo.ElemInfoLen )
                {
                    start = _sdo.ElemInfo[ k ];
                    etype = _sdo.ElemInfo[ k + 1 ];
                    interp = _sdo.ElemInfo[ k + 2 ];
                    // The ordinates of an element run up to the 1-based start of the next
                    // triplet; the last element runs to the end of the array.
                    if ( k < _sdo.ElemInfoLen - 3 )
                        count = _sdo.ElemInfo[ k + 3 ] - start;
                    else
                        count = _sdo.CoordsLen - start + 1;

                    if ( _shp.ShapeType != DRAROVEL_ShapeType.gisShapeTypeMultiPoint )
                        _shp.AddPart();
                    // Compound and surface elements consume their sub-element triplets and move
                    // k to the last one they used.
                    f_fSdeInitShapeHelper( ref k, _gType, dim, etype, interp, start - 1, count, _shp, _sdo,
                                           ref issolid );
                    k += 3;
                }
            }
            finally
            {
                _shp.Unlock();
            }
        }

        #endregion

        #region raster blocks

        /// <summary>
        ///   Keeps exactly the packed block of _buf: the bytes past its first _size bytes (left
        ///   from an earlier, larger block) are cleared, so cells beyond the packed data unpack
        ///   to 0 instead of stale values.
        /// </summary>
        private static void copyPackedBlock( int _size, byte[] _buf )
        {
            if ( _buf == null )
                return;
            if ( _size < 0 )
                _size = 0;
            if ( _size < _buf.Length )
                Array.Clear( _buf, _size, _buf.Length - _size );
        }

        #endregion
    }
}
