using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Answers the value of a template token (for example a password that a connection text
    ///   leaves out).
    /// </summary>
    /// <param name="_token">token found in the template</param>
    /// <returns>text that replaces the token</returns>
    public delegate string TTemplateProducerCallBack( string _token );

    /// <summary>
    ///   Helpers of the SQL layers: the settings of each SQL dialect, the names of the SQL
    ///   parameters, the macros of attribute queries, the template producer of commands and
    ///   connection texts, and the working folder used while a database is connected.
    /// </summary>
    public static partial class __Global
    {
        #region SQL parameter names and dialects

        /// <summary>Line break of a parameter text (a SQL path holds one "NAME=value" a line).</summary>
        public const string GIS_INI_CRLF = "\r\n";

        /// <summary>SQL parameter naming the SQL dialect of the database (a GetSQLDialect name).</summary>
        public const string GIS_INI_DIALECT = "Dialect";

        /// <summary>SQL parameter naming the database (a file, a data source or a catalog).</summary>
        public const string GIS_INI_DATABASE = "Database";

        /// <summary>SQL parameter naming the table (layer) to be opened.</summary>
        public const string GIS_INI_LAYERSQL_LAYER = "Layer";

        /// <summary>
        ///   Layer configuration parameter that holds the field rules of a SQL layer as XML (a
        ///   "rules" element of "rule" elements).
        /// </summary>
        public const string GIS_INI_FIELDRULES = "FieldRules";

        /// <summary>
        ///   SQL parameter giving the geometry column a GeoMedia layer must use (instead of the
        ///   one its metadata names).
        /// </summary>
        public const string GIS_CONFIG_KEY_SQLFORCEDGEOMETRY = "ForcedGeometry";

        /// <summary>
        ///   SQL parameter giving the version of the GeoMedia warehouse of a Jet database (see
        ///   GIS_NEW_VERSION).
        /// </summary>
        public const string GIS_INI_RDB_DIALECT = "RDBDialect";

        /// <summary>
        ///   Value of the GIS_INI_RDB_DIALECT parameter which names the (old) Jet warehouse
        ///   variant; a GeoMedia Jet layer compares the parameter with it.
        /// </summary>
        public const string GIS_NEW_VERSION = "GEOMEDIA";

        /// <summary>
        ///   Registry key (under HKEY_LOCAL_MACHINE or HKEY_CURRENT_USER) of an ODBC data source;
        ///   %s is the name of the data source.
        /// </summary>
        public const string GIS_REGISTRY_ACCESS = "SOFTWARE\\ODBC\\ODBC.INI\\%s";

        /// <summary>Value of an ODBC data source key holding the database file.</summary>
        public const string GIS_REGISTRY_DBQ = "DBQ";

        /// <summary>
        ///   Position, in the Database parameter split at ';', of the database file of a Jet
        ///   layer.
        /// </summary>
        public static int Param1()
        {
            return 0;
        }

        /// <summary>
        ///   Position, in the Database parameter split at ';', of the ODBC data source name of a
        ///   Jet layer (used when no file is given).
        /// </summary>
        public static int Param2()
        {
            return 2;
        }

        /// <summary>Name of the Microsoft SQL Server dialect.</summary>
        public const string GIS_SQL_DIALECT_MSSQL = "MSSQL";

        /// <summary>Name of the Microsoft Jet (Access) dialect.</summary>
        public const string GIS_SQL_DIALECT_JET = "JET";

        /// <summary>Name of the PostgreSQL dialect.</summary>
        public const string GIS_SQL_DIALECT_POSTGRESQL = "POSTGRE";

        /// <summary>Name of the Oracle dialect.</summary>
        public const string GIS_SQL_DIALECT_ORACLE = "ORA";

        /// <summary>Name of the SQLite dialect.</summary>
        public const string GIS_SQL_DIALECT_SQLITE = "SQLITE";

        // Settings of each dialect, one "NAME=value" a line:
        //   Dialect          name the database object keeps as its CurrentSQLDialect
        //   Vendor           name of the database system, for messages
        //   EngineOptions    bits of the database object: 1 transactions around updates,
        //                    2 requery after an update, 4 transactions around structure changes,
        //                    8 server side cursors, 16 one transaction around a whole save
        //   NamingConvention longest identifier (table, column, parameter) the database accepts
        //   CONCATENATE, UPPER, LOWER, LENGTH
        //                    the text operator and functions written by the query macros
        //                    <#CONCATENATE#>, <#UPPER#>, <#LOWER#>, <#LENGTH#>
        //   LONGTEXT         column type of a text of any length
        private static readonly string[][] sqlDialects =
        {
            new[] { GIS_SQL_DIALECT_POSTGRESQL, "PostgreSQL"          , "21", "63" , "||", "UPPER", "LOWER", "LENGTH"      , "TEXT" },
            new[] { GIS_SQL_DIALECT_ORACLE    , "Oracle"              , "17", "30" , "||", "UPPER", "LOWER", "LENGTH"      , "CLOB" },
            new[] { GIS_SQL_DIALECT_MSSQL     , "Microsoft SQL Server", "21", "128", "+" , "UPPER", "LOWER", "LEN"         , "NVARCHAR(MAX)" },
            new[] { GIS_SQL_DIALECT_JET       , "Microsoft Jet"       , "17", "64" , "&" , "UCASE", "LCASE", "LEN"         , "MEMO" },
            new[] { "MYSQL"                   , "MySQL"               , "17", "64" , "||", "UPPER", "LOWER", "CHAR_LENGTH" , "LONGTEXT" },
            new[] { "DB2"                     , "IBM DB2"             , "21", "128", "||", "UPPER", "LOWER", "LENGTH"      , "CLOB" },
            new[] { "ADO"                     , "Firebird/InterBase"  , "21", "31" , "||", "UPPER", "LOWER", "CHAR_LENGTH" , "BLOB SUB_TYPE TEXT" },
            new[] { "IFMX"                    , "Informix"            , "17", "128", "||", "UPPER", "LOWER", "LENGTH"      , "TEXT" },
            new[] { GIS_SQL_DIALECT_SQLITE    , "SQLite"              , "21", "255", "||", "UPPER", "LOWER", "LENGTH"      , "TEXT" },
            new[] { "SYBASE"                  , "SAP Sybase"          , "17", "128", "+" , "UPPER", "LOWER", "LEN"         , "TEXT" },
        };

        /// <summary>
        ///   Settings of a SQL dialect as "NAME=value" lines (see the table above): the text a
        ///   SQL layer puts into its dialect list, which the database object reads in
        ///   sqlInitialize and the query macros expand with. The name is compared without regard
        ///   to case; an unknown name gives only the line "Dialect=name", an empty name an empty
        ///   text.
        /// </summary>
        /// <param name="_name">dialect name (as kept by DRAROVEL_DbAbstract.CurrentSQLDialect)</param>
        public static string GetSQLDialect( string _name )
        {
            if ( IsStringEmpty( _name ) )
                return "";

            string name = _name.Trim().ToUpperInvariant();
            foreach ( string[] d in sqlDialects )
            {
                if ( d[0] != name )
                    continue;
                return "Dialect="          + d[0] + GIS_INI_CRLF +
                       "Vendor="           + d[1] + GIS_INI_CRLF +
                       "EngineOptions="    + d[2] + GIS_INI_CRLF +
                       "NamingConvention=" + d[3] + GIS_INI_CRLF +
                       "CONCATENATE="      + d[4] + GIS_INI_CRLF +
                       "UPPER="            + d[5] + GIS_INI_CRLF +
                       "LOWER="            + d[6] + GIS_INI_CRLF +
                       "LENGTH="           + d[7] + GIS_INI_CRLF +
                       "LONGTEXT="         + d[8];
            }
            return "Dialect=" + name;
        }

        /// <summary>SQL parameter naming the database access of a SQL path (see GetSQLParamFromPath).</summary>
        public const string GIS_INI_ENGINE = "Engine";

        // Database accesses a SQL path may name in its Engine parameter, with the numbers the
        // layers pass to DRAROVEL_DbAbstract.PreRecognize.
        private static readonly string[] sqlEngines = { "ADO", "", "", "ADONET", "OCI", "LIBPQ" };

        /// <summary>
        ///   Reads the SQL parameters of _path (a parameter file or the parameter text itself, see
        ///   ReadSQLParamsFromPath) and gives _value the value of the parameter _key ("" when the
        ///   path has no such parameter). The result tells the database access of the path, as
        ///   named by its Engine parameter: 1 ADO (OLE DB; also a path which names no engine, or a
        ///   parameter file which does not exist), 4 ADO.NET, 5 Oracle OCI, 6 libpq; 0 for an
        ///   empty path.
        /// </summary>
        public static int GetSQLParamFromPath( string _path, string _key, ref string _value )
        {
            _value = "";
            if ( IsStringEmpty( _path ) )
                return 0;

            DRAROVEL_StringList lst = new DRAROVEL_StringList();
            try
            {
                ReadSQLParamsFromPath( _path, lst );
                if ( !IsStringEmpty( _key ) )
                    _value = lst.get_Values( _key );

                string engine = lst.get_Values( GIS_INI_ENGINE ).Trim().ToUpperInvariant();
                for ( int i = 0; i < sqlEngines.Length; i++ )
                    if ( ( sqlEngines[i].Length > 0 ) && ( sqlEngines[i] == engine ) )
                        return i + 1;
                return 1;
            }
            finally
            {
                object obj = lst;
                FreeObject( ref obj );
            }
        }

        #endregion

        #region SQL text scanning

        // Calls _action for each part of _sql: _literal is true for a quoted part ('...' or
        // "..." or [...], quotes included), false for the text between them.
        private static void scanSQL( string _sql, Action<string, bool> _action )
        {
            int i = 0;
            int start = 0;
            while ( i < _sql.Length )
            {
                char c = _sql[i];
                char close = c == '\'' ? '\'' : c == '"' ? '"' : c == '[' ? ']' : '\0';
                if ( close == '\0' )
                {
                    i++;
                    continue;
                }
                if ( i > start )
                    _action( _sql.Substring( start, i - start ), false );
                int j = i + 1;
                while ( j < _sql.Length )
                {
                    if ( _sql[j] == close )
                    {
                        // a doubled quote stands for the quote itself
                        if ( ( close != ']' ) && ( j + 1 < _sql.Length ) && ( _sql[j + 1] == close ) )
                        {
                            j += 2;
                            continue;
                        }
                        break;
                    }
                    j++;
                }
                j = Math.Min( j + 1, _sql.Length );
                _action( _sql.Substring( i, j - i ), true );
                i = j;
                start = j;
            }
            if ( start < _sql.Length )
                _action( _sql.Substring( start ), false );
        }

        private static bool isSQLWordChar( char _c )
        {
            return char.IsLetterOrDigit( _c ) || ( _c == '_' );
        }

        // True if _token is a plain word (letters, digits, underscore).
        private static bool isSQLWord( string _token )
        {
            if ( IsStringEmpty( _token ) )
                return false;
            foreach ( char c in _token )
                if ( !isSQLWordChar( c ) )
                    return false;
            return true;
        }

        // Replaces in _text (a part outside quotes) every whole word equal to _token (without
        // regard to case) by _value.
        private static string replaceWord( string _text, string _token, string _value )
        {
            StringBuilder sb = new StringBuilder( _text.Length );
            int i = 0;
            while ( i < _text.Length )
            {
                if ( !isSQLWordChar( _text[i] ) )
                {
                    sb.Append( _text[i] );
                    i++;
                    continue;
                }
                int j = i;
                while ( ( j < _text.Length ) && isSQLWordChar( _text[j] ) )
                    j++;
                string word = _text.Substring( i, j - i );
                // a word that follows a dot is a column of another table and stays as it is
                bool qualified = ( i > 0 ) && ( _text[i - 1] == '.' );
                if ( !qualified && string.Equals( word, _token, StringComparison.OrdinalIgnoreCase ) )
                    sb.Append( _value );
                else
                    sb.Append( word );
                i = j;
            }
            return sb.ToString();
        }

        /// <summary>
        ///   _sql with every occurrence of the word _token outside quoted texts (and not
        ///   qualified by a table name) replaced by _value; the word is compared without regard
        ///   to case. An empty token leaves the text as it is. Used to turn the field names of an
        ///   attribute query into the columns of the SQL command (for example GEOUID into the
        ///   qualified uid column).
        /// </summary>
        public static string ReplaceSQLToken( string _sql, string _token, string _value )
        {
            if ( IsStringEmpty( _sql ) || IsStringEmpty( _token ) )
                return _sql ?? "";

            StringBuilder sb = new StringBuilder( _sql.Length );
            scanSQL( _sql, ( part, literal ) =>
            {
                if ( literal || !isSQLWord( _token ) )
                    sb.Append( literal ? part : part.Replace( _token, _value ?? "" ) );
                else
                    sb.Append( replaceWord( part, _token, _value ?? "" ) );
            } );
            return sb.ToString();
        }

        /// <summary>
        ///   True if _sql (outside quoted texts) holds one of the tokens of the comma separated
        ///   list _tokens: a token made of letters, digits and underscores must stand as a whole
        ///   word (compared without regard to case), any other token (such as "@", "$" or a
        ///   macro opening) anywhere. A SQL layer tests this way whether an attribute query uses
        ///   something the server cannot evaluate, so that the query must be checked on the
        ///   client for each shape.
        /// </summary>
        public static bool TestSQLTokens( string _sql, string _tokens )
        {
            if ( IsStringEmpty( _sql ) || IsStringEmpty( _tokens ) )
                return false;

            List<string> tokens = new List<string>();
            foreach ( string t in _tokens.Split( ',' ) )
                if ( !IsStringEmpty( t.Trim() ) )
                    tokens.Add( t.Trim() );
            if ( tokens.Count == 0 )
                return false;

            bool found = false;
            scanSQL( _sql, ( part, literal ) =>
            {
                if ( found || literal )
                    return;
                foreach ( string t in tokens )
                {
                    if ( isSQLWord( t ) )
                    {
                        if ( replaceWord( part, t, "\u0001" ).IndexOf( '\u0001' ) >= 0 )
                            found = true;
                    }
                    else if ( part.IndexOf( t, StringComparison.OrdinalIgnoreCase ) >= 0 )
                        found = true;
                    if ( found )
                        return;
                }
            } );
            return found;
        }

        /// <summary>Opening of a macro of a SQL text or template: &lt;#NAME#&gt;.</summary>
        public const string SQL_MACRO_BEGIN = "<#";

        /// <summary>Closing of a macro of a SQL text or template.</summary>
        public const string SQL_MACRO_END = "#>";

        /// <summary>
        ///   Attribute query _sql with its macros &lt;#NAME#&gt; (outside quoted texts) replaced
        ///   by the values the dialect list _dialect gives to NAME (for example
        ///   &lt;#CONCATENATE#&gt; by "||" on PostgreSQL); a macro the dialect does not know stays
        ///   as it is, so TestSQLTokens can find it.
        /// </summary>
        public static string ExpandSQLMacros( string _sql, DRAROVEL_Strings _dialect )
        {
            if ( IsStringEmpty( _sql ) )
                return _sql ?? "";
            if ( _dialect == null )
                return _sql;

            StringBuilder sb = new StringBuilder( _sql.Length );
            scanSQL( _sql, ( part, literal ) =>
            {
                if ( literal )
                    sb.Append( part );
                else
                    sb.Append( expandMacros( part, _dialect, null, false ) );
            } );
            return sb.ToString();
        }

        // Replaces the macros <#NAME#> of _text: by the value of NAME in _list (if the list has
        // NAME), else by the answer of _callback (if any), else the macro is removed (_strip) or
        // kept.
        private static string expandMacros( string _text, DRAROVEL_Strings _list,
                                            TTemplateProducerCallBack _callback, bool _strip )
        {
            StringBuilder sb = new StringBuilder( _text.Length );
            int pos = 0;
            while ( pos < _text.Length )
            {
                int b = _text.IndexOf( SQL_MACRO_BEGIN, pos, StringComparison.Ordinal );
                if ( b < 0 )
                    break;
                int e = _text.IndexOf( SQL_MACRO_END, b + SQL_MACRO_BEGIN.Length, StringComparison.Ordinal );
                if ( e < 0 )
                    break;
                sb.Append( _text, pos, b - pos );
                string name = _text.Substring( b + SQL_MACRO_BEGIN.Length, e - b - SQL_MACRO_BEGIN.Length ).Trim();
                string value;
                if ( ( _list != null ) && ( _list.IndexOfName( name ) >= 0 ) )
                    value = _list.get_Values( name );
                else if ( _callback != null )
                    value = _callback( name );
                else if ( _strip )
                    value = "";
                else
                    value = _text.Substring( b, e + SQL_MACRO_END.Length - b );
                sb.Append( value );
                pos = e + SQL_MACRO_END.Length;
            }
            sb.Append( _text, pos, _text.Length - pos );
            return sb.ToString();
        }

        #endregion

        #region template producer

        private static bool isTrueParam( string _value )
        {
            if ( IsStringEmpty( _value ) )
                return false;
            switch ( _value.Trim().ToUpperInvariant() )
            {
                case "1":
                case "T":
                case "Y":
                case "TRUE":
                case "YES":
                case "ON":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        ///   Produces a text (a command or connection text) from the template _template:
        ///   <list type="bullet">
        ///     <item>{$SET NAME=[value]} sets the template variable NAME and gives no text;</item>
        ///     <item>{$IF NAME} ... {$ELSE NAME2} ... {$ELSE} ... {$ENDIF} keeps the part of the
        ///       first variable which holds a true value (1, T, Y, TRUE, YES, ON), or the part
        ///       after the plain {$ELSE}; such blocks may be nested;</item>
        ///     <item>&lt;#NAME#&gt; gives the value of the variable NAME; a name that is not a
        ///       variable is passed to _callback, whose answer is used (so a password missing from
        ///       a connection text is asked for); without a callback the macro is removed when
        ///       _strip is true and kept as written otherwise;</item>
        ///     <item>$NAME gives the value of the variable NAME when there is such a variable,
        ///       and stays as written otherwise.</item>
        ///   </list>
        ///   The variables are the "NAME=value" items of _list (which is not changed) and those
        ///   set by the template itself; names are compared without regard to case.
        /// </summary>
        /// <param name="_template">template text</param>
        /// <param name="_list">variables; null for none</param>
        /// <param name="_callback">answers the macros which are not variables; may be null</param>
        /// <param name="_strip">remove unanswered macros instead of keeping them</param>
        public static string TemplateProducer( string _template, DRAROVEL_Strings _list,
                                               TTemplateProducerCallBack _callback, bool _strip )
        {
            if ( IsStringEmpty( _template ) )
                return _template ?? "";

            DRAROVEL_StringList vars = new DRAROVEL_StringList();
            try
            {
                if ( _list != null )
                    vars.AddStrings( _list );

                StringBuilder sb = new StringBuilder( _template.Length );
                // state of each open {$IF}: the part now read is kept, some part was kept
                Stack<bool[]> blocks = new Stack<bool[]>();
                Func<bool> active = () =>
                {
                    foreach ( bool[] blk in blocks )
                        if ( !blk[0] )
                            return false;
                    return true;
                };

                int pos = 0;
                while ( pos < _template.Length )
                {
                    int b = _template.IndexOf( "{$", pos, StringComparison.Ordinal );
                    int e = b < 0 ? -1 : findDirectiveEnd( _template, b );
                    string text = ( e < 0 ) ? _template.Substring( pos ) : _template.Substring( pos, b - pos );
                    if ( active() )
                        sb.Append( expandVariables( expandMacros( text, vars, _callback, _strip ), vars ) );
                    if ( e < 0 )
                        break;

                    string dir = _template.Substring( b + 2, e - b - 2 ).Trim();
                    string word = dir;
                    string arg = "";
                    int sp = dir.IndexOfAny( new[] { ' ', '\t' } );
                    if ( sp > 0 )
                    {
                        word = dir.Substring( 0, sp );
                        arg = dir.Substring( sp + 1 ).Trim();
                    }

                    switch ( word.ToUpperInvariant() )
                    {
                        case "SET":
                            if ( active() )
                            {
                                int eq = arg.IndexOf( '=' );
                                if ( eq > 0 )
                                {
                                    string value = arg.Substring( eq + 1 ).Trim();
                                    if ( ( value.Length >= 2 ) && ( value[0] == '[' ) && ( value[value.Length - 1] == ']' ) )
                                        value = value.Substring( 1, value.Length - 2 );
                                    vars.set_Values( arg.Substring( 0, eq ).Trim(),
                                                     expandVariables( expandMacros( value, vars, _callback, _strip ), vars ) );
                                }
                            }
                            break;
                        case "IF":
                            {
                                bool cond = isTrueParam( vars.get_Values( arg ) );
                                blocks.Push( new[] { cond, cond } );
                            }
                            break;
                        case "ELSE":
                            if ( blocks.Count > 0 )
                            {
                                bool[] blk = blocks.Peek();
                                if ( blk[1] )
                                    blk[0] = false;
                                else
                                {
                                    blk[0] = IsStringEmpty( arg ) || isTrueParam( vars.get_Values( arg ) );
                                    blk[1] = blk[0];
                                }
                            }
                            break;
                        case "ENDIF":
                            if ( blocks.Count > 0 )
                                blocks.Pop();
                            break;
                        default:
                            // not a directive of the producer: kept as written
                            if ( active() )
                                sb.Append( _template, b, e + 1 - b );
                            break;
                    }
                    pos = e + 1;
                }
                return sb.ToString();
            }
            finally
            {
                object obj = vars;
                FreeObject( ref obj );
            }
        }

        // Position of the "}" closing the directive that opens at _start ("{$"), skipping
        // bracketed values; -1 if it is not closed.
        private static int findDirectiveEnd( string _text, int _start )
        {
            int depth = 0;
            for ( int i = _start + 2; i < _text.Length; i++ )
            {
                char c = _text[i];
                if ( c == '[' )
                    depth++;
                else if ( ( c == ']' ) && ( depth > 0 ) )
                    depth--;
                else if ( ( c == '}' ) && ( depth == 0 ) )
                    return i;
            }
            return -1;
        }

        // Replaces $NAME by the value of the variable NAME where the variable exists.
        private static string expandVariables( string _text, DRAROVEL_Strings _vars )
        {
            if ( ( _text.IndexOf( '$' ) < 0 ) || ( _vars == null ) || ( _vars.Count == 0 ) )
                return _text;

            StringBuilder sb = new StringBuilder( _text.Length );
            int i = 0;
            while ( i < _text.Length )
            {
                char c = _text[i];
                if ( ( c != '$' ) || ( i + 1 >= _text.Length ) ||
                     !( char.IsLetter( _text[i + 1] ) || ( _text[i + 1] == '_' ) ) )
                {
                    sb.Append( c );
                    i++;
                    continue;
                }
                int j = i + 1;
                while ( ( j < _text.Length ) && isSQLWordChar( _text[j] ) )
                    j++;
                string name = _text.Substring( i + 1, j - i - 1 );
                if ( _vars.IndexOfName( name ) >= 0 )
                    sb.Append( _vars.get_Values( name ) );
                else
                    sb.Append( _text, i, j - i );
                i = j;
            }
            return sb.ToString();
        }

        #endregion

        #region working folder

        /// <summary>
        ///   Makes the folder of _path (the folder itself, or the folder of a file) the working
        ///   folder, so that the relative file names of a connection resolve there, and returns
        ///   the working folder before the change. A path without an existing folder (an
        ///   embedded SQL path, a server name, an empty path) changes nothing and gives "".
        /// </summary>
        public static string ChangeDir( string _path )
        {
            if ( IsStringEmpty( _path ) || IsEmbeddedSQLPath( _path ) )
                return "";

            string dir;
            try
            {
                if ( Directory.Exists( _path ) )
                    dir = _path;
                else
                    dir = Path.GetDirectoryName( Path.GetFullPath( _path ) );
            }
            catch ( Exception )
            {
                return "";
            }
            if ( IsStringEmpty( dir ) || !Directory.Exists( dir ) )
                return "";

            string old = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory( dir );
            return old;
        }

        /// <summary>
        ///   Restores the working folder returned by ChangeDir (nothing for "").
        /// </summary>
        public static void RestoreDir( string _dir )
        {
            if ( IsStringEmpty( _dir ) || !Directory.Exists( _dir ) )
                return;
            Directory.SetCurrentDirectory( _dir );
        }

        #endregion

        #region field rules

        /// <summary>
        ///   Attaches to the fields of _layer the field rules held by the XML text _xml: a "rules"
        ///   element of "rule" elements, or an element holding such "rules" elements (the form
        ///   the field rules are stored in).
        /// </summary>
        public static void ReadFieldRulesXml( DRAROVEL_LayerVector _layer, string _xml )
        {
            if ( ( _layer == null ) || IsStringEmpty( _xml ) )
                return;

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml( _xml );
            if ( doc.DocumentElement == null )
                return;

            LorlaRel.RTL.IXMLNode root = new LorlaRel.RTL.IXMLNode( doc.DocumentElement );
            if ( root.NodeName == "rules" )
                ToXml__DRAROVEL_LayerVector_DRAROVEL_FieldRules( root, _layer );
            else
                ToXml__DRAROVEL_LayerVector_DRAROVEL_FieldRules_1( root, _layer );
        }

        #endregion

        #region hidden texts

        /// <summary>
        ///   Hidden text number _id (one more form of the hidden-text getter).
        /// </summary>
        public static string GetString( int _id )
        {
            return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( _id );
        }

        #endregion
    }
}
