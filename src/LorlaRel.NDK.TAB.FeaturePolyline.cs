/*
 * Turns a line shape into a map object in one of three layouts. Validate sets FMapInfoType from
 * the part and vertex counts, and Write branches on that code. A two-point line stores both
 * endpoints in the object itself. A single-part line writes its vertices into the current
 * coordinate block. A multi-part line writes section headers followed by every part's vertices.
 * GetCenter gives the label point, the middle of part 0, cached after the first computation.
 */
namespace LorlaRel.NDK {
using System;

/// <summary>
/// T_FeaturePolyline class.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
internal class T_FeaturePolyline : T_Feature { 
  #region properties
  #region private
  private bool fCacheExists = false;
  private double fCachedCenterX ;
  private double fCachedCenterY ;
  /// <summary>
  /// Copied into the object's Smooth flag by both polyline branches of Write.
  /// </summary>
  private bool fIsLabel = false;
  /// <summary>
  /// When set, a two-vertex single-part line gets code 8 and is written through the coordinate
  /// block rather than as a plain line.
  /// </summary>
  private bool fIsDegenerate = false;
  #endregion // private
  #endregion // properties
  #region public 
  /// <summary>
  /// Constructor.
  /// </summary>
  public T_FeaturePolyline() { 
    fCacheExists = false;
    fIsLabel = false;
    fIsDegenerate = false;
    FFeatureClass = 5;
  }

  /// <inheritdoc/>
  public override int Validate(
    T_MAPFile _mapfile
  ) {
    DRAROVEL_ShapeArc larc, lparc;
    int lnv;
    int id;
    int lnp;

    // Reset first so that a null shape or any unmatched shape returns 0.
    FMapInfoType = 0;

    if( FShape is null)
      return FMapInfoType ;

    lnp = FShape.GetNumParts();

    if ( ( FShape.ShapeType == DRAROVEL_ShapeType.Arc )
      && ( lnp == 1 )
    ) {
      larc = FShape as DRAROVEL_ShapeArc;
      lnv = larc.GetNumPoints();

      // Checked first, so a single part with 40000 vertices gets 50 even though it also exceeds 2.
      // Three vertices give 8, two give 5 unless the line is degenerate, and zero or one give 0.
      if (lnv > 32767)
        FMapInfoType = 50;
      else
      if ( lnv > 2 ) {
        FMapInfoType = 8;
      }
      else
      if ( ( lnv == 2 ) && fIsDegenerate ) {
        FMapInfoType = 8;
      }
      else
      if ( lnv == 2 ) {
        FMapInfoType = 5;
      }
      else {
        FMapInfoType = 0;
      }
    }
    else
    if ( ( FShape.ShapeType == DRAROVEL_ShapeType.Arc )
      && ( lnp > 1 )
    ) {
      lparc = FShape as DRAROVEL_ShapeArc;
      FMapInfoType = 38;

      // Total vertices across all parts decide whether the multi-part code 38 is raised to 50.
      id = lparc.GetNumPoints();

      if ( id > 32767 )
        FMapInfoType = 50;
    }
    else
      FMapInfoType = 0;

    // Code 5 keeps both endpoints in the object itself, so only the bounding rect is refreshed;
    // every other code, including 0, goes through coordinate type validation.
    if ( FMapInfoType != 5 )
      ValidateCoordType( _mapfile );
    else
      UpdateBoundingRect( _mapfile );

    return FMapInfoType ;
  }

  /// <inheritdoc/>
  public override void Write(
    T_MAPFile _mapfile,
    T_Object _object
  ) {
    int i, co, s, size;
    bool comprted;
    T_MAPObjLine    li;
    DRAROVEL_ShapeArc   arc;
    T_BlockCoord    blkco;
    DRAROVEL_Point a, b;
    DRAROVEL_Point ptc = new DRAROVEL_Point();
    DRAROVEL_Extent rect;
    T_MAPObjPLine pl;
    T_Section[] pSections = null;
    int dataOffset;
    int vert_offset;
    bool wide;
    int pcntr;
    System.Drawing.Point pt;

    // Plain line: the endpoints are converted to integer coordinates and the bounds are built from
    // them, without touching the coordinate block.
    if ( ( ( FMapInfoType == 5 )
        || ( FMapInfoType == 4 )
      )
      && ( FShape.ShapeType == DRAROVEL_ShapeType.Arc )
      && ( FShape.GetNumPoints() == 2 )
    ) {
      li = _object as T_MAPObjLine;
      arc = FShape as DRAROVEL_ShapeArc;
      a = arc.GetPoint(0, 0);
      b = arc.GetPoint(0, 1);
      li.A = _mapfile.Coordsys2Int( a, false );
      li.B = _mapfile.Coordsys2Int( b, false );
      li.SetBoundingRect( __Global.IntExtent( li.A.X, li.A.Y, li.B.X, li.B.Y ) );
      FPenDefIndex = _mapfile.WritePenDef( FPenDef );
      li.PenId = unchecked( (byte)FPenDefIndex );
    }
    else
    if ( ( ( FMapInfoType == 8 )
        || ( FMapInfoType == 7 )
      )
      && ( FShape.ShapeType == DRAROVEL_ShapeType.Arc )
    ) {
      comprted = _object.IsCompressedType();
      arc = FShape as DRAROVEL_ShapeArc;
      co = arc.GetNumPoints();

      blkco = _mapfile.poCurCoordBlock;
      blkco.StartNewFeature();
      s = blkco.GetCurAddress();
      blkco.SetComprCoordOrigin( FComprOrg );
      for ( i = 0; i < co ; ++i ) {
        a = arc.GetPoint( 0, i );
        blkco.WriteIntCoord( _mapfile.Coordsys2Int( a, false ), comprted );
      }

      size = blkco.nFeatureDataSize;
      pl = _object as T_MAPObjPLine;
      pl.nCoordBlockPtr = s;
      pl.nCoordDataSize = unchecked( (uint)size );
      pl.LineSections   = 1;
      pl.Smooth         = fIsLabel;
      pl.SetBoundingRect( FBoundingRect );

      // Without a center the label falls back to the compression origin.
      if ( GetCenter( ref ptc ) != -1 ) {
        pl.LabelPos = _mapfile.Coordsys2Int( ptc, false );
      }
      else {
        pl.LabelPos = FComprOrg;
      }

      pl.ComprOrg = FComprOrg;
      FPenDefIndex = _mapfile.WritePenDef( FPenDef );
      pl.PenId = unchecked( (byte)( FPenDefIndex ) );
    }
    else
    if ( ( ( FMapInfoType == 38 )
        || ( FMapInfoType == 37 )
        || ( FMapInfoType == 50 )
        || ( FMapInfoType == 49 )
      )
      && ( FShape.ShapeType == DRAROVEL_ShapeType.Arc )
    ) {
      comprted = _object.IsCompressedType();

      blkco = _mapfile.poCurCoordBlock;
      blkco.StartNewFeature();
      s = blkco.GetCurAddress();
      blkco.SetComprCoordOrigin( FComprOrg );

      int paCount = FShape.GetNumParts();
      global::LorlaRel.RTL.__Global.SetLength(ref pSections, paCount);
      // Codes 50 and 49 use wide section headers, 28 per part instead of 24, and the same flag is
      // passed to WriteCoordSecHdrs.
      wide = ( FMapInfoType == 50 ) || ( FMapInfoType == 49 );

      if ( wide )
        dataOffset = 28 * paCount;
      else
        dataOffset = 24 * paCount;

      arc = FShape as DRAROVEL_ShapeArc;
      vert_offset = 0;
      for( i = 0; i <= paCount - 1 ; ++i ) {
        // Each section's bounds come from the whole shape's extent, converted corner by corner to
        // integer coordinates.
        rect = arc.Extent;
        pSections[i].FVertices = arc.GetPartSize(i);
        pSections[i].FHoles    = 0;

        pt = _mapfile.Coordsys2Int(
          __Global.GisPoint( rect.XMin, rect.YMin ), false
        );
        pSections[i].FBoundingRect.XMin = pt.X;
        pSections[i].FBoundingRect.YMin = pt.Y;

        pt = _mapfile.Coordsys2Int(
          __Global.GisPoint( rect.XMax, rect.YMax ), false
        );
        pSections[i].FBoundingRect.XMax = pt.X;
        pSections[i].FBoundingRect.YMax = pt.Y;

        // Vertex data starts after all headers, and each vertex takes 4*2. With three parts of 4,
        // 5 and 3 vertices in narrow mode, the data offsets are 72, 104 and 144 and the vertex
        // offsets are 0, 4 and 9.
        pSections[i].FDataOffset   = dataOffset   + vert_offset * 4 * 2;
        pSections[i].FVertexOffset = vert_offset;

        vert_offset += arc.GetPartSize(i);
      }
      // Headers are written before any vertex so they precede the coordinates in the block;
      // vertices then follow part by part in the same order the offsets assume.
      blkco.WriteCoordSecHdrs(wide, paCount, pSections, comprted);
      pSections = null;

      arc = FShape as DRAROVEL_ShapeArc;
      for (  i = 0; i <= paCount - 1 ; ++i ) {
        co = arc.GetPartSize(i);
        for (  pcntr = 0; pcntr <= co - 1 ; ++pcntr ) {
          a = arc.GetPoint(i, pcntr);
          blkco.WriteIntCoord(_mapfile.Coordsys2Int(a, false), comprted);
        }
      }

      size = blkco.nFeatureDataSize;
      pl = _object as T_MAPObjPLine;
      pl.nCoordBlockPtr = s;
      pl.nCoordDataSize = unchecked( (uint)size );
      // The part count is cast to 16 bits unchecked, so 70000 parts would store 4464.
      pl.LineSections   = unchecked( (ushort)paCount );
      pl.Smooth         = fIsLabel;
      pl.SetBoundingRect( FBoundingRect );

      if ( GetCenter( ref ptc ) != -1 ) {
        pl.LabelPos = _mapfile.Coordsys2Int( ptc, false );
      }
      else {
        pl.LabelPos = FComprOrg;
      }

      pl.ComprOrg = FComprOrg;
      FPenDefIndex = _mapfile.WritePenDef( FPenDef );
      pl.PenId = unchecked( (byte)FPenDefIndex );
    }
  }

  /// <summary>
  /// Get the feature's center.
  /// </summary>
  /// <param name="_ptg">
  /// Center
  /// </param>
  /// <returns></returns>
  public int GetCenter(ref DRAROVEL_Point _ptg) {
    int i ;
    int lnp ;
    DRAROVEL_Point a, b;

    i = -1;

    if ( FShape is null)
      return i;

    // The center is computed once and then served from the cache, so later shape changes are not
    // seen.
    if ( !fCacheExists ) {
      lnp = FShape.GetNumPoints();
      if ( ( lnp > 0 ) && ( FShape is DRAROVEL_ShapeArc ) )
        lnp = ( FShape as DRAROVEL_ShapeArc ).GetPartSize( 0 );
      // An odd count takes the middle vertex, so 5 points give point 2. An even count averages the
      // two middle ones, so 4 points average points 1 and 2.
      if ( lnp > 0 ) {
        i = lnp / 2;
        if ( ( lnp % 2 ) == 0 ) {
          a = FShape.GetPoint( 0, i - 1 );
          b = FShape.GetPoint( 0, i     );
          fCachedCenterX = ( a.X + b.X ) / 2;
          fCachedCenterY = ( a.Y + b.Y ) / 2;
        }
        else {
          b = FShape.GetPoint( 0, i );
          fCachedCenterX = b.X;
          fCachedCenterY = b.Y;
        }

        fCacheExists = true;
      }
    }

    if (!fCacheExists) {
      return -1;
    }

    _ptg.X = fCachedCenterX ;
    _ptg.Y = fCachedCenterY ;

    return 0;
  }

  /// <inheritdoc/>
  public override global::LorlaRel.NDK.T_Feature.MetaClass GetMetaClass() {
    return T_FeaturePolyline.MetaClass.Instance;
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
        return typeof( global::LorlaRel.NDK.T_FeaturePolyline );
      }
    }

    /// <inheritdoc/>
    public override global::System.Object @new() {
      return new T_FeaturePolyline();
    }

  }
}
}
