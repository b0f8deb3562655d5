namespace LorlaRel.NDK
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    ///   Called by DRAROVEL_Geocoding for each point shape whose address field is tested against
    ///   a searched house number.
    /// </summary>
    /// <param name="_address">house number being searched</param>
    /// <param name="_value">value of the address field of the shape</param>
    /// <returns>true if the shape matches the address</returns>
    public delegate bool DRAROVEL_AddressEvent( string _address, string _value );

    /// <summary>
    ///   Mapping of a formula field (Name) to the layer fields of the left and right side of a
    ///   street: Left/Right, or Left..Left2 / Right..Right2 for a from/to pair.
    /// </summary>
    internal class T_GeoField
    {
        /// <summary>Name of the formula field.</summary>
        public string Name = "";
        /// <summary>Left side field (or the "from" field).</summary>
        public string Left = "";
        /// <summary>Left side "to" field, or empty.</summary>
        public string Left2 = "";
        /// <summary>Right side field (or the "from" field).</summary>
        public string Right = "";
        /// <summary>Right side "to" field, or empty.</summary>
        public string Right2 = "";
    }

    /// <summary>
    ///   Integer kept in an object list.
    /// </summary>
    internal class T_GeoInteger
    {
        /// <summary>Value.</summary>
        public int Value;

        /// <summary>Create an instance.</summary>
        public T_GeoInteger( int _value )
        {
            Value = _value;
        }
    }

    /// <summary>
    ///   Point kept in an object list.
    /// </summary>
    internal class T_GeoPoint
    {
        /// <summary>Value.</summary>
        public DRAROVEL_Point Value;

        /// <summary>Create an instance.</summary>
        public T_GeoPoint( DRAROVEL_Point _value )
        {
            Value = _value;
        }
    }

    /// <summary>
    ///   End points of the arcs of one street, with the uids of the arcs ending at each point
    ///   (for finding crossings of two streets).
    /// </summary>
    internal class T_nodeList
    {
        private readonly Dictionary<Tuple<double, double>, List<int>> nodes =
            new Dictionary<Tuple<double, double>, List<int>>();
        private int count;

        /// <summary>Number of end points added.</summary>
        public int Count { get { return count; } }

        /// <summary>
        ///   Registers that the arc _uid ends at _ptg.
        /// </summary>
        public void Add( DRAROVEL_Point _ptg, int _uid )
        {
            Tuple<double, double> key = Tuple.Create( _ptg.X, _ptg.Y );
            List<int> uids;
            if ( !nodes.TryGetValue( key, out uids ) ) {
                uids = new List<int>();
                nodes.Add( key, uids );
            }
            uids.Add( _uid );
            count++;
        }

        /// <summary>
        ///   Appends to _uids the uids (as text) of the arcs ending exactly at _ptg.
        /// </summary>
        public void Find( DRAROVEL_Point _ptg, ref DRAROVEL_Strings _uids )
        {
            List<int> uids;
            if ( !nodes.TryGetValue( Tuple.Create( _ptg.X, _ptg.Y ), out uids ) )
                return;
            foreach ( int uid in uids )
                _uids.Add( uid.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
        }
    }

    /// <summary>
    ///   Crossing of two streets: the point and the uids of an arc of each street.
    /// </summary>
    internal class T_foundNode
    {
        /// <summary>Crossing point.</summary>
        public DRAROVEL_Point Ptg;
        /// <summary>Arc of the first street.</summary>
        public int Uid;
        /// <summary>Arc of the second street.</summary>
        public int UidEx;
    }

    /// <summary>
    ///   Crossings found between two streets.
    /// </summary>
    internal class T_foundNodeList
    {
        private readonly List<T_foundNode> items = new List<T_foundNode>();

        /// <summary>Number of crossings.</summary>
        public int Count { get { return items.Count; } }

        /// <summary>Crossing _idx.</summary>
        public T_foundNode this[ int _idx ] { get { return items[ _idx ]; } }

        /// <summary>
        ///   Adds a crossing.
        /// </summary>
        public void Add( DRAROVEL_Point _ptg, int _uid, int _uidEx )
        {
            T_foundNode node = new T_foundNode();
            node.Ptg = _ptg;
            node.Uid = _uid;
            node.UidEx = _uidEx;
            items.Add( node );
        }
    }
}
