/*
 * Computes boolean combinations of two shapes by classifying and tracing edges. The supported
 * operations are union, intersection, difference and update of polygon by polygon, plus
 * intersection or difference of a line by a polygon. combinePolygons and combineArcPolygon check
 * for degenerate input and build T_Contour objects in the shared fields contour1 and contour2.
 * combineCPolygons then runs a fixed sequence: fixCrossVertices; createEdgesAndDfnSite for each
 * contour, which fills listOfEdges and marks each edge inside, outside or shared;
 * addCrossVrtxDesc; computeEdgesAngles and sorting; and tracing with edgeRule and
 * collectPolygonCPart, which calls jumpAccordingToDesc at cross vertices. combineType must be set
 * before edgeRule runs, and doBreak, set from the busy event, aborts the work.
 */
namespace LorlaRel.NDK
{
	using System ;
	using LorlaRel.RTL ;
	
	public partial class DRAROVEL_Topology : DRAROVEL_ObjectDisposable
	{
		/// <summary>
		///	 Check if is right direction when tracking.
		///	 Used in combinePolygons.
		/// </summary>
		internal bool edgeRule( object _edge, ref int _direction )
		{
			bool result = default(bool);
			result = false;
			// Returns true when the edge belongs in the result for the current combineType. It
			// then sets _direction to 0 to trace forward (NextEdge/NextVertex) or 1 to trace
			// backward. When it returns false, _direction is left as it was.
			switch (combineType) {
				case DRAROVEL_TopologyCombineType.gisTopologyCombineTypeUnion : {
					if (((_edge as T_Edge).Site == T_EdgeSite.gesOutside) || ((_edge as T_Edge).Site == T_EdgeSite.gesSharedSD))
					{
						_direction = 0;
						result = true;
					}
					break ;
				}
				case DRAROVEL_TopologyCombineType.gisTopologyCombineTypeIntersection : {
					if (((_edge as T_Edge).Site == T_EdgeSite.gesInside) || ((_edge as T_Edge).Site == T_EdgeSite.gesSharedSD))
					{
						_direction = 0;
						result = true;
					}
					break ;
				}
				case DRAROVEL_TopologyCombineType.gisTopologyCombineTypeDifference : {
					// For difference, first-contour edges outside the second (or shared with
					// opposite direction) are traced forward. Second-contour edges inside the
					// first (or shared opposite) are traced in reverse, so they are walked the
					// other way round.
					if (((_edge as T_Edge).Site == T_EdgeSite.gesOutside || (_edge as T_Edge).Site == T_EdgeSite.gesSharedCD) && (_edge as T_Edge).PrevVertex.Owner == contour1)
					{
						_direction = 0;
						result = true;
					}
					else if (((_edge as T_Edge).Site == T_EdgeSite.gesInside || (_edge as T_Edge).Site == T_EdgeSite.gesSharedCD) && (_edge as T_Edge).PrevVertex.Owner == contour2)
					{
						_direction = 1;
						result = true;
					}

					break ;
				}
				case DRAROVEL_TopologyCombineType.gisTopologyCombineTypeUpdateA : {
					// UpdateA checks no owner: any outside edge goes forward and any inside edge
					// goes backward, while both shared kinds are rejected.
					if ((_edge as T_Edge).Site == T_EdgeSite.gesOutside)
					{
						_direction = 0;
						result = true;
					}
					else if ((_edge as T_Edge).Site == T_EdgeSite.gesInside) {
						_direction = 1;
						result = true;
					}
					else
					{
						return result ;
					}
					break ;
				}
			}
			return result ;
		}


		/// <summary>
		///	Add CrossVertexDescriptors to vdescriptors;
		///	add descriptors list to each cross vertex, 
		///	need for further processing.
		/// </summary>
		internal void addCrossVrtxDesc( object _contour )
		{
			#region Preconditions

			#region Actions

			T_CrossVertexDescriptor descr1, descr2;
			int i, j;

			T_Vertex vertex;

			// Setting Part switches PartVertices to that part, so every part of the contour is
			// scanned in turn.
			for (j = 0; j <= (_contour as T_Contour).PartsCount - 1; j++)
			{
				(_contour as T_Contour).Part = j;
				for (i = 0; i <= (_contour as T_Contour).PartVertices.VerticesList.Count - 1; i++)
				{
					vertex = (_contour as T_Contour).PartVertices.VerticesList[i] as T_Vertex;
					if (vertex.IsCrossVertex)
					{
						// Each cross vertex gets a gdtPrevious descriptor for its incoming edge
						// and a gdtNext descriptor for its outgoing edge. Both are appended to the
						// list from getVdescriptors. The vertex keeps that list, so
						// jumpAccordingToDesc can find the descriptors stored with it.
						vdescriptors = getVdescriptors(vertex);
						descr1 = new T_CrossVertexDescriptor();
						descr2 = new T_CrossVertexDescriptor();
						descr1.DescriptorType = T_DescriptorType.gdtPrevious;
						descr2.DescriptorType = T_DescriptorType.gdtNext;
						descr1.CorrespondingVertex = vertex;
						descr2.CorrespondingVertex = vertex;
						vertex.DescriptorsList = vdescriptors;
						vertex.PrevDescriptor = descr1;
						vertex.NextDescriptor = descr2;
						vdescriptors.Add(descr1);
						vdescriptors.Add(descr2);
					}
				}
			}

			#endregion Actions
			#endregion Preconditions
		}


		/// <summary>
		/// Walks from _vertex in direction _direction and appends a copy of each visited vertex to
		/// _cpart, linking the copies into a ring. It grows the part extent and accumulates
		/// SignedArea2. It stops at a missing or already marked edge, or at a cross vertex with no
		/// admissible continuation.
		/// </summary>
		internal void collectPolygonCPart( object _vertex, int _direction, object _cpart )
		{
			T_Vertex vtx = (_vertex as T_Vertex) ;

			T_Vertex newvtx, prewtx = null, firstvtx = null;
			Object jumpvtx ;
			bool jumped;
			T_Edge nextedge;
			T_ContourPart cpart;
			int i, dir ;

			dir = _direction;
			cpart = (_cpart as T_ContourPart) ;
			// The extent starts as the single start point and widens as vertices are added.
			cpart.Extent.XMin = (_vertex as T_Vertex).WorkPoint2.X;
			cpart.Extent.YMin = (_vertex as T_Vertex).WorkPoint2.Y;
			cpart.Extent.XMax = (_vertex as T_Vertex).WorkPoint2.X;
			cpart.Extent.YMax = (_vertex as T_Vertex).WorkPoint2.Y;
			// SignedArea2 sums cross products of vectors from the start point (a fan), giving
			// twice the signed area. Example: start (0,0), then (1,0), then (1,1): the pair
			// (1,0),(1,1) adds 1*1-0*1 = 1, twice the triangle's 0.5.
			double startx = (_vertex as T_Vertex).WorkPoint2.X,
				starty = (_vertex as T_Vertex).WorkPoint2.Y ;
			while (true)
			{
				// create a new vertex
				newvtx = new T_Vertex();
				// Points are copied into a new vertex so the output ring has its own links,
				// separate from the source contours.
				newvtx.WorkPoint2 = vtx.WorkPoint2;
				newvtx.WorkPoint3 = vtx.WorkPoint3;
				newvtx.NativePoint2 = vtx.NativePoint2;
				newvtx.NativePoint3 = vtx.NativePoint3;
				(_cpart as T_ContourPart).VerticesList.Add(newvtx);

				// calculate extent
				if (firstvtx == null)
					firstvtx = newvtx;
				// The first copy has no predecessor, so it gets no link and contributes no area
				// term.
				if (prewtx != null)
				{
					if (cpart.Extent.XMin > newvtx.NativePoint2.X)
						cpart.Extent.XMin = newvtx.NativePoint2.X;
					else if (cpart.Extent.XMax < newvtx.NativePoint2.X)
						cpart.Extent.XMax = newvtx.NativePoint2.X;
					if (cpart.Extent.YMin > newvtx.NativePoint2.Y)
						cpart.Extent.YMin = newvtx.NativePoint2.Y;
					else if (cpart.Extent.YMax < newvtx.NativePoint2.Y)
						cpart.Extent.YMax = newvtx.NativePoint2.Y;

					prewtx.NextVertex = newvtx;
					newvtx.PrevVertex = prewtx;
					(_cpart as T_ContourPart).SignedArea2 = (_cpart as T_ContourPart).SignedArea2 + (prewtx.NativePoint2.X - startx) * (newvtx.NativePoint2.Y - starty) - (prewtx.NativePoint2.Y - starty) * (newvtx.NativePoint2.X - startx);
				}
				prewtx = newvtx;

				// Forward tracing leaves a vertex through NextEdge; backward tracing leaves
				// through PrevEdge.
				if (dir == 0)
				{
					nextedge = vtx.NextEdge;
					vtx = vtx.NextVertex;
				}
				else
				{
					nextedge = vtx.PrevEdge;
					vtx = vtx.PrevVertex;
				}
				if (nextedge == null)
					break;
				// A marked edge has already been emitted; typically the walk has come back round
				// to its own start.
				if (nextedge.Marked == true)
					break;

				// Marking consumes the edge. For a shared edge the twin in the other contour is
				// marked too, so the common boundary is emitted only once.
				nextedge.Marked = true;
				if ((nextedge.Site == T_EdgeSite.gesSharedSD || nextedge.Site == T_EdgeSite.gesSharedCD) && nextedge.CommonEdge != null)
					nextedge.CommonEdge.Marked = true;

				// At a cross vertex the walk may move to a coincident vertex of the other contour
				// and change direction. If no admissible edge remains, the part ends here.
				if (vtx.IsCrossVertex)
				{
					jumpvtx = vtx;
					jumped = jumpAccordingToDesc(ref jumpvtx, ref dir);
					if ((Object)vtx != (T_Vertex)jumpvtx)
					{
						vtx = jumpvtx as T_Vertex;
					}
					if (!jumped)
						break;
				}
			}

			// If the walk ended on the start point, the duplicate last copy is dropped and its
			// predecessor is linked to the first vertex. The area term already added for the
			// duplicate equals the closing term. Otherwise the ring is closed explicitly and the
			// closing term is added.
			if (newvtx.NativePoint2.X == firstvtx.NativePoint2.X && newvtx.NativePoint2.Y == firstvtx.NativePoint2.Y)
			{
				if (newvtx.PrevVertex != null)
				{
					newvtx.PrevVertex.NextVertex = firstvtx;
					firstvtx.PrevVertex = newvtx.PrevVertex;
					// remove useless vertex
					i = (_cpart as T_ContourPart).VerticesList.Count - 1;
					(_cpart as T_ContourPart).VerticesList.Delete(i);
					Object shadow_newvtx = newvtx ;
					__Global.FreeObject( ref shadow_newvtx ) ;
					newvtx = (T_Vertex)shadow_newvtx ;
				}
			}
			else
			{
				newvtx.NextVertex = firstvtx;
				firstvtx.PrevVertex = newvtx;
				(_cpart as T_ContourPart).SignedArea2 = (_cpart as T_ContourPart).SignedArea2 + (newvtx.NativePoint2.X - startx) * (firstvtx.NativePoint2.Y - starty) - (newvtx.NativePoint2.Y - starty) * (firstvtx.NativePoint2.X - startx);
			}
		}

		/// <summary>
		///	Find the right direction to move.
		///	Enum descriptors in acw dir and check edges angles to determine
		///	where to jump.
		/// </summary>
		/// <param name="_vertex"> pointer to vertex from to jump </param>
		/// <param name="_direction"> pointer to direction var </param>
		internal bool jumpAccordingToDesc( ref Object _vertex, ref int _direction )
		{
			#region Preconditions

			bool result = default(bool);

			#region Actions

			T_Vertex ver;
			T_CrossVertexDescriptor descr, jdescr;
			int i, savedDir, descIndex, cnt, cntfull;
			DRAROVEL_List vdescs;
			T_Edge edge;

			// vdescs holds the descriptors of the vertices gathered with this one, sorted by
			// EdgeAngle in combineCPolygons.
			ver = _vertex as T_Vertex;
			vdescs = ver.DescriptorsList;
			cntfull = vdescs.Count;
			// Moving forward, the walk arrived along PrevEdge, so the descriptor of the arrival
			// edge is PrevDescriptor; moving backward it is NextDescriptor. The search starts one
			// position before it, wrapping: index 0 in a list of 4 becomes 3.
			if (_direction == 0)
			{
				descr = ver.PrevDescriptor;
				descIndex = vdescs.IndexOf(descr);

				// for ACW direction we take descriptors in CW dir
				descIndex -= 1;
				if (descIndex < 0)
					descIndex = cntfull - 1;
				jdescr = vdescs[descIndex] as T_CrossVertexDescriptor;
			}
			else
			{
				descr = ver.NextDescriptor;
				descIndex = vdescs.IndexOf(descr);

				descIndex -= 1;
				if (descIndex < 0)
					descIndex = cntfull - 1;
				jdescr = vdescs[descIndex] as T_CrossVertexDescriptor;
			}

			result = false;
			cnt = 0;
			// The arrival edge was just marked by collectPolygonCPart, so its own descriptor is
			// passed over when reached.
			do
			{
				// tracking in ACW dir
				// we need descriptors in ACW for std edges
				ver = jdescr.CorrespondingVertex;
				// A gdtNext descriptor means leaving along NextEdge forward (0); a gdtPrevious
				// descriptor means leaving along PrevEdge backward (1).
				if (jdescr.DescriptorType == T_DescriptorType.gdtNext)
				{
					i = 0; // traveling in admissible dir
					edge = ver.NextEdge;
				}
				else
				{
					i = 1;
					edge = ver.PrevEdge;
				}
				savedDir = i;
				
				// The candidate is taken only if edgeRule accepts it and asks for the same
				// direction the descriptor implies. Otherwise the edge would be walked against its
				// admissible direction.
				if (edge != null && edge.Marked == false && edgeRule(edge, ref i) && savedDir == i)
				{
					_direction = i;
					_vertex = ver;
					result = true;
					return result ;
				}
				// Steps to the next descriptor with wrap-around. After more than Count tries,
				// every descriptor has been checked and the method returns false.
				descIndex += 1;
				if (descIndex >= cntfull)
				{
					// if end - goto start
					descIndex = 0;
				}
				jdescr = vdescs[descIndex] as T_CrossVertexDescriptor;
				cnt += 1;
				// there is no admissible directions;
				if (cnt > vdescs.Count)
					return result ;
			} while ( !(result) );

			#endregion Actions
			#endregion Preconditions
			return result ;
		}

		/// <summary>
		///	Compute anti-clock_wise angle of descriptors.
		///	We use this angle to compare edges.
		///	When tracking we find a cross vertex, jump to another a cross descriptor
		///	and calculate 'justness'. It depends on edges angles did we jump to
		///	appropriate edge or not.
		/// </summary>
		internal void computeEdgesAngles( DRAROVEL_List _vdescriptors )
		{
			#region Preconditions

			#region **ChildHandled**

			int i, cntfull;
			T_CrossVertexDescriptor descr;
			T_Vertex ver, nextPrevVer;
			double v2x, v2y, angle;

			// Each descriptor gets the angle, in [0, 2π), of the vector from its vertex to the
			// neighbour along its edge: PrevVertex for gdtPrevious and NextVertex for gdtNext.
			cntfull = _vdescriptors.Count;
			for (i = 0; i <= cntfull - 1; i++)
			{
				descr = _vdescriptors[i] as T_CrossVertexDescriptor;
				ver = descr.CorrespondingVertex;
				if (descr.DescriptorType == T_DescriptorType.gdtPrevious)
				{
					nextPrevVer = ver.PrevVertex;
				}
				else
				{
					nextPrevVer = ver.NextVertex;
				}
				// Vertical edges get fixed angles: a neighbour above gives π/2 and one below gives
				// 3π/2. A coincident neighbour gives 0.
				if (nextPrevVer.WorkPoint2.X == ver.WorkPoint2.X)
				{
					// Prevent dividing by zero.
					// Check last known Y.
					if (ver.WorkPoint2.Y > nextPrevVer.WorkPoint2.Y)
						angle = 3 * Math.PI / 2;
					else if (ver.WorkPoint2.Y < nextPrevVer.WorkPoint2.Y)
						angle = Math.PI / 2;
					else {
						#region Actions

						angle = 0;

						#endregion Actions
					}

				}
				else {
					v2x = nextPrevVer.WorkPoint2.X - ver.WorkPoint2.X;
					v2y = nextPrevVer.WorkPoint2.Y - ver.WorkPoint2.Y;
					// Atan2 returns values in (-π, π], so negative angles are shifted by 2π.
					// Example: vector (-1,-1) gives -3π/4, stored as 5π/4.
					angle = Math.Atan2(v2y, v2x);
					if (angle < 0)
						angle+= (2 * Math.PI);
				}
				(_vdescriptors[i] as T_CrossVertexDescriptor).EdgeAngle = angle;
			}

			#endregion **ChildHandled**
			#endregion Preconditions
		}

		/// <summary>
		///	Link Edges to Vertices.
		/// Calculate EdgeSite for both regular and shared vertices.
		/// </summary>
		internal void createEdgesAndDfnSite( object _contour, object _nextcontour )
		{
			#region Preconditions

			#region Actions

			// Creates one T_Edge per consecutive vertex pair in every part of _contour and links
			// the edge with both vertices. Each edge is classified against _nextcontour as inside,
			// outside, or shared in the same (SD) or opposite (CD) direction.
			int i, j;
			bool preconditioned;
			T_EdgeSite edgesite;
			T_Vertex vtx, nxtvtx, tmpvtx;
			T_Edge edg;
			DRAROVEL_Point midpoint = new DRAROVEL_Point();
			// The edge list is shared by both calls, so it is created only on the first one, sized
			// for all vertices of both contours.
			if (listOfEdges == null)
			{
				listOfEdges = new DRAROVEL_List();
				listOfEdges.Capacity = (contour1 as T_Contour).Count + (contour2 as T_Contour).Count;
			}
			for (j = 0; j <= (_contour as T_Contour).PartsCount - 1; j++)
			{
				(_contour as T_Contour).Part = j;
				vtx = (_contour as T_Contour).PartVertices.VerticesList[0] as T_Vertex;
				nxtvtx = vtx.NextVertex;
				edgesite = T_EdgeSite.gesUndefined;
				for (i = 0; i <= (_contour as T_Contour).PartVertices.VerticesList.Count - 1; i++)
				{
					// Every 1000 vertices the busy event runs. Its Abort flag is copied to
					// doBreak, which stops this loop, the part loop and the caller.
					if (busyUsed == true && i % 1000 == 0) {
						#region Actions

						DRAROVEL_BusyEventArgs e_ = new DRAROVEL_BusyEventArgs( this.inProgress, this.fullProgress, this.doBreak );
						try {
							// if busy event is defined then call it
							FOnBusy( this, e_ );
						}
						finally {
							doBreak = e_.Abort;
							Object shadow_e_ = e_ ;
							__Global.FreeObject( ref shadow_e_ ) ;
							e_ = (DRAROVEL_BusyEventArgs)shadow_e_ ;
						}
						if (this.doBreak == true)
							break;

						#endregion Actions
					}
					// The first pair comes from the initialisation before the loop; later pairs
					// advance by one vertex.
					if (i > 0)
					{
						vtx = nxtvtx;
						// control stop for case polygon of zero-length edge [x, y-abc]
						nxtvtx = vtx.NextVertex;
						// A vertex linked to itself has no outgoing edge, so the part ends here.
						if ((Object)nxtvtx == vtx)
							break;
					}
					edg = new T_Edge();
					listOfEdges.Add(edg);

					// set relation vertex-to-edge and edge-to-vertex
					edg.PrevVertex = vtx;
					edg.NextVertex = nxtvtx;
					vtx.NextEdge = edg;
					nxtvtx.PrevEdge = edg;


					// Sites set earlier are kept, including twin sites written in advance while
					// the other contour was processed.
					if (vtx.NextEdgeSite == T_EdgeSite.gesUndefined)
					{
						preconditioned = false;
						// Between two cross vertices the edge may lie on the other contour. If the
						// twin of nxtvtx is preceded there by a vertex shared with vtx, both edges
						// run the same way (SD); if it is followed by one, they run opposite ways
						// (CD).
						if (vtx.IsCrossVertex && nxtvtx.IsCrossVertex)
						{
							// if edges are shared edges then SharedSD
							if (isSharedVertex(nxtvtx.CommonVertex.PrevVertex, vtx))
							{
								vtx.NextEdgeSite = T_EdgeSite.gesSharedSD;
								nxtvtx.PrevEdgeSite = T_EdgeSite.gesSharedSD;
								tmpvtx = vtx.CommonVertex;

								// find common SD site
								while ((Object)tmpvtx.Owner == (Object)vtx.Owner) {
									tmpvtx = tmpvtx.CommonVertex;
								}			// while

								// set corresponding EdgesSite
								tmpvtx.NextEdgeSite = T_EdgeSite.gesSharedSD;
								tmpvtx.NextVertex.PrevEdgeSite = T_EdgeSite.gesSharedSD;
								preconditioned = true;
							}
							else if (isSharedVertex(nxtvtx.CommonVertex.NextVertex, vtx))
							{
								vtx.NextEdgeSite = T_EdgeSite.gesSharedCD;
								nxtvtx.PrevEdgeSite = T_EdgeSite.gesSharedCD;
								tmpvtx = vtx.CommonVertex;

								// find common CD site
								while ((Object)tmpvtx.Owner == (Object)vtx.Owner) {
									tmpvtx = tmpvtx.CommonVertex;
								}		 // while

								// set corresponding EdgesSite
								tmpvtx.PrevEdgeSite = T_EdgeSite.gesSharedCD;
								tmpvtx.PrevVertex.NextEdgeSite = T_EdgeSite.gesSharedCD;
								preconditioned = true;
							}
						}

						if (preconditioned == false)
						{
							// if is incomm edge with this is set else calc site
							if (vtx.IsCrossVertex == false && vtx.PrevEdgeSite != T_EdgeSite.gesUndefined)
								edgesite = vtx.PrevEdgeSite;
							else
							{
								// find a MidPoint of two vertices
								if (nxtvtx.CommonVertex == null)
								{
									tmpvtx = nxtvtx.NextVertex;
									if (tmpvtx.CommonVertex == null)
										midpoint = tmpvtx.WorkPoint2;
									else
										midpoint = nxtvtx.WorkPoint2;
								}
								else
								{
									// both are cross vertexes
									if (!(vtx.IsCrossVertex))
										midpoint = vtx.WorkPoint2;
									else
									{
										if (!(nxtvtx.IsCrossVertex))
											midpoint = nxtvtx.WorkPoint2;
										else
										{
											midpoint.X = (vtx.WorkPoint2.X + nxtvtx.WorkPoint2.X) / 2;
											midpoint.Y = (vtx.WorkPoint2.Y + nxtvtx.WorkPoint2.Y) / 2;
										}
									}
								}

								// If the test point lies on the other contour's boundary, it
								// cannot decide the side, so nxtvtx's position is tested instead,
								// and the sites are written here.
								if ( (_nextcontour as T_Contour).IsPointOnContour(midpoint) && nxtvtx.CommonVertex == null)
								{
									// point is on contours boundary
									if ((_nextcontour as T_Contour).IsPointInsideContour(nxtvtx.WorkPoint2) == true)
									{
										edgesite = T_EdgeSite.gesInside;
										vtx.NextEdgeSite = edgesite;
										nxtvtx.PrevEdgeSite = edgesite;
									}
									else
									{
										edgesite = T_EdgeSite.gesOutside;
										vtx.NextEdgeSite = edgesite;
										nxtvtx.PrevEdgeSite = edgesite;
									}
									preconditioned = true;
								}

								if (preconditioned == false)
								{
									// determine the side edge is;
									if ((_nextcontour as T_Contour).IsPointInsideContour(midpoint) == true)
										edgesite = T_EdgeSite.gesInside;
									else
										edgesite = T_EdgeSite.gesOutside;
								}
							}

							if (preconditioned == false)
							{
								vtx.NextEdgeSite = edgesite;
								nxtvtx.PrevEdgeSite = edgesite;
							}
						}
					}
					// The edge takes the site just stored on its start vertex.
					edg.Site = vtx.NextEdgeSite;

					// for shared edges set CommonEdge
					if (vtx.CommonVertex != null)
					{
						if (edg.Site == T_EdgeSite.gesSharedSD)
						{
							tmpvtx = findSharedSDVertex(vtx);
							if (tmpvtx != null)
							{
								tmpvtx.NextEdge.CommonEdge = edg;
								edg.CommonEdge = tmpvtx.NextEdge;
							}

						}
						else if (edg.Site == T_EdgeSite.gesSharedCD)
						{
							tmpvtx = findSharedCDVertex(vtx);
							if (tmpvtx != null)
							{
								tmpvtx.PrevEdge.CommonEdge = edg;
								edg.CommonEdge = tmpvtx.PrevEdge;
							}

						}
					}
				}
				if (doBreak == true)
					break;
			}

			#endregion Actions
			#endregion Preconditions
		}


		/// <summary>
		///	Free CrossVertexDescriptors;
		/// </summary>
		internal void freeDescriptors( DRAROVEL_List _vdescriptors )
		{
			#region Actions

			// Each descriptor is freed, last to first, and then the list itself is freed.
			for (int i = _vdescriptors.Count - 1; i >= 0; i--)
			{
				T_CrossVertexDescriptor descr = _vdescriptors[i] as T_CrossVertexDescriptor;
				Object shadow_descr = descr ;
				__Global.FreeObject( ref shadow_descr ) ;
				descr = (T_CrossVertexDescriptor)shadow_descr ;
			}
			__Global.FreeObjectNotNil( _vdescriptors ) ;

			#endregion Actions
		}

		/// <summary>
		///	Do some specific preparations that are required for the topology "combine"
		///	function of two polygons.
		/// </summary>
		internal DRAROVEL_Shape combinePolygons( DRAROVEL_ShapePolygon _shpA,
		                                     DRAROVEL_ShapePolygon _shpB,
		                                     DRAROVEL_TopologyCombineType _operation
		)		
		{
			#region Preconditions

			DRAROVEL_Shape result = default(DRAROVEL_Shape);

			#region Actions

			T_Contour cmn;
			Object toFree;
			result = null;

			#region Test special cases
			// Test for empty polygons which would cause Topology error
			if(_shpA.GetPartSize(0) < 3){
				if(_operation == DRAROVEL_TopologyCombineType.gisTopologyCombineTypeUpdateA){
					result = _shpB.CreateCopy() as DRAROVEL_ShapePolygon ;
				}
				return result;
			}
			if(_shpB.GetPartSize(0) < 3){
				if(_operation != DRAROVEL_TopologyCombineType.gisTopologyCombineTypeIntersection){
					result = _shpA.CreateCopy() as DRAROVEL_ShapePolygon ;
				}
				return result;
			}
			#endregion

			pshape1 = _shpA;
			pshape2 = _shpB;

			computeTolerance();
			contour1 = (object)new T_Contour(false, _shpA, this);
			if ((contour1 as T_Contour).Count == 0)
			{
				toFree = contour1;
				__Global.FreeObject( ref toFree ) ;
				contour1 = toFree;
				if (_operation == DRAROVEL_TopologyCombineType.gisTopologyCombineTypeUpdateA)
				{
					result = _shpB.CreateCopy() as DRAROVEL_ShapePolygon;
				}
				return result;
			}
			contour2 = (object)new T_Contour(false, _shpB, this);
			if ((contour2 as T_Contour).Count == 0)
			{
				toFree = contour1;
				__Global.FreeObject( ref toFree ) ;
				contour1 = toFree;
				toFree = contour2;
				__Global.FreeObject( ref toFree ) ;
				contour2 = toFree;
				if (_operation != DRAROVEL_TopologyCombineType.gisTopologyCombineTypeIntersection)
				{
					result = _shpA.CreateCopy() as DRAROVEL_ShapePolygon;
				}
				return result;
			}

			// temporary T_contour created in procedure CombineCPolygons;
			// we get cmn_contour which must be translated to shape
			cmn = combineCPolygons((contour1 as T_Contour), (contour2 as T_Contour), _operation) as T_Contour;
			toFree = contour2;
			__Global.FreeObject( ref toFree ) ;
			contour2 = toFree;
			toFree = contour1;
			__Global.FreeObject( ref toFree ) ;
			contour1 = toFree;
			if (cmn != null)
			{
				if (cmn.Count > 0)
				{
					// Holes are assigned before writing, and the new polygon takes A's layer and
					// dimension. It is locked at A's lock level when that is at least record
					// level, otherwise at extent level.
					cmn.setHolesEx(this);
					result = new DRAROVEL_ShapePolygon(null, (DRAROVEL_Bytes)null, false, 0,
					                               _shpA.Layer, _shpA.Dimension);
					if (_shpA.LockLevel >= DRAROVEL_Lock.gisLockRecord)
						result.Lock(_shpA.LockLevel);
					else
						result.Lock(DRAROVEL_Lock.gisLockExtent);
					cmn.Write2Shape(ref result);
					result.IsFixed = true;
					result.Unlock();
				}
				toFree = cmn;
				__Global.FreeObject( ref toFree ) ;
				cmn = (T_Contour)toFree;
			}

			#endregion Actions
			#endregion Preconditions
			return result ;
		}

		/// <summary>
		/// Runs the combination on the given contours. It swaps them into contour1 and contour2
		/// because the helpers read those fields, and restores the previous values on every exit.
		/// It returns a T_Contour with the traced parts, or the freed reference when no part
		/// survives.
		/// </summary>
		internal Object combineCPolygons( Object _contourA, Object _contourB, DRAROVEL_TopologyCombineType _operation)
		{
			#region Preconditions

			Object result = default(Object);

			#region Actions

			T_ContourPart cpart;
			int edgeindex;
			Object tmp_cnt1, tmp_cnt2;
			T_Edge tmpe;

			edgeindex = 0;
			tmp_cnt1 = contour1;
			tmp_cnt2 = contour2;
			contour1 = _contourA;
			contour2 = _contourB;

			result = null;

			// two phases --> first: preparing ContourA
			fixCrossVertices();
			// check if terminated
			if (doBreak == true) {
				contour1 = tmp_cnt1;
				contour2 = tmp_cnt2;
				return result;
			}
			// Edges must exist for both contours before any descriptor or tracing step. An abort
			// at any point frees the edges built so far.
			createEdgesAndDfnSite(contour1, contour2);
			// check if terminated
			if (doBreak == true) {
				freeListOfEdges();
				contour1 = tmp_cnt1;
				contour2 = tmp_cnt2;
				return result;
			}
			createEdgesAndDfnSite(contour2, contour1);
			// check if terminated
			if (doBreak == true) {
				#region Actions

				freeListOfEdges();
				contour1 = tmp_cnt1;
				contour2 = tmp_cnt2;
				return result;

				#endregion Actions
			}

			result = new T_Contour();
			// edgeRule reads combineType, so it is set before tracing starts.
			combineType = _operation;
			listOfVdescriptors = new DRAROVEL_List();

			addCrossVrtxDesc(contour1);
			addCrossVrtxDesc(contour2);


			int i ;
			// calculate edges angles (admissibility)
			for (i = 0; i <= listOfVdescriptors.Count - 1; i++)
			{
				// Angles are computed first and then each descriptor list is sorted by them,
				// giving jumpAccordingToDesc its angular order.
				computeEdgesAngles(listOfVdescriptors[i] as DRAROVEL_List);
			}				// for i

			// sorting
			for (i = 0; i <= listOfVdescriptors.Count - 1; i++)
			{
				(listOfVdescriptors[i] as DRAROVEL_List).Sort(new TListSortCompare(__Global.AnglesVerticesCompare));
			}

			// commonContour holds both contours joined for the duration of the tracing and is
			// cleared and freed afterwards.
			commonContour = (contour1 as T_Contour).JoinContour(contour2 as T_Contour);

			// third phase
			// create new custom boundary
			cpart = new T_ContourPart();
			// Every unmarked edge accepted by edgeRule starts a new walk from its start vertex in
			// the chosen direction. Edges consumed by earlier walks are skipped, so each edge is
			// emitted at most once.
			for (i = 0; i <= listOfEdges.Count - 1; i++)
			{
				tmpe = listOfEdges[i] as T_Edge;
				if (tmpe.Marked)
					continue;
				if (edgeRule(tmpe, ref edgeindex))
				{
					if (edgeindex == 0)
						collectPolygonCPart(tmpe.PrevVertex, edgeindex, cpart);
					else
						collectPolygonCPart(tmpe.NextVertex, edgeindex, cpart);
				}
				// A walk becomes a part only with at least 3 vertices and an absolute doubled area
				// above FTolerance. Otherwise the part is cleared and reused for the next walk.
				if (cpart.VerticesList.Count >= 3)
				{
					if (LorlaRel.RTL.__Global.Abs(cpart.SignedArea2) > FTolerance)
					{
						// add contourpart to first  contour
						if ((result as T_Contour).PartsCount == 0)
						{
							(result as T_Contour).FExtent = cpart.Extent;
						}
						else
						{
							// The result extent starts as the first part's extent and grows to
							// cover each later part.
							T_Contour resultContour = result as T_Contour;

							// update extents
							if (resultContour.FExtent.XMin > cpart.Extent.XMin)
								resultContour.FExtent.XMin = cpart.Extent.XMin;
							if (resultContour.FExtent.XMax < cpart.Extent.XMax)
								resultContour.FExtent.XMax = cpart.Extent.XMax;
							if (resultContour.FExtent.YMin > cpart.Extent.YMin)
								resultContour.FExtent.YMin = cpart.Extent.YMin;
							if (resultContour.FExtent.YMax < cpart.Extent.YMax)
								resultContour.FExtent.YMax = cpart.Extent.YMax;
						}
						cpart.SetOwner(result as T_Contour);
						(result as T_Contour).AddPart(cpart);

						// create a new part
						cpart = new T_ContourPart();
					}
					else
					{
						cpart.Clear();
					}
				}
				else
					cpart.Clear();
			}

			// The descriptors exist only for tracing and are freed with their lists once all walks
			// are done.
			for (i = listOfVdescriptors.Count - 1; i >= 0; i--)
			{
				vdescriptors = listOfVdescriptors[i] as DRAROVEL_List;
				freeDescriptors(vdescriptors);
			}

			Object toFree = listOfVdescriptors;
			__Global.FreeObject( ref toFree ) ;
			listOfVdescriptors = (DRAROVEL_List)toFree;

			(commonContour as T_Contour).Clear();
			toFree = commonContour;
			__Global.FreeObject( ref toFree ) ;
			commonContour = toFree;

			// The leftover part is freed only when it is empty.
			if (cpart.VerticesList.Count == 0)
			{
				toFree = cpart;
				__Global.FreeObject( ref toFree ) ;
				cpart = (T_ContourPart)toFree;
			}

			freeListOfEdges();
			// With no parts the result is released. Otherwise the result is marked closed, takes
			// contour1's grid steps, and has its parts sorted by PartsAreasCompare.
			if ((result as T_Contour).FPartsCount == 0)
			{
				toFree = result;
				__Global.FreeObject( ref toFree ) ;
				result = toFree;
			}
			else
			{
				(result as T_Contour).isClosed = true;
				(result as T_Contour).gridStep = (contour1 as T_Contour).gridStep;
				(result as T_Contour).gridStep005 = (contour1 as T_Contour).gridStep005;
				(result as T_Contour).listOfParts.Sort(new TListSortCompare(__Global.PartsAreasCompare));

				if (checkCombine) {
					(result as T_Contour).checkAllVertices();
				}
			}


			contour1 = tmp_cnt1;
			contour2 = tmp_cnt2;

			#endregion Actions
			#endregion Preconditions
			return result ;
		}

		/// <summary>
		///	Do pre-processing for combining a line with a polygon.
		/// </summary>
		internal DRAROVEL_Shape combineArcPolygon(DRAROVEL_ShapeArc _shpA,
		                                      DRAROVEL_ShapePolygon _shpB,
		                                      DRAROVEL_TopologyCombineType _operation
		)
		{
			#region Preconditions

			DRAROVEL_Shape result = default(DRAROVEL_Shape);

			#region Actions

			int i, partListInitialized;
			bool collect;
			T_Edge tmpedge;

			// A polygon with fewer than 3 points in its first part removes nothing. Difference
			// returns the line's parts copied into a new arc with no layer; intersection returns
			// null.
			if (_shpB.GetPartSize(0) < 3)
			{
				if (_operation == DRAROVEL_TopologyCombineType.gisTopologyCombineTypeDifference)
				{
					DRAROVEL_ShapeArc forCopy = new DRAROVEL_ShapeArc(null, (DRAROVEL_Bytes)null, false, 0,
					                                          null, _shpA.Dimension);
					forCopy.Lock(DRAROVEL_Lock.gisLockExtent);
					copyShapeParts(_shpA, forCopy);
					forCopy.Unlock();
					result = forCopy;
				}
				else {
					result = null;
				}
				return result;
			}
			pshape1 = _shpA;
			pshape2 = _shpB;

			computeTolerance();
			// The true flag builds the arc's contour. An empty one gives null, and an empty
			// polygon contour gives a copy of the line for difference and null otherwise.
			contour1 = (object)new T_Contour(true, pshape1, this);
			if ((contour1 as T_Contour).Count == 0)
			{
				Object toFree = contour1;
				__Global.FreeObject( ref toFree ) ;
				contour1 = toFree;
				result = null;
				return result ;
			}
			contour2 = (object)new T_Contour(false, _shpB, this);
			if ((contour2 as T_Contour).Count == 0)
			{
				Object toFree = contour1;
				__Global.FreeObject( ref toFree ) ;
				contour1 = toFree;
				toFree = contour2;
				__Global.FreeObject( ref toFree ) ;
				contour2 = toFree;
				if (_operation == DRAROVEL_TopologyCombineType.gisTopologyCombineTypeDifference)
				{
					result = _shpA.CreateCopy() as DRAROVEL_ShapeArc;
				}
				else {
					result = null;
				}
				return result;
			}

			result = new DRAROVEL_ShapeArc(null, (DRAROVEL_Bytes)null, false, 0,
			                           _shpA.Layer, _shpA.Dimension);
			if (_shpA.LockLevel >= DRAROVEL_Lock.gisLockRecord)
				result.Lock(_shpA.LockLevel);
			else
				result.Lock(DRAROVEL_Lock.gisLockExtent);
			// Lines need no descriptors or tracing: after classification, each edge is simply kept
			// or dropped.
			combineType = _operation;
			fixCrossVertices();
			createEdgesAndDfnSite(contour1, contour2);

			partListInitialized = 0;

			// write results (collect edges)
			for (i = 0; i <= listOfEdges.Count - 1; i++)
			{
				tmpedge = listOfEdges[i] as T_Edge;
				// Intersection keeps edges inside or shared, that is anything not outside.
				// Difference keeps only outside edges. Other operations keep nothing, so the
				// result stays empty and is released.
				switch (_operation) {
					case DRAROVEL_TopologyCombineType.gisTopologyCombineTypeIntersection :
						collect = tmpedge.Site != T_EdgeSite.gesOutside;
						break ;
					case DRAROVEL_TopologyCombineType.gisTopologyCombineTypeDifference :
						collect = tmpedge.Site == T_EdgeSite.gesOutside;
						break ;
					default :
						collect = false;
						break ;

				}
				// Consecutive kept edges extend one part. A dropped edge, or the end of a source
				// part (a vertex linked to itself), makes the next kept edge start a new part.
				// Example for difference with sites O,O,I,O: part one gets v0,v1,v2 and part two
				// gets v3,v4.
				if (collect)
				{
					// write as new arc and new part only if required
					if (partListInitialized == 0)
					{
						result.AddPart();
						result.AddPoint(tmpedge.PrevVertex.NativePoint2);
						partListInitialized = 1;
					}
					result.AddPoint(tmpedge.NextVertex.NativePoint2);
					if ((Object)tmpedge.NextVertex.NextVertex == tmpedge.NextVertex) {
						partListInitialized = 0;
					}
				}
				else
				{
					partListInitialized = 0;
				}
			}

			Object freeContour1 = contour1;
			__Global.FreeObject( ref freeContour1 ) ;
			contour1 = freeContour1;

			Object freeContour2 = contour2;
			__Global.FreeObject( ref freeContour2 ) ;
			contour2 = freeContour2;

			int j ;
			// Edges are freed last to first, then the list, because no descriptor pass runs here.
			for (j = listOfEdges.Count - 1; j >= 0; j--)
			{
				tmpedge = listOfEdges[j] as T_Edge;
				Object freeEdge = tmpedge;
				__Global.FreeObject( ref freeEdge ) ;
				tmpedge = (T_Edge)freeEdge;
			}

			Object freeEdgeList = listOfEdges;
			__Global.FreeObject( ref freeEdgeList ) ;
			listOfEdges = (DRAROVEL_List)freeEdgeList;

			// free result if cpolygon is empty
			if (result.IsEmpty)
			{
				Object freeResult = result;
				__Global.FreeObject( ref freeResult ) ;
				result = (DRAROVEL_Shape)freeResult;
			}
			else
			{
				result.Unlock();
			}

			#endregion Actions
			#endregion Preconditions
			return result ;
		}
	}
}
