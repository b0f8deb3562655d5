namespace LorlaRel.NDK
{
    using System;
    using System.Drawing;

    /// <summary>
    ///   Paint state of a viewer saved by storePaintState before printing or exporting and
    ///   put back by restorePaintState.
    /// </summary>
    internal class T_paintState : IDisposable
    {
        internal DRAROVEL_Device Device;
        internal DRAROVEL_GDI DCCanvas;
        internal DRAROVEL_Extent Extent;
        internal int Dpi;
        internal Point Shift;
        internal DRAROVEL_Point Center;

        /// <summary>
        ///   Copy of the ghost (cache) bitmap, owned by the state until restorePaintState puts
        ///   it back.
        /// </summary>
        internal Bitmap Cache;

        /// <summary>
        ///   Frees the cache copy if it was not put back.
        /// </summary>
        public void Dispose()
        {
            if ( Cache != null )
            {
                Cache.Dispose();
                Cache = null;
            }
        }
    }
}
