/*
 * Fills two collections passed in by the caller from fixed tables. One method registers aliases
 * for projected coordinate system codes, and the other registers area entries keyed by code. Each
 * method first asks eIyZVkxnm about its own constant, 15716 or 15720. A true answer leaves that
 * collection untouched, and a false one runs every call in the method's body in order. The text
 * for each entry comes from eRBOVaylL, called with a constant per entry, and is passed straight to
 * the collection with no check. The two methods share no field of __Global and neither calls the
 * other, so the shown code needs no order between them.
 */
namespace LorlaRel.NDK
{
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    
    public static partial class __Global 
    {
        /// <summary>
        /// Adds 100 aliases to the projected coordinate system list; each call passes -1, a text
        /// value and a numeric code. The codes rise from 2007 to 2139 with gaps, so the number at
        /// the end of the name marks only where the run starts, not a full range. Nothing checks
        /// _cs for null before use, and there is no try block. If a call throws, the rest are
        /// skipped and entries already added stay in _cs as far as this method is concerned.
        /// </summary>
        private static void AddProjectedCsAliases2007(DRAROVEL_CSProjectedCoordinateSystemList _cs)
        {
            // When eIyZVkxnm(15716) returns true, the empty branch makes the method return having
            // added nothing; all AddAlias calls sit in the else branch. The argument differs from
            // the 15720 used in AddCsAreas, so the two tables are gated apart and one can be
            // filled while the other is skipped.
            if (global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eIyZVkxnm(15716)) {
            }
            else {
                // The first argument is -1 in every call of this method and the code comes last,
                // the reverse of the layout in AddCsAreas. Each code appears once here, so no call
                // in this method adds a repeat; what a repeated code would do is decided by
                // AddAlias. When editing, keep each eRBOVaylL argument on the same line as its
                // code, because that pairing is the only link between a text and its number.
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(884568), 2007);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(884652), 2008);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(884708), 2009);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(884764), 2010);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(884820), 2011);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(884876), 2012);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(884932), 2013);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(884988), 2014);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(885044), 2015);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(885100), 2016);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(885158), 2017);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(885208), 2018);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(885258), 2019);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(885310), 2020);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(885362), 2021);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(885414), 2022);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(885466), 2023);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(885518), 2024);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(885570), 2025);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(885622), 2026);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(885674), 2027);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(885738), 2028);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(885802), 2029);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(885866), 2030);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(885930), 2031);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(885988), 2032);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886046), 2033);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886104), 2034);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886162), 2035);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886220), 2036);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886306), 2037);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886362), 2038);
                // Codes 2007 through 2039 run without gaps up to this line, 33 entries. The next
                // call jumps to 2044, so 2040 to 2043 get no alias from this method.
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886418), 2039);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886450), 2044);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886496), 2045);
                // After 2045 the sequence skips 2046 to 2057 and resumes here at 2058, running to
                // 2061. A lookup of a skipped code finds nothing added by this method.
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886542), 2058);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886596), 2059);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886650), 2060);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886704), 2061);
                // 2062 to 2064 are skipped before this entry, and 2066 and 2067 after it, so 2065
                // stands alone.
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886758), 2065);
                // From here to 2080 the codes are contiguous again, 13 entries, and a gap of 2081
                // to 2083 follows.
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886800), 2068);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886836), 2069);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886872), 2070);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886908), 2071);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886944), 2072);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(886980), 2073);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887018), 2074);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887056), 2075);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887094), 2076);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887132), 2077);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887178), 2078);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887224), 2079);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887270), 2080);
                // 2084 through 2087 form a run of four; the next line skips 2088.
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887316), 2084);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887366), 2085);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887408), 2086);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887446), 2087);
                // 2089 through 2092 form another run of four, followed by a single missing code,
                // 2093.
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887484), 2089);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887542), 2090);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887600), 2091);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887646), 2092);
                // 2094 stands alone between two single gaps, 2093 before it and 2095 after it.
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887692), 2094);
                // 2096 through 2098 form a run of three; 2099 is absent after them.
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887738), 2096);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887796), 2097);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887860), 2098);
                // 2100 stands alone: 2099 is missing before it and 2101 to 2104 after it.
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887918), 2100);
                // From here the codes run unbroken from 2105 to 2136, 32 entries, the longest
                // stretch in this method after the opening 33.
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(887942), 2105);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(888002), 2106);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(888068), 2107);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(888130), 2108);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(888190), 2109);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(888246), 2110);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(888304), 2111);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(888360), 2112);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(888418), 2113);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(888478), 2114);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(888540), 2115);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(888592), 2116);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(888646), 2117);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(888698), 2118);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(888746), 2119);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(888796), 2120);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(888858), 2121);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(888914), 2122);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(888968), 2123);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(889032), 2124);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(889100), 2125);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(889152), 2126);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(889204), 2127);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(889266), 2128);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(889334), 2129);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(889394), 2130);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(889468), 2131);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(889532), 2132);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(889582), 2133);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(889630), 2134);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(889678), 2135);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(889726), 2136);
                // 2137 is the last gap, and this line and the next close the table at 2139. Tally
                // of runs: 33 + 2 + 4 + 1 + 13 + 4 + 4 + 1 + 3 + 1 + 32 + 2 = 100 calls.
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(889762), 2138);
                _cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(889824), 2139);
            }
        }
        
        /// <summary>
        /// Fills the area-of-use list, adding one named area under each numeric code. The code is
        /// the first argument here, not the last as in AddProjectedCsAliases2007. The codes run from
        /// 1324 to 1423 with no gaps: 100 entries in rising order.
        /// </summary>
        private static void AddCsAreas(DRAROVEL_CSAreaList _cs)
        {
            // The guard has the same shape as in AddProjectedCsAliases2007 but tests 15720; a true
            // result returns with no area added. As there, nothing checks _cs for null before the
            // Add calls, and there is no try block, so a throwing call ends the method with the
            // earlier entries left in place.
            if (global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eIyZVkxnm(15720)) {
            }
            else {
                // Each call here passes the code first and the text from eRBOVaylL second. Because
                // the codes have no gaps, the code on any line equals 1324 plus its position in
                // the block counted from zero. For example, 1373 is at position 49. Keep that
                // relation when inserting or removing lines so the summary above stays accurate.
                _cs.Add(1324, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(889878));
                _cs.Add(1325, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(889914));
                _cs.Add(1326, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(890028));
                _cs.Add(1327, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(890082));
                _cs.Add(1328, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(890134));
                _cs.Add(1329, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(890214));
                _cs.Add(1330, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(890254));
                _cs.Add(1331, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(890282));
                _cs.Add(1332, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(890350));
                _cs.Add(1333, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(890422));
                _cs.Add(1334, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(890486));
                _cs.Add(1335, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(890534));
                _cs.Add(1336, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(890642));
                _cs.Add(1337, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(890676));
                _cs.Add(1338, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(890700));
                _cs.Add(1339, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(890748));
                _cs.Add(1340, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(890812));
                _cs.Add(1341, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(890876));
                _cs.Add(1342, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(890928));
                _cs.Add(1343, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(890998));
                _cs.Add(1344, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(891068));
                _cs.Add(1345, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(891130));
                _cs.Add(1346, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(891192));
                _cs.Add(1347, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(891226));
                _cs.Add(1348, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(891264));
                _cs.Add(1349, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(891334));
                _cs.Add(1350, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(891380));
                _cs.Add(1351, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(891426));
                _cs.Add(1352, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(891486));
                _cs.Add(1353, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(891522));
                _cs.Add(1354, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(891558));
                _cs.Add(1355, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(891656));
                _cs.Add(1356, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(891698));
                _cs.Add(1357, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(891816));
                _cs.Add(1358, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(891868));
                _cs.Add(1359, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(891936));
                _cs.Add(1360, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(891990));
                _cs.Add(1361, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892042));
                _cs.Add(1362, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892072));
                _cs.Add(1363, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892138));
                _cs.Add(1364, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892212));
                _cs.Add(1365, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892260));
                _cs.Add(1366, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892310));
                _cs.Add(1367, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892388));
                _cs.Add(1368, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892424));
                _cs.Add(1369, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892458));
                _cs.Add(1370, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892492));
                _cs.Add(1371, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892534));
                _cs.Add(1372, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892588));
                // No call reads what another added, so a line can be moved or removed without
                // changing what the other calls add. Only the position-to-code relation noted at
                // the top of this block depends on the order of lines.
                _cs.Add(1373, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892618));
                _cs.Add(1374, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892648));
                _cs.Add(1375, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892680));
                _cs.Add(1376, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892716));
                _cs.Add(1377, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892748));
                _cs.Add(1378, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892786));
                _cs.Add(1379, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892818));
                _cs.Add(1380, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892848));
                _cs.Add(1381, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892878));
                _cs.Add(1382, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892904));
                _cs.Add(1383, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892936));
                _cs.Add(1384, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892966));
                _cs.Add(1385, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(892990));
                _cs.Add(1386, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893018));
                _cs.Add(1387, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893050));
                _cs.Add(1388, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893084));
                _cs.Add(1389, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893110));
                _cs.Add(1390, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893142));
                _cs.Add(1391, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893184));
                _cs.Add(1392, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893216));
                _cs.Add(1393, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893250));
                _cs.Add(1394, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893288));
                _cs.Add(1395, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893320));
                _cs.Add(1396, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893350));
                _cs.Add(1397, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893382));
                _cs.Add(1398, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893410));
                _cs.Add(1399, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893452));
                _cs.Add(1400, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893488));
                _cs.Add(1401, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893524));
                _cs.Add(1402, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893556));
                _cs.Add(1403, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893600));
                _cs.Add(1404, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893640));
                _cs.Add(1405, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893664));
                _cs.Add(1406, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893696));
                _cs.Add(1407, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893724));
                _cs.Add(1408, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893764));
                _cs.Add(1409, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893804));
                _cs.Add(1410, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893848));
                _cs.Add(1411, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893888));
                _cs.Add(1412, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893922));
                _cs.Add(1413, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893948));
                _cs.Add(1414, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(893972));
                _cs.Add(1415, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(894002));
                _cs.Add(1416, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(894034));
                _cs.Add(1417, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(894070));
                _cs.Add(1418, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(894112));
                _cs.Add(1419, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(894146));
                _cs.Add(1420, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(894176));
                _cs.Add(1421, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(894240));
                _cs.Add(1422, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(894304));
                // This last entry, 1423, is the 100th: 1423 - 1324 + 1 = 100. Nothing follows in
                // the else branch, so the method ends once this call returns.
                _cs.Add(1423, global::eRcOvOehnaOwWvffFI. eFWJQUKe0nZ4I7fibS.eRBOVaylL(894368));
            }
        }
    }
}
