/*
 * Turns a multipoint shape into a map object. Validate sets type code 53 for multipoint shapes and
 * 0 otherwise. Write then streams every point of part 0 into the map file's current coordinate
 * block and fills the object's pointer, size, bounds, label and symbol. GetCenter supplies the
 * label point, which is the shape's first point, cached on the first call that finds points. The
 * nested MetaClass is a singleton factory that reports the type and builds new instances.
 */
namespace LorlaRel.NDK {
using System;

/// <summary>
/// T_FeatureMultiPoint class.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
internal class T_FeatureMultiPoint : T_Feature { 
  #region properties
  #region private
  /// <summary>
  /// Set once GetCenter has stored a center; after that the cached point is returned even if the
  /// shape changes.
  /// </summary>
  private bool fCacheExists = false;
  private DRAROVEL_Point fCachedCenter;
  #endregion // private
  #endregion // properties
  #region public 
  /// <summary>
  /// Constructor.
  /// </summary>
  public T_FeatureMultiPoint() { 
    fCacheExists = false;
    FFeatureClass = 10;
  }
  #endregion // public
  #region internal
  /// <summary>
  /// Write feature into MapObj structure.
  /// </summary>
  /// <param name="_mapfile">
  /// MapFile instance
  /// </param>
  /// <param name="_object">
  /// Base MapObj to be updated/created
  /// </param>
  public override void Write(
    T_MAPFile _mapfile,
    T_Object _object
  ) {
    int i;
    DRAROVEL_Point ptg = new DRAROVEL_Point();
    T_BlockCoord bco;
    System.Drawing.Point pt, ptCenter;
    TABMAPObjMultiPoint mobj;
    DRAROVEL_ShapeMultiPoint lmp;
    bool comprType;

    ptCenter = new System.Drawing.Point();
    mobj = _object as TABMAPObjMultiPoint;
    lmp = FShape as DRAROVEL_ShapeMultiPoint;
    mobj.nNumPoints = lmp.GetNumPoints();
    comprType = _object.IsCompressedType();
    bco = _mapfile.poCurCoordBlock;
    // StartNewFeature runs before GetCurAddress so that the pointer stored in the object is where
    // this feature's coordinates begin.
    bco.StartNewFeature();
    mobj.nCoordBlockPtr = bco.GetCurAddress();
    bco.SetComprCoordOrigin(FComprOrg);
    for (  i = 0; i <= mobj.nNumPoints - 1 ; ++i ) {
      ptg = lmp.GetPoint( 0, i );
      pt = _mapfile.Coordsys2Int(
             ptg, false
           );
      // The first point is stored as a provisional label, which is replaced after the loop by the
      // center.
      if ( i == 0 ) {
        mobj.nLabelX = pt.X;
        mobj.nLabelY = pt.Y;
      }
      bco.WriteIntCoord( pt, comprType );
    }
    mobj.ComprOrg = FComprOrg;
    // Read after all points are written, so it covers this feature's coordinate data.
    mobj.nCoordDataSize = unchecked( (uint)bco.nFeatureDataSize );
    mobj.SetBoundingRect( FBoundingRect );
    // If no center exists (the shape is null or empty and nothing is cached), ptCenter stays at
    // (0,0) and the label becomes that point.
    if ( GetCenter( ref ptg ) != -1 )
      ptCenter = _mapfile.Coordsys2Int( ptg, false );
    mobj.nLabelX = ptCenter.X;
    mobj.nLabelY = ptCenter.Y;
    FSymbolDefIndex = _mapfile.WriteSymbolDef(FSymbolDef);
    // The unchecked cast keeps only the low 8 bits of the index, so 300 becomes 44.
    mobj.nSymbolId = unchecked( (byte)FSymbolDefIndex );
  }

  /// <summary>
  /// Validate feture.
  /// </summary>
  /// <param name="_mapfile">
  /// MapFile instance
  /// </param>
  /// <returns>
  /// Map object type
  /// </returns>
  public override int Validate(
    T_MAPFile _mapfile
  ) {
    if( FShape.ShapeType == DRAROVEL_ShapeType.MultiPoint ) {
      FMapInfoType = 53 ;
    } else {
      FMapInfoType = 0;
    }

    ValidateCoordType(_mapfile);
    return FMapInfoType ;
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
      int lNP;
      DRAROVEL_Point ptg;
      
      if (FShape != null)
      {
          lNP = FShape.GetNumPoints();
          ptg = FShape.GetPoint(0, 0);
      }
      else
      {
          lNP = 0;
          ptg = new DRAROVEL_Point();
      }

      if (!fCacheExists && lNP > 0)
      {
          fCachedCenter = ptg;
          fCacheExists = true;
      }
      
      if (!fCacheExists)
          return -1;

      _ptg = fCachedCenter;

      return 0;
  }

  /// <inheritdoc/>
  public override global::LorlaRel.NDK.T_Feature.MetaClass GetMetaClass() {
    return T_FeatureMultiPoint.MetaClass.Instance;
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
        return typeof( global::LorlaRel.NDK.T_FeatureMultiPoint );
      }
    }

    /// <inheritdoc/>
    public override global::System.Object @new() {
      return new T_FeatureMultiPoint();
    }

  }
}
}
