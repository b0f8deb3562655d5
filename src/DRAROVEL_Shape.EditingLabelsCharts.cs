namespace LorlaRel.NDK
{
  using System;
  using System.Drawing;

  using LorlaRel.RTL;

  /// <summary>
  ///   Members of the shape that the other pieces and the callers use and that no piece
  ///   declares: the full constructor, the 3D point reader, the tags, the editable copy, the
  ///   editing lines, the label and the chart painters.
  /// </summary>
  public abstract partial class DRAROVEL_Shape : DRAROVEL_ShapeAbstract
  {
    #region virtual fields

    // Names of the virtual fields that GetFieldEx answers for a name that is not a layer field
    // (compared without regard to case, see GetFieldEx).
    private const string _ucsName                 = "GIS_UID"       ;
    private const string _ucsCustomShapeNameField = "UID"           ;
    private const string _ucsSelected             = "GIS_SELECTED"  ;
    private const string _ucsHidden               = "GIS_HIDDEN"    ;
    private const string _ucsArea                 = "GIS_AREA"      ;
    private const string _ucsLength               = "GIS_LENGTH"    ;
    private const string _ucsElevation            = "GIS_ELEVATION" ;
    private const string _ucsMeasure              = "GIS_MEASURE"   ;
    private const string _ucsLayerTime            = "GIS_NOW"       ;

    #endregion

    #region tags

    private int    FTag         ;
    private object FTagPointer  ;
    private int    FTagInternal ;

    /// <summary>
    ///   Value free for the user of the shape. Copied by Recreate from the source shape.
    /// </summary>
    public int Tag
    {
      get { return FTag ; }
      set { FTag = value ; }
    }

    /// <summary>
    ///   Object free for the user of the shape. Copied by Recreate from the source shape.
    /// </summary>
    public object TagPointer
    {
      get { return FTagPointer ; }
      set { FTagPointer = value ; }
    }

    /// <summary>
    ///   Mark used by the kernel algorithms (topology, geocoding, shortest path) while they
    ///   walk the shapes. Reset to 0 by Recreate.
    /// </summary>
    public int TagInternal
    {
      get { return FTagInternal ; }
      set { FTagInternal = value ; }
    }

    #endregion

    #region constructor

    /// <summary>
    /// Create instance of this class and fills some base fields.
    /// </summary>
    /// <param name="_source">
    /// if not null, then it fills parameters and geometry from given Shape
    /// </param>
    /// <param name="_ptr">
    /// if last parameter either true or false, then pointer to mapped
    /// file, otherwise tokenized binary buffer
    /// </param>
    /// <param name="_mapped">
    ///  if true, then shape is mapped from file
    /// </param>
    /// <param name="_uid">
    ///  record number in mapped file
    /// </param>
    /// <param name="_layer">
    /// if not null, then it assigns as parent
    /// </param>
    /// <param name="_dim">
    /// dimension used when there is no source shape
    /// </param>
    public DRAROVEL_Shape( DRAROVEL_Shape       _source,
                           DRAROVEL_Bytes       _ptr,
                           bool                 _mapped,
                           int                  _uid,
                           DRAROVEL_LayerVector _layer,
                           DRAROVEL_DimensionType _dim
                         ) : base()
    {
      lockMode     = DRAROVEL_Lock.gisLockNone ;
      lockModified = false ;

      // The constructors of the descendants set their own type only after this one has run, but
      // the buffer at _ptr is laid out by type (see prepareGeometry), so the type is known here.
      FShapeType = shapeTypeOfClass() ;

      Recreate( _source, _ptr, _mapped, _uid, _layer, _dim ) ;
    }

    /// <summary>
    ///   Shape type that the class of this instance stands for.
    /// </summary>
    private DRAROVEL_ShapeType shapeTypeOfClass()
    {
      if ( this is DRAROVEL_ShapeMultiPatch )
        return DRAROVEL_ShapeType.gisShapeTypeMultiPatch ;
      if ( this is DRAROVEL_ShapePolygon )
        return DRAROVEL_ShapeType.gisShapeTypePolygon ;
      if ( this is DRAROVEL_ShapeArc )
        return DRAROVEL_ShapeType.gisShapeTypeArc ;
      if ( this is DRAROVEL_ShapeMultiPoint )
        return DRAROVEL_ShapeType.gisShapeTypeMultiPoint ;
      if ( this is DRAROVEL_ShapePoint )
        return DRAROVEL_ShapeType.gisShapeTypePoint ;
      if ( this is DRAROVEL_ShapeComplex )
        return DRAROVEL_ShapeType.gisShapeTypeComplex ;
      return DRAROVEL_ShapeType.gisShapeTypeUnknown ;
    }

    #endregion

    #region geometry

    /// <summary>
    /// Get shape 3D point.
    /// </summary>
    /// <param name="_part">part number</param>
    /// <param name="_pos">point number in part</param>
    /// <returns>
    /// shape point projected on a screen; Z and M are 0 when the dimension does not carry them
    /// </returns>
    public virtual unsafe DRAROVEL_Point3D GetPoint3D(
      int _part,
      int _pos
    )
    {
      DRAROVEL_Point3D result = new DRAROVEL_Point3D() ;
      int offset ;

      // The same layout as GetPoint: a point index from the part table, 16 bytes of X and Y per
      // point in FPoints, and 8 bytes per point in the Z and M buffers.
      offset = FParts.ReadInt32( 40 + _part * 4 ) + _pos ;

      result.X = FPoints.ReadDouble( offset * sizeof( DRAROVEL_Point ) ) ;
      result.Y = FPoints.ReadDouble( offset * sizeof( DRAROVEL_Point ) + 8 ) ;

      if ( ( ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeZ  ) ||
             ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) ) &&
           ( FPointsZ != null ) )
        result.Z = FPointsZ.ReadDouble( offset * 8 ) ;
      else
        result.Z = 0.0 ;

      if ( ( ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeM  ) ||
             ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) ) &&
           ( FPointsM != null ) )
        result.M = FPointsM.ReadDouble( offset * 8 ) ;
      else
        result.M = 0.0 ;

      // As in GetPoint, the stored point is projected only below the projection lock.
      if ( ( lockMode < DRAROVEL_Lock.gisLockProjection ) && ( Layer != null ) )
        Layer.Project3D_Ref( ref result ) ;

      return result ;
    }

    /// <summary>
    ///   Shape that can be modified: this shape if it is editable already, otherwise its edited
    ///   version in the layer items, made on the first call as a copy of this shape with the same
    ///   uid (its stored fields are still read from the layer).
    /// </summary>
    /// <returns>editable shape</returns>
    public DRAROVEL_Shape MakeEditable()
    {
      DRAROVEL_Shape shp ;

      if ( IsEditable )
        return this ;

      shp = Layer.findInItems( Uid ) ;
      if ( shp != null )
        return shp ;

      shp = CreateCopy() ;
      shp.FUid        = Uid ;
      shp.FLayer      = Layer ;
      shp.FCursor     = FCursor ;
      shp.FIsEditable = true ;
      shp.FIsNewShape = false ;
      Layer.Items.Add( shp ) ;

      return shp ;
    }

    #endregion

    #region editing points

    /// <summary>
    ///   Draw the editing lines (the segments between the points) and then the editing points.
    /// </summary>
    protected internal void drawEditingPointsWithLines()
    {
      drawEditingLines( false ) ;
      drawEditingPointsWithoutLines() ;
    }

    /// <summary>
    ///   Draw the editing lines of the part being edited only, and then the editing points.
    /// </summary>
    protected internal void drawEditingPointsWithLinesEx()
    {
      drawEditingLines( true ) ;
      drawEditingPointsWithoutLines() ;
    }

    /// <summary>
    ///   Draw the segments between the points of the parts in the editing lines style.
    /// </summary>
    /// <param name="_activeOnly">
    ///   if true, only the part being edited (Editor.Part) is drawn
    /// </param>
    private void drawEditingLines( bool _activeOnly )
    {
      DRAROVEL_Viewer viewer ;
      Point[]         points ;
      int[]           parts ;
      int             nparts ;
      int             size ;
      int             i, k ;
      double          x = 0.0, y = 0.0 ;
      double          shiftX, shiftY, scale ;
      int             offsetX, offsetY ;

      if ( IsHidden || IsDeleted || IsEmpty )
        return ;

      viewer = Viewer ;
      scale  = viewer.Zoom ;
      // A non-positive zoom would make the pixel transform meaningless.
      if ( scale <= 0 )
        LorlaRel.RTL.__Global.Abort() ;

      // The same world to pixel transform as drawEditingPointsWithoutLines.
      offsetX = viewer.ViewportOffset.X + viewer.PrintShiftPt.X ;
      offsetY = viewer.ViewportOffset.Y + viewer.PrintShiftPt.Y ;
      shiftX  = -viewer.Extent.XMin - viewer.Viewport.X ;
      shiftY  =  viewer.Extent.YMax - viewer.Viewport.Y ;

      points = new Point[ GetNumPoints() ] ;
      parts  = new int[ GetNumParts() ] ;
      nparts = 0 ;
      k      = 0 ;

      for ( i = 0 ; i <= GetNumParts() - 1 ; i++ )
      {
        if ( _activeOnly && ( i != viewer.Editor.Part ) )
          continue ;

        size = GetPartSize( i ) ;
        if ( size < 2 )
          continue ;

        for ( int j = 0 ; j <= size - 1 ; j++ )
        {
          GetPointEx( i, j, ref x, ref y ) ;
          points[ k ].X = (int)( LorlaRel.RTL.__Global.Trunc( (  x + shiftX ) * scale ) + offsetX ) ;
          points[ k ].Y = (int)( LorlaRel.RTL.__Global.Trunc( ( -y + shiftY ) * scale ) + offsetY ) ;
          k++ ;
        }
        // The parts hold the number of points of each part.
        parts[ nparts ] = size ;
        nparts++ ;
      }

      if ( nparts == 0 )
        return ;

      prepareEditingLines() ;
      viewer.Canvas.DrawEditingLines( points, parts, nparts ) ;
    }

    #endregion

    #region labels and charts

    /// <summary>
    ///   Draw the label of the shape with the label parameters (Params.Labels): the text of
    ///   GetLabel placed at the label position around the point on the shape, on a background
    ///   box when the pattern is solid, and registered in the labels area of the viewer so that
    ///   labels do not overlap (when the layer allocator is on) or repeat (when duplicates are
    ///   off). Nothing is drawn for a hidden, deleted or empty shape, an invisible or empty
    ///   label, or a shape too small on screen (smart size).
    /// </summary>
    public virtual void DrawLabel()
    {
      DRAROVEL_Viewer          viewer ;
      DRAROVEL_ParamsLabel     prms ;
      DRAROVEL_LabelPositions  pos ;
      string                   lbl ;
      Point                    anchor ;
      Point                    ext ;
      Rectangle                r ;
      Rectangle                rd ;
      int                      maxw, maxh ;
      int                      w, h ;
      int                      d ;
      int                      left, top ;
      double                   angle ;

      if ( IsHidden || IsDeleted || IsEmpty )
        return ;

      viewer = Viewer ;
      if ( viewer == null )
        return ;

      prms = Params.Labels ;
      if ( !prms.Visible )
        return ;

      if ( Layer != null )
        registerDynamicParams() ;

      // A shape that looks too small on screen gets no label.
      if ( !ignoreSmartSize && isSmartSizeActive( prms, viewer ) )
        return ;

      lbl = GetLabel() ;
      if ( __Global.IsStringEmpty( lbl ) )
        return ;

      if ( !prms.Duplicates && viewer.LabelsReg.IsDuplicated( lbl ) )
        return ;

      anchor = viewer.MapToScreen( PointOnShape() ) ;

      try
      {
        // Canvas settings from the label parameters, as for the labels that follow arcs.
        DRAROVEL_GDI c = viewer.Canvas ;
        c.Font.Assign( prms.Font ) ;
        if ( Layer != null )
          c.Font.GdiCharset = Layer.GdiCharSet ;
        c.Font.Color = prms.FontColor ;
        c.SetFillBrush( prms.Color, prms.Bitmap, prms.Pattern ) ;
        c.SetOutlinePen( prms.OutlineColor, prms.OutlineStyle, prms.OutlineBitmap,
                         prms.OutlinePattern, viewer.TwipsToPixels( prms.OutlineWidth ) ) ;

        // The text is measured in a box of the label width and height; a size that is not
        // positive leaves the text free up to 1000 pixels.
        maxw = viewer.TwipsToPixels( prms.Width  ) ;
        maxh = viewer.TwipsToPixels( prms.Height ) ;
        if ( maxw <= 0 ) maxw = 1000 ;
        if ( maxh <= 0 ) maxh = 1000 ;
        ext = viewer.LabelsReg.TextExtent( c, lbl, new Point( maxw, maxh ), prms.Alignment ) ;
        w = ext.X ;
        h = ext.Y ;
        if ( ( w <= 0 ) || ( h <= 0 ) )
          return ;

        // A point label keeps off the marker: the distance is half the marker size plus 2 pixels.
        if ( ( ShapeType == DRAROVEL_ShapeType.gisShapeTypePoint ) ||
             ( ShapeType == DRAROVEL_ShapeType.gisShapeTypeMultiPoint ) )
          d = Math.Abs( viewer.TwipsToPixels( Params.Marker.Size ) ) / 2 + 2 ;
        else
          d = 0 ;

        // The position is a row (up, middle, down) and a column (left, center, right) of the
        // label box around the anchor.
        pos = getLabelPosition( prms ) ;

        if      ( ( (int)pos & 2 ) != 0 ) left = anchor.X - d - w ;
        else if ( ( (int)pos & 4 ) != 0 ) left = anchor.X + d ;
        else                              left = anchor.X - w / 2 ;

        if      ( ( (int)pos &  8 ) != 0 ) top = anchor.Y - d - h ;
        else if ( ( (int)pos & 16 ) != 0 ) top = anchor.Y + d ;
        else                               top = anchor.Y - h / 2 ;

        r = __Global.MakeRectEx( left, top, left + w, top + h ) ;

        // A LabelPos handler of the layer gets the position, the anchor and the box, and may move
        // the anchor; the box moves with it.
        if ( ( Layer != null ) && ( Layer.FOnLabelPos != null ) )
        {
          DRAROVEL_ShapePosEventArgs ea = new DRAROVEL_ShapePosEventArgs( this, pos, anchor, r ) ;
          Layer.FOnLabelPos( Layer, ea ) ;
          r.Offset( ea.Point.X - anchor.X, ea.Point.Y - anchor.Y ) ;
          anchor = ea.Point ;
        }

        // The allocator keeps labels apart: the box corners must register in the labels area.
        if ( ( Layer != null ) && Layer.Params.Labels.Allocator )
        {
          if ( !viewer.LabelsReg.AllocateEx(
                  viewer.ScreenToMap( new Point( r.Left , r.Top    ) ),
                  viewer.ScreenToMap( new Point( r.Right, r.Top    ) ),
                  viewer.ScreenToMap( new Point( r.Left , r.Bottom ) ),
                  viewer.ScreenToMap( new Point( r.Right, r.Bottom ) ),
                  Layer.GetHashCode(), Uid ) )
            return ;
        }

        // A rotated label turns around the anchor; it is then drawn relative to the anchor.
        angle = prms.Rotate ;
        if ( angle != 0 )
        {
          c.SetTransformation( angle, anchor.X, anchor.Y ) ;
          rd = new Rectangle( r.Left - anchor.X, r.Top - anchor.Y, w, h ) ;
        }
        else
          rd = r ;

        // A background box is drawn only for a solid pattern, padded by 3 pixels horizontally
        // and 1 pixel vertically plus half the outline width.
        if ( prms.Pattern == DRAROVEL_BrushStyle.gisBsSolid )
        {
          int fd = viewer.TwipsToPixels( prms.OutlineWidth ) / 2 ;
          c.Polygon( new Point[] {
                       new Point( rd.Left  - 3 - fd, rd.Top    - 1 - fd ),
                       new Point( rd.Right + 3 + fd, rd.Top    - 1 - fd ),
                       new Point( rd.Right + 3 + fd, rd.Bottom + 1 + fd ),
                       new Point( rd.Left  - 3 - fd, rd.Bottom + 1 + fd )
                     } ) ;
        }

        if ( angle != 0 )
        {
          c.ResetTransformation() ;
          rd = r ;
        }

        c.Brush.Style = DRAROVEL_BrushStyle.gisBsClear ;
        c.Pen.Color   = prms.Color ;
        // The text gets a shadow in the label colour when the background is clear, there is no
        // bitmap and the label and font colours differ.
        c.DrawText( lbl, ref rd, (int)prms.Alignment, angle, anchor,
                    ( prms.Pattern == DRAROVEL_BrushStyle.gisBsClear ) &&
                    ( prms.Bitmap == null ) &&
                    ( __Global.GisSafeColor( prms.Color ) != __Global.GisSafeColor( prms.FontColor ) ),
                    true ) ;

        if ( !prms.Duplicates )
          viewer.LabelsReg.AddDuplicated( lbl ) ;
      }
      finally
      {
        viewer.Canvas.ReleaseHandles() ;
      }
    }

    /// <summary>
    ///   Draw the chart of the shape with the chart parameters (Params.Chart) centred on the
    ///   point on the shape. Nothing is drawn for a hidden, deleted or empty shape, a chart of
    ///   size 0 or a chart without values.
    /// </summary>
    public virtual void DrawChart()
    {
      DRAROVEL_Viewer      viewer ;
      DRAROVEL_ParamsChart prm ;

      if ( IsHidden || IsDeleted || IsEmpty )
        return ;

      viewer = Viewer ;
      if ( viewer == null )
        return ;

      prm = Params.Chart ;
      if ( ( prm.Size == 0 ) || ( prm.ValuesInternal == null ) || ( prm.ValuesInternal.Length == 0 ) )
        return ;

      try
      {
        __Global.DrawChart( viewer.Canvas,
                            viewer.MapToScreen( PointOnShape() ),
                            viewer.TwipsToPixels( prm.Size ),
                            prm.Style,
                            prm.ValuesInternal
                          ) ;
      }
      finally
      {
        viewer.Canvas.ReleaseHandles() ;
      }
    }

    /// <summary>
    ///   Fill the drawing buffer of the viewer (DrawBuf) with the screen points of one part, for
    ///   the labels that follow the shape.
    /// </summary>
    /// <param name="_part">part number</param>
    /// <param name="_count">number of points put in the buffer</param>
    /// <returns>false if the part gives no points to draw</returns>
    public bool PrepareDrawBufLabel(
      int     _part,
      ref int _count
    )
    {
      DRAROVEL_Viewer viewer = Viewer ;

      _count = 0 ;
      if ( IsEmpty || ( _part < 0 ) || ( _part >= GetNumParts() ) )
        return false ;

      // The buffers are shared by the viewer and only ever grow.
      if ( ( viewer.DrawBuf == null ) || ( viewer.DrawBuf.Length < GetNumPoints() ) )
        viewer.DrawBuf = new Point[ GetNumPoints() ] ;
      if ( ( viewer.PartsBuf == null ) || ( viewer.PartsBuf.Length < GetNumParts() ) )
        viewer.PartsBuf = new int[ GetNumParts() ] ;

      return prepareDrawBufPart( 0, _part, ref _count ) ;
    }

    #endregion
  }
}
