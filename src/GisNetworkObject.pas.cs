/*
 * Holds the state shared by network nodes and links: the owning network and a numeric object id.
 * DRAROVEL_Network assigns ids from its own counters and looks objects up by them.
 */
using System;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// DRAROVEL_NetworkObject class.
    /// </summary>
    public class DRAROVEL_NetworkObject : DRAROVEL_BaseObject
    {
        #region Variables

        internal DRAROVEL_Network FParent;

        /// <summary>
        /// Ids of 1 &lt;&lt; 30 and above are treated by DRAROVEL_Network as dynamic ones, kept out
        /// of its static node array.
        /// </summary>
        internal UInt32 FObjectId;

        #endregion Variables


        #region property class helpers

        /// <summary>
        /// Manage pointer to network as owner.
        /// </summary>
        public DRAROVEL_Network Parent
        {
            get {
                return FParent;
            }
            set
            {
              FParent = value;
            }
        }

        /// <summary>
        /// Manage object id.
        /// </summary>
        public UInt32 ObjectId
        {
          get {
                return FObjectId;
            }
            set {
              FObjectId = value;
            }
        }
        #endregion
    }
}
