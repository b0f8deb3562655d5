using System;
using System.Text;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Helpers of the polygon exports of __Global.5.cs (GisExportPolygonToEWKT / GML / EWKB).
    ///   The parts of a polygon are grouped into polygons: an exterior ring followed by the parts
    ///   right after it that lie inside it (its holes).
    /// </summary>
    public static partial class __Global
    {
        #region ring grouping

        /// <summary>True if part _j of _shp lies inside part _k (a hole of it).</summary>
        private static bool _is_interior_ring( int _k, int _j, DRAROVEL_Shape _shp )
        {
            return prv_GisPolygonPartInPart( _k, _j, _shp );
        }

        /// <summary>
        ///   _m receives the number of parts right after exterior ring _k (of the _p parts) that
        ///   lie inside it.
        /// </summary>
        private static void _polygon_get_ext( uint _k, ref uint _m, uint _p, DRAROVEL_Shape _shp )
        {
            _m = 0;
            uint j = _k + 1;
            while ( ( j < _p ) && prv_GisPolygonPartInPart( (int)_k, (int)j, _shp ) )
            {
                _m++;
                j++;
            }
        }

        /// <summary>_prt receives the number of polygons (exterior rings) of the _p parts.</summary>
        private static void _polygon_determine_max_ext_num( ref uint _prt, uint _p, DRAROVEL_Shape _shp )
        {
            uint m = 0;
            _prt = 0;
            for ( uint k = 0; k < _p; k += m + 1 )
            {
                _polygon_get_ext( k, ref m, _p, _shp );
                _prt++;
            }
        }

        /// <summary>
        ///   EWKB form: _prt receives the number of polygons, _flag the type of one polygon (3,
        ///   with the EWKB flags of Z and M) and _size the byte size of the multipolygon (its
        ///   header, with the SRID when _srid is positive, and every polygon); _m is left at the
        ///   hole count of the last polygon.
        /// </summary>
        private static void _polygon_determine_max_ext_num( ref uint _prt, ref uint _size, int _srid, uint _p,
                                                            DRAROVEL_Shape _shp, ref uint _m, ref uint _flag )
        {
            _flag = ewkbPolygonFlag( _shp );
            uint psize = (uint)ewkbPointSize( _shp );
            _size = 1 + 4 + ( _srid > 0 ? 4u : 0u ) + 4;
            _prt = 0;
            for ( uint k = 0; k < _p; k += _m + 1 )
            {
                _polygon_get_ext( k, ref _m, _p, _shp );
                _prt++;
                _size += 1 + 4 + 4;
                for ( uint j = k; j <= k + _m; j++ )
                    _size += 4 + (uint)_shp.GetPartSize( (int)j ) * psize;
            }
        }

        #endregion

        #region WKT

        // Dimension suffix of a WKT header: ISO (_ver other than 0) names Z, M and ZM; EWKT
        // (_ver 0) names only M, the others being told by the number of coordinates.
        private static string wktDimension( int _ver, DRAROVEL_Shape _shp )
        {
            switch ( _shp.Dimension )
            {
                case DRAROVEL_DimensionType.gisDimensionTypeZ:  return _ver == 0 ? "" : "Z";
                case DRAROVEL_DimensionType.gisDimensionTypeM:  return "M";
                case DRAROVEL_DimensionType.gisDimensionTypeZM: return _ver == 0 ? "" : "ZM";
                default:                                        return "";
            }
        }

        /// <summary>
        ///   Header of a WKT geometry: _name with the dimension of _shp ("POLYGON Z"; EWKT,
        ///   _ver 0: "POLYGONM" for M only), and " EMPTY" for an empty shape. _ptype receives
        ///   the dimension text.
        /// </summary>
        private static string _get_wkt_header( string _name, int _ver, ref string _ptype, DRAROVEL_Shape _shp )
        {
            _ptype = wktDimension( _ver, _shp );
            string head = _name;
            if ( _ptype.Length > 0 )
                head += _ver == 0 ? _ptype : " " + _ptype;
            if ( _shp.IsEmpty )
                head += " EMPTY";
            return head;
        }

        /// <summary>Appends point _o of part _j: X and Y, then Z and M as the shape has them.</summary>
        private static void _get_wkt_point( int _j, int _o, DRAROVEL_Shape _shp, StringBuilder _sb )
        {
            DRAROVEL_Point3D p = _shp.GetPoint3D( _j, _o );
            _sb.Append( DotFloatToStr( p.X ) ).Append( ' ' ).Append( DotFloatToStr( p.Y ) );
            DRAROVEL_DimensionType d = _shp.Dimension;
            if ( ( d == DRAROVEL_DimensionType.gisDimensionTypeZ ) || ( d == DRAROVEL_DimensionType.gisDimensionTypeZM ) )
                _sb.Append( ' ' ).Append( DotFloatToStr( p.Z ) );
            if ( ( d == DRAROVEL_DimensionType.gisDimensionTypeM ) || ( d == DRAROVEL_DimensionType.gisDimensionTypeZM ) )
                _sb.Append( ' ' ).Append( DotFloatToStr( p.M ) );
        }

        /// <summary>Appends the shape as one WKT POLYGON: every part a ring, the first the exterior.</summary>
        private static void _export_wkt_single_polygon( DRAROVEL_Shape _shp, StringBuilder _sb, int _ver, ref string _ptype )
        {
            _sb.Append( _get_wkt_header( "POLYGON", _ver, ref _ptype, _shp ) );
            _sb.Append( '(' );
            int parts = _shp.GetNumParts();
            for ( int j = 0; j < parts; j++ )
            {
                _sb.Append( '(' );
                int n = _shp.GetPartSize( j );
                for ( int o = 0; o < n; o++ )
                {
                    _get_wkt_point( j, o, _shp, _sb );
                    if ( o < n - 1 )
                        _sb.Append( ',' );
                }
                _sb.Append( ')' );
                if ( j < parts - 1 )
                    _sb.Append( ',' );
            }
            _sb.Append( ')' );
        }

        #endregion

        #region GML

        /// <summary>
        ///   Opening tag of a GML element for the coordinates of _shp: GML 2 coordinates tell
        ///   their dimension by their count, so the tag is used as it is.
        /// </summary>
        private static string _get_gml_tag( string _tag, DRAROVEL_Shape _shp )
        {
            return _tag;
        }

        /// <summary>Appends point _o of part _j as GML 2 coordinates: "X,Y" or "X,Y,Z".</summary>
        private static void _get_gml_point( int _j, int _o, DRAROVEL_Shape _shp, StringBuilder _sb )
        {
            DRAROVEL_Point3D p = _shp.GetPoint3D( _j, _o );
            _sb.Append( DotFloatToStr( p.X ) ).Append( ',' ).Append( DotFloatToStr( p.Y ) );
            DRAROVEL_DimensionType d = _shp.Dimension;
            if ( ( d == DRAROVEL_DimensionType.gisDimensionTypeZ ) || ( d == DRAROVEL_DimensionType.gisDimensionTypeZM ) )
                _sb.Append( ',' ).Append( DotFloatToStr( p.Z ) );
        }

        // Appends ring _j as a GML 2 LinearRing inside the boundary element _boundary.
        private static void gmlRing( DRAROVEL_Shape _shp, StringBuilder _sb, int _j, string _boundary )
        {
            _sb.Append( "<gml:" + _boundary + "><gml:LinearRing>" + _get_gml_tag( "<gml:coordinates>", _shp ) );
            int n = _shp.GetPartSize( _j );
            for ( int o = 0; o < n; o++ )
            {
                _get_gml_point( _j, o, _shp, _sb );
                if ( o < n - 1 )
                    _sb.Append( ' ' );
            }
            _sb.Append( "</gml:coordinates></gml:LinearRing></gml:" + _boundary + ">" );
        }

        /// <summary>
        ///   Appends the shape as one GML 2 Polygon: the first part the outer boundary, the
        ///   others inner boundaries.
        /// </summary>
        private static void _export_gml_single_polygon( DRAROVEL_Shape _shp, StringBuilder _sb )
        {
            _sb.Append( "<gml:Polygon>" );
            int parts = _shp.GetNumParts();
            for ( int j = 0; j < parts; j++ )
                gmlRing( _shp, _sb, j, j == 0 ? "outerBoundaryIs" : "innerBoundaryIs" );
            _sb.Append( "</gml:Polygon>" );
        }

        #endregion

        #region EWKB

        private static bool shapeHasZ( DRAROVEL_Shape _shp )
        {
            return ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZ ) ||
                   ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM );
        }

        private static bool shapeHasM( DRAROVEL_Shape _shp )
        {
            return ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM ) ||
                   ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM );
        }

        // Type of one polygon with the EWKB flags of the dimension of _shp.
        private static uint ewkbPolygonFlag( DRAROVEL_Shape _shp )
        {
            uint flag = 3;
            if ( shapeHasZ( _shp ) ) flag |= 0x80000000;
            if ( shapeHasM( _shp ) ) flag |= 0x40000000;
            return flag;
        }

        // Bytes of one point of _shp.
        private static int ewkbPointSize( DRAROVEL_Shape _shp )
        {
            return 16 + ( shapeHasZ( _shp ) ? 8 : 0 ) + ( shapeHasM( _shp ) ? 8 : 0 );
        }

        /// <summary>
        ///   Writes point _j of part _i at _offs of _buf (little endian): X and Y, then Z and M
        ///   when the type _flag says so (the EWKB flags, or the ISO 1000/2000/3000 offsets).
        /// </summary>
        private static void _get_ewkb_point( int _i, int _j, uint _flag, DRAROVEL_Shape _shp, ref byte[] _buf, ref int _offs )
        {
            uint iso = ( _flag & 0x1FFFFFFF ) / 1000;
            bool z = ( ( _flag & 0x80000000 ) != 0 ) || ( iso == 1 ) || ( iso == 3 );
            bool m = ( ( _flag & 0x40000000 ) != 0 ) || ( iso == 2 ) || ( iso == 3 );
            DRAROVEL_Point3D p = _shp.GetPoint3D( _i, _j );
            write_wkb( ref _buf, ref _offs, BitConverter.GetBytes( p.X ), 8 );
            write_wkb( ref _buf, ref _offs, BitConverter.GetBytes( p.Y ), 8 );
            if ( z )
                write_wkb( ref _buf, ref _offs, BitConverter.GetBytes( p.Z ), 8 );
            if ( m )
                write_wkb( ref _buf, ref _offs, BitConverter.GetBytes( p.M ), 8 );
        }

        /// <summary>
        ///   Writes the shape as one (E)WKB polygon into a new byte array _ewkb (_buf): the byte
        ///   order (_fbuf[0] = 1, little endian), the type (_flag: 3 with the EWKB flags of Z and
        ///   M, and the SRID flag when _srid is positive, then the SRID), the ring count _p and
        ///   the rings, the exterior counter-clockwise and the holes clockwise. _size receives
        ///   the byte size, _offs the end of the data, _m the point count of the last ring.
        /// </summary>
        private static void _export_ewkb_single_polygon( DRAROVEL_Shape _shp, ref uint _p, int _srid, ref uint _size,
                                                         ref object _ewkb, ref byte[] _buf, ref int _offs, byte[] _fbuf,
                                                         ref uint _flag, ref uint _m )
        {
            _p = (uint)_shp.GetNumParts();
            _flag = ewkbPolygonFlag( _shp );
            int psize = ewkbPointSize( _shp );
            _size = 1 + 4 + ( _srid > 0 ? 4u : 0u ) + 4;
            for ( int j = 0; j < _p; j++ )
                _size += 4 + (uint)( _shp.GetPartSize( j ) * psize );

            _ewkb = LorlaRel.RTL.__Global.VarArrayCreate( new int[] { 0, (int)_size - 1 }, 5 );
            _buf = _ewkb as byte[];
            _offs = 0;

            _fbuf[0] = 1;
            write_wkb( ref _buf, ref _offs, _fbuf, 1 );
            if ( _srid > 0 )
            {
                write_wkb( ref _buf, ref _offs, BitConverter.GetBytes( _flag | 0x20000000 ), 4 );
                write_wkb( ref _buf, ref _offs, BitConverter.GetBytes( _srid ), 4 );
            }
            else
                write_wkb( ref _buf, ref _offs, BitConverter.GetBytes( _flag ), 4 );
            write_wkb( ref _buf, ref _offs, BitConverter.GetBytes( _p ), 4 );

            for ( int i = 0; i < _p; i++ )
            {
                _m = (uint)_shp.GetPartSize( i );
                write_wkb( ref _buf, ref _offs, BitConverter.GetBytes( _m ), 4 );
                // The exterior ring runs counter-clockwise, the holes clockwise.
                bool reverse = ( i == 0 ) ? isClockwisePart( _shp, i ) : !isClockwisePart( _shp, i );
                for ( int j = 0; j < (int)_m; j++ )
                    _get_ewkb_point( i, reverse ? (int)_m - 1 - j : j, _flag, _shp, ref _buf, ref _offs );
            }
        }

        #endregion
    }
}
