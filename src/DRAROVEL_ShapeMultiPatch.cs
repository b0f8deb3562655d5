/*
 * Clips a multipatch shape to a rectangle in 2D or 3D, and finds a point inside it; the type is a
 * polygon subtype that also carries normals, textures, materials and part descriptors.
 * getIntersectInternal and its 3D twin take one of two paths. If the shape lies fully inside the
 * rectangle, they copy it whole. Otherwise they feed each part's segments through clipByRect into
 * a scratch buffer and turn each non-empty buffer into a closed part with encodeShapeAsPoly.
 * PointOnShape calls getIntersectInternal on ever narrower rectangles until a centroid lands
 * inside the clipped piece. Recreate carries the four side collections over from a source
 * multipatch, and MetaClass is a single shared factory for the type.
 */
using System;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// The class derives from the polygon shape, so geometry storage, area, centroid and drawing
    /// come from that base. This class adds the four side collections and overrides rectangle
    /// clipping and the search for an interior point.
    /// </summary>
    [StructLayout(LayoutKind.Auto,CharSet=CharSet.Auto)]
    public class DRAROVEL_ShapeMultiPatch : DRAROVEL_ShapePolygon
    {
        /// <summary>
        /// Each collection is paired with a Has flag. Recreate creates a collection only when its
        /// field is still null and otherwise fills the existing instance. It copies from a source
        /// only when that source's matching flag is true.
        /// </summary>
        protected internal DRAROVEL_Normals FNormals;
        protected internal bool FHasNormals;
        protected internal DRAROVEL_Textures FTextures;
        protected internal bool FHasTextures;
        protected internal DRAROVEL_Materials FMaterials;
        protected internal bool FHasMaterials;
        protected internal DRAROVEL_PartDescriptors FPartDescriptors;
        protected internal bool FHasPartDescriptors;
        /// <summary>
        /// Adds nothing of its own to the size reported by the polygon base.
        /// </summary>
        protected internal override int getSmartSize(  ) {
            return base.getSmartSize (  );
        }
        /// <summary>
        /// Builds a new multipatch holding the part of this shape inside _extent. It is locked with
        /// gisLockInternal2 when _lockInternal2 is set and with gisLockInternal otherwise. A result
        /// with content is unlocked before it is returned. An empty result, or one whose extent
        /// only touches the rectangle, is passed to FreeObject, and whatever that leaves in the
        /// reference is returned.
        /// </summary>
        protected internal override DRAROVEL_Shape getIntersectInternal( DRAROVEL_Extent _extent,
                                            bool _lockInternal2
                                         ) {
            int part,
                size ;
            double  param1;
            double  sum ;
            // Scratch array for one part's clipped points, resized for each part and reused across
            // parts. idxBuf counts how many slots the current part has filled.
            DRAROVEL_Point[] buffer = null ;
            int idxBuf ;
            DRAROVEL_Shape result2 ;
            DRAROVEL_Point prevPoint, firstPoint, curPoint;
            int i ;
            DRAROVEL_Shape res = null;
            // Fast path when the shape lies fully inside _extent: no clipping is needed. Parts are
            // copied with their part types, and custom fields, params and the multipatch
            // collections are carried over first.
            if ( IsInsideExtent ( _extent, DRAROVEL_InsideType.gisInsideTypeFull ) ) {
                res = new DRAROVEL_ShapeMultiPatch (
                                null,
                                null,
                                false,
                                 this .Uid,
                                 this .Layer
                             );
                 // copy any custom fields
                __Global.copy_Fields ( this, res );

                 // copy any custom params
                __Global.copy_Params ( this, res );

                 // copy multipatch params
                __Global.copy_MultiPatch ( this, res as DRAROVEL_ShapeMultiPatch ) ;

                if ( _lockInternal2 ) {
                    res.Lock( DRAROVEL_Lock.gisLockInternal2 );
                } else {
                    res.Lock( DRAROVEL_Lock.gisLockInternal );
                }
                for ( part = 0; part <= GetNumParts ( ) - 1; part++ ) {
                    res .AddPart (  ) ;
                    res .SetPartType ( part, GetPartType( part ) ) ;
                    size = GetPartSize ( part );
                    // Only points 0 to size-2 are copied, so the last stored point of each part is
                    // not carried into the copy. Example: a part of 5 points becomes a part of 4,
                    // and a part of 1 point becomes a part with no points.
                    for ( i = 0; i <= size - 2; i++ ) {
                        res .AddPoint (  GetPoint( part, i)
                            ) ;
                    }
                }
                res.Unlock();
                return  res ;
            }
            result2 = new DRAROVEL_ShapeMultiPatch (
                                null,
                                null,
                                false,
                                 this .Uid,
                                 this .Layer
                            );
             // copy any custom fields
            __Global.copy_Fields ( this, result2 ) ;
             // copy any custom params
            __Global.copy_Params ( this, result2 ) ;
             // copy multipatch params
            __Global.copy_MultiPatch ( this, result2 as DRAROVEL_ShapeMultiPatch ) ;
            if ( _lockInternal2 ) {
                result2 .Lock( DRAROVEL_Lock.gisLockInternal2 );
            } else {
                result2 .Lock( DRAROVEL_Lock.gisLockInternal );
            }
            // sum and param1 are handed by reference to encodeShapeAsPoly. That method resets sum
            // for each part and adds each part's cross-product sum into param1.
            sum = 0;
            param1 = 0;
            for ( part = 0; part <= GetNumParts ( ) - 1; part++ ) {
                size = GetPartSize ( part );
                // An empty part adds no part to the result, and neither does a part that clips to
                // nothing. Result part numbers can therefore run behind source part numbers.
                // encodeShapeAsPoly still looks up the part type by the source index it is given.
                if ( size <= 0 )
                    continue ;
                // The buffer is resized per part to 3 * size + 3 points before the part's segments
                // are clipped into it.
                LorlaRel.RTL.__Global.SetLength ( ref buffer, 3 * size + 3 );
                // Each clipByRect call writes at most three points. A part makes one call for its
                // first point, size-1 calls for its segments and at most one closing call, so
                // size+1 calls need at most 3*size+3 slots. Example: size 4 needs at most 15
                // slots.
                idxBuf = 0;
                prevPoint = GetPoint ( part, 0 );
                // If the first point's Y exceeds 1e30, the whole part is dropped, even when its
                // later points are ordinary. Later points past that limit are skipped without
                // moving prevPoint, so the next segment starts from the last point that was kept.
                if ( prevPoint .Y > 1e30 ) {
                    continue;
                }
                curPoint = prevPoint;
                firstPoint = prevPoint;
                // Passing the same point as both ends makes a zero-length segment. clipByRect then
                // writes the point itself when it lies strictly inside the rectangle and nothing
                // when it lies outside, which seeds the buffer with the start of the ring.
                clipByRect( curPoint, prevPoint, _extent, ref buffer, ref idxBuf );
                for ( i = 1; i <= size - 1; i++ ) {
                    curPoint = GetPoint ( part, i ) ;
                    if ( curPoint .Y > 1e30 ) {
                        continue;
                    }
                    // The segment runs from prevPoint to curPoint. clipByRect appends its entry
                    // and exit points and any rectangle corner the clipped ring must pass through.
                    clipByRect( curPoint, prevPoint, _extent, ref buffer, ref idxBuf );
                    prevPoint = curPoint;
                }
                // When the part does not already end on its first point, the closing segment back
                // to firstPoint is clipped as well, so the ring closes inside the buffer.
                if ( ! __Global.GisIsSamePoint( prevPoint, firstPoint ) ) {
                    curPoint = firstPoint;
                    clipByRect( curPoint, prevPoint, _extent, ref buffer, ref idxBuf );
                }
                // A part lying wholly outside leaves idxBuf at 0 and contributes nothing to the
                // result.
                if ( idxBuf > 0 ) {
                    encodeShapeAsPoly( ref sum,
                                        result2 ,
                                        part,
                                        ref buffer,
                                        ref prevPoint,
                                        idxBuf,
                                        ref curPoint,
                                        ref param1
                                      );
                }
            }
            res = result2 ;
            // A non-empty result is unlocked and then freed if its extent lies on or beyond one
            // rectangle edge. Example: res.Extent.XMax <= _extent.XMin means it sits on or left of
            // the left edge, so the two only touch.
            if ( ! res .IsEmpty ) {
                res.Unlock();
                if ( ( res .Extent .XMax <= _extent .XMin ) ||
                     ( res .Extent .XMin >= _extent .XMax ) ||
                     ( res .Extent .YMax <= _extent .YMin ) ||
                     ( res .Extent .YMin >= _extent .YMax ) ) {
                    object obj = res;
                    __Global.FreeObject( ref obj );
                    res = obj as DRAROVEL_Shape;
                }
            } else {
                object obj = res;
                __Global.FreeObject( ref obj );
                res = obj as DRAROVEL_Shape;
            }
        return  res ;
        }
        /// <summary>
        /// Does the same clipping as getIntersectInternal, with 3D points. The result keeps this
        /// shape's Dimension, and segments go through clipByRect3D and encodeShapeAsPoly3D. Whether
        /// a part is closed is tested on X and Y only. A result is freed if it only touches the
        /// rectangle or if its Area is exactly 0.
        /// </summary>
        protected internal override DRAROVEL_Shape getIntersectInternal3D( DRAROVEL_Extent _extent,
                                                                       bool _lockInternal2
                                      ) {
            int part,
                size ;
            double  param1;
            double  sum ;
            DRAROVEL_Point3D[] buffer = null ;
            int idxBuf ;
            DRAROVEL_Shape result2 ;
            DRAROVEL_Point3D prevPoint, firstPoint, curPoint;
            int i ;
            DRAROVEL_Shape res = null;
            if ( IsInsideExtent ( _extent, DRAROVEL_InsideType.gisInsideTypeFull ) ) {
                res = new DRAROVEL_ShapeMultiPatch (
                                null,
                                null,
                                false,
                                 this .Uid,
                                 this .Layer,
                                 this .Dimension
                             );
                 // copy any custom fields
                __Global.copy_Fields ( this, res );

                 // copy any custom params
                __Global.copy_Params ( this, res );

                 // copy multipatch params
                __Global.copy_MultiPatch ( this, res as DRAROVEL_ShapeMultiPatch ) ;

                if ( _lockInternal2 ) {
                    res.Lock( DRAROVEL_Lock.gisLockInternal2 );
                } else {
                    res.Lock( DRAROVEL_Lock.gisLockInternal );
                }
                for ( part = 0; part <= GetNumParts ( ) - 1; part++ ) {
                    res .AddPart (  ) ;
                    res .SetPartType ( part, GetPartType( part ) ) ;
                    size = GetPartSize ( part );
                    // As in the 2D fast path, the last stored point of each part is left out of
                    // the copy.
                    for ( i = 0; i <= size - 2; i++ ) {
                        res .AddPoint3D (  GetPoint3D( part, i)
                            ) ;
                    }
                }
                res.Unlock();
                return  res ;
            }
            result2 = new DRAROVEL_ShapeMultiPatch (
                                null,
                                null,
                                false,
                                 this .Uid,
                                 this .Layer,
                                 this .Dimension
                            );
             // copy any custom fields
            __Global.copy_Fields ( this, result2 ) ;
             // copy any custom params
            __Global.copy_Params ( this, result2 ) ;
             // copy multipatch params
            __Global.copy_MultiPatch ( this, result2 as DRAROVEL_ShapeMultiPatch ) ;
            if ( _lockInternal2 ) {
                result2 .Lock( DRAROVEL_Lock.gisLockInternal2 );
            } else {
                result2 .Lock( DRAROVEL_Lock.gisLockInternal );
            }
            sum = 0;
            param1 = 0;
            for ( part = 0; part <= GetNumParts ( ) - 1; part++ ) {
                size = GetPartSize ( part );
                if ( size <= 0 )
                    continue ;
                // Same capacity bound as the 2D path: at most three points per clipByRect3D call,
                // and size+1 calls per part.
                LorlaRel.RTL.__Global.SetLength ( ref buffer, 3 * size + 3 );
                idxBuf = 0;
                prevPoint = GetPoint3D ( part, 0 );
                if ( prevPoint .Y > 1e30 ) {
                    continue;
                }
                curPoint = prevPoint;
                firstPoint = prevPoint;
                clipByRect3D( curPoint, prevPoint, _extent, ref buffer, ref idxBuf );
                for ( i = 1; i <= size - 1; i++ ) {
                    curPoint = GetPoint3D ( part, i ) ;
                    if ( curPoint .Y > 1e30 ) {
                        continue;
                    }
                    clipByRect3D( curPoint, prevPoint, _extent, ref buffer, ref idxBuf );
                    prevPoint = curPoint;
                }
                // Only X and Y decide whether the ring is closed. A last point that differs from
                // the first only in Z or M gets no closing segment.
                if ( ! __Global.GisIsSamePoint( __Global.GisPoint( prevPoint .X, prevPoint .Y ),
                                                __Global.GisPoint( firstPoint .X, firstPoint .Y )
                                               ) ) {
                    curPoint = firstPoint;
                    clipByRect3D( curPoint, prevPoint, _extent, ref buffer, ref idxBuf );
                }
                if ( idxBuf > 0 ) {
                    encodeShapeAsPoly3D( ref sum,
                                            result2,
                                            part,
                                            ref buffer,
                                            ref prevPoint,
                                            idxBuf,
                                            ref curPoint,
                                            ref param1
                                          );
                }
            }
            res = result2 ;
            if ( ! res .IsEmpty ) {
                res.Unlock();
                // Besides the edge-touching tests used in 2D, a clipped result whose Area is
                // exactly 0 is freed here too.
                if ( ( res .Extent .XMax <= _extent .XMin ) ||
                     ( res .Extent .XMin >= _extent .XMax ) ||
                     ( res .Extent .YMax <= _extent .YMin ) ||
                     ( res .Extent .YMin >= _extent .YMax ) ||
                     ( res .Area (  ) == 0 )
                     ) {
                    object obj = res;
                    __Global.FreeObject( ref obj );
                    res = obj as DRAROVEL_Shape;
                }
            } else {
                object obj = res;
                __Global.FreeObject( ref obj );
                res = obj as DRAROVEL_Shape;
            }
        return  res ;
        }
        /// <summary>
        /// Appends _buffer[0] to _buffer[_buffer_length-1] as a new part of _result, with the type
        /// of source part _part, and closes the ring. Along the way it sums the shoelace terms
        /// last.Y*prev.X - prev.Y*last.X into _sum and adds that to _total_area. On return,
        /// _prev_pt and _last_pt hold coordinates shifted by the first point, not the buffer
        /// values.
        /// </summary>
        private void encodeShapeAsPoly( ref double _sum,
                                         DRAROVEL_Shape _result,
                                         int _part,
                                         ref DRAROVEL_Point[] _buffer ,
                                         ref DRAROVEL_Point _prev_pt,
                                         int _buffer_length,
                                         ref DRAROVEL_Point _last_pt,
                                         ref double _total_area
                                       ) {
            _sum = 0;
            _result .AddPart (  )                                       ;
            _result .SetPartType (
                _result.GetNumParts() - 1,
                GetPartType ( _part )
            );
            _prev_pt = _buffer[ 0 ];
            int k;
            DRAROVEL_Point first_pt = _prev_pt;
            (_result as DRAROVEL_ShapeMultiPatch).AddPointUnconditional( _prev_pt );
            // Shifting by first_pt puts the first point at the origin, so the closing edge back to
            // it would add 0 and needs no term. Example: buffer (2,2),(4,2),(4,4) shifts to
            // (0,0),(2,0),(2,2). The terms are 0 and 2*2-0*2=4, so _sum is 4, twice the triangle's
            // area of 2.
            _prev_pt .X = ( ( _prev_pt ) .X - ( first_pt ) .X );
            _prev_pt .Y = ( ( _prev_pt ) .Y - ( first_pt ) .Y );
            for ( k = 1; k <= _buffer_length - 1; k++ ) {
                _last_pt = _buffer[ k ];
                (_result as DRAROVEL_ShapeMultiPatch).AddPointUnconditional( _last_pt );
                _last_pt .X = ( ( _last_pt ) .X - ( first_pt ) .X );
                _last_pt .Y = ( ( _last_pt ) .Y - ( first_pt ) .Y );
                _sum += ( ( _last_pt )  .Y * ( _prev_pt )  .X - ( _prev_pt )  .Y * ( _last_pt )  .X );
                _prev_pt = _last_pt;
            }
            // The ring is closed by repeating first_pt unless the last buffer point already equals
            // it. A one-point buffer always gets the point a second time, which gives a two-point
            // part.
            if ( ! __Global.GisIsSamePoint( _buffer[ _buffer_length - 1 ],
                                            first_pt
                                          ) || ( _buffer_length == 1 ) ) {
                 (_result as DRAROVEL_ShapeMultiPatch).AddPointUnconditional( first_pt )  ;
            }
            _total_area += _sum;
        }
        /// <summary>
        /// 3D form of encodeShapeAsPoly. Z and M are shifted along with X and Y, but only X and Y
        /// enter the sum. The closing test also compares only X and Y.
        /// </summary>
        private void encodeShapeAsPoly3D( ref double _sum,
                                           DRAROVEL_Shape _result ,
                                           int _part,
                                           ref DRAROVEL_Point3D[] _buffer,
                                          ref DRAROVEL_Point3D _prev_pt,
                                           int _buffer_length,
                                          ref DRAROVEL_Point3D _last_pt,
                                          ref double _total_area
                                         ) {
                _sum = 0;
                _result .AddPart (  )                                         ;
                _result .SetPartType (
                    _result .GetNumParts (  ) - 1,
                    GetPartType ( _part )
                )                                                             ;
                _prev_pt = _buffer[ 0 ];
                int k;
                DRAROVEL_Point3D first_pt = _prev_pt;
                (_result as DRAROVEL_ShapeMultiPatch).AddPointUnconditional3D( _prev_pt );
                _prev_pt .X = ( ( _prev_pt ) .X - ( first_pt ) .X );
                _prev_pt .Y = ( ( _prev_pt ) .Y - ( first_pt ) .Y );
                _prev_pt .Z = ( ( _prev_pt ) .Z - ( first_pt ) .Z );
                _prev_pt .M = ( ( _prev_pt ) .M - ( first_pt ) .M );
                for ( k = 1; k <= _buffer_length - 1; k++ ) {
                    _last_pt = _buffer[ k ];
                    (_result as DRAROVEL_ShapeMultiPatch).AddPointUnconditional3D( _last_pt );
                    _last_pt .X = ( ( _last_pt ) .X - ( first_pt ) .X );
                    _last_pt .Y = ( ( _last_pt ) .Y - ( first_pt ) .Y );
                    _last_pt .Z = ( ( _last_pt ) .Z - ( first_pt ) .Z );
                    _last_pt .M = ( ( _last_pt ) .M - ( first_pt ) .M );
                    _sum += ( ( _last_pt )  .Y * ( _prev_pt )  .X - ( _prev_pt )  .Y * ( _last_pt )  .X );
                    _prev_pt = _last_pt;
                }
                if ( ! __Global.GisIsSamePoint ( __Global.GisPoint( _buffer[ _buffer_length - 1 ].X, _buffer[ _buffer_length - 1 ].Y ),
                                                 __Global.GisPoint( first_pt.X, first_pt.Y )
                                               ) || ( _buffer_length == 1 ) ) {
                     (_result as DRAROVEL_ShapeMultiPatch).AddPointUnconditional3D( first_pt )  ;
                }
                _total_area = _total_area + _sum ;
        }
        /// <summary>
        /// Clips the segment from _ptp (start) to _ptg (end) against _extent and appends up to
        /// three points to _out at index _i, advancing _i. Each edge crossing is a fraction t along
        /// the segment, t = (edge - start) / length. Near edges are those the segment heads toward
        /// first; far edges are those it leaves by. Besides entry and exit points, it can emit
        /// rectangle corners so the ring follows the rectangle boundary.
        /// </summary>
        private void clipByRect( DRAROVEL_Point _ptg ,
                                  DRAROVEL_Point _ptp ,
                                  DRAROVEL_Extent _extent,
                                  ref DRAROVEL_Point[] _out,
                                  ref int _i
                                ) {
        double xLen = _ptg .X - _ptp .X ;
        // A vertical or horizontal segment has zero length on that axis, so it gets ±1e-30 to keep
        // the divisions finite. The sign points toward XMin when the start lies right of it, and
        // away from it otherwise. The fractions on that axis then come out huge, placing those
        // crossings far outside 0..1.
        if ( xLen == 0 ) {
            if ( _ptp .X > _extent.XMin )
                xLen = - 1e-30;
            else
                xLen = 1e-30;
        }
        double yLen = _ptg .Y - _ptp .Y ;
        if ( yLen == 0 ) {
            if ( _ptp .Y > _extent.YMin )
                yLen = - 1e-30;
            else
                yLen = 1e-30;
        }
        double near_x,
               far_x ;
        if ( xLen > 0 ) {
            near_x = _extent.XMin;
            far_x  = _extent.XMax;
        } else {
            near_x = _extent.XMax;
            far_x  = _extent.XMin;
        }
        double near_y,
               far_y ;
        if ( yLen > 0 ) {
            near_y = _extent.YMin;
            far_y  = _extent.YMax;
        } else {
            near_y = _extent.YMax;
            far_y  = _extent.YMin;
        }
        // Nonzero lengths below 1e-30 in magnitude are raised to ±1e-30 with their sign kept,
        // which bounds the fractions in the same way.
        if (  Math.Abs( xLen ) < 1e-30   ) {
            if ( __Global.Sign( xLen ) < 0 )
                xLen = -1e-30;
            else
                xLen = 1e-30;
        }
        if (  Math.Abs( yLen ) < 1e-30   ) {
            if ( __Global.Sign( yLen ) < 0 )
                yLen = -1e-30;
            else
                yLen = 1e-30;
        }
        // param1 and param2 are the fractions at the near vertical and near horizontal edges.
        // Their minimum, paramTmp1, is the first near edge reached. Their maximum, param5, is
        // where the segment enters the rectangle's span on both axes.
        double param1 = ( near_x - _ptp .X ) / xLen ;
        double param2 = ( near_y - _ptp .Y ) / yLen ;
        double paramTmp1 ,
               param5 ;
        if ( param1 < param2 ) {
            paramTmp1 = param1;
            param5 = param2;
        } else {
            paramTmp1 = param2;
            param5 = param1;
        }
        // When paramTmp1 lies in (0, 1], the segment reaches its first near edge within its
        // length, and the near corner (near_x, near_y) is written. Above 1, the segment ends
        // before reaching any near edge and nothing is written.
        if ( paramTmp1 <= 1.0 ) {
            if ( paramTmp1 > 0.0 ) {
                _out[ _i ] = __Global.GisPoint( near_x, near_y );
                _i++;
            }
            double param3 ,
                   param4 ;
            // param3 and param4 are the fractions at the far edges. Their minimum, paramTmp2, is
            // where the segment leaves the rectangle. It crosses the inside when the entry param5
            // is at or before paramTmp2.
            if ( param5 <= 1.0  ) {
                param3 = ( far_x - _ptp .X ) / xLen ;
                param4 = ( far_y - _ptp .Y ) / yLen ;
                double paramTmp2 ;
                if ( param3 < param4 ) {
                    paramTmp2 = param3;
                } else {
                    paramTmp2 = param4;
                }
                // Nothing more is written when both entry and exit fall at or before the start,
                // meaning the segment begins past the rectangle.
                if ( param5 > 0.0 || paramTmp2 > 0.0 ) {
                    // Writes the entry point on the edge with the larger near fraction, then the
                    // exit point, or _ptg when the segment ends inside. Example with extent 0..10
                    // on both axes, _ptp (-5,5) and _ptg (5,5): yLen becomes -1e-30, param1 is
                    // 0.5, param2 is -5e30 and param3 is 1.5, so (0,5) and then (5,5) are written.
                    if ( param5 <= paramTmp2 ) {
                        if ( param5 > 0.0 ) {
                            if ( param1 > param2 ) {
                                _out[ _i ] = __Global.GisPoint( near_x, _ptp .Y + param1 * yLen );
                                _i++;
                            } else {
                                _out[ _i ] = __Global.GisPoint( _ptp .X + param2 * xLen, near_y );
                                _i++;
                            }
                        }
                        if ( paramTmp2 < 1.0 ) {
                            if ( param3 < param4 ) {
                                _out[ _i ] = __Global.GisPoint( far_x, _ptp .Y + param3 * yLen );
                                _i++;
                            } else {
                                _out[ _i ] = __Global.GisPoint( _ptp .X + param4 * xLen, far_y );
                                _i++;
                            }
                        } else {
                            _out[ _i ] = _ptg;
                            _i++;
                        }
                    } else {
                        // When entry comes after exit, the segment misses the rectangle and passes
                        // through a corner region. The corner on the side of the later entry is
                        // written: (near_x, far_y) when the vertical edge is reached last,
                        // otherwise (far_x, near_y).
                        if ( param1 > param2 ) {
                            _out[ _i ] = __Global.GisPoint( near_x, far_y );
                            _i++;
                        } else {
                            _out[ _i ] = __Global.GisPoint( far_x, near_y );
                            _i++;
                        }
                    }
                }
            }
        }
        }
        /// <summary>
        /// Same clipping as clipByRect, with 3D points. Every computed point, corners included,
        /// takes Z and M from the start point _ptp rather than interpolating them. Only a segment
        /// ending inside writes _ptg with its own Z and M.
        /// </summary>
        private void clipByRect3D( DRAROVEL_Point3D _ptg,
                                    DRAROVEL_Point3D _ptp,
                                    DRAROVEL_Extent _extent,
                                    ref DRAROVEL_Point3D[] _out ,
                                    ref int _i
                                  ) {
            double xLen = _ptg .X - _ptp .X ;
            if ( xLen == 0 ) {
                if ( _ptp .X > _extent.XMin )
                    xLen = - 1e-30;
                else
                    xLen = 1e-30;
            }
            double yLen = _ptg .Y - _ptp .Y ;
            if ( yLen == 0 ) {
                if ( _ptp .Y > _extent.YMin )
                    yLen = - 1e-30;
                else
                    yLen = 1e-30;
            }
            double near_x,
                   far_x ;
            if ( xLen > 0 ) {
                near_x = _extent.XMin;
                far_x  = _extent.XMax;
            } else {
                near_x = _extent.XMax;
                far_x  = _extent.XMin;
            }
            double near_y,
                   far_y ;
            if ( yLen > 0 ) {
                near_y = _extent.YMin;
                far_y  = _extent.YMax;
            } else {
                near_y = _extent.YMax;
                far_y  = _extent.YMin;
            }
            if (  Math.Abs( xLen ) < 1e-30   ) {
                if ( __Global.Sign( xLen ) < 0 )
                    xLen = -1e-30;
                else
                    xLen = 1e-30;
            }
            if (  Math.Abs( yLen ) < 1e-30   ) {
                if ( __Global.Sign( yLen ) < 0 )
                    yLen = -1e-30;
                else
                    yLen = 1e-30;
            }
            double param1 = ( near_x - _ptp .X ) / xLen ;
            double param2 = ( near_y - _ptp .Y ) / yLen ;
            double paramTmp1 ,
                   param5 ;
            if ( param1 < param2 ) {
                paramTmp1 = param1;
                param5 = param2;
            } else {
                paramTmp1 = param2;
                param5 = param1;
            }
            if ( paramTmp1 <= 1.0 ) {
                if ( paramTmp1 > 0.0 ) {
                    _out[ _i ] =  __Global.GisPoint3D( near_x, near_y, _ptp.Z, _ptp.M );
                    _i++;
                }
                double param3 ,
                       param4 ;
                if ( param5 <= 1.0  ) {
                    param3 = ( far_x - _ptp .X ) / xLen ;
                    param4 = ( far_y - _ptp .Y ) / yLen ;
                    double paramTmp2 ;
                    if ( param3 < param4 ) {
                        paramTmp2 = param3;
                    } else {
                        paramTmp2 = param4;
                    }
                    if ( param5 > 0.0 || paramTmp2 > 0.0 ) {
                        if ( param5 <= paramTmp2 ) {
                            if ( param5 > 0.0 ) {
                                if ( param1 > param2 ) {
                                     _out[ _i ] =  __Global.GisPoint3D( near_x, _ptp .Y + param1 * yLen, _ptp.Z, _ptp.M );
                                    _i++;
                                } else {
                                    _out[ _i ] =  __Global.GisPoint3D( _ptp .X + param2 * xLen, near_y, _ptp.Z, _ptp.M );
                                    _i++;
                                }
                            }
                            if ( paramTmp2 < 1.0 ) {
                                if ( param3 < param4 ) {
                                    _out[ _i ] =  __Global.GisPoint3D( far_x, _ptp .Y + param3 * yLen, _ptp.Z, _ptp.M );
                                    _i++;
                                } else {
                                    _out[ _i ] =  __Global.GisPoint3D( _ptp .X + param4 * xLen, far_y, _ptp.Z, _ptp.M );
                                    _i++;
                                }
                            } else {
                                _out[ _i ] = _ptg;
                                _i++;
                            }
                        } else {
                            if ( param1 > param2 ) {
                                _out[ _i ] =  __Global.GisPoint3D( near_x, far_y, _ptp.Z, _ptp.M );
                                _i++;
                            } else {
                                _out[ _i ] =  __Global.GisPoint3D( far_x, near_y, _ptp.Z, _ptp.M );
                                _i++;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Default construction: no source, bytes or layer, uid -1 and dimension unknown.
        /// </summary>
        public DRAROVEL_ShapeMultiPatch(
        )
        :
        this(
            null ,
            null ,
            false ,
            - 1,
            null,
            DRAROVEL_DimensionType.gisDimensionTypeUnknown
        )
        {}
        /// <summary>
        /// Same as the full constructor, with the dimension left unknown.
        /// </summary>
        public DRAROVEL_ShapeMultiPatch(
                    DRAROVEL_Shape _source ,
                    DRAROVEL_Bytes _ptr,
                    bool _mapped,
                    int _uid ,
                    DRAROVEL_LayerVector _layer
            )
        :
        this(
        _source,
                      _ptr,
                      _mapped,
                      _uid,
                      _layer,
                      DRAROVEL_DimensionType.gisDimensionTypeUnknown
        )
        {}
        /// <summary>
        /// Every other constructor chains here. After the polygon base constructor runs, the shape
        /// type is set to multipatch and FDimension to _dim.
        /// </summary>
        public DRAROVEL_ShapeMultiPatch(
                    DRAROVEL_Shape _source ,
                    DRAROVEL_Bytes _ptr,
                    bool _mapped,
                    int _uid ,
                    DRAROVEL_LayerVector _layer,
                    DRAROVEL_DimensionType _dim
        )
        :
        base (                _source,
                      _ptr,
                      _mapped,
                      _uid,
                      _layer,
                      _dim )
        {
            FShapeType = DRAROVEL_ShapeType.gisShapeTypeMultiPatch;
            FDimension =_dim;
        }
        public DRAROVEL_ShapeMultiPatch(
                                DRAROVEL_DimensionType _dim
                                    )
        :
        this(
            null ,
            null ,
            false ,
            - 1,
            null,
            _dim
            )
        {}
        /// <summary>
        /// Runs the base Recreate first, then makes sure all four side collections exist. When
        /// _source is a multipatch, each collection whose source flag is set is copied with Assign,
        /// and the matching flag here is set. A collection whose source flag is false is neither
        /// cleared nor has its flag reset by this method.
        /// </summary>
        public override void Recreate(
                           DRAROVEL_Shape _source ,
                           DRAROVEL_Bytes _ptr,
                           bool _mapped,
                           int _uid,
                           DRAROVEL_LayerVector _layer,
                           DRAROVEL_DimensionType _dim
                         )
        {
            base.Recreate(
                _source,
                _ptr ,
                _mapped ,
                _uid ,
                _layer ,
                _dim ) ;
            if ( FMaterials == null ) {
                FMaterials = new DRAROVEL_Materials (  ) ;
            }
            if ( FTextures == null ) {
                FTextures = new DRAROVEL_Textures (  ) ;
            }
            if ( FNormals == null ) {
                FNormals = new DRAROVEL_Normals (  ) ;
            }
            if ( FPartDescriptors == null ) {
                FPartDescriptors = new DRAROVEL_PartDescriptors ();
            }
            if ( ( _source as DRAROVEL_ShapeMultiPatch ) != null ) {
                if ( (_source as DRAROVEL_ShapeMultiPatch) .HasMaterials == true ) {
                    FMaterials .Assign( (_source as DRAROVEL_ShapeMultiPatch ) .Materials ) ;
                    FHasMaterials = true;
                }
                if ( (_source as DRAROVEL_ShapeMultiPatch) .HasTextures == true ) {
                    FTextures .Assign( (_source as DRAROVEL_ShapeMultiPatch ) .Textures ) ;
                    FHasTextures = true;
                }
                if ( (_source as DRAROVEL_ShapeMultiPatch) .HasNormals == true ) {
                    FNormals .Assign( (_source as DRAROVEL_ShapeMultiPatch ) .Normals ) ;
                    FHasNormals = true;
                }
                if ( (_source as DRAROVEL_ShapeMultiPatch) .HasPartDescriptors == true ) {
                    FPartDescriptors .Assign( (_source as DRAROVEL_ShapeMultiPatch ) .PartDescriptors ) ;
                    HasPartDescriptors = true;
                }
            }
        }
        /// <summary>
        /// Five-argument form; forwards with the dimension set to unknown.
        /// </summary>
        public override void Recreate(
                            DRAROVEL_Shape _source ,
                            DRAROVEL_Bytes _ptr,
                            bool _mapped,
                            int _uid,
                            DRAROVEL_LayerVector _layer
                        ) {
            Recreate( _source,
                      _ptr,
                      _mapped,
                      _uid,
                      _layer,
                      DRAROVEL_DimensionType.gisDimensionTypeUnknown
                    ) ;
        }
        /// <summary>
        /// Copies through the source constructor with uid 0, no layer and this shape's dimension,
        /// then calls unmapGeometry on the copy before returning it.
        /// </summary>
        public override DRAROVEL_Shape CreateCopy(
                          ) {
            DRAROVEL_Shape res;
            res = new DRAROVEL_ShapeMultiPatch ( this, null, false ,
                                0, null, this.FDimension )   ;
            res .unmapGeometry (  ) ;
            return res;
        }
        /// <summary>
        /// The drawing overrides here only forward to the polygon base.
        /// </summary>
        public override void Draw(  ) {
            base.Draw(  );
        }
        public override void DrawEditingPoints(
                            ) {
            base.DrawEditingPoints (  );
        }
        public override void DrawEditingPointsEx(
                              ) {
            base.DrawEditingPointsEx (  );
        }
        public override void AddPoint( DRAROVEL_Point _ptg  ) {
            base.AddPoint ( _ptg  );
        }
        public override void AddPoint3D( DRAROVEL_Point3D _ptg  ) {
            base.AddPoint3D ( _ptg  );
        }
        /// <summary>
        /// encodeShapeAsPoly and its 3D form add the clipped points through these unconditional
        /// forms, which forward to the base unchanged.
        /// </summary>
        public override void AddPointUnconditional( DRAROVEL_Point _ptg  ) {
            base.AddPointUnconditional ( _ptg  );
        }
        public override void AddPointUnconditional3D( DRAROVEL_Point3D _ptg  ) {
            base.AddPointUnconditional3D ( _ptg  );
        }
        public override double Distance2Part( DRAROVEL_Point _ptg  , ///< point location in map units
                            double _prec,
                            int _part,
                            ref DRAROVEL_Point _proj
                            ) {
            return base.Distance2Part(_ptg,_prec,_part,ref _proj ) ;
        }
        /// <summary>
        /// Returns a point inside the shape: the centroid when it already falls inside. Otherwise a
        /// loop clips the shape to a narrower rectangle on one side of the current candidate and
        /// takes the piece's centroid, until that centroid lies inside the piece. If a clip leaves
        /// nothing, the candidate is used when inside this shape, else the first point. Only when
        /// this call takes the lock is the result passed through Layer.Project.
        /// </summary>
        public override DRAROVEL_Point PointOnShape(
                                ) {
            DRAROVEL_Point res = new DRAROVEL_Point (   );
            DRAROVEL_ShapeMultiPatch tempShp, testShp = null;
            DRAROVEL_Point randPoint;
            double d1, d2, ratio1, ratio2, topPrec, rightPrec;
            bool leftPrec, botPrec, setLeftPrec, setTopPrec;
            DRAROVEL_Extent extent1 = new DRAROVEL_Extent();
            // lockSelf is true only when no lock is held on entry, so the finally block unlocks
            // and projects only when this call locked.
            bool lockSelf = (lockMode == DRAROVEL_Lock.gisLockNone);
            if (lockSelf)
                this.Lock(DRAROVEL_Lock.gisLockInternal);
            try {
                randPoint = Centroid();
                res = randPoint;
                if (!__Global.GisIsPointInsidePolygon(randPoint, this)) {
                    testShp = this;
                    ratio1 = 0;
                    ratio2 = 0;
                    for (; ; )
                    {
                        // d1 and d2 are the distances from the candidate to the left and right
                        // edges. rightPrec is the larger over the smaller, which is at least 1 and
                        // grows as the candidate sits further off centre. Example: X from 0 to 10
                        // with candidate X 8 gives d1 8, d2 2, rightPrec 4 and leftPrec false, so
                        // the kept strip is X 8 to 10.
                        DRAROVEL_Extent extent = testShp.Extent;
                        d1 = Math.Abs(randPoint.X - extent.XMin);
                        d2 = Math.Abs(extent.XMax - randPoint.X);
                        // A candidate exactly on the left edge gives ratio 0 and keeps the left
                        // side. One exactly on the right edge gives 1.7E308 and keeps the right
                        // side. The Y axis below follows the same scheme.
                        if (d1 == 0)  {
                            rightPrec =  0;
                            leftPrec =  true;
                        }
                        else if (d2 == 0) {
                            rightPrec = 1.7E308;
                            leftPrec = false;
                        }
                        else if (d1 > d2) {
                            rightPrec = d1 / d2;
                            leftPrec = false;
                        }
                        else {
                            rightPrec = d2 / d1;
                            leftPrec = true;
                        }
                        // ratio2 and ratio1 hold the ratios from the previous pass. setLeftPrec
                        // and setTopPrec record that an axis produced exactly the same ratio as on
                        // that pass.
                        if (ratio2 == rightPrec)
                            setLeftPrec = true;
                        else {
                            setLeftPrec = false;
                            ratio2 = rightPrec;
                        }
                        d1 = Math.Abs(randPoint.Y - extent.YMin);
                        d2 = Math.Abs(extent.YMax - randPoint.Y);
                        if (d1 == 0) {
                            topPrec = 0;
                            botPrec = true;
                        }
                        else if (d2 == 0) {
                            topPrec = 1.7E308;
                            botPrec = false;
                        }
                        else if (d1 > d2) {
                            topPrec = d1 / d2;
                            botPrec = false;
                        }
                        else {
                            topPrec = d2 / d1;
                            botPrec = true;
                        }
                        if (ratio1 == topPrec)
                            setTopPrec = true;
                        else {
                            setTopPrec = false;
                            ratio1 = topPrec;
                        }
                        // The shape is cut at the point along the axis where it is more
                        // off-centre. The smaller side is kept, since leftPrec and botPrec point to
                        // the side with less room.
                        if (( rightPrec > topPrec ) && ( !setLeftPrec || setTopPrec )) {
                            // Here the X ratio is higher and either X did not repeat its ratio or
                            // Y repeated as well. The full Y range is kept, and X is cut at the
                            // candidate.
                            extent1.YMax = extent.YMax;
                            extent1.YMin = extent.YMin;
                            if (leftPrec == true) {
                                extent1.XMin = extent.XMin;
                                extent1.XMax = randPoint.X;
                            }
                            else {
                                extent1.XMin = randPoint.X;
                                extent1.XMax = extent.XMax;
                            }
                        }
                        else {
                            // Y is cut when its ratio is at least the X ratio, or when X repeated
                            // its ratio and Y did not.
                            extent1.XMin = extent.XMin;
                            extent1.XMax = extent.XMax;
                            if (botPrec == true) {
                                extent1.YMin = extent.YMin;
                                extent1.YMax = randPoint.Y;
                            }
                            else {
                                extent1.YMin = randPoint.Y;
                                extent1.YMax = extent.YMax;
                            }
                        }
                        // The clip runs under the gisLockInternal2 lock mode. tempShp is null when
                        // the clip returned no multipatch, for example when the narrowed rectangle
                        // held none of the shape.
                        tempShp = testShp.getIntersectInternal(extent1, true) as DRAROVEL_ShapeMultiPatch;
                        if (tempShp == null)
                        {
                            if (__Global.GisIsPointInsidePolygon(randPoint, this))
                                res = randPoint;
                            else
                                res = GetFirstPoint();
                            break;
                        }
                        // The previous intermediate piece is freed before moving on, but never
                        // this shape itself. testShp then refers to the new piece.
                        if (testShp != this) {
                            object obj = testShp;
                            __Global.FreeObject(ref obj);
                            testShp = obj as DRAROVEL_ShapeMultiPatch;
                        }
                        else
                            testShp = tempShp;
                        testShp = tempShp;
                        // The next candidate is the piece's centroid, and it is tested against the
                        // piece rather than against this shape.
                        randPoint = tempShp.Centroid();
                        if (__Global.GisIsPointInsidePolygon(randPoint, tempShp))
                        {
                            res = randPoint;
                            break;
                        }
                    }
                }
            }
            finally {
                // Frees the intermediate piece still held when the loop ends.
                if (testShp != this) {
                    object obj = testShp;
                    __Global.FreeObject(ref obj);
                    testShp = obj as DRAROVEL_ShapeMultiPatch;
                }
                if (lockSelf) {
                    this.Unlock();
                    if (this.Layer != null)
                        res = this.Layer.Project(res);
                }
            }
            return res;
        }
        /// <summary>
        /// Centroid, Area, AreaCS, Length and LengthCS forward unchanged to the polygon base.
        /// PointOnShape and the 3D clip rely on Centroid and Area.
        /// </summary>
        public override DRAROVEL_Point Centroid() {
            return base.Centroid();
        }
        public override double Area() {
            return base.Area();
        }
        public override double AreaCS() {
            return base.AreaCS();
        }
        public override double Length() {
            return base.Length();
        }
        public override double LengthCS() {
            return base.LengthCS();
        }
        /// <summary>
        /// The GML, EWKT, EWKB, WKT, WKB, GDO and JSON exports pass this shape to the polygon
        /// exporters. Only ExportToVAR uses a multipatch-specific routine.
        /// </summary>
        public override string ExportToGML() {
            return __Global.GisExportPolygonToGML(this) ;
        }
        public override string ExportToEWKT() {
            return __Global.GisExportPolygonToEWKT( this ) ;
        }
        public override void ExportToEWKB( ref object _ewkb ) {
            __Global.GisExportPolygonToEWKB( this, ref _ewkb );
        }
        public override string ExportToWKT() {
            return __Global.GisExportPolygonToWKT(this);
        }
        public override void ExportToWKB( ref object _wkb ) {
            __Global.GisExportPolygonToWKB(this, ref _wkb);
        }
        public override void ExportToGDO( ref object _gdo ) {
            __Global.GisExportPolygonToGDO(this, ref _gdo);
        }
        public override void ExportToVAR( ref object _var ) {
            __Global.GisExportMultiPatchToVAR(this, ref _var);
        }
        public override string ExportToJSON() {
            return __Global.GisExportPolygonToJSON(this);
        }
        /// <summary>
        /// The collection properties have no setters, so callers fill the returned instance. The
        /// matching Has flag must be true for Recreate on another shape to copy that collection.
        /// </summary>
        public DRAROVEL_Normals Normals { get {
                return FNormals ;
            }
        }
        public bool HasNormals { get {
                return FHasNormals ;
            } set {
                FHasNormals = value ;
            }
        }
        public DRAROVEL_Textures Textures { get {
                return FTextures ;
            }
        }
        public bool HasTextures { get {
                return FHasTextures ;
            } set {
                FHasTextures = value ;
            }
        }
        public DRAROVEL_Materials Materials { get {
                return FMaterials ;
            }
        }
        public bool HasMaterials { get {
                return FHasMaterials ;
            } set {
                FHasMaterials = value ;
            }
        }
        public DRAROVEL_PartDescriptors PartDescriptors { get {
                return FPartDescriptors ;
            }
        }
        public bool HasPartDescriptors { get {
                return FHasPartDescriptors ;
            } set {
                FHasPartDescriptors = value ;
            }
        }
        /// <summary>
        /// Returns the one shared MetaClass instance rather than a new one.
        /// </summary>
        public override DRAROVEL_Shape.MetaClass GetMetaClass(  ) {
            return DRAROVEL_ShapeMultiPatch.MetaClass.fInstance;
        }
        [StructLayout(LayoutKind.Auto,CharSet=CharSet.Auto)]
        public new class MetaClass : DRAROVEL_ShapePolygon.MetaClass
        {
            internal static readonly DRAROVEL_ShapeMultiPatch.MetaClass fInstance;
            public MetaClass(
            ) {}
            public static DRAROVEL_ShapeMultiPatch.MetaClass Instance {
                get {
                    return fInstance;
                }
            }
            public override Type ActualType {
                get {
                    return typeof( DRAROVEL_ShapeMultiPatch );
                }
            }
            static MetaClass()
            {
               fInstance = new DRAROVEL_ShapeMultiPatch.MetaClass () ;
            }
            public object @new(
                             ) {
                return new DRAROVEL_ShapeMultiPatch (
                                ) ;
            }
            public object @new(
                                DRAROVEL_Shape _source,
                                DRAROVEL_Bytes _ptr,
                                bool _mapped,
                                int _uid,
                                DRAROVEL_LayerVector _layer
                            ) {
                return new DRAROVEL_ShapeMultiPatch (
                                _source,
                                _ptr,
                                _mapped,
                                _uid,
                                _layer
                                ) ;
            }
            public override object @new(
                                DRAROVEL_Shape _source,
                                DRAROVEL_Bytes _ptr,
                                bool _mapped,
                                int _uid,
                                DRAROVEL_LayerVector _layer,
                                DRAROVEL_DimensionType _dim
                                ) {
                return new DRAROVEL_ShapeMultiPatch (
                                _source,
                                _ptr,
                                _mapped,
                                _uid,
                                _layer,
                                _dim
                                ) ;
            }
            public override object @new(
                                DRAROVEL_DimensionType _dim
                                ) {
                return new DRAROVEL_ShapeMultiPatch (
                                _dim
                                ) ;
            }
        }
    }
}
