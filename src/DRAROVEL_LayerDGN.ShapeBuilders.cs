/*
 * Turns the design file's element records into layer shapes and registers the layer type's
 * metadata. The metaclass singleton sets up the layer type's identity and which renderer symbol
 * parts it supports. Each create*Shape method first calls startFindCursor, which advances
 * currentShapeUid and every 512 shapes records a bookmark in the cursor's arrays. It then rebuilds
 * one shape slot of that cursor with that uid and styles it from the current element fields
 * (fldColor, fldWeight, fldStyle, elementFill). The stream readers set elementStream, run
 * readAllElements over it and free it again, and addSpline and addExtents work on the element
 * being read.
 */
#region Using directives

using System;
using System.IO;

using LorlaRel.RTL;
#endregion

namespace LorlaRel.NDK {
public partial class DRAROVEL_LayerDGN : DRAROVEL_LayerVector
{
public partial class MetaClass: DRAROVEL_LayerVector.MetaClass
{
  /// <summary>
  /// Created once when the type is initialised; Instance returns this same object on every call.
  /// </summary>
  internal static readonly DRAROVEL_LayerDGN.MetaClass fInstance = new DRAROVEL_LayerDGN.MetaClass();

  public static DRAROVEL_LayerDGN.MetaClass Instance {
    get { return DRAROVEL_LayerDGN.MetaClass.fInstance; }
  }

  /// <summary>
  /// InitializeMeta runs before the other settings, and ShowSupportedExtensions runs last, after
  /// the UID, symbology and symbol parts are set.
  /// </summary>
  public MetaClass() : base() {
    InitializeMeta();
    // The UID is parsed as base 16 from the hex text.
    SetUID(Convert.ToInt32("0xb902544f", 16));
    IsSpatial = true;
    RequiredSymbology = DRAROVEL_LayerVectorSymbologyType.FdoStyle;

    // The supported symbol parts are one flag set, built by OR-ing every listed part; the renderer
    // is offered only these.
    avail_vect_partsty = (((((((((((((((((((((DRAROVEL_RendererVectorPartSymbol.Line | DRAROVEL_RendererVectorPartSymbol.OldStyleLine) | DRAROVEL_RendererVectorPartSymbol.SizeLine) | DRAROVEL_RendererVectorPartSymbol.Color) | DRAROVEL_RendererVectorPartSymbol.OldStyle) | DRAROVEL_RendererVectorPartSymbol.SizeArea) | DRAROVEL_RendererVectorPartSymbol.Marker) | DRAROVEL_RendererVectorPartSymbol.OldStyleMarker) | DRAROVEL_RendererVectorPartSymbol.SizeMarker) | DRAROVEL_RendererVectorPartSymbol.Font) | DRAROVEL_RendererVectorPartSymbol.SizeOfFont) | DRAROVEL_RendererVectorPartSymbol.OutlineColor) | DRAROVEL_RendererVectorPartSymbol.OutlineWidth) | DRAROVEL_RendererVectorPartSymbol.OutlineStyle) | DRAROVEL_RendererVectorPartSymbol.AreaColor) | DRAROVEL_RendererVectorPartSymbol.Pattern) | DRAROVEL_RendererVectorPartSymbol.OldStylePattern) | DRAROVEL_RendererVectorPartSymbol.Value) | DRAROVEL_RendererVectorPartSymbol.OutlineVisible) | DRAROVEL_RendererVectorPartSymbol.SizeOfOutline) | DRAROVEL_RendererVectorPartSymbol.AllowScaledSymbols) | DRAROVEL_RendererVectorPartSymbol.SizeOfOthers);

    ShowSupportedExtensions();
}

  /// <summary>
  /// Maps the metaclass back to the layer class it describes.
  /// </summary>
  public override Type ActualType {
  get { return typeof(DRAROVEL_LayerDGN); }
}
}

#region Format specifications for reading

/// <summary>
/// Holds the state of one read cursor; cursorDgn is indexed by cursor number. The create methods
/// rebuild one slot per element, and after an arc, point or polygon is built, currShape points to
/// that same object. The two bookmark arrays grow together, one entry per 512 shapes.
/// </summary>
public struct T_cursorDgn {
    public bool curInUse ;
    public DRAROVEL_Shape currShape ;
    public DRAROVEL_ShapePoint currPoint ;
    public DRAROVEL_ShapeArc currArc ;
    public DRAROVEL_ShapePolygon currPolygon ;
    public DRAROVEL_ShapeMultiPoint currMultipoint ;
    public DRAROVEL_Shape currMultiShape ;
    public DRAROVEL_ShapeArc currMultiLine ;
    public int[] arBookmarkPos ;
    public int[] arBookmarkUid ;
}

/// <summary>
/// Fields of one level entry: identifiers, version and flags, a level-wide style, weight, colour
/// and fill colour, a matching set for elements, and a hidden flag.
/// </summary>
public struct T_tabLevels {
    public UInt32 levelId ;
    public UInt32 parentId ;
    public UInt16 version ;
    public UInt16 flags ;
    public Int32  externalId ;
    public Int32  levelStyle  ;
    public UInt32 levelWeight ;
    public UInt32 levelColor  ;
    public UInt32 levelFillColor;
    public Int32  elmStyle;
    public UInt32 elmWeight;
    public UInt32 elmColor;
    public UInt32 elmFillColor ;

    public bool flagIsHidden;
}
#endregion

#region internal methods
/// <summary>
/// Smooths a polyline into exactly 5*cnt points passed to addPoint. Each coordinate is a cubic in
/// distance along a segment, with end slopes from a weighted average of neighbouring segment
/// directions. Only segments 2 to cnt-4 are drawn; the first two and last two points only shape the
/// slopes.
/// </summary>
void addSpline(
    DRAROVEL_Point3D[] pts, int cnt
) {
    /// Add new spline element.
    /// 
    ///  @ internal
    /// 
    ///  @param  pts  array of coordinates
    ///  @param  cnt  number of coordinates
    /// 
    int np,ip;
    double[] Ax = null;
    double[] Ay = null;
    double[] t = null;

    double[] fDx = null;
    double[] fDy = null;

    double dmax;
    double stepx;
    double stepy;
    double tt, XX, YY ;

    DRAROVEL_Point3D[] pp = null ;
    int i;

    double at;
    double a2x;
    double a3x;

    // Fewer than 6 points leave no drawable middle segment, so nothing is added.
    if( cnt < 6 ) {
        return ;
    }
    dmax = 0 ;

    // Every work array gets 5*cnt entries, the fixed output size.
    LorlaRel.RTL.__Global.SetLength( ref Ax, 5*cnt);
    LorlaRel.RTL.__Global.SetLength( ref Ay, 5*cnt);
    LorlaRel.RTL.__Global.SetLength( ref t , 5*cnt);

    LorlaRel.RTL.__Global.SetLength( ref fDx, 5*cnt);
    LorlaRel.RTL.__Global.SetLength( ref fDy, 5*cnt);

    LorlaRel.RTL.__Global.SetLength( ref pp, 5*cnt);

    // t holds each segment's length, and Ax/Ay its unit direction, for segments 0 to cnt-2.
    for (np = 0 ; np <= (cnt - 2) ; np++) {
        t[np] = LorlaRel.RTL.__Global.Sqrt(
                    (pts[np+1].X - pts[np].X)  *
                    (pts[np+1].X - pts[np].X)  +
                    (pts[np+1].Y - pts[np].Y)  *
                    (pts[np+1].Y - pts[np].Y)
                );
        // A zero-length segment gets a tiny length so later divisions by t stay finite, and a zero
        // direction.
        if (t[np] == 0) {
           t[np] =  0.0001;
           Ax[np]=0 ;
           Ay[np]=0 ;
        } else {
           Ax[np] = (pts[np+1].X - pts[np].X) / t[np];
           Ay[np] = (pts[np+1].Y - pts[np].Y) / t[np];
        }

        // dmax sums only the drawn segments, 2 to cnt-4, and later sets the sampling step.
        if ((np > 1) && (np < cnt-3)) {
            dmax = dmax + t[np];
        }
    }
    // When both neighbouring direction changes are zero the weights would be 0/0, so the two
    // adjacent directions are plainly averaged instead.
    for (np = 2; np <= (cnt - 3); np++) {
        if ((LorlaRel.RTL.__Global.Abs(Ax[np+1] - Ax[np]) == 0) &&(LorlaRel.RTL.__Global.Abs(Ax[np-1]-Ax[np-2]) == 0)) {
            fDx[np] = (Ax[np]+Ax[np-1])/2;
        } else {
            // Each slope is weighted by the size of the direction change on the far side. A sharp
            // turn on one side pulls the slope toward the straighter side.
            fDx[np] = (Ax[np-1]*LorlaRel.RTL.__Global.Abs(Ax[np+1]-Ax[np]) +  Ax[np]*
                        LorlaRel.RTL.__Global.Abs(Ax[np-1]-Ax[np-2]))  /
                        ( LorlaRel.RTL.__Global.Abs(Ax[np+1]-Ax[np]) + LorlaRel.RTL.__Global.Abs(Ax[np-1]-Ax[np-2]) );
        }

        if ((LorlaRel.RTL.__Global.Abs(Ay[np+1] - Ay[np]) == 0) &&(LorlaRel.RTL.__Global.Abs(Ay[np-1]-Ay[np-2]) == 0)) {
            fDy[np] = (Ay[np]+Ay[np-1])/2;
        } else {
            fDy[np] = (Ay[np-1]*LorlaRel.RTL.__Global.Abs(Ay[np+1]-Ay[np]) + Ay[np]*
                       LorlaRel.RTL.__Global.Abs(Ay[np-1]-Ay[np-2]))  /
                      (LorlaRel.RTL.__Global.Abs(Ay[np+1]-Ay[np]) + LorlaRel.RTL.__Global.Abs(Ay[np-1]-Ay[np-2]));
        }
    }

    // The step is dmax/(4*cnt+3); for cnt=6 that is dmax/27 over the one drawn segment, from
    // pts[2] to pts[3].
    stepx = (dmax / (5 * cnt - (cnt - 4) - 1));
    stepy = stepx;
    i = 0;

    // For each drawn segment, tt, XX and at are the linear, square and cubic X coefficients, and
    // YY, a2x and a3x the Y ones. They are built so the curve meets the segment's end point with
    // slopes fDx/fDy at both ends.
    for (np=2; np <= (cnt-4); np++)
    {
        tt = fDx[np];
        XX = (3 * (pts[np+1].X - pts[np].X) / t[np] - 2 * fDx[np] -
              fDx[np+1]) / t[np];
        at = (fDx[np] + fDx[np+1] - 2 * (pts[np+1].X - pts[np].X) /
              t[np]) / (t[np] * t[np]);

        YY = fDy[np];
        a2x = (3 * (pts[np+1].Y - pts[np].Y) / t[np] - 2 * fDy[np] -
               fDy[np+1]) / t[np];
        a3x = (fDy[np] + fDy[np+1] - 2 * (pts[np+1].Y - pts[np].Y) /
               t[np]) / (t[np] * t[np]);

        // Each segment first emits its own start point unchanged.
        pp[i].X = pts[np].X;
        pp[i].Y = pts[np].Y;
        pp[i].Z = pts[np].Z;
        i+=1;
        // Points are sampled while the step stays inside the segment. The cap 5*cnt-(cnt-np-1)
        // keeps space in pp for the start point of every later segment.
        while( !( !( stepx < t[np] ) || (   i >= 5*cnt - ( cnt - np - 1 )) ) ) {
            pp[i].X = at * stepx * stepx * stepx + XX * stepx * stepx +
                      tt * stepx + pts[np].X;
            pp[i].Y = a3x * stepy * stepy * stepy + a2x * stepy * stepy +
                      YY * stepy + pts[np].Y;
            // Z is not interpolated; every sample takes the segment start's Z.
            pp[i].Z = pts[np].Z ;
            i+=1;
            stepx = stepx + ( dmax / (5 * cnt - (cnt - 4) - 1));
            stepy = stepy + ( dmax / (5 * cnt - (cnt - 4) - 1));
        }

        {
            // The overshoot past the segment end is carried into the next segment, so sample
            // spacing stays even along the whole curve.
            stepx = stepx - t[np];
            stepy = stepy - t[np];
        }
    }

    // Leftover slots are filled with pts[cnt-3], the end of the last drawn segment. That always
    // yields 5*cnt points, so with cnt=6 pp ends with copies of pts[3].
    while( !( i >= 5*cnt ) ) {
        pp[i].X = pts[cnt-3].X;
        pp[i].Y = pts[cnt-3].Y;
        pp[i].Z = pts[cnt-3].Z;
        i +=1 ;
    }

    for (ip = 0; ip <= (i - 1)  ; ip++) {
        addPoint(pp[ip]);
    }
}

/// <summary>
/// Gives the next shape its uid. Every 512th uid also stores a bookmark: uid 1024 writes index 2,
/// and index 0 is never written here.
/// </summary>
void startFindCursor(
    int  _cursor  ,
    ref int  _from  ,
    int  _to
) {
    /// Initialize find tab structures.
    /// 
    ///  @ internal
    /// 
    ///  @param  cursor  cursor number
    ///  @param  from    search from position
    ///  @param  to      search to position

    currentShapeUid++ ;
    // currentShapeUid is raised first, so the create methods that call this pass the new value to
    // Recreate.
    if ((currentShapeUid % 512) == 0)
    {
      int itm = currentShapeUid / 512 ;
      int sz  = itm + 1 ;
      int[] bookmarks = cursorDgn[_cursor].arBookmarkPos ;
      int len = ( bookmarks != null ) ? bookmarks.Length : 0 ;

      // The arrays are enlarged to itm+1 entries before the write, so index itm is in range.
      if( sz > len - 1 ) {
          LorlaRel.RTL.__Global.SetLength(ref cursorDgn[_cursor].arBookmarkPos, itm + 1) ;
          LorlaRel.RTL.__Global.SetLength(ref cursorDgn[_cursor].arBookmarkUid, itm + 1) ;
      }

      // Inside a complex element the bookmark stores the cell's FCellPos and FCellOffset rather
      // than this element's _to and _from.
      if( inComplexElement ) {
        cursorDgn[_cursor].arBookmarkPos[itm] = FCellPos ;
        cursorDgn[_cursor].arBookmarkUid[itm] = FCellOffset ;
      } else {
        cursorDgn[_cursor].arBookmarkPos[itm] = _to ;
        cursorDgn[_cursor].arBookmarkUid[itm] = _from ;
      }
    }
}

/// <summary>
/// Sets up the cursor's arc slot as the current shape for a new line element, styled from the
/// element's weight, style and colour.
/// </summary>
void createArcShape(
    int _cursor,
    ref int _from,
    int _to
) {
    /// Initialize Arc shape.
    /// 
    ///  @ internal

    startFindCursor(_cursor, ref _from, _to);

    // The arc is rebuilt with a Z dimension only when is3D is set.
    if( is3D ) {
      cursorDgn[_cursor].currArc.Recreate(null, null, false, currentShapeUid, this,
                                              DRAROVEL_DimensionType.gisDimensionTypeZ);
    } else
      cursorDgn[_cursor].currArc.Recreate(null, null, false,
                                        currentShapeUid, this);
    cursorDgn[_cursor].currShape = cursorDgn[_cursor].currArc;

    // The shape is locked internally before its parameters are changed.
    cursorDgn[_cursor].currShape.Lock(DRAROVEL_Lock.gisLockInternal);
    if(!IgnoreShapeParams)
      {
      DRAROVEL_ParamsLine ls = cursorDgn[_cursor].currShape.Params.Line;
      ls.SmartSize = 0 ;
      ls.Width = lineWidthToTwips(fldWeight);
      ls.Style = lineStyleToPenStyle(fldStyle);
      // A colour close to the background is drawn as a black line with the palette colour as
      // outline. The outline gets width 1 only when the two colours differ.
      if( IsNearBackground(fldColor, 8) )
      {
        ls.Color = System.Drawing.Color.Black ;
        ls.OutlineColor = GetPaletteColor(fldColor);

        if( cursorDgn[_cursor].currShape.Params.Line.Color != 
            cursorDgn[_cursor].currShape.Params.Line.OutlineColor )
        {
            ls.OutlineWidth = 1 ;
        }
      }
      else
        ls.Color = GetPaletteColor(fldColor);
      }
    // Reset and AddPart come last, so coordinates added afterwards go into a fresh first part.
    cursorDgn[_cursor].currShape.Reset();
    cursorDgn[_cursor].currShape.AddPart();
}

/// <summary>
/// Sets up the cursor's point slot as the current shape, with fixed marker and label settings. The
/// label takes its text from the "Text" field.
/// </summary>
void createPointShape(
    int _cursor,
    ref int _from,
    int _to
) {
    /// Initialize Point shape
    /// 
    ///  @ internal

    startFindCursor(_cursor, ref _from, _to);

    if( is3D ) {
       cursorDgn[_cursor].currPoint.Recreate(null, null, false, currentShapeUid, this,
                                          DRAROVEL_DimensionType.gisDimensionTypeZ );
    } else
       cursorDgn[_cursor].currPoint.Recreate(null, null, false, currentShapeUid, this );
    cursorDgn[_cursor].currShape = cursorDgn[_cursor].currPoint;

    cursorDgn[_cursor].currShape.Lock(DRAROVEL_Lock.gisLockInternal);
    if(!IgnoreShapeParams)
      {
      DRAROVEL_ParamsSectionVector pm = cursorDgn[_cursor].currShape.Params;
      pm.Marker.SmartSize = 0;
      pm.Marker.Size = 90;
      pm.Labels.Field = "Text";
      pm.Labels.Width = -1000;
      pm.Labels.Color = System.Drawing.Color.Black;
      pm.Labels.OutlineWidth = 0 ;

      // A clear label pattern, zero outline width and black colour leave only the label text
      // drawn.
      pm.Labels.Pattern = DRAROVEL_BrushStyle.gisBsClear ;
      }
    cursorDgn[_cursor].currShape.Reset();
    cursorDgn[_cursor].currShape.AddPart();
}

/// <summary>
/// Sets up the cursor's polygon slot as the current shape, outlined from the element's colour,
/// weight and style.
/// </summary>
void createPolygonShape(
    int _cursor,
    ref int _from,
    int _to
) {
    /// Initialize Polygon shape
    /// 
    ///  @ internal

    startFindCursor(_cursor, ref _from, _to);

    if( is3D ) {
       cursorDgn[_cursor].currPolygon.Recreate(null, null, false, currentShapeUid, this, DRAROVEL_DimensionType.gisDimensionTypeZ );
    } else
       cursorDgn[_cursor].currPolygon.Recreate(null, null, false, currentShapeUid, this );
    cursorDgn[_cursor].currShape = cursorDgn[_cursor].currPolygon;

    cursorDgn[_cursor].currShape.Lock(DRAROVEL_Lock.gisLockInternal);
    if(!IgnoreShapeParams)
      {
      DRAROVEL_ParamsArea ar = cursorDgn[_cursor].currShape.Params.Area;
      ar.SmartSize = 0 ;
      ar.OutlineColor = GetPaletteColor(fldColor);
      ar.OutlineWidth = lineWidthToTwips(fldWeight);
      ar.OutlineStyle = lineStyleToPenStyle(fldStyle);

      // elementFill 0 leaves the area unfilled; any other value fills it solid in the outline's
      // palette colour.
      if(elementFill == 0 )
        ar.Pattern = DRAROVEL_BrushStyle.gisBsClear ;
      else
      {
        ar.Pattern = DRAROVEL_BrushStyle.gisBsSolid;
        ar.Color = GetPaletteColor(fldColor);
      }
      }

    cursorDgn[_cursor].currShape.Reset();
    cursorDgn[_cursor].currShape.AddPart();
}

/// <summary>
/// Prepares the multi-line slot with the same line styling as createArcShape. currShape is not
/// pointed at it, so currShape keeps its previous value.
/// </summary>
void createMultiLineShape(
    int _cursor,
    ref int _from,
    int _to
) {
    /// Initialize MultiLine shape.
    /// 
    ///  @ internal

    startFindCursor(_cursor, ref _from, _to);

    if( is3D ) {
       cursorDgn[_cursor].currMultiLine.Recreate(null, null, false, currentShapeUid, this,
                                         DRAROVEL_DimensionType.gisDimensionTypeZ );
    } else
       cursorDgn[_cursor].currMultiLine.Recreate(null, null, false, currentShapeUid, this );
    // Only currMultiLine is locked, reset and given a part.
    cursorDgn[_cursor].currMultiLine.Lock(DRAROVEL_Lock.gisLockInternal);

    if(!IgnoreShapeParams)
      {
      DRAROVEL_ParamsLine ls = cursorDgn[_cursor].currMultiLine.Params.Line;
      ls.SmartSize = 0 ;
      ls.Width = lineWidthToTwips(fldWeight);
      ls.Style = lineStyleToPenStyle(fldStyle);
      if( IsNearBackground(fldColor, 8) )
      {
        ls.Color = System.Drawing.Color.Black ;
        ls.OutlineColor = GetPaletteColor(fldColor);
        if( cursorDgn[_cursor].currMultiLine.Params.Line.Color != 
            cursorDgn[_cursor].currMultiLine.Params.Line.OutlineColor )
        {
            ls.OutlineWidth = 1 ;
        }
      }
      else
        ls.Color = GetPaletteColor(fldColor);
      }

    cursorDgn[_cursor].currMultiLine.Reset();
    cursorDgn[_cursor].currMultiLine.AddPart();
}

/// <summary>
/// Prepares the multi-shape slot with the same area styling as createPolygonShape, again without
/// changing currShape.
/// </summary>
void createMultiPolygonShape(int _cursor, ref int _from, int _to)
{
    /// Initialize MultiPolygon shape.
    /// 
    ///  @ internal

    startFindCursor(_cursor, ref _from, _to);

    if( is3D ) {
      cursorDgn[_cursor].currMultiShape.Recreate(null, null, false, currentShapeUid, this,
                                         DRAROVEL_DimensionType.gisDimensionTypeZ );
    } else
      cursorDgn[_cursor].currMultiShape.Recreate(null, null, false, currentShapeUid, this );
    cursorDgn[_cursor].currMultiShape.Lock(DRAROVEL_Lock.gisLockInternal);

    if(!IgnoreShapeParams)
      {
      DRAROVEL_ParamsArea ar = cursorDgn[_cursor].currMultiShape.Params.Area;
      ar.SmartSize = 0 ;
      ar.OutlineColor = GetPaletteColor(fldColor);
      ar.OutlineWidth = lineWidthToTwips(fldWeight);
      ar.OutlineStyle = lineStyleToPenStyle(fldStyle);

      if(elementFill == 0 )
        ar.Pattern = DRAROVEL_BrushStyle.gisBsClear ;
      else
      {
        ar.Pattern = DRAROVEL_BrushStyle.gisBsSolid;
        ar.Color = GetPaletteColor(fldColor);
      }
      }

    cursorDgn[_cursor].currMultiShape.Reset();
    cursorDgn[_cursor].currMultiShape.AddPart();
}

/// <summary>
/// Reads each named cell-mapping stream from storage and, for each, decompresses its body into
/// elementStream and reads its elements.
/// </summary>
void handleCellMapping(
    DRAROVEL_Strings _filez, T_Storage _storage, T_StorageFile _storageFile
) {
    /// Handle Design cell mapping storadge
    /// 
    ///  @ internal

    int i,rawSrmLength;
    // One buffer serves every stream and is written again from position 0 for each.
    System.IO.MemoryStream rawSRMStream = new System.IO.MemoryStream() ;
    System.IO.Stream en ;
    object obj ;

    try
    {
        for (i = 0 ;  i <= (_filez.Count - 1) ; i++) {
            en =_storageFile.OpenStream(_filez[i],_storage);
            try
            {
                rawSRMStream.Position = 0;
                // The first 16 bytes of every stream are skipped before copying.
                en.Position = 16 ;  // omit some header
                // A stream of 16 bytes or fewer gives no payload, and then decompression and
                // readAllElements are skipped.
                rawSrmLength = (int) (TStreamExtender.Size(en) - en.Position) ;
                TStreamExtender.CopyFrom(rawSRMStream, en, TStreamExtender.Size(en)-en.Position) ;
                try{
                if(  rawSrmLength > 0 ) {
                    elementStream = _storageFile.DecompressStream(rawSRMStream) as DRAROVEL_MemoryStream ;
                    readAllElements();
                }
                }finally{
                    // The decompressed stream is freed after every cell, even when readAllElements throws,
                    // so no decompressed data is carried into the next cell.
                    obj = elementStream ;
                    __Global.FreeObject(ref obj) ;
                    elementStream = (DRAROVEL_MemoryStream)obj ;
                }
            } finally{
                // Each opened storage stream is freed even when reading its cell fails.
                obj = en ;
                __Global.FreeObject(ref obj) ;
                en = (System.IO.Stream)obj ;
            }

        }
    } finally{
        // The shared buffer is freed once, after every stream, or on the first failure.
        obj = rawSRMStream ;
        __Global.FreeObject(ref obj) ;
        rawSRMStream = (System.IO.MemoryStream)obj ;
    }
}

/// <summary>
/// Reads the root model: its header stream is decompressed and all of its elements are read through
/// elementStream.
/// </summary>
void readRootCell(
        T_StorageFile _storageFile
) {
    /// Read root Cell.
    /// 
    ///  @ internal

    System.IO.Stream rawSRMStream = _storageFile.ReadRootModelHeader() ;
    try
    {
        // readAllElements reads from this field, so it must be set before the call. The finally block
        // frees the field and the raw stream even if readAllElements fails.
        elementStream = _storageFile.DecompressStream(rawSRMStream)
                           as DRAROVEL_MemoryStream ;
        readAllElements();
    }
    finally
    {
        object obj = elementStream ;
        __Global.FreeObject(ref obj) ;
        elementStream = (DRAROVEL_MemoryStream)obj ;
        obj = rawSRMStream ;
        __Global.FreeObject(ref obj) ;
        rawSRMStream = (System.IO.Stream)obj ;
    }
}

/// <summary>
/// Widens rtn by the element's stored range box. The box is read as integer coordinates from the
/// start of the element data.
/// </summary>
void addExtents(
    ref DRAROVEL_Extent rtn
) {
    /// Process element extents
    /// 
    ///  @ internal
    /// 

    DRAROVEL_Extent  fe = new DRAROVEL_Extent();

    // Cell libraries and elements shorter than 32 leave rtn unchanged.
    if( isCellLibrary ) {
       return ;
    }
    if ( elementSize < 32 )
       return ;
    // The read position is reset so that the ReadIntCoordinateX/ReadIntCoordinateY/ReadIntCoordinateZ calls read the low corner and then the
    // high corner in order. The Z values are read only to move past them.
    elementOffset = 0 ;
    fe.XMin = ReadIntCoordinateX(true);
    fe.YMin = ReadIntCoordinateY(true);
    ReadIntCoordinateZ(true);
    fe.XMax = ReadIntCoordinateX(true);
    fe.YMax = ReadIntCoordinateY(true);
    ReadIntCoordinateZ(true);
    // rtn becomes the result of GisMaxExtent over this element's box and the running extent, so
    // repeated calls build one combined extent.
    rtn = __Global.GisMaxExtent( fe, rtn ) ;
}

#endregion

}

}
