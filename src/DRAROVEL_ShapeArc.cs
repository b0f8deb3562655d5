/*
 * Implements a polyline shape whose vertices are stored in parts, and most methods walk each
 * part's consecutive vertex pairs through GetNumParts, GetPartSize and GetPoint. Lengths,
 * distances, point-at-distance, sub-segments and inside or common-point tests are computed from
 * those vertex pairs, and the CS variants first convert vertices to a geographic system and
 * measure on its ellipsoid. Extent intersection builds a new locked arc, clips each segment into a
 * per-part buffer with clipSegment and lets addClippedParts split that buffer into output parts.
 * Drawing fills the viewer's shared DrawBuf and PartsBuf from the shape returned by
 * getTruncatedShape, which is released with freeTruncatedShape afterwards. A nested MetaClass
 * singleton creates instances for callers that work through the meta interface.
 */
namespace LorlaRel.NDK {
	using System.Xml.XPath;

    using System;
	using System.Runtime.InteropServices;
	using System.Drawing;
	using System.Drawing.Drawing2D;

    using LorlaRel.RTL;

    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public partial class DRAROVEL_ShapeArc
            : DRAROVEL_Shape
	{
		/// <summary>
		/// Picks the smart size used for line drawing: the fixed SmartSize when no field name is
		/// set, otherwise the named attribute read through GetField, turned into text and parsed as
		/// an integer. Any exception while reading or parsing, such as a non-numeric attribute
		/// value, gives 0 instead of propagating.
		/// </summary>
		protected internal override int getSmartSize()
		{
            int result ;

		    DRAROVEL_ParamsLine ln = Params.Line ;

    	    if( __Global.IsStringEmpty( ln.SmartSizeField ) )
               {
                   result = ln.SmartSize ;
               }
               else
               {
               try{
                    result =
                        LorlaRel.RTL.__Global.StrToInt(
                            __Global.VarToString( GetField( ln.SmartSizeField ) )
                        ) ;
                }
                catch( Exception )
                {
                   // default value
                   result = 0 ;
                }
               }
    
    	    return result ;
    	}
			 
		
    	/**
    	 * Get intersection with a specified extent. This method is not thread
    	 * Safe. Please see tkgis_threads example for details.
    	 * <param name="_extent"></param>scope
    	 * <param name="_lockInternal2"></param>lock internal2 on new created
    	 *  shape
    	 * <returns>shape in DRAROVEL_ShapeLayer.ModifiedShape format</returns>
    	 */
    	protected internal override DRAROVEL_Shape getIntersectInternal( DRAROVEL_Extent  _extent ,
                                                 bool          _lockInternal2
                                               )
        {
       	 // Clips the arc to _extent and returns a new arc with the same uid, layer, fields and
       	 // params. The new arc is locked with gisLockInternal2 or gisLockInternal depending on
       	 // _lockInternal2, and only a non-empty result is unlocked before it is returned.
       	 int part, size, j ;
       	 DRAROVEL_Point[] ptgs = null ;
       	 int num_ptgs = 0 ;
       	 DRAROVEL_Point ptg1, ptg2 ;
       	 int n = 0 ;
       	 DRAROVEL_Shape  result ;
       	 DRAROVEL_Shape arc = null ;

            // Fast path: when the whole arc lies inside the extent, every part and vertex is
            // copied unchanged without clipping, and empty parts are kept as empty output parts.
            if ( IsInsideExtent( _extent, DRAROVEL_InsideType.gisInsideTypeFull ) )
            {
                result = new DRAROVEL_ShapeArc( null, null, false, Uid, Layer ) ;
                __Global.copy_Fields( this,result ) ;
                __Global.copy_Params( this  ,result ) ;
		
                if( _lockInternal2 )
                        result.Lock( DRAROVEL_Lock.gisLockInternal2 ) ;
                    else
                        result.Lock( DRAROVEL_Lock.gisLockInternal  ) ;

                for( part = 0 ; part <= GetNumParts() - 1 ; part++ )
                {
                result.AddPart() ;
                size = GetPartSize( part ) ;
			
			    for( j = 0 ; j <= size - 1 ; j++ )
                                result.AddPoint( GetPoint( part, j ) ) ;
                }
                result.Unlock() ;
                return result ;
            }

            arc = new DRAROVEL_ShapeArc( null, null, false, Uid, Layer ) ;
            __Global.copy_Fields( this,arc ) ;
            __Global.copy_Params( this  ,arc ) ;
		
            if( _lockInternal2 )
                arc.Lock( DRAROVEL_Lock.gisLockInternal2 ) ;
            else
                arc.Lock( DRAROVEL_Lock.gisLockInternal  ) ;

            for( part = 0 ; part <= GetNumParts() - 1 ; part++ )
            {
                size = GetPartSize( part ) ;

                if ( size <= 0 )
                    continue ; // not point in part ; ignore this part

                // Each part gets a buffer of 3*size+2 points. For a part of 5 points that is 17
                // slots, shared by all clipSegment calls on that part.
                LorlaRel.RTL.__Global.SetLength( ref ptgs, 3*size+2 ) ;

                // num_ptgs restarts at zero for every part, so buffered points never carry over
                // between parts. Each clipSegment call writes at most three points and a part
                // makes at most size calls, so the count stays within the buffer.
                num_ptgs = 0 ;
                ptg1 = GetPoint( part, 0 ) ;
                // A first vertex whose X or Y exceeds 1e+30 drops the whole part; later vertices
                // like that are skipped one by one inside the loop below.
                if( ptg1.X > 1e+30 || ptg1.Y > 1e+30 )
                    continue ;

                // The first call clips the zero-length segment from vertex 0 to itself. When that
                // vertex lies strictly inside the extent, the call appends it, so the buffer
                // starts with the part's own start point rather than a boundary point.
                ptg2 = GetPoint( part, 0 ) ;
                if( ptg2.X > 1e+30 || ptg2.Y > 1e+30 )
                    continue ;
        
                clipSegment( ptg2, ptg1, _extent,
                                                            ptgs, ref num_ptgs ) ;

                for( j = 1 ; j <= size-1 ; j++ )
                {
                    // A skipped vertex leaves ptg1 unchanged, so the next valid vertex is joined
                    // directly to the last valid one.
                    ptg2 = GetPoint( part, j ) ;
                    if( ptg2.X > 1e+30 || ptg2.Y > 1e+30 )
                        continue ;
    
                    // Arguments go as (current, previous) because clipSegment measures its
                    // parameter from the previous vertex: t = 0 is ptg1 and t = 1 is ptg2.
                    clipSegment( ptg2, ptg1, _extent,
                                                                  ptgs, ref num_ptgs );
                    ptg1 = ptg2 ;
                }
        
                // n is a scratch counter here: addClippedParts resets it to zero on entry and uses
                // it to decide when to open a new output part.
                if( num_ptgs > 0 )
                    addClippedParts( ref n, num_ptgs, ptgs, _extent, arc ) ;
            }
    
            result = arc ;

            // Empty means no clipped segment survived. The empty arc goes through FreeObject and
            // whatever that leaves in the reference is returned, while the non-empty result is
            // unlocked for the caller.
            if( result.IsEmpty )
            {
    		   object tmp = result ;
               __Global.FreeObject( ref tmp ) ;
               result = (DRAROVEL_Shape)tmp ;
            }
            else
                result.Unlock() ;

            return result ;		
	    }
		
		
		/**
    	 * Get intersection with a specified extent. This method is not thread
    	 * Safe. Please see tkgis_threads example for details.
    	 * <param name="_extent"></param>scope
    	 * <param name="_lockInternal2"></param>lock internal2 on new created
    	 *  shape
    	 * <returns>shape in DRAROVEL_ShapeLayer.ModifiedShape format</returns>
    	 */
    	protected internal override DRAROVEL_Shape getIntersectInternal3D( DRAROVEL_Extent    _extent ,
                                                 bool           _lockInternal2
                                               )
        {
       	 // Same algorithm as getIntersectInternal, but on Point3D values and with the source
       	 // Dimension passed to the new arcs. Boundary points made by clipSegment3D take Z and M
       	 // from the segment's previous vertex.
       	 int part, size, j ;
       	 DRAROVEL_Point3D[] ptgs = null ;
       	 int num_ptgs = 0 ;
       	 DRAROVEL_Point3D ptg1, ptg2 ;
       	 int n = 0 ;
       	 DRAROVEL_Shape result ;
       	 DRAROVEL_Shape arc = null ;

            if ( IsInsideExtent( _extent, DRAROVEL_InsideType.gisInsideTypeFull ) )
            {
                // The fast path copies every vertex with AddPoint3D, so Z and M stay as stored.
                result = new DRAROVEL_ShapeArc( null, null, false, Uid, Layer, Dimension ) ;
                __Global.copy_Fields( this,result ) ;
                __Global.copy_Params( this  ,result ) ;
		
                if( _lockInternal2 )
                    result.Lock( DRAROVEL_Lock.gisLockInternal2 ) ;
                else
                    result.Lock( DRAROVEL_Lock.gisLockInternal  ) ;

                for( part = 0 ; part <= GetNumParts() - 1 ; part++ )
                {
                    result.AddPart() ;
                    size = GetPartSize( part ) ;
			
                    for( j = 0 ; j <= size - 1 ; j++ )
                        result.AddPoint3D( GetPoint3D( part, j ) ) ;
                }
                result.Unlock() ;
                return result ;
            }

            arc = new DRAROVEL_ShapeArc( null, null, false, Uid, Layer, Dimension ) ;
            __Global.copy_Fields( this,arc ) ;
            __Global.copy_Params( this  ,arc ) ;
		
            if( _lockInternal2 )
                arc.Lock( DRAROVEL_Lock.gisLockInternal2 ) ;
            else
                arc.Lock( DRAROVEL_Lock.gisLockInternal  ) ;

            for( part = 0 ; part <= GetNumParts() - 1 ; part++ )
            {
                size = GetPartSize( part ) ;
    
                if ( size <= 0 )
                    continue ; // not point in part ; ignore this part

                LorlaRel.RTL.__Global.SetLength( ref ptgs, 3*size+2 ) ;
                num_ptgs = 0 ;
                // Only X and Y are tested against 1e+30; Z and M never cause a vertex or part to
                // be skipped.
                ptg1 = GetPoint3D( part, 0 ) ;
                if ( ( ptg1.X > 1e+30 ) || ( ptg1.Y > 1e+30 ) )
                    continue ;

                ptg2 = GetPoint3D( part, 0 ) ;
                if ( ( ptg2.X > 1e+30 ) || ( ptg2.Y > 1e+30 ) )
                    continue ;

                clipSegment3D( ptg2, ptg1, _extent,
                                                  ptgs, ref num_ptgs ) ;

                for( j = 1 ; j <= size-1 ; j++ )
                {
                    ptg2 = GetPoint3D( part, j ) ;
                    if ( ( ptg2.X > 1e+30 ) || ( ptg2.Y > 1e+30 ) )
                            continue ;

                    clipSegment3D( ptg2, ptg1, _extent,
                                                  ptgs, ref num_ptgs ) ;
                    ptg1 = ptg2 ;
                }
                // addClippedParts3D also averages Z and M at midpoints, but only X and Y decide
                // whether a buffered pair runs along the extent border.
                if( num_ptgs > 0 )
                    addClippedParts3D( ref n, num_ptgs, ptgs, _extent, arc ) ;
            }
    
            result = arc ;

            if( result.IsEmpty )
            {
                	 object tmp = result ;
                     __Global.FreeObject( ref tmp ) ;
                     result = (DRAROVEL_Shape)tmp ;
            }
            else
                	    result.Unlock() ;


            return result ;		
	    }
		
		/**
	 * {@inheritDoc}
 	 */
		public DRAROVEL_ShapeArc()
            : this( null, null, false, -1, null, DRAROVEL_DimensionType.gisDimensionTypeUnknown )
        {
        }

		
        /**
	     * {@inheritDoc}
         */
        public DRAROVEL_ShapeArc( DRAROVEL_Shape           _source ,
                              DRAROVEL_Bytes           _ptr    ,
                              bool                 _mapped ,
                              int                  _uid    ,
                              DRAROVEL_LayerVector     _layer
                             ) :this( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeUnknown )
        {
        }


        /**
	     * {@inheritDoc}
         */
        public DRAROVEL_ShapeArc( DRAROVEL_Shape           _source ,
                              DRAROVEL_Bytes           _ptr    ,
                              bool                 _mapped ,
                              int                  _uid    ,
                              DRAROVEL_LayerVector     _layer    ,
                              DRAROVEL_DimensionType   _dim
                             ) : base( _source, _ptr, _mapped, _uid, _layer, _dim )
        {
            // Every constructor chains to this one, so each instance reports gisShapeTypeArc once
            // the base constructor has run. The parameterless and dimension-only forms pass no
            // source, no bytes, uid -1 and no layer.
            FShapeType  = DRAROVEL_ShapeType.gisShapeTypeArc ;
        }
		
		/**
	     * {@inheritDoc}
         */
        public DRAROVEL_ShapeArc( DRAROVEL_DimensionType _dim
                             ) : this(  null, null, false, -1, null, _dim )
        {
        }

		/**
	     * {@inheritDoc}
         */
        public override DRAROVEL_Shape CreateCopy()
        {
            DRAROVEL_Shape result ;

            // The copy takes this shape as its source but gets uid 0 and no layer. FDimension
            // keeps it in the same 2D or 3D form.
            result = new DRAROVEL_ShapeArc( (DRAROVEL_Shape)this, null, false, 0, null, FDimension ) ;
            result.unmapGeometry() ;
            return result ;
        }
		
		
		/**
	     * {@inheritDoc}
         */
        public override void AddPoint( DRAROVEL_Point _ptg )
		{
            // A 3D arc converts the point and stores it through AddPoint3D, which passes points
            // back here only when the arc is not 3D, so the two methods do not call each other in
            // a loop.
            if( FShape3D )
                AddPoint3D( __Global.GisPoint3DFrom2D( _ptg ) ) ;

            else
            {
            // Every edit ends the mapped geometry state and clears FIsFixed first.
            // layerModified(true) runs in the finally block, also on the early return below.
            unmapGeometry() ;
            FIsFixed = false ;

            try{ 
                    DRAROVEL_Point ptg = _ptg ;

                    // Below gisLockProjection the incoming point is converted with
                    // Layer.Unproject_Ref before it is stored; at or above that level, or without
                    // a layer, it is stored as given.
                    if( lockMode < DRAROVEL_Lock.gisLockProjection && Layer != null ) 
                         Layer.Unproject_Ref(  ref ptg ) ;

                    // New points always go to the last part, so a part is expected to exist before
                    // the first point is added.
                    int part = GetNumParts()-1 ;

                    // The first point of a part is written twice, which leaves a two-point part
                    // made of one repeated vertex; the two-point check below depends on this.
                    if( GetPartSize( part ) == 0 )
                    {
                            setPoint( part, -1, ptg) ;
                            setPoint( part, -1, ptg) ;
                            return ;
                    }

                    // lockMode is switched to gisLockProjection only for the two GetPoint reads
                    // and is restored before the append. FParts.Dec runs only when both stored
                    // points are still identical.
                    if( GetPartSize( part ) == 2 )
                    {    //in case for previously added and unmodified point - move
                            DRAROVEL_Lock old_mode = lockMode ;
                            lockMode = DRAROVEL_Lock.gisLockProjection ;

                            if( __Global.GisIsSamePoint( GetPoint( part,0), GetPoint( part,1 ) ) )
                                    FParts.Dec( 36 ) ;
                            lockMode = old_mode ;
                    }

                    setPoint( part, -1, ptg) ;
                }
            finally {  
					layerModified( true ) ; 
                    } ;
            }
        }
		
        /**
	     * {@inheritDoc}
         */
		public override void AddPoint3D( DRAROVEL_Point3D _ptg )
		{
            // Mirror of AddPoint for 3D arcs, using Unproject3D_Ref and setPoint3D with the same
            // double write for a part's first point. A 2D arc receives the point through
            // GisPoint2DFrom3D and AddPoint.
            if( FShape3D )
            {
	            unmapGeometry() ;
	            FIsFixed = false ;

	            try{ 
                        DRAROVEL_Point3D ptg = _ptg ;

                        if( lockMode < DRAROVEL_Lock.gisLockProjection && Layer != null ) 
                             Layer.Unproject3D_Ref(  ref ptg ) ;

                        int part = GetNumParts()-1 ;

                        if( GetPartSize( part ) == 0 )
                        {
                                setPoint3D( part, -1, ptg ) ;
                                setPoint3D( part, -1, ptg ) ;
                                return ;
                        }
                        if( GetPartSize( part ) == 2 )
                        {    //In case for previously added and unmodified point - move

                                DRAROVEL_Lock  old_mode = lockMode ;
                                lockMode = DRAROVEL_Lock.gisLockProjection ;

                                // The duplicate test reads the stored points through the 2D
                                // GetPoint, so it compares X and Y only.
                                if( __Global.GisIsSamePoint( GetPoint( part,0 ), GetPoint (part,1 ) ) )
                                        FParts.Dec( 36 ) ;
                                lockMode = old_mode ;
                        }
                        setPoint3D( part, -1, ptg) ;
		        }
	                finally {  layerModified( true ) ; } ;
		    }
            else
            {
                AddPoint( __Global.GisPoint2DFrom3D( _ptg ) ) ;
            }
		}
		
        /**
	     * {@inheritDoc}
         */
		public override void AddPointUnconditional( DRAROVEL_Point _ptg )
		{
                // For arcs this behaves exactly like AddPoint, including the double write of a
                // part's first point.
                AddPoint( _ptg ) ;
		}
		
        /**
	     * {@inheritDoc}
         */
		public override void AddPointUnconditional3D( DRAROVEL_Point3D _ptg )
		{
                AddPoint3D( _ptg ) ;
		}
		
        /**
	     * {@inheritDoc}
         */
		public override void Draw()
		{
    
	        // Nothing is drawn for hidden, deleted or empty shapes.
	        if( IsHidden || IsDeleted || IsEmpty )
	            return ;

            DRAROVEL_Point ptg = GetPoint( 0, 0 ) ;
            int len ;
            int parts = 0 ;

            // getTruncatedShape(1) supplies the geometry that is actually drawn. It is released in
            // the finally block, but a null result returns before the try, so ReleaseHandles is
            // not reached in that case.
            DRAROVEL_Shape shp = getTruncatedShape( 1 ) ;

            if( shp == null )
                return;

            try
            {
            // declare
	        Double l, t, scale ;
            int shiftX, shiftY ;
		
            DRAROVEL_ParamsLine prm = Params.Line ;
            int i, k ;

            DRAROVEL_Viewer viewer = Viewer ;
		
            // The viewer's buffers are shared with other shapes and only grow: they are
            // reallocated when smaller than this shape's point or part count and reused otherwise.
            if( viewer.DrawBuf == null )
            {
              viewer.DrawBuf   = new System.Drawing.Point[ shp.GetNumPoints() ] ;
              viewer.PartsBuf  = new int[ shp.GetNumParts() ];
            }
            else
            {
                if( viewer.DrawBuf.Length < shp.GetNumPoints() )
                    viewer.DrawBuf  = new System.Drawing.Point[ shp.GetNumPoints() ] ;
                if( viewer.PartsBuf.Length < shp.GetNumParts() )
                    viewer.PartsBuf = new int[ shp.GetNumParts() ];
            }

            // Zoom must be positive, since the pixel formulas below multiply by it; a zero or
            // negative zoom aborts drawing.
            scale = viewer.Zoom ;
            if( scale <= 0 )
                LorlaRel.RTL.__Global.Abort() ;

            shiftX = viewer.ViewportOffset.X + viewer.PrintShiftPt.X ;
            shiftY = viewer.ViewportOffset.Y + viewer.PrintShiftPt.Y ;
            // l and t fold the extent origin and the viewport into one offset, so a map point maps
            // to ((X + l) * scale + shiftX, (-Y + t) * scale + shiftY). Y is negated so that
            // larger map Y values land higher on screen.
            l  = -viewer.Extent.XMin - viewer.Viewport.X;
            t  = viewer.Extent.YMax - viewer.Viewport.Y;

            for( i = 0 ; i <= shp.GetNumParts() - 1 ; i++)
            {
                len = 0 ;
                // prepareDrawBufPart fills viewer.DrawBuf for part i and sets len; a part it
                // rejects gets neither outline nor line.
                if( !shp.prepareDrawBufPart( 0, i, ref len) ) continue ;

                // With a non-zero outline width, the outline is stroked first with a wider pen:
                // the line width plus twice the outline width, in pixels. A 2-pixel line with a
                // 1-pixel outline gets a 4-pixel outline pen, so the line drawn over it leaves a
                // 1-pixel border on each side.
                if( prm.OutlineWidth != 0 )
                {
				    // Patterned outlines align the brush origin with the pixel position of the
				    // projected extent's top-left corner, taken modulo the tile size, so the
				    // pattern stays fixed to the shape while the view pans.
				    if( prm.OutlinePattern != 
                            DRAROVEL_BrushStyle.gisBsSolid && prm.OutlinePattern != 
                                DRAROVEL_BrushStyle.gisBsClear )
				    {
					    {
                            // declare
		                       double ll, tt;
				               int w, h, left, top;
					            // do
					            {
                                    DRAROVEL_Extent ex = ProjectedExtent ;
                                    ll = ( ex.XMin + l ) * scale + shiftX ;
                                    tt = ( -ex.YMax + t ) * scale + shiftY ;
	
   	                                // Pattern brushes use an 8 by 8 tile, while the bitmap branch
   	                                // below uses the bitmap's own size.
   	                                w = 8 ;


   	                                h = 8 ;

                                    // Example: ll = 21.3 gives Int(21.3 / 8) = 2 and 21.3 - 16 =
                                    // 5.3, which rounds to left = 5. A negative ll is moved back
                                    // by one more tile width.
                                    left = (int)LorlaRel.RTL.__Global.Round (ll - LorlaRel.RTL.__Global.Int( ll / w ) * w);
							        top = (int)LorlaRel.RTL.__Global.Round( tt - LorlaRel.RTL.__Global.Int(tt / h) * h );

                                    if( ll < 0 )
						                left-=w ;

						            if( tt < 0 )
						                top-=h ;

					                viewer.Canvas.SetBrushOrgEx( left, top ) ;
				            }
		                }
			        }
				    else if( prm.OutlineBitmap != null )
					    {
					        {
                                // declare
		                        double ll, tt;
				                int w, h, left, top;

                                // do
                                {
                                    DRAROVEL_Extent ex = ProjectedExtent ;
                                    ll = ( ex.XMin + l ) * scale + shiftX ;
                                    tt = ( -ex.YMax + t ) * scale + shiftY ;

   	                                w = prm.OutlineBitmap.Width ;
   	                                h = prm.OutlineBitmap.Height ;

                        	        left = (int)LorlaRel.RTL.__Global.Round(ll - LorlaRel.RTL.__Global.Int(ll / w) * w );
			                        // The bitmap branches truncate the vertical remainder, while
			                        // the pattern branches round it.
			                        top = (int)LorlaRel.RTL.__Global.Trunc(tt - LorlaRel.RTL.__Global.Int(tt / h) * h );

					                if ( ll < 0 )
						                left-=w ;

					                if ( tt < 0  )
						                top-=h ;

					                viewer.Canvas.SetBrushOrgEx( left, top ) ;
				                }
		                }
			        }

                    // The outline is stroked only when no symbol is set or during incremental
                    // paint; the brush origin above is set either way.
                    if( ( prm.Symbol == null ) || viewer.InIncrementalPaint )
                    {
                        viewer.Canvas.SetOutlinePen( prm.OutlineColor,
                                                     prm.OutlineStyle,
                                                     prm.OutlineBitmap,
                                                     prm.OutlinePattern,
                                                           viewer.TwipsToPixels(prm.Width) + 
                                                                2*viewer.TwipsToPixels(prm.OutlineWidth));

                        viewer.Canvas.PolylineEx( viewer.DrawBuf, 0, len ) ;
                    }
                }

                // Without a symbol, the line is stroked with the line pen over the same DrawBuf
                // points used for the outline.
                if( prm.Symbol == null )
                {
                    // The line's own pattern or bitmap brush gets its origin the same way as the
                    // outline's, from the projected extent corner modulo the tile size.
                    if( prm.Pattern != 
                            DRAROVEL_BrushStyle.gisBsSolid && 
                            prm.Pattern !=
                                DRAROVEL_BrushStyle.gisBsClear )
		            {
		            //declare
                        double ll, tt ;
			            int w, h, left, top ;
                    //do
                    {
                        DRAROVEL_Extent ex = ProjectedExtent ;
                        ll = ( ex.XMin + l ) * scale + shiftX;
                        tt = ( -ex.YMax + t ) * scale + shiftY;

   		                w = 8 ;
   		                h = 8 ;

                        left = (int)LorlaRel.RTL.__Global.Round(ll - LorlaRel.RTL.__Global.Int(ll / w) * w) ;
			            top  = (int)LorlaRel.RTL.__Global.Round(tt - LorlaRel.RTL.__Global.Int(tt / h) * h) ;

			            if( ll < 0 )
				            left-=w ;

			            if( tt < 0 )
				            top-=h ;

			            viewer.Canvas.SetBrushOrgEx( left, top ) ;
                    }
    				}
	    			else if( prm.Bitmap != null )
		    		{
			    	//declare
                        double ll, tt ;
                        int w, h, left, top ;
                        // The tile here is the bitmap itself, so the origin repeats every Width by
                        // Height pixels.
                        DRAROVEL_Extent ex = ProjectedExtent ;
                        
                        ll = ( ex.XMin + l ) * scale + shiftX ;
                        tt = ( -ex.YMax + t ) * scale + shiftY ;

                        w = prm.Bitmap.Width ;
                        h = prm.Bitmap.Height ;
                        
                        left = (int)LorlaRel.RTL.__Global.Round(ll - LorlaRel.RTL.__Global.Int(ll / w) * w ) ;
                        top  = (int)LorlaRel.RTL.__Global.Trunc(tt - LorlaRel.RTL.__Global.Int(tt / h) * h) ;

                        if (ll < 0)
                            left-=w ;

                        if (tt < 0)
                            top-=h ;

                        viewer.Canvas.SetBrushOrgEx( left, top ) ;
		    		}

		            // Only the line width is converted from twips to pixels here; OutlineWidth is
		            // passed as stored.
		            viewer.Canvas.SetLinePen( prm.Color,
                                              prm.Style,
				                              prm.Bitmap,
                                              prm.Pattern,
                                              viewer.TwipsToPixels( prm.Width ) ,
                                              prm.OutlineWidth
                                              ) ;

                    // The previous background mode is returned by SetBkMode and restored right
                    // after the stroke.
                    int bkmode = viewer.Canvas.SetBkMode(1) ;

                    viewer.Canvas.PolylineEx( viewer.DrawBuf, 0, len ) ;
                    viewer.Canvas.SetBkMode(bkmode) ;
                    }
                    else
                    {
                       // With a symbol, the symbol is prepared for this viewer with the line
                       // width, colours, rotation and gap, drawn by __Global.DrawLine using len,
                       // and then unprepared.
                       prm.Symbol.Prepare( (Object)viewer, prm.Width, prm.Color, prm.OutlineColor,
                                        prm.SymbolRotate, prm.SymbolGap, DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter, false ) ;
                       __Global.DrawLine( viewer, prm.Symbol, len ) ;
                       prm.Symbol.Unprepare() ;
                    }
            }

            // Selection is drawn once for the whole shape after all parts. i is the selection
            // width in pixels, and k is kept between 2 and a quarter of i, also capped by a tenth
            // of the visible extent's larger side in pixels.
            if( this.IsSelected )
            {
                i = viewer.TwipsToPixels( viewer.SelectionWidth );
                if ( !viewer.SelectionOutlineOnly )
                {
                    DRAROVEL_Extent ex = __Global.GisCommonExtent( viewer.VisibleExtent, shp.Extent ) ;
                    // Example: a 12-pixel selection gives i / 4 = 3, and a 100 by 50 visible
                    // extent at zoom 0.5 gives 100 * 0.5 / 10 = 5, so Min gives 3, Max gives 3,
                    // and k = 3. In outline-only mode k is 0.
                    k = (int)LorlaRel.RTL.__Global.Trunc(
                                             LorlaRel.RTL.__Global.Max( 2,
                                                 LorlaRel.RTL.__Global.Min( i/4,
                                                                            LorlaRel.RTL.__Global.Max(
                                                                              ex.XMax - ex.XMin,
                                                                              ex.YMax - ex.YMin
                                                                                                     ) * viewer.Zoom / 10 ))) ;
                }   
                else
                    k = 0 ;

			    // prepareDrawBuf refills DrawBuf and PartsBuf for all parts using k and returns
			    // the part count in parts, which DrawSelectionPolyline walks.
			    shp.prepareDrawBuf( k, ref parts ) ;

                // The previous fill mode is kept and restored after the selection is drawn. The
                // selection pen is the line width plus the selection width, in pixels.
                int fill_mode = viewer.Canvas.SetPolyFillMode(2) ; 

			    DrawSelectionPolyline( viewer.TwipsToPixels(prm.Width) + i, parts ) ;
					
                viewer.Canvas.ResetBrushAndPen() ;
                viewer.Canvas.SetPolyFillMode( fill_mode ) ;
            }
            }
            finally {
               // Runs even when drawing throws, so the truncated shape is freed and the canvas
               // handles are released.
               freeTruncatedShape( ref shp ) ;
               Viewer.Canvas.ReleaseHandles() ;
               }
		}
		
		
		
        /**
	     * {@inheritDoc}
         */
		public override void DrawLabel()
		{
		    if( IsHidden || IsDeleted || IsEmpty )
			    return ;

		    // Only follow-aligned labels in a full paint, with no layer label-position handler,
		    // are drawn along the line here; every other case goes to the base implementation.
		    if( !Viewer.FullPaint || 
                Params.Labels.Alignment != DRAROVEL_LabelAlignment.gisLabelAlignmentFollow ||
                Layer.FOnLabelPos != null )
		    {
			    base.DrawLabel();
                return ;
		    }

            // getTruncatedShape(2) gives the geometry for labels. The label text is fetched once
            // and tried on each part in turn.
            DRAROVEL_Shape shp = getTruncatedShape( 2 );

            if( shp == null )
                return ;

            {
                // declare
                string lbl ;
		        int i ; 
                DRAROVEL_Viewer viewer = Viewer ;

                lbl = GetLabel();
                for( i = 0 ; i <= shp.GetNumParts() - 1 ; i++ )
                {
                    // When duplicates are not allowed, a label is registered only after
                    // GisDrawArcLabel reports it drawn, and once it is registered the loop stops.
                    // So at most one part gets it, and none if another shape already registered
                    // the same text.
                    if( !Params.Labels.Duplicates )
                    {
                        if( !viewer.LabelsReg.IsDuplicated( lbl ) )
                        {
                            if( __Global.GisDrawArcLabel( this, shp, i, lbl ) )
                                viewer.LabelsReg.AddDuplicated( lbl ) ;
                        }
                        else
                        {
                            break;
                        }

                    }
                    else
                    {
                        __Global.GisDrawArcLabel( this, shp, i, lbl ) ;
                    }
                }
            }
            freeTruncatedShape( ref shp ) ;
		}
		
		
		/**
	     * {@inheritDoc}
         */
		public override void DrawEditingPoints()
		{
	        if( IsHidden || IsDeleted || IsEmpty )
			    return ;

		    drawEditingPointsWithLines() ;
		}
		
		
		/**
	     * {@inheritDoc}
         */
		public override void DrawEditingPointsEx()
		{
	        if( IsHidden || IsDeleted || IsEmpty )
			    return ;

		    drawEditingPointsWithLinesEx() ;
		}
		

		/**
	     * {@inheritDoc}
         */
		public override double Distance2Part( DRAROVEL_Point  _ptg ,
									 double  _prec,
                                     int     _part,
									 ref DRAROVEL_Point  _proj
								   )
		{
   		    int i, j ;
			double d, distanceN ;
            DRAROVEL_Point projN, projPart ;

			// d starts near the largest double, so the first segment always replaces it. A part
			// with no vertices leaves that value and returns _proj equal to _ptg.
			d = 1.7E+308 ;
			_proj = _ptg ;
			
			int k = GetPartSize( _part ) ;

			// A one-vertex part measures to that vertex. Otherwise each consecutive pair is a
			// segment, and only a strictly smaller distance replaces the best, so on ties the
			// earlier segment sets d and _proj.
			if ( k == 1 )
			{
				d = __Global.GisPoint2Point( GetPoint( _part, 0 ), _ptg ) ;
				_proj = GetPoint( _part, 0 ) ;
			}
			else
			{
			    i = 0 ;
				while ( i <= k - 2 )
				{
				    j = i + 1 ;
					projN = GetPoint( _part, i );
                    projPart = GetPoint( _part, j );
					distanceN = __Global.GisLine2Point( projN, projPart, _ptg ) ;
					if ( distanceN < d )
					{
						d = distanceN ;
						_proj = __Global.GisPointOnLine( projN, projPart, _ptg ) ;
					}
					i += 1;
				}
			}
			return d ; 
		}

        /**
	     * {@inheritDoc}
         */
        public override DRAROVEL_Point Centroid()
        {
            DRAROVEL_Lock old_mode = lockMode ;
            DRAROVEL_Point result ;

            try {
                // Half of Length() is located with GetPointOnLine across all parts while lockMode
                // is gisLockInternal. The point is projected for the caller only when the caller's
                // own mode was below gisLockProjection, and the mode is restored in finally.
                lockMode = DRAROVEL_Lock.gisLockInternal ;
            result = GetPointOnLine( Length() / 2, 0 ) ;
            if( Layer != null && old_mode < DRAROVEL_Lock.gisLockProjection )
                Layer.Project_Ref( ref result ) ;
            }
            finally { lockMode = old_mode ; }
            return result ;
        }

		/**
	     * {@inheritDoc}
         */
		public override double Area()
		{
            double result ;

            // A line encloses no area, so the result is always 0.
            result = 0 ;
            return result ;
		}
		
        /**
	     * {@inheritDoc}
         */
		public override double AreaCS()
		{
            double result ;
            DRAROVEL_CSCoordinateSystem cs          ;

            // -1 signals that no measurement is possible: there is no layer, or the system is
            // neither projected nor geographic. For both known kinds the area is 0.
            result = -1 ;
            if( Layer == null )
                return result ;
            cs = Layer.CS ;

            if( cs is DRAROVEL_CSProjectedCoordinateSystem )
                   result = 0 ;
            else if( cs is DRAROVEL_CSGeographicCoordinateSystem )
                   result = 0 ;

            return result ;
		}

		
		/**
	     * {@inheritDoc}
         */
		public override double Length()
		{
		 int  part, i ;
		 DRAROVEL_Point pt1, pt2 ;
		 double result;
		
		// Sums segment lengths within each part. Parts are not joined, so the gap from one part's
		// end to the next part's start is not counted; parts (0,0),(3,4) and (10,0),(10,2) give 5
		// + 2 = 7.
		result = 0 ;
		for( part = 0; part <= GetNumParts()-1 ; part++ )
		{
			int partlen = GetPartSize( part ) ;	
        	pt1 = GetPoint( part, 0 ) ;
			for( i = 1 ; i <= partlen - 1 ; i++ )
			{
                DRAROVEL_Point tmp1 = pt1 ;
                pt2 = GetPoint( part, i ) ;
				result += __Global.GisPoint2Point( tmp1, pt2 ) ;
                pt1 = pt2 ;
			}	
		}
		return result;
		
		}
		
        /**
	     * {@inheritDoc}
         */
		public override double LengthCS()
		{
            double result ;
            DRAROVEL_Lock    old_mode ;
            DRAROVEL_CSCoordinateSystem cs ;
            DRAROVEL_CSGeographicCoordinateSystem geo_cs   ;
            int part_len  ;
            int i         ;
            DRAROVEL_Point from, to ;
            DRAROVEL_CSEllipsoid elp ;

            // -1 means there is no layer or the coordinate system is unsupported. A projected
            // system is measured on the geographic system it is based on.
            result = -1 ;

            if(this.Layer == null)
            {
                return result ;
            }
            cs  = Layer.CS ;

            if(cs is DRAROVEL_CSProjectedCoordinateSystem)
            {
                geo_cs = ((DRAROVEL_CSProjectedCoordinateSystem)cs).Geocs ;
            }
            else if(cs is DRAROVEL_CSGeographicCoordinateSystem)
            {
                geo_cs = (DRAROVEL_CSGeographicCoordinateSystem)cs ;
            }
            else
            {
                return result ;
            }

            result = 0 ;
            elp = geo_cs.Datum.Ellipsoid ;

            old_mode       = lockMode ;
            // lockMode stays at gisLockProjection while vertices are read and is restored in
            // finally, even if a conversion throws.
            lockMode = DRAROVEL_Lock.gisLockProjection ;

            try
            {
                int part ;

                for(part = 0;part <= GetNumParts() - 1;++part)
                {
                    part_len  = GetPartSize(part)  ;
                    {
                        // Each vertex is converted to the geographic system and its degrees turned
                        // to radians before the ellipsoid distance is taken. from always holds the
                        // newer vertex and to the previous one.
                        from = cs.ToCS(geo_cs, GetPoint (part, 0)) ;
                        from.X = LorlaRel.RTL.__Global.DegToRad(from.X) ;
                        from.Y = LorlaRel.RTL.__Global.DegToRad(from.Y) ;
                    }

                    for(i = 1;i <= part_len - 1;++i)
                    {
                        to = from ;

                        {
                            from = cs.ToCS(geo_cs, GetPoint(part, i)) ;
                            from.X = LorlaRel.RTL.__Global.DegToRad(from.X) ;
                            from.Y = LorlaRel.RTL.__Global.DegToRad(from.Y) ;
                        }

                        // A segment is skipped when either end has X or Y above 1e+30; the check
                        // runs on the converted values.
                        if(from.X > 1e+30 || from.Y > 1e+30)
                            continue ;
                        else{
                                if(to.X > 1e+30 || to.Y > 1e+30)
                                    continue ;

                                result += elp.Distance( to, from ) ;
                            }
                    }
                }
            }
            finally { lockMode = old_mode ;}

            return result ;
        }

        /**
	     * {@inheritDoc}
         */
		public override double PartLength( int _part )
		{
            int i    ;
            DRAROVEL_Point ptg1 ;
            double result ;
		
            result =  0 ;

            // An out-of-range part index gives 0, not an error.
            if( _part >= GetNumParts() || _part < 0 )
                return result ;

    		ptg1 = GetPoint( _part, 0 ) ;
		
            for( i = 1; i <= GetPartSize( _part ) - 1; i++ )
            {
                DRAROVEL_Point ptg2 = ptg1 ;
                ptg1 = GetPoint( _part, i ) ;
    		    result += __Global.GisPoint2Point( ptg2, ptg1 ) ;
            }
    
		    return result;
		}
		
		/**
	     * {@inheritDoc}
         */
		public override double  PartLengthCS( int _part )
		{
            DRAROVEL_Lock   old_mode ;

		    int    i ;
		    DRAROVEL_Point    ptg1, ptg2 ;
		    DRAROVEL_CSEllipsoid elipsoid ;
		    DRAROVEL_CSCoordinateSystem cs ;
		    double result ;
		    
	        // Unlike PartLength, an invalid part index returns -1 here, the same value as a
	        // missing layer or an unsupported coordinate system.
	        result = -1 ;
		    if( Layer == null )
                return result ;
		    
		    cs = Layer.CS ;
    		if( cs is DRAROVEL_CSProjectedCoordinateSystem )
                elipsoid = (cs as DRAROVEL_CSProjectedCoordinateSystem).Geocs.Datum.Ellipsoid ;
		    else if( cs is DRAROVEL_CSGeographicCoordinateSystem )
                elipsoid = (cs as DRAROVEL_CSGeographicCoordinateSystem).Datum.Ellipsoid ;
   		    else
                return result ;
   
   		    if( _part >= GetNumParts() || _part < 0 )
                return result ;

   		    result = 0 ;

   		    old_mode = lockMode ;
   		    lockMode = DRAROVEL_Lock.gisLockProjection ;

   		    try {
                // Vertices are converted with ToWGS and passed to the ellipsoid as returned,
                // without the degree-to-radian step that LengthCS applies.
                ptg1 = cs.ToWGS( GetPoint( _part,0 ) ) ;

                for( i = 1; i <= GetPartSize( _part ) - 1; i++ )
                {
	                ptg2 = ptg1 ;
                    ptg1 = cs.ToWGS( GetPoint( _part, i ) ) ;

	                if( ptg1.X > 1e+30 || ptg1.Y > 1e+30 )
                        continue ;

	                if ( ptg2.X > 1e+30 || ptg2.Y > 1e+30 )
                            continue ;

                    result += elipsoid.Distance( ptg2, ptg1 ) ;
                }
                }
                finally { lockMode = old_mode ; }
            return result ;
		    }

		
		/**
	     * {@inheritDoc}
         */
		public override bool IsInsideCircle( DRAROVEL_Point _center, 
                                             double _range, 
                                             DRAROVEL_InsideType _itype )
		{
    	   int part, i ;
    	   bool result ;
    	   DRAROVEL_Point ptg ;
    	   
	       // Empty shapes, and shapes whose extent lies wholly beyond the circle's bounding
	       // square, are rejected before any vertex is read.
	       if( IsEmpty )
	       {
		    result = false ;
		    return result ;
	       }
	    
	       if( Extent.XMin > _center.X + _range )
	       {
		    result = false ;
		    return result ;
	       }
	   
	       if( Extent.XMax < _center.X - _range )
	       {
		    result = false ;
		    return result ;
	       }
	   
	       if( Extent.YMin > _center.Y + _range )
	       {
		    result = false ;
		    return result ;
	       }
	   
	       if( Extent.YMax < _center.Y - _range )
	       {
		    result = false ;
		    return result ;
	       }
    	   
	       result = true;
    	   switch( _itype )
    	   {
    	       // Full means that all point are in area
	        case DRAROVEL_InsideType.gisInsideTypeFull :
			    // Full requires every vertex of every part to be within _range of the center; the
			    // first vertex outside ends both loops.
			    for( part = 0 ; part <= GetNumParts() - 1 ; part++ )
			    {
				int n = GetPartSize( part ) ;
				for( i = 0 ; i <= n - 1 ; i++ )
				{
				ptg = GetPoint( part, i ) ;
				if( __Global.GisPoint2Point( _center, ptg ) > _range )
				{
					result = false ;
					break ;
				}
				}
   		        if( !result )
   		                break ;
   		
			    }
		   break ;
   	        // Centroid means that only Centroid must be in area
  	        case DRAROVEL_InsideType.gisInsideTypeCentral :
		    // Central tests only the point halfway along the line as returned by Centroid, which
		    // may lie in projected coordinates depending on lockMode.
		    if( __Global.GisPoint2Point( 
                    _center, Centroid() ) > _range )
				    result = false ;
   		   break ;
		
   	        // Partial means that any point could belong to the area
	        case DRAROVEL_InsideType.gisInsideTypePartial :
	        // right order because Full do not contain Partial test
    	    result = false ;
    	    // Partial first looks for any vertex within range.
    	    for( part = 0 ; part <= GetNumParts() - 1 ; part++ )
    	    {
   			int n = GetPartSize( part );
   			for( i = 0 ; i <= n - 1 ; i++ )
   			{
   			    ptg = GetPoint( part, i ) ;
    			if( __Global.GisPoint2Point( _center, ptg ) <= _range )
	   		    {
   					result = true ;
   					break ;
				}

			}
   			if ( result )
   	    	    break ;
   		
		 }

		// additional lines checks
		if (!result)
		{
			// With no vertex in range, a segment can still pass through the circle. Example:
			// center (0,0), range 1 and segment (-5,0.5)-(5,0.5) has no vertex closer than about
			// 5.02, but the segment lies 0.5 from the center, so the result becomes true.
			DRAROVEL_Point prev, curr;
			for (part = 0; part <= GetNumParts() - 1; part++)
			{
				int n = GetPartSize( part );
				prev = GetPoint(part,0);
				for( i = 1 ; i <= n - 1 ; i++ )
				{
					curr = GetPoint(part,i);
					if (__Global.GisLine2Point(prev, curr, _center) <= _range)
					{
						result = true;
						break;
					}
					prev = curr;
				}
   			if ( result )
   	    	    break ;
   		
			}
		}
	
		break ; // end of gisInsideCircleTypePartial

		// Any other inside type gives false.
		default : result = false ;
		break ;
		}
	
	return result ;
	}
		
		/**
	     * {@inheritDoc}
         */
		public override bool IsInsidePolygon( DRAROVEL_ShapePolygon _shape, DRAROVEL_InsideType _itype )
		{
		    DRAROVEL_Topology topo ;
		    DRAROVEL_ShapePoint shp ;

            bool result;
		// Just dodgy data -> there are no doubt about -> the result
		if( ( _shape != null ) && ( IsEmpty == false ) && ( _shape.IsEmpty == false ) )
		{
		
		// in 2D world this function can make use of spatial functions:
		// Relate, Filter2D, Overlay
		// sorry, but only DRAROVEL_ShapePolygon is supported for simplicity ... :-(

			topo = new DRAROVEL_Topology() ;
			// Each inside type maps to a DE-9IM pattern for Relate. Full needs the line's interior
			// to meet the polygon interior with neither the line's interior nor its boundary
			// touching the polygon exterior; Partial only needs the interiors to meet.
			try {

			    switch( _itype )
			    {
    		    // Full - relate interior of line to polygon
    		    case DRAROVEL_InsideType.gisInsideTypeFull    :
				    result = topo.Relate( this, _shape, "T*F**F***" ) ;
    			    break ;
    		    // Partial - relate interior of line to polygon
    		    case DRAROVEL_InsideType.gisInsideTypePartial :
       			    result = topo.Relate( this, _shape, "T********" ) ;
       			    break ;
    		    // Central - we need to relate some artificial point
    		    case DRAROVEL_InsideType.gisInsideTypeCentral :
  			        // Central relates a temporary point built from Centroid() and tied to the
  			        // polygon's layer, then frees that point right away.
  			        shp = new DRAROVEL_ShapePoint( null, null, false, -1, _shape.Layer ) ;
                    shp.AddPart() ;
				    shp.AddPoint(Centroid() ) ;
     			    result = topo.Relate( shp, _shape, "T*F**FFF*" ) ;
                    object tmp = (DRAROVEL_Shape)( shp ) ;
                    __Global.FreeObject( ref tmp ) ;
                    shp = (DRAROVEL_ShapePoint)tmp ;

    			    break ;
    		    default:
			        result = false ;
    			    break ;
			    }
		
   			}
   		finally {
			// The topology object is freed in finally, even when Relate throws.
			object tmp = topo ;
            __Global.FreeObject( ref tmp ) ;
            topo = (DRAROVEL_Topology)tmp ;
			}
		}else
		 result = false ;

        return result;
    }
		 
	/**
	  * {@inheritDoc}
	  */
     public override bool IsCommonPoint( DRAROVEL_Shape _shape )
	{
		
		DRAROVEL_Line linea = default( DRAROVEL_Line ), lineb = default( DRAROVEL_Line ) ;
		int i, j, c ;
		DRAROVEL_Point ptga, ptga1, ptgb ;
		int nprts, nb ;
		double a, b ;
		// Returns false when either shape is missing or empty. Otherwise the test depends on the
		// other shape's type: polygons use a partial inside test, and arcs and points use segment
		// and point checks against this arc.
		if( ( ( _shape != null ) && ( IsEmpty == false ) && ( _shape.IsEmpty == false ) ) )
		{
			bool result = false;
			switch( _shape.ShapeType )
			    {
    	            case DRAROVEL_ShapeType.gisShapeTypePolygon :
				   if( IsInsidePolygon( _shape as DRAROVEL_ShapePolygon, DRAROVEL_InsideType.gisInsideTypePartial )) result = true ;
				    break ;
    
	                // test for the crossing of a linear segment of a line with the segment edge poligonas
	                case DRAROVEL_ShapeType.gisShapeTypeArc :
				
				    // Only the first part of the other arc is tested, against every part of this
				    // arc. The first segment pair sharing a point ends the search.
				    nb = _shape.GetPartSize( 0 ) ;
				    for( j = 0 ; j <= GetNumParts() - 1 ; j++ )
				    {
					nprts = GetPartSize( j );
					for( i = 0 ; i <= nprts - 2 ; i++ )
					{
						linea.A = GetPoint( j, i ) ;
						linea.B = GetPoint( j, i + 1 ) ;
						
						for( c = 0 ; c <= nb - 2 ; c++ )
						{
						lineb.A = _shape.GetPoint( 0, c ) ;
						lineb.B = _shape.GetPoint( 0, c + 1 ) ;
						if( __Global.GisIsLinesCommonPoint( linea, lineb ) )
						{
							result = true ;
							return result ;
						}
						}
						
					}
				    }
				    break ;
    	
	                // Verification coincidence of points
	                case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :
	                case DRAROVEL_ShapeType.gisShapeTypePoint :
				    // Point shapes use the other shape's first part only: each of its points is
				    // tested against every segment of this arc.
				    nb = _shape.GetPartSize( 0 ) ;
				    for( j = 0 ; j <= GetNumParts() - 1 ; j++ )
				    
				    {
					nprts = GetPartSize( j ) ;
					for( i = 0 ; i <= nprts - 2 ; i++ )
					{
						ptga = GetPoint( j, i );
						ptga1 = GetPoint( j, i + 1 );
						
						for( c = 0 ; c <= nb - 1 ; c++ )
						{
						    ptgb = _shape.GetPoint( 0, c ) ;
						    // a is the point's projection parameter along the segment and b its
						    // scaled perpendicular offset, both divided by the squared segment
						    // length. The point lies on the segment when 0 <= a <= 1 and b is
						    // exactly 0; segment (0,0)-(4,0) and point (1,0) give a = 4/16 = 0.25
						    // and b = 0.
						    a = (ptga.Y - ptgb.Y) * (ptga.Y - ptga1.Y) - (ptga.X - ptgb.X) * ( ptga1.X - ptga.X) ;
						    b = (ptga.Y - ptgb.Y) * (ptga1.X - ptga.X) - (ptga.X - ptgb.X) * ( ptga1.Y - ptga.Y) ;
						    
						    double srt = (
                            LorlaRel.RTL.__Global.Sqr(ptga1.X - ptga.X) +
                            LorlaRel.RTL.__Global.Sqr(
                                ptga1.Y - ptga.Y
                            )
						    );

						    a /= srt;
						    b /= srt;
						    if( (a >= 0 && a <= 1 && b == 0 )  )
						    {
							result = true ;
							return result ;
						    }
						    
						}
						
					}
				    }
				    break ;
					
				   // Polygon, arc, point and multipoint are handled; any other shape type gives
				   // false.
				   default :
					result = false ;
					break ;
			    }
			
			return result ;
		} else
			return false ;
}
		
		public double GetDistanceOnLine( DRAROVEL_Point _ptg,
  									  ref int   _side,
  									  ref int   _location,
									  ref double  _distance
									  )
		{
		// Passing -1 as the part measures across all parts.
		return GetDistanceOnLine(_ptg, ref _side, ref _location, ref _distance, -1);		
		}
		
	/**
     * 
     * Get Point distance on the line to a given reference point.
     * <param name="_ptg">Point to be tested;
     * </param>
     * <param name="_control"><para>Side of the _ptg.
     * </para><para> -1 means point is on the left side of the line
     * </para><para> 0 means point is on the line
     * </para><para> +1 means point is on the rigth side of the line</para>
     * <para> 2 if line has only one point and _ptg = line.point
     * </para></param>
     * <param name="_position">Location of point following the line.
     * <para>0 indicate that has intersect with line,</para>
     * -1 indicate that it is on the begging of line
     * 1 indicate that it is on the end of the line
     * 2 no atribute to line or no nearest perpendicular on the line
     * </param>
     * <param name="_distance">Distance to the nearest reference point (line).
     * </param>
	 * <returns></returns>Distance from the beginning (first point) of the line
     * to the nearest reference
     */
    public double GetDistanceOnLine( DRAROVEL_Point _ptg ,
  									  ref int   _side,
  									  ref int   _location ,
									  ref double  _distance,
                                      int _part )
    {
	int  j, i, position, side, location ;
	int  seg_side, seg_position ;
	double mindist, dist_N, distance_on_line, max_dist_n;
	double nearest;
	DRAROVEL_Point ptg, after;
	
	// The out values start as "not found": distance near the double maximum, side and location 2,
	// nearest 0. They keep those values when no selected part has a segment.
	seg_position = 0 ;
	seg_side = 0 ;
	max_dist_n = 0 ;
	
	// compute part amount to do dist on line
	
    int first_part, last_part;
    // A non-negative _part restricts the walk to that part. Otherwise all parts are walked in
    // order and their lengths add up as if the parts were joined.
    if( _part >= 0 )
    {
       first_part = _part;
       last_part  = _part;    
    }
    else
    {
       first_part = 0;
       last_part  = LorlaRel.RTL.__Global.Max(GetNumParts()-1, -1);
    }

	distance_on_line = 0 ;
	mindist = 1.7E+308 ;
	position = 2 ;
	side = 2 ;
	nearest = 0 ;
	location = 2 ;

    for( j = first_part; j <= last_part; j++ )
    {
        int part_len  = GetPartSize( j );
    
        for( i = 0 ; i <= part_len - 2 ; i++ )
        {
	        int k = i + 1 ;
	        ptg = GetPoint( j, i ) ;
	        after = GetPoint( j, k ) ;
	        
	        // distanceToSegment returns the distance to the segment, the side, where the foot
	        // falls (-1 before the start, 0 inside, 1 past the end) and max_dist_n, the distance
	        // from the segment start to that foot.
	        dist_N = distanceToSegment( ptg, after, _ptg, ref seg_side, ref seg_position, ref max_dist_n ) ;
	        // Only a strictly smaller distance replaces the best, so on ties the earlier segment
	        // wins. location records whether the best segment is the first, the last or a middle
	        // one; a part with a single segment counts as first.
	        if( dist_N < mindist )
	        {
	    	    mindist = dist_N ;
                position = seg_position ;
                side = seg_side ;
	    	    nearest = distance_on_line + max_dist_n ;
		    if( i == 0 )
			location = -1;
		    else if( i == ( part_len - 2 ) )
			location = 1;
		    else
			location = 0;
		}
		distance_on_line += __Global.GisPoint2Point( ptg, after ) ;
        }
    }
    _side = side ;
    _distance = mindist ;
    // The foot position is passed on only for the first and last segments; a middle segment always
    // reports 0. Example: for line (0,0),(10,0),(10,10) and point (12,5), the second segment is
    // nearest at distance 2 with its foot 5 along it, so the result is 10 + 5 = 15, _distance is 2
    // and _location is 0.
    switch( location )
    {
        case -1 :
            _location = position ;
            break ;
        case 0 :
            _location = 0 ;
            break ;
        case 1 :
            _location = position ;
            break ;
        default :
            _location = 2 ;
            break ;
    }
    return nearest;
}
	
			
	/// <summary>
	/// Return point in distance f_Distance on Line
	/// </summary>
	/// <param name="_distance">
	/// distance to new point
	/// </param>
	/// <param name="_offset">if 0 then result_point is on line, if > 0 then right_offset , if < 0 then left_offset</param>
	/// <returns></returns>
    public virtual DRAROVEL_Point GetPointOnLine( double _distance, double _offset )
    {
    DRAROVEL_Point result;
    
    // Passing -1 as the part walks all parts in order.
    result = GetPointOnLine( _distance, _offset, -1 );
    return result;
    }
    
    /**
     * Return point in distance Distance on Line.
     * <param name="_distance"></param>
     * distance to new point
     * <param name="_offset"></param>
     * if 0 then result_point is on line, if > 0 then right_offset , if < 0 then left_offset
     * <param name="_part"></param>
     * part number (from 0), selects specified arc
     * of multipart distance is measured only in this part;
     * (-1) indicates that all parts are considered
     * one after next (in this case returned coordinate is valid
     * if Distance is smaller or equal to Length of all parts
     * <returns></returns>distance from start of line to point "X"
     */
	public virtual DRAROVEL_Point GetPointOnLine( double _distance, double _offset, int _part )
    {
    int i, position, j ;
    double lenght, passed ;
    DRAROVEL_Point before, after ;
    bool end ;
    DRAROVEL_Point p2 ;

    before = default( DRAROVEL_Point ) ;
    after = default( DRAROVEL_Point ) ;
    // Segments are walked in order until the accumulated length reaches _distance. before and
    // after then hold the segment containing the point, and passed holds the length up to its
    // start.
    passed = 0 ;
    lenght = 0 ;

    // if _part<0 -> then walk through whole Arc
    int first_part, last_part;
    if( _part >= 0 )
    {
       first_part = _part;
       last_part  = _part;    
    }
    else
    {
       first_part = 0;
       last_part  = LorlaRel.RTL.__Global.Max(GetNumParts()-1, -1);
    }

    end = false ;
    for( j = first_part; j <= last_part; j++ )
    {
        int part_len  = GetPartSize( j );

    for( i = 0 ; i <= part_len - 2 ; i++ )
    {
	    position = i + 1 ;
	    before = GetPoint( j, i  ) ;
	    after = GetPoint( j, position ) ;

	    lenght = __Global.GisPoint2Point( after, before ) ;

	    // With >=, a distance landing exactly on a vertex is placed at the end of the earlier
	    // segment.
	    if ( lenght + passed >= _distance )
	    {
		    end = true;
		    break ;
	    }

        passed += lenght;
        }
        if (passed > _distance)
            end = true;
        if (end)
	  break;
    }

    // A zero-length last segment returns its start point.
    if (lenght == 0)
    {
    p2.X = before.X ;
    p2.Y = before.Y ;
    }
    else if (( _distance > 0) && (!end))
    {
    // When the walk ran out before reaching _distance, the point is extended past the last vertex
    // along the last segment's direction. On line (0,0),(10,0),(10,10), distance 25 gives passed =
    // 20 and the point (10,15).
    p2.X = after.X + ( after.X - before.X) / lenght * ( _distance - passed );
    p2.Y = after.Y + ( after.Y - before.Y) / lenght * ( _distance - passed );
    }
    else if (_distance < 0)
    {
        // A negative distance stops at the first segment and extends backwards from the first
        // vertex; -3 on the same line gives (-3,0).
        p2.X = before.X + (after.X - before.X) / lenght * ( _distance - passed );
        p2.Y = before.Y + (after.Y - before.Y) / lenght * ( _distance - passed );
    }
    else
    {
        // Normal case: linear interpolation inside the segment found. Distance 15 on the same line
        // gives (10,0) + (0,1) * 5 = (10,5).
        p2.X = before.X + (after.X - before.X) / lenght * ( _distance - passed );
        p2.Y = before.Y + (after.Y - before.Y) / lenght * ( _distance - passed );
    }
    // A non-zero offset moves the point sideways from the segment before-after through
    // OffsetPoint, with positive values going to the right.
    if (_offset != 0)
	p2 = OffsetPoint( before, after, p2, _offset ) ;

    return p2 ;
}
	
 	/// <summary>
	/// Get full line copy where is IN
	/// </summary>
	/// <returns>
	/// GetSegment(0, 1.7E+308)
	/// </returns>
public virtual DRAROVEL_ShapeArc GetSegment()
	{
	 DRAROVEL_ShapeArc Result;
	 
	 // A to-distance near the double maximum copies the whole line from its start.
	 Result = GetSegment(0, 1.7E+308, -1);
	 return Result;
    }
	
	// get copy with reference from f_From - where is IN to f_To - where is OUT
    /**
     * Get partial copy from _from - where is IN to _to - where is OUT
     * 
     * </summary>
     * <param name="_from">index from, where geometry is IN
     * </param>
     * <param name="_to">index to, where geometry is OUT;
     *      shoule be greater than _from
     * </param>
     * <returns>part copy or null when _to smaller than _from
     * </returns>
     */
    public virtual DRAROVEL_ShapeArc GetSegment( double _from , double _to )
    {
    DRAROVEL_ShapeArc result;

    result = GetSegment(_from, _to, -1);
	return result;
    }
	
    /**
     * Get partial copy from _from - where is IN to _to - where is OUT
     * 
     * </summary>
     * <param name="_from">index from, where geometry is IN
     * </param>
     * <param name="_to">index to, where geometry is OUT;
     *      shoule be greater than _from
     * </param>
     * <returns>part copy or null when _to smaller than _from
     * </returns>
     */
    public virtual DRAROVEL_ShapeArc GetSegment( double _from, double _to, int _part )
    {
    int    i, prt;
    double d, d2;
    DRAROVEL_Point before, after, ptg;
    bool part_start;
    int status;
    DRAROVEL_ShapeArc result;

    // A reversed range gives null before anything is built.
    if (_to < _from)
    {
        result = null;
        return result;
    }

    // The result has uid -1 and no layer. A part index beyond the last part returns this empty
    // arc, not null, because that exit comes before the lock and the emptiness check.
    result = new DRAROVEL_ShapeArc(null, null, false, -1, null);

    d = 0 ;
    d2 = 0 ;

    if( _part >= GetNumParts())
        return result;
    
    // compute part amount to do dist on line
    int first_part, last_part;
    if( _part >= 0 )
    {
       first_part = _part;
       last_part  = _part;    
    }
    else
    {
       first_part = 0;
       last_part  = LorlaRel.RTL.__Global.Max(GetNumParts()-1, -1);
    }
    // status tracks the walk: 1 before _from is reached, 2 while vertices are copied, 3 once _to
    // is reached. d keeps growing across parts, so both distances are measured along all selected
    // parts in order.
    status = 1 ;
    result.Lock(DRAROVEL_Lock.gisLockExtent);

    try {
        for (prt = first_part; prt <= last_part; prt++)
        {
            if(GetPartSize(prt)<1)
                continue;
    
            part_start = true ;
            before = GetPoint(prt, 0);
            // When copying is already under way as a new input part starts, a new output part
            // opens at its first vertex, so the gap between parts is not bridged.
            if( status == 2 )
            {
	            result.AddPart() ;
       		    result.AddPoint( before ) ;
	            part_start = false ;
            }
    
            for( i = 1 ; i <= GetPartSize(prt) - 1 ; i++ )
            {
    	        after = GetPoint(prt, i) ;
    	        d2 = __Global.GisPoint2Point( before, after ) ;
    
    	        // The start point is interpolated inside the segment that reaches _from. A new
    	        // output part opens only if nothing was added for this input part yet.
    	        if( ( status == 1 ) && ( d + d2 >= _from ) )
                    {
	                status = 2 ;
					ptg = pointAtDistance( _from, d2, before, after, d ) ;
	                if( part_start ) result.AddPart() ;
                    result.AddPoint( ptg ) ;
                    }
    	
                // One segment can hold both ends. Example: line (0,0),(10,0),(10,10) from 5 to 15
                // gives (5,0), (10,0) and (10,5).
                if( (status == 2) && (d+d2 >= _to) )
                    {
	                status = 3 ;
					ptg = pointAtDistance( _to, d2, before, after, d ) ;
	                d2 = __Global.GisPoint2Point( before, ptg ) ;
				result.AddPoint( ptg ) ;
		                break;  /* Wyjscie z petli */
                    }
                    else if( status == 2 )
	                result.AddPoint( after ) ;
                    before = after ;
                    d += d2 ;
                }
                // After the end point the inner loop has broken, and this check also stops the
                // loop over parts.
                if( status == 3 ) break ;/* Warunek czy by³o wyjscie po parcie*/
            }
    } finally {
         // The result is always unlocked; when no point was added it is freed and null is
         // returned.
         result.Unlock() ;
         if( result.IsEmpty)
         {
             object tmp = result;
    	     __Global.FreeObject( ref tmp ) ;
             result = (DRAROVEL_ShapeArc)tmp;
             result = null;
         }
     }

    return result ;
	}
	
	
	
		
	/**
     * 
     * Export an arc to GML string.
     * <returns></returns>
     */
	public override string  ExportToGML()
	{
     string result ;

     // Each export delegates to the matching __Global arc exporter; ExportToEWKB, ExportToWKB,
     // ExportToGDO and ExportToVAR write their output into the ref argument instead of returning
     // it.
     result =
         __Global.GisExportArcToGML( this ) ;
     return result ;
	}
	
	/**
     * 
     * Export an arc to EWKT string.
     * <returns></returns>
     */
	public override string ExportToEWKT()
	{
     string result ;

     result =
         __Global.GisExportArcToEWKT( this ) ;
     return result ;
	}
	/**
     * 
     * Export an arc to EWKB string.
     * <returns></returns>
     */
	public override void  ExportToEWKB( ref Object _ewkb )
	{
     __Global.GisExportArcToEWKB( this, ref _ewkb ) ;
	}

    /**
     * 
     * Export an arc to WKT string.
     * <returns></returns>
     */
	public override string ExportToWKT()
	{
     string result ;

     result =
         __Global.GisExportArcToWKT( this ) ;
     return result ;
	}
	/**
     * 
     * Export an arc to WKB string.
     * <returns></returns>
     */
	public override void  ExportToWKB( ref Object _wkb )
	{
     __Global.GisExportArcToWKB( this, ref _wkb ) ;
	}

    /**
     * 
     * Export an arc to GDO string.
     * <returns></returns>
     */
	public override void ExportToGDO(ref Object _gdo )
	{
	 __Global.GisExportArcToGDO( this, ref _gdo ) ;
	}

    /**
     * 
     * Export an arc to VAR string.
     * see. <see cref="documentation--features-var-manual">documentation</see>
     * <returns></returns>
     */
	public override void ExportToVAR(ref Object _var )
	{
	 __Global.GisExportArcToVAR( this, ref _var ) ;
	}
	/**
     * 
     * Export an arc to JSON string.
     * <returns></returns>
     */
	public override string  ExportToJSON()
	{
     string result ;

     result =
         __Global.GisExportArcToJSON( this ) ;
     return result ;
	}

	public override DRAROVEL_Point PrepareContour(Bitmap _bmp, int _margin)
	{
		double xs, ys, xmin, ymin;
		int i, j, k, nump, numpart;
		System.Drawing.Point[] pts = null;
		uint[] xy = null;
		Graphics g;
		System.Drawing.Pen pen;
		System.Drawing.Brush brush;
		int start;
		System.Drawing.Point[] get = null;
		DRAROVEL_Point result;
		// Returns the pixel-per-unit scale in X and Y, or (0,0) without touching the bitmap when
		// the projected extent has zero width or height.
		result.X = 0;
		result.Y = 0;
		DRAROVEL_Extent ext = ProjectedExtent;
		// The scale keeps _margin pixels free on each side. Example: a 110-pixel-wide bitmap,
		// margin 5 and extent X from 0 to 50 give xs = 100 / 50 = 2, so X = 20 maps to pixel 45.
		if (ext.XMax - ext.XMin != 0)
			xs = (_bmp.Width - 2*_margin)/(ext.XMax - ext.XMin);
		else
			return result;
		if (ext.YMax - ext.YMin != 0)
			ys = (_bmp.Height - 2*_margin)/(ext.YMax - ext.YMin);
		else
			return result;
    
    xmin = ext.XMin;
    ymin = ext.YMin;
    result.X = xs;
    result.Y = ys;
    nump = 0;
    numpart = 0;
    // pts holds all vertices in part order and xy holds each part's vertex count, so a part's
    // points start at the sum of the earlier counts.
    LorlaRel.RTL.__Global.SetLength(ref pts, GetNumPoints());
    LorlaRel.RTL.__Global.SetLength(ref xy, GetNumParts());
    for ( i = 0; i <= GetNumParts() - 1; i++ )
		{
			j = GetPartSize( i ) ;
			if ( j > 0 )
			{
			for ( k = 0; k <= j - 1; k++ )
			{
				// mapToPixel does not flip Y, so larger map Y values go to larger pixel rows.
				mapToPixel(GetPoint( i , k ), ref pts[nump], xmin, xs, _margin, ymin, ys);
				nump = nump + 1;
			}
				xy[numpart] = (uint)j;
			}
				// numpart advances for empty parts too, keeping xy indexes aligned with part
				// numbers.
				numpart = numpart + 1;
		}
    
    // The bitmap is cleared to white, then each part with at least two points is drawn as a
    // 3-pixel silver polyline. Pens, brushes and the Graphics object are disposed in finally
    // blocks.
    g = Graphics.FromImage(_bmp);
    try
    {
	pen = new Pen(Color.White, 1);
	brush = new SolidBrush(Color.White);
	try
	{
	 if ( brush != null )
	 	g.FillRectangle(brush, 0, 0, _bmp.Width, _bmp.Height); 
	 	if ( pen != null )
	 		g.DrawRectangle(pen, 0, 0, _bmp.Width, _bmp.Height);
	 }
	finally
	{
		brush.Dispose();
		pen.Dispose();
	}	 
	 
	pen = new Pen(Color.Silver, 3);
	try
	{
		if ( pen != null )
		{
			start = 0;
			for ( i = 0; i <= numpart - 1; i++ )
			{
				if ( xy[i] > 1 )
				{
					LorlaRel.RTL.__Global.SetLength(ref get, (int)xy[i]);
					for ( j = 0; j <= (int)(xy[i] - 1); j++ )
						get[j] = pts[start + j];
					g.DrawLines( pen, get );
				}
				// start moves past every part, drawn or not, so it stays aligned with pts.
				start = start + (int)(xy[i]);
			}
		}
	 }
	finally
	{
		pen.Dispose();
  	}
  	
	}
	finally
	{
		g.Dispose();
		}
    
    return result;
}

	/// <summary>
	/// Turns the clipped point buffer into output parts. A consecutive pair whose midpoint lies
	/// within 1e-30 of an extent edge is dropped and ends the current part; any other pair is
	/// appended, opening a new part when the count is 0. Example: with extent 0..10, the points
	/// (5,5),(10,5),(10,8),(6,8) give the parts (5,5),(10,5) and (10,8),(6,8).
	/// </summary>
	private void addClippedParts( ref int _count, int _num, DRAROVEL_Point[] _ptgs,
	                              DRAROVEL_Extent _extent, DRAROVEL_Shape _shape )
	{
		int i ;
		DRAROVEL_Point mid = default( DRAROVEL_Point ) ;

		_count = 0 ;
		for( i = 0 ; i <= _num - 2 ; i++ )
		{
			mid.X = ( _ptgs[ i ].X + _ptgs[ i + 1 ].X ) / 2 ;
			mid.Y = ( _ptgs[ i ].Y + _ptgs[ i + 1 ].Y ) / 2 ;

			if( LorlaRel.RTL.__Global.Abs( _extent.XMin - mid.X ) <= 1e-30 )
				_count = 0 ;
			else if( LorlaRel.RTL.__Global.Abs( _extent.XMax - mid.X ) <= 1e-30 )
				_count = 0 ;
			else if( LorlaRel.RTL.__Global.Abs( _extent.YMin - mid.Y ) <= 1e-30 )
				_count = 0 ;
			else if( LorlaRel.RTL.__Global.Abs( _extent.YMax - mid.Y ) <= 1e-30 )
				_count = 0 ;
			else
			{
				if( _count == 0 )
				{
					_shape.AddPart() ;
					_shape.AddPoint( _ptgs[ i ] ) ;
					_count = _count + 1 ;
				}
				_shape.AddPoint( _ptgs[ i + 1 ] ) ;
				_count = _count + 1 ;
			}
		}
	}

	/// <summary>
	/// Same splitting as addClippedParts, on 3D points. The midpoint's Z and M are computed, but
	/// only X and Y are compared with the extent edges.
	/// </summary>
	private void addClippedParts3D( ref int _count, int _num, DRAROVEL_Point3D[] _ptgs,
	                                DRAROVEL_Extent _extent, DRAROVEL_Shape _shape )
	{
		int i ;
		DRAROVEL_Point3D mid = default( DRAROVEL_Point3D ) ;

		_count = 0 ;
		for( i = 0 ; i <= _num - 2 ; i++ )
		{
			mid.X = ( _ptgs[ i ].X + _ptgs[ i + 1 ].X ) / 2 ;
			mid.Y = ( _ptgs[ i ].Y + _ptgs[ i + 1 ].Y ) / 2 ;
			mid.Z = ( _ptgs[ i ].Z + _ptgs[ i + 1 ].Z ) / 2 ;
			mid.M = ( _ptgs[ i ].M + _ptgs[ i + 1 ].M ) / 2 ;

			if( LorlaRel.RTL.__Global.Abs( _extent.XMin - mid.X ) <= 1e-30 )
				_count = 0 ;
			else if( LorlaRel.RTL.__Global.Abs( _extent.XMax - mid.X ) <= 1e-30 )
				_count = 0 ;
			else if( LorlaRel.RTL.__Global.Abs( _extent.YMin - mid.Y ) <= 1e-30 )
				_count = 0 ;
			else if( LorlaRel.RTL.__Global.Abs( _extent.YMax - mid.Y ) <= 1e-30 )
				_count = 0 ;
			else
			{
				if( _count == 0 )
				{
					_shape.AddPart() ;
					_shape.AddPoint3D( _ptgs[ i ] ) ;
					_count = _count + 1 ;
				}
				_shape.AddPoint3D( _ptgs[ i + 1 ] ) ;
				_count = _count + 1 ;
			}
		}
	}

	/// <summary>
	/// Clips the segment from _prev to _ptg against _extent with a parametric method and appends
	/// its entry point, its exit point or end point, or a passed extent corner to _ptgs. The call
	/// appends at most three points.
	/// </summary>
	private void clipSegment( DRAROVEL_Point _ptg, DRAROVEL_Point _prev, DRAROVEL_Extent _extent,
	                          DRAROVEL_Point[] _ptgs, ref int _count )
	{
		double dx, dy ;
		double x_in, x_out, y_in, y_out ;
		double tx_in, ty_in, tx_out, ty_out ;
		double t_in1, t_in2, t_out1 ;

		// Zero deltas become plus or minus 1e-30 so the divisions below stay finite. The sign
		// depends on which side of XMin or YMin _prev lies, and that sign picks which edges count
		// as entry and exit.
		dx = _ptg.X - _prev.X ;
		if( dx == 0 )
		{
			if( _prev.X > _extent.XMin )
				dx = -1e-30 ;
			else
				dx = 1e-30 ;
		}

		dy = _ptg.Y - _prev.Y ;
		if( dy == 0 )
		{
			if( _prev.Y > _extent.YMin )
				dy = -1e-30 ;
			else
				dy = 1e-30 ;
		}

		// Entry edges are the ones met first when moving along the segment: XMin and YMin when the
		// coordinate grows, XMax and YMax when it shrinks.
		if( dx > 0 )
		{
			x_in  = _extent.XMin ;
			x_out = _extent.XMax ;
		}
		else
		{
			x_in  = _extent.XMax ;
			x_out = _extent.XMin ;
		}

		if( dy > 0 )
		{
			y_in  = _extent.YMin ;
			y_out = _extent.YMax ;
		}
		else
		{
			y_in  = _extent.YMax ;
			y_out = _extent.YMin ;
		}

		// Non-zero deltas smaller than 1e-30 in size are raised to plus or minus 1e-30, keeping
		// their sign.
		if( LorlaRel.RTL.__Global.Abs( dx ) < 1e-30 )
		{
			if( __Global.Sign( dx ) == -1 )
				dx = -1e-30 ;
			else
				dx = 1e-30 ;
		}

		if( LorlaRel.RTL.__Global.Abs( dy ) < 1e-30 )
		{
			if( __Global.Sign( dy ) == -1 )
				dy = -1e-30 ;
			else
				dy = 1e-30 ;
		}

		// t runs from 0 at _prev to 1 at _ptg. t_in1 and t_in2 are the earlier and later entry
		// crossings, and the segment is inside only between t_in2 and the earliest exit t_out1.
		// Example: extent X 10..30 and Y 0..10 with _prev (0,5) and _ptg (20,5) give tx_in = 0.5
		// and a very negative ty_in, so about (10,5) and then (20,5) are appended.
		tx_in = ( x_in - _prev.X ) / dx ;
		ty_in = ( y_in - _prev.Y ) / dy ;

		if( tx_in < ty_in )
		{
			t_in1 = tx_in ;
			t_in2 = ty_in ;
		}
		else
		{
			t_in1 = ty_in ;
			t_in2 = tx_in ;
		}

		// Nothing is appended when even the first entry lies beyond _ptg. A positive t_in1 appends
		// the extent corner formed by both entry edges.
		if( 1 >= t_in1 )
		{
			if( 0 < t_in1 )
			{
				_ptgs[ _count ] = __Global.GisPoint( x_in, y_in ) ;
				_count = _count + 1 ;
			}

			if( 1 >= t_in2 )
			{
				tx_out = ( x_out - _prev.X ) / dx ;
				ty_out = ( y_out - _prev.Y ) / dy ;

				if( tx_out < ty_out )
					t_out1 = tx_out ;
				else
					t_out1 = ty_out ;

				// Output happens only if the later entry or the earliest exit lies after _prev.
				if( ( 0 < t_in2 ) || ( 0 < t_out1 ) )
				{
					// When t_in2 <= t_out1 the segment crosses the inside: the entry point is
					// appended if it lies after _prev, then the exit point, or _ptg when the
					// segment ends inside. Otherwise the segment passes outside a corner, and only
					// that corner, (x_in, y_out) or (x_out, y_in), is appended.
					if( t_in2 <= t_out1 )
					{
						if( 0 < t_in2 )
						{
							if( tx_in > ty_in )
								_ptgs[ _count ] = __Global.GisPoint( x_in, _prev.Y + tx_in * dy ) ;
							else
								_ptgs[ _count ] = __Global.GisPoint( _prev.X + ty_in * dx, y_in ) ;
							_count = _count + 1 ;
						}

						if( 1 > t_out1 )
						{
							if( tx_out < ty_out )
								_ptgs[ _count ] = __Global.GisPoint( x_out, _prev.Y + tx_out * dy ) ;
							else
								_ptgs[ _count ] = __Global.GisPoint( _prev.X + ty_out * dx, y_out ) ;
							_count = _count + 1 ;
						}
						else
						{
							_ptgs[ _count ] = _ptg ;
							_count = _count + 1 ;
						}
					}
					else if( tx_in > ty_in )
					{
						_ptgs[ _count ] = __Global.GisPoint( x_in, y_out ) ;
						_count = _count + 1 ;
					}
					else
					{
						_ptgs[ _count ] = __Global.GisPoint( x_out, y_in ) ;
						_count = _count + 1 ;
					}
				}
			}
		}
	}

	/// <summary>
	/// Same clipping as clipSegment. Every point it creates takes Z and M from _prev; only an
	/// unclipped end point keeps _ptg's own Z and M.
	/// </summary>
	private void clipSegment3D( DRAROVEL_Point3D _ptg, DRAROVEL_Point3D _prev, DRAROVEL_Extent _extent,
	                            DRAROVEL_Point3D[] _ptgs, ref int _count )
	{
		double dx, dy ;
		double x_in, x_out, y_in, y_out ;
		double tx_in, ty_in, tx_out, ty_out ;
		double t_in1, t_in2, t_out1 ;

		dx = _ptg.X - _prev.X ;
		if( dx == 0 )
		{
			if( _prev.X > _extent.XMin )
				dx = -1e-30 ;
			else
				dx = 1e-30 ;
		}

		dy = _ptg.Y - _prev.Y ;
		if( dy == 0 )
		{
			if( _prev.Y > _extent.YMin )
				dy = -1e-30 ;
			else
				dy = 1e-30 ;
		}

		if( dx > 0 )
		{
			x_in  = _extent.XMin ;
			x_out = _extent.XMax ;
		}
		else
		{
			x_in  = _extent.XMax ;
			x_out = _extent.XMin ;
		}

		if( dy > 0 )
		{
			y_in  = _extent.YMin ;
			y_out = _extent.YMax ;
		}
		else
		{
			y_in  = _extent.YMax ;
			y_out = _extent.YMin ;
		}

		if( LorlaRel.RTL.__Global.Abs( dx ) < 1e-30 )
		{
			if( __Global.Sign( dx ) == -1 )
				dx = -1e-30 ;
			else
				dx = 1e-30 ;
		}

		if( LorlaRel.RTL.__Global.Abs( dy ) < 1e-30 )
		{
			if( __Global.Sign( dy ) == -1 )
				dy = -1e-30 ;
			else
				dy = 1e-30 ;
		}

		tx_in = ( x_in - _prev.X ) / dx ;
		ty_in = ( y_in - _prev.Y ) / dy ;

		if( tx_in < ty_in )
		{
			t_in1 = tx_in ;
			t_in2 = ty_in ;
		}
		else
		{
			t_in1 = ty_in ;
			t_in2 = tx_in ;
		}

		if( 1 >= t_in1 )
		{
			if( 0 < t_in1 )
			{
				_ptgs[ _count ] = __Global.GisPoint3D( x_in, y_in, _prev.Z, _prev.M ) ;
				_count = _count + 1 ;
			}

			if( 1 >= t_in2 )
			{
				tx_out = ( x_out - _prev.X ) / dx ;
				ty_out = ( y_out - _prev.Y ) / dy ;

				if( tx_out < ty_out )
					t_out1 = tx_out ;
				else
					t_out1 = ty_out ;

				if( ( 0 < t_in2 ) || ( 0 < t_out1 ) )
				{
					if( t_in2 <= t_out1 )
					{
						if( 0 < t_in2 )
						{
							if( tx_in > ty_in )
								_ptgs[ _count ] = __Global.GisPoint3D( x_in, _prev.Y + tx_in * dy, _prev.Z, _prev.M ) ;
							else
								_ptgs[ _count ] = __Global.GisPoint3D( _prev.X + ty_in * dx, y_in, _prev.Z, _prev.M ) ;
							_count = _count + 1 ;
						}

						if( 1 > t_out1 )
						{
							if( tx_out < ty_out )
								_ptgs[ _count ] = __Global.GisPoint3D( x_out, _prev.Y + tx_out * dy, _prev.Z, _prev.M ) ;
							else
								_ptgs[ _count ] = __Global.GisPoint3D( _prev.X + ty_out * dx, y_out, _prev.Z, _prev.M ) ;
							_count = _count + 1 ;
						}
						else
						{
							_ptgs[ _count ] = _ptg ;
							_count = _count + 1 ;
						}
					}
					else if( tx_in > ty_in )
					{
						_ptgs[ _count ] = __Global.GisPoint3D( x_in, y_out, _prev.Z, _prev.M ) ;
						_count = _count + 1 ;
					}
					else
					{
						_ptgs[ _count ] = __Global.GisPoint3D( x_out, y_in, _prev.Z, _prev.M ) ;
						_count = _count + 1 ;
					}
				}
			}
		}
	}

	/// <summary>
	/// Walks viewer.PartsBuf as consecutive point counts in DrawBuf and draws only parts with more
	/// than one point. start advances over every part so the offsets stay aligned, and the
	/// selection pen is at least 2 pixels wide.
	/// </summary>
	private void DrawSelectionPolyline( int _width, int _parts )
	{
		int i, start ;
		DRAROVEL_Viewer viewer = Viewer ;

		viewer.Canvas.SetSelectionPen( LorlaRel.RTL.__Global.Max( 2, _width ), DRAROVEL_PenStyle.gisPsSolid ) ;
		start = 0 ;
		for( i = 0 ; i <= _parts - 1 ; i++ )
		{
			if( viewer.PartsBuf[ i ] > 1 )
				viewer.Canvas.DrawSelectionPolylineEx( viewer.DrawBuf, start, viewer.PartsBuf[ i ], _width ) ;
			start += viewer.PartsBuf[ i ] ;
		}
	}

	/// <summary>
	/// Returns the distance from _ptg to the segment and reports where its foot falls, which side
	/// _ptg lies on, and how far the foot is from _start.
	/// </summary>
	private double distanceToSegment( DRAROVEL_Point _start, DRAROVEL_Point _end, DRAROVEL_Point _ptg,
	                                  ref int _side, ref int _position, ref double _along )
	{
		double result ;
		double len2, r, s, len ;

		// A zero-length segment has no direction. A point on it reports position and side 0, any
		// other point reports 2 for both, and the function returns before the side test below.
		if( ( _start.X == _end.X ) && ( _start.Y == _end.Y ) )
		{
			result = LorlaRel.RTL.__Global.Sqrt( LorlaRel.RTL.__Global.Sqr( _start.X - _ptg.X ) +
			                                     LorlaRel.RTL.__Global.Sqr( _start.Y - _ptg.Y ) ) ;
			if( result == 0 )
			{
				_position = 0 ;
				_side = 0 ;
			}
			else
			{
				_position = 2 ;
				_side = 2 ;
			}
			_along = 0 ;
			return result ;
		}

		len2 = LorlaRel.RTL.__Global.Sqr( _end.X - _start.X ) + LorlaRel.RTL.__Global.Sqr( _end.Y - _start.Y ) ;
		// r is the projection parameter of _ptg on the segment line, 0 at _start and 1 at _end.
		// Below 0 or above 1 the nearest point is an end point, reported as position -1 or 1;
		// segment (10,0)-(10,10) and point (12,5) give r = 50 / 100 = 0.5.
		r = ( ( _start.Y - _ptg.Y ) * ( _start.Y - _end.Y ) - ( _start.X - _ptg.X ) * ( _end.X - _start.X ) ) / len2 ;

		if( r < 0 )
		{
			result = LorlaRel.RTL.__Global.Sqrt( LorlaRel.RTL.__Global.Sqr( _start.X - _ptg.X ) +
			                                     LorlaRel.RTL.__Global.Sqr( _start.Y - _ptg.Y ) ) ;
			_position = -1 ;
			_along = 0 ;
		}
		else if( r > 1 )
		{
			result = LorlaRel.RTL.__Global.Sqrt( LorlaRel.RTL.__Global.Sqr( _end.X - _ptg.X ) +
			                                     LorlaRel.RTL.__Global.Sqr( _end.Y - _ptg.Y ) ) ;
			_position = 1 ;
			_along = LorlaRel.RTL.__Global.Sqrt( LorlaRel.RTL.__Global.Sqr( _start.X - _end.X ) +
			                                     LorlaRel.RTL.__Global.Sqr( _start.Y - _end.Y ) ) ;
		}
		else
		{
			// s is the signed perpendicular offset divided by the segment length, so |s| * len is
			// the distance. In the example, s = 0.2, the distance is 2 and _along = 0.5 * 10 = 5.
			s = ( ( _start.Y - _ptg.Y ) * ( _end.X - _start.X ) - ( _start.X - _ptg.X ) * ( _end.Y - _start.Y ) ) / len2 ;
			len = LorlaRel.RTL.__Global.Sqrt( len2 ) ;
			result = LorlaRel.RTL.__Global.Abs( s * len ) ;
			_position = 0 ;
			_along = r * LorlaRel.RTL.__Global.Sqrt( LorlaRel.RTL.__Global.Sqr( _end.X - _start.X ) +
			                                         LorlaRel.RTL.__Global.Sqr( _end.Y - _start.Y ) ) ;
		}

		// The side comes from comparing the line-equation value at _ptg with 0. In the example the
		// value is 10 * 12 + 0 * 5 + (10 * 0 - 10 * 100 / 10) = 20.
		_side = __Global.CompareValue( ( _end.Y - _start.Y ) * _ptg.X +
		                               ( _start.X - _end.X ) * _ptg.Y +
		                               ( _end.X * _start.Y - _start.X * _end.Y ), 0.0 ) ;
		return result ;
	}

	/// <summary>
	/// Moves _ptg by _offset at right angles to the direction from _before to _after. The angle
	/// from atan(|dx| / |dy|) sets each component's size, and the comparisons below choose the
	/// signs. Example: segment (0,0) to (10,0) with offset 2 at (5,0) gives (5,-2), so a positive
	/// offset goes right of the direction of travel with Y pointing up.
	/// </summary>
	private DRAROVEL_Point OffsetPoint( DRAROVEL_Point _before, DRAROVEL_Point _after, DRAROVEL_Point _ptg, double _offset )
	{
		double angle ;
		DRAROVEL_Point delta ;
		DRAROVEL_Point result ;

		result = _ptg ;
		if( _before.Y == _after.Y )
		{
			delta.X = 0 ;
			delta.Y = _offset ;
		}
		else
		{
			angle = Math.PI / 2 - LorlaRel.RTL.__Global.ArcTan(
			                          LorlaRel.RTL.__Global.Abs( _before.X - _after.X ) /
			                          LorlaRel.RTL.__Global.Abs( _before.Y - _after.Y ) ) ;
			delta.X = LorlaRel.RTL.__Global.Sin( angle ) * _offset ;
			delta.Y = LorlaRel.RTL.__Global.Cos( angle ) * _offset ;
		}

		if( _after.X < _before.X )
			result.Y = _ptg.Y + delta.Y ;
		else
			result.Y = _ptg.Y - delta.Y ;

		if( _after.Y < _before.Y )
			result.X = _ptg.X - delta.X ;
		else
			result.X = _ptg.X + delta.X ;

		return result ;
	}

	/// <summary>
	/// Linear interpolation inside one segment: _passed is the length before _before and _length is
	/// the segment length, so the point lies _distance - _passed along the segment. A zero-length
	/// segment returns _before.
	/// </summary>
	private DRAROVEL_Point pointAtDistance( double _distance, double _length, DRAROVEL_Point _before,
	                                    DRAROVEL_Point _after, double _passed )
	{
		DRAROVEL_Point result ;

		if( _length == 0 )
		{
			result.X = _before.X ;
			result.Y = _before.Y ;
		}
		else
		{
			result.X = _before.X + ( _after.X - _before.X ) / _length * ( _distance - _passed ) ;
			result.Y = _before.Y + ( _after.Y - _before.Y ) / _length * ( _distance - _passed ) ;
		}
		return result ;
	}

	/// <summary>
	/// Scales from the extent minimum on both axes, rounds to whole pixels and adds the margin; Y
	/// is not inverted.
	/// </summary>
	private void mapToPixel( DRAROVEL_Point _ptg, ref System.Drawing.Point _pixel, double _xmin, double _xscale,
	                         int _margin, double _ymin, double _yscale )
	{
		_pixel.X = (int)( LorlaRel.RTL.__Global.Round( ( _ptg.X - _xmin ) * _xscale ) + _margin ) ;
		_pixel.Y = (int)( LorlaRel.RTL.__Global.Round( ( _ptg.Y - _ymin ) * _yscale ) + _margin ) ;
	}

#region Inherited MetaInterface

        /// <inheritdoc/>
		public override DRAROVEL_Shape.MetaClass GetMetaClass(){
			// Returns the shared MetaClass instance created once by the static constructor.
			return DRAROVEL_ShapeArc.MetaClass.Instance ;
		}
		
		
        /// <inheritdoc/>		
		[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
		public new class MetaClass : DRAROVEL_Shape.MetaClass
		{

			/// <summary>
			/// Set once in the static constructor and returned by Instance.
			/// </summary>
			internal readonly static DRAROVEL_ShapeArc.MetaClass fInstance;
			
		    ///<summary>
		    ///</summary>
			public MetaClass() {
			}



		    ///<summary>
		    ///</summary>
			public static new DRAROVEL_ShapeArc.MetaClass Instance {
				get {
					return fInstance ;
				}
			}

			static MetaClass()
				{
				fInstance      = new DRAROVEL_ShapeArc.MetaClass() ;
				}
				
			/// <inheritdoc/>
			public override System.Type ActualType {
				// Reports DRAROVEL_ShapeArc as the type this meta class creates.
				get {
					return typeof( DRAROVEL_ShapeArc ) ;
				}
			}
			
			/// <inheritdoc/>
			public Object	  @new(){
				// The @new overloads mirror the public constructors, so callers can create arcs
				// through the meta class without naming the shape type.
				DRAROVEL_ShapeArc result ;

				result = new DRAROVEL_ShapeArc();
				return result;
			}	
			
			/// <inheritdoc/>
			public Object	  @new(DRAROVEL_Shape     _source,
							DRAROVEL_Bytes     _ptr,
                        	bool           _mapped,
              				int            _uid, 
              				DRAROVEL_LayerVector _layer){
				DRAROVEL_ShapeArc result ;

				result = new DRAROVEL_ShapeArc(_source, _ptr, _mapped, _uid, _layer);
				return result;
			}
			
			/// <inheritdoc/>		
			public override Object	  @new(DRAROVEL_Shape _source,
                           DRAROVEL_Bytes _ptr,
                           bool _mapped,
              			   int _uid,
              			   DRAROVEL_LayerVector _layer,
              			   DRAROVEL_DimensionType _dim
              			   ){
				DRAROVEL_Shape result ;

				result = new DRAROVEL_ShapeArc(_source, _ptr, _mapped, _uid, _layer, _dim);
				return result;
			}
			
			/// <inheritdoc/>		
			public override Object	  @new( DRAROVEL_DimensionType _dim ){
				DRAROVEL_ShapeArc result ;

				result = new DRAROVEL_ShapeArc( _dim );
				return result;
			}
			
		}		
#endregion
	}
}
