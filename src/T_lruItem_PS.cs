/*
 * Holds one entry of the least-recently-used cache: the factor and cell position that identify a
 * cell, and a memory stream for its data. doDestroy frees the stream before the base cleanup.
 */
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Forms;
using LorlaRel.NDK;

#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 0219

namespace LorlaRel.NDK
{
    /// <summary>
    /// Item of the Least Recently Used (LRU) list.
    /// </summary>
    [StructLayout (LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class T_lruItem_PS : 
        DRAROVEL_ObjectDisposable
    {
         #region overriden functions

                #region DoDestroy
                
                    protected override void doDestroy()
                    {
                        // FreeObject takes an object by reference, so the stream goes through obj
                        // and is cast back.
                        object obj = objStream ;
                        __Global.FreeObject( ref obj ) ;
                        objStream = (MemoryStream)obj ;
                        base.doDestroy() ;
                    }
                #endregion

        #endregion overriden functions
    #region public
        /// <summary>
        /// Constructor
        /// </summary>
        public T_lruItem_PS (
        )
			:base()
        {
            objStream = new MemoryStream();
            ScopePos = LorlaRel.RTL.__Global.Point( 0, 0 ) ;
        }

        /// <summary>
        /// Together with ScopePos, identifies the cell this entry caches.
        /// </summary>
        public int          ScopeFactor ;
        public  System.Drawing.Point
                            ScopePos    ;
        public  MemoryStream
                            objStream    ;
    #endregion public

}
}
