namespace LorlaRel.NDK
{
  using System;

  /// <summary>
  ///   Type of a shape.
  /// </summary>
  /// <remarks>
  ///   The values are the bit numbers that the Set&lt;DRAROVEL_ShapeType&gt; literals of the
  ///   layers use (member n is bit n): a point is byte { 16 } (bit 4), a multipoint { 0, 1 }
  ///   (bit 8), an arc { 0, 0, 1 } (bit 16) and a polygon { 0, 0, 0, 0, 1 } (bit 32). Unknown is
  ///   the default value. The short names (Point, Arc, ...) are the same values under the names
  ///   that some callers use.
  /// </remarks>
  public enum DRAROVEL_ShapeType
  {
    /// <summary>Unknown type (no geometry type chosen).</summary>
    gisShapeTypeUnknown    = 0,
    /// <summary>Null shape: a record without geometry.</summary>
    gisShapeTypeNull       = 2,
    /// <summary>Point.</summary>
    gisShapeTypePoint      = 4,
    /// <summary>Multipoint.</summary>
    gisShapeTypeMultiPoint = 8,
    /// <summary>Arc (polyline).</summary>
    gisShapeTypeArc        = 16,
    /// <summary>Polygon.</summary>
    gisShapeTypePolygon    = 32,
    /// <summary>Multipatch (3D surface made of triangles and rings).</summary>
    gisShapeTypeMultiPatch = 64,
    /// <summary>Complex: a collection of shapes of other types.</summary>
    gisShapeTypeComplex    = 128,

    /// <summary>Same as gisShapeTypeUnknown.</summary>
    Unknown    = gisShapeTypeUnknown,
    /// <summary>Same as gisShapeTypePoint.</summary>
    Point      = gisShapeTypePoint,
    /// <summary>Same as gisShapeTypeMultiPoint.</summary>
    MultiPoint = gisShapeTypeMultiPoint,
    /// <summary>Same as gisShapeTypeArc.</summary>
    Arc        = gisShapeTypeArc,
    /// <summary>Same as gisShapeTypePolygon.</summary>
    Polygon    = gisShapeTypePolygon,
    /// <summary>Same as gisShapeTypeMultiPatch.</summary>
    MultiPatch = gisShapeTypeMultiPatch,
    /// <summary>Same as gisShapeTypeComplex.</summary>
    Complex    = gisShapeTypeComplex,
    /// <summary>Same as gisShapeTypePoint.</summary>
    gisPoint      = gisShapeTypePoint,
    /// <summary>Same as gisShapeTypeMultiPatch.</summary>
    gisMultiPatch = gisShapeTypeMultiPatch
  }

  /// <summary>
  ///   Dimension of a shape: which coordinates beside X and Y it carries.
  /// </summary>
  /// <remarks>
  ///   The order is Unknown, 2D, Z, M, ZM: the callers test "has Z or M" as
  ///   Z &lt;= dim &lt;= ZM. Z is bit 4 as in the Set&lt;DRAROVEL_DimensionType&gt; literal
  ///   { 16 } that the LandXML layers (which make Z shapes) declare as supported. The other
  ///   names are the same values under the names that some callers use (XY = 2D, XYZ = Z,
  ///   XYM = M, XYZM = ZM, ...).
  /// </remarks>
  public enum DRAROVEL_DimensionType
  {
    /// <summary>Unknown dimension; treated as 2D.</summary>
    gisDimensionTypeUnknown = 0,
    /// <summary>X and Y only.</summary>
    gisDimensionType2D      = 2,
    /// <summary>X, Y and Z.</summary>
    gisDimensionTypeZ       = 4,
    /// <summary>X, Y and a measure M.</summary>
    gisDimensionTypeM       = 8,
    /// <summary>X, Y, Z and a measure M.</summary>
    gisDimensionTypeZM      = 16,

    /// <summary>Same as gisDimensionTypeUnknown.</summary>
    Unknown               = gisDimensionTypeUnknown,
    /// <summary>Same as gisDimensionTypeUnknown (grouped with 2D by its callers).</summary>
    gisDimension2DT       = gisDimensionTypeUnknown,
    /// <summary>Same as gisDimensionType2D.</summary>
    XY                    = gisDimensionType2D,
    /// <summary>Same as gisDimensionType2D.</summary>
    gisDimensionTypeXY    = gisDimensionType2D,
    /// <summary>Same as gisDimensionType2D.</summary>
    gisDimension2D        = gisDimensionType2D,
    /// <summary>Same as gisDimensionTypeZ.</summary>
    XYZ                   = gisDimensionTypeZ,
    /// <summary>Same as gisDimensionTypeZ.</summary>
    gisDimensionTypeXYZ   = gisDimensionTypeZ,
    /// <summary>Same as gisDimensionTypeZ.</summary>
    gisDimensionType3D    = gisDimensionTypeZ,
    /// <summary>Same as gisDimensionTypeZ.</summary>
    gis3D                 = gisDimensionTypeZ,
    /// <summary>Same as gisDimensionTypeM.</summary>
    XYM                   = gisDimensionTypeM,
    /// <summary>Same as gisDimensionTypeM.</summary>
    gisDimensionType2DM   = gisDimensionTypeM,
    /// <summary>Same as gisDimensionTypeZM.</summary>
    XYZM                  = gisDimensionTypeZM,
    /// <summary>Same as gisDimensionTypeZM.</summary>
    gisDimensionTypeXYZM  = gisDimensionTypeZM,
    /// <summary>Same as gisDimensionTypeZM.</summary>
    gisDimensionType3DM   = gisDimensionTypeZM,
    /// <summary>Same as gisDimensionTypeZM.</summary>
    gisDimensionType4D    = gisDimensionTypeZM
  }

  /// <summary>
  ///   How a shape must lie relative to an area (extent, circle or polygon) to count as inside.
  /// </summary>
  public enum DRAROVEL_InsideType
  {
    /// <summary>The whole shape lies inside the area.</summary>
    gisInsideTypeFull     = 0,
    /// <summary>A part of the shape lies inside the area.</summary>
    gisInsideTypePartial  = 1,
    /// <summary>The centroid (central point) of the shape lies inside the area.</summary>
    gisInsideTypeCentral  = 2,
    /// <summary>The shape touches the edge of the area.</summary>
    gisInsideTypeTouching = 3,
    /// <summary>Any point of the shape lies inside the area.</summary>
    gisInsideTypeAny      = 4,

    /// <summary>Same as gisInsideTypeFull (shape extent inside the extent).</summary>
    gisInsideExtent        = gisInsideTypeFull,
    /// <summary>Same as gisInsideTypePartial (shape extent overlaps the extent).</summary>
    gisInsidePartialExtent = gisInsideTypePartial,
    /// <summary>Same as gisInsideTypeCentral (centroid inside the extent).</summary>
    gisInsideCentroid      = gisInsideTypeCentral
  }

  /// <summary>
  ///   Type of a part of a multipatch (or polygon) shape. The values are the part type codes of
  ///   the multipatch records (the low 4 bits of a part descriptor), the same codes that
  ///   DRAROVEL_Shape.GetPartType/SetPartType store.
  /// </summary>
  public enum DRAROVEL_PartType
  {
    /// <summary>Triangle strip.</summary>
    gisPartTypeTriangleStrip = 0,
    /// <summary>Triangle fan.</summary>
    gisPartTypeTriangleFan   = 1,
    /// <summary>Outer ring of a ring sequence.</summary>
    gisPartTypeOuterRing     = 2,
    /// <summary>Inner ring (hole) of a ring sequence.</summary>
    gisPartTypeInnerRing     = 3,
    /// <summary>First ring of a ring sequence whose kind is not known.</summary>
    gisPartTypeFirstRing     = 4,
    /// <summary>Ring (also the type of a part whose type is not defined).</summary>
    gisPartTypeRing          = 5,
    /// <summary>Triangles: each three points form one triangle.</summary>
    gisPartTypeTriangle      = 6,

    /// <summary>Same as gisPartTypeTriangle.</summary>
    gisPartTypeTriangles     = gisPartTypeTriangle
  }

  /// <summary>
  ///   Operation of a topological combination of two shapes.
  /// </summary>
  public enum DRAROVEL_TopologyCombineType
  {
    /// <summary>Union of A and B.</summary>
    gisTopologyCombineTypeUnion                  = 0,
    /// <summary>Intersection of A and B.</summary>
    gisTopologyCombineTypeIntersection           = 1,
    /// <summary>Difference A - B.</summary>
    gisTopologyCombineTypeDifference             = 2,
    /// <summary>Symmetrical difference (A - B) + (B - A).</summary>
    gisTopologyCombineTypeSymmetricalDifference  = 3,
    /// <summary>A updated by B.</summary>
    gisTopologyCombineTypeUpdateA                = 4,

    /// <summary>Same as gisTopologyCombineTypeUnion.</summary>
    Union                                = gisTopologyCombineTypeUnion,
    /// <summary>Same as gisTopologyCombineTypeIntersection.</summary>
    Intersection                         = gisTopologyCombineTypeIntersection,
    /// <summary>Same as gisTopologyCombineTypeDifference.</summary>
    Difference                           = gisTopologyCombineTypeDifference,
    /// <summary>Same as gisTopologyCombineTypeSymmetricalDifference.</summary>
    SymetricalDifference                 = gisTopologyCombineTypeSymmetricalDifference,
    /// <summary>Same as gisTopologyCombineTypeSymmetricalDifference.</summary>
    gisTopologyCombineTypeSymdifference  = gisTopologyCombineTypeSymmetricalDifference
  }
}
