using System;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Helpers of the GDO (GeoMedia geometry blob) and WKB export of polygons: ring orientation,
    ///   the grouping of a polygon's parts into exterior rings and their holes, and the byte
    ///   array of a variant.
    /// </summary>
    public static partial class __Global
    {
        /// <summary>
        ///   Bytes of a variant byte array (a byte[] or any one-dimensional array of numbers);
        ///   null and NULL give an empty array.
        /// </summary>
        internal static byte[] OleVarToTBytes( object _v )
        {
            if ( ( _v == null ) || ( _v is DBNull ) )
                return new byte[0];
            byte[] b = _v as byte[];
            if ( b != null )
                return b;
            Array a = _v as Array;
            if ( a == null )
                throw new InvalidCastException( "Not a byte array: " + _v.GetType().Name );
            byte[] res = new byte[a.Length];
            int i = 0;
            foreach ( object o in a )
                res[i++] = Convert.ToByte( o );
            return res;
        }

        // Twice the signed area of part _part (positive when its points run counter-clockwise,
        // with Y growing upwards).
        private static double partSignedArea( DRAROVEL_Shape _shp, int _part )
        {
            int cnt = _shp.GetPartSize( _part );
            double sum = 0;
            for ( int i = 0; i < cnt; i++ )
            {
                DRAROVEL_Point a = _shp.GetPoint( _part, i );
                DRAROVEL_Point b = _shp.GetPoint( _part, ( i + 1 ) % cnt );
                sum += a.X * b.Y - b.X * a.Y;
            }
            return sum;
        }

        // True if _ptg lies inside ring _part of _shp (even-odd rule).
        private static bool pointInPart( DRAROVEL_Point _ptg, DRAROVEL_Shape _shp, int _part )
        {
            int cnt = _shp.GetPartSize( _part );
            bool inside = false;
            for ( int i = 0, j = cnt - 1; i < cnt; j = i++ )
            {
                DRAROVEL_Point a = _shp.GetPoint( _part, i );
                DRAROVEL_Point b = _shp.GetPoint( _part, j );
                if ( ( ( a.Y > _ptg.Y ) != ( b.Y > _ptg.Y ) ) &&
                     ( _ptg.X < ( b.X - a.X ) * ( _ptg.Y - a.Y ) / ( b.Y - a.Y ) + a.X ) )
                    inside = !inside;
            }
            return inside;
        }

        /// <summary>
        ///   True if part _inner of _shp lies inside part _outer (a hole of it): a vertex of
        ///   _inner that is not a vertex of _outer is inside _outer.
        /// </summary>
        private static bool prv_GisPolygonPartInPart( int _outer, int _inner, DRAROVEL_Shape _shp )
        {
            if ( _outer == _inner )
                return false;
            int cnt = _shp.GetPartSize( _inner );
            int ocnt = _shp.GetPartSize( _outer );
            if ( ( cnt == 0 ) || ( ocnt < 3 ) )
                return false;
            for ( int i = 0; i < cnt; i++ )
            {
                DRAROVEL_Point p = _shp.GetPoint( _inner, i );
                bool onOuter = false;
                for ( int k = 0; k < ocnt; k++ )
                {
                    if ( GisIsSamePoint( p, _shp.GetPoint( _outer, k ) ) )
                    {
                        onOuter = true;
                        break;
                    }
                }
                if ( !onOuter )
                    return pointInPart( p, _shp, _outer );
            }
            return false;
        }

        /// <summary>
        ///   Copy of the polygon _shp with its rings oriented as GDO wants them: an exterior ring
        ///   (inside an even number of other rings) clockwise, a hole counter-clockwise. _rev
        ///   tells whether any ring was reversed. The caller frees the copy.
        /// </summary>
        private static DRAROVEL_Shape prv_GisPolygonClockwiseAndReverse( ref bool _rev, DRAROVEL_Shape _shp )
        {
            DRAROVEL_ShapePolygon res = new DRAROVEL_ShapePolygon();
            _rev = false;
            int parts = _shp.GetNumParts();
            for ( int p = 0; p < parts; p++ )
            {
                int cnt = _shp.GetPartSize( p );
                int depth = 0;
                for ( int q = 0; q < parts; q++ )
                    if ( prv_GisPolygonPartInPart( q, p, _shp ) )
                        depth++;
                bool hole = ( depth % 2 ) == 1;
                bool clockwise = partSignedArea( _shp, p ) < 0;
                bool reverse = hole ? clockwise : !clockwise;
                if ( reverse && ( cnt > 1 ) )
                    _rev = true;

                res.AddPart();
                for ( int i = 0; i < cnt; i++ )
                    res.AddPointUnconditional3D( _shp.GetPoint3D( p, reverse ? cnt - 1 - i : i ) );
            }
            return res;
        }

        /// <summary>
        ///   Group of polygon parts that starts at part _part: _part2 is the number of the parts
        ///   right after it that lie inside it (its holes). _size is the byte size of the block
        ///   of ring _part (a 20-byte header and 24 bytes a point) and _size2 that of the block of
        ///   its holes (a 20-byte collection header and, for each hole, a 4-byte length and its
        ///   ring block); _size2 is 0 when there is no hole.
        /// </summary>
        private static void prv_GisPolygonMultiGdoEnd( uint _part, ref uint _size, ref uint _size2,
                                                       ref uint _part2, uint _part_count, DRAROVEL_Shape _shp )
        {
            _size  = 20 + (uint)_shp.GetPartSize( (int)_part ) * 24;
            _size2 = 0;
            _part2 = 0;
            uint n = _part + 1;
            while ( ( n < _part_count ) && prv_GisPolygonPartInPart( (int)_part, (int)n, _shp ) )
            {
                _part2++;
                n++;
            }
            if ( _part2 == 0 )
                return;
            _size2 = 20;
            for ( uint h = _part + 1; h <= _part + _part2; h++ )
                _size2 += 4 + 20 + (uint)_shp.GetPartSize( (int)h ) * 24;
        }

        /// <summary>
        ///   Byte length _len of the GDO blob of a polygon of several parts (a 20-byte header
        ///   and, for each group of an exterior ring and its holes, a 4-byte length and the
        ///   group) and the number of groups _cnt (see prv_GisPolygonMultiGdoEnd).
        /// </summary>
        private static void prv_GisPolygonMultiGdoSize( ref uint _len, ref uint _cnt, uint _part_count,
                                                        DRAROVEL_Shape _shp )
        {
            uint size = 0, size2 = 0, part2 = 0;
            _len = 20;
            _cnt = 0;
            uint part = 0;
            while ( part < _part_count )
            {
                prv_GisPolygonMultiGdoEnd( part, ref size, ref size2, ref part2, _part_count, _shp );
                if ( part2 != 0 )
                    _len += 4 + 24 + size + size2;
                else
                    _len += 4 + size;
                _cnt++;
                part += part2 + 1;
            }
        }
    }
}
