namespace LorlaRel.NDK
{
    using System;

    // Enumerations of the kernel. Where two names are used for one value (the gis-prefixed name
    // and a short name), the short name is declared as an alias after the members; aliases are
    // left out of enumerations whose names are written to settings through ToString, because an
    // aliased value has no fixed name there.

    #region Shape lock

    /// <summary>
    ///   Lock level of a shape during an edit (Lock ... Unlock). A higher level defers more of
    ///   the work that Unlock otherwise does at once.
    /// </summary>
    public enum DRAROVEL_Lock
    {
        /// <summary>Not locked.</summary>
        gisLockNone = 0,

        /// <summary>Updating the extent of the layer is deferred to Unlock.</summary>
        gisLockExtent = 1,

        /// <summary>Coordinates are taken as stored (not projected) while locked.</summary>
        gisLockProjection = 2,

        /// <summary>Shape level lock; the layer is not involved until Unlock.</summary>
        gisLockShape = 3,

        /// <summary>Record level lock.</summary>
        gisLockRecord = 4,

        /// <summary>
        ///   Internal shape (for example a clipping result); changes are not reported to the
        ///   layer and Unlock does not grow the layer extent.
        /// </summary>
        gisLockInternal = 5,

        /// <summary>Second internal level, used for the shapes created by intersections.</summary>
        gisLockInternal2 = 6,

        /// <summary>Alias of gisLockNone.</summary>
        None = gisLockNone,

        /// <summary>Alias of gisLockExtent.</summary>
        Extent = gisLockExtent,

        /// <summary>Alias of gisLockProjection.</summary>
        Projection = gisLockProjection,

        /// <summary>
        ///   From this level upwards changes stay pending in the shape and are not reported to
        ///   the layer (alias of gisLockInternal).
        /// </summary>
        Pending = gisLockInternal
    }

    #endregion

    #region Fields

    /// <summary>
    ///   Type of an attribute field. The order is that of the field type list in the attribute
    ///   dialog (String, Number, Float, Boolean, Date).
    /// </summary>
    public enum DRAROVEL_FieldType
    {
        /// <summary>Text field.</summary>
        gisFieldTypeString = 0,

        /// <summary>Number field (integer or with fixed decimals).</summary>
        gisFieldTypeNumber = 1,

        /// <summary>Floating point field.</summary>
        gisFieldTypeFloat = 2,

        /// <summary>Logical field.</summary>
        gisFieldTypeBoolean = 3,

        /// <summary>Date/time field.</summary>
        gisFieldTypeDate = 4,

        /// <summary>Integer field of database layers.</summary>
        gisFieldTypeInteger = 5,

        /// <summary>Alias of gisFieldTypeString.</summary>
        String = gisFieldTypeString,

        /// <summary>Alias of gisFieldTypeNumber.</summary>
        Number = gisFieldTypeNumber,

        /// <summary>Alias of gisFieldTypeFloat.</summary>
        Float = gisFieldTypeFloat,

        /// <summary>Alias of gisFieldTypeBoolean.</summary>
        Boolean = gisFieldTypeBoolean,

        /// <summary>Alias of gisFieldTypeDate.</summary>
        Date = gisFieldTypeDate
    }

    /// <summary>
    ///   State flags of an attribute field (DRAROVEL_FieldInfo.Flags). The values are the
    ///   members of the internal flag set of DRAROVEL_FieldInfo.
    /// </summary>
    [Flags]
    public enum DRAROVEL_FieldFlags
    {
        /// <summary>Field is visible.</summary>
        Visible = 1,

        /// <summary>Field structure was modified.</summary>
        Modified = 2,

        /// <summary>Field structure was saved.</summary>
        Saved = 4,

        /// <summary>Field is read only.</summary>
        ReadOnly = 8,

        /// <summary>Field can be written.</summary>
        Writable = 16,

        /// <summary>Field can be exported.</summary>
        gisFieldFlagsExportable = 32,

        /// <summary>Field is a native field of the database table.</summary>
        gisFlagNative = 64,

        /// <summary>Field is bound (read and written) as a binary stream.</summary>
        BinaryStream = 128,

        /// <summary>Field is written when data is imported.</summary>
        Import = 256
    }

    /// <summary>
    ///   When a field value check is done.
    /// </summary>
    public enum DRAROVEL_FieldValueCheckMode
    {
        /// <summary>While the value is edited.</summary>
        gisFieldValueCheckMode_OnEdit = 0,

        /// <summary>After the edit is finished.</summary>
        gisFieldValueCheckMode_AfterEdit = 1,

        /// <summary>Both (used when asking; runs every check).</summary>
        gisFieldValueCheckMode_Both = 2
    }

    /// <summary>
    ///   Formula of a field value check. The names used by the rule files come first; the
    ///   names used by the checker are aliases of them (String_eq = StringEQ, StringNC_eq =
    ///   TextEQ, Float_eq = NumberEQ, NotEmpty = Required...). The condition names written to
    ///   XML follow.
    /// </summary>
    public enum DRAROVEL_FieldValueCheckFormula
    {
        gisFieldValueCheckFormula_Required,
        gisFieldValueCheckFormula_Regex,
        gisFieldValueCheckFormula_Expression,
        gisFieldValueCheckFormula_StringEQ,
        gisFieldValueCheckFormula_StringNE,
        gisFieldValueCheckFormula_StringLT,
        gisFieldValueCheckFormula_StringLE,
        gisFieldValueCheckFormula_StringGT,
        gisFieldValueCheckFormula_StringGE,
        gisFieldValueCheckFormula_StringIn,
        gisFieldValueCheckFormula_TextEQ,
        gisFieldValueCheckFormula_TextNE,
        gisFieldValueCheckFormula_TextLT,
        gisFieldValueCheckFormula_TextLE,
        gisFieldValueCheckFormula_TextGT,
        gisFieldValueCheckFormula_TextGE,
        gisFieldValueCheckFormula_TextIn,
        gisFieldValueCheckFormula_NumberRequired,
        gisFieldValueCheckFormula_NumberEQ,
        gisFieldValueCheckFormula_NumberNE,
        gisFieldValueCheckFormula_NumberLT,
        gisFieldValueCheckFormula_NumberLE,
        gisFieldValueCheckFormula_NumberGT,
        gisFieldValueCheckFormula_NumberGE,
        gisFieldValueCheckFormula_DateRequired,
        gisFieldValueCheckFormula_DateEQ,
        gisFieldValueCheckFormula_DateNE,
        gisFieldValueCheckFormula_DateLT,
        gisFieldValueCheckFormula_DateLE,
        gisFieldValueCheckFormula_DateGT,
        gisFieldValueCheckFormula_DateGE,

        Equal,
        NotEqual,
        Greater,
        GreaterEqual,
        Less,
        LessEqual,
        Between,
        NotBetween,
        Overlap,
        NotOverlap,
        IsNull,
        IsNotNull,
        Like,
        NotLike,
        Inside,
        NotInside,
        Disjoint,
        NotDisjoint,
        Touches,
        NotTouches,
        Crosses,
        NotCrosses,
        Contains,
        NotContains,
        Equals,
        NotEquals,

        gisFieldValueCheckFormula_NotEmpty             = gisFieldValueCheckFormula_Required,
        gisFieldValueCheckFormula_String_eq            = gisFieldValueCheckFormula_StringEQ,
        gisFieldValueCheckFormula_String_not           = gisFieldValueCheckFormula_StringNE,
        gisFieldValueCheckFormula_String_less          = gisFieldValueCheckFormula_StringLT,
        gisFieldValueCheckFormula_String_lessEqual     = gisFieldValueCheckFormula_StringLE,
        gisFieldValueCheckFormula_String_greater       = gisFieldValueCheckFormula_StringGT,
        gisFieldValueCheckFormula_String_greaterEqual  = gisFieldValueCheckFormula_StringGE,
        gisFieldValueCheckFormula_StringNC_eq          = gisFieldValueCheckFormula_TextEQ,
        gisFieldValueCheckFormula_StringNC_not         = gisFieldValueCheckFormula_TextNE,
        gisFieldValueCheckFormula_StringNC_less        = gisFieldValueCheckFormula_TextLT,
        gisFieldValueCheckFormula_StringNC_lessEqual   = gisFieldValueCheckFormula_TextLE,
        gisFieldValueCheckFormula_StringNC_greater     = gisFieldValueCheckFormula_TextGT,
        gisFieldValueCheckFormula_StringNC_greaterEqual= gisFieldValueCheckFormula_TextGE,
        gisFieldValueCheckFormula_Float_check          = gisFieldValueCheckFormula_NumberRequired,
        gisFieldValueCheckFormula_Float_eq             = gisFieldValueCheckFormula_NumberEQ,
        gisFieldValueCheckFormula_Float_not            = gisFieldValueCheckFormula_NumberNE,
        gisFieldValueCheckFormula_Float_less           = gisFieldValueCheckFormula_NumberLT,
        gisFieldValueCheckFormula_Float_lessEqual      = gisFieldValueCheckFormula_NumberLE,
        gisFieldValueCheckFormula_Float_greater        = gisFieldValueCheckFormula_NumberGT,
        gisFieldValueCheckFormula_Float_greaterEqual   = gisFieldValueCheckFormula_NumberGE
    }

    /// <summary>
    ///   How the values of a field are edited.
    /// </summary>
    public enum DRAROVEL_FieldValuesMode
    {
        /// <summary>Free edit (the default, written as no mode).</summary>
        gisFieldValuesMode_Edit = 0,

        /// <summary>Selection from the value list.</summary>
        gisFieldValuesMode_SelectList = 1,

        /// <summary>Multi-line edit.</summary>
        gisFieldValuesMode_MultiLine = 2,

        /// <summary>Field is not shown.</summary>
        gisFieldValuesMode_Hidden = 3
    }

    #endregion

    #region Drawing styles

    /// <summary>
    ///   Pen style. The values are the Win32 pen styles (PS_SOLID ... PS_NULL, PS_USERSTYLE),
    ///   which the GDI device passes on unchanged.
    /// </summary>
    public enum DRAROVEL_PenStyle
    {
        gisPsSolid = 0,
        gisPsDash = 1,
        gisPsDot = 2,
        gisPsDashDot = 3,
        gisPsDashDotDot = 4,
        gisPsClear = 5,
        gisPsUserStyle = 7
    }

    /// <summary>
    ///   Brush style (area pattern). The values follow the Win32 brushes: Solid (BS_SOLID) and
    ///   Clear (BS_HOLLOW) first, then the hatches in the order of HS_HORIZONTAL ... HS_DIAGCROSS,
    ///   so that a hatch value minus 2 is the Win32 hatch style.
    /// </summary>
    public enum DRAROVEL_BrushStyle
    {
        gisBsSolid = 0,
        gisBsClear = 1,
        gisBsHorizontal = 2,
        gisBsVertical = 3,
        gisBsFDiagonal = 4,
        gisBsBDiagonal = 5,
        gisBsCross = 6,
        gisBsDiagCross = 7,

        /// <summary>Alias of gisBsClear.</summary>
        gisBrushStyleClear = gisBsClear
    }

    /// <summary>
    ///   Marker style.
    /// </summary>
    public enum DRAROVEL_MarkerStyle
    {
        gisMarkerStyleBox = 0,
        gisMarkerStyleCircle = 1,
        gisMarkerStyleCross = 2,
        gisMarkerStyleDiagCross = 3,
        gisMarkerStyleTriangleUp = 4,
        gisMarkerStyleTriangleDown = 5,
        gisMarkerStyleTriangleLeft = 6,
        gisMarkerStyleTriangleRight = 7,

        /// <summary>Alias of gisMarkerStyleBox.</summary>
        gisMarkerStyleSquare = gisMarkerStyleBox,

        Box = gisMarkerStyleBox,
        Circle = gisMarkerStyleCircle,
        Cross = gisMarkerStyleCross,
        DiagCross = gisMarkerStyleDiagCross,
        TriangleUp = gisMarkerStyleTriangleUp,
        TriangleDown = gisMarkerStyleTriangleDown,
        TriangleLeft = gisMarkerStyleTriangleLeft,
        TriangleRight = gisMarkerStyleTriangleRight
    }

    /// <summary>
    ///   Pen mix mode. The values are the Win32 binary raster operations in their order
    ///   (R2_BLACK = 1 ... R2_NOTXORPEN = 10, R2_COPYPEN = 13 ...), counted from 1, so that
    ///   __Global.PenModes[value - 1] is the raster operation given to SetROP2.
    /// </summary>
    public enum DRAROVEL_PenMode
    {
        /// <summary>Pen colour (R2_COPYPEN).</summary>
        gisPmCopy = 13,

        /// <summary>Inverse of pen XOR screen (R2_NOTXORPEN).</summary>
        gisPmNotXor = 10
    }

    #endregion

    #region Labels and charts

    /// <summary>
    ///   Label position. A position is made of placement bits, the ones that
    ///   __Global.ConstructParamPosition writes by name: horizontal Center (1), Left (2),
    ///   Right (4), vertical Top (8), Bottom (16), Middle (32), and Follow (64) for a label laid
    ///   along the line; several positions may be combined. The compass names are aliases of
    ///   the grid names. Straight1 and Straight2 modify the placement of labels which follow a
    ///   line and are not written to settings.
    /// </summary>
    [Flags]
    public enum DRAROVEL_LabelPositions
    {
        /// <summary>No position.</summary>
        gisLabelPositionUndefined = 0,

        gisLabelPositionUpLeft = 8 | 2,
        gisLabelPositionUpCenter = 8 | 1,
        gisLabelPositionUpRight = 8 | 4,
        gisLabelPositionMiddleLeft = 32 | 2,
        gisLabelPositionMiddleCenter = 32 | 1,
        gisLabelPositionMiddleRight = 32 | 4,
        gisLabelPositionDownLeft = 16 | 2,
        gisLabelPositionDownCenter = 16 | 1,
        gisLabelPositionDownRight = 16 | 4,

        /// <summary>Label follows the line.</summary>
        gisLabelPositionAlong = 64,

        /// <summary>A following label is laid on the straightest chord that fits.</summary>
        gisLabelPositionStraight1 = 1024,

        /// <summary>A following label is centred on the chord instead of laid beside it.</summary>
        gisLabelPositionStraight2 = 2048,

        gisLabelPositionNorthWest = gisLabelPositionUpLeft,
        gisLabelPositionNorth = gisLabelPositionUpCenter,
        gisLabelPositionNorthEast = gisLabelPositionUpRight,
        gisLabelPositionWest = gisLabelPositionMiddleLeft,
        gisLabelPositionMiddle = gisLabelPositionMiddleCenter,
        gisLabelPositionEast = gisLabelPositionMiddleRight,
        gisLabelPositionSouthWest = gisLabelPositionDownLeft,
        gisLabelPositionSouth = gisLabelPositionDownCenter,
        gisLabelPositionSouthEast = gisLabelPositionDownRight
    }

    /// <summary>
    ///   Alignment of label text.
    /// </summary>
    public enum DRAROVEL_LabelAlignment
    {
        gisLabelAlignmentSingle = 0,
        gisLabelAlignmentLeftJustify = 1,
        gisLabelAlignmentCenter = 2,
        gisLabelAlignmentRightJustify = 3,
        gisLabelAlignmentFollow = 4,

        /// <summary>A label curved along the line (alias of gisLabelAlignmentFollow).</summary>
        gisLabelAlignmentCurved = gisLabelAlignmentFollow
    }

    /// <summary>
    ///   Chart style. The order is that of the chart type list of the legend form.
    /// </summary>
    public enum DRAROVEL_ChartStyle
    {
        gisChartStylePie = 0,
        gisChartStyleBar = 1,

        /// <summary>Alias of gisChartStyleBar.</summary>
        Bar = gisChartStyleBar
    }

    #endregion

    #region Pixel data

    /// <summary>
    ///   Compression of pixel data. The TIFF names are aliases of the general names where they
    ///   mean the same coding (RLE = CCITT Huffman RLE, G4 = CCITT T.6, ZLIB = LZ77/deflate).
    /// </summary>
    public enum DRAROVEL_CompressionType
    {
        gisCompressionTypeNone = 0,
        gisCompressionTypeCCITTHuffmanRLE = 1,

        /// <summary>CCITT Group 3 fax (T.4).</summary>
        G3 = 2,

        /// <summary>CCITT Group 4 fax (T.6).</summary>
        CCITTFaxT6 = 3,
        gisCompressionTypeLZW = 4,
        gisCompressionTypeJPEG = 5,
        gisCompressionTypeJPEGPlus = 6,
        gisCompressionTypeLZ77 = 7,
        gisCompressionTypePNG = 8,
        gisCompressionTypeJP2 = 9,

        RLE = gisCompressionTypeCCITTHuffmanRLE,
        G4 = CCITTFaxT6,
        LZW = gisCompressionTypeLZW,
        JPEG = gisCompressionTypeJPEG,
        ZLIB = gisCompressionTypeLZ77
    }

    #endregion

    #region Database

    /// <summary>
    ///   Data type of a database column or parameter.
    /// </summary>
    public enum DRAROVEL_DataType
    {
        gisDataTypeUnknown = 0,
        gisDataTypeString,
        gisDataTypeBoolean,
        gisDataTypeSmallInt,
        gisDataTypeInteger,
        gisDataTypeLargeInt,
        gisDataTypeFloat,
        gisDataTypeDateTime,
        gisDataTypeBlob,
        gisDataTypeMemo,
        gisDataTypeObject,
        gisDataTypeGeometry,

        /// <summary>Fixed length binary data.</summary>
        Bytes,

        /// <summary>Binary coded decimal.</summary>
        BCD,

        /// <summary>Globally unique identifier.</summary>
        Guid,

        String = gisDataTypeString,
        Boolean = gisDataTypeBoolean,
        SmallInt = gisDataTypeSmallInt,
        Integer = gisDataTypeInteger,
        LargeInt = gisDataTypeLargeInt,
        Float = gisDataTypeFloat,
        DateTime = gisDataTypeDateTime,
        Blob = gisDataTypeBlob
    }

    /// <summary>
    ///   Sub type of an object column (kind of the spatial object).
    /// </summary>
    public enum DRAROVEL_SubDataType
    {
        gisSubDataTypeUnknown = 0,
        gisSubDataTypeSqlGeometry,
        gisSubDataTypeSqlGeography,
        gisSubDataTypeSdoGeometry
    }

    /// <summary>
    ///   Multi-user mode of a database layer.
    /// </summary>
    public enum DRAROVEL_MultiUser
    {
        /// <summary>Mode decided by the layer.</summary>
        gisDefault = 0,

        /// <summary>Only one user edits the data.</summary>
        gisSingleUser = 1,

        /// <summary>Several users edit the data at once.</summary>
        gisMultiUser = 2,

        /// <summary>Several users; the data is only read.</summary>
        gisMultiUserReadOnly = 3,

        /// <summary>Alias of gisSingleUser.</summary>
        gisMultiUserSingleUser = gisSingleUser
    }

    #endregion

    #region Controls

    /// <summary>
    ///   Layout of the attribute control.
    /// </summary>
    public enum DRAROVEL_LayoutType
    {
        Horizontal = 0,
        Vertical = 1
    }

    #endregion

    #region 3D

    /// <summary>
    ///   How 3D shapes stand on the ground. The names are written to settings (ToString), so
    ///   every value has one name only.
    /// </summary>
    public enum DRAROVEL_3DGroundType
    {
        gis3DGroundTypeOnDem = 0,
        gis3DGroundTypeAboveDem,
        gis3DGroundTypeAboveZero,
        gis3DGroundTypeNone,
        gis3DGroundTypeAdditive,
        gis3DGroundTypeSubtractive,
        Rectangle,
        Envelope
    }

    /// <summary>
    ///   Basement of 3D shapes. The names are written to settings (ToString), so every value has
    ///   one name only.
    /// </summary>
    public enum DRAROVEL_3DBasementType
    {
        gis3DBasementTypeOff = 0,
        gis3DBasementTypeLowest,
        Flat,
        PFullBox
    }

    /// <summary>
    ///   How a layer is shown in 3D. The names are written to settings (ToString).
    /// </summary>
    public enum DRAROVEL_3DLayerType
    {
        gis3DLayerTypeOff = 0,
        gis3DLayerTypeDem,
        gis3DLayerTypeShapes
    }

    #endregion
}
