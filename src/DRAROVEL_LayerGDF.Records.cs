using System;

namespace LorlaRel.NDK
{
    // Records of a GDF (Geographic Data Files) exchange file, as DRAROVEL_LayerGDF reads them
    // from its 80-character lines. Identifiers are kept as the text of the file.

    /// <summary>
    /// Record definition (record type 44): names of the fields of a record type, in the order
    /// they stand in the record.
    /// </summary>
    internal class T_RecDefobj
    {
        /// <summary>Record descriptor (44).</summary>
        public int REC_TYPE;
        /// <summary>Record type that is defined.</summary>
        public int REC_STYPE;
        /// <summary>Name of the record.</summary>
        public string REC_NAME;
        /// <summary>Field names.</summary>
        public string[] AFlds;
    }

    /// <summary>
    /// One attribute of an attribute record: type code, description id and value.
    /// </summary>
    internal struct T_AttrAtt
    {
        /// <summary>Attribute type code (2 characters).</summary>
        public string ATT_TYPE;
        /// <summary>Attribute description identifier.</summary>
        public int DESC_ID;
        /// <summary>Attribute value.</summary>
        public string ATT_VAL;
    }

    /// <summary>
    /// Attribute record (segmented attribute).
    /// </summary>
    internal class T_Attrobj
    {
        /// <summary>Record descriptor.</summary>
        public int REC_DESCR;
        /// <summary>Segmented attribute identifier.</summary>
        public uint SATT_ID;
        /// <summary>Start of the part of the feature the attributes apply to.</summary>
        public int FROM_;
        /// <summary>End of the part of the feature the attributes apply to.</summary>
        public int TO_;
        /// <summary>Absolute or relative position flag.</summary>
        public string ABS_REL;
        /// <summary>Direction flag.</summary>
        public string ATT_DIR;
        /// <summary>Number of attributes.</summary>
        public int NUM_ATT;
        /// <summary>Attributes.</summary>
        public T_AttrAtt[] ATT_TAB;
    }

    /// <summary>
    /// Attribute record identifiers of a shape (kept per shape uid).
    /// </summary>
    internal class T_ObjAttr
    {
        /// <summary>Identifiers of the attribute records of the shape.</summary>
        public string[] attrList;
    }

    /// <summary>
    /// Point feature record.
    /// </summary>
    internal class T_PointObj
    {
        /// <summary>Point feature identifier.</summary>
        public string POINT_ID;
        /// <summary>Description identifier.</summary>
        public int DESC_ID;
        /// <summary>Feature code.</summary>
        public string FEAT_CODE;
        /// <summary>Number of nodes.</summary>
        public int NUM_KNOT;
        /// <summary>Node identifiers.</summary>
        public string[] KNOT_TAB;
        /// <summary>Number of attribute records.</summary>
        public int NUM_ATT;
        /// <summary>Attribute record identifiers.</summary>
        public string[] ATT_TAB;
    }

    /// <summary>
    /// Edge of a line feature with its orientation.
    /// </summary>
    internal struct T_FaceEdgeRec
    {
        /// <summary>Edge identifier.</summary>
        public string EDGE_ID;
        /// <summary>Orientation (0 reversed, otherwise as stored).</summary>
        public int ORIENT;
    }

    /// <summary>
    /// Line feature record.
    /// </summary>
    internal class T_LineObj
    {
        /// <summary>Line feature identifier.</summary>
        public string LIFE_ID;
        /// <summary>Description identifier.</summary>
        public int DESC_ID;
        /// <summary>Feature code.</summary>
        public string FEAT_CODE;
        /// <summary>Split indicator.</summary>
        public int SPLIT_IND;
        /// <summary>Number of edges.</summary>
        public int NUM_EDGE;
        /// <summary>Edges.</summary>
        public T_FaceEdgeRec[] EDGE_TAB;
        /// <summary>Number of attribute records.</summary>
        public int NUM_ATT;
        /// <summary>Attribute record identifiers.</summary>
        public string[] ATTR_TAB;
    }

    /// <summary>
    /// Part of a complex feature: category (1 point, 2 line, 3 area, 4 complex) and identifier.
    /// </summary>
    internal struct T_ComplexFeatRec
    {
        /// <summary>Feature category.</summary>
        public int FEAT_CAT;
        /// <summary>Feature identifier.</summary>
        public string FEAT_ID;
    }

    /// <summary>
    /// Complex feature record.
    /// </summary>
    internal class T_Complexobj
    {
        /// <summary>Complex feature identifier.</summary>
        public uint COMF_ID;
        /// <summary>Description identifier.</summary>
        public int DESC_ID;
        /// <summary>Feature code.</summary>
        public string FEAT_CODE;
        /// <summary>Split indicator.</summary>
        public int SPLIT_IND;
        /// <summary>Number of parts.</summary>
        public int NUM_PARTS;
        /// <summary>Parts.</summary>
        public T_ComplexFeatRec[] FeatTab;
        /// <summary>Number of attribute records.</summary>
        public int NUM_ATT;
        /// <summary>Attribute record identifiers.</summary>
        public string[] ATT_TAB;
    }

    /// <summary>
    /// Volume header record.
    /// </summary>
    internal class T_HeaderRec
    {
        /// <summary>Record descriptor.</summary>
        public int REC_DESCR;
        /// <summary>Supplier name.</summary>
        public string SUP_NAME;
        /// <summary>Standard name.</summary>
        public string STAN_NAME;
        /// <summary>Standard version.</summary>
        public string VERSION;
        /// <summary>Creation date.</summary>
        public string CREA_DATE;
        /// <summary>Volume size.</summary>
        public string VOL_SIZE;
        /// <summary>Album identifier.</summary>
        public int ALBUM_ID;
        /// <summary>Total number of volumes.</summary>
        public int TOT_VOL;
        /// <summary>Volume number.</summary>
        public int VOL_ID;
        /// <summary>Character set.</summary>
        public string CHAR_SET;
    }
}
