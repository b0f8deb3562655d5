using System;
using System.Runtime.CompilerServices;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// DRAROVEL_NetworkNode class. Represents nodes in Network.
    /// </summary>
    public class DRAROVEL_NetworkNode : DRAROVEL_NetworkObject
    {
        internal UInt32[] FLinks;   // Array of links

        internal DRAROVEL_Point FPos;

        internal SByte FLevel;      // upper topology level

        internal UInt32 FCurrentLink;
        internal Double FCurrentCost;
        internal Double FHeuristicCost;
        internal DRAROVEL_NetworkCandidate FCurrentState;

        private Int32 getLinkCount()
        {
            return FLinks != null ? FLinks.Length : 0 ;
        }

        private DRAROVEL_NetworkLink getLink(
           Int32 _index
        )
        {
            // Resolves the link id through the parent, which may read it from storage.
            return FParent.GetLink( FLinks[_index] );
        }

        /// <summary>
        /// Destroy an instance.
        /// </summary>
        protected override void doDestroy()
        {
            LorlaRel.RTL.__Global.SetLength( ref FLinks, 0 ) ;
            FLinks = null;
            base.doDestroy();
        }

        #region Constructors

        /// <summary>
        /// Create an instance.
        /// </summary>
        public DRAROVEL_NetworkNode()
        {
            // Starts with cleared search state and no links.
            __Global.clear_node(this);
            LorlaRel.RTL.__Global.SetLength( ref FLinks, 0 ) ;

        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Create copy of object.
        /// </summary>
        /// <returns></returns>
        public DRAROVEL_NetworkNode CreateCopy()
        {
            var res = new DRAROVEL_NetworkNode();
            res.FParent = this.FParent;
            res.FObjectId = this.FObjectId;
            // The copy shares the same FLinks array, but LinkAdd later replaces the array rather
            // than changing it in place.
            res.FLinks = this.FLinks;
            res.FPos = this.FPos;
            res.FLevel = this.FLevel;
            res.FCurrentLink = this.FCurrentLink;
            res.FCurrentCost = this.FCurrentCost;
            res.FHeuristicCost = this.FHeuristicCost;
            res.FCurrentState = this.FCurrentState;
            return res;
        }

        /// <summary>
        /// Add a new link to Network.
        /// </summary>
        /// <param name="_link">
        /// link to be added
        /// </param>
        public void LinkAdd(
            DRAROVEL_NetworkLink _link
        )
        {
            Int32 i;
            // A link already attached is not added twice.
            for (i = 0; i <= (FLinks != null ? FLinks.Length : 0) - 1; i++)
            {
                if (FLinks[i] == _link.FObjectId)
                    return;
            }
            LorlaRel.RTL.__Global.SetLength(ref FLinks, (FLinks != null ? FLinks.Length : 0) + 1);
            FLinks[(FLinks != null ? FLinks.Length : 0) - 1] = _link.FObjectId;
        }

        #endregion Methods
        #region Properties

        /// <summary>
        /// Get node position.
        /// </summary>
        public DRAROVEL_Point Pos
        {
            get
            {
                return FPos;
            }
        }

        /// <summary>
        /// Get node level (upper topology level).
        /// </summary>
        public SByte Level
        {
            get
            {
                return FLevel;
            }
        }

        /// <summary>
        /// Get and set current link.
        /// </summary>
        public UInt32 CurrentLink
        {
            get
            {
                return FCurrentLink;
            }
            set
            {
                FCurrentLink = value;
            }
        }

        /// <summary>
        /// Get and set current cost.
        /// </summary>
        public Double CurrentCost
        {
            get
            {
                return FCurrentCost;
            }
            set
            {
                FCurrentCost = value;
            }
        }

        /// <summary>
        /// Get and set current heuristic cost.
        /// </summary>
        public Double HeuristicCost
        {
            get
            {
                return FHeuristicCost;
            }
            set
            {
                FHeuristicCost = value;
            }
        }

        /// <summary>
        /// Get and set the current state.
        /// </summary>
        public DRAROVEL_NetworkCandidate CurrentState
        {
            get
            {
                return FCurrentState;
            }
            set
            {
                FCurrentState = value;
            }
        }

        /// <summary>
        /// Get number of connected links.
        /// </summary>
        public Int32 LinkCount
        {
            get
            {
                return getLinkCount() ;
            }
        }

        /// <summary>
        /// Get a link by index.
        /// </summary>
        /// <param name="_index">index</param>
        /// <returns></returns>
        [IndexerNameAttribute("Link")]
        public DRAROVEL_NetworkLink this[Int32 _index]
        {
            get {
                return getLink( _index );
            }
        }

        #endregion Properties
    }
}
