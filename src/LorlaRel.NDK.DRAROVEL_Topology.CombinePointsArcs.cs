/*
 * Computes union, intersection, difference and symmetrical difference between pairs of shapes:
 * arcs with arcs, and points or multi-points with polygons, arcs and other points. The arc path
 * runs through combineArcs, which handles degenerate or empty inputs, builds one T_Contour per
 * shape and hands both to combineCArcs. combineCArcs splits the contours into edges, marks the
 * edges the operation drops and traces the rest into output parts. The point paths test each point
 * against a contour or against the other shape's points, treating any distance up to FTolerance as
 * equal. They add survivors to a result shape that is freed when empty. The contour1, contour2,
 * pshape1, pshape2 and combineType fields are working state set and released inside these calls,
 * so one instance runs one combination at a time.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices ;
using System.Security.Permissions ;

namespace LorlaRel.NDK
{
/// <summary>
/// <para>
/// Description of the delivered topology operation from Merging, Unioning, Clipping and Erasing.
/// </para>
/// </summary>
[System.Runtime.InteropServices.StructLayoutAttribute( System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto )]
public partial class DRAROVEL_Topology : DRAROVEL_ObjectDisposable
{
    /// <summary>
    /// Returns a new arc shape, or null when the operation leaves nothing. contourA and contourB
    /// are owned here until combineCArcs takes them over; each early exit frees whichever contours
    /// it has already built.
    /// </summary>
    internal DRAROVEL_Shape combineArcs(DRAROVEL_ShapeArc _shpA, DRAROVEL_ShapeArc _shpB,
                                    DRAROVEL_TopologyCombineType _operation)
    {
      DRAROVEL_Shape   oshape ;
      DRAROVEL_Topology self = this ;
      T_Contour contourOut ;
      T_Contour contourA ;
      T_Contour contourB ;
      Object toFree ;

      oshape = null ;

      // A first part of B with fewer than two points counts as no line at all. Every operation
      // except Intersection then returns a copy of A, and Intersection returns null.
      if(_shpB.GetPartSize(0) < 2)
      {
        if(_operation != DRAROVEL_TopologyCombineType.Intersection)
        {
          // Copies built in the early exits have no layer, only the dimension of the shape they
          // copy. The shape is locked at extent level while parts are appended.
          oshape = new DRAROVEL_ShapeArc( null, null, false, 0, null, _shpA.Dimension ) ;
          oshape.Lock( DRAROVEL_Lock.gisLockExtent ) ;
          self.appendShapeParts(_shpA, oshape) ;
          oshape.Unlock() ;
        }

        return oshape ;
      }

      // Both inputs are stored in fields and the tolerance is computed before any contour is
      // built, because the T_Contour constructor receives this instance.
      pshape1 = _shpA ;
      pshape2 = _shpB ;

      self.computeTolerance() ;

      contourA = new T_Contour(true, _shpA, this) ;
      // When A yields an empty contour, only Union and symmetrical difference have a result, which
      // is a copy of B. Intersection and Difference return null.
      if(contourA.Count == 0)
      {
        toFree = contourA; __Global.FreeObject(ref toFree); contourA = (T_Contour) toFree;

        if(_operation == DRAROVEL_TopologyCombineType.SymetricalDifference
          || _operation == DRAROVEL_TopologyCombineType.Union)
        {
          oshape = new DRAROVEL_ShapeArc( null, null, false, 0, null, _shpB.Dimension ) ;
          oshape.Lock( DRAROVEL_Lock.gisLockExtent ) ;
          self.appendShapeParts(_shpB, oshape) ;
          oshape.Unlock() ;
        }

        return oshape;
      }

      contourB = new T_Contour(true, _shpB, this);
      // When B yields an empty contour, both contours are freed and the result is the same as for
      // a degenerate B: a copy of A unless the operation is Intersection.
      if(contourB.Count == 0)
      {
        toFree = contourA; __Global.FreeObject(ref toFree); contourA = (T_Contour) toFree;
        toFree = contourB;
        __Global.FreeObject(ref toFree);
        contourB = (T_Contour) toFree;

        if(_operation != DRAROVEL_TopologyCombineType.Intersection)
        {
          oshape = new DRAROVEL_ShapeArc( null, null, false, 0, null, _shpA.Dimension ) ;
          oshape.Lock( DRAROVEL_Lock.gisLockExtent ) ;
          self.appendShapeParts(_shpA, oshape ) ;
          oshape.Unlock() ;
        }

        return oshape ;
      }

      // combineCArcs frees both input contours through the contour1/contour2 fields, so contourA
      // and contourB must not be used after this call.
      contourOut = combineCArcs(contourA, contourB, _operation) as T_Contour ;

      if (contourOut != null)
      {
        // Unlike the early-exit copies, the traced result takes A's layer.
        oshape = new DRAROVEL_ShapeArc( null, null, false, 0, _shpA.Layer, _shpA.Dimension ) ;

        // A's lock level is reused when it is at least gisLockProjection; otherwise the output is
        // locked at extent level while Write2Shape fills it.
        if (_shpA.LockLevel >= DRAROVEL_Lock.gisLockProjection)
          oshape.Lock(_shpA.LockLevel);
        else
          oshape.Lock( DRAROVEL_Lock.gisLockExtent ) ;

        contourOut.Write2Shape(ref oshape);

        toFree = contourOut; __Global.FreeObject(ref toFree); contourOut = (T_Contour) toFree;

        oshape.Unlock() ;
      }
      else
        oshape = null;

      // Releases whatever the shared contour fields still hold before returning.
      toFree = contour1;
      __Global.FreeObject(ref toFree);
      contour1 = toFree;
      toFree = contour2;
      __Global.FreeObject(ref toFree);
      contour2 = toFree;

      return oshape;
    }


    /// <summary>
    /// Takes ownership of both contours and frees them before returning. The result is a T_Contour
    /// with at least one part; when nothing is traced, the output contour is freed and that freed
    /// reference is returned instead.
    /// </summary>
    internal Object combineCArcs(Object _contourA, Object _contourB, DRAROVEL_TopologyCombineType _operation)
    {
      Int32 i             ;
      T_Vertex ocheckStart    ;
      T_Vertex oclonedVertex  ;
      T_Vertex overtex = null;
      DRAROVEL_List oleastList = null;
      T_Contour outputContour;
      T_ContourPart outputPart = null;
      T_EdgeDirection direction;
      T_Edge a;
      DRAROVEL_List     oedgesList = null;
      T_Contour ownerContour       ;
      Object o;
      Object toFree;
      Int32 numOfIters ;
      Int32 stop;
      DRAROVEL_Topology self = this ;


      o = null ;

      // These fields are read by fixCrossVertices and the other helpers, so they must be set
      // before any of them runs.
      contour1 = _contourA ;
      contour2 = _contourB ;

      combineType = _operation;

      self.fixCrossVertices() ;

      oedgesList = new DRAROVEL_List() ;
      // get size
      oedgesList.Capacity = (contour1 as T_Contour).getVertexNo() +
                            (contour2 as T_Contour).getVertexNo() ;

      // Shared edge sites are set from contour1 before the edges are built. This is what lets the
      // marking pass below read CommonEdge on each edge.
      self.setSharedEdgeSites( contour1 as T_Contour, ref oleastList, ref overtex )  ;
      // transfer contour to list
      self.buildEdges(contour1 as T_Contour, oedgesList) ;
      self.buildEdges(contour2 as T_Contour, oedgesList) ;

      // Marked edges are skipped by the tracing loop. Intersection keeps only contour1 edges that
      // have a common edge, and Difference keeps only contour1 edges that have none. Symmetrical
      // difference keeps the edges of both contours that have no common edge, and Union marks
      // nothing.
      switch (_operation)
      {
        case DRAROVEL_TopologyCombineType.Intersection:
          for (i = 0, stop = oedgesList.Count-1; i <= stop; i++)
          {
            a = oedgesList[i] as T_Edge ;
            if (a.PrevVertex.Owner == contour2)
            {
              a.Marked = true ;
              continue;
            }
            if (a.CommonEdge == null)
              a.Marked = true ;
          }
          break;
        case DRAROVEL_TopologyCombineType.Difference:
          for (i = 0, stop = oedgesList.Count-1; i <= stop; i++)
          {
            a = oedgesList[i] as T_Edge ;
            if(a.PrevVertex.Owner == contour2)
            {
              a.Marked = true ;
              continue;
            }
            if (a.CommonEdge != null)
              a.Marked = true ;
          }
          break;
        case DRAROVEL_TopologyCombineType.SymetricalDifference:
          for (i = 0, stop = oedgesList.Count-1; i <= stop; i++)
          {
            a = oedgesList[i] as T_Edge ;
            if (a.CommonEdge != null)
              a.Marked = true ;
          }
          break;
      }

      outputContour = new T_Contour();

      // Each unmarked edge seeds one trace that starts at its previous vertex. stop is fixed
      // before the loop because the edge list does not change inside it.
      for (i = 0, stop = oedgesList.Count-1 ; i <= stop; i++)
      {
        a = oedgesList[i] as T_Edge;
        if (a.Marked)
          continue;

        direction = T_EdgeDirection.gedForward;
        overtex = a.PrevVertex;

        ownerContour = overtex.Owner;

        // A part that got one vertex or fewer is not added. It is reused for the next trace
        // instead of being created again.
        if(outputPart == null)
          outputPart = new T_ContourPart();

        ocheckStart = overtex;
        numOfIters = 0;

        // Starting on a cross vertex, the walk may jump to the matching vertex on the other
        // contour and run to the next break vertex. It makes at most two jumps, which stops the
        // walk from cycling between the two contours.
        for( ; ; ){
          if(overtex.IsCrossVertex == false)
            break;
          oclonedVertex = overtex.CommonVertex ;
          numOfIters ++;
          if (numOfIters > 2)
            break;
          // The clone has only a next edge, and that edge is unshared and unmarked. The walk
          // therefore follows it forward to a break vertex and then traces backward from there.
          if( (oclonedVertex.NextEdge != null) &&
              (oclonedVertex.PrevEdge == null) &&
              (oclonedVertex.NextEdge.CommonEdge == null) &&
              (!oclonedVertex.NextEdge.Marked))
          {
            overtex = self.findNextBreakVertex(oclonedVertex, ownerContour) ;
            // The walk stops when the break vertex leads back to the clone's partner or to the
            // first vertex; overtex keeps that vertex and direction keeps its previous value.
            if( overtex == oclonedVertex.CommonVertex)
              break ;
            if (overtex == ocheckStart)
              break;
            direction = T_EdgeDirection.gedBackward;
          }
          else
          {
            // This is the mirror case: the clone has only an unshared, unmarked previous edge. The
            // walk goes back to a break vertex and traces forward from it.
            if( (oclonedVertex.PrevEdge != null) && (oclonedVertex.NextEdge == null)
                && (oclonedVertex.PrevEdge.CommonEdge == null)
                && (!oclonedVertex.PrevEdge.Marked))
            {
              overtex = self.findPrevBreakVertex(oclonedVertex, ownerContour) ;
              if (overtex == oclonedVertex.CommonVertex)
                break;
              if (overtex == ocheckStart)
                break ;
              direction = T_EdgeDirection.gedForward;
            }
            else
              break;
          }
        }

        self.traceContourPart( overtex, direction, outputPart) ;
        // A part is kept only when it holds more than one vertex, because a single vertex cannot
        // form a line.
        if (outputPart.VerticesList.Count > 1)
        {
          outputContour.AddPart(outputPart) ;
          outputPart = null ;
        }
      } // for

      // Frees the last part if it never reached two vertices.
      if (outputPart != null) {
         o = outputPart; __Global.FreeObject(ref o); outputPart = (T_ContourPart) o ;
      }

      // The edges are freed from last to first, and then the list itself is freed.
      for( i = oedgesList.Count -1 ; i >= 0 ; i--){
        __Global.FreeObjectNotNil( oedgesList[i] as T_Edge ) ;
      }
      o = oedgesList; __Global.FreeObject(ref o); oedgesList = (DRAROVEL_List) o ;

      if (outputContour.FPartsCount > 0)
          o = outputContour ;
      else {
          o = outputContour; __Global.FreeObject(ref o); outputContour = (T_Contour) o ;
      }

      toFree = contour1;
      __Global.FreeObject(ref toFree);
      contour1 = toFree;
      toFree = contour2;
      __Global.FreeObject(ref toFree);
      contour2 = toFree;

      return o;
    }

    /// <summary>
    /// Keeps the points of A, whether a point or a multi-point, that lie inside or on polygon B for
    /// Intersection, or strictly away from B for Difference. Every other operation returns null.
    /// </summary>
    internal DRAROVEL_Shape combinePointPolygon(DRAROVEL_Shape _shpA,
                                            DRAROVEL_ShapePolygon _shpB,
                                            DRAROVEL_TopologyCombineType _operation)
    {
      Int32 part, pt;
      T_Vertex pointA;
      Int32 ptCount ;
      Boolean isSet;
      Boolean lb1;
      DRAROVEL_Shape oshape;
      DRAROVEL_Topology self = this ;

      DRAROVEL_Shape result = null;

      if(!(_operation == DRAROVEL_TopologyCombineType.Difference  ||
           _operation == DRAROVEL_TopologyCombineType.Intersection)) {
          return result;
      }

      // The output keeps A's kind: a multi-point stays a multi-point, and anything else becomes a
      // single point. It also keeps A's layer.
      if (_shpA.ShapeType == DRAROVEL_ShapeType.MultiPoint)
        oshape = new DRAROVEL_ShapeMultiPoint( null, null, false, 0, _shpA.Layer ) ;
      else
        oshape = new DRAROVEL_ShapePoint( null, null, false, 0, _shpA.Layer ) ;
      oshape.Lock( DRAROVEL_Lock.gisLockExtent ) ;

      // The polygon contour is held in the shared contour1 field and freed before returning.
      contour1 = new T_Contour( false, _shpB, this ) ;

      // A single vertex object is reused for every point of A, and its native and work points are
      // overwritten on each pass.
      pointA = new T_Vertex() ;

      for( part = 0; part <= _shpA.GetNumParts() - 1; part++)
      {
        ptCount = _shpA.GetPartSize( part );

        // isSet is reset per part so addVertexToShape can start a new output part at the first
        // kept point.
        isSet = true;

        for( pt = 0; pt <= ptCount - 1; pt++)
        {
          pointA.NativePoint2 = _shpA.GetPoint( part, pt );   // [Base point]
          pointA.WorkPoint2 = pointA.NativePoint2 ;

          // An interior point belongs to the intersection and is dropped from the difference. For
          // an exterior point, the only remaining question is whether it lies on the boundary
          // within FTolerance.
          lb1 = ( contour1 as T_Contour ).IsPointInsideContour( pointA.NativePoint2 );
          if(lb1)
          {
            if(_operation == DRAROVEL_TopologyCombineType.Intersection)
              self.addVertexToShape( ref isSet, oshape, pointA ) ;
          }
          else
          {
            // A point outside but within FTolerance of the boundary counts as touching B, so
            // Intersection keeps it.
            if(_operation == DRAROVEL_TopologyCombineType.Intersection)
            {
              if((contour1 as T_Contour).SnapToContour(pointA, FTolerance))
                self.addVertexToShape(ref isSet, oshape, pointA);
            }
            else
            {
              // Difference keeps a point only if it is outside B and cannot be snapped to the
              // boundary, so points touching the edge are removed.
              if(!(contour1 as T_Contour).SnapToContour(pointA, FTolerance))
                self.addVertexToShape(ref isSet, oshape, pointA);
            }
          }
        } // pt
      } // part

      Object toFree;
      toFree = pointA;
      __Global.FreeObject(ref toFree);
      pointA = (T_Vertex) toFree;
      toFree = contour1;
      __Global.FreeObject(ref toFree);
      contour1 = toFree;

      // An empty result is freed without being unlocked, and the freed reference is returned. A
      // result with points is unlocked before it is returned.
      result = oshape ;
      if (result.IsEmpty)
      {
        toFree = result ;
        __Global.FreeObject(ref toFree);
        result = (DRAROVEL_Shape) toFree;
      }
      else
        result.Unlock();

      return result ;
    }

    /// <summary>
    /// Like combinePointPolygon, but with arc B there is no inside. A point counts as on B only
    /// when SnapToContour finds B within FTolerance. Only Difference and Intersection produce a
    /// result.
    /// </summary>
    internal DRAROVEL_Shape combinePointArc(DRAROVEL_ShapePoint _shpA, DRAROVEL_ShapeArc _shpB,
                                        DRAROVEL_TopologyCombineType _operation)
    {
      Int32 part, pt;
      T_Vertex pointA ;
      Int32 ptCount ;
      Boolean isSet;
      DRAROVEL_Shape oshape ;
      DRAROVEL_Topology self = this ;

      DRAROVEL_Shape result = null ;


      if(_operation!=DRAROVEL_TopologyCombineType.Difference &&
         _operation!=DRAROVEL_TopologyCombineType.Intersection)
         return result ;


      if (_shpA.ShapeType == DRAROVEL_ShapeType.MultiPoint)
        oshape = new DRAROVEL_ShapeMultiPoint(null, null, false, 0, _shpA.Layer ) ;
      else
        oshape = new DRAROVEL_ShapePoint(null, null, false, 0, _shpA.Layer ) ;
       oshape.Lock( DRAROVEL_Lock.gisLockExtent ) ;


      // The arc contour is held in the shared contour1 field and freed before returning.
      contour1 = new T_Contour( true, _shpB, this ) ;


      pointA = new T_Vertex() ;

      for( part = 0; part <= _shpA.GetNumParts() - 1; part++)
      {
        ptCount = _shpA.GetPartSize( part );

        isSet = true;

        for( pt = 0; pt <= ptCount - 1; pt++)
        {
          pointA.NativePoint2 = _shpA.GetPoint( part, pt );   // [Base point]
          pointA.WorkPoint2 = pointA.NativePoint2 ;

          if(_operation==DRAROVEL_TopologyCombineType.Intersection)
          {
            if ((contour1 as T_Contour).SnapToContour(pointA, FTolerance))
              self.addVertexToShape(ref isSet, oshape, pointA);
          }
          else
          {
            if (!(contour1 as T_Contour).SnapToContour(pointA, FTolerance))
              self.addVertexToShape(ref isSet, oshape, pointA);
          }
        } // pt
      } // part

      Object toFree;
      toFree = pointA;
      __Global.FreeObject(ref toFree);
      pointA = (T_Vertex) toFree;
      toFree = contour1;
      __Global.FreeObject(ref toFree);
      contour1 = toFree;

      result = oshape ;
      if (result.IsEmpty)
      {
        toFree = result;
        __Global.FreeObject(ref toFree);
        result = (DRAROVEL_Shape) toFree;
      }
      else
        result.Unlock();

      return result ;
    }

    /// <summary>
    /// Matches points between two multi-points using FTolerance and always builds a multi-point
    /// result, even when it holds a single point. For example, with a tolerance of 0.5, A =
    /// {(0,0),(3,0)} and B = {(0.3,0),(10,0)}: Union gives (0,0),(3,0),(10,0), and Intersection
    /// gives (0.3,0). Difference gives (3,0), and symmetrical difference gives (3,0),(10,0).
    /// </summary>
    internal DRAROVEL_Shape combineMultiPoints(DRAROVEL_ShapeMultiPoint _shpA, DRAROVEL_ShapeMultiPoint _shpB,
                                           DRAROVEL_TopologyCombineType _operation)
    {
      DRAROVEL_Shape shp, shp2;
      Int32 p, pt, ptBroot, phere, pmax;
      Boolean isSet ;
      Int32 loopCounter;
      Double dst, dstMin ;
      DRAROVEL_Point wPointA, wPointB ;
      Boolean foundEqual ;
      DRAROVEL_Point wROOTPoint;
      DRAROVEL_Shape result ;
      DRAROVEL_Topology self = this ;

      wROOTPoint = new DRAROVEL_Point();

      result = new DRAROVEL_ShapeMultiPoint( null, null, false, 0, _shpA.Layer ) ;
      result.Lock( DRAROVEL_Lock.gisLockExtent ) ;

      // Union and symmetrical difference need a second pass with the roles of A and B swapped, so
      // that unmatched points of B are also collected.
      if ((_operation == DRAROVEL_TopologyCombineType.Union) ||
         (_operation == DRAROVEL_TopologyCombineType.SymetricalDifference))
        loopCounter = 2;
      else
        loopCounter = 1;

      shp = _shpA;
      shp2 = _shpB;

      for (phere = 1; phere <= loopCounter; phere++)
      {
        for (p = 0; p <= shp.GetNumParts() - 1; p++)
        {
          isSet = true;
          for (pt = 0; pt <= shp.GetPartSize(p) - 1; pt++)
          {
            wPointA = shp.GetPoint(p, pt);
            dstMin = -1;
            foundEqual = false;

            // This finds the nearest point of the other shape that lies within FTolerance. dstMin
            // stays -1 when no point is that close, and an exact match (distance 0) ends the
            // search early.
            for (pmax = 0; pmax <= shp2.GetNumParts() - 1; pmax++)
            {
              for (ptBroot = 0; ptBroot <= shp2.GetPartSize(pmax) - 1; ptBroot++)
              {
                wPointB = shp2.GetPoint(pmax, ptBroot);
                dst = __Global.GisPoint2Point(wPointA, wPointB);

                if ((dst <= FTolerance) && ((dstMin < 0) || (dst < dstMin)))
                {
                  dstMin = dst;
                  wROOTPoint = wPointB;
                }

                if (dst == 0)
                {
                  foundEqual = true;
                  break;
                }
              }
              if (foundEqual)
                break;
            }
            switch (_operation)
            {
              // phere runs from 1, so the first branch never applies. Pass 1 adds every point of
              // A, and pass 2 adds only the points of B that have no match in A.
              case DRAROVEL_TopologyCombineType.Union:
                if (phere == 0)
                  self.addPointToShape(ref isSet, result, wPointA);
                else
                if (dstMin < 0)
                  self.addPointToShape(ref isSet, result, wPointA);
                else
                if (phere == 1)
                  self.addPointToShape(ref isSet, result, wPointA);
                break;
              // The matched point of B (wROOTPoint) is added rather than A's own point, so the
              // output carries B's coordinates.
              case DRAROVEL_TopologyCombineType.Intersection:
                if (dstMin >= 0)
                {
                  wPointA = wROOTPoint;
                  self.addPointToShape(ref isSet, result, wPointA);
                }
                break;
              case DRAROVEL_TopologyCombineType.Difference:
                if (dstMin < 0)
                  self.addPointToShape(ref isSet, result, wPointA);
                break;
              // Each pass keeps the points that have no match in the other shape; together the two
              // passes give the unmatched points of both shapes.
              case DRAROVEL_TopologyCombineType.SymetricalDifference:
                if (dstMin < 0)
                  self.addPointToShape(ref isSet, result, wPointA);
                break;
            }
          } //pt
        } //part

        // Swaps the roles of the two shapes for the second pass; this has no effect when
        // loopCounter is 1.
        shp = _shpB;
        shp2 = _shpA;
      } //phere

      DRAROVEL_Shape fr = result;
      if (fr.IsEmpty)
      {
        Object toFree = fr;
        __Global.FreeObject(ref toFree);
        fr = (DRAROVEL_Shape) toFree;
      }
      else
         fr.Unlock();

      return fr;
    }

    /// <summary>
    /// Combines a single point A with multi-point B, treating any distance up to FTolerance as a
    /// match. Only the first point of A is read.
    /// </summary>
    internal DRAROVEL_Shape combinePointMPoint(DRAROVEL_ShapePoint _shpA, DRAROVEL_ShapeMultiPoint _shpB,
                                           DRAROVEL_TopologyCombineType _operation)
    {
      DRAROVEL_Point pointA;
      Int32 ptBroot;
      Boolean isSet ;
      Int32 pmax ;
      Double dst ;
      DRAROVEL_Shape result ;

      result = new DRAROVEL_ShapeMultiPoint( null, null, false, 0, _shpA.Layer ) ;
      result.Lock( DRAROVEL_Lock.gisLockExtent ) ;

      pointA = _shpA.GetPoint(0, 0);
      switch (_operation)
      {
        // Every point of B is copied. A is appended only if no point of B lies within tolerance of
        // it.
        case DRAROVEL_TopologyCombineType.Union:
          isSet = true;
          result.AddPart();

          for (pmax = 0; pmax <= _shpB.GetNumParts() - 1; pmax++)
          {
            for (ptBroot = 0; ptBroot <= _shpB.GetPartSize(pmax) - 1; ptBroot++)
            {
              DRAROVEL_Point wPointB = _shpB.GetPoint(pmax, ptBroot);
              result.AddPoint(wPointB);

              dst = __Global.GisPoint2Point(pointA, wPointB);
              if (dst <= FTolerance)
                isSet = false;
            }
          }

          if (isSet)
            result.AddPoint(pointA);

          break;
        // The first point of B within tolerance of A is added, using B's coordinates, and both
        // loops stop there.
        case DRAROVEL_TopologyCombineType.Intersection:
          isSet = false;
          result.AddPart();

          for (pmax = 0; pmax <= _shpB.GetNumParts() - 1; pmax++)
          {
            for (ptBroot = 0; ptBroot <= _shpB.GetPartSize(pmax) - 1; ptBroot++)
            {
              DRAROVEL_Point wPointB = _shpB.GetPoint(pmax, ptBroot);
              dst = __Global.GisPoint2Point(pointA, wPointB);

              if (dst <= FTolerance)
              {
                result.AddPoint(wPointB);
                isSet = true;
                break;
              }
            }

            if(isSet)
              break;
          }
          break;
        // A survives only when no point of B is within tolerance, and a part is opened only in
        // that case.
        case DRAROVEL_TopologyCombineType.Difference:
          isSet = false;

          for (pmax = 0; pmax <= _shpB.GetNumParts() - 1; pmax++)
          {
            for (ptBroot = 0; ptBroot <= _shpB.GetPartSize(pmax) - 1; ptBroot++)
            {
              DRAROVEL_Point wPointB = _shpB.GetPoint(pmax, ptBroot);
              dst = __Global.GisPoint2Point(pointA, wPointB);
              if (dst <= FTolerance)
              {
                isSet = true;
                break;
              }
            }
            if(isSet)
              break;
          }

          if (!isSet)
          {
            result.AddPart();
            result.AddPoint(pointA);
          }

          break;
        // Symmetrical difference and any other operation keep the points of B that are away from
        // A. A is appended only if no point of B matched it.
        default:
          {
            isSet = true;
            result.AddPart();
            for (pmax = 0; pmax <= _shpB.GetNumParts() - 1; pmax++)
            {
              for (ptBroot = 0; ptBroot <= _shpB.GetPartSize(pmax) - 1; ptBroot++)
              {
                DRAROVEL_Point wPointB = _shpB.GetPoint(pmax, ptBroot);
                dst = __Global.GisPoint2Point(pointA, wPointB);
                if(dst <= FTolerance)
                   isSet = false;
                else
                   result.AddPoint(wPointB);
              }
            }
            if(isSet)
              result.AddPoint(pointA);
          }
          break;
      }


      DRAROVEL_Shape fr = result;
      if (fr.IsEmpty)
      {
        Object toFree = fr;
        __Global.FreeObject(ref toFree);
        fr = (DRAROVEL_Shape) toFree;
      }
      else {
          // A one-point result is read out before the multi-point is freed, then returned as a
          // single point shape.
          if( (fr.ShapeType == DRAROVEL_ShapeType.MultiPoint) &&
              (fr.GetNumPoints() == 1)
            ) {
            pointA = fr.GetPoint(0, 0);
            Object toFree = fr;
            __Global.FreeObject(ref toFree);
            fr = (DRAROVEL_Shape) toFree;
            fr = new DRAROVEL_ShapePoint( null, null, false, 0, _shpA.Layer ) ;
            fr.Lock( DRAROVEL_Lock.gisLockExtent ) ;
            fr.AddPart();
            fr.AddPoint(pointA);
        }
        fr.Unlock();
      }

      return fr ;
    }

    /// <summary>
    /// Removes from multi-point A every point within FTolerance of point B and keeps the remaining
    /// points in their original parts. A one-point result comes back as a point shape.
    /// </summary>
    internal DRAROVEL_Shape differenceMPointPoint(DRAROVEL_ShapeMultiPoint _shpA, DRAROVEL_ShapePoint _shpB)
    {
      DRAROVEL_Point ppA ;
      Int32 ptBroot, pmax;
      Boolean lisSet;
      Double dst;
      DRAROVEL_Shape result ;

      result = new DRAROVEL_ShapeMultiPoint( null, null, false, 0, _shpA.Layer ) ;
      result.Lock( DRAROVEL_Lock.gisLockExtent ) ;

      ppA = _shpB.GetPoint(0, 0);

      for (pmax = 0; pmax <= _shpA.GetNumParts() - 1; pmax++)
      {
        // A part is opened only at the first surviving point of each source part, so parts whose
        // points are all removed leave no empty part behind.
        lisSet = true;
        for (ptBroot = 0; ptBroot <= _shpA.GetPartSize(pmax) - 1; ptBroot++)
        {
          DRAROVEL_Point pointB = _shpA.GetPoint(pmax, ptBroot);
          dst = __Global.GisPoint2Point(ppA, pointB);
          if(dst > FTolerance)
          {
            if (lisSet)
            {
              result.AddPart();
              lisSet = false;
            }

            result.AddPoint(pointB);
          }
        }
      }

      
      DRAROVEL_Shape fr = result;
      if (fr.IsEmpty)
      {
        Object toFree = fr;
        __Global.FreeObject(ref toFree);
        fr = (DRAROVEL_Shape) toFree;
      }
      else {
          // As in combinePointMPoint, a single surviving point is read out before the multi-point
          // is freed. It is then returned as a new point shape on A's layer.
          if( (fr.ShapeType == DRAROVEL_ShapeType.MultiPoint) &&
              (fr.GetNumPoints() == 1)
            ) {
            ppA = fr.GetPoint(0, 0);
            Object toFree = fr;
            __Global.FreeObject(ref toFree);
            fr = (DRAROVEL_Shape) toFree;
            fr = new DRAROVEL_ShapePoint( null, null, false, 0, _shpA.Layer ) ;
            fr.Lock( DRAROVEL_Lock.gisLockExtent ) ;
            fr.AddPart();
            fr.AddPoint(ppA);
        }
        fr.Unlock();
      }

      return fr ;
    }

    /// <summary>
    /// Combines two single points. They count as the same point when their distance is at most
    /// FTolerance. These results are built without Lock/Unlock, and null means an empty result.
    /// </summary>
    internal DRAROVEL_Shape combinePoints(DRAROVEL_ShapePoint _shpA,
                                      DRAROVEL_ShapePoint _shpB,
                                      DRAROVEL_TopologyCombineType _operation)
    {
      DRAROVEL_Point pointB;
      Boolean samePts;
      DRAROVEL_Shape oshape ;

      DRAROVEL_Point pointA = _shpA.GetPoint(0, 0);
      pointB = _shpB.GetPoint(0, 0);

      if( __Global.GisPoint2Point(pointA, pointB) <= FTolerance)
        samePts = true;
      else
        samePts = false;

      oshape = null;
      switch (_operation)
      {
        // Union of matching points gives A alone; otherwise it gives a multi-point holding A then
        // B.
        case DRAROVEL_TopologyCombineType.Union:
          if(samePts)
          {
            oshape = new DRAROVEL_ShapePoint( null, null, false, 0, _shpA.Layer ) ;
            oshape.AddPart();
            oshape.AddPoint(pointA);
          }
          else
          {
            oshape = new DRAROVEL_ShapeMultiPoint( null, null, false, 0, _shpA.Layer ) ;
            oshape.AddPart();
            oshape.AddPoint(pointA);
            oshape.AddPoint(pointB);
          }
          break;
        case DRAROVEL_TopologyCombineType.Intersection:
          if (!samePts)
            return oshape;

          oshape = new DRAROVEL_ShapePoint( null, null, false, 0, _shpA.Layer ) ;
          oshape.AddPart();
          oshape.AddPoint(pointA);
          break;
        case DRAROVEL_TopologyCombineType.Difference:
          if(samePts)
            return oshape;

          oshape = new DRAROVEL_ShapePoint( null, null, false, 0, _shpA.Layer ) ;
          oshape.AddPart();
          oshape.AddPoint(pointA);
          break;
        // Symmetrical difference and any other operation give nothing for matching points, and a
        // multi-point of A and B otherwise.
        default:
          if (samePts)
            return oshape;

          oshape = new DRAROVEL_ShapeMultiPoint( null, null, false, 0, _shpA.Layer ) ;
          oshape.AddPart();
          oshape.AddPoint(pointA);
          oshape.AddPoint(pointB);
          break;
      }

       return oshape;
    }
} // DRAROVEL_Topology
} // namespace LorlaRel.NDK
