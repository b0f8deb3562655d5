/*
 * Forwards the older geometry readers' names to the ReadWkb* readers and holds the constant names
 * they match in GeoJSON, KML and GML input. Each wrapper passes its arguments straight through,
 * including the ref ones, so whatever the target reader writes (offset, byte order, type, SRID,
 * part buffers) is what the caller sees. The key classes hold only string constants for exact
 * comparisons.
 */
using System;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Names that the older geometry readers (_wkbToGeometry_OLD, the GeoJSON parsers) use:
    ///   the WKB readers under their former names (handed on to the ReadWkb* readers), and the
    ///   keys of GeoJSON and of the KML/GML coordinate elements.
    /// </summary>
    public static partial class __Global
    {
        #region WKB readers under their former names

        /// <summary>Unsigned 32-bit value in byte order _le (see readWkbUInt32).</summary>
        private static uint readUint32( bool _le, byte[] _buf, ref int _off ) { return readWkbUInt32( _le, _buf, ref _off ); }

        /// <summary>Dimension of a WKB dimension digit (see DimensionFromFlags).</summary>
        private static DRAROVEL_DimensionType dimensionFromWkb( int _wkbDim ) { return DimensionFromFlags( _wkbDim ); }

        /// <summary>See ReadWkbType.</summary>
        private static void geometry_ReadWKBTypeEX( ref uint _wkbtype, ref int _srid, bool _hasz, bool _hasm,
                                                    bool _le, byte[] _wkb, ref int _off )
        {
            // _off is passed by ref, so after this call the caller's offset already sits past the
            // type field, and any SRID read lands in the caller's _srid.
            ReadWkbType( ref _wkbtype, ref _srid, _hasz, _hasm, _le, _wkb, ref _off );
        }

        /// <summary>See ReadWkbPoint.</summary>
        private static void geometry_ReadWKBPoint( DRAROVEL_Shape _shp, ref bool _le, ref uint _wkbtype, int _wkbDim,
                                                   byte[] _wkb, ref int _off, ref int _srid, bool _hasz, bool _hasm )
        {
            // _le is passed by ref, so a byte order that ReadWkbPoint reads from the geometry's
            // own first byte flows back to the caller along with the advanced _off.
            ReadWkbPoint( _shp, ref _le, ref _wkbtype, _wkbDim, _wkb, ref _off, ref _srid, _hasz, _hasm );
        }

        /// <summary>See ReadWkbLineString.</summary>
        private static void geometry_ReadWKBLineString( DRAROVEL_Shape _shp, ref bool _le, ref uint _wkbtype, int _wkbDim,
                                                        byte[] _wkb, ref int _off, ref int _srid, bool _hasz, bool _hasm )
        {
            // Same pass-through as the point reader: the points go into _shp, and _off ends after
            // the line string.
            ReadWkbLineString( _shp, ref _le, ref _wkbtype, _wkbDim, _wkb, ref _off, ref _srid, _hasz, _hasm );
        }

        /// <summary>See ReadWkbPolygon.</summary>
        private static void geometry_ReadWKBPolygon( DRAROVEL_Shape _shp, ref bool _le, ref uint _wkbtype, int _wkbDim,
                                                     ref DRAROVEL_Point[] _arpart, ref DRAROVEL_Point3D[] _arpart3D,
                                                     byte[] _wkb, ref int _off, ref int _srid, bool _hasz, bool _hasm )
        {
            // _arpart and _arpart3D are ref, so any array ReadWkbPolygon assigns to them reaches
            // the caller.
            ReadWkbPolygon( _shp, ref _le, ref _wkbtype, _wkbDim, ref _arpart, ref _arpart3D, _wkb, ref _off, ref _srid,
                            _hasz, _hasm );
        }

        /// <summary>See ReadWkbMultiPoint.</summary>
        private static void geometry_ReadWKBMultiPoint( DRAROVEL_Shape _shp, ref bool _le, ref uint _wkbtype,
                                                        byte[] _wkb, ref int _off, ref int _srid, bool _hasz, bool _hasm,
                                                        int _wkbDim )
        {
            // Here _wkbDim is the last parameter, following ReadWkbMultiPoint's own order; in the
            // single-geometry wrappers it comes right after _wkbtype, so check positions when
            // calling.
            ReadWkbMultiPoint( _shp, ref _le, ref _wkbtype, _wkb, ref _off, ref _srid, _hasz, _hasm, _wkbDim );
        }

        /// <summary>See ReadWkbMultiLineString.</summary>
        private static void geometry_ReadWKBMultiLineString( DRAROVEL_Shape _shp, ref bool _le, ref uint _wkbtype,
                                                             byte[] _wkb, ref int _off, ref int _srid, bool _hasz,
                                                             bool _hasm, int _wkbDim )
        {
            // Same parameter order as the multipoint wrapper, with _wkbDim last.
            ReadWkbMultiLineString( _shp, ref _le, ref _wkbtype, _wkb, ref _off, ref _srid, _hasz, _hasm, _wkbDim );
        }

        /// <summary>See ReadWkbMultiPolygon.</summary>
        private static void geometry_ReadWKBMultiPolygon( DRAROVEL_Shape _shp, ref bool _le, ref uint _wkbtype,
                                                          byte[] _wkb, ref int _off, ref int _srid, bool _hasz,
                                                          bool _hasm, int _wkbDim, ref DRAROVEL_Point[] _arpart,
                                                          ref DRAROVEL_Point3D[] _arpart3D )
        {
            // Unlike geometry_ReadWKBPolygon, the part buffers come after _wkbDim here, matching
            // ReadWkbMultiPolygon.
            ReadWkbMultiPolygon( _shp, ref _le, ref _wkbtype, _wkb, ref _off, ref _srid, _hasz, _hasm, _wkbDim,
                                 ref _arpart, ref _arpart3D );
        }

        #endregion

        #region keys

        /// <summary>Member names and geometry types of GeoJSON (RFC 7946).</summary>
        private static class DRAROVEL_LayerJSONKeys
        {
            /// <summary>
            /// GeoJSON member names are lowercase and case-sensitive, so "Type" would not match.
            /// </summary>
            public const string Type                = "type";
            public const string Coordinates         = "coordinates";
            /// <summary>
            /// A GeometryCollection holds its members under "geometries" instead of "coordinates".
            /// </summary>
            public const string Geometries          = "geometries";
            /// <summary>
            /// Type values are PascalCase and compared exactly, e.g. "Point" but not "point".
            /// </summary>
            public const string TPoint              = "Point";
            public const string TMultiPoint         = "MultiPoint";
            public const string TLineString         = "LineString";
            public const string TMultiLineString    = "MultiLineString";
            public const string TPolygon            = "Polygon";
            public const string TMultiPolygon       = "MultiPolygon";
            public const string TGeometryCollection = "GeometryCollection";
        }

        /// <summary>Element names of coordinates in KML and GML documents.</summary>
        private static class TKMLTags
        {
            /// <summary>
            /// These texts equal TPoint and TMultiPoint, but they are separate constants, so either
            /// set can change without touching the other.
            /// </summary>
            public const string Point       = "Point";
            public const string MultiPoint  = "MultiPoint";
            /// <summary>
            /// In GML, "coord" is one position element with child values, while "coordinates" holds
            /// a text list of tuples.
            /// </summary>
            public const string coord       = "coord";
            public const string coordinates = "coordinates";
            /// <summary>
            /// These are KML element names whose text is a single number each.
            /// </summary>
            public const string longitude   = "longitude";
            public const string latitude    = "latitude";
            public const string altitude    = "altitude";
        }

        /// <summary>Attribute names of coordinate elements.</summary>
        private static class DRAROVEL_LayerKMLKeys
        {
            /// <summary>Number of coordinates of each position (GML srsDimension).</summary>
            public const string GeoRefDimension = "srsDimension";
        }

        #endregion
    }
}
