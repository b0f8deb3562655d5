/*
 * Stores, reads, draws and tests a multipoint shape held as one part. X/Y pairs sit in FPoints,
 * optional Z and M values sit in FPointsZ and FPointsM, and the point count is an Int32 at byte 32
 * of FParts. AddPart must run on an empty shape before AddPoint, because only AddPart resets that
 * counter. Coordinates are stored unprojected and reprojected through the layer on read whenever
 * lockMode is below gisLockProjection. The 2D and 3D accessors delegate to each other according to
 * FShape3D. Drawing, distance, containment and common-point tests are all built on GetPoint and
 * GetPartSize. Export methods hand the whole shape to global multipoint writers.
 */
using System;

using LorlaRel.RTL;
using System.Drawing;

namespace LorlaRel.NDK
{
    public partial class DRAROVEL_ShapeMultiPoint: DRAROVEL_Shape
    {

          /// <summary>
          /// The parameterless form has no source, buffer, layer or uid (-1), and its dimension
          /// stays gisDimensionTypeUnknown.
          /// </summary>
          public DRAROVEL_ShapeMultiPoint(
          )
               : this( null, null, false,  -1, null )
          {
              FShapeType = DRAROVEL_ShapeType.gisShapeTypeMultiPoint ;
          }

          public DRAROVEL_ShapeMultiPoint ( DRAROVEL_Shape _source , DRAROVEL_Bytes _ptr , bool  _mapped ,
                                     int _uid , DRAROVEL_LayerVector _layer
          )
               : this( _source, _ptr, _mapped,
                       _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeUnknown )
          {
          }
          /// <summary>
          /// Every other constructor funnels into this one, so FShapeType is always set to
          /// multipoint after the base constructor runs.
          /// </summary>
          public DRAROVEL_ShapeMultiPoint ( DRAROVEL_Shape _source , DRAROVEL_Bytes _ptr , bool  _mapped ,
                                     int _uid , DRAROVEL_LayerVector _layer, DRAROVEL_DimensionType _dim
          )
               : base( _source, _ptr, _mapped, _uid, _layer, _dim )
          {
              FShapeType = DRAROVEL_ShapeType.gisShapeTypeMultiPoint ;
          }
        public DRAROVEL_ShapeMultiPoint(DRAROVEL_DimensionType _dim)
            : this(null, null, false, -1, null, _dim)
        {
        }
        public override DRAROVEL_Shape CreateCopy ()
        {
            // The copy takes this shape as its source, with uid 0 and no layer, and it keeps
            // FDimension. unmapGeometry is called on the copy before it is returned.
            DRAROVEL_Shape o = new DRAROVEL_ShapeMultiPoint( this, null, false, 0, null, FDimension );
            o.unmapGeometry();
            return o;
        }

        public override unsafe void  AddPoint ( DRAROVEL_Point _ptg )
        {
            // 3D shapes store through AddPoint3D, with the 2D point lifted to 3D, so the Z and M
            // buffers stay in step with the X/Y buffer.
            if( FShape3D )
            {
                AddPoint3D( __Global.GisPoint3DFrom2D( _ptg ) );
                return;
            }

            unmapGeometry();
            reallocGeometry();

            FIsFixed = false ;
            // The byte offset of the new point is the current count times the point stride. The
            // count is read before the Inc below, so the point lands at index count. With 2 points
            // stored, the new X goes at 2*sizeof(DRAROVEL_Point) and Y at 8 bytes past it.
            int pos = GetNumPoints() * sizeof(DRAROVEL_Point);

            DRAROVEL_Point ptg = _ptg;
            // Stored coordinates are the layer's unprojected ones. GetPoint projects them back
            // under the same lockMode condition, so a point read back matches what was added.
            if( (lockMode < DRAROVEL_Lock.gisLockProjection) && (Layer != null) )
                Layer.Unproject_Ref( ref ptg );

            // The extent is grown only when no lock is held, so a locked shape's extent is not
            // changed here.
            if( lockMode == DRAROVEL_Lock.gisLockNone)
                setExtentByPoint(ptg);

            FPoints.WriteDouble(pos, ptg.X);
            FPoints.WriteDouble(pos + 8, ptg.Y); // 8 = sizeof(double)

            // Increments the Int32 point counter at byte 32 of FParts. That counter is what
            // GetNumPoints returns.
            FParts.Inc(32);
            FIsEmpty = false;
            layerModified( true ) ;
        }

        public override unsafe void AddPoint3D( DRAROVEL_Point3D _ptg )
        {
            if( FShape3D )
            {
                 int pos;
                unmapGeometry();
                reallocGeometry();

                FIsFixed = false ;
                // X/Y use the same stride as the 2D path, so GetPoint and GetPoint3D read the same
                // layout.
                pos = GetNumPoints()*sizeof(DRAROVEL_Point);

                DRAROVEL_Point3D ptg = _ptg;
                if( (lockMode < DRAROVEL_Lock.gisLockProjection) && (Layer != null) )
                    Layer.Unproject3D_Ref( ref ptg );

                if( lockMode == DRAROVEL_Lock.gisLockNone)
                    setExtentByPoint3D(ptg);

                FPoints.WriteDouble(pos, ptg.X);
                FPoints.WriteDouble(pos+8, ptg.Y); // 8 = sizeof(double)

                // Z and M are written at count*8 into their own buffers, but only when the
                // dimension includes them. Without them those buffers are not touched.
                if( (FDimension == DRAROVEL_DimensionType.gisDimensionTypeZ) || (FDimension == DRAROVEL_DimensionType.gisDimensionTypeZM) )
                    FPointsZ.WriteDouble(GetNumPoints()*sizeof(double), ptg.Z);

                if( (FDimension == DRAROVEL_DimensionType.gisDimensionTypeM) || (FDimension == DRAROVEL_DimensionType.gisDimensionTypeZM) )
                    FPointsM.WriteDouble(GetNumPoints()*sizeof(double), ptg.M);

                FParts.Inc(32);
                FIsEmpty = false;
                layerModified( true ) ;

                return ;
            }

            // flat Shape - call simplified version
            AddPoint( __Global.GisPoint2DFrom3D( _ptg ) );

            return ;
        }

        /// <summary>
        /// A multipoint has no condition for skipping points, so both unconditional adds behave
        /// exactly like AddPoint and AddPoint3D.
        /// </summary>
        public override void AddPointUnconditional(DRAROVEL_Point _ptg)
        {
            AddPoint( _ptg ) ;
        }

        public override void AddPointUnconditional3D( DRAROVEL_Point3D _ptg )
        {
            AddPoint3D( _ptg ) ;
        }

        public override void AddPart()
        {
            unmapGeometry();

            FIsFixed = false ;

            // Only an empty shape gets its buffers reallocated and its header reset: the count at
            // byte 32 set to 0 and the four doubles at bytes 0 to 24 zeroed. Calling AddPart on a
            // shape that already has points leaves its points in place.
            if (IsEmpty)
            {
                reallocGeometry();
                FParts.WriteInt32(32, 0);
                FParts.WriteDouble(0, 0);
                FParts.WriteDouble(8, 0);
                FParts.WriteDouble(16, 0);
                FParts.WriteDouble(24, 0);
            }

            layerModified( true ) ;
        }

        /// <summary>
        /// The _part argument is ignored, because all points live in the single part and are
        /// indexed by _pos alone.
        /// </summary>
        public override unsafe DRAROVEL_Point GetPoint(int _part, int _pos)
        {
            DRAROVEL_Point ptg ;

            if ( FShape3D )
            {
                // 3D storage is read through GetPoint3D, which has already projected the point,
                // and then Z and M are dropped.
                ptg = __Global.GisPoint2DFrom3D( GetPoint3D(_part, _pos) );
                return ptg;
            }

            ptg.X = FPoints.ReadDouble(_pos * sizeof(DRAROVEL_Point));
            ptg.Y = FPoints.ReadDouble(_pos * sizeof(DRAROVEL_Point) + 8);

            if( (lockMode < DRAROVEL_Lock.gisLockProjection) && (Layer != null) )
                Layer.Project_Ref( ref ptg );

            return ptg;
        }

        public override unsafe void GetPointEx( int _part, int _pos, ref double _x, ref double _y )
        {
            DRAROVEL_Point ptg = new DRAROVEL_Point();
            double dummy1=0,dummy2=0;
            // In 3D storage, Z and M are read into throwaway locals, so only X and Y reach the
            // caller.
            if ( FShape3D )
            {
                GetPoint3DEx( _part, _pos, ref  _x, ref  _y, ref  dummy1, ref dummy2 ) ;
                return;
            }

            ptg.X = FPoints.ReadDouble(_pos * sizeof(DRAROVEL_Point));
            ptg.Y = FPoints.ReadDouble(_pos * sizeof(DRAROVEL_Point) + 8);

            if( (lockMode < DRAROVEL_Lock.gisLockProjection) && (Layer != null) )
                Layer.Project_Ref( ref ptg );

            _x = ptg.X ;
            _y = ptg.Y;
        }

        public override unsafe DRAROVEL_Point3D GetPoint3D(int _part, int _pos)
        {
            DRAROVEL_Point3D ptg = new DRAROVEL_Point3D();
            DRAROVEL_Lock lck;

            if ( FShape3D )
            {
                ptg.X = FPoints.ReadDouble(_pos * sizeof(DRAROVEL_Point));
                ptg.Y = FPoints.ReadDouble(_pos * sizeof(DRAROVEL_Point) + 8);
                // A missing Z or M is returned as 0 rather than read from a buffer that the
                // dimension does not use.
                if( (FDimension == DRAROVEL_DimensionType.gisDimensionTypeZ) || (FDimension == DRAROVEL_DimensionType.gisDimensionTypeZM) )
                    ptg.Z = FPointsZ.ReadDouble(_pos*sizeof(double));
                else
                    ptg.Z = 0;
                if( (FDimension == DRAROVEL_DimensionType.gisDimensionTypeM) || (FDimension == DRAROVEL_DimensionType.gisDimensionTypeZM) )
                    ptg.M = FPointsM.ReadDouble(_pos*sizeof(double));
                else
                    ptg.M = 0;
                if( (lockMode < DRAROVEL_Lock.gisLockProjection) && (Layer != null) )
                    Layer.Project3D_Ref( ref ptg );
            }
            else
            {
                // lockMode is raised temporarily so that GetPoint returns the raw stored point
                // without projecting it. The 3D projection below then runs exactly once instead of
                // projecting twice.
                lck = lockMode ;
                lockMode = DRAROVEL_Lock.gisLockProjection ;
                ptg = __Global.GisPoint3DFrom2D( GetPoint( _part, _pos ) );
                lockMode = lck ;
                if( (lockMode < DRAROVEL_Lock.gisLockProjection) && (Layer != null) )
                    Layer.Project3D_Ref( ref ptg );
            }
            return ptg;
        }

        public override int GetNumPoints()
        {
            // Without a parts buffer there is no counter to read, so the shape reports 0 points.
            return (FParts!= null)
                       ? FParts.ReadInt32(32)
                       : 0;
        }

        public override int GetNumParts()
        {
            // There is at most one part, and it exists once the points buffer has been allocated.
            return (FPoints != null)
                       ? 1
                       : 0;
        }

        /// <summary>
        /// Every part index gives the total point count, because there is only one part.
        /// </summary>
        public override int GetPartSize(int _part)
        {
            return GetNumPoints();
        }

        #region implemented in IShape

            public override void Draw()
            {
                // Draws from a truncated copy of the shape instead of from this shape. A null copy
                // means there is nothing to draw.
                if ( IsDeleted || IsHidden || IsEmpty ) return ;

                double x = 0, y = 0 ;
                int ptgXi, ptgYi;
                double dZoom, dx,dy;

                var tls = getTruncatedShape( 0 ) ;
                if ( tls == null ) return;

                try
                {
                    DRAROVEL_Viewer vwr = Viewer;
                    DRAROVEL_ParamsMarker pm = Params.Marker;

                    // A marker size of 0 returns inside the try block, so the finally block still
                    // frees the truncated copy and releases the canvas handles.
                    if ( pm.Size == 0 ) return ;

                    dZoom = vwr.Zoom;
                    if (dZoom <= 0)
                        LorlaRel.RTL.__Global.Abort();

                    // Screen X is trunc((x - Extent.XMin - Viewport.X) * zoom) + offsetX. Y is
                    // flipped as trunc((Extent.YMax - Viewport.Y - y) * zoom) + offsetY. With XMin
                    // 100, Viewport.X 0, x 105, zoom 2 and offsetX 10, the result is trunc(10) +
                    // 10 = 20.
                    int offsetX = vwr.ViewportOffset.X + vwr.PrintShiftPt.X;
                    int offsetY = vwr.ViewportOffset.Y + vwr.PrintShiftPt.Y;

                    dx = -vwr.Extent.XMin - vwr.Viewport.X;
                    dy = vwr.Extent.YMax - vwr.Viewport.Y;

                    if (pm.Symbol != null)
                    {
                        // The symbol is prepared once with the marker size, colors and rotation,
                        // drawn at each point, and unprepared after the loop.
                        pm.Symbol.Prepare((object)Viewer , pm.Size, pm.Color, pm.OutlineColor,
                            pm.SymbolRotate, 0 , DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter, true);
                        for (int i = 0; i <= tls.GetNumPoints() - 1; i++)
                        {
                            tls.GetPointEx(0, i, ref x, ref y);
                            ptgXi = (int)(LorlaRel.RTL.__Global.Trunc((x + dx) * dZoom) + offsetX);
                            ptgYi = (int)(LorlaRel.RTL.__Global.Trunc((-y + dy) * dZoom) + offsetY);
                            pm.Symbol.Draw(ptgXi, ptgYi);

                            // For a selected shape, a selection marker is drawn at this shape's
                            // own first point, not the truncated copy's. The selected check sits
                            // inside the loop, so this happens once per drawn symbol.
                            if (IsSelected)
                            {
                                GetPointEx(0, 0, ref x, ref y);
                                ptgXi = (int)(LorlaRel.RTL.__Global.Trunc((x + dx) * dZoom) + offsetX);
                                ptgYi = (int)(LorlaRel.RTL.__Global.Trunc((-y + dy) * dZoom) + offsetY);
                                Int32 markSize = vwr.TwipsToPixels(pm.Size);

                                drawMarker(markSize, LorlaRel.RTL.__Global.Point(ptgXi, ptgYi), true);
                            }
                        }
                        pm.Symbol.Unprepare();
                    }
                    else
                    {
                        Bitmap Bmp = pm.Bitmap;
                        // For a hatch pattern or bitmap fill, the brush origin is pinned to the
                        // projected extent's top-left corner in screen pixels. The origin is
                        // reduced modulo the bitmap size, or modulo 8 when there is no usable
                        // bitmap.
                        if ( ((pm.Pattern != DRAROVEL_BrushStyle.gisBsSolid) && (pm.Pattern != DRAROVEL_BrushStyle.gisBsClear))
                            || (pm.Bitmap != null) )
                        {

                            var pe = ProjectedExtent ;

                            int brushOrgX = (int)(LorlaRel.RTL.__Global.Round((pe.XMin + dx) * dZoom)
                                        + offsetX);
                            int brushOrgY = (int)(LorlaRel.RTL.__Global.Round((-pe.YMax + dy) * dZoom)
                                        + offsetY);

                            if ( (Bmp != null) && (Bmp.Width * Bmp.Height > 0 ))
                                vwr.Canvas.SetBrushOrgEx(brushOrgX % Bmp.Width, brushOrgY % Bmp.Height);
                            else
                                vwr.Canvas.SetBrushOrgEx(brushOrgX % 8, brushOrgY % 8);
                        }


                        // The marker size and outline width are stored in twips and converted to
                        // pixels. The pen and brush are set once before the loop, and every point
                        // shares them.
                        int markSize = vwr.TwipsToPixels(pm.Size);
                        vwr.Canvas.SetOutlinePen (
                            pm.OutlineColor, pm.OutlineStyle, pm.OutlineBitmap,
                            pm.OutlinePattern, vwr.TwipsToPixels(pm.OutlineWidth));

                        vwr.Canvas.SetFillBrush (
                            pm.Color, pm.Bitmap, pm.Pattern);

                        for ( int i = 0; i <= tls.GetNumPoints() - 1; i ++ )
                        {
                            tls.GetPointEx(0, i, ref x, ref y);
                            ptgXi = (int)(LorlaRel.RTL.__Global.Trunc((x + dx) * dZoom) + offsetX);
                            ptgYi = (int)(LorlaRel.RTL.__Global.Trunc((-y + dy) * dZoom) + offsetY);
                            drawMarker(markSize, LorlaRel.RTL.__Global.Point(ptgXi, ptgYi));
                        }
                    }
                }
                finally
                {
                    freeTruncatedShape( ref tls ) ;
                    Viewer.Canvas.ReleaseHandles();
                }
            }

        public override void DrawEditingPoints()
        {
            if ( IsDeleted || IsHidden || IsEmpty ) return ;

            // The empty/hidden/deleted guard means no editing handles are drawn for such shapes.
            // The Ex variant draws connecting lines, while this one does not.
            drawEditingPointsWithoutLines();
        }

        public override void DrawEditingPointsEx()
        {
            if ( IsDeleted || IsHidden || IsEmpty ) return ;

            drawEditingPointsWithLinesEx() ;
        }

        /// <summary>
        /// The _part argument is ignored. This is a linear scan for the nearest stored point: it
        /// returns that point's distance and writes the point to _proj. With no points, the result
        /// stays 1.7e+308 and _proj stays _ptg.
        /// </summary>
        public override double Distance2Part(DRAROVEL_Point _ptg, double _prec, int _part, ref DRAROVEL_Point _proj)
        {
            _proj = _ptg;
            double dist, min = 1.7e+308;
            for( int i = 0; i <= GetPartSize(0) -1; i ++ )
            {
                dist = __Global.GisPoint2Point(_ptg, GetPoint(0, i));
                if( dist < min )
                {   
                    min = dist;
                    _proj = GetPoint(0, i);
                }
            }

            return min;
        }

        /// <summary>
        /// Returns the center of the projected bounding box, not the mean of the points. For (0,0),
        /// (10,0) and (10,10) that gives (5,5), not about (6.67,3.33).
        /// </summary>
        public override DRAROVEL_Point  Centroid(      )
       {
           var pe = ProjectedExtent ;
            return __Global.GisCenterPoint ( pe ) ;
       }

        public override Boolean IsInsideCircle(DRAROVEL_Point _center, double _range, DRAROVEL_InsideType _itype)
        {
            Boolean result;

            if (IsEmpty)
            {
                result = false;
                return result;
            }

            result = true;
            // Full needs every point within range, and Any needs at least one. Both limits are
            // inclusive: a point exactly _range away counts as inside. Partial tests only the
            // bounding-box centroid, and an unknown type gives false.
            switch (_itype)
            {
                case DRAROVEL_InsideType.gisInsideTypeFull:
                    for (int i = 0; i <= GetPartSize(0) -1; i ++ )
                    {
                        DRAROVEL_Point pt = GetPoint(0, i);
                        if (__Global.GisPoint2Point(_center, pt) > _range)
                        {
                            result = false;
                            break;
                        }
                    }
                    break;
                case DRAROVEL_InsideType.gisInsideTypePartial:
                    if (__Global.GisPoint2Point(_center, Centroid()) <= _range)
                        result = true;
                    else
                        result = false;
                    break;
                case DRAROVEL_InsideType.gisInsideTypeAny:
                    result = false;
                    for (int i = 0; i <= GetPartSize(0) -1; i ++ )
                    {
                        DRAROVEL_Point pt = GetPoint(0, i);
                        if (__Global.GisPoint2Point(_center, pt) <= _range)
                        {
                            result = true; 
                            break;
                        }
                    }
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Full asks the topology engine whether every point lies within the polygon. Any asks for
        /// interior-intersects-interior. Partial tests a temporary point built at the centroid,
        /// which is then freed. The topology object is freed in all cases.
        /// </summary>
        public override bool IsInsidePolygon(DRAROVEL_ShapePolygon _shape, DRAROVEL_InsideType _itype)
        {
            bool result;

            // A null or empty polygon, or an empty multipoint, gives false before any topology
            // object is created.
            if (((_shape == null) || IsEmpty) || _shape.IsEmpty)
            {
                result = false;
                return result;
            }

            DRAROVEL_Shape  shp  ;
            object obj;
            DRAROVEL_Topology topo = new DRAROVEL_Topology();
            try
            {
                switch (_itype)
                {
                    case DRAROVEL_InsideType.gisInsideTypeFull:
                        result = topo.Relate(this,_shape, @"T*F**F***");
                        break;
                    case DRAROVEL_InsideType.gisInsideTypeAny:
                        result = topo.Relate(this,_shape, @"T********");
                        break;
                    // check only centroids - can generate wrong results
                    case DRAROVEL_InsideType.gisInsideTypePartial:
                        shp = (DRAROVEL_Shape)new DRAROVEL_ShapePoint (
                                        null, null, false, -1, _shape.Layer
                                        );
                        shp.AddPart();
                        shp.AddPoint(Centroid());
                        result = topo.Relate(shp,_shape,@"T********" );
                        obj = shp;
                        __Global.FreeObject( ref  obj ) ;
                        shp = (DRAROVEL_Shape)obj;
                        break;
                    default:
                        result = false;
                        break;
                }
            }
            finally
            {
                obj = topo;
                __Global.FreeObject(ref obj);
                topo = (DRAROVEL_Topology)obj;
            }

            return result;
        }

        public override bool IsCommonPoint(DRAROVEL_Shape _shape)
        {
            Boolean result;

            int i = 0;
            int j = 0;

            if (((_shape == null) || IsEmpty) || _shape.IsEmpty)
            {
                result = false;
                return result;
            }

            result = false;

            // Polygons are tested by point-in-polygon and arcs by an exact zero distance with no
            // tolerance. A single point delegates back to that shape's own test. Two multipoints
            // are compared pair by pair and return on the first match, so the worst case is
            // count1*count2 comparisons. Any other type gives false.
            switch (_shape.ShapeType)
            {
                case DRAROVEL_ShapeType.gisShapeTypePolygon:
                    j = GetPartSize(0);
                    i = 0;
                    while (i <= j -1)
                    {
                        if (__Global.GisIsPointInsidePolygon(GetPoint(0, i), _shape as DRAROVEL_ShapePolygon))
                        {
                            result = true;
                            break;
                        }
                        i ++ ;
                    }
                    break;
                case DRAROVEL_ShapeType.gisShapeTypeArc:
                    j = GetPartSize(0);
                    i = 0;
                    while (i <= j - 1)
                    {
                        if (_shape.Distance(GetPoint(0, i), 0.0) == 0.0)
                        {
                            result = true;
                            break;
                        }
                        i ++ ;
                    }
                    break;
                case DRAROVEL_ShapeType.gisShapeTypePoint:
                    result = _shape.IsCommonPoint((DRAROVEL_Shape)this);
                    break;
                case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
                    int count2;
                    int count1;
                    count1 = _shape.GetPartSize(0);
                    count2 = GetPartSize(0);
                    for (int k = 0; k <= count1 - 1; k ++ )
                    {
                        for (int l = 0; l <= count2 - 1; l ++ )
                        {
                            if (__Global.GisIsSamePoint(_shape.GetPoint(0, k), GetPoint(0, l)))
                            {
                                result = true;

                                return result;
                            }
                        }
                    }
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        // Export
        public override string ExportToGML()
        {
            // Each export passes the whole shape to a global writer for that format. No format
            // work is done in this class.
            return __Global.GisExportMultiPointToGML(this);
        }

        public override string ExportToEWKT()
        {
            return __Global.GisExportMultiPointToEWKT(this);
        }

        public override void ExportToEWKB(ref object _ewkb)
        {
            __Global.GisExportMultiPointToEWKB(this, ref _ewkb);
        }

        public override string ExportToWKT()
        {
            return __Global.GisExportMultiPointToWKT(this);
        }

        public override void ExportToWKB(ref object _wkb)
        {
            __Global.GisExportMultiPointToWKB(this, ref _wkb);
        }

        public override void ExportToGDO(ref object _gdo)
        {
            __Global.GisExportMultiPointToGDO(this, ref _gdo);
        }

        public override void ExportToVAR(ref object _var)
        {
            __Global.GisExportMultiPointToVAR(this, ref _var);
        }

        public override string ExportToJSON ()
        {
            return __Global.GisExportMultiPointToJSON(this);
        }
#endregion
        /// <summary>
        /// Returns the same shared factory instance every time, never a new one.
        /// </summary>
        public override DRAROVEL_Shape.MetaClass GetMetaClass()
        {
            return DRAROVEL_ShapeMultiPoint.MetaClass.fInstance;
        }
    }


}
