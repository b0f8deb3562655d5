/*
 * Checks whether the spatial relation between two shapes matches a DE-9IM pattern string, with one
 * method per pair of shape kinds: polygon/polygon, arc/polygon, arc/arc and point/polygon. Each
 * method first builds its contours into the contour1 and contour2 fields, through a
 * prepareContours overload or directly for the point case. It then walks the pattern one character
 * at a time, turning the string index into a cell number from 1 to 9 and testing that cell against
 * contour flags, edge counts or point-location tests. The first mismatch jumps to the radlab
 * label, which frees every contour not marked Persistent, and the method returns false. If every
 * cell passes, it returns true.
 */
namespace LorlaRel.NDK
{
	using System;

				using RC=LorlaRel.RTL.__Global;

	public partial class DRAROVEL_Topology : DRAROVEL_ObjectDisposable
	{
		#region relatePolygons

		/// <summary>
		/// Returns true only when prepareContours succeeds and every character of the pattern
		/// agrees with the edge classification of the two polygon contours. It also reads the
		/// crossingsNo field.
		/// </summary>
		internal bool relatePolygons(
			DRAROVEL_ShapePolygon _shpA,
			DRAROVEL_ShapePolygon _shpB,
			String _de9im
		) {
			DRAROVEL_ShapePolygon  dpoly = null;
			bool relatio_global;
			bool crossingsNo_not_zero;
			bool calculation;
			int i;
			int len;
			String de9im;

			 // The working copy goes to prepareContours by ref and the loop switches on it.
			 // Several cells still read the caller's _de9im, so they can tell '2' apart from 'T'
			 // in the same switch group.
			 de9im = _de9im;
			 crossingsNo_not_zero = false;
				
			// When preparation fails, relatio_global starts as false and the pattern loop is
			// skipped. Control still reaches radlab, so any contours already built are released.
			calculation = prepareContours(_shpA, _shpB, ref crossingsNo_not_zero,
				ref de9im, ref
				dpoly);
			relatio_global = calculation;

			if (calculation) {
				// The cell number is i + 1 - StringFirst(). If StringFirst() returns s, the
				// character at index s is cell 1 and the one at s + 4 is cell 5. In DE-9IM the
				// cells run interior, boundary, exterior of A, each against interior, boundary,
				// exterior of B.
				i = RC.StringFirst();
				len = RC.StringLast (de9im);
				if(i<=len ) {
					// Raising len by one lets the do-while stop just after the last character.
					// When StringFirst() is already past StringLast(), the loop never runs and the
					// result is left as prepareContours gave it.
					len++;
					do {
						// Characters outside the handled groups, such as '*', reach the default
						// branch and leave the cell unchecked.
						switch (de9im[i]) {
							case 'F':
							case 'f':
								switch (i + 1 - RC.StringFirst()) {
									case 1:
										// An 'F' in cell 1 fails if either contour has an edge
										// inside the other. It also fails if contour1 has no edge
										// inside and no edge outside.
										if (((contour1 as T_Contour).IsEdgeInside || (contour2 as T_Contour).IsEdgeInside)
											|| (!(contour1 as T_Contour).IsEdgeInside && !(contour1 as T_Contour).IsEdgeOutside)
										) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 2:
										if ((contour2 as T_Contour).IsEdgeInside) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 4:
										if ((contour1 as T_Contour).IsEdgeInside) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 3:
										if ((contour1 as T_Contour).IsEdgeOutside || (contour2 as T_Contour).IsEdgeInside )
										 {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 6:
										if ((contour1 as T_Contour).IsEdgeOutside) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 5:
										// For cell 5 to be empty there must be no crossing points
										// and no shared edge.
										if (crossingsNo > 0 || (contour1 as T_Contour).IsEdgeShared) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 7:
										if ((contour2 as T_Contour).IsEdgeOutside || (contour1 as T_Contour).IsEdgeInside) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 8:
										if ((contour2 as T_Contour).IsEdgeOutside) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 9:
										// Cell 9 is never allowed to be 'F' for two polygons.
										relatio_global = false;
										goto radlab;
								}
								break;
							
							// For most cells the 'T' test is the exact negation of the 'F' test
							// above. Cells 1, 3 and 7 treat '2' like 'T'. Cells 2, 4, 5, 6 and 8
							// reject '2' by checking _de9im, and cell 9 accepts every character of
							// this group.
							case 'T':
							case 't':
							case '2':
								switch (i + 1 - RC.StringFirst()) {
									case 1:
										if (!((contour2 as T_Contour).IsEdgeInside || (contour1 as T_Contour).IsEdgeInside)
										&& !(!(contour1 as T_Contour).IsEdgeInside && !(contour1 as T_Contour).IsEdgeOutside)
										) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 2:
										// Cell 2 can never be '2', and a 'T' there needs an edge
										// of contour2 inside the other shape.
										if (!(contour2 as T_Contour).IsEdgeInside || _de9im[i] == '2') {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 4:
										if (!((contour1 as T_Contour).IsEdgeInside && _de9im[i] != '2')) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 3:
										if (!((contour1 as T_Contour).IsEdgeOutside || (contour2 as T_Contour).IsEdgeInside)) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 6:
										if (!((contour1 as T_Contour).IsEdgeOutside && _de9im[i] != '2')) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 5:
										// Cell 5 passes only for a non-'2' character together with
										// at least one crossing or a shared edge. Every other
										// combination falls through to the failure below.
										if (_de9im[i] != '2') {
											if (crossingsNo > 0 || (contour1 as T_Contour).IsEdgeShared) {
												break;
											}
										}
										relatio_global = false;
										goto radlab;
									case 7:
										if (!((contour2 as T_Contour).IsEdgeOutside || (contour1 as T_Contour).IsEdgeInside)) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 8:
										if (!(_de9im[i] != '2' && (contour2 as T_Contour).IsEdgeOutside)) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 9:
									default:
										break;
								}
								break;

							// A dimension of 0 or 1 is accepted only in cell 5. Every other cell
							// rejects it outright.
							case '0':
							case '1':
								switch (i + 1 - RC.StringFirst()) {
									case 1:
									case 2:
									case 3:
									case 4:
									case 6:
									case 7:
									case 8:
									case 9:
										relatio_global = false;
										goto radlab;
									case 5:
										// Both digits need at least one crossing. '0' then demands
										// that no edge is shared, and '1' demands that some edge
										// is.
										if (crossingsNo > 0) {
											if (_de9im[i] == '0' &&
												(contour1 as T_Contour).IsEdgeShared) {
													relatio_global = false;
													goto radlab;
											}
											if (_de9im[i] == '1' &&
												!(contour1 as T_Contour).IsEdgeShared) {
													relatio_global = false;
													goto radlab;
											}
										} else {
											relatio_global = false;
											goto radlab;
										}
										break;
								}
								break;

							default:
								break;
						}
						i++;
					} while (i != len);
				}
			}
			// Shared exit for every outcome. Contours flagged Persistent stay alive because they
			// are held as a prepared cache, and all others are freed here.
			radlab:
			if (
			          contour1 != null &&
			          !(contour1 as T_Contour).Persistent
			) {
				RC.FreeObject(ref contour1);
			}
			if (
			          contour2 != null &&
			          !(contour2 as T_Contour).Persistent
			) {
				RC.FreeObject(ref contour2);
			}
			return relatio_global;
		}
		#endregion // relatePolygons

		#region relateArcPolygon

		/// <summary>
		/// Matches an arc against a polygon. prepareContours also reports a parts counter, and the
		/// per-part end vertices of contour1 are examined for the boundary-related cells.
		/// </summary>
		internal bool relateArcPolygon(
			DRAROVEL_ShapeArc _shpA,
			DRAROVEL_ShapePolygon _shpB,
			String _de9im
		) {

			DRAROVEL_ShapePolygon dpoly = null ;

			bool relatio_global;
			bool crossingsNo_not_zero;
			bool calculation;
			bool allSharedEdgesFullyShared;
			int i;
			int k;
			int len;
			int partsLen;
			DRAROVEL_ShapeArc dArc = null;

			int partsCounter;
			T_ContourPart part;
			T_Vertex v;
			String de9im;

			de9im = _de9im;
			partsCounter = 0;
			crossingsNo_not_zero = false;
			allSharedEdgesFullyShared = false;

			// This overload also fills partsCounter and allSharedEdgesFullyShared. The loop below
			// reads only partsCounter.
			calculation = prepareContours(_shpA, _shpB, ref crossingsNo_not_zero, ref de9im, ref
				dArc,
				ref
				dpoly,
				ref partsCounter, ref
				allSharedEdgesFullyShared);
			relatio_global = calculation;
			if (calculation) {
				i = RC.StringFirst();
				len = RC.StringLast(de9im);
				if (i <= len) {  
					len = len + 1;
					do {
						switch (de9im[i]) {
							// A '0' is allowed only in cell 5, and only when partsCounter is
							// positive.
							case '0':
								switch (i + 1 - RC.StringFirst()) {
									case 1:
									case 2:
									case 3:
									case 4:
									case 6:
									case 7:
									case 8:
									case 9:
										relatio_global = false;
										goto radlab;
									case 5:
										if (partsCounter <= 0) {
											relatio_global = false;
											goto radlab;
										}
										break;
								}
								break;

							
							// Any '2', in any cell, makes the match fail.
							case '2':
								relatio_global = false;
								goto radlab;

							
							case 'F':
							case 'f':
								switch (i + 1 - RC.StringFirst()) {
									case 1:
										if ((contour1 as T_Contour).IsEdgeInside) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 2:
										// Cell 2 is empty only when contour1 has no shared edge
										// and crossingsNo does not exceed partsCounter.
										if ((contour1 as T_Contour).IsEdgeShared || crossingsNo > partsCounter) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 3:
										if ((contour1 as T_Contour).IsEdgeOutside) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 4:
										// The arc's boundary consists of the end vertices of each
										// part. A non-crossing end vertex whose adjoining edge
										// lies INSIDE puts an endpoint in the polygon interior.
										// Parts for which checkBegin(k) is true are skipped.
										k = 0;
										// The loop runs k from 0 to PartsCount - 1. With
										// PartsCount 3, partsLen becomes 2, then 3 after the
										// increment, and k takes 0, 1, 2. With no parts, the loop
										// is skipped and the 'F' test passes.
										partsLen = (contour1 as T_Contour).PartsCount - 1;
										if (k <= partsLen) {  
											partsLen++;
											do {
												if (!checkBegin(k)) {
													part = (contour1 as T_Contour).listOfParts[k] as T_ContourPart;
													v = (part.VerticesList[0] as T_Vertex);
													if ((!(v.IsCrossVertex) && 
														v.NextEdgeSite == T_EdgeSite.gesInside)) {
															relatio_global = false;
															goto childexitlab;
														}
													v = (part.VerticesList[(part.VerticesList.Count - (1))] as T_Vertex);
													if ((!(v.IsCrossVertex) && 
														v.PrevEdgeSite == T_EdgeSite.gesInside)) {
															relatio_global = false;
															goto childexitlab;
														}
												}
												k++;
											} while (k != partsLen);
										}
										// Reaching this label after a normal loop finish leaves
										// relatio_global true, so the switch simply breaks. A
										// failure found inside the loop jumps here with false and
										// continues to radlab.
										childexitlab:
										if (!relatio_global) {
											goto radlab;
										}
										break;
									case 5:
										if (partsCounter > 0) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 6:
										// This is the same end-vertex scan as cell 4, but it looks
										// for an end vertex whose adjoining edge lies outside.
										k = 0;
										partsLen = (contour1 as T_Contour).PartsCount - 1;
										if (k <= partsLen) {
											partsLen++;
											do {
												if (!checkBegin(k)) {
													part = (contour1 as T_Contour).listOfParts[k] as T_ContourPart;
													v = (part.VerticesList[0] as T_Vertex);
													if ((!(v.IsCrossVertex) && 
														v.NextEdgeSite == T_EdgeSite.gesOutside)) {
															relatio_global = false;
															goto outsideExitLab;
														}
													v = (part.VerticesList[(part.VerticesList.Count - (1))] as T_Vertex);
													if ((!(v.IsCrossVertex) && 
														v.PrevEdgeSite == T_EdgeSite.gesOutside)) {
															relatio_global = false;
															goto outsideExitLab;
														}
												}
												k = k + 1;
											} while(k != partsLen);
										}
										outsideExitLab:
										if (!relatio_global) {
											goto radlab;
										}
										break;
									case 7:
										relatio_global = false;
										goto radlab;
									case 8:
										// An 'F' in cell 8 passes only if every edge of contour2
										// is shared, so SharedEdgesNo equals EdgesNo.
										if ((contour2 as T_Contour).SharedEdgesNo < (contour2 as T_Contour).EdgesNo) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 9:
										relatio_global = false;
										goto radlab;
								}
								break;
							
							case 'T':
							case 't':
							case '1':
								switch (i + 1 - RC.StringFirst()) {
									case 1:
										if (!(contour1 as T_Contour).IsEdgeInside) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 2:
										if (!((contour1 as T_Contour).IsEdgeShared
											|| crossingsNo > partsCounter)) {
												relatio_global = false;
												goto radlab;
											}
										break;
									case 3:
										if (!(contour1 as T_Contour).IsEdgeOutside) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 4:
										// This inverts the cell-4 'F' scan. The result starts
										// false and turns true at the first non-crossing end
										// vertex that has an inside edge. If there are no parts,
										// or no such vertex, it stays false and the method fails.
										relatio_global = false;
										k = 0;
										partsLen = (contour1 as T_Contour).PartsCount - 1;
										if (k <= partsLen) {
											partsLen++;
											do {
												if (!checkBegin(k)) {
													part = (contour1 as T_Contour).listOfParts[k] as T_ContourPart;
													v = (part.VerticesList[0] as T_Vertex);
													if (!(v.IsCrossVertex) && 
														v.NextEdgeSite == T_EdgeSite.gesInside)	{
															relatio_global = true;
															goto insideFoundLab;
														}
													v = (part.VerticesList[(part.VerticesList.Count - (1))] as T_Vertex);
													if (!(v.IsCrossVertex) && 
														v.PrevEdgeSite == T_EdgeSite.gesInside) {
															relatio_global = true;
															goto insideFoundLab;
														}
												}
												k = k + 1;
											} while(k != partsLen);
										}
										insideFoundLab:
										if (!relatio_global) {
											goto radlab;
										}
										break;
									case 5:
										if (partsCounter <= 0) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 6:
										// This is the outside-edge form of the search above. It
										// succeeds only when some end vertex touches an outside
										// edge.
										relatio_global = false;
										k = 0;
										partsLen = (contour1 as T_Contour).PartsCount - 1;
										if (k <= partsLen) {
											partsLen = partsLen + 1;
											do {
												if (!checkBegin(k)) {
													part = (contour1 as T_Contour).listOfParts[k] as T_ContourPart;
													v = (part.VerticesList[0] as T_Vertex);
													if (!(v.IsCrossVertex) && 
														v.NextEdgeSite == T_EdgeSite.gesOutside)	{
															relatio_global = true;
															goto aexitlab;
														}
													v = (part.VerticesList[(part.VerticesList.Count - (1))] as T_Vertex);
													if (!(v.IsCrossVertex) && 
														v.PrevEdgeSite == T_EdgeSite.gesOutside) {
															relatio_global = true;
															goto aexitlab;
														}
												}
												k++;
											} while(k != partsLen);
										}
										aexitlab:
										if (!relatio_global) {
											goto radlab;
										}
										break;
									case 8:
										// A 'T' in cell 8 needs at least one unshared edge of
										// contour2. When every edge is shared, the match fails.
										if ((contour2 as T_Contour).SharedEdgesNo < (contour2 as T_Contour).EdgesNo)
										{
											break;
										}
										relatio_global = false;
										goto radlab;
									case 7:
									case 9:
									default:
										break;
								}
								break;

							default:
								break;
						}
						i++;
					} while (i != len);
				}
			}
			radlab:
			if (
			          contour1 != null &&
			          !(contour1 as T_Contour).Persistent
			) {
				RC.FreeObject(ref contour1);
			}
			if (
			          contour2 != null &&
			          !(contour2 as T_Contour).Persistent
			) {
				RC.FreeObject(ref contour2);
			}
			return relatio_global;
		}
		#endregion // relateArcPolygon

		#region relateArcs

		/// <summary>
		/// Matches two arcs. Besides contour flags and edge counts, it calls the crossing-search
		/// helpers, which share fpart, FirstVertex and LastVertex as scratch state through ref
		/// parameters.
		/// </summary>
		internal bool relateArcs(
			DRAROVEL_ShapeArc _shpA,
			DRAROVEL_ShapeArc _shpB,
			String _de9im
		)
		{
			int i;
			int sharedConnectedEdgesNo;
			int nonSharedConnectedEdgesNo;
			
	       	bool relatio_global;
			bool commonCalc;
			T_Vertex LastVertex = null;
			T_Vertex FirstVertex = null;
			T_ContourPart     fpart = null;
			DRAROVEL_ShapeArc       shpTmp = null;
			int len;
			bool crossingsNo_not_zero;
			String de9im;
			
			de9im = _de9im;
			sharedConnectedEdgesNo = 0;
			nonSharedConnectedEdgesNo = 0;
			crossingsNo_not_zero = false;

			// This overload also returns the counts of shared and non-shared connected edges, and
			// cells 6 and 8 read them.
			commonCalc = prepareContours(_shpA, _shpB,
				ref crossingsNo_not_zero, ref de9im,
				ref shpTmp, ref sharedConnectedEdgesNo, ref nonSharedConnectedEdgesNo);
			relatio_global = commonCalc;
			if (commonCalc) {
				i = RC.StringFirst();
				len = RC.StringLast(de9im);
				if (i <= len) {
					len++;
					do {
						switch (de9im[i]) {
							// A '1' is possible only in cells 1, 3 and 7. Cell 1 needs a shared
							// edge, and cells 3 and 7 need an unshared edge on the matching
							// contour.
							case '1':
								switch (i + 1 - RC.StringFirst()) {
									case 1:
										if (!(contour1 as T_Contour).IsEdgeShared) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 2:
									case 4:
									case 5:
									case 6:
										relatio_global = false;
										goto radlab;
									case 3:
										// EdgesNo <= SharedEdgesNo means every edge of contour1 is
										// shared, so nothing of it can lie outside the other arc.
										if ((contour1 as T_Contour).EdgesNo <= (contour1 as T_Contour).SharedEdgesNo) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 7:
										if ((contour2 as T_Contour).EdgesNo <= (contour2 as T_Contour).SharedEdgesNo) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 8:
									case 9:
										relatio_global = false;
										goto radlab;
								}
								break;

							
							case '0':
								switch (i + 1 - RC.StringFirst()) {
									case 1:
										// A '0' in cell 1 needs a crossing found by
										// findCrossEndSegment and no shared edge, so the interiors
										// meet only in points.
										if (!(findCrossEndSegment(ref fpart, ref FirstVertex, ref LastVertex) && !(contour1 as T_Contour).IsEdgeShared)) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 2:
										// Cells 2 and 4 call the same helper with the contour
										// arguments swapped. Cell 2 passes contour2 first and cell
										// 4 passes contour1 first.
										if (!findSecondCrossAndEndSegment(contour2, contour1, ref fpart, ref FirstVertex, ref LastVertex)) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 3:
										relatio_global = false;
										goto radlab;
									case 4:
										if (!findSecondCrossAndEndSegment(contour1, contour2, ref fpart, ref FirstVertex, ref LastVertex)) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 6:
										if (sharedConnectedEdgesNo <= 0) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 5:
										if (!FindConnectedCrossVertices(ref fpart, ref FirstVertex, ref LastVertex)) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 7:
										relatio_global = false;
										goto radlab;
									case 8:
										if (nonSharedConnectedEdgesNo <= 0) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 9:
										relatio_global = false;
										goto radlab;
								}
								break;
							
							case '2':
								// The index is converted to the cell number here. The branch
								// lets only one cell through.
								if (i + 1 - RC.StringFirst() != 9) {
									relatio_global = false;
									goto radlab;
								}
								break;
							
							case 'F':
							case 'f':
								switch (i + 1 - RC.StringFirst()) {
									case 1:
										// Because || short-circuits, findCrossEndSegment runs only
										// when contour1 has no shared edge. Otherwise fpart,
										// FirstVertex and LastVertex keep their previous values.
										if ((contour1 as T_Contour).IsEdgeShared || findCrossEndSegment(ref fpart, ref FirstVertex, ref LastVertex)) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 2:
										if (findSecondCrossAndEndSegment(contour2, contour1, ref fpart, ref FirstVertex, ref LastVertex)) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 3:
										if ((contour1 as T_Contour).EdgesNo > (contour1 as T_Contour).SharedEdgesNo) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 4:
										if (findSecondCrossAndEndSegment(contour1, contour2, ref fpart, ref FirstVertex, ref LastVertex)) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 6:
										if (sharedConnectedEdgesNo > 0) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 5:
										if (FindConnectedCrossVertices(ref fpart, ref FirstVertex, ref LastVertex)) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 7:
										if ((contour2 as T_Contour).SharedEdgesNo < (contour2 as T_Contour).EdgesNo) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 8:
										if (nonSharedConnectedEdgesNo > 0) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 9:
										relatio_global = false;
										goto radlab;
									default:
										break;
								}
								break;
							
							case 'T':
							case 't':
								switch (i + 1 - RC.StringFirst()) {
									case 1:
										// Here the helper runs first, so the ref scratch variables
										// are always updated before IsEdgeShared is consulted.
										if (!(findCrossEndSegment(ref fpart, ref FirstVertex, ref LastVertex) ||
											(contour1 as T_Contour).IsEdgeShared)
										) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 2:
										if (!findSecondCrossAndEndSegment(contour2, contour1, ref fpart, ref FirstVertex, ref LastVertex)) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 3:
										if ((contour1 as T_Contour).EdgesNo <= (contour1 as T_Contour).SharedEdgesNo) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 4:
										if (!findSecondCrossAndEndSegment(contour1, contour2, ref fpart, ref FirstVertex, ref LastVertex)) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 6:
										if (sharedConnectedEdgesNo <= 0) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 5:
										if (!FindConnectedCrossVertices(ref fpart, ref FirstVertex, ref LastVertex)) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 7:
										// A 'T' in cell 7 passes only when contour2 has an
										// unshared edge. When every edge is shared, control falls
										// to the failure below.
										if ((contour2 as T_Contour).SharedEdgesNo < (contour2 as T_Contour).EdgesNo) {
											break;
										}
										relatio_global = false;
										goto radlab;
									case 8:
										if (nonSharedConnectedEdgesNo <= 0) {
											relatio_global = false;
											goto radlab;
										}
										break;
									case 9:
										// Reads the caller's original pattern. If it holds '1' at
										// this position, the match fails, even though the working
										// copy shows 'T' here.
										if (_de9im[i] == '1') {
											relatio_global = false;
											goto radlab;
										}
										break;
									default:
										break;
								}
								break;
							
							default:
								break;
						}
						i++;
					} while (i != len);
				}
			}
			// Same cleanup as in the other relate methods. Persistent contours survive and all
			// others are freed.
			radlab:
			if (
			          contour1 != null &&
			          !(contour1 as T_Contour).Persistent
			) {
				RC.FreeObject(ref contour1);
			}
			if (
			          contour2 != null &&
			          !(contour2 as T_Contour).Persistent
			) {
				RC.FreeObject(ref contour2);
			}
			return relatio_global;
		}
		#endregion // relateArcs

		#region relatePointPolygon
		/// <summary>
		/// Tests the points of part 0 of _shpA against a polygon contour. It builds or reuses
		/// contour1 itself and uses only contour1, while contour2 is set to null only in the cached
		/// branch.
		/// </summary>
		internal bool relatePointPolygon(
			DRAROVEL_Shape     _shpA,
			DRAROVEL_ShapePolygon _shpB,
			String _de9im
		)
		{
			DRAROVEL_ShapePolygon dpoly ;			
			int i, j;
			DRAROVEL_Point pt;
			int len2;
			int cnt;
			bool relatio_global;
			bool mustDispose;
			bool calc;
			String de9im;
			relatio_global = true;
			de9im = _de9im;

			try {
				// When _shpB is the prepared shape and a contour is cached for it, the cached
				// contour is reused instead of being rebuilt.
				if ((object)_shpB == (object)pshapePrepared && pcontourPrepared != null) {
					contour1 = pcontourPrepared;
					contour2 = null;
					// A cached contour with no content stops processing through the runtime Abort
					// call.
					if ((pcontourPrepared as T_Contour).Count == 0) {
						LorlaRel.RTL.__Global.Abort();
					}

				} else {
					
					// The tolerance is computed before a new contour is built.
					computeTolerance();
					// For the prepared shape, the new contour is flagged Persistent and cached, so
					// radlab does not free it and later calls can reuse it.
					if ((object)_shpB == (object)pshapePrepared) {
						contour1 = new T_Contour(false, (DRAROVEL_Shape)_shpB, this, true) as object;
						(contour1 as T_Contour).Persistent = true;
						pcontourPrepared = contour1;
					} else {
						contour1 = new T_Contour(false, (DRAROVEL_Shape)_shpB, this, false) as object;
					}
				

					// Empty-contour path. mustDispose records whether the freed contour was the
					// cached one, so the cache can be cleared or replaced afterwards.
					if ((contour1 as T_Contour).Count == 0) {
						mustDispose = (contour1 as T_Contour).Persistent;
						RC.FreeObject(ref contour1);
						// firstInteriorNotUsed receives the working pattern by ref. When it
						// returns false, the method returns false at once, clearing the cache if
						// the freed contour came from it.
						calc = firstInteriorNotUsed(ref de9im);	
						if (!calc)	{
							if (mustDispose) {
								pshapePrepared = null;
								pcontourPrepared = null;
							}
							relatio_global = calc;
							return relatio_global;
						}
						// The replacement contour is built from a polygon that makeDPoly derives
						// from _shpA. That polygon is freed as soon as the contour exists.
						dpoly = makeDPoly(_shpA);
						contour1 = new T_Contour(false, (DRAROVEL_Shape)dpoly, this, false) as object;
						object dpolyObj = dpoly;
						RC.FreeObject(ref dpolyObj);
						// In the prepared case the replacement contour takes the cache slot and is
						// flagged Persistent, so the cleanup at radlab leaves it.
						if (mustDispose) {
							pcontourPrepared = contour1;
							(contour1 as T_Contour).Persistent = mustDispose;
						}
					}
				}
			} catch (Exception) {
					// Any exception while building contours frees a non-persistent contour1 and
					// makes the method return false.
					if (
					          contour1 != null &&
					          !(contour1 as T_Contour).Persistent
					) {
						RC.FreeObject(ref contour1);
					}
					relatio_global = false;
				}
			if (!relatio_global) {
				return relatio_global;
			}

			// len2 is the index of the last point in part 0. For a part of two points it is 1, so
			// j runs over 0 and 1. For an empty part it is -1, the point loops are skipped, 'F'
			// cells pass and 'T' cells fail.
			len2 = _shpA.GetPartSize(0) - (1);
			
			i = RC.StringFirst();
			int radodecisioncount = RC.StringLast(de9im);
			if (i <= radodecisioncount) {
				radodecisioncount++;
				do {
					switch (de9im[i]) {
						case 'F':
						case 'f':
							switch (i + 1 - RC.StringFirst()) {
								case 1:
									// An 'F' in cell 1 fails as soon as one point is strictly
									// inside, meaning inside the contour but not on it.
									j = 0;
									cnt = len2;
									if (j <= cnt) {
										cnt++;
										do {
											pt = _shpA.GetPoint(0, j);
											if (!(contour1 as T_Contour).IsPointOnContour(pt) && (contour1 as T_Contour).IsPointInsideContour(pt))
											{
												relatio_global = false;
												goto interiorExitLab;
											}
											j++;
										} while (j != cnt);
									}
									interiorExitLab:
									if (!relatio_global) {
										goto radlab;
									}
									break;
								case 2:
									j = 0;
									cnt = len2;
									if (j <= cnt) {
										cnt++;
										do {
											pt = _shpA.GetPoint(0, j);
											if ((contour1 as T_Contour).IsPointOnContour(pt)) {
												relatio_global = false;
												goto boundaryExitLab;
											}
											j++;
										} while (j != cnt);
									}
									boundaryExitLab:
									if (!relatio_global) {
										goto radlab;
									}
									break;
								case 3:
									j = 0;
									cnt = len2;
									if (j <= cnt) {
										cnt++;
										do {
											pt = _shpA.GetPoint(0, j);
											// A point that is neither inside nor on the contour
											// lies outside, so an 'F' in cell 3 fails on the first
											// such point.
											if (!(contour1 as T_Contour).IsPointInsideContour(pt) && !(contour1 as T_Contour).IsPointOnContour(pt))
											{
												relatio_global = false;
												goto exteriorExitLab;
											}
											j++;
										} while (j != cnt);
									}
									exteriorExitLab:
									if (!relatio_global) {
										goto radlab;
									}
									break;
								// Cells 7 to 9 can never be 'F' here. Cells 4 to 6 fall to the
								// default branch and pass.
								case 7:
								case 8:
								case 9:
									relatio_global = false;
									goto radlab;
								default:
									break;
							}
							break;

						case 'T':
						case 't':
						case '0':
							switch (i + 1 - RC.StringFirst()) {
								case 1:
									// A 'T' or '0' in cell 1 starts as a failure and succeeds at
									// the first point strictly inside the contour. Cells 2 and 3
									// use the same pattern for points on the contour and points
									// outside it.
									relatio_global = false;
									j = 0;
									cnt = len2;
									if (j <= cnt) {
										cnt = cnt + 1;
										do {
											pt = _shpA.GetPoint(0, j);
											if ((contour1 as T_Contour).IsPointInsideContour(pt) && !(contour1 as T_Contour).IsPointOnContour(pt))
											{
												relatio_global = true;
												goto a_exitlab;
											}
											j++;
										} while (j != cnt);
									}
									a_exitlab:
									if (!relatio_global) {
										goto radlab;
									}
									break;
								case 2:
									relatio_global = false;
									j = 0;
									cnt = len2;
									if (j <= cnt) {
										cnt++;
										do {
											pt = _shpA.GetPoint(0, j);
											if ((contour1 as T_Contour).IsPointOnContour(pt)) {
												relatio_global = true;
												goto onContourLab;
											}
											j++;
										} while (j != cnt);
									}
									onContourLab:
									if (!relatio_global) {
										goto radlab;
									}
									break;
								case 3:
									relatio_global = false;
									j = 0;
									cnt = len2;
									if (j <= cnt) {
										cnt = cnt + 1;
										do {
											pt = _shpA.GetPoint(0, j);
											if (!((contour1 as T_Contour).IsPointOnContour(pt) || (contour1 as T_Contour).IsPointInsideContour(pt)))
											{
												relatio_global = true;
												goto outsideLab;
											}
											j++;
										} while (j != cnt);
									}
									outsideLab:
									if (!relatio_global) {
										goto radlab;
									}
									break;
								case 4:
								// Cells 4 to 6 reject any non-empty value.
								case 5:
								case 6:
									relatio_global = false;
									goto radlab;
								case 7:
								case 8:
								case 9:
									// Cells 7 to 9 accept 'T' but reject '0'. The check reads the
									// caller's _de9im, because the working copy may have been
									// changed by firstInteriorNotUsed.
									if (_de9im[i] != '0') {
										break;
									}
										relatio_global = false;
										goto radlab;
								default:
									break;
							}
							break;

						case '1':
							// As in relateArcs, this compares the cell number, not the raw string
							// index.
							if (i + 1 - RC.StringFirst() != 8) {
								relatio_global = false;
								goto radlab;
							}
							break;

						case '2':
							// A '2' passes only in cell 7 or cell 9.
							if (i + 1 - RC.StringFirst() != 7 && i + 1 - RC.StringFirst() != 9) {
								relatio_global = false;
								goto radlab;
							}
							break;

						default:
							break;
					}
					i++;
				} while (i != radodecisioncount);
			}
			
			// Unlike the other methods, this cleanup has no null test. It frees contour1 unless it
			// is the persistent cached contour.
			radlab:
			
			if (!(contour1 as T_Contour).Persistent) {
				RC.FreeObject(ref contour1);
			}
			
			return relatio_global;
			
		}

		#endregion //relatePointPolygon

	}
}
