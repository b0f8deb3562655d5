/*
 * Splits, matches and checks shapes topologically. ArcSplitOnCross finds where an arc or polygon
 * touches or crosses nearby shapes and passes its vertices, marked with those cross points, to
 * makeShape. FindSameOnList looks for another shape with identical vertices. SplitByArc cuts a
 * polygon, arc or multipoint by an arc and returns the pieces. PartStatus and CheckShape inspect
 * polygon rings, and the FixShape overloads hand off to FixShapeEx. The methods share instance
 * state: pshape1, pshape2, contour1, contour2, FTolerance and the edge and descriptor lists, so
 * the working shapes are set and computeTolerance is called before any tolerance test.
 */
using System;
using System.Collections;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Class encapsulated topological operations.
	/// </summary>
	public partial class DRAROVEL_Topology : DRAROVEL_ObjectDisposable
	{
		/// <summary>
		/// Lets typed variables go through __Global.FreeObject, which takes an object by reference.
		/// The value is copied into an object local and freed, and whatever FreeObject leaves there
		/// is cast back to T and stored in the caller's variable.
		/// </summary>
		private static void DisposeOf<T>( ref T _obj ) where T : class
		{
			object obj = _obj ;
			__Global.FreeObject( ref obj ) ;
			_obj = obj as T ;
		}

		/// <summary>
		///   Split a shape on crossings with shapes from a list.
		/// </summary>
		/// <param name="_shp">
		///   Source shape to slice.
		/// </param>
		/// <param name="_shplist">
		///   List of shapes to be checked.
		/// </param>
		/// <returns>
		///   New shape or null.
		/// </returns>
		public DRAROVEL_ShapeArc
			ArcSplitOnCross(
				DRAROVEL_ShapeArc _shp,
				IList  _shplist
			)
		{
				DRAROVEL_Point         ppoint      = new DRAROVEL_Point() ;
				DRAROVEL_Point         ppoint1     = new DRAROVEL_Point() ;
				DRAROVEL_List          llist ;
				DRAROVEL_Line          line1      = new DRAROVEL_Line() ;
				DRAROVEL_Line          line2      = new DRAROVEL_Line() ;
				T_ExPoint          exp ;

				int                numpart ;
				int                vertex ;
				int                i ;
				int                j ;
				int                k ;
				bool               p ;
				bool               b ;
				bool               crossed ;
				DRAROVEL_Shape         shpp ;
				DRAROVEL_List          templist ;
				DRAROVEL_ShapeArc      newShp = null ;
        int                cnt;

        // Only arcs and polygons are processed; any other shape type returns null before instance
        // state is touched.
        if ( _shp.ShapeType != DRAROVEL_ShapeType.gisShapeTypeArc )
          if ( _shp.ShapeType != DRAROVEL_ShapeType.gisShapeTypePolygon )
            return null;

        // pshape1 and pshape2 are instance state shared with the other topology methods. They are
        // set here, with no second shape, and then FTolerance is computed for the distance tests
        // below.
        pshape1 = _shp ;
        pshape2 = null ;

        computeTolerance() ;

        crossed        = false;
        newShp         = null;
        templist       = new DRAROVEL_List( );

        // The extent is read directly when the shape is locked at extent level or above; otherwise
        // its projected extent is used. Candidates below are measured by the same rule.
        DRAROVEL_Extent sbnd;
        if ( _shp.LockLevel >= DRAROVEL_Lock.gisLockExtent )
          sbnd = _shp.Extent ;
        else
          sbnd = _shp.ProjectedExtent ;

        // Builds templist of candidate cutters. Entries that are not shapes, deleted shapes, the
        // source itself and shapes whose bounding box misses sbnd are skipped.
        for ( i = 0; i < _shplist.Count; i++ )
        {
          shpp = _shplist[ i ]  as DRAROVEL_Shape ;
          if (shpp == null) 
            continue;
          if ( shpp.IsDeleted )
            continue ;

          // A shape counts as the source only when Uid, Layer and TagInternal all match, so a
          // shape with the same Uid on another layer is still a cutter.
          if ( (shpp.Uid == _shp.Uid) && ( shpp.Layer == _shp.Layer)&&
               (shpp.TagInternal == _shp.TagInternal )
              )
            continue ;

          DRAROVEL_Extent bnd;
          if ( shpp.LockLevel >= DRAROVEL_Lock.gisLockExtent )
            bnd = shpp.Extent ;
          else
            bnd = shpp.ProjectedExtent ;

          // Only strict separation on an axis rejects a candidate, so boxes that merely touch are
          // kept.
          if ( (bnd.XMax < sbnd.XMin) || ( bnd.XMin>sbnd.XMax) || (bnd.YMax < sbnd.YMin) ||  (bnd.YMin>sbnd.YMax) )
            continue ;

          templist.Add( shpp );
        }

        // llist is a flat list of T_ExPoint covering all parts in order. The first vertex of each
        // part is marked IsCross and IsPartStart, and the last vertex is marked IsCross. For parts
        // of 3 and 2 points it holds P0(start, cross), P1, P2(cross), Q0(start, cross), Q1(cross).
        numpart           = _shp.GetNumParts() ;
        llist             = new DRAROVEL_List();

        for ( j = 0; j < numpart; j++ )
        {
          cnt                 = _shp.GetPartSize( j ) ;

          exp               = new T_ExPoint() ;
          exp.Point         = _shp.GetPoint( j, 0 );
          exp.IsCross       = true ;
          exp.IsPartStart   = true ;
          llist.Add( exp ) ;

          for ( vertex = 1; vertex < cnt; vertex++ )
          {
            exp           = new T_ExPoint() ;
            exp.Point     = _shp.GetPoint( j, vertex );

            if ( vertex == cnt-1 )
              exp.IsCross = true ;

            llist.Add( exp ) ;
          }
        }

        // Each candidate segment (line2) is tested against every source segment in llist (line1).
        // Cross points are inserted as they are found, so the inner loop bound is re-read on each
        // pass.
        for ( i = 0; i < templist.Count; i++ )
        {
          shpp = templist[ i ] as DRAROVEL_Shape ;

          DRAROVEL_Shape pprimitive = shpp;

          for ( k = 0; k < pprimitive.GetNumParts(); k++ )
          {
            cnt                 = pprimitive.GetPartSize( k ) ;

            for (vertex = 0; vertex < cnt-1 ; vertex++ )
            {
              // Consecutive cutter segments share a vertex, so the previous end point is reused
              // instead of being fetched again.
              if ( vertex > 0 )
              {
                line2.A = line2.B;
              }
              else
              {
                line2.A             = pprimitive.GetPoint( k, vertex ) ;
              }
              line2.B             = pprimitive.GetPoint( k, vertex+1 ) ;
              // Zero-length cutter segments are skipped. Only exact coordinate equality counts
              // here, not the tolerance.
              if ( ( line2.A.X == line2.B.X ) &&
                   ( line2.A.Y == line2.B.Y )
                 )
                continue ;

              // The outer do/while walks llist by index j. The inner do/while(false) runs once, so
              // that break can abandon the current segment.
              j = 0;
              do
              {
                do
                {
                  p = false;
                  b = false;

                  line1.A  = ( llist[ j ] as T_ExPoint ).Point ;
                  line1.B  = ( llist[ j+1 ] as T_ExPoint ).Point ;
                  // When the next entry starts a new part, the pair would join two parts. The
                  // window is therefore shifted one step, onto the first segment of the new part.
                  if ((llist[ j+1 ] as T_ExPoint ).IsPartStart)
                  {
                		line1.A = line1.B;
                  	j++;
                		line1.B  = ( llist[ j+1 ] as T_ExPoint ).Point ;
                  }

                  // A zero-length source segment leaves p and b false, so the break falls through
                  // to j++.
                  if ( ( line1.A.X == line1.B.X )&&
                    ( line1.A.Y == line1.B.Y )
                  )
                    break;

                  double dist ;
                  // A cutter endpoint within FTolerance of the source segment counts as contact,
                  // with A checked before B. Only when neither endpoint is close is a proper
                  // segment crossing computed.
                  dist = __Global.GisLine2Point( line1.A, line1.B, line2.A ) ;
                  if ( dist < FTolerance )
                	{
                    ppoint = line2.A ;
                    p      = true;
                	}
                  else
                  {
                    dist = __Global.GisLine2Point( line1.A, line1.B, line2.B ) ;
                    if ( dist < FTolerance  )
                    {
                      ppoint = line2.B ;
                      p      = true;
                    }
                  }

                  if ( (!p) && __Global.GisGetLinesCrossing( line1, line2, ref ppoint1 ) )
                  {
                		p = true ;
                		ppoint = ppoint1 ;
                	}

                  // A contact near line1.A marks entry j, and a contact near line1.B marks entry
                  // j+1; otherwise a new cross vertex is inserted between them. crossed is set
                  // only when a mark actually changes or a vertex is added.
                  if ( p )
                  {
                  	if ( __Global.GisPoint2Point( ppoint, line1.A ) <= FTolerance  )
                  	{
                        if ( !( llist[ j ] as T_ExPoint ).IsCross )
                    	  {
                      		// A contact near A that also equals B exactly (a segment shorter than
                      		// FTolerance) leaves entry j unmarked.
                      		if ( ( ppoint.X != line1.B.X ) ||
                    				 ( ppoint.Y != line1.B.Y )
                  				 )
                          {
                    		    ( llist[ j ] as T_ExPoint ).IsCross = true ;
                    		    crossed = true ;
                          }
                        }
                    }
                    else
                    {
                     	if ( __Global.GisPoint2Point( ppoint, line1.B ) <= FTolerance  )
                     	{
                        if ( !( llist[ j+1 ] as T_ExPoint ).IsCross )
                        {
                      		( llist[ j+1 ] as T_ExPoint ).IsCross = true ;
                          crossed = true ;
                        }
                      }
                      else
                      {
                        // Example: the source segment (0,0)-(10,0), crossed by a cutter at (4,0),
                        // gets a new cross vertex at j+1. b stays true, so j is not advanced and
                        // the shortened segment (0,0)-(4,0) is tested again. The contact then lies
                        // at B, which is already marked, so j moves on.
                        exp = new T_ExPoint() ;
                        exp.Point = ppoint ;
                        exp.IsCross = true ;
                        crossed = true ;

                        b = true ;

                        llist.Insert( j+1, exp ) ;
                      }
                    }
                  }
                }
                while (false);

                if ( !b )
                  j++ ;
                else
                {
                  newShp           = null ;
                }
              }
              while ( j < llist.Count - 1 );
            }
          }
        }

        // templist is no longer needed once all crossings have been marked.
        DisposeOf( ref templist ) ;

        // With no new or newly marked cross vertex the result stays null. Otherwise makeShape
        // builds the new shape from the annotated vertex list.
        if ( crossed )
        {
          newShp = makeShape( _shp, llist );
        }

        // The T_ExPoint entries are freed one by one, from the end, before the list itself.
        for ( j = llist.Count-1; j >= 0; j-- )
        {
          exp = llist[ j ] as T_ExPoint ;
          DisposeOf( ref exp ) ;
        }
        DisposeOf( ref llist ) ;

        return newShp;
		}

		/// <summary>
		///   Find a shape matching by vertices with a given one.
		/// </summary>
		/// <param name="_list">
		///   List of shapes to be checked.
		/// </param>
		/// <param name="_shp">
		///   Shape to be fitted.
		/// </param>
		/// <returns>
		///   Index of matching shape on list or -1 if shape was not found.
		/// </returns>
		public int
			FindSameOnList(
				IList            _list,
				DRAROVEL_Shape _shp
			)
		{
				DRAROVEL_Point         p1, p2 ;
				DRAROVEL_List          tlist ;
				int                j ;
				int                i ;
				int                k ;
				int                ptidx ;
				int                npp ;
				int                numpart ;
				DRAROVEL_Shape         shp ;
				DRAROVEL_Shape         ptshp ;
				int                   result;

        DRAROVEL_Extent sbnd;
        if ( _shp.LockLevel >= DRAROVEL_Lock.gisLockExtent )
          sbnd = _shp.Extent ;
        else
          sbnd = _shp.ProjectedExtent;

        tlist             = new DRAROVEL_List();
        // A candidate must be a shape, must not be deleted, must not share both Uid and Layer with
        // _shp, and must lie at least partly inside the extent of _shp.
        for (i = 0; i < _list.Count; i++ )
        {
          shp = _list[ i ] as DRAROVEL_Shape ;
          if (shp == null) 
            continue;
          if ( shp.IsDeleted )
            continue ;

          // Unlike ArcSplitOnCross, TagInternal is not considered when excluding the shape itself.
          if ( (shp.Uid != _shp.Uid) || (shp.Layer != _shp.Layer) )
            if (shp.IsInsideExtent( sbnd, DRAROVEL_InsideType.gisInsideTypePartial ))
              tlist.Add(shp);
        }

        numpart     = _shp.GetNumParts();

        result      = -1;
        // During the search, result holds a tlist index. It is set to j and reset to -1 on the
        // first mismatch in part count, part size or vertex coordinates, so the first fully equal
        // candidate wins. No tolerance is applied, and vertices must match in the same order from
        // the same starting point.
        for ( j = 0; j < tlist.Count; j++ )
        {
          shp         = tlist[ j ] as DRAROVEL_Shape ;

          npp = shp.GetNumParts();
          result = j ;

          if (npp != numpart)
          {
              result = -1 ;
              continue ;
          }

          for ( k=0; k < npp; k++ )
          {
            ptidx             = shp.GetPartSize( k );
            int sz            = _shp.GetPartSize( k );
            if ( ptidx != sz )
            {
              result = -1 ;
              break ;
            }

            for (i = 0; i < ptidx; i++ )
            {
              p1  = shp.GetPoint( k, i ) ;
              p2  = _shp.GetPoint( k, i ) ;

              if ( (p1.X != p2.X) || (p1.Y != p2.Y) )
              {
                result = -1 ;
                break ;
              }
            }
            if ( result == -1 )
              break ;
          }

          if ( result >= 0 )
            break ;
      	}

        // The match is an index into tlist. It is translated to an index in _list by finding the
        // first entry with the same Layer and Uid as the matched shape.
        if (result >= 0)
        {
          ptshp = tlist[result] as DRAROVEL_Shape ;
          for ( j=0; j < _list.Count; j++ )
          {
            shp = _list[ j ] as DRAROVEL_Shape ;
            if (shp == null)
              continue ;
            if (shp.Layer == ptshp.Layer)
        	    if (ptshp.Uid == shp.Uid)
              {
                result = j;
                break ;
              }
          }
        }

        DisposeOf( ref tlist ) ;

        return result ;
		}

		/// <summary>
    /// Split a shape by Arc.
		/// </summary>
		/// <param name="_shape">
		///   Shape to be splitted.
		/// </param>
		/// <param name="_arc">
		///   Which splits a shape.
		/// </param>
		/// <returns>
		///   Resulting shapes
		/// </returns>
		public IList SplitByArc(DRAROVEL_Shape _shape, DRAROVEL_ShapeArc _arc)
		{
			// Splits without fixing the shape first.
			return SplitByArc(_shape, _arc, false);
		}

		/// <summary>
    /// Split a shape by Arc.
		/// </summary>
		/// <param name="_shape">
		///   Shape to be splitted.
		/// </param>
		/// <param name="_arc">
		///   Which splits a shape.
		/// </param>
 		/// <param name="_fixshape">
		///   Should fix shape before split?
		/// </param>
		/// <returns>
		///   Resulting shapes
		/// </returns>
     public IList
			SplitByArc(
				DRAROVEL_Shape _shape,
        DRAROVEL_ShapeArc _arc,
        bool _fixshape
			)
		{
				DRAROVEL_ShapePolygon shape ;
				DRAROVEL_ShapePolygon piece ;
				DRAROVEL_Shape clone ;
				int           i ;
				int           k ;
				int           n ;
				int           jj ;
				bool          b ;
				bool          done ;
				T_Edge        edge           = null ;
				int           dfnPos         = 0 ;
				DRAROVEL_ObjectList pl1            = null ;
				DRAROVEL_ObjectList pl2            = null ;
				T_Contour     con ;
				T_Contour     con1 ;
				DRAROVEL_Point p1 ;
				DRAROVEL_Point p2 ;
				DRAROVEL_ShapePoint pshppnt ;
				DRAROVEL_ShapeMultiPoint mpnt ;
				DRAROVEL_List listoftopology ;
				DRAROVEL_Topology topo ;
				DRAROVEL_ObjectList pl = null ;
				DRAROVEL_ShapeArc thshp;
        IList centerList = null ;
        IList partList ;
        DRAROVEL_Extent bounds;
        double endsDistance ;
        // p1 serves as a scratch point when the multipoint rectangle is built.
        p1 = new DRAROVEL_Point ( ) ;
				try 
				{
				// The do/while(false) lets each early exit break to the finally block, which turns
				// pl into the returned list. A path that leaves pl null makes the method return
				// null, as the short polygon, short multipoint, short arc and empty-contour exits
				// below do.
				do
				{
					// Only polygons, arcs and multipoints can be split, and only by an arc;
					// anything else raises EGIS_Exception. The finally block then finds pl null.
					if ( ( ( _shape.ShapeType != DRAROVEL_ShapeType.gisShapeTypePolygon ) &&
							( _shape.ShapeType != DRAROVEL_ShapeType.gisShapeTypeArc ) 
              && (_shape.ShapeType !=  DRAROVEL_ShapeType.gisShapeTypeMultiPoint ) ) ||
              ( _arc.ShapeType != DRAROVEL_ShapeType.gisShapeTypeArc )
						 )
            throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_WRONGSHAPE), "", 0) ;

					// An arc with fewer than two points in its first part, or whose extent is
					// disjoint from the shape's, cannot cut it, so the result is a single copy of
					// the shape.
					if ( ( _arc.GetPartSize(0) < 2 ) ||
						  ( _arc.Extent.XMin > _shape.Extent.XMax ) ||
						  ( _arc.Extent.XMax < _shape.Extent.XMin ) ||
						  ( _arc.Extent.YMin > _shape.Extent.YMax ) ||
						  ( _arc.Extent.YMax < _shape.Extent.YMin ) 
						 )
					{
						pl = new DRAROVEL_ObjectList( true ) ;
						pl.Add( _shape.CreateCopy() ) ;
						break ;
					}

					pshape1 = _shape;
					pshape2 = _arc;
					computeTolerance() ;
					shape = null;
					done = false ;

					// Arcs are handed whole to AddFoundShapeParts, which fills pl. Polygons are
					// cut as they are. A multipoint is replaced by a rectangular polygon over its
					// bounds; that rectangle is cut, and the pieces are then used to sort the
					// points into groups.
					switch ( _shape.ShapeType )
					{
						case DRAROVEL_ShapeType.gisShapeTypeArc :
							if (_shape.GetPartSize(0) < 2 )
							{
								done = true ;
								break ;
							}
              AddFoundShapeParts( _shape, _arc, ref pl );
							done = true ;
							break ;
						case DRAROVEL_ShapeType.gisShapeTypePolygon :
							if (_shape.GetPartSize(0) < 3 )
							{
								done = true ;
								break ;
							}
							if (_fixshape) FixShape( _shape ) ;							
							shape = (_shape as DRAROVEL_ShapePolygon) ;
							break ;
						case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :
							if (_shape.GetPartSize(0) < 1 )
							{
								done = true ;
								break ;
							}
							// The rectangle visits (XMin,YMin), (XMin,YMax), (XMax,YMax) and
							// (XMax,YMin). For points spanning 0..10 by 0..5, the corners are
							// (0,0), (0,5), (10,5) and (10,0). The lock level follows the same
							// rule that chooses which extent is read.
							shape = new DRAROVEL_ShapePolygon( null, null, false, 0, _shape.Layer, _shape.Dimension ) ;
							shape.AddPart();
							if (( _shape.LockLevel >= DRAROVEL_Lock.gisLockExtent ) )
              {
                bounds = _shape.Extent ;
                shape.Lock( _shape.LockLevel );
              }
              else
              {
                bounds = _shape.ProjectedExtent;
                shape.Lock( DRAROVEL_Lock.gisLockExtent );
              }
							p1.X = bounds.XMin;
							p1.Y = bounds.YMin;
							shape.AddPoint( p1 );
							p1.Y = bounds.YMax;
							shape.AddPoint( p1 );
							p1.X = bounds.XMax;
							shape.AddPoint( p1 );
							p1.Y = bounds.YMin;
							shape.AddPoint( p1 );
							shape.Unlock();
							break ;
					}

					if ( done )
						break ;
					 
					// pshape1 now refers to the polygon actually cut, which is the rectangle in
					// the multipoint case.
					pshape1 = shape;
					contour1  = new T_Contour( false, ( shape ), this ) ;

					// An empty contour leaves pl null, so the method returns null.
					if (( contour1 as T_Contour ).Count == 0 )
					{
						DisposeOf( ref contour1 ) ;
						break ;
					}

					n = _arc.GetNumParts();

					// A multi-part arc is copied part by part into separate arcs, which are merged
					// by UnionOnList on a fresh topology object. The temporary parts and that
					// object are freed afterwards, and the union result is freed once contour2 has
					// been built from it.
					if ( n > 1 )
					{
						topo = new DRAROVEL_Topology(  );
            partList = new ArrayList(  );
            for ( i = 0; i < n; i++ )
						{
							thshp = new DRAROVEL_ShapeArc( null, null, false, 0, null ) ;
							thshp.Lock( DRAROVEL_Lock.gisLockExtent );
							thshp.AddPart();
							for ( k = 0; k < _arc.GetPartSize( i ); k++ )
							{
                p2 = _arc.GetPoint( i, k ) ;
                thshp.AddPoint( p2 ) ;
							}
							thshp.Unlock();
							partList.Add( thshp );
						}
						thshp = topo.UnionOnList( partList ) as DRAROVEL_ShapeArc ;
						
						for ( i = n-1; i>= 0; i-- )
            {
              __Global.FreeObjectNotNil( partList[ i ] as DRAROVEL_Shape ) ;
            }
							 
						DisposeOf( ref partList ) ;
						DisposeOf( ref topo ) ;
					}
					else
					{
						thshp = _arc  ;
					}
				 
        	pshape2 = thshp;
  				_arc.IsFixed = false;

					// The distance between the arc's ends decides how contour2 is built. A
					// single-part arc whose first and last points lie within FTolerance is
					// constructed with false, like the polygon contour; any other arc is
					// constructed with true. Later steps branch on contour2.isClosed.
					p1 = thshp.GetFirstPoint();
  				p2 = thshp.GetLastPoint();                             
					endsDistance = __Global.GisPoint2Point( p1, p2 );					

					if (( (thshp.GetNumParts() == 1) && ( endsDistance <= FTolerance ) ) )
					{
						contour2  = new T_Contour( false, ( thshp ), this  ) ;
					}
					else
					{
						contour2  = new T_Contour( true, ( thshp ), this  ) ;
					}

					if ( thshp != _arc)
					{
						DisposeOf( ref thshp ) ;
					}					

					combineType          = DRAROVEL_TopologyCombineType.gisTopologyCombineTypeDifference ;
			
          listOfVdescriptors   = new DRAROVEL_List( ) ;
			
          // collect cross vertices

					fixCrossVertices  ();
					createEdgesAndDfnSite( contour2, contour1 );

					if ( ( contour2 as T_Contour ).isClosed )
						createEdgesAndDfnSite( contour1, contour2  ) ;

					// An open cutter with no crossings leaves the shape whole. A copy is returned,
					// and the descriptors, edges and contours are released here because the common
					// cleanup below is skipped.
					if ( ( ! ( contour2  as T_Contour ).isClosed ) && ( crossingsNo == 0 ) )
					{
            pl                = new DRAROVEL_ObjectList( true ) ;
						pl.Add( _shape.CreateCopy()  ) ;

							/* clean Vertices thesaurus */

						freeVdescriptorsLists();
						releaseListOfEdges( ref edge );
						DisposeOf( ref contour1 ) ;
						DisposeOf( ref contour2 ) ;
						break ;
					}
					else
					{
            // pl1 collects outer-ring contours and pl2 collects hole parts. pl2 is disposed once
            // every hole has been attached to its outer contours.
            pl1               = new DRAROVEL_ObjectList(true);
            pl2               = new DRAROVEL_ObjectList(false);
					}

					if ( ( contour2 as T_Contour ).isClosed )
					{
						CreateAndAddHostEdges( ref edge ) ;
					}
					else
					{
						phaseIIForOpenContour( ref edge ) ;
						CreateAllEdges() ;
					}

					/* And finally add remaining cross vertices to the lists of descriptors */

					addCrossVrtxDesc( contour1 );
					addCrossVrtxDesc( contour2 );

					// Each vertex descriptor list gets its edge angles computed and is then sorted
					// by AnglesVerticesCompare. Both passes finish before the edges are traversed
					// below.
					for ( i = 0; i < listOfVdescriptors.Count; i++ )
						computeEdgesAngles( listOfVdescriptors[ i ] as DRAROVEL_List );

					for ( i = 0; i < listOfVdescriptors.Count; i++ )
						( listOfVdescriptors[ i ] as DRAROVEL_List ).Sort( __Global.AnglesVerticesCompare )  ;

					commonContour = ( contour1 as T_Contour ).JoinContour( contour2 as T_Contour ) ;

					// tcp accumulates one traced ring at a time. Each unmarked edge accepted by
					// edgeRule starts a trace from its previous or next vertex, depending on
					// dfnPos. Rings of fewer than three vertices are cleared and reused.
					var tcp = new T_ContourPart ( ) ;
					// edges marking
					for ( i = 0; i < listOfEdges.Count; i++ )
					{
						edge = listOfEdges[ i ] as T_Edge ;
						if ( edge.Marked )
							continue;
						if ( edgeRule( edge, ref dfnPos ) )
						{
							if ( dfnPos == 0 )
								collectPolygonCPart( 
									edge.PrevVertex, dfnPos,
									tcp
								) ;
							else
								collectPolygonCPart( 
									edge.NextVertex, dfnPos,
									tcp
								) ;
						}

						if ( tcp.VerticesList.Count >= 3 )
						{
							// With checkCombine set, the traced ring is checked as a contour and
							// may split into several parts. Parts after the first are classified
							// at once. Part 0 is taken back into tcp for the common test below,
							// and con.Clear is called before con is disposed.
							if ( checkCombine )
							{
								con = new T_Contour( ) ;
								con.isClosed = true;
								con.FExtent = tcp.Extent;
								con.AddPart( tcp );
								con.checkAllVertices();
								if ( con.FPartsCount > 1 )
								{
									for ( jj = con.FPartsCount-1; jj >= 1; jj-- )
									{							
										tcp = con.listOfParts[ jj ] as T_ContourPart ;
										// Parts whose doubled signed area is within FTolerance of
										// zero are dropped. A negative area makes a new outer
										// contour; a positive one becomes a hole.
										if ( LorlaRel.RTL.__Global.Abs(tcp.SignedArea2) > FTolerance )
										{
											if ( tcp.SignedArea2 < 0 )
											{
												con1 = new T_Contour( ) ;
												con1.FExtent = tcp.Extent;
												con1.AddPart( tcp );
												pl1.Add( con1 );
											}
											else
											{
												pl2.Add( tcp );
											}
										}
										else
											DisposeOf( ref tcp ) ;
									}
								}
								tcp = con.listOfParts[ 0 ] as T_ContourPart ;
								con.Clear();
								DisposeOf ( ref con ) ;
							}

							// The traced ring is classified the same way: a negative doubled
							// signed area, such as -12, gives an outer contour in pl1, and a
							// positive one gives a hole in pl2. After tcp is handed on, a fresh
							// part replaces it so the stored one is not cleared. A ring with
							// negligible area is cleared instead.
							if ( LorlaRel.RTL.__Global.Abs(tcp.SignedArea2) > FTolerance )
							{
								if ( tcp.SignedArea2 < 0 )
								{
									con = new T_Contour( ) ;
									con.isClosed = true;
									con.FExtent = tcp.Extent;
									con.AddPart( tcp );
									pl1.Add( con );
								}
								else
								{
									pl2.Add( tcp );
								}
								tcp = new T_ContourPart ( ) ;
							}
							else
							{
								tcp.Clear() ;
							}
						}
						else
						{
							tcp.Clear() ;
						}
					}
					DisposeOf( ref tcp ) ;

					// Each hole is added to every outer contour in pl1 that has all the hole's
					// WorkPoint2 vertices inside it or on its boundary. One vertex that is outside
					// and not on the contour rejects that contour.
					for ( n = 0; n < pl2.Count; n++ )
					{
						tcp = pl2[ n ] as T_ContourPart ;
						for ( i = 0; i < pl1.Count; i++ )
						{
							con = pl1[ i ] as T_Contour ;
							b = true ;
							for ( k = 0; k < tcp.VerticesList.Count; k++ )
							{
								if ( ! con.IsPointInsideContour(
									( tcp.VerticesList[ k ] as T_Vertex ).WorkPoint2
									)
									)
								{
									if ( con.IsPointOnContour(
										( tcp.VerticesList[ k ] as T_Vertex ).WorkPoint2
										)
										)
										continue;
									b = false ;
									break ;
								}
							}
							if (b)
							{
								con.AddPart( tcp );
							}
						}
					}

					DisposeOf( ref pl2 )  ;

					// Each outer contour, with its holes, is written into a copy of the cut
					// polygon and replaces the contour in pl1, so pl1 ends up holding polygons.
					// The copy is locked at least at extent level while it is written.
					for (i = 0; i < pl1.Count; i++)
					{
						con = pl1[ i ] as T_Contour;

            clone = shape.CreateCopy();
						piece = (clone as DRAROVEL_ShapePolygon) ;
						if ( shape.LockLevel >= DRAROVEL_Lock.gisLockExtent)
							piece.Lock( shape.LockLevel );
						else
							piece.Lock( DRAROVEL_Lock.gisLockExtent );
						con.Write2Shape( ref clone ) ;						
						piece.Unlock() ;

            pl1[ i ] = piece ;
					}

					// The working state built above is then released: the descriptor lists, the
					// common contour (cleared first), both contours and the edge list.
					for ( i = listOfVdescriptors.Count-1; i >= 0; i-- )
					{
						vdescriptors = listOfVdescriptors[ i ] as DRAROVEL_List ;
						freeDescriptors( vdescriptors );
					}
					DisposeOf( ref listOfVdescriptors );

					( commonContour as T_Contour ).Clear() ;
					DisposeOf( ref commonContour ) ;

					DisposeOf( ref contour1   ) ;
					DisposeOf( ref contour2   ) ;

					releaseListOfEdges( ref edge );
					// For a multipoint, one topology object is prepared per polygon piece and
					// paired with an empty multipoint at the same index in pl. Each source point
					// goes into the multipoint of the first piece for which Relate(point, piece,
					// "CONTAINS") returns true. A point matched by no piece is dropped.
					if ( _shape.ShapeType == DRAROVEL_ShapeType.gisShapeTypeMultiPoint )
					{
            pl = new DRAROVEL_ObjectList(true);
            listoftopology = new DRAROVEL_List();

						for ( i = 0; i < pl1.Count; i++ )
						{
							mpnt = new DRAROVEL_ShapeMultiPoint(null, null, false, 0, _shape.Layer) ;
							topo = new DRAROVEL_Topology(  ) ;
							topo . RelatePrepare( pl1[i] as DRAROVEL_Shape )  ;
							listoftopology.Add( topo )  ;
							mpnt.AddPart() ;
							pl.Add( mpnt ) ;
						}

						pshppnt = new DRAROVEL_ShapePoint( null, null, false, 0, _shape.Layer ) ;

						for ( i = 0; i < _shape.GetNumParts(); i++ )
						{
							for ( k = 0; k < _shape.GetPartSize( i ); k++ )
							{
								p1 = _shape.GetPoint( i, k ) ;
								// One point shape is reset and refilled for each vertex rather
								// than allocated per point.
								pshppnt.Reset();
								pshppnt.AddPart();
								pshppnt.AddPoint( p1 );

								for ( n = 0; n < pl1.Count; n++ )
								{
									topo = listoftopology[ n ] as DRAROVEL_Topology ;

									if ( topo.Relate( pshppnt, pl1[ n ] as DRAROVEL_Shape, "CONTAINS" ) )
									{
										( pl[ n ] as DRAROVEL_ShapeMultiPoint ).AddPoint( p1 );
										break ;
									}
								}
							}
						}
						DisposeOf( ref pshppnt ) ;

            // Empty multipoints are removed. The index advances only when nothing is deleted,
            // because Delete shifts later entries down.
            i = 0 ;
            while ( i != pl.Count )
            {
              mpnt = pl[ i ] as DRAROVEL_ShapeMultiPoint ;
						  if ( mpnt.GetNumPoints() == 0 )
						  {
							  DisposeOf( ref mpnt ) ;
							  pl.Delete( i ) ;
						  }
              else
						    i++;
		        }

						if ( pl.Count == 0 )
              DisposeOf( ref pl ) ;

						// The topology objects, the polygon pieces in pl1 and the rectangle are
						// freed, so only the multipoints leave this branch.
						for ( n = pl1.Count-1; n >= 0; n-- )
            {
          		topo    = listoftopology[ n ] as DRAROVEL_Topology ;
  						DisposeOf( ref topo ) ;
            }

						DisposeOf( ref pl1 )  ;
						DisposeOf( ref listoftopology )  ;
						DisposeOf( ref shape ) ;
					}
					else
					{
						// For polygons, the polygon pieces themselves are the result.
						pl = pl1;
          }
				}
				while ( false ) ;
        }
        finally {
          // The finally block runs on every exit, including an exception. The objects in pl are
          // copied into a plain ArrayList, pl stops owning them before it is disposed, and each
          // returned shape is unlocked. An empty pl yields a single copy of _shape, and a null pl
          // leaves centerList null.
          if ( pl != null) {
            centerList = new System.Collections.ArrayList();
            try {
              for (i = 0; i <= pl.Count - 1; i++)
                centerList.Add(pl[i]);
            }
            finally {
						  pl.OwnsObjects = false;
              DisposeOf( ref pl ) ;
            }            
            if (centerList.Count > 0) {
              for (i = 0; i <= centerList.Count - 1; i++)
                (centerList[i] as DRAROVEL_Shape).Unlock();
            }
            else
              centerList.Add(_shape.CreateCopy());
          }
        }

        return centerList;
		}

		/// <summary>
		///   Check shape.
		/// </summary>
		/// <param name="_shp">
		///   Shape to be checked.
		/// </param>
		/// <returns>
		///   True if shape is correct.
		/// </returns>
		public bool
			CheckShape(
				DRAROVEL_ShapePolygon _shp
			)
		{
			// FixShapeEx reports through the ref flag (named updated in FixShape) whether the
			// shape needed fixing. The fixed shape is discarded, and the method returns true only
			// when the flag stays false.
			bool result = false ;

			DRAROVEL_Shape shp = FixShapeEx( _shp, true, ref result ) ;
			DisposeOf( ref shp ) ;

			return !result;
		}

		/// <summary>
		///   Get information about way of part rings in a polygon.
		/// </summary>
		///  <param name="_shp">
		///    DRAROVEL_Shape to be checked.
		///  </param>
		///  <param name="_part">
		///    Requested part.
		///  </param>
		///  <param name="_parentPart">
		///    If requested part is internal contour then return part number
		///    of parent external contour or -1 if requested part is
		///    an external contour.
		///  </param>
		///  <returns>
		///    -1 - part have counterclockwise direction
		///     0 - undefined direction
		///     1 - part have clockwise direction
		///     DRAROVEL_Shape is not a polygon (when passed) or part number out
		///     of bounds.
		///  </returns>
		 public int
			PartStatus(
				DRAROVEL_ShapePolygon  _shp,
				int       _part,
				ref int   _parentPart
			)
		{
				T_Contour       lcon ;
				T_ContourPart   lcp,
								lpc ;
				bool            b ;
				int             i, result ;
				DRAROVEL_Lock shape_lock;
				
				// Every early exit returns 0 with _parentPart at -1: a null shape, a non-polygon,
				// a part index out of range, or a part number that is not found.
				result       = 0 ;
				_parentPart  = -1 ;

				if ( _shp == null )
					return result ;

				if ( _shp.ShapeType != DRAROVEL_ShapeType.gisShapeTypePolygon )
					return result ;

        // The shape is locked at projection level for the analysis. The finally block unlocks it
        // and reapplies the previous lock level unless that level was none.
        shape_lock = _shp.LockLevel;
        _shp.Lock(DRAROVEL_Lock.gisLockProjection) ;
				try {
					// contour1 is cached in instance state. It is rebuilt, with shape fixing
					// forced, only when it is absent or pshape1 is a different shape, so repeated
					// calls on one polygon reuse it.
					if ( ( contour1 == null ) || ( pshape1 != _shp ) )
					{
						RelatePrepare( _shp ) ;
						pshape1 = _shp;
						pshape2 = null;
						computeTolerance() ;
		        FForceShapeFixing = true ;
						contour1  = new T_Contour( false, ( _shp ), this ) ;
					}

					lcon = contour1 as T_Contour ;

					if ( ( lcon.FPartsCount <= _part ) || ( _part < 0 ) )
					{
						return result ;
					}

					// listOfParts may not be ordered by PartNumber. If the entry at index _part
					// carries a higher number, earlier entries are searched downward for the
					// requested one. A lower number, or no match, returns 0.
					lcp = lcon.listOfParts[ _part ] as T_ContourPart ;
					if ( lcp.PartNumber != _part )
					{
						b = true ;
						if ( lcp.PartNumber > _part )
						{
							for ( i = _part-1; i >= 0; i-- )
							{
								lcp = lcon.listOfParts[ i ] as T_ContourPart ;
								if ( lcp.PartNumber == _part )
								{
									b = false ;
									break ;
								}
							}
						}

						if ( b )
							return result ;
					}

					// Only a part with a parent ring gets a direction: a negative doubled signed
					// area gives 1, and any other value gives -1. A part without ParentPart
					// returns 0 and leaves _parentPart at -1.
					if ( lcp.ParentPart != null )
					{
						lpc = lcp.ParentPart ;
						_parentPart = lpc.PartNumber ;
						if ( lcp.SignedArea2 < 0.0 )
							result = 1 ;
						else
							result = -1 ;
					}
        } finally {
          _shp.Unlock();
          if (shape_lock != DRAROVEL_Lock.gisLockNone)
            _shp.Lock(shape_lock);
        }
				return result ;
		}

		/// <summary>
		///   Simplifies and restores integrity of a shape, without verification.
		///   May fix ring directions.
		/// </summary>
		/// <param name="_shp">
		///   Shape to be fixed.
		/// </param>
		/// <returns>
		///   Fixed shape with the same model as input shape.
		/// </returns>
		public DRAROVEL_Shape
		  FixShape(
				DRAROVEL_Shape _shp
			)
		{
      return FixShape( _shp, false ) ;
		}

		/// <summary>
		///   Simplifies and restores integrity of a shape, without verification.
		///   May fix ring directions.
		/// </summary>
		/// <param name="_shp">
		///   Shape to be fixed.
		/// </param>
    /// <param name="_returnnewobj">
    ///   If true and shape wasn't fixed then returns new object regardless of IsFixed property.
		/// </param>
		/// <returns>
		///   Fixed shape with the same model as input shape.
		/// </returns>
		public DRAROVEL_Shape
			FixShape(
				DRAROVEL_Shape _shp,
        bool       _returnnewobj
			)
		{
        bool updated = false;

        // The change flag from FixShapeEx is discarded here; CheckShape reads it by calling
        // FixShapeEx directly.
        return FixShapeEx( _shp, _returnnewobj , ref updated ) ;
		}
	}
}
