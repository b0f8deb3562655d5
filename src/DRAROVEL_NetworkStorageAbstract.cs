using System;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Base for the backing stores of a routing network. Node and link ids index the stored
    /// records, and implementations decide the on-disk form.
    /// </summary>
    [StructLayout( LayoutKind.Auto,
                   CharSet        = CharSet.Auto )]
    public abstract class DRAROVEL_NetworkStorageAbstract : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        ///   Informs about the ability to use this routing data.
        /// </summary>
        protected bool FReady;

        /// <summary>
        ///   Informs about the ability to use this routing data.
        ///   True if routing data can be used.
        /// </summary>
        public bool Ready
        {
            get { return FReady; }
        }

        // Commits data changes.
        public abstract void Commit() ;

        // Deletes all routing data.
        public abstract void Delete() ;

        // Loads node from the storage.
        public abstract void ReadNode (DRAROVEL_NetworkNode _node) ;

        // <summary>
        // Saves node to the storage.
        // </summary>
        public abstract void SaveNode (DRAROVEL_NetworkNode _node) ;

        // <summary>
        // Finds node which minimalize distance to the point with respect to level.
        // </summary>
        public abstract int FindNode(
                                          DRAROVEL_Point _ptg ,
                                          double  _prec,
                                          SByte _level
                                          ) ;

        // <summary>
        // Loads link from the storage.
        // </summary>
        public abstract void ReadLink (
                                           DRAROVEL_NetworkLink _link
                                           ) ;

        // <summary>
        // Saves link to the storage.
        // </summary>
        public abstract void SaveLink (
                                           DRAROVEL_NetworkLink _link
                                           );
    }
}
