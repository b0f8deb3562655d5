using System;

namespace LorlaRel.NDK
{
    /// <summary>
    /// LorlaRel_NetworkLink class. Represents link in network.
    /// </summary>
    public class DRAROVEL_NetworkLink : DRAROVEL_NetworkObject
    {
        #region Variables
        /// <summary>
        /// Shape associated with node.
        /// </summary>
        public Int32 ShapeUid;

        /// <summary>
        /// Node A.
        /// </summary>
        public UInt32 NodeA;

        /// <summary>
        /// Node B.
        /// </summary>
        public UInt32 NodeB;

        /// <summary>
        /// Cost from node A to node B.
        /// </summary>
        public Double Cost;

        /// <summary>
        /// Cost from node B to node A.
        /// </summary>
        public Double ReverseCost;

        /// <summary>
        /// Type of link.
        /// </summary>
        public Byte LinkType;

        /// <summary>
        /// Original layer on which edge wasecreated.
        /// </summary>
        public DRAROVEL_LayerVector Layer; // Original layer on which edge was ecreated.

        #endregion Variables
        #region Constructors

        /// <summary>
        /// Create an instance.
        /// </summary>
        public DRAROVEL_NetworkLink()
        {
        }

        #endregion Constructors
    }
}
