/*
 * Turns address formulas held as INI text into regular expressions and matches free-form address
 * strings against them, splitting each hit into named field values. Assigning FormulasString loads
 * the text into the in-memory INI, frees the earlier parse and runs ReadFormulas. ReadFormulas
 * hands each formula to AddFormula, which builds one pattern from literal text and <name> fields.
 * For each field name, AddFormula creates or reuses a T_AddrFormat, reading its expression and
 * synonym lines from the section of that name through InitSynonyms. Match normalizes the input
 * with txtStartAdj, resets field values and tries each formula through FindFormatFiends,
 * collecting a name/value list for each hit. Formats are shared by fields and formulas and owned
 * only by the formats list, so destruction frees formulas, with their fields, apart from formats.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{

    /// <summary>
    ///  Class for for looking up the list of address formulas, extract symbols
    ///  and found, if possible, which address is best matched.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal partial class DRAROVEL_AddressMatching : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// In-memory INI holding the formulas text: the formulas section lists one formula per key,
        /// and a section named after each format holds its expression and synonym lines.
        /// </summary>
        private LorlaRel.RTL.TMemIniFile formulas;
        /// <summary>
        /// Parsed T_AddrFormula objects in section order; Match walks this list backwards.
        /// </summary>
        private DRAROVEL_List formulas_list;
        /// <summary>
        /// Formats shared by name across the fields of all formulas, and owned by this list alone.
        /// </summary>
        private DRAROVEL_List formats;

        /// <summary>
        /// Set formulas.
        /// </summary>
        protected void setFormulas( string _value )
        {
            // An empty value returns before anything is cleared, so assigning an empty string
            // keeps the formulas already loaded.
            if (__Global.IsStringEmpty(_value))
                return;

            try
            {

                // Parsing appends to formulas_list and formats, so the previous parse is freed
                // first; otherwise old and new formulas would both be matched.
                f_Clear();

                var t = new DRAROVEL_StringList();
                try
                {
                    t.Text = _value;
                    // SetStrings replaces the INI content, making the new text the source for
                    // ReadFormulas and for the format sections read in AddFormula.
                    formulas.SetStrings(t);
                    ReadFormulas();
                }
                finally
                {
                    // The temporary line list is freed whether or not parsing throws.
                    object o = t;
                    __Global.FreeObject(ref o);
                }
            }
            catch (EGIS_Exception) // just pass internal. exceotions; fe. EGIS_Panic
            {
                // A failed parse leaves no partial formulas or formats behind; internal exceptions
                // are rethrown unchanged.
                f_Clear();
                throw; // zero dupelicaiton of call stack
            }
            catch (System.Exception)
            {
                f_Clear();
                // Any other failure surfaces as a file-read error naming FormulasString, after the
                // lists have been emptied.
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD),
                                         "FormulasString", 0);
            }
        }

        /// <summary>
        /// Get formulas.
        /// </summary>
        protected string getFormulas()
        {
            // Rebuilds the text from the in-memory INI, not from the parsed formulas.
            var sl = new DRAROVEL_StringList();
            formulas.GetStrings(sl);
            return sl.Text;
        }
        #region Private

        /// <summary>
        /// Frees every parsed formula and format but keeps the list objects, so AddFormula can
        /// refill them; the INI content is left for the caller to replace.
        /// </summary>
        private void f_Clear()
        {
            #region clear formulas
            if (formulas_list != null)
            {
                for (int i = 0; i < formulas_list.Count; i++)
                    __Global.FreeObjectNotNil(formulas_list[i] as T_AddrFormula);
                formulas_list.Clear();
            }
            #endregion
            #region clear formats
            if (formats != null)
            {
                for (int i = 0; i < formats.Count; i++)
                    __Global.FreeObjectNotNil(formats[i] as T_AddrFormat);
                formats.Clear();
            }
            #endregion
        }

        private void ReadFormulas()
        {
            DRAROVEL_Strings format;

            format = new DRAROVEL_StringList();
            try
            {
                // Reads the key names of the formulas section; each key's value is one formula,
                // parsed in section order.
                formulas.ReadSection(FORMULAS_SECTION, format);
                for (int i = 0; i < format.Count; i++)
                {
                    // A key without a value gets FORMULA_DEF_VALUE; an empty formula is skipped by
                    // AddFormula.
                    AddFormula(formulas.ReadString(FORMULAS_SECTION, format[i],
                                                   FORMULA_DEF_VALUE));
                }
            }
            finally
            {
                object o = format;
                __Global.FreeObject(ref o);
            }
        }
    
        // Load the next formula
        private void AddFormula( string a )
        {
            // k is the scanner state: 0 collects literal text into s_type, 2 collects a field name
            // into s after '<', and 1 drops characters after a ':' inside brackets until '>'.
            int i, j, k;
            string s = null, s_remaining, s_type;
            DRAROVEL_Strings slines;
            T_AddrFormat format;
            T_AddrFormula f;
            T_AddrField field = null;

            if (__Global.IsStringEmpty(a))
                return;

            f = new T_AddrFormula();
            f.formula = a;
            k = 0;
            i = __Global.StringFirst();

            // While finalPattern still equals BLOCK_START, no field has been emitted, and the '<'
            // case treats the pending literal text as a prefix.
            f.finalPattern = BLOCK_START;
            s_type = "";
            // Example: "<Street> <Number>" yields BLOCK_START, the Street group,
            // PATTERN_CHARACTER_SEPARATOR for the single blank, the Number group, then BLOCK_END.
            while (i <= __Global.StringLast(f.formula))
            { 
                switch (f.formula[i])
                {
                    case '<':
                        // Text before the first field loses its leading blanks, the rest is
                        // appended, and trailing blanks become PATTERN_FIRST_CHARACTER_SEPARATOR.
                        if (f.finalPattern == BLOCK_START)
                        {
                            if (!__Global.IsStringEmpty(s_type))
                            {
                                s_type = LorlaRel.RTL.__Global.TrimLeft(s_type);
                                s_remaining = LorlaRel.RTL.__Global.TrimRight(s_type);
                                f.finalPattern = f.finalPattern + s_remaining;
                                if (s_remaining != s_type)
                                     f.finalPattern =
                                         f.finalPattern + PATTERN_FIRST_CHARACTER_SEPARATOR;
                            }
                        }
                        else
                        {
                            // Between two fields, leading blanks become
                            // PATTERN_CHARACTER_SEPARATOR and trailing blanks become
                            // PATTERN_LAST_CHARACTER_SEPARATOR; adjacent fields with no text
                            // between them are joined by PATTERN_SEPARATOR.
                            if (!__Global.IsStringEmpty(s_type))
                            {
                                s_remaining = LorlaRel.RTL.__Global.TrimLeft(s_type);
                                if (s_remaining != s_type)
                                    f.finalPattern =
                                        f.finalPattern + PATTERN_CHARACTER_SEPARATOR;
                                s_type = s_remaining;
                                s_remaining = LorlaRel.RTL.__Global.TrimRight(s_type);
                                f.finalPattern = f.finalPattern + s_remaining;
                                if (s_remaining != s_type)
                                    f.finalPattern =
                                        f.finalPattern + PATTERN_LAST_CHARACTER_SEPARATOR;
                            }
                            else
                                f.finalPattern = f.finalPattern +
                                                 PATTERN_SEPARATOR;
                        }
                        // Each '<' adds one field in formula order; FindFormatFiends maps capture
                        // group n+1 to field n, so field order must follow group order in
                        // finalPattern.
                        field = new T_AddrField();
                        f.fields.Add(field);

                        s = "";
                        // A new field name starts here. Without a ':' the whole text up to '>'
                        // becomes the format name, and text after a ':' inside the brackets is
                        // dropped.
                        k = 2;
                        i++;
                        break;
                    case '>':
                        // Names are compared exactly against formats from all formulas loaded so
                        // far, so fields with the same name share one T_AddrFormat with its
                        // expression and synonyms.
                        for (j = 0; j < formats.Count; j++)
                        {
                            if ((formats[j] as T_AddrFormat).name == s)
                            {
                                field.format = formats[j] as T_AddrFormat;
                                break;
                            }
                        }
                        // j equal to Count means no existing format had this name.
                        if (j == formats.Count)
                        {
                            format = new T_AddrFormat();
                            format.name = s;
                            formats.Add(format);
                            field.format = format;
                            #region create format

                            slines = new DRAROVEL_StringList();
                            // The format's own INI section, named after the field, supplies its
                            // name=value lines.
                            formulas.ReadSectionValues(format.name, slines);
                            if (slines.Count > 0)
                            {
                                try
                                {
                                    // The FORMATS_SECTION entry supplies the expression and is
                                    // removed, so only synonym lines reach InitSynonyms; if
                                    // reading or removing it throws, FORMAT_DEF_EXPR is used.
                                    format.expression =
                                        slines.get_Values(FORMATS_SECTION);
                                    slines.Delete(slines.IndexOfName(FORMATS_SECTION));
                                }
                                catch
                                {
                                    format.expression = FORMAT_DEF_EXPR;
                                }
                            }
                            // Synonyms are read only when a format is first created; a reused
                            // format keeps what its first field loaded.
                            if (slines.Count > 0)
                                InitSynonyms(field, slines);

                            object o = slines;
                            __Global.FreeObject(ref o);
                            #endregion
                        }
                        // InitSynonyms may already have extended the expression with synonym
                        // names, so they become part of this group; a null expression concatenates
                        // as nothing, leaving the group body empty.
                        f.finalPattern = f.finalPattern + BLOCK_CHAR_START +
                                          field.format.expression	+ BLOCK_CHAR_END;

                        s_type = "";
                        k = 0;
                        i++;
                        break;
                    case ':':
                        // Outside brackets ':' is literal text; inside brackets it switches to
                        // state 1, so the rest of the field text is ignored.
                        if (k == 0)
                            s_type += f.formula[i];
                        else
                            k = 1;
                        i++;
                        break;
                    default:
                        // In state 1 the character is skipped.
                        if (k == 0)
                            s_type += f.formula[i];
                        else if (k == 2)
                            s+= f.formula[i];
                        i++;
                        break;
                }
            }

            // Text after the last field follows the same rule as text between fields.
            if (!__Global.IsStringEmpty(s_type))
            {
                s_remaining = LorlaRel.RTL.__Global.TrimLeft(s_type);
                if (s_remaining != s_type)
                    f.finalPattern =
                        f.finalPattern + PATTERN_CHARACTER_SEPARATOR;
                s_type = s_remaining;
                s_remaining = LorlaRel.RTL.__Global.TrimRight(s_type);
                f.finalPattern = f.finalPattern + s_remaining;
                if (s_remaining != s_type)
                    f.finalPattern = f.finalPattern +
                                     PATTERN_LAST_CHARACTER_SEPARATOR;
            }
            f.finalPattern = f.finalPattern + BLOCK_END;
            formulas_list.Add(f);
        }
        
        // Sets all fields to 'empty'
        private void ClearCurrentFields()
        {
            // Values must be reset before each Match because FindFormatFiends appends synonym
            // values to a non-empty value; without the reset, results from an earlier call would
            // accumulate.
            if (formulas_list == null)
                return; 
            for (int i = 0; i < formulas_list.Count; i++)
            {
                T_AddrFormula formula;
                formula = formulas_list[i] as T_AddrFormula;
                if (formula.fields != null)
                    for (int j = 0; j < formula.fields.Count; j++)
                         (formula.fields[j] as T_AddrField).value = "";
            }
        }

        // Removes leading white spaces
        private string txtStartAdj( string _s )
        {
            string _result;
            string ch;
            int j, i, t;

            // Trims both ends, then collapses each inner run of space, LEADING_SPACE, TAB_SPACE or
            // LINE_BREAK characters into one PATTERN_CHARACTER_SEPARATOR, the token AddFormula
            // emits for blanks. Example: "Main   St" becomes "Main", the separator, "St".
            _result = LorlaRel.RTL.__Global.Trim(_s);
            i = __Global.StringFirst();
            j = __Global.StringFirst();
            // j marks where the current run of blanks starts in the rewritten string, and t counts
            // its length.
            t = 0;
            while (i <= __Global.StringLast(_result))
            {
                ch = new string(_result[i], 1);
                if ((ch == " ") || (ch == LEADING_SPACE) || (ch == TAB_SPACE) ||
                    (ch == LINE_BREAK))
                    t++;
                else
                {
                    if (t > 0)
                    {
                        LorlaRel.RTL.__Global.Delete(ref _result, j, t);
                        LorlaRel.RTL.__Global.Insert(PATTERN_CHARACTER_SEPARATOR, ref _result, j);
                        // After t characters are deleted and the separator is inserted, i is moved
                        // back onto the same non-blank character; this holds only when the
                        // separator is one character long.
                        i = i - t + 1;
                        j++;
                        t = 0;
                    }
                    j++;
                }
                i++;
            }
            return _result;
        }
        
        // Find string formats
        private bool FindFormatFiends(string a, int _ndx)
        {  
            int i;
            int k = 0;
            int l;
            Regex FRegularExpression;
            Match match;
            string s;
            T_AddrFormula formula;
	        T_AddrField f;
            bool b = false;

            formula = formulas_list[_ndx] as T_AddrFormula;
            try
            {
                // The pattern is compiled anew on every call and matched case-insensitively.
                FRegularExpression = new Regex(formula.finalPattern,
                                             RegexOptions.IgnoreCase);
                try
                {
                    match = FRegularExpression.Match(a);
                    if (match.Success)
                    {
                        // Group i+1 holds field i. The loop stops at the first empty group; a
                        // group number past the last yields an empty value in .NET, so the loop
                        // also ends after the final group.
                        for (i = 0; ; i++)
                        {
                            if (__Global.IsStringEmpty(match.Groups[i + 1].Value))
                                break;

                            s = match.Groups[i + 1].Value;
                            f = formula.fields[i] as T_AddrField;
                            // A format with a synonym table accepts a capture only as a known main
                            // value or a synonym name; anything else leaves the field empty and
                            // does not count as a hit.
                            if (f.format.synonyms != null)
                            {
                                if (f.format.values.Find(s, ref k) == true)
                                {
                                    f.value = s;
                                    b = true;
                                }
                                // A synonym name is replaced by every main value mapped to it,
                                // joined with PATTERN_SEPARATOR; a capture that is both a main
                                // value and a synonym name keeps itself and gains the mapped
                                // values. Example: with "Rd" mapped to "Road", capture "Rd" yields
                                // "Road".
                                if (f.format.synonyms.Find(s, ref k) == true)
                                {
                                    for (l = 0;
                                         l <= ((f.format.synonyms.get_Objects(k) as DRAROVEL_StringList).Count - 1);
                                         l++)
                                    {
                                        if (!__Global.IsStringEmpty(f.value))
                                             f.value = f.value + PATTERN_SEPARATOR;
                                        f.value = f.value +
                                                  (f.format.synonyms.get_Objects(k) as DRAROVEL_StringList)[l];
                                        b = true;
                                    }
                                }
                            }
                            else
                            {
                                // Without a synonym table the raw capture is taken as is.
                                f.value = s;
                                b = true;
                            }
                        }
                    }
                }
                finally
                {
                    object o = FRegularExpression;
                    __Global.FreeObject(ref o);
                }
            }
            catch
            {
                throw;
            }
            // True when at least one field received a value; a successful match whose captures are
            // all empty or unknown returns false.
            return b;
        }

        // Clears the Addressing object
        protected override void doDestroy()
        {
            object o;
            #region clear formulas
            // Formulas free their own fields, but fields only point at formats, so formats are
            // freed separately below.
            if (formulas_list != null)
            {
                for (int i = 0; i < formulas_list.Count; i++)
                    __Global.FreeObjectNotNil(formulas_list[i] as T_AddrFormula);
                o = formulas_list;
                // FreeObject works on the reference, and whatever it leaves there is written back
                // to the field.
                __Global.FreeObject(ref o);
                formulas_list = (DRAROVEL_List)o;
            }
            #endregion
            #region clear formats
            if (formats != null)
            {
                for (int i = 0; i < formats.Count; i++)
                    __Global.FreeObjectNotNil(formats[i] as T_AddrFormat);
                o = formats;
                __Global.FreeObject(ref o);
                formats = (DRAROVEL_List)o;
            }
            #endregion
            o = formulas;
            __Global.FreeObject(ref o);
            formulas = (LorlaRel.RTL.TMemIniFile)o;

            base.doDestroy();
        }
        #endregion
        #region Public
        /// <summary>
        /// Constructor
        /// </summary>
        public DRAROVEL_AddressMatching()
        {
            // The lists and the INI exist from construction, so Match and setFormulas use them
            // without null checks; the INI starts empty with an empty name.
            formulas_list         = new DRAROVEL_List();
            formats = new DRAROVEL_List();
            formulas = new LorlaRel.RTL.TMemIniFile("");
        }
   
        /// <summary>
        /// Tries to find addresses that match the address string given
        /// </summary>
        /// <param name="_str">
        /// string for searching 
        /// </param> 
        /// <param name="_results">
        /// place, where results will be stored
        /// </param>
        public int Match(string _str, ref DRAROVEL_ObjectList _results)
        {
            int i;
            string buff;
            DRAROVEL_Strings results;
            int index = 0;
            T_AddrFormula formula;

            index = 0;
            // With no formulas the call returns 0 at once and leaves _results as passed in.
            if ( formulas_list.Count == 0)
                return index;

            ClearCurrentFields();
            // A null list is replaced by a new one; an existing list is emptied and reused.
            if (_results == null)
                _results = new DRAROVEL_ObjectList();
            else
                _results.Clear();

            // The input is normalized the same way blanks are encoded in the patterns.
            buff = txtStartAdj(_str);

            // Formulas are tried from last loaded to first, so results appear in reverse load
            // order, with one entry for each matching formula.
            for (i = formulas_list.Count - 1; i >= 0; i--)
            {
                if (FindFormatFiends(buff, i) == true)
                {
                    formula = formulas_list[i] as T_AddrFormula;
                    results = new DRAROVEL_StringList();
                    // Each entry lists every field of the formula as name +
                    // PATTERN_FIRST_CHARACTER_SEPARATOR + value, including fields left empty.
                    for (int j = 0; j <= (formula.fields.Count - 1); j++)
                    {
                        T_AddrField f_cur = formula.fields[j] as T_AddrField;
                        results.Add(f_cur.format.name +
                                    PATTERN_FIRST_CHARACTER_SEPARATOR +
                                    f_cur.value);
                    }
                    _results.Add(results);
                    index++;
                }
            }
            return index;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Formulas in a proper format.
        /// </summary>
        public string FormulasString
        {
            get { return getFormulas(); }
            set { setFormulas(value); }
        }
        #endregion

        /// <summary>
        /// Used for initialization synonyms
        /// </summary>
        /// <param name="field"></param>
        /// <param name="_list"></param>
        private void InitSynonyms(T_AddrField field, DRAROVEL_Strings _list)
        {
            bool b;
            Regex re;
            Match m;
            int j = 0;
            int i = 0;
            string[] a;
            DRAROVEL_Strings ls;
            string name, value;

             b = false;
             try
             {
                 // Only an expression matching FORMAT_IS_REGEX gets a value list and synonym
                 // table; otherwise synonyms stays null and captures are used raw.
                 re = new Regex(FORMAT_IS_REGEX, RegexOptions.IgnoreCase);
                 try
                 {
                     m = re.Match(field.format.expression);
                     if (m.Success)
                         b = true;
                 }
                 finally
                 {
                     object o = re;
                     __Global.FreeObject(ref o);
                 }
             }
             catch
             {
                 throw;
             }
             if (b == true)
             {
                 try
                 {
                     re = new Regex(FORMAT_SPLIT_CHAR);
                     try
                     {
                         // The value list is built once per format: the expression is split on
                         // FORMAT_SPLIT_CHAR and each piece becomes an accepted main value.
                         if (field.format.values == null)
                         {
                             field.format.InitSynonyms();
                             a = re.Split(field.format.expression);
                             for (i = 0;
                                  i <=
                                  ((a != null) ? (a.Length) : 0) - 1;
                                  i++)
                                 field.format.values.Add(a[i]);
                             a = null;
                         }
                         for (i = 0; i <= _list.Count - 1; i++)
                         {
                             name = _list.get_Names(i);
                             // Takes the text after "name="; for the line "Rd=Road" the name has
                             // length 2, so the value is the 7 - 2 - 1 = 4 characters "Road".
                             value = LorlaRel.RTL.__Global.Copy(_list[i],
                                     __Global.StringLast(name) + 2,
                                     ((_list[i] != null ? _list[i].Length : 0) - (name != null ? name.Length : 0)) - 1);
                             // Lines whose value is not a main value are ignored; for a known
                             // value the name is appended to the expression after
                             // PATTERN_FIRST_CHARACTER_SEPARATOR, so the pattern also accepts the
                             // synonym name.
                             if (field.format.values.Find(value, ref j) == true)
                             {
                                 field.format.expression =
                                     field.format.expression +
                                     PATTERN_FIRST_CHARACTER_SEPARATOR +
                                     name;
                                 // One name can map to several main values; its list is created on
                                 // first use and extended after that.
                                 if (field.format.synonyms.Find(name, ref j) == true)
                                     (field.format.synonyms.get_Objects(j) as DRAROVEL_StringList).Add(value);
                                 else
                                 {
                                     ls = new DRAROVEL_StringList();
                                     ls.Add(value);
                                     field.format.synonyms.AddObject(name, ls);
                                 }
                             }
                         }
                     }
                     finally
                     {
                         object o = re;
                         __Global.FreeObject(ref o);
                     }
                 }
                 catch
                 {
                     throw;
                 }
             }
        }
    }
    #region TAddrFormat

    /// <summary>
    ///   Format - address parts that can be matched
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class T_AddrFormat : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        ///   Name of the format
        /// </summary>
        public string name;

        /// <summary>
        ///   Regular expression to check format
        /// </summary>
        public string expression;

        /// <summary>
        ///   Possible values
        /// </summary>
        public DRAROVEL_StringList values;

        /// <summary>
        ///   Synonyms (may be linked to main value)
        /// </summary>
        public DRAROVEL_StringList synonyms;

        /// <summary>
        ///   Clears the format
        /// </summary>
        protected override void doDestroy()
        {
            // Frees only the value and synonym lists; the fields that point at this format do not
            // own it.
            FreeSynonyms();
            base.doDestroy();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public T_AddrFormat()
        {

        }

        /// <summary>
        ///  Creates synonyms table, clears previous one if exists
        /// </summary>
        public void InitSynonyms()
        {
            // Both lists are sorted with duplicates ignored, and the Find lookups in
            // FindFormatFiends and InitSynonyms search them.
            values = new DRAROVEL_StringList();
            values.Sorted = true;
            values.Duplicates = LorlaRel.RTL.TDuplicates.dupIgnore;
            synonyms = new DRAROVEL_StringList();
            synonyms.Sorted = true;
            synonyms.Duplicates = LorlaRel.RTL.TDuplicates.dupIgnore;
        }
        /// <summary>
        ///   Clears the synonyms table.
        /// </summary>
        public void FreeSynonyms()
        {
            object o;
            if (values != null)
            {
                o = values;
                __Global.FreeObject(ref o);
                values = (DRAROVEL_StringList)o;
            }
            if (synonyms != null)
            {
                // Each synonym entry owns its list of main values, which is freed before the table
                // itself.
                for (int i = 0; i < synonyms.Count; i++)
                    __Global.FreeObjectNotNil(synonyms.get_Objects(i) as
                                            DRAROVEL_StringList);
                o = synonyms;
                __Global.FreeObject(ref o);
                synonyms = (DRAROVEL_StringList)o;
            }
        }

    }
    #endregion
    #region TAddrField
    /// <summary>
    ///   Field
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class T_AddrField : DRAROVEL_Object
    {
        /// <summary>
        ///   Format of the field
        /// </summary>
        public T_AddrFormat format;

        /// <summary>
        ///   Value of the field
        /// </summary>
        public string value;

        /// <summary> 
        ///   Clears the field
        /// </summary>
        protected override void doDestroy()
        {
            // The field does not free its format, which is owned by the matching object's formats
            // list.
            base.doDestroy();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public T_AddrField()
        {

        }
    }
    #endregion
    #region  TAddrFormula
    /// <summary>
    ///   Formula
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class T_AddrFormula : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        ///   String of syntax to calculate the formula
        /// </summary>
        public string formula;

        /// <summary>
        ///   List of fields
        /// </summary>
        public DRAROVEL_List fields;

        /// <summary>
        ///   Formulas based on regular expression
        /// </summary>
        public string finalPattern;

        /// <summary>
        /// Clears formula
        /// </summary>
        protected override void doDestroy()
        { 
            // Fields are owned by their formula and freed with it.
            if (fields != null)
            {
                for (int i = 0; i < fields.Count; i++)
                    __Global.FreeObjectNotNil(fields[i] as T_AddrField);
                object o = fields;
                __Global.FreeObject(ref o);
                fields = (DRAROVEL_List)o;
            }
            base.doDestroy();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public T_AddrFormula()
        {
            // The list exists from construction, so AddFormula can add fields directly.
            fields = new DRAROVEL_List();
        }
    }
    #endregion
} // namespace
