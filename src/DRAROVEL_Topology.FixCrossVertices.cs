/*
 * Finds places where edges of the two contours touch, run together or cross within gridStep09, and
 * gives each such place a vertex on both contours, paired through joinCommonVertices.
 * fixCrossVertices walks each part of contour1 edge by edge. For each edge it walks each part of
 * contour2 edge by edge, using extents widened by gridStep to skip pieces that are far apart.
 * Edges that lie together are snapped and marked as shared. Otherwise an endpoint lying on the
 * other edge, or the true crossing point, is chosen; an existing vertex is moved onto it or a new
 * vertex is inserted. After any insertion or deletion the scan restarts from saved positions, and
 * an Abort from the FOnBusy handler ends it early.
 */
namespace LorlaRel.NDK
{
    using System;
    using LorlaRel.NDK;

    using LorlaRel.RTL;

    public partial class DRAROVEL_Topology : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// Changes the contour1 and contour2 fields in place. It may swap them for the scan, but it
        /// swaps them back before returning, also when an Abort ends the scan.
        /// </summary>
        internal void fixCrossVertices() {
            // pA holds the chosen 2D point. p3D is its 3D form with Z and M taken from the
            // contour1 edge (pVV1), and tP3D is the same point with Z and M taken from the
            // contour2 edge (pVV3).
            DRAROVEL_Point pA = new DRAROVEL_Point();
            DRAROVEL_Point3D p3D = new DRAROVEL_Point3D(); DRAROVEL_Point3D tP3D = new DRAROVEL_Point3D();
            bool checkVertex, flAdded, needToCheckNext;
            DRAROVEL_Line lL1 = new DRAROVEL_Line(); DRAROVEL_Line lL2 = new DRAROVEL_Line();
            // k1, k3 and k2 are resume positions: the contour1 vertex index, the contour2 part
            // index and the contour2 vertex index where the scan picks up again after a list has
            // changed.
            int mask, ci, cj, k1, k2, k3, nextK, nextL;
            double tT1, tT2, tT3, tT4, tT5, tT6, dT1, dT2, dT3, dT4, dT5, dT6, dT7;
            T_Vertex pVV1, pVV2, pVV3, pVV4;
            T_Vertex pVMissingStart, pToInsert, pCVI;
            DRAROVEL_Extent e1 = new DRAROVEL_Extent();
            object pTmp;
            // Stays true while no vertex list has been changed. False means a vertex was inserted
            // or deleted, and the do-while loop below has to restart the scan from the saved
            // positions.
            bool NextPart1Needed;
            long donePointsNo = 0;
            int busyProgress = 0;
            // True when contour1's extent lies strictly inside contour2's on all four sides. For
            // example, X 2..8 inside X 0..10 and Y 1..4 inside Y 0..5 gives true; a shared edge
            // such as XMax 10 against 10 gives false.
            bool fullExtentSharing = ( contour1 as T_Contour ).Extent.YMin >
                                     ( contour2 as T_Contour ).Extent.YMin
                                   && ( contour1 as T_Contour ).Extent.YMax <
                                     ( contour2 as T_Contour ).Extent.YMax
                                   && ( contour1 as T_Contour ).Extent.XMin >
                                     ( contour2 as T_Contour ).Extent.XMin
                                   && ( contour1 as T_Contour ).Extent.XMax <
                                     ( contour2 as T_Contour ).Extent.XMax;
            // The outer contour, or else the one with more vertices, becomes contour1 (for
            // example, counts 10 and 50 swap). From here on the flag only records whether a swap
            // was made, so the swap can be undone at the end.
            if ( fullExtentSharing || ( contour1 as T_Contour ).Count < ( contour2 as T_Contour ).Count ) {
                pTmp = contour1 ;
                contour1 = contour2 ;
                contour2 = pTmp ;
                fullExtentSharing = true ;
            }
            else {
                fullExtentSharing = false ;
            }

            // Both counters are reset before the scan; nothing further in this method changes
            // them.
            crossingsNo = 0;
            checkCombine = false;
            // Total vertex count of the scanned contour, used as the denominator of the progress
            // fraction.
            long tPointsNo = (contour1 as T_Contour).getVertexNo();
            for (int i = 0; i <= (contour1 as T_Contour).PartsCount - 1; i++)
            {
                (contour1 as T_Contour).Part = i;
                T_ContourPart pPart11 = (contour1 as T_Contour).listOfParts[i] as T_ContourPart;
                // Skips a whole contour1 part when its extent, widened by gridStep, misses
                // contour2's extent on any side.
                if (pPart11.Extent.YMin > (contour2 as T_Contour).Extent.YMax + gridStep) continue;
                if (pPart11.Extent.YMax < (contour2 as T_Contour).Extent.YMin - gridStep) continue;
                if (pPart11.Extent.XMin > (contour2 as T_Contour).Extent.XMax + gridStep) continue;
                if (pPart11.Extent.XMax < (contour2 as T_Contour).Extent.XMin - gridStep) continue;
                // Per-edge extents are built lazily and released by FreeExtentsArrays once the
                // scan is over.
                if (pPart11.ExtentsArray == null) pPart11.SetExtents(gridStep);
                // Resume positions start from zero for each contour1 part.
                k1 = 0;
                k2 = 0;
                k3 = 0;
                // Each pass of this loop scans from the saved positions. A pass that ends with
                // NextPart1Needed false, because a vertex was inserted or deleted, runs again,
                // since the lists and extents it walked are now stale.
                do
                {
                    NextPart1Needed = true;
                    // Deletions can shrink the list below the resume index; in that case the part
                    // is finished.
                    if (k1 >= pPart11.VerticesList.Count) break;
                    ci = k1;
                    // pVV1 is read again from the list on each pass, so a restart sees the
                    // relinked vertices. pVV2 follows the linked ring, not the list.
                    pVV1 = (T_Vertex)(pPart11.VerticesList[ci]);
                    pVV2 = pVV1.NextVertex;
                    for (int j = ci; j <= pPart11.VerticesList.Count - 1; j++)
                    {
                        k1 = j;
                        // nextK is the list index of pVV2. With 5 vertices, j = 4 gives nextK = 0,
                        // the closing edge back to the first vertex.
                        if (j < pPart11.VerticesList.Count - 1)
                            nextK = j + 1;
                        else nextK = 0;
                        // On the first edge pVV1 comes from the list; after that the pair walks
                        // forward along NextVertex links.
                        if (j > ci)
                        {
                            pVV1 = pVV2;
                            pVV2 = pVV1.NextVertex;
                        }
                        // A break, not a continue: once the extent entry for j lies outside
                        // contour2's extent, the rest of this part is not scanned. Control leaves
                        // the do-while with NextPart1Needed still true.
                        if (pPart11.ExtentsArray[j].YMin > (contour2 as T_Contour).Extent.YMax) break;
                        if (pPart11.ExtentsArray[j].YMax < (contour2 as T_Contour).Extent.YMin) break;
                        if (pPart11.ExtentsArray[j].XMin > (contour2 as T_Contour).Extent.XMax) break;
                        if (pPart11.ExtentsArray[j].XMax < (contour2 as T_Contour).Extent.XMin) break;
                        // e1 is the edge's bounding box widened by gridStep. For V1 (0,0), V2
                        // (10,4) and gridStep 1 it spans X -1..11 and Y -1..5. Edges whose box
                        // misses contour2's extent are skipped.
                        e1.YMin = LorlaRel.RTL.__Global.Min(pVV1.WorkPoint2.Y, pVV2.WorkPoint2.Y) - gridStep;
                        if ((contour2 as T_Contour).Extent.YMax < e1.YMin) continue;
                        e1.YMax = LorlaRel.RTL.__Global.Max(pVV1.WorkPoint2.Y, pVV2.WorkPoint2.Y) + gridStep;
                        if ((contour2 as T_Contour).Extent.YMin > e1.YMax) continue;
                        e1.XMin = LorlaRel.RTL.__Global.Min(pVV1.WorkPoint2.X, pVV2.WorkPoint2.X) - gridStep;
                        if ((contour2 as T_Contour).Extent.XMax < e1.XMin) continue;
                        e1.XMax = LorlaRel.RTL.__Global.Max(pVV1.WorkPoint2.X, pVV2.WorkPoint2.X) + gridStep;
                        if ((contour2 as T_Contour).Extent.XMin > e1.XMax) continue;
                        // Progress is reported every 1000th edge index, but only for edges that
                        // pass the extent tests above. For example, busyStep 100, j 2000,
                        // donePointsNo 3000 and tPointsNo 10000 give busyProgress (100 × 5000) /
                        // 10000 = 50.
                        if (busyUsed && (j % 1000 == 0) ) {
                            if ( busyStep != 0 ) busyProgress = (int)( ( busyStep * ( j + donePointsNo ) ) / tPointsNo );
                            DRAROVEL_BusyEventArgs bv1 = new DRAROVEL_BusyEventArgs( inProgress + busyProgress, fullProgress,
                                                                            doBreak ) ;
                            try {
                            FOnBusy( this, bv1 );
                            }finally{
                                // Abort is read in the finally block, so doBreak picks up the
                                // handler's request before the event arguments are freed.
                                doBreak = bv1.Abort ;
                                pTmp = bv1 ;
                                __Global.FreeObject( ref pTmp ) ;
                            }
                            // Leaves the edge loop. The doBreak checks after the do-while and the
                            // part loop then stop the whole scan.
                            if ( doBreak ) break ;
                        }
                        // Resumes contour2 at the part where the last pass changed a list; it is
                        // reset to 0 after each fully scanned contour1 edge.
                        int i2 = k3;
                        for (int k = i2; k <= (contour2 as T_Contour).PartsCount - 1; k++)
                        {
                            k3 = k;
                            (contour2 as T_Contour).Part = k;
                            T_ContourPart pPart21 = (contour2 as T_Contour).listOfParts[k] as T_ContourPart;
                            // When contour2 has several parts, this skips parts whose extent,
                            // widened by gridStep, misses this contour1 part's extent.
                            if ((contour2 as T_Contour).PartsCount > 1)
                            {
                                if (pPart11.Extent.YMin > pPart21.Extent.YMax + gridStep) continue;
                                if (pPart11.Extent.YMax < pPart21.Extent.YMin - gridStep) continue;
                                if (pPart11.Extent.XMin > pPart21.Extent.XMax + gridStep) continue;
                                if (pPart11.Extent.XMax < pPart21.Extent.XMin - gridStep) continue;
                            }
                            // A resume index carried over from another part can exceed this part's
                            // size. In that case it restarts at 0, and this part is skipped on
                            // this visit.
                            if (k2 >= (pPart21.VerticesList.Count))
                            {
                                k2 = 0;
                                continue;
                            }
                            if (pPart21.ExtentsArray == null) pPart21.SetExtents(gridStep);
                            cj = k2;
                            pVV3 = (T_Vertex)(pPart21.VerticesList[cj]);
                            pVV4 = pVV3.NextVertex;
                            // Same resume pattern as the outer edge loop: pVV3 comes from the list
                            // at cj, and later edges follow NextVertex links.
                            for (int l = cj; l <= pPart21.VerticesList.Count - 1; l++)
                            {
                                k2 = l;
                                if (l < pPart21.VerticesList.Count - 1)
                                    nextL = l + 1;
                                else nextL = 0;
                                if (l > cj)
                                {
                                    pVV3 = pVV4;
                                    pVV4 = pVV3.NextVertex;
                                }
                                // As with the contour1 edges, an extent entry outside e1 ends the
                                // scan of this contour2 part.
                                if (pPart21.ExtentsArray[l].YMin > e1.YMax) break;
                                if (pPart21.ExtentsArray[l].YMax < e1.YMin) break;
                                if (pPart21.ExtentsArray[l].XMin > e1.XMax) break;
                                if (pPart21.ExtentsArray[l].XMax < e1.XMin) break;
                                // Skips a contour2 edge that lies wholly on one side of e1, or
                                // that is already marked as shared with some edge.
                                if (pVV3.WorkPoint2.X < e1.XMin && pVV4.WorkPoint2.X < e1.XMin) k2++;
                                else if (pVV3.WorkPoint2.X > e1.XMax && pVV4.WorkPoint2.X > e1.XMax) k2++;
                                else if (pVV3.WorkPoint2.Y < e1.YMin && pVV4.WorkPoint2.Y < e1.YMin) k2++;
                                else if (pVV3.WorkPoint2.Y > e1.YMax && pVV4.WorkPoint2.Y > e1.YMax) k2++;
                                else if (pVV3.NextEdgeSite != T_EdgeSite.gesNone) k2++;
                                else {
                                    // tT2 and tT3 compare the endpoints crosswise. If V1 is near
                                    // V4 and V2 is near V3, the two edges lie together in opposite
                                    // directions.
                                    tT2 = __Global.GisPoint2Point(pVV1.WorkPoint2, pVV4.WorkPoint2);
                                    tT3 = __Global.GisPoint2Point(pVV2.WorkPoint2, pVV3.WorkPoint2);
                                    if (tT2 < gridStep09 && tT3 < gridStep09) {
                                        // Already joined as an opposite-direction pair, so the
                                        // next contour2 edge is tried.
                                        if (pVV1.NextEdgeSite == T_EdgeSite.gesSharedCD) continue;
                                        joinCommonVertices(pVV1, pVV4);
                                        joinCommonVertices(pVV2, pVV3);
                                        // After the endpoints are paired, contour1's endpoints
                                        // take contour2's exact work coordinates, and both edges
                                        // are marked gesSharedCD on the facing vertex sides.
                                        pVV1.WorkPoint2 = pVV4.WorkPoint2;
                                        pVV2.WorkPoint2 = pVV3.WorkPoint2;
                                        pVV1.WorkPoint3 = pVV4.WorkPoint3;
                                        pVV2.WorkPoint3 = pVV3.WorkPoint3;
                                        pVV1.NextEdgeSite = T_EdgeSite.gesSharedCD;
                                        pVV2.PrevEdgeSite = T_EdgeSite.gesSharedCD;
                                        pVV3.NextEdgeSite = T_EdgeSite.gesSharedCD;
                                        pVV4.PrevEdgeSite = T_EdgeSite.gesSharedCD;
                                        // Leaves the contour2 edge loop with NextPart1Needed still
                                        // true, so no restart happens. The scan goes on with the
                                        // next contour2 part from its first vertex.
                                        break;
                                    }
                                    // Same test in the same direction: V1 near V3 and V2 near V4
                                    // means the edges run together. They are marked gesSharedSD in
                                    // the same way.
                                    tT4 = __Global.GisPoint2Point(pVV1.WorkPoint2, pVV3.WorkPoint2);
                                    tT5 = __Global.GisPoint2Point(pVV2.WorkPoint2, pVV4.WorkPoint2);
                                    if (tT4 < gridStep09 && tT5 < gridStep09) {
                                        if (pVV1.NextEdgeSite == T_EdgeSite.gesSharedSD) continue;
                                        joinCommonVertices(pVV1, pVV3);
                                        joinCommonVertices(pVV2, pVV4);
                                        pVV1.WorkPoint2 = pVV3.WorkPoint2;
                                        pVV1.WorkPoint3 = pVV3.WorkPoint3;
                                        pVV2.WorkPoint2 = pVV4.WorkPoint2;
                                        pVV2.WorkPoint3 = pVV4.WorkPoint3;
                                        pVV1.NextEdgeSite = T_EdgeSite.gesSharedSD;
                                        pVV2.PrevEdgeSite = T_EdgeSite.gesSharedSD;
                                        pVV3.NextEdgeSite = T_EdgeSite.gesSharedSD;
                                        pVV4.PrevEdgeSite = T_EdgeSite.gesSharedSD;
                                        break;
                                    }
                                    // The distance values start at FTolerance, so a test that is
                                    // not run is never the nearest candidate. mask collects which
                                    // endpoint lies on the other edge: 1 = V3 on V1-V2, 2 = V4 on
                                    // V1-V2, 4 = V1 on V3-V4, 8 = V2 on V3-V4.
                                    flAdded = false;
                                    pVMissingStart = null;
                                    mask = 0 ;
                                    needToCheckNext = true ;
                                    dT7 = FTolerance;
                                    tT6 = FTolerance;
                                    // When V3 is already paired with V1 or V2, its test is
                                    // skipped. needToCheckNext is also cleared, which suppresses
                                    // the line-crossing search further down.
                                    if (pVV3.CommonVertex == null) checkVertex = true;
                                    else if (!isCommonVertex(pVV3, pVV1) && !isCommonVertex(pVV3, pVV2)) checkVertex = true;
                                    else {
                                        checkVertex = false;
                                        needToCheckNext = false ;
                                    }
                                    if (checkVertex) {
                                        // Bit 1 is set when V3 lies within gridStep09 of edge
                                        // V1-V2, and is exactly on it or no farther from the edge
                                        // than from V1 or V2.
                                        tT1 = __Global.GisLine2Point(pVV1.WorkPoint2, pVV2.WorkPoint2, pVV3.WorkPoint2);
                                        if (tT1 < gridStep09) {
                                            if (tT1 == 0 || (tT1 <= tT4 && tT1 <= tT3))
                                                mask = 1;
                                        }
                                    }
                                    else tT1 = FTolerance;
                                    // Same rule for V1 against the contour2 edge, with V1 already
                                    // paired to V3 or V4 skipping the test.
                                    if (pVV1.CommonVertex == null) checkVertex = true;
                                    else if (!isCommonVertex(pVV1, pVV3) && !isCommonVertex(pVV1, pVV4)) checkVertex = true;
                                    else {
                                        checkVertex = false;
                                        needToCheckNext = false ;
                                    }
                                    if (checkVertex) {
                                        // Bit 4 is set when V1 lies within gridStep09 of edge
                                        // V3-V4, and is exactly on it or no farther from it than
                                        // from V3 or V4.
                                        dT1 = __Global.GisLine2Point(pVV3.WorkPoint2, pVV4.WorkPoint2, pVV1.WorkPoint2);
                                        if (dT1 < gridStep09) {
                                            if (dT1 == 0 || (dT1 <= tT4 && dT1 <= tT2))
                                                mask |= 4;
                                        }
                                    }
                                    else dT1 = FTolerance;
                                    // The V4 and V2 tests run only when neither V3 nor V1 was
                                    // found on the other edge.
                                    if (mask == 0) {
                                        if (pVV4.CommonVertex == null) checkVertex = true;
                                        else if (!isCommonVertex(pVV4, pVV1) && !isCommonVertex(pVV4, pVV2)) checkVertex = true;
                                        else {
                                            checkVertex = false;
                                            needToCheckNext = false ;
                                        }
                                        if (checkVertex) {
                                            tT6 = __Global.GisLine2Point(pVV1.WorkPoint2, pVV2.WorkPoint2, pVV4.WorkPoint2);
                                            if (tT6 < gridStep09) {
                                                if (tT6 == 0 || (tT6 <= tT2 && tT6 <= tT5))
                                                    mask |= 2;
                                            }
                                        }
                                        // The V2 test runs only when pVV2 links to itself as its
                                        // own next vertex.
                                        if (pVV2.NextVertex == pVV2) {
                                            if (pVV2.CommonVertex == null) checkVertex = true;
                                            else if (!isCommonVertex(pVV2, pVV3) && !isCommonVertex(pVV2, pVV4)) checkVertex = true;
                                            else {
                                                checkVertex = false;
                                                needToCheckNext = false ;
                                            }
                                            if (checkVertex) {
                                                dT7 = __Global.GisLine2Point(pVV3.WorkPoint2,pVV4.WorkPoint2,pVV2.WorkPoint2);
                                                if (dT7 < gridStep09) {
                                                    if (dT7 == 0 || (dT7 <= tT3 && tT6 <= tT5))
                                                        mask |= 8;
                                                }
                                            }
                                        }
                                    }
                                    // Among the set bits, the smallest distance wins, with dT2
                                    // holding the best distance so far. For example, mask 5 with
                                    // tT1 = 0.02 and dT1 = 0.01: bit 1 sets dT2 = 0.02, then V1
                                    // wins at 0.01 and the mask becomes 4.
                                    if (mask != 0) {
                                        if ((mask & 1) != 0) {
                                            // V3's position is the candidate. p3D gets contour1's
                                            // Z and M, while tP3D keeps V3's own values.
                                            pA = pVV3.WorkPoint2;
                                            tP3D = pVV3.WorkPoint3;
                                            p3D = tP3D;
                                            p3D.Z = pVV1.WorkPoint3.Z;
                                            p3D.M = pVV1.WorkPoint3.M;
                                            pVMissingStart = pVV3;
                                            dT2 = tT1;
                                        }
                                        else dT2 = FTolerance;
                                        // V4 replaces V3 only if it is strictly closer; otherwise
                                        // its bit is dropped.
                                        if ((mask & 2) != 0) {
                                            if (tT6 < dT2) {
                                                pA = pVV4.WorkPoint2;
                                                tP3D = pVV4.WorkPoint3;
                                                p3D = tP3D;
                                                p3D.Z = pVV1.WorkPoint3.Z;
                                                p3D.M = pVV1.WorkPoint3.M;
                                                pVMissingStart = pVV4;
                                                mask &= ~1;
                                                dT2 = tT6;
                                            }
                                            else mask &= ~2;
                                        }
                                        // V1 beats any earlier choice only if strictly closer.
                                        // Here tP3D is the one rebuilt, with contour2's Z and M.
                                        if ((mask & 4) != 0) {
                                            if (dT1 < dT2) {
                                                pA = pVV1.WorkPoint2;
                                                p3D = pVV1.WorkPoint3;
                                                tP3D = p3D;
                                                tP3D.Z = pVV3.WorkPoint3.Z;
                                                tP3D.M = pVV3.WorkPoint3.M;
                                                pVMissingStart = pVV1;
                                                mask &= ~3;
                                                dT2 = dT1;
                                            }
                                            else mask &= ~4;
                                        }
                                        // V2 is taken only if strictly closer than the best
                                        // distance so far.
                                        if ((mask & 8) != 0 && dT7 < dT2) {
                                            pA = pVV2.WorkPoint2;
                                            p3D = pVV2.WorkPoint3;
                                            tP3D = p3D;
                                            tP3D.Z = pVV3.WorkPoint3.Z;
                                            tP3D.M = pVV3.WorkPoint3.M;
                                            pVMissingStart = pVV2;
                                        }
                                        // A near-vertex case was found, so the crossing search
                                        // below is skipped.
                                        flAdded = true;
                                    }
                                    // When no endpoint lies on the other edge and no paired vertex
                                    // blocked the tests, the true intersection of the two segments
                                    // is computed into pA.
                                    if ( (!flAdded) && ( needToCheckNext )) {
                                        lL1.A = pVV1.WorkPoint2;
                                        lL1.B = pVV2.WorkPoint2;
                                        lL2.A = pVV3.WorkPoint2;
                                        lL2.B = pVV4.WorkPoint2;
                                        if (__Global.GisGetLinesCrossing(lL1, lL2, ref pA)) {
                                            // A crossing within gridStep09 of V2 moves V2 onto it,
                                            // so V2 is reused instead of gaining a neighbour
                                            // closer than the grid.
                                            if (pVV2.NextVertex != pVV2) {
                                                dT3 = __Global.GisPoint2Point(pA, pVV2.WorkPoint2);
                                                if (dT3 < gridStep09) {
                                                    pVMissingStart = pVV2;
                                                    pVV2.WorkPoint2 = pA;
                                                    pVV2.WorkPoint3.X = pA.X;
                                                    pVV2.WorkPoint3.Y = pA.Y;
                                                    p3D = pVV2.WorkPoint3;
                                                }
                                                else {
                                                    // Otherwise the crossing point gets contour1's Z and
                                                    // M.
                                                    p3D = __Global.GisPoint3DFrom2D(pA);
                                                    p3D.Z = pVV1.WorkPoint3.Z;
                                                    p3D.M = pVV1.WorkPoint3.M;
                                                }
                                            }
                                            else {
                                                p3D = __Global.GisPoint3DFrom2D(pA);
                                                p3D.Z = pVV1.WorkPoint3.Z;
                                                p3D.M = pVV1.WorkPoint3.M;
                                            }
                                            // tP3D is the same crossing point with contour2's Z
                                            // and M.
                                            tP3D = p3D;
                                            tP3D.Z = pVV3.WorkPoint3.Z;
                                            tP3D.M = pVV3.WorkPoint3.M;
                                            flAdded = true;
                                        }
                                    }
                                    if (flAdded) {
                                        // The chosen point is not V1 or V2, so contour1 needs a
                                        // vertex there: either an endpoint within gridStep09, or a
                                        // new one.
                                        if ((pVMissingStart != pVV1) && (pVMissingStart != pVV2)) {
                                            pToInsert = null;
                                            // These checks run only when the chosen contour2
                                            // vertex is already paired with other vertices.
                                            if (pVMissingStart != null && pVMissingStart.CommonVertex != null) {
                                                // Already paired with this edge's endpoint, so
                                                // nothing new is needed for this contour2 edge.
                                                if (isCommonVertex(pVMissingStart, pVV1) || isCommonVertex(pVMissingStart, pVV2))
                                                    continue;
                                                // The chosen vertex is already paired with the
                                                // vertex before V1. V1 is then spliced out of the
                                                // ring and the list, and the edge runs from that
                                                // previous vertex to V2. This only happens when the
                                                // previous edge is not shared.
                                                if ((pVV1.PrevVertex != pVV1) && ( pVV2 != pVV2.NextVertex ) && isCommonVertex(pVMissingStart, pVV1.PrevVertex)) {
                                                    if (pVV1.PrevEdgeSite == T_EdgeSite.gesNone) {
                                                        if (pVV1.CommonVertex != null)
                                                            removeCommonVertex(pVV1);
                                                        pVV1 = pVV1.PrevVertex;
                                                        pTmp = pVV2.PrevVertex;
                                                        __Global.FreeObject(ref pTmp);
                                                        pVV2.PrevVertex = pVV1;
                                                        pVV1.NextVertex = pVV2;
                                                        NextPart1Needed = false;
                                                        // The list, the extents and the linked ring are kept
                                                        // in step; the scan restarts because indices past j
                                                        // have shifted.
                                                        pPart11.VerticesList.Delete(j);
                                                        pPart11.SetExtents(gridStep, j, false);
                                                        // If V2 now sits within gridStep09 of the new V1, V2
                                                        // is removed too.
                                                        if (__Global.GisPoint2Point(pVV2.WorkPoint2, pVV1.WorkPoint2) < gridStep09) {
                                                            if (pVV2.CommonVertex != null)
                                                                removeCommonVertex(pVV2);
                                                            pVV2 = pVV2.NextVertex;
                                                            pTmp = pVV2.PrevVertex;
                                                            __Global.FreeObject(ref pTmp);
                                                            pVV2.PrevVertex = pVV1;
                                                            pVV1.NextVertex = pVV2;
                                                            // After the first deletion V2 has moved down to
                                                            // index j. The exception is when V2 was the first
                                                            // vertex (nextK 0), where it stays at index 0.
                                                            if (nextK != 0) {
                                                                pPart11.VerticesList.Delete(j);
                                                                pPart11.SetExtents(gridStep, j, false);
                                                            }
                                                            else {
                                                                pPart11.VerticesList.Delete(nextK);
                                                                pPart11.SetExtents(gridStep, nextK, false);
                                                            }
                                                        }
                                                        // Steps the resume index back one edge, so the new
                                                        // edge ending at V2 is checked on the restart. It
                                                        // never goes below 0.
                                                        k1 = k1 - 1;
                                                        if (k1 < 0) k1 = 0;
                                                    }
                                                    // Always leaves the contour2 edge loop here. When
                                                    // the previous edge was already shared, no change is
                                                    // made and the scan goes on with the next contour2
                                                    // part.
                                                    break;
                                                }
                                                // Mirror case: the chosen vertex is paired with the
                                                // vertex after V2. An unpaired endpoint is removed,
                                                // V2 first and otherwise V1. If both are paired,
                                                // nothing is removed.
                                                if ((pVV2.NextVertex != pVV2) && ( pVV1 != pVV1.PrevVertex) && isCommonVertex(pVMissingStart, pVV2.NextVertex)) {
                                                    if (pVV2.CommonVertex == null) {
                                                        pVV2 = pVV2.NextVertex;
                                                        pTmp = pVV2.PrevVertex;
                                                        __Global.FreeObject(ref pTmp);
                                                        pVV2.PrevVertex = pVV1;
                                                        pVV1.NextVertex = pVV2;
                                                        NextPart1Needed = false;
                                                        pPart11.VerticesList.Delete(nextK);
                                                        pPart11.SetExtents(gridStep, nextK, false);
                                                    }
                                                    else if (pVV1.CommonVertex == null) {
                                                        pVV1 = pVV1.PrevVertex;
                                                        pTmp = pVV1.NextVertex;
                                                        __Global.FreeObject(ref pTmp);
                                                        pVV1.NextVertex = pVV2;
                                                        pVV2.PrevVertex = pVV1;
                                                        NextPart1Needed = false;
                                                        pPart11.VerticesList.Delete(j);
                                                        pPart11.SetExtents(gridStep, j, false);
                                                    }
                                                    else NextPart1Needed = true;
                                                }
                                                // Any removal above changed the lists, so this
                                                // breaks out to restart the scan.
                                                if (!NextPart1Needed) break;
                                            }
                                            // Distances from the chosen point to V1 (dT4) and V2
                                            // (dT3). Values already measured for V3 or V4 are
                                            // reused, and only a crossing point needs new
                                            // measurements.
                                            if (pVMissingStart == pVV3) {
                                                dT4 = tT4;
                                                dT3 = tT3;
                                            }
                                            else if (pVMissingStart == pVV4) {
                                                dT4 = tT2;
                                                dT3 = tT5;
                                            }
                                            else {
                                                dT4 = __Global.GisPoint2Point(pA, pVV1.WorkPoint2);
                                                dT3 = __Global.GisPoint2Point(pA, pVV2.WorkPoint2);
                                            }
                                            // When the nearer contour1 endpoint lies within
                                            // gridStep09, the chosen point collapses onto it and
                                            // that endpoint becomes contour1's vertex. With no
                                            // chosen vertex, V1 or V2 itself becomes the
                                            // candidate.
                                            if (dT4 < dT3) {
                                                if (dT4 < gridStep09) {
                                                    if (pVMissingStart != null) {
                                                        pVMissingStart.WorkPoint2 = pVV1.WorkPoint2;
                                                        pVMissingStart.WorkPoint3 = pVV1.WorkPoint3;
                                                    }
                                                    else {
                                                        pA = pVV1.WorkPoint2;
                                                        p3D = pVV1.WorkPoint3;
                                                        tP3D = p3D;
                                                        tP3D.Z = pVV3.WorkPoint3.Z;
                                                        tP3D.M = pVV3.WorkPoint3.M;
                                                        pVMissingStart = pVV1;
                                                    }
                                                    pToInsert = pVV1;
                                                }
                                            }
                                            else if (dT3 < gridStep09) {
                                                if (pVMissingStart != null) {
                                                    pVMissingStart.WorkPoint2 = pVV2.WorkPoint2;
                                                    pVMissingStart.WorkPoint3 = pVV2.WorkPoint3;
                                                }
                                                else {
                                                    pA = pVV2.WorkPoint2;
                                                    p3D = pVV2.WorkPoint3;
                                                    tP3D = p3D;
                                                    tP3D.Z = pVV3.WorkPoint3.Z;
                                                    tP3D.M = pVV3.WorkPoint3.M;
                                                    pVMissingStart = pVV2;
                                                }
                                                pToInsert = pVV2;
                                            }
                                            // No existing contour1 vertex fits, so a new vertex at
                                            // pA is linked between V1 and V2 and placed in the
                                            // list at nextK. When V2 is the first vertex, it is
                                            // appended at the end instead, which is the slot
                                            // before V2 in the ring.
                                            if (pToInsert == null) {
                                                pToInsert = new T_Vertex();
                                                pToInsert.NativePoint2 = pA;
                                                p3D.Z = pVV1.NativePoint3.Z;
                                                p3D.M = pVV1.NativePoint3.M;
                                                tP3D.Z = pVV3.NativePoint3.Z;
                                                tP3D.M = pVV3.NativePoint3.M;
                                                pToInsert.NativePoint3 = p3D;
                                                pToInsert.WorkPoint2 = pToInsert.NativePoint2;
                                                pToInsert.WorkPoint3 = pToInsert.NativePoint3;
                                                pToInsert.Owner = (contour1 as T_Contour);
                                                pToInsert.PrevVertex= pVV1;
                                                pToInsert.NextVertex= pVV2;
                                                pVV1.NextVertex= pToInsert;
                                                pVV2.PrevVertex = pToInsert;
                                                // Insertion shifts later indices, so NextPart1Needed
                                                // is cleared below to force a restart.
                                                if (nextK != 0) (contour1 as T_Contour).PartVertices.VerticesList.Insert(nextK, pToInsert);
                                                else (contour1 as T_Contour).PartVertices.VerticesList.Add(pToInsert);
                                                (contour1 as T_Contour).PartVertices.SetExtents(gridStep, nextK);
                                                NextPart1Needed = false;
                                            }
                                        }
                                        else pToInsert = pVMissingStart;
                                        // The contour2 side mirrors the contour1 side. It is
                                        // skipped when the chosen vertex is already V3 or V4, in
                                        // which case that vertex is used directly.
                                        if ((pVMissingStart != pVV3) && (pVMissingStart != pVV4)) {
                                            pCVI = null;
                                            if (pVMissingStart != null && pVMissingStart.CommonVertex != null ) {
                                                if (isCommonVertex(pVMissingStart, pVV3) || isCommonVertex(pVMissingStart, pVV4))
                                                    continue;
                                                // Same splice as for V1: V3 is dropped when the
                                                // chosen vertex is already paired with the vertex
                                                // before it. V4 is dropped too if it ends up within
                                                // gridStep09, and k2 steps back one edge.
                                                if ((pVV3.PrevVertex != pVV3) && ( pVV4 != pVV4.NextVertex ) && isCommonVertex(pVMissingStart, pVV3.PrevVertex)) {
                                                    if (pVV3.PrevEdgeSite == T_EdgeSite.gesNone) {
                                                        if (pVV3.CommonVertex != null)
                                                            removeCommonVertex(pVV3);
                                                        pVV3 = pVV3.PrevVertex;
                                                        pTmp = pVV4.PrevVertex;
                                                        __Global.FreeObject(ref pTmp);
                                                        pVV4.PrevVertex = pVV3;
                                                        pVV3.NextVertex = pVV4;
                                                        NextPart1Needed = false;
                                                        // Deleting at l shifts the contour2 list, so a
                                                        // restart is forced through NextPart1Needed.
                                                        pPart21.VerticesList.Delete(l);
                                                        pPart21.SetExtents(gridStep, l, false);
                                                        if ((pVV4 != pVV4.NextVertex) && __Global.GisPoint2Point(pVV4.WorkPoint2, pVV3.WorkPoint2) <
                                                            gridStep09) {
                                                            if (pVV4.CommonVertex != null)
                                                                removeCommonVertex(pVV4);
                                                            pVV4 = pVV4.NextVertex;
                                                            pTmp = pVV4.PrevVertex;
                                                            __Global.FreeObject(ref pTmp);
                                                            pVV4.PrevVertex = pVV3;
                                                            pVV3.NextVertex = pVV4;
                                                            if (nextL != 0) {
                                                                pPart21.VerticesList.Delete(l);
                                                                pPart21.SetExtents(gridStep, l, false);
                                                            }
                                                            else {
                                                                pPart21.VerticesList.Delete(nextL);
                                                                pPart21.SetExtents(gridStep, nextL, false);
                                                            }
                                                        }
                                                        k2 = k2 - 1;
                                                        if (k2 < 0) k2 = 0;
                                                    }
                                                    break;
                                                }
                                                // Mirror of the next-vertex case: an unpaired V4,
                                                // otherwise an unpaired V3, is removed.
                                                if ((pVV4.NextVertex != pVV4) && ( pVV3 != pVV3.PrevVertex) && isCommonVertex(pVMissingStart, pVV4.NextVertex)) {
                                                    if (pVV4.CommonVertex == null) {
                                                        pVV4 = pVV4.NextVertex;
                                                        pTmp = pVV4.PrevVertex;
                                                        __Global.FreeObject(ref pTmp);
                                                        pVV4.PrevVertex = pVV3;
                                                        pVV3.NextVertex = pVV4;
                                                        NextPart1Needed = false;
                                                        pPart21.VerticesList.Delete(nextL);
                                                        pPart21.SetExtents(gridStep, nextL, false);
                                                    }
                                                    else if (pVV3.CommonVertex == null) {
                                                        pVV3 = pVV3.PrevVertex;
                                                        pTmp = pVV3.NextVertex;
                                                        __Global.FreeObject(ref pTmp);
                                                        pVV3.NextVertex = pVV4;
                                                        pVV4.PrevVertex = pVV3;
                                                        NextPart1Needed = false;
                                                        pPart21.VerticesList.Delete(l);
                                                        pPart21.SetExtents(gridStep, l, false);
                                                    }
                                                    else NextPart1Needed = true;
                                                }
                                                if (!NextPart1Needed) break;
                                            }
                                            // Distances from the chosen point to V3 (dT5) and V4
                                            // (dT6). The endpoint distances measured at the start
                                            // are reused when V1 or V2 was chosen.
                                            if (pVMissingStart == pVV1) {
                                                dT5 = tT4;
                                                dT6 = tT2;
                                            }
                                            else if (pVMissingStart == pVV2) {
                                                dT5 = tT3;
                                                dT6 = tT5;
                                            }
                                            else {
                                                dT5 = __Global.GisPoint2Point(pA, pVV3.WorkPoint2);
                                                dT6 = __Global.GisPoint2Point(pA, pVV4.WorkPoint2);
                                            }
                                            // The nearer contour2 endpoint within gridStep09 is
                                            // moved onto the chosen point and becomes contour2's
                                            // vertex.
                                            if (dT5 < dT6) {
                                                if (dT5 < gridStep09) {
                                                    if (pVMissingStart != null) {
                                                        pVV3.WorkPoint2 = pVMissingStart.WorkPoint2;
                                                        // Only X and Y are copied, so V3 keeps its own Z and
                                                        // M.
                                                        pVV3.WorkPoint3.X = pVMissingStart.WorkPoint3.X;
                                                        pVV3.WorkPoint3.Y = pVMissingStart.WorkPoint3.Y;
                                                    }
                                                    else {
                                                        pVV3.WorkPoint2 = pA;
                                                        tP3D.Z = pVV3.NativePoint3.Z;
                                                        tP3D.M = pVV3.NativePoint3.M;
                                                        p3D.Z = pVV1.NativePoint3.Z;
                                                        p3D.M = pVV1.NativePoint3.M;
                                                        pVV3.WorkPoint3.X = tP3D.X;
                                                        pVV3.WorkPoint3.Y = tP3D.Y;
                                                    }
                                                    pCVI = pVV3;
                                                }
                                            }
                                            else if (dT6 < gridStep09) {
                                                if (pVMissingStart != null) {
                                                    pVV4.WorkPoint2 = pVMissingStart.WorkPoint2;
                                                    pVV4.WorkPoint3 = pVMissingStart.WorkPoint3;
                                                }
                                                else {
                                                    pVV4.WorkPoint2 = pA;
                                                    tP3D.Z = pVV4.NativePoint3.Z;
                                                    tP3D.M = pVV4.NativePoint3.M;
                                                    pVV4.WorkPoint3 = tP3D;
                                                }
                                                pCVI = pVV4;
                                            }
                                            // No contour2 endpoint fits, so a new contour2 vertex
                                            // is created with pToInsert's coordinates and linked
                                            // between V3 and V4. It goes in at nextL, or is
                                            // appended when V4 is the first vertex.
                                            if (pCVI == null) {
                                                pCVI = new T_Vertex();
                                                pCVI.NativePoint2 = pToInsert.NativePoint2;
                                                pCVI.NativePoint3 = pToInsert.NativePoint3;
                                                pCVI.WorkPoint2 = pToInsert.WorkPoint2;
                                                pCVI.WorkPoint3 = pToInsert.WorkPoint3;
                                                pCVI.Owner = (contour2 as T_Contour);
                                                pCVI.PrevVertex = pVV3;
                                                pCVI.NextVertex = pVV4;
                                                pVV3.NextVertex = pCVI;
                                                pVV4.PrevVertex = pCVI;
                                                if (nextL != 0) (contour2 as T_Contour).PartVertices.VerticesList.Insert(nextL, pCVI);
                                                else (contour2 as T_Contour).PartVertices.VerticesList.Add(pCVI);
                                                pPart21.SetExtents(gridStep, nextL);
                                                NextPart1Needed = false;
                                            }
                                        }
                                        else pCVI = pVMissingStart;
                                        // Pairs the contour1 vertex with the contour2 vertex for
                                        // the same place.
                                        joinCommonVertices(pCVI, pToInsert);
                                    }
                                    // A list change ends this pass; the do-while restarts from k1,
                                    // k3 and k2.
                                    if (!NextPart1Needed) break;
                                }
                            }
                            // After a contour2 part is fully scanned, the next part starts at its
                            // first vertex. A list change instead leaves the part loop with k3 and
                            // k2 kept.
                            if (NextPart1Needed) k2 = 0;
                            else break;
                        }
                        // A list change leaves the edge loop too, so the do-while can restart.
                        // Otherwise the next contour1 edge starts again at contour2's first part.
                        if (!NextPart1Needed) break;
                        k3 = 0;
                    }
                    // Abort ends the do-while even if a restart was pending.
                    if (doBreak) break;
                } while (!NextPart1Needed);
                if (doBreak) break;
                // Adds this part's final vertex count to the progress numerator.
                donePointsNo += pPart11.VerticesList.Count;
            }
            // Adds this method's share of progress to inProgress and clears busyStep, so a later
            // phase starts from the new total.
            if (busyStep != 0) {
                inProgress = inProgress + busyStep;
                busyStep = 0;
            }
            (contour2 as T_Contour).FreeExtentsArrays();
            (contour1 as T_Contour).FreeExtentsArrays();
            // Undoes the swap made at the start, so callers see contour1 and contour2 in their
            // original roles.
            if (fullExtentSharing) {
                pTmp = contour1;
                contour1 = contour2;
                contour2 = pTmp;
            }
        }
    }
}
