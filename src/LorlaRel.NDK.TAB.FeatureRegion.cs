/*
 * Turns a polygon shape into a map object made of coordinate sections. Validate sets code 14, or
 * 47 above 32767 vertices, and 0 for non-polygons. Write then allocates one section per part and
 * lets ComputeNumRings and AppendSections fill counts, bounds and offsets. It writes the section
 * headers and all vertices to the current coordinate block, then fills the object's pointer, size,
 * bounds, label, pen and brush. GetCenter returns the shape's centroid without caching.
 */
namespace LorlaRel.NDK {
using System;

/// <summary>
/// T_FeatureRegion class.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
internal class T_FeatureRegion : T_Feature { 
  #region properties
  #region private
  /// <summary>
  /// Copied into the object's Smooth flag by Write.
  /// </summary>
  private bool fIsLabel = false;
  #endregion // private
  #endregion // properties
  #region public 
  /// <summary>
  /// Constructor.
  /// </summary>
  public T_FeatureRegion() { 
    fIsLabel = false;
    FFeatureClass = 7;
  }
  /// <inheritdoc/>
  public override int Validate(
    T_MAPFile _mapfile
  ) {
    int i;

    if ( FShape.ShapeType == DRAROVEL_ShapeType.Polygon ) {
      i = FShape.GetNumPoints();
      // Total vertices over all rings decide the code, so 32767 still gets 14 and 32768 gets 47.
      if (i > 32767) {
        FMapInfoType = 47;
      }
      else {
        FMapInfoType = 14;
      }
    }
    else
      FMapInfoType = 0;

    ValidateCoordType( _mapfile );
    return FMapInfoType;
  }

  /// <inheritdoc/>
  public override void Write(
    T_MAPFile       _mapfile,
    T_Object _object
  ) {

    int i, c, co, s, size, pcntr;
    T_BlockCoord  bco ;
    T_Section[] pSections = null;
    bool comprted;
    bool wide;
    DRAROVEL_Point pt;
    DRAROVEL_Point ptc ;
    T_MAPObjPLine mpline;

    ptc = new DRAROVEL_Point();

    if ( ( ( FMapInfoType == 14 )
        || ( FMapInfoType == 13 )
        || ( FMapInfoType == 47 )
        || ( FMapInfoType == 46 )
      )
      && ( FShape.ShapeType == DRAROVEL_ShapeType.Polygon )
    ) {
      comprted = _object.IsCompressedType();

      bco = _mapfile.poCurCoordBlock;
      bco.StartNewFeature();
      s = bco.GetCurAddress();
      bco.SetComprCoordOrigin( FComprOrg );

      // Sized to the part count before ComputeNumRings, which writes one entry per part starting
      // from index 0.
      global::LorlaRel.RTL.__Global.SetLength(ref pSections, FShape.GetNumParts());
      c = ComputeNumRings(ref pSections, _mapfile);

      wide = ( FMapInfoType == 47 )
        || ( FMapInfoType == 46 );

      // Codes 47 and 46 select wide headers. Headers go out before the vertices, which are then
      // written ring by ring in the order the offsets were computed.
      bco.WriteCoordSecHdrs(wide, c, pSections, comprted);
      pSections = null;

      for (  i = 0; i <= c - 1 ; ++i ) {
        co = FShape.GetPartSize(i);
        for (  pcntr = 0; pcntr <= co - 1 ; ++pcntr ) {
          pt = FShape.GetPoint(i, pcntr);
          bco.WriteIntCoord(_mapfile.Coordsys2Int(pt, false), comprted);
        }
      }

      size = bco.nFeatureDataSize;
      mpline = _object as T_MAPObjPLine;
      mpline.nCoordBlockPtr = s;
      mpline.nCoordDataSize = unchecked( (uint)size );
      mpline.LineSections = unchecked( (ushort)c );
      mpline.Smooth = fIsLabel;
      mpline.SetBoundingRect( FBoundingRect );

      // Without a shape there is no centroid, and the label falls back to the compression origin.
      if ( GetCenter( ref ptc ) != -1 ) {
        mpline.LabelPos = _mapfile.Coordsys2Int( ptc, false );
      }
      else {
        mpline.LabelPos = FComprOrg;
      }

      mpline.ComprOrg = FComprOrg;
      FPenDefIndex   = _mapfile.WritePenDef  ( FPenDef   );
      mpline.PenId   = unchecked( (byte)FPenDefIndex   );
      // Regions record both a pen and a brush; each index is cut to its low 8 bits.
      FBrushDefIndex = _mapfile.WriteBrushDef( FBrushDef );
      mpline.BrushId = unchecked( (byte)FBrushDefIndex );
    }
  }

  /// <summary>
  /// Convert Shape to MIF sections.
  /// </summary>
  /// <param name="_sections">
  /// Output sections
  /// </param>
  /// <param name="_mapfile">
  /// MapFile instance
  /// </param>
  /// <returns></returns>
  public int ComputeNumRings( ref T_Section[] _sections, T_MAPFile _mapfile ) {
    int i, c, numr, dataOff, vert_offset;

    // A null or non-polygon shape leaves the count at 0, so no sections are touched and 0 is
    // returned.
    c = 0;
    numr = 0;

    if ( ( FShape != null )
      && ( FShape.ShapeType == DRAROVEL_ShapeType.Polygon )
    ) {
      c = FShape.GetNumParts();
      AppendSections( FShape, ref _sections, _mapfile, ref numr );
    }

    // Headers occupy 24 per ring, or 28 for wide codes, so vertex data starts after them. Two
    // narrow rings of 5 and 4 vertices give data offsets 48 and 88.
    if ( ( FMapInfoType == 47 ) || ( FMapInfoType == 46 ) )
      dataOff = 28 * c;
    else
      dataOff = 24 * c;

    vert_offset = 0;
    for ( i = 0; i <= c - 1 ; ++i ) {
      _sections[i].FDataOffset   = dataOff + vert_offset * 4 * 2;
      _sections[i].FVertexOffset = vert_offset;
      // Relies on AppendSections having filled FVertices for each ring first.
      vert_offset += _sections[i].FVertices;
    }

    return c ;
  }

  /// <summary>
  /// Convert Shape to MIF sections and append.
  /// </summary>
  /// <param name="_shape">
  /// Input DRAROVEL_Shape
  /// </param>
  /// <param name="_sections">
  /// Output sections
  /// </param>
  /// <param name="_mapfile">
  /// MapFile instance
  /// </param>
  /// <param name="_last_ring">
  /// Index of last outer ring
  /// </param>
  public void AppendSections(
    DRAROVEL_Shape      _shape   ,
    ref T_Section[] _sections,
    T_MAPFile       _mapfile ,
    ref int         _last_ring
  ) {

    int i, c;
    DRAROVEL_Extent rect;
    System.Drawing.Point pt;

    // The first part is recorded as an outer ring with all remaining parts as its holes, so three
    // parts give hole counts 2, 0 and 0.
    c = _shape.GetNumParts();
    // Every section receives the whole shape's extent as its bounds, converted corner by corner.
    rect = _shape.Extent;

    for ( i = 0; i <= c - 1 ; ++i ) {
      // Writes start at _last_ring, so the array must have room for _last_ring plus the part
      // count.
      _sections[_last_ring].FVertices   = _shape.GetPartSize(i);
      if (i == 0)
        _sections[_last_ring].FHoles      = unchecked( (ushort)(c-1) );
      else
        _sections[_last_ring].FHoles      = 0;

      pt = _mapfile.Coordsys2Int(
        __Global.GisPoint(rect.XMin, rect.YMin), false
      );

      _sections[_last_ring].FBoundingRect.XMin = pt.X;
      _sections[_last_ring].FBoundingRect.YMin = pt.Y;

      pt = _mapfile.Coordsys2Int(
        __Global.GisPoint(rect.XMax, rect.YMax), false
      );

      _sections[_last_ring].FBoundingRect.XMax = pt.X;
      _sections[_last_ring].FBoundingRect.YMax = pt.Y;

      // Advancing the caller's index lets a later call append its rings after these.
      _last_ring = _last_ring + 1;
    }
  }

  /// <summary>
  /// Get the feature's center.
  /// </summary>
  /// <param name="_ptg">
  /// Center
  /// </param>
  /// <returns></returns>
  public int GetCenter(ref DRAROVEL_Point _ptg)
  {
      int i = -1;

      if (FShape == null)
          return i;

      // Computed fresh on each call; only a null shape yields -1.
      _ptg = FShape.Centroid();
      i = 0;

      return i;
  }

  /// <inheritdoc/>
  public override global::LorlaRel.NDK.T_Feature.MetaClass GetMetaClass() {
    return T_FeatureRegion.MetaClass.Instance;
  }
  #endregion //internal

  /// <summary>
  /// Meta class.
  /// </summary>
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  public class MetaClass : LorlaRel.NDK.T_Feature .MetaClass {
    internal static readonly MetaClass fInstance = new MetaClass();

    /// <summary>
    /// Constructor.
    /// </summary>
    public MetaClass() 
       
    
    { }
    /// <summary>
    /// Instance.
    /// </summary>
    public static MetaClass Instance {
      get {
        return fInstance;
      }
    }
    /// <inheritdoc/>
    public override global::System.Type ActualType {
      get {
        return typeof( global::LorlaRel.NDK.T_FeatureRegion );
      }
    }

    /// <inheritdoc/>
    public override global::System.Object @new() {
      return new T_FeatureRegion();
    }

  }
}
}
