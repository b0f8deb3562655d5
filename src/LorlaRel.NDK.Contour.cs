/*
 * Turns a DRAROVEL_Shape into linked vertex rings or open chains, one T_ContourPart per shape
 * part, and answers geometric questions about them. doCreateClosed and doCreateOpened read the
 * points, drop near-duplicates and track each part's extent and doubled signed area. They can then
 * split self-crossing parts (checkAllVertices, findSelfCrossing, splitPart) and orient and nest
 * closed parts (checkFixPartsEx, setHoles). Point tests try an optional raster first and fall back
 * to exact ray-crossing or segment-distance checks. DefineEdgesSite labels each edge against a
 * second contour using the IsCrossVertex and CommonVertex marks that Reinitialize clears.
 */
namespace LorlaRel.NDK {
    /// <summary>
    /// Holds its parts in listOfParts and frees every listed part in doDestroy, so a part added
    /// through AddPart or JoinContour is released with whichever contour is disposed while still
    /// listing it.
    /// </summary>
    internal class T_Contour : DRAROVEL_ObjectDisposable {
        internal bool FPersistent;
        /// <summary>
        /// Part count kept alongside listOfParts.Count; most loops here run up to this value rather
        /// than the list's own count, so both must change together.
        /// </summary>
        internal int FPartsCount;
        /// <summary>
        /// Index of the part currently exposed through PartVertices; changed only through setPart
        /// and the constructors.
        /// </summary>
        internal int FPart;
        internal DRAROVEL_Extent FExtent;
        /// <summary>
        /// Current part; also used as the part under construction by doCreateClosed,
        /// doCreateOpened, addVertex and closePart, and as scratch in Reinitialize and doDestroy.
        /// </summary>
        internal T_ContourPart FPartVertices;
        /// <summary>
        /// Edge flags and counters below are filled by DefineEdgesSite; FEdgesNo also serves as the
        /// cache for GetEdgesNo.
        /// </summary>
        internal bool FIsEdgeShared;
        internal bool FIsEdgeInside;
        internal bool FIsEdgeOutside;
        /// <summary>
        /// Total edges visited by DefineEdgesSite, or the cached result of GetEdgesNo; zero means
        /// not yet computed.
        /// </summary>
        internal int FEdgesNo;
        internal int FSharedEdgesNo;
        internal int FInsideEdgesNo;
        internal int FOutsideEdgesNo;
        /// <summary>
        /// Optional raster used by the point tests for a quick answer; created only when a
        /// constructor is asked to prepare the contour.
        /// </summary>
        internal System.Drawing.Bitmap bmpGrid;
        /// <summary>
        /// World coordinates of the raster's minimum corner, subtracted before scaling in
        /// gridPointInside and gridPointOn.
        /// </summary>
        internal DRAROVEL_Point bmpOrigin;
        /// <summary>
        /// Raster scale returned by PrepareContour; an X value of zero turns the raster shortcut
        /// off in both point tests.
        /// </summary>
        internal DRAROVEL_Point bmpScale;
        /// <summary>
        /// True for rings built by doCreateClosed, false for chains from doCreateOpened; splitPart
        /// and checkAllVertices branch on it and GetEdgesNo uses it to count edges.
        /// </summary>
        internal bool isClosed;
        /// <summary>
        /// Set when stored vertices no longer match the source shape (padding, splits, reversed
        /// parts); doCreateClosed then rasterises a rewritten copy instead of the shape.
        /// </summary>
        internal bool isChanged;
        /// <summary>
        /// Distance and area tolerance used for snapping crossings, dropping tiny split parts and
        /// building ExtentsArray.
        /// </summary>
        internal double gridStep;
        /// <summary>
        /// Five percent of the grid step, the tolerance used by the point tests and by the area
        /// equality check in checkFixPartsEx.
        /// </summary>
        internal double gridStep005;
        internal DRAROVEL_List listOfParts;

        /// <summary>
        /// Lets typed references go through __Global.FreeObject, which takes an object reference;
        /// whatever FreeObject leaves in the reference is cast back and written to the caller's
        /// variable.
        /// </summary>
        private static void freeObject<T>(ref T _obj) where T : class {
            object obj = _obj;
            __Global.FreeObject(ref obj);
            _obj = (T)obj;
        }

        /// <summary>
        /// Makes part _part current; an index at or above FPartsCount leaves both FPart and
        /// FPartVertices unchanged.
        /// </summary>
        internal void setPart(int _part) {
            if (_part < FPartsCount) {
                FPartVertices = listOfParts[_part] as T_ContourPart;
                FPart = _part;
            }
        }

        /// <summary>
        /// Reorders listOfParts in place so each outer part (negative SignedArea2) is followed by
        /// the holes whose ParentPart is that part. Example: [H1 with parent P2, P1, P2] gives
        /// outer [P1, P2] and holes [H1], and is rewritten as [P1, P2, H1]. Every slot is
        /// overwritten only when each hole's ParentPart is one of the outer parts.
        /// </summary>
        internal void setHoles() {
            object[] tmpParts = null;
            object[] tmpHoles = null;
            // With zero or one part there is nothing to group, and the temporary arrays are never
            // allocated.
            if (listOfParts.Count <= 1) {
                return;
            }
            LorlaRel.RTL.__Global.SetLength<object>(ref tmpParts, listOfParts.Count);
            LorlaRel.RTL.__Global.SetLength<object>(ref tmpHoles, listOfParts.Count);

            int parts = 0;
            int holes = 0;
            int count = listOfParts.Count;
            for (int i = 0; i < count; i++) {
                // Negative doubled area is the outer orientation that checkFixPartsEx gives
                // top-level parts; zero or positive area counts as a hole.
                if ((listOfParts[i] as T_ContourPart).SignedArea2 < 0d) {
                    tmpParts[parts] = listOfParts[i];
                    parts++;
                } else {
                    tmpHoles[holes] = listOfParts[i];
                    holes++;
                }
            }

            int j = 0;
            int placedHoles = 0;
            int idx = 0;
            // Writes outer parts in their original relative order, each immediately followed by
            // its holes in their original relative order.
            do {
                listOfParts[idx] = tmpParts[j];
                idx++;
                // Once every hole has been placed, the remaining outer parts are copied without
                // scanning the hole array again.
                if (placedHoles < holes) {
                    object part = tmpParts[j];
                    for (int k = 0; k < holes; k++) {
                        if (part == (object)(tmpHoles[k] as T_ContourPart).ParentPart) {
                            listOfParts[idx] = tmpHoles[k];
                            idx++;
                            placedHoles++;
                        }
                    }
                }
                j++;
            } while (j < parts);

            // Truncates the temporary arrays; the parts themselves stay in listOfParts.
            LorlaRel.RTL.__Global.SetLength<object>(ref tmpHoles, 0);
            LorlaRel.RTL.__Global.SetLength<object>(ref tmpParts, 0);
        }

        /// <summary>
        /// Runs the full nesting pass even when the topology is not set to force fixing, then
        /// groups holes after their outer parts. FForceShapeFixing is forced on only for the
        /// duration of checkFixPartsEx, because with it off and no self-cross fixing that method
        /// only orients parts and returns.
        /// </summary>
        internal void setHolesEx(DRAROVEL_Topology _topology) {
            bool forceShapeFixingOld = _topology.FForceShapeFixing;
            _topology.FForceShapeFixing = true;
            checkFixPartsEx(_topology, false);
            setHoles();
            _topology.FForceShapeFixing = forceShapeFixingOld;
        }

        /// <summary>
        /// Reverses a part's orientation in place: the doubled area changes sign, PartChanged flips
        /// (so reversing twice restores it), the cached ExtentsArray is dropped, and both the list
        /// order and each vertex's Prev/Next links are reversed.
        /// </summary>
        internal void redefPartVertices(T_ContourPart _p) {
            if (_p.ExtentsArray != null) {
                _p.ExtentsArray = null;
            }
            // Signed area follows the traversal direction, so reversing the ring negates it
            // without recomputing.
            _p.SignedArea2 = -_p.SignedArea2;
            _p.PartChanged = !_p.PartChanged;
            // Two-index swap from both ends. With 5 vertices the loop swaps (0,4) and (1,3), stops
            // at i = j = 2, and the middle vertex's links are flipped after the loop; with 4
            // vertices it swaps (0,3) and (1,2) and ends with i = 2, j = 1.
            int j = _p.VerticesList.Count - 1;
            int i = 0;
            T_Vertex vertexI, vertexJ, tmpPtr;
            do {
                vertexI = _p.VerticesList[i] as T_Vertex;
                tmpPtr = vertexI.PrevVertex;
                vertexI.PrevVertex = vertexI.NextVertex;
                vertexI.NextVertex = tmpPtr;

                vertexJ = _p.VerticesList[j] as T_Vertex;
                tmpPtr = vertexJ.PrevVertex;
                vertexJ.PrevVertex = vertexJ.NextVertex;
                vertexJ.NextVertex = tmpPtr;

                _p.VerticesList[i] = vertexJ;
                _p.VerticesList[j] = vertexI;
                i++;
                j--;
            } while (i < j);

            // An odd count leaves one middle vertex that was not visited by the loop; its links
            // still need swapping.
            if (i == j) {
                vertexI = _p.VerticesList[i] as T_Vertex;
                tmpPtr = vertexI.PrevVertex;
                vertexI.PrevVertex = vertexI.NextVertex;
                vertexI.NextVertex = tmpPtr;
            }
        }

        /// <summary>
        /// Orients parts and works out nesting. Parent links are cleared, parts are sorted with
        /// PartsAreasCompare, and the first part is made negative. Each later part k is tested
        /// against each earlier part l whose extent overlaps it, by intersecting the two in
        /// temporary contours. A part found to lie inside another becomes a hole of it. A part that
        /// only partly overlaps is replaced by its difference and intersection pieces, and the
        /// whole pass restarts from a fresh sort.
        /// </summary>
        internal void checkFixPartsEx(DRAROVEL_Topology _topology, bool _fixselfcross) {
            int count = listOfParts.Count;
            for (int i = 0; i < count; i++) {
                (listOfParts[i] as T_ContourPart).ParentPart = null;
            }

            // kk and lIdx survive a restart, so scanning resumes at the part and partner reached
            // when the list was last changed instead of starting over.
            int kk = 1;
            int lIdx = 0;
            bool break1;
            do {
                break1 = false;
                // Resorted on every pass because replaced parts are appended at the end of the
                // list.
                listOfParts.Sort(new LorlaRel.RTL.TListSortCompare(__Global.PartsAreasCompare));
                if (listOfParts.Count == 0) {
                    break;
                }

                bool reversed;
                // The first part after sorting is the reference: it is forced to negative area,
                // the outer orientation.
                FPartVertices = listOfParts[0] as T_ContourPart;
                if (FPartVertices.SignedArea2 > 0d) {
                    redefPartVertices(FPartVertices);
                    reversed = true;
                } else {
                    reversed = false;
                }

                // Without forced fixing or self-cross fixing only orientation is adjusted: if the
                // first part had to be reversed, every other part is reversed too, keeping all
                // parts' orientations relative to one another, and no nesting is attempted.
                if (!_topology.FForceShapeFixing && !_fixselfcross) {
                    if (reversed) {
                        count = listOfParts.Count;
                        for (int i = 1; i < count; i++) {
                            redefPartVertices(listOfParts[i] as T_ContourPart);
                        }
                    }
                    return;
                }

                for (int k = kk; k < listOfParts.Count; k++) {
                    // Records progress so that a restart after replacing a part resumes at this
                    // index.
                    kk = k;
                    T_ContourPart partK = listOfParts[k] as T_ContourPart;
                    DRAROVEL_Extent extK = partK.Extent;

                    // Only parts before k are candidate containers, so each pair is tested once
                    // per pass.
                    int lastL = k - 1;
                    for (int l = lIdx; l <= lastL; l++) {
                        lIdx = l;
                        T_ContourPart partL = listOfParts[l] as T_ContourPart;
                        DRAROVEL_Extent extL = partL.Extent;

                        // Parts whose extents do not overlap cannot intersect, so the costly
                        // combine is skipped.
                        if (extK.XMin > extL.XMax || extK.YMin > extL.YMax ||
                            extK.XMax < extL.XMin || extK.YMax < extL.YMin) {
                            continue;
                        }

                        // Previous parent, restored if this partner turns out not to overlap
                        // partK.
                        T_ContourPart parentKA = partK.ParentPart;
                        partK.ParentPart = listOfParts[l] as T_ContourPart;

                        // Scratch topology for the combine calls, using the caller's intersection
                        // tolerance and freed on every path below.
                        DRAROVEL_Topology topology = new DRAROVEL_Topology();
                        topology.Tolerance = _topology.interTolerance;

                        T_Contour outerK = new T_Contour();
                        // Grid step of the temporary contours is half the intersection tolerance
                        // times sqrt(2)/2; with interTolerance 0.1 that is 0.05 × 0.7071 ≈ 0.0354,
                        // and its 5% value is ≈ 0.00177.
                        outerK.gridStep = _topology.interTolerance / 2 * (System.Math.Sqrt(2) / 2);
                        outerK.gridStep005 = outerK.gridStep * 0.05;
                        T_Contour outerL = new T_Contour();

                        outerK.isClosed = true;
                        outerL.isClosed = true;

                        outerL.gridStep = outerK.gridStep;
                        outerL.gridStep005 = outerK.gridStep005;

                        // Both parts are given negative area before combining, so the intersection
                        // is computed between two rings of the same orientation.
                        if (partK.ParentPart.SignedArea2 > 0d) {
                            redefPartVertices(partK.ParentPart);
                        }

                        outerK.AddPart(partK.ParentPart);
                        // Ownership moves to the temporary contour for the combine and is given
                        // back to this contour on every path below.
                        partK.ParentPart.SetOwner(outerK);
                        outerK.FExtent = partK.ParentPart.Extent;

                        if (partK.SignedArea2 > 0d) {
                            redefPartVertices(partK);
                        }

                        outerL.AddPart(partK);
                        partK.SetOwner(outerL);
                        outerL.FExtent = partK.Extent;

                        // Overlap of partL (held in outerK) and partK (held in outerL); a null
                        // result means they do not overlap.
                        T_Contour intersection = topology.combineCPolygons(outerK, outerL, DRAROVEL_TopologyCombineType.gisTopologyCombineTypeIntersection) as T_Contour;

                        // Clears the crossing and edge marks the combine left on the vertices,
                        // which stay in use in this contour.
                        outerK.Reinitialize();
                        outerL.Reinitialize();

                        // No overlap: owners, partL's orientation and partK's previous parent are
                        // restored.
                        if (intersection == null) {
                            partK.SetOwner(this);
                            partK.ParentPart.SetOwner(this);
                            // partL is reversed back to the opposite orientation from its own
                            // parent when that parent is an outer part.
                            if (partK.ParentPart.ParentPart != null && partK.ParentPart.ParentPart.SignedArea2 < 0d) {
                                redefPartVertices(partK.ParentPart);
                            }

                            // partK gets its earlier parent back and, since it was made negative
                            // above, is reversed to the hole orientation if that parent is an
                            // outer part.
                            if (parentKA != null) {
                                partK.ParentPart = parentKA;
                                if (parentKA.SignedArea2 < 0d) {
                                    redefPartVertices(partK);
                                }
                            } else {
                                partK.ParentPart = null;
                            }

                            // Parts lists are released before their contours so that, when
                            // FreeObject leaves the reference null, doDestroy of the temporary
                            // contours finds no list through which to free partK and partL.
                            freeObject(ref outerK.listOfParts);
                            freeObject(ref outerK);
                            freeObject(ref outerL.listOfParts);
                            freeObject(ref outerL);
                            freeObject(ref topology);
                        } else {
                            // A single intersection piece whose area matches partK's within
                            // gridStep005 means the intersection is all of partK, that is, partK
                            // lies inside partL.
                            if (intersection.FPartsCount == 1) {
                                // Recomputed because partK may have been reversed at the start of
                                // this test.
                                partK.SetSignedArea2();

                                if (LorlaRel.RTL.__Global.Abs(partK.SignedArea2 - intersection.FPartVertices.SignedArea2) < gridStep005) {
                                    freeObject(ref intersection);

                                    partK.SetOwner(this);
                                    partK.ParentPart.SetOwner(this);
                                    // Containment found: the parent link to partL is kept. If
                                    // partL is itself nested, partL is reversed when its parent is
                                    // outer and partK otherwise; if partL is top-level, partK,
                                    // which is negative at this point, is reversed to positive
                                    // when its parent is negative.
                                    if (partL.ParentPart != null) {
                                        if (partL.ParentPart.SignedArea2 < 0d) {
                                            redefPartVertices(partL);
                                        } else {
                                            redefPartVertices(partK);
                                        }
                                    } else if (partK.ParentPart.SignedArea2 < 0d) {
                                        redefPartVertices(partK);
                                    }

                                    // Temporary objects are freed and the next partner is tried
                                    // with partK's parent now set to partL.
                                    freeObject(ref outerK.listOfParts);
                                    freeObject(ref outerK);
                                    freeObject(ref outerL.listOfParts);
                                    freeObject(ref outerL);
                                    freeObject(ref topology);
                                    continue;
                                }
                            }

                            // Part of partK that lies outside partL; outerL still holds partK at
                            // this point.
                            T_Contour difference = topology.combineCPolygons(outerL, intersection, DRAROVEL_TopologyCombineType.gisTopologyCombineTypeDifference) as T_Contour;
                            // Nothing of partK lies outside the intersection: ownership is
                            // restored, partL's orientation is restored as in the no-overlap case,
                            // and partK is left without a parent.
                            if (difference == null) {
                                outerL.Reinitialize();

                                partK.SetOwner(this);
                                partK.ParentPart.SetOwner(this);
                                if (partK.ParentPart.ParentPart != null && partK.ParentPart.ParentPart.SignedArea2 < 0d) {
                                    redefPartVertices(partK.ParentPart);
                                }

                                partK.ParentPart = null;

                                freeObject(ref intersection);
                                freeObject(ref outerK.listOfParts);
                                freeObject(ref outerK);
                                freeObject(ref outerL.listOfParts);
                                freeObject(ref outerL);
                                freeObject(ref topology);
                            } else {
                                // Partial overlap: partK is replaced by the difference pieces (its
                                // part outside partL) and the intersection pieces (its part inside
                                // partL).
                                intersection.Reinitialize();

                                // partK is freed here, so from this point it must not be used.
                                freeObject(ref partK);

                                // Removing index k shifts the next part into slot k, which is
                                // where the restarted scan resumes.
                                listOfParts.Delete(k);
                                kk = k;
                                // Index 0 only ever serves as a container, so the outer loop never
                                // starts below 1.
                                if (kk == 0) {
                                    kk++;
                                }

                                FPartsCount--;

                                int difCount = difference.listOfParts.Count;
                                for (int i = 0; i < difCount; i++) {
                                    (difference.listOfParts[i] as T_ContourPart).SetOwner(this);
                                    // Difference pieces are taken over and appended; after the
                                    // restart they are tested like any other part.
                                    listOfParts.Add(difference.listOfParts[i]);
                                }

                                FPartsCount += difference.listOfParts.Count;

                                // Only the empty container is freed; its pieces now belong to this
                                // contour.
                                freeObject(ref difference.listOfParts);
                                freeObject(ref difference);

                                int intCount = intersection.listOfParts.Count;
                                for (int i = 0; i < intCount; i++) {
                                    (intersection.listOfParts[i] as T_ContourPart).SetOwner(this);
                                    // Intersection pieces are reversed and recorded as lying
                                    // inside partL.
                                    redefPartVertices(intersection.listOfParts[i] as T_ContourPart);
                                    listOfParts.Add(intersection.listOfParts[i]);
                                    (intersection.listOfParts[i] as T_ContourPart).ParentPart = partL;
                                }

                                FPartsCount += intersection.listOfParts.Count;

                                freeObject(ref intersection.listOfParts);
                                freeObject(ref intersection);
                                freeObject(ref outerK.listOfParts);
                                freeObject(ref outerK);
                                freeObject(ref outerL.listOfParts);
                                freeObject(ref outerL);
                                freeObject(ref topology);

                                // The list changed, so both loops are left and the outer do-while
                                // resorts and continues.
                                break1 = true;
                                break;
                            }
                        }
                    }
                    if (break1) {
                        break;
                    }

                    // The next part k is compared against every earlier part from the start.
                    lIdx = 0;

                    // A part that found no container and still has positive area is turned to the
                    // outer (negative) orientation.
                    if (partK.ParentPart == null && partK.SignedArea2 > 0d) {
                        redefPartVertices(partK);
                    }
                }
            } while (break1);
        }

        /// <summary>
        /// Total vertex count over all parts. Parts whose VerticesList is null are removed along
        /// the way, and FPartsCount drops with them. Iterating backwards means a deletion never
        /// shifts a part that has not been visited yet. The Count property calls this method, so
        /// reading Count can change the parts list.
        /// </summary>
        internal int getVertexNo() {
            int res = 0;
            int partsCountTmp = FPartsCount;
            for (int i = partsCountTmp - 1; i >= 0; i--) {
                if ((listOfParts[i] as T_ContourPart).VerticesList == null) {
                    listOfParts.Delete(i);
                    FPartsCount--;
                } else {
                    res += (listOfParts[i] as T_ContourPart).VerticesList.Count;
                }
            }
            return res;
        }

        /// <summary>
        /// Removes self-crossings from every part that has more than three vertices. Each time
        /// findSelfCrossing marks a crossing, splitPart cuts off the loop between the two crossing
        /// vertices as a new part, which is appended and so visited later by the same scan. For
        /// closed parts, pieces whose absolute doubled area is at most gridStep are freed. Returns
        /// true if any crossing was found. Callers invoke it only when at least one part exists,
        /// since index 0 is read before any check.
        /// </summary>
        internal bool checkAllVertices() {
            T_Vertex crossVertex = null;
            T_ContourPart newPart;
            bool result = false;
            int idx = 0;
            do {
                if ((listOfParts[idx] as T_ContourPart).VerticesList.Count > 3) {
                    // The same index is re-examined after each split, because the trimmed part or
                    // the part shifted into its slot may still cross itself.
                    while (findSelfCrossing(idx, ref crossVertex)) {
                        newPart = splitPart(idx);
                        if (isClosed) {
                            (listOfParts[idx] as T_ContourPart).CheckVreticesDist(gridStep);
                            (listOfParts[idx] as T_ContourPart).SetSignedArea2();
                            // After near-coincident vertices are cleaned up, a remainder with
                            // doubled area at most gridStep is dropped; the deletion shifts the
                            // next part into slot idx.
                            if (LorlaRel.RTL.__Global.Abs((listOfParts[idx] as T_ContourPart).SignedArea2) <= gridStep) {
                                T_ContourPart part = listOfParts[idx] as T_ContourPart;
                                freeObject(ref part);
                                listOfParts.Delete(idx);
                                FPartsCount--;
                            } else {
                                (listOfParts[idx] as T_ContourPart).SetExtents(gridStep);
                            }
                        }

                        if (isClosed) {
                            newPart.CheckVreticesDist(gridStep);
                            newPart.SetSignedArea2();
                        }

                        // Open chains are always kept; closed pieces only if they enclose more
                        // than gridStep of doubled area.
                        if (!isClosed || LorlaRel.RTL.__Global.Abs(newPart.SignedArea2) > gridStep) {
                            listOfParts.Add(newPart);
                            FPartsCount++;
                        } else {
                            freeObject(ref newPart);
                        }

                        result = true;
                        // Stops once a deletion has left idx past the last part.
                        if (idx >= FPartsCount) {
                            break;
                        }
                    }
                }
                idx++;
            } while (idx < FPartsCount);
            return result;
        }

        /// <summary>
        /// Tests segment _a→_a.Next against segment _b→_b.Next using parametric forms. dx is the
        /// cross product of the two directions; zero (parallel or collinear) reports no point. k
        /// and l are the positions along each segment and must both lie in [0,1], so touching
        /// endpoints count. Example: A (0,0)→(2,0), B (1,−1)→(1,1): dx = 2·2 − 0·0 = 4, ac =
        /// (−1,1), k = (1·0 − (−1)·2)/4 = 0.5, l = (1·2 − (−1)·0)/4 = 0.5, so _pt = (1,0).
        /// </summary>
        private bool pointsIntersection(T_Vertex _a, T_Vertex _b, ref DRAROVEL_Point _pt) {
            T_Vertex aNext = _a.NextVertex;
            T_Vertex bNext = _b.NextVertex;

            double dx = (aNext.WorkPoint2.X - _a.WorkPoint2.X) * (bNext.WorkPoint2.Y - _b.WorkPoint2.Y) -
                        (aNext.WorkPoint2.Y - _a.WorkPoint2.Y) * (bNext.WorkPoint2.X - _b.WorkPoint2.X);
            if (dx == 0d) {
                return false;
            }

            double acx = _a.WorkPoint2.X - _b.WorkPoint2.X;
            double acy = _a.WorkPoint2.Y - _b.WorkPoint2.Y;

            double k = (acy * (bNext.WorkPoint2.X - _b.WorkPoint2.X) - acx * (bNext.WorkPoint2.Y - _b.WorkPoint2.Y)) / dx;
            if (!(k >= 0d && k <= 1d)) {
                return false;
            }

            double l = (acy * (aNext.WorkPoint2.X - _a.WorkPoint2.X) - acx * (aNext.WorkPoint2.Y - _a.WorkPoint2.Y)) / dx;
            if (l >= 0d && l <= 1d) {
                _pt.X = _a.WorkPoint2.X + k * (aNext.WorkPoint2.X - _a.WorkPoint2.X);
                _pt.Y = _a.WorkPoint2.Y + k * (aNext.WorkPoint2.Y - _a.WorkPoint2.Y);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Frees every listed part, then the list, then the raster; FPartVertices serves as the
        /// loop variable and ends up freed with the parts.
        /// </summary>
        protected override void doDestroy() {
            if (listOfParts != null) {
                for (int i = FPartsCount - 1; i >= 0; i--) {
                    FPartVertices = listOfParts[i] as T_ContourPart;
                    if (FPartVertices != null) {
                        freeObject(ref FPartVertices);
                    }
                }
                freeObject(ref listOfParts);
            }
            freeObject(ref bmpGrid);
            base.doDestroy();
        }

        /// <summary>
        /// Empty contour with no raster; filled by AddPart or by the doCreate methods the other
        /// constructors call.
        /// </summary>
        public T_Contour() {
            listOfParts = new DRAROVEL_List();
            FPartVertices = null;
            FPartsCount = 0;
            FPart = 0;
        }

        public T_Contour(bool _open, DRAROVEL_Shape _shape, DRAROVEL_Topology _topology) : this(_open, _shape, _topology, false, false) {
        }

        public T_Contour(bool _open, DRAROVEL_Shape _shape, DRAROVEL_Topology _topology, bool _prepcontour) : this(_open, _shape, _topology, _prepcontour, false) {
        }

        /// <summary>
        /// _open selects the polyline path, otherwise the polygon path; the other two constructors
        /// pass false for the flags they lack.
        /// </summary>
        public T_Contour(bool _open, DRAROVEL_Shape _shape, DRAROVEL_Topology _topology, bool _prepcontour, bool _fixselfcross) : this() {
            if (_open) {
                doCreateOpened(_shape, _topology, _prepcontour, _fixselfcross);
            } else {
                doCreateClosed(_shape, _topology, _prepcontour, _fixselfcross);
            }
        }

        /// <summary>
        /// Builds closed rings from a polygon shape: each part becomes a linked ring of vertices
        /// with extent and doubled area. It may then split self-crossings, orient and nest parts,
        /// prepare the raster and group holes after their outer parts. The raster origin and grid
        /// tolerances are set before any part is read.
        /// </summary>
        public void doCreateClosed(DRAROVEL_Shape _shape, DRAROVEL_Topology _topology, bool _prepcontour, bool _fixselfcross) {
            DRAROVEL_Point pt2D = default(DRAROVEL_Point);
            DRAROVEL_Point3D pt3D = default(DRAROVEL_Point3D);
            double signedArea2Total = 0d;

            freeObject(ref bmpGrid);

            // Origin is the minimum corner of Extent when the lock level is at least Projection,
            // otherwise of ProjectedExtent.
            if (_shape.LockLevel >= DRAROVEL_Lock.Projection) {
                bmpOrigin.X = _shape.Extent.XMin;
                bmpOrigin.Y = _shape.Extent.YMin;
            } else {
                bmpOrigin.X = _shape.ProjectedExtent.XMin;
                bmpOrigin.Y = _shape.ProjectedExtent.YMin;
            }

            isClosed = true;
            gridStep005 = _topology.gridStep * 0.05;
            gridStep = _topology.gridStep;

            FIsEdgeInside = false;
            FIsEdgeOutside = false;
            FIsEdgeShared = false;

            FPartsCount = 0;
            int numParts = _shape.GetNumParts();
            // Capacity only; skipped and degenerate parts mean fewer entries may be added.
            listOfParts.Capacity = numParts;

            // create contour
            for (int part = 0; part < numParts; part++) {
                int ip = _shape.GetPartSize(part);
                // Parts of three or fewer stored points are skipped unless forceFix is set; since
                // the last stored point is never read (see the loop below), such a part has at
                // most two distinct vertices.
                if (ip <= 3 && !_topology.forceFix) {
                    continue;
                }

                FPartVertices = new T_ContourPart();
                FPartVertices.VerticesList.Capacity = ip;

                // first vertex in a part
                T_Vertex vertex = new T_Vertex();
                vertex.NativePoint3 = _shape.GetPoint3D(part, 0);
                vertex.NativePoint2.X = vertex.NativePoint3.X;
                vertex.NativePoint2.Y = vertex.NativePoint3.Y;
                vertex.WorkPoint2 = vertex.NativePoint2;
                vertex.WorkPoint3 = vertex.NativePoint3;
                vertex.Owner = this;
                DRAROVEL_Point lastPoint = vertex.WorkPoint2;
                DRAROVEL_Point startPoint = vertex.WorkPoint2;
                T_Vertex firstVertex = vertex;
                FPartVertices.VerticesList.Add(vertex);
                T_Vertex currVertex = vertex;

                FPartVertices.Extent.XMin = startPoint.X;
                FPartVertices.Extent.XMax = startPoint.X;
                FPartVertices.Extent.YMin = startPoint.Y;
                FPartVertices.Extent.YMax = startPoint.Y;

                double tolEpsDist = _topology.Tolerance;
                double distPoint;
                // Points 1 to ip−2 are read and the last stored point is skipped, treating it as a
                // repeat of the first; Write2Shape appends the first point again for polygons in
                // the same way.
                for (int npt = 1; npt <= ip - 2; npt++) {
                    pt3D = _shape.GetPoint3D(part, npt);
                    pt2D.X = pt3D.X;
                    pt2D.Y = pt3D.Y;
                    distPoint = __Global.GisPoint2Point(pt2D, lastPoint);
                    // A point closer than Tolerance to the last kept vertex is dropped. Example
                    // with tolerance 0.01: (0,0), (0.005,0), (1,0) keeps (0,0) and (1,0).
                    if (distPoint >= tolEpsDist) {
                        addVertex(ref vertex, pt2D, pt3D, ref lastPoint, ref currVertex);
                    }
                }

                vertex = FPartVertices.VerticesList[FPartVertices.VerticesList.Count - 1] as T_Vertex;
                pt2D = vertex.WorkPoint2;
                distPoint = __Global.GisPoint2Point(startPoint, pt2D);

                // remove trailing vertices lying on the start point
                while (distPoint < tolEpsDist && FPartVertices.VerticesList.Count > 1) {
                    // Trailing vertices within tolerance of the start point are removed, but the
                    // first vertex is always kept; the unlinked vertex is freed.
                    FPartVertices.VerticesList.Delete(FPartVertices.VerticesList.Count - 1);
                    currVertex = vertex.PrevVertex;
                    freeObject(ref vertex);
                    vertex = currVertex;
                    pt2D = (FPartVertices.VerticesList[FPartVertices.VerticesList.Count - 1] as T_Vertex).WorkPoint2;
                    distPoint = __Global.GisPoint2Point(startPoint, pt2D);
                }

                // Three or more vertices form a valid ring, which closePart links and adds to the
                // list.
                if (FPartVertices.VerticesList.Count >= 3) {
                    closePart(ref vertex, firstVertex, ref signedArea2Total);
                } else if (_topology.forceFix && FPartVertices.VerticesList.Count >= 1) {
                    pt3D.X = pt3D.X + _topology.FTolerance;
                    pt3D.Y = pt3D.Y + _topology.FTolerance;

                    addVertex(ref vertex, pt2D, pt3D, ref lastPoint, ref currVertex);

                    if (FPartVertices.VerticesList.Count == 2) {
                        pt3D.Y = pt3D.Y - _topology.FTolerance;
                        addVertex(ref vertex, pt2D, pt3D, ref lastPoint, ref currVertex);
                    }

                    closePart(ref vertex, firstVertex, ref signedArea2Total);
                    // The stored ring now differs from the shape, which later makes the raster be
                    // built from a rewritten copy.
                    isChanged = true;
                } else {
                    // Fewer than three vertices without forceFix: the part is freed and never
                    // listed.
                    freeObject(ref FPartVertices);
                }
            }

            if (listOfParts.Count > 0) {
                // determining of minimal rectangle
                FPartVertices = listOfParts[0] as T_ContourPart;
                FPart = 0;

                // Combined extent starts from the first part and is widened by each later part's
                // extent.
                FExtent = (listOfParts[0] as T_ContourPart).Extent;
                int count = listOfParts.Count;
                for (int part = 1; part < count; part++) {
                    if (FExtent.XMin > (listOfParts[part] as T_ContourPart).Extent.XMin) {
                        FExtent.XMin = (listOfParts[part] as T_ContourPart).Extent.XMin;
                    }
                    if (FExtent.XMax < (listOfParts[part] as T_ContourPart).Extent.XMax) {
                        FExtent.XMax = (listOfParts[part] as T_ContourPart).Extent.XMax;
                    }
                    if (FExtent.YMin > (listOfParts[part] as T_ContourPart).Extent.YMin) {
                        FExtent.YMin = (listOfParts[part] as T_ContourPart).Extent.YMin;
                    }
                    if (FExtent.YMax < (listOfParts[part] as T_ContourPart).Extent.YMax) {
                        FExtent.YMax = (listOfParts[part] as T_ContourPart).Extent.YMax;
                    }
                }

                // Nesting and orientation run when the shape is not marked fixed, when
                // self-crossing repair is requested, or when the topology forces fixing.
                if (!_shape.IsFixed || _fixselfcross || _topology.ForceShapeFixing) {
                    if (_fixselfcross) {
                        // Self-crossings are split first so that nesting works on simple rings.
                        checkAllVertices();
                    }

                    checkFixPartsEx(_topology, _fixselfcross);

                    if (_fixselfcross) {
                        // Only a self-crossing repair marks the shape fixed.
                        _shape.IsFixed = true;
                    }
                }

                // Any part still flagged PartChanged (reversed an odd number of times) means the
                // stored geometry differs from the shape.
                if (!isChanged) {
                    count = listOfParts.Count;
                    for (int part = 0; part < count; part++) {
                        T_ContourPart partVrt = listOfParts[part] as T_ContourPart;
                        if (partVrt.PartChanged) {
                            isChanged = true;
                            break;
                        }
                    }
                }

                // prepare bitmap workplace and bitmap transformation parameters
                if (_prepcontour) {
                    // 512×512 24-bit raster that the shape's PrepareContour fills; the returned
                    // scale maps world offsets to pixels.
                    bmpGrid = new System.Drawing.Bitmap(512, 512, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                    // When vertices were changed, a temporary polygon written from this contour is
                    // rasterised so the raster matches the stored rings rather than the original
                    // shape.
                    if (isChanged) {
                        DRAROVEL_Shape tmpShape = new DRAROVEL_ShapePolygon((DRAROVEL_Shape)null, (DRAROVEL_Bytes)null, false, 0, _shape.Layer, _shape.Dimension);
                        Write2Shape(ref tmpShape);
                        bmpScale = tmpShape.PrepareContour(bmpGrid, 2);
                        freeObject(ref tmpShape);
                    } else {
                        bmpScale = _shape.PrepareContour(bmpGrid, 2);
                    }
                } else {
                    // Zero scale disables the raster shortcut in IsPointInsideContour and
                    // IsPointOnContour.
                    bmpScale = __Global.GisPoint(0d, 0d);
                }

                // PartNumber records the order in which closePart added each part; after sorting
                // with PartsNumbersCompare, setHoles places holes after their outer parts.
                if (_topology.FForceShapeFixing || _fixselfcross) {
                    // set holes
                    listOfParts.Sort(new LorlaRel.RTL.TListSortCompare(__Global.PartsNumbersCompare));
                    setHoles();
                }
            }
        }

        /// <summary>
        /// Builds open chains from a line shape: each part becomes a vertex chain whose first
        /// vertex's PrevVertex and last vertex's NextVertex point to themselves, the end marker
        /// that the edge loops elsewhere stop on. Unlike the closed path, the raster is always
        /// built from the original shape, and no nesting pass is run.
        /// </summary>
        public void doCreateOpened(DRAROVEL_Shape _shape, DRAROVEL_Topology _topology, bool _prepcontour, bool _fixselfcross) {
            DRAROVEL_Point prevPoint = default(DRAROVEL_Point);
            DRAROVEL_Point work2D = default(DRAROVEL_Point);
            DRAROVEL_Point cur2D = default(DRAROVEL_Point);
            DRAROVEL_Point3D prevLast3D = default(DRAROVEL_Point3D);
            DRAROVEL_Point3D cur3D = default(DRAROVEL_Point3D);
            DRAROVEL_Point3D pt3D = default(DRAROVEL_Point3D);
            double distPoint = 0d;

            freeObject(ref bmpGrid);

            if (_prepcontour) {
                bmpGrid = new System.Drawing.Bitmap(512, 512, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                bmpScale = _shape.PrepareContour(bmpGrid, 2);
            } else {
                bmpScale = __Global.GisPoint(0d, 0d);
            }

            // Origin selection matches doCreateClosed.
            if (_shape.LockLevel >= DRAROVEL_Lock.Projection) {
                bmpOrigin.X = _shape.Extent.XMin;
                bmpOrigin.Y = _shape.Extent.YMin;
            } else {
                bmpOrigin.X = _shape.ProjectedExtent.XMin;
                bmpOrigin.Y = _shape.ProjectedExtent.YMin;
            }

            isClosed = false;
            gridStep005 = _topology.gridStep * 0.05;

            FIsEdgeInside = false;
            FIsEdgeOutside = false;
            FIsEdgeShared = false;

            FPartsCount = 0;
            int numParts = _shape.GetNumParts();
            listOfParts.Capacity = numParts;

            // create contour
            for (int part = 0; part < numParts; part++) {
                int ip = _shape.GetPartSize(part);
                // invalid part
                if (ip <= 1) {
                    continue;
                }

                FPartVertices = new T_ContourPart();
                FPartVertices.VerticesList.Capacity = ip;

                // first vertex in a part
                T_Vertex vertex = new T_Vertex();
                vertex.NativePoint3 = _shape.GetPoint3D(part, 0);
                vertex.NativePoint2.X = vertex.NativePoint3.X;
                vertex.NativePoint2.Y = vertex.NativePoint3.Y;
                vertex.WorkPoint2 = vertex.NativePoint2;
                vertex.WorkPoint3 = vertex.NativePoint3;
                vertex.Owner = this;
                // Self-link on the first vertex marks the chain start; findSelfCrossing detects an
                // open part by this link.
                vertex.PrevVertex = vertex;
                DRAROVEL_Point lastPoint = vertex.WorkPoint2;
                DRAROVEL_Point startPoint = vertex.WorkPoint2;
                DRAROVEL_Point3D last3D = vertex.WorkPoint3;
                FPartVertices.VerticesList.Add(vertex);
                T_Vertex currVertex = vertex;

                FPartVertices.Extent.XMin = startPoint.X;
                FPartVertices.Extent.XMax = startPoint.X;
                FPartVertices.Extent.YMin = startPoint.Y;
                FPartVertices.Extent.YMax = startPoint.Y;

                // gridStep is set per part but has the same value for each part.
                gridStep = _topology.gridStep;
                double distEps = _topology.gridStep09;
                // All points up to ip−1 are read, since open parts have no repeated closing point;
                // addOpenVertex filters them against distEps.
                for (int npt = 1; npt <= ip - 1; npt++) {
                    pt3D = _shape.GetPoint3D(part, npt);
                    addOpenVertex(pt3D, ref cur3D, ref cur2D, ref work2D, ref prevPoint, ref distPoint, distEps,
                                  ref lastPoint, ref vertex, ref last3D, ref prevLast3D, ref currVertex);
                }

                // Self-link on the last kept vertex marks the chain end.
                vertex.NextVertex = vertex;

                // A chain needs at least two vertices; unlike closed parts, no PartNumber or area
                // is set here.
                if (FPartVertices.VerticesList.Count >= 2) {
                    listOfParts.Add(FPartVertices);
                    FPartsCount++;
                } else if (_topology.forceFix && FPartVertices.VerticesList.Count == 1) {
                    pt3D.X = pt3D.X + _topology.FTolerance;
                    pt3D.Y = pt3D.Y + _topology.FTolerance;
                    addOpenVertex(pt3D, ref cur3D, ref cur2D, ref work2D, ref prevPoint, ref distPoint, distEps,
                                  ref lastPoint, ref vertex, ref last3D, ref prevLast3D, ref currVertex);

                    vertex.NextVertex = vertex;
                    listOfParts.Add(FPartVertices);
                    FPartsCount++;
                    isChanged = true;
                } else {
                    // Parts that stay at a single vertex without forceFix are freed.
                    freeObject(ref FPartVertices);
                }
            }

            if (listOfParts.Count > 0) {
                // minimal rectangle
                FPartVertices = listOfParts[0] as T_ContourPart;
                FPart = 0;

                // Combined extent, computed as in doCreateClosed.
                FExtent = (listOfParts[0] as T_ContourPart).Extent;
                int count = listOfParts.Count;
                for (int part = 1; part < count; part++) {
                    if (FExtent.XMin > (listOfParts[part] as T_ContourPart).Extent.XMin) {
                        FExtent.XMin = (listOfParts[part] as T_ContourPart).Extent.XMin;
                    }
                    if (FExtent.XMax < (listOfParts[part] as T_ContourPart).Extent.XMax) {
                        FExtent.XMax = (listOfParts[part] as T_ContourPart).Extent.XMax;
                    }
                    if (FExtent.YMin > (listOfParts[part] as T_ContourPart).Extent.YMin) {
                        FExtent.YMin = (listOfParts[part] as T_ContourPart).Extent.YMin;
                    }
                    if (FExtent.YMax < (listOfParts[part] as T_ContourPart).Extent.YMax) {
                        FExtent.YMax = (listOfParts[part] as T_ContourPart).Extent.YMax;
                    }
                }

                // Only self-crossings are handled for open chains; the shape is marked fixed
                // afterwards.
                if (_fixselfcross) {
                    checkAllVertices();
                    _shape.IsFixed = true;
                }
            }
        }

        /// <summary>
        /// Empties the parts list without freeing the parts, and frees the raster; FExtent and
        /// bmpScale keep their values.
        /// </summary>
        public void Clear() {
            if (listOfParts != null) {
                listOfParts.Clear();
            }
            FPartsCount = 0;
            freeObject(ref bmpGrid);
        }

        /// <summary>
        /// Drops every part's cached ExtentsArray; findSelfCrossing rebuilds one with SetExtents
        /// when it finds it null.
        /// </summary>
        public void FreeExtentsArrays() {
            for (int i = FPartsCount - 1; i >= 0; i--) {
                T_ContourPart part = listOfParts[i] as T_ContourPart;
                part.ExtentsArray = null;
            }
        }

        /// <summary>
        /// Rewrites _shp from the stored vertices. It returns without touching the shape when _shp
        /// is null or there are no vertices; getVertexNo also removes parts with no vertex list.
        /// Each part becomes a shape part built from the vertices' NativePoint3, so snapped work
        /// positions are not written. Polygon shapes get the first vertex appended again to close
        /// the ring, and AddPointUnconditional3D is used for them. The shape is then marked fixed.
        /// </summary>
        public void Write2Shape(ref DRAROVEL_Shape _shp) {
            if (_shp == null || getVertexNo() == 0) {
                return;
            }
            _shp.Reset();

            int partsCount = FPartsCount;
            for (int i = 0; i < partsCount; i++) {
                T_ContourPart part = listOfParts[i] as T_ContourPart;

                _shp.AddPart();
                int count = part.VerticesList.Count;
                if (_shp.ShapeType == DRAROVEL_ShapeType.Polygon) {
                    for (int j = 0; j < count; j++) {
                        (_shp as DRAROVEL_ShapePolygon).AddPointUnconditional3D((part.VerticesList[j] as T_Vertex).NativePoint3);
                    }
                    (_shp as DRAROVEL_ShapePolygon).AddPointUnconditional3D((part.VerticesList[0] as T_Vertex).NativePoint3);
                } else {
                    for (int j = 0; j < count; j++) {
                        _shp.AddPoint3D((part.VerticesList[j] as T_Vertex).NativePoint3);
                    }
                }
            }
            _shp.IsFixed = true;
        }

        /// <summary>
        /// Clears the per-vertex overlay state (cross flag, edge sites, common vertex, descriptors
        /// and edges) so the contour can take part in another combine or DefineEdgesSite run;
        /// coordinates and links between vertices are kept.
        /// </summary>
        public void Reinitialize() {
            if (listOfParts == null) {
                return;
            }

            int partsCount = FPartsCount;
            for (int i = 0; i < partsCount; i++) {
                FPartVertices = listOfParts[i] as T_ContourPart;
                if (FPartVertices != null) {
                    int count = FPartVertices.VerticesList.Count;
                    for (int j = 0; j < count; j++) {
                        (FPartVertices.VerticesList[j] as T_Vertex).IsCrossVertex = false;

                        (FPartVertices.VerticesList[j] as T_Vertex).PrevEdgeSite = T_EdgeSite.gesUndefined;
                        (FPartVertices.VerticesList[j] as T_Vertex).NextEdgeSite = T_EdgeSite.gesUndefined;

                        (FPartVertices.VerticesList[j] as T_Vertex).CommonVertex = null;

                        (FPartVertices.VerticesList[j] as T_Vertex).DescriptorsList = null;
                        (FPartVertices.VerticesList[j] as T_Vertex).PrevDescriptor = null;
                        (FPartVertices.VerticesList[j] as T_Vertex).NextDescriptor = null;

                        (FPartVertices.VerticesList[j] as T_Vertex).PrevEdge = null;
                        (FPartVertices.VerticesList[j] as T_Vertex).NextEdge = null;
                    }
                }
            }
        }

        /// <summary>
        /// Appends a part without setting its owner, PartNumber or the contour extent; callers such
        /// as checkFixPartsEx set FExtent themselves. The first part added becomes the current
        /// part.
        /// </summary>
        public void AddPart(T_ContourPart _part) {
            listOfParts.Add(_part);
            FPartsCount++;
            if (listOfParts.Count == 1) {
                FPartVertices = _part;
            }
        }

        /// <summary>
        /// Moves _vertex's work position onto the nearest part segment within _tolerance, always
        /// measuring from its NativePoint2. An exact endpoint hit snaps at once and returns true.
        /// Otherwise every segment within the GisLine2Point distance limit sets the result to true.
        /// A segment replaces the current work position only if the vertex has not moved yet (apm =
        /// 0) or the new distance is smaller.
        /// </summary>
        public bool SnapToContour(T_Vertex _vertex, double _tolerance) {
            DRAROVEL_Line ps = default(DRAROVEL_Line);
            DRAROVEL_Extent boundingBox = default(DRAROVEL_Extent);
            double apb, apd, pd, apm, apn;

            bool result = false;

            // Square search box of half-width _tolerance around the native point, used to reject
            // far segments cheaply.
            boundingBox.XMin = _vertex.NativePoint2.X - _tolerance;
            boundingBox.YMin = _vertex.NativePoint2.Y - _tolerance;
            boundingBox.XMax = _vertex.NativePoint2.X + _tolerance;
            boundingBox.YMax = _vertex.NativePoint2.Y + _tolerance;

            // for each contour
            int partsCount = listOfParts.Count;
            for (int j = 0; j < partsCount; j++) {
                T_ContourPart currentPart = listOfParts[j] as T_ContourPart;

                T_Vertex firstCurrVertex = currentPart.VerticesList[0] as T_Vertex;
                T_Vertex nextCurrVertex = firstCurrVertex.NextVertex;

                // for each segment
                int count = currentPart.VerticesList.Count;
                // For closed rings, count iterations cover every edge including the closing one;
                // for open chains the self-linked end stops the loop.
                for (int i = 0; i < count; i++) {
                    if (i > 0) {
                        firstCurrVertex = nextCurrVertex;
                        nextCurrVertex = firstCurrVertex.NextVertex;
                        if (firstCurrVertex == nextCurrVertex) {
                            break;
                        }
                    }

                    ps.A = firstCurrVertex.NativePoint2;
                    ps.B = nextCurrVertex.NativePoint2;

                    // discard segments outside the tolerance box
                    if ((ps.A.X < boundingBox.XMin && ps.B.X < boundingBox.XMin) ||
                        (ps.A.X > boundingBox.XMax && ps.B.X > boundingBox.XMax) ||
                        (ps.A.Y < boundingBox.YMin && ps.B.Y < boundingBox.YMin) ||
                        (ps.A.Y > boundingBox.YMax && ps.B.Y > boundingBox.YMax)) {
                        continue;
                    }

                    apb = __Global.GisPoint2Point(ps.A, _vertex.NativePoint2);
                    if (apb == 0d) {
                        _vertex.WorkPoint2 = ps.A;
                        _vertex.WorkPoint3 = __Global.GisPoint3DFrom2D(_vertex.WorkPoint2);
                        return true;
                    }

                    apd = __Global.GisPoint2Point(ps.B, _vertex.NativePoint2);
                    if (apd == 0d) {
                        _vertex.WorkPoint2 = ps.B;
                        _vertex.WorkPoint3 = __Global.GisPoint3DFrom2D(_vertex.WorkPoint2);
                        return true;
                    }

                    // Distance from the native point to segment A–B as GisLine2Point reports it.
                    pd = __Global.GisLine2Point(ps.A, ps.B, _vertex.NativePoint2);

                    if (pd <= _tolerance) {
                        result = true;
                        // apm is how far an earlier segment already moved the work point; a closer
                        // segment wins.
                        apm = __Global.GisPoint2Point(_vertex.WorkPoint2, _vertex.NativePoint2);
                        if (apm == 0d || pd < apm) {
                            // When the distance is shorter than both endpoint distances, the point
                            // is projected onto the segment: apn = sqrt(apb² − pd²) is the
                            // distance from A along A→B. Example: A (0,0), B (10,0), native point
                            // (3,0.5): apb = sqrt(9.25), pd = 0.5, apn = 3, segment length 10,
                            // giving (3,0).
                            if (pd < apb && pd < apd) {
                                apn = LorlaRel.RTL.__Global.Sqrt(LorlaRel.RTL.__Global.Sqr(apb) - LorlaRel.RTL.__Global.Sqr(pd));
                                apm = __Global.GisPoint2Point(ps.A, ps.B);

                                _vertex.WorkPoint2.X = ps.A.X + (ps.B.X - ps.A.X) * apn / apm;
                                _vertex.WorkPoint2.Y = ps.A.Y + (ps.B.Y - ps.A.Y) * apn / apm;
                                _vertex.WorkPoint3 = __Global.GisPoint3DFrom2D(_vertex.WorkPoint2);
                            } else {
                                // Otherwise the vertex snaps to the endpoint whose distance is
                                // closer to pd.
                                if (LorlaRel.RTL.__Global.Abs(pd - apb) < LorlaRel.RTL.__Global.Abs(pd - apd)) {
                                    _vertex.WorkPoint2 = ps.A;
                                } else {
                                    _vertex.WorkPoint2 = ps.B;
                                }
                                _vertex.WorkPoint3 = __Global.GisPoint3DFrom2D(_vertex.WorkPoint2);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a new contour listing the parts of both contours; the parts are shared, not
        /// copied. The result's extent is left unset, and reading the other contour's parts moves
        /// its current part to its last one.
        /// </summary>
        public T_Contour JoinContour(T_Contour _contour) {
            T_Contour contour = new T_Contour();

            int partsCount = FPartsCount;
            for (int i = 0; i < partsCount; i++) {
                contour.AddPart(listOfParts[i] as T_ContourPart);
            }

            int otherCount = _contour.PartsCount;
            for (int i = 0; i < otherCount; i++) {
                _contour.Part = i;
                contour.AddPart(_contour.PartVertices);
            }

            return contour;
        }

        /// <summary>
        /// −1 tests all parts.
        /// </summary>
        public bool IsPointInsideContour(DRAROVEL_Point _ptg) {
            return IsPointInsideContour(_ptg, -1);
        }

        /// <summary>
        /// Decides whether _ptg lies inside the contour. After an extent check, the raster is
        /// consulted when present: a first pixel byte of 255 means outside, 0 means inside, and any
        /// other value falls through to the exact test. The exact test casts a horizontal ray to
        /// the right and counts edge crossings per part. Each part with an odd count toggles the
        /// result, so a point inside an outer part and one of its holes ends up outside. _part
        /// limits the test to one part.
        /// </summary>
        public bool IsPointInsideContour(DRAROVEL_Point _ptg, int _part) {
            int bpp = 0;
            bool inside = false;

            // quick way out for a point lying outside of the extent
            if (_ptg.Y > FExtent.YMax || _ptg.X > FExtent.XMax ||
                _ptg.Y < FExtent.YMin || _ptg.X < FExtent.XMin) {
                return inside;
            }

            if (bmpScale.X != 0d) {
                System.Drawing.Point scPt = gridPointInside(_ptg);

                // A point that maps off the raster is reported outside without the exact test.
                if (scPt.Y >= bmpGrid.Height || scPt.X >= bmpGrid.Width || scPt.Y < 0 || scPt.X < 0) {
                    return inside;
                }

                System.Drawing.Imaging.PixelFormat pixelFormat = bmpGrid.PixelFormat;
                // Bytes per pixel for the row offset; the raster created in this class is 24-bit,
                // giving 3.
                if (pixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb) {
                    bpp = 4;
                } else if (pixelFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb) {
                    bpp = 3;
                }

                LorlaRel.RTL.TBitmapEx bitmap = new LorlaRel.RTL.TBitmapEx(bmpGrid);
                try {
                    // Reads the first byte of the pixel at row scPt.Y, column scPt.X.
                    byte pixel = System.Runtime.InteropServices.Marshal.ReadByte(bitmap[scPt.Y], scPt.X * bpp);
                    if (pixel == 255) {
                        return inside;
                    }
                    if (pixel == 0) {
                        return true;
                    }
                } finally {
                    freeObject(ref bitmap);
                }
            }

            int idxst, idxend;
            if (_part == -1) {
                idxst = 0;
                idxend = FPartsCount - 1;
            } else {
                idxst = _part;
                idxend = _part;
            }

            for (int i = idxst; i <= idxend; i++) {
                T_ContourPart part = listOfParts[i] as T_ContourPart;

                // discard parts whose extent is not crossed by the horizontal line
                if (part.Extent.XMin > _ptg.X + gridStep005 ||
                    part.Extent.XMax < _ptg.X - gridStep005 ||
                    part.Extent.YMin > _ptg.Y + gridStep005) {
                    continue;
                }

                int nVertices = part.VerticesList.Count;
                int npt = 0;
                T_Vertex pt = part.VerticesList[0] as T_Vertex;
                T_Vertex pt1 = pt.NextVertex;

                for (int ie = 0; ie < nVertices; ie++) {
                    if (ie > 0) {
                        pt = pt1;
                        pt1 = pt.NextVertex;
                    }

                    double xVal1 = pt.WorkPoint2.X;
                    double yVal1 = pt.WorkPoint2.Y;
                    double xVal2 = pt1.WorkPoint2.X;
                    double yVal2 = pt1.WorkPoint2.Y;

                    // The half-open test yVal1 ≤ y < yVal2 counts a vertex that lies on the ray
                    // once, not twice, and skips horizontal edges before any division. Example:
                    // edge (0,0)→(0,10) and point (−1,5): the crossing x is 0 and −1 < 0, so one
                    // crossing is counted.
                    try {
                        // horizontal cross?
                        if (((yVal1 <= _ptg.Y && _ptg.Y < yVal2) || (yVal2 <= _ptg.Y && _ptg.Y < yVal1)) &&
                            _ptg.X < (xVal2 - xVal1) * (_ptg.Y - yVal1) / (yVal2 - yVal1) + xVal1) {
                            npt++;
                        }
                    } catch (System.Exception) {
                    }
                }

                // it's inverted on purpose
                if (npt % 2 == 1) {
                    inside = !inside;
                }
            }

            return inside;
        }

        public bool IsPointOnContour(DRAROVEL_Point _ptg) {
            return IsPointOnContour(_ptg, -1);
        }

        /// <summary>
        /// Reports whether _ptg lies within gridStep005 of any edge. The raster shortcut can only
        /// rule a point out: a first pixel byte of 255 or 0 returns false, while other values and
        /// off-raster points go on to the exact distance test over the selected parts.
        /// </summary>
        public bool IsPointOnContour(DRAROVEL_Point _ptg, int _part) {
            bool result = false;

            // quick way out for a point lying outside of the extent
            if (_ptg.Y > FExtent.YMax || _ptg.X > FExtent.XMax ||
                _ptg.Y < FExtent.YMin || _ptg.X < FExtent.XMin) {
                return result;
            }

            if (bmpScale.X != 0d) {
                System.Drawing.Point pt2D = gridPointOn(_ptg);
                // Points mapped off the raster skip the quick answer and go to the exact test.
                if (pt2D.Y < bmpGrid.Height && pt2D.X < bmpGrid.Width && pt2D.Y >= 0 && pt2D.X >= 0) {
                    // Bytes per pixel from the bitmap's format: 24 bits / 8 = 3 for the raster
                    // created here.
                    int bytesPerPixel = System.Drawing.Image.GetPixelFormatSize(bmpGrid.PixelFormat) / 8;
                    LorlaRel.RTL.TBitmapEx bitmap = new LorlaRel.RTL.TBitmapEx(bmpGrid);
                    try {
                        byte pixel = System.Runtime.InteropServices.Marshal.ReadByte(bitmap[pt2D.Y], pt2D.X * bytesPerPixel);
                        if (pixel == 255 || pixel == 0) {
                            return result;
                        }
                    } finally {
                        freeObject(ref bitmap);
                    }
                }
            }

            int idxst, idxend;
            if (_part == -1) {
                idxst = 0;
                idxend = FPartsCount - 1;
            } else {
                idxst = _part;
                idxend = _part;
            }

            for (int i = idxst; i <= idxend; i++) {
                T_ContourPart part = listOfParts[i] as T_ContourPart;

                // discard parts whose extent is not near the point
                if (part.Extent.XMin > _ptg.X + gridStep005 ||
                    part.Extent.XMax < _ptg.X - gridStep005 ||
                    part.Extent.YMin > _ptg.Y + gridStep005 ||
                    part.Extent.YMax < _ptg.Y - gridStep005) {
                    continue;
                }

                int nVertices = part.VerticesList.Count;
                T_Vertex pt = part.VerticesList[0] as T_Vertex;
                T_Vertex pt1 = pt.NextVertex;
                for (int ie = 0; ie < nVertices; ie++) {
                    if (ie > 0) {
                        pt = pt1;
                        pt1 = pt.NextVertex;
                        // The self-linked end of an open chain has no further edge.
                        if (pt == pt1) {
                            break;
                        }
                    }

                    if (__Global.GisLine2Point(pt.WorkPoint2, pt1.WorkPoint2, _ptg) <= gridStep005) {
                        return true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Labels each edge (vertex to NextVertex) as inside, outside or shared with respect to
        /// _nextcontour. The label is stored on the start vertex's NextEdgeSite and the end
        /// vertex's PrevEdgeSite, then tallied into the counters and flags. Edges already labelled
        /// are only counted. With _nextcontour null, unlabelled edges stay undefined and count only
        /// towards FEdgesNo. Walking the parts through the Part setter leaves the last part
        /// current.
        /// </summary>
        public void DefineEdgesSite(object _nextcontour) {
            T_EdgeSite edgeSite;
            DRAROVEL_Point ptg = default(DRAROVEL_Point);

            FEdgesNo = 0;
            FSharedEdgesNo = 0;
            FInsideEdgesNo = 0;
            FOutsideEdgesNo = 0;
            FIsEdgeInside = false;
            FIsEdgeOutside = false;
            FIsEdgeShared = false;

            int partsCount = PartsCount;
            for (int partIdx = 0; partIdx < partsCount; partIdx++) {
                // Part goes through setPart, so PartVertices below is this part.
                Part = partIdx;

                T_Vertex currentEdgeVertex = PartVertices.VerticesList[0] as T_Vertex;
                T_Vertex nextEdgeVertex = currentEdgeVertex.NextVertex;
                int count = PartVertices.VerticesList.Count;
                for (int edge = 0; edge < count; edge++) {
                    if (edge > 0) {
                        currentEdgeVertex = nextEdgeVertex;
                        nextEdgeVertex = currentEdgeVertex.NextVertex;
                        if (nextEdgeVertex == currentEdgeVertex) {
                            break;
                        }
                    }

                    // Only undefined edges are worked out; edges labelled earlier, including the
                    // partner edges marked in the shared cases, are just counted.
                    if (currentEdgeVertex.NextEdgeSite == T_EdgeSite.gesUndefined) {
                        bool resolved = false;
                        // An edge between two crossing vertices may coincide with an edge of the
                        // other contour. The SD case marks the partner edge from commonVertex to
                        // its next vertex, and the CD case marks the edge from commonVertex's
                        // previous vertex to commonVertex, so both contours record the shared
                        // edge.
                        if (currentEdgeVertex.IsCrossVertex && nextEdgeVertex.IsCrossVertex) {
                            T_Vertex commonVertex = currentEdgeVertex.find_sharedSD_vertex();
                            if (commonVertex != null) {
                                currentEdgeVertex.NextEdgeSite = T_EdgeSite.gesSharedSD;
                                nextEdgeVertex.PrevEdgeSite = T_EdgeSite.gesSharedSD;
                                commonVertex.NextEdgeSite = T_EdgeSite.gesSharedSD;
                                commonVertex.NextVertex.PrevEdgeSite = T_EdgeSite.gesSharedSD;
                                resolved = true;
                            } else {
                                commonVertex = currentEdgeVertex.find_sharedCD_vertex();
                                if (commonVertex != null) {
                                    currentEdgeVertex.NextEdgeSite = T_EdgeSite.gesSharedCD;
                                    nextEdgeVertex.PrevEdgeSite = T_EdgeSite.gesSharedCD;
                                    commonVertex.PrevEdgeSite = T_EdgeSite.gesSharedCD;
                                    commonVertex.PrevVertex.NextEdgeSite = T_EdgeSite.gesSharedCD;
                                    resolved = true;
                                }
                            }
                        }

                        if (_nextcontour == null) {
                            resolved = true;
                        }

                        if (!resolved) {
                            // A vertex that is not a crossing cannot change the site, so the edge
                            // inherits the site of the edge before it when that is already known.
                            if (!currentEdgeVertex.IsCrossVertex && currentEdgeVertex.PrevEdgeSite != T_EdgeSite.gesUndefined) {
                                edgeSite = currentEdgeVertex.PrevEdgeSite;
                            } else {
                                // calculate a point inside edge
                                if (nextEdgeVertex.CommonVertex == null) {
                                    T_Vertex afterNext = nextEdgeVertex.NextVertex;
                                    if (afterNext.CommonVertex == null) {
                                        ptg.X = afterNext.WorkPoint2.X;
                                        ptg.Y = afterNext.WorkPoint2.Y;
                                    } else {
                                        ptg.X = nextEdgeVertex.WorkPoint2.X;
                                        ptg.Y = nextEdgeVertex.WorkPoint2.Y;
                                    }
                                } else {
                                    ptg.X = (currentEdgeVertex.WorkPoint2.X + nextEdgeVertex.WorkPoint2.X) / 2;
                                    ptg.Y = (currentEdgeVertex.WorkPoint2.Y + nextEdgeVertex.WorkPoint2.Y) / 2;
                                }

                                // site inside or outside the other contour
                                if ((_nextcontour as T_Contour).IsPointInsideContour(ptg)) {
                                    edgeSite = T_EdgeSite.gesInside;
                                } else {
                                    edgeSite = T_EdgeSite.gesOutside;
                                }
                            }

                            currentEdgeVertex.NextEdgeSite = edgeSite;
                            nextEdgeVertex.PrevEdgeSite = edgeSite;
                        }
                    }

                    // Undefined edges match no case and count only in FEdgesNo.
                    switch (currentEdgeVertex.NextEdgeSite) {
                    case T_EdgeSite.gesInside:
                        FIsEdgeInside = true;
                        FInsideEdgesNo++;
                        break;
                    case T_EdgeSite.gesOutside:
                        FIsEdgeOutside = true;
                        FOutsideEdgesNo++;
                        break;
                    case T_EdgeSite.gesSharedSD:
                    case T_EdgeSite.gesSharedCD:
                        FIsEdgeShared = true;
                        FSharedEdgesNo++;
                        break;
                    }

                    FEdgesNo++;
                }
            }
        }

        /// <summary>
        /// Edge count, cached in FEdgesNo once non-zero. A closed part has as many edges as
        /// vertices, an open part one fewer: open parts of 4 and 3 vertices give 3 + 2 = 5. A total
        /// of zero is recomputed on every call, and a value written by DefineEdgesSite is returned
        /// as is.
        /// </summary>
        public int GetEdgesNo() {
            if (FEdgesNo > 0) {
                return FEdgesNo;
            }

            int result = 0;
            int increment;
            if (isClosed) {
                increment = 0;
            } else {
                increment = 1;
            }

            int partsCount = FPartsCount;
            for (int part = 0; part < partsCount; part++) {
                result = result + (listOfParts[part] as T_ContourPart).VerticesList.Count - increment;
            }

            FEdgesNo = result;
            return result;
        }

        public bool Persistent {
            get {
                return FPersistent;
            }
            set {
                FPersistent = value;
            }
        }

        public int PartsCount {
            get {
                return FPartsCount;
            }
        }

        /// <summary>
        /// Goes through getVertexNo, so reading it can remove parts without vertex lists.
        /// </summary>
        public int Count {
            get {
                return getVertexNo();
            }
        }

        public T_ContourPart PartVertices {
            get {
                return FPartVertices;
            }
        }

        /// <summary>
        /// Setter ignores indices at or above PartsCount.
        /// </summary>
        public int Part {
            get {
                return FPart;
            }
            set {
                setPart(value);
            }
        }

        public DRAROVEL_Extent Extent {
            get {
                return FExtent;
            }
        }

        public bool IsEdgeShared {
            get {
                return FIsEdgeShared;
            }
        }

        public bool IsEdgeInside {
            get {
                return FIsEdgeInside;
            }
        }

        public bool IsEdgeOutside {
            get {
                return FIsEdgeOutside;
            }
        }

        public int EdgesNo {
            get {
                return FEdgesNo;
            }
        }

        public int SharedEdgesNo {
            get {
                return FSharedEdgesNo;
            }
        }

        public int InsideEdgesNo {
            get {
                return FInsideEdgesNo;
            }
        }

        public int OutsideEdgesNo {
            get {
                return FOutsideEdgesNo;
            }
        }

        /// <summary>
        /// Creates a vertex at the given position, grows the current part's extent, appends it to
        /// the part's list and links it after _currVertex. On return, _vertex and _currVertex both
        /// refer to the new vertex and _lastPoint holds its 2D position.
        /// </summary>
        private void addVertex(ref T_Vertex _vertex, DRAROVEL_Point _pt2D, DRAROVEL_Point3D _pt3D, ref DRAROVEL_Point _lastPoint, ref T_Vertex _currVertex) {
            _vertex = new T_Vertex();
            _vertex.NativePoint2 = _pt2D;
            _vertex.NativePoint3 = _pt3D;
            _vertex.WorkPoint2 = _pt2D;
            _vertex.WorkPoint3 = _pt3D;
            _vertex.Owner = this;

            // The else-if form is enough because the extent starts at the first vertex, so a
            // coordinate below the minimum cannot also be above the maximum.
            if (FPartVertices.Extent.XMin > _pt2D.X) {
                FPartVertices.Extent.XMin = _pt2D.X;
            } else if (FPartVertices.Extent.XMax < _pt2D.X) {
                FPartVertices.Extent.XMax = _pt2D.X;
            }
            if (FPartVertices.Extent.YMin > _pt2D.Y) {
                FPartVertices.Extent.YMin = _pt2D.Y;
            } else if (FPartVertices.Extent.YMax < _pt2D.Y) {
                FPartVertices.Extent.YMax = _pt2D.Y;
            }

            FPartVertices.VerticesList.Add(_vertex);
            _lastPoint = _pt2D;
            _currVertex.NextVertex = _vertex;
            _vertex.PrevVertex = _currVertex;
            _currVertex = _vertex;
        }

        /// <summary>
        /// Links the last vertex back to the first to close the ring, then computes twice the
        /// signed area by a fan from the first vertex, added up edge by edge until the walk returns
        /// to the start. For (0,0), (1,0), (1,1), (0,1) the terms are 0, 1, 1 and 0, giving 2:
        /// counterclockwise in a y-up frame is positive, so the outer orientation used elsewhere is
        /// clockwise. _signedArea2 is reset here, not accumulated. The part is then listed, with
        /// PartNumber set to its position in order of addition.
        /// </summary>
        private void closePart(ref T_Vertex _lastVertex, T_Vertex _firstVertex, ref double _signedArea2) {
            _lastVertex = FPartVertices.VerticesList[FPartVertices.VerticesList.Count - 1] as T_Vertex;
            _firstVertex.PrevVertex = _lastVertex;
            _lastVertex.NextVertex = _firstVertex;

            T_Vertex vertex = _firstVertex;
            double x0 = vertex.NativePoint2.X;
            double y0 = vertex.NativePoint2.Y;
            T_Vertex nextVertex = vertex.NextVertex;
            _signedArea2 = 0d;
            while (true) {
                _signedArea2 = _signedArea2 + (vertex.NativePoint2.X - x0) * (nextVertex.NativePoint2.Y - y0) -
                                              (vertex.NativePoint2.Y - y0) * (nextVertex.NativePoint2.X - x0);
                vertex = nextVertex;
                nextVertex = vertex.NextVertex;
                if (vertex == _firstVertex) {
                    break;
                }
            }

            FPartVertices.SignedArea2 = _signedArea2;
            FPartVertices.ParentPart = null;
            listOfParts.Add(FPartVertices);
            FPartVertices.PartNumber = FPartsCount;
            FPartsCount++;
        }

        /// <summary>
        /// Adds one point to the open chain being built. When the chain already has at least two
        /// vertices, a point within _minDist of the vertex before the last is dropped. A point
        /// within _minDist of the last vertex is dropped in every case. Example with _minDist 1,
        /// vertices (0,0) then (5,0), and new point (0.5,0): it is within 1 of (0,0) and is
        /// skipped. An accepted point updates the extent, links and the last and previous points in
        /// 2D and 3D.
        /// </summary>
        private void addOpenVertex(DRAROVEL_Point3D _pt3D, ref DRAROVEL_Point3D _cur3D, ref DRAROVEL_Point _cur2D, ref DRAROVEL_Point _work2D,
                                   ref DRAROVEL_Point _prevPoint, ref double _dist, double _minDist, ref DRAROVEL_Point _lastPoint,
                                   ref T_Vertex _vertex, ref DRAROVEL_Point3D _last3D, ref DRAROVEL_Point3D _prevLast3D,
                                   ref T_Vertex _currVertex) {
            _cur3D = _pt3D;
            _cur2D.X = _pt3D.X;
            _cur2D.Y = _pt3D.Y;
            _work2D = _cur2D;

            // _prevPoint is valid only after a second vertex exists, since it is copied from
            // _lastPoint each time a vertex is added.
            if (FPartVertices.VerticesList.Count > 1) {
                _dist = __Global.GisPoint2Point(_work2D, _prevPoint);
                if (_dist < _minDist) {
                    return;
                }
            }

            _dist = __Global.GisPoint2Point(_work2D, _lastPoint);
            if (_dist >= _minDist) {
                _vertex = new T_Vertex();
                _vertex.NativePoint2 = _cur2D;
                _vertex.NativePoint3 = _pt3D;
                _vertex.WorkPoint2 = _work2D;
                _vertex.WorkPoint3 = _cur3D;
                _vertex.Owner = this;

                if (FPartVertices.Extent.XMin > _work2D.X) {
                    FPartVertices.Extent.XMin = _work2D.X;
                } else if (FPartVertices.Extent.XMax < _work2D.X) {
                    FPartVertices.Extent.XMax = _work2D.X;
                }
                if (FPartVertices.Extent.YMin > _work2D.Y) {
                    FPartVertices.Extent.YMin = _work2D.Y;
                } else if (FPartVertices.Extent.YMax < _work2D.Y) {
                    FPartVertices.Extent.YMax = _work2D.Y;
                }

                FPartVertices.VerticesList.Add(_vertex);
                _prevPoint = _lastPoint;
                _lastPoint = _work2D;
                _prevLast3D = _last3D;
                _last3D = _cur3D;
                _currVertex.NextVertex = _vertex;
                _vertex.PrevVertex = _currVertex;
                _currVertex = _vertex;
            }
        }

        /// <summary>
        /// Cuts the loop that begins at the first vertex with a CommonVertex out of the part into a
        /// new part. Vertices from that crossing vertex up to, but not including, its partner are
        /// moved across, deleted one by one at the same list index, which relies on list order
        /// following the links. The partner then takes over the start vertex's predecessor, so the
        /// source part bypasses the loop. Both crossing marks are cleared, and isChanged is set.
        /// </summary>
        private T_ContourPart splitPart(int _partIdx) {
            isChanged = true;
            T_ContourPart newPart = new T_ContourPart();
            T_ContourPart srcPart = listOfParts[_partIdx] as T_ContourPart;
            T_Vertex vertex = srcPart.VerticesList[0] as T_Vertex;

            int idx = 0;
            T_Vertex curr = vertex;
            // Requires a vertex with CommonVertex in this part, as left by findSelfCrossing; the
            // walk follows links and does not stop otherwise.
            while (curr.CommonVertex == null) {
                curr = curr.NextVertex;
                idx++;
            }
            T_Vertex startVertex = curr;

            newPart.Extent.XMin = curr.WorkPoint2.X;
            newPart.Extent.YMin = curr.WorkPoint2.Y;
            newPart.Extent.XMax = curr.WorkPoint2.X;
            newPart.Extent.YMax = curr.WorkPoint2.Y;

            double area = 0d;
            double x0 = curr.WorkPoint2.X;
            double y0 = curr.WorkPoint2.Y;
            do {
                newPart.VerticesList.Add(curr);
                if (newPart.Extent.XMin > curr.WorkPoint2.X) {
                    newPart.Extent.XMin = curr.WorkPoint2.X;
                } else if (newPart.Extent.XMax < curr.WorkPoint2.X) {
                    newPart.Extent.XMax = curr.WorkPoint2.X;
                }
                if (newPart.Extent.YMin > curr.WorkPoint2.Y) {
                    newPart.Extent.YMin = curr.WorkPoint2.Y;
                } else if (newPart.Extent.YMax < curr.WorkPoint2.Y) {
                    newPart.Extent.YMax = curr.WorkPoint2.Y;
                }
                // Each moved vertex is removed at index idx, where the next vertex in link order
                // then appears.
                srcPart.VerticesList.Delete(idx);
                curr = curr.NextVertex;
                // Fan-area term for the edge just passed; the last term uses the partner vertex,
                // which sits at the same crossing point as startVertex, so the loop's closing edge
                // is included.
                area = area + (curr.PrevVertex.WorkPoint2.X - x0) * (curr.WorkPoint2.Y - y0) -
                              (curr.PrevVertex.WorkPoint2.Y - y0) * (curr.WorkPoint2.X - x0);
            } while (curr != startVertex.CommonVertex);

            startVertex.CommonVertex = null;
            startVertex.IsCrossVertex = false;
            curr.CommonVertex = null;
            curr.IsCrossVertex = false;

            T_Vertex lastVertex = curr.PrevVertex;
            curr.PrevVertex = startVertex.PrevVertex;
            startVertex.PrevVertex.NextVertex = curr;

            // A closed loop is closed on startVertex and keeps its area, which is subtracted from
            // the source part. An open piece instead ends with a new self-linked copy of
            // startVertex.
            if (isClosed) {
                newPart.SignedArea2 = area;
                srcPart.SignedArea2 = srcPart.SignedArea2 - area;
                startVertex.PrevVertex = lastVertex;
                lastVertex.NextVertex = startVertex;
            } else {
                T_Vertex endVertex = new T_Vertex();
                endVertex.NativePoint2 = startVertex.NativePoint2;
                endVertex.NativePoint3 = startVertex.NativePoint3;
                endVertex.WorkPoint2 = startVertex.WorkPoint2;
                endVertex.WorkPoint3 = startVertex.WorkPoint3;
                endVertex.Owner = startVertex.Owner;
                endVertex.NextVertex = endVertex;
                endVertex.PrevVertex = lastVertex;
                lastVertex.NextVertex = endVertex;
                newPart.VerticesList.Add(endVertex);
            }

            // The source part's extent is rebuilt by walking the links from its first listed
            // vertex, since the removed vertices may have set its bounds.
            vertex = srcPart.VerticesList[0] as T_Vertex;
            srcPart.Extent.XMin = vertex.WorkPoint2.X;
            srcPart.Extent.YMin = vertex.WorkPoint2.Y;
            srcPart.Extent.XMax = vertex.WorkPoint2.X;
            srcPart.Extent.YMax = vertex.WorkPoint2.Y;
            int count = srcPart.VerticesList.Count;
            for (int i = 1; i < count; i++) {
                vertex = vertex.NextVertex;
                if (srcPart.Extent.XMin > vertex.WorkPoint2.X) {
                    srcPart.Extent.XMin = vertex.WorkPoint2.X;
                } else if (srcPart.Extent.XMax < vertex.WorkPoint2.X) {
                    srcPart.Extent.XMax = vertex.WorkPoint2.X;
                }
                if (srcPart.Extent.YMin > vertex.WorkPoint2.Y) {
                    srcPart.Extent.YMin = vertex.WorkPoint2.Y;
                } else if (srcPart.Extent.YMax < vertex.WorkPoint2.Y) {
                    srcPart.Extent.YMax = vertex.WorkPoint2.Y;
                }
            }
            return newPart;
        }

        /// <summary>
        /// Finds the first crossing between two non-adjacent segments of a part with more than
        /// three vertices. Unless the crossing coincides with an existing vertex, a new vertex is
        /// inserted on each segment. The two crossing vertices are linked through CommonVertex, and
        /// the method returns true at once. On a closed ring the scan stops at the first vertex; on
        /// an open chain, detected by the first vertex's self-link, it stops at the last vertex.
        /// </summary>
        private bool findSelfCrossing(int _partIdx, ref T_Vertex _newVertex) {
            DRAROVEL_Point crossPt = default(DRAROVEL_Point);
            T_Vertex crossA;
            T_Vertex crossB;
            bool result = false;

            T_ContourPart part = listOfParts[_partIdx] as T_ContourPart;
            if (part.VerticesList.Count <= 3) {
                return result;
            }

            T_Vertex firstVertex = part.VerticesList[0] as T_Vertex;
            T_Vertex segA = firstVertex;
            T_Vertex segB = firstVertex.NextVertex;
            T_Vertex stopVertex;
            if (firstVertex.PrevVertex == firstVertex) {
                stopVertex = part.VerticesList[part.VerticesList.Count - 1] as T_Vertex;
            } else {
                stopVertex = firstVertex;
            }

            // n is the list index of the vertex after segA; o tracks where a vertex inserted on
            // segB belongs in the list.
            int n = 1;
            while (true) {
                // segB starts two segments after segA, so the adjacent segment that shares a
                // vertex with segA is never tested.
                segB = segB.NextVertex;
                int o = n + 2;
                int p = n + 1;
                while (true) {
                    // The cached ExtentsArray is built on first use and dropped again by
                    // redefPartVertices and FreeExtentsArrays.
                    if (part.ExtentsArray == null) {
                        part.SetExtents(gridStep);
                    }

                    // The inner scan for this segA ends as soon as segA lies entirely on one side
                    // of ExtentsArray[p].
                    if ((segA.WorkPoint2.X < part.ExtentsArray[p].XMin && segA.NextVertex.WorkPoint2.X < part.ExtentsArray[p].XMin) ||
                        (segA.WorkPoint2.X > part.ExtentsArray[p].XMax && segA.NextVertex.WorkPoint2.X > part.ExtentsArray[p].XMax) ||
                        (segA.WorkPoint2.Y < part.ExtentsArray[p].YMin && segA.NextVertex.WorkPoint2.Y < part.ExtentsArray[p].YMin) ||
                        (segA.WorkPoint2.Y > part.ExtentsArray[p].YMax && segA.NextVertex.WorkPoint2.Y > part.ExtentsArray[p].YMax)) {
                        break;
                    }

                    // Skips the pair where segB ends at segA's start, the wrap-around neighbour on
                    // a closed ring.
                    if ((segA.WorkPoint2.X != segB.NextVertex.WorkPoint2.X || segA.WorkPoint2.Y != segB.NextVertex.WorkPoint2.Y) &&
                        pointsIntersection(segA, segB, ref crossPt)) {
                        result = true;

                        double distA = __Global.GisPoint2Point(crossPt, segA.WorkPoint2);
                        double distB = __Global.GisPoint2Point(crossPt, segA.NextVertex.WorkPoint2);
                        // A crossing within gridStep of segA's nearer endpoint is moved onto that
                        // endpoint, so no near-duplicate vertex is created.
                        if (distA <= distB) {
                            if (distA < gridStep) {
                                crossPt = segA.WorkPoint2;
                            }
                        } else if (distB < gridStep) {
                            crossPt = segA.NextVertex.WorkPoint2;
                        }

                        if (segA.WorkPoint2.X == crossPt.X && segA.WorkPoint2.Y == crossPt.Y) {
                            segA.IsCrossVertex = true;
                            crossA = segA;
                        } else if (segA.NextVertex.WorkPoint2.X == crossPt.X && segA.NextVertex.WorkPoint2.Y == crossPt.Y) {
                            segA.NextVertex.IsCrossVertex = true;
                            crossA = segA.NextVertex;
                        } else {
                            _newVertex = new T_Vertex();
                            _newVertex.IsCrossVertex = true;
                            crossA = _newVertex;
                            _newVertex.NativePoint2 = crossPt;
                            _newVertex.WorkPoint2 = crossPt;
                            _newVertex.NativePoint3 = __Global.GisPoint3DFrom2D(crossPt);
                            _newVertex.WorkPoint3 = _newVertex.NativePoint3;
                            _newVertex.Owner = this;
                            _newVertex.PrevVertex = segA;
                            _newVertex.NextVertex = segA.NextVertex;
                            segA.NextVertex.PrevVertex = _newVertex;
                            segA.NextVertex = _newVertex;
                            // Inserting after segA shifts every later list entry, so the insert
                            // index for segB moves by one.
                            part.VerticesList.Insert(n, _newVertex);
                            o++;
                        }

                        if (segB.WorkPoint2.X == crossPt.X && segB.WorkPoint2.Y == crossPt.Y) {
                            segB.IsCrossVertex = true;
                            crossB = segB;
                        } else if (segB.NextVertex.WorkPoint2.X == crossPt.X && segB.NextVertex.WorkPoint2.Y == crossPt.Y) {
                            segB.NextVertex.IsCrossVertex = true;
                            crossB = segB.NextVertex;
                        } else {
                            _newVertex = new T_Vertex();
                            _newVertex.IsCrossVertex = true;
                            crossB = _newVertex;
                            _newVertex.NativePoint2 = crossPt;
                            _newVertex.WorkPoint2 = crossPt;
                            _newVertex.NativePoint3 = __Global.GisPoint3DFrom2D(crossPt);
                            _newVertex.WorkPoint3 = _newVertex.NativePoint3;
                            _newVertex.Owner = this;
                            _newVertex.PrevVertex = segB;
                            _newVertex.NextVertex = segB.NextVertex;
                            segB.NextVertex.PrevVertex = _newVertex;
                            segB.NextVertex = _newVertex;
                            // A segB that closes the ring back to the first vertex gets its new
                            // vertex appended at the end of the list.
                            if (_newVertex.NextVertex == firstVertex) {
                                part.VerticesList.Add(_newVertex);
                            } else {
                                part.VerticesList.Insert(o, _newVertex);
                            }
                        }

                        // Mutual partners mark where splitPart must cut.
                        crossA.CommonVertex = crossB;
                        crossB.CommonVertex = crossA;
                        return result;
                    }

                    segB = segB.NextVertex;
                    o++;
                    p++;
                    // Inner scan ends once the insert index passes the end of the list.
                    if (o > part.VerticesList.Count) {
                        break;
                    }
                }

                n++;
                segA = segA.NextVertex;
                segB = segA.NextVertex;
                // Outer scan ends at the stop vertex or when segA reaches the last list index.
                if (segB.NextVertex == stopVertex || n > part.VerticesList.Count - 1) {
                    return result;
                }
            }
        }

        /// <summary>
        /// Maps a world point to a raster pixel: offset from bmpOrigin, times bmpScale, rounded,
        /// plus 2. Example: origin (100,200), scale (5,5) and point (110.2,204) give 10.2 × 5 = 51
        /// → 53 and 4 × 5 = 20 → 22.
        /// </summary>
        private System.Drawing.Point gridPointInside(DRAROVEL_Point _ptg) {
            System.Drawing.Point pt = default(System.Drawing.Point);
            pt.X = (int)(LorlaRel.RTL.__Global.Round((_ptg.X - bmpOrigin.X) * bmpScale.X) + 2L);
            pt.Y = (int)(LorlaRel.RTL.__Global.Round((_ptg.Y - bmpOrigin.Y) * bmpScale.Y) + 2L);
            return pt;
        }

        /// <summary>
        /// Same mapping as gridPointInside, used by IsPointOnContour.
        /// </summary>
        private System.Drawing.Point gridPointOn(DRAROVEL_Point _ptg) {
            System.Drawing.Point pt = default(System.Drawing.Point);
            pt.X = (int)(LorlaRel.RTL.__Global.Round((_ptg.X - bmpOrigin.X) * bmpScale.X) + 2L);
            pt.Y = (int)(LorlaRel.RTL.__Global.Round((_ptg.Y - bmpOrigin.Y) * bmpScale.Y) + 2L);
            return pt;
        }
    }
}
