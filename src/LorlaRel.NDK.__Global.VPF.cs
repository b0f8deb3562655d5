namespace LorlaRel.NDK
{
    using System;

    /// <summary>
    /// Global routines and names of the VPF reader and of the DGN layer.
    /// </summary>
    public static partial class __Global
    {
        /// <summary>Feature class schema table of a coverage.</summary>
        internal const string FEATURE_CLASSES_FILE = "fcs";

        /// <summary>Column of the feature class name in the feature class schema table.</summary>
        internal const string FCLASS_NAME_FIELD = "feature_class";

        /// <summary>Character value description table of a coverage (feature codes of the tables).</summary>
        internal const string FEATURE_TYPES_FILE = "char.vdt";

        /// <summary>Column of the attribute name in the value description table.</summary>
        internal const string FTYPE_FACC_CODE_FIELD = "attribute";

        /// <summary>Column of the table name in the value description table.</summary>
        internal const string FTYPE_FTYPE_FIELD = "table";

        /// <summary>Attributes that hold the feature code (FACC) of a feature.</summary>
        internal static readonly string[] ALLOWED_FCODE_ATTRIBUTES = { "f_code", "fcode" };

        /// <summary>Separator of a feature class name and the extension of its table.</summary>
        internal const string FEATURE_CLASS_DELIMITER = ".";

        /// <summary>Column of the coverage id in the coverage attribute table.</summary>
        internal const string COV_ID_NUM_FIELD = "id";

        /// <summary>Column of the coverage description in the coverage attribute table.</summary>
        internal const string COV_DESC_FIELD = "description";

        /// <summary>Column of the coverage directory in the coverage attribute table.</summary>
        internal const string COV_PATH_FIELD = "coverage_name";

        /// <summary>Header of VPFCoverage.GetInfo: name, description, id, number of feature types.</summary>
        internal const string COV_INFO = "%s: %s (id %d, %d feature types)\r\n";

        /// <summary>Separator of the coverage name and the feature type in layer names.</summary>
        internal const string COV_CLA_SEPARATOR = "_";

        /// <summary>Log text written before a coverage is read.</summary>
        internal const string LOG_VAL7 = "VPF coverage: ";

        /// <summary>
        /// Directory path with a path delimiter at its end ("" stays "").
        /// </summary>
        internal static string GetPathDirSep( string _path )
        {
            if ( IsStringEmpty( _path ) )
                return "";
            char last = _path[_path.Length - 1];
            if ( ( last == System.IO.Path.DirectorySeparatorChar ) || ( last == System.IO.Path.AltDirectorySeparatorChar ) )
                return _path;
            return _path + System.IO.Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Full path of an R-tree index file: environment variables expanded and a relative
        /// path resolved against the current directory.
        /// </summary>
        internal static string ExpandForcedRTreePath( string _path )
        {
            if ( IsStringEmpty( _path ) )
                return "";
            return System.IO.Path.GetFullPath( Environment.ExpandEnvironmentVariables( _path ) );
        }
    }
}
