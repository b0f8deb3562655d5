/*
 * Fills two keyed collections with text read from StringTable by numeric offset. AddAreas2100 puts
 * codes 2100 to 2199 into a DRAROVEL_CSAreaList, and AddEsriNames3374 puts codes 3374 to 3482,
 * with gaps, into a T_esriNamesMap. Each method first calls StringTable.IsExcluded with its own
 * number, and if that returns true it adds nothing and leaves the collection as it was passed in.
 * Otherwise each entry pairs one code with one StringTable.Get call, in ascending code order, and
 * the offset grows with every entry. Neither method calls the other, and apart from
 * FIRST_REC_OFFSET they share no state, so the caller decides which ones run and in what order.
 */
using System.Windows.Forms;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Security;

namespace LorlaRel.NDK
{
    public static partial class __Global
    {
        #region constants
        /// <summary>
        /// This value is also used as a key in AddEsriNames3374. It must stay at 3428 for the codes
        /// in that method to remain a gapless run from 3413 to 3459, apart from the skipped 3414.
        /// </summary>
        internal const int FIRST_REC_OFFSET = 3428;
        #endregion

        #region functions
        /// <summary>
        /// Adds exactly 100 entries, one for every code from 2100 to 2199 with none skipped. Each
        /// value is the string StringTable.Get returns for the offset on that line. Nothing checks
        /// whether a key is already in _cs, so a second call on the same list passes every key to
        /// Add again, and what happens then is up to Add. The method returns nothing, so the filled
        /// list is seen only through _cs.
        /// </summary>
        private static void AddAreas2100(DRAROVEL_CSAreaList _cs)
        {
            // Exclusion number 15908 belongs to this method and 15912 to AddEsriNames3374. When it
            // is excluded the empty branch runs, no Get call is made and _cs is unchanged.
            if (StringTable.IsExcluded(15908)) { }
            else {
              // The offsets rise with the codes. Here 2100 reads 1128852 and 2101 reads 1128956, a
              // step of 104, and that step repeats through 2120.
              _cs.Add(2100, StringTable.Get(1128852));
              _cs.Add(2101, StringTable.Get(1128956));
              _cs.Add(2102, StringTable.Get(1129060));
              _cs.Add(2103, StringTable.Get(1129164));
              _cs.Add(2104, StringTable.Get(1129268));
              _cs.Add(2105, StringTable.Get(1129372));
              _cs.Add(2106, StringTable.Get(1129476));
              _cs.Add(2107, StringTable.Get(1129580));
              _cs.Add(2108, StringTable.Get(1129684));
              _cs.Add(2109, StringTable.Get(1129788));
              _cs.Add(2110, StringTable.Get(1129892));
              _cs.Add(2111, StringTable.Get(1129996));
              _cs.Add(2112, StringTable.Get(1130100));
              _cs.Add(2113, StringTable.Get(1130204));
              _cs.Add(2114, StringTable.Get(1130308));
              _cs.Add(2115, StringTable.Get(1130412));
              _cs.Add(2116, StringTable.Get(1130516));
              _cs.Add(2117, StringTable.Get(1130620));
              _cs.Add(2118, StringTable.Get(1130724));
              _cs.Add(2119, StringTable.Get(1130828));
              // From this entry on the steps between offsets vary. For example, 1130932 to 1130998
              // is only 66, so the offset for a new code cannot be worked out from its neighbours
              // and must be taken as given.
              _cs.Add(2120, StringTable.Get(1130932));
              _cs.Add(2121, StringTable.Get(1130998));
              _cs.Add(2122, StringTable.Get(1131064));
              _cs.Add(2123, StringTable.Get(1131154));
              _cs.Add(2124, StringTable.Get(1131242));
              _cs.Add(2125, StringTable.Get(1131328));
              _cs.Add(2126, StringTable.Get(1131414));
              _cs.Add(2127, StringTable.Get(1131502));
              _cs.Add(2128, StringTable.Get(1131592));
              _cs.Add(2129, StringTable.Get(1131682));
              _cs.Add(2130, StringTable.Get(1131772));
              _cs.Add(2131, StringTable.Get(1131862));
              _cs.Add(2132, StringTable.Get(1131952));
              _cs.Add(2133, StringTable.Get(1132042));
              _cs.Add(2134, StringTable.Get(1132106));
              _cs.Add(2135, StringTable.Get(1132170));
              _cs.Add(2136, StringTable.Get(1132234));
              _cs.Add(2137, StringTable.Get(1132298));
              _cs.Add(2138, StringTable.Get(1132404));
              _cs.Add(2139, StringTable.Get(1132530));
              _cs.Add(2140, StringTable.Get(1132656));
              _cs.Add(2141, StringTable.Get(1132782));
              _cs.Add(2142, StringTable.Get(1132908));
              _cs.Add(2143, StringTable.Get(1133014));
              _cs.Add(2144, StringTable.Get(1133120));
              _cs.Add(2145, StringTable.Get(1133224));
              _cs.Add(2146, StringTable.Get(1133326));
              _cs.Add(2147, StringTable.Get(1133428));
              _cs.Add(2148, StringTable.Get(1133530));
              _cs.Add(2149, StringTable.Get(1133632));
              _cs.Add(2150, StringTable.Get(1133734));
              _cs.Add(2151, StringTable.Get(1133836));
              // Steps can be as small as 46 here (1133836 to 1133882). Keeping the pairs in order
              // matters more than any fixed spacing.
              _cs.Add(2152, StringTable.Get(1133882));
              _cs.Add(2153, StringTable.Get(1133928));
              _cs.Add(2154, StringTable.Get(1133974));
              _cs.Add(2155, StringTable.Get(1134026));
              _cs.Add(2156, StringTable.Get(1134078));
              _cs.Add(2157, StringTable.Get(1134130));
              _cs.Add(2158, StringTable.Get(1134196));
              _cs.Add(2159, StringTable.Get(1134258));
              _cs.Add(2160, StringTable.Get(1134320));
              _cs.Add(2161, StringTable.Get(1134382));
              _cs.Add(2162, StringTable.Get(1134444));
              _cs.Add(2163, StringTable.Get(1134506));
              _cs.Add(2164, StringTable.Get(1134568));
              _cs.Add(2165, StringTable.Get(1134664));
              _cs.Add(2166, StringTable.Get(1134758));
              _cs.Add(2167, StringTable.Get(1134810));
              _cs.Add(2168, StringTable.Get(1134862));
              _cs.Add(2169, StringTable.Get(1134914));
              _cs.Add(2170, StringTable.Get(1134968));
              _cs.Add(2171, StringTable.Get(1135022));
              _cs.Add(2172, StringTable.Get(1135082));
              _cs.Add(2173, StringTable.Get(1135142));
              _cs.Add(2174, StringTable.Get(1135202));
              _cs.Add(2175, StringTable.Get(1135262));
              _cs.Add(2176, StringTable.Get(1135320));
              _cs.Add(2177, StringTable.Get(1135378));
              _cs.Add(2178, StringTable.Get(1135436));
              _cs.Add(2179, StringTable.Get(1135494));
              _cs.Add(2180, StringTable.Get(1135556));
              _cs.Add(2181, StringTable.Get(1135614));
              _cs.Add(2182, StringTable.Get(1135676));
              _cs.Add(2183, StringTable.Get(1135738));
              _cs.Add(2184, StringTable.Get(1135792));
              _cs.Add(2185, StringTable.Get(1135846));
              _cs.Add(2186, StringTable.Get(1135900));
              _cs.Add(2187, StringTable.Get(1135952));
              _cs.Add(2188, StringTable.Get(1136004));
              _cs.Add(2189, StringTable.Get(1136056));
              _cs.Add(2190, StringTable.Get(1136108));
              _cs.Add(2191, StringTable.Get(1136160));
              _cs.Add(2192, StringTable.Get(1136208));
              _cs.Add(2193, StringTable.Get(1136256));
              _cs.Add(2194, StringTable.Get(1136304));
              _cs.Add(2195, StringTable.Get(1136358));
              _cs.Add(2196, StringTable.Get(1136412));
              _cs.Add(2197, StringTable.Get(1136464));
              _cs.Add(2198, StringTable.Get(1136516));
              // This is the last area code filled here. Keys above 2199 are not added by AddAreas2100.
              _cs.Add(2199, StringTable.Get(1136562));
            }
          }

        /// <summary>
        /// Adds 100 entries for codes 3374 to 3482, but not every code in that range is used. 3388,
        /// 3407 to 3412, 3414 and 3460 are absent, so a lookup in _cs for those keys finds nothing
        /// this method added. As in AddAreas2100, keys are not checked before Add, and the offsets
        /// still rise with each code.
        /// </summary>
        private static void AddEsriNames3374(T_esriNamesMap _cs)
        {
            // If exclusion 15912 is set, none of the entries below are added and _cs is returned
            // to the caller untouched, even when AddAreas2100 has already filled its own list.
            if (StringTable.IsExcluded(15912)) { }
            else
            {
                  // The first offset here, 1136608, continues from the last one used in AddAreas2100,
                  // 1136562, a step of 46. The two methods therefore read adjoining parts of the
                  // stored text, and their order in the text must not be changed independently.
                  _cs.Add(3374, StringTable.Get(1136608));
                  _cs.Add(3375, StringTable.Get(1136652));
                  _cs.Add(3376, StringTable.Get(1136722));
                  _cs.Add(3377, StringTable.Get(1136780));
                  _cs.Add(3378, StringTable.Get(1136840));
                  _cs.Add(3379, StringTable.Get(1136942));
                  _cs.Add(3380, StringTable.Get(1137004));
                  _cs.Add(3381, StringTable.Get(1137070));
                  _cs.Add(3382, StringTable.Get(1137140));
                  _cs.Add(3383, StringTable.Get(1137252));
                  _cs.Add(3384, StringTable.Get(1137314));
                  _cs.Add(3385, StringTable.Get(1137374));
                  _cs.Add(3386, StringTable.Get(1137440));
                  _cs.Add(3387, StringTable.Get(1137480));
                  // Code 3388 is skipped. The offset still continues from 1137480 to 1137520, so
                  // moving an offset to fill the gap would shift it away from the entry it now
                  // belongs to.
                  _cs.Add(3389, StringTable.Get(1137520));
                  _cs.Add(3390, StringTable.Get(1137588));
                  _cs.Add(3391, StringTable.Get(1137656));
                  _cs.Add(3392, StringTable.Get(1137732));
                  _cs.Add(3393, StringTable.Get(1137808));
                  _cs.Add(3394, StringTable.Get(1137884));
                  _cs.Add(3395, StringTable.Get(1137932));
                  _cs.Add(3396, StringTable.Get(1137982));
                  _cs.Add(3397, StringTable.Get(1138016));
                  _cs.Add(3398, StringTable.Get(1138050));
                  _cs.Add(3399, StringTable.Get(1138084));
                  _cs.Add(3400, StringTable.Get(1138118));
                  _cs.Add(3401, StringTable.Get(1138170));
                  _cs.Add(3402, StringTable.Get(1138226));
                  _cs.Add(3403, StringTable.Get(1138288));
                  _cs.Add(3404, StringTable.Get(1138354));
                  _cs.Add(3405, StringTable.Get(1138466));
                  _cs.Add(3406, StringTable.Get(1138510));
                  // The codes jump here from 3406 to 3413, leaving out 3407 to 3412, and the
                  // offset moves from 1138510 to 1138554 as usual.
                  _cs.Add(3413, StringTable.Get(1138554));
                  // Code 3414 is skipped. This is the single gap that the FIRST_REC_OFFSET summary
                  // allows inside the run from 3413 to 3459.
                  _cs.Add(3415, StringTable.Get(1138654));
                  _cs.Add(3416, StringTable.Get(1138728));
                  _cs.Add(3417, StringTable.Get(1138782));
                  _cs.Add(3418, StringTable.Get(1138876));
                  _cs.Add(3419, StringTable.Get(1138970));
                  _cs.Add(3420, StringTable.Get(1139068));
                  _cs.Add(3421, StringTable.Get(1139166));
                  _cs.Add(3422, StringTable.Get(1139262));
                  _cs.Add(3423, StringTable.Get(1139364));
                  _cs.Add(3424, StringTable.Get(1139460));
                  _cs.Add(3425, StringTable.Get(1139554));
                  _cs.Add(3426, StringTable.Get(1139658));
                  _cs.Add(3427, StringTable.Get(1139762));
                  // Key FIRST_REC_OFFSET is 3428, which sits between 3427 and 3429, so the
                  // ascending order holds. If the constant were changed, this entry would move to
                  // another key and could clash with a key that is already added, or leave 3428
                  // empty.
                  _cs.Add(FIRST_REC_OFFSET, StringTable.Get(1139870));
                  _cs.Add(3429, StringTable.Get(1139978));
                  _cs.Add(3430, StringTable.Get(1140084));
                  _cs.Add(3431, StringTable.Get(1140196));
                  _cs.Add(3432, StringTable.Get(1140302));
                  _cs.Add(3433, StringTable.Get(1140406));
                  _cs.Add(3434, StringTable.Get(1140508));
                  _cs.Add(3435, StringTable.Get(1140610));
                  _cs.Add(3436, StringTable.Get(1140710));
                  _cs.Add(3437, StringTable.Get(1140810));
                  _cs.Add(3438, StringTable.Get(1140910));
                  _cs.Add(3439, StringTable.Get(1141008));
                  // Offsets here step by 46 (1141008, 1141054, 1141100). This shows again that the
                  // spacing depends on the entry and has no fixed stride.
                  _cs.Add(3440, StringTable.Get(1141054));
                  _cs.Add(3441, StringTable.Get(1141100));
                  _cs.Add(3442, StringTable.Get(1141212));
                  _cs.Add(3443, StringTable.Get(1141324));
                  _cs.Add(3444, StringTable.Get(1141434));
                  _cs.Add(3445, StringTable.Get(1141544));
                  _cs.Add(3446, StringTable.Get(1141654));
                  _cs.Add(3447, StringTable.Get(1141762));
                  _cs.Add(3448, StringTable.Get(1141802));
                  _cs.Add(3449, StringTable.Get(1141848));
                  _cs.Add(3450, StringTable.Get(1141894));
                  _cs.Add(3451, StringTable.Get(1141940));
                  _cs.Add(3452, StringTable.Get(1142044));
                  _cs.Add(3453, StringTable.Get(1142148));
                  _cs.Add(3454, StringTable.Get(1142258));
                  _cs.Add(3455, StringTable.Get(1142368));
                  _cs.Add(3456, StringTable.Get(1142478));
                  _cs.Add(3457, StringTable.Get(1142592));
                  _cs.Add(3458, StringTable.Get(1142706));
                  _cs.Add(3459, StringTable.Get(1142826));
                  // Code 3460 is skipped, so the gapless run that started at 3413 ends at 3459.
                  // The codes after this point go on without gaps up to 3482.
                  _cs.Add(3461, StringTable.Get(1142946));
                  _cs.Add(3462, StringTable.Get(1142998));
                  _cs.Add(3463, StringTable.Get(1143050));
                  _cs.Add(3464, StringTable.Get(1143118));
                  _cs.Add(3465, StringTable.Get(1143196));
                  _cs.Add(3466, StringTable.Get(1143302));
                  _cs.Add(3467, StringTable.Get(1143408));
                  _cs.Add(3468, StringTable.Get(1143474));
                  _cs.Add(3469, StringTable.Get(1143572));
                  _cs.Add(3470, StringTable.Get(1143670));
                  _cs.Add(3471, StringTable.Get(1143768));
                  _cs.Add(3472, StringTable.Get(1143866));
                  _cs.Add(3473, StringTable.Get(1143964));
                  _cs.Add(3474, StringTable.Get(1144062));
                  _cs.Add(3475, StringTable.Get(1144160));
                  _cs.Add(3476, StringTable.Get(1144258));
                  _cs.Add(3477, StringTable.Get(1144356));
                  _cs.Add(3478, StringTable.Get(1144456));
                  _cs.Add(3479, StringTable.Get(1144568));
                  _cs.Add(3480, StringTable.Get(1144696));
                  // The codes from 3461 to 3482 rise by one per line. The offsets still grow, for
                  // example by 122 from 1144802 to 1144924 for the last entry.
                  _cs.Add(3481, StringTable.Get(1144802));
                  // This is the highest code added by AddEsriNames3374, and its offset, 1144924, is
                  // the largest used in this file.
                  _cs.Add(3482, StringTable.Get(1144924));
            }
          }
        #endregion
    }
}
