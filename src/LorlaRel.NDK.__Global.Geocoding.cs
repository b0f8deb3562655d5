namespace LorlaRel.NDK
{
    using System;
    using System.IO;

    public static partial class __Global
    {
        /// <summary>
        ///   Text of a common file of the kernel (a definition file shared by the applications,
        ///   e.g. the geocoding formulas of a language or an address format). _name is taken as a
        ///   path when such a file exists; otherwise it is looked up in the _group folder beside
        ///   the program, then in the _group folder of "LorlaRel" in the common application data
        ///   folder.
        /// </summary>
        /// <param name="_group">group (folder) of common files, e.g. "Geocode"</param>
        /// <param name="_name">file name or path</param>
        /// <returns>the text of the file; "" when none is found</returns>
        public static string GetCommonFilesItem( string _group, string _name )
        {
            if ( string.IsNullOrEmpty( _name ) )
                return "";

            string[] candidates = {
                _name,
                Path.Combine( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, _group ?? "" ), _name ),
                Path.Combine( Path.Combine( Path.Combine(
                    Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ), "LorlaRel" ),
                    _group ?? "" ), _name )
            };

            foreach ( string path in candidates ) {
                try {
                    if ( File.Exists( path ) )
                        return File.ReadAllText( path );
                }
                catch ( ArgumentException ) {
                    // not a valid path: try the next place
                }
                catch ( NotSupportedException ) {
                }
            }
            return "";
        }
    }
}
