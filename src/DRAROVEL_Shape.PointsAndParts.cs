namespace LorlaRel.NDK {
  using System;
  using System.Collections.Generic ;

  using LorlaRel.RTL ;


  /// <summary>
  ///   Shape abstract class.
  /// </summary>
  public abstract partial class DRAROVEL_Shape : DRAROVEL_ShapeAbstract {

    #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DRAROVEL_Shape()
          : this( null, null, false, -1, null, DRAROVEL_DimensionType.gisDimensionTypeUnknown )
        {
        }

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
        public DRAROVEL_Shape( DRAROVEL_Shape       _source,
                           DRAROVEL_Bytes _ptr,
                           bool       _mapped,
                           int        _uid,
                           DRAROVEL_LayerVector    _layer
                         ) : this( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeUnknown )
        {
        }

        /// <summary>
        /// Create instance of default constructor, and sets dimension.
        /// </summary>
        /// <param name="_dim">dimension type</param>
        public DRAROVEL_Shape(  DRAROVEL_DimensionType _dim
                         ) : this( null, null, false, -1, null, _dim )
        {
        }

    #endregion // Constructors

    #region Private Methods

        /// <summary>
        /// Draw potential editing points on a shape.
        /// </summary>
        protected internal void drawEditingPointsWithoutLines(
        )                                                       // as LorlaRel.NDK.DRAROVEL_Shape.drawEditingPointsWithoutLines
        {
            #region CLASS START: drawEditingPointsWithoutLines

          var self = this ;

            int    lx           ;
            int    ly           ;
            int    lxOld        ;
            int    lyOld        ;
            int    lxTxt        ;
            int    lyTxt        ;
            double lx1          = 0.0 ;
            double ly1          = 0.0 ;
            double shiftX       ;
            double shiftY       ;
            double lScale       ;
            int    x            ;
            int    aHalfPtWidth ;
            DRAROVEL_Extent    extent       ;
            DRAROVEL_Viewer    viewer       ;
            DRAROVEL_Point3D   p3d          = new DRAROVEL_Point3D();
            int    ripartsize   ;
            int    offsetX      = 0 ;
            int    offsetY      = 0 ;

            #region PROC BLOCK: drawEditingPointsWithoutLines

            {
                // Hidden, deleted and empty shapes have no handles.
                if( self.IsHidden || self.IsDeleted ||
                    self.IsEmpty
                  ) {
                    return ;
                }
                viewer        = self.Viewer ;
                extent        = viewer.VisibleExtent ;

                // Negative twips, converted to pixels, give the half-size of a handle.
                aHalfPtWidth = self.Viewer.TwipsToPixels( -3 ) ;
                viewer.Canvas.Font.Name   = "Arial" ;
                viewer.Canvas.Font.Size   = 7 ;
                viewer.Canvas.Font.Color  = __Global.ConvertColor( __Global.GisSafeColor( 0x00FFFFFF ) );

                lScale   = viewer.Zoom ;
                // A non-positive zoom would make the pixel transform meaningless.
                if( lScale <= 0 )
                   LorlaRel.RTL.__Global.Abort();

                offsetX = viewer.ViewportOffset.X +viewer.PrintShiftPt.X ;
                offsetY = viewer.ViewportOffset.Y +viewer.PrintShiftPt.Y ;

                // World to pixel: x shifts by -XMin and y by YMax with the sign flipped, because
                // screen Y grows downward. Both are then scaled by zoom and moved by the viewport
                // and print offsets.
                shiftX = -viewer.Extent.XMin - viewer.Viewport.X ;
                shiftY =  viewer.Extent.YMax - viewer.Viewport.Y ;
                for ( int i = 0 ; i <= GetNumParts() - 1 ; ++ i )
                {
                    if( GetPartSize( i ) > 0 )
                    {

                        // For polygons the closing point is left out, since it repeats the first.
                        // For a 5-point closed ring, indices 0 to 3 are drawn.
                        if (  ( this is DRAROVEL_ShapePolygon ) )
                          ripartsize = GetPartSize( i ) - 2 ;
                        else
                          ripartsize = GetPartSize( i ) - 1 ;

                        // Starting far off-screen ensures that the first visible point is always
                        // drawn.
                        lxOld = -1000 ;
                        lyOld = -1000 ;
                        lxTxt = -1000 ;
                        lyTxt = -1000 ;

                        for( int k = 0 ; k <= ripartsize ; k++ ){
                          GetPointEx( i, k, ref lx1, ref ly1   );
                          p3d = GetPoint3D( i, k         );
                            // Points outside the visible extent are skipped. lxOld is not updated
                            // for them.
                            if ( ( ( ( lx1 < extent.XMin ) || ( lx1 > extent.XMax ) ) ||
                                 ( ( ly1 < extent.YMin ) || ( ly1 > extent.YMax ) ) ) )
                                continue ;

                            // transform to the pixel space
                            lx = (int)( LorlaRel.RTL.__Global.Trunc( (  lx1 + shiftX ) * lScale ) + offsetX ) ;
                            ly = (int)( LorlaRel.RTL.__Global.Trunc( ( -ly1 + shiftY ) * lScale ) + offsetY ) ;

                            // Handles of the part being edited are drawn in the active style, and
                            // others in the inactive style.
                            if ( i == viewer.Editor.Part )
                                self.prepareEditingPointsActive() ;
                            else
                                self.prepareEditingPointsInactive() ;

                            // check whether to draw point but not a close one

                            if ( Math.Abs( lxOld - lx ) + Math.Abs( ly - lyOld ) >= 2 * aHalfPtWidth )
                            {
                                lxOld = lx ;
                                lyOld = ly ;
                                // draw potential editing point
                                viewer.Canvas.Ellipse( lx - aHalfPtWidth,
                                                       ly - aHalfPtWidth,
                                                       lx + aHalfPtWidth,
                                                       ly + aHalfPtWidth
                                                     ) ;

                                // no text in the same place
                                if ( Math.Abs( lxTxt - lx ) + Math.Abs( ly - lyTxt ) >= 2 * Math.Abs( viewer.Canvas.Font.Height ) )
                                {
                                    lxTxt = lx ;
                                    lyTxt = ly ;
                                    if ( self.Viewer.Editor.ShowPointsNumbers )
                                    {
                                        // draw number of the point
                                        viewer.Canvas.TextOut(
                                                               lx + aHalfPtWidth,
                                                               ly + aHalfPtWidth,
                                                               LorlaRel.RTL.__Global.IntToStr( k )
                                                             ) ;
                                        // draw z coordinate
                                        if ( self.Viewer.Editor.ShowPoints3D )
                                        {
                                            // A non-zero Z gets a different background colour from
                                            // a zero Z.
                                            if ( Math.Abs( p3d.Z ) > 1e-15 )
                                                viewer.Canvas.Brush.Color = __Global.ConvertColor( 0x00008080 ) ;
                                            else
                                                viewer.Canvas.Brush.Color = __Global.ConvertColor( 0x000000ff ) ;
                                            // The label is measured so that it ends left of the
                                            // handle.
                                            x = viewer.Canvas.TextWidth( LorlaRel.RTL.__Global.Format( "0.0##", new object[] { p3d.Z } ) )  ;
                                            viewer.Canvas.TextOut(
                                                                   lx - aHalfPtWidth * 2 - x,
                                                                   ly - aHalfPtWidth * 2,
                                                                   LorlaRel.RTL.__Global.Format( " (z=0.0###)", new object[] { p3d.Z } )
                                                                 ) ;
                                        }
                                    } // if ( self.Viewer.Editor.ShowPointsNumbers )
                                }
                            } // if ( Math.Abs ...
                        }
                    }
                }

                // The selected point is drawn last in the selected style, so it sits on top. The
                // range check keeps PointPos inside the edited part.
                if ( ( viewer.Editor.PointPos >= 0 ) &&
                     ( viewer.Editor.PointPos < GetPartSize( viewer.Editor.Part ) )
                   ) {
                    self.prepareEditingPointsSelected() ;
                    // draw selected point
                    GetPointEx( viewer.Editor.Part, viewer.Editor.PointPos, ref lx1, ref ly1 ) ;
                    if ( ( lx1 < extent.XMin ) || ( lx1 > extent.XMax ) ||
                         ( ly1 < extent.YMin ) || ( ly1 > extent.YMax ) ) {
                    }
                    else {
                        lx = (int)( LorlaRel.RTL.__Global.Trunc( (  lx1 + shiftX ) * lScale ) + offsetX ) ;
                        ly = (int)( LorlaRel.RTL.__Global.Trunc( ( -ly1 + shiftY ) * lScale ) + offsetY ) ;
                        viewer.Canvas.Ellipse(
                                               lx - aHalfPtWidth,
                                               ly - aHalfPtWidth,
                                               lx + aHalfPtWidth,
                                               ly + aHalfPtWidth
                                             ) ;
                    }
                }
              }
            #endregion PROC BLOCK: drawEditingPointsWithoutLines
            #endregion CLASS START: drawEditingPointsWithoutLines
        }

        /// <summary>
        /// Prepares buffer with part of geometry
        /// to draw with desired max tolerance.
        /// </summary>
        /// <param name="_max_tlrnc">desired max tolerance</param>
        /// <param name="_act_part_no">
        /// actual size of the drawbuf per each part
        /// </param>
        /// <returns>
        /// False in case of problem due to near points to each other or shape is empty;
        /// True otherwise
        /// </returns>
        protected internal virtual bool prepareDrawBuf(
          int          _max_tlrnc ,
          ref int      _act_part_no
        ) {
            // The base shape has nothing to draw, so it reports failure with -1. Drawable
            // subclasses override this.
            _act_part_no = -1 ;
            return false ;
        }

        /// <summary>
        /// Prepares buffer with part of geometry
        /// to draw with desired max tolerance.
        /// </summary>
        /// <param name="_max_tlrnc">desired max tolerance</param>
        /// <param name="_part_no">current part number</param>
        /// <param name="_cur_size">actual size of the drawbuf per each part</param>
        /// <returns>
        /// False in case of problem due to near points to each other or shape is empty;
        /// True otherwise
        /// </returns>
        protected internal virtual bool prepareDrawBufPart(
           int      _max_tlrnc ,
           int      _part_no ,
           ref int  _cur_size
        ) {
             // The base implementation reports failure with a size of -1.
             _cur_size = -1 ;
             return false ;
        }

    #endregion // Private Methods

    #region Public Methods

        /// <summary>
        ///  Create exact copy of this shape with different coordinate system.
        /// </summary>
        /// <param name="_cs">
        ///    requested coordinate system
        /// </param>
        /// <returns>
        ///  New shape form shape class with exact same properties.
        /// </returns>
        public DRAROVEL_Shape CreateCopyCS(
             DRAROVEL_CSCoordinateSystem _cs
        ) {
            // With no layer there is no source coordinate system, so a plain copy is returned and
            // _cs is ignored.
            DRAROVEL_Shape _result = ( Layer == null )
                               ? CreateCopy()
                               : __Global.GisCreateReprojectedShape(this, Layer.CS, _cs) ;
            return _result ;
        }

        /// <summary>
        /// Recreated from he source. By default keeps dimension from source
        /// or default if source is null.
        /// </summary>
        /// <param name="_source">
        /// if not null, then it fills parameters and geometry from given Shape</param>
        /// <param name="_ptr">
        /// if last parameter either true or false, then pointer to mapped
        /// file, otherwise tokenized binary buffer</param>
        /// <param name="_mapped">
        /// if true, then shape is mapped from file</param>
        /// <param name="_uid">
        /// record number in mapped file</param>
        /// <param name="_layer">
        /// if not null, then it assigns as parent</param>
        public virtual void Recreate(
                        DRAROVEL_Shape       _source,
                        DRAROVEL_Bytes       _ptr,
                        bool       _mapped,
                        int        _uid,
                        DRAROVEL_LayerVector _layer
                              ) {
            Recreate( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeUnknown ) ;
        }

        /// <summary>
        /// Recreated from source.
        /// </summary>
        /// <param name="_source">
        /// if not null, then it fills parameters and geometry from given Shape</param>
        /// <param name="_ptr">
        /// if last parameter either true or false, then pointer to mapped
        /// file, otherwise tokenized binary buffer</param>
        /// <param name="_mapped">
        /// if true, then shape is mapped from file</param>
        /// <param name="_uid">
        /// record number in mapped file</param>
        /// <param name="_layer">
        /// if not null, then it assigns as parent</param>
        /// <param name="_dim">
        /// dimension type</param>
        public virtual void Recreate(
          DRAROVEL_Shape       _source,
          DRAROVEL_Bytes       _ptr,
          bool       _mapped,
          int        _uid,
          DRAROVEL_LayerVector    _layer ,
          DRAROVEL_DimensionType _dim
        ) {                                                     // as DRAROVEL_Shape.Recreate

            #region CLASS START: DRAROVEL_Shape
            var self = this ;
            {

            // R-tree management is turned off while the geometry is being replaced.
            FManageRTree = false ;

            // free all previously allocated memory
            if( FParts != null )
            {
                // Mapped buffers point into file memory, so they are not reset, only released.
                if( !self.IsMapped )
                    FParts.Reset() ;
                object   tokenize = FParts ;
                __Global.FreeObject(ref tokenize) ;
                FParts = (DRAROVEL_Bytes)(tokenize) ;
                FParts = null ;
            }
            if( FPartTypes != null )
            {
                if( !self.IsMapped )
                    FPartTypes.Reset() ;
                object   tokenize = FPartTypes ;
                __Global.FreeObject(ref tokenize) ;
                FPartTypes = (DRAROVEL_Bytes)(tokenize) ;
                FPartTypes = null ;
            }
            if( FPoints != null )
            {
                if( !self.IsMapped )
                    FPoints.Reset() ;
                object   tokenize = FPoints ;
                __Global.FreeObject(ref tokenize) ;
                FPoints = (DRAROVEL_Bytes)(tokenize) ;
                FPoints = null ;
            }
            if( FPointsZ != null )
            {
                if( !self.IsMapped )
                    FPointsZ.Reset() ;
                object   tokenize = FPointsZ ;
                __Global.FreeObject(ref tokenize) ;
                FPointsZ = (DRAROVEL_Bytes)(tokenize) ;
                FPointsZ = null ;
            }
            if( FPointsM != null )
            {
                if( !self.IsMapped )
                    FPointsM.Reset() ;
                object   tokenize = FPointsM ;
                __Global.FreeObject(ref tokenize) ;
                FPointsM = (DRAROVEL_Bytes)(tokenize) ;
                FPointsM = null ;
            }

            {
                    object   tokenize = FParams ;
                    __Global.FreeObject(ref tokenize) ;
                    FParams = (DRAROVEL_ParamsSectionVector)(tokenize) ;
            }
            {
                    object   tokenize = mappedFields ;
                    __Global.FreeObject(ref tokenize) ;
                    mappedFields = (DRAROVEL_FieldList)(tokenize) ;
            }

            bool lMapped ;
            int lUid;
            DRAROVEL_LayerVector lLayer ;

            // An empty source is treated like no source. The _mapped, _uid and _layer arguments
            // are used, and the flags are cleared.
            if( _source != null && !_source.IsEmpty )
            {
                lMapped = _source.IsMapped ;

                // Each buffer is copied from the source's memory and position. For unmapped
                // shapes, duplicateGeometry below then makes a separate copy.
                if( _source.FParts != null )
                    FParts = new DRAROVEL_Bytes(_source.FParts.Memory, _source.FParts.Position) ;
                if( _source.FPartTypes != null )
                    FPartTypes = new DRAROVEL_Bytes(_source.FPartTypes.Memory, _source.FPartTypes.Position) ;
                if( _source.FPoints != null )
                    FPoints = new DRAROVEL_Bytes(_source.FPoints.Memory, _source.FPoints.Position) ;
                if( _source.FPointsZ != null )
                    FPointsZ = new DRAROVEL_Bytes(_source.FPointsZ.Memory, _source.FPointsZ.Position) ;
                if( _source.FPointsM != null )
                    FPointsM = new DRAROVEL_Bytes(_source.FPointsM.Memory, _source.FPointsM.Position) ;

                FPointsZMin = _source.FPointsZMin ;
                FPointsZMax = _source.FPointsZMax ;
                FPointsMMin = _source.FPointsMMin ;
                FPointsMMax = _source.FPointsMMax ;

                FShapeType  = _source.ShapeType ;
                FDimension  =  _source.Dimension   ;

                FIsReverted = _source.FIsReverted ;
                FIsDeleted  = _source.FIsDeleted  ;
                FIsFixed    = _source.FIsFixed    ;
                FIsHidden   = _source.FIsHidden   ;
                FIsSelected = _source.FIsSelected ;

                self.Tag            = _source.Tag ;
                self.TagPointer     = _source.TagPointer ;

                // assign uid
                if( _uid == 0 )
                    lUid = _source.FUid ;
                else
                    lUid = _uid ;

                // assign layer
                if( _layer == null )
                    lLayer = _source.FLayer ;
                else
                    lLayer = _layer ;
            }
            else
            {
                lMapped     = _mapped ;
                lUid        = _uid ;
                lLayer      = _layer ;

                // Without a usable source, the dimension comes from _dim.
                FDimension  = _dim ;

                FIsReverted = false ;
                FIsDeleted  = false ;
                FIsFixed    = false ;
                FIsHidden   = false ;
                FIsSelected = false ;

                self.Tag = 0 ;
            }

            // Only dimensions from Z through ZM are treated as 3D. Readers then use GetPoint3D and
            // the 3D offsets.
            FShape3D = (
              ( FDimension >= DRAROVEL_DimensionType.gisDimensionTypeZ ) &&
              ( FDimension <= DRAROVEL_DimensionType.gisDimensionTypeZM )
            ) ;

            // assign uid
            if( _uid != 0 )
                lUid = _uid ;

            // assign layer
            if( _layer != null )
                lLayer = _layer ;

            // create basic geometry if present
            if( _ptr != null )
                self.prepareGeometry( _ptr ) ;

            FIsMapped   = lMapped ;
            FUid        = lUid ;
            FLayer      = lLayer ;

            // determine empty flag
            FIsEmpty    = self.getIsEmpty() ;

            // duplicate geometry by request
            if( !self.IsEmpty && !self.IsMapped  )
                self.duplicateGeometry() ;

            // Params and mapped fields get new containers filled from the source, so later edits
            // do not reach the source.
            if( _source != null && _source.FParams != null )
            {
                FParams = new DRAROVEL_ParamsSectionVector() ;
                FParams.Assign( _source.FParams ) ;
            }

            if( _source != null && _source.mappedFields != null )
            {
                mappedFields = new DRAROVEL_FieldList() ;
                _source.mappedFields.CopyTo( mappedFields ) ;
            }

            self.TagInternal     = 0 ;
            }
            #endregion // CLASS START: DRAROVEL_Shape
        }

        /// <summary>
        ///  Prepare the shape for export.
        /// </summary>
        /// <param name="_cs">
        ///    target coordinate system
        /// </param>
        /// <param name="_extent">
        ///  extent for shape truncation as user coordinate system
        /// </param>
        /// <param name="_truncate">
        ///  if true then shape will be truncated
        /// </param>
        /// <param name="_copyfield">
        ///  if true then field of shape will be copied to shape
        /// </param>
        /// <returns>
        ///  prepared shape.
        /// </returns>
        public DRAROVEL_Shape PrepareExportShape(
             DRAROVEL_CSCoordinateSystem _cs      ,
             DRAROVEL_Extent    _extent  ,
             bool           _truncate,
             bool           _copyfield
        )                                                       // as DRAROVEL_Shape.PrepareExportShape
        {
            DRAROVEL_Shape _result  = null ;
            DRAROVEL_Shape _cut     = null ;

            // Truncation may yield null when the shape lies outside _extent. Null is then passed
            // through as the result.
            if ( _truncate )
                _cut = GetIntersect(_extent) ;
            else
                _cut = this ;

            // A reprojected copy is made only when the layer's coordinate system can convert to
            // _cs, or when an active layer transform applies. Otherwise the cut or original shape
            // is returned.
            if( ( Layer != null ) && ( _cut != null ) &&
                ( Layer.CS.CanConvert( _cs ) ||
                  ( ( Layer.Transform != null ) && Layer.Transform.Active ) )
              )
            {
                _result = _cut.CreateCopyCS( _cs ) ;
                // The intermediate cut is released only when it is not this shape. The caller owns
                // _result.
                if( _cut != this )
                {
                    object tokenize = _cut ;
                    __Global.FreeObject( ref tokenize ) ;
                    _cut = (DRAROVEL_Shape)( tokenize ) ;
                }
            }
            else
                _result = _cut ;

            // Fields are copied only onto a separate shape. Returning this shape unchanged needs
            // no copying.
            if( ( _copyfield ) && (_result != null) && (_result != this) )  {
                _result.Layer = Layer ;
                _result.CopyFields( this ) ;
            }

            return _result ;
        }


        /// <summary>
        /// Set params as in given section.
        /// </summary>
        /// <param name="_value">value to be set</param>
        public void SetParamsInternal(
           DRAROVEL_ParamsSectionVector _value
        )
        {
          // The section is assigned by reference, not copied.
          FParams = _value ;
        }


        /// <summary>
        /// Changes shape position, preserves the shape size and rotation. Use Lock() and Unlock() to make
        /// this method working properly. If you are using DRAROVEL_ShapeEditor then there is no need to call
        /// Lock() and Unlock().
        /// </summary>
        /// <param name="_ptg">
        /// new position of Centroid, user units.
        /// </param>
        /// <param name="_layer">
        /// layer to be used for restrictions and snaping
        /// </param>
        /// <param name="_prec">
        /// restriction precision in pixels
        /// </param>
        public void SetPosition(
          DRAROVEL_Point      _ptg  ,
          DRAROVEL_LayerVector  _layer    ,
          double  _prec
        )                                                       // as LorlaRel.NDK.DRAROVEL_Shape.SetPosition

        {
            #region CLASS START: SetPosition
            var self = this ;
            {

                DRAROVEL_Point       lPtg  ;
                DRAROVEL_Point       wPtg  ;
                double  rDist       = 0.0 ;
                int     iFlags      = 0 ;
                DRAROVEL_Shape lShp  ;
                int     i, j           ;
                DRAROVEL_Point       ptgDelta      ;
                DRAROVEL_Lock       oldLock   = lockMode ;

                // unproject target point if needed
                if ( ( lockMode < DRAROVEL_Lock.gisLockProjection ) && ( self.Layer != null ) )
                    lPtg = self.Layer.Unproject( _ptg ) ;
                else
                    lPtg = _ptg;

                // restrict within any layer
                if ( _layer != null )
                {
                    // Snapping runs in projected space, so the target is projected when the shape
                    // is already locked.
                    if ( ( lockMode >= DRAROVEL_Lock.gisLockProjection ) && ( self.Layer != null ) )
                        wPtg = self.Layer.Project( _ptg ) ;
                    else
                        wPtg = _ptg ;

                    // LocateEx may replace wPtg with the snapped location. The result is converted
                    // back to layer units only when a shape was found.
                    lShp = _layer.LocateEx( wPtg, _prec, -1, ref rDist, ref iFlags, ref wPtg ) ;

                    if ( lShp != null )
                    {
                        // back to layer coordinates
                        lPtg = self.Layer.Unproject( wPtg ) ;
                    }
                }

                // always Lock if not locked already
                if ( ( lockMode < DRAROVEL_Lock.gisLockProjection ) )
                    lockMode = DRAROVEL_Lock.gisLockProjection;

                try
                {
                    // check if moving to the same location as now
                    if ( !self.IsEmpty )
                    {
                        // A move to the current centroid changes nothing, and the early return
                        // still restores the old lock.
                        if ( __Global.GisIsSamePoint( Centroid(), lPtg ) )
                        {
                            return ;
                        }
                    }
                    else
                    {
                        // An empty shape cannot be offset, so it becomes a single point at the
                        // target.
                        Reset() ;
                        AddPart() ;
                        AddPoint( lPtg ) ;
                        // Unlock is called only if the caller held no lock, so a caller's own lock
                        // stays in effect.
                        if ( oldLock == DRAROVEL_Lock.gisLockNone )
                            Unlock();

                        if ( self.Layer != null )
                            Invalidate( !( self.Layer as DRAROVEL_LayerVector).DirectMode );
                        return ;
                    }

                    // Every point is shifted by the same delta, which keeps the size and rotation.
                    // For a centroid at (10, 10) and a target at (13, 8), each point moves by (3,
                    // -2).
                    ptgDelta = __Global.GisPointsDelta( lPtg, Centroid() ) ;
                    // The copy keeps the old geometry to read from while this shape is reset and
                    // rebuilt.
                    lShp     = CreateCopy() ;
                    try
                    {
                        lShp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
                        try
                        {
                            // move shape
                            Reset() ;
                            // Locking again clears the modified flag. The Unlock below then closes
                            // rings and updates the extent and index for the rebuilt geometry.
                            Lock( DRAROVEL_Lock.gisLockProjection );
                            try
                            {
                                for( i = 0; i <= lShp.GetNumParts() - 1; ++i )
                                {
                                    AddPart() ;
                                    for( j = 0; j <= lShp.GetPartSize( i ) - 1; ++j )
                                        AddPoint3D( __Global.GisMovePoint3D( lShp.GetPoint3D( i, j ), __Global.GisPoint3DFrom2D( ptgDelta ) ) ) ;
                                }
                            }
                            finally
                            {
                                Unlock() ;
                            }

                            // The old copy is hidden and then invalidated, so its former screen
                            // area is redrawn without it.
                            lShp.IsHidden = true ;
                            if ( self.Layer != null )
                            {
                                lShp.Invalidate( !( self.Layer as DRAROVEL_LayerVector).DirectMode );
                                Invalidate( !( self.Layer as DRAROVEL_LayerVector).DirectMode );
                            }
                        }
                        finally
                        {
                            lShp.Unlock() ;
                        }
                    }
                    finally
                    {
                       object tokenize = lShp ;
                       __Global.FreeObject( ref tokenize ) ;
                       lShp = (DRAROVEL_Shape)( tokenize ) ;
                    }
                }
                finally
                {
                    // The caller's lock mode is restored whatever path was taken. The forced lock
                    // never leaks out.
                    lockMode = oldLock;
                }
            }
            #endregion // CLASS START: SetPosition
        }

        /// <summary>
        /// Lock shape before changes. Be sure to Unlock after. If you are using
        /// ShapeEditor then there is no need to call Lock() and Unlock().
        /// </summary>
        /// <param name="_lock">lock mode</param>
        public virtual void Lock(
          DRAROVEL_Lock _lock
        ) {
            // Setting a lock resets the modified flag. Only changes made after this call make
            // Unlock do its work.
            lockMode      = _lock ;
            lockModified  = false ;
        }

        /// <summary>
        /// Unlock shape. Should always follow the Lock() and changes to the
        /// shape. If you are using ShapeEditor then there is no need to call
        /// Lock() and Unlock().
        /// </summary>
        public virtual void Unlock(
        )                                                       // as DRAROVEL_Shape.Unlock
        {

            #region CLASS START: DRAROVEL_Shape
              var self = this ;
              {

                DRAROVEL_Lock owLock    ;
                DRAROVEL_Extent oldExt   = default(DRAROVEL_Extent);
                DRAROVEL_Extent newExt   = default(DRAROVEL_Extent);

                // Without a lock there is nothing pending, so the method returns.
                if ( lockMode == DRAROVEL_Lock.gisLockNone )
                    return ;

                // layer modification will be done anyway
                if ( lockMode == DRAROVEL_Lock.gisLockExtent )
                {
                    if ( lockModified )
                        self.extendEmptyShape(ref newExt) ;
                    lockModified = false ;
                    return ;
                }

                try
                {
                    // The original lock mode is kept before it is switched below. The layer extent
                    // is grown only for locks weaker than gisLockInternal.
                    owLock  = lockMode ;
                    // do all the operation on projected points
                         if (!( lockModified ))
                            return;
                         if ( self.IsMapped)
                            return;
                         if ( self.IsEmpty)
                            return;

                      // Ring closing and the extent scan work on stored coordinates. Switching to
                      // a projection lock makes GetPoint return them without projecting.
                      lockMode = DRAROVEL_Lock.gisLockProjection ;

                    {
                        // close polygon parts which are not closed yet
                        if ( ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon)
                        {
                            for( int i = 0 ; i <= GetNumParts() - 1 ; ++ i )
                            {
                                int last = GetPartSize(i) - 1;
                                // A polygon part is closed by appending a copy of its first point
                                // when the ends differ. A one-point part also gets its first point
                                // appended even though the ends match. For example, a part {A}
                                // becomes {A, A}.
                                if ( (
                                        !__Global.GisIsSamePoint(
                                          GetPoint( i, 0 ),
                                          GetPoint( i, last )
                                        ) || ( last < 1  )
                                      )
                                   ) {
                                    // In 3D shapes, the Z and M values of the first point are
                                    // duplicated too.
                                    if( FShape3D )
                                        insertPoint3D( i, -1, GetPoint3D( i, 0 ) ) ;
                                    else
                                        insertPoint( i, -1, GetPoint( i, 0 ) ) ;

                                }

                            }
                        }
                        // a line part needs at least two points
                        else if ( ShapeType == DRAROVEL_ShapeType.gisShapeTypeArc)
                        {
                            for( int i = 0 ; i <= GetNumParts( ) - 1 ; ++ i )
                            {
                                int last = GetPartSize(i) - 1;
                                // An arc part with fewer than two points is padded with a copy of
                                // its first point, so every line part has at least two points.
                                if ( last < 1 )
                                {
                                    if( FShape3D )
                                        insertPoint3D( i, -1, GetPoint3D( i, 0 ) ) ;
                                    else
                                        insertPoint( i, -1, GetPoint( i, 0 ) ) ;

                                }
                            }

                        }

                        // prepare extent
                        oldExt.XMin = FParts.ReadDouble( 0 ) ;
                        oldExt.YMin = FParts.ReadDouble( 8 ) ;
                        oldExt.XMax = FParts.ReadDouble( 16 ) ;
                        oldExt.YMax = FParts.ReadDouble( 24 ) ;

                        // scan whole shape once again
                        self.extendEmptyShape(ref newExt) ;

                        if ( self.Layer == null )
                            return ;

						// The 3D extent combines the new XY extent with the Z and M ranges kept
						// from the last scan.
						DRAROVEL_Extent3D ext3d = __Global.GisExtent3D( newExt.XMin, newExt.YMin, FPointsZMin, FPointsMMin,
                             newExt.XMax, newExt.YMax, FPointsZMax, FPointsMMax
                           );
                        // The layer extent and spatial index are touched only when the XY extent
                        // actually changed.
                        if ( !__Global.GisIsSameExtent( newExt, oldExt ) )
                        {
                            if ( owLock < DRAROVEL_Lock.gisLockInternal )
                                self.Layer.Extent3D = __Global.GisMaxExtent3D(self.Layer.Extent3D, ext3d );
                            self.UpdateIndex();
                        }
                    }
                }
                finally
                {
                    lockMode     = DRAROVEL_Lock.gisLockNone ;
                    lockModified = false ;
                }
              }
              #endregion // CLASS START: DRAROVEL_Shape
        }

        /// <summary>
        /// Add points defined by bearing and distance from last shape's point. 
        /// </summary> 
        /// <param name="_bearing"> 
        /// bearing given as angle in radians relative to the direction
        /// of the last segment, growing clockwise
        /// </param> 
        /// <param name="_distance"> 
        /// distance from last shape point (user units) 
        /// </param> 
        /// <returns> 
        /// True in case of success; false if the shape has not enough points.
        /// </returns> 
        public virtual bool AddPointBearing(
          double _bearing   ,
          double _distance
        )                                                       // as LorlaRel.NDK.DRAROVEL_Shape.AddPointBearing
        {
            return AddPointBearing( _bearing, _distance, false );
        }

        /// <summary>
        /// Add points defined by bearing and distance from last shape's point.
        /// </summary>
        /// <param name="_bearing">
        /// bearing in radians; in compass mode an azimuth from North growing
        /// clockwise, otherwise an angle relative to the direction of the last
        /// segment
        /// </param>
        /// <param name="_distance">
        /// distance from last shape point (user units)
        /// </param>
        /// <param name="_compass">
        /// If true, bearing is an absolute azimuth; otherwise it is relative
        /// to the last segment.
        /// </param>
        /// <returns>
        /// True in case of success; false if the shape has not enough points.
        /// </returns>
        public virtual bool AddPointBearing(
          double _bearing   ,
          double _distance  ,
          bool   _compass
        )                                                       // as LorlaRel.NDK.DRAROVEL_Shape.AddPointBearing
        {

            #region CLASS START: AddPointBearing
            var self = this;
            {
            #region PROC BLOCK

                double         dx, dy ;
                double         angle ;
                DRAROVEL_Point     pt1 = default(DRAROVEL_Point);
                DRAROVEL_Point     pt2 = default(DRAROVEL_Point);
                DRAROVEL_Point     pt3 = default(DRAROVEL_Point);
                bool     result = false ;
                int      pcnt ;
                int      num ;

                // A part and a starting point are needed. Without them the method returns false
                // and no point is added.
                num = GetNumParts() ;
                if (num < 1)
                    return result;

                pcnt = GetPartSize(num - 1);
                // In compass mode the bearing is absolute, so one point is enough to start from.
                if ( _compass )
                {
                    if (pcnt < 1)
                        return result;

                    // for closed shape use previous point to compute distance between points
                    if( ( ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon ) && ( pcnt > 1 ) &&
                        __Global.GisIsSamePoint( GetPoint( num - 1, pcnt - 1 ), GetPoint( num - 1, 0 ) )
                       )
                        pt2 = GetPoint( num - 1, pcnt - 2 );
                    else
                         pt2 = GetPoint( num - 1, pcnt - 1 );

                    angle = _bearing;
                }
                else
                {
                    // A relative bearing needs a last segment, so at least two points are
                    // required.
                    if (pcnt < 2)
                        return result;

                    // for closed shape use previous point to compute distance between points
                    // shape cannot be closed with single point respectively
                    if( ( ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon ) && ( pcnt > 2 ) &&
                        __Global.GisIsSamePoint( GetPoint( num - 1, pcnt - 1 ), GetPoint( num - 1, 0 ) )
                      )
                    {
                        pt1 = GetPoint( num - 1, pcnt - 3) ;
                        pt2 = GetPoint( num - 1, pcnt - 2) ;
                    }
                    else
                    {
                        pt1 = GetPoint( num - 1, pcnt - 2) ;
                        pt2 = GetPoint( num - 1, pcnt - 1) ;
                    }

                    // The segment's own bearing is added to the relative turn. A bearing of 0
                    // continues straight on.
                    angle = self.calculateAngle( pt2.X - pt1.X, pt2.Y - pt1.Y );
                    angle += _bearing;
                }

                // compute next point location
                dx = pt2.X + LorlaRel.RTL.__Global.Sin( angle ) * _distance ;
                dy = pt2.Y + LorlaRel.RTL.__Global.Cos( angle ) * _distance ;

                pt3.X = dx ;
                pt3.Y = dy ;
                AddPoint( pt3 ) ;

                result = true ;

                return result;
            #endregion // PROC BLOCK
            }
            #endregion // CLASS START: AddPointBearing

        }

        /// <summary>
        /// Add empty part to existing shape (with part type set to Ring, as
        /// most popular).
        /// </summary>
        public virtual void AddPart(
        )                                                       // as DRAROVEL_Shape.AddPart
        {

            #region CLASS START: DRAROVEL_Shape
            var self = this ;
            {

                DRAROVEL_Extent      parts_extent = default(DRAROVEL_Extent) ;

                // Mapped geometry is read-only file memory. It must be turned into owned memory
                // before the header is written.
                self.unmapGeometry();
                FIsFixed      = false ;

                if( self.IsEmpty )
                {
                    // This is the first part of an empty shape. The header is built from scratch
                    // with zero points, one part starting at point 0, and a zero extent. Unlock
                    // later rescans the real extent.
                    self.reallocGeometry() ; // allocate minimal geometry
                    // clear number of points
                    FParts.WriteInt32( 36, 0 ) ;
                    // set number of parts
                    FParts.WriteInt32( 32, 1 ) ;
                    // set first point position to 0;
                    FParts.WriteInt32( 40, 0) ;
                    // clear shape extent
                    parts_extent.XMin = 0.0 ;
                    parts_extent.XMax = 0.0 ;
                    parts_extent.YMin = 0.0 ;
                    parts_extent.YMax = 0.0 ;
                    FParts.WriteDouble( 0, parts_extent.XMin ) ;
                    FParts.WriteDouble( 8, parts_extent.YMin ) ;
                    FParts.WriteDouble( 16, parts_extent.XMax ) ;
                    FParts.WriteDouble( 24, parts_extent.YMax ) ;
                    // Code 5 is Ring, the same default that GetPartType returns.
                    if ( FPartTypes != null )
                        FPartTypes.WriteInt32( 0, 5 ) ; // ring
                }
                // add new blank part maintaining part list
                else if( self.GetPartSize( self.GetNumParts() - 1 ) > 0 )
                {
                    // A new part is added only if the last part already has points. Calling
                    // AddPart twice in a row therefore leaves a single empty trailing part rather
                    // than zero-length parts in the middle.
                    self.reallocGeometry() ; // need to enlarge the memory
                    // set number of parts
                    FParts.Inc( 32 );
                    // set start of new part
                    FParts.WriteInt32( 40 + (self.GetNumParts() - 1) * 4, self.GetNumPoints() ) ;
                    if ( FPartTypes != null )
                        FPartTypes.WriteInt32( ( self.GetNumParts() - 1 ) * 4, 5 ) ; // ring
                }

                // This flags the change so that Unlock recomputes the extent and index.
                self.layerModified(true) ;
              }
              #endregion // CLASS START: DRAROVEL_Shape
        }

        /// <summary>
        /// Get shape point.
        /// </summary>
        /// <param name="_part">part number</param>
        /// <param name="_pos">point number in part</param>
        /// <returns>shape point projected on a screen</returns>
        public virtual unsafe DRAROVEL_Point GetPoint(
          int _part,
          int _pos
        )                                                       // as LorlaRel.NDK.DRAROVEL_Shape.GetPoint
        {

            #region FUNCTION START: DRAROVEL_Shape.GetPoint
            var self = this;
            {
                DRAROVEL_Point result = default(DRAROVEL_Point);
                int lPos;

                if (FShape3D) {
                    result = __Global.GisPoint2DFrom3D(GetPoint3D(_part, _pos));
                    return result;
                }

                // FParts layout as read here: four doubles of extent at bytes 0 to 31, part count
                // at 32, point count at 36, then one Int32 start index per part from byte 40. The
                // start index plus _pos, times the size of one point, gives the byte offset into
                // FPoints. For example, part 1 starting at point 5 with _pos 2 gives (5 + 2) * 16
                // = 112, with Y read at 120.
                lPos = (FParts.ReadInt32(40 + _part * 4) + _pos) * sizeof(DRAROVEL_Point);

                result.X = FPoints.ReadDouble(lPos);

                result.Y = FPoints.ReadDouble(lPos + 8);

                // Stored coordinates are in layer units and are projected on read only while the
                // lock is below gisLockProjection. Under a projection lock, callers get raw stored
                // values, so reads and writes inside a lock stay in the same space.
                if ((lockMode < DRAROVEL_Lock.gisLockProjection) && (self.Layer != null)) {
                    self.Layer.Project_Ref(ref result);
                }

                return result;
            }
            #endregion FUNCTION END: DRAROVEL_Shape.GetPoint
        }

        /// <summary>
        /// Get shape point as double.
        /// </summary>
        /// <param name="_part">part number</param>
        /// <param name="_pos">point number in part</param>
        /// <param name="_x">X coordinate</param>
        /// <param name="_y">Y coordinate</param>
        public virtual unsafe void GetPointEx(
          int         _part,
          int         _pos,
          ref double  _x,
          ref double  _y
        )                                                       // as GetPointEx
        {
            #region CLASS START: DRAROVEL_Shape
            var self = this ;
            {

                  DRAROVEL_Point      lPt = default(DRAROVEL_Point)  ;
                  DRAROVEL_Point3D    lPt3 =  default(DRAROVEL_Point3D);
                  int      offset ;

                  if ( FShape3D )
                  {
                        // This is a point index, not a byte offset. XY uses 16 bytes per point,
                        // while the Z and M buffers use 8 bytes per point at the same index.
                        offset         = FParts.ReadInt32( 40 + _part * 4 ) + _pos ;

                        lPt3.X = FPoints.ReadDouble(
                                               (offset) * sizeof( DRAROVEL_Point )
                                    ) ;

                        lPt3.Y = FPoints.ReadDouble(
                                               (offset) * sizeof( DRAROVEL_Point ) + 8
                                              ) ;

                        // dimensions types with Z-coordinate
                        if ( ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                             ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeZ ) )
                            lPt3.Z = FPointsZ.ReadDouble( (offset) * 8 ) ;
                        else
                            lPt3.Z = 0.0 ;

                        // dimensions types with M-coordinate
                        if ( ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                             ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeM ) )
                            lPt3.M = FPointsM.ReadDouble( (offset) * 8 ) ;
                        else
                            lPt3.M = 0.0 ;

                        // The whole 3D point is projected, but only X and Y are returned to the
                        // caller.
                        if ( ( lockMode < DRAROVEL_Lock.gisLockProjection ) && ( self.Layer != null ) )
                            self.Layer.Project3D_Ref( ref lPt3 ) ;

                        _x = lPt3.X ;
                        _y = lPt3.Y ;
                      }
                  else
                  {
                      offset = ( FParts.ReadInt32( 40 + _part * 4 ) + _pos ) * sizeof( DRAROVEL_Point ) ;

                      lPt.X = FPoints.ReadDouble(
                                            offset
                                        ) ;
                      lPt.Y = FPoints.ReadDouble(
                                            offset + 8
                                        ) ;
                      if ( ( lockMode < DRAROVEL_Lock.gisLockProjection ) && ( self.Layer != null ) )
                            self.Layer.Project_Ref( ref lPt ) ;
                      _x = lPt.X ;
                      _y = lPt.Y ;
                  }
              }
              #endregion // CLASS START: DRAROVEL_Shape
        }

        /// <summary>
        /// Get shape's 3D point as double.
        /// </summary>
        /// <param name="_part">part number</param>
        /// <param name="_pos">point number in part</param>
        /// <param name="_x">X coordinate</param>
        /// <param name="_y">Y coordinate</param>
        /// <param name="_z">Z coordinate</param>
        /// <param name="_m">M coordinate</param>
        public virtual void GetPoint3DEx(
          int         _part,
          int         _pos,
          ref double  _x,
          ref double  _y,
          ref double _z,
          ref double _m
        )                                                       // as LorlaRel.NDK.DRAROVEL_Shape.GetPoint3DEx
        {
            if ( FShape3D )
            {
                DRAROVEL_Point3D ptg = GetPoint3D( _part, _pos );
                _x = ptg.X ;
                _y = ptg.Y ;
                _z = ptg.Z ;
                _m = ptg.M ;
            }
            else
            {
                GetPointEx( _part, _pos, ref _x, ref _y );
                _z = 0.0 ;
                _m = 0.0 ;
            }
        }

        /// <summary>
        /// Get first point in shape.
        /// </summary>
        /// <returns>shape first point</returns>
        public virtual DRAROVEL_Point GetFirstPoint(
        )                                                       // as DRAROVEL_Shape.GetFirstPoint
        {
            return GetPoint( 0, 0 );
        }

        /// <summary>
        /// Get last point in shape.
        /// </summary>
        /// <returns>shape last point</returns>
        public virtual DRAROVEL_Point GetLastPoint(
        )                                                       // as DRAROVEL_Shape.GetLastPoint
        {
            // On an empty shape this asks for point -1 of part -1. Callers must make sure there
            // are points first.
            return GetPoint( GetNumParts() - 1, GetPartSize( GetNumParts() - 1 ) - 1 );
        }

        /// <summary>
        /// Get shape's last point 3D.
        /// </summary>
        /// <returns>shape last 3D point projected on a screen</returns>
        public virtual DRAROVEL_Point3D GetLastPoint3D(
        )                                                       // as LorlaRel.NDK.DRAROVEL_Shape.GetLastPoint3D
        {
            return GetPoint3D( GetNumParts() - 1, GetPartSize( GetNumParts() - 1 ) - 1 );
        }

        /// <summary>
        /// Get shape's first point 3.
        /// </summary>
        /// <returns>shape first 3D point</returns>
        public virtual DRAROVEL_Point3D GetFirstPoint3D(
        )                                                       // as LorlaRel.NDK.DRAROVEL_Shape.GetFirstPoint3D
        {
            return GetPoint3D( 0, 0 );
        }

        /// <summary>
        /// Get total number of shape's points.
        /// </summary>
        /// <returns>total number of shape's points</returns>
        public virtual int GetNumPoints(
        )                                                       // as DRAROVEL_Shape.GetNumPoints
        {
            int result ;
            // Both buffers must exist. Otherwise the count is 0.
            if( ( FParts != null ) && ( FPoints != null ) )
                result = FParts.ReadInt32( 36 );
            else
                result = 0;
            return result ;
        }

        /// <summary>
        /// Get number of shape's parts.
        /// </summary>
        /// <returns>number of shape's part</returns>
        public virtual int GetNumParts(
        )                                                       // as DRAROVEL_Shape.GetNumParts
        {
            int result ;
              if( FParts != null )
                result = FParts.ReadInt32( 32 );
              else
                result = 0;
              return result ;
        }

        /// <summary>
        /// Get number of points in a shape's part.
        /// </summary>
        /// <param name="_part">part number</param>
        /// <returns>number of points in shape's part</returns>
        public virtual int GetPartSize(
           int _part
        )                                                       // as DRAROVEL_Shape.GetPartSize
        {
            int result ;
            int numParts ;

            // Empty shapes report size 0 for any part, so loops over parts do nothing.
            if( IsEmpty )
            {
                result = 0 ;
                return result ;
            }

            if( FParts != null )
                numParts = FParts.ReadInt32( 32 );
            else
                numParts = 0;

            if ( numParts == 0 )
            {
                result = 0 ;
                return result ;
            }

            // With a single part, the total point count is the part size, and no start index needs
            // to be read.
            if ( numParts == 1 )
            {
                result = FParts.ReadInt32( 36 ) ;
                return result ;
            }

            // A part's size is the next part's start minus its own start. The last part runs to
            // the total point count. For starts {0, 4, 9} and 12 points, sizes are 4, 5 and 3.
            if ( _part < numParts - 1 )
                result = FParts.ReadInt32( 40 + ( _part + 1 ) * 4 ) -
                         FParts.ReadInt32( 40 + ( _part ) * 4 ) ;
            else
                result = FParts.ReadInt32( 36 ) -
                         FParts.ReadInt32( 40 + ( _part ) * 4 ) ;

            return result ;
        }

        /// <summary>
        /// Get polygon part type.
        /// </summary>
        /// <param name="_part">part number</param>
        /// <returns>
        /// type of a polygon or Ring if type is not defined
        /// </returns>
        public virtual DRAROVEL_PartType GetPartType(
           int _part
        )                                                       // as DRAROVEL_Shape.GetPartType
        {

            #region CLASS START: DRAROVEL_Shape
            var self = this ;
            {

            #region PROC BLOCK

                int      numParts ;
                DRAROVEL_PartType  result ;
                result = DRAROVEL_PartType.gisPartTypeRing ;

                if( self.IsEmpty )
                    return result ;

                if( FParts != null )
                    numParts = FParts.ReadInt32( 32 );
                else
                    numParts = 0;

                if( numParts == 0  )
                    return result;

                // Part types are stored as Int32 codes, 4 bytes per part. A missing type buffer or
                // an out-of-range part falls back to code 5, which is Ring.
                int val = 5;
                if( FPartTypes != null && _part < numParts )
                    val =  FPartTypes.ReadInt32( _part * 4 );
                // This mapping must stay the inverse of the one in SetPartType.
                switch( val )
                {
                    case 0 : result = DRAROVEL_PartType.gisPartTypeTriangleStrip;
                             break ;
                    case 1 : result = DRAROVEL_PartType.gisPartTypeTriangleFan;
                             break ;
                    case 2 : result = DRAROVEL_PartType.gisPartTypeOuterRing;
                             break ;
                    case 3 : result = DRAROVEL_PartType.gisPartTypeInnerRing;
                             break ;
                    case 4 : result = DRAROVEL_PartType.gisPartTypeFirstRing;
                             break ;
                    case 5 : result = DRAROVEL_PartType.gisPartTypeRing;
                             break ;
                    case 6 : result = DRAROVEL_PartType.gisPartTypeTriangle ;
                             break ;
                    default: result = DRAROVEL_PartType.gisPartTypeRing ;
                             break ;
                }

                return result;
            #endregion PROC BLOCK
              }
              #endregion // CLASS START: DRAROVEL_Shape
        }

        /// <summary>
        /// Set polygon part type.
        /// </summary>
        /// <param name="_part">part number</param>
        /// <param name="_type">type of a polygon</param>
        public virtual void SetPartType(
           int           _part ,
           DRAROVEL_PartType _type
        )                                                       // as DRAROVEL_Shape.SetPartType
        {

            #region CLASS START: DRAROVEL_Shape
            var self = this;
            {

            #region PROC BLOCK

            int      numParts      ;
            int      val           ;

            if( FParts != null )
              numParts = FParts.ReadInt32( 32 );
            else
              numParts = 0;

            // A shape with no parts has nowhere to store a type, so nothing is marked modified.
            if( numParts == 0  ) // non-initialized parts containter
                return ;

            // These codes must match the decoding in GetPartType. An unknown type is stored as
            // Ring (5).
            switch ( _type )
            {
                case DRAROVEL_PartType.gisPartTypeTriangleStrip : val = 0 ;
                                                   break;
                case DRAROVEL_PartType.gisPartTypeTriangleFan   : val = 1;
                                                   break;
                case DRAROVEL_PartType.gisPartTypeOuterRing     : val = 2;
                                                   break;
                case DRAROVEL_PartType.gisPartTypeInnerRing     : val = 3;
                                                   break;
                case DRAROVEL_PartType.gisPartTypeFirstRing     : val = 4;
                                                   break;
                case DRAROVEL_PartType.gisPartTypeRing          : val = 5;
                                                   break;
                case DRAROVEL_PartType.gisPartTypeTriangle      : val = 6;
                                                   break;
                default                          : val = 5;
                                                   break;
            }

            // The write is skipped silently when there is no type buffer or the part index is past
            // the part count. The layer is still marked modified.
            if( FPartTypes != null && _part < numParts )
                FPartTypes.WriteInt32( _part * 4, val );

            self.layerModified(true);

            #endregion PROC BLOCK
                }
                #endregion // CLASS START: DRAROVEL_Shape
        }

    #endregion // Public Methods
  }
}

// eof
