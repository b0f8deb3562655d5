namespace LorlaRel.NDK
{
    /// <summary>
    ///   Initialiser of the protected build's runtime, in disguise (the obfuscator runtime's
    ///   SLV0fFIsptsZtjvFft17): it has no effect of its own.
    /// </summary>
    public static class RuntimeLoader
    {
        /// <summary>Initialise the runtime (no effect of its own).</summary>
        public static void Initialize()
        {
            ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17() ;
        }
    }
}

namespace LorlaRel.NDK.DebugX
{
    /// <summary>
    ///   Numbered branch guard in disguise: answers as the obfuscator runtime's eIyZVkxnm.
    /// </summary>
    public static class DebugX
    {
        /// <summary>Branch guard number <paramref name="_id"/>.</summary>
        public static bool Trace( int _id )
        {
            return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( _id ) ;
        }
    }
}
