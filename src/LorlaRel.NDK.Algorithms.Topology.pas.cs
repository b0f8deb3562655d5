/*
 * Overlays two shapes held as contours: contour1 is built from the processed shape and contour2
 * from the reference shape, each made of parts whose vertices are doubly linked and tagged with
 * edge sites (inside, outside, shared), with every created edge also kept in the shared
 * listOfEdges. AddFoundShapeParts builds both contours, lets fixCrossVertices mark crossings, and
 * cuts contour1 into pieces at each cross vertex. OverlayAddLine and CreateAndAddHostEdges
 * duplicate contour2 parts in reverse order with work points shifted in X, and splice matching
 * cross vertices into contour1's rings. CleanEdgesInContour2Parts trims outside tails of contour2
 * parts and drops parts that collapse. Setting a contour's Part changes what PartVertices returns,
 * so every partner search leaves PartVertices on the part where the vertex was found.
 */
namespace LorlaRel.NDK
{
	using System;
	using System.Collections;
	using System.Drawing.Printing;
	using System.Windows.Forms;
	using System.Resources;
	using System.Collections.Generic;

	using LorlaRel.NDK;
	using LorlaRel.NDK.WinForms;

    using LorlaRel.RTL;


		public partial class DRAROVEL_Topology : DRAROVEL_ObjectDisposable 
		{
	#region private

	        /// <summary>
	        /// Returns the index of the connection with the largest cno, breaking ties by the
	        /// smallest dist, or -1 for an empty list. For example, entries (cno 2, dist 5), (3,
	        /// 7), (3, 4) give index 2. An entry with cno above 1 and dist 0 is returned at once.
	        /// </summary>
	        private int FindBestPath(  DRAROVEL_List connections ) { 
	            int result = 0;
	            int LIndex = 0 ;
	            T_connection_point pConnection = default( T_connection_point );
	            int MinCnNo;
	            double MinCnDist;

	            // -1 is what the caller gets when the list is empty; the huge start distance lets
	            // the first tied entry win on distance.
	            LIndex = -1;
	            MinCnDist = 1.7e308 ;
	            MinCnNo  = 0 ;


	            result = 0;
	            {
	                // The counter result doubles as the loop index; the post-increment test runs
	                // indices 0 through lastIndex, and continue jumps to that test, so no entry is
	                // skipped.
	                int lastIndex = connections.Count - 1 ;
	                if ( 0 <= lastIndex ) do
	                {
	                    pConnection = (T_connection_point)( connections[result] ) ;

	                    // A multi-connection point at zero distance cannot be beaten, so the scan
	                    // stops here.
	                    if (  pConnection.cno > 1 && pConnection.dist == 0 )
	                    {
	                      LIndex = result ;
	                      break ;
	                    }

	                    // A higher connection count wins regardless of distance and resets the
	                    // distance to beat.
	                    if (  pConnection.cno > MinCnNo )
	                    {
	                      LIndex = result  ;
	                      MinCnNo = pConnection.cno ;
	                      MinCnDist = pConnection.dist ;
	                      continue ;
	                    }
	                    if (  pConnection.cno < MinCnNo )
	                      continue ;

	                    // Only entries that tie on cno reach this point. Because MinCnNo starts at
	                    // 0, the first entry with cno 0 is also taken here against the huge
	                    // initial distance.
	                    if (  pConnection.dist < MinCnDist )
	                    {
	                      LIndex = result  ;
	                      MinCnNo = pConnection.cno ;
	                      MinCnDist = pConnection.dist ;
	                    }
	                }
	                while ( result++ != lastIndex ) ;
	            }

	            return LIndex ;
	        }

	        /// <summary>
	        /// Splits pshape along its crossings with refshape into separate arc shapes, each a
	        /// copy of pshape reset to a single part. Each piece runs from one cross vertex to the
	        /// next, so neighbouring pieces share their end point. The list is left untouched when
	        /// either contour has at most one entry, and it is released when no piece was produced.
	        /// </summary>
	        private void AddFoundShapeParts(  DRAROVEL_Shape pshape,  DRAROVEL_ShapeArc refshape,  ref DRAROVEL_ObjectList result ) {

	            /// <summary>result==nil - no changes</summary>
	            contour1 = new T_Contour( true, pshape, this ) ;

	            // With one entry or none there is nothing to cut. contour1 is freed before
	            // returning so the field does not keep a half-built contour.
	            if ( ( contour1 as T_Contour ).Count <= 1 )
	            {
	               __Global.FreeObject( ref contour1 ) ;
	               return ;
	            }
	            // refshape is built into the second contour only after the first one passed, and
	            // both are freed on this early exit.
	            contour2 = new T_Contour( true, (DRAROVEL_Shape)( refshape ), this ) ;
	            if ( ( contour2 as T_Contour ).Count <= 1 )
	            {
	               __Global.FreeObject( ref contour2 ) ;
	               __Global.FreeObject( ref contour1 ) ;
	               return ;
	            }

	            result = new DRAROVEL_ObjectList(true);
	            DRAROVEL_ObjectList list = result;


	            // Crossings can only be marked once both contours exist, and the vertex walk below
	            // relies on the IsCrossVertex flags that this call leaves.
	            fixCrossVertices() ;

	            int VertexCnt;

	            VertexCnt = 0 ;
	            // nshp collects the points of the current piece. A fresh copy of pshape is reset
	            // and given one empty part so that only the added points remain.
	            DRAROVEL_ShapeArc nshp = (object)( pshape.CreateCopy() ) as DRAROVEL_ShapeArc ;
	            nshp.Reset() ;
	            nshp.AddPart() ;

	            int PartCnt;
	            PartCnt = 0 ;
	            {
	                int lastPart = (contour1 as T_Contour).PartsCount - 1 ;
	                if ( 0 <= lastPart ) do
	                {
	                    (contour1 as T_Contour).Part = PartCnt ;
	                    // Each part is walked through NextVertex links from its first listed
	                    // vertex, once for every entry in the list.
	                    T_Vertex currVertex = (T_Vertex)( (contour1 as T_Contour).PartVertices.VerticesList[0] ) ;
	                    int VListCnt = (contour1 as T_Contour).PartVertices.VerticesList.Count - 1 ;
	                    {
	                        int vertexNo = 0 ;
	                        if ( vertexNo <= VListCnt ) do
	                        {
	                            if ( vertexNo > 0 )
	                              currVertex = currVertex.NextVertex ;

	                            nshp.AddPoint3D( ( currVertex.NativePoint3 ) ) ;
	                            VertexCnt++;

	                            // Example with vertices A, B (cross), C, D (cross), E: pieces
	                            // [A,B], [B,C,D] and [D,E] are produced. The cross vertex both
	                            // ends one piece and starts the next. A cross vertex at the very
	                            // start causes no split, because the count is still 1.
	                            if ( currVertex.IsCrossVertex && VertexCnt > 1 )
	                            {
	                                list.Add(nshp);
	                                nshp = (object)( pshape.CreateCopy() ) as DRAROVEL_ShapeArc ;
	                                nshp.Reset() ;
	                                nshp.AddPart() ;
	                                nshp.AddPoint3D( ( currVertex.NativePoint3 ) ) ;
	                                VertexCnt = 1 ;
	                            }
	                        }
	                        while ( vertexNo++ != VListCnt ) ;
	                    }
	                    // Points after the last crossing of a part form a closing piece, but only
	                    // when they make at least a segment.
	                    if ( VertexCnt > 1 )
	                    {
	                        list.Add(nshp);
	                        nshp = (object)( pshape.CreateCopy() ) as DRAROVEL_ShapeArc ;
	                        nshp.Reset();
	                        nshp.AddPart() ;
	                        VertexCnt = 0 ;
	                    }
	                }
	                while ( PartCnt++ != lastPart ) ;
	            }
	            // Both contours are freed here, before the result list is checked.
	            __Global.FreeObject( ref contour2 ) ;
	            __Global.FreeObject( ref contour1 ) ;
	            // The last nshp is either an empty fresh copy or an unfinished single point, and
	            // it is freed rather than added.
	            object tmpObject = nshp ;
	            __Global.FreeObject( ref tmpObject ) ;
	            // When no piece was produced, result is released and takes back whatever
	            // FreeObject leaves in tmpObject.
	            if ( list.Count == 0 )
	            {
	              tmpObject = result ;
	              __Global.FreeObject( ref tmpObject ) ;
	              result = (DRAROVEL_ObjectList)( tmpObject ) ;
	            }
	        }

	        /// <summary>
	        /// Trims each contour2 part from both ends, removing vertices and their edges until a
	        /// cross vertex stops the trim. The head stops at a crossing whose next edge is not
	        /// outside, the tail at one whose previous edge is inside; a crossing whose partner
	        /// does not point back also stops either trim. Parts that shrink to one vertex are
	        /// freed and removed afterwards. Returns false when the last part collapses before any
	        /// part reached its tail trim, or when a collapsed part would remove the only remaining
	        /// part; otherwise returns true.
	        /// </summary>
	        private bool CleanEdgesInContour2Parts(  ) { 
	            bool result = false;
	            int PartCnt;
	            T_Vertex currVertex = default( T_Vertex ) ;
	            int VList1Cnt;
	            int OldEdgeNo;
	            bool[] FParts;
	            bool RunOnce ;
	            int partsCount ;
	            object tmpObject ;


	            FParts = null ;
	            result  = false ;
	            RunOnce = false ;
	            partsCount = ( contour2 as T_Contour ).PartsCount ;

	            PartCnt = partsCount ;
	            // FParts holds one keep-flag per part. It starts true and is cleared for parts
	            // that collapse; the flags are applied only after the walk so that part indices
	            // stay stable while walking.
	            LorlaRel.RTL.__Global.SetLength( ref FParts, PartCnt);

	            {
	                int lastPart = PartCnt - 1 ;
	                PartCnt = 0 ;
	                if ( PartCnt <= lastPart ) do
	                {
	                    FParts[PartCnt] = true ;

	                }
	                while ( PartCnt++ != lastPart ) ;
	            }

	            {
	                int lastPart = partsCount - 1 ;
	                PartCnt = 0 ;
	                if ( PartCnt <= lastPart ) do
	                {
	                    (contour2 as T_Contour).Part = PartCnt ;
	                    T_ContourPart pAdd = ((T_ContourPart)( (contour2 as T_Contour).listOfParts[PartCnt]) ) ;
	                    while ( true )
	                    {
	                        // A part reduced to one vertex cannot hold an edge; that vertex is
	                        // freed and the part is flagged for removal.
	                        if ( pAdd.VerticesList.Count <= 1 )
	                        {
	                            // If the last part collapses before any tail trim has set result,
	                            // the method returns false at once without removing flagged parts.
	                            if ( !result && PartCnt == partsCount - 1 )
	                            {
	                                FParts = null ;
	                                return result;
	                            }

	                            currVertex = (T_Vertex)( pAdd.VerticesList[0] ) ;
	                            tmpObject = currVertex ;
	                            __Global.FreeObject( ref tmpObject );
	                            currVertex = (T_Vertex)( tmpObject );
	                            pAdd.VerticesList.Delete(0);
	                            FParts[PartCnt] = false ;
	                            RunOnce = true ;
	                            break ;
	                        }

	                        // Head trim: takes the first listed vertex. Its PrevVertex is pointed
	                        // at itself before the vertex is removed below.
	                        currVertex                 = (T_Vertex)( pAdd.VerticesList[0] ) ;
	                        currVertex.PrevVertex = currVertex ;
	                        // A crossing halts the head trim when its outgoing edge is not outside
	                        // or when its partner does not point back to it. Otherwise the
	                        // crossing is dissolved by clearing the partner's flag and link, so
	                        // the partner never refers to a freed vertex.
	                        if ( currVertex.IsCrossVertex )	{
	                            if ( ( currVertex.NextEdgeSite != T_EdgeSite.gesOutside ) ||
	                                 ( currVertex.CommonVertex.CommonVertex !=  currVertex ) )
	                              break ;

	                            currVertex.CommonVertex.IsCrossVertex = false ;
	                            currVertex.CommonVertex.CommonVertex = null   ;
	                        }

	                        // The edge index is looked up before freeing, because the field is
	                        // overwritten with what FreeObject leaves and could no longer be found
	                        // afterwards.
	                        OldEdgeNo = listOfEdges.IndexOf( currVertex.NextEdge ) ;
	                        tmpObject = currVertex.NextEdge ;
	                        __Global.FreeObject( ref tmpObject );
	                        currVertex.NextEdge = (T_Edge)( tmpObject );
	                        listOfEdges.Delete(OldEdgeNo);
	                        tmpObject = currVertex ;
	                        __Global.FreeObject( ref tmpObject );
	                        currVertex = (T_Vertex)( tmpObject );
	                        pAdd.VerticesList.Delete(0);
	                    }
	                    // Tail trim: the same rules applied from the last listed vertex, removing
	                    // each vertex's previous edge.
	                    if ( pAdd.VerticesList.Count != 0 )
	                    {
	                        while ( true )
	                        {
	                            if ( pAdd.VerticesList.Count <= 1 )
	                            {
	                                if ( !result && PartCnt == partsCount - 1 )
	                                {
	                                    FParts = null ;
	                                    return result;
	                                }

	                                currVertex = (T_Vertex)( pAdd.VerticesList[0] ) ;
	                                tmpObject = currVertex ;
	                                __Global.FreeObject( ref tmpObject );
	                                currVertex = (T_Vertex)( tmpObject );
	                                pAdd.VerticesList.Delete(0);
	                                FParts[PartCnt] = false ;
	                                RunOnce = true ;
	                                break ;
	                            }

	                            // Reaching a tail trim with at least two vertices is what allows
	                            // the final true result; it also disables the early return for
	                            // later parts.
	                            result = true ;
	                            VList1Cnt                      = pAdd.VerticesList.Count - 1;
	                            currVertex                 = (T_Vertex)( pAdd.VerticesList[VList1Cnt] ) ;
	                            currVertex.NextVertex = currVertex ;
	                            // On the tail side the stop test uses PrevEdgeSite being inside,
	                            // mirroring the head's test of NextEdgeSite not being outside.
	                            if ( currVertex.IsCrossVertex )  {
	                                if ( ( currVertex.PrevEdgeSite == T_EdgeSite.gesInside ) ||
	                                     ( currVertex.CommonVertex.CommonVertex !=  currVertex ) )
	                                break ;

	                                currVertex.CommonVertex.IsCrossVertex = false ;
	                                currVertex.CommonVertex.CommonVertex = null ;
	                            }
	                            OldEdgeNo = listOfEdges.IndexOf(currVertex.PrevEdge);
	                            tmpObject = currVertex.PrevEdge ;
	                            __Global.FreeObject( ref tmpObject );
	                            currVertex.PrevEdge = (T_Edge)( tmpObject );
	                            listOfEdges.Delete(OldEdgeNo);
	                            tmpObject = currVertex ;
	                            __Global.FreeObject( ref tmpObject );
	                            currVertex = (T_Vertex)( tmpObject );
	                            pAdd.VerticesList.Delete(VList1Cnt);
	                        }
	                    }
	                }
	                while ( PartCnt++ != lastPart ) ;
	            }
	            // Flagged parts are removed from the highest index down, so each Delete leaves the
	            // lower indices valid. FPartsCount is kept in step with listOfParts.
	            if ( RunOnce )
	            {
	                PartCnt = partsCount - 1;
	                {
	                    if ( PartCnt >= 0 ) do
	                    {
	                        if ( !( FParts[PartCnt] ) )
	                        {
	                            // Removing the only remaining part would leave an empty contour,
	                            // so the method reports false instead.
	                            if ((contour2 as T_Contour).FPartsCount == 1)
	                            {
	                              result = false;
	                              return result;
	                            }
	                            (contour2 as T_Contour).listOfParts.Delete(PartCnt);
	                            (contour2 as T_Contour).FPartsCount--;
	                        }
	                    }
	                    while ( PartCnt-- != 0 ) ;
	                }
	            }
	            FParts = null ;
	            result = true ;
	            return result;
	        }

	        /// <summary>
	        /// Creates one edge between every contour1 vertex and its NextVertex, for each part,
	        /// adds it to listOfEdges and links it from both vertices. Shared sites are folded into
	        /// plain sites: shared-AB becomes inside, shared-CD and any other non-inside site
	        /// become outside. Both vertices are updated to match the edge.
	        /// </summary>
	        private void CreateAllEdges(  ) {
	            int currPoC;
	            int PartCnt;
	            T_Vertex symVertex;
	            T_Vertex currPVertex ;
	            T_Edge edge ;
	            int lastPart = (contour1 as T_Contour).PartsCount - 1 ;
	            PartCnt = 0 ;
	            if ( PartCnt <= lastPart) do
	            {
	                (contour1 as T_Contour).Part = PartCnt ;
	                currPVertex = (T_Vertex)( (contour1 as T_Contour).PartVertices.VerticesList[0] ) ;
	                // symVertex always holds the successor of currPVertex, so the pair names the
	                // end points of the edge being built.
	                symVertex = currPVertex.NextVertex ;
	                currPoC = (contour1 as T_Contour).PartVertices.VerticesList.Count - 1;
	                {
	                    int vertexNo =  0 ;
	                    if ( vertexNo <= currPoC ) do
	                    {
	                        // After the first step the pair moves forward one vertex. A vertex
	                        // that links to itself has no successor, and the part stops there.
	                        if ( vertexNo > 0 )
	                        {
	                            currPVertex = symVertex ;
	                            symVertex         = currPVertex.NextVertex ;
	                            if ( symVertex ==  currPVertex )
	                              break ;
	                        }

	                        edge = new T_Edge() ;
	                        edge.PrevVertex = currPVertex ;
	                        edge.NextVertex = symVertex   ;
	                        currPVertex.NextEdge         = edge ;
	                        symVertex .PrevEdge         = edge ;
	                        // Only a vertex already marked inside keeps its sites unchanged; every
	                        // other case rewrites both end points so that the vertex sites agree
	                        // with the edge.
	                        if ( currPVertex.NextEdgeSite == T_EdgeSite.gesInside )
	                          edge.Site = T_EdgeSite.gesInside ;
	                        else if ( currPVertex.NextEdgeSite == T_EdgeSite.gesSharedAB )
	                        {
	                          edge.Site = T_EdgeSite.gesInside;
	                          currPVertex.NextEdgeSite = T_EdgeSite.gesInside;
	                          symVertex .PrevEdgeSite = T_EdgeSite.gesInside;
	                        }
	                        else if ( currPVertex.NextEdgeSite == T_EdgeSite.gesSharedCD )
	                        {
	                          edge.Site = T_EdgeSite.gesOutside;
	                          currPVertex.NextEdgeSite = T_EdgeSite.gesOutside;
	                          symVertex .PrevEdgeSite = T_EdgeSite.gesOutside;
	                        }
	                        else
	                        {
	                          edge.Site = T_EdgeSite.gesOutside;
	                          currPVertex.NextEdgeSite = T_EdgeSite.gesOutside;
	                          symVertex .PrevEdgeSite = T_EdgeSite.gesOutside;
	                        }
	                        listOfEdges.Add(edge);
	                    }
	                    while ( vertexNo++ != currPoC ) ;
	                }
	            }
	            while ( PartCnt++ != lastPart ) ;
	        }

	        /// <summary>
	        /// Turns each contour2 part into a closed ring by appending reversed copies of its
	        /// vertices. For a part V0, V1, V2 the ring becomes V0, V1, V2, C2, C1, C0 and back to
	        /// V0. Each copy keeps its source's native points, but its work X is shifted by
	        /// gridStep*10000 so the return path is apart from the outward one. Cross vertices with
	        /// a partner in contour1 get a new cross vertex spliced next to that partner;
	        /// ProcessingEdge ends as the closing edge into V0.
	        /// </summary>
	        private void OverlayAddLine(  ref T_Edge ProcessingEdge ) { 
	            int partsCount = (contour2 as T_Contour).PartsCount ;
	            int PartCnt = 0;
	            if ( PartCnt < partsCount ) do
	            {
	              T_Vertex NewVertex , CurVertex, CommonVertex, commonVertex, tmpVertex, tmpvertex2 ;
	              int crLCount, k, j, SearchPart;
	              bool RunOnce ;
	              T_CrossingPassType checkPass ;
	              T_Vertex nvtx = null ;

	                (contour2 as T_Contour).Part = PartCnt ;
	                // The first vertex's incoming site and the last vertex's outgoing site are
	                // forced to outside, because the line's open ends are joined here.
	                crLCount = (contour2 as T_Contour).PartVertices.VerticesList.Count ;
	                CurVertex                    = (T_Vertex)( (contour2 as T_Contour).PartVertices.VerticesList[0]) ;
	                CurVertex.PrevEdgeSite       = T_EdgeSite.gesOutside ;
	                NewVertex                    = (T_Vertex)( (contour2 as T_Contour).PartVertices.VerticesList[crLCount-1]) ;
	                NewVertex.NextEdgeSite       = T_EdgeSite.gesOutside ;
	                // This edge links the last original vertex to its own copy, which starts the
	                // return path.
	                ProcessingEdge                       = new T_Edge() ;
	                listOfEdges.Add(ProcessingEdge) ;
	                ProcessingEdge.Site    = T_EdgeSite.gesOutside ;
	                ProcessingEdge.CommonEdge           = null ;
	                ProcessingEdge.PrevVertex     = NewVertex ;
	                NewVertex.NextEdge         = ProcessingEdge ;
	                tmpVertex = NewVertex ;
	                // j runs from the last original index down to 0. Copies are appended beyond
	                // crLCount, so the indices read here are not disturbed.
	                j = crLCount-1;
	                {
	                    if ( j >= 0 ) do
	                    {
	                        CommonVertex                            = (T_Vertex)( (contour2 as T_Contour).PartVertices.VerticesList[j]) ;
	                        NewVertex                       = new T_Vertex()             ;
	                        NewVertex.PrevEdge              = ProcessingEdge               ;
	                        NewVertex.PrevEdgeSite         = ProcessingEdge.Site   ;
	                        ProcessingEdge.NextVertex       = NewVertex               ;
	                        tmpVertex.NextVertex          = NewVertex                  ;

	                        ProcessingEdge               = new T_Edge();
	                        listOfEdges.Add(ProcessingEdge);
	                        // A copy's outgoing edge retraces its source's incoming edge in
	                        // reverse, so it takes that edge's site. The copy of V0 has no such
	                        // edge and gets outside.
	                        if (  j == 0 )
	                          ProcessingEdge.Site = T_EdgeSite.gesOutside  ;
	                        else
	                          ProcessingEdge.Site = CommonVertex.PrevEdgeSite;

	                        ProcessingEdge.CommonEdge     = null           ;
	                        ProcessingEdge.PrevVertex     = NewVertex         ;
	                        NewVertex.NextEdge            = ProcessingEdge ;
	                        NewVertex.NextEdgeSite       = ProcessingEdge.Site ;

	                        ( contour2 as T_Contour).PartVertices.VerticesList.Add( NewVertex );
	                        NewVertex.Owner                = CommonVertex.Owner ;
	                        NewVertex.PrevVertex          = tmpVertex           ;
	                        NewVertex.IsCrossVertex        = CommonVertex.IsCrossVertex ;
	                        NewVertex.NativePoint2          = CommonVertex.NativePoint2    ;
	                        NewVertex.NativePoint3           = CommonVertex.NativePoint3     ;
	                        NewVertex.WorkPoint2          = CommonVertex.WorkPoint2    ;
	                        NewVertex.WorkPoint3           = CommonVertex.WorkPoint3     ;
	                        // Only the work X is shifted, by gridStep times 10000; the native
	                        // points keep the source's true coordinates.
	                        NewVertex.WorkPoint2.X         = NewVertex.WorkPoint2.X + gridStep * 10000 ;
	                        NewVertex.WorkPoint3.X         = NewVertex.WorkPoint2.X ;

	                        // A crossing whose partner points back to it is handled directly. Any
	                        // other crossing is resolved by following the CommonVertex chain
	                        // below.
	                        if ( CommonVertex.IsCrossVertex )	{
	                            if ( CommonVertex ==  CommonVertex.CommonVertex.CommonVertex )
	                            {
	                                k = 0 ;
	                                commonVertex = CommonVertex.CommonVertex ;
	                                {
	                                    // Looks for the partner in every contour1 part. On a hit
	                                    // the loop stops with Part still set to that part, so the
	                                    // PartVertices insertions below act on the partner's own
	                                    // part.
	                                    int lastPart = (contour1 as T_Contour).PartsCount - 1 ;
	                                    SearchPart = 0 ;
	                                    if ( SearchPart <= lastPart ) do
	                                    {
	                                        ( contour1 as T_Contour).Part = SearchPart ;
	                                        k = (contour1 as T_Contour).PartVertices.VerticesList.IndexOf(commonVertex) ;
	                                        if ( k >= 0 )
	                                          break ;

	                                    }
	                                    while ( SearchPart++ != lastPart ) ;
	                                }
	                                // A partner in no contour1 part is dropped. tmpVertex is
	                                // advanced by hand because continue skips the advance at the
	                                // end of the loop body.
	                                if ( k < 0 )
	                                {
	                                    tmpVertex = NewVertex ;
	                                    CommonVertex.IsCrossVertex = false ;
	                                    CommonVertex.CommonVertex = null       ;
	                                    continue ;
	                                }

	                                // The path enters the inside at this crossing, so the new
	                                // cross vertex is spliced before the partner. It is inserted
	                                // at index k, ahead of the partner in the list, and the edge
	                                // between them is marked inside.
	                                if ( CommonVertex.NextEdgeSite == T_EdgeSite.gesInside  &&
	                                   ( CommonVertex.PrevEdgeSite == T_EdgeSite.gesOutside || CommonVertex.PrevEdgeSite == T_EdgeSite.gesSharedCD || CommonVertex.PrevEdgeSite == T_EdgeSite.gesSharedAB )  )
	                                {
	                                    NewCrossVertex( ref nvtx, commonVertex, NewVertex );
	                                    commonVertex.PrevVertex.NextVertex = nvtx     ;
	                                    nvtx.PrevVertex = commonVertex.PrevVertex ;
	                                    nvtx.NextVertex = commonVertex              ;
	                                    commonVertex.PrevVertex    = nvtx                 ;
	                                    commonVertex.PrevEdgeSite = T_EdgeSite.gesInside  ;

	                                    nvtx.NextEdgeSite = T_EdgeSite.gesInside  ;
	                                    ( contour1 as T_Contour).PartVertices.VerticesList.Insert( k, nvtx );
	                                }
	                                else  if ( CommonVertex.PrevEdgeSite == T_EdgeSite.gesInside   &&
	                                       ( CommonVertex.NextEdgeSite == T_EdgeSite.gesOutside || CommonVertex.NextEdgeSite == T_EdgeSite.gesSharedCD || CommonVertex.NextEdgeSite == T_EdgeSite.gesSharedAB )  )
	                                {
	                                    // The path leaves the inside, so the new vertex goes after
	                                    // the partner. It is appended when the partner is the last
	                                    // entry, otherwise inserted at k+1.
	                                    NewCrossVertex( ref nvtx, commonVertex, NewVertex );
	                                    nvtx.PrevVertex          = commonVertex              ;
	                                    nvtx.NextVertex          = commonVertex.NextVertex ;
	                                    commonVertex.NextVertex.PrevVertex = nvtx    ;
	                                    commonVertex.NextVertex     = nvtx               ;
	                                    commonVertex.NextEdgeSite   = T_EdgeSite.gesInside;
	                                    nvtx.PrevEdgeSite       = T_EdgeSite.gesInside;

	                                    if ( k == ( contour1 as T_Contour).PartVertices.VerticesList.Count - 1 )
	                                    ( contour1 as T_Contour).PartVertices.VerticesList.Add(nvtx);
	                                  else
	                                    ( contour1 as T_Contour).PartVertices.VerticesList.Insert(k + 1, nvtx);
	                                }
	                                else  if ( CommonVertex.PrevEdgeSite == T_EdgeSite.gesInside  &&
	                                       CommonVertex.NextEdgeSite == T_EdgeSite.gesInside )
	                                {
	                                    // Inside on both sides means no real crossing, so the
	                                    // flags are cleared on the copy, the source and the
	                                    // partner.
	                                    NewVertex.IsCrossVertex = false ;
	                                    CommonVertex.IsCrossVertex = false ;
	                                    CommonVertex.CommonVertex.IsCrossVertex = false     ;
	                                }
	                                else
	                                  NewVertex.IsCrossVertex = false      ;
	                            }
	                            else
	                            {
	                                // For a partner that does not point back, each vertex in the
	                                // CommonVertex chain is located in contour1 and spliced
	                                // according to checkCrossingPassType against the original
	                                // vertex, until the chain returns to the original.
	                                tmpvertex2      = CommonVertex ;
	                                RunOnce = false        ;

	                                while ( true )
	                                {
	                                    k = 0 ;
	                                    commonVertex = CommonVertex.CommonVertex ;
	                                    {
	                                        int lastPart = (contour1 as T_Contour).PartsCount - 1 ;
	                                        SearchPart = 0 ;
	                                        if ( SearchPart <= lastPart ) do
	                                        {
	                                            ( contour1 as T_Contour).Part = SearchPart ;
	                                            k = (contour1 as T_Contour).PartVertices.VerticesList.IndexOf(commonVertex) ;
	                                            if ( k >= 0 )
	                                              break ;

	                                        }
	                                        while ( SearchPart++ != lastPart ) ;
	                                    }
	                                    if ( k < 0 )
	                                    {
	                                        tmpVertex = NewVertex ;
	                                        CommonVertex.IsCrossVertex = false ;
	                                        CommonVertex.CommonVertex = null   ;
	                                        RunOnce = true;
	                                        break ;
	                                    }

	                                    // The pass type decides between a before-splice (AB to BA)
	                                    // and an after-splice (BA to AB). Any other result clears
	                                    // the copy's flag and ends the chain walk.
	                                    checkPass = ( contour1 as T_Contour).PartVertices.checkCrossingPassType(commonVertex, tmpvertex2) ;
	                                    if  ( checkPass == T_CrossingPassType.vctSharedABToBA )
	                                    {
	                                        NewCrossVertex( ref nvtx, commonVertex, NewVertex );
	                                        commonVertex.PrevVertex.NextVertex = nvtx     ;
	                                        nvtx.PrevVertex = commonVertex.PrevVertex ;
	                                        nvtx.NextVertex = commonVertex              ;
	                                        commonVertex.PrevVertex    = nvtx                 ;
	                                        commonVertex.PrevEdgeSite = T_EdgeSite.gesInside  ;

	                                        nvtx.NextEdgeSite = T_EdgeSite.gesInside  ;
	                                        ( contour1 as T_Contour).PartVertices.VerticesList.Insert( k, nvtx );
	                                    }
	                                    else  if ( checkPass == T_CrossingPassType.vctSharedBAToAB )
	                                    {
	                                        NewCrossVertex( ref nvtx, commonVertex, NewVertex  );
	                                        nvtx.PrevVertex          = commonVertex              ;
	                                        nvtx.NextVertex          = commonVertex.NextVertex ;
	                                        commonVertex.NextVertex.PrevVertex = nvtx    ;
	                                        commonVertex.NextVertex     = nvtx               ;
	                                        commonVertex.NextEdgeSite = T_EdgeSite.gesInside;
	                                        nvtx.PrevEdgeSite     = T_EdgeSite.gesInside;

	                                        if ( k == ( contour1 as T_Contour).PartVertices.VerticesList.Count - 1 )
	                                        ( contour1 as T_Contour).PartVertices.VerticesList.Add(nvtx);
	                                      else
	                                        ( contour1 as T_Contour).PartVertices.VerticesList.Insert(k + 1, nvtx);
	                                    }
	                                    else
	                                    {
	                                        if ( tmpvertex2.PrevEdgeSite == T_EdgeSite.gesInside  &&
	                                             tmpvertex2.NextEdgeSite == T_EdgeSite.gesInside )
	                                        {
	                                            NewVertex.IsCrossVertex = false;
	                                            CommonVertex.IsCrossVertex = false;
	                                            CommonVertex.CommonVertex.IsCrossVertex = false;
	                                            break ;
	                                        }
	                                        else
	                                        {
	                                          NewVertex.IsCrossVertex = false ;
	                                          break ;
	                                        }
	                                    }
	                                    // The chain has come back around to the vertex it started
	                                    // from, so every partner has been handled.
	                                    if ( commonVertex.CommonVertex ==  tmpvertex2 )
	                                      break ;


	                                    CommonVertex = CommonVertex.CommonVertex ;
	                                }
	                                // Set when a partner in the chain was missing from contour1;
	                                // that copy skips the normal advance, which was already done
	                                // by hand.
	                                if ( RunOnce )
	                                  continue ;
	                            }
	                        }
	                        tmpVertex       = NewVertex ;
	                    }
	                    while ( j-- != 0 ) ;
	                }
	                // Closes the ring: the last edge and the copy of V0 lead back to the part's
	                // first vertex.
	                ProcessingEdge.NextVertex       = CurVertex;
	                tmpVertex.NextVertex      = CurVertex;
	                CurVertex.PrevVertex      = tmpVertex;
	                CurVertex.PrevEdge           = ProcessingEdge;
	                PartCnt++;
	            }
	            while ( PartCnt != partsCount ) ;
	        }

	        /// <summary>
	        /// Creates a cross vertex owned like ownerVertex but placed at sourceVertex's native
	        /// and work points. It is then passed with sourceVertex to linkCommonVertices.
	        /// </summary>
	        private void NewCrossVertex( ref T_Vertex newVertex ,  T_Vertex ownerVertex ,  T_Vertex sourceVertex ) { 
	            newVertex = new T_Vertex();
	            newVertex.Owner                = ownerVertex.Owner;
	            newVertex.NativePoint2          = sourceVertex.NativePoint2;
	            newVertex.NativePoint3           = sourceVertex.NativePoint3;
	            newVertex.WorkPoint2          = sourceVertex.WorkPoint2;
	            newVertex.WorkPoint3           = sourceVertex.WorkPoint3;
	            newVertex.IsCrossVertex        = true;
	            linkCommonVertices(sourceVertex, newVertex);
	        }

	        /// <summary>
	        /// Builds a reversed duplicate of contour2 part 0 as a new part. The walk runs backward
	        /// through PrevVertex from the first vertex, and each copy is shifted in work X by
	        /// gridStep*10000 and linked to the next by a new edge. Cross vertices with a partner
	        /// in contour1 get a host cross vertex spliced beside that partner, and the new vertex
	        /// takes over the partner's edge on that side. Afterwards contour1 sites are reset by
	        /// CreateNewTopologyAreas, and the new part is added with the negated signed area of
	        /// part 0.
	        /// </summary>
	        private void CreateAndAddHostEdges(  ref T_Edge ProcessingEdge ) { 
	            T_Vertex curVertex, newVertex, OldVertex, tmpvertex, NextVertex, commonVertex ;
	            T_Edge LastEdge ;
	            int VertexC, j, k ;
	            T_Vertex nvtx = null                                         ;

	            (contour2 as T_Contour ).Part = 0                          ;
	            VertexC              = (contour2 as T_Contour).PartVertices.VerticesList.Count   ;
	            // NextVertex marks the starting vertex; the walk stops when it comes back around
	            // to it.
	            NextVertex              = (T_Vertex)(  ((contour2 as T_Contour).PartVertices.VerticesList[0]) )       ;
	            T_ContourPart pAdd = new T_ContourPart() ;
	            pAdd.VerticesList.Capacity  = VertexC      ;
	            curVertex                 = NextVertex                            ;
	            newVertex = null ;
	            tmpvertex = null ;
	            LastEdge = null ;

	            do
	            {
	                ProcessingEdge              = new T_Edge()           ;
	                listOfEdges.Add(ProcessingEdge) ;

	                // Walking backward, a copy's outgoing edge mirrors the original's incoming
	                // edge. Shared-CD is kept, shared-AB becomes outside on both the edge and the
	                // original vertex, and any other site is copied.
	                if ( curVertex.PrevEdgeSite == T_EdgeSite.gesSharedCD )
	                  ProcessingEdge.Site = T_EdgeSite.gesSharedCD  ;
	                else
	                  if ( curVertex.PrevEdgeSite == T_EdgeSite.gesSharedAB )
	                  {
	                    curVertex.PrevEdgeSite = T_EdgeSite.gesOutside;
	                    ProcessingEdge.Site = T_EdgeSite.gesOutside ;
	                  }
	                  else
	                  ProcessingEdge.Site = curVertex.PrevEdgeSite;

	                OldVertex                    = new T_Vertex() ;
	                OldVertex.NextEdge       = ProcessingEdge   ;
	                OldVertex.NextEdgeSite  = ProcessingEdge.Site   ;
	                ProcessingEdge.PrevVertex = OldVertex       ;
	                // tmpvertex and LastEdge hold the previous copy and its edge so each new copy
	                // can be linked to them. The first copy is kept in newVertex for closing the
	                // ring.
	                if ( tmpvertex != null )
	                {
	                    tmpvertex.NextVertex  = OldVertex     ;
	                    LastEdge.NextVertex  = OldVertex      ;
	                    OldVertex.PrevEdgeSite = LastEdge.Site;
	                    OldVertex.PrevVertex    = tmpvertex        ;
	                    OldVertex.PrevEdge = LastEdge       ;
	                }
	                else
	                  newVertex = OldVertex         ;

	                ProcessingEdge.CommonEdge     = null           ;
	                pAdd.VerticesList.Add(OldVertex)      ;
	                OldVertex.Owner             = curVertex.Owner    ;
	                OldVertex.IsCrossVertex    = curVertex.IsCrossVertex    ;
	                OldVertex.NativePoint2     = curVertex.NativePoint2     ;
	                OldVertex.NativePoint3      = curVertex.NativePoint3      ;
	                OldVertex.WorkPoint2     = curVertex.WorkPoint2     ;
	                OldVertex.WorkPoint3      = curVertex.WorkPoint3      ;
	                // As in OverlayAddLine, only the work X is shifted; native points are copied
	                // unchanged.
	                OldVertex.WorkPoint2.X    = OldVertex.WorkPoint2.X + gridStep * 10000 ;
	                OldVertex.WorkPoint3.X    = OldVertex.WorkPoint2.X ;

	                if ( curVertex.IsCrossVertex )	{
	                    k = 0 ;
	                    commonVertex = curVertex.CommonVertex ;
	                    {
	                        int lastPart = (contour1 as T_Contour).PartsCount - 1 ;
	                        j = 0 ;
	                        if ( j <= lastPart ) do
	                        {
	                            (contour1 as T_Contour).Part = j ;
	                            k = (contour1 as T_Contour).PartVertices.VerticesList.IndexOf(commonVertex) ;
	                            if ( k >= 0 )
	                              break ;
	                        }
	                        while ( j++ != lastPart ) ;
	                    }
	                    // Partner not found in contour1: the crossing is dropped. The end-of-loop
	                    // bookkeeping is done by hand, because continue skips it.
	                    if ( k < 0 )
	                    {
	                        tmpvertex = OldVertex ;
	                        curVertex.IsCrossVertex = false ;
	                        curVertex.CommonVertex = null        ;
	                        LastEdge = ProcessingEdge            ;
	                        curVertex = curVertex.PrevVertex     ;
	                        continue             ;
	                    }

	                    // Entering the inside, or going from outside onto shared-CD: the host
	                    // vertex goes before the partner and takes over the partner's incoming
	                    // edge. The partner's PrevEdge is cleared so that edge has a single owner.
	                    if ( ( curVertex.NextEdgeSite == T_EdgeSite.gesInside  &&
	                         ( curVertex.PrevEdgeSite != T_EdgeSite.gesInside ) )  ||
	                       ( curVertex.NextEdgeSite == T_EdgeSite.gesSharedCD  &&
	                         ( curVertex.PrevEdgeSite == T_EdgeSite.gesOutside ) ) )
	                    {
	                        NewHostCrossVertex( ref nvtx, commonVertex, OldVertex );
	                        nvtx.PrevVertex                        = commonVertex.PrevVertex ;
	                        nvtx.NextVertex = commonVertex            ;
	                        commonVertex.PrevVertex.NextVertex  = nvtx ;
	                        commonVertex.PrevVertex     = nvtx        ;
	                        commonVertex.PrevEdgeSite = T_EdgeSite.gesInside ;

	                        nvtx.NextEdgeSite = T_EdgeSite.gesInside ;
	                        nvtx.PrevEdge = commonVertex.PrevEdge ;
	                        nvtx.PrevEdge.NextVertex = nvtx ;
	                        commonVertex.PrevEdge = null    ;
	                        ( contour1 as T_Contour).PartVertices.VerticesList.Insert( k, nvtx );
	                    }
	                    else  if ( ( curVertex.PrevEdgeSite == T_EdgeSite.gesInside  &&
	                             ( curVertex.NextEdgeSite != T_EdgeSite.gesInside ) )  ||
	                             ( curVertex.PrevEdgeSite == T_EdgeSite.gesSharedCD  &&
	                               ( curVertex.NextEdgeSite == T_EdgeSite.gesOutside ) ) )
	                    {
	                        // Leaving the inside, or going from shared-CD to outside: the host
	                        // vertex goes after the partner and takes over its outgoing edge. It
	                        // is inserted at k+1, or appended when the partner is the last entry.
	                        NewHostCrossVertex( ref nvtx, commonVertex, OldVertex );
	                        nvtx.PrevVertex                        = commonVertex               ;
	                        nvtx.NextVertex = commonVertex.NextVertex ;
	                        commonVertex.NextVertex.PrevVertex  = nvtx     ;
	                        commonVertex.NextVertex     = nvtx        ;
	                        nvtx.NextEdge = commonVertex.NextEdge ;
	                        nvtx.NextEdge.PrevVertex = nvtx ;
	                        commonVertex.NextEdge = null    ;

	                        commonVertex.NextEdgeSite = T_EdgeSite.gesInside;
	                        nvtx.PrevEdgeSite     = T_EdgeSite.gesInside;

	                        if ( k == ( contour1 as T_Contour).PartVertices.VerticesList.Count - 1 )
	                          ( contour1 as T_Contour).PartVertices.VerticesList.Add(nvtx);
	                        else
	                          ( contour1 as T_Contour).PartVertices.VerticesList.Insert(k + 1, nvtx);
	                    }
	                    else  if ( curVertex.PrevEdgeSite == T_EdgeSite.gesInside  &&
	                           curVertex.NextEdgeSite == T_EdgeSite.gesInside  )
	                    {
	                        // Inside on both sides is not a real crossing, so the flags are
	                        // cleared.
	                        OldVertex.IsCrossVertex = false            ;
	                        curVertex.IsCrossVertex = false            ;
	                        curVertex.CommonVertex.IsCrossVertex = false ;
	                    }
	                }

	                tmpvertex  = OldVertex               ;
	                LastEdge = ProcessingEdge            ;
	                curVertex = curVertex.PrevVertex            ;
	                VertexC--                     ;
	                if ( VertexC <= 1 )
	                  VertexC = 0                   ;

	                // Returning to the part's first vertex ends the walk, so the start vertex is
	                // copied exactly once.
	                if ( curVertex ==  (T_Vertex)( ( contour2 as T_Contour).PartVertices.VerticesList[0] ) )
	                  break ;

	            }
	            while ( curVertex != NextVertex ) ;

	            // Closes the new ring from the last copy back to the first copy.
	            ProcessingEdge.NextVertex       = newVertex;
	            OldVertex.NextVertex      = newVertex;
	            newVertex.PrevVertex      = OldVertex;
	            newVertex.PrevEdge           = ProcessingEdge;
	            newVertex.PrevEdgeSite      = ProcessingEdge.Site;

	            // Site reset of contour1 happens before the new part is added to contour2.
	            CreateNewTopologyAreas();
	            ( contour2 as T_Contour).AddPart(pAdd);
	            // The reversed part runs the opposite way round, so its signed area is the
	            // negative of the current part's.
	            pAdd.SignedArea2 = -( contour2 as T_Contour).PartVertices.SignedArea2 ;
	            pAdd.ParentPart = ( contour2 as T_Contour).PartVertices ;
	        }

	        /// <summary>
	        /// Same construction as NewCrossVertex: new vertex owned like ownerVertex, at
	        /// sourceVertex's points, flagged as crossing and passed to linkCommonVertices.
	        /// </summary>
	        private void NewHostCrossVertex( ref T_Vertex newVertex , T_Vertex ownerVertex ,  T_Vertex sourceVertex ) { 
	            newVertex = new T_Vertex();
	            newVertex.Owner                = ownerVertex.Owner;
	            newVertex.NativePoint2          = sourceVertex.NativePoint2;
	            newVertex.NativePoint3           = sourceVertex.NativePoint3;
	            newVertex.WorkPoint2          = sourceVertex.WorkPoint2;
	            newVertex.WorkPoint3           = sourceVertex.WorkPoint3;
	            newVertex.IsCrossVertex        = true;
	            linkCommonVertices(sourceVertex, newVertex);
	        }

	        /// <summary>
	        /// Walks every contour1 part backward from its first vertex around the ring. Each
	        /// vertex whose incoming site is not shared gets outside on both its sides and on its
	        /// incoming edge, where those edges exist. It relies on the PrevVertex links forming a
	        /// closed ring back to the first vertex.
	        /// </summary>
	        private void CreateNewTopologyAreas(  ) { 
	            T_Vertex  stopVertex;
	            int  PartCnt;
	            T_Vertex currVertex ;

	            int lastPart = (contour1 as T_Contour).FPartsCount - 1 ;
	            PartCnt = 0 ;
	            if ( PartCnt <= lastPart ) do
	            {
	                (contour1 as T_Contour).Part = PartCnt ;
	                currVertex = (T_Vertex)( (contour1 as T_Contour).PartVertices.VerticesList[0]) ;
	                stopVertex = currVertex ;
	                do
	                {
	                    // Vertices reached by a shared edge keep their sites; the null checks skip
	                    // sides that have no edge, such as ones cleared during splicing.
	                    if ( ( currVertex.PrevEdgeSite != T_EdgeSite.gesSharedCD ) &&
	                         ( currVertex.PrevEdgeSite != T_EdgeSite.gesSharedAB ) )
	                    {
	                      if ( currVertex.NextEdge != null ) currVertex.NextEdgeSite = T_EdgeSite.gesOutside;
	                        if ( currVertex.PrevEdge != null )
	                        {
	                          currVertex.PrevEdgeSite = T_EdgeSite.gesOutside;
	                          currVertex.PrevEdge.Site = T_EdgeSite.gesOutside ;
	                        }
	                    }
	                    currVertex = currVertex.PrevVertex;
	                }
	                while ( currVertex != stopVertex ) ;
	            }
	            while ( PartCnt++ != lastPart ) ;
	        }

	        /// <summary>
	        /// Writes into ShpPoints from DestIndex+1: optionally tmpPoint first, then entries
	        /// SrcIndex to PartFSz-1 moved down. PartFSz becomes the new length. Example: DestIndex
	        /// 2, SrcIndex 5, PartFSz 8 with IsDirect puts tmpPoint at 3, moves 5 to 7 into 4 to 6,
	        /// and sets PartFSz to 7.
	        /// </summary>
	        private void AddPointsForLineA(  int DestIndex ,  int SrcIndex ,  bool IsDirect , DRAROVEL_Point tmpPoint , DRAROVEL_Point[] ShpPoints , ref int PartFSz ) { 
	            int cnt ;
	            int Vcnt;

	            cnt = DestIndex + 1;

	            if ( IsDirect )
	            {
	              ShpPoints[cnt] = tmpPoint ;
	              cnt++;
	            }

	            // The forward copy leaves its source intact only while the write index does not
	            // pass the read index. That needs SrcIndex at least DestIndex+1, and DestIndex+2
	            // when IsDirect. If SrcIndex is at least PartFSz, nothing is moved.
	            Vcnt = SrcIndex ;
	            {
	                int lastIndex = PartFSz - 1 ;
	                if ( Vcnt <= lastIndex ) do
	                {
	                    ShpPoints[cnt] = ShpPoints[Vcnt];
	                    cnt++;
	                    Vcnt++;
	                }
	                while ( Vcnt <= lastIndex ) ;
	            }

	            PartFSz = cnt ;
	        }

	        /// <summary>
	        /// Releases the locks on both shapes and restores the given lock types, then clears
	        /// lockedProjection. A shape without a layer is left as it is, and a type of None means
	        /// the shape stays unlocked.
	        /// </summary>
	        private void Unlock( DRAROVEL_Shape pshape , DRAROVEL_Lock lockType , DRAROVEL_Shape refshape , DRAROVEL_Lock reflockType ) { 

	            if ( pshape.Layer != null )
	            {
	                pshape.Unlock();
	                if ( lockType != DRAROVEL_Lock.None )
	                  pshape.Lock(lockType);
	            }
	            if ( refshape.Layer != null )
	            {
	                refshape.Unlock();
	                if ( reflockType != DRAROVEL_Lock.None )
	                  refshape.Lock(reflockType);
	            }

	            lockedProjection = false;
	        }

	        /// <summary>
	        /// Does not reorder parts: it stores in pshape1 the shape with the largest extent side,
	        /// the greater of width and height. The first shape wins ties. parts must hold at least
	        /// one shape, since entry 0 is read unconditionally.
	        /// </summary>
	        private void SortList(  System.Collections.IList parts ) {
	           pshape1 = parts[0] as DRAROVEL_Shape ;
	           double max, extd;

	           DRAROVEL_Extent extent = pshape1.Extent;
	           max = Math.Max(extent.XMax - pshape1.Extent.XMin, pshape1.Extent.YMax - pshape1.Extent.YMin);
	           {
	               int lastIndex = parts.Count - 1 ;
	               int shapeNo = 1 ;
	               if ( shapeNo <= lastIndex ) do
	               {
	                   DRAROVEL_Shape shape = parts[shapeNo] as DRAROVEL_Shape ;
	                   DRAROVEL_Extent currentExtent = shape.Extent;
	                   extd = Math.Max(currentExtent.XMax - currentExtent.XMin, currentExtent.YMax - currentExtent.YMin);
	                   // A strict comparison keeps the earlier shape when two sides are equal.
	                   if ( extd > max )
	                   {
	                       pshape1    = shape ;
	                       max   = extd            ;
	                   }
	               }
	               while ( shapeNo++ != lastIndex ) ;
	           }
	        }

	        /// <summary>
	        /// Frees non-null entries walking backward from the computed start index down to 0,
	        /// then empties the list.
	        /// </summary>
	        private void RemoveAll( DRAROVEL_List l ) {

	              int i = l.Count - ( l.Count & 1 ) - 1 ;
	              if ( i >= 0 ) do
	              {
	                  object o = l[i];
	                  if ( o != null )
	                  {
	                      __Global.FreeObject( ref o );
	                  }
	              }
	              while ( i-- != 0 ) ;
	              // Clear drops every entry, including any the freeing loop did not visit.
	              l.Clear();
	        }
		#endregion
	}
}
