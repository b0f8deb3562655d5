namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    ///   How DRAROVEL_ShortestPath weights the remaining distance of a node (A* heuristic).
    /// </summary>
    public enum DRAROVEL_HeuristicMode
    {
        /// <summary>
        ///   Remaining distance times HeuristicCostModifier.
        /// </summary>
        gisStandard,
        /// <summary>
        ///   Remaining distance converted into cost units by the cost per distance of the link
        ///   just taken, and weakened near the start (closer than HeuristicThreshold) so that the
        ///   search keeps the roads around the start point.
        /// </summary>
        gisKeepStart
    }

    /// <summary>
    ///   One road of a shortest path (see DRAROVEL_ShortestPath.get_Items).
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_ShortestPathLink : DRAROVEL_ObjectDisposable
    {
        internal DRAROVEL_LayerVector FLayer;
        internal int FUid;
        internal string FName;
        internal double FCourse;
        internal int FCompass;
        internal double FCost;
        internal double FLength;

        /// <summary>Layer of the road shape.</summary>
        public DRAROVEL_LayerVector Layer { get { return FLayer; } }

        /// <summary>Uid of the road shape.</summary>
        public int Uid { get { return FUid; } }

        /// <summary>Road name (value of the RoadName field).</summary>
        public string Name { get { return FName; } }

        /// <summary>Course of the road (radians) in the direction of travel.</summary>
        public double Course { get { return FCourse; } }

        /// <summary>
        ///   Turn onto the road in compass blocks (see CompassBlocks): 0 straight on, the sign
        ///   gives the side of the turn.
        /// </summary>
        public int Compass { get { return FCompass; } }

        /// <summary>Cost of the road.</summary>
        public double Cost { get { return FCost; } }

        /// <summary>Length of the road (value of the RoadLength field).</summary>
        public double Length { get { return FLength; } }
    }

    /// <summary>
    ///   Arguments of DRAROVEL_ShortestPath.Path: one road of the found path.
    /// </summary>
    public class DRAROVEL_LinkEventArgs : EventArgs
    {
        private readonly DRAROVEL_Shape FShape;
        private readonly bool FForward;
        private readonly bool FJunction;

        /// <summary>Create an instance.</summary>
        /// <param name="_shape">road shape</param>
        /// <param name="_forward">true if the road is travelled in its digitizing direction</param>
        /// <param name="_junction">true if the road ends at a node joining more than two roads</param>
        public DRAROVEL_LinkEventArgs( DRAROVEL_Shape _shape, bool _forward, bool _junction )
        {
            FShape = _shape;
            FForward = _forward;
            FJunction = _junction;
        }

        /// <summary>Road shape.</summary>
        public DRAROVEL_Shape Shape { get { return FShape; } }

        /// <summary>True if the road is travelled in its digitizing direction.</summary>
        public bool Forward { get { return FForward; } }

        /// <summary>True if the road ends at a node joining more than two roads.</summary>
        public bool Junction { get { return FJunction; } }
    }

    /// <summary>
    ///   Arguments of DRAROVEL_ShortestPath.LinkCost: the costs of a road, which the handler may
    ///   change (a negative cost closes the direction).
    /// </summary>
    public class DRAROVEL_LinkCostEventArgs : EventArgs
    {
        private readonly DRAROVEL_ShapeArc FShape;

        /// <summary>Create an instance.</summary>
        public DRAROVEL_LinkCostEventArgs( DRAROVEL_ShapeArc _shape, double _cost, double _revcost )
        {
            FShape = _shape;
            Cost = _cost;
            RevCost = _revcost;
        }

        /// <summary>Road shape.</summary>
        public DRAROVEL_ShapeArc Shape { get { return FShape; } }

        /// <summary>Cost in the digitizing direction.</summary>
        public double Cost { get; set; }

        /// <summary>Cost against the digitizing direction.</summary>
        public double RevCost { get; set; }
    }

    /// <summary>
    ///   Arguments of DRAROVEL_ShortestPath.LinkDynamic: the costs of a road while the path is
    ///   searched, which the handler may change (a negative cost closes the direction).
    /// </summary>
    public class DRAROVEL_LinkDynamicEventArgs : EventArgs
    {
        private readonly int FUid;

        /// <summary>Create an instance.</summary>
        public DRAROVEL_LinkDynamicEventArgs( int _uid, double _cost, double _revcost )
        {
            FUid = _uid;
            Cost = _cost;
            RevCost = _revcost;
        }

        /// <summary>Uid of the road shape.</summary>
        public int Uid { get { return FUid; } }

        /// <summary>Cost in the digitizing direction.</summary>
        public double Cost { get; set; }

        /// <summary>Cost against the digitizing direction.</summary>
        public double RevCost { get; set; }
    }

    /// <summary>
    ///   Arguments of DRAROVEL_ShortestPath.LinkType: the type (0..9, the index of the cost
    ///   modifier) of a road, which the handler may change.
    /// </summary>
    public class DRAROVEL_LinkTypeEventArgs : EventArgs
    {
        private readonly DRAROVEL_ShapeArc FShape;

        /// <summary>Create an instance.</summary>
        public DRAROVEL_LinkTypeEventArgs( DRAROVEL_ShapeArc _shape, int _type )
        {
            FShape = _shape;
            LinkType = _type;
        }

        /// <summary>Road shape.</summary>
        public DRAROVEL_ShapeArc Shape { get { return FShape; } }

        /// <summary>Road type (0..9).</summary>
        public int LinkType { get; set; }
    }

    /// <summary>
    ///   Arguments of DRAROVEL_ShortestPath.LinkLevel: the levels of both ends of a road (roads
    ///   join only at nodes of the same level, e.g. a bridge over a road), which the handler may
    ///   change.
    /// </summary>
    public class DRAROVEL_LinkLevelEventArgs : EventArgs
    {
        private readonly DRAROVEL_ShapeArc FShape;

        /// <summary>Create an instance.</summary>
        public DRAROVEL_LinkLevelEventArgs( DRAROVEL_ShapeArc _shape, sbyte _fromlevel, sbyte _tolevel )
        {
            FShape = _shape;
            FromLevel = _fromlevel;
            ToLevel = _tolevel;
        }

        /// <summary>Road shape.</summary>
        public DRAROVEL_ShapeArc Shape { get { return FShape; } }

        /// <summary>Level of the first end.</summary>
        public sbyte FromLevel { get; set; }

        /// <summary>Level of the last end.</summary>
        public sbyte ToLevel { get; set; }
    }

    /// <summary>
    ///   Arguments of DRAROVEL_ShortestPath.NodeHeuristicCost: the estimated cost from a node to
    ///   the target, which the handler may change.
    /// </summary>
    public class DRAROVEL_NodeHeuristicCostEventArgs : EventArgs
    {
        private readonly DRAROVEL_NetworkNode FNode;
        private readonly DRAROVEL_NetworkNode FTarget;

        /// <summary>Create an instance.</summary>
        public DRAROVEL_NodeHeuristicCostEventArgs( DRAROVEL_NetworkNode _node, DRAROVEL_NetworkNode _target,
                                                    double _cost )
        {
            FNode = _node;
            FTarget = _target;
            Cost = _cost;
        }

        /// <summary>Node being estimated.</summary>
        public DRAROVEL_NetworkNode Node { get { return FNode; } }

        /// <summary>Target node of the search.</summary>
        public DRAROVEL_NetworkNode Target { get { return FTarget; } }

        /// <summary>Estimated cost.</summary>
        public double Cost { get; set; }
    }

    /// <summary>Event of DRAROVEL_ShortestPath.Path.</summary>
    public delegate void DRAROVEL_LinkEvent( object _sender, DRAROVEL_LinkEventArgs _e );

    /// <summary>Event of DRAROVEL_ShortestPath.LinkCost.</summary>
    public delegate void DRAROVEL_LinkCostEvent( object _sender, DRAROVEL_LinkCostEventArgs _e );

    /// <summary>Event of DRAROVEL_ShortestPath.LinkDynamic.</summary>
    public delegate void DRAROVEL_LinkDynamicEvent( object _sender, DRAROVEL_LinkDynamicEventArgs _e );

    /// <summary>Event of DRAROVEL_ShortestPath.LinkType.</summary>
    public delegate void DRAROVEL_LinkTypeEvent( object _sender, DRAROVEL_LinkTypeEventArgs _e );

    /// <summary>Event of DRAROVEL_ShortestPath.LinkLevel.</summary>
    public delegate void DRAROVEL_LinkLevelEvent( object _sender, DRAROVEL_LinkLevelEventArgs _e );

    /// <summary>Event of DRAROVEL_ShortestPath.NodeHeuristicCost.</summary>
    public delegate void DRAROVEL_NodeHeuristicCostEvent( object _sender, DRAROVEL_NodeHeuristicCostEventArgs _e );

    /// <summary>Event of DRAROVEL_Network.OnLink: a road is being added to the network.</summary>
    public delegate void DRAROVEL_NetworkLinkEvent( object _sender, DRAROVEL_NetworkLinkEventArgs _e );
}
