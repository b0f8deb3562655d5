using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Shapes;

using LorlaRel.NDK;
using LorlaRel.RTL;
#region LorlaRel.NDK.DRAROVEL_Topology
namespace LorlaRel.NDK
{
	public partial class DRAROVEL_Topology : DRAROVEL_ObjectDisposable
	{

		#region public
			
			/// <summary>
			/// 	<para>
			/// 		Difference between shape A and shape B.
			/// 	</para>
			/// </summary>
			/// <param name="_shpA" print='format'>
			/// first shape
			/// </param>
			/// <param name="_shpB" print='format'>
			/// second shape
			/// </param>
			/// <param name="_fixshape" print='format'>
			/// use true to fix MultiPolygon into Polygon, performs more checks but is
			///   slower
			/// </param>
			/// <returns>
			/// 	<para>
			/// 		difference between shapeA and shapeB
			/// 	</para>
			/// </returns>
			/// <exception cref="System.ArgumentException" />
			/// <remarks>
			/// 	<note type="warning">
			/// 		<para>
			/// 			Use with care. May be slow for large, complex polygons or
			///         when using expensive operations. Consider using
			///         try..finally block.
			/// 		</para>
			/// 	</note>
			/// </remarks>
			/// <since>4.2</since>
			public DRAROVEL_Shape Difference(
				 DRAROVEL_Shape _shpA ,
				 DRAROVEL_Shape _shpB ,
				 bool       _fixshape 
			) {
				return Combine(
						 _shpA ,
						 _shpB ,
						 DRAROVEL_TopologyCombineType.gisTopologyCombineTypeDifference ,
						 _fixshape
					   ) ;
			}

			/// <summary>
			/// 	<para>
			/// 		Symmetrical difference between shape A and shape B.
			/// 	</para>
			/// </summary>
			/// <param name="_shpA" print='format'>
			/// first shape
			/// </param>
			/// <param name="_shpB" print='format'>
			/// second shape
			/// </param>
			/// <returns>
			/// 	<para>
			/// 		symmetrical difference between shapeA and shapeB
			/// 	</para>
			/// </returns>
			/// <remarks>
			/// 	<note type="warning">
			/// 		<para>
			/// 			Use with care. May be slow for large, complex polygons or
			///         when using expensive operations. Consider using
			///         try..finally block.
			/// 		</para>
			/// 	</note>
			/// </remarks>
			/// <seealso cref="DRAROVEL_Topology.SymmetricalDifference(DRAROVEL_Shape,DRAROVEL_Shape,bool)" />
			/// <since>4.2</since>
			public DRAROVEL_Shape SymmetricalDifference(
				 DRAROVEL_Shape _shpA ,
				 DRAROVEL_Shape _shpB
			) {
				return SymmetricalDifference (
						 _shpA , _shpB , false
					   ) ;
			}

			/// <summary>
			/// 	<para>
			/// 		Symmetrical difference between shape A and shape B.
			/// 	</para>
			/// </summary>
			/// <param name="_shpA" print='format'>
			/// first shape
			/// </param>
			/// <param name="_shpB" print='format'>
			/// second shape
			/// </param>
			/// <param name="_fixshape" print='format'>
			/// use true to fix MultiPolygon into Polygon, performs more checks but is
			///   slower
			/// </param>
			/// <returns>
			/// 	<para>
			/// 		symmetrical differenece betwen shapeA and shapeB
			/// 	</para>
			/// </returns>
			/// <remarks>
			/// 	<note type="warning">
			/// 		<para>
			/// 			Use with care. May be slow for large, complex polygons or
			///         when using expensive operations. Consider using
			///         try..finally block.
			/// 		</para>
			/// 	</note>
			/// </remarks>
			/// <seealso cref="DRAROVEL_Topology.SymmetricalDifference(DRAROVEL_Shape,DRAROVEL_Shape)" />
			/// <since>4.2</since>
			public DRAROVEL_Shape SymmetricalDifference(
				 DRAROVEL_Shape _shpA ,
				 DRAROVEL_Shape _shpB ,
				 bool       _fixshape
			) {
				return Combine(
						 _shpA ,
						 _shpB ,
						 DRAROVEL_TopologyCombineType.gisTopologyCombineTypeSymmetricalDifference ,
						 _fixshape
					   ) ;
			}

			/// <summary>
			/// 	<para>
			/// 		Calculate convex hull  for Polygon shape.
			/// 	</para>
			/// </summary>
			/// <param name="_shpA" print='format'>
			/// first shape
			/// </param>
			/// <returns>
			/// 	<para>
			/// 		convex hull for shapeA
			/// 	</para>
			/// </returns>
			/// <seealso cref="DRAROVEL_Topology.ConvexHull(DRAROVEL_Shape,DRAROVEL_Shape)" />
			/// <seealso cref="DRAROVEL_Topology.ConvexHull(DRAROVEL_Shape,DRAROVEL_Shape,bool)" />
			/// <remarks>
			/// 	<note type="warning">
			/// 		<para>
			/// 			Use with care. May be slow for large, complex polygons or
			///         when using expensive operations. Consider using
			///         try..finally block.
			/// 		</para>
			/// 	</note>
			/// </remarks>
			/// <since>3.0</since>
			public DRAROVEL_ShapePolygon ConvexHull(
				 DRAROVEL_Shape _shpA
			) {
				return ConvexHull ( _shpA , null , false ) ;
			}

			/// <summary>
			/// 	<para>
			/// 		Calculate convex hull  for Polygon shape.
			/// 	</para>
			/// </summary>
			/// <param name="_shpA" print='format'>
			/// first shape
			/// </param>
			/// <param name="_shpB" print='format'>
			/// second shape
			/// </param>
			/// <returns>
			/// 	<para>
			/// 		convex hull for shapeA or shapeA + shapeB
			/// 	</para>
			/// </returns>
			/// <seealso cref="DRAROVEL_Topology.ConvexHull(DRAROVEL_Shape)" />
			/// <seealso cref="DRAROVEL_Topology.ConvexHull(DRAROVEL_Shape,DRAROVEL_Shape,bool)" />
			/// <remarks>
			/// 	<note type="warning">
			/// 		<para>
			/// 			Use with care. May be slow for large, complex polygons or
			///         when using expensive operations. Consider using
			///         try..finally block.
			/// 		</para>
			/// 	</note>
			/// </remarks>
			/// <since>3.0</since>
			public DRAROVEL_ShapePolygon ConvexHull(
				 DRAROVEL_Shape _shpA ,
				 DRAROVEL_Shape _shpB
			) {
				return ConvexHull ( _shpA , _shpB , false ) ;
			}

			/// <summary>
			/// 	<para>
			/// 		Calculate convex hull for Polygon shape. Slower, but can handle
			///       complex shapes.
			/// 	</para>
			/// </summary>
			/// <param name="_shpA" print='format'>
			/// first shape
			/// </param>
			/// <param name="_shpB" print='format'>
			/// second shape
			/// </param>
			/// <param name="_fixshape" print='format'>
			/// use true to fix MultiPolygon into Polygon, performs more checks but is
			///   slower
			/// </param>
			/// <returns>
			/// 	<para>
			/// 		convex hull for shapeA or shapeA + shapeB
			/// 	</para>
			/// </returns>
			/// <seealso cref="DRAROVEL_Topology.ConvexHull(DRAROVEL_Shape)" />
			/// <seealso cref="DRAROVEL_Topology.ConvexHull(DRAROVEL_Shape,DRAROVEL_Shape)" />
			/// <remarks>
			/// 	<note type="warning">
			/// 		<para>
			/// 			Use with care. May be slow for large, complex polygons or
			///         when using expensive operations. Consider using
			///         try..finally block.
			/// 		</para>
			/// 	</note>
			/// </remarks>
			/// <since>4.2</since>
			public DRAROVEL_ShapePolygon ConvexHull(
				 DRAROVEL_Shape _shpA ,
				 DRAROVEL_Shape _shpB ,
				 bool       _fixshape
			) {
				// Gift-wrapping convex hull over the points of A, plus those of B when given.
				// Returns null when A has no points, and a one-point polygon when only one point
				// is collected.
				int                   N, Hend, i, j, m0 ;
				double                dist, mdist, mindist ;
				DRAROVEL_Point            pi ;
				int                 m, pf ;
				DRAROVEL_Point[]          Pt ;
				bool[]                PtUsed ;
				DRAROVEL_Point            P0 ;
				DRAROVEL_ShapePolygon     res ;
				int m1;

				Pt     = null ;
				PtUsed = null ;
				res    = null ;
				if ( _shpA.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon ) {
					if ( _fixshape )
						FixShape( _shpA ) ;
					// For polygons the last point of each part repeats the first, so the loop
					// stops one point early (part size minus 2) to skip that closing point. Other
					// types take every point (part size minus 1).
					m = 2;
				}
				else
					m = 1;
				N = _shpA.GetNumPoints() ;
				if ( N == 0 )
					return res ;

				// N is only an upper bound used to size the arrays. The true count is taken from j
				// once both shapes are read.
				if ( _shpB != null )
					N = N + _shpB.GetNumPoints() ;

			   LorlaRel.RTL.__Global.SetLength( ref Pt, N ) ;
			   LorlaRel.RTL.__Global.SetLength( ref PtUsed, N ) ;

				j  = 0 ;
				// The start point is the one with the lowest Y; among points of A with equal Y,
				// the one with the larger X wins. pf keeps its index in Pt.
				P0 = _shpA.GetPoint( 0, 0 ) ;
				pf = 0 ;
				for ( i = 0 ; i <= _shpA.GetNumParts() - 1 ; i++ ) {
					for ( m0 = 0 ; m0 <= _shpA.GetPartSize( i ) - m ; m0++ ) {
						pi = _shpA.GetPoint( i, m0 ) ;
						Pt[j] = pi ;
						PtUsed[j] = true ;
						if ( pi.Y <= P0.Y ) {
							if ( pi.Y < P0.Y ) {
								P0 = pi ;
								pf = j ;
							}
							else if ( pi.X > P0.X ) {
								P0 = pi ;
								pf = j ;
							}
						}
						j++ ;
					}
				}

				// Points of B are appended after those of A, so j keeps counting from where A
				// stopped.
				if ( _shpB != null ) {
					if ( _shpB.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon ) {
						if ( _fixshape )
							FixShape( _shpB ) ;
						m1 = 2;
					}
					else
						m1 = 1;

					for ( i = 0 ; i <= _shpB.GetNumParts() - 1 ; i++ ) {
						for ( m0 = 0 ; m0 <= _shpB.GetPartSize( i ) - m1 ; m0++ ) {
							pi = _shpB.GetPoint( i, m0 ) ;
							Pt[j] = pi ;
							PtUsed[j] = true ;

							// A lower Y replaces the start point here; with equal Y the larger X
							// wins, as for A.
							if ( ( pi.Y < P0.Y ) || ( ( pi.Y == P0.Y ) && ( pi.X > P0.X ) ) ) {
								P0 = pi ;
								pf = j ;
							}
							j++ ;
						}
					}
				}
				
				// Hend starts at the last index, so with a single candidate the hull simply ends.
				N = j ;
				Hend = j - 1 ;

				res = new DRAROVEL_ShapePolygon( null, null, false, 0, _shpA.Layer, _shpA.Dimension ) ;

				res.Lock( DRAROVEL_Lock.gisLockExtent ) ;
				res.AddPart() ;

				// The start point is the first vertex of the hull.
				res.AddPoint( P0 ) ;

				if ( N <=1 ) {
					res.Unlock() ;
					return res;
				}

				// The start point is moved to index 0 so the walk can tell it has come back
				// around: picking index 0 again ends the loop.
				if ( pf != 0 ) {
					// assign first point to pf
					pi = Pt[0] ;
					Pt[0] = P0 ;
					Pt[pf] = pi ;
				}

				// mdist is the angle of the last accepted edge. Each step must pick a strictly
				// larger angle, so the walk turns one way only and cannot go back.
				mdist = 0 ;

				do {
					// Every accepted angle must be below this starting bound, so it also marks
					// "nothing found" when the check below fails.
					mindist = 7 ;
					for ( i = 0 ; i <= N - 1 ; i++ ) {
						// Points already on the hull are skipped. Index 0 is never cleared, which
						// lets the walk close on the start point.
						if ( !PtUsed[i] )
							continue ;
						
						dist = calculateAngle( P0, Pt[i] ) ;
						if ( ( dist > mdist ) && ( dist < mindist ) ) {
							Hend = i ;
							mindist = dist ;
						}
					}
					// The walk stops when no point has a larger angle or when it returns to the
					// start. Every other pass adds exactly one vertex, so the loop ends after at
					// most N passes.
					if ( mindist > mdist ) {
						if ( Hend == 0 )
							break ;
						
						mdist = mindist ;

						res.AddPoint( Pt[Hend] ) ;
		
						PtUsed[Hend] = false ;
						P0 = Pt[Hend] ;

					} else {
						break ;
					}
				} while ( true );

				res.Unlock() ;

				// The hull is passed through FixShape before it is returned, whatever _fixshape
				// says.
				FixShape( res );

				return res ;
			}

			/// <summary>
			/// 	<para>
			/// 		Buffer from shape geometry with 9 points for buffer cornerer.
			/// 		Any distortions caused by map projections are ignored.
			/// 	</para>
			/// </summary>
			/// <param name="_shp" print='format'>
			/// shape for buffer
			/// </param>
			/// <param name="_dist" print='format'>
			/// buffer width
			/// </param>
			/// <returns>
			/// 	<para>
			/// 		shape with new geometry. Dimension always the same as shape
			///       provided.
			/// 	</para>
			/// </returns>
			/// <seealso cref="DRAROVEL_Topology.MakeBuffer(DRAROVEL_Shape,double,int,bool)" />
			/// <remarks>
			/// 	<note type="warning">
			/// 		<para>
			/// 			Use with care. May be slow for large, complex polygons or
			///         when using expensive operations. Consider using try..finally
			///         block.
			/// 		</para>
			/// 	</note>
			/// </remarks>
			/// <since>4.0</since>
			public DRAROVEL_Shape MakeBuffer(
				 DRAROVEL_Shape _shp ,
				 double     _dist 
			 ) {
				return MakeBuffer ( _shp , _dist , 9 , false ) ;
			}

			/// <summary>
			/// 	<para>
			/// 		Buffer from shape geometry. Any distortions caused by map
			/// 		projections are ignored.
			/// 	</para>
			/// </summary>
			/// <param name="_shp" print='format'>
			/// shape for buffer
			/// </param>
			/// <param name="_dist" print='format'>
			/// buffer width
			/// </param>
			/// <param name="_pi2_points" print='format'>
			/// number of points in 1/4 ellipse, if 0 or 1 - auto. Larger number will
			///   cause rounder buffer corners but a more complex output shape.
			/// </param>
			/// <param name="_fixshape" print='format'>
			/// create valid shape - slower if true
			/// </param>
			/// <returns>
			/// 	<para>
			/// 		shape with new geometry. Dimension always the same as shape
			///       provided.
			/// 	</para>
			/// </returns>
			/// <seealso cref="DRAROVEL_Topology.MakeBuffer(DRAROVEL_Shape,double)" />
			/// <remarks>
			/// 	<note type="warning">
			/// 		<para>
			/// 			Use with care. May be slow for large, complex polygons or
			///         when using expensive operations. Consider using try..finally
			///         block.
			/// 		</para>
			/// 	</note>
			/// </remarks>
			/// <since>4.0</since>
			public DRAROVEL_Shape MakeBuffer(
				 DRAROVEL_Shape _shp ,
				 double     _dist ,
				 int        _pi2_points ,
				 bool       _fixshape
			 ) {
				// Builds the buffer one segment at a time. Each segment (or each point, for
				// multipoints) becomes a small polygon, and these are joined by repeated unions.
				// Polygons are then joined with or cut from the source; other types return the
				// joined outline. Works on a copy, so the caller's shape is never changed.
				DRAROVEL_Shape       shpCpy                  ;
				int              i, ii, size, m0         ;
				int              step_size, step_r       ;
				int              step_t                  ;
				double           radius                  ;
				DRAROVEL_ShapePolygon shpPol                 ;
				DRAROVEL_Point       Pf, p                   ;
				bool             started                 ;
				System.Collections.IList list;
				double           cxy     = 0             ;
				double           pxy     = 0             ;
				double           mxy     = 0             ;
				double           skalar  = 0             ;
				int              tabsteps                ;
				DRAROVEL_ShapePolygon m1                     ;
				DRAROVEL_ShapePolygon p1     = null          ;
				DRAROVEL_ShapePolygon op                     ;
				DRAROVEL_ShapePolygon cmb                    ;
				DRAROVEL_Point[]     ptsA      = null        ;
				DRAROVEL_Point[]     ptsBuffer = null        ;
				System.Collections.IList list2           ;
				System.Collections.IList list3           ;
				bool             isShape                 ;
				bool             fixedSteps              ;
				int              step                    ;
				long             ptCnt                   ;

				DRAROVEL_Shape       resultShp               ;
			    resultShp = null ;
				Pf = default( DRAROVEL_Point ) ;

				shpCpy = makeCopy( _shp );
				if ( shpCpy == null ) {
					return resultShp;
				}

				try {
					// A zero distance returns a plain copy of the shape.
					if ( _dist == 0 ) {
					resultShp = (DRAROVEL_Shape)shpCpy.CreateCopy() ;

					return resultShp;
				}
				ptCnt = shpCpy.GetNumPoints();

				inProgress = 0 ;
				// Progress runs from 0 to three times the point count. The final busyStep below
				// takes the remainder, so progress always ends exactly at this value.
				fullProgress = 3*(int)ptCnt ;

				list = new System.Collections.ArrayList();

				if ( shpCpy.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon ) {
					// For polygons the sign picks the operation (union to grow, difference to
					// shrink) and the circle radius always uses the absolute value.
					radius = Math.Abs( _dist ) ;
				}
				else {
					// A negative distance has no meaning for points or lines, so null is returned.
					if ( _dist < 0 ) {
						return resultShp;
					}

					radius = _dist ;
				}

				// for polygons the polygon might turn inside out so we should
				// try and fix the topology
				if ( _fixshape && ( shpCpy.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon ) )
					FixShape( shpCpy ) ;

				shpPol = new DRAROVEL_ShapePolygon( null, null, false, 0, shpCpy.Layer, shpCpy.Dimension ) ;

				// Values below 1 fall back to 9 points per quarter circle.
				if ( _pi2_points < 1 ) {
					tabsteps = 9 ;
				}
				else {
					tabsteps = _pi2_points ;
				}

				// Sized from the quarter-circle count. For example, 9 points per quarter give 41
				// entries for ptsA and 39 for ptsBuffer.
				LorlaRel.RTL.__Global.SetLength( ref ptsA, 4 * tabsteps + 3 + 2);
				LorlaRel.RTL.__Global.SetLength( ref ptsBuffer, 4 * tabsteps + 3);

				// Passed to the circle helpers as 2 * tabsteps, which is 18 for the default of 9.
				size = 2 * tabsteps ;

				makeTemplateDeg( 
							radius , ptsBuffer , ref skalar , tabsteps , ref cxy , ref pxy , ref mxy , size
						) ;


				int numParts;
				numParts = shpCpy.GetNumParts();
				list2 = null;
				isShape = false;
				// Multi-part shapes and shapes over 1000 points keep each chunk's union in list2
				// and join them later. This keeps each union small. Otherwise the one union in p1
				// is the whole buffer.
				if ( numParts > 1 ) {
					list2 = new System.Collections.ArrayList();
					isShape = true;
				}
				else {
					if ( shpCpy.GetNumPoints() > 1000 ) {
						list2 = new System.Collections.ArrayList();
						isShape = true;
					}
				}

				for ( i = 0 ; i <= numParts - 1 ; i++ ) {
					// m0 is the index of the last segment start: segment k runs from point k to
					// point k+1.
					m0 = shpCpy.GetPartSize( i ) - 2 ;
					fixedSteps = false;
					// A part with fewer than two points gives no segment. Polygon parts like that
					// are skipped. A one-point part of a line or multipoint is processed once,
					// with fixedSteps ending the loop after the first item.
					if ( m0 < 0 ) {
						if ( shpCpy.ShapeType != DRAROVEL_ShapeType.gisShapeTypePolygon ) {
							if ( m0 == -1 ) {
								fixedSteps = true;
								m0 = 0;
							}
							else {
								continue;
							}
						}
						else {
							continue;
						}
					}

					// Splits the segments into chunks of roughly 1000. For example, m0 = 2500
					// gives step 2 and step_size 834, so the chunks are 0..833, 834..1667 and
					// 1668..2500. m0 below 1000 gives step 0 and one chunk covering everything.
					step = ( m0 + 1000 ) / 1000 - 1 ;
					if ( step == 0 )
						step_size = m0 + 1 ;
					else
						step_size = ( m0 + step + 1 ) / ( step + 1 ) ;

					started = false ;
					
					for ( step_r = 0 ; step_r <= step ; step_r++ ) {
						// ii is the last index of this chunk. The final chunk is clipped to m0.
						if ( m0 - step_r * step_size > step_size - 1 )
							ii = step_size + step_r * step_size - 1 ;
						else
							ii = m0 ;

						for ( step_t = step_r * step_size; step_t <= ii; step_t++ ) {
							// Only the first point of a part gets its own circle (except for
							// multipoints, which add one circle per point below). Later segments
							// reuse Pf, the end of the previous segment, as their start.
							if ( !started ) {
								started = true ;
								p = shpCpy.GetPoint( i, step_t ) ;
								if ( shpCpy.ShapeType != DRAROVEL_ShapeType.gisShapeTypePolygon ) {							
									shpPol.Lock( DRAROVEL_Lock.gisLockExtent ) ;
									shpPol.Reset() ;
									shpPol.AddPart() ;
									makeTemplateMultipart( 
												shpPol , size , ptsBuffer, p
										   ) ;
									shpPol.Unlock() ;

									list.Add( shpPol ) ;

									// The list now owns the polygon just added and disposes it
									// after the union, so building continues on a fresh copy.
									shpPol = (DRAROVEL_ShapePolygon) shpPol.CreateCopy();
								}
							}
							else {
								p = Pf;
							}

							if ( fixedSteps ) {
								break ;
							}
								
							// Multipoints are buffered as separate circles around each next point,
							// with no segment between points.
							if ( shpCpy.ShapeType == DRAROVEL_ShapeType.gisShapeTypeMultiPoint ) {
								Pf = shpCpy.GetPoint( i, step_t + 1 ) ;

								shpPol.Lock( DRAROVEL_Lock.gisLockExtent ) ;
								shpPol.Reset() ;
								shpPol.AddPart() ;
								makeTemplateMultipart( 
											shpPol , size , ptsBuffer, Pf
									   ) ;
								shpPol.Unlock() ;

								list.Add( shpPol ) ;

								shpPol = (DRAROVEL_ShapePolygon) shpPol.CreateCopy();
								continue ;
							}

							Pf = shpCpy.GetPoint( i, step_t + 1 ) ;

							shpPol.Lock( DRAROVEL_Lock.gisLockExtent ) ;
							shpPol.Reset() ;
							shpPol.AddPart() ;
							// When the helper reports nothing to add, the item is skipped and the
							// same working polygon is reset on the next pass.
							if ( !beginAndEndCross( 
									   Pf, p, ref cxy , ref pxy , ref mxy, size, ptsBuffer, ptsA,
									   radius, shpPol
								 ) )
								continue ;

							shpPol.Unlock() ;

							list.Add( shpPol ) ;

							shpPol = (DRAROVEL_ShapePolygon) shpPol.CreateCopy();

							if ( fixedSteps ) {
								break ;
							}
						}
						busyStep = ii - step_r * step_size ;

						// All pieces of one chunk are joined here, then disposed. Only the joined
						// result survives.
						p1 = (DRAROVEL_ShapePolygon) UnionOnList( list ) ;
						
						if ( isShape && ( p1 != null ) ) {
							list2.Add( p1 ) ;
						}
						
						for ( ii = list.Count - 1; ii >= 0; ii-- ) {
							if ( list[ii] != null ) {
								( (DRAROVEL_Shape) list[ii] ).Dispose() ;
							}
						}
						list.Clear();
						// doBreak stops the work. Partial results are disposed and null is
						// returned.
						if ( doBreak ) {
							break;
						}
					}

					if ( doBreak ) {
						if ( !isShape && ( p1 != null ) )
							p1.Dispose() ;
						for ( ii = ( list2 == null ) ? -1 : list2.Count - 1; ii >= 0; ii-- ) {
							if ( list2[ii] != null ) {
								( (DRAROVEL_Shape) list2[ii] ).Dispose() ;
							}
						}
						list2 = null;
						list = null;
						shpPol.Dispose() ;
						shpPol = null;
						return resultShp;
					}
					
				}				
				shpPol.Dispose() ;
				shpPol = null;

				// A second pass joins the chunk results in groups of 5, taken from the end of
				// list2. For example, 12 results give 3 groups of 5, 5 and 2, so list2 shrinks to
				// 3 entries.
				if ( isShape ) {
					tabsteps = 5;
					if ( ( tabsteps > 1 ) && ( list2.Count > tabsteps ) ) {
						ii = list2.Count ;
						step = ( ii + tabsteps - 1 ) / tabsteps ;
						if ( step == 0 ) {
							step_size = ii ;
						}
						else {
							step_size = tabsteps ;
						}

						step_t = 0 ;
						list3 = new System.Collections.ArrayList();

						for ( step_r = 0; step_r <= step - 1; step_r++ ) {
							if ( ii - step_t > step_size )
								size = step_size + step_t - 1 ;
							else
								size = ii - 1 ;

							for ( i = step_t; i <= size; i++ ) {
								// Entries are read from the end (index ii - i - 1), so groups are
								// formed in reverse order.
								list.Add( list2[ii - i - 1] ) ;
							}

							busyStep = (int)( ptCnt / step );

							p1 = null ;
							if ( !doBreak ) {
								p1 = (DRAROVEL_ShapePolygon) UnionOnList( list ) ;
							}

							if ( p1 != null ) {
								list3.Add( p1 ) ;
							}
							
							for ( i = 0; i <= list.Count - 1; i++ ) {
								if ( list[i] != null ) {
									( (DRAROVEL_Shape) list[i] ).Dispose() ;
								}
							}
							list.Clear();
							step_t = step_t + step_size;
						}
						list2.Clear();
						list2 = list3 ;
					}
				}

				list = null ;

				// p1 is the last union computed. When it is null (for example after every union
				// failed or was skipped), no result is built.
				if ( p1 != null ) {
					if ( shpCpy.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon ) {
						if ( isShape ) {
							// op starts as the shape copy itself. It is disposed in the finally
							// block, so the first pass must not dispose it (hence i > 0 below).
							op = (DRAROVEL_ShapePolygon) shpCpy;

							for ( i = 0 ; i <= list2.Count - 1 ; i++ ) {
								if ( i == list2.Count -1 ) {
									// The last group takes all the progress left, so the total
									// reaches fullProgress.
									busyStep = fullProgress - inProgress;
								}
								else {
									busyStep = (int)( ptCnt / list2.Count );
								}
								m1 = (DRAROVEL_ShapePolygon)list2[i] ;
								if ( m1 != null ) {
									// A positive distance grows the polygon by union. A negative
									// one removes the buffered edge band from it.
									if ( _dist > 0 ) {
										cmb = (DRAROVEL_ShapePolygon) combinePolygons(
															  op , m1 , DRAROVEL_TopologyCombineType.gisTopologyCombineTypeUnion
														  ) ;
									}
									else {
										if ( op != null ) {
											cmb = (DRAROVEL_ShapePolygon) combinePolygons(
																  op , m1,
																  DRAROVEL_TopologyCombineType.gisTopologyCombineTypeDifference
															  ) ;
										}
										else {
											cmb = null ;
										}
									}
									
									if ( m1 != null ) {
										m1.Dispose() ;
									}

									if ( ( i > 0 ) && ( op != null ) )
										op.Dispose() ;
									
									op = cmb;
								}
							}
							list2.Clear();
							list2 = null ;
							resultShp = op ;
						}
						else {
							busyStep = fullProgress - inProgress;
							if ( _dist > 0 ) {
								resultShp = combinePolygons(
													   (DRAROVEL_ShapePolygon) shpCpy, p1,
													   DRAROVEL_TopologyCombineType.gisTopologyCombineTypeUnion
												   ) ;
							}
							else {
								resultShp = combinePolygons(
													   (DRAROVEL_ShapePolygon) shpCpy, p1,
													   DRAROVEL_TopologyCombineType.gisTopologyCombineTypeDifference
												   ) ;
							}

							// p1 is disposed only when the combine returned a new shape, so the
							// result is never freed.
							if ( resultShp != p1 ) {
								p1.Reset();
								p1.Dispose() ;
							}
						}
					}
					else {
						if ( isShape ) {
							p1 = (DRAROVEL_ShapePolygon) UnionOnList( list2 ) ;

							for ( i = list2.Count - 1; i >= 0; i-- ) {
								if ( list2[i] != null ) {
									( (DRAROVEL_Shape) list2[i] ).Dispose() ;
								}
							}							

							list2 = null ;
						}

						// For points and lines the result is a new polygon holding the joined
						// buffer outline. The source geometry is not merged in.
						resultShp = new DRAROVEL_ShapePolygon( null, null, false, 0, shpCpy.Layer, shpCpy.Dimension ) ;
						addShape( resultShp, p1 ) ;
						p1.Reset() ;
						p1.Dispose() ;
					}
				}
				else {
					if ( list2 != null ) {
						if ( list2.Count > 0 ) {
							for ( i = list2.Count - 1; i >= 0; i-- ) {
								if ( list2[i] != null ) {
									( (DRAROVEL_Shape) list2[i] ).Dispose() ;
								}
							}
						}
						list2 = null;
					}
				}

				// Progress (-1, -1) tells listeners the operation has ended, along with whether it
				// was stopped.
				if ( FOnBusy != null ) 
					FOnBusy( this, new DRAROVEL_BusyEventArgs( -1, -1, doBreak ) ) ;

				}

				finally {
				// The working copy is always released, including on early returns and exceptions.
				shpCpy.Dispose();
				}
				return resultShp ;
			}

			/// <summary>
			/// 	<para>
			/// 		Prepare shape for relation calculation.
			/// 	</para>
			/// </summary>
			/// <param name="_shp" print='format'>
			/// shape
			/// </param>
			/// <remarks>
			/// 	<note type="warning">
			/// 		<para>
			/// 			Use with care. May be slow for large, complex polygons or
			///         when using expensive operations. Consider using
			///         try..finally block.
			/// 		</para>
			/// 	</note>
			/// </remarks>
			/// <since>4.2</since>
			public void RelatePrepare(
				 DRAROVEL_Shape _shp
			) {
				object obj ;

				// Frees the cached contours so the next relate call does not reuse data built for
				// another shape.
				obj = contour1 ;
				__Global.FreeObject( ref obj ) ;
				contour1 = obj ;

				obj = contour2 ;
				__Global.FreeObject( ref obj ) ;
				contour2 = obj ;

				pshapePrepared = _shp;
			}

			/// <summary>
			/// 	<para>
			/// 		Checks if shape A is related to shape B based on the pattern.
			/// 	</para>
			/// </summary>
			/// <param name="_shpA" print='format'>
			/// first shape
			/// </param>
			/// <param name="_shpB" print='format'>
			/// second shape
			/// </param>
			/// <param name="_de9im" print='format'>
			/// related pattern from DE9IM matrix.
			/// 		<para>
			/// 			This string represents 9 character value in dimensionally
			///         extended - nine intersection model (DE-9IM) <br />
			/// 			Allowed pattern: <b>
			/// 				<para>
			/// 					A valid string. Valid characters are: T, F, *, 0, 1, 2
			/// 				</para>
			/// 			</b>
			/// 			<br />
			/// 			The first matrix is for topological sets from shape1, second
			///         is from the shape2: i = Interior b = Boundary e = Exterior
			/// 			<br />
			/// 			Example: pattern <i>0F2FF10F2</i>  for the following
			///         matrix:
			/// 			<para>
			/// 				<table border="1" cellspacing="0" cellpadding="2">
			/// 					<tr>
			/// 						<td>
			/// 							<br />
			/// 						</td>
			/// 						<td>
			/// 							<b>
			/// 								I
			/// 							</b>
			/// 						</td>
			/// 						<td>
			/// 							<b>
			/// 								B
			/// 							</b>
			/// 						</td>
			/// 						<td>
			/// 							<b>
			/// 								E
			/// 							</b>
			/// 						</td>
			/// 					</tr>
			/// 					<tr>
			/// 						<td>
			/// 							<b>
			/// 								I
			/// 							</b>
			/// 						</td>
			/// 						<td>
			/// 							0
			/// 						</td>
			/// 						<td>
			/// 							F
			/// 						</td>
			/// 						<td>
			/// 							2
			/// 						</td>
			/// 					</tr>
			/// 					<tr>
			/// 						<td>
			/// 							<b>
			/// 								B
			/// 							</b>
			/// 						</td>
			/// 						<td>
			/// 							F
			/// 						</td>
			/// 						<td>
			/// 							F
			/// 						</td>
			/// 						<td>
			/// 							1
			/// 						</td>
			/// 					</tr>
			/// 					<tr>
			/// 						<td>
			/// 							<b>
			/// 								E
			/// 							</b>
			/// 						</td>
			/// 						<td>
			/// 							0
			/// 						</td>
			/// 						<td>
			/// 							F
			/// 						</td>
			/// 						<td>
			/// 							2
			/// 						</td>
			/// 					</tr>
			/// 				</table>
			/// 			</para>
			/// 		</para>
			/// </param>
			/// <returns>
			/// 	<para>
			/// 		result of comparasion
			/// 	</para>
			/// </returns>
			/// <exception cref="System.ArgumentException">
			/// S_102105 - for invalid DE-9IM Matrix
			/// </exception>
			/// <remarks>
			/// 	<note type="warning">
			/// 		<para>
			/// 			Use with care. May be slow for large, complex polygons or
			///         when using expensive operations. Consider using
			///         try..finally block.
			/// 		</para>
			/// 	</note>
			/// </remarks>
			/// <since>3.0</since>
			public bool Relate(
				 DRAROVEL_Shape _shpA ,
				 DRAROVEL_Shape _shpB ,
				 string     _de9im
			) {
				// Tests a DE-9IM pattern against two shapes. Returns false for null shapes or
				// shapes of unknown or null type. Returns true for a null or empty pattern.
				DRAROVEL_Shape shape1, shape2 ;
				bool isDiffrentProjections ;
				string de9im ;
				DRAROVEL_Lock lock1, lock2 ;

				bool result ;

				if ( _shpA == null || _shpB == null ) {
					result = false ;
					return result ;
				}

				if ( ( _shpA.ShapeType == DRAROVEL_ShapeType.gisShapeTypeUnknown ) ||
					 ( _shpA.ShapeType == DRAROVEL_ShapeType.gisShapeTypeNull    ) ||
					 ( _shpB.ShapeType == DRAROVEL_ShapeType.gisShapeTypeUnknown ) ||
					 ( _shpB.ShapeType == DRAROVEL_ShapeType.gisShapeTypeNull    ) )
				{
					result = false ;
					return result ;
				}

				result = true ;
				
				if ( ( _de9im == null ) || ( _de9im.Length == 0 ) )
				{
					return result ;
				}


				// Shapes are ordered so the lower ShapeType comes first, which lets the dispatch
				// below list only those pairs. When they are swapped, the pattern is transposed so
				// its rows still refer to the original A.
				if ( _shpA.ShapeType <= _shpB.ShapeType ) {
					shape1 = _shpA ;
					shape2 = _shpB ;
					de9im  = _de9im ;
				}
				else {
					shape1 = _shpB ;
					shape2 = _shpA ;
					// The transposed pattern is cached against the last pattern seen, so repeated
					// calls with the same pattern skip transposeMatrix.
					if( _de9im != smatrixPrepared ) {
						smatrixPrepared = _de9im ;
						smatrixPreparedInv = MaskString( _de9im ) ;
					}
					de9im = smatrixPreparedInv;
				}

				pshape1 = shape1 ;

				pshape2 = shape2 ;

				// The lock levels are saved so they can be put back after the projection lock
				// below.
				lock1 = shape1.LockLevel ;

				lock2 = shape2.LockLevel ;

				// When both shapes share a layer, or both layers have the same EPSG code, both are
				// locked with gisLockProjection for the test. Otherwise they are left as they are.
				if ( ( shape1.Layer == shape2.Layer ) ||
					 ( ( shape1.Layer != null ) && ( shape2.Layer != null ) &&
					   ( shape1.Layer.CS.EPSG == shape2.Layer.CS.EPSG ) ) ) {
					isDiffrentProjections = true ;

					shape1.Lock( DRAROVEL_Lock.gisLockProjection ) ;
					
					shape2.Lock( DRAROVEL_Lock.gisLockProjection ) ;
				}
				else {
					isDiffrentProjections = false ;
				}

				switch ( shape2.ShapeType ) {
					case DRAROVEL_ShapeType.gisShapeTypePolygon :
						switch ( shape1.ShapeType ) {
							case DRAROVEL_ShapeType.gisShapeTypePolygon :
								result = relatePolygons (
											 (DRAROVEL_ShapePolygon)shape1 , (DRAROVEL_ShapePolygon)shape2 , de9im
									   ) ;
								break ;
							case DRAROVEL_ShapeType.gisShapeTypeArc :
								result = relateArcPolygon (
											 (DRAROVEL_ShapeArc)shape1 , (DRAROVEL_ShapePolygon)shape2 , de9im
									   ) ;
								break ;
							case DRAROVEL_ShapeType.gisShapeTypePoint :
							case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :
								result = relatePointPolygon (
											 shape1 , (DRAROVEL_ShapePolygon)shape2 , de9im
									   ) ;
								break ;
						}
						break ;
					case DRAROVEL_ShapeType.gisShapeTypeArc :
						switch ( shape1.ShapeType ) {
							case DRAROVEL_ShapeType.gisShapeTypeArc :
								result = relateArcs (
											 (DRAROVEL_ShapeArc)shape1 , (DRAROVEL_ShapeArc)shape2 , de9im
									   ) ;
								break ;
							case DRAROVEL_ShapeType.gisShapeTypePoint :
							case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :
								result = relatePointArc (
											 shape1 , (DRAROVEL_ShapeArc)shape2 , de9im
									   ) ;
								break ;
						}
						break ;
					case DRAROVEL_ShapeType.gisShapeTypePoint :
					case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :
						result = relatePoints ( shape1, shape2, de9im ) ;
						break ;
					default  :
						result = false ;
						break ;
				}

				if ( isDiffrentProjections ) {
					shape1.Unlock() ;
					shape2.Unlock() ;
					// Unlock clears the temporary lock. A lock the caller held before is then
					// taken again at its old level.
					if ( lock1 != DRAROVEL_Lock.gisLockNone ) {
						shape1.Lock( lock1 ) ;
					}
					if ( lock2 != DRAROVEL_Lock.gisLockNone ) {
						shape2.Lock( lock2 ) ;
					}
				}

				return result ;
			}

			/// <summary>
			/// 	<para>
			/// 		Determines whether two shapes are topologically equal.
			/// 	</para>
			/// </summary>
			/// <param name="_shpA" print='format'>
			/// first shape
			/// </param>
			/// <param name="_shpB" print='format'>
			/// second shape
			/// </param>
			/// <returns>
			/// 	<para>
			/// 		true if shapes are equal
			/// 	</para>
			/// </returns>
			/// <remarks>
			/// 	<note type="warning">
			/// 		<para>
			/// 			Use with care. May be slow for large, complex polygons or
			///         when using expensive operations. Consider using
			///         try..finally block.
			/// 		</para>
			/// 	</note>
			/// </remarks>
			/// <since>3.0</since>
			/// <exception cref="System.ArgumentException">
			/// S_102105 - for invalid DE-9IM Matrix
			/// </exception>
			public bool Equality(
				 DRAROVEL_Shape _shpA ,
				 DRAROVEL_Shape _shpB
			) {
				return Relate (
						 _shpA , _shpB , "T*F**FFF*"
					   ) ;
			}

			/// <summary>
			/// 	<para>
			/// 		Determines whether two shapes are disjoint.
			/// 	</para>
			/// </summary>
			/// <param name="_shpA" print='format'>
			/// first shape
			/// </param>
			/// <param name="_shpB" print='format'>
			/// second shape
			/// </param>
			/// <returns>
			/// 	<para>
			/// 		true if shapes are disjoint
			/// 	</para>
			/// </returns>
			/// <remarks>
			/// 	<note type="warning">
			/// 		<para>
			/// 			Use with care. May be slow for large, complex polygons or
			///         when using expensive operations. Consider using
			///         try..finally block.
			/// 		</para>
			/// 	</note>
			/// </remarks>
			/// <since>3.0</since>
			/// <exception cref="System.ArgumentException">
			/// S_102105 - for invalid DE-9IM Matrix
			/// </exception>
			public bool Disjoint(
				 DRAROVEL_Shape _shpA ,
				 DRAROVEL_Shape _shpB
			) {
				return Relate (
						 _shpA , _shpB , "FF*FF****"
					   ) ;
			}

			/// <summary>
			/// 	<para>
			/// 		Determines whether two shapes intersect.
			/// 	</para>
			/// </summary>
			/// <param name="_shpA" print='format'>
			/// first shape
			/// </param>
			/// <param name="_shpB" print='format'>
			/// second shape
			/// </param>
			/// <returns>
			/// 	<para>
			/// 		true if shapes intersect
			/// 	</para>
			/// </returns>
			/// <remarks>
			/// 	<note type="warning">
			/// 		<para>
			/// 			Use with care. May be slow for large, complex polygons or
			///         when using expensive operations. Consider using
			///         try..finally block.
			/// 		</para>
			/// 	</note>
			/// </remarks>
			/// <since>3.0</since>
			/// <exception cref="System.ArgumentException">
			/// S_102105 - for invalid DE-9IM Matrix
			/// </exception>
			public bool Intersect(
				 DRAROVEL_Shape _shpA ,
				 DRAROVEL_Shape _shpB
			) {
				// True when any of interior/interior, interior/boundary, boundary/interior or
				// boundary/boundary is non-empty. Evaluation stops at the first match.
				return
					 Relate ( _shpA , _shpB , "T********" ) ||
					 Relate ( _shpA , _shpB , "*T*******" ) ||
					 Relate ( _shpA , _shpB , "***T*****" ) ||
					 Relate ( _shpA , _shpB , "****T****" ) ;
			}

			/// <summary>
			/// 	<para>
			/// 		Determines whether two shapes touch.
			/// 	</para>
			/// </summary>
			/// <param name="_shpA" print='format'>
			/// first shape
			/// </param>
			/// <param name="_shpB" print='format'>
			/// second shape
			/// </param>
			/// <returns>
			/// 	<para>
			/// 		true if shape sectors are intersects
			/// 	</para>
			/// </returns>
			/// <remarks>
			/// 	<note type="warning">
			/// 		<para>
			/// 			Use with care. May be slow for large, complex polygons or
			///         when using expensive operations. Consider using
			///         try..finally block.
			/// 		</para>
			/// 	</note>
			/// </remarks>
			/// <since>3.0</since>
			/// <exception cref="System.ArgumentException">
			/// S_102105 - for invalid DE-9IM Matrix
			/// </exception>
			public bool Touch(
				 DRAROVEL_Shape _shpA ,
				 DRAROVEL_Shape _shpB
			) {
				// True when the interior/interior cell is empty and any of the interior/boundary,
				// boundary/interior or boundary/boundary cells is non-empty.
				return
					 Relate ( _shpA , _shpB , "FT*******" ) ||
					 Relate ( _shpA , _shpB , "F**T*****" ) ||
					 Relate ( _shpA , _shpB , "F***T****" ) ;
			}

			/// <summary>
			/// 	<para>
			/// 		Determines whether two shapes cross.
			/// 	</para>
			/// </summary>
			/// <param name="_shpA" print='format'>
			/// first shape
			/// </param>
			/// <param name="_shpB" print='format'>
			/// second shape
			/// </param>
			/// <returns>
			/// 	<para>
			/// 		true if shapes intetsect each other
			/// 	</para>
			/// </returns>
			/// <remarks>
			/// 	<note type="warning">
			/// 		<para>
			/// 			Use with care. May be slow for large, complex polygons or
			///         when using expensive operations. Consider using
			///         try..finally block.
			/// 		</para>
			/// 	</note>
			/// </remarks>
			/// <since>3.0</since>
			/// <exception cref="System.ArgumentException">
			/// S_102105 - for invalid DE-9IM Matrix
			/// </exception>
			public bool Cross(
				 DRAROVEL_Shape _shpA ,
				 DRAROVEL_Shape _shpB
			) {
				bool res;
				// A single point never crosses anything.
				if ( ( _shpA.ShapeType == DRAROVEL_ShapeType.gisShapeTypePoint ) ||
						 ( _shpB.ShapeType == DRAROVEL_ShapeType.gisShapeTypePoint ) ) {
					res = false;
				}
				else {
					if ( _shpA.ShapeType != _shpB.ShapeType ) {
						// For mixed types the lower ShapeType goes first, matching the ordering
						// Relate uses.
						if ( _shpA.ShapeType < _shpB.ShapeType ) {
							res = Relate ( _shpA , _shpB , "T*T******" ) ;
						}
						else {
							res = Relate ( _shpB , _shpA , "T*T******" ) ;
						}
					}
					else {
						// Two shapes of the same type cross only when both are arcs and their
						// interiors meet in a point. Same-type polygons or multipoints return
						// false.
						if ( _shpA.ShapeType == DRAROVEL_ShapeType.gisShapeTypeArc ) {
							res = Relate ( _shpA , _shpB , "0********" ) ;
						}
						else {
							res = false ;
						}
					}
				}
				return res ;
			}

			/// <summary>
			/// 	<para>
			/// 		Determines whether a shape A is within shape B.
			/// 	</para>
			/// </summary>
			/// <param name="_shpA" print='format'>
			/// first shape
			/// </param>
			/// <param name="_shpB" print='format'>
			/// second shape
			/// </param>
			/// <returns>
			/// 	<para>
			/// 		true if shape A is withing shape B
			/// 	</para>
			/// </returns>
			/// <remarks>
			/// 	<note type="warning">
			/// 		<para>
			/// 			Use with care. May be slow for large, complex polygons or
			///         when using expensive operations. Consider using
			///         try..finally block.
			/// 		</para>
			/// 	</note>
			/// </remarks>
			/// <since>3.0</since>
			/// <exception cref="System.ArgumentException">
			/// S_102105 - for invalid DE-9IM Matrix
			/// </exception>
			public bool Within(
				 DRAROVEL_Shape _shpA ,
				 DRAROVEL_Shape _shpB
			) {
				return Relate ( _shpA , _shpB , "T*F**F***" ) ;
			}

			/// <summary>
			/// 	<para>
			/// 		Determines whether a shape B is within shape A.
			/// 	</para>
			/// </summary>
			/// <param name="_shpA" print='format'>
			/// first shape
			/// </param>
			/// <param name="_shpB" print='format'>
			/// second shape
			/// </param>
			/// <returns>
			/// 	<para>
			/// 		true if shapeB is withing shapeA
			/// 	</para>
			/// </returns>
			/// <remarks>
			/// 	<note type="warning">
			/// 		<para>
			/// 			Use with care. May be slow for large, complex polygons or
			///         when using expensive operations. Consider using
			///         try..finally block.
			/// 		</para>
			/// 	</note>
			/// </remarks>
			/// <since>3.0</since>
			/// <exception cref="System.ArgumentException">
			/// S_102105 - for invalid DE-9IM Matrix
			/// </exception>
			public bool Contains(
				 DRAROVEL_Shape _shpA ,
				 DRAROVEL_Shape _shpB
			) {
				return Relate ( _shpA , _shpB , "T*****FF*" ) ;
			}

			/// <summary>
			/// 	<para>
			/// 		Determines whether two shapes overlap.
			/// 	</para>
			/// </summary>
			/// <param name="_shpA" print='format'>
			/// first shape
			/// </param>
			/// <param name="_shpB" print='format'>
			/// second shape
			/// </param>
			/// <returns>
			/// 	<para>
			/// 		true if shapes are intersecting or one is within second
			/// 	</para>
			/// </returns>
			/// <remarks>
			/// 	<note type="warning">
			/// 		<para>
			/// 			Use with care. May be slow for large, complex polygons or
			///         when using expensive operations. Consider using
			///         try..finally block.
			/// 		</para>
			/// 	</note>
			/// </remarks>
			/// <since>3.0</since>
			/// <exception cref="System.ArgumentException">
			/// S_102105 - for invalid DE-9IM Matrix
			/// </exception>
			public bool Overlap(
				 DRAROVEL_Shape _shpA ,
				 DRAROVEL_Shape _shpB
			) {
				bool result;
				if ( _shpA.ShapeType != _shpB.ShapeType ) {
					// Mixed types can overlap only when both are at or below MultiPoint in
					// ShapeType. Other mixed pairs return false.
					if ( ( _shpA.ShapeType <= DRAROVEL_ShapeType.gisShapeTypeMultiPoint ) &&
						 ( _shpB.ShapeType <= DRAROVEL_ShapeType.gisShapeTypeMultiPoint ) ) {
						result = Relate ( _shpA , _shpB , "T*T***T**" ) ;
					}
					else {
						result = false ;
					}
				}
				else {
					// Two arcs must share a line (dimension 1) in their interiors. Other same-type
					// pairs only need the interiors to meet.
					if ( _shpA.ShapeType == DRAROVEL_ShapeType.gisShapeTypeArc ) {
						result = Relate ( _shpA , _shpB , "1*T***T**" ) ;
					}
					else {
						result = Relate ( _shpA , _shpB , "T*T***T**" ) ;
					}
				}
				return result ;
			}
		#endregion public
	}

}
#endregion LorlaRel.NDK.DRAROVEL_Topology


// finish LorlaRel.NDK.DRAROVEL_Topology
