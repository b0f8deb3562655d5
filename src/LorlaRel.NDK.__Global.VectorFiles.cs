using System;
using System.Globalization;
using System.IO;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Global routines of the file based vector layers (CSV, GPX, GML, DXF, DLG, E00, GDF, DBF):
    ///   the temporary file of a layer being saved, the write-access test done before a save, the
    ///   XML date texts, the shape type sets and the DXF colour table.
    /// </summary>
    public static partial class __Global
    {
        #region files

        /// <summary>
        ///   Name of the temporary file that a layer writes before it replaces _path with it
        ///   (the file is then renamed to _path; the old file goes to GetBackupName).
        /// </summary>
        /// <param name="_path">path of the layer file</param>
        /// <returns>_path with ".tmp" appended</returns>
        public static string GetTemporaryName( string _path )
        {
            return _path + ".tmp";
        }

        /// <summary>
        ///   Test that a layer may be saved to _path: a layer is saved by writing the temporary
        ///   file (GetTemporaryName), moving the present file to the backup name (GetBackupName)
        ///   and renaming the temporary file to _path, so each of these files must be writable
        ///   (an existing one neither read-only nor locked, a new one creatable in its folder).
        /// </summary>
        /// <param name="_path">path of the layer file</param>
        /// <param name="_checkTemporary">test the temporary file</param>
        /// <param name="_checkBackup">test the backup file</param>
        /// <param name="_checkFile">test the file itself</param>
        /// <returns>true if every file tested may be written</returns>
        public static bool CheckFileWriteAccessEx( string _path, bool _checkTemporary,
                                                   bool _checkBackup, bool _checkFile )
        {
            if ( IsStringEmpty( _path ) )
                return false;

            if ( _checkFile && !canWriteFile( _path ) )
                return false;
            if ( _checkTemporary && !canWriteFile( GetTemporaryName( _path ) ) )
                return false;
            if ( _checkBackup && !canWriteFile( GetBackupName( _path ) ) )
                return false;

            return true;
        }

        /// <summary>
        ///   True if the file _path may be written: an existing file is opened for writing (and
        ///   left as it is), for a new one a file is created in its folder and removed at once.
        /// </summary>
        private static bool canWriteFile( string _path )
        {
            try
            {
                string full = Path.GetFullPath( _path );

                if ( File.Exists( full ) )
                {
                    if ( ( File.GetAttributes( full ) & FileAttributes.ReadOnly ) != 0 )
                        return false;
                    using ( new FileStream( full, FileMode.Open, FileAccess.Write, FileShare.ReadWrite ) )
                    {
                    }
                    return true;
                }

                string dir = Path.GetDirectoryName( full );
                if ( !IsStringEmpty( dir ) && !Directory.Exists( dir ) )
                    return false;

                using ( new FileStream( full, FileMode.CreateNew, FileAccess.Write, FileShare.None,
                                        1, FileOptions.DeleteOnClose ) )
                {
                }
                return true;
            }
            catch ( Exception )
            {
                return false;
            }
        }

        /// <summary>
        ///   True if _path names a resource on a server (an http, https or ftp URL) rather than
        ///   a local or network file.
        /// </summary>
        /// <param name="_path">path or URL</param>
        public static bool IsServerPath( string _path )
        {
            if ( IsStringEmpty( _path ) )
                return false;

            string s = _path.TrimStart();
            return s.StartsWith( "http://",  StringComparison.OrdinalIgnoreCase ) ||
                   s.StartsWith( "https://", StringComparison.OrdinalIgnoreCase ) ||
                   s.StartsWith( "ftp://",   StringComparison.OrdinalIgnoreCase );
        }

        #endregion

        #region XML dates

        /// <summary>
        ///   Date and time as an XML Schema dateTime text, "yyyy-mm-ddThh:nn:ss", with _decimals
        ///   (0..7) digits of the fraction of a second and, when _utc, the zone "Z" (the value is
        ///   taken as a UTC time as it is).
        /// </summary>
        /// <param name="_value">date and time</param>
        /// <param name="_decimals">number of digits of the fraction of a second</param>
        /// <param name="_utc">append the UTC zone designator</param>
        public static string DateTimeToXMLString( DateTime _value, int _decimals, bool _utc )
        {
            string fmt = "yyyy'-'MM'-'dd'T'HH':'mm':'ss";

            if ( _decimals > 7 )
                _decimals = 7;
            if ( _decimals > 0 )
                fmt += "." + new string( 'f', _decimals );

            string res = _value.ToString( fmt, CultureInfo.InvariantCulture );
            if ( _utc )
                res += "Z";
            return res;
        }

        /// <summary>
        ///   Date and time of an XML Schema date or dateTime text ("yyyy-mm-dd",
        ///   "yyyy-mm-ddThh:nn:ss[.fff][Z|+hh:nn|-hh:nn]"). A time with the zone "Z" or with no
        ///   zone is given as it is; a time with an offset is brought to UTC (so that the texts
        ///   written by DateTimeToXMLString read back to the same value).
        /// </summary>
        /// <param name="_value">XML date text</param>
        /// <exception cref="FormatException">the text is not an XML date</exception>
        public static DateTime XMLStringToDateTime( string _value )
        {
            string s = ( _value ?? "" ).Trim();

            DateTimeOffset dto;
            bool hasOffset = s.Length > 10 &&
                             ( s.EndsWith( "Z", StringComparison.OrdinalIgnoreCase ) ||
                               System.Text.RegularExpressions.Regex.IsMatch( s, @"[+-]\d\d:?\d\d$" ) );

            if ( hasOffset &&
                 !s.EndsWith( "Z", StringComparison.OrdinalIgnoreCase ) &&
                 DateTimeOffset.TryParse( s, CultureInfo.InvariantCulture,
                                          DateTimeStyles.None, out dto ) )
                return dto.UtcDateTime;

            if ( s.EndsWith( "Z", StringComparison.OrdinalIgnoreCase ) )
                s = s.Substring( 0, s.Length - 1 );

            string[] formats = {
                "yyyy'-'MM'-'dd",
                "yyyy'-'MM'-'dd'T'HH':'mm",
                "yyyy'-'MM'-'dd'T'HH':'mm':'ss",
                "yyyy'-'MM'-'dd'T'HH':'mm':'ss.FFFFFFF",
                "yyyy'-'MM'-'dd' 'HH':'mm':'ss",
                "yyyy'-'MM'-'dd' 'HH':'mm':'ss.FFFFFFF"
            };
            return DateTime.ParseExact( s, formats, CultureInfo.InvariantCulture,
                                        DateTimeStyles.None );
        }

        #endregion

        #region variants

        /// <summary>
        ///   Variant as a signed byte (see VarToInt64), cut to its low 8 bits as a Delphi ordinal
        ///   conversion does.
        /// </summary>
        public static sbyte VarToSByte( object _v )
        {
            return unchecked( (sbyte)LorlaRel.RTL.__Global.VarToInt64( _v ) );
        }

        /// <summary>
        ///   Variant as an unsigned 16-bit integer (see VarToInt64), cut to its low 16 bits.
        /// </summary>
        public static ushort VarToUInt16( object _v )
        {
            return unchecked( (ushort)LorlaRel.RTL.__Global.VarToInt64( _v ) );
        }

        /// <summary>
        ///   Variant as an unsigned 32-bit integer (see VarToInt64), cut to its low 32 bits.
        /// </summary>
        public static uint VarToUInt32( object _v )
        {
            return unchecked( (uint)LorlaRel.RTL.__Global.VarToInt64( _v ) );
        }

        #endregion

        #region shape type sets

        /// <summary>
        ///   Members of DRAROVEL_ShapeType, each a single flag whose value is also its set
        ///   ordinal.
        /// </summary>
        private static readonly DRAROVEL_ShapeType[] shapeTypeMembers = {
            DRAROVEL_ShapeType.gisShapeTypeNull, DRAROVEL_ShapeType.gisShapeTypePoint,
            DRAROVEL_ShapeType.gisShapeTypeMultiPoint, DRAROVEL_ShapeType.gisShapeTypeArc,
            DRAROVEL_ShapeType.gisShapeTypePolygon, DRAROVEL_ShapeType.gisShapeTypeMultiPatch,
            DRAROVEL_ShapeType.gisShapeTypeComplex
        };

        /// <summary>
        ///   Convert a set of shape types into shape type flags (gisShapeTypeUnknown, 0, adds no
        ///   flag).
        /// </summary>
        /// <param name="_value">set of shape types</param>
        /// <returns>shape type flags</returns>
        public static DRAROVEL_ShapeType ConvertShapeSet( LorlaRel.RTL.Set<DRAROVEL_ShapeType> _value )
        {
            DRAROVEL_ShapeType result = DRAROVEL_ShapeType.gisShapeTypeUnknown;
            if ( _value == null )
                return result;
            foreach ( DRAROVEL_ShapeType st in shapeTypeMembers )
                if ( _value.Contains( st ) )
                    result |= st;
            return result;
        }

        /// <summary>
        ///   Convert shape type flags into a set of shape types.
        /// </summary>
        /// <param name="_value">shape type flags</param>
        /// <returns>set of shape types</returns>
        public static LorlaRel.RTL.Set<DRAROVEL_ShapeType> ConvertShapeSet( DRAROVEL_ShapeType _value )
        {
            LorlaRel.RTL.Set<DRAROVEL_ShapeType> result = new LorlaRel.RTL.Set<DRAROVEL_ShapeType>();
            foreach ( DRAROVEL_ShapeType st in shapeTypeMembers )
                if ( ( st & _value ) == st )
                    result.Include( st );
            return result;
        }

        #endregion

        #region DXF colours

        /// <summary>
        ///   DXF colour table: [AutoCAD colour index 0..255][0..2] = red, green, blue (the same
        ///   ACI palette as DWG_COLOR).
        /// </summary>
        public static readonly int[][] GIS_DXF_COLOR = dxfColorTable();

        private static int[][] dxfColorTable()
        {
            // built from its own copy of the palette: the initialisation order of static fields
            // that stand in different files of this class is not defined
            int[,] aci = dwgColorPalette();
            int[][] res = new int[256][];
            for ( int i = 0; i < 256; i++ )
                res[i] = new int[] { aci[i, 0], aci[i, 1], aci[i, 2] };
            return res;
        }

        #endregion
    }
}
