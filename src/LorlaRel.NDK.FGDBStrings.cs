/*
 * Exposes a fixed set of read-only text values through a static class with no state and no
 * required call order. Every getter returns a string literal spelled exactly like its own property
 * name. The names fall into groups by prefix: geometry, XML node, parameter and storage, query,
 * field type and XML document texts. Because the values are literals, every call returns the same
 * interned string, and comparing results with == or string.Equals behaves the same.
 */
namespace LorlaRel.NDK
{
    /// <summary>
    ///   Named texts of the File Geodatabase layer (XML node names and values of the layer
    ///   definitions, field and geometry type names, queries, parameter names). They are the
    ///   kernel's hidden texts in named form (DRAROVEL_FileFGDB reads the same ones by number,
    ///   e.g. the XML version and encoding): each text stands as its own key.
    /// </summary>
    internal static class FGDBStrings
    {
        /// <summary>
        /// FILE_INFO stands alone, outside the prefixed groups below.
        /// </summary>
        public static string FILE_INFO { get { return "FILE_INFO"; } }
        /// <summary>
        /// The six GEOMETRY_ getters each return their own name; GEOMETRY_LINE and
        /// GEOMETRY_POLYLINE are separate values, so a comparison against one never matches the
        /// other.
        /// </summary>
        public static string GEOMETRY_LINE { get { return "GEOMETRY_LINE"; } }
        public static string GEOMETRY_MULTIPATCH { get { return "GEOMETRY_MULTIPATCH"; } }
        public static string GEOMETRY_MULTIPOINT { get { return "GEOMETRY_MULTIPOINT"; } }
        public static string GEOMETRY_POINT { get { return "GEOMETRY_POINT"; } }
        public static string GEOMETRY_POLYGON { get { return "GEOMETRY_POLYGON"; } }
        public static string GEOMETRY_POLYLINE { get { return "GEOMETRY_POLYLINE"; } }
        /// <summary>
        /// NODE_ getters return their names as well: NODE_HAS_Z, for example, yields "NODE_HAS_Z"
        /// and not an element name of an XML document.
        /// </summary>
        public static string NODE_DEFINITION { get { return "NODE_DEFINITION"; } }
        public static string NODE_DEFINITION_WRAP { get { return "NODE_DEFINITION_WRAP"; } }
        public static string NODE_FIELD { get { return "NODE_FIELD"; } }
        public static string NODE_FIELD_DECIMAL { get { return "NODE_FIELD_DECIMAL"; } }
        public static string NODE_FIELD_NAME { get { return "NODE_FIELD_NAME"; } }
        public static string NODE_FIELD_TYPE { get { return "NODE_FIELD_TYPE"; } }
        public static string NODE_FIELD_WIDTH { get { return "NODE_FIELD_WIDTH"; } }
        public static string NODE_GEOMETRY_DEF { get { return "NODE_GEOMETRY_DEF"; } }
        public static string NODE_HAS_M { get { return "NODE_HAS_M"; } }
        public static string NODE_HAS_Z { get { return "NODE_HAS_Z"; } }
        public static string NODE_ITEM_INFO { get { return "NODE_ITEM_INFO"; } }
        public static string NODE_SHAPE_TYPE { get { return "NODE_SHAPE_TYPE"; } }
        public static string NODE_SPATIAL_REFERENCE { get { return "NODE_SPATIAL_REFERENCE"; } }
        public static string NODE_UID_FIELD { get { return "NODE_UID_FIELD"; } }
        public static string NODE_WKT { get { return "NODE_WKT"; } }
        /// <summary>
        /// PARAM_STORAGE and STORAGE_FGDB are two separate values, each returning its own name.
        /// </summary>
        public static string PARAM_STORAGE { get { return "PARAM_STORAGE"; } }
        public static string QUERY_SHAPE_UID { get { return "QUERY_SHAPE_UID"; } }
        public static string QUERY_UID { get { return "QUERY_UID"; } }
        public static string STORAGE_FGDB { get { return "STORAGE_FGDB"; } }
        /// <summary>
        /// TYPE_ getters return their names as well, e.g. TYPE_OID gives "TYPE_OID".
        /// </summary>
        public static string TYPE_DATE { get { return "TYPE_DATE"; } }
        public static string TYPE_DOUBLE { get { return "TYPE_DOUBLE"; } }
        public static string TYPE_INTEGER { get { return "TYPE_INTEGER"; } }
        public static string TYPE_OID { get { return "TYPE_OID"; } }
        public static string TYPE_SINGLE { get { return "TYPE_SINGLE"; } }
        public static string TYPE_SMALLINTEGER { get { return "TYPE_SMALLINTEGER"; } }
        /// <summary>
        /// The four TYPE_STRING_ values differ only in their last letter, and each returns its own
        /// full name.
        /// </summary>
        public static string TYPE_STRING_A { get { return "TYPE_STRING_A"; } }
        public static string TYPE_STRING_B { get { return "TYPE_STRING_B"; } }
        public static string TYPE_STRING_C { get { return "TYPE_STRING_C"; } }
        public static string TYPE_STRING_D { get { return "TYPE_STRING_D"; } }
        /// <summary>
        /// XML_ENCODING and XML_VERSION return their own names, not an encoding name or a version
        /// number.
        /// </summary>
        public static string XML_ENCODING { get { return "XML_ENCODING"; } }
        public static string XML_ERROR { get { return "XML_ERROR"; } }
        public static string XML_VERSION { get { return "XML_VERSION"; } }
    }
}
