namespace LorlaRel.NDK
{
    using System;
    using System.IO;

    // State shared by the DRAROVEL_FileFGDB objects (src/NDK.FileFGDB.cs).
    public static partial class __Global
    {
        /// <summary>
        ///   Number of live DRAROVEL_FileFGDB objects; the last one destroyed releases FLib.
        /// </summary>
        internal static int FInstanceCount;

        /// <summary>
        ///   Library object shared by the DRAROVEL_FileFGDB objects, freed with the last of them.
        ///   The FileGDB entry points are bound statically (DRAROVEL_FGDBLib), so it holds an
        ///   object only when one is assigned to it.
        /// </summary>
        internal static object FLib;

        /// <summary>
        ///   True if the directory exists; false for an empty or malformed path instead of an
        ///   error.
        /// </summary>
        public static bool SafeDirectoryExists( string _path )
        {
            if ( IsStringEmpty( _path ) )
                return false;
            try
            {
                return Directory.Exists( _path );
            }
            catch ( Exception )
            {
                return false;
            }
        }
    }
}
