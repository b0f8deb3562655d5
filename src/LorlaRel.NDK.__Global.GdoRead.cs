using System;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Readers of GisCreateShapeFromGDO (LorlaRel.NDK.NET.cs), and the other builders that
    ///   file calls: GeoMedia GDO geometry blobs, (E)WKT, GeoJSON and GML.
    /// </summary>
    /// <remarks>
    ///   A GDO geometry starts with the 16-byte class identifier of its kind, whose first two
    ///   bytes are the tag (0xFFC3 for a polygon ...; the same blocks GisExportPolygonToGDO
    ///   writes). The coordinates are doubles, three a point (X, Y, Z), the counts and lengths
    ///   unsigned 32-bit values, all little endian when swap is true. Members of collections
    ///   and boundaries are prefixed with their byte length.
    /// </remarks>
    public static partial class __Global
    {
        #region GDO

        private const int GDO_HEADER_SIZE = 16;

        /// <summary>Tag of a GDO geometry (the first two bytes of its class identifier).</summary>
        private static ushort read2bytes( ref int _idx, bool _swap, byte[] _bytes )
        {
            ushort v = _swap ? (ushort)( _bytes[_idx] | ( _bytes[_idx + 1] << 8 ) )
                             : (ushort)( ( _bytes[_idx] << 8 ) | _bytes[_idx + 1] );
            _idx += 2;
            return v;
        }

        private static DRAROVEL_Point3D gdoPoint( bool _le, byte[] _b, ref int _idx )
        {
            double x = readWkbDouble( _le, _b, ref _idx );
            double y = readWkbDouble( _le, _b, ref _idx );
            double z = readWkbDouble( _le, _b, ref _idx );
            return GisPoint3D( x, y, z );
        }

        // Adds _p to the current part unless it repeats the point the part ends with.
        private static void gdoAddPoint( DRAROVEL_Shape _shp, DRAROVEL_Point3D _p, bool _join )
        {
            int part = _shp.GetNumParts() - 1;
            int size = _shp.GetPartSize( part );
            if ( _join && ( size > 0 ) && GisIsSamePoint( GisPoint2DFrom3D( _p ), _shp.GetPoint( part, size - 1 ) ) )
                return;
            _shp.AddPoint3D( _p );
        }

        /// <summary>
        ///   Reads the GDO geometry at _idx (its header included) into _shp: a point, oriented
        ///   or text point adds its point; a line, polyline, arc or polygon adds its points (to
        ///   a new part when _newPart, else joined to the current one); a boundary adds its
        ///   exterior ring and its holes as parts; a collection adds each member as its own part;
        ///   a composite polyline or polygon joins its members into one part. _idx is left after
        ///   the geometry. A kind that holds no coordinates of its own raises EGIS_Exception.
        /// </summary>
        private static void gdoGeometry( bool _le, byte[] _b, ref int _idx, DRAROVEL_Shape _shp, bool _newPart )
        {
            int start = _idx;
            ushort tag = read2bytes( ref _idx, _le, _b );
            _idx = start + GDO_HEADER_SIZE;
            switch ( tag )
            {
                case 0xFFC0: // point
                case 0xFFC8: // oriented point: the orientation that follows is not a coordinate
                case 0xFFC9: // text point: only its position is geometry
                {
                    DRAROVEL_Point3D p = gdoPoint( _le, _b, ref _idx );
                    if ( _newPart || ( _shp.GetNumParts() == 0 ) )
                        _shp.AddPart();
                    _shp.AddPoint3D( p );
                    if ( tag == 0xFFC8 )
                        _idx += 24;
                    break;
                }
                case 0xFFC1: // line
                {
                    DRAROVEL_Point3D p1 = gdoPoint( _le, _b, ref _idx );
                    DRAROVEL_Point3D p2 = gdoPoint( _le, _b, ref _idx );
                    if ( _newPart || ( _shp.GetNumParts() == 0 ) )
                        _shp.AddPart();
                    gdoAddPoint( _shp, p1, !_newPart );
                    _shp.AddPoint3D( p2 );
                    break;
                }
                case 0xFFC2: // polyline
                case 0xFFC3: // polygon
                {
                    int cnt = (int)readUInt32( _le, _b, ref _idx );
                    if ( _newPart || ( _shp.GetNumParts() == 0 ) )
                        _shp.AddPart();
                    for ( int i = 0; i < cnt; i++ )
                        gdoAddPoint( _shp, gdoPoint( _le, _b, ref _idx ), ( i == 0 ) && !_newPart );
                    break;
                }
                case 0xFFCA: // arc: start, end, normal, radius
                {
                    DRAROVEL_Point3D ps = gdoPoint( _le, _b, ref _idx );
                    DRAROVEL_Point3D pe = gdoPoint( _le, _b, ref _idx );
                    DRAROVEL_Point3D n  = gdoPoint( _le, _b, ref _idx );
                    double r = readWkbDouble( _le, _b, ref _idx );
                    if ( _newPart || ( _shp.GetNumParts() == 0 ) )
                        _shp.AddPart();
                    gdoArc( _shp, ps, pe, n.Z >= 0, r );
                    break;
                }
                case 0xFFC5: // boundary: exterior ring, then the collection of its holes
                {
                    int len = (int)readUInt32( _le, _b, ref _idx );
                    int s = _idx;
                    gdoGeometry( _le, _b, ref _idx, _shp, true );
                    _idx = s + len;
                    len = (int)readUInt32( _le, _b, ref _idx );
                    s = _idx;
                    gdoGeometry( _le, _b, ref _idx, _shp, true );
                    _idx = s + len;
                    break;
                }
                case 0xFFC6: // collection
                {
                    int cnt = (int)readUInt32( _le, _b, ref _idx );
                    for ( int i = 0; i < cnt; i++ )
                    {
                        int len = (int)readUInt32( _le, _b, ref _idx );
                        int s = _idx;
                        gdoGeometry( _le, _b, ref _idx, _shp, true );
                        _idx = s + len;
                    }
                    break;
                }
                case 0xFFCB: // composite polyline
                case 0xFFCC: // composite polygon
                {
                    int cnt = (int)readUInt32( _le, _b, ref _idx );
                    if ( _newPart || ( _shp.GetNumParts() == 0 ) )
                        _shp.AddPart();
                    for ( int i = 0; i < cnt; i++ )
                    {
                        int len = (int)readUInt32( _le, _b, ref _idx );
                        int s = _idx;
                        gdoGeometry( _le, _b, ref _idx, _shp, false );
                        _idx = s + len;
                    }
                    break;
                }
                default:
                    throw new EGIS_Exception( _rsrc( ref GIS_RS_ERR_UNSUPPORTEDGDO ), "", tag );
            }
        }

        // Circular arc of radius _r from _ps to _pe (counter-clockwise when _ccw); the centre
        // lies on the side that makes the shorter arc, the longer one for a negative radius.
        private static void gdoArc( DRAROVEL_Shape _shp, DRAROVEL_Point3D _ps, DRAROVEL_Point3D _pe, bool _ccw, double _r )
        {
            DRAROVEL_Point s = GisPoint2DFrom3D( _ps );
            DRAROVEL_Point e = GisPoint2DFrom3D( _pe );
            double dx = e.X - s.X, dy = e.Y - s.Y;
            double chord = Math.Sqrt( dx * dx + dy * dy );
            double r = Math.Abs( _r );
            if ( ( chord == 0 ) || ( r < chord / 2 ) )
            {
                gdoAddPoint( _shp, _ps, true );
                _shp.AddPoint3D( _pe );
                return;
            }
            double h = Math.Sqrt( r * r - chord * chord / 4 );
            // Left of the chord for a short counter-clockwise arc.
            double side = ( _ccw ? 1 : -1 ) * ( _r < 0 ? -1 : 1 );
            DRAROVEL_Point c = GisPoint( ( s.X + e.X ) / 2 - side * dy / chord * h,
                                         ( s.Y + e.Y ) / 2 + side * dx / chord * h );
            strokeArcByCenter( _shp, s, e, c, _ccw, r );
        }

        /// <summary>Point, oriented point or text point (see gdoGeometry).</summary>
        private static void readPoint( ref bool _swap, ref ushort _t, DRAROVEL_Shape _shp, bool _is3d, ref int _idx,
                                       DRAROVEL_LayerVector _layer, byte[] _bytes )
        {
            gdoGeometry( _swap, _bytes, ref _idx, _shp, true );
        }

        /// <summary>Line (see gdoGeometry).</summary>
        private static void readArc( ref bool _swap, ref ushort _t, DRAROVEL_Shape _shp, bool _is3d, ref int _idx, byte[] _bytes )
        {
            gdoGeometry( _swap, _bytes, ref _idx, _shp, true );
        }

        /// <summary>Polyline (see gdoGeometry).</summary>
        private static void readMultiArc( ref bool _swap, ref ushort _t, DRAROVEL_Shape _shp, bool _is3d, ref int _idx, byte[] _bytes )
        {
            gdoGeometry( _swap, _bytes, ref _idx, _shp, true );
        }

        /// <summary>Polygon (see gdoGeometry).</summary>
        private static void readPolygon( ref bool _swap, ref ushort _t, DRAROVEL_Shape _shp, ref int _idx, byte[] _bytes )
        {
            gdoGeometry( _swap, _bytes, ref _idx, _shp, true );
        }

        /// <summary>Boundary: a polygon with holes (see gdoGeometry), into _newShp.</summary>
        private static void readMultiPolygon( ref bool _swap, ref ushort _t, ref int _idx, byte[] _bytes, ref bool _part,
                                              DRAROVEL_Shape _source, DRAROVEL_Bytes _ptr, bool _mapped, int _uid,
                                              DRAROVEL_LayerVector _layer, ref DRAROVEL_Shape _newShp, ref bool _is3d )
        {
            gdoGeometry( _swap, _bytes, ref _idx, _newShp, true );
        }

        /// <summary>
        ///   Collection: _newShp is made for the kind of its first member (multipoint for
        ///   points, arc for lines, polygon for areas) and locked; every member is added as a
        ///   part (see gdoGeometry). An empty collection leaves _newShp null.
        /// </summary>
        private static void readGeoCollection( ref bool _swap, ref ushort _t, ref bool _part, ref bool _is3d, ref int _idx,
                                               byte[] _bytes, DRAROVEL_Shape _source, DRAROVEL_Bytes _ptr, bool _mapped,
                                               int _uid, DRAROVEL_LayerVector _layer, ref DRAROVEL_Shape _newShp )
        {
            int p = _idx + GDO_HEADER_SIZE;
            int cnt = (int)readUInt32( _swap, _bytes, ref p );
            if ( cnt == 0 )
                return;
            p += 4;
            ushort first = read2bytes( ref p, _swap, _bytes );
            switch ( first )
            {
                case 0xFFC0:
                case 0xFFC8:
                case 0xFFC9:
                    _newShp = new DRAROVEL_ShapeMultiPoint( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZ );
                    break;
                case 0xFFC3:
                case 0xFFC5:
                case 0xFFCC:
                    _newShp = new DRAROVEL_ShapePolygon( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZ );
                    break;
                default:
                    _newShp = new DRAROVEL_ShapeArc( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZ );
                    break;
            }
            _newShp.Lock( DRAROVEL_Lock.gisLockInternal );
            gdoGeometry( _swap, _bytes, ref _idx, _newShp, true );
        }

        /// <summary>
        ///   Tag 0xFFC7: a kind whose layout this reader does not know; raises EGIS_Exception
        ///   (GIS_RS_ERR_UNSUPPORTEDGDO) with the tag.
        /// </summary>
        private static void readZONE( ref bool _swap, ref ushort _t, DRAROVEL_Shape _shp, ref int _idx, byte[] _bytes )
        {
            int p = _idx;
            throw new EGIS_Exception( _rsrc( ref GIS_RS_ERR_UNSUPPORTEDGDO ), "", read2bytes( ref p, _swap, _bytes ) );
        }

        /// <summary>Circular arc (see gdoGeometry).</summary>
        private static void readMultiPoint( ref bool _swap, ref ushort _t, DRAROVEL_Shape _shp, bool _is3d, ref int _idx, byte[] _bytes )
        {
            gdoGeometry( _swap, _bytes, ref _idx, _shp, true );
        }

        /// <summary>Composite polyline: its members joined into one part (see gdoGeometry).</summary>
        private static void readCollection( ref bool _swap, ref ushort _t, ref bool _is3d, ref int _idx, byte[] _bytes,
                                            ref bool _part, DRAROVEL_Shape _source, DRAROVEL_Bytes _ptr, bool _mapped,
                                            int _uid, DRAROVEL_LayerVector _layer, ref DRAROVEL_Shape _newShp )
        {
            gdoGeometry( _swap, _bytes, ref _idx, _newShp, true );
        }

        /// <summary>Composite polygon: its members joined into one ring (see gdoGeometry).</summary>
        private static void readCollectionZM( ref bool _swap, ref ushort _t, ref DRAROVEL_Shape _newShp, ref int _idx,
                                              byte[] _bytes, ref bool _part, DRAROVEL_Shape _source, DRAROVEL_Bytes _ptr,
                                              bool _mapped, int _uid, DRAROVEL_LayerVector _layer, ref bool _is3d )
        {
            gdoGeometry( _swap, _bytes, ref _idx, _newShp, true );
        }

        #endregion

        #region text formats

        /// <summary>Texts of the kernel that are not resource strings.</summary>
        private static class DRAROVEL_ResourceStringEnum
        {
            /// <summary>
            ///   Root element put around a GML text (Format argument %s), declaring the GML and
            ///   XLink prefixes that a fragment uses without declaring them.
            /// </summary>
            public const string _GIS_INTERNAL_GML_ROOTSTART =
                "<root xmlns:gml=\"http://www.opengis.net/gml\" xmlns:xlink=\"http://www.w3.org/1999/xlink\">%s</root>";
        }

        /// <summary>
        ///   Shape of the (E)WKT text _ewkt from position _ptr (see ParseWktShape): _tkn receives
        ///   the keyword, _bPrefix whether the text has an EWKT "SRID=" prefix, _result and the
        ///   answer the shape (null for none), _loaded whether one was made.
        /// </summary>
        private static DRAROVEL_Shape buildShape( ref string _tkn, DRAROVEL_Shape _source, DRAROVEL_Bytes _ptrb,
                                                  bool _mapped, int _uid, DRAROVEL_LayerVector _layer, ref bool _loaded,
                                                  ref int _ptr, int _last, ref DRAROVEL_Shape _result, string _ewkt,
                                                  ref bool _bPrefix )
        {
            bool bempty = false;
            DRAROVEL_Shape part = null;
            _result = ParseWktShape( ref _tkn, _source, _ptrb, _mapped, _uid, _layer, ref bempty, ref _ptr, _last + 1,
                                     ref part, _ewkt, ref _bPrefix );
            _loaded = _result != null;
            return _result;
        }

        /// <summary>Shape of a GeoJSON geometry object (see geometry_geoJSONToGeometry).</summary>
        private static DRAROVEL_Shape buildShapeFromJSON( DRAROVEL_JSONObject _obj, DRAROVEL_Shape _source, DRAROVEL_Bytes _ptr,
                                                          bool _mapped, int _uid, DRAROVEL_LayerVector _layer )
        {
            return geometry_geoJSONToGeometry( _obj, _source, _ptr, _mapped, _uid, _layer );
        }

        /// <summary>
        ///   Shape of the GML geometry node _node (see globalWKBParser); _gdim is the coordinate
        ///   dimension inherited from the parent, _ldim receives the one read.
        /// </summary>
        private static DRAROVEL_Shape wktGISCreateShapeFromGMLHelper( LorlaRel.RTL.IXMLNode _node, ref int _gdim,
                                                                      DRAROVEL_Shape _source, DRAROVEL_Bytes _ptr,
                                                                      bool _mapped, int _uid, DRAROVEL_LayerVector _layer,
                                                                      ref int _ldim )
        {
            return globalWKBParser( _node, ref _gdim, _source, _ptr, _mapped, _uid, _layer, ref _ldim );
        }

        #endregion
    }
}
