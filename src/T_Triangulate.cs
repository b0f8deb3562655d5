/*
 * Triangulates one or more planar vertex rings by ear clipping and keeps each triangle's
 * coordinates, M values, node ids, normals and texture values. Callers reset state with
 * InitVariables, add vertices ring by ring with AddVertex or AddVertexTuv, call Go, then read
 * triangles by index. Each time the ring number changes, the finished ring is checked for size and
 * orientation, and small crossings inside it are collapsed. Go sorts a copy of the vertices by X
 * then Y. The cutting then walks rings held as doubly linked nodes in _plPoints, clips ears, and
 * splices in a ring whose orientation flag Tp is false when one of its vertices lies inside a
 * candidate ear.
 */
namespace LorlaRel.NDK
{
	using System;
	using System.Runtime.InteropServices;

	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class T_Triangulate : DRAROVEL_BaseObjectDisposable
    {
        /// <summary>
        /// Index of the first vertex of the ring being added; used to join that ring's Next/Prev
        /// ends when the ring closes.
        /// </summary>
        private int _partFirst;
        /// <summary>
        /// Nodes not yet used up across all rings: set to the vertex count in Go, raised for each
        /// node DoCut copies, lowered by one per triangle in SetNext, and reduced by a finished
        /// ring's remainder in Cut.
        /// </summary>
        private int _opNr;
        /// <summary>
        /// Node count of the ring currently being cut (the nodes with Part 0); AddVertex counts
        /// only the first ring, and Cut and NewPart recount when another ring becomes active.
        /// </summary>
        private int _polCount;
        /// <summary>
        /// Caller-given ring number of the vertices now being added; a different number in
        /// AddVertex closes the current ring.
        /// </summary>
        private int _currentPart;
        /// <summary>
        /// Number of stored nodes and index of the next free slot in both _plPoints and _opList.
        /// </summary>
        private int _pNextPoint;
        private int _maxPart;
        /// <summary>
        /// _plCurrent, _plNext and _plSecond are the three consecutive nodes of the ear being
        /// tested; CutEars passes the first two by ref to SelectOuter, so that method's a and b are
        /// these very fields.
        /// </summary>
        private int _plCurrent;
        private int _plNext;
        private int _plSecond;
        private int _pTrianglesCount;
        /// <summary>
        /// Smallest X added so far and its node; cutting starts from that node. Ties keep the
        /// earlier node because the test is strict.
        /// </summary>
        private double _startX;
        private int _startIndex;
        /// <summary>
        /// Index from which nodes exist only in _plPoints: DoCut appends copies beyond the count
        /// that was sorted into _opList, so SelectOuter scans them separately.
        /// </summary>
        private int _opListNextStart;

        /// <summary>
        /// Each node links to its ring neighbours by Prev/Next indices, names its ring record in
        /// Part (0 marks the ring being cut), has Sel 1 once clipped, and Pos holding its position
        /// in the sorted _opList. Id equals the node's index.
        /// </summary>
        private T_3Dnode[] _plPoints;
        /// <summary>
        /// Id, X and Y of each original vertex, sorted by X then Y in Go, so a triangle's X range
        /// maps to a contiguous slice.
        /// </summary>
        private T_pnt[] _opList;
        /// <summary>
        /// Three parallel outputs indexed by triangle number and grown together: coordinates, M
        /// values packed into a Vector3, and node indices.
        /// </summary>
        private T_pnts[] _pTriangles;
        private SharpDX.Vector3[] _pTrianglesM;
        private T_ids[] _pTrianglesIds;
        /// <summary>
        /// Triangle count after the previous CutEars pass in Cut, used to detect passes that add
        /// nothing.
        /// </summary>
        private int _lastTrianglesCount;
        /// <summary>
        /// One record per kept ring: Fst and Lst node indices, Nr, the leftmost node saved in Spt,
        /// and Tp, true when the ring's signed area is negative.
        /// </summary>
        private T_part[] _part_tab;

        /// <summary>
        /// Counts consecutive CutEars passes in Cut that add no triangle; once it exceeds _polCount
        /// the loop stops. Go sets it to zero before returning.
        /// </summary>
        public int Emergency_Exit;

        /// <summary>
        /// Writes each node's sorted position into Pos, which GetStartEnd reads, and counts entries
        /// whose X and Y equal the previous entry's. After the X-then-Y sort equal points are
        /// adjacent, so this counts duplicates. Needs at least one entry.
        /// </summary>
        private int RemoveIdentical()
        {
            int cnt;
            double x, y, px, py;

            cnt = 0;

            px = _opList[0].X; py = _opList[0].Y;
            _plPoints[_opList[0].Id].Pos = 0;

            for (int i = 1; i < _pNextPoint; i++)
            {
                _plPoints[_opList[i].Id].Pos = i;

                x = _opList[i].X;
                y = _opList[i].Y;

                if ((px == x) && (py == y))
                {
                    cnt++;
                    px = x;
                    py = y;
                }
                else
                {
                    px = x;
                    py = y;
                }
            }

            return cnt;
        }

        /// <summary>
        /// Returns the smallest and largest sorted positions among the three ear nodes. Because
        /// _opList is sorted by X, positions opbv up to opev - 1 cover the vertices whose X lies in
        /// the triangle's X range; for example, Pos 5, 2 and 9 give opbv 2 and opev 9.
        /// </summary>
        private void GetStartEnd(out int opbv,out int opev)
        {
            int n;
            int lo, de, os;

            lo = _plPoints[_plCurrent].Pos;
            de = _plPoints[_plNext].Pos;
            os = _plPoints[_plSecond].Pos;

            if (lo < de)
            {
                if (lo < os)
                    n = lo;
                else
                    n = os;

                if (de < os)
                    opev = os;
                else
                    opev = de;
            }
            else
            {
                if (lo > os)
                    opev = lo;
                else
                    opev = os;

                if (de < os)
                    n = de;
                else
                    n = os;
            }
            opbv = n;
        }

        /// <summary>
        /// Maps a position in the sorted list back to a node index.
        /// </summary>
        private int ToggleCurrent(
            int pIndex
        )
        {
            return _opList[pIndex].Id;
        }

        /// <summary>
        /// Makes the next uncut ring active: finds the lowest node whose Part is not 0, walks its
        /// ring setting every Part to 0 while counting the nodes into _polCount, and returns that
        /// node, or -1 when every node already has Part 0.
        /// </summary>
        private int NewPart()
        {
            int p;

            p = 0;

            while (p < _pNextPoint && _plPoints[p].Part == 0)
                p++;

            if (p == _pNextPoint)
                return -1;

            _plPoints[p].Part = 0;

            p = _plPoints[p].Next;
            _polCount = 1;

            // The walk stops at the node whose Next is this second node, which is the start again;
            // for a ring of four nodes _polCount ends at 4. This relies on Id matching the index.
            int id = _plPoints[p].Id;

            while (true)
            {
                if (_plPoints[p].Next == id)
                    break;

                _plPoints[p].Part = 0;
                _polCount++;

                p = _plPoints[p].Next;
            }

            return p;
        }

        /// <summary>
        /// True when p has the same coordinates as any of the three ear nodes, so coincident
        /// points, such as DoCut copies or nodes DirectCut collapsed, are not treated as lying
        /// inside the ear.
        /// </summary>
        private bool IsLastOrFirst(int p)
        {
            double x, y;

            x = _plPoints[p].X;
            y = _plPoints[p].Y;

            if ((x == _plPoints[_plCurrent].X) && (y == _plPoints[_plCurrent].Y))
                return true;

            if ((x == _plPoints[_plNext].X) && (y == _plPoints[_plNext].Y))
                return true;

            if ((x == _plPoints[_plSecond].X) && (y == _plPoints[_plSecond].Y))
                return true;

            return false;
        }

        /// <summary>
        /// Sets dist to the perpendicular distance from node p to the line through _plCurrent and
        /// _plNext. Returns 0 when the foot falls strictly between the ends, 1 when it falls
        /// outside, and -1 when the ends coincide, leaving dist unchanged. Example: edge
        /// (0,0)-(2,2) and p (2,0) give slope 1, foot (1,1), dist 1.414 and result 0.
        /// </summary>
        private int DistanceToEdge(int p, ref double dist)
        {
            double x1, y1, x2, y2, px, py, ox, oy, tmp;
            double slope, intercept, perpSlope, perpIntercept, fx, fy;

            x1 = _plPoints[_plCurrent].X;
            y1 = _plPoints[_plCurrent].Y;
            x2 = _plPoints[_plNext].X;
            y2 = _plPoints[_plNext].Y;
            px = _plPoints[p].X;
            py = _plPoints[p].Y;

            ox = x1;
            oy = y1;
            x1 = 0d;
            y1 = 0d;
            x2 -= ox;
            y2 -= oy;
            px -= ox;
            py -= oy;

            // Orders the ends so that x1 <= x2, which the strict range tests below rely on.
            if (x1 > x2)
            {
                tmp = x2;
                x2 = x1;
                x1 = tmp;
                tmp = y2;
                y2 = y1;
                y1 = tmp;
            }

            // Vertical edge: the distance is the X gap and the range test uses Y. A zero-length
            // edge returns -1.
            if (x1 == x2)
            {
                if (y1 == y2)
                    return -1;

                dist = Math.Sqrt((px - x1) * (px - x1));
                if ((py > y1 && py < y2) || (py > y2 && py < y1))
                    return 0;
                return 1;
            }

            // Horizontal edge: the distance is the Y gap and the range test uses X; this is
            // handled apart because slope 0 would make perpSlope infinite.
            if (y1 == y2)
            {
                dist = Math.Sqrt((py - y1) * (py - y1));
                if (px > x1 && px < x2)
                    return 0;
                return 1;
            }

            // General case: intersect the edge's line with the perpendicular through p to get the
            // foot (fx, fy).
            slope = (y1 - y2) / (x1 - x2);
            intercept = -1d * slope * x1 + y1;
            perpSlope = -1d / slope;
            perpIntercept = py - perpSlope * px;
            fx = (perpIntercept - intercept) / (slope - perpSlope);
            fy = slope * fx + intercept;

            dist = Math.Sqrt((py - fy) * (py - fy) + (px - fx) * (px - fx));
            if (fx > x1 && fx < x2)
                return 0;
            return 1;
        }

        /// <summary>
        /// Splices the ring containing c into b's ring with a two-way bridge between b and c. First
        /// each node of c's ring gets Part = part and, for part 0, is counted into _polCount. Then
        /// b links forward to c, and copies c' and b' are appended, so the ring runs b, c, around
        /// c's ring to beforeC, then c', b' and afterB. Returns c.
        /// </summary>
        private int DoCut(int a, int b, int c, int part)
        {
            int afterB, beforeC, e, startId;

            afterB = _plPoints[b].Next;
            beforeC = _plPoints[c].Prev;
            e = c;
            startId = _plPoints[e].Id;

            while (true)
            {
                _plPoints[e].Part = part;
                e = _plPoints[e].Next;

                if (part == 0)
                    _polCount++;

                if (startId == e)
                    break;

                // Returns -1 if the count passes the node total, which ends the walk when it does
                // not come back to c.
                if (_polCount > _pNextPoint)
                    return -1;
            }

            _plPoints[c].Prev = b;
            _plPoints[b].Next = c;
            // beforeC now leads to the copy of c at index _pNextPoint instead of to c itself.
            _plPoints[beforeC].Next = _pNextPoint;

            // The node array grows by one slot per copy. Each copy keeps the original's
            // coordinates, Pos, normals and texture values, and gets a new Id and new links. Each
            // copy also raises _opNr and, for part 0, _polCount.
            Array.Resize<T_3Dnode>(ref _plPoints, _pNextPoint + 1);
            _plPoints[_pNextPoint] = _plPoints[c];
            _plPoints[_pNextPoint].Id = _pNextPoint;
            _plPoints[_pNextPoint].Part = part;
            _plPoints[_pNextPoint].Prev = beforeC;
            _plPoints[_pNextPoint].Next = _pNextPoint + 1;
            _pNextPoint++;
            _opNr++;

            if (part == 0)
                _polCount++;

            Array.Resize<T_3Dnode>(ref _plPoints, _pNextPoint + 1);
            _plPoints[_pNextPoint] = _plPoints[b];
            _plPoints[_pNextPoint].Id = _pNextPoint;
            _plPoints[_pNextPoint].Part = part;
            _plPoints[_pNextPoint].Prev = _pNextPoint - 1;
            // b' hands the ring back to b's old successor, which closes the bridge.
            _plPoints[_pNextPoint].Next = afterB;
            _plPoints[afterB].Prev = _pNextPoint;
            _pNextPoint++;
            _opNr++;

            if (part == 0)
                _polCount++;

            return c;
        }

        /// <summary>
        /// Tests a, b and the next live node after b as an ear. Returns -1 when fewer than three
        /// distinct nodes remain, when ClockWise rejects the turn, or when a live node of the
        /// active ring lies inside. Otherwise it returns the third node; if another ring's vertex
        /// lies inside, the nearest such vertex is bridged in by DoCut and becomes the third node.
        /// </summary>
        private int SelectOuter( ref int a, ref int b )
        {
            int opbv, opev;
            int found = 0;
            int index = 0;
            int p;
            double dist = 0d;
            double minDist = 1e+37;
            double x, y;
            double x1, y1, x2, y2, x3, y3;

            // Advances b while the node after it is already clipped (Sel 1), so _plSecond ends as
            // the first unclipped successor.
            while (true)
            {
                _plSecond = _plPoints[b].Next;

                if (_plPoints[_plSecond].Sel == 0)
                    break;

                b = _plSecond;
            }

            if (a == _plSecond || a == b)
                return -1;

            x1 = _plPoints[a].X; y1 = _plPoints[a].Y;
            x2 = _plPoints[b].X; y2 = _plPoints[b].Y;
            x3 = _plPoints[_plSecond].X; y3 = _plPoints[_plSecond].Y;

            // Reads _plCurrent, _plNext and _plSecond, which here are a, b and the new third node.
            GetStartEnd(out opbv, out opev);

            // ClockWise returns -1 for a positive cross product, and such a turn is never clipped;
            // a collinear triple (0) passes this test.
            if (ClockWise(a, b, _plSecond) == -1)
                return -1;

            // Checks each vertex in the triangle's X range. ABCinsideD counts points on the edges
            // as inside, so a live node of the active ring lying on an edge also blocks the ear.
            for (int i = opbv; i < opev; i++)
            {
                p = ToggleCurrent(i);
                x = _plPoints[p].X;
                y = _plPoints[p].Y;

                if (_plPoints[p].Sel == 0 && !IsLastOrFirst(p) &&
                    ABCinsideD(y2, y3, x1, x3, x2, y1, x, y) == true)
                {
                    // A node of the ring being cut inside the triangle means the ear is not empty.
                    if (_plPoints[p].Part == 0)
                        return -1;

                    // An inside vertex of another ring whose Tp is false is remembered by sorted
                    // position as a bridge target; the last such position in the range wins.
                    if (_plPoints[p].Sel == 0 && !_part_tab[_plPoints[p].Part].Tp)
                    {
                        found = 1;
                        index = i;
                    }
                }
            }

            // Nodes appended by DoCut are not in _opList, so they are scanned by index over the
            // whole appended range, without the X limit.
            if (_opListNextStart < _pNextPoint)
            {
                for (int i = _opListNextStart; i < _pNextPoint; i++)
                {
                    x = _plPoints[i].X;
                    y = _plPoints[i].Y;

                    if (_plPoints[i].Sel == 0 && !IsLastOrFirst(i) &&
                        ABCinsideD(y2, y3, x1, x3, x2, y1, x, y) == true)
                    {
                        if (_plPoints[i].Part == 0)
                            return -1;

                        p = i;

                        if (_plPoints[p].Sel == 0 && !_part_tab[_plPoints[p].Part].Tp)
                        {
                            found = 1;
                            break;
                        }
                    }
                }
            }

            // Starts minDist at the remembered target's distance to edge a-b, then rescans the
            // range for any inside node that is not on the active ring and keeps the closest one.
            if (found == 1)
            {
                DistanceToEdge(ToggleCurrent(index), ref minDist);

                GetStartEnd(out opbv, out opev);

                for (int i = opbv; i < opev; i++)
                {
                    p = ToggleCurrent(i);
                    x = _plPoints[p].X; y = _plPoints[p].Y;

                    if (!IsLastOrFirst(p) && _plPoints[p].Sel != 1 &&
                        ABCinsideD(y2, y3, x1, x3, x2, y1, x, y) == true &&
                        _plPoints[p].Part != 0)
                    {
                        DistanceToEdge(p, ref dist);

                        if (dist < minDist)
                        {
                            minDist = dist;
                            index = i;
                        }
                    }
                }

                // Bridges b to the chosen vertex; the returned node becomes the ear's third node.
                _plSecond = DoCut(a, b, ToggleCurrent(index), 0);
            }

            return _plSecond;
        }

        /// <summary>
        /// Sign test on the cross product (b - a) x (c - a): -1 when positive, 0 when collinear, 1
        /// when negative. For example, a(0,0), b(1,0), c(0,1) give 1*1 - 0*0 = 1, so the result is
        /// -1.
        /// </summary>
        private int ClockWise(
            int a,
            int b,
            int c
        )
        {
            double i;
            int result;

            i = (_plPoints[b].X - _plPoints[a].X) * (_plPoints[c].Y - _plPoints[a].Y) -
                (_plPoints[c].X - _plPoints[a].X) * (_plPoints[b].Y - _plPoints[a].Y);

            if (i > 0d)
                result = -1;
            else if (i == 0d)
                result = 0;
            else
                result = 1;

            return result;
        }

        /// <summary>
        /// Records triangle (a, b, c) and clips b: marks it Sel 1 and links a and c directly, so
        /// walks along the ring skip b. Each triangle lowers both _opNr and _polCount by one.
        /// </summary>
        private void SetNext(
            int a,
            int b,
            int c
        )
        {
            _plPoints[b].Sel = 1;
            _plPoints[a].Next = _plPoints[c].Id;
            _plPoints[c].Prev = _plPoints[a].Id;

            // The three output arrays share one capacity and double together when the count
            // reaches it.
            if (_pTrianglesCount == _pTriangles.Length - 1 + 1)
            {
                System.Array.Resize<T_pnts>(
                    ref _pTriangles,
                    2
                           *
                    ( _pTriangles.Length - 1 + 1 )
                );

                System.Array.Resize<SharpDX.Vector3>(
                    ref _pTrianglesM,
                    2
                         *
                    ( _pTrianglesM.Length - 1 + 1 )
                );

                System.Array.Resize<T_ids>(
                    ref _pTrianglesIds,
                    2
                         *
                    ( _pTrianglesIds.Length - 1 + 1 )
                );
            }

            _pTriangles[_pTrianglesCount].X1 = _plPoints[a].X;
            _pTriangles[_pTrianglesCount].Y1 = _plPoints[a].Y;
            _pTriangles[_pTrianglesCount].Z1 = _plPoints[a].Z;
            _pTriangles[_pTrianglesCount].X2 = _plPoints[b].X;
            _pTriangles[_pTrianglesCount].Y2 = _plPoints[b].Y;
            _pTriangles[_pTrianglesCount].Z2 = _plPoints[b].Z;
            _pTriangles[_pTrianglesCount].X3 = _plPoints[c].X;
            _pTriangles[_pTrianglesCount].Y3 = _plPoints[c].Y;
            _pTriangles[_pTrianglesCount].Z3 = _plPoints[c].Z;

            // One M value per corner, narrowed to float and stored in the X, Y and Z fields of a
            // Vector3.
            _pTrianglesM[_pTrianglesCount].X = (float)_plPoints[a].M;
            _pTrianglesM[_pTrianglesCount].Y = (float)_plPoints[b].M;
            _pTrianglesM[_pTrianglesCount].Z = (float)_plPoints[c].M;

            _pTrianglesIds[_pTrianglesCount].Id1 = a;
            _pTrianglesIds[_pTrianglesCount].Id2 = b;
            _pTrianglesIds[_pTrianglesCount].Id3 = c;

            _pTrianglesCount++;

            _opNr--;
            _polCount--;
        }

        /// <summary>
        /// Clips ears around the active ring in alternating directions. After a cut from (current,
        /// next, second), it steps back to the nearest unclipped predecessor and tries an ear whose
        /// middle is the old current; after that cut it continues forward. On each side up to three
        /// positions, each shifted by one node, are tried before it gives up. Returns when two
        /// nodes are left or no attempt succeeds.
        /// </summary>
        private void CutEars()
        {
            while (true)
            {
                _plSecond = SelectOuter(ref _plCurrent, ref _plNext);

                if (_plSecond == -1)
                {
                    _plNext = _plCurrent;
                    _plCurrent = _plPoints[_plCurrent].Prev;
                    _plSecond = SelectOuter(ref _plCurrent, ref _plNext);

                    if (_plSecond == -1)
                    {
                        _plNext = _plCurrent;
                        _plCurrent = _plPoints[_plCurrent].Prev;
                        _plSecond = SelectOuter(ref _plCurrent, ref _plNext);

                        if (_plSecond == -1)
                            return;
                    }
                }

                SetNext(_plCurrent, _plNext, _plSecond);

                // Clipping a three-node ring leaves two nodes, so that ring is finished.
                if (_polCount == 2)
                    return;

                // The predecessor of the old current becomes the new first ear node, and the old
                // current becomes the middle.
                _plNext = _plCurrent;

                while (true)
                {
                    _plCurrent = _plPoints[_plNext].Prev;

                    if (_plPoints[_plCurrent].Sel == 0)
                        break;

                    _plNext = _plCurrent;
                }

                _plSecond = SelectOuter(ref _plCurrent, ref _plNext);

                if (_plSecond == -1)
                {
                    _plCurrent = _plNext;
                    _plNext = _plPoints[_plNext].Next;
                    _plSecond = SelectOuter(ref _plCurrent, ref _plNext);

                    if (_plSecond == -1)
                    {
                        _plCurrent = _plNext;
                        _plNext = _plPoints[_plNext].Next;
                        _plSecond = SelectOuter(ref _plCurrent, ref _plNext);

                        if (_plSecond == -1)
                            return;
                    }
                }

                SetNext(_plCurrent, _plNext, _plSecond);
                // Continues forward: the next ear keeps the same current and uses the third node
                // just used as its middle.
                _plNext = _plSecond;

                if (_polCount == 2)
                    return;
            }
        }

        /// <summary>
        /// Swaps the first adjacent pair in [first, last] whose Y values are out of order and
        /// returns -1; returns 0 if the slice is already ordered. Only Y and Id are swapped, which
        /// is enough because X is the same across the slice.
        /// </summary>
        private int BubbleY(int first, int last)
        {
            double y1, y2;
            int id;

            for (int i = first; i < last; i++)
            {
                y1 = _opList[i].Y;
                y2 = _opList[i + 1].Y;

                if (y1 > y2)
                {
                    _opList[i + 1].Y = y1;
                    _opList[i].Y = y2;

                    id = _opList[i + 1].Id;
                    _opList[i + 1].Id = _opList[i].Id;
                    _opList[i].Id = id;

                    return -1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Orders each run of equal X by Y, since QuickSort leaves ties in any order. For each run
        /// it finds the last index, then calls BubbleY until no swap is reported. For example, Y
        /// values 3, 1, 2 become 1, 3, 2, then 1, 2, 3, and the third call returns 0.
        /// </summary>
        private void SortEqualX(int count)
        {
            int i = 0;
            int first, last;
            double prevX = _opList[i].X;
            double x;

            while (true)
            {
                i++;

                if (i == count)
                    return;

                x = _opList[i].X;

                if (prevX == x)
                {
                    first = i - 1;
                    last = first;

                    // Extends last while entries keep the run's X; at the end of the list last
                    // stops at count - 1.
                    while (true)
                    {
                        if (last + 1 < count)
                            last++;
                        else
                            break;

                        if (prevX != _opList[last].X)
                        {
                            last--;
                            break;
                        }
                    }

                    while (BubbleY(first, last) != 0)
                    {
                    }

                    i = last;
                }

                prevX = x;
            }
        }

        /// <summary>
        /// Triangulates starting from the leftmost node. It makes that node's ring the active one,
        /// runs CutEars from it, then keeps restarting CutEars from later live nodes until two
        /// nodes remain or passes stop adding triangles. Any rings left over are started by NewPart
        /// and cut by a recursive call. Returns the total triangle count.
        /// </summary>
        private int Cut()
        {
            int a;

            _plCurrent = _startIndex;
            _currentPart = _plPoints[_startIndex].Part;
            a = _plPoints[_startIndex].Part;

            // Swaps Part numbers 0 and a so the start node's ring becomes the active one; for
            // example, with a = 2, the nodes of record 0 become 2, and those of record 2 become 0
            // and are counted.
            if (a != 0)
            {
                _polCount = 0;

                for (int i = 0; i < _pNextPoint; i++)
                {
                    if (_plPoints[i].Part == 0)
                        _plPoints[i].Part = a;
                    else if (_plPoints[i].Part == a)
                    {
                        _plPoints[i].Part = 0;
                        _polCount++;
                    }
                }
            }

            _plNext = _plPoints[_startIndex].Next;
            CutEars();

            while (true)
            {
                // Moves to the next node; a clipped node makes the loop advance once more before
                // testing again.
                _plCurrent = _plPoints[_plCurrent].Next;

                if (_plPoints[_plCurrent].Sel != 0)
                {
                    _plCurrent = _plPoints[_plCurrent].Next;
                    continue;
                }

                if (_polCount <= 2)
                    break;

                _plNext = _plPoints[_plCurrent].Next;
                CutEars();

                // Any new triangle resets the idle counter. Otherwise, after more idle passes than
                // live nodes, the loop stops, and it clears the counter only if three or fewer
                // nodes remain.
                if (_pTrianglesCount != _lastTrianglesCount)
                {
                    _lastTrianglesCount = _pTrianglesCount;
                    Emergency_Exit = 0;
                }
                else
                {
                    if (Emergency_Exit > _polCount)
                    {
                        if (_polCount <= 3)
                            Emergency_Exit = 0;
                        break;
                    }

                    Emergency_Exit++;
                }
            }

            // Some nodes lie outside the ring just cut. After subtracting that ring's remainder, a
            // new ring is started only if at least three nodes are left.
            if (_polCount != _opNr)
            {
                _opNr = _opNr - _polCount;

                if (_opNr >= 3)
                {
                    _startIndex = NewPart();
                    if (_startIndex != -1)
                        Cut();
                }
            }

            a = _pTrianglesCount;
            return a;
        }

        /// <summary>
        /// Sorts _opList entries pt..sp inclusive by X, using the middle entry's X as the pivot,
        /// swapping from both ends, then recursing on each side. Entries with equal X end up in no
        /// set order.
        /// </summary>
        private void QuickSort( int pt, int sp )
        {
            int i, j;
            double X;

            i = pt;
            j = sp;
            X = _opList[(i + j) / 2].X;

            while ( true )
            {
                while ( _opList[i].X < X)
                    i++;

                while ( true )
                {
                    if (_opList[j].X <= X)
                        break;
                    j--;
                }

                if (i <= j)
                {
                    T_pnt swap2;

					swap2 = _opList[i];
					_opList[i] = _opList[j];
					_opList[j] = swap2;

                    i++;
                    j--;
                }

                if (i > j)
                    break;
            }

            if (j > pt)
                QuickSort(pt, j);

            if (i < sp)
                QuickSort(i, sp);
        }

        private void PartiallyRepositionList(int start, int n)
        {
            QuickSort(start, n);
        }

        /// <summary>
        /// Intersects segment AB with segment CD using parameters ua along AB and ub along CD.
        /// Returns 0 with the crossing in x, y when both lie in [0, 1], ends included. Otherwise it
        /// returns 1, with x, y set to the crossing of the lines, or to 0 when the lines are
        /// parallel. Example: A(0,0), B(2,2), C(0,2), D(2,0) give denom -8, ua = ub = 0.5, point
        /// (1,1), result 0.
        /// </summary>
        private int CrossingPoint(double ax, double ay, double bx, double by, double cx, double cy, double dx, double dy, ref double x, ref double y)
        {
            int result;
            double denom = (dy - cy) * (bx - ax) - (dx - cx) * (by - ay);
            double numera = (dx - cx) * (ay - cy) - (dy - cy) * (ax - cx);
            double numerb = (bx - ax) * (ay - cy) - (by - ay) * (ax - cx);

            if (denom == 0)
            {
                x = 0; y = 0;
                return 1;
            }

            double ua = (numera / denom);
            double ub = (numerb / denom);
            if ((0 <= ua) && (ua <= 1) && (0 <= ub) && (ub <= 1))
            {
                x = ax + ua * (bx - ax);
                y = ay + ua * (by - ay);
                result = 0;
            }
            else
            {
                x = ax + ua * (bx - ax);
                y = ay + ua * (by - ay);
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// Finishes the newest ring record. A ring with fewer than three nodes or zero signed area
        /// has its nodes discarded through ResetPart, and the method returns false. Otherwise it
        /// stores the orientation in Tp, collapses small crossings with DirectCut and returns true.
        /// </summary>
        private bool ClosePart()
        {
            int last;
            int cw;

            last = _part_tab.Length - 1;
            _part_tab[last].Lst = _pNextPoint - 1;

            if (_pNextPoint - _part_tab[last].Fst < 3)
            {
                ResetPart();
                return false;
            }

            cw = ClockWise(last);
            if (cw == -1)
                _part_tab[last].Tp = true;
            else if (cw == 1)
                _part_tab[last].Tp = false;
            else
            {
                ResetPart();
                return false;
            }

            DirectCut(last);
            return true;
        }

        /// <summary>
        /// Adds a ring record starting at the next free node and saves the current leftmost node in
        /// Spt, so ResetPart can restore it if this ring is discarded.
        /// </summary>
        private void AppendNewPart()
        {
            System.Array.Resize<T_part>(ref _part_tab, _part_tab.Length + 1);

            _part_tab[_part_tab.Length - 1].Nr = _part_tab.Length - 1;
            _part_tab[_part_tab.Length - 1].Fst = _pNextPoint;
            _part_tab[_part_tab.Length - 1].Spt = _startIndex;
        }

        /// <summary>
        /// Shrinks every working and output array to zero length before the base cleanup, so the
        /// getters cannot be used afterwards.
        /// </summary>
        protected override void doDestroy()
        {
            Array.Resize<T_3Dnode>(ref _plPoints, 0);
            Array.Resize<T_pnt>(ref _opList, 0);
            Array.Resize<T_pnts>(ref _pTriangles, 0);
            Array.Resize<T_part>(ref _part_tab, 0);
            Array.Resize<SharpDX.Vector3>(ref _pTrianglesM, 0);
            Array.Resize<T_ids>(ref _pTrianglesIds, 0);
            base.doDestroy();
        }

        /// <summary>
        /// Must run before the first AddVertex. It clears the counters, sets _startX high so the
        /// first vertex becomes the leftmost, gives the arrays 32 slots, and leaves one ring record
        /// starting at node 0.
        /// </summary>
        public void InitVariables()
        {
            _partFirst = 0;
            _opNr = 0;
            _polCount = 0;
            _currentPart = 0;
            _pTrianglesCount = 0;
            _pNextPoint = 0;
            _maxPart = 0;
            _startX = 1e+37;
            _startIndex = 0;
            Emergency_Exit = 0;

            // Shrinking to zero first discards old node data, so every node slot starts from
            // default values; the other arrays keep old contents, which later writes replace.
            Array.Resize<T_3Dnode>(ref _plPoints, 0);
            Array.Resize<T_3Dnode>(ref _plPoints, 32);
            Array.Resize<T_pnt>(ref _opList, 32);
            Array.Resize<T_pnts>(ref _pTriangles, 32);
            Array.Resize<SharpDX.Vector3>(ref _pTrianglesM, 32);
            Array.Resize<T_ids>(ref _pTrianglesIds, 32);
            Array.Resize<T_part>(ref _part_tab, 1);
            _part_tab[0].Nr = 0;
            _part_tab[0].Fst = 0;
        }

        /// <summary>
        /// Stores one vertex of ring _part with texture coordinates set to 0. A vertex equal in X
        /// and Y to the last stored vertex, or to the newest record's first vertex, is dropped, so
        /// a ring whose first vertex is repeated at its end is stored once. A change of ring number
        /// first closes the previous ring.
        /// </summary>
        public void AddVertex( int _part, double _x, double _y, double _z, double _m )
        {
            // Both checks run before the ring change below, so when _part is new the comparison
            // still uses the previous ring's first vertex.
            if ( _pNextPoint - 1 > -1 )
            {
                if ( _plPoints[_part_tab[_part_tab.Length - 1].Fst].X == _x
                      &&
                     _plPoints[_part_tab[_part_tab.Length - 1].Fst].Y == _y )
                    return;

                if ( _plPoints[_pNextPoint - 1].X == _x
                      &&
                     _plPoints[_pNextPoint - 1].Y == _y )
                    return;
            }

            if ( _maxPart < _part )
                _maxPart = _part;

            // If the finished ring is kept, a new record is added and the ring's last node is
            // linked back to its first. If it is rejected, _pNextPoint has been rewound and the
            // same record is reused for the new ring. A first call with a ring number other than 0
            // takes the rejected path with nothing stored.
            if ( _currentPart != _part )
            {
                if ( ClosePart() )
                {
                    AppendNewPart();

                    _plPoints[_partFirst].Prev = _pNextPoint - 1;
                    _plPoints[_pNextPoint - 1].Next = _partFirst;

                    _partFirst = _pNextPoint;
                    _currentPart = _part;
                }
                else
                {
                    _partFirst = _pNextPoint;
                    _currentPart = _part;
                }
            }

            // _plPoints and _opList are indexed by the same counter, so they double together.
            if ( _plPoints.Length - 1 + 1 == _pNextPoint )
            {
                System.Array.Resize<T_3Dnode>(
                    ref _plPoints,
                    ( ( _plPoints.Length - 1 + 1 ) * 2 )
                );

                System.Array.Resize<T_pnt>(
                    ref _opList,
                    ( ( _opList.Length - 1 + 1 ) * 2 )
                );
            }

            _plPoints[_pNextPoint].Id = _pNextPoint;
            // Part holds the ring record index, not the caller's ring number.
            _plPoints[_pNextPoint].Part = _part_tab.Length - 1;

            _plPoints[_pNextPoint].X = _x;
            _plPoints[_pNextPoint].Y = _y;
            _plPoints[_pNextPoint].Z = _z;
            _plPoints[_pNextPoint].M = _m;

            _plPoints[_pNextPoint].Tu = 0.0F;
            _plPoints[_pNextPoint].Tv = 0.0F;

            // Provisional links to the input neighbours; the ring's ends are joined when the ring
            // closes.
            _plPoints[_pNextPoint].Prev = _pNextPoint - 1;
            _plPoints[_pNextPoint].Next = _pNextPoint + 1;

            _plPoints[_pNextPoint].Sel = 0;

            if (_startX > _x)
            {
                _startX = _x;
                _startIndex = _pNextPoint;
            }

            // Only nodes of the first record count into _polCount, because that ring is the active
            // one when cutting begins, unless Cut swaps it.
            if (_part_tab.Length - 1 == 0)
                _polCount++;

            _opList[_pNextPoint].Id = _pNextPoint;
            _opList[_pNextPoint].X = _x;
            _opList[_pNextPoint].Y = _y;
            _pNextPoint++;
        }

        /// <summary>
        /// Follows the same steps as AddVertex, but also stores a normal and texture coordinates
        /// for each vertex, which GetTriangleTuv returns.
        /// </summary>
        public void AddVertexTuv(int _part,
                                     double _x, double _y, double _z, double _m,
                                     float _nx, float _ny, float _nz,
                                     float _u, float _v
        )
        {
            if ( _pNextPoint - 1 > -1 )
            {
                if ( _plPoints[_part_tab[_part_tab.Length - 1].Fst].X == _x
                      &&
                     _plPoints[_part_tab[_part_tab.Length - 1].Fst].Y == _y )
                    return;

                if ( _plPoints[_pNextPoint - 1].X == _x
                      &&
                     _plPoints[_pNextPoint - 1].Y == _y )
                    return;
            }

            if ( _maxPart < _part )
                _maxPart = _part;

            if ( _currentPart != _part )
            {
                if ( ClosePart() )
                {
                    AppendNewPart();

                    _plPoints[_partFirst].Prev = _pNextPoint - 1;
                    _plPoints[_pNextPoint - 1].Next = _partFirst;

                    _partFirst = _pNextPoint;
                    _currentPart = _part;
                }
                else
                {
                    _partFirst = _pNextPoint;
                    _currentPart = _part;
                }
            }

            if (_plPoints.Length - 1 + 1 == _pNextPoint)
            {
                System.Array.Resize<T_3Dnode>(
                    ref _plPoints,
                    2
                     *
                    ( _plPoints.Length - 1 + 1 )
                );

                System.Array.Resize<T_pnt>(
                    ref _opList,
                    2
                    *
                    ( _opList.Length - 1 + 1 )
                );
            }


            _plPoints[_pNextPoint].Id = _pNextPoint;

            _plPoints[_pNextPoint].Part = _part_tab.Length - 1;

            // current point
            _plPoints[_pNextPoint].X = _x;
            _plPoints[_pNextPoint].Y = _y;
            _plPoints[_pNextPoint].Z = _z;
            _plPoints[_pNextPoint].M = _m;
            // Normals and texture values stay with the node, including in any copies DoCut makes.
            _plPoints[_pNextPoint].Nx = _nx;
            _plPoints[_pNextPoint].Ny = _ny;
            _plPoints[_pNextPoint].Nz = _nz;
            _plPoints[_pNextPoint].Tu = _u;
            _plPoints[_pNextPoint].Tv = _v;

            _plPoints[_pNextPoint].Prev = _pNextPoint - 1;
            _plPoints[_pNextPoint].Next = _pNextPoint + 1;

            _plPoints[_pNextPoint].Sel = 0;

            if (_startX > _x)
            {
                _startX = _x;
                _startIndex = _pNextPoint;
            }

            if (_part_tab.Length - 1 == 0)
                _polCount++;

            _opList[_pNextPoint].Id = _pNextPoint;
            _opList[_pNextPoint].X = _x;
            _opList[_pNextPoint].Y = _y;
            _pNextPoint++;
        }

        /// <summary>
        /// Closes the last ring and joins its ends, sorts the vertex list, sets each node's Pos and
        /// cuts all rings. Returns the triangle count, or 0 when fewer than three vertices are
        /// stored.
        /// </summary>
        public int Go( )
        {
            int result;

            // When the last ring is rejected, the arrays are trimmed to the kept nodes and its
            // unused record is dropped; _partFirst then points at the previous ring, which the
            // lines below join again.
            if (ClosePart() == false)
            {
                Array.Resize<T_3Dnode>(ref _plPoints, _pNextPoint);
                Array.Resize<T_pnt>(ref _opList, _pNextPoint);

                if ((_part_tab.Length - 1) > 0)
                {
                    Array.Resize<T_part>(ref _part_tab, _part_tab.Length - 1);
                }
            }

            if (_pNextPoint < 3)
            {
                result = 0;
                return result;
            }

            _plPoints[_partFirst].Prev = _pNextPoint - 1;
            _plPoints[_pNextPoint - 1].Next = _partFirst;
            _opNr = _pNextPoint;
            // Copies made by DoCut will start at this index.
            _opListNextStart = _pNextPoint;

            PartiallyRepositionList(0, _pNextPoint - 1);
            SortEqualX(_pNextPoint);
            // Needed before cutting: GetStartEnd reads the Pos values set here.
            RemoveIdentical();
            _lastTrianglesCount = 0;
            Cut();
            Emergency_Exit = 0;
            result = _pTrianglesCount;

            return result;
        }

        /// <remarks>
        /// _no is <c>index from 0</c> 
        /// </remarks>
        public void GetTriangle(
            int _no,
            ref float _x1, ref float _y1, ref float _z1,
            ref float _x2, ref float _y2, ref float _z2,
            ref float _x3, ref float _y3, ref float _z3
        )
        {
            // _no must be below the count Go returned. The coordinates are stored as double and
            // narrowed to float here.
            _x1 = (float)_pTriangles[_no].X1;
            _y1 = (float)_pTriangles[_no].Y1;
            _z1 = (float)_pTriangles[_no].Z1;
            _x2 = (float)_pTriangles[_no].X2;
            _y2 = (float)_pTriangles[_no].Y2;
            _z2 = (float)_pTriangles[_no].Z2;
            _x3 = (float)_pTriangles[_no].X3;
            _y3 = (float)_pTriangles[_no].Y3;
            _z3 = (float)_pTriangles[_no].Z3;
        }

        /// <remarks>
        /// _no is <c>index from 0</c> 
        /// </remarks>
        public void GetTriangleM(
            int _no,
            ref float _m1, ref float _m2, ref float _m3
        )
        {
            // The M values were already narrowed to float when the triangle was recorded.
            _m1 = _pTrianglesM[_no].X;
            _m2 = _pTrianglesM[_no].Y;
            _m3 = _pTrianglesM[_no].Z;
        }

        /// <remarks>
        /// _no is <c>index from 0</c> 
        /// </remarks>
        public void GetTriangleIds(
            int _no,
            ref int _p1, ref int _p2, ref int _p3
        )
        {
            // Ids are node indices, and they can be at or above the original vertex count when a
            // triangle uses a copy made by DoCut.
            _p1 = _pTrianglesIds[_no].Id1;
            _p2 = _pTrianglesIds[_no].Id2;
            _p3 = _pTrianglesIds[_no].Id3;
        }

        /// <remarks>
        /// _no is <c>index from 0</c> 
        /// </remarks>
        public void GetTriangleTuv(
            int _no,
            ref SharpDX.Vector3 _n1, ref SharpDX.Vector3 _n2, ref SharpDX.Vector3 _n3, 
            ref float _t1x, ref float _t1y, ref float _t2x, ref float _t2y, ref float _t3x, ref float _t3y
        )
        {
            // Reads per-node normals and texture values through the stored ids, so _plPoints must
            // still hold the nodes from Go.
            _n1.X = _plPoints[_pTrianglesIds[_no].Id1].Nx;
            _n1.Y = _plPoints[_pTrianglesIds[_no].Id1].Ny;
            _n1.Z = _plPoints[_pTrianglesIds[_no].Id1].Nz;

            _n2.X = _plPoints[_pTrianglesIds[_no].Id2].Nx;
            _n2.Y = _plPoints[_pTrianglesIds[_no].Id2].Ny;
            _n2.Z = _plPoints[_pTrianglesIds[_no].Id2].Nz;

            _n3.X = _plPoints[_pTrianglesIds[_no].Id3].Nx;
            _n3.Y = _plPoints[_pTrianglesIds[_no].Id3].Ny;
            _n3.Z = _plPoints[_pTrianglesIds[_no].Id3].Nz;

            _t1x = _plPoints[_pTrianglesIds[_no].Id1].Tu;
            _t1y = _plPoints[_pTrianglesIds[_no].Id1].Tv;

            _t2x = _plPoints[_pTrianglesIds[_no].Id2].Tu;
            _t2y = _plPoints[_pTrianglesIds[_no].Id2].Tv;

            _t3x = _plPoints[_pTrianglesIds[_no].Id3].Tu;
            _t3y = _plPoints[_pTrianglesIds[_no].Id3].Tv;
        }

        #region private

        /// <summary>
        /// Discards the newest ring's nodes by rewinding _pNextPoint to its first index, restores
        /// the leftmost node saved when the record was added, and points _partFirst at the previous
        /// ring's first node. With only the first record, everything returns to zero, including
        /// _polCount.
        /// </summary>
        private void ResetPart()
        {
            int last = _part_tab.Length - 1;

            if (last > 0)
            {
                _partFirst = _part_tab[last - 1].Fst;
                _pNextPoint = _part_tab[last].Fst;
                _startIndex = _part_tab[last].Spt;
            }
            else
            {
                _partFirst = 0;
                _pNextPoint = 0;
                _startIndex = 0;
                _polCount = 0;
            }
        }

        /// <summary>
        /// Collapses small crossings in ring arr. For window n, if edge (i, i+1) crosses edge
        /// (i+n-1, i+n), nodes i+1 to i+n-1 move to the crossing point. Window 3 runs first, and
        /// the method returns if it finds nothing; otherwise windows 4 to 8 each run once. Example:
        /// (0,0), (2,2), (0,2), (2,0) cross at (1,1), so the middle two nodes become (1,1).
        /// </summary>
        private void DirectCut(int arr)
        {
            double x = 0;
            double y = 0;
            int n = 3;
            int i, found;

            while (true)
            {
                found = 0;

                // Runs only when the ring has more than n + 1 nodes. i stays below Lst - n, so the
                // farthest node reached is Lst - 1.
                if (_part_tab[arr].Lst - _part_tab[arr].Fst > n)
                {
                    i = _part_tab[arr].Fst;
                    while (true)
                    {
                        // Zero-length first edges are skipped.
                        if ((_plPoints[i].X != _plPoints[i + 1].X ||
                             _plPoints[i].Y != _plPoints[i + 1].Y)
                            && CrossingPoint(_plPoints[i].X, _plPoints[i].Y,
                                        _plPoints[i + 1].X, _plPoints[i + 1].Y,
                                        _plPoints[i + n - 1].X, _plPoints[i + n - 1].Y,
                                        _plPoints[i + n].X, _plPoints[i + n].Y,
                                        ref x, ref y) == 0)
                        {
                            for (int j = 1; j < n; j++)
                            {
                                _plPoints[i + j].X = x;
                                _plPoints[i + j].Y = y;
                            }
                            found++;
                        }

                        i++;
                        if (i >= _part_tab[arr].Lst - n)
                            break;
                    }
                }

                switch (n)
                {
                    case 3:
                        if (found == 0)
                            return;
                        n++;
                        break;

                    case 8:
                        return;

                    default:
                        n++;
                        break;
                }
            }
        }

        /// <summary>
        /// Computes a ring's signed area by the shoelace sum, with coordinates shifted so the first
        /// node used is the origin. The closing edge's term is then zero, so the loop can stop at
        /// Lst. Returns -1 for negative area, 1 for positive and 0 for none. Example: (0,0), (0,1),
        /// (1,1), (1,0) sum to -1, which gives -1 and Tp true.
        /// </summary>
        private int ClockWise( int part )
        {
            DRAROVEL_Point current, prev, firstpoint;
            double cross = 0;
            int partStart;
            int partStop;
            int isFirst = 1;

            current = default(DRAROVEL_Point);
            prev = default(DRAROVEL_Point);
            firstpoint = default(DRAROVEL_Point);

            partStart = _part_tab[part].Fst;
            partStop = _part_tab[part].Lst - 1;

            for ( int i = partStart ; i <= partStop ; i++ )
            {
                int next = i + 1;
                current.X = _plPoints[i].X;
                current.Y = _plPoints[i].Y;

                // Nodes with X or Y above 1e+30 are left out of the sum.
                if ( ( current.X > 1e+30 ) || ( current.Y > 1e+30 ) )
                    continue;
                if ( isFirst == 1 )
                {
                    firstpoint = current;
                    isFirst = 0;
                }
                current.X = current.X - firstpoint.X;
                current.Y = current.Y - firstpoint.Y;

                prev.X = _plPoints[next].X;
                prev.Y = _plPoints[next].Y;

                if ( ( prev.X > 1e+30 ) || ( prev.Y > 1e+30 ) )
                    continue;
                prev.X = prev.X - firstpoint.X;
                prev.Y = prev.Y - firstpoint.Y;

                cross += ( ( prev.Y * current.X ) - ( current.Y * prev.X ) ) / 2;
            }

            if ( cross < 0 )
                return -1;
            else if ( cross > 0 )
                return 1;
            return 0;
        }

        /// <summary>
        /// Barycentric test of whether (px, py) lies in triangle a, b, c. Points on an edge or a
        /// corner count as inside, and a degenerate triangle gives false. Example: a(0,0), b(2,0),
        /// c(0,2) and p(0.5,0.5) give denominator 4, alpha 0.5, beta 0.25 and gamma 0.25, so the
        /// result is true.
        /// </summary>
        private bool ABCinsideD(double by, double cy, double ax, double cx, double bx, double ay,
                               double px, double py)
        {
            double denominator, alpha, beta, gamma;
            bool result = false;

            denominator = ((by - cy) * (ax - cx)) + ((cx - bx) * (ay - cy));
            if (denominator == 0)
                return result;

            alpha = (((by - cy) * (px - cx)) + ((cx - bx) * (py - cy))) / denominator;
            if ((alpha < 0) || (alpha > 1))
                return result;

            beta = (((cy - ay) * (px - cx)) + ((ax - cx) * (py - cy))) / denominator;
            if ((beta < 0) || (beta > 1))
                return result;

            gamma = 1d - alpha - beta;
            if ((gamma < 0) || (gamma > 1))
                return result;

            result = true;
            return result;
        }

        #endregion

    }
}
