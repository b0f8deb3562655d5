namespace LorlaRel.NDK
{
    using System.Runtime.InteropServices;

    /// <summary>
    ///   Storage owned by one thread, handed out and kept by T_ThreadStorageList, which frees
    ///   it together with itself.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_ThreadStorage : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        ///   Create an instance.
        /// </summary>
        public DRAROVEL_ThreadStorage() : base()
        {
        }
    }
}
