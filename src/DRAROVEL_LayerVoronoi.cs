/*
 * Builds a layer of Voronoi polygons from the points of another vector layer. ImportLayer has the
 * shared T_Triangulation dataset prepare its edge structures without triangulating. It collects
 * the usable edges into edgesLst, links pairs of endpoint-less edges through added sites, and then
 * calls doVoronoi. doVoronoi takes each edge once for each region it borders through nextEdge and
 * walks around that region's cell with leftRight and nextSite. adjustSegment and fillEdge turn the
 * gathered edges into vertices, and open cells are closed along the voronoiExtent rectangle; each
 * cell becomes one polygon carrying its source point's attributes. The edge counters runs and
 * rused, together with nextEdgeIndex, are the state these methods share.
 */
using System;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Runtime.InteropServices;
using System.Security;

using static LorlaRel.RTL.__Global;

namespace LorlaRel.NDK
{
		 #region DRAROVEL_LayerVoronoi

		/// <summary>
		/// Holds its triangulation as an untyped object, so each use casts it back with "as
		/// T_Triangulation"; it is created only in the constructor and released only in doDestroy.
		/// </summary>
		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
		public class DRAROVEL_LayerVoronoi: DRAROVEL_LayerVector
		{

				#region private
					 /// <summary>
					 /// Created once in the constructor, so every call to ImportLayer on this layer
					 /// works on the same instance.
					 /// </summary>
					 private object dataset ;
					 #region procedure doVoronoi()
						 /// <summary>
						 /// Needs ImportLayer to have filled edgesLst first. Each pass of the outer
						 /// loop builds one cell polygon for the region chosen as start, and the
						 /// loop ends when nextEdge finds no edge with a side still unused.
						 /// </summary>
						 private void doVoronoi()
						 {
								 T_VoroEdge      edge ;
								 T_VoroEdge      firstEdge ;
								 T_VoroSite      site ;
								 T_VoroSite      start ;
								 T_VoroSite      final ;
								 Int32           sourceId ;
								 Int32           j ;
								 DRAROVEL_Point3D    pL = new DRAROVEL_Point3D(), pR = new DRAROVEL_Point3D();
								 bool            horCut ;
								 bool            horCut_yLst ;
								 bool            horCut_yEnd ;
								 bool            segment ;
								 DRAROVEL_List       fst_part ;
								 DRAROVEL_List       sec_part ;
								 DRAROVEL_List       vrtxLst ;
								 DRAROVEL_ShapePolygon polygon ;
								 bool             lastCut = false;

								 // Copies the base layer's structure so that CopyFields below has
								 // matching fields to fill; each extra field is added only when
								 // FindField does not already find it.
								 ImportStructure((dataset as T_Triangulation).baseLayer);

								 if ( FieldInfo( FindField( "FRAG_CNT" ) ) == null  )
									AddField( "FRAG_CNT", DRAROVEL_FieldType.gisFieldTypeNumber, 10, 0 );

								 if ( FieldInfo( FindField( "EDGE_LINE" ) ) == null  )
									AddField( "EDGE_LINE", DRAROVEL_FieldType.gisFieldTypeNumber, 10, 0 );

								 if ( FieldInfo( FindField( "CENTROID_X" ) ) == null  )
									AddField( "CENTROID_X", DRAROVEL_FieldType.gisFieldTypeFloat, 0, 0 );

								 if ( FieldInfo( FindField( "CENTROID_Y" ) ) == null  )
									AddField( "CENTROID_Y", DRAROVEL_FieldType.gisFieldTypeFloat, 0, 0 );

								 fst_part= new DRAROVEL_List();
								 sec_part = new DRAROVEL_List();
								 vrtxLst = new DRAROVEL_List();
								 // Restarts the forward scan of nextEdge at the first edge.
								 nextEdgeIndex = 0 ;
								 polygon = null;

								 // Collapses near-zero edges first; nextEdge applies the same
								 // length test, so such edges are never picked to start a cell.
								 adjustLines();

								 while ( true )
								 {
										 // True only on the first pass; later passes reuse the
										 // same polygon after Reset at the end of the loop.
										 if ( polygon == null )
										 {
												 polygon = new DRAROVEL_ShapePolygon(
															 null,
															 null,
															 false,-1,
															 this, (dataset as T_Triangulation).dimension) ;
												 polygon.Lock( DRAROVEL_Lock.gisLockExtent ) ;
												 polygon.AddPart() ;

												 // With no edges there is one site, so its cell is
												 // the whole voronoiExtent: the corners are added as
												 // (XMax,YMax), (XMax,YMin), (XMin,YMin),
												 // (XMin,YMax), and the loop ends at once.
												 if ( (dataset as T_Triangulation).edgesLst.Count == 0 )
												 {
														sourceId = (dataset as T_Triangulation).sitesArray[0].src_id ;
														pL = (dataset as T_Triangulation).baseLayer.GetShape( sourceId ).GetPoint3D(0,0) ;

														polygon.CopyFields( (dataset as T_Triangulation).baseLayer.GetShape(sourceId) );
														polygon.SetField( "EDGE_LINE", sourceId );
														polygon.SetField( "CENTROID_X", pL.X );
														polygon.SetField( "CENTROID_Y", pL.Y );

														pL.X = (dataset as T_Triangulation).voronoiExtent.XMax ;
														pL.Y = (dataset as T_Triangulation).voronoiExtent.YMax ;
														polygon.AddPoint3D(pL);
														pL.Y = (dataset as T_Triangulation).voronoiExtent.YMin ;
														polygon.AddPoint3D(pL);
														pL.X = (dataset as T_Triangulation).voronoiExtent.XMin ;
														polygon.AddPoint3D(pL);
														pL.Y = (dataset as T_Triangulation).voronoiExtent.YMax ;
														polygon.AddPoint3D(pL);

														polygon.Unlock();
														polygon.AddToLayer();
														break;
												 }
										 }

										 // Null means no edge is left that is inside the extent,
										 // long enough and still short of two uses.
										 edge = nextEdge() ;
										 if ( edge == null )
												break ;
										 firstEdge = edge;

										 // nextEdge has already counted this use, so runs of 1
										 // means the first cell built from this edge. rused
										 // records which region has used the edge: true for
										 // reg[1], false for reg[0]; leftRight keeps the same
										 // meaning.
										 if ( edge.runs == 1 )
										 {
												 horCut = false;
												 if ( edge.IsOnLeft(edge.reg[0].coord) )
												 {
														start = edge.reg[1] ;
														edge.rused = true ;
												 }
												 else
												 {
														start = edge.reg[0] ;
														edge.rused = false ;
												 }
										 }
										 else
										 {
												 // Second visit: take the region the first visit did
												 // not use, and set the walk direction by the side of
												 // the edge that region lies on.
												 if ( edge.rused )
													start = edge.reg[0] ;
												 else
													start = edge.reg[1] ;

												 if ( edge.IsOnLeft(start.coord) )
														horCut = true ;
												 else
														horCut = false ;
										 }

										 // horCut sets the walk direction: the walk leaves from
										 // one endpoint site and must come back to the other,
										 // final, for the cell to close; segment starts as whether
										 // final's end was clipped.
										 if ( horCut == true )
										 {
												 final  = edge.ep[1] ;
												 segment = edge.endcut[1] ;
												 site   = edge.ep[0] ;
										 }
										 else
										 {
												 final   = edge.ep[0] ;
												 segment = edge.endcut[0] ;
												 site    = edge.ep[1] ;
										 }

										 fst_part.Add( edge ) ;

										 // Keeps the starting direction for adjustSegment and for
										 // the reverse walk, since leftRight overwrites horCut.
										 horCut_yLst = horCut;
										 horCut_yEnd = horCut;

										 // A null site after nextSite means the new edge has no
										 // endpoint on that side, so the cell is open and segment
										 // is set. Reaching final means the ring is closed, and a
										 // null edge from leftRight also ends the walk.
										 while ( site != null )
										 {
												 edge = leftRight(ref site, edge, start, ref horCut) ;
												 if ( edge == null )
														break ;
												 fst_part.Add( edge ) ;

												 nextSite(horCut, edge, ref site);
													if ( site == null )
													{
														segment = true  ;
														break ;
													}
													else if ( site == final )
														break ;
										 }

										 // Closed ring: fst_part already runs in order from the
										 // first edge.
										 if ( site == final )
										 {
												 adjustSegment( fst_part, horCut_yLst, ref pL, ref pR, start, polygon, ref lastCut );
										 }
										 else
										 {
												 // work in second part of segment
												 site = final ;
												 // Open cell: the walk restarts from final in the
												 // other direction, so the edges on both sides of the
												 // first edge are found.
												 edge  = firstEdge ;
												 horCut = !horCut_yLst;
												 while ( site != null )
												 {
														 edge = leftRight(ref site, edge, start, ref horCut) ;
														 if ( edge == null )
																break ;

														 horCut_yEnd = horCut;

														 sec_part.Add( edge ) ;

														 nextSite(horCut, edge, ref site);
														 if ( site == null )
																break ;
												 }

												 // sec_part is reversed and put before fst_part, so
												 // the list runs from the far end of the second walk,
												 // through the first edge, to the end of the first
												 // walk. For example, sec_part [c,d] and fst_part
												 // [a,b] give [d,c,a,b].
												 for ( j = sec_part.Count - 1; j >= 0; j--)
														vrtxLst.Add( sec_part[j] ) ;

												 for ( j = 0; j < fst_part.Count; j++)
														vrtxLst.Add( fst_part[j] ) ;


												 // The direction passed must fit vrtxLst[0]. When the
												 // second walk found edges, its last edge now comes
												 // first and is traversed against horCut_yEnd;
												 // otherwise the list starts at the first edge with
												 // its original direction.
												 if ( sec_part.Count > 0 )
														horCut = !horCut_yEnd;
												 else
														horCut = horCut_yLst;

												 adjustSegment( vrtxLst, horCut, ref pL, ref pR, start, polygon, ref lastCut );

												 // Marks the cell as open whatever the walks set, so
												 // the extent border is added below.
												 segment = true  ;
												 sec_part.Clear();
												 vrtxLst.Clear();
										 }

										 // Closes an open cell along the extent. pR, the end
										 // vertex from adjustSegment, moves corner by corner (left
										 // side to top, top to right, right to bottom, bottom to
										 // left) until it lies on the same border side as pL.
										 // Example with extent 0..10, pL (10,3) and pR (0,7): pR
										 // becomes (0,10), then (10,10), which shares X = xMax
										 // with pL, so the loop stops.
										 if ( segment == true )
										 {
												 double xMin = (dataset as T_Triangulation).voronoiExtent.XMin;
												 double xMax = (dataset as T_Triangulation).voronoiExtent.XMax;
												 double yMin = (dataset as T_Triangulation).voronoiExtent.YMin;
												 double yMax = (dataset as T_Triangulation).voronoiExtent.YMax;
												 while ( ( (pL.X != pR.X) || ( (pL.X != xMin) && (pL.X != xMax) ) ) &&
																 ( (pL.Y != pR.Y) || ( (pL.Y != yMin) && (pL.Y != yMax) ) )
														 )
												 {
														 if ( pR.X == xMin )
														 {
																if ( pR.Y != yMax )
																	pR.Y = yMax ;
																else
																	pR.X = xMax ;
														 }
														 else if ( pR.X == xMax )
														 {
																if ( pR.Y != yMin )
																	pR.Y = yMin ;
																else
																	pR.X = xMin ;
														 }
														 else if ( pR.Y == yMin )
														 {
																if ( pR.X != xMin )
																	pR.X = xMin ;
																else
																	pR.Y = yMax ;
														 }
														 else if ( pR.Y == yMax )
														 {
																if ( pR.X != xMax )
																	pR.X = xMax ;
																else
																	pR.Y = yMin ;
														 }
														 polygon.AddPoint3D( pR );
												 }
										 }

										 // fst_part is emptied on every pass, while sec_part and
										 // vrtxLst are emptied only in the open-cell branch that
										 // fills them.
										 fst_part.Clear() ;

										 // Each cell takes the attributes of the source shape of
										 // start, the site it surrounds, plus that shape's id and
										 // the site's coordinates as its centroid.
										 polygon.CopyFields( (dataset as T_Triangulation).baseLayer.GetShape(start.src_id) );
										 polygon.SetField( "EDGE_LINE", start.src_id );
										 polygon.SetField( "CENTROID_X", start.coord.X );
										 polygon.SetField( "CENTROID_Y", start.coord.Y );
										 polygon.Unlock();
										 polygon.AddToLayer();

										 // The same polygon object is reset and relocked for the
										 // next cell; the one left over after the loop is freed
										 // below.
										 polygon.Reset() ;
										 polygon.Lock( DRAROVEL_Lock.gisLockExtent ) ;
										 polygon.AddPart();
								 }

								 // FreeObject takes a ref object, so each local is handed over
								 // through obj.
								 object obj = polygon ;
								 __Global.FreeObject( ref obj ) ;
								 obj = vrtxLst ;
								 __Global.FreeObject( ref obj ) ;
								 obj = sec_part ;
								 __Global.FreeObject( ref obj ) ;
								 obj = fst_part ;
								 __Global.FreeObject( ref obj ) ;
						 }
					 #endregion doVoronoi

					 #region internal override procedure doDestroy
						 /// <summary>
						 /// Releases the triangulation before the base layer's own teardown.
						 /// </summary>
						 protected override void doDestroy()
						 {
							 __Global.FreeObjectNotNil( dataset as T_Triangulation ) ;

							 base.doDestroy();
						 }
					 #endregion doDestroy

				#endregion private

				#region internal
					 #region ctor
						 /// <summary>
						 /// The dimension starts as unknown; every polygon built in doVoronoi takes
						 /// its dimension from this value.
						 /// </summary>
						 public DRAROVEL_LayerVoronoi()
						 {
							 dataset  = new T_Triangulation() ;
							 (dataset  as T_Triangulation).dimension = DRAROVEL_DimensionType.gisDimensionTypeUnknown;
						 }
					 #endregion ctor

					 #region public override procedure ImportLayer
						 /// <summary>
						 /// The points are not triangulated: prepareDataForImport builds the
						 /// structures the walk below reads. A null leftEnd means nothing was
						 /// built, and no polygons are made.
						 /// </summary>
						 public override void ImportLayer( DRAROVEL_LayerVector _layer      ,
																							 DRAROVEL_Extent      _extent     ,
																							 DRAROVEL_ShapeType   _type       ,
																							 String           _scope      ,
																							 Boolean          _truncated
																					 )
						 {
								 T_VoroHalfEdge  legLft ;
								 T_VoroEdge  legBack ;
								 T_VoroEdge  leg ;

								 (dataset as T_Triangulation).triangulate = false ;
								 (dataset as T_Triangulation).prepareDataForImport( _layer     ,
																																			_extent    ,
																																			_type      ,
																																			_scope     ,
																																			_truncated
							                                                ) ;
								 if ( (dataset as T_Triangulation).leftEnd == null )
										return ;

								 // Walks the half-edge list from leftEnd to rightEnd, reading each
								 // half-edge's edge; a half-edge with no edge ends the walk early.
								 legLft = (dataset as T_Triangulation).leftEnd.ELright ;

								 legBack = null;
								 while ( true )
								 {
										 leg = legLft.ELedge ;
										 if ( leg == null )
                        break ;

										 // Several half-edges can lead to one edge, so rused marks
										 // it as taken here. doVoronoi sets rused again on every
										 // first visit before it reads it.
										 if ( !leg.rused )
										 {
                        leg.rused = true ;
                        // An edge is kept when it has at least one region, or when it would be the
                        // first entry of edgesLst.
                        if ( ( ( leg.reg[0] != null ) || ( leg.reg[1] != null ) ) ||
                             ( (dataset as T_Triangulation).edgesLst.Count == 0 )
                             )
                        {
                           (dataset as T_Triangulation).cutEdge( leg ) ;
                           if ( !leg.outofext )
                           {
															// outofext is read only after cutEdge has run. Edges
															// with neither endpoint set are chained in order:
															// each one shares an added site, kept in sitesLst,
															// with the previous one, so leftRight and nextSite
															// can step between them. The site goes into ep[0] of
															// both edges when the previous edge's ep[0] is still
															// free, and into ep[1] of both otherwise.
															if ( ( leg.ep[0] == null ) && ( leg.ep[1] == null ) )
															{
																 if ( legBack != null )
																 {
																		 T_VoroSite site = new T_VoroSite();
																		 (dataset as T_Triangulation).sitesLst.Add(site);

																		 site.neighbors[0] = legBack;
																		 site.neighbors[1] = leg;

																		 if ( legBack.ep[0] == null )
																		 {
																				 leg.ep[0] = site;
																				 legBack.ep[0] = site;
																		 }
																		 else
																		 {
																				 legBack.ep[1] = site;
																				 leg.ep[1] = site;
																		 }
																 }
																 legBack = leg;
															}
                           }

                           (dataset as T_Triangulation).edgesLst.Add( leg ) ;
                        }

										 }

                    // rightEnd is the last half-edge visited.
                    if ( legLft == (dataset as T_Triangulation).rightEnd )
                        break ;

										 legLft = legLft.ELright ;
								 }

								 // doVoronoi reads edgesLst and sitesLst, so freeData is called
								 // only after it.
								 doVoronoi();
								 (dataset as T_Triangulation).freeData() ;
						 }
					 #endregion ImportLayer

					 #region public override function GetMetaClass
						 /// <summary>
						 /// Returns the shared MetaClass instance of this layer type.
						 /// </summary>
						 public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
						 {
							 return MetaClass.fInstance ;
						 }
					 #endregion GetMetaClass

				#endregion internal

				#region private fields
					 /// <summary>
					 /// Index in edgesLst where nextEdge starts scanning. An edge before it cannot
					 /// qualify again, since nothing in doVoronoi lowers runs or changes an edge's
					 /// points after adjustLines.
					 /// </summary>
					 private Int32 nextEdgeIndex;
				#endregion private fields

				#region private methods
					 #region private procedure fixDuplicate(edg : T_VoroEdge);
						 /// <summary>
						 /// Collapses a near-zero edge to a single point and snaps nearby endpoints
						 /// of other edges onto it, so the cells around it meet at one vertex.
						 /// </summary>
						 private void fixDuplicate(T_VoroEdge edg )
						 {
								 DRAROVEL_Point3D site = edg.pts[0] ;
								 // Midpoint of the two ends; for example, (4,6) and (4,8) give
								 // (4,7), and both ends are then set to it.
								 site.X = edg.pts[0].X + (edg.pts[1].X-edg.pts[0].X)/2;
								 site.Y = edg.pts[0].Y + (edg.pts[1].Y-edg.pts[0].Y)/2;

								 // Marks the edge as collapsed, so adjustLines does not process it
								 // again.
								 edg.redefnbr = true ;
								 edg.pts[0] = site ;
								 edg.pts[1] = site ;

								 // Tolerance scaled by the dataset's prec_factor; nextEdge and
								 // adjustLines use the same formula.
								 double factor = (dataset as T_Triangulation).prec_factor * 1e-16;

								 int index = 0;
								 for (  int i = 0; i <= (dataset as T_Triangulation).edgesLst.Count - 1; i++)
								 {

										T_VoroEdge ledge  = (dataset as T_Triangulation).edgesLst[i] as T_VoroEdge;
										if ( ledge == edg )
											continue ;

										T_VoroEdge tigerLeg = ledge ;
										double xabs = Abs( tigerLeg.pts[0].X - site.X ) ;
										double yabs = Abs( tigerLeg.pts[0].Y - site.Y ) ;
                    // An endpoint within the tolerance on both axes, but not already equal, is
                    // moved onto the midpoint; pts[1] is tested only when pts[0] was not moved.
                    if ( ( ( xabs <= factor ) && ( yabs <= factor ) ) &&
                         ( yabs + xabs > 0.0 )
                       )
                    {
										   tigerLeg.pts[0] = site ;
										   index++;
										}
										else
										{
                      xabs = Abs( tigerLeg.pts[1].X - site.X ) ;
                      yabs = Abs( tigerLeg.pts[1].Y - site.Y ) ;
                      if ( ( ( xabs <= factor ) && ( yabs <= factor ) ) &&
                           ( yabs + xabs > 0.0 )
                         )
                      {
											   tigerLeg.pts[1] = site ;
											   index++;
                      }
										}

										// Stops after four endpoints have been snapped.
										if ( index == 4 )
												break ;
								 }
						 }
					 #endregion fixDuplicate

					 #region private function nextEdge : T_VoroEdge;
						 /// <summary>
						 /// Returns the first edge from nextEdgeIndex on that is inside the extent,
						 /// has served fewer than two regions and is longer than the tolerance on
						 /// at least one axis, counting this use in runs. Returns null when no such
						 /// edge is left.
						 /// </summary>
						 private T_VoroEdge nextEdge( )
						 {
								 T_VoroEdge result = null;
								 T_VoroEdge edge;

								 Double factor = (dataset as T_Triangulation).prec_factor * 1e-16;

								 // nextEdgeIndex stays on the found index, so the same edge can be
								 // returned again for its second region.
								 for ( Int32 i = nextEdgeIndex; i <= (dataset as T_Triangulation).edgesLst.Count - 1; i++)
								 {
										edge = (dataset as T_Triangulation).edgesLst[i] as T_VoroEdge ;
										if ( ( edge.outofext == false ) && ( edge.runs < 2 ) )
										{
												if ( ( Abs( edge.pts[0].X - edge.pts[1].X ) > factor  ) ||
												     ( Abs( edge.pts[0].Y - edge.pts[1].Y ) > factor  )
                       )
                    {
												   edge.runs++ ;
												   result = edge ;
												   nextEdgeIndex = i;
												   break ;
												}
										}
								 }
								 return result ;
						 }
					 #endregion nextEdge: T_VoroEdge;

					 #region private function leftRight(var site : T_VoroSite; fromEdge : T_VoroEdge; startSite : T_VoroSite) : T_VoroEdge;
						 /// <summary>
						 /// Looks among site's other neighbors for an unfinished edge bordering startSite.
						 /// horiz is set by whether the site is that edge's ep[0].
						 /// </summary>
						 private T_VoroEdge leftRight( ref T_VoroSite site, T_VoroEdge fromEdge, T_VoroSite startSite, ref bool horiz )
						 {
								 T_VoroEdge result;
								 Int32      n;

								 result = null;

								 if (site == null)
								 {
									result = null;
									return result;
								 }

								 T_VoroSite tigerSite=site;

								 for ( n = 0; n <= 3; n++)
								 {
                    if ( ( tigerSite.neighbors[n] != null ) && ( tigerSite.neighbors[n] != fromEdge ) )
                    {
												// runs is counted here too, so an edge the walk
												// takes for startSite's cell uses up one of its two
												// turns, and rused records which side took it.
												if ( tigerSite.neighbors[n].runs < 2  )
												{
														if ( tigerSite.neighbors[n].reg[0] == startSite )
														{
                               result = tigerSite.neighbors[n];
															 result.runs++ ;
															 result.rused = false;

															 // horiz makes nextSite move to the far end: false
															 // when site is ep[0], which sends the walk to ep[1].
															 if ( result.ep[0] == tigerSite )
																 horiz = false ;
															 else
																 horiz = true ;
															 break;
														}
														else
														{
															 if (tigerSite.neighbors[n].reg[1] == startSite )
															 {
						 											result = tigerSite.neighbors[n];
																	result.runs++;
																	result.rused = true;

																	if ( result.ep[0] == tigerSite )
																			horiz = false ;
																	else
																			horiz = true ;
																	break;
															 }
														}
												}
										}
								 }


								 // No next edge: if the end of fromEdge just reached was clipped
								 // (endcut[0] for ep[0] when horiz is true, endcut[1] otherwise),
								 // site is cleared so the caller treats the cell as open.
								 if (result == null)
								 {
										 if (horiz )
                     {
												 if ( fromEdge.endcut[0] )
														 site = null;
                     } else
                     {
												 if ( fromEdge.endcut[1] )
														 site = null;
                     }
								 }
								 return result;
						 }
					 #endregion function

					 #region procedure nextSite( horiz : Boolean; eEdge : T_VoroEdge; var Site : T_VoroSite )
					 /// <summary>
					 /// Moves to the other endpoint of eEdge in the direction that leftRight set.
					 /// </summary>
					 private void nextSite(bool horiz, T_VoroEdge eEdge, ref T_VoroSite Site)
					 {
						if ( horiz )
							Site = eEdge.ep[0] ;
						else
							Site = eEdge.ep[1] ;
					 }
					 #endregion nextSite

					 #region procedure adjustSegment( list : DRAROVEL_List; horiz1 : Boolean; var pL,pR : DRAROVEL_Point3D; startSite : T_VoroSite; shp : DRAROVEL_ShapePolygon; var segment : Boolean );
						 /// <summary>
						 /// Turns the ordered edge list of one cell into polygon vertices. horiz1
						 /// gives the direction of list[0]; after that, each edge's direction
						 /// follows from which endpoint equals the site reached so far. pL and pR
						 /// return the ends doVoronoi uses to close the cell along the extent. With
						 /// more than one edge, segment is left as the endcut flag of the last edge
						 /// inside the extent.
						 /// </summary>
						 private void adjustSegment(DRAROVEL_List list, bool horiz1, ref DRAROVEL_Point3D pL, ref DRAROVEL_Point3D pR, T_VoroSite startSite, DRAROVEL_ShapePolygon shp, ref bool segment )
						 {
								 int i;
								 T_VoroSite site;
								 DRAROVEL_Point3D pTmp, pPrev;

								 pTmp = new DRAROVEL_Point3D();
								 pPrev = new DRAROVEL_Point3D();

								 if (horiz1 )
								 {
                    site = (list[0] as T_VoroEdge).ep[0] ;
                    pL   = (list[0] as T_VoroEdge).pts[1] ;
                    pR   = (list[0] as T_VoroEdge).pts[0] ;
								 }
								 else
								 {
                    site = (list[0] as T_VoroEdge).ep[1] ;
                    pL   = (list[0] as T_VoroEdge).pts[0] ;
                    pR   = (list[0] as T_VoroEdge).pts[1] ;
								 }

								 // Z and M come from the site, so every vertex of the cell shares
								 // its values.
								 pL.Z = startSite.coord.Z ;
								 pL.M = startSite.coord.M ;

								 pR.Z = startSite.coord.Z ;
								 pR.M = startSite.coord.M ;

								 bool flag;
                // An edge outside the extent adds no vertices; flag tells whether any vertex has
                // been added yet, and pPrev holds the last one.
                if ( !(list[0] as T_VoroEdge).outofext )
                {
                   shp.AddPoint3D( pL ) ;
                   shp.AddPoint3D( pR ) ;
                   pPrev = pR ;
                   flag = true ;
                } else
                   flag = false ;

								 if ( list.Count == 1 )
								 		return ;

								 // finished is the last edge inside the extent, since edges after
								 // it add nothing; when it reaches 0, no further edge is
								 // processed.
								 int finished = list.Count - 1;
								 for ( ; finished >= 1; finished-- )
								 {
									 if ( (list[finished] as T_VoroEdge).outofext == false )
										break ;
								 }

								 for ( i = 1; i <= finished; i++)
								 {
										 // site equals ep[1] when the edge is entered at its
										 // pts[1] end. That end's endcut decides whether the entry
										 // point lies on the clipped border, and a corner toward
										 // it is inserted from pPrev once the chain has started.
										 if ( site == (list[i] as T_VoroEdge).ep[1] )
										 {
												 if ( (list[i] as T_VoroEdge).outofext == false )
												 {
														 segment = (list[i] as T_VoroEdge).endcut[1];
														 if ( segment )
														 {
																pTmp = (list[i] as T_VoroEdge).pts[1] ;
																pTmp.Z = startSite.coord.Z ;
																pTmp.M = startSite.coord.M ;
																if ( flag )
																  fillEdge(startSite, pPrev, pTmp, shp);
														 }
												 }
												 pR = (list[i] as T_VoroEdge).pts[0] ;
												 pR.Z = startSite.coord.Z ;
												 pR.M = startSite.coord.M ;
                         site = (list[i] as T_VoroEdge).ep[0] ;
										 }
										 else
										 {
												 if ( (list[i] as T_VoroEdge).outofext == false )
												 {
														 segment = (list[i] as T_VoroEdge).endcut[0];
														 if ( segment )
														 {
																pTmp = (list[i] as T_VoroEdge).pts[0] ;
																pTmp.Z = startSite.coord.Z ;
																pTmp.M = startSite.coord.M ;
																if ( flag )
																  fillEdge(startSite, pPrev, pTmp, shp);
														 }
												 }
												 pR = (list[i] as T_VoroEdge).pts[1] ;
												 pR.Z = startSite.coord.Z ;
												 pR.M = startSite.coord.M ;
												 site = (list[i] as T_VoroEdge).ep[1] ;
										 }


										 // For an inside edge, a clipped entry point is added
										 // before the far end; if no vertex came before it, it
										 // also becomes pL.
										 if ( (list[i] as T_VoroEdge).outofext == false )
										 {
												 if (segment )
												 {
														 if (!flag)
															 pL = pTmp ;
														 shp.AddPoint3D( pTmp );
												 }
												 pPrev = pR ;
												 shp.AddPoint3D( pR ) ;
												 flag = true ;
										 }
								 }
						 }
					 #endregion adjustSegment

					 #region private procedure fillEdge ( center : T_VoroSite; p1, p2 : DRAROVEL_Point3D; shp : DRAROVEL_ShapePolygon );
						 /// <summary>
						 /// Adds one extent corner between two border points on different sides;
						 /// points that share an X or a Y need none. X is taken from whichever
						 /// point lies on XMin or XMax, checking p1 first and defaulting to XMax,
						 /// and Y likewise. Example with extent 0..10: p1 (0,4) and p2 (6,10) give
						 /// the corner (0,10).
						 /// </summary>
						 private void fillEdge( T_VoroSite center, DRAROVEL_Point3D p1, DRAROVEL_Point3D p2, DRAROVEL_ShapePolygon shp )
						 {
								 DRAROVEL_Point3D point ;

								 point = new DRAROVEL_Point3D() ;
                 point.Z = center.coord.Z ;
                 point.M = center.coord.M ;

                 if ( ( p1.X != p2.X ) && ( p1.Y != p2.Y ) )
                 {
										if ( p1.X == (dataset as T_Triangulation).voronoiExtent.XMin )
												 point.X = (dataset as T_Triangulation).voronoiExtent.XMin ;
										else if ( p1.X == (dataset as T_Triangulation).voronoiExtent.XMax )
												 point.X = (dataset as T_Triangulation).voronoiExtent.XMax ;
										else if ( p2.X == (dataset as T_Triangulation).voronoiExtent.XMin )
												 point.X = (dataset as T_Triangulation).voronoiExtent.XMin ;
										else
												 point.X = (dataset as T_Triangulation).voronoiExtent.XMax ;

										if ( p1.Y == (dataset as T_Triangulation).voronoiExtent.YMin )
												 point.Y = (dataset as T_Triangulation).voronoiExtent.YMin ;
										else if ( p1.Y == (dataset as T_Triangulation).voronoiExtent.YMax )
												 point.Y = (dataset as T_Triangulation).voronoiExtent.YMax ;
										else if ( p2.Y == (dataset as T_Triangulation).voronoiExtent.YMin )
												 point.Y = (dataset as T_Triangulation).voronoiExtent.YMin ;
										else
												 point.Y = (dataset as T_Triangulation).voronoiExtent.YMax ;

										shp.AddPoint3D(point);
								 }
						 }
					 #endregion fillEdge

					 /// <summary>
					 /// Runs fixDuplicate on each edge inside the extent whose ends lie within the
					 /// tolerance on both axes and that has not been collapsed yet.
					 /// </summary>
					 private void adjustLines( )
					 {
							 double factor = (dataset as T_Triangulation).prec_factor * 1e-16;

							 for (int i = 0; i <= (dataset as T_Triangulation).edgesLst.Count - 1; i++)
							 {
								 T_VoroEdge edge = (dataset as T_Triangulation).edgesLst[i] as T_VoroEdge;
								 if ( edge.outofext == true )
									 continue ;

								 if ( ( Abs( edge.pts[0].X - edge.pts[1].X ) > factor  ) || ( Abs( edge.pts[0].Y - edge.pts[1].Y ) > factor  ) )
									 continue;

								 if ( edge.redefnbr != true )
									 fixDuplicate(edge);
							 }
					 }
				#endregion private methods

				#region internal static MetaClass
					 [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
					 public class MetaClass : DRAROVEL_LayerVector.MetaClass
					  {
							#region internal
								 #region static fields
									 internal static readonly MetaClass fInstance ;
								 #endregion static fields

								#region ctor
									 public MetaClass()
										 : base()
									 {
									 }
								#endregion ctor
							#endregion internal

							#region public static properties
								 public static MetaClass Instance
								 {
									 get
									 {
										 return fInstance ;
									 }
								 }
							#endregion public static properties

							#region public override properties
								 public override Type ActualType
								 {
									 get
									 {
											return typeof( DRAROVEL_LayerVoronoi );
									 }
								 }
							#endregion public override properties

							#region static ctor
								 static MetaClass()
							   {
									 fInstance = new MetaClass() ;
								 }
							#endregion static ctor

							#region public override method
								 /// <summary>
								 /// Each call returns a new layer with its own triangulation.
								 /// </summary>
								 public override object @new()
								 {
									 return new DRAROVEL_LayerVoronoi() ;
								 }
							#endregion public overrode method
					 }
					 #endregion internal static MetaClass

		 }
		 #endregion DRAROVEL_LayerVoronoi
}
