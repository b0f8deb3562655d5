namespace LorlaRel.NDK
{
    using System.Runtime.InteropServices;

    /// <summary>
    ///   Holder of the localized resource strings (__Global.LocalizedNotification). It is
    ///   created on the first access to a resource string, which then loads the built-in
    ///   strings; while it is null the strings have not been loaded yet.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_LocalizedNotification : DRAROVEL_Object
    {
        /// <summary>
        ///   Create an instance.
        /// </summary>
        public DRAROVEL_LocalizedNotification() : base()
        {
        }
    }
}
