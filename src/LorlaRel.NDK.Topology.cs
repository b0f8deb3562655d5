/*
 * Evaluates DE-9IM pattern strings between shape pairs, copies shapes, finds an exact duplicate of
 * an arc in a list, and builds a copy of an arc whose ends are snapped onto nearby lines.
 * relatePointArc wraps the arc in a T_Contour held in contour1. When the arc is the prepared
 * shape, that contour is cached in pcontourPrepared and kept alive. It then tests the first point
 * of each part of shape A against the contour, cell by cell. relatePoints does the same for two
 * point sets using the distance gridStep09. ArcFind and ArcMakeConnected both first filter the
 * list by extent, skipping deleted entries and any entry with the same Uid and Layer as the arc.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LorlaRel.NDK;
using LorlaRel.RTL;
#pragma warning disable 219, 649, 659, 660, 661, 1720
#region ProvidedNamespaces
#endregion

#region UserNamespaces
#endregion

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Topology operations for a pair of shapes.
  /// </summary>
  public partial class DRAROVEL_Topology : LorlaRel.NDK.DRAROVEL_ObjectDisposable
  {
    #region private
    /// <summary>
    /// Returns true when every cell of the pattern holds for the first point of each part of shape
    /// A against arc B, and false on the first cell that fails or on an exception. Each cell is
    /// numbered 1 to 9 as f + 1 - StringFirst(), and characters other than F, T, 0, 1 and 2 (for
    /// example '*') accept any value. The contour is taken from the cache or built here, and is
    /// freed at the end unless it is persistent.
    /// </summary>
    internal bool relatePointArc(
      LorlaRel.NDK.DRAROVEL_Shape _shpA,
      LorlaRel.NDK.DRAROVEL_ShapeArc _shpB,
      string _de9im
    )
    {
      int f ;
      int idx;
      LorlaRel.NDK.DRAROVEL_Point pt;
      // part and vtx are passed by reference to the end-point helpers, so anything a helper stores
      // in them carries over to later points and later cells.
      T_Vertex vtx = null;
      T_ContourPart part = null;
      // crossingsTop is filled lazily by CountOpenParts on the first cell 8 test, and the flag
      // stops a second computation.
      int crossingsTop = 0;
      bool crossingsTopComputed ;
      bool result;
      bool done;
      LorlaRel.NDK.DRAROVEL_ShapeArc arc;
      bool persistent;
      string _de9im_ = default(string);
      object obj;

      result = true;
      try
      {
        // Works on a copy because firstInteriorNotUsed takes the pattern by reference and may
        // change it.
        _de9im_ = _de9im;
        // Fast path: arc B is the prepared shape and its contour is already cached, so it is
        // reused without recomputing the tolerance. An empty cached contour aborts the run.
        if ( Object.ReferenceEquals(_shpB,pshapePrepared) && pcontourPrepared != null )
        {
          contour1 = pcontourPrepared;
          if ((pcontourPrepared as T_Contour).Count == 0)
            LorlaRel.RTL.__Global.Abort();
        }
        else
        {
          // The tolerance is set before a new contour is built from the arc.
          computeTolerance();
          // B is the prepared shape but nothing is cached yet, so the contour is marked persistent
          // and stored for later calls on the same arc.
          if ( Object.ReferenceEquals(_shpB,pshapePrepared) )
          {
            contour1 = new T_Contour(
                             true,
                             (DRAROVEL_Shape)_shpB,
                             this,
                             true
                           );
            (contour1 as T_Contour).Persistent = true;
            pcontourPrepared = contour1 ;
          }
          else
          {
            // This is a one-off contour for a shape that is not prepared; it is freed after the
            // pattern loop.
            contour1 = new T_Contour(
                             true,
                             (DRAROVEL_Shape)_shpB,
                             this,
                             false
                           );
          }
          // An empty contour cannot be tested against. It is freed and firstInteriorNotUsed
          // decides whether to go on. If it returns false and the contour was the cached one, the
          // cache is dropped so it no longer points at the freed object.
          if ( (contour1 as T_Contour).Count == 0 )
          {
            // Persistent is read before FreeObject, because contour1 is gone afterwards.
            persistent = (contour1 as T_Contour).Persistent;
            __Global.FreeObject( ref contour1 );
            result = firstInteriorNotUsed( ref _de9im_ );
            if (!result)
            {
              if (persistent )
              {
                pshapePrepared = null;
                pcontourPrepared = null;
              }
              return result;
            }

            // The replacement contour is built from an arc made out of shape A.
            arc = makeDArc(
              _shpA
            );

            contour1 = new T_Contour(
                             true,
                             (DRAROVEL_Shape)arc,
                             this,
                             false
                           );
            // The temporary arc is freed as soon as the contour has been built from it.
            obj = arc;
            __Global.FreeObject( ref obj );
            arc = null;
            // The replacement contour takes the cache slot of the freed one and keeps its
            // persistent flag.
            if (persistent )
            {
              pcontourPrepared = contour1 ;
              (contour1 as T_Contour).Persistent = persistent;
            }
          }
        }
      }
      catch (System.Exception)
      {
        // On any exception, only a non-persistent contour is freed, so a cached contour survives
        // for later calls.
        if (contour1 != null)
        {
          if ( !(contour1 as T_Contour).Persistent )
            __Global.FreeObject( ref contour1 );
        }
        result = false;
        return result;
      }

      // The scan stops at the first failing cell (done), leaving result false. A pattern shorter
      // than nine characters only tests the cells it has.
      crossingsTopComputed = false;
      done = false;
      for( f = __Global.StringFirst() ; f <= __Global.StringLast(_de9im_) ; f ++ )
      {
        // For each character the branch is chosen first, then the cell number decides the test.
        // Within a branch, cells 4 to 6 of 'F' and cell 2 of relatePoints' 'F' have no case and
        // are accepted.
        switch ( _de9im_[ f ] )
        {
          // An 'F' demands that the feature be absent. Cells 7 and 9 can never be empty here, so
          // they fail at once.
          case 'F':
          case 'f':
            switch( f + 1 - __Global.StringFirst())
            {
              // Fails when a point lies on the contour but not at a part end. Example: with
              // pattern "F********", a point in the middle of the arc gives IsPointOnContour true
              // and CheckPointAtPartEnd false, so the result is false and the scan ends.
              case 1:
                for (
                      idx = 0;
                      idx <= _shpA.GetNumParts() - 1;
                      ++ idx
                    )
                {
                  pt = _shpA.GetPoint(
                              idx,
                              0
                            );
                  if (
                       (contour1 as T_Contour).IsPointOnContour(
                                                                 pt
                                                               )
                       &&
                       !CheckPointAtPartEnd(
                                  ref part,
                                  ref vtx,
                                  pt
                                )
                     )
                  {
                    result = false ;
                    break ;
                  }
                }

                if ( !result )
                  done = true;

                break ;
              // Fails as soon as any point sits at a part end of the arc.
              case 2:
                for (
                      idx = 0;
                      idx <= _shpA.GetNumParts() - 1;
                      ++ idx
                    )
                {
                  pt = _shpA.GetPoint(
                              idx,
                              0
                            );
                  if (
                       CheckPointAtPartEnd(
                             ref part,
                             ref vtx,
                             pt
                           )
                     )
                  {
                    result = false ;
                    break ;
                  }
                }

                if ( !result )
                  done = true;

                break ;
              // Fails as soon as any point lies off the contour.
              case 3:
                for (
                      idx = 0;
                      idx <= _shpA.GetNumParts() - 1;
                      ++ idx
                    )
                {
                  pt = _shpA.GetPoint(
                              idx,
                              0
                            );
                  if (
                       !(contour1 as T_Contour).IsPointOnContour(
                                                                 pt
                                                               )
                     )
                  {
                    result = false ;
                    break ;
                  }
                }

                if ( !result )
                  done = true;

                break ;
              case 7:
              case 9:
                result = false ;
                done = true;
                break ;
              // Fails when CountOpenParts reports one or more crossings; zero crossings satisfies
              // the 'F'.
              case 8:
                if ( !crossingsTopComputed )
                {
                  CountOpenParts(
                    ref crossingsTop,
                    ref crossingsTopComputed,
                    ref part
                  );
                }

                if ( crossingsTop > 0 )
                {
                  result = false;
                  done = true;
                }
                break ;
            }
            break;
          // 'T' and '0' are handled together. Most cells start from false and become true once a
          // single qualifying point is found.
          case 'T':
          case 't':
          case '0':
            switch( f + 1 - __Global.StringFirst() )
            {
              // Needs at least one point on the contour that is not at a part end. With no parts
              // in A the loop never runs and the cell fails.
              case 1:
                result = false ;
                for (
                      idx = 0;
                      idx <= _shpA.GetNumParts() - 1;
                      ++ idx
                    )
                {
                  pt = _shpA.GetPoint(
                              idx,
                              0
                            );
                  if (
                       (contour1 as T_Contour).IsPointOnContour(
                                                                 pt
                                                               )
                       &&
                       !CheckPointAtPartEnd(
                                  ref part,
                                  ref vtx,
                                  pt
                                )
                     )
                  {
                    result = true ;
                    break ;
                  }
                }

                if ( !result )
                  done = true;

                break ;
              // Needs at least one point at a part end of the arc.
              case 2:
                result = false ;
                for (
                      idx = 0;
                      idx <= _shpA.GetNumParts() - 1;
                      ++ idx
                    )
                {
                  pt = _shpA.GetPoint(
                              idx,
                              0
                            );
                  if (
                       CheckPointAtPartEnd(
                             ref part,
                             ref vtx,
                             pt
                           )
                     )
                  {
                    result = true ;
                    break ;
                  }
                }

                if ( !result )
                  done = true;

                break ;
              // Needs at least one point off the contour.
              case 3:
                result = false ;
                for (
                      idx = 0;
                      idx <= _shpA.GetNumParts() - 1;
                      ++ idx
                    )
                {
                  pt = _shpA.GetPoint(
                              idx,
                              0
                            );
                  if (
                       !(contour1 as T_Contour).IsPointOnContour(
                                                                 pt
                                                               )
                     )
                  {
                    result = true ;
                    break ;
                  }
                }

                if ( !result )
                  done = true;

                break ;
              // Cells 4 to 6 cannot hold a non-empty value for this pair, so any 'T' or '0' there
              // fails.
              case 4:
              case 5:
              case 6:
                result = false ;
                done = true;
                break ;

              // Cell 7 accepts 'T' but rejects '0'. Either way the scan stops here, so later cells
              // are not checked.
              case 7:
                if ( _de9im[f] == '0' )
                  result = false ;
                done = true;
                break ;

              // With no crossings the cell fails at once. Otherwise at least one point must be
              // found that is not at all the part ends.
              case 8:
                if ( !crossingsTopComputed )
                {
                  CountOpenParts(
                    ref crossingsTop,
                    ref crossingsTopComputed,
                    ref part
                  );
                }

                if ( crossingsTop == 0 )
                {
                  result = false;
                  done = true;
                  break ;
                }
                // The loop looks for the first point for which IsPointAtAllPartEnds is false.
                result = false ;
                for (
                      idx = 0;
                      idx <= _shpA.GetNumParts() - 1;
                      ++ idx
                    )
                {
                  pt = _shpA.GetPoint(
                              idx,
                              0
                            );
                  if (
                       !IsPointAtAllPartEnds(
                             ref part,
                             ref vtx,
                             pt
                           )
                     )
                  {
                    result = true ;
                    break ;
                  }
                }

                if ( !result )
                  done = true;

                break ;
              // Cell 9 rejects '0' and accepts 'T'.
              case 9:
                if ( _de9im[f] == '0' )
                {
                  result = false ;
                  done = true;
                }
                break ;
            }
            break;
          case '1':
            // Dimension 1 is accepted only at cell 7 and dimension 2 only at cell 9.
            if ( f + 1 - __Global.StringFirst() != 7 )
            {
              result = false ;
              done = true;
            }
            break;
          case '2':
            if ( f + 1 - __Global.StringFirst() != 9 )
            {
              result = false ;
              done = true;
            }
            break;
        }

        if ( done )
          break;
      }

      // Only the temporary contour is freed; the cached persistent one stays alive for the next
      // call on the prepared shape.
      if (!(contour1 as T_Contour).Persistent)
        __Global.FreeObject( ref contour1 );

      return result;
    }

    /// <summary>
    /// Tests a DE-9IM pattern between the points of part 0 of each shape. Two points count as the
    /// same when GisPoint2Point gives at most gridStep09. The cells share one result variable, and
    /// the scan ends at the first failing cell.
    /// </summary>
    internal bool relatePoints(
      LorlaRel.NDK.DRAROVEL_Shape _shpA,
      LorlaRel.NDK.DRAROVEL_Shape _shpB,
      string _de9im
    )
    {
      bool result;
      bool done;
      int f ;
      int idx;
      int idx2;
      LorlaRel.NDK.DRAROVEL_Point pt1;
      LorlaRel.NDK.DRAROVEL_Point pt2;

      result = true ;
      done = false ;
      // Example: A = {(0,0)}, B = {(0,0),(5,0)}, gridStep09 = 0.01, pattern "T*F**T***". Cell 1
      // passes because (0,0) matches. Cell 3 'F' passes because every A point has a match. Cell 6
      // 'T' fails as having no case, and the call returns false.
      for( f = __Global.StringFirst() ; f <= __Global.StringLast(_de9im) ; f ++ )
      {
        switch ( _de9im[ f ] )
        {
          case 'F':
          case 'f':
            switch( f + 1 - __Global.StringFirst())
            {
              // Fails when any pair of points from A and B lies within gridStep09.
              case 1:
                for (
                      idx = 0;
                      idx <= _shpA.GetPartSize( 0 ) - 1 ;
                      ++ idx
                    )
                {
                  pt1 = _shpA.GetPoint(
                               0,
                               idx
                             );
                  for (
                        idx2 = 0;
                        idx2 <= _shpB.GetPartSize( 0 ) - 1 ;
                        ++ idx2
                      )
                  {
                    pt2 = _shpB.GetPoint(
                                  0,
                                  idx2
                                );
                    if (
                         __Global.GisPoint2Point(
                                          pt1,
                                          pt2
                                        ) <= gridStep09
                       )
                    {
                      result = false ;
                      break ;
                    }
                    if ( !result )
                      break;
                  }
                }

                if ( !result )
                  done = true ;

                break ;
              // Every A point must have a B point within gridStep09. The first A point with no
              // match fails the cell. An empty A leaves the cell passing.
              case 3:
                for (
                      idx = 0;
                      idx <= _shpA.GetPartSize( 0 ) - 1 ;
                      ++ idx
                    )
                {
                  pt1 = _shpA.GetPoint(
                               0,
                               idx
                             );
                  result = false ;
                  for (
                        idx2 = 0;
                        idx2 <= _shpB.GetPartSize( 0 ) - 1 ;
                        ++ idx2
                      )
                  {
                    pt2 = _shpB.GetPoint(
                                  0,
                                  idx2
                                );
                    if (
                         __Global.GisPoint2Point(
                                          pt1,
                                          pt2
                                        ) <= gridStep09
                       )
                    {
                      result = true ;
                      break ;
                    }
                  }
                  if ( !result )
                    break;

                }

                if ( !result )
                  done = true ;

                break ;
              // The same test with the roles swapped: every B point must match some A point.
              case 7:
                for (
                      idx = 0;
                      idx <= _shpB.GetPartSize( 0 ) - 1 ;
                      ++ idx
                    )
                {
                  pt2 = _shpB.GetPoint(
                                0,
                                idx
                              );
                  result = false ;
                  for (
                        idx2 = 0;
                        idx2 <= _shpA.GetPartSize( 0 ) - 1 ;
                        ++ idx2
                      )
                  {
                    pt1 = _shpA.GetPoint(
                                 0,
                                 idx2
                               );
                    if (
                         __Global.GisPoint2Point(
                                          pt1,
                                          pt2
                                        ) <= gridStep09
                       )
                    {
                      result = true ;
                      break ;
                    }
                  }
                  if ( !result )
                    break;

                }

                if ( !result )
                  done = true ;

                break ;
              // Cell 9 can never be empty here, so 'F' fails.
              case 9:
                result = false ;
                done = true ;
                break ;
            }
            break;
          case 'T':
          case 't':
          case '0':
            switch( f + 1 - __Global.StringFirst() )
            {
              // Passes on the first A/B pair within gridStep09; the outer break stops the search
              // once one is found.
              case 1:
                result = false ;
                for (
                      idx = 0;
                      idx <= _shpA.GetPartSize( 0 ) - 1 ;
                      ++ idx
                    )
                {
                  pt1 = _shpA.GetPoint(
                               0,
                               idx
                             );
                  for (
                        idx2 = 0;
                        idx2 <= _shpB.GetPartSize( 0 ) - 1 ;
                        ++ idx2
                      )
                  {
                    pt2 = _shpB.GetPoint(
                                  0,
                                  idx2
                                );
                    if (
                         __Global.GisPoint2Point(
                                          pt1,
                                          pt2
                                        ) <= gridStep09
                       )
                    {
                      result = true ;
                      break ;
                    }
                  }
                  if ( result )
                    break;
                }

                if ( !result )
                  done = true ;

                break ;
              // These cells can never be non-empty for two point sets, so 'T' or '0' fails.
              case 2:
              case 4:
              case 5:
              case 6:
              case 8:
                result = false ;
                done = true ;
                break ;

              // Passes when some A point has no B point within gridStep09. result is reset to true
              // for each A point and cleared by any match, so the loop stops at the first
              // unmatched point.
              case 3:
                for (
                      idx = 0;
                      idx <= _shpA.GetPartSize( 0 ) - 1 ;
                      ++ idx
                    )
                {
                  pt1 = _shpA.GetPoint(
                               0,
                               idx
                             );
                  result = true ;
                  for (
                        idx2 = 0;
                        idx2 <= _shpB.GetPartSize( 0 ) - 1 ;
                        ++ idx2
                      )
                  {
                    pt2 = _shpB.GetPoint(
                                  0,
                                  idx2
                                );
                    if (
                         __Global.GisPoint2Point(
                                          pt1,
                                          pt2
                                        ) <= gridStep09
                       )
                    {
                      result = false ;
                      break ;
                    }
                  }
                  if ( result == true )
                    break;

                }

                if ( !result )
                  done = true ;

                break ;
              // Passes when some B point has no A point within gridStep09, using the same
              // reset-per-point scheme as cell 3.
              case 7:
                for (
                      idx = 0;
                      idx <= _shpB.GetPartSize( 0 ) - 1 ;
                      ++ idx
                    )
                {
                  pt2 = _shpB.GetPoint(
                                0,
                                idx
                              );
                  result = true ;
                  for (
                        idx2 = 0;
                        idx2 <= _shpA.GetPartSize( 0 ) - 1 ;
                        ++ idx2
                      )
                  {
                    pt1 = _shpA.GetPoint(
                                 0,
                                 idx2
                               );
                    if (
                         __Global.GisPoint2Point(
                                          pt1,
                                          pt2
                                        ) <= gridStep09
                       )
                    {
                      result = false ;
                      break ;
                    }
                  }
                  if ( result == true )
                    break;

                }

                if ( !result )
                  done = true ;

                break ;
              case 9:
                if ( _de9im[f] == '0' )
                {
                  result = false ;
                  done = true ;
                }
                break ;
            }
            break;
          // A dimension of 1 or 2 is accepted only as '2' in cell 9; anything else fails.
          case '1':
          case '2':
            if ( ( f + 1 - __Global.StringFirst() != 9 ) || ( _de9im[ f ] != '2' ) )
            {
              result = false ;
              done = true ;
            }
            break;
        }

        if ( done )
          break;
      }

      return result;
    }

    /// <summary>
    /// Returns a new empty shape of the same type and Dimension, filled with the 3D points of every
    /// part of the source. A null source, or a type other than arc, polygon, multipoint or point,
    /// gives null.
    /// </summary>
    internal LorlaRel.NDK.DRAROVEL_Shape makeCopy( LorlaRel.NDK.DRAROVEL_Shape _shp )
    {
      LorlaRel.NDK.DRAROVEL_Shape result;
      int i;
      int j;

      result = null;
      if ( _shp == null )
        return result;

      switch ( _shp.ShapeType )
      {
        case DRAROVEL_ShapeType.gisShapeTypeArc:
          result = new DRAROVEL_ShapeArc(
            null,
            null,
            false,
            0,
            null,
            _shp.Dimension
          );
        break;
        case DRAROVEL_ShapeType.gisShapeTypePolygon:
          result = new DRAROVEL_ShapePolygon(
            null,
            null,
            false,
            0,
            null,
            _shp.Dimension
          );
        break;
        case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
          result = new DRAROVEL_ShapeMultiPoint(
            null,
            null,
            false,
            0,
            null,
            _shp.Dimension
          );
        break;
        case DRAROVEL_ShapeType.gisShapeTypePoint:
          result = new DRAROVEL_ShapePoint(
            null,
            null,
            false,
            0,
            null,
            _shp.Dimension
          );
        break;
      default:
        return result ;
      }

      // Parts and points are added between Lock(gisLockExtent) and Unlock. Each source part
      // becomes a new part holding the same points in the same order.
      result.Lock( DRAROVEL_Lock.gisLockExtent );
      for( i = 0 ; i <= _shp.GetNumParts() - 1 ; ++ i )
      {
        result.AddPart();
        for( j = 0 ; j <= _shp.GetPartSize( i ) - 1 ; ++ j )
            result.AddPoint3D( _shp.GetPoint3D( i ,  j ) ) ;
      }
      result.Unlock();

      return result;
    }
    /// <summary>
    /// Destroy instance.
    /// </summary>
    protected override void doDestroy()
    {
      // If both fields point to one object, contour2 is cleared first so that object is freed only
      // once.
      if (contour1 == contour2)
        contour2 = null;
      __Global.FreeObject( ref contour1 );
      __Global.FreeObject( ref contour2 );
      base.doDestroy();
    }
    #endregion
    #region public

    /// <summary>
    ///   Create instance.
    /// </summary>
    public DRAROVEL_Topology(
    )
    {
      // Each instance starts from the global shape-fixing setting, with projection locking and
      // forced fixing off.
      FForceShapeFixing = __Global.bForceShapeFixing ;
      lockedProjection = false;
      forceFix = false;
    }

    /// <summary>
    ///   Search a specified shape's clone in the list.
    /// </summary>
    /// <param name="_arc">
    ///   shape to seach
    /// </param>
    /// <param name="_shplist">
    ///   list to search
    /// </param>
    /// <param name="_idx">
    ///   a clone index in the list or -1 if shape was not found
    /// </param>
    /// <returns>
    ///   True if shape was found.
    /// </returns>
    public bool ArcFind(
      LorlaRel.NDK.DRAROVEL_ShapeArc _arc,
      System.Collections.IList _shplist,
      ref int _idx
    )
    {
      bool result;
      System.Collections.Generic.List<LorlaRel.NDK.DRAROVEL_ShapeArc> l;
      int j;
      int i;
      int k;
      int n;
      int parts;
      int phSrc;
      int pwSh2;
      LorlaRel.NDK.DRAROVEL_ShapeArc sh;
      LorlaRel.NDK.DRAROVEL_Point ptDst;
      LorlaRel.NDK.DRAROVEL_Point ptSrc;
      LorlaRel.NDK.DRAROVEL_Extent ext;
      object obj;

      result = false ;
      _idx = -1 ;

      // At lock level gisLockProjection or above the plain Extent is used; below it the
      // ProjectedExtent is used. ArcMakeConnected makes the same choice.
      if ( _arc.LockLevel >= DRAROVEL_Lock.gisLockProjection )
          ext = _arc.Extent;
      else
          ext = _arc.ProjectedExtent;

      l = new System.Collections.Generic.List<LorlaRel.NDK.DRAROVEL_ShapeArc>();
      for( i = 0 ; i <= _shplist.Count - 1 ; i ++ )
      {
        sh = _shplist[ i ] as LorlaRel.NDK.DRAROVEL_ShapeArc;
        if ( sh == null )
          continue;

        if (sh.IsDeleted)
          continue;
        // Candidates are non-deleted arcs, other than the arc itself (same Uid and Layer), that
        // lie at least partly inside the arc's extent.
        if (
             ( sh.Uid != _arc.Uid ||
               sh.Layer != _arc.Layer
             ) &&
             sh.IsInsideExtent(
                                ext,
                                DRAROVEL_InsideType.gisInsideTypePartial
                                )
           )
           l.Add( sh );
      }

      parts = _arc.GetNumParts();
      for( i = 0 ; i <= l.Count - 1 ; i ++ )
      {
        sh = l[ i ] as LorlaRel.NDK.DRAROVEL_ShapeArc ;
        j = sh.GetNumParts();
        result = true;
        _idx = i ;
        // A candidate counts as a match only with the same number of parts, the same size for each
        // part and exactly equal X and Y at every vertex. Z is not compared and no tolerance is
        // applied.
        if ( j != parts)
        {
          result = false;
          continue;
        }

        for( k = 0 ; k <= j - 1 ; k ++ )
        {
          pwSh2 = sh.GetPartSize( k );
          phSrc = _arc.GetPartSize( k );
          if ( pwSh2 != phSrc )
          {
            result = false ;
            break ;
          }
          for( n = 0 ; n <= pwSh2 - 1 ; n ++ )
          {
            ptDst = sh.GetPoint(
                              k,
                              n
                            );
            ptSrc = _arc.GetPoint(
                               k,
                               n
                             );
            if ( ( ptDst.X != ptSrc.X ) ||
                 ( ptDst.Y != ptSrc.Y )
               )
            {
              result = false;
              break;
            }
          }
          if ( !result )
            break ;
        }

        if ( result )
          break ;
      }

      // _idx so far indexes the filtered list. It is mapped back to the first entry in _shplist
      // with the same Layer and Uid as the matched candidate.
      if (result)
      {
        for( i = 0 ; i <= _shplist.Count - 1 ; i ++ )
        {
          sh = _shplist[ i ] as LorlaRel.NDK.DRAROVEL_ShapeArc;
          if (
               sh != null &&
               sh.Layer == l[ _idx ].Layer &&
               l[ _idx ].Uid == sh.Uid
             )
          {
            _idx = i ;
            break;
          }
        }
      }

      obj = l;
      __Global.FreeObject( ref obj ) ;
      return result;
    }

    /// <summary>
    ///   Returns a connected-end copy of the specified (source) line.
    ///   The method will look on the provided list for a line which
    ///   superimposes to one of the ends of the shape. If such a line is
    ///   found, a line's end will be connected and returned (otherwise null
    ///   will be returned).
    /// </summary>
    /// <param name="_arc">
    ///   source line
    /// </param>
    /// <param name="_shplist">
    ///   list to search
    /// </param>
    /// <returns>
    ///   Copy of arc or null
    /// </returns>
    public LorlaRel.NDK.DRAROVEL_ShapeArc
      ArcMakeConnected(
        LorlaRel.NDK.DRAROVEL_ShapeArc _arc,
        System.Collections.IList _shplist
        )
    {
      LorlaRel.NDK.DRAROVEL_Point[] pfix;
      System.Collections.Generic.List<LorlaRel.NDK.DRAROVEL_ShapeArc> l;
      LorlaRel.NDK.DRAROVEL_Point[] pt;
      LorlaRel.NDK.DRAROVEL_Point pth;
      double[] d;
      DRAROVEL_ShapeArc shp;
      DRAROVEL_ShapeArc shpCopy;
      int i;
      int j;
      int k;
      int n;
      int m;
      int cparts;
      int partSize;
      int numParts2;
      int numParts;
      bool bFix;
      bool[] bFound;
      DRAROVEL_Line pp3;
      DRAROVEL_Line pp2;
      DRAROVEL_Line pp1;
      DRAROVEL_ShapeArc result;
      LorlaRel.NDK.DRAROVEL_Extent ext;
      LorlaRel.NDK.DRAROVEL_Extent ext2;
      DRAROVEL_List[] conline;
      T_connection_point cline;
      int[] pcline;
      double dx;
      double dy;
      int debugCnt ;
      double dst;
      object obj;


      result = null;

      pth = new LorlaRel.NDK.DRAROVEL_Point();
      pp3 = new DRAROVEL_Line();
      pp2 = new DRAROVEL_Line();
      pp1 = new DRAROVEL_Line();
      pt = new LorlaRel.NDK.DRAROVEL_Point[ 2 ] ;
      pfix = new LorlaRel.NDK.DRAROVEL_Point[ 2 ] ;
      d = new double[ 2 ];
      bFound = new bool[ 2 ];
      conline = new DRAROVEL_List[ 2 ];
      pcline = new int[ 2 ];

      // ext bounds the whole arc and serves as the bounding box for prefiltering the candidate
      // lines.
      if ( _arc.LockLevel >= DRAROVEL_Lock.gisLockProjection )
          ext = _arc.Extent;
      else
          ext = _arc.ProjectedExtent;

      // The copy keeps the arc's attributes. After Reset, its geometry is rebuilt below one part
      // at a time with possibly moved end points.
      shpCopy = _arc.CreateCopy() as DRAROVEL_ShapeArc;
      shpCopy.Reset();

      bFix = false;

      numParts = _arc.GetNumParts() ;
      l = new System.Collections.Generic.List<LorlaRel.NDK.DRAROVEL_ShapeArc>();
      conline[ 0 ] = new DRAROVEL_List();
      conline[ 1 ] = new DRAROVEL_List();
      for( j = 0 ; j <= _shplist.Count - 1 ; j ++ )
      {
        shp = _shplist[ j ] as DRAROVEL_ShapeArc;
        if ( shp == null )
          continue;

        if (shp.IsDeleted)
          continue;
        // The bounding-box test drops candidates whose extent does not overlap the arc's extent on
        // both X and Y. Touching boxes still pass.
        if (
             (shp.Uid != _arc.Uid) ||
             (shp.Layer != _arc.Layer)
           )
        {
          if ( shp.LockLevel >= DRAROVEL_Lock.gisLockProjection )
            ext2 = shp.Extent;
          else
            ext2 = shp.ProjectedExtent;

          if (
               ( ext2.XMax < ext.XMin ) ||
               ( ext2.XMin > ext.XMax ) ||
               ( ext2.YMax < ext.YMin ) ||
               ( ext2.YMin > ext.YMax )
             )
            continue;

          l.Add( shp );
        }
      }

      // Each part must have at least two points, because both ends read a neighbouring vertex
      // (index 1 and size - 2). Index 0 is the start end and index 1 is the finish end.
      for( j = 0 ; j <= numParts - 1 ; j ++ )
      {
        numParts2 = _arc.GetPartSize( j );
        for( n = 0 ; n <= 1 ; n ++ )
        {
          // d[n] starts above FTolerance, so any crossing within FTolerance counts as closer than
          // "nothing found".
          d[ n ] = FTolerance + 1;
          bFound[ n ] = false;
          pcline[ n ] = 0;
          // pp1 runs from the end vertex (A) to its neighbour (B), so it is the end segment
          // pointing back into the line.
          if ( n == 0 )
          {
            pp1.A = _arc.GetPoint( j,
                               0
                             );
            pp1.B = _arc.GetPoint( j,
                               1
                             );
          }
          else
          {
            pp1.A = _arc.GetPoint( j,
                               numParts2 - 1
                             );
            pp1.B = _arc.GetPoint( j,
                               numParts2 - 2
                             );
          }
          pt[ n ] = pp1.A;

          // Every segment of every candidate part is checked. Parts with a single point have no
          // segments and are skipped.
          for( k = 0 ; k <= l.Count - 1 ; k ++ )
          {
            shp = l[ k ] as DRAROVEL_ShapeArc;

            cparts = shp.GetNumParts();
            for( m = 0 ; m <= cparts - 1 ; m ++ )
            {
              partSize = shp.GetPartSize( m );
              for( i = 0 ; i <= partSize - 1 - 1 ; i ++ )
              {
                if ( i > 0 )
                {
                  pp2.A = pp2.B;
                }
                else
                {
                  pp2.A = shp.GetPoint( m,
                                       0
                                     );
                  dst = __Global.GisPoint2Point(pp1.A,
                                                pp2.A
                                              );

                  // A candidate vertex within FTolerance of the end is stored once per end
                  // (incConnectionPoint filters repeats), together with its distance. Within
                  // Tolerance it counts as already joined, and the other tests for this step are
                  // skipped.
                  if ((dst <= FTolerance) && !incConnectionPoint(conline[n],pp2.A))
                  {
                    cline = new T_connection_point();
                    cline.cno = 1;
                    cline.pt = pp2.A;
                    cline.dist = dst;
                    conline[n].Add(cline);

                    if (dst <= Tolerance)
                      continue;
                  }
                }

                pp2.B = shp.GetPoint( m,
                                     i + 1
                                   );
                dst = __Global.GisPoint2Point(pp2.B,
                                              pp1.A
                                            );

                if ((dst <= FTolerance) && !incConnectionPoint(conline[n],pp2.B))
                {
                  cline = new T_connection_point();
                  cline.cno = 1;
                  cline.pt = pp2.B;
                  cline.dist = dst;
                  conline[n].Add(cline);

                  if (dst <= Tolerance)
                    continue;
                }

                // A segment is tried as a crossing target only when it lies between Tolerance and
                // FTolerance from the end and closer than the best crossing so far.
                dst = __Global.GisLine2Point(  pp2.A,
                                               pp2.B,
                                               pp1.A
                                             );
                if ((dst <= FTolerance) && (dst > Tolerance) && (dst < d[ n ]))
                {
                  // First the end segment itself is crossed with pp2. The crossing is taken only
                  // if it differs from the end point and lies more than Tolerance away.
                  if (
                       __Global.GisGetLinesCrossing(
                                                 pp1,
                                                 pp2,
                                                 ref pth
                                               )
                     )
                  {
                    dst = __Global.GisPoint2Point(pth,
                                                  pp1.A
                                                );
                    if (dst < d[ n ])
                    {
                      if ( ( pth.X != pt[ n ].X ) ||
                           ( pth.Y != pt[ n ].Y )
                         )
                      {
                        if (dst <= Tolerance)
                          continue;

                        d[ n ] = dst ;
                        bFound[ n ] = true ;
                        pfix[ n ] = pth;
                        continue;
                      }
                    }
                  }

                  // If that fails, the end vertex is moved outward by the length of the end
                  // segment, mirroring B through A. For example, A = (10,0) and B = (9,0) gives A
                  // = (11,0). The line is then retried past its end.
                  pp1.A.X = pp1.A.X + pp1.A.X -
                            pp1.B.X;
                  pp1.A.Y = pp1.A.Y + pp1.A.Y -
                            pp1.B.Y;
                  if (
                       __Global.GisGetLinesCrossing(
                                                 pp1,
                                                 pp2,
                                                 ref pth
                                               )
                     )
                  {
                    // The crossing found past the end is measured from pt[n] and kept if it beats
                    // d[n].
                    dst = __Global.GisPoint2Point(
                                          pth,
                                          pt[ n ]
                                        );
                    if (dst < d[ n ])
                    {
                      // pp3 runs from the neighbour vertex to the crossing. If it does not yet
                      // register a crossing with pp2, its end is pushed along the direction in
                      // steps of Tolerance/4: dx and dy are divided by length*4/Tolerance.
                      pp3.B = pp1.B;
                      pp3.A = pth;
                      d[ n ] = dst;
                      bFound[ n ] = true;
                      dx = pth.X - pp1.B.X;
                      dy = pth.Y - pp1.B.Y;
                      if ( ( dx > 0 ) || ( dy > 0 ))
                      {
                        dst = LorlaRel.RTL.__Global.Sqrt( LorlaRel.RTL.__Global.Sqr( dx ) + LorlaRel.RTL.__Global.Sqr( dy ) );
                        dst = dst/Tolerance*4;
                        if (dst>0)
                        {
                          dx = dx/dst;
                          dy = dy/dst;
                          debugCnt=0 ;
                          while (
                                  !__Global.GisGetLinesCrossing(
                                                             pp3,
                                                             pp2,
                                                             ref pth
                                                           )
                                )
                          {
                            pp3.A.X = pp3.A.X + dx;
                            pp3.A.Y = pp3.A.Y + dy;
                            debugCnt=debugCnt+1 ;
                            // The nudging stops after 10 steps even if pp3 still does not cross,
                            // and pfix keeps the last position.
                            if (debugCnt == 10)
                               break ;

                          }
                        }
                      }
                      pfix[ n ] = pp3.A;
                    }
                  }
                  // The end vertex is put back from pt[n] so the next candidate segment starts
                  // from the original end segment.
                  pp1.A = pt[ n ];
                }
              }
            }
          }
        }

        // Vertex snaps take priority. FindBestPath picks one stored connection point, and a
        // non-zero distance marks the copy as changed. A crossing fix replaces an exact vertex
        // match only under the further conditions below. With no vertex candidates, the best
        // crossing fix is used if one was found.
        for (  n = 0 ; n <= 1 ; n ++ )
        {
          if ( conline[n].Count>0)
          {
            cline = (T_connection_point)conline[n][ FindBestPath(conline[n]) ];
            pt[ n ] = cline.pt ;
            if ( cline.dist > 0 )
            {
              bFix = true ;
            }
            else if  (
                (bFound[n]) &&
                (cline.cno == 1) &&
                (d[ n ]<cline.dist) &&
                (__Global.GisPoint2Point(pt[ n ],
                                         pfix[ n ]
                                       )>
                  FTolerance
                )
              )
            {
              pt[ n ] = pfix[ n ] ;
              bFix = true ;
            }
          }
          else if (bFound[n])
          {
            pt[ n ]=pfix[ n ];
            bFix = true ;
          }
          // The connection lists are cleared so the next part starts with no candidates.
          conline[n].Clear();
        }

        // The new part has the chosen start point, the unchanged interior vertices and the chosen
        // end point. For a two-point part the loop adds nothing.
        shpCopy.AddPart();
        shpCopy.AddPoint(pt[ 0 ]);
        for( n = 1 ; n <= numParts2- 2 ; n ++ )
          shpCopy.AddPoint(
              _arc.GetPoint(
                  j,
                  n
                )
              );
        shpCopy.AddPoint(pt[ 1 ]);
      }

      obj = l;
      __Global.FreeObject( ref obj );
      obj = conline[ 0 ];
      __Global.FreeObject( ref obj );
      conline[ 0 ] = null;
      obj = conline[ 1 ];
      __Global.FreeObject( ref obj );
      conline[ 1 ] = null;

      // The copy is passed through ClearShape only when at least one end moved, otherwise the
      // result stays null. The working copy is freed in both cases.
      if (bFix)
          result =
              ClearShape(
              shpCopy
            ) as DRAROVEL_ShapeArc;

      obj = shpCopy;
      __Global.FreeObject( ref obj ) ;
      return result ;
    }
    #endregion public
  }
}

// end of file
