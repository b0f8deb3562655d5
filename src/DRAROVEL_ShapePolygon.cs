/*
 * Stores, edits, measures, tests, clips and draws polygon shapes whose parts are rings kept in the
 * base shape's point buffers. Points come in through AddPoint and its variants, which unproject
 * them to layer coordinates and, when no lock is active, re-append the first point so each ring
 * stays closed. getIntersectInternal clips every ring to an extent with doClipEx and rebuilds the
 * clipped rings in a locked copy through closeAndFillShape; PointOnShape repeats that clipping
 * until a centroid falls inside. Draw fills the viewer's shared DrawBuf, PartsBuf and HolesBuf
 * through prepareDrawBuf, and then drawParts, the symbol painters and drawSelection all read those
 * buffers. Several measures switch lockMode for a moment and restore it in a finally block.
 */
#pragma warning disable 1591
using System;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Serialization;

using Microsoft.SqlServer.Types;
using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// The class declares no instance fields of its own. It works entirely on the base shape's
    /// buffers, lock state and layer, and its constructors only set the shape type.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_ShapePolygon : DRAROVEL_Shape
    {
        /// <summary>
        /// Returns the smart size used for this polygon. When the area params name a
        /// SmartSizeField, that attribute is read and parsed as an integer, and any exception while
        /// reading or parsing gives 0. When no field is named, the fixed SmartSize from the params
        /// is returned unchanged.
        /// </summary>
        protected internal override int getSmartSize() {
            {
                DRAROVEL_ShapePolygon _shape = this;
                DRAROVEL_ParamsArea p = _shape.Params.Area;
                if (!__Global.IsStringEmpty(p.SmartSizeField))
                {
                    try
                    {
                        // The attribute value is first turned into a string and then parsed as an
                        // integer, so a field of any type whose text is a whole number works.
                        return LorlaRel.RTL.__Global.StrToInt(__Global.VarToString(_shape.GetField(p.SmartSizeField)));
                    }
                    catch (Exception) 
                    {
                        return 0;
                    }
                }
                else
                    return p.SmartSize;
            }
            
        }
        
        /// <summary>
        /// Clips this polygon to a rectangular extent. It returns a new polygon with the same uid,
        /// layer, fields and params, or whatever FreeObject leaves in the variable when nothing
        /// usable remains. The copy is locked with gisLockInternal2 or gisLockInternal, depending
        /// on _lockInternal2, while it is filled. PointOnShape calls this with true and treats a
        /// null result as no intersection.
        /// </summary>
        protected internal override DRAROVEL_Shape getIntersectInternal(DRAROVEL_Extent _extent, bool _lockInternal2) {
            {
                DRAROVEL_ShapePolygon _shape = this;
                int i, j;
                double segment, thickness;
                DRAROVEL_Point[] buffer;
                DRAROVEL_Point P0, P1;
                int len;
                DRAROVEL_Shape result_shape = default (DRAROVEL_Shape);
                int def6;
                thickness = 0;
                buffer = null;
                DRAROVEL_Shape shp = null;
                int def7;
                // Fast path: a polygon wholly inside the extent needs no clipping, so its points
                // are copied part by part into the new shape, which is then unlocked and returned.
                if (IsInsideExtent(_extent, DRAROVEL_InsideType.gisInsideTypeFull))
                {
                    shp = (DRAROVEL_Shape)(new DRAROVEL_ShapePolygon(null, null, false, _shape.Uid, _shape.Layer));
                    
                    __Global.copy_Fields(this, shp);
                    __Global.copy_Params(this, shp);
                    if (_lockInternal2)
                        shp.Lock(DRAROVEL_Lock.gisLockInternal2);
                    else
                        shp.Lock(DRAROVEL_Lock.gisLockInternal);
                    for (
                    i = 0, def6 = GetNumParts() - 1; i <= def6; i++)
                    {
                        shp.AddPart();
                        len = GetPartSize(i);
                        // The inner bound len - 2 leaves out the last stored point of each part.
                        // In a closed ring that point repeats the first one.
                        for (
                        j = 0, def7 = len - 2; j <= def7; j++)
                        {
                            shp.AddPoint(GetPoint(i, j));
                        }
                    }
                    shp.Unlock();
                    return result_shape = shp;
                }

                // Clipping path: the result is locked the same way, and closeAndFillShape appends
                // each clipped vertex through AddPointUnconditional and adds the closing point
                // itself.
                result_shape = (DRAROVEL_Shape)(new DRAROVEL_ShapePolygon(null, null, false, _shape.Uid, _shape.Layer));
                
                __Global.copy_Fields(this, result_shape);
                __Global.copy_Params(this, result_shape);
                if (_lockInternal2)
                    result_shape.Lock(DRAROVEL_Lock.gisLockInternal2);
                else
                    result_shape.Lock(DRAROVEL_Lock.gisLockInternal);
                // segment collects the doubled signed areas of all clipped parts through
                // closeAndFillShape's _total argument. thickness receives the same value for the
                // latest part only.
                segment = 0;
                int def9;
                for (
                i = 0, def9 = GetNumParts() - 1; i <= def9; i++)
                {
                    len = GetPartSize(i);
                    if (len <= 0)
                        continue;
                    // Each part gets a buffer of 2 * len + 2 points, resized for every part, and
                    // cnt counts the clipped vertices written into it. A five-point ring gets a
                    // buffer of 12 entries.
                    LorlaRel.RTL.__Global.SetLength(ref buffer, 2 * len + 2);
                    int cnt = 0;
                    P1 = GetPoint(i, 0);
                    // A Y above 1E+30 marks a point that cannot be used, and such values are
                    // skipped throughout this class. A part whose first point carries the mark is
                    // dropped entirely.
                    if (P1.Y > 1E+30)
                        continue;
                    P0 = P1;
                    DRAROVEL_Point P00 = P1;
                    // The first call clips a zero-length edge from the first point to itself.
                    // doClipEx emits that point only when it lies inside the extent, which seeds
                    // the buffer with the start vertex (see the trace in doClipEx).
                    _shape.doClipEx(P0, P1, _extent, buffer, ref cnt);
                    int def10;
                    for (
                    j = 1, def10 = len - 1; j <= def10; j++)
                    {
                        // Each edge runs from the previous kept point P1 to the current point P0,
                        // and doClipEx takes the end point as its first argument. A marked point
                        // is skipped without moving P1, so the next edge bridges over it.
                        P0 = GetPoint(i, j);
                        if (P0.Y > 1E+30)
                            continue;
                        _shape.doClipEx(P0, P1, _extent, buffer, ref cnt);
                        P1 = P0;
                    }
                    // When the last processed point differs from the first, the closing edge back
                    // to P00 is clipped too, so the clipped ring covers the whole boundary.
                    if (!__Global.GisIsSamePoint(P1, P00))
                    {
                        P0 = P00;
                        _shape.doClipEx(P0, P1, _extent, buffer, ref cnt);
                    }
                    // A part lying wholly outside the extent yields no vertices and adds no part
                    // to the result.
                    if (cnt <= 0)
                        continue;
                    // The buffer becomes one closed part of the result. P1 and P0 are overwritten
                    // here, which does no harm because the next part sets them again.
                    _shape.closeAndFillShape(ref thickness, result_shape, buffer, ref P1, cnt, ref P0, ref segment);
                }
                shp = result_shape;
                object _temp101;
                // The clipped result is discarded when it has no points, or when its extent only
                // touches or misses the clip extent. The tests use <= and >=, so a result that
                // merely shares a border line with the extent counts as outside. It is unlocked
                // only when it is kept for these checks.
                if (!shp.IsEmpty)
                {
                    shp.Unlock();
                    DRAROVEL_Extent shape_extent = shp.Extent;
                    if ((shape_extent.XMax <= _extent.XMin) || (shp.Extent.XMin >= _extent.XMax) ||
                    (shp.Extent.YMax <= _extent.YMin) || (shp.Extent.YMin >= _extent.YMax))
                    {
                        _temp101 = shp;
                        __Global.FreeObject(ref _temp101);
                        shp = (LorlaRel.NDK.DRAROVEL_Shape)_temp101;
                    }
                }
                else
                {
                    _temp101 = shp;
                    __Global.FreeObject(ref _temp101);
                    shp = (LorlaRel.NDK.DRAROVEL_Shape)_temp101;
                }
                return shp;
            }
        }
        
        /// <summary>
        /// Same clipping as getIntersectInternal, for shapes with Z and M. The new polygon keeps
        /// this shape's Dimension, and points are read with GetPoint3D. doClipEx3D gives new
        /// boundary points the Z and M of the edge's start point. Besides the empty and outside
        /// tests, a result whose Area() is exactly 0 is also discarded.
        /// </summary>
        protected internal override DRAROVEL_Shape getIntersectInternal3D(DRAROVEL_Extent _extent, bool _lockInternal2) {
            {
                DRAROVEL_ShapePolygon _shape = this;
                int i, j;
                double segment, thickness;
                DRAROVEL_Point3D[] buffer;
                DRAROVEL_Point3D P0, P1;
                int len;
                DRAROVEL_Shape result_shape = default (DRAROVEL_Shape);
                int def6;
                thickness = 0;
                buffer = null;
                DRAROVEL_Shape shp = null;
                int def7;
                if (IsInsideExtent(_extent, DRAROVEL_InsideType.gisInsideTypeFull))
                {
                    shp = (DRAROVEL_Shape)(new DRAROVEL_ShapePolygon(null, null, false, _shape.Uid, _shape.Layer, _shape.Dimension));
                    
                    __Global.copy_Fields(this, shp);
                    __Global.copy_Params(this, shp);
                    if (_lockInternal2)
                        shp.Lock(DRAROVEL_Lock.gisLockInternal2);
                    else
                        shp.Lock(DRAROVEL_Lock.gisLockInternal);
                    for (
                    i = 0, def6 = GetNumParts() - 1; i <= def6; i++)
                    {
                        shp.AddPart();
                        len = GetPartSize(i);
                        for (
                        j = 0, def7 = len - 2; j <= def7; j++)
                        {
                            shp.AddPoint3D(GetPoint3D(i, j));
                        }
                    }
                    shp.Unlock();
                    return result_shape = shp;
                }

                result_shape = (DRAROVEL_Shape)(new DRAROVEL_ShapePolygon(null, null, false, _shape.Uid, _shape.Layer, _shape.Dimension));
                
                __Global.copy_Fields(this, result_shape);
                __Global.copy_Params(this, result_shape);
                if (_lockInternal2)
                    result_shape.Lock(DRAROVEL_Lock.gisLockInternal2);
                else
                    result_shape.Lock(DRAROVEL_Lock.gisLockInternal);
                segment = 0;
                int def9;
                for (
                i = 0, def9 = GetNumParts() - 1; i <= def9; i++)
                {
                    len = GetPartSize(i);
                    if (len <= 0)
                        continue;
                    LorlaRel.RTL.__Global.SetLength(ref buffer, 2 * len + 2);
                    int cnt = 0;
                    P1 = GetPoint3D(i, 0);
                    if (P1.Y > 1E+30)
                        continue;
                    P0 = P1;
                    DRAROVEL_Point3D P00 = P1;
                    _shape.doClipEx3D(P0, P1, _extent, buffer, ref cnt);
                    int def10;
                    for (
                    j = 1, def10 = len - 1; j <= def10; j++)
                    {
                        P0 = GetPoint3D(i, j);
                        if (P0.Y > 1E+30)
                            continue;
                        _shape.doClipEx3D(P0, P1, _extent, buffer, ref cnt);
                        P1 = P0;
                    }
                    // Only X and Y take part in the closing test. A last point that differs from
                    // the first only in Z or M therefore adds no closing edge.
                    if (!__Global.GisIsSamePoint(__Global.GisPoint(P1.X, P1.Y), __Global.GisPoint(P00.X, P00.Y)))
                    {
                        P0 = P00;
                        _shape.doClipEx3D(P0, P1, _extent, buffer, ref cnt);
                    }
                    if (cnt <= 0)
                        continue;
                    _shape.closeAndFillShape3D(ref thickness, result_shape, buffer, ref P1, cnt, ref P0, ref segment);
                }
                // A result with no points is freed without being unlocked, while a kept result is
                // unlocked before its extent is read.
                shp = result_shape;
                if (!shp.IsEmpty)
                {
                    shp.Unlock();
                    object _temp101;
                    DRAROVEL_Extent shape_extent = shp.Extent;
                    if ((shape_extent.XMax <= _extent.XMin) ||
                    (shp.Extent.XMin >= _extent.XMax) ||
                    (shp.Extent.YMax <= _extent.YMin) ||
                    (shp.Extent.YMin >= _extent.YMax) ||
                    (shp.Area() == 0))
                    {
                        _temp101 = shp;
                        __Global.FreeObject(ref _temp101);
                        shp = (LorlaRel.NDK.DRAROVEL_Shape)_temp101;
                    }
                }
                else
                {
                    object _temp101;
                    _temp101 = shp;
                    __Global.FreeObject(ref _temp101);
                    shp = (LorlaRel.NDK.DRAROVEL_Shape)_temp101;
                }
                return shp;
            }
        }
        
        /// <inheritdoc/>
        protected internal override unsafe bool prepareDrawBuf(int _max_tlrnc, ref int _act_part_no) {
            {
                // Converts each part into integer screen points, written back to back into the
                // viewer's shared DrawBuf. Each written part's point count goes to PartsBuf and a
                // 1 goes to HolesBuf. _act_part_no returns the number of parts written, and the
                // result is true when at least one was written. Parts with no points get no entry,
                // so indices in PartsBuf can be fewer than GetNumParts. A part's start in DrawBuf
                // is the sum of the counts before it.
                DRAROVEL_ShapePolygon _shape = this;
                int j;

                int i, count;
                int bindex, pindex;
                int max_tlrnc, last_size;
                int dx, dy;
                int pCount;
                bool result = default (bool);
                int def8;

                // final coordinates
                double xx = 0;
                double yy = 0;
                double zz = 0;
                double mm = 0;

                int shiftX = 0, shiftY = 0;
                double offX = 0, offY = 0;
                DRAROVEL_Point ptg = default (DRAROVEL_Point);
                double viewerZoom = 0;
                {
                    // A zero or negative zoom stops the call through the RTL Abort before any
                    // point is scaled by it.
                    viewerZoom = _shape.Viewer.Zoom;
                    if (_shape.Viewer.Zoom <= 0.0)
                        LorlaRel.RTL.__Global.Abort();

                    // Screen X = ToInt32((x - Extent.XMin - Viewport.X) * zoom) + ViewportOffset.X
                    // + PrintShiftPt.X. Y is mirrored around Extent.YMax, so larger map Y moves up
                    // the screen. For example, x = 105 with XMin 100, Viewport.X 0, zoom 2 and no
                    // shifts gives 10.
                    shiftX = _shape.Viewer.ViewportOffset.X + _shape.Viewer.PrintShiftPt.X;
                    shiftY = _shape.Viewer.ViewportOffset.Y + _shape.Viewer.PrintShiftPt.Y;

                    offX = -_shape.Viewer.Extent.XMin - _shape.Viewer.Viewport.X;
                    offY = _shape.Viewer.Extent.YMax - _shape.Viewer.Viewport.Y;
                }
                result = false;
                last_size = 0;
                _act_part_no = 0;
                // last_size is the DrawBuf index where the next part starts. Each part's points
                // are written from there on.
                int parts = GetNumParts();
                for (
                pindex = 0, def8 = parts - 1; pindex <= def8; pindex++)
                {
                    count = GetPartSize(pindex);
                    if (count <= 0)
                        continue;
                    // max_tlrnc is this part's point-thinning tolerance in pixels. Every pass of
                    // the do loop rewrites the part from last_size with the tolerance one higher.
                    max_tlrnc = _max_tlrnc;
                    do
                    {
                        i = last_size;
                        bindex = max_tlrnc;
                        pCount = 0;
                        int def9;
                        for (
                        j = 0, def9 = count - 1; j <= def9; j++)
                        {
                            // getting point, projecting
                            xx = 0;
                            yy = 0;
                            if (FShape3D)
                            {
                                // 3D shapes read their coordinates through GetPoint3DEx, and the
                                // projection check used below for 2D points is not applied to
                                // them.
                                GetPoint3DEx(pindex, j, ref xx, ref yy, ref zz, ref mm);
                            }
                            else
                            {
                                // Reads the raw point directly from the byte buffers. Its byte
                                // position is (start of the part + j) * sizeof(DRAROVEL_Point), with X
                                // stored at pos and Y at pos + 8. For example, part start 10 and j
                                // = 2 give pos = 12 * 16 = 192.
                                int pos = ((FParts.ReadInt32(40 + pindex * 4) + j) * sizeof(LorlaRel.NDK.DRAROVEL_Point));
                                ptg.X = FPoints.ReadDouble(pos);
                                ptg.Y = FPoints.ReadDouble(pos + 8);

                                // Stored 2D points are projected to the map only when the shape
                                // has a layer and is not locked at or above gisLockProjection. A
                                // projection that yields a coordinate above 1E+30 drops the point.
                                if (lockMode < DRAROVEL_Lock.gisLockProjection && _shape.Layer != null)
                                {
                                    _shape.Layer.Project_Ref(ref ptg);
                                    if ((ptg.X > 1E+30) || (ptg.Y > 1E+30))
                                        continue;
                                }
                                xx = ptg.X;
                                yy = ptg.Y;
                            }


                            // Convert.ToInt32 rounds to the nearest integer and sends halves to
                            // the even value, so 2.5 becomes 2 and 3.5 becomes 4.
                            dx = Convert.ToInt32((xx + offX) * viewerZoom) + shiftX;
                            dy = Convert.ToInt32((-yy + offY) * viewerZoom) + shiftY;


                            //------------------------------------------------------------
                            // stores vertexes buffer
                            //
                            if ((j > 0) && (i > 0) && (j < count - 1))
                            {
                                // checking tolerance to remove not important points
                                int diff = LorlaRel.RTL.__Global.Abs(dx - _shape.Viewer.DrawBuf[i -1].X) + LorlaRel.RTL.__Global.Abs(dy - _shape.Viewer.DrawBuf[i -1].Y);
                                // An inner point is kept only when its Manhattan distance to the
                                // last kept point exceeds the tolerance. With tolerance 0, a point
                                // one pixel right and one up (diff 2) is kept, and a point on the
                                // same pixel (diff 0) is dropped. The first and last points of
                                // every part, and the first point in the buffer, are kept unless
                                // their projection failed.
                                if (diff > bindex)
                                {
                                    // adding point to the buffer
                                    _shape.Viewer.DrawBuf[i].X = dx;
                                    _shape.Viewer.DrawBuf[i].Y = dy;
                                    ++i;
                                    ++pCount;
                                }
                            }
                            else
                            {
                                // first, last or not vital point
                                _shape.Viewer.DrawBuf[i].X = dx;
                                _shape.Viewer.DrawBuf[i].Y = dy;
                                ++i;
                                ++pCount;
                            }
                        }

                        //------------------------------------------------------------
                        // increases tolerance to avoid memory exception
                        ++max_tlrnc;
                    }
                    while (pCount >= 20000000);

                    // The loop above repeats while one part still has 20,000,000 or more screen
                    // points, raising the tolerance each time. last_size then marks where the next
                    // part begins.
                    last_size = i;
                    _shape.Viewer.PartsBuf[_act_part_no] = pCount;
                    // Every written part gets HolesBuf 1. drawParts, drawSelection and the symbol
                    // painters draw marked parts and only step over entries that hold 0.
                    _shape.Viewer.HolesBuf[_act_part_no] = 1;
                    result = true;
                    _act_part_no = _act_part_no + 1;
                }
                return result;
            }
            
        }
        
        /// <summary>
        /// Default constructor. Has to be used to create shape from stratch ,
        /// followed byAddPoint.
        /// </summary>       
        public
        DRAROVEL_ShapePolygon(
        ) : this(null, null, false, -1, null) {
        }

        /// <summary>
        /// Constructor which can be used to alter Source shape or internal array.
        /// </summary>
        /// <param name="_source">
        /// source of params
        /// </param>
        /// <param name="_ptr">
        /// if not null, then the internal raw buffer will be changed, not default
        /// layer's one.
        /// </param>
        /// <param name="_mapped">
        /// _ptr will be mapped geometry (Layer-specific)
        /// </param>
        /// <param name="_uid">
        /// Unique shape ID for IGIS_Viewer. The same as _Uid.
        /// </param>
        /// <param name="_layer">
        /// Parent Layer pointer.
        /// </param>
        public
        DRAROVEL_ShapePolygon(
                             LorlaRel.NDK.DRAROVEL_Shape _source,
                             LorlaRel.NDK.DRAROVEL_Bytes _ptr,
                             bool _mapped,
                             int _uid,
                             LorlaRel.NDK.DRAROVEL_LayerVector _layer
                         ) :
                         this(_source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeUnknown)
        {}

        /// <summary>
        /// Constructor which can be used to alter Source shape or internal array.
        /// </summary>
        /// <param name="_source">
        /// source of params
        /// </param>
        /// <param name="_ptr">
        /// if not null, then the internal raw buffer will be changed, not default
        /// layer's one.
        /// </param>
        /// <param name="_mapped">
        /// _ptr will be mapped geometry (Layer-specific)
        /// </param>
        /// <param name="_uid">
        /// Unique shape ID for IGIS_Viewer. The same as _Uid.
        /// </param>
        /// <param name="_layer">
        /// Parent Layer pointer.
        /// </param>
        /// <param name="_dim">
        /// number of dimensions
        /// </param>
        public
        DRAROVEL_ShapePolygon(
                             LorlaRel.NDK.DRAROVEL_Shape _source,
                             LorlaRel.NDK.DRAROVEL_Bytes _ptr,
                             bool _mapped,
                             int _uid,
                             LorlaRel.NDK.DRAROVEL_LayerVector _layer,
                             DRAROVEL_DimensionType _dim
                         ) :
                         base(_source, _ptr, _mapped, _uid, _layer, _dim)
        {
            // The shape type is set after the base constructor has run. Every other overload
            // chains into this constructor, so each polygon gets it.
            FShapeType = DRAROVEL_ShapeType.gisShapeTypePolygon;
        }

        /// <summary>
        /// Default constructor. Has to be used to create shape from stratch ,
        /// followed byAddPoint.
        /// </summary>       
        /// <param name="_dim">
        /// number of dimensions
        /// </param>
        public
        DRAROVEL_ShapePolygon(
                            DRAROVEL_DimensionType _dim
                        ) :
                        this(null, null, false, -1, null, _dim)
        {}

        /// <summary>
        /// Create a copy of the shape.
        /// </summary>
        /// <returns>
        /// Copy of the shape.
        /// </returns>
        public override LorlaRel.NDK.DRAROVEL_Shape CreateCopy()
        {
            // The copy takes this shape as its source, with no buffer, uid 0, no layer and this
            // shape's dimension. unmapGeometry is called on it before it is handed out, just as
            // the editing methods call it before writing.
            DRAROVEL_Shape tmpS = (DRAROVEL_Shape)(new DRAROVEL_ShapePolygon(this, null, false, 0, null, FDimension));
            tmpS.unmapGeometry();
            return tmpS;
        }
        
        /// <inheritdoc/>
        public override void AddPoint(
                                     // point coordinates
                                     LorlaRel.NDK.DRAROVEL_Point _ptg
                                 )
        {
            {
                // Appends a point to the last part. 3D shapes forward to AddPoint3D with the point
                // widened. 2D shapes unproject the point to layer coordinates, unless locked at or
                // above gisLockProjection, and then rewrite the closing vertex. The layer is
                // marked modified in finally, even when writing fails.
                DRAROVEL_ShapePolygon _shape = this;
                if (FShape3D)
                    AddPoint3D(__Global.GisPoint3DFrom2D(_ptg));
                else
                {
                    DRAROVEL_Point pl;
                    DRAROVEL_Point po;
                    _shape.unmapGeometry();
                    FIsFixed = false;
                    try
                    {
                        // project point
                        pl = _ptg;
                        if (lockMode < DRAROVEL_Lock.gisLockProjection)
                        {
                            if (_shape.Layer != null)
                                _shape.Layer.Unproject_Ref(ref pl);
                        }
                        // With no lock, the first point A is written twice, giving A,A. Adding B
                        // drops the last stored point, writes B and appends A again, giving A,B,A;
                        // adding C then gives A,B,C,A. Callers in this class call AddPart before
                        // adding the first point of a part.
                        int lastPart = GetNumParts() - 1;
                        if (GetPartSize(lastPart) == 0)
                        {
                            // if first point then store first point as the orginal one
                            setPoint(lastPart, -1, pl);
                            if (lockMode == DRAROVEL_Lock.gisLockNone)
                                setPoint(lastPart, -1, pl);
                            return;
                        }

                        // store the last point
                        DRAROVEL_Lock lmd = lockMode;
                        lockMode = DRAROVEL_Lock.gisLockProjection;
                        po = GetPoint(lastPart, 0);
                        lockMode = lmd;
                        // decrease the number of points to ignore the last one
                        if ((lockMode == DRAROVEL_Lock.gisLockNone) || !lockModified)
                            FParts.Dec(36);
                        // store & close the polygon
                        setPoint(lastPart, -1, pl);
                        // Under any lock only the new point is stored and no closing copy is
                        // appended. With gisLockNone the first point is appended again unless the
                        // new point equals it, so adding the start point once more does not leave
                        // two copies at the end.
                        if (lockMode == DRAROVEL_Lock.gisLockNone)
                        {
                            if (!__Global.GisIsSamePoint(po, pl))
                                setPoint(lastPart, -1, po);
                        }
                    }
                    finally
                    {
                        _shape.layerModified(true);
                    }
                }
            }
            
        }
        
        /// <inheritdoc/>
        public override void AddPoint3D(
                                       // point coordinates
                                       LorlaRel.NDK.DRAROVEL_Point3D _ptg
                                   )
        {
            {
                // Same steps as AddPoint for shapes with Z and M. Points are unprojected with
                // Unproject3D_Ref and compared with GisIsSamePoint3D. 2D shapes forward to
                // AddPoint with Z and M dropped.
                DRAROVEL_ShapePolygon _shape = this;
                if (FShape3D)
                {
                    DRAROVEL_Point3D pl;
                    DRAROVEL_Point3D po;
                    _shape.unmapGeometry();
                    FIsFixed = false;
                    try
                    {
                        // project point
                        pl = _ptg;
                        if (lockMode < DRAROVEL_Lock.gisLockProjection)
                        {
                            if (_shape.Layer != null)
                                _shape.Layer.Unproject3D_Ref(ref pl);
                        }
                        int lastPart = GetNumParts() - 1;
                        if (GetPartSize(lastPart) == 0)
                        {
                            // if first point then store first point as the orginal one
                            setPoint3D(lastPart, -1, pl);
                            if (lockMode == DRAROVEL_Lock.gisLockNone)
                                setPoint3D(lastPart, -1, pl);
                            return;
                        }

                        // store the last point
                        DRAROVEL_Lock lmd = lockMode;
                        lockMode = DRAROVEL_Lock.gisLockProjection;
                        po = GetPoint3D(lastPart, 0);
                        lockMode = lmd;
                        // decrease the number of points to ignore the last one
                        if ((lockMode == DRAROVEL_Lock.gisLockNone) || !lockModified)
                            FParts.Dec(36);
                        // store & close the polygon
                        setPoint3D(lastPart, -1, pl);
                        if (lockMode == DRAROVEL_Lock.gisLockNone)
                        {
                            if (!__Global.GisIsSamePoint3D(po, pl))
                                setPoint3D(lastPart, -1, po);
                        }
                    }
                    finally
                    {
                        _shape.layerModified(true);
                    }
                }
                else
                    AddPoint(__Global.GisPoint2DFrom3D(_ptg));
            }
        }
        
        /// <inheritdoc/>
        public override void AddPointUnconditional(
                                                  // point coordinates
                                                  LorlaRel.NDK.DRAROVEL_Point _ptg
                                              )
        {
            {
                // Like AddPoint, but it writes at explicit indexes and does not skip the closing
                // copy. Under any lock the point is written at index GetPartSize and nothing else
                // happens. With no lock, the last stored point is replaced by the new one and the
                // first point is appended after it, even when the two are equal: for A,B,A, adding
                // C writes C at index 2 and A at index 3.
                DRAROVEL_ShapePolygon _shape = this;
                if (FShape3D)
                    AddPointUnconditional3D(__Global.GisPoint3DFrom2D(_ptg));
                else
                {
                    DRAROVEL_Point pl;
                    DRAROVEL_Point po;
                    _shape.unmapGeometry();
                    FIsFixed = false;
                    try
                    {
                        // project point
                        pl = _ptg;
                        if (lockMode < DRAROVEL_Lock.gisLockProjection)
                        {
                            if (_shape.Layer != null)
                                _shape.Layer.Unproject_Ref(ref pl);
                        }
                        int lastPart = GetNumParts() - 1;
                        int lastIndex = GetPartSize(lastPart);
                        if (lockMode != DRAROVEL_Lock.gisLockNone)
                        {
                            setPoint(lastPart, lastIndex, pl);
                            return;
                        }
                        if (lastIndex == 0)
                        {
                            // if first point then store first point as the orginal one
                            setPoint(lastPart, lastIndex, pl);
                            lastIndex += 1;
                            setPoint(lastPart, lastIndex, pl);
                            return;
                        }

                        // store the last point
                        DRAROVEL_Lock lmd = lockMode;
                        lockMode = DRAROVEL_Lock.gisLockProjection;
                        po = GetPoint(lastPart, 0);
                        lockMode = lmd;
                        FParts.Dec(36);
                        // store & close the polygon
                        lastIndex -= 1;
                        setPoint(lastPart, lastIndex, pl);
                        lastIndex += 1;
                        setPoint(lastPart, lastIndex, po);
                    }
                    finally
                    {
                        _shape.layerModified(true);
                    }
                }
            }
        }
        
        /// <inheritdoc/>
        public override void AddPointUnconditional3D(
                                                    // point coordinates
                                                    LorlaRel.NDK.DRAROVEL_Point3D _ptg
                                                )
        {
            {
                // 3D twin of AddPointUnconditional. It uses Unproject3D_Ref and GetPoint3D, and 2D
                // shapes forward to AddPointUnconditional with Z and M dropped.
                DRAROVEL_ShapePolygon _shape = this;
                if (FShape3D)
                {
                    DRAROVEL_Point3D pl;
                    DRAROVEL_Point3D po;
                    _shape.unmapGeometry();
                    FIsFixed = false;
                    try
                    {
                        // project point
                        pl = _ptg;
                        if (lockMode < DRAROVEL_Lock.gisLockProjection)
                        {
                            if (_shape.Layer != null)
                                _shape.Layer.Unproject3D_Ref(ref pl);
                        }
                        int lastPart = GetNumParts() - 1;
                        int lastIndex = GetPartSize(lastPart);
                        if (lockMode != DRAROVEL_Lock.gisLockNone)
                        {
                            setPoint3D(lastPart, lastIndex, pl);
                            return;
                        }
                        if (lastIndex == 0)
                        {
                            // if first point then store first point as the orginal one
                            setPoint3D(lastPart, lastIndex, pl);
                            lastIndex += 1;
                            setPoint3D(lastPart, lastIndex, pl);
                            return;
                        }

                        // store the last point
                        DRAROVEL_Lock lmd = lockMode;
                        lockMode = DRAROVEL_Lock.gisLockProjection;
                        po = GetPoint3D(lastPart, 0);
                        lockMode = lmd;
                        FParts.Dec(36);
                        // store & close the polygon
                        lastIndex -= 1;
                        setPoint3D(lastPart, lastIndex, pl);
                        lastIndex += 1;
                        setPoint3D(lastPart, lastIndex, po);
                    }
                    finally
                    {
                        _shape.layerModified(true);
                    }
                }
                else
                    AddPointUnconditional(__Global.GisPoint2DFrom3D(_ptg));
            }
        }
        
        /// <inheritdoc/>
        /// <remarks>
        ///   The shape is truncated to the view, its parts are put into the viewer's point
        ///   buffers, then the area is filled (plain, hatch or bitmap brush, or a fill symbol
        ///   repeated inside it) and outlined (pen or outline symbol); a selected shape gets the
        ///   selection drawn over it. The truncated copy is freed and the canvas handles are
        ///   released even when drawing fails.
        /// </remarks>
        public override void Draw()
        {
            // Hidden, deleted or empty shapes draw nothing. A null result from
            // getTruncatedShape(1) also ends the call before any canvas state or buffer is
            // touched.
            if (IsHidden || IsDeleted || IsEmpty)
                return;

            DRAROVEL_Shape shp = getTruncatedShape(1);
            if (shp == null)
                return;

            DRAROVEL_Viewer viewer = Viewer;
            try
            {
                DRAROVEL_ParamsArea prm = Params.Area;
                int parts = 0;

                // The point buffers are shared by the viewer and only grow.
                if ((viewer.DrawBuf == null) || (viewer.DrawBuf.Length < shp.GetNumPoints()))
                    viewer.DrawBuf = new System.Drawing.Point[shp.GetNumPoints()];
                if ((viewer.PartsBuf == null) || (viewer.PartsBuf.Length < shp.GetNumParts()))
                    viewer.PartsBuf = new int[shp.GetNumParts()];
                if ((viewer.HolesBuf == null) || (viewer.HolesBuf.Length < shp.GetNumParts()))
                    viewer.HolesBuf = new byte[shp.GetNumParts()];

                // The buffers are filled from the truncated copy. When it yields no parts the
                // method returns, and the finally block still frees the copy and releases the
                // canvas handles.
                if (!shp.prepareDrawBuf(0, ref parts) || (parts == 0))
                    return;

                // These are the same transform terms that prepareDrawBuf uses. They are handed on
                // so the brush origins line up with the projected extent in screen pixels.
                double factor = viewer.Zoom;
                int rshift = viewer.ViewportOffset.X + viewer.PrintShiftPt.X;
                int tshift = viewer.ViewportOffset.Y + viewer.PrintShiftPt.Y;
                double xl = -viewer.Extent.XMin - viewer.Viewport.X;
                double yl = viewer.Extent.YMax - viewer.Viewport.Y;
                double bx96 = 0, by96 = 0;
                int hspacing = 0, vspacing = 0, xs = 0, ys = 0;
                Rectangle rct = viewer.Canvas.ClipRect;

                // fill
                viewer.Canvas.SetFillBrush(prm.Color, prm.Bitmap, prm.Pattern);
                // With a fill symbol, outside incremental paint, the area brush is cleared so that
                // only the symbols placed by drawFillSymbol fill the shape. Otherwise the hatch or
                // bitmap brush origin is aligned to the shape.
                if ((prm.Symbol != null) && !viewer.InIncrementalPaint)
                    viewer.Canvas.Brush.Style = DRAROVEL_BrushStyle.gisBsClear;
                else
                    setFillBrushOrigin(prm, xl, factor, rshift, yl, tshift);

                // outline: with an outline symbol the pen only closes the fill
                if ((prm.OutlineSymbol == null) || viewer.InIncrementalPaint)
                    viewer.Canvas.SetOutlinePen(prm.OutlineColor, prm.OutlineStyle, prm.OutlineBitmap,
                                                prm.OutlinePattern, viewer.TwipsToPixels(prm.OutlineWidth));
                else
                    viewer.Canvas.SetOutlinePen(prm.OutlineColor, DRAROVEL_PenStyle.gisPsClear, null,
                                                prm.OutlinePattern, 0);
                // drawParts takes these values by ref because it sets the outline origin again
                // after it resets the canvas brush and pen.
                setOutlineBrushOrigin(prm, xl, factor, rshift, ref bx96, yl, tshift, ref by96,
                                      ref hspacing, ref vspacing, ref xs, ref ys);

                drawParts(true, parts, rct, prm, prm.OutlineColor, prm.OutlineStyle, prm.OutlineBitmap,
                          prm.OutlinePattern, xl, factor, rshift, ref bx96, yl, tshift, ref by96,
                          ref hspacing, ref vspacing, ref xs, ref ys);

                // Symbols are skipped during incremental paint, where the plain brush and the full
                // outline pen chosen above are used instead.
                if (!viewer.InIncrementalPaint)
                {
                    if (prm.Symbol != null)
                        drawFillSymbol(prm, parts);
                    if (prm.OutlineSymbol != null)
                        drawOutlineSymbol(prm, parts);
                }

                // For a selected shape, the screen buffers are rebuilt from the truncated copy
                // before drawSelection runs. The polygon fill mode is switched to 2 for the
                // selection and restored afterwards, once brush and pen are reset.
                if (IsSelected)
                {
                    int outline = viewer.TwipsToPixels(viewer.SelectionWidth);
                    shp.prepareDrawBuf(0, ref parts);
                    int fillMode = viewer.Canvas.SetPolyFillMode(2);
                    drawSelection(outline, true, true, parts, rct);
                    viewer.Canvas.ResetBrushAndPen();
                    viewer.Canvas.SetPolyFillMode(fillMode);
                }
            }
            finally
            {
                freeTruncatedShape(ref shp);
                viewer.Canvas.ReleaseHandles();
            }
        }

        /// <summary>
        /// Aligns a hatch or bitmap fill brush to the shape's projected extent (as
        /// setOutlineBrushOrigin does for the outline), so the pattern stays fixed to the shape.
        /// </summary>
        void setFillBrushOrigin(DRAROVEL_ParamsArea _pen, double _xl, double _factor, int _rshift, double _yl, int _tshift)
        {
            int w, h;
            // Hatch patterns tile every 8 pixels and a bitmap brush tiles by its own size. A clear
            // or solid brush without a bitmap leaves the origin unchanged.
            if ((_pen.Pattern != DRAROVEL_BrushStyle.gisBsClear) && (_pen.Pattern != DRAROVEL_BrushStyle.gisBsSolid))
            {
                w = 8;
                h = 8;
            }
            else if (_pen.Bitmap != null)
            {
                w = _pen.Bitmap.Width;
                h = _pen.Bitmap.Height;
            }
            else
                return;
            // A bitmap with no width or height would make the modulo below divide by zero, so it
            // leaves the origin alone.
            if ((w <= 0) || (h <= 0))
                return;
            DRAROVEL_Extent ext = ProjectedExtent;
            double bx = (ext.XMin + _xl) * _factor + _rshift;
            double by = (-ext.YMax + _yl) * _factor + _tshift;
            // left is bx modulo w, rounded: bx = 21.3 and w = 8 give 21.3 - 2 * 8 = 5.3, so left
            // is 5. For a negative bx one more whole period is subtracted, which keeps the tiling
            // phase the same.
            int left = (int)LorlaRel.RTL.__Global.Round(bx - LorlaRel.RTL.__Global.Int(bx / w) * w);
            int top = (int)LorlaRel.RTL.__Global.Round(by - LorlaRel.RTL.__Global.Int(by / h) * h);
            if (bx < 0)
                left -= w;
            if (by < 0)
                top -= h;
            Viewer.Canvas.SetBrushOrgEx(left, top);
        }

        /// <summary>
        /// Draws the outline symbol along each part in the screen buffers. Each part is moved to
        /// the start of DrawBuf for DrawLine, and the buffer is put back afterwards.
        /// </summary>
        void drawOutlineSymbol(DRAROVEL_ParamsArea _pen, int _parts)
        {
            // total is the number of screen points in all drawn parts. The snapshot in all lets
            // each part be copied to index 0 for DrawLine and the whole buffer be restored in
            // finally, so DrawBuf is unchanged for anything that reads it later.
            DRAROVEL_Viewer viewer = Viewer;
            int total = 0;
            for (int i = 0; i < _parts; i++)
                total += viewer.PartsBuf[i];
            System.Drawing.Point[] all = new System.Drawing.Point[total];
            Array.Copy(viewer.DrawBuf, all, total);
            _pen.OutlineSymbol.Prepare(viewer, _pen.OutlineWidth, _pen.OutlineColor, _pen.OutlineColor,
                                       _pen.OutlineSymbolRotate, _pen.OutlineSymbolGap,
                                       DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter, false);
            try
            {
                int j = 0;
                for (int i = 0; i < _parts; i++)
                {
                    int n = viewer.PartsBuf[i];
                    // Unmarked parts and parts of a single point are skipped, but j still advances
                    // past them so the next part's offset stays correct.
                    if ((viewer.HolesBuf[i] != 0) && (n > 1))
                    {
                        Array.Copy(all, j, viewer.DrawBuf, 0, n);
                        __Global.DrawLine(viewer, _pen.OutlineSymbol, n);
                    }
                    j += n;
                }
            }
            finally
            {
                _pen.OutlineSymbol.Unprepare();
                Array.Copy(all, viewer.DrawBuf, total);
            }
        }

        /// <summary>
        /// Fills the area with the fill symbol: the symbol is drawn on a grid of its size plus the
        /// gap, at each grid point that lies inside the parts in the screen buffers (even-odd
        /// rule, so holes stay empty) and within the clip rectangle.
        /// </summary>
        void drawFillSymbol(DRAROVEL_ParamsArea _pen, int _parts)
        {
            DRAROVEL_Viewer viewer = Viewer;
            // The grid step is the symbol size plus the gap, both converted from twips to pixels
            // and taken as absolute values. A floor of 2 pixels keeps the loops below always
            // advancing.
            int step = LorlaRel.RTL.__Global.Abs(viewer.TwipsToPixels(_pen.SymbolSize)) +
                       LorlaRel.RTL.__Global.Abs(viewer.TwipsToPixels(_pen.SymbolGap));
            if (step < 2)
                step = 2;

            int total = 0;
            int xmin = int.MaxValue, ymin = int.MaxValue, xmax = int.MinValue, ymax = int.MinValue;
            for (int i = 0; i < _parts; i++)
                total += viewer.PartsBuf[i];
            // The bounding box of all screen points is then narrowed to the canvas clip rectangle.
            for (int i = 0; i < total; i++)
            {
                System.Drawing.Point p = viewer.DrawBuf[i];
                if (p.X < xmin) xmin = p.X;
                if (p.X > xmax) xmax = p.X;
                if (p.Y < ymin) ymin = p.Y;
                if (p.Y > ymax) ymax = p.Y;
            }
            Rectangle clip = viewer.Canvas.ClipRect;
            xmin = LorlaRel.RTL.__Global.Max(xmin, clip.Left);
            ymin = LorlaRel.RTL.__Global.Max(ymin, clip.Top);
            xmax = LorlaRel.RTL.__Global.Min(xmax, clip.Right);
            ymax = LorlaRel.RTL.__Global.Min(ymax, clip.Bottom);
            // Nothing is drawn and the symbol is not prepared when the box misses the clip
            // rectangle. This also covers the case of zero points, where xmin stays at
            // int.MaxValue.
            if ((xmin > xmax) || (ymin > ymax))
                return;

            // The grid is anchored to the screen origin, so neighbouring shapes share it.
            int x0 = xmin - ((xmin % step) + step) % step + step / 2;
            // ((v % step) + step) % step is a non-negative remainder even for negative v, so x0
            // and y0 are the grid centres of the cells holding xmin and ymin. With step 10, xmin
            // 23 gives 23 - 3 + 5 = 25 and xmin -7 gives -7 - 3 + 5 = -5, so centres fall on -5,
            // 5, 15, 25 either way.
            int y0 = ymin - ((ymin % step) + step) % step + step / 2;

            _pen.Symbol.Prepare(viewer, _pen.SymbolSize, _pen.Color, _pen.OutlineColor,
                                _pen.SymbolRotate, 0, DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter, true);
            try
            {
                // Each grid centre inside the drawn parts gets one symbol. Unprepare runs in
                // finally even if a draw fails.
                for (int y = y0; y <= ymax; y += step)
                    for (int x = x0; x <= xmax; x += step)
                        if (isInsideDrawBuf(x, y, _parts))
                            _pen.Symbol.Draw(x, y);
            }
            finally
            {
                _pen.Symbol.Unprepare();
            }
        }

        /// <summary>
        /// True if the pixel (_x, _y) lies inside the parts in the screen buffers by the even-odd
        /// rule.
        /// </summary>
        bool isInsideDrawBuf(int _x, int _y, int _parts)
        {
            // Casts a horizontal ray to the right of the pixel and flips inside at every edge it
            // crosses, over all marked parts together. A pixel inside a hole therefore crosses
            // twice and ends up outside. Each edge runs from b to a, with b trailing a, starting
            // with the edge from the last point to the first. The half-open test on Y counts a
            // vertex on the ray once and keeps pb.Y - pa.Y from being zero in the division.
            DRAROVEL_Viewer viewer = Viewer;
            bool inside = false;
            int j = 0;
            for (int i = 0; i < _parts; i++)
            {
                int n = viewer.PartsBuf[i];
                if ((viewer.HolesBuf[i] != 0) && (n > 2))
                {
                    for (int a = j, b = j + n - 1; a < j + n; b = a++)
                    {
                        System.Drawing.Point pa = viewer.DrawBuf[a];
                        System.Drawing.Point pb = viewer.DrawBuf[b];
                        if (((pa.Y > _y) != (pb.Y > _y)) &&
                            (_x < (double)(pb.X - pa.X) * (_y - pa.Y) / (pb.Y - pa.Y) + pa.X))
                            inside = !inside;
                    }
                }
                j += n;
            }
            return inside;
        }

        /// <inheritdoc/>
        public override void DrawEditingPoints()
        {
            {
                // Nothing is drawn for hidden, deleted or empty shapes. Otherwise the base helper
                // draws the vertices together with the lines joining them.
                DRAROVEL_ShapePolygon _shape = this;
                if ((_shape.IsHidden || _shape.IsDeleted) || _shape.IsEmpty)
                    return;
                _shape.drawEditingPointsWithLines();
            }
        }
        
        /// <inheritdoc/>
        public override void DrawEditingPointsEx()
        {
            {
                // Same guard as DrawEditingPoints, leading to the Ex form of the helper.
                DRAROVEL_ShapePolygon _shape = this;
                if ((_shape.IsHidden || _shape.IsDeleted) || _shape.IsEmpty)
                    return;
                _shape.drawEditingPointsWithLinesEx();
            }
        }
        
        /// <inheritdoc/>
        public override double Distance2Part(
                                             // coordinates to be checked
                                             LorlaRel.NDK.DRAROVEL_Point _ptg,
                                             // precision range
                                             double _prec,
                                             // part to be checked
                                             int _part,
                                             // returned projection point on the boundary of the part
                                             ref LorlaRel.NDK.DRAROVEL_Point _proj
                                         )
        {
            {
                // Returns the distance from _ptg to the boundary of one part and sets _proj to the
                // nearest boundary point. When _prec is non-negative and _ptg lies inside the
                // part, the search starts from |_prec| instead of the 1.7E+308 sentinel, and the
                // result is scaled by 0.95. For example, an inside point with _prec 5 and nearest
                // edge 3 returns 2.85; with nearest edge 8 it returns 4.75, and _proj stays at
                // _ptg.
                int j;

                double dist, d;
                bool inside;
                int sz;
                int def6;
                dist = 1.7E+308;
                _proj = _ptg;
                inside = false;
                if ((_prec >= 0) && (__Global.GisIsPointInsidePolygon(_ptg, this, _part)))
                {
                    dist = LorlaRel.RTL.__Global.Abs(_prec);
                    inside = true;
                }
                sz = GetPartSize(_part);
                // A one-point part has no edges, so the plain point distance is used even for the
                // inside case.
                if (sz == 1)
                {
                    dist = __Global.GisPoint2Point(GetPoint(_part, 0), _ptg);
                    _proj = GetPoint(_part, 0);
                }
                else
                {
                    // j runs over every stored edge, including the closing one when the last point
                    // repeats the first. An edge with either end above 1E+30 is skipped.
                    for (
                    j = 0, def6 = sz - 2; j <= def6; j++)
                    {
                        var i = j;
                        var i2 = j + 1;
                        var pt1 = GetPoint(_part, i);
                        if (pt1.X > 1E+30 || pt1.Y > 1E+30)
                            continue;
                        var pt2 = GetPoint(_part, i2);
                        if (pt2.X > 1E+30 || pt2.Y > 1E+30)
                            continue;
                        d = __Global.GisLine2Point(pt1, pt2, _ptg);
                        if (d < dist)
                        {
                            dist = d;
                            _proj = __Global.GisPointOnLine(pt1, pt2, _ptg);
                        }
                    }
                }
                if (inside)
                    dist *= 0.95;
                return dist;
            }
        }
        
        /// <inheritdoc/>
        public override LorlaRel.NDK.DRAROVEL_Point Centroid()
        {
            {
                // Area-weighted centroid over all parts by the shoelace formula. Each edge adds
                // cross / 2 to the area and (x1 + x2) * cross / 6 to the moment, and the centroid
                // is moment / area. Coordinates are taken relative to the shape's first point. For
                // the square 0,0 2,0 2,2 0,2 0,0 the area is 4 and the result is (1,1). An empty
                // shape returns (0,0).
                DRAROVEL_ShapePolygon _shape = this;
                DRAROVEL_Point prv;
                double a;
                int i, n, j, start, end;
                double area;
                DRAROVEL_Point Cg = default (DRAROVEL_Point);
                DRAROVEL_Point P1, P2;
                P1 = default (DRAROVEL_Point);
                P2 = default (DRAROVEL_Point);
                DRAROVEL_Point result = default (DRAROVEL_Point);
                int def7;
                if (_shape.IsEmpty)
                {
                    result = __Global.GisPoint(0, 0);
                    return result;
                }

                area = 0;
                Cg.X = 0;
                Cg.Y = 0;
                P1.X = 0;
                P1.Y = 0;
                prv = GetFirstPoint();
                for (
                i = 0, def7 = GetNumParts() - 1; i <= def7; i++)
                {
                    n = GetPartSize(i);
                    // j starts at the last index, so the first edge runs from the last point to
                    // the first. In a ring that already ends on its first point this edge has zero
                    // length and adds nothing.
                    j = n - 1;
                    int def8;
                    for (
                    start = 0, def8 = n - 1; start <= def8; start++)
                    {
                        P1 = GetPoint(i, j);
                        P1.X = P1.X - prv.X;
                        P1.Y = P1.Y - prv.Y;
                        P2 = GetPoint(i, start);
                        P2.X = P2.X - prv.X;
                        P2.Y = P2.Y - prv.Y;
                        j = start;
                        end = start + 1;
                        a = (P2.Y * P1.X - P1.Y * P2.X) / 2;
                        area += a;
                        Cg.X = Cg.X + (((P1.X + P2.X) * (P2.Y * P1.X - P1.Y * P2.X)) / 6);
                        Cg.Y = Cg.Y + (((P1.Y + P2.Y) * (P2.Y * P1.X - P1.Y * P2.X)) / 6);
                    }
                }
                // With zero total area, for example a line-like ring, the centre of the extent is
                // used instead. It is projected when the shape has a layer and a lock below
                // gisLockProjection.
                if (area != 0)
                {
                    result.X = Cg.X / area + prv.X;
                    result.Y = Cg.Y / area + prv.Y;
                }
                else
                {
                    result = __Global.GisPoint((_shape.Extent.XMin + _shape.Extent.XMax) / 2,
                    (_shape.Extent.YMin + _shape.Extent.YMax) / 2);
                    if ((_shape.Layer != null) && (lockMode < DRAROVEL_Lock.gisLockProjection))
                        _shape.Layer.Project_Ref(ref result);
                }
                return result;
            }
        }
        
        /// <inheritdoc/>
        public override LorlaRel.NDK.DRAROVEL_Point PointOnShape()
        {
            {
                DRAROVEL_ShapePolygon _shape = this;
                DRAROVEL_Point result = default (DRAROVEL_Point);
                DRAROVEL_Point Cc;
                DRAROVEL_ShapePolygon lparam, local;
                double ratioX, ratioY, lastRatioX, lastRatioY, dl, dr, db, dt;
                bool leftHalf, bottomHalf, sameX, sameY;
                DRAROVEL_Extent ext, segment_ext, ext_base;
                ext_base = default (DRAROVEL_Extent);
                ext = ext_base;
                local = null;
                // Returns a point inside the polygon, starting from the centroid. While the
                // centroid of the current piece lies outside that piece, the piece's extent is cut
                // at the centroid, the piece is clipped to one half with getIntersectInternal, and
                // the new piece's centroid is tried. An unlocked shape is locked with
                // gisLockInternal for the search and the result is projected through the layer
                // afterwards.
                bool unlock = lockMode == DRAROVEL_Lock.gisLockNone;
                if (unlock)
                    Lock(DRAROVEL_Lock.gisLockInternal);
                try
                {
                    Cc = Centroid();
                    result = Cc;
                    if (!__Global.GisIsPointInsidePolygon(Cc, this))
                    {
                        local = this;
                        lastRatioY = 0;
                        lastRatioX = 0;
                        bool first = true;
                        bool found = true;
                        do
                        {
                            segment_ext = local.Extent;
                            dl = LorlaRel.RTL.__Global.Abs(Cc.X - segment_ext.XMin);
                            dr = LorlaRel.RTL.__Global.Abs(segment_ext.XMax - Cc.X);
                            db = LorlaRel.RTL.__Global.Abs(Cc.Y - segment_ext.YMin);
                            dt = LorlaRel.RTL.__Global.Abs(segment_ext.YMax - Cc.Y);
                            // ratioX is the larger of the two side distances over the smaller. It
                            // is 0 when the centroid sits on the left edge and 1.7E+308 on the
                            // right edge. leftHalf keeps the narrower side: with XMin 0, XMax 10
                            // and Cc.X 2, dl 2 and dr 8 give ratioX 4 and the range 0..2.
                            if (dl == 0)
                            {
                                ratioX = 0;
                                leftHalf = true;
                            }
                            else if (dr == 0)
                            {
                                ratioX = 1.7E+308;
                                leftHalf = false;
                            }
                            else if (dl > dr)
                            {
                                ratioX = dl / dr;
                                leftHalf = false;
                            }
                            else
                            {
                                ratioX = dr / dl;
                                leftHalf = true;
                            }
                            // sameX and sameY record whether each ratio is unchanged from the
                            // previous round. The first round compares against 0.
                            if (lastRatioX == ratioX)
                                sameX = true;
                            else
                            {
                                sameX = false;
                                lastRatioX = ratioX;
                            }
                            if (db == 0)
                            {
                                ratioY = 0;
                                bottomHalf = true;
                            }
                            else if (dt == 0)
                            {
                                ratioY = 1.7E+308;
                                bottomHalf = false;
                            }
                            else if (db > dt)
                            {
                                ratioY = db / dt;
                                bottomHalf = false;
                            }
                            else
                            {
                                ratioY = dt / db;
                                bottomHalf = true;
                            }
                            if (lastRatioY == ratioY)
                                sameY = true;
                            else
                            {
                                sameY = false;
                                lastRatioY = ratioY;
                            }
                            // The X axis is cut when it is more off-centre than Y, unless its
                            // ratio repeated while Y's changed. In every other case Y is cut. An
                            // axis whose previous cut changed nothing thus gives way to the other.
                            if ((ratioX > ratioY) && (!sameX || sameY))
                            {
                                ext.YMin = segment_ext.YMin;
                                ext.YMax = segment_ext.YMax;
                                if (leftHalf)
                                {
                                    ext.XMin = segment_ext.XMin;
                                    ext.XMax = Cc.X;
                                }
                                else
                                {
                                    ext.XMin = Cc.X;
                                    ext.XMax = segment_ext.XMax;
                                }
                            }
                            else
                            {
                                ext.XMin = segment_ext.XMin;
                                ext.XMax = segment_ext.XMax;
                                if (bottomHalf)
                                {
                                    ext.YMin = segment_ext.YMin;
                                    ext.YMax = Cc.Y;
                                }
                                else
                                {
                                    ext.YMin = Cc.Y;
                                    ext.YMax = segment_ext.YMax;
                                }
                            }
                            // A null piece ends the search. The centroid is used if it lies in the
                            // whole polygon, otherwise the first stored point.
                            lparam = local.getIntersectInternal(ext, true) as LorlaRel.NDK.DRAROVEL_ShapePolygon;
                            if (lparam == null)
                            {
                                if (__Global.GisIsPointInsidePolygon(Cc, this))
                                    result = Cc;
                                else
                                    result = GetFirstPoint();
                                found = false;
                                break;
                            }
                            // Each intermediate piece is freed as soon as the next one exists. In
                            // the first round local is this shape itself, which must not be freed.
                            if (!first)
                            {
                                object _temp101;
                                _temp101 = local;
                                __Global.FreeObject(ref _temp101);
                                local = (LorlaRel.NDK.DRAROVEL_ShapePolygon)_temp101;
                            }
                            else
                                first = false;
                            local = lparam;
                            Cc = lparam.Centroid();
                        }
                        while (!__Global.GisIsPointInsidePolygon(Cc, lparam));
                        if (found)
                            result = Cc;
                    }
                }
                finally
                {
                    // The last piece is freed unless the loop never replaced this shape. The
                    // result is projected only when this method took the lock itself.
                    if (!ReferenceEquals(local, this))
                    {
                        object _temp101;
                        _temp101 = local;
                        __Global.FreeObject(ref _temp101);
                        local = (LorlaRel.NDK.DRAROVEL_ShapePolygon)_temp101;
                    }
                    if (unlock)
                    {
                        Unlock();
                        if (_shape.Layer != null)
                            result = _shape.Layer.Project(result);
                    }
                }
                return result;
            }
        }
        
        /// <inheritdoc/>
        public override double Area()
        {
            {
                // Signed shoelace sum over every stored edge of every part, relative to the first
                // usable point O; the absolute value is returned. Parts add with their signs, so a
                // ring wound opposite to the outer ring subtracts. Example:
                // (0,0),(4,0),(0,3),(0,0) gives terms 0, 6 and 0, so the area is 6. Edges touching
                // a point above 1E+30 are skipped.
                int j;
                double result = 0;
                double x1;
                DRAROVEL_Point P1, P2, O;
                P1 = default (DRAROVEL_Point);
                P2 = default (DRAROVEL_Point);
                O = default (DRAROVEL_Point);
                bool first;
                int n, start, end;
                first = true;
                int def6;
                for (
                j = 0, def6 = GetNumParts() - 1; j <= def6; j++)
                {
                    n = GetPartSize(j);
                    int def7;
                    for (
                    start = 0, def7 = n - 2; start <= def7; start++)
                    {
                        end = start + 1;
                        P1 = GetPoint(j, start);
                        if ((P1.X > 1E+30) || (P1.Y > 1E+30))
                            continue;
                        if (first)
                        {
                            O = P1;
                            first = false;
                        }
                        P1.X = P1.X - O.X;
                        P1.Y = P1.Y - O.Y;
                        P2 = GetPoint(j, end);
                        if ((P2.X > 1E+30) || (P2.Y > 1E+30))
                            continue;
                        P2.X = P2.X - O.X;
                        P2.Y = P2.Y - O.Y;
                        result += (P2.Y * P1.X - P1.Y * P2.X) / 2;
                    }
                }
                x1 = LorlaRel.RTL.__Global.Abs(result);
                return x1;
            }
        }
        
        /// <inheritdoc/>
        public override double AreaCS()
        {
            {
                // Area in a local coordinate system built from the layer's geographic CS. It
                // returns -1 without a layer, or when the CS is neither projected nor geographic.
                // Each point is converted from the layer CS into lengthcs and fed into the same
                // relative shoelace sum as Area.
                DRAROVEL_ShapePolygon _shape = this;
                DRAROVEL_Lock lmode;
                int ring, k, p, cnt;
                double res;
                DRAROVEL_Point Pnt, Pnt1, Org;
                DRAROVEL_CSGeographicCoordinateSystem geodcs;
                DRAROVEL_CSCoordinateSystem cs;
                DRAROVEL_CSCoordinateSystem lengthcs;
                Org = default (DRAROVEL_Point);
                double result = -1;
                if (_shape.Layer == null)
                    return result;
                cs = _shape.Layer.CS;
                if (cs is LorlaRel.NDK.DRAROVEL_CSProjectedCoordinateSystem)
                    geodcs = ((cs as DRAROVEL_CSProjectedCoordinateSystem).Geocs);
                else if (cs is LorlaRel.NDK.DRAROVEL_CSGeographicCoordinateSystem)
                    geodcs = (cs as DRAROVEL_CSGeographicCoordinateSystem);
                else
                    return result;
                // lengthcs is prepared anew on every call, from the geographic CS's WKT and EPSG
                // code and the list's default parameters.
                lengthcs = __Global.CSProjectedCoordinateSystemList().Prepare(-1, "LOCAL_CS[" + geodcs.WKT, geodcs.EPSG, 9001, 810012,
                __Global.CSProjectedCoordinateSystemList().DefaultParams(810012)
                );
                res = 0;
                lmode = lockMode;
                // Points are read under gisLockProjection so GetPoint returns them in the layer CS
                // that FromCS expects. The old mode comes back in finally.
                lockMode = DRAROVEL_Lock.gisLockProjection;
                try
                {
                    bool first = true;
                    int def6;
                    for (
                    ring = 0, def6 = GetNumParts() - 1; ring <= def6; ring++)
                    {
                        cnt = GetPartSize(ring);
                        int def7;
                        for (
                        k = 0, def7 = cnt - 2; k <= def7; k++)
                        {
                            p = k + 1;
                            // The check for values above 1E+30 runs after conversion, so a point
                            // the conversion cannot place drops its edge from the sum.
                            Pnt = lengthcs.FromCS(cs, GetPoint(ring, k));
                            if ((Pnt.X > 1E+30) || (Pnt.Y > 1E+30))
                                continue;
                            if (first)
                            {
                                Org = Pnt;
                                first = false;
                            }
                            Pnt.X = Pnt.X - Org.X;
                            Pnt.Y = Pnt.Y - Org.Y;
                            Pnt1 = lengthcs.FromCS(cs, GetPoint(ring, p));
                            if ((Pnt1.X > 1E+30) || (Pnt1.Y > 1E+30))
                                continue;
                            Pnt1.X = Pnt1.X - Org.X;
                            Pnt1.Y = Pnt1.Y - Org.Y;
                            res += (Pnt1.Y * Pnt.X - Pnt.Y * Pnt1.X) / 2;
                        }
                    }
                    result = LorlaRel.RTL.__Global.Abs(res);
                }
                finally
                {
                    lockMode = lmode;
                }
                return result;
            }
        }
        
        /// <inheritdoc/>
        public override double Length()
        {
            {
                // Perimeter as the planar sum of distances between consecutive points in each
                // part, which includes the closing edge when the ring ends on its first point. P1
                // moves on even over a marked point, so both edges touching a point above 1E+30
                // are left out. A 3-by-4 rectangle stored as five points gives 14.
                int j, _i;

                double d;
                DRAROVEL_Point P1, P2;
                P1 = default (DRAROVEL_Point);
                P2 = default (DRAROVEL_Point);
                d = 0;
                int def6;
                for (
                j = 0, def6 = GetNumParts() - 1; j <= def6; j++)
                {
                    int n = GetPartSize(j);
                    P1 = GetPoint(j, 0);
                    int def7;
                    for (
                    _i = 1, def7 = n - 1; _i <= def7; _i++)
                    {
                        P2 = P1;
                        P1 = GetPoint(j, _i);
                        if ((P1.X > 1E+30) || (P1.Y > 1E+30))
                            continue;
                        if ((P2.X > 1E+30) || (P2.Y > 1E+30))
                            continue;
                        d += __Global.GisPoint2Point(P2, P1);
                    }
                }
                return d;
            }
        }
        
        /// <inheritdoc/>
        public override double LengthCS()
        {
            {
                // Geodesic perimeter. Each point is read under gisLockProjection and converted to
                // WGS with the layer CS's ToWGS, and each pair of consecutive points is measured
                // on the ellipsoid of that CS's datum. Returns -1 without a layer or without a
                // projected or geographic CS, and 0 for an empty shape.
                DRAROVEL_ShapePolygon _shape = this;
                DRAROVEL_Lock lmode;
                int ring, p;
                DRAROVEL_Point P1, P2;
                DRAROVEL_CSEllipsoid elipsoid;
                DRAROVEL_CSCoordinateSystem cs;
                double result = -1;
                if (_shape.Layer == null)
                    return result;
                cs = _shape.Layer.CS;
                if (cs is LorlaRel.NDK.DRAROVEL_CSProjectedCoordinateSystem)
                    elipsoid = ((cs as DRAROVEL_CSProjectedCoordinateSystem).Geocs.Datum.Ellipsoid);
                else if (cs is LorlaRel.NDK.DRAROVEL_CSGeographicCoordinateSystem)
                    elipsoid = ((cs as DRAROVEL_CSGeographicCoordinateSystem).Datum.Ellipsoid);
                else
                    return result;
                result = 0;
                lmode = lockMode;
                lockMode = DRAROVEL_Lock.gisLockProjection;
                try
                {
                    int def6;
                    for (
                    ring = 0, def6 = GetNumParts() - 1; ring <= def6; ring++)
                    {
                        int cnt = GetPartSize(ring);
                        // Points are converted before the check for values above 1E+30, so a point
                        // that ToWGS cannot place drops both of its edges.
                        P1 = cs.ToWGS(GetPoint(ring, 0));
                        int def7;
                        for (
                        p = 1, def7 = cnt - 1; p <= def7; p++)
                        {
                            P2 = P1;
                            P1 = cs.ToWGS(GetPoint(ring, p));
                            if ((P1.X > 1E+30) || (P1.Y > 1E+30))
                                continue;
                            if ((P2.X > 1E+30) || (P2.Y > 1E+30))
                                continue;
                            result += elipsoid.Distance(P2, P1);
                        }
                    }
                }
                finally
                {
                    lockMode = lmode;
                }
                return result;
            }
        }
        
        /// <inheritdoc/>
        public override double PartLength(
                                          // part number
                                          int _part
                                      )
        {
            {
                // Planar length of one part, including its closing edge. An index outside 0 to
                // GetNumParts() - 1 returns 0. Points above 1E+30 are not filtered here.
                int j;
                double result = 0;
                DRAROVEL_Point P1, P2;
                P1 = default (DRAROVEL_Point);
                P2 = default (DRAROVEL_Point);
                if ((_part >= GetNumParts()) || (_part < 0))
                    return result;
                P1 = GetPoint(_part, 0);
                int def6;
                for (
                j = 1, def6 = GetPartSize(_part) - 1; j <= def6; j++)
                {
                    P2 = P1;
                    P1 = GetPoint(_part, j);
                    result += __Global.GisPoint2Point(P2, P1);
                }
                return result;
            }
        }
        
        /// <inheritdoc/>
        public override double PartLengthCS(
                                            // part number
                                            int _part
                                        )
        {
            {
                // Ellipsoidal length of one part, computed the same way as LengthCS. It returns 0
                // when there is no layer or no projected or geographic CS, and 0 for an
                // out-of-range part.
                DRAROVEL_ShapePolygon _shape = this;
                DRAROVEL_Lock lmode;
                int j;
                DRAROVEL_Point P1, P2;
                DRAROVEL_CSEllipsoid elipsoid;
                DRAROVEL_CSCoordinateSystem cs;
                double result = 0;
                if (_shape.Layer == null)
                    return result;
                cs = _shape.Layer.CS;
                if (cs is LorlaRel.NDK.DRAROVEL_CSProjectedCoordinateSystem)
                    elipsoid = ((cs as DRAROVEL_CSProjectedCoordinateSystem).Geocs.Datum.Ellipsoid);
                else if (cs is LorlaRel.NDK.DRAROVEL_CSGeographicCoordinateSystem)
                    elipsoid = ((cs as DRAROVEL_CSGeographicCoordinateSystem).Datum.Ellipsoid);
                else
                    return result;
                if ((_part >= GetNumParts()) || (_part < 0))
                    return result;
                result = 0;
                lmode = lockMode;
                lockMode = DRAROVEL_Lock.gisLockProjection;
                try
                {
                    P1 = cs.ToWGS(GetPoint(_part, 0));
                    int def7;
                    for (
                    j = 1, def7 = GetPartSize(_part) - 1; j <= def7; j++)
                    {
                        P2 = P1;
                        P1 = cs.ToWGS(GetPoint(_part, j));
                        if ((P1.X > 1E+30) || (P1.Y > 1E+30))
                            continue;
                        if ((P2.X > 1E+30) || (P2.Y > 1E+30))
                            continue;
                        result += elipsoid.Distance(P2, P1);
                    }
                }
                finally
                {
                    lockMode = lmode;
                }
                return result;
            }
        }
        
        /// <inheritdoc/>
        public override bool IsInsideCircle(
                                           // circle parameters
                                           LorlaRel.NDK.DRAROVEL_Point _center,
                                           double _range,
                                           // test to be performed
                                           LorlaRel.NDK.DRAROVEL_InsideType _itype
                                       )
        {
            {
                // First rejects a circle whose bounding square misses the shape's extent, and
                // returns false for an empty shape. gisInsideTypeFull needs every vertex within
                // _range of the centre. gisInsideTypePartial needs only the centroid within range.
                // Any other test type returns false.
                int i;

                int j;
                int cnt;
                bool result = default (bool);
                DRAROVEL_Point P, P1, P2;
                int def6;
                int def7;
                int def8;
                int def9;
                {
                    DRAROVEL_ShapePolygon _shape = this;
                    DRAROVEL_Extent _ext;

                    if (_shape.IsEmpty)
                        return false;
                    _ext = _shape.Extent;
                    if (_ext.XMin > _center.X + _range)
                        return false;
                    _ext = _shape.Extent;
                    if (_ext.XMax < _center.X - _range)
                        return false;
                    _ext = _shape.Extent;
                    if (_ext.YMin > _center.Y + _range)
                        return false;
                    _ext = _shape.Extent;
                    if (_ext.YMax < _center.Y - _range)
                        return false;
                    result = true;
                }
                switch (_itype)
                {
                    case DRAROVEL_InsideType.gisInsideTypeFull:          // shape is inside given area

                        for (i = 0, def6 = GetNumParts() - 1; i <= def6; i++)
                        {
                            cnt = GetPartSize(i);
                            for (j = 0, def7 = cnt - 1; j <= def7; j++)
                            {
                                P = GetPoint(i, j);
                                if (__Global.GisPoint2Point(_center, P) > _range)
                                {
                                    result = false;
                                    break;
                                }
                            }
                            if (result == false)
                                break;
                        }
                        break;


                    case DRAROVEL_InsideType.gisInsideTypePartial:          // shape is partialy inside given area

                        if (__Global.GisPoint2Point(_center, Centroid()) > _range)
                            result = false;
                        break;


                    case DRAROVEL_InsideType.gisInsideTypeTouching:          // shape touches the circle edge

                        // Touching succeeds in three ways, tried in order: any vertex within
                        // range, then the centre lying inside the polygon, then any edge passing
                        // within range of the centre.
                        result = false;
                        for (i = 0, def6 = GetNumParts() - 1; i <= def6; i++)
                        {
                            cnt = GetPartSize(i);
                            for (j = 0, def7 = cnt - 1; j <= def7; j++)
                            {
                                P = GetPoint(i, j);
                                if (__Global.GisPoint2Point(_center, P) <= _range)
                                {
                                    result = true;
                                    break;
                                }
                            }
                            if (result)
                                break;
                        }
                        if (result == false)
                            result = __Global.GisIsPointInsidePolygon(_center, this);
                        if (result == false)
                        {
                            for (
                            i = 0, def8 = GetNumParts() - 1; i <= def8; i++)
                            {
                                cnt = GetPartSize(i);
                                P1 = GetPoint(i, 0);
                                for (
                                j = 1, def9 = cnt - 1; j <= def9; j++)
                                {
                                    P2 = GetPoint(i, j);
                                    if (__Global.GisLine2Point(P1, P2, _center) <= _range)
                                    {
                                        result = true;
                                        break;
                                    }
                                    P1 = P2;
                                }
                                if (result)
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
        }
        
        /// <inheritdoc/>
        public override bool IsInsidePolygon(
                                             // shape that checks
                                             LorlaRel.NDK.DRAROVEL_ShapePolygon _shape,
                                             // test to be performed
                                             LorlaRel.NDK.DRAROVEL_InsideType _itype
                                         )
        {
            {
                // The relation is computed by DRAROVEL_Topology with this shape first. Full asks
                // whether this lies inside _shape, and Touching whether they touch. Null or empty
                // inputs return false, and the topology object is freed in finally.
                bool result = default (bool);
                DRAROVEL_Topology T;
                if ((_shape == null) || IsEmpty || _shape.IsEmpty)
                    return false;
                T = new DRAROVEL_Topology();
                object _temp101;
                try
                {
                    switch (_itype)
                    {
                        case DRAROVEL_InsideType.gisInsideTypeFull:
                            result = T.Relate(this, _shape, "INSIDE");
                            break;
                        case DRAROVEL_InsideType.gisInsideTypeTouching:
                            result = T.Relate(this, _shape, "TOUCHES");
                            break;
                        case DRAROVEL_InsideType.gisInsideTypePartial:
                            // Partial builds a one-point shape at this polygon's centroid in
                            // _shape's layer, asks whether its interior meets _shape's interior,
                            // and frees it again.
                            DRAROVEL_ShapePoint point = new DRAROVEL_ShapePoint(null, null, false, -1, _shape.Layer);
                            point.AddPart();
                            point.AddPoint(Centroid());
                            result = T.Relate(point, _shape, "INTERIOR * INTERIOR");
                            _temp101 = point;
                            __Global.FreeObject(ref _temp101);
                            point = (LorlaRel.NDK.DRAROVEL_ShapePoint)_temp101;
                            break;
                        default:
                            result = false;
                            break;
                    }
                }
                finally
                {
                    _temp101 = T;
                    __Global.FreeObject(ref _temp101);
                    T = (LorlaRel.NDK.DRAROVEL_Topology)_temp101;
                }
                return result;
            }
        }
        
        /// <inheritdoc/>
        public override bool IsCommonPoint(
                                          // shape that checks
                                          LorlaRel.NDK.DRAROVEL_Shape _shape
                                      )
        {
            {
                int ring, offset, parts, l1;
                DRAROVEL_Point P0, P1, P2;
                int def6;
                bool result = default (bool);
                if (IsEmpty || _shape.IsEmpty)
                    return false;

                result = false;
                switch (_shape.ShapeType)
                {
                    case DRAROVEL_ShapeType.gisShapeTypePolygon:
                    case DRAROVEL_ShapeType.gisShapeTypeArc:
                        // For a polygon or arc, the question is handed to the other shape: its
                        // partial-inside test against this polygon decides the result.
                        if (_shape.IsInsidePolygon(this, DRAROVEL_InsideType.gisInsideTypePartial))
                            result = true;
                        break;


                    case DRAROVEL_ShapeType.gisShapeTypePoint:
                    case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
                        offset = 0;
                        parts = _shape.GetPartSize(0);
                        for (
                        l1 = 0, def6 = parts - 1; l1 <= def6; l1++)
                        {
                            P0 = _shape.GetPoint(0, l1);
                            int cnt = GetPartSize(0);
                            int def8;
                            for (
                            ring = 0, def8 = cnt - 2; ring <= def8; ring++)
                            {
                                P1 = GetPoint(0, ring);
                                P2 = GetPoint(0, ring + 1);
                                // Crossing test against the first part only. An edge counts when
                                // it spans the point's Y, with the lower end included and the
                                // upper excluded, and crosses the horizontal line to the right of
                                // the point. An odd count returns true at once.
                                if (P1.Y <= P0.Y && P0.Y < P2.Y || P2.Y <= P0.Y && P0.Y < P1.Y)
                                {
                                    if (P0.X < (P2.X - P1.X) * (P0.Y - P1.Y) / (P2.Y - P1.Y) + P1.X)
                                        ++offset;
                                }
                            }
                            if (offset % 2 == 1)
                                return true;
                        }
                        break;


                    default:
                        result = false;
                        break;
                }
                return result;
            }
        }
        
        /// <inheritdoc/>
        public override string ExportToGML()
        {
            string result;
            // Each export hands the whole shape to the matching polygon writer in __Global. The
            // ref forms fill the object the caller passes.
            result = __Global.GisExportPolygonToGML(this);
            return result;
        }
        
        /// <inheritdoc/>
        public override string ExportToEWKT()
        {
            string result;
            result = __Global.GisExportPolygonToEWKT(this);
            return result;
        }
        
        /// <inheritdoc/>
        public override void ExportToEWKB(
                                         // EWKB as byte array
                                         ref System.Object _ewkb
                                     )
        {
            // EWKB, WKB, GDO and VAR exports write their result into the ref argument instead of
            // returning it.
            __Global.GisExportPolygonToEWKB(this, ref _ewkb);
        }
        
        /// <inheritdoc/>
        public override string ExportToWKT()
        {
            string result;
            result = __Global.GisExportPolygonToWKT(this);
            return result;
        }
        
        /// <inheritdoc/>
        public override void ExportToWKB(
                                        // (E)WKB as vector
                                        ref System.Object _wkb
                                    )
        {
            __Global.GisExportPolygonToWKB(this, ref _wkb);
        }
        
        /// <inheritdoc/>
        public override void ExportToGDO(
                                        // GDO as vector
                                        ref System.Object _gdo
                                    )
        {
            __Global.GisExportPolygonToGDO(this, ref _gdo);
        }

        
        /// <inheritdoc/>
        public override void ExportToVAR(
                                        // VAR as vector
                                        ref System.Object _var
                                    )
        {
            __Global.GisExportPolygonToVAR(this, ref _var);
        }

        
        /// <inheritdoc/>
        public override string ExportToJSON()
        {
            string result;
            result = __Global.GisExportPolygonToJSON(this);
            return result;
        }
        
        /// <inheritdoc/>
        public void BuildFromEdges(
                                  // edges (list of list of DRAROVEL_Point)
                                  LorlaRel.NDK.DRAROVEL_List _edges,
                                  // tolerance
                                  double _tolerance
                              )
        {
            {
                // Replaces this polygon's parts with a polygon built by GisBuildPolygonFromEdges
                // from the edge list, using the given tolerance and this shape's layer. The built
                // shape is locked at gisLockProjection while its points are read, and it is
                // unlocked and freed in finally.
                DRAROVEL_ShapePolygon _shape = this;
                object _temp101;
                int part, i;
                DRAROVEL_Shape shp = default (DRAROVEL_Shape);
                int def6;

                shp = (LorlaRel.NDK.DRAROVEL_Shape)(__Global.GisBuildPolygonFromEdges(_edges, _tolerance, null, null, false, -1, _shape.Layer, true));
                shp.Lock(DRAROVEL_Lock.gisLockProjection);
                try
                {
                    // Reset runs before the type check, so if the built shape is not of the same
                    // type this polygon ends up empty.
                    Reset();
                    if (__Global.IsSameType(shp, this))
                    {
                        for (
                        part = 0, def6 = shp.GetNumParts() - 1; part <= def6; part++)
                        {
                            AddPart();
                            int def8;
                            for (
                            i = 0, def8 = shp.GetPartSize(part) - 1; i <= def8; i++)
                            {
                                // Points are copied with the unconditional adders, so under no
                                // lock each part is re-closed after every point.
                                if (FShape3D)
                                    AddPointUnconditional3D(shp.GetPoint3D(part, i));
                                else
                                    AddPointUnconditional(shp.GetPoint(part, i));
                            }
                        }
                    }
                }
                finally
                {
                    shp.Unlock();
                    _temp101 = shp;
                    __Global.FreeObject(ref _temp101);
                    shp = (LorlaRel.NDK.DRAROVEL_Shape)_temp101;
                }
            }
        }
        
        public override DRAROVEL_Shape.MetaClass GetMetaClass()
        {
            // Every polygon shares the one descriptor created in MetaClass's static constructor.
            return DRAROVEL_ShapePolygon.MetaClass.fInstance;
        }



        /// <summary>
        /// Adds one new part to _shp from the first _count clipped points in _buffer and closes it.
        /// _area receives the part's doubled signed area, the sum of x1*y2 - x2*y1 relative to the
        /// first point, and the same value is added to _total. Because coordinates are relative to
        /// the first point, the closing edge's term is zero and need not be added. _prev and _cur
        /// end as relative coordinates.
        /// </summary>
        void closeAndFillShape(ref double _area, DRAROVEL_Shape _shp, DRAROVEL_Point[] _buffer, ref DRAROVEL_Point _prev, int _count, ref DRAROVEL_Point _cur, ref double _total) {
            int i;
            _area = 0;
            _shp.AddPart();
            _prev = _buffer[0];
            DRAROVEL_Point origin = _prev;
            (_shp as DRAROVEL_ShapePolygon).AddPointUnconditional(_prev);
            _prev.X = _prev.X - origin.X;
            _prev.Y = _prev.Y - origin.Y;
            int def6;
            for (
            i = 1, def6 = _count - 1; i <= def6; i++)
            {
                _cur = _buffer[i];
                (_shp as DRAROVEL_ShapePolygon).AddPointUnconditional(_cur);
                _cur.X = _cur.X - origin.X;
                _cur.Y = _cur.Y - origin.Y;
                // For buffer (1,1),(5,1),(1,4), the relative points are (0,0),(4,0),(0,3), the
                // terms are 0 and 12, and _area is 12, twice the triangle's area of 6.
                _area = _area + (_cur.Y * _prev.X - _prev.Y * _cur.X);
                _prev = _cur;
            }
            // The closing point is appended when the last point differs from the first, or when
            // there is only one point, which yields a two-point part. Callers never pass a count
            // of 0, since buffer[0] is read first.
            if (!__Global.GisIsSamePoint(_buffer[_count - 1], origin) || (_count == 1))
                (_shp as DRAROVEL_ShapePolygon).AddPointUnconditional(origin);
            _total = _total + _area;
        }



        /// <summary>
        /// 3D twin of closeAndFillShape. Z and M are shifted along with X and Y, but only X and Y
        /// enter the area, and only X and Y decide whether a closing point is needed.
        /// </summary>
        void closeAndFillShape3D(ref double _area, DRAROVEL_Shape _shp, DRAROVEL_Point3D[] _buffer, ref DRAROVEL_Point3D _prev, int _count, ref DRAROVEL_Point3D _cur, ref double _total) {
            int i;
            _area = 0;
            _shp.AddPart();
            _prev = _buffer[0];
            DRAROVEL_Point3D origin = _prev;
            (_shp as DRAROVEL_ShapePolygon).AddPointUnconditional3D(_prev);
            _prev.X = _prev.X - origin.X;
            _prev.Y = _prev.Y - origin.Y;
            _prev.Z = _prev.Z - origin.Z;
            _prev.M = _prev.M - origin.M;
            int def6;
            for (
            i = 1, def6 = _count - 1; i <= def6; i++)
            {
                _cur = _buffer[i];
                (_shp as DRAROVEL_ShapePolygon).AddPointUnconditional3D(_cur);
                _cur.X = _cur.X - origin.X;
                _cur.Y = _cur.Y - origin.Y;
                _cur.Z = _cur.Z - origin.Z;
                _cur.M = _cur.M - origin.M;
                _area = _area + (_cur.Y * _prev.X - _prev.Y * _cur.X);
                _prev = _cur;
            }
            if (!__Global.GisIsSamePoint(__Global.GisPoint(_buffer[_count - 1].X, _buffer[_count - 1].Y), __Global.GisPoint(origin.X, origin.Y)) || (_count == 1))
                (_shp as DRAROVEL_ShapePolygon).AddPointUnconditional3D(origin);
            _total = _total + _area;
        }



        /// <summary>
        /// Clips one polygon edge running from _ptB (t = 0) to _ptA (t = 1) against the extent by
        /// parametric clipping, and appends 0 to 3 points at _count. It adds a corner when the edge
        /// runs into a corner region, then the entry point, then either the exit point or _ptA
        /// itself. Calling it for every edge in order yields the clipped ring, including the extent
        /// corners the polygon wraps around.
        /// </summary>
        void doClipEx(DRAROVEL_Point _ptA, DRAROVEL_Point _ptB, DRAROVEL_Extent _extent, DRAROVEL_Point[] _buffer, ref int _count) {
            double deltaX = _ptA.X - _ptB.X;
            // A zero delta would divide by zero below, so it becomes ±1E-30. It is negative when
            // _ptB lies right of XMin, making the edge count as heading toward smaller X. The t
            // values then become huge instead of infinite.
            if (deltaX == 0)
            {
                if (_ptB.X > _extent.XMin)
                    deltaX = -1E-30;
                else
                    deltaX = 1E-30;
            }
            double deltaY = _ptA.Y - _ptB.Y;
            if (deltaY == 0)
            {
                if (_ptB.Y > _extent.YMin)
                    deltaY = -1E-30;
                else
                    deltaY = 1E-30;
            }
            double xIn, xOut;
            // xIn and yIn are the boundaries the edge can enter through, given its direction, and
            // xOut and yOut those it leaves through. An edge moving right enters at XMin and
            // leaves at XMax.
            if (deltaX > 0)
            {
                xIn = _extent.XMin;
                xOut = _extent.XMax;
            }
            else
            {
                xIn = _extent.XMax;
                xOut = _extent.XMin;
            }
            double yIn, yOut;
            if (deltaY > 0)
            {
                yIn = _extent.YMin;
                yOut = _extent.YMax;
            }
            else
            {
                yIn = _extent.YMax;
                yOut = _extent.YMin;
            }
            // Deltas smaller than 1E-30 in size are pushed out to ±1E-30, keeping their sign, for
            // the same reason.
            if (LorlaRel.RTL.__Global.Abs(deltaX) < 1E-30)
            {
                if (__Global.Sign(deltaX) == -1)
                    deltaX = -1E-30;
                else
                    deltaX = 1E-30;
            }
            if (LorlaRel.RTL.__Global.Abs(deltaY) < 1E-30)
            {
                if (__Global.Sign(deltaY) == -1)
                    deltaY = -1E-30;
                else
                    deltaY = 1E-30;
            }
            // tInX and tInY are the parameters at which the edge's line reaches the two entry
            // boundaries. tIn1 is the earlier of them and tIn2 the later. The line is inside the
            // extent only after tIn2 and before the earlier exit, tOut1.
            double tInX = (xIn - _ptB.X) / deltaX;
            double tInY = (yIn - _ptB.Y) / deltaY;
            double tIn1, tIn2;
            if (tInX < tInY)
            {
                tIn1 = tInX;
                tIn2 = tInY;
            }
            else
            {
                tIn1 = tInY;
                tIn2 = tInX;
            }
            // Trace for a zero-length edge at (5,5) in extent 0..10 by 0..10: both deltas become
            // -1E-30, xIn = yIn = 10 and xOut = yOut = 0. That gives tIn1 = tIn2 = -5E+30 and
            // tOut1 = 5E+30. No corner or entry point is added, tOut1 is not below 1, and _ptA
            // (5,5) is appended.
            if (1 >= tIn1)
            {
                // 0 < tIn1 means the line reaches its first entry boundary within this edge, so
                // the entry corner (xIn, yIn) is emitted. This is how a polygon that wraps around
                // the extent picks up its corners.
                if (0 < tIn1)
                {
                    _buffer[_count] = __Global.GisPoint(xIn, yIn);
                    _count = _count + 1;
                }
                if (1 >= tIn2)
                {
                    double tOutX = (xOut - _ptB.X) / deltaX;
                    double tOutY = (yOut - _ptB.Y) / deltaY;
                    double tOut1;
                    if (tOutX < tOutY)
                        tOut1 = tOutX;
                    else
                        tOut1 = tOutY;
                    if ((0 < tIn2) || (0 < tOut1))
                    {
                        // tIn2 <= tOut1 means the edge passes through the extent. The entry point,
                        // on the boundary crossed last, is added when it lies on this edge; then
                        // the exit point is added if the edge leaves before t = 1, and otherwise
                        // the edge's end point.
                        if (tIn2 <= tOut1)
                        {
                            if (0 < tIn2)
                            {
                                if (tInX > tInY)
                                    _buffer[_count] = __Global.GisPoint(xIn, _ptB.Y + tInX * deltaY);
                                else
                                    _buffer[_count] = __Global.GisPoint(_ptB.X + tInY * deltaX, yIn);
                                _count = _count + 1;
                            }
                            if (1 > tOut1)
                            {
                                if (tOutX < tOutY)
                                    _buffer[_count] = __Global.GisPoint(xOut, _ptB.Y + tOutX * deltaY);
                                else
                                    _buffer[_count] = __Global.GisPoint(_ptB.X + tOutY * deltaX, yOut);
                                _count = _count + 1;
                            }
                            else
                            {
                                _buffer[_count] = _ptA;
                                _count = _count + 1;
                            }
                        }
                        else if (tInX > tInY)
                        {
                            _buffer[_count] = __Global.GisPoint(xIn, yOut);
                            _count = _count + 1;
                        }
                        else
                        {
                            _buffer[_count] = __Global.GisPoint(xOut, yIn);
                            _count = _count + 1;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Same clipping as doClipEx for 3D points. Every generated boundary or corner point takes
        /// Z and M from _ptB, while an unclipped end point keeps its own values.
        /// </summary>
        void doClipEx3D(DRAROVEL_Point3D _ptA, DRAROVEL_Point3D _ptB, DRAROVEL_Extent _extent, DRAROVEL_Point3D[] _buffer, ref int _count) {
            double deltaX = _ptA.X - _ptB.X;
            if (deltaX == 0)
            {
                if (_ptB.X > _extent.XMin)
                    deltaX = -1E-30;
                else
                    deltaX = 1E-30;
            }
            double deltaY = _ptA.Y - _ptB.Y;
            if (deltaY == 0)
            {
                if (_ptB.Y > _extent.YMin)
                    deltaY = -1E-30;
                else
                    deltaY = 1E-30;
            }
            double xIn, xOut;
            if (deltaX > 0)
            {
                xIn = _extent.XMin;
                xOut = _extent.XMax;
            }
            else
            {
                xIn = _extent.XMax;
                xOut = _extent.XMin;
            }
            double yIn, yOut;
            if (deltaY > 0)
            {
                yIn = _extent.YMin;
                yOut = _extent.YMax;
            }
            else
            {
                yIn = _extent.YMax;
                yOut = _extent.YMin;
            }
            if (LorlaRel.RTL.__Global.Abs(deltaX) < 1E-30)
            {
                if (__Global.Sign(deltaX) == -1)
                    deltaX = -1E-30;
                else
                    deltaX = 1E-30;
            }
            if (LorlaRel.RTL.__Global.Abs(deltaY) < 1E-30)
            {
                if (__Global.Sign(deltaY) == -1)
                    deltaY = -1E-30;
                else
                    deltaY = 1E-30;
            }
            double tInX = (xIn - _ptB.X) / deltaX;
            double tInY = (yIn - _ptB.Y) / deltaY;
            double tIn1, tIn2;
            if (tInX < tInY)
            {
                tIn1 = tInX;
                tIn2 = tInY;
            }
            else
            {
                tIn1 = tInY;
                tIn2 = tInX;
            }
            if (1 >= tIn1)
            {
                if (0 < tIn1)
                {
                    _buffer[_count] = __Global.GisPoint3D(xIn, yIn, _ptB.Z, _ptB.M);
                    _count = _count + 1;
                }
                if (1 >= tIn2)
                {
                    double tOutX = (xOut - _ptB.X) / deltaX;
                    double tOutY = (yOut - _ptB.Y) / deltaY;
                    double tOut1;
                    if (tOutX < tOutY)
                        tOut1 = tOutX;
                    else
                        tOut1 = tOutY;
                    if ((0 < tIn2) || (0 < tOut1))
                    {
                        if (tIn2 <= tOut1)
                        {
                            if (0 < tIn2)
                            {
                                if (tInX > tInY)
                                    _buffer[_count] = __Global.GisPoint3D(xIn, _ptB.Y + tInX * deltaY, _ptB.Z, _ptB.M);
                                else
                                    _buffer[_count] = __Global.GisPoint3D(_ptB.X + tInY * deltaX, yIn, _ptB.Z, _ptB.M);
                                _count = _count + 1;
                            }
                            if (1 > tOut1)
                            {
                                if (tOutX < tOutY)
                                    _buffer[_count] = __Global.GisPoint3D(xOut, _ptB.Y + tOutX * deltaY, _ptB.Z, _ptB.M);
                                else
                                    _buffer[_count] = __Global.GisPoint3D(_ptB.X + tOutY * deltaX, yOut, _ptB.Z, _ptB.M);
                                _count = _count + 1;
                            }
                            else
                            {
                                _buffer[_count] = _ptA;
                                _count = _count + 1;
                            }
                        }
                        else if (tInX > tInY)
                        {
                            _buffer[_count] = __Global.GisPoint3D(xIn, yOut, _ptB.Z, _ptB.M);
                            _count = _count + 1;
                        }
                        else
                        {
                            _buffer[_count] = __Global.GisPoint3D(xOut, yIn, _ptB.Z, _ptB.M);
                            _count = _count + 1;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Outline counterpart of setFillBrushOrigin, returning its work through the ref
        /// parameters. The projected extent's top-left corner in screen pixels goes to _bx96 and
        /// _by96, the tile size to _Hspacing and _Vspacing, and the brush origin to _xs and _ys.
        /// When the outline pattern is clear or solid and there is no outline bitmap, nothing is
        /// set and the ref values keep what the caller passed.
        /// </summary>
        void setOutlineBrushOrigin(DRAROVEL_ParamsArea _pen, double _xl, double _factor, int _rshift, ref double _bx96, double _yl, int _tshift, ref double _by96, ref int _Hspacing, ref int _Vspacing, ref int _xs, ref int _ys) {
            DRAROVEL_ShapePolygon _this = this;
            DRAROVEL_Viewer viewer = _this.Viewer;
            DRAROVEL_Extent ext2;

            if ((_pen.OutlinePattern != DRAROVEL_BrushStyle.gisBsClear) && (_pen.OutlinePattern != DRAROVEL_BrushStyle.gisBsSolid))
            {
                ext2 = _this.ProjectedExtent;
                _bx96 = ((ext2.XMin + _xl) * _factor + _rshift);
                _by96 = ((-(ext2.YMax) + _yl) * _factor + _tshift);
                _Hspacing = 8;
                _Vspacing = 8;
                _xs = (int)LorlaRel.RTL.__Global.Round(_bx96 - LorlaRel.RTL.__Global.Int(_bx96 / _Hspacing) * _Hspacing);
                _ys = (int)LorlaRel.RTL.__Global.Round(_by96 - LorlaRel.RTL.__Global.Int(_by96 / _Vspacing) * _Vspacing);
                // back to object space...
                if (_bx96 < 0)
                    _xs = _xs - _Hspacing;
                if (_by96 < 0)
                    _ys = _ys - _Vspacing;
                viewer.Canvas.SetBrushOrgEx(_xs, _ys);
            }
            else if (_pen.OutlineBitmap != null)
            {
                ext2 = _this.ProjectedExtent;
                _bx96 = ((ext2.XMin + _xl) * _factor + _rshift);
                _by96 = ((-(ext2.YMax) + _yl) * _factor + _tshift);
                _Hspacing = _pen.OutlineBitmap.Width;
                _Vspacing = _pen.OutlineBitmap.Height;
                _xs = (int)LorlaRel.RTL.__Global.Round(_bx96 - LorlaRel.RTL.__Global.Int(_bx96 / _Hspacing) * _Hspacing);
                // The bitmap case rounds X but truncates Y. For _by96 = 13.7 and a bitmap 10
                // pixels high, _ys is 3, where rounding would give 4.
                _ys = (int)LorlaRel.RTL.__Global.Trunc(_by96 - LorlaRel.RTL.__Global.Int(_by96 / _Vspacing) * _Vspacing);
                // back to object space...
                if (_bx96 < 0)
                    _xs = _xs - _Hspacing;
                if (_by96 < 0)
                    _ys = _ys - _Vspacing;
                viewer.Canvas.SetBrushOrgEx(_xs, _ys);
            }
        }



        /// <summary>
        /// Fills and outlines the marked parts in DrawBuf. With _acc set, more than one part and a
        /// non-clear brush, all marked parts are added to an output region that is filled once
        /// inside _rct. The pen and brush are then rebuilt and each part is outlined with a clear
        /// brush. Otherwise each marked part is drawn on its own with Canvas.Polygon.
        /// </summary>
        void drawParts(bool _acc, int _parts, Rectangle _rct, DRAROVEL_ParamsArea _pen, System.Drawing.Color _ol_clr, DRAROVEL_PenStyle _ol_stl, Bitmap _ol_res, DRAROVEL_BrushStyle _ol_pat, double _xl, double _factor, int _rshift, ref double _bx96, double _yl, int _tshift, ref double _by96, ref int _Hspacing, ref int _Vspacing, ref int _xs, ref int _ys) {
            DRAROVEL_ShapePolygon _this = this;

            int i, j;
            DRAROVEL_Viewer viewer = _this.Viewer;
            if (( //
            _acc && (_parts > 1)
            ) && !(viewer.Canvas.Brush.Style == DRAROVEL_BrushStyle.gisBsClear))
            {
                // The pen is cleared while the fill region is built and filled; the outlines
                // follow in the finally block.
                viewer.Canvas.Pen.Width = 0;
                viewer.Canvas.Pen.Style = DRAROVEL_PenStyle.gisPsClear;
                viewer.Canvas.CreateRectOutRgn(0, 0, 0, 0);
                try
                {
                    j = 0;
                    int def6;
                    for (
                    i = 0, def6 = _parts - 1; i <= def6; i++)
                    {
                        if (viewer.HolesBuf[i] == 0)
                            j += viewer.PartsBuf[i];
                        else
                        {
                            int fillMode = 0;
                            viewer.Canvas.DrawPolygonWithRegions(viewer.DrawBuf, j, viewer.PartsBuf[i], fillMode);
                            j += viewer.PartsBuf[i];
                            // On a DRAROVEL_GDIPlus canvas, adding parts stops once the part index
                            // passes 5000, so later parts are left out of the fill region.
                            if ((viewer.Canvas is DRAROVEL_GDIPlus) && (i > 5000))
                                break;
                        }
                    }
                    viewer.Canvas.SetOutRgn(_rct);
                    viewer.Canvas.FillOutRgn();
                }
                finally
                {
                    // The finally block deletes the region, sets the clip back to _rct, resets and
                    // reapplies brush and pen, and re-aligns the outline origin before the outline
                    // pass, even if the fill failed.
                    viewer.Canvas.DeleteOutRgn();
                    viewer.Canvas.SetClip(_rct);
                    viewer.Canvas.ResetBrushAndPen();
                    viewer.Canvas.SetFillBrush(_pen.Color, _pen.Bitmap, _pen.Pattern);
                    // With an outline symbol the outline pen width is 0 here; the symbol itself is
                    // drawn later by drawOutlineSymbol.
                    if (_pen.OutlineSymbol == null)
                        viewer.Canvas.SetOutlinePen(_ol_clr, _ol_stl, _ol_res, _ol_pat, viewer.TwipsToPixels(_pen.OutlineWidth));
                    else
                        viewer.Canvas.SetOutlinePen(_pen.OutlineColor, _pen.OutlineStyle, _pen.OutlineBitmap, _pen.OutlinePattern, 0);
                    setOutlineBrushOrigin(_pen, _xl, _factor, _rshift, ref _bx96, _yl, _tshift, ref _by96, ref _Hspacing, ref _Vspacing, ref _xs, ref _ys);
                    viewer.Canvas.Brush.Style = DRAROVEL_BrushStyle.gisBsClear;
                    j = 0;
                    int def7;
                    for (
                    i = 0, def7 = _parts - 1; i <= def7; i++)
                    {
                        if (viewer.HolesBuf[i] == 0)
                            j += viewer.PartsBuf[i];
                        else
                        {
                            viewer.Canvas.Polygon(viewer.DrawBuf, j, viewer.PartsBuf[i]);
                            j += viewer.PartsBuf[i];
                        }
                    }
                    // A second outline pass with the params' own outline settings runs only when
                    // the colour passed in differs from _pen.OutlineColor.
                    if (_ol_clr != _pen.OutlineColor)
                    {
                        viewer.Canvas.SetOutlinePen(_pen.OutlineColor, _pen.OutlineStyle, _pen.OutlineBitmap, _pen.OutlinePattern, viewer.TwipsToPixels(_pen.OutlineWidth));
                        j = 0;
                        int def8;
                        for (
                        i = 0, def8 = _parts - 1; i <= def8; i++)
                        {
                            if (viewer.HolesBuf[i] == 0)
                                j += viewer.PartsBuf[i];
                            else
                            {
                                viewer.Canvas.Polygon(viewer.DrawBuf, j, viewer.PartsBuf[i]);
                                j += viewer.PartsBuf[i];
                            }
                        }
                    }
                }
            }
            else
            {
                j = 0;
                int def9;
                for (
                i = 0, def9 = _parts - 1; i <= def9; i++)
                {
                    if (viewer.HolesBuf[i] == 0)
                        j += viewer.PartsBuf[i];
                    else
                    {
                        viewer.Canvas.Polygon(viewer.DrawBuf, j, viewer.PartsBuf[i]);
                        j += viewer.PartsBuf[i];
                    }
                }
                if (_ol_clr != _pen.OutlineColor)
                {
                    viewer.Canvas.SetOutlinePen(_pen.OutlineColor, _pen.OutlineStyle, _pen.OutlineBitmap, _pen.OutlinePattern, viewer.TwipsToPixels(_pen.OutlineWidth));
                    viewer.Canvas.Brush.Style = DRAROVEL_BrushStyle.gisBsClear;
                    j = 0;
                    int def10;
                    for (
                    i = 0, def10 = _parts - 1; i <= def10; i++)
                    {
                        if (viewer.HolesBuf[i] == 0)
                            j += viewer.PartsBuf[i];
                        else
                        {
                            viewer.Canvas.Polygon(viewer.DrawBuf, j, viewer.PartsBuf[i]);
                            j += viewer.PartsBuf[i];
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Draws the selection highlight from the screen buffers. The clip is replaced by an empty
        /// rectangle region first. The fill step is skipped when the viewer draws selection
        /// outlines only; otherwise it uses one selection region for accurate multi-part fills, or
        /// one polygon per part. BuildSelectionRegion is called with false before the outline and
        /// with true after it, and the clip is then deleted (fill) or set back to _rct (no fill).
        /// </summary>
        void drawSelection(int _outline, bool _fill, bool _accurate, int _parts, Rectangle _rct) {
            DRAROVEL_ShapePolygon _this = this;

            int res = 0;
            System.Drawing.Point[] pt = null;
            int i, j;
            _this.Viewer.Canvas.DeleteClipRgn();
            _this.Viewer.Canvas.CreateRectClipRgn(0, 0, 0, 0);
            DRAROVEL_Viewer viewer = _this.Viewer;
            // The selection pen starts clear with width 0, so the fill step draws no outline. The
            // outline step sets a solid pen of width _outline.
            viewer.Canvas.SetSelectionPen(0, DRAROVEL_PenStyle.gisPsClear);
            if (!(_fill && viewer.SelectionOutlineOnly))
            {
                if ( //
                _accurate && ( //
                _fill && (_parts > 1)
                )
                )
                {
                    viewer.Canvas.CreateSelectionRegion();
                    try
                    {
                        j = 0;
                        int def6;
                        for (
                        i = 0, def6 = _parts - 1; i <= def6; i++)
                        {
                            if (viewer.HolesBuf[i] == 0)
                                j += viewer.PartsBuf[i];
                            else
                            {
                                int fillMode = 0;
                                _this.prepareSelectionPart(i, j, ref res, ref pt);
                                viewer.Canvas.SelectPolygonWithRegions(pt, 0, res, fillMode);
                                j += viewer.PartsBuf[i];
                            }
                        }
                        viewer.Canvas.DrawSelectionRegion(_rct);
                    }
                    finally
                    {
                        // The selection region is deleted in finally even when adding a part
                        // fails.
                        viewer.Canvas.DeleteSelectionRegion(_rct);
                    }
                }
                else
                {
                    j = 0;
                    int def7;
                    for (
                    i = 0, def7 = _parts - 1; i <= def7; i++)
                    {
                        if (viewer.HolesBuf[i] == 0)
                            j += viewer.PartsBuf[i];
                        else
                        {
                            int fillMode = 0;
                            _this.prepareSelectionPart(i, j, ref res, ref pt);
                            viewer.Canvas.DrawSelectionPolygonEx(pt, 0, res, fillMode, _fill);
                            j += viewer.PartsBuf[i];
                        }
                    }
                }
            }
            if (_fill)
                viewer.Canvas.BuildSelectionRegion(viewer.SelectionOutlineOnly, false);
            if (_outline != 0)
            {
                viewer.Canvas.SetSelectionPen(_outline, DRAROVEL_PenStyle.gisPsSolid);
                j = 0;
                int def8;
                for (
                i = 0, def8 = _parts - 1; i <= def8; i++)
                {
                    if (viewer.HolesBuf[i] == 0)
                        j += viewer.PartsBuf[i];
                    else
                    {
                        _this.prepareSelectionPart(i, j, ref res, ref pt);
                        viewer.Canvas.DrawSelectionPolylineEx(pt, 0, res, _outline, _fill);
                        j += viewer.PartsBuf[i];
                    }
                }
            }
            if (_fill)
            {
                viewer.Canvas.BuildSelectionRegion(viewer.SelectionOutlineOnly, true);
                viewer.Canvas.DeleteClipRgn();
            }
            else
                viewer.Canvas.SetClipRgn(_rct);
        }



        /// <summary>
        /// Copies one part of DrawBuf, starting at _pos, into _pt and sets _cnt to its length. When
        /// every point of the part sits on the first pixel, including a one-point part, p is 1 and
        /// two points are added around it to give it a visible size. Three points at (5,5) become
        /// (5,4),(5,5),(5,5),(5,5),(6,6). The added first point is clamped to 0 on both axes.
        /// </summary>
        void prepareSelectionPart(int _ring, int _pos, ref int _cnt, ref System.Drawing.Point[] _pt) {
            DRAROVEL_ShapePolygon _this = this;
            int p, i;
            DRAROVEL_Viewer viewer = _this.Viewer;
            p = 1;
            int def6;

            for (
            i = 1, def6 = (viewer.PartsBuf[_ring] - 1); i <= def6; i++)
            {
                if ((viewer.DrawBuf[_pos + i].X == viewer.DrawBuf[_pos].X) && (viewer.DrawBuf[_pos + i].Y == viewer.DrawBuf[_pos].Y))
                    continue;
                p = 0;
                break;
            }
            _cnt = viewer.PartsBuf[_ring] + 2 * p;
            LorlaRel.RTL.__Global.SetLength(ref _pt, _cnt);
            int def7;
            for (
            i = 0, def7 = (_cnt - 1); i <= def7; i++)
            {
                if ((p == 1) && (i == 0))
                    _pt[i] = LorlaRel.RTL.__Global.Point(LorlaRel.RTL.__Global.Max(0, viewer.DrawBuf[_pos].X), LorlaRel.RTL.__Global.Max(0, (viewer.DrawBuf[_pos].Y - 1)));
                else if ((p == 1) && (i == (_cnt - 1)))
                    _pt[i] = LorlaRel.RTL.__Global.Point(LorlaRel.RTL.__Global.Min(viewer.DrawBuf[_pos].X + 1, viewer.DrawBuf[_pos].X + 1), LorlaRel.RTL.__Global.Min(viewer.DrawBuf[_pos].Y + 1, viewer.DrawBuf[_pos].Y + 1));
                else
                    _pt[i] = viewer.DrawBuf[_pos + i - p];
            }
        }



        /// <summary>
        /// Projects the four corners of the stored extent through the layer and returns their
        /// bounding box, which is parallel to the axes and contains all four projected corners.
        /// Layer must not be null.
        /// </summary>
        DRAROVEL_Extent getProjectedExtent() {
            DRAROVEL_ShapePolygon _this = this;
            DRAROVEL_Point projected_LB, projected_LT, projected_RB, projected_RT;
            DRAROVEL_Extent ext;
            DRAROVEL_Extent result;
            ext = _this.Extent;
            // project all edges to PCS
            projected_LB = _this.Layer.Project(__Global.GisPoint(ext.XMin, ext.YMin));
            projected_LT = _this.Layer.Project(__Global.GisPoint(ext.XMin, ext.YMax));
            projected_RB = _this.Layer.Project(__Global.GisPoint(ext.XMax, ext.YMax));
            projected_RT = _this.Layer.Project(__Global.GisPoint(ext.XMax, ext.YMin));
            // return extent that have all edges parallel to axis
            result.XMin = LorlaRel.RTL.__Global.Min(LorlaRel.RTL.__Global.Min(LorlaRel.RTL.__Global.Min(projected_LB.X, projected_LT.X), projected_RB.X), projected_RT.X);
            result.YMin = LorlaRel.RTL.__Global.Min(LorlaRel.RTL.__Global.Min(LorlaRel.RTL.__Global.Min(projected_LB.Y, projected_LT.Y), projected_RB.Y), projected_RT.Y);
            result.XMax = LorlaRel.RTL.__Global.Max(LorlaRel.RTL.__Global.Max(LorlaRel.RTL.__Global.Max(projected_LB.X, projected_LT.X), projected_RB.X), projected_RT.X);
            result.YMax = LorlaRel.RTL.__Global.Max(LorlaRel.RTL.__Global.Max(LorlaRel.RTL.__Global.Max(projected_LB.Y, projected_LT.Y), projected_RB.Y), projected_RT.Y);
            return result;
        }



        /// <summary>
        /// Maps a point to a pixel: X = Round((x - _xMin) * _factor) + _shift and Y = Round((y -
        /// _ymax) * _factor_inv) + _shift, with one shift for both axes. With _xMin 100, _factor 2
        /// and _shift 5, x = 103 maps to 11.
        /// </summary>
        void mapToScreen(DRAROVEL_Point _p, ref System.Drawing.Point _pt, double _xMin, double _factor, int _shift, double _ymax, double _factor_inv) {
            _pt.X = (int)(LorlaRel.RTL.__Global.Round((_p.X - _xMin) * _factor) + _shift);
            _pt.Y = (int)(LorlaRel.RTL.__Global.Round((_p.Y - _ymax) * _factor_inv) + _shift);
        }


        #region MetaClass
        [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public class MetaClass : DRAROVEL_Shape.MetaClass
        {
            /// <summary>
            /// Singleton descriptor created once in the static constructor. Instance and the
            /// polygon's GetMetaClass both return this same object.
            /// </summary>
            internal static readonly DRAROVEL_ShapePolygon.MetaClass fInstance;
            
            public
            MetaClass(
            )
            {}

            /// <summary>
            /// Returns singleton instance descriptor.
            /// </summary>
            public static MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <inheritdoc/>
            public override Type ActualType
            {
                get
                {
                    // Reports the polygon class as the type this descriptor creates.
                    return typeof(DRAROVEL_ShapePolygon);
                }
            }
            
            static MetaClass()
            {
                fInstance = new DRAROVEL_ShapePolygon.MetaClass();
            }
            
            /// <summary>
            /// The factory overloads mirror the polygon constructors one for one, so code that
            /// holds only the descriptor can create polygons.
            /// </summary>
            public Object @new(
            )
            {
                return new DRAROVEL_ShapePolygon();
            }
            
            public Object @new(
            LorlaRel.NDK.DRAROVEL_Shape _source, LorlaRel.NDK.DRAROVEL_Bytes _ptr, bool _mapped, int _uid,
            LorlaRel.NDK.DRAROVEL_LayerVector _layer
            )
            {
                return new DRAROVEL_ShapePolygon(_source, _ptr, _mapped, _uid, _layer);
            }
            
            public override Object @new(
            LorlaRel.NDK.DRAROVEL_Shape _source, LorlaRel.NDK.DRAROVEL_Bytes _ptr, bool _mapped, int _uid,
            LorlaRel.NDK.DRAROVEL_LayerVector _layer, DRAROVEL_DimensionType _dim
            )
            {
                return new DRAROVEL_ShapePolygon(_source, _ptr, _mapped, _uid, _layer, _dim);
            }
            
            public override Object @new(
            DRAROVEL_DimensionType _dim
            )
            {
                return new DRAROVEL_ShapePolygon(_dim);
            }
        }
        #endregion MetaClass
    }
}
