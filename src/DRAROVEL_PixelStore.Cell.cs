namespace LorlaRel.NDK
{
    public partial class DRAROVEL_PixelStore : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// The tile reached by the last move (MoveFirst, MoveNext); its bitmap is handed over as
        /// a Windows bitmap in Cell().Stream.
        /// </summary>
        public DRAROVEL_PixelStoreCell Cell()
        {
            return objCell ;
        }
    }
}
