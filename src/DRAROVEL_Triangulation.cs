namespace LorlaRel.NDK
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    ///   Site of the Voronoi sweep: a source point (with the Uid of its shape) or a Voronoi
    ///   vertex (with the edges ending at it).
    /// </summary>
    internal class T_VoroSite
    {
        /// <summary>Coordinates.</summary>
        public DRAROVEL_Point3D coord;
        /// <summary>Uid of the source shape (source points only).</summary>
        public int src_id;
        /// <summary>Edges ending at this vertex (up to four).</summary>
        public T_VoroEdge[] neighbors = new T_VoroEdge[ 4 ];

        /// <summary>
        ///   Registers _edge as ending at this vertex (while a free slot is left).
        /// </summary>
        internal void addNeighbor( T_VoroEdge _edge )
        {
            for ( int i = 0; i < neighbors.Length; i++ ) {
                if ( neighbors[ i ] == _edge )
                    return;
                if ( neighbors[ i ] == null ) {
                    neighbors[ i ] = _edge;
                    return;
                }
            }
        }
    }

    /// <summary>
    ///   Edge of the Voronoi diagram: part of the bisector a*x + b*y = c of the sites reg[0] and
    ///   reg[1], bounded by the vertices ep[0] and ep[1] (null for an end running to infinity).
    ///   pts are its ends clipped to the voronoi extent (pts[i] belongs to ep[i]).
    /// </summary>
    internal class T_VoroEdge
    {
        /// <summary>Line coefficient (a*x + b*y = c).</summary>
        public double a, b, c;
        /// <summary>End vertices (null: the edge runs to infinity on that end).</summary>
        public T_VoroSite[] ep = new T_VoroSite[ 2 ];
        /// <summary>The two sites the edge separates.</summary>
        public T_VoroSite[] reg = new T_VoroSite[ 2 ];
        /// <summary>Ends clipped to the extent (pts[i] belongs to ep[i]).</summary>
        public DRAROVEL_Point3D[] pts = new DRAROVEL_Point3D[ 2 ];
        /// <summary>True when an end lies on the extent border (clipped or infinite).</summary>
        public bool[] endcut = new bool[ 2 ];
        /// <summary>True when the edge lies wholly outside the extent.</summary>
        public bool outofext;
        /// <summary>Number of polygons built on the edge so far (at most two).</summary>
        public int runs;
        /// <summary>Work flag of the polygon builder.</summary>
        public bool rused;
        /// <summary>Set once a zero-length edge was collapsed.</summary>
        public bool redefnbr;

        /// <summary>
        ///   True when _pt lies left of the edge directed from pts[0] to pts[1].
        /// </summary>
        public bool IsOnLeft( DRAROVEL_Point3D _pt )
        {
            double dx = pts[ 1 ].X - pts[ 0 ].X;
            double dy = pts[ 1 ].Y - pts[ 0 ].Y;
            double ox = pts[ 0 ].X;
            double oy = pts[ 0 ].Y;
            if ( ( dx == 0 ) && ( dy == 0 ) && ( reg[ 0 ] != null ) && ( reg[ 1 ] != null ) ) {
                // a degenerate edge: take the bisector direction, reg[0] on its left
                dx = -( reg[ 1 ].coord.Y - reg[ 0 ].coord.Y );
                dy = reg[ 1 ].coord.X - reg[ 0 ].coord.X;
            }
            return dx * ( _pt.Y - oy ) - dy * ( _pt.X - ox ) > 0;
        }
    }

    /// <summary>
    ///   Half-edge of the beach line (edge list) of the sweep; also an entry of the event queue.
    /// </summary>
    internal class T_VoroHalfEdge
    {
        /// <summary>Left neighbour in the edge list.</summary>
        public T_VoroHalfEdge ELleft;
        /// <summary>Right neighbour in the edge list.</summary>
        public T_VoroHalfEdge ELright;
        /// <summary>The edge (null for the list ends).</summary>
        public T_VoroEdge ELedge;
        /// <summary>Side of the edge: 0 left, 1 right.</summary>
        public int ELpm;
        /// <summary>Circle event vertex, or null.</summary>
        public T_VoroSite vertex;
        /// <summary>Event priority: the vertex Y plus its distance to the site.</summary>
        public double ystar;
        /// <summary>Next entry in the same event queue bucket.</summary>
        public T_VoroHalfEdge PQnext;
    }

    /// <summary>
    ///   Delaunay triangle: its top vertex t (highest Y), then r and b in clockwise order.
    /// </summary>
    internal class T_Triple
    {
        /// <summary>Top vertex.</summary>
        public DRAROVEL_Point3D t;
        /// <summary>Second vertex (clockwise).</summary>
        public DRAROVEL_Point3D r;
        /// <summary>Third vertex (clockwise).</summary>
        public DRAROVEL_Point3D b;
        /// <summary>Source shape Uid of t.</summary>
        public int t_src_id;
        /// <summary>Source shape Uid of r.</summary>
        public int r_src_id;
        /// <summary>Source shape Uid of b.</summary>
        public int b_src_id;
    }

    /// <summary>
    ///   Delaunay triangulation and Voronoi diagram of the points of a vector layer, computed by
    ///   Fortune's sweep-line algorithm. With triangulate set, the Delaunay triangles go to
    ///   triplesLst; otherwise the Voronoi edges are clipped to voronoiExtent and collected in
    ///   edgesLst (finished edges at once, the edges left on the beach line are reached from
    ///   leftEnd to rightEnd).
    /// </summary>
    internal class T_Triangulation
    {
        private const int le = 0;
        private const int re = 1;

        /// <summary>Produce Delaunay triangles (true) or Voronoi edges (false).</summary>
        public bool triangulate;
        /// <summary>Dimension of the source shapes.</summary>
        public DRAROVEL_DimensionType dimension;
        /// <summary>Source layer.</summary>
        public DRAROVEL_LayerVector baseLayer;
        /// <summary>Delaunay triangles (T_Triple); allocated by the caller.</summary>
        public DRAROVEL_List triplesLst;
        /// <summary>Voronoi edges (T_VoroEdge).</summary>
        public DRAROVEL_List edgesLst;
        /// <summary>Sites made outside the sweep (owned here).</summary>
        public DRAROVEL_List sitesLst;
        /// <summary>Source sites, sorted bottom to top, without duplicates.</summary>
        public T_VoroSite[] sitesArray;
        /// <summary>Extent the Voronoi edges are clipped to.</summary>
        public DRAROVEL_Extent voronoiExtent;
        /// <summary>
        ///   Scale of the coordinates; prec_factor * 1e-16 is the distance below which two
        ///   points count as one.
        /// </summary>
        public double prec_factor;
        /// <summary>Left end of the final edge list.</summary>
        public T_VoroHalfEdge leftEnd;
        /// <summary>Right end of the final edge list.</summary>
        public T_VoroHalfEdge rightEnd;

        private static readonly T_VoroEdge DELETED = new T_VoroEdge();

        private int siteidx;
        private T_VoroSite bottomsite;
        private double xmin, xmax, ymin, ymax, deltax, deltay;
        private int sqrt_nsites;
        private int ELhashsize;
        private T_VoroHalfEdge[] ELhash;
        private int PQhashsize;
        private T_VoroHalfEdge[] PQhash;
        private int PQcount;
        private int PQmin;

        /// <summary>
        ///   Reads the points of the shapes of _layer (touching _extent, of type _type unless it
        ///   is unknown, meeting _scope; with _truncated only points inside _extent) and runs the
        ///   sweep. triplesLst must be allocated by the caller when triangulate is set.
        /// </summary>
        public void prepareDataForImport( DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent,
                                          DRAROVEL_ShapeType _type, string _scope, bool _truncated )
        {
            freeData();
            baseLayer = _layer;
            edgesLst = new DRAROVEL_List();
            sitesLst = new DRAROVEL_List();
            sitesArray = new T_VoroSite[ 0 ];

            if ( _layer == null )
                return;

            bool wholeWorld = __Global.GisIsSameExtent( _extent, __Global.GisWholeWorld() );
            List<T_VoroSite> sites = new List<T_VoroSite>();
            using ( DRAROVEL_LayerVectorEnumerator en = _layer.Loop( _extent, _scope, null, "", true ) ) {
                while ( en.MoveNext() ) {
                    DRAROVEL_Shape shp = en.GetCurrent();
                    if ( shp == null )
                        continue;
                    if ( ( _type != DRAROVEL_ShapeType.gisShapeTypeUnknown ) && ( shp.ShapeType != _type ) )
                        continue;
                    if ( dimension == DRAROVEL_DimensionType.gisDimensionTypeUnknown )
                        dimension = shp.Dimension;
                    for ( int part = 0; part < shp.GetNumParts(); part++ ) {
                        for ( int i = 0; i < shp.GetPartSize( part ); i++ ) {
                            DRAROVEL_Point3D p = shp.GetPoint3D( part, i );
                            if ( _truncated && !wholeWorld &&
                                 ( ( p.X < _extent.XMin ) || ( p.X > _extent.XMax ) ||
                                   ( p.Y < _extent.YMin ) || ( p.Y > _extent.YMax ) ) )
                                continue;
                            T_VoroSite s = new T_VoroSite();
                            s.coord = p;
                            s.src_id = shp.Uid;
                            sites.Add( s );
                        }
                    }
                }
            }

            if ( sites.Count == 0 )
                return;

            // bottom-to-top order; the sweep cannot take a point twice
            sites.Sort( ( s1, s2 ) => __Global.PointsCompare( s1, s2 ) );
            List<T_VoroSite> unique = new List<T_VoroSite>( sites.Count );
            foreach ( T_VoroSite s in sites ) {
                if ( ( unique.Count > 0 ) &&
                     ( unique[ unique.Count - 1 ].coord.X == s.coord.X ) &&
                     ( unique[ unique.Count - 1 ].coord.Y == s.coord.Y ) )
                    continue;
                unique.Add( s );
            }
            sitesArray = unique.ToArray();

            xmin = sitesArray[ 0 ].coord.X;
            xmax = xmin;
            foreach ( T_VoroSite s in sitesArray ) {
                if ( s.coord.X < xmin ) xmin = s.coord.X;
                if ( s.coord.X > xmax ) xmax = s.coord.X;
            }
            ymin = sitesArray[ 0 ].coord.Y;
            ymax = sitesArray[ sitesArray.Length - 1 ].coord.Y;
            deltax = xmax - xmin;
            deltay = ymax - ymin;

            double size = Math.Max( deltax, deltay );
            double magnitude = Math.Max( Math.Max( Math.Abs( xmin ), Math.Abs( xmax ) ),
                                         Math.Max( Math.Abs( ymin ), Math.Abs( ymax ) ) );
            prec_factor = Math.Max( Math.Max( size, magnitude ), 1.0 ) * 1e4;

            // the cells are closed by the given extent when it holds all points, else by the
            // extent of the points grown by a tenth of its larger side
            if ( !wholeWorld && !__Global.GisIsNoWorld( _extent ) &&
                 ( _extent.XMin <= xmin ) && ( _extent.XMax >= xmax ) &&
                 ( _extent.YMin <= ymin ) && ( _extent.YMax >= ymax ) &&
                 ( _extent.XMax > _extent.XMin ) && ( _extent.YMax > _extent.YMin ) ) {
                voronoiExtent = _extent;
            }
            else {
                double margin = size > 0 ? size * 0.1 : 1.0;
                voronoiExtent.XMin = xmin - margin;
                voronoiExtent.XMax = xmax + margin;
                voronoiExtent.YMin = ymin - margin;
                voronoiExtent.YMax = ymax + margin;
            }

            voronoi();
        }

        /// <summary>
        ///   Frees the sweep data and the Voronoi edges; triplesLst stays.
        /// </summary>
        public void freeData()
        {
            edgesLst = null;
            sitesLst = null;
            sitesArray = null;
            leftEnd = null;
            rightEnd = null;
            ELhash = null;
            PQhash = null;
            bottomsite = null;
        }

        /// <summary>
        ///   Clips the edge to voronoiExtent: sets pts, endcut and outofext.
        /// </summary>
        public void cutEdge( T_VoroEdge _edge )
        {
            double pxmin = voronoiExtent.XMin;
            double pxmax = voronoiExtent.XMax;
            double pymin = voronoiExtent.YMin;
            double pymax = voronoiExtent.YMax;
            double x1, y1, x2, y2;
            int lo, hi;

            _edge.outofext = false;

            // lo is the end with the lower Y (steep lines) or the lower X (flat lines)
            if ( ( _edge.a == 1.0 ) && ( _edge.b >= 0.0 ) ) {
                lo = 1;
                hi = 0;
            }
            else {
                lo = 0;
                hi = 1;
            }
            T_VoroSite s1 = _edge.ep[ lo ];
            T_VoroSite s2 = _edge.ep[ hi ];

            if ( _edge.a == 1.0 ) {
                y1 = pymin;
                if ( ( s1 != null ) && ( s1.coord.Y > pymin ) )
                    y1 = s1.coord.Y;
                if ( y1 > pymax ) { _edge.outofext = true; return; }
                x1 = _edge.c - _edge.b * y1;
                y2 = pymax;
                if ( ( s2 != null ) && ( s2.coord.Y < pymax ) )
                    y2 = s2.coord.Y;
                if ( y2 < pymin ) { _edge.outofext = true; return; }
                x2 = _edge.c - _edge.b * y2;
                if ( ( ( x1 > pxmax ) && ( x2 > pxmax ) ) || ( ( x1 < pxmin ) && ( x2 < pxmin ) ) ) {
                    _edge.outofext = true;
                    return;
                }
                if ( x1 > pxmax ) { x1 = pxmax; y1 = ( _edge.c - x1 ) / _edge.b; }
                if ( x1 < pxmin ) { x1 = pxmin; y1 = ( _edge.c - x1 ) / _edge.b; }
                if ( x2 > pxmax ) { x2 = pxmax; y2 = ( _edge.c - x2 ) / _edge.b; }
                if ( x2 < pxmin ) { x2 = pxmin; y2 = ( _edge.c - x2 ) / _edge.b; }
            }
            else {
                x1 = pxmin;
                if ( ( s1 != null ) && ( s1.coord.X > pxmin ) )
                    x1 = s1.coord.X;
                if ( x1 > pxmax ) { _edge.outofext = true; return; }
                y1 = _edge.c - _edge.a * x1;
                x2 = pxmax;
                if ( ( s2 != null ) && ( s2.coord.X < pxmax ) )
                    x2 = s2.coord.X;
                if ( x2 < pxmin ) { _edge.outofext = true; return; }
                y2 = _edge.c - _edge.a * x2;
                if ( ( ( y1 > pymax ) && ( y2 > pymax ) ) || ( ( y1 < pymin ) && ( y2 < pymin ) ) ) {
                    _edge.outofext = true;
                    return;
                }
                if ( y1 > pymax ) { y1 = pymax; x1 = ( _edge.c - y1 ) / _edge.a; }
                if ( y1 < pymin ) { y1 = pymin; x1 = ( _edge.c - y1 ) / _edge.a; }
                if ( y2 > pymax ) { y2 = pymax; x2 = ( _edge.c - y2 ) / _edge.a; }
                if ( y2 < pymin ) { y2 = pymin; x2 = ( _edge.c - y2 ) / _edge.a; }
            }

            setEnd( _edge, lo, s1, x1, y1 );
            setEnd( _edge, hi, s2, x2, y2 );
        }

        // A vertex inside the extent keeps its exact coordinates, so that edges meeting there
        // share the point; any other end lies on the border.
        private void setEnd( T_VoroEdge _edge, int _idx, T_VoroSite _site, double _x, double _y )
        {
            DRAROVEL_Point3D p = new DRAROVEL_Point3D();
            if ( ( _site != null ) &&
                 ( _site.coord.X >= voronoiExtent.XMin ) && ( _site.coord.X <= voronoiExtent.XMax ) &&
                 ( _site.coord.Y >= voronoiExtent.YMin ) && ( _site.coord.Y <= voronoiExtent.YMax ) ) {
                p.X = _site.coord.X;
                p.Y = _site.coord.Y;
                _edge.endcut[ _idx ] = false;
            }
            else {
                p.X = _x;
                p.Y = _y;
                _edge.endcut[ _idx ] = true;
            }
            _edge.pts[ _idx ] = p;
        }

        #region Fortune's sweep

        private void voronoi()
        {
            T_VoroSite newsite, bot, top, temp, p, v;
            DRAROVEL_Point newintstar = new DRAROVEL_Point();
            int pm;
            T_VoroHalfEdge lbnd, rbnd, llbnd, rrbnd, bisector;
            T_VoroEdge e;

            sqrt_nsites = (int)Math.Sqrt( sitesArray.Length + 4 );
            siteidx = 0;
            PQinitialize();
            bottomsite = nextone();
            ELinitialize();

            newsite = nextone();
            while ( true ) {
                if ( !PQempty() )
                    newintstar = PQ_min();

                if ( ( newsite != null ) &&
                     ( PQempty() ||
                       ( newsite.coord.Y < newintstar.Y ) ||
                       ( ( newsite.coord.Y == newintstar.Y ) && ( newsite.coord.X < newintstar.X ) ) ) ) {
                    // new site is smallest
                    lbnd = ELleftbnd( newsite.coord.X, newsite.coord.Y );
                    rbnd = lbnd.ELright;
                    bot = rightreg( lbnd );
                    e = bisect( bot, newsite );
                    bisector = HEcreate( e, le );
                    ELinsert( lbnd, bisector );
                    p = intersect( lbnd, bisector );
                    if ( p != null ) {
                        PQdelete( lbnd );
                        PQinsert( lbnd, p, dist( p, newsite ) );
                    }
                    lbnd = bisector;
                    bisector = HEcreate( e, re );
                    ELinsert( lbnd, bisector );
                    p = intersect( bisector, rbnd );
                    if ( p != null )
                        PQinsert( bisector, p, dist( p, newsite ) );
                    newsite = nextone();
                }
                else if ( !PQempty() ) {
                    // intersection is smallest
                    lbnd = PQextractmin();
                    llbnd = lbnd.ELleft;
                    rbnd = lbnd.ELright;
                    rrbnd = rbnd.ELright;
                    bot = leftreg( lbnd );
                    top = rightreg( rbnd );
                    outTriple( bot, top, rightreg( lbnd ) );
                    v = lbnd.vertex;
                    if ( sitesLst != null )
                        sitesLst.Add( v );
                    endpoint( lbnd.ELedge, lbnd.ELpm, v );
                    endpoint( rbnd.ELedge, rbnd.ELpm, v );
                    ELdelete( lbnd );
                    PQdelete( rbnd );
                    ELdelete( rbnd );
                    pm = le;
                    if ( bot.coord.Y > top.coord.Y ) {
                        temp = bot;
                        bot = top;
                        top = temp;
                        pm = re;
                    }
                    e = bisect( bot, top );
                    bisector = HEcreate( e, pm );
                    ELinsert( llbnd, bisector );
                    endpoint( e, re - pm, v );
                    p = intersect( llbnd, bisector );
                    if ( p != null ) {
                        PQdelete( llbnd );
                        PQinsert( llbnd, p, dist( p, bot ) );
                    }
                    p = intersect( bisector, rrbnd );
                    if ( p != null )
                        PQinsert( bisector, p, dist( p, bot ) );
                }
                else
                    break;
            }
        }

        private T_VoroSite nextone()
        {
            if ( siteidx < sitesArray.Length )
                return sitesArray[ siteidx++ ];
            return null;
        }

        private void outTriple( T_VoroSite _s1, T_VoroSite _s2, T_VoroSite _s3 )
        {
            if ( !triangulate || ( triplesLst == null ) )
                return;

            T_VoroSite st = _s1;
            if ( ( _s2.coord.Y > st.coord.Y ) || ( ( _s2.coord.Y == st.coord.Y ) && ( _s2.coord.X > st.coord.X ) ) )
                st = _s2;
            if ( ( _s3.coord.Y > st.coord.Y ) || ( ( _s3.coord.Y == st.coord.Y ) && ( _s3.coord.X > st.coord.X ) ) )
                st = _s3;
            T_VoroSite sp, sq;
            if ( st == _s1 ) { sp = _s2; sq = _s3; }
            else if ( st == _s2 ) { sp = _s3; sq = _s1; }
            else { sp = _s1; sq = _s2; }

            // clockwise: t, r, b
            double cross = ( sp.coord.X - st.coord.X ) * ( sq.coord.Y - st.coord.Y ) -
                           ( sp.coord.Y - st.coord.Y ) * ( sq.coord.X - st.coord.X );
            if ( cross > 0 ) {
                T_VoroSite tmp = sp;
                sp = sq;
                sq = tmp;
            }

            T_Triple trp = new T_Triple();
            trp.t = st.coord;
            trp.r = sp.coord;
            trp.b = sq.coord;
            trp.t_src_id = st.src_id;
            trp.r_src_id = sp.src_id;
            trp.b_src_id = sq.src_id;
            triplesLst.Add( trp );
        }

        private T_VoroEdge bisect( T_VoroSite _s1, T_VoroSite _s2 )
        {
            T_VoroEdge newedge = new T_VoroEdge();
            newedge.reg[ 0 ] = _s1;
            newedge.reg[ 1 ] = _s2;
            double dx = _s2.coord.X - _s1.coord.X;
            double dy = _s2.coord.Y - _s1.coord.Y;
            double adx = dx > 0 ? dx : -dx;
            double ady = dy > 0 ? dy : -dy;
            newedge.c = _s1.coord.X * dx + _s1.coord.Y * dy + ( dx * dx + dy * dy ) * 0.5;
            if ( adx > ady ) {
                newedge.a = 1.0;
                newedge.b = dy / dx;
                newedge.c /= dx;
            }
            else {
                newedge.b = 1.0;
                newedge.a = dx / dy;
                newedge.c /= dy;
            }
            return newedge;
        }

        private T_VoroSite intersect( T_VoroHalfEdge _el1, T_VoroHalfEdge _el2 )
        {
            T_VoroEdge e1 = _el1.ELedge;
            T_VoroEdge e2 = _el2.ELedge;
            if ( ( e1 == null ) || ( e2 == null ) || ( e1 == DELETED ) || ( e2 == DELETED ) )
                return null;
            if ( e1.reg[ 1 ] == e2.reg[ 1 ] )
                return null;

            double d = e1.a * e2.b - e1.b * e2.a;
            if ( ( -1.0e-10 < d ) && ( d < 1.0e-10 ) )
                return null;

            double xint = ( e1.c * e2.b - e2.c * e1.b ) / d;
            double yint = ( e2.c * e1.a - e1.c * e2.a ) / d;

            T_VoroHalfEdge el;
            T_VoroEdge e;
            if ( ( e1.reg[ 1 ].coord.Y < e2.reg[ 1 ].coord.Y ) ||
                 ( ( e1.reg[ 1 ].coord.Y == e2.reg[ 1 ].coord.Y ) &&
                   ( e1.reg[ 1 ].coord.X < e2.reg[ 1 ].coord.X ) ) ) {
                el = _el1;
                e = e1;
            }
            else {
                el = _el2;
                e = e2;
            }
            bool right_of_site = xint >= e.reg[ 1 ].coord.X;
            if ( ( right_of_site && ( el.ELpm == le ) ) || ( !right_of_site && ( el.ELpm == re ) ) )
                return null;

            T_VoroSite v = new T_VoroSite();
            v.coord.X = xint;
            v.coord.Y = yint;
            v.src_id = -1;
            return v;
        }

        // true if the point is right of the half-edge
        private bool right_of( T_VoroHalfEdge _el, double _px, double _py )
        {
            T_VoroEdge e = _el.ELedge;
            T_VoroSite topsite = e.reg[ 1 ];
            bool right_of_site = _px > topsite.coord.X;
            bool above, fast;

            if ( right_of_site && ( _el.ELpm == le ) ) return true;
            if ( !right_of_site && ( _el.ELpm == re ) ) return false;

            if ( e.a == 1.0 ) {
                double dyp = _py - topsite.coord.Y;
                double dxp = _px - topsite.coord.X;
                fast = false;
                if ( ( !right_of_site && ( e.b < 0.0 ) ) || ( right_of_site && ( e.b >= 0.0 ) ) ) {
                    above = dyp >= e.b * dxp;
                    fast = above;
                }
                else {
                    above = _px + _py * e.b > e.c;
                    if ( e.b < 0.0 ) above = !above;
                    if ( !above ) fast = true;
                }
                if ( !fast ) {
                    double dxs = topsite.coord.X - e.reg[ 0 ].coord.X;
                    above = e.b * ( dxp * dxp - dyp * dyp ) <
                            dxs * dyp * ( 1.0 + 2.0 * dxp / dxs + e.b * e.b );
                    if ( e.b < 0.0 ) above = !above;
                }
            }
            else {
                double yl = e.c - e.a * _px;
                double t1 = _py - yl;
                double t2 = _px - topsite.coord.X;
                double t3 = yl - topsite.coord.Y;
                above = t1 * t1 > t2 * t2 + t3 * t3;
            }
            return _el.ELpm == le ? above : !above;
        }

        private void endpoint( T_VoroEdge _e, int _lr, T_VoroSite _s )
        {
            _e.ep[ _lr ] = _s;
            _s.addNeighbor( _e );
            if ( _e.ep[ re - _lr ] == null )
                return;
            // a finished edge
            if ( !triangulate && ( edgesLst != null ) ) {
                cutEdge( _e );
                edgesLst.Add( _e );
            }
        }

        private static double dist( T_VoroSite _s, T_VoroSite _t )
        {
            double dx = _s.coord.X - _t.coord.X;
            double dy = _s.coord.Y - _t.coord.Y;
            return Math.Sqrt( dx * dx + dy * dy );
        }

        #endregion

        #region edge list

        private void ELinitialize()
        {
            ELhashsize = 2 * sqrt_nsites;
            ELhash = new T_VoroHalfEdge[ ELhashsize ];
            leftEnd = HEcreate( null, 0 );
            rightEnd = HEcreate( null, 0 );
            leftEnd.ELleft = null;
            leftEnd.ELright = rightEnd;
            rightEnd.ELleft = leftEnd;
            rightEnd.ELright = null;
            ELhash[ 0 ] = leftEnd;
            ELhash[ ELhashsize - 1 ] = rightEnd;
        }

        private static T_VoroHalfEdge HEcreate( T_VoroEdge _e, int _pm )
        {
            T_VoroHalfEdge answer = new T_VoroHalfEdge();
            answer.ELedge = _e;
            answer.ELpm = _pm;
            answer.PQnext = null;
            answer.vertex = null;
            return answer;
        }

        private static void ELinsert( T_VoroHalfEdge _lb, T_VoroHalfEdge _new )
        {
            _new.ELleft = _lb;
            _new.ELright = _lb.ELright;
            _lb.ELright.ELleft = _new;
            _lb.ELright = _new;
        }

        private T_VoroHalfEdge ELgethash( int _b )
        {
            if ( ( _b < 0 ) || ( _b >= ELhashsize ) )
                return null;
            T_VoroHalfEdge he = ELhash[ _b ];
            if ( ( he == null ) || ( he.ELedge != DELETED ) )
                return he;
            // the table points to a deleted half-edge
            ELhash[ _b ] = null;
            return null;
        }

        private T_VoroHalfEdge ELleftbnd( double _px, double _py )
        {
            int bucket = deltax > 0 ? (int)( ( _px - xmin ) / deltax * ELhashsize ) : 0;
            if ( bucket < 0 ) bucket = 0;
            if ( bucket >= ELhashsize ) bucket = ELhashsize - 1;
            T_VoroHalfEdge he = ELgethash( bucket );
            if ( he == null ) {
                for ( int i = 1; ; i++ ) {
                    if ( ( he = ELgethash( bucket - i ) ) != null ) break;
                    if ( ( he = ELgethash( bucket + i ) ) != null ) break;
                }
            }
            // search the linear list of half-edges for the correct one
            if ( ( he == leftEnd ) || ( ( he != rightEnd ) && right_of( he, _px, _py ) ) ) {
                do {
                    he = he.ELright;
                } while ( ( he != rightEnd ) && right_of( he, _px, _py ) );
                he = he.ELleft;
            }
            else {
                do {
                    he = he.ELleft;
                } while ( ( he != leftEnd ) && !right_of( he, _px, _py ) );
            }

            if ( ( bucket > 0 ) && ( bucket < ELhashsize - 1 ) )
                ELhash[ bucket ] = he;
            return he;
        }

        private static void ELdelete( T_VoroHalfEdge _he )
        {
            _he.ELleft.ELright = _he.ELright;
            _he.ELright.ELleft = _he.ELleft;
            _he.ELedge = DELETED;
        }

        private T_VoroSite leftreg( T_VoroHalfEdge _he )
        {
            if ( _he.ELedge == null )
                return bottomsite;
            return _he.ELpm == le ? _he.ELedge.reg[ le ] : _he.ELedge.reg[ re ];
        }

        private T_VoroSite rightreg( T_VoroHalfEdge _he )
        {
            if ( _he.ELedge == null )
                return bottomsite;
            return _he.ELpm == le ? _he.ELedge.reg[ re ] : _he.ELedge.reg[ le ];
        }

        #endregion

        #region event queue

        private void PQinitialize()
        {
            PQcount = 0;
            PQmin = 0;
            PQhashsize = 4 * sqrt_nsites;
            PQhash = new T_VoroHalfEdge[ PQhashsize ];
            for ( int i = 0; i < PQhashsize; i++ )
                PQhash[ i ] = new T_VoroHalfEdge();
        }

        private int PQbucket( T_VoroHalfEdge _he )
        {
            int bucket = deltay > 0 ? (int)( ( _he.ystar - ymin ) / deltay * PQhashsize ) : 0;
            if ( bucket < 0 ) bucket = 0;
            if ( bucket >= PQhashsize ) bucket = PQhashsize - 1;
            if ( bucket < PQmin ) PQmin = bucket;
            return bucket;
        }

        private void PQinsert( T_VoroHalfEdge _he, T_VoroSite _v, double _offset )
        {
            _he.vertex = _v;
            _he.ystar = _v.coord.Y + _offset;
            T_VoroHalfEdge last = PQhash[ PQbucket( _he ) ];
            T_VoroHalfEdge next;
            while ( ( ( next = last.PQnext ) != null ) &&
                    ( ( _he.ystar > next.ystar ) ||
                      ( ( _he.ystar == next.ystar ) && ( _v.coord.X > next.vertex.coord.X ) ) ) )
                last = next;
            _he.PQnext = last.PQnext;
            last.PQnext = _he;
            PQcount++;
        }

        private void PQdelete( T_VoroHalfEdge _he )
        {
            if ( _he.vertex == null )
                return;
            T_VoroHalfEdge last = PQhash[ PQbucket( _he ) ];
            while ( last.PQnext != _he )
                last = last.PQnext;
            last.PQnext = _he.PQnext;
            PQcount--;
            _he.vertex = null;
        }

        private bool PQempty()
        {
            return PQcount == 0;
        }

        private DRAROVEL_Point PQ_min()
        {
            while ( PQhash[ PQmin ].PQnext == null )
                PQmin++;
            DRAROVEL_Point answer = new DRAROVEL_Point();
            answer.X = PQhash[ PQmin ].PQnext.vertex.coord.X;
            answer.Y = PQhash[ PQmin ].PQnext.ystar;
            return answer;
        }

        private T_VoroHalfEdge PQextractmin()
        {
            T_VoroHalfEdge curr = PQhash[ PQmin ].PQnext;
            PQhash[ PQmin ].PQnext = curr.PQnext;
            PQcount--;
            return curr;
        }

        #endregion
    }
}
