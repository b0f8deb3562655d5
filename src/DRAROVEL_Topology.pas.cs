/*
 * Finds the points where two shapes cross, and holds helpers for the contour, vertex and edge
 * graph that this class builds for overlay work. GetCrossings orders the two shapes by ShapeType
 * and stores them in pshape1/pshape2. It then tests each point of a point shape with Relate, or
 * builds contour1 and contour2, runs fixCrossVertices and collects the cross vertices of contour1.
 * Vertices at the same location are chained into a closed ring through CommonVertex; the join,
 * link, remove and lookup helpers all edit or walk that ring. Shared edges are tagged gesSharedSD
 * or gesSharedCD, paired through CommonEdge by buildEdges, and consumed once each by
 * traceContourPart, which marks every edge it walks.
 */
namespace LorlaRel.NDK
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;

	using LorlaRel.NDK;


	/// <summary>
	///   Class for topology definition.
	/// </summary>
    public partial class DRAROVEL_Topology : DRAROVEL_ObjectDisposable
	{

		/// <summary>
		///   Get crossing points for two shape lines or polygons.
		/// </summary>
		/// <param name="_shpA">
		///   first shape line or polygon
		/// </param>
		/// <param name="_shpB">
		///   second shape line or polygon
		/// </param>
		/// <returns>
		///   point collection
		/// </returns>
		public DRAROVEL_PointList GetCrossings(
          DRAROVEL_Shape _shpA,
          DRAROVEL_Shape _shpB
		)
		{
			// Both copies start as null so that every cleanup path can pass them to FreeObject
			// even when the input was an arc and no copy was made.
			DRAROVEL_Shape         shpClip = null;
			DRAROVEL_Shape         shpAdd  = null ;

			DRAROVEL_PointList     ret    ;
			DRAROVEL_Shape         ovrlp  ;
			DRAROVEL_Topology      thisTop = this ;
			DRAROVEL_Shape         shp1   ;
			DRAROVEL_Shape         shp2   ;
			DRAROVEL_Point         p      ;
			int   prtIdx, ptIdx, partNo, partLen ;
			T_Vertex           vrtx, vrtx2;
			int                partsEnd;
			int                pointsEnd;
			Object             oTmp   ;

			// A missing shape gives null, not an empty list.
			if ( _shpA == null || _shpB == null )
            {
              ret = null ;
              return ret ;
            }

			// Every exit below passes ret to FreeObject when it is empty, so callers get either a
			// list with at least one point or the reference FreeObject leaves behind.
			ret = new DRAROVEL_PointList() ;

            // Whichever shape has the larger ShapeType value becomes shp1; on equal types _shpA
            // stays first, so only shp2 has to be checked for the point branch.
            if ( _shpA.ShapeType >= _shpB.ShapeType )
			{
				shp1 = _shpA;
				shp2 = _shpB;
			}
			else
			{
				shp1 = _shpB;
				shp2 = _shpA;
			}

			// The ordered pair is kept in instance fields and set before computeTolerance runs, so
			// later helpers of this class work on the same two shapes.
			pshape1 = shp1 ;
			pshape2 = shp2 ;

			thisTop.computeTolerance();

			// Only shp2's type selects the point branch; all other type pairs fall through to the
			// contour path below.
			switch ( shp2.ShapeType )
			{
				case DRAROVEL_ShapeType.gisShapeTypePoint:
				case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
					// Point intersection
					if ( shp1.ShapeType == DRAROVEL_ShapeType.gisShapeTypeArc ||
						 shp1.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon )
					   thisTop.RelatePrepare( shp1 );
					// A single point shape is reused for every test: it is locked with
					// gisLockExtent once, then Reset and refilled with one point per iteration.
					ovrlp = new DRAROVEL_ShapePoint();
					ovrlp.Lock(DRAROVEL_Lock.gisLockExtent);
					partNo = shp2.GetNumParts();
					for ( prtIdx = 0, partsEnd = partNo - 1; prtIdx <= partsEnd; prtIdx++ )
					{
						partLen = shp2.GetPartSize( prtIdx ) ;
						for ( ptIdx = 0, pointsEnd = partLen - 1; ptIdx <= pointsEnd; ptIdx++ )
						{
							ovrlp.Reset();
							ovrlp.AddPart();
							p = shp2.GetPoint( prtIdx, ptIdx );
							ovrlp.AddPoint( p );
							// A point is kept when Relate with shp1 and the pattern from eRBOVaylL
							// returns true; a multipoint that repeats a coordinate adds it once
							// per occurrence.
							if ( thisTop.Relate( ovrlp, shp1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 31626 ) ) )
                              ret.Add( p );
						}
					}
					// FreeObject takes an object by ref, so each typed variable goes through oTmp
					// and is cast back afterwards; the same pattern is used for every release in
					// this file.
					oTmp = ovrlp ;
					__Global.FreeObject( ref oTmp );
					ovrlp = (DRAROVEL_Shape) oTmp ;

					// A point test with no hits is freed rather than returned empty.
					if ( ret.Count == 0 )
					{
						oTmp = ret ;
						__Global.FreeObject( ref oTmp );
						ret = (DRAROVEL_PointList) oTmp ;
					}

					return ret ;
				default: break;
			}

			// Non-arc shapes are copied and split by SplitShapeParts, and contour1 is built from
			// the copy with true; an arc is used directly with false. The copy is owned here and
			// freed on every path below.
			if ( shp1.ShapeType != DRAROVEL_ShapeType.gisShapeTypeArc )
			{
				shpClip = shp1.CreateCopy() as DRAROVEL_Shape ;
                thisTop.SplitShapeParts( shp1, shpClip );
                contour1 = new T_Contour( true, shpClip, this );
			}
			else
				contour1 = new T_Contour( false, shp1, this );

			// An empty contour means there is nothing to cross. At this point shpAdd is still null
			// and contour2 has not been built, so only what exists is released.
			if ( (contour1 as T_Contour).Count == 0 )
			{
				oTmp = contour1 ;
				__Global.FreeObject( ref oTmp );
				contour1 = oTmp ;
				oTmp = shpAdd ;
				__Global.FreeObject( ref oTmp );
				shpAdd = (DRAROVEL_Shape) oTmp ;
				oTmp = shpClip ;
				__Global.FreeObject( ref oTmp );
				shpClip = (DRAROVEL_Shape) oTmp ;
				oTmp = ret ;
				__Global.FreeObject( ref oTmp );
				ret = (DRAROVEL_PointList) oTmp ;

				return ret;
			}

			// Same preparation for the second shape, using shpAdd as its private copy.
			if ( shp2.ShapeType != DRAROVEL_ShapeType.gisShapeTypeArc )
			{
				shpAdd = shp2.CreateCopy() as DRAROVEL_Shape ;
                thisTop.SplitShapeParts( shp2, shpAdd );
                contour2 = new T_Contour( true, shpAdd, this );
			}
			else
				contour2 = new T_Contour( false, shp2, this );

			// The second contour is empty: both contours, both copies and the empty result are
			// released.
			if ( (contour2 as T_Contour).Count == 0 )
			{
				oTmp = contour1 ;
				__Global.FreeObject( ref oTmp );
				contour1 = oTmp ;
				oTmp = contour2 ;
				__Global.FreeObject( ref oTmp );
				contour2 = oTmp ;
				oTmp = shpAdd ;
				__Global.FreeObject( ref oTmp );
				shpAdd = (DRAROVEL_Shape) oTmp ;
				oTmp = shpClip ;
				__Global.FreeObject( ref oTmp );
				shpClip = (DRAROVEL_Shape) oTmp ;
				oTmp = ret ;
				__Global.FreeObject( ref oTmp );
				ret = (DRAROVEL_PointList) oTmp ;
				return ret;
			}

			// fixCrossVertices works on the contour1 and contour2 fields, so it must run after
			// both contours are built and before cross vertices are read.
			thisTop.fixCrossVertices();

			// Each part is walked by following NextVertex from its first vertex for at most Count
			// steps, not by list index.
			for ( partNo = 0, partsEnd = (contour1 as T_Contour).PartsCount - 1; partNo <= partsEnd; partNo++ )
			{
				( contour1 as T_Contour).Part = partNo;

				vrtx  = (T_Vertex) (contour1 as T_Contour).PartVertices.VerticesList[ 0 ];
				vrtx2 = vrtx.NextVertex;
				partLen = (contour1 as T_Contour).PartVertices.VerticesList.Count ;
				for ( ptIdx = 0, pointsEnd = partLen - 1; ptIdx <= pointsEnd; ptIdx++ )
				{
					if ( ptIdx > 0 )
					{
						vrtx = vrtx2;
						vrtx2 = vrtx.NextVertex;
						// A vertex that is its own successor ends an open chain. For a closed part
						// the Count limit stops the walk after one full turn.
						if ( vrtx2 == vrtx ) break;
					}
					// WorkPoint2 is the coordinate reported. ResetCrossVertexGroup is called right
					// after the point is taken, before the walk moves on.
					if ( vrtx.IsCrossVertex )
					{
						ret.Add( vrtx.WorkPoint2 );
						thisTop.ResetCrossVertexGroup( vrtx );
					}
				}
			}

			// The contours and copies are released before returning. shpAdd and shpClip may still
			// be null when the inputs were arcs.
			oTmp = contour1 ;
			__Global.FreeObject( ref oTmp );
			contour1 = oTmp ;
			oTmp = contour2 ;
			__Global.FreeObject( ref oTmp );
			contour2 = oTmp ;
			oTmp = shpAdd ;
			__Global.FreeObject( ref oTmp );
			shpAdd = (DRAROVEL_Shape) oTmp ;
			oTmp = shpClip ;
			__Global.FreeObject( ref oTmp );
			shpClip = (DRAROVEL_Shape) oTmp ;

			// A contour pair that produced no cross vertex gives the same result as the empty
			// point case.
			if ( ret.Count == 0 )
			{
				oTmp = ret ;
				__Global.FreeObject( ref oTmp );
				ret = (DRAROVEL_PointList) oTmp ;
			}

			return ret ;
		}

		/// <summary>
		///   Tolerance value.
		/// </summary>
		public double Tolerance
		{
			get
			{
				return FTolerance;
			}
			// The setter goes through setTolerance rather than writing FTolerance directly, so
			// whatever setTolerance does with the value applies here too.
			set
			{
				DRAROVEL_Topology thisTop = this ;

				thisTop.setTolerance( value );
			}
		}

		/// <summary>
		///   Force fixing shape.
		/// </summary>
		public bool ForceShapeFixing
		{
			get
			{
				return FForceShapeFixing;
			}
			set
			{
				FForceShapeFixing = value;
			}
		}


		/// <inheritdoc/>
		public event DRAROVEL_BusyEvent Busy
		{
			// Handlers are chained with Delegate.Combine. Removing a handler that was never added
			// leaves FOnBusy unchanged.
			add { FOnBusy = Delegate.Combine(FOnBusy, value) as DRAROVEL_BusyEvent; }
			remove { FOnBusy = Delegate.Remove(FOnBusy, value) as DRAROVEL_BusyEvent; }
		}


        /// <summary>
        /// Walks the CommonVertex ring from _vertex1's successor, returning true on reaching
        /// _vertex2 and false on returning to _vertex1. It relies on the ring closing. Example:
        /// with ring A→B→C→A, testing (A, C) visits B and then C, giving true.
        /// </summary>
        private bool isCommonVertex(
           T_Vertex _vertex1,
           T_Vertex _vertex2
         )
        {
          T_Vertex v ;
          bool     result = false ;
          if ( ( _vertex1.CommonVertex == null ) || ( _vertex2.CommonVertex == null ) ) return result ;
          v = _vertex1.CommonVertex ;
          while ( true ) {
            if ( v == _vertex2 ) {
              result = true ;
              break ;
            }
            if ( v == _vertex1 ) break ;
            v = v.CommonVertex ;
          }
          return result ;
        }
        /// <summary>
        /// Performs the same ring walk as isCommonVertex; linkCommonVertices uses this copy.
        /// </summary>
        private bool isCommonVertexAlt(
           T_Vertex _vertex1,
           T_Vertex _vertex2
         )
        {
          T_Vertex v ;
          bool     result = false ;
          if ( ( _vertex1.CommonVertex == null ) || ( _vertex2.CommonVertex == null ) ) return result ;
          v = _vertex1.CommonVertex ;
          while ( true ) {
            if ( v == _vertex2 ) {
              result = true ;
              break ;
            }
            if ( v == _vertex1 ) break ;
            v = v.CommonVertex ;
          }
          return result ;
        }
        /// <summary>
        /// A two-member ring is dissolved, and both vertices lose their link and their cross flag.
        /// In a larger ring the predecessor of _vertex is made to skip it, while _vertex keeps its
        /// own link and flag. Example: with A→B→C→A, removing A sets C.CommonVertex to B.
        /// </summary>
        private void removeCommonVertex(
           T_Vertex _vertex
         )
        {
          if ( _vertex.CommonVertex == null ) return ;

          if ( _vertex.CommonVertex.CommonVertex == _vertex ) {
            _vertex.CommonVertex.CommonVertex = null ;
            _vertex.CommonVertex.IsCrossVertex = false ;
            _vertex.CommonVertex = null ;
            _vertex.IsCrossVertex = false ;
            return ;
          }

          T_Vertex v = _vertex.CommonVertex.CommonVertex ;
          while ( true ) {
            if ( v.CommonVertex == _vertex ) {
              v.CommonVertex = _vertex.CommonVertex ;
              break ;
            }
            if ( v == _vertex ) break ;
            v = v.CommonVertex ;
          }
        }
        /// <summary>
        /// Merges the rings of two vertices. Two unlinked vertices form a new pair and bump
        /// crossingsNo. If one is unlinked, it is inserted into the other's ring. If both are
        /// linked, their rings are spliced, unless they already share one. Example: A unlinked and
        /// ring B→C→B gives A→B→C→A.
        /// </summary>
        private void joinCommonVertices(
           T_Vertex _vertex1,
           T_Vertex _vertex2
         )
        {
          DRAROVEL_Topology thisTop = this ;


          // When this guard call returns true, no linking is done.
          if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 2664 ) ) { return ; }

          if ( ( _vertex1.CommonVertex ) == null && ( _vertex2.CommonVertex == null ) ) {

            _vertex1.IsCrossVertex = true ;
            _vertex1.CommonVertex = _vertex2 ;

            _vertex2.IsCrossVertex = true ;
            _vertex2.CommonVertex = _vertex1 ;
            crossingsNo++;
            return ;
          }

          // A direct link from _vertex1 to _vertex2 already exists, so there is nothing to merge.
          if ( ( _vertex1.CommonVertex != null ) && ( _vertex1.CommonVertex == _vertex2 ) ) return ;

          T_Vertex vtmp ;
          T_Vertex vThis;
          T_Vertex vNext;
          if ( _vertex1.CommonVertex == null ) {
            vtmp = _vertex1 ;
            vtmp.IsCrossVertex = true ;
            _vertex1.CommonVertex = _vertex2 ;
            vThis = _vertex2 ;
            vNext = _vertex2 ;
          }
          else if ( _vertex2.CommonVertex == null ) {
            vtmp = _vertex2 ;
            vtmp.IsCrossVertex = true ;
            _vertex2.CommonVertex = _vertex1 ;
            vThis = _vertex1 ;
            vNext = _vertex1 ;
          }
          else {
            if ( thisTop.isCommonVertex( _vertex1, _vertex2 ) ) {
                return ;
            }
            // Splicing two rings: with A→X→A and B→Y→B, A now points to B, and the predecessor of
            // B (Y) is pointed at X below, giving A→B→Y→X→A.
            vtmp = _vertex1.CommonVertex ;
            _vertex1.CommonVertex = _vertex2 ;
            vThis = _vertex2 ;
            vNext = _vertex2 ;
          }

          // Finds the vertex whose CommonVertex is vNext, that is, its ring predecessor. The
          // vbegin check stops the search after one full turn.
          T_Vertex vbegin = vThis;
          while ( true ) {
            if ( vThis.CommonVertex == vNext ) break ;
            vThis = vThis.CommonVertex ;
            if ( vbegin == vThis ) break ;
          }
          // checkCombine is raised only when a ring grows past a pair, and only in this method.
          checkCombine = true;
          vThis.CommonVertex = vtmp ;
        }
        /// <summary>
        /// Performs the same ring merge as joinCommonVertices, but uses isCommonVertexAlt and never
        /// sets checkCombine.
        /// </summary>
        private void linkCommonVertices(
           T_Vertex _vertex1,
           T_Vertex _vertex2
         )
        {
          DRAROVEL_Topology thisTop = this ;


          if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 2668 ) ) { return ; }

          if ( ( _vertex1.CommonVertex ) == null && ( _vertex2.CommonVertex == null ) ) {
            _vertex1.IsCrossVertex = true ;
            _vertex1.CommonVertex = _vertex2 ;
            _vertex2.IsCrossVertex = true ;
            _vertex2.CommonVertex = _vertex1 ;
            crossingsNo++;
            return ;
          }

          if ( ( _vertex1.CommonVertex != null ) && ( _vertex1.CommonVertex == _vertex2 ) ) return ;

          T_Vertex vtmp ;
          T_Vertex vThis;
          T_Vertex vNext;

          if ( _vertex1.CommonVertex == null ) {
            vtmp = _vertex1 ;
            vtmp.IsCrossVertex = true ;
            _vertex1.CommonVertex = _vertex2 ;
            vThis = _vertex2 ;
            vNext = _vertex2;
          }
          else if ( _vertex2.CommonVertex == null ) {
                vtmp = _vertex2 ;
                vtmp.IsCrossVertex = true ;
                _vertex2.CommonVertex = _vertex1 ;
                vThis = _vertex1 ;
                vNext = _vertex1 ;
          }
          else {
            if ( thisTop.isCommonVertexAlt( _vertex1, _vertex2 ) ) {
                return ;
            }
            vtmp = _vertex1.CommonVertex ;
            _vertex1.CommonVertex = _vertex2 ;
            vThis = _vertex2 ;
            vNext = _vertex2 ;
          }

          T_Vertex vbegin = vThis;
          while ( true ) {
            if ( vThis.CommonVertex == vNext ) break ;
            vThis = vThis.CommonVertex ;
            if ( vbegin == vThis ) break ;
          }
          vThis.CommonVertex = vtmp ;
        }

        /// <summary>
        /// Ring membership test like isCommonVertex; false when either vertex has no link.
        /// </summary>
        private bool isSharedVertex(
          T_Vertex _vertex1,
          T_Vertex _vertex2
        )
        {
          T_Vertex current ;
          bool result = false ;
          if ( ( _vertex1.CommonVertex == null ) || ( _vertex2.CommonVertex == null ) ) return result ;
          current = _vertex1.CommonVertex ;
          while ( true ) {
            if ( current == _vertex2 ) {
              result = true ;
              break ;
            }
            if ( current == _vertex1 ) break ;
            current = current.CommonVertex ;
          }
          return result ;
        }

        /// <summary>
        /// Searches _vertex's ring, excluding _vertex itself, for a vertex of another contour whose
        /// next edge is tagged gesSharedSD and whose NextVertex shares a ring with
        /// _vertex.NextVertex. It returns the first match or null. _vertex must already be linked.
        /// </summary>
        private T_Vertex findSharedSDVertex(
          T_Vertex _vertex
        )
        {
          DRAROVEL_Topology thisTop = this ;

          T_Vertex result = null ;
          T_Vertex current = _vertex.CommonVertex ;
          while ( true ) {
            if ( current == _vertex ) break ;
            if ( ( current.Owner != _vertex.Owner ) && ( current.NextEdge != null ) &&
                 ( current.NextEdgeSite == T_EdgeSite.gesSharedSD ) &&
                 thisTop.isSharedVertex( current.NextVertex,  _vertex.NextVertex ) ) {
              result = current ;
              return result ;
            }
            current = current.CommonVertex;
          }
          return result ;
        }
        /// <summary>
        /// Same search, but the match must have a gesSharedCD previous edge whose PrevVertex shares
        /// a ring with _vertex.NextVertex, so the other contour covers the same segment in the
        /// opposite order.
        /// </summary>
        private T_Vertex findSharedCDVertex(
           T_Vertex _vertex
        )
        {
          DRAROVEL_Topology thisTop = this ;

          T_Vertex result = null ;
          T_Vertex current = _vertex.CommonVertex ;
          while ( true ) {
            if ( current == _vertex ) break ;
            if ( ( current.Owner != _vertex.Owner ) && ( current.PrevEdge != null ) &&
                 ( current.PrevEdgeSite == T_EdgeSite.gesSharedCD ) &&
                 thisTop.isSharedVertex( current.PrevVertex,  _vertex.NextVertex ) ) {
              result = current ;
              return result ;
            }
            current = current.CommonVertex ;
          }
          return result ;
        }


		/// <summary>
		/// Frees each descriptor list from last to first through the vdescriptors field, then frees
		/// the container. The do/while ends when idx reaches -1. Example: Count 3 visits 2, 1, 0.
		/// An empty container skips the loop.
		/// </summary>
		private void freeVdescriptorsLists(
          ) {
          DRAROVEL_Topology thisTop = this ;

			int idx = listOfVdescriptors.Count - 1;
			int stopIdx = 0;
			if ( idx >= stopIdx )
			{
				stopIdx--;
				do
				{
					vdescriptors = ( listOfVdescriptors[ idx ] as DRAROVEL_List );
					thisTop.freeDescriptors(
					   vdescriptors );
					idx--;
				} while (idx != stopIdx);
			}
			Object oTmp = listOfVdescriptors ;
			__Global.FreeObject( ref oTmp );
			listOfVdescriptors = (DRAROVEL_List) oTmp ;
		}

		/// <summary>
		/// Frees the descriptor lists and their container exactly as freeVdescriptorsLists does.
		/// </summary>
		private void releaseVdescriptorsLists(
		  )
		{
			DRAROVEL_Topology thisTop = this ;

			int idx = listOfVdescriptors.Count - 1;
			int stopIdx = 0;
			if ( idx >= stopIdx )
			{
				stopIdx--;
				do
				{
					vdescriptors =  ( listOfVdescriptors[ idx ] as DRAROVEL_List ) ;
					thisTop.freeDescriptors(
					  vdescriptors );
					idx--;
				} while (idx != stopIdx);
			}
			Object oTmp = listOfVdescriptors ;
			__Global.FreeObject( ref oTmp );
			listOfVdescriptors = (DRAROVEL_List) oTmp ;
		}


		/// <summary>
		/// Frees every edge from last to first, then the list itself.
		/// </summary>
		private void freeListOfEdges(
		  )
		{
			int idx = listOfEdges.Count - 1;
			int stopIdx = 0;
			T_Edge edge;
			Object oTmp ;
			if ( idx >= stopIdx )
			{
				stopIdx--;
				do
				{
					edge = ( listOfEdges[ idx ] as T_Edge );
						oTmp = edge ;
						__Global.FreeObject( ref oTmp );
						edge = (T_Edge) oTmp ;
					idx--;
				} while (idx != stopIdx);
			}
			oTmp = listOfEdges ;
			__Global.FreeObject( ref oTmp );
			listOfEdges = (DRAROVEL_List) oTmp ;
		}
		/// <summary>
		/// Frees the edges and the list like freeListOfEdges. The caller's _edge is left holding
		/// what FreeObject returned for the edge at index 0.
		/// </summary>
		private void releaseListOfEdges(
		  ref T_Edge _edge
		)
		{
			int idx = listOfEdges.Count - 1;
			int stopIdx = 0;
			Object oTmp ;
			if ( idx >= stopIdx )
			{
				stopIdx--;
				do
				{
					_edge = ( listOfEdges[ idx ] as T_Edge );
					oTmp = _edge ;
					__Global.FreeObject( ref oTmp );
					_edge = (T_Edge) oTmp ;
					idx--;
				} while (idx != stopIdx);
			}
			oTmp = listOfEdges ;
			__Global.FreeObject( ref oTmp );
			listOfEdges = (DRAROVEL_List) oTmp ;
		}
		/// <summary>
		/// Adds one new part to _target for each source part, including empty ones, and copies its
		/// points in order. Parts already in _target are kept.
		/// </summary>
		private void copyShapeParts(
		  DRAROVEL_Shape _source,
		  DRAROVEL_Shape _target
		)
		{
			if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 2672 ) ) { return ; }

			int prtIdx ;
			int ptIdx ;
			int partSize ;
			int ptEnd ;
			int prtEnd = _source.GetNumParts() - 1;
			for ( prtIdx = 0; prtIdx <= prtEnd ; prtIdx++ )
			{
				partSize = _source.GetPartSize( prtIdx );
				_target.AddPart();
				for ( ptIdx = 0, ptEnd = partSize - 1; ptIdx <= ptEnd; ptIdx++ )
				{
					_target.AddPoint( _source.GetPoint( prtIdx, ptIdx ) );
				}
			}
		}
		/// <summary>
		/// Adds the source's parts to _target in the same way as copyShapeParts.
		/// </summary>
		private void appendShapeParts(
		  DRAROVEL_Shape _source,
		  DRAROVEL_Shape _target
		)
		{
			if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 2676 ) ) { return ; }

			int prtIdx ;
			int ptIdx ;
			int partSize ;
			int ptEnd ;
			int prtEnd = _source.GetNumParts() - 1;
			for ( prtIdx = 0; prtIdx <= prtEnd; prtIdx++ )
			{
				partSize = _source.GetPartSize( prtIdx );
				_target.AddPart();
				for ( ptIdx = 0, ptEnd = partSize - 1; ptIdx <= ptEnd; ptIdx++ )
				{
					_target.AddPoint( _source.GetPoint( prtIdx, ptIdx ) );
				}
			}
		}


		/// <summary>
		/// The body runs only when the guard returns true. Each linked vertex checks its previous
		/// edge: if its predecessor is directly linked to vCurr's predecessor, both edges become
		/// gesSharedSD; if linked to vCurr's successor, gesSharedCD. Example: P0→Q0 and P1→Q1 tag
		/// P0-P1 and Q0-Q1 as gesSharedSD.
		/// </summary>
		private void setSharedEdgeSitesByPrev(
		  T_Contour _contour
		)
		{
			if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 2680 ) )
			{
				T_Vertex vCurr ;
				DRAROVEL_List verticesList;
				T_Vertex v;
				int ptIdx ;
				int ptEnd;
				int prtEnd = _contour.PartsCount - 1;
				for ( int prtIdx = 0; prtIdx <= prtEnd; prtIdx++ )
				{
					_contour.Part = prtIdx;
					verticesList = _contour.PartVertices.VerticesList;
					v = verticesList[ 0 ] as T_Vertex;
					for ( ptIdx = 0, ptEnd = verticesList.Count - 1; ptIdx <= ptEnd; ptIdx++ )
					{
						if ( ptIdx > 0 )
						{
							if ( v.NextVertex == v ) break ;
							v = v.NextVertex;
						}
						vCurr = v.CommonVertex;
						if ( vCurr != null )
						{
							// Only the predecessor's direct CommonVertex is compared, not its
							// whole ring.
							if ( v.PrevVertex.CommonVertex == vCurr.PrevVertex )
							{
								// Self-links mark the end of an open chain, where there is no real
								// previous or next edge to tag.
								if ( ( v.PrevVertex != v ) && ( vCurr.PrevVertex != vCurr ) )
								{
									v.PrevEdgeSite = T_EdgeSite.gesSharedSD;
									v.PrevVertex.NextEdgeSite = T_EdgeSite.gesSharedSD;
									vCurr.PrevEdgeSite = T_EdgeSite.gesSharedSD;
									vCurr.PrevVertex.NextEdgeSite = T_EdgeSite.gesSharedSD;
								}
							}
							else if ( v.PrevVertex.CommonVertex == vCurr.NextVertex )
							{
								if ( ( v.PrevVertex != v ) && ( vCurr.NextVertex != vCurr ) )
								{
									v.PrevEdgeSite = T_EdgeSite.gesSharedCD;
									v.PrevVertex.NextEdgeSite = T_EdgeSite.gesSharedCD;
									vCurr.NextEdgeSite = T_EdgeSite.gesSharedCD;
									vCurr.NextVertex.PrevEdgeSite = T_EdgeSite.gesSharedCD;
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Tags each vertex's outgoing edge, skipping the last list entry (Count - 2) and
		/// preferring gesSharedSD over gesSharedCD. A part with fewer than two vertices tags
		/// nothing. The ref parameters return the last part's list and the last vertex examined.
		/// </summary>
		private void setSharedEdgeSites(
		  T_Contour _contour,
		  ref DRAROVEL_List verticesList,
		  ref T_Vertex v
		)
		{
			if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 2684 ) ) { return ; }
			T_Vertex tempV ;

			int prtIdx ;
			int ptIdx ;
			int ptEnd ;
			int prtEnd = _contour.PartsCount - 1;
			for ( prtIdx = 0; prtIdx <= prtEnd ; prtIdx++ )
			{
				_contour.Part = prtIdx;
				verticesList = _contour.PartVertices.VerticesList;
				for ( ptIdx = 0, ptEnd = verticesList.Count - 2; ptIdx <= ptEnd; ptIdx++ )
				{
					v = verticesList[ ptIdx ] as T_Vertex;
					if ( v.CommonVertex != null )
					{
						tempV = v.find_sharedSD_vertex();
						if ( tempV != null )
						{
							v.NextEdgeSite = T_EdgeSite.gesSharedSD;
							tempV.NextEdgeSite = T_EdgeSite.gesSharedSD;
							v.NextVertex.PrevEdgeSite = T_EdgeSite.gesSharedSD;
							tempV.NextVertex.PrevEdgeSite = T_EdgeSite.gesSharedSD;
						}
						else
						{
							tempV = v.find_sharedCD_vertex();
							if ( tempV != null )
							{
								v.NextEdgeSite = T_EdgeSite.gesSharedCD;
								tempV.PrevEdgeSite = T_EdgeSite.gesSharedCD;
								v.NextVertex.PrevEdgeSite = T_EdgeSite.gesSharedCD;
								tempV.PrevVertex.NextEdgeSite = T_EdgeSite.gesSharedCD;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds one T_Edge per step along NextVertex and links it to both end vertices, appending
		/// each edge to verticesList. A closed part of four vertices gives four edges; an open
		/// chain V0, V1, V2 gives two, stopping when V2 is its own successor.
		/// </summary>
		private void buildEdges(
		  T_Contour _contour,
		  DRAROVEL_List verticesList
		)
		{
			if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 2688 ) ) { return ; }

			T_Vertex startV, vNext, tempV1, tempV2 ;
			T_Edge edge, tempEdge ;

			int ptIdx ;

			int prtIdx ;
			int ptEnd;
			int prtEnd = _contour.PartsCount - 1;
			for ( prtIdx = 0; prtIdx <= prtEnd; prtIdx++ )
			{
				_contour.Part = prtIdx;
				startV = _contour.PartVertices.VerticesList[ 0 ] as T_Vertex;
				vNext = startV.NextVertex;
				for ( ptIdx = 0, ptEnd = _contour.PartVertices.VerticesList.Count - 1; ptIdx <= ptEnd; ptIdx++ )
				{
					if ( ( ptIdx > 0 ) )
					{
						startV = vNext;
						vNext = startV.NextVertex;
						if ( vNext == startV ) break ;
					}
					edge = new T_Edge();
					edge.PrevVertex = startV;
					edge.NextVertex = vNext;
					startV.NextEdge = edge;
					vNext.PrevEdge = edge;
					// A tagged edge takes its site and is paired through CommonEdge with the
					// matching edge of the other contour. The pairing happens only when that
					// partner vertex already holds an edge.
					if ( startV.NextEdgeSite != T_EdgeSite.gesNone )
					{
						edge.Site = startV.NextEdgeSite;
						tempEdge = null ;
						switch ( startV.NextEdgeSite )
						{
							case T_EdgeSite.gesSharedSD:
									   tempV1 = startV.find_sharedSD_vertex();
									   if (tempV1 != null) tempEdge = tempV1.NextEdge  ;
									   else tempEdge = null;
									   break ;
							case T_EdgeSite.gesSharedCD:
									   tempV2 = startV.find_sharedCD_vertex();
									   if (tempV2 != null) tempEdge = tempV2.PrevEdge  ;
									   else tempEdge = null;
									   break ;
							default: break;
						}
						if ( tempEdge != null )
						{
							tempEdge.CommonEdge = edge;
							edge.CommonEdge = tempEdge;
						}
					}
					verticesList.Add( edge );
				}
			}
		}

		/// <summary>
		/// Moves forward from _vertex until the edge ahead is Marked, the chain ends, or the vertex
		/// reached is a cross vertex whose partner belongs to _contour. _vertex itself is not
		/// tested as a break, so it may be returned unchanged.
		/// </summary>
		private T_Vertex findNextBreakVertex(
		  T_Vertex _vertex,
		  T_Contour _contour
		)
		{
			T_Vertex result = _vertex ;
			while ( result != result.NextVertex ) {
				if ( result.NextEdge.Marked ) break ;
				result = result.NextVertex ;
				if ( result.IsCrossVertex && result.CommonVertex.Owner == _contour )
					break ;
			}
			return result ;
		}

		/// <summary>
		/// Moves backward from _vertex with the same stopping rules as findNextBreakVertex.
		/// </summary>
		private T_Vertex findPrevBreakVertex(
		  T_Vertex _vertex,
		  T_Contour _contour
		)
		{
			T_Vertex result = _vertex ;
			while ( result != result.PrevVertex ) {
				if ( result.PrevEdge.Marked ) break ;
				result = result.PrevVertex ;
				if ( result.IsCrossVertex && result.CommonVertex.Owner == _contour )
					break ;
			}
			return result ;
		}

		/// <summary>
		/// The body runs only when the guard returns true. It copies NativePoint2/NativePoint3 of
		/// each visited vertex into _part and marks every walked edge and its CommonEdge, so no
		/// edge is traced twice. At cross vertices the walk hops to the partner vertex and
		/// continues along an unmarked edge.
		/// </summary>
		private void traceContourPart(
		  T_Vertex       _vertex,
		  T_EdgeDirection _direction,
		  T_ContourPart  _part
		)
		{
			DRAROVEL_Topology thisTop = this ;

			if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 2692 ) )
			{
				T_Vertex startV    ;
				T_Vertex vrt       ;
				T_EdgeDirection dit;

				T_Contour parent = _vertex.Owner;

				bool byVertex = false;

				startV = _vertex;
				dit = _direction;
				while ( true )
				{
					if ( dit == T_EdgeDirection.gedBackward )
					{
						while ( true )
						{
							vrt = new T_Vertex();
							vrt.NativePoint2 = startV.NativePoint2;
							vrt.NativePoint3 = startV.NativePoint3;
							_part.VerticesList.Add( vrt );

							if ( startV.PrevVertex == startV ) break;
							// The walk leaves the current contour at a cross vertex that belongs
							// to another contour, belongs to contour2, or whose edge ahead is
							// used. With no free edge on the partner, tracing ends.
							if ( ( ( startV.Owner != parent ) || ( startV.Owner == contour2 ) || ( startV.PrevEdge.Marked ) ) && ( startV.IsCrossVertex ) )
							{
								byVertex = thisTop.findFreeDirection( startV.CommonVertex, ref dit );
								if ( byVertex ) break ;
								else return ;
							}
							startV.PrevEdge.Marked = true;
							if ( startV.PrevEdge.CommonEdge != null ) startV.PrevEdge.CommonEdge.Marked = true;
							startV = startV.PrevVertex;
						}
					}
					else if ( dit == T_EdgeDirection.gedForward )
					{
						while ( true )
						{
							vrt = new T_Vertex();
							vrt.NativePoint2 = startV.NativePoint2;
							vrt.NativePoint3 = startV.NativePoint3;
							_part.VerticesList.Add( vrt );

							if ( startV.NextVertex == startV ) break;
							if ( ( ( startV.Owner != parent ) || ( startV.Owner == contour2 ) || ( startV.NextEdge.Marked ) ) && ( startV.IsCrossVertex ) )
							{
								byVertex = thisTop.findFreeDirection( startV.CommonVertex, ref dit );
								if ( byVertex ) break ;
								else {
										// When going forward with only the start vertex recorded,
										// a missing free edge does not end tracing; the walk
										// continues along the current edge.
										if ( _part.VerticesList.Count > 1 ) return ;
									}
							}
							startV.NextEdge.Marked = true;
							if ( startV.NextEdge.CommonEdge != null ) startV.NextEdge.CommonEdge.Marked = true;
							startV = startV.NextVertex;
						}
					}

					// The inner walk ended at a chain end or through byVertex. A vertex that is
					// not a cross vertex ends the trace.
					if ( !startV.IsCrossVertex ) return ;
					startV = startV.CommonVertex;
					// The direction was already chosen on the partner by findFreeDirection, so one
					// edge is taken in that direction and marked.
					if ( byVertex )
					{
						if ( dit == T_EdgeDirection.gedForward )
						{
							startV.NextEdge.Marked = true;
							if ( startV.NextEdge.CommonEdge != null ) startV.NextEdge.CommonEdge.Marked = true;
							startV = startV.NextVertex;
						}
						else
						{
							startV.PrevEdge.Marked = true;
							if ( startV.PrevEdge.CommonEdge != null ) startV.PrevEdge.CommonEdge.Marked = true;
							startV = startV.PrevVertex;
						}
						byVertex = false;
					}
					else
					{
						// At the start of an open chain only the forward edge exists, and at its
						// end only the backward one. A used edge there ends the trace.
						if ( startV == startV.PrevVertex )
						{
							dit = T_EdgeDirection.gedForward;
							if ( startV.NextEdge.Marked ) return ;
							startV.NextEdge.Marked = true;
							if ( startV.NextEdge.CommonEdge != null ) startV.NextEdge.CommonEdge.Marked = true;
							startV = startV.NextVertex;
							continue ;
						}
						if ( startV == startV.NextVertex )
						{
							dit = T_EdgeDirection.gedBackward;
							if ( startV.PrevEdge.Marked ) return ;
							startV.PrevEdge.Marked = true;
							if ( startV.PrevEdge.CommonEdge != null ) startV.PrevEdge.CommonEdge.Marked = true;
							startV = startV.PrevVertex;
							continue ;
						}

						// At any other partner vertex, the trace follows whichever edge is still
						// unmarked, preferring forward.
						if ( !thisTop.findFreeDirection( startV, ref dit ) ) return ;
						if ( dit == T_EdgeDirection.gedForward )
						{
							startV.NextEdge.Marked = true;
							if ( startV.NextEdge.CommonEdge != null ) startV.NextEdge.CommonEdge.Marked = true;
							startV = startV.NextVertex;
						}
						else
						{
							startV.PrevEdge.Marked = true;
							if ( startV.PrevEdge.CommonEdge != null ) startV.PrevEdge.CommonEdge.Marked = true;
							startV = startV.PrevVertex;
						}
						byVertex = false;
					}
				}
			}
		}
		/// <summary>
		/// Prefers the next edge over the previous one. _direction is written only when a free edge
		/// exists, and the result is false when both are missing or marked. The do/while(false)
		/// just allows break.
		/// </summary>
		private bool findFreeDirection(
		  T_Vertex _vertex,
		  ref T_EdgeDirection _direction
		)
		{
			bool rslt = false;
			do
			{
				if ( _vertex.NextEdge != null )
				{
					if ( !_vertex.NextEdge.Marked )
					{
						_direction = T_EdgeDirection.gedForward;
						rslt = true;
						break ;
					}
				}
				if ( _vertex.PrevEdge != null )
				{
					if ( !_vertex.PrevEdge.Marked )
					{
						_direction = T_EdgeDirection.gedBackward;
						rslt = true;
						break ;
					}
				}
			}
			while ( false );
			return  rslt ;
		}
		/// <summary>
		/// Starts a new part only when _newPart is set, then appends WorkPoint2 and clears the
		/// flag, so later calls extend the same part until the caller sets it again.
		/// </summary>
		private void addVertexToShape(
		  ref bool _newPart,
		  DRAROVEL_Shape _shape,
		  T_Vertex _vertex
		)
		{
			if ( _newPart )
			{
				_shape.AddPart();
			}
			_shape.AddPoint( _vertex.WorkPoint2 );
			_newPart = false;
		}
		/// <summary>
		/// Behaves like addVertexToShape: optional new part, WorkPoint2 appended, flag cleared.
		/// </summary>
		private void appendVertexToShape(
		  ref bool _newPart,
		  DRAROVEL_Shape _shape,
		  T_Vertex _vertex
		)
		{
			if ( _newPart )
			{
				_shape.AddPart();
			}
			_shape.AddPoint( _vertex.WorkPoint2 );
			_newPart = false;
		}
		/// <summary>
		/// Behaves like addVertexToShape, but appends a given point.
		/// </summary>
		private void addPointToShape(
		  ref bool _newPart,
		  DRAROVEL_Shape _shape,
		  DRAROVEL_Point _point
		)
		{
			if ( _newPart )
				_shape.AddPart();

			_shape.AddPoint( _point );

			_newPart = false;
		}
		/// <summary>
		/// Finds the first entry whose X and Y equal the point exactly, with no tolerance, and
		/// increments its cno. With no match it returns false and adds nothing to the list.
		/// </summary>
		private bool incConnectionPoint(
		  DRAROVEL_List _list,
		  DRAROVEL_Point _point
		)
		{
			int index  ;
			T_connection_point cp ;
			bool rslt = false;
			for ( index = 0; index <= _list.Count - 1; index++ )
			{
				cp = (T_connection_point) _list[ index ];
				if ( ( cp.pt.X == _point.X ) && ( cp.pt.Y == _point.Y ) )
				{
					cp.cno++;
					rslt = true;
					break ;
				}
			}
			return rslt ;
		}
	}

}
