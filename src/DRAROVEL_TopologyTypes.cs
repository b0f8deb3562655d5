namespace LorlaRel.NDK
{
    using System;

    /// <summary>
    ///   Site of an edge against the other contour of a topology operation. gesNone and
    ///   gesUndefined are the same value: the site is not known yet.
    /// </summary>
    internal enum T_EdgeSite
    {
        /// <summary>Site not computed yet.</summary>
        gesUndefined = 0,
        /// <summary>Same as gesUndefined.</summary>
        gesNone = 0,
        /// <summary>Edge lies inside the other contour.</summary>
        gesInside,
        /// <summary>Edge lies outside the other contour.</summary>
        gesOutside,
        /// <summary>Edge shared with the other contour, both running the same direction.</summary>
        gesSharedSD,
        /// <summary>Edge shared with the other contour, running opposite directions.</summary>
        gesSharedCD,
        /// <summary>Edge shared between the polygon (A) and the cutting line (B).</summary>
        gesSharedAB
    }

    /// <summary>
    ///   Direction of a walk along a contour part.
    /// </summary>
    internal enum T_EdgeDirection
    {
        /// <summary>Along NextVertex / NextEdge.</summary>
        gedForward,
        /// <summary>Along PrevVertex / PrevEdge.</summary>
        gedBackward
    }

    /// <summary>
    ///   Which edge of a cross vertex a descriptor stands for.
    /// </summary>
    internal enum T_DescriptorType
    {
        /// <summary>The edge towards PrevVertex.</summary>
        gdtPrevious,
        /// <summary>The edge towards NextVertex.</summary>
        gdtNext
    }

    /// <summary>
    ///   How a cutting line passes a polygon vertex it crosses (see
    ///   T_ContourPart.checkCrossingPassType).
    /// </summary>
    internal enum T_CrossingPassType
    {
        /// <summary>The line does not pass into the polygon through this vertex.</summary>
        vctNone,
        /// <summary>The line enters the polygon interior at this vertex (its next edge is inside).</summary>
        vctSharedABToBA,
        /// <summary>The line leaves the polygon interior at this vertex (its previous edge is inside).</summary>
        vctSharedBAToAB
    }

    /// <summary>
    ///   Vertex of a contour part. Vertices of a part form a doubly linked chain: a ring for
    ///   closed parts; in open parts the end vertices link to themselves. Vertices of both
    ///   contours lying at the same point are linked in a ring through CommonVertex.
    /// </summary>
    internal class T_Vertex
    {
        /// <summary>Point as read from the shape (2D).</summary>
        public DRAROVEL_Point NativePoint2;
        /// <summary>Point as read from the shape (3D).</summary>
        public DRAROVEL_Point3D NativePoint3;
        /// <summary>Working point (2D), may be snapped onto the other contour.</summary>
        public DRAROVEL_Point WorkPoint2;
        /// <summary>Working point (3D).</summary>
        public DRAROVEL_Point3D WorkPoint3;
        /// <summary>Previous vertex of the chain (itself at the start of an open part).</summary>
        public T_Vertex PrevVertex;
        /// <summary>Next vertex of the chain (itself at the end of an open part).</summary>
        public T_Vertex NextVertex;
        /// <summary>Next member of the ring of vertices lying at the same point, or null.</summary>
        public T_Vertex CommonVertex;
        /// <summary>True if the vertex lies where the contours cross or touch.</summary>
        public bool IsCrossVertex;
        /// <summary>Site of the edge towards PrevVertex.</summary>
        public T_EdgeSite PrevEdgeSite;
        /// <summary>Site of the edge towards NextVertex.</summary>
        public T_EdgeSite NextEdgeSite;
        /// <summary>Edge towards PrevVertex.</summary>
        public T_Edge PrevEdge;
        /// <summary>Edge towards NextVertex.</summary>
        public T_Edge NextEdge;
        /// <summary>Contour holding the vertex.</summary>
        public T_Contour Owner;
        /// <summary>Descriptors of all edges meeting at the cross point of this vertex.</summary>
        public DRAROVEL_List DescriptorsList;
        /// <summary>Descriptor of the edge towards PrevVertex.</summary>
        public T_CrossVertexDescriptor PrevDescriptor;
        /// <summary>Descriptor of the edge towards NextVertex.</summary>
        public T_CrossVertexDescriptor NextDescriptor;

        /// <summary>
        ///   True if _vertex is a member of the CommonVertex ring of _start.
        /// </summary>
        private static bool inRing( T_Vertex _start, T_Vertex _vertex )
        {
            if ( ( _start.CommonVertex == null ) || ( _vertex.CommonVertex == null ) )
                return false;
            T_Vertex v = _start.CommonVertex;
            while ( true ) {
                if ( v == _vertex )
                    return true;
                if ( v == _start )
                    return false;
                v = v.CommonVertex;
            }
        }

        /// <summary>
        ///   Searches the CommonVertex ring for a vertex of another contour whose next edge lies
        ///   on the next edge of this vertex, running the same direction (its next vertex lies at
        ///   the same point as our next vertex).
        /// </summary>
        /// <returns>
        ///   The vertex starting the shared edge in the other contour, or null.
        /// </returns>
        public T_Vertex find_sharedSD_vertex()
        {
            if ( ( CommonVertex == null ) || ( NextVertex == this ) )
                return null;
            T_Vertex current = CommonVertex;
            while ( current != this ) {
                if ( ( current.Owner != Owner ) && ( current.NextVertex != current ) &&
                     inRing( current.NextVertex, NextVertex ) )
                    return current;
                current = current.CommonVertex;
            }
            return null;
        }

        /// <summary>
        ///   Searches the CommonVertex ring for a vertex of another contour whose previous edge
        ///   lies on the next edge of this vertex, running the opposite direction (its previous
        ///   vertex lies at the same point as our next vertex).
        /// </summary>
        /// <returns>
        ///   The vertex ending the shared edge in the other contour, or null.
        /// </returns>
        public T_Vertex find_sharedCD_vertex()
        {
            if ( ( CommonVertex == null ) || ( NextVertex == this ) )
                return null;
            T_Vertex current = CommonVertex;
            while ( current != this ) {
                if ( ( current.Owner != Owner ) && ( current.PrevVertex != current ) &&
                     inRing( current.PrevVertex, NextVertex ) )
                    return current;
                current = current.CommonVertex;
            }
            return null;
        }
    }

    /// <summary>
    ///   Edge between two consecutive vertices of a contour part.
    /// </summary>
    internal class T_Edge
    {
        /// <summary>Start vertex.</summary>
        public T_Vertex PrevVertex;
        /// <summary>End vertex.</summary>
        public T_Vertex NextVertex;
        /// <summary>Site against the other contour.</summary>
        public T_EdgeSite Site;
        /// <summary>The same edge in the other contour (shared edges only).</summary>
        public T_Edge CommonEdge;
        /// <summary>True once the edge was taken into a result.</summary>
        public bool Marked;
    }

    /// <summary>
    ///   One edge meeting at a cross point; the descriptors of a cross point are sorted by
    ///   EdgeAngle to find the next edge of a walk.
    /// </summary>
    internal class T_CrossVertexDescriptor
    {
        /// <summary>Vertex the edge starts at.</summary>
        public T_Vertex CorrespondingVertex;
        /// <summary>Counter-clockwise angle of the edge, 0 .. 2*Pi.</summary>
        public double EdgeAngle;
        /// <summary>Previous or next edge of CorrespondingVertex.</summary>
        public T_DescriptorType DescriptorType;
    }

    /// <summary>
    ///   Point of a line being split (see DRAROVEL_Topology.ArcSplitOnCross).
    /// </summary>
    internal class T_ExPoint
    {
        /// <summary>Coordinates.</summary>
        public DRAROVEL_Point Point;
        /// <summary>The line is split at this point.</summary>
        public bool IsCross;
        /// <summary>First point of a part.</summary>
        public bool IsPartStart;
    }

    /// <summary>
    ///   Candidate point for connecting a line end (see DRAROVEL_Topology.ArcMakeConnected).
    /// </summary>
    internal class T_connection_point
    {
        /// <summary>Coordinates.</summary>
        public DRAROVEL_Point pt;
        /// <summary>Number of lines meeting at the point.</summary>
        public int cno;
        /// <summary>Distance from the line end.</summary>
        public double dist;
    }

    /// <summary>
    ///   One ring (or line) of a T_Contour: its vertices in chain order, its extent and its
    ///   doubled signed area (negative for outer rings).
    /// </summary>
    internal class T_ContourPart : DRAROVEL_ObjectDisposable
    {
        /// <summary>Vertices (T_Vertex) in chain order.</summary>
        public DRAROVEL_List VerticesList;
        /// <summary>Extent of the part.</summary>
        public DRAROVEL_Extent Extent;
        /// <summary>
        ///   Extents of the tails of the part: entry i covers the edges from vertex i to the end
        ///   of the part, grown by the step given to SetExtents. Null until SetExtents.
        /// </summary>
        public DRAROVEL_Extent[] ExtentsArray;
        /// <summary>Twice the signed area of a ring (negative for clockwise rings).</summary>
        public double SignedArea2;
        /// <summary>Ring holding this one as a hole, or null.</summary>
        public T_ContourPart ParentPart;
        /// <summary>Index of the part in the source shape.</summary>
        public int PartNumber;
        /// <summary>Toggled each time the ring is reversed.</summary>
        public bool PartChanged;

        private double extentsStep;

        /// <summary>
        ///   Create an empty part.
        /// </summary>
        public T_ContourPart()
        {
            VerticesList = new DRAROVEL_List();
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            ExtentsArray = null;
            object o = VerticesList;
            __Global.FreeObject( ref o );
            VerticesList = null;
            base.doDestroy();
        }

        /// <summary>
        ///   Drops all vertices so that the part object can be reused for another ring.
        /// </summary>
        public void Clear()
        {
            VerticesList.Clear();
            ExtentsArray = null;
            SignedArea2 = 0;
            ParentPart = null;
            PartChanged = false;
            Extent = default( DRAROVEL_Extent );
        }

        /// <summary>
        ///   Makes _owner the owner of every vertex of the part.
        /// </summary>
        public void SetOwner( T_Contour _owner )
        {
            for ( int i = 0; i < VerticesList.Count; i++ )
                ( VerticesList[ i ] as T_Vertex ).Owner = _owner;
        }

        /// <summary>
        ///   Recomputes SignedArea2 (shoelace formula over the work points, relative to the first
        ///   vertex) by walking the chain from the first vertex.
        /// </summary>
        public void SetSignedArea2()
        {
            SignedArea2 = 0;
            if ( VerticesList.Count < 3 )
                return;
            T_Vertex first = VerticesList[ 0 ] as T_Vertex;
            double x0 = first.WorkPoint2.X;
            double y0 = first.WorkPoint2.Y;
            T_Vertex v = first;
            double area = 0;
            for ( int i = 0; i < VerticesList.Count; i++ ) {
                T_Vertex n = v.NextVertex;
                area += ( v.WorkPoint2.X - x0 ) * ( n.WorkPoint2.Y - y0 ) -
                        ( v.WorkPoint2.Y - y0 ) * ( n.WorkPoint2.X - x0 );
                v = n;
                if ( ( v == first ) || ( v == v.NextVertex ) )
                    break;
            }
            SignedArea2 = area;
        }

        /// <summary>
        ///   Removes vertices lying closer than _dist to the vertex before them (a ring keeps at
        ///   least three vertices; vertices linked to the other contour stay) and recomputes the
        ///   extent.
        /// </summary>
        public void CheckVreticesDist( double _dist )
        {
            int i = 1;
            while ( ( i < VerticesList.Count ) && ( VerticesList.Count > 3 ) ) {
                T_Vertex v = VerticesList[ i ] as T_Vertex;
                T_Vertex p = v.PrevVertex;
                if ( ( p != v ) && ( v.NextVertex != v ) && ( v.CommonVertex == null ) &&
                     ( __Global.GisPoint2Point( p.WorkPoint2, v.WorkPoint2 ) < _dist ) ) {
                    p.NextVertex = v.NextVertex;
                    v.NextVertex.PrevVertex = p;
                    VerticesList.Delete( i );
                }
                else
                    i++;
            }
            ExtentsArray = null;
            computeExtent();
        }

        private void computeExtent()
        {
            if ( VerticesList.Count == 0 )
                return;
            T_Vertex v = VerticesList[ 0 ] as T_Vertex;
            Extent.XMin = v.WorkPoint2.X;
            Extent.XMax = v.WorkPoint2.X;
            Extent.YMin = v.WorkPoint2.Y;
            Extent.YMax = v.WorkPoint2.Y;
            for ( int i = 1; i < VerticesList.Count; i++ ) {
                v = VerticesList[ i ] as T_Vertex;
                if ( Extent.XMin > v.WorkPoint2.X ) Extent.XMin = v.WorkPoint2.X;
                if ( Extent.XMax < v.WorkPoint2.X ) Extent.XMax = v.WorkPoint2.X;
                if ( Extent.YMin > v.WorkPoint2.Y ) Extent.YMin = v.WorkPoint2.Y;
                if ( Extent.YMax < v.WorkPoint2.Y ) Extent.YMax = v.WorkPoint2.Y;
            }
        }

        /// <summary>
        ///   Builds ExtentsArray: entry i is the extent of the edges from vertex i to the end of
        ///   the part (each edge runs to the NextVertex of its start vertex), grown by _step.
        /// </summary>
        public void SetExtents( double _step )
        {
            extentsStep = _step;
            int cnt = VerticesList.Count;
            ExtentsArray = new DRAROVEL_Extent[ cnt + 1 ];
            if ( cnt == 0 )
                return;
            DRAROVEL_Extent e = new DRAROVEL_Extent();
            e.XMin = double.MaxValue;
            e.YMin = double.MaxValue;
            e.XMax = -double.MaxValue;
            e.YMax = -double.MaxValue;
            // the last entry is an empty extent, so an index one past the last vertex never hits
            ExtentsArray[ cnt ] = e;
            for ( int i = cnt - 1; i >= 0; i-- ) {
                T_Vertex v = VerticesList[ i ] as T_Vertex;
                T_Vertex n = v.NextVertex ?? v;
                double xmin = Math.Min( v.WorkPoint2.X, n.WorkPoint2.X ) - _step;
                double xmax = Math.Max( v.WorkPoint2.X, n.WorkPoint2.X ) + _step;
                double ymin = Math.Min( v.WorkPoint2.Y, n.WorkPoint2.Y ) - _step;
                double ymax = Math.Max( v.WorkPoint2.Y, n.WorkPoint2.Y ) + _step;
                if ( xmin < e.XMin ) e.XMin = xmin;
                if ( xmax > e.XMax ) e.XMax = xmax;
                if ( ymin < e.YMin ) e.YMin = ymin;
                if ( ymax > e.YMax ) e.YMax = ymax;
                ExtentsArray[ i ] = e;
            }
            computeExtent();
        }

        /// <summary>
        ///   Updates ExtentsArray after a vertex was inserted at _index.
        /// </summary>
        public void SetExtents( double _step, int _index )
        {
            SetExtents( _step, _index, true );
        }

        /// <summary>
        ///   Updates ExtentsArray after a vertex was inserted (_inserted true) or deleted
        ///   (_inserted false) at _index: the tails up to that index are rebuilt.
        /// </summary>
        public void SetExtents( double _step, int _index, bool _inserted )
        {
            SetExtents( _step > 0 ? _step : extentsStep );
        }

        /// <summary>
        ///   Tells how the cutting line passes the polygon vertex _vertex (a vertex of this
        ///   part) at its crossing vertex _crossing: entering the interior when the next edge of
        ///   the line is inside and runs into the interior wedge of _vertex, leaving when the
        ///   previous edge does. The polygon interior lies right of the directed edges.
        /// </summary>
        public T_CrossingPassType checkCrossingPassType( T_Vertex _vertex, T_Vertex _crossing )
        {
            bool nextIn = _crossing.NextEdgeSite == T_EdgeSite.gesInside;
            bool prevIn = _crossing.PrevEdgeSite == T_EdgeSite.gesInside;

            // touching the boundary from inside is no passage
            if ( nextIn == prevIn )
                return T_CrossingPassType.vctNone;

            if ( nextIn && ( _crossing.NextVertex != _crossing ) &&
                 inWedge( _vertex, _crossing.NextVertex.WorkPoint2 ) )
                return T_CrossingPassType.vctSharedABToBA;
            if ( prevIn && ( _crossing.PrevVertex != _crossing ) &&
                 inWedge( _vertex, _crossing.PrevVertex.WorkPoint2 ) )
                return T_CrossingPassType.vctSharedBAToAB;
            return T_CrossingPassType.vctNone;
        }

        /// <summary>
        ///   True when the direction from _vertex to _pt lies in the interior wedge of the ring at
        ///   _vertex, swept clockwise from the next edge to the previous edge.
        /// </summary>
        private static bool inWedge( T_Vertex _vertex, DRAROVEL_Point _pt )
        {
            double aNext = angle( _vertex.WorkPoint2, _vertex.NextVertex.WorkPoint2 );
            double aPrev = angle( _vertex.WorkPoint2, _vertex.PrevVertex.WorkPoint2 );
            double aLine = angle( _vertex.WorkPoint2, _pt );
            double toPrev = clockwiseTurn( aNext, aPrev );
            double toLine = clockwiseTurn( aNext, aLine );
            return ( toLine > 0 ) && ( toLine < toPrev );
        }

        private static double angle( DRAROVEL_Point _from, DRAROVEL_Point _to )
        {
            return Math.Atan2( _to.Y - _from.Y, _to.X - _from.X );
        }

        // clockwise turn from _a to _b in 0 .. 2*Pi
        private static double clockwiseTurn( double _a, double _b )
        {
            double d = _a - _b;
            while ( d < 0 ) d += 2 * Math.PI;
            while ( d >= 2 * Math.PI ) d -= 2 * Math.PI;
            return d;
        }
    }
}
