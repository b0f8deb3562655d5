/*
 * Registers one hundred Transverse Mercator projected coordinate systems into a caller-supplied
 * list, but only when the guard call at the top returns false. The codes are 32426–32460,
 * 32501–32560 and 32601–32605, added in ascending order. Each Add call passes the code, a name
 * fetched by number through eRBOVaylL, a base code, the shared value 9001, the projection kind, a
 * 19-value block built by projParams, the flag false and a final per-entry number. The parameter
 * values follow the UTM zone pattern: a central meridian of -183 + 6 × zone, scale 0.9996, false
 * easting 500000, and a false northing of 10,000,000 only for the 325xx codes. The method keeps no
 * state of its own, and everything it builds goes straight into _cs.
 */
namespace LorlaRel.NDK {
    public static partial class __Global {
        /// <summary>
        /// This is one part of the partial class __Global and is private, so another member of that
        /// class must call it with the list to fill. It returns nothing and makes no null check on
        /// _cs. Entries go in one Add call at a time, so the list ends up holding them in the order
        /// written here.
        /// </summary>
        private static void addProjectedSystems32426To32605(DRAROVEL_CSProjectedCoordinateSystemList _cs) {
            // All of the registration sits in the else branch. A true result from eIyZVkxnm(16200)
            // therefore leaves _cs untouched, and the method returns having added nothing. The
            // empty then-branch is the only path that skips the work. Because the method is void,
            // a caller can't tell from a return value which branch ran; it would have to inspect
            // the list afterwards.
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(16200)) {
            } else {
                // The zone number is the last two digits of the code: 32426 gives zone 26, and
                // -183 + 6 × 26 = -27, which is the first projParams argument here. The fourth
                // argument 0d and the base code 4324 are shared by the whole 32426–32460 block.
                _cs.Add(32426, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1546472), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-27d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1923);
                // Consecutive codes step the first argument by exactly 6, so 32427 gives -21, one
                // zone east of the previous entry. Nothing in this method recomputes one value
                // from another. When editing or inserting an entry, keep the code, meridian, name
                // number and final number consistent by hand.
                _cs.Add(32427, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1546518), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-21d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1925);
                // Every entry passes 500000d as the third projParams argument and 0.9996 as the
                // ninth. The eighth is written as the integer literal 0, and the remaining
                // trailing arguments are all 0d. Only the first and fourth arguments vary anywhere
                // in this method.
                _cs.Add(32428, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1546564), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-15d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1927);
                _cs.Add(32429, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1546610), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-9d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1929);
                // 32430 and 32431 straddle zero longitude, at -3 and 3. No zone in the -183 + 6 ×
                // zone rule is centred on 0 itself.
                _cs.Add(32430, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1546656), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-3d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1931);
                _cs.Add(32431, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1546702), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(3d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1933);
                _cs.Add(32432, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1546748), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(9d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1935);
                // Across most of this block the final argument rises by 2 per code (1923, 1925,
                // 1927, …). Here it jumps to 3464 for 32433 and to 3465 for 32434, then returns to
                // 1941 at 32435. These numbers can't be derived from the code, so copy them as
                // written rather than generating them from a formula.
                _cs.Add(32433, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1546794), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(15d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 3464);
                _cs.Add(32434, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1546840), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(21d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 3465);
                _cs.Add(32435, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1546886), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(27d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1941);
                _cs.Add(32436, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1546932), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(33d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1943);
                _cs.Add(32437, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1546978), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(39d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1945);
                _cs.Add(32438, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547024), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(45d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1947);
                _cs.Add(32439, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547070), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(51d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1949);
                _cs.Add(32440, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547116), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(57d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1951);
                _cs.Add(32441, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547162), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(63d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1953);
                _cs.Add(32442, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547208), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(69d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1955);
                _cs.Add(32443, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547254), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(75d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1957);
                _cs.Add(32444, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547300), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(81d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1959);
                _cs.Add(32445, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547346), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(87d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1961);
                _cs.Add(32446, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547392), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(93d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1963);
                _cs.Add(32447, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547438), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(99d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1965);
                // 32448 and 32449 also break the step-by-2 sequence, using 1993 and 1994. The next
                // entry, 32450, goes back to 1971, continuing from 1965 at 32447 as if the two had
                // followed the pattern.
                _cs.Add(32448, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547484), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(105d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1993);
                _cs.Add(32449, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547530), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(111d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1994);
                _cs.Add(32450, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547576), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(117d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1971);
                _cs.Add(32451, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547622), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(123d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1973);
                _cs.Add(32452, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547668), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(129d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1975);
                _cs.Add(32453, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547714), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(135d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1977);
                _cs.Add(32454, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547760), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(141d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1979);
                _cs.Add(32455, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547806), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(147d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1981);
                _cs.Add(32456, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547852), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(153d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1983);
                _cs.Add(32457, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547898), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(159d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1985);
                _cs.Add(32458, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547944), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(165d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1987);
                _cs.Add(32459, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1547990), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(171d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1989);
                // 32460 is zone 60, and -183 + 6 × 60 = 177, the eastern end of the first block.
                // This method registers no codes from 32461 to 32500, so the next Add jumps
                // straight to 32501.
                _cs.Add(32460, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548036), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(177d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1991);
                // From here through 32560 the fourth argument is 1e+07 instead of 0. In the UTM
                // pattern that is the false northing for the southern series, which keeps
                // northings positive south of the equator. The meridian sequence restarts at zone
                // 1, so 32501 gives -183 + 6 = -177. The base code stays 4324 and the scale stays
                // 0.9996.
                _cs.Add(32501, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548082), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-177d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1874);
                _cs.Add(32502, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548126), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-171d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1876);
                _cs.Add(32503, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548170), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-165d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1878);
                _cs.Add(32504, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548214), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-159d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1880);
                _cs.Add(32505, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548258), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-153d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1882);
                _cs.Add(32506, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548302), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-147d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1884);
                _cs.Add(32507, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548346), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-141d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1886);
                _cs.Add(32508, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548390), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-135d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1888);
                _cs.Add(32509, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548434), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-129d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1890);
                _cs.Add(32510, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548478), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-123d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1892);
                // In this block the final numbers are mostly even, starting 1874, 1876, 1878 and
                // rising by 2. Where a northern twin exists they usually sit one above it: 32426
                // has 1923 and 32526 has 1924. The same holds for 32427 and 32527, with 1925 and
                // 1926.
                _cs.Add(32511, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548524), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-117d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1894);
                _cs.Add(32512, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548570), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-111d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1896);
                _cs.Add(32513, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548616), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-105d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1898);
                _cs.Add(32514, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548662), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-99d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1900);
                _cs.Add(32515, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548708), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-93d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1902);
                _cs.Add(32516, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548754), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-87d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1904);
                _cs.Add(32517, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548800), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-81d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1906);
                _cs.Add(32518, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548846), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-75d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1908);
                _cs.Add(32519, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548892), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-69d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1910);
                _cs.Add(32520, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548938), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-63d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1912);
                _cs.Add(32521, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1548984), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-57d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1914);
                _cs.Add(32522, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549030), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-51d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1916);
                _cs.Add(32523, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549076), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-45d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1918);
                _cs.Add(32524, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549122), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-39d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1920);
                _cs.Add(32525, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549168), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-33d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1922);
                _cs.Add(32526, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549214), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-27d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1924);
                _cs.Add(32527, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549260), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-21d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1926);
                _cs.Add(32528, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549306), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-15d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1928);
                _cs.Add(32529, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549352), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-9d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1930);
                // 32530 and 32531 mirror 32430 and 32431 at -3 and 3. Each pair differs only in
                // the fourth argument, the name number and the final number.
                _cs.Add(32530, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549398), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(-3d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1932);
                _cs.Add(32531, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549444), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(3d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1934);
                _cs.Add(32532, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549490), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(9d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1936);
                // 32533 keeps the plain sequence with 1938, while its northern counterpart 32433
                // uses 3464. The one-above pairing therefore does not hold for every zone, so
                // check each entry on its own.
                _cs.Add(32533, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549536), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(15d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1938);
                _cs.Add(32534, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549582), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(21d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1940);
                _cs.Add(32535, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549628), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(27d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1942);
                _cs.Add(32536, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549674), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(33d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1944);
                _cs.Add(32537, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549720), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(39d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1946);
                _cs.Add(32538, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549766), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(45d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1948);
                _cs.Add(32539, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549812), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(51d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1950);
                _cs.Add(32540, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549858), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(57d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1952);
                _cs.Add(32541, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549904), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(63d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1954);
                _cs.Add(32542, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549950), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(69d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1956);
                _cs.Add(32543, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1549996), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(75d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1958);
                _cs.Add(32544, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550042), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(81d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1960);
                _cs.Add(32545, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550088), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(87d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1962);
                _cs.Add(32546, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550134), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(93d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1964);
                _cs.Add(32547, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550180), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(99d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1966);
                // 32548 continues the step-by-2 run with 1968. 32549 uses 1995 instead of 1970,
                // and then 32550 resumes at 1972. Like the other breaks, keep these values exactly
                // as they are.
                _cs.Add(32548, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550226), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(105d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1968);
                _cs.Add(32549, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550272), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(111d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1995);
                _cs.Add(32550, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550318), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(117d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1972);
                _cs.Add(32551, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550364), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(123d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1974);
                _cs.Add(32552, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550410), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(129d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1976);
                _cs.Add(32553, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550456), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(135d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1978);
                _cs.Add(32554, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550502), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(141d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1980);
                _cs.Add(32555, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550548), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(147d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1982);
                _cs.Add(32556, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550594), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(153d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1984);
                _cs.Add(32557, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550640), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(159d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1986);
                _cs.Add(32558, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550686), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(165d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1988);
                _cs.Add(32559, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550732), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(171d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1990);
                // 32560 is zone 60 of the 325xx block, again at 177 and with the 1e+07 fourth
                // argument. Its final number, 1992, closes this block's even sequence. The entries
                // that follow switch to a different base code.
                _cs.Add(32560, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550778), 4324, 9001, CSPROJ_Transverse_Mercator, projParams(177d, 0d, 500000d, 1e+07, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 1992);
                // Codes 32601–32605 take GIS_EPSG_WGS84 as the base code instead of the literal
                // 4324, and they go back to a fourth argument of 0. Only zones 1 to 5 are added
                // here, each at -183 + 6 × zone, so 32601 gives -177. Their final numbers start at
                // 2000 and step by 2 (2000, 2002, 2004, …).
                _cs.Add(32601, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550824), GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator, projParams(-177d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 2000);
                // 32602 is zone 2, at -183 + 12 = -171, with final number 2002. Apart from the
                // base code, these entries take the same shape as the 324xx entries for the same
                // zones.
                _cs.Add(32602, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550864), GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator, projParams(-171d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 2002);
                _cs.Add(32603, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550904), GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator, projParams(-165d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 2004);
                _cs.Add(32604, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550944), GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator, projParams(-159d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 2006);
                // 32605 is zone 5, at -183 + 30 = -153, with final number 2008. It is the last
                // entry this method adds, so no code above 32605 is registered here. Closing the
                // else branch after it ends the method with _cs holding all one hundred new
                // entries, provided the guard returned false.
                _cs.Add(32605, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1550984), GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator, projParams(-153d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d), false, 2008);
            }
        }
    }
}
