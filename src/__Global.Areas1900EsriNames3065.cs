/*
 * Fills two caller-supplied keyed collections with fixed integer keys, each paired with the value
 * that eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL returns for a numeric argument. Add_IDs_CSS
 * puts keys 1900 through 1999 into a DRAROVEL_CSAreaList, and Add_IDs_ESRI puts one hundred keys
 * between 3065 and 3175 into a T_esriNamesMap. Each method first asks eIyZVkxnm for a yes-or-no
 * answer and may return without adding anything, but the two methods read that answer in opposite
 * senses. Neither method keeps state of its own. Every result lands in the collection passed in,
 * so the caller owns it and decides when each fill runs. Both methods are private static, so only
 * code inside __Global can call them.
 */
namespace LorlaRel.NDK
{
    using System.Windows.Forms;
    using System.Data.Odbc;
    using System.Data.OleDb;
    using System.Windows;

    #region ToFree

    public static partial class __Global
    {
        /// <summary>
        /// Adds one entry for each key from 1900 to 1999 inclusive, one hundred in all with no
        /// gaps, in ascending key order. When the guard lets the method through, _cs must not be
        /// null, because the first Add would then throw a NullReferenceException. When the guard
        /// returns early, a null argument goes unnoticed. Nothing is cleared first, so entries
        /// already in _cs stay. Calling this twice on the same list adds every key a second time,
        /// and the outcome depends on that list's own Add.
        /// </summary>
        private static void Add_IDs_CSS( DRAROVEL_CSAreaList _cs ) {
            // Entries are added only when eIyZVkxnm(15876) returns true; on false the method
            // returns and leaves _cs exactly as it was. This is the reverse of the test in
            // Add_IDs_ESRI, which also passes a different argument. Anyone copying one guard into
            // the other method must keep each negation as it stands. For example, when both checks
            // return true, a caller that runs both methods gets these one hundred entries and none
            // of the ESRI ones.
            if ( !eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(
                  15876 ) ) return ;
            // C# evaluates the lookup argument before Add is invoked, so if eRBOVaylL throws for
            // an argument, the key paired with it is never added. A throw at any step ends the
            // method there, with no rollback in this code. The keys before that point remain in
            // _cs and all the later ones are missing.
            _cs.Add( 1900, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1084816 ) );
            _cs.Add( 1901, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1084892 ) );
            _cs.Add( 1902, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1084966 ) );
            _cs.Add( 1903, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1085040 ) );
            _cs.Add( 1904, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1085114 ) );
            _cs.Add( 1905, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1085188 ) );
            _cs.Add( 1906, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1085262 ) );
            _cs.Add( 1907, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1085336 ) );
            _cs.Add( 1908, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1085410 ) );
            _cs.Add( 1909, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1085484 ) );
            _cs.Add( 1910, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1085558 ) );
            _cs.Add( 1911, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1085632 ) );
            _cs.Add( 1912, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1085706 ) );
            _cs.Add( 1913, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1085780 ) );
            _cs.Add( 1914, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1085854 ) );
            _cs.Add( 1915, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1085928 ) );
            _cs.Add( 1916, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1086002 ) );
            _cs.Add( 1917, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1086076 ) );
            _cs.Add( 1918, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1086150 ) );
            _cs.Add( 1919, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1086224 ) );
            _cs.Add( 1920, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1086298 ) );
            _cs.Add( 1921, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1086372 ) );
            _cs.Add( 1922, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1086446 ) );
            _cs.Add( 1923, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1086520 ) );
            _cs.Add( 1924, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1086594 ) );
            _cs.Add( 1925, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1086668 ) );
            _cs.Add( 1926, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1086742 ) );
            _cs.Add( 1927, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1086816 ) );
            _cs.Add( 1928, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1086890 ) );
            _cs.Add( 1929, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1086964 ) );
            // The lookup arguments rise with every entry, so key order and argument order match
            // throughout this method. When inserting, removing or moving an entry, keep each key
            // beside its own argument. A shifted pair still compiles and runs, but it silently
            // gives a key another key's value.
            _cs.Add( 1930, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1087036 ) );
            _cs.Add( 1931, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1087108 ) );
            _cs.Add( 1932, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1087178 ) );
            _cs.Add( 1933, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1087248 ) );
            _cs.Add( 1934, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1087318 ) );
            _cs.Add( 1935, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1087388 ) );
            _cs.Add( 1936, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1087460 ) );
            _cs.Add( 1937, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1087532 ) );
            _cs.Add( 1938, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1087606 ) );
            _cs.Add( 1939, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1087680 ) );
            _cs.Add( 1940, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1087754 ) );
            _cs.Add( 1941, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1087828 ) );
            _cs.Add( 1942, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1087902 ) );
            _cs.Add( 1943, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1087976 ) );
            _cs.Add( 1944, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1088050 ) );
            _cs.Add( 1945, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1088124 ) );
            _cs.Add( 1946, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1088198 ) );
            _cs.Add( 1947, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1088272 ) );
            _cs.Add( 1948, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1088346 ) );
            _cs.Add( 1949, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1088420 ) );
            // No entry depends on another; the body is a straight run of independent Add calls.
            // Any single pair can be taken out or moved without touching the rest, as long as the
            // key and its argument travel together.
            _cs.Add( 1950, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1088494 ) );
            _cs.Add( 1951, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1088568 ) );
            _cs.Add( 1952, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1088642 ) );
            _cs.Add( 1953, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1088716 ) );
            _cs.Add( 1954, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1088790 ) );
            _cs.Add( 1955, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1088864 ) );
            _cs.Add( 1956, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1088938 ) );
            _cs.Add( 1957, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1089012 ) );
            _cs.Add( 1958, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1089086 ) );
            _cs.Add( 1959, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1089160 ) );
            _cs.Add( 1960, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1089234 ) );
            _cs.Add( 1961, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1089308 ) );
            _cs.Add( 1962, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1089382 ) );
            _cs.Add( 1963, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1089456 ) );
            _cs.Add( 1964, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1089530 ) );
            _cs.Add( 1965, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1089604 ) );
            _cs.Add( 1966, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1089680 ) );
            _cs.Add( 1967, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1089756 ) );
            _cs.Add( 1968, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1089834 ) );
            _cs.Add( 1969, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1089912 ) );
            _cs.Add( 1970, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1089990 ) );
            _cs.Add( 1971, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1090068 ) );
            _cs.Add( 1972, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1090146 ) );
            _cs.Add( 1973, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1090224 ) );
            _cs.Add( 1974, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1090302 ) );
            _cs.Add( 1975, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1090380 ) );
            _cs.Add( 1976, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1090458 ) );
            _cs.Add( 1977, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1090536 ) );
            _cs.Add( 1978, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1090614 ) );
            _cs.Add( 1979, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1090692 ) );
            _cs.Add( 1980, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1090770 ) );
            _cs.Add( 1981, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1090848 ) );
            _cs.Add( 1982, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1090926 ) );
            _cs.Add( 1983, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1091004 ) );
            _cs.Add( 1984, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1091082 ) );
            _cs.Add( 1985, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1091160 ) );
            _cs.Add( 1986, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1091238 ) );
            _cs.Add( 1987, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1091316 ) );
            _cs.Add( 1988, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1091394 ) );
            _cs.Add( 1989, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1091472 ) );
            _cs.Add( 1990, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1091550 ) );
            _cs.Add( 1991, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1091628 ) );
            _cs.Add( 1992, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1091706 ) );
            _cs.Add( 1993, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1091784 ) );
            _cs.Add( 1994, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1091912 ) );
            _cs.Add( 1995, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1092040 ) );
            _cs.Add( 1996, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1092168 ) );
            _cs.Add( 1997, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1092244 ) );
            _cs.Add( 1998, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1092320 ) );
            // Key 1999 is the last key here. Its argument, 1092392, is below 1092464, the first
            // argument in Add_IDs_ESRI, so the two methods together draw from one rising sequence
            // of arguments.
            _cs.Add( 1999, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1092392 ) );
        }

        /// <summary>
        /// Adds one hundred entries to a T_esriNamesMap with keys from 3065 to 3175. That range
        /// holds 111 numbers, and the 11 that are not added are 3068, 3103 to 3105, 3139 and 3140,
        /// 3143 to 3145, 3152 and 3173. Any lookup of those keys in the map finds nothing placed
        /// there by this method. The rules on null input, repeated calls and a throw partway
        /// through are the same as in Add_IDs_CSS, because each entry is again one unguarded Add
        /// call.
        /// </summary>
        private static void Add_IDs_ESRI( T_esriNamesMap _cs ) {
            // Unlike Add_IDs_CSS, this method returns when eIyZVkxnm(15880) is true, so entries
            // are added only when that call returns false. If both checks return false, a caller
            // running both methods gets only these entries. If 15876 gives true and 15880 gives
            // false, it gets both sets: two hundred entries across the two collections.
            if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(
                  15880 ) ) return ;
            // The first argument here carries on from the last argument used in Add_IDs_CSS, and
            // the arguments keep rising through the end of this method even where keys are
            // skipped.
            _cs.Add( 3065, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1092464 ) );
            _cs.Add( 3066, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1092510 ) );
            _cs.Add( 3067, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1092548 ) );
            // Key 3068 is skipped. The argument sequence runs straight on from the entry for 3067
            // to this one, so no lookup is made for the missing key and every other pair keeps its
            // own argument.
            _cs.Add( 3069, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1092586 ) );
            _cs.Add( 3070, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1092632 ) );
            _cs.Add( 3071, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1092678 ) );
            _cs.Add( 3072, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1092734 ) );
            _cs.Add( 3073, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1092796 ) );
            _cs.Add( 3074, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1092864 ) );
            _cs.Add( 3075, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1092926 ) );
            _cs.Add( 3076, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1092998 ) );
            _cs.Add( 3077, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1093076 ) );
            _cs.Add( 3078, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1093148 ) );
            _cs.Add( 3079, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1093214 ) );
            _cs.Add( 3080, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1093290 ) );
            _cs.Add( 3081, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1093372 ) );
            _cs.Add( 3082, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1093454 ) );
            _cs.Add( 3083, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1093548 ) );
            _cs.Add( 3084, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1093640 ) );
            _cs.Add( 3085, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1093744 ) );
            _cs.Add( 3086, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1093846 ) );
            _cs.Add( 3087, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1093904 ) );
            _cs.Add( 3088, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1093972 ) );
            _cs.Add( 3089, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1094052 ) );
            _cs.Add( 3090, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1094142 ) );
            _cs.Add( 3091, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1094232 ) );
            _cs.Add( 3092, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1094332 ) );
            _cs.Add( 3093, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1094372 ) );
            _cs.Add( 3094, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1094412 ) );
            _cs.Add( 3095, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1094452 ) );
            _cs.Add( 3096, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1094492 ) );
            _cs.Add( 3097, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1094532 ) );
            _cs.Add( 3098, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1094578 ) );
            _cs.Add( 3099, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1094624 ) );
            _cs.Add( 3100, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1094670 ) );
            _cs.Add( 3101, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1094716 ) );
            _cs.Add( 3102, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1094762 ) );
            // Keys 3103, 3104 and 3105 are absent. As with 3068, the arguments carry on without a
            // break, so the pair above and this pair are neighbours in both key and argument
            // order.
            _cs.Add( 3106, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1094814 ) );
            _cs.Add( 3107, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1094868 ) );
            _cs.Add( 3108, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1094936 ) );
            _cs.Add( 3109, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1094986 ) );
            _cs.Add( 3110, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1095062 ) );
            _cs.Add( 3111, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1095098 ) );
            _cs.Add( 3112, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1095138 ) );
            _cs.Add( 3113, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1095216 ) );
            _cs.Add( 3114, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1095250 ) );
            _cs.Add( 3115, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1095306 ) );
            _cs.Add( 3116, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1095350 ) );
            _cs.Add( 3117, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1095396 ) );
            _cs.Add( 3118, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1095438 ) );
            _cs.Add( 3119, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1095490 ) );
            _cs.Add( 3120, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1095534 ) );
            _cs.Add( 3121, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1095608 ) );
            _cs.Add( 3122, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1095666 ) );
            _cs.Add( 3123, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1095726 ) );
            _cs.Add( 3124, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1095788 ) );
            _cs.Add( 3125, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1095848 ) );
            _cs.Add( 3126, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1095906 ) );
            _cs.Add( 3127, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1095954 ) );
            _cs.Add( 3128, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096002 ) );
            // From 3106 through 3138 the keys run without a gap, thirty-three entries in a row.
            // Each one is still its own Add call with its own lookup.
            _cs.Add( 3129, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096050 ) );
            _cs.Add( 3130, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096098 ) );
            _cs.Add( 3131, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096146 ) );
            _cs.Add( 3132, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096194 ) );
            _cs.Add( 3133, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096242 ) );
            _cs.Add( 3134, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096290 ) );
            _cs.Add( 3135, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096338 ) );
            _cs.Add( 3136, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096386 ) );
            _cs.Add( 3137, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096434 ) );
            _cs.Add( 3138, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096482 ) );
            // Keys 3139 and 3140 are not added, and no lookup is spent on them.
            _cs.Add( 3141, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096530 ) );
            _cs.Add( 3142, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096578 ) );
            // Keys 3143 to 3145 are skipped. This is the second run of three missing keys, after
            // 3103 to 3105.
            _cs.Add( 3146, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096624 ) );
            _cs.Add( 3147, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096690 ) );
            _cs.Add( 3148, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096756 ) );
            _cs.Add( 3149, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096808 ) );
            _cs.Add( 3150, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096860 ) );
            _cs.Add( 3151, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096926 ) );
            // Key 3152 is skipped. The entries on either side, 3151 and 3153, stay in ascending
            // key order with rising arguments.
            _cs.Add( 3153, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1096992 ) );
            _cs.Add( 3154, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1097066 ) );
            _cs.Add( 3155, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1097120 ) );
            _cs.Add( 3156, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1097174 ) );
            _cs.Add( 3157, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1097228 ) );
            _cs.Add( 3158, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1097284 ) );
            _cs.Add( 3159, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1097340 ) );
            _cs.Add( 3160, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1097396 ) );
            _cs.Add( 3161, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1097452 ) );
            _cs.Add( 3162, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1097512 ) );
            _cs.Add( 3163, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1097582 ) );
            _cs.Add( 3164, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1097654 ) );
            _cs.Add( 3165, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1097694 ) );
            _cs.Add( 3166, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1097738 ) );
            _cs.Add( 3167, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1097786 ) );
            _cs.Add( 3168, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1097866 ) );
            _cs.Add( 3169, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1097912 ) );
            _cs.Add( 3170, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1097966 ) );
            _cs.Add( 3171, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1098020 ) );
            _cs.Add( 3172, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1098074 ) );
            // Key 3173 is skipped, the last gap before the final pair.
            _cs.Add( 3174, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1098124 ) );
            // Key 3175 is the highest key added and ends the method. The runs 3065–3067,
            // 3069–3102, 3106–3138, 3141–3142, 3146–3151, 3153–3172 and 3174–3175 give 3 + 34 + 33
            // + 2 + 6 + 20 + 2 = 100 entries, the same count as Add_IDs_CSS.
            _cs.Add( 3175, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                            1098194 ) );
        }
    }
    #endregion ToFree
}
