namespace LorlaRel.NDK
{
    using System;

    /// <summary>
    ///   Build settings of the symbol rendering.
    /// </summary>
    public static class GisConstants
    {
        /// <summary>
        ///   Rendering mode of this build: symbols are rendered directly on the canvas of the
        ///   viewer.
        /// </summary>
        public const int GIS_ENABLE_DIRECT_RENDERING = GIS_ENABLE_DIRECT_RENDERING_A;

        /// <summary>
        ///   Value of GIS_ENABLE_DIRECT_RENDERING that selects direct rendering.
        /// </summary>
        public const int GIS_ENABLE_DIRECT_RENDERING_A = 1;
    }

    /// <summary>
    ///   Check of the runtime the kernel runs on.
    /// </summary>
    public static class GisSupportedVersions
    {
        /// <summary>
        ///   Throws when the common language runtime is older than version 4 (the .NET
        ///   Framework 4 profile the kernel is built for; Mono reports 4 as well).
        /// </summary>
        public static void EnsureGisSupportedVersion()
        {
            if ( Environment.Version.Major < 4 )
                throw new EGIS_Exception( "Unsupported runtime version", Environment.Version.ToString(), 0 );
        }
    }
}
