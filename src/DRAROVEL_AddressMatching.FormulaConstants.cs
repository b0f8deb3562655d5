namespace LorlaRel.NDK
{
    internal partial class DRAROVEL_AddressMatching : DRAROVEL_ObjectDisposable
    {
        // Layout of the formulas text (an ini text):
        //   [FORMULAS]            one key per formula, e.g. F1=<number> <street> <type>
        //   [type]                one section per field format:
        //   FORMAT=ST|AVE|RD        the regular expression of the field (here a list of values)
        //   AVENUE=AVE              synonyms of listed values (only for value lists)

        /// <summary>Section listing the formulas.</summary>
        private const string FORMULAS_SECTION = "FORMULAS";

        /// <summary>Value of a formula key without a value.</summary>
        private const string FORMULA_DEF_VALUE = "";

        /// <summary>Key of the regular expression in a format section.</summary>
        private const string FORMATS_SECTION = "FORMAT";

        /// <summary>Expression of a format whose section cannot be read: any text.</summary>
        private const string FORMAT_DEF_EXPR = ".+";

        /// <summary>Expressions made only of values separated by '|' (no other regex syntax).</summary>
        private const string FORMAT_IS_REGEX = @"^[^\\\[\]\(\)\{\}\.\*\+\?\^\$]+$";

        /// <summary>Splits a value list into values.</summary>
        private const string FORMAT_SPLIT_CHAR = @"\|";

        /// <summary>Start of the pattern of a formula.</summary>
        private const string BLOCK_START = "^";

        /// <summary>End of the pattern of a formula.</summary>
        private const string BLOCK_END = "$";

        /// <summary>Opens the group of a field.</summary>
        private const string BLOCK_CHAR_START = "(";

        /// <summary>Closes the group of a field.</summary>
        private const string BLOCK_CHAR_END = ")";

        /// <summary>
        ///   Between two fields written without text between them; also joins the values of a
        ///   field found through synonyms (read as an OR list by DRAROVEL_Geocoding).
        /// </summary>
        private const string PATTERN_SEPARATOR = ",";

        /// <summary>White space between text and a field (the address text is reduced to single blanks).</summary>
        private const string PATTERN_CHARACTER_SEPARATOR = " ";

        /// <summary>White space after text.</summary>
        private const string PATTERN_LAST_CHARACTER_SEPARATOR = " ";

        /// <summary>
        ///   Separates a format name from its value in the match results (name=value lines read
        ///   by DRAROVEL_Geocoding).
        /// </summary>
        private const string PATTERN_FIRST_CHARACTER_SEPARATOR = "=";

        /// <summary>No-break space, taken as white space in the address text.</summary>
        private const string LEADING_SPACE = "\u00A0";

        /// <summary>Tabulator, taken as white space in the address text.</summary>
        private const string TAB_SPACE = "\t";

        /// <summary>Line break, taken as white space in the address text.</summary>
        private const string LINE_BREAK = "\n";
    }
}
