using System;
using System.IO;
using System.Text.RegularExpressions;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Layer paths that are not plain files: server paths (URLs) and SQL paths. A SQL path is
    ///   either a settings file whose lines are "NAME=value" parameters (optionally under a
    ///   "[section]" header) or the same text given in place of the path itself (an embedded SQL
    ///   path, as a project file stores it). Also the process-wide password cache and metadata
    ///   list of the layers.
    /// </summary>
    public static partial class __Global
    {
        #region constants

        /// <summary>
        ///   Path that stands for "no file": kept as it is instead of being resolved against a
        ///   folder (DRAROVEL_Ini.GetAbsolutePath).
        /// </summary>
        public const string NULL_FILEPATH = "nul";

        /// <summary>
        ///   Value of a textual setting that only separates groups of settings; it is read as it
        ///   is, without code page translation.
        /// </summary>
        public const string PARAM_SEPARATOR = "-";

        /// <summary>
        ///   Name of the entry of a language section that gives the code page of its texts (a
        ///   section without it holds Unicode texts).
        /// </summary>
        public const string GIS_LOCALIZED_NOT_UNICODE = "NOT_UNICODE";

        #endregion

        #region SQL paths

        /// <summary>
        ///   True if _path is an embedded SQL path: the parameter text itself (several lines, or
        ///   a text that begins with a "[section]" header) rather than the name of a file.
        /// </summary>
        public static bool IsEmbeddedSQLPath( string _path )
        {
            if ( IsStringEmpty( _path ) )
                return false;
            if ( ( _path.IndexOf( '\n' ) >= 0 ) || ( _path.IndexOf( '\r' ) >= 0 ) )
                return true;
            return _path.TrimStart().StartsWith( "[" );
        }

        /// <summary>
        ///   True if _path names something a layer can be opened from: an existing file or
        ///   folder, a server path (URL) or an embedded SQL path.
        /// </summary>
        public static bool IsFileOrServerPath( string _path )
        {
            if ( IsStringEmpty( _path ) )
                return false;
            if ( IsServerPath( _path ) || IsEmbeddedSQLPath( _path ) )
                return true;
            if ( SafeFileExists( _path ) )
                return true;
            try
            {
                return Directory.Exists( _path );
            }
            catch ( Exception )
            {
                return false;
            }
        }

        /// <summary>
        ///   Reads the "NAME=value" parameters of a SQL path into _list (which is cleared first):
        ///   from the text itself for an embedded path, from the file otherwise. Blank lines,
        ///   comments (';') and section headers are skipped; names and values are trimmed. A path
        ///   that is neither gives an empty list.
        /// </summary>
        public static void ReadSQLParamsFromPath( string _path, DRAROVEL_Strings _list )
        {
            _list.Clear();

            string text;
            if ( IsEmbeddedSQLPath( _path ) )
                text = _path;
            else if ( SafeFileExists( _path ) )
                text = File.ReadAllText( _path );
            else
                return;

            string[] lines = text.Split( new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None );
            foreach ( string line in lines )
            {
                string s = line.Trim();
                if ( ( s.Length == 0 ) || ( s[0] == ';' ) )
                    continue;
                if ( ( s[0] == '[' ) && ( s[s.Length - 1] == ']' ) )
                    continue;
                int eq = s.IndexOf( '=' );
                if ( eq <= 0 )
                    continue;
                _list.Add( s.Substring( 0, eq ).Trim() + "=" + s.Substring( eq + 1 ).Trim() );
            }
        }

        // Names of the parameters that hold a password.
        private static bool isPasswordName( string _name )
        {
            string n = _name.Trim().ToUpperInvariant();
            return ( n.IndexOf( "PASSWORD", StringComparison.Ordinal ) >= 0 ) || ( n == "PWD" );
        }

        private const string hiddenPassword = "*****";

        // "password=..." and "pwd=..." items of a connection string.
        private static readonly Regex passwordItem =
            new Regex( @"\b(password|pwd)(\s*=\s*)[^;""]*", RegexOptions.IgnoreCase );

        // Credentials of a URL: scheme://user:password@host.
        private static readonly Regex urlPassword =
            new Regex( @"(://[^:/@\s]*:)[^@/\s]*@" );

        /// <summary>
        ///   _path as it may be shown in a message: every password it holds (a password
        ///   parameter of a SQL path, a password item of a connection string, the password of a
        ///   URL) is replaced by asterisks.
        /// </summary>
        public static string GetSafeSQLPath( string _path )
        {
            if ( IsStringEmpty( _path ) )
                return _path;

            if ( IsServerPath( _path ) )
                return urlPassword.Replace( _path, "$1" + hiddenPassword + "@" );

            if ( !IsEmbeddedSQLPath( _path ) )
                return _path;

            string[] lines = _path.Split( new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None );
            for ( int i = 0; i < lines.Length; i++ )
            {
                int eq = lines[i].IndexOf( '=' );
                if ( ( eq > 0 ) && isPasswordName( lines[i].Substring( 0, eq ) ) )
                    lines[i] = lines[i].Substring( 0, eq + 1 ) + hiddenPassword;
                else
                    lines[i] = passwordItem.Replace( lines[i], "$1$2" + hiddenPassword );
            }
            return string.Join( CRLF, lines );
        }

        /// <summary>
        ///   Name of the server that _path points to: the host of a URL. A path that does not
        ///   point to a server is returned as it is.
        /// </summary>
        public static string GetServerName( string _path )
        {
            if ( !IsServerPath( _path ) )
                return _path;
            Uri uri;
            if ( Uri.TryCreate( _path.Trim(), UriKind.Absolute, out uri ) && !IsStringEmpty( uri.Host ) )
                return uri.Host;
            return _path;
        }

        #endregion

        #region shared lists

        private static DRAROVEL_PasswordList passwordList;
        private static DRAROVEL_StringList   metadata;
        private static readonly object       sharedListsLock = new object();

        /// <summary>
        ///   Passwords given for the layers of this process (by layer name and token), so that
        ///   the user is asked once for each.
        /// </summary>
        public static DRAROVEL_PasswordList GisPasswordList()
        {
            lock ( sharedListsLock )
            {
                if ( passwordList == null )
                    passwordList = new DRAROVEL_PasswordList();
                return passwordList;
            }
        }

        /// <summary>
        ///   Process-wide "NAME=value" settings read by the layers and the viewer (for example
        ///   fakeopen=true adds inactive layers without opening them); empty until the
        ///   application sets values.
        /// </summary>
        public static DRAROVEL_StringList GisMetadata()
        {
            lock ( sharedListsLock )
            {
                if ( metadata == null )
                    metadata = new DRAROVEL_StringList();
                return metadata;
            }
        }

        #endregion
    }
}
