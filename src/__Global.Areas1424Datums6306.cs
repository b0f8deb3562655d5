/*
 * Fills two registries for the static partial class __Global. registerAreas puts one hundred
 * integer keys, 1424 through 1523, into a DRAROVEL_CSAreaList. registerDatums puts a shorter run
 * of codes from 6306 to 6643, with gaps, into a DRAROVEL_CSDatumList, together with extra names
 * that refer back to codes it has just added. Each entry's value comes from
 * eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL, called with a different integer per entry, so
 * the values are produced outside these methods. Each method first calls eIyZVkxnm with its own
 * number and adds nothing when that returns true. Both methods are private, write only into the
 * list passed in, keep no state of their own and return nothing.
 */
using LorlaRel.NDK;

namespace LorlaRel.NDK {
    public static partial class __Global {


        /// <summary>
		/// Minutes per day
		/// </summary>
		internal const int MinsPerDay = 1440;
        


        /// <summary>
		/// value = 1500
		/// </summary>
		internal const int GISVIEWER3D_DELAY_TIME = 1500;
        /// <summary>
        /// Adds one entry for each key from 1424 to 1523, in ascending order, pairing each key with
        /// the eRBOVaylL result for that line's argument. The caller supplies the list, and this
        /// method neither creates nor clears it. Calling it twice on the same list repeats every
        /// Add, and what happens to a key that is already present depends on
        /// DRAROVEL_CSAreaList.Add.
        /// </summary>
        private static void registerAreas(DRAROVEL_CSAreaList _cs) {
			 
			// This check gates the whole registration. When eIyZVkxnm(15756) returns true, the
			// empty branch runs and the list is left exactly as it was passed in. Only a false
			// result reaches the Add calls below.
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(15756) ) {
			}
			else { 
				// Keys rise by exactly one per line with no gaps, so the block holds 100 entries.
				// The eRBOVaylL argument also rises from line to line (929456, 929520, 929584, and
				// so on), but in uneven steps, so the next argument is not a fixed distance from
				// the previous one.
				_cs.Add( 1424, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 929456) ) ;
				_cs.Add( 1425, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 929520) ) ;
				_cs.Add( 1426, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 929584) ) ;
				_cs.Add( 1427, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 929648) ) ;
				_cs.Add( 1428, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 929712) ) ;
				_cs.Add( 1429, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 929776) ) ;
				_cs.Add( 1430, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 929842) ) ;
				_cs.Add( 1431, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 929908) ) ;
				_cs.Add( 1432, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 929972) ) ;
				_cs.Add( 1433, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 930036) ) ;
				_cs.Add( 1434, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 930100) ) ;
				_cs.Add( 1435, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 930164) ) ;
				_cs.Add( 1436, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 930238) ) ;
				_cs.Add( 1437, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 930312) ) ;
				_cs.Add( 1438, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 930386) ) ;
				_cs.Add( 1439, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 930456) ) ;
				// MinsPerDay is the constant 1440 declared above, so this entry's key is 1440 and
				// the run 1439, 1440, 1441 stays contiguous. Changing that constant would move
				// this entry to the new value and leave no entry at 1440.
				_cs.Add( LorlaRel.NDK.__Global.MinsPerDay, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 930522) ) ;
				_cs.Add( 1441, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 930588) ) ;
				_cs.Add( 1442, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 930654) ) ;
				_cs.Add( 1443, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 930720) ) ;
				_cs.Add( 1444, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 930784) ) ;
				_cs.Add( 1445, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 930848) ) ;
				_cs.Add( 1446, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 930912) ) ;
				_cs.Add( 1447, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 930976) ) ;
				_cs.Add( 1448, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 931024) ) ;
				_cs.Add( 1449, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 931100) ) ;
				_cs.Add( 1450, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 931176) ) ;
				_cs.Add( 1451, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 931262) ) ;
				_cs.Add( 1452, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 931348) ) ;
				_cs.Add( 1453, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 931414) ) ;
				_cs.Add( 1454, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 931480) ) ;
				_cs.Add( 1455, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 931524) ) ;
				_cs.Add( 1456, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 931582) ) ;
				_cs.Add( 1457, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 931640) ) ;
				_cs.Add( 1458, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 931698) ) ;
				_cs.Add( 1459, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 931756) ) ;
				_cs.Add( 1460, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 931814) ) ;
				_cs.Add( 1461, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 931872) ) ;
				_cs.Add( 1462, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 931930) ) ;
				_cs.Add( 1463, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 931988) ) ;
				_cs.Add( 1464, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 932046) ) ;
				_cs.Add( 1465, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 932088) ) ;
				_cs.Add( 1466, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 932130) ) ;
				_cs.Add( 1467, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 932172) ) ;
				_cs.Add( 1468, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 932230) ) ;
				_cs.Add( 1469, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 932276) ) ;
				_cs.Add( 1470, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 932322) ) ;
				_cs.Add( 1471, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 932366) ) ;
				_cs.Add( 1472, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 932426) ) ;
				_cs.Add( 1473, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 932486) ) ;
				_cs.Add( 1474, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 932546) ) ;
				_cs.Add( 1475, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 932606) ) ;
				_cs.Add( 1476, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 932666) ) ;
				_cs.Add( 1477, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 932726) ) ;
				_cs.Add( 1478, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 932786) ) ;
				_cs.Add( 1479, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 932846) ) ;
				_cs.Add( 1480, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 932906) ) ;
				_cs.Add( 1481, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 932966) ) ;
				_cs.Add( 1482, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 933026) ) ;
				_cs.Add( 1483, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 933086) ) ;
				_cs.Add( 1484, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 933176) ) ;
				_cs.Add( 1485, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 933274) ) ;
				_cs.Add( 1486, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 933380) ) ;
				_cs.Add( 1487, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 933458) ) ;
				_cs.Add( 1488, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 933524) ) ;
				_cs.Add( 1489, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 933590) ) ;
				_cs.Add( 1490, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 933630) ) ;
				_cs.Add( 1491, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 933674) ) ;
				_cs.Add( 1492, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 933718) ) ;
				_cs.Add( 1493, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 933808) ) ;
				_cs.Add( 1494, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 933898) ) ;
				_cs.Add( 1495, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 933948) ) ;
				_cs.Add( 1496, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 934018) ) ;
				_cs.Add( 1497, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 934134) ) ;
				_cs.Add( 1498, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 934252) ) ;
				_cs.Add( 1499, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 934370) ) ;
				// GISVIEWER3D_DELAY_TIME is 1500, so the key here is 1500, between 1499 and 1501.
				// If that constant is edited, this entry's key changes with it and 1500 is left
				// without an entry.
				_cs.Add( LorlaRel.NDK.__Global.GISVIEWER3D_DELAY_TIME, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 934460) ) ;
				_cs.Add( 1501, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 934516) ) ;
				_cs.Add( 1502, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 934572) ) ;
				_cs.Add( 1503, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 934648) ) ;
				_cs.Add( 1504, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 934726) ) ;
				_cs.Add( 1505, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 934804) ) ;
				_cs.Add( 1506, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 934840) ) ;
				_cs.Add( 1507, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 934920) ) ;
				_cs.Add( 1508, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935000) ) ;
				_cs.Add( 1509, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935080) ) ;
				_cs.Add( 1510, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935138) ) ;
				_cs.Add( 1511, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935196) ) ;
				_cs.Add( 1512, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935256) ) ;
				_cs.Add( 1513, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935338) ) ;
				_cs.Add( 1514, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935430) ) ;
				_cs.Add( 1515, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935548) ) ;
				_cs.Add( 1516, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935582) ) ;
				_cs.Add( 1517, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935618) ) ;
				_cs.Add( 1518, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935656) ) ;
				_cs.Add( 1519, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935692) ) ;
				_cs.Add( 1520, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935726) ) ;
				_cs.Add( 1521, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935776) ) ;
				_cs.Add( 1522, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935830) ) ;
				// This is the last area entry. Its argument, 935884, sits just below the first
				// argument used in registerDatums (935934), so the two methods draw on one
				// ascending range of arguments, and new entries in either method would need
				// arguments that do not collide with that range.
				_cs.Add( 1523, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935884) ) ;
			}

		} 
        /// <summary>
        /// Registers datum codes into the caller's DRAROVEL_CSDatumList. Each Add takes a code, an
        /// eRBOVaylL result and two further integers. Each AddAlias takes -1, another eRBOVaylL
        /// result and the code of an entry already added, and each alias line sits directly after
        /// the Add of the code it names. Codes are not contiguous: the first group runs from 6306
        /// to 6326 and skips 6320, 6321, 6323 and 6325, and the second runs from 6600 to 6643 and
        /// skips 6617.
        /// </summary>
        private static void registerDatums(DRAROVEL_CSDatumList _cs) {
			 
			// This is the same gate as in registerAreas, but with 15760. A true result skips every
			// Add and AddAlias below, leaving the datum list untouched, independently of what the
			// area check returned.
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(15760) ) {
			}
			else { 
				// The third argument comes from a small set of values (7004, 7008, 7011, 7012,
				// 7019, 7022, 7024, 7030, 7043, 7049, 7050) that many codes share. The fourth
				// argument is either 0, as here, or a non-zero number that appears only once in
				// this method. Both are passed to Add unchanged.
				_cs.Add( 6306, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935934), 7004, 0 ) ;
				_cs.Add( 6307, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935956), 7012, 1253 ) ;
				_cs.Add( 6308, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 935992), 7004, 0 ) ;
                // An alias gets -1 in the first position instead of a code of its own. The code it
                // refers to is the last argument, here 6308 from the line above. This line and the
                // next both point at 6308, which shows that one code can have several alternate
                // names.
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936024), 6308 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936082), 6308 ) ;
				_cs.Add( 6309, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936094), 7022, 1234 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936110), 6309 ) ;
				_cs.Add( 6310, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936132), 7011, 0 ) ;
				_cs.Add( 6311, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936144), 7022, 1235 ) ;
				// 6312 takes 7004 like 6306, 6308 and 6314, but each of them has a different
				// fourth argument (0, 0, 1024, 1776). A shared third value therefore does not
				// imply a shared fourth one.
				_cs.Add( 6312, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936164), 7004, 1024 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936228), 6312 ) ;
				_cs.Add( 6313, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936238), 7022, 1609 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936294), 6313 ) ;
				_cs.Add( 6314, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936318), 7004, 1776 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936376), 6314 ) ;
				_cs.Add( 6315, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936388), 7011, 1517 ) ;
				_cs.Add( 6316, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936416), 7022, 1995 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936460), 6316 ) ;
				_cs.Add( 6317, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936504), 7024, 1996 ) ;
				_cs.Add( 6318, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936548), 7030, 1060 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936602), 6318 ) ;
				_cs.Add( 6319, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936612), 7019, 1061 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936644), 6319 ) ;
				// After 6319 the codes jump to 6322, 6324 and 6326, and each has one alias right
				// after it. The codes skipped in between get no entry and no alias here.
				_cs.Add( 6322, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936660), 7043, 1237 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936716), 6322 ) ;
				_cs.Add( 6324, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936732), 7043, 1240 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936804), 6324 ) ;
				_cs.Add( 6326, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936824), 7030, 0 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936880), 6326 ) ;
				// The second block begins at 6600. Codes 6600 to 6607 all use 7012 in the third
				// argument. Their fourth arguments are 1447, then 1441 to 1446 in order, then
				// 1959, so the fourth value is not sorted along with the code.
				_cs.Add( 6600, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936896), 7012, 1447 ) ;
				_cs.Add( 6601, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936926), 7012, 1441 ) ;
				_cs.Add( 6602, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936954), 7012, 1442 ) ;
				_cs.Add( 6603, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 936984), 7012, 1443 ) ;
				_cs.Add( 6604, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937012), 7012, 1444 ) ;
				_cs.Add( 6605, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937046), 7012, 1445 ) ;
				_cs.Add( 6606, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937076), 7012, 1446 ) ;
				_cs.Add( 6607, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937106), 7012, 1959 ) ;
				// 6608 and 6609 both carry 0 as their fourth argument, as do 6306, 6308, 6310,
				// 6326 and 6610. Zero is the only fourth value that repeats in this method.
				_cs.Add( 6608, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937140), 7008, 0 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937204), 6608 ) ;
				_cs.Add( 6609, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937224), 7008, 0 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937290), 6609 ) ;
				// 6610 is the only entry using 7049 in the third argument, and it has no alias.
				// The same holds for 6317 with 7024.
				_cs.Add( 6610, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937304), 7049, 0 ) ;
				_cs.Add( 6611, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937326), 7022, 1825 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937358), 6611 ) ;
				_cs.Add( 6612, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937370), 7019, 1826 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937430), 6612 ) ;
				_cs.Add( 6613, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937448), 7004, 1838 ) ;
                // 6613 has more aliases than any other code here: four AddAlias lines in a row,
                // all pointing at 6613. Every other aliased code has one or two.
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937478), 6613 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937494), 6613 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937516), 6613 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937532), 6613 ) ;
				_cs.Add( 6614, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937554), 7022, 1840 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937608), 6614 ) ;
				_cs.Add( 6615, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937622), 7022, 1888 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937658), 6615 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937692), 6615 ) ;
				_cs.Add( 6616, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937718), 7022, 1965 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937752), 6616 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937796), 6616 ) ;
				// 6617 is not registered, and the sequence resumes at 6618. 6618 is the only entry
				// using 7050 in the third argument, and neither it nor 6619 gets an alias.
				_cs.Add( 6618, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937822), 7050, 1864 ) ;
				_cs.Add( 6619, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937880), 7019, 1878 ) ;
				_cs.Add( 6620, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937900), 7012, 1880 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937920), 6620 ) ;
				_cs.Add( 6621, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937968), 7022, 1903 ) ;
				_cs.Add( 6622, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 937996), 7022, 1904 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938030), 6622 ) ;
				_cs.Add( 6623, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938056), 7022, 1906 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938116), 6623 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938130), 6623 ) ;
				// 6624's fourth argument, 4840, lies outside the 1000 to 1999 span that most
				// entries use. It is still passed on unchanged, like every other fourth value.
				_cs.Add( 6624, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938170), 7019, 4840 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938250), 6624 ) ;
				_cs.Add( 6625, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938266), 7022, 1909 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938300), 6625 ) ;
				// The fourth arguments here and at 6633, 6634, 6639, 6641 and 6642 are in the
				// 15000s (15751, 15902, 15903, 15847, 15901, 15848), even though their neighbours
				// use values below 2000.
				_cs.Add( 6626, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938326), 7022, 15751 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938354), 6626 ) ;
				_cs.Add( 6627, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938390), 7019, 1912 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938466), 6627 ) ;
				_cs.Add( 6628, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938480), 7022, 1924 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938502), 6628 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938522), 6628 ) ;
				_cs.Add( 6629, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938538), 7022, 1913 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938558), 6629 ) ;
				// 6630 to 6633 are added back to back with 7022 and no aliases. Their fourth
				// arguments go 1914, 1915, 1916 and then jump to 15902.
				_cs.Add( 6630, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938572), 7022, 1914 ) ;
				_cs.Add( 6631, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938606), 7022, 1915 ) ;
				_cs.Add( 6632, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938624), 7022, 1916 ) ;
				_cs.Add( 6633, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938652), 7022, 15902 ) ;
				_cs.Add( 6634, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938678), 7022, 15903 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938718), 6634 ) ;
				_cs.Add( 6635, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938734), 7022, 1919 ) ;
				_cs.Add( 6636, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938758), 7022, 1921 ) ;
				_cs.Add( 6637, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938786), 7022, 1922 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938846), 6637 ) ;
				// 6638 uses 7008, the same third value as 6608 and 6609, but its fourth argument
				// is 1923 rather than 0.
				_cs.Add( 6638, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938874), 7008, 1923 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938936), 6638 ) ;
				_cs.Add( 6639, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 938992), 7022, 15847 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 939006), 6639 ) ;
				// 6640 is the only entry between 6639 and 6643 that does not use 7022 in the third
				// argument. It takes 7030, like 6318 and 6326.
				_cs.Add( 6640, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 939038), 7030, 1934 ) ;
				_cs.Add( 6641, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 939142), 7022, 15901 ) ;
				_cs.Add( 6642, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 939166), 7022, 15848 ) ;
				// This is the last entry and the highest code, 6643. No alias follows it, and the
				// method returns right after it without touching the list again.
				_cs.Add( 6643, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 939204), 7022, 1931 ) ;
			}

		} 
    }

	

} // namespace LorlaRel.NDK
