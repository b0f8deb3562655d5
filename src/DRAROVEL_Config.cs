namespace LorlaRel.NDK
{
    /// <summary>
    ///   Texts of the parameter values stored in textual settings (ini and project files): the
    ///   names that __Global.ParamXxx read and __Global.ConstructParamXxx write. The texts are the
    ///   ones the documentation of those routines lists; the comparison is case-insensitive.
    /// </summary>
    public static partial class DRAROVEL_Config
    {
        /// <summary>Marker of a value that keeps the default.</summary>
        public const string ParamDefault = "#default";

        /// <summary>Logical values: True/False, 1/0 and Yes/No.</summary>
        public const string ParamBooleanTrue      = "True";
        /// <summary>See ParamBooleanTrue.</summary>
        public const string ParamBooleanFalse     = "False";
        /// <summary>See ParamBooleanTrue.</summary>
        public const string ParamBooleanTrue2     = "1";
        /// <summary>See ParamBooleanTrue.</summary>
        public const string ParamBooleanFalse2    = "0";
        /// <summary>See ParamBooleanTrue.</summary>
        public const string ParamBooleanTrueBis   = "Yes";
        /// <summary>See ParamBooleanTrue.</summary>
        public const string ParamBooleanFalseBis  = "No";

        /// <summary>Multi-user modes.</summary>
        public const string ParamMultiUserSingle  = "SingleUser";
        /// <summary>See ParamMultiUserSingle.</summary>
        public const string ParamMultiUserMulti   = "MultiUser";

        /// <summary>Chart styles.</summary>
        public const string ParamChartPie         = "Pie";
        /// <summary>See ParamChartPie.</summary>
        public const string ParamChartBar         = "Bar";

        /// <summary>Dormant modes.</summary>
        public const string ParamDormantOff        = "Off";
        /// <summary>See ParamDormantOff.</summary>
        public const string ParamDormantStandard   = "Standard";
        /// <summary>See ParamDormantOff.</summary>
        public const string ParamDormantAggressive = "Aggressive";

        /// <summary>Label alignments.</summary>
        public const string ParamAlignmentSingle       = "Single";
        /// <summary>See ParamAlignmentSingle.</summary>
        public const string ParamAlignmentLeftJustify  = "LeftJustify";
        /// <summary>See ParamAlignmentSingle.</summary>
        public const string ParamAlignmentCenter       = "Center";
        /// <summary>See ParamAlignmentSingle.</summary>
        public const string ParamAlignmentRightJustify = "RightJustify";
        /// <summary>See ParamAlignmentSingle.</summary>
        public const string ParamAlignmentFollow       = "Follow";

        /// <summary>Named colours.</summary>
        public const string ParamColorYellow    = "Yellow";
        /// <summary>See ParamColorYellow.</summary>
        public const string ParamColorGray      = "Gray";
        /// <summary>See ParamColorYellow.</summary>
        public const string ParamColorDarkGray  = "DarkGray";
        /// <summary>See ParamColorYellow.</summary>
        public const string ParamColorWhite     = "White";
        /// <summary>See ParamColorYellow.</summary>
        public const string ParamColorBlack     = "Black";
        /// <summary>See ParamColorYellow.</summary>
        public const string ParamColorGreen     = "Green";
        /// <summary>See ParamColorYellow.</summary>
        public const string ParamColorDarkGreen = "DarkGreen";
        /// <summary>See ParamColorYellow.</summary>
        public const string ParamColorOlive     = "Olive";
        /// <summary>See ParamColorYellow.</summary>
        public const string ParamColorRed       = "Red";
        /// <summary>See ParamColorYellow.</summary>
        public const string ParamColorLime      = "Lime";
        /// <summary>See ParamColorYellow.</summary>
        public const string ParamColorPink      = "Pink";
        /// <summary>See ParamColorYellow.</summary>
        public const string ParamColorBlue      = "Blue";
        /// <summary>See ParamColorYellow.</summary>
        public const string ParamColorDarkBlue  = "DarkBlue";
        /// <summary>See ParamColorYellow.</summary>
        public const string ParamColorTeal      = "Teal";
        /// <summary>See ParamColorYellow.</summary>
        public const string ParamColorPurple    = "Purple";
        /// <summary>See ParamColorYellow.</summary>
        public const string ParamColorAqua      = "Aqua";
        /// <summary>The colour given by the SDK (the renderer), __Global.GIS_RENDER_COLOR.</summary>
        public const string ParamColorDLG       = "DLG";

        /// <summary>
        ///   Storage of a new table whose key column the database numbers itself (a serial
        ///   key), handed to DRAROVEL_DbAbstract.sqlBuild and written into the layer's settings.
        /// </summary>
        public const string SQL_Serial    = "SERIAL";
        /// <summary>Same as SQL_Serial with a 64-bit key (PostgreSQL BIGSERIAL).</summary>
        public const string SQL_BigSerial = "BIGSERIAL";

        // Storage kinds that a SQL path names (compared without regard to case by
        // DRAROVEL_DbAbstract.PreRecognize): the layer classes recognise their paths by them.

        /// <summary>Storage of a database reached through OLE DB.</summary>
        public const string SQL_OleDbPrefix         = "OLEDB";
        /// <summary>Storage of an Oracle database reached through OLE DB.</summary>
        public const string SQL_OleDbOracle         = "OLEDB_ORACLE";
        /// <summary>Storage of a file database (Access and the like) reached through OLE DB.</summary>
        public const string SQL_OleDbFileTypePrefix = "OLEDB_FILE";
        /// <summary>Storage of a Microsoft SQL Server database.</summary>
        public const string SQL_MsSqlPrefix         = "MSSQL";
        /// <summary>Storage of an Oracle database.</summary>
        public const string SQL_OraPrefix           = "ORACLE";
        /// <summary>Storage of a buffer file (a local file that holds the layer's tables).</summary>
        public const string SQL_BufferFilePrefix    = "BUFFERFILE";
        /// <summary>Storage of a PostgreSQL / PostGIS database.</summary>
        public const string SQL_PgPrefix            = "POSTGIS";

        // Names of the built-in symbols: SYMBOL_PREFIX_INTERNAL + SYMBOL_SEP + name + number.
        // The name carries the extension of the symbol's format and ends with '?', so that the
        // number becomes a parameter: DRAROVEL_SymbolList.Prepare then reads each built-in
        // symbol from the stream it is given, and caches each number separately.

        /// <summary>Prefix of the names of the built-in symbols.</summary>
        public const string SYMBOL_PREFIX_INTERNAL    = "#internal";
        /// <summary>Separator between the prefix and the name of a built-in symbol.</summary>
        public const string SYMBOL_SEP                = ":";
        /// <summary>Name of the built-in north arrows (SVG pictures) of the north arrow control.</summary>
        public const string SYMBOL_VIEWER_NORTH_ARROW = "NorthArrow.svg?";

        /// <summary>
        ///   Format of any other colour: its total OLE (TColor) value, which ParamColor reads
        ///   back as such.
        /// </summary>
        public const string ParamColorCustom    = "%d";
    }
}
