/*
 * Fills two caller-supplied collections with fixed pairs of an integer key and a value.
 * _cs_russian gives a DRAROVEL_CSAreaList the 100 consecutive keys 2000 through 2099, and _cs_esri
 * gives a T_esriNamesMap 100 keys spread, with gaps, between 3176 and 3373. No value is written
 * out as a literal: each one is fetched during the call from
 * eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL, using a hard-coded integer argument. Before
 * adding anything, each method asks eIyZVkxnm, passing its own integer, whether to go on. Neither
 * method keeps state of its own, so all results live in the collection the caller creates and
 * passes in.
 */
namespace LorlaRel.NDK
{
    public static partial class @__Global
    {
        /// <summary>
        /// Returns nothing, so the caller sees the result only through the _cs it passed in. The
        /// keys run from 2000 to 2099 in ascending order, with no gaps and no key repeated. This
        /// method alone therefore never adds the same key twice. What happens if a caller runs it
        /// twice on one collection depends on DRAROVEL_CSAreaList.Add, not on this code.
        /// </summary>
        private static void _cs_russian(DRAROVEL_CSAreaList _cs)
        {
            // The whole body hangs on this one test. When eIyZVkxnm(15892) returns false, no Add
            // runs and _cs goes back to the caller exactly as it came in. The test is made on
            // every call and its result is not stored here, so a later call can fill the list even
            // if an earlier one did not.
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(15892))
            {
                // Each line pairs a literal key with whatever eRBOVaylL returns for a literal
                // argument. The arguments rise along with the keys, from 1105732 for key 2000 to
                // 1115740 for key 2099, so no argument is used twice in this method. To edit an
                // entry, keep the key and its argument together on the same line. Changing the key
                // moves the value to another slot, and changing the argument changes the value
                // itself.
                _cs.Add(2000, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1105732));
                _cs.Add(2001, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1105836));
                _cs.Add(2002, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1105940));
                _cs.Add(2003, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1106044));
                _cs.Add(2004, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1106148));
                _cs.Add(2005, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1106252));
                _cs.Add(2006, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1106356));
                _cs.Add(2007, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1106460));
                _cs.Add(2008, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1106564));
                _cs.Add(2009, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1106668));
                _cs.Add(2010, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1106772));
                _cs.Add(2011, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1106876));
                _cs.Add(2012, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1106980));
                _cs.Add(2013, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1107084));
                _cs.Add(2014, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1107188));
                _cs.Add(2015, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1107292));
                _cs.Add(2016, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1107396));
                _cs.Add(2017, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1107500));
                _cs.Add(2018, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1107604));
                _cs.Add(2019, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1107708));
                _cs.Add(2020, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1107812));
                _cs.Add(2021, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1107916));
                _cs.Add(2022, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1108020));
                _cs.Add(2023, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1108124));
                _cs.Add(2024, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1108228));
                _cs.Add(2025, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1108332));
                _cs.Add(2026, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1108436));
                // No line reads anything an earlier line produced, apart from whatever Add does to
                // _cs. Removing or reordering a single line therefore changes only that key's
                // entry. For example, deleting this line leaves key 2027 absent, while 2026 and
                // 2028 keep the values from eRBOVaylL(1108436) and eRBOVaylL(1108640).
                _cs.Add(2027, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1108538));
                _cs.Add(2028, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1108640));
                _cs.Add(2029, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1108740));
                _cs.Add(2030, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1108840));
                _cs.Add(2031, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1108940));
                _cs.Add(2032, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1109040));
                _cs.Add(2033, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1109140));
                _cs.Add(2034, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1109240));
                _cs.Add(2035, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1109340));
                _cs.Add(2036, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1109440));
                _cs.Add(2037, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1109540));
                _cs.Add(2038, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1109640));
                _cs.Add(2039, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1109740));
                _cs.Add(2040, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1109840));
                _cs.Add(2041, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1109940));
                _cs.Add(2042, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1110040));
                _cs.Add(2043, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1110140));
                _cs.Add(2044, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1110240));
                _cs.Add(2045, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1110340));
                _cs.Add(2046, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1110440));
                _cs.Add(2047, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1110540));
                _cs.Add(2048, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1110640));
                _cs.Add(2049, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1110740));
                // Entries are added one at a time in key order. If one eRBOVaylL or Add call here
                // throws, the keys before it, 2000 through 2049, are already in _cs. This key and
                // every later one are then missing, because nothing in the method catches the
                // exception or undoes what was added.
                _cs.Add(2050, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1110840));
                _cs.Add(2051, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1110940));
                _cs.Add(2052, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1111040));
                _cs.Add(2053, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1111140));
                _cs.Add(2054, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1111240));
                _cs.Add(2055, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1111340));
                _cs.Add(2056, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1111440));
                _cs.Add(2057, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1111538));
                _cs.Add(2058, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1111636));
                _cs.Add(2059, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1111732));
                _cs.Add(2060, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1111828));
                _cs.Add(2061, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1111924));
                _cs.Add(2062, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1112020));
                _cs.Add(2063, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1112118));
                _cs.Add(2064, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1112216));
                _cs.Add(2065, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1112316));
                _cs.Add(2066, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1112416));
                _cs.Add(2067, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1112516));
                _cs.Add(2068, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1112616));
                _cs.Add(2069, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1112716));
                _cs.Add(2070, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1112816));
                _cs.Add(2071, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1112916));
                _cs.Add(2072, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1113016));
                _cs.Add(2073, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1113116));
                _cs.Add(2074, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1113216));
                _cs.Add(2075, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1113316));
                _cs.Add(2076, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1113416));
                _cs.Add(2077, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1113516));
                _cs.Add(2078, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1113616));
                _cs.Add(2079, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1113716));
                _cs.Add(2080, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1113816));
                _cs.Add(2081, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1113916));
                _cs.Add(2082, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1114016));
                _cs.Add(2083, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1114116));
                _cs.Add(2084, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1114216));
                _cs.Add(2085, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1114316));
                _cs.Add(2086, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1114416));
                _cs.Add(2087, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1114516));
                _cs.Add(2088, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1114616));
                _cs.Add(2089, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1114716));
                _cs.Add(2090, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1114816));
                _cs.Add(2091, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1114916));
                _cs.Add(2092, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1115016));
                _cs.Add(2093, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1115118));
                _cs.Add(2094, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1115220));
                _cs.Add(2095, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1115324));
                _cs.Add(2096, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1115428));
                _cs.Add(2097, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1115532));
                _cs.Add(2098, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1115636));
                // This is the last and highest key this method adds. Keys 2100 and above never
                // come from here, so a lookup outside 2000 to 2099 finds nothing added by
                // _cs_russian.
                _cs.Add(2099, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1115740));
            }
        }

        /// <summary>
        /// Works the same way as _cs_russian, but fills a T_esriNamesMap and its keys are not
        /// contiguous. It adds exactly 100 keys in ascending order between 3176 and 3373, leaving
        /// runs out. A number inside that range that does not appear below, such as 3177 or 3250,
        /// gets no entry from this method. Each key listed appears once, so duplicates can only
        /// come from calling this twice or from whatever the map already held.
        /// </summary>
        private static void _cs_esri(T_esriNamesMap _cs)
        {
            // Passes 15896 rather than the 15892 used by _cs_russian. The map can therefore be
            // filled or skipped independently of the list, and a false result here leaves _cs
            // unchanged with no exception.
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(15896))
            {
                // 3176 is the lowest key. The next line jumps to 3178, so 3177 is never added.
                _cs.Add(3176, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1115844));
                // From here the keys run without gaps through 3203, twenty-six entries. The
                // eRBOVaylL arguments keep rising, from 1115888 to 1117202.
                _cs.Add(3178, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1115888));
                _cs.Add(3179, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1115946));
                _cs.Add(3180, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116004));
                _cs.Add(3181, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116062));
                _cs.Add(3182, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116120));
                _cs.Add(3183, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116178));
                _cs.Add(3184, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116236));
                _cs.Add(3185, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116294));
                _cs.Add(3186, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116352));
                _cs.Add(3187, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116410));
                _cs.Add(3188, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116468));
                _cs.Add(3189, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116526));
                _cs.Add(3190, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116584));
                _cs.Add(3191, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116634));
                _cs.Add(3192, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116684));
                _cs.Add(3193, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116734));
                _cs.Add(3194, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116784));
                _cs.Add(3195, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116834));
                _cs.Add(3196, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116886));
                _cs.Add(3197, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116938));
                _cs.Add(3198, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1116990));
                _cs.Add(3199, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117042));
                _cs.Add(3200, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117086));
                _cs.Add(3201, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117114));
                _cs.Add(3202, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117158));
                _cs.Add(3203, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117202));
                // The keys jump from 3203 to 3294, so nothing from 3204 through 3293 is added.
                // 3294 stands alone because 3295 is also skipped.
                _cs.Add(3294, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117246));
                // 3296 through 3299 form a run of four entries, and 3300 is left out before the
                // next run.
                _cs.Add(3296, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117326));
                _cs.Add(3297, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117362));
                _cs.Add(3298, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117398));
                _cs.Add(3299, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117434));
                // From 3301 the keys run unbroken to 3313, thirteen entries. 3314 and 3315 are
                // then skipped.
                _cs.Add(3301, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117470));
                _cs.Add(3302, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117542));
                _cs.Add(3303, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117596));
                _cs.Add(3304, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117650));
                _cs.Add(3305, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117700));
                _cs.Add(3306, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117750));
                _cs.Add(3307, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117802));
                _cs.Add(3308, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117860));
                _cs.Add(3309, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117904));
                _cs.Add(3310, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1117972));
                _cs.Add(3311, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1118040));
                _cs.Add(3312, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1118118));
                _cs.Add(3313, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1118164));
                // The run starting here covers 3316 through 3336, twenty-one entries. It is the
                // longest run after the opening one.
                _cs.Add(3316, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1118212));
                _cs.Add(3317, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1118270));
                _cs.Add(3318, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1118328));
                _cs.Add(3319, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1118382));
                _cs.Add(3320, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1118436));
                _cs.Add(3321, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1118490));
                _cs.Add(3322, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1118544));
                _cs.Add(3323, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1118598));
                _cs.Add(3324, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1118652));
                _cs.Add(3325, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1118706));
                _cs.Add(3326, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1118760));
                _cs.Add(3327, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1118814));
                _cs.Add(3328, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1118868));
                _cs.Add(3329, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1118932));
                _cs.Add(3330, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1119016));
                _cs.Add(3331, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1119100));
                _cs.Add(3332, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1119184));
                _cs.Add(3333, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1119268));
                _cs.Add(3334, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1119334));
                _cs.Add(3335, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1119400));
                _cs.Add(3336, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1119466));
                // 3337 is skipped. This run covers 3338 through 3348, eleven entries.
                _cs.Add(3338, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1119528));
                _cs.Add(3339, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1119576));
                _cs.Add(3340, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1119632));
                _cs.Add(3341, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1119688));
                _cs.Add(3342, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1119744));
                _cs.Add(3343, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1119792));
                _cs.Add(3344, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1119852));
                _cs.Add(3345, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1119912));
                _cs.Add(3346, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1119972));
                _cs.Add(3347, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1120018));
                _cs.Add(3348, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1120090));
                // 3349 is skipped. The keys then run from 3350 through 3365, sixteen entries.
                _cs.Add(3350, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1120172));
                _cs.Add(3351, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1120226));
                _cs.Add(3352, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1120280));
                _cs.Add(3353, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1120334));
                _cs.Add(3354, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1120390));
                _cs.Add(3355, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1120448));
                _cs.Add(3356, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1120524));
                _cs.Add(3357, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1120588));
                _cs.Add(3358, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1120654));
                _cs.Add(3359, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1120756));
                _cs.Add(3360, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1120868));
                _cs.Add(3361, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1120970));
                _cs.Add(3362, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1121092));
                _cs.Add(3363, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1121202));
                _cs.Add(3364, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1121322));
                _cs.Add(3365, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1121432));
                // 3366 is skipped, and this final run covers 3367 through 3373, seven entries. As
                // a check on the count, the runs give 1 + 26 + 1 + 4 + 13 + 21 + 11 + 16 + 7 = 100
                // keys in all.
                _cs.Add(3367, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1121552));
                _cs.Add(3368, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1121610));
                _cs.Add(3369, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1121668));
                _cs.Add(3370, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1121726));
                _cs.Add(3371, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1121772));
                _cs.Add(3372, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1121818));
                // 3373 is the highest key this method adds, and it pairs with eRBOVaylL(1121864),
                // the largest argument in the file. Any new key added above it belongs after this
                // line to keep the ascending order the rest of the list follows.
                _cs.Add(3373, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1121864));
            }
        }
    }
}
