/*
 * Registers a fixed set of coordinate-system entries into a caller-supplied list, keyed by codes
 * from 4754 through 6135 in ascending order. One static method runs a single guard check and, only
 * if it passes, makes one Add call per entry. Each Add call gets an integer code, a name fetched
 * by a numeric key, five more values and a final numeric value. No state is kept between calls, so
 * the list argument is the only thing that changes.
 */
using System.Security;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;
namespace LorlaRel.NDK
{
	/// <exclude/>
	public static partial class __Global {
		/// <summary>
		/// The value 1186 is passed as the last argument of the entry for code 5371. Changing it
		/// changes that registered value, and any other code that reads this internal constant.
		/// </summary>
		internal const int PG_INTERVAL = 1186  ;

		/// <summary>
		/// The guard call with key 15776 decides whether any entry is added. If it returns false,
		/// the method returns without touching _cs, so the list can be left without these codes.
		/// Codes 4812 and 4822 are skipped in the sequence. What Add does with a code that is
		/// already present depends on DRAROVEL_CSGeographicCoordinateSystemList and is not handled
		/// here.
		/// </summary>
		static void AddGeographicCoordinateSystems4754To6135 ( DRAROVEL_CSGeographicCoordinateSystemList _cs ) { if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 15776 ) ) {
            // From 4754 to 4765, the third argument is the code plus 2000, so 4754 gives 6754 and
            // 4765 gives 6765. The fourth and fifth arguments stay at 8901 and 9122 throughout
            // this run, and the sixth is true here as in every call. The name comes from eRBOVaylL
            // with its own numeric key; the keys increase from entry to entry.
            _cs.Add(4754, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953094) , 6754, 8901, 9122, true, 1143) ;
            _cs.Add(4755, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953112) , 6755, 8901, 9122, true, 1122) ;
            _cs.Add(4756, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953126) , 6756, 8901, 9122, true, 3328) ;
            _cs.Add(4757, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953144) , 6757, 8901, 9122, true, 1210) ;
            _cs.Add(4758, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953158) , 6758, 8901, 9122, true, 1128) ;
            _cs.Add(4759, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953176) , 6759, 8901, 9122, true, 1511) ;
            _cs.Add(4760, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953208) , 6760, 8901, 9122, true, 1262) ;
            _cs.Add(4761, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953224) , 6761, 8901, 9122, true, 1076) ;
            _cs.Add(4762, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953240) , 6762, 8901, 9122, true, 1047) ;
            _cs.Add(4763, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953258) , 6763, 8901, 9122, true, 3208) ;
            _cs.Add(4764, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953288) , 6764, 8901, 9122, true, 3558) ;
            _cs.Add(4765, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953310) , 6765, 8901, 9122, true, 1212) ;
            // From 4801 onward, the code-plus-2000 rule for the third argument still holds: 4801
            // gives 6801 and 4904 gives 6904. The fourth argument now varies between 8902 and 8913
            // instead of staying at 8901.
            _cs.Add(4801, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953340) , 6801, 8907, 9122, true, 1286) ;
            _cs.Add(4802, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953372) , 6802, 8904, 9122, true, 3229) ;
            _cs.Add(4803, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953412) , 6803, 8902, 9122, true, 1294) ;
            _cs.Add(4804, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953442) , 6804, 8908, 9122, true, 1316) ;
            _cs.Add(4805, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953478) , 6805, 8909, 9122, true, 1321) ;
            _cs.Add(4806, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953500) , 6806, 8906, 9122, true, 3343) ;
            // 9105 is passed as the fifth argument only when the fourth is 8903. This holds for
            // codes 4807, 4810, 4811, 4816, 4819, 4821, 4901 and 4902. Every other entry passes
            // 9122.
            _cs.Add(4807, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953536) , 6807, 8903, 9105, true, 3694) ;
            _cs.Add(4808, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953558) , 6808, 8908, 9122, true, 1355) ;
            _cs.Add(4809, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953590) , 6809, 8910, 9122, true, 1347) ;
            _cs.Add(4810, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953632) , 6810, 8903, 9105, true, 3273) ;
            _cs.Add(4811, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953668) , 6811, 8903, 9105, true, 1365) ;
            _cs.Add(4813, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953706) , 6813, 8908, 9122, true, 1285) ;
            _cs.Add(4814, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953740) , 6814, 8911, 9122, true, 3313) ;
            _cs.Add(4815, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953772) , 6815, 8912, 9122, true, 3254) ;
            _cs.Add(4816, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953800) , 6816, 8903, 9105, true, 1618) ;
            _cs.Add(4817, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953832) , 6817, 8913, 9122, true, 1352) ;
            _cs.Add(4818, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953862) , 6818, 8909, 9122, true, 1306) ;
            _cs.Add(4819, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953890) , 6819, 8903, 9105, true, 1366) ;
            _cs.Add(4820, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953938) , 6820, 8908, 9122, true, 1360) ;
            _cs.Add(4821, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(953970) , 6821, 8903, 9105, true, 1365) ;
            // From here on, the third argument no longer follows the code-plus-2000 rule. It is
            // taken from a separate increasing series that starts at 1044 for code 4823 and ends
            // at 1100 for code 6135.
            _cs.Add(4823, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954008) , 1044, 8901, 9122, true, 3645) ;
            _cs.Add(4824, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954028) , 1046, 8901, 9122, true, 3646) ;
            _cs.Add(4901, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954048) , 6901, 8903, 9105, true, 1326) ;
            _cs.Add(4902, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954070) , 6902, 8903, 9105, true, 1369) ;
            _cs.Add(4903, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954092) , 6903, 8905, 9122, true, 2366) ;
            _cs.Add(4904, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954132) , 6904, 8902, 9122, true, 1294) ;
            // For this entry the third argument is the named constant CSPROJ_Krovak_North_Oriented
            // rather than a literal. Its value is set where that constant is declared.
            _cs.Add(5013, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954172) , CSPROJ_Krovak_North_Oriented, 8901, 9122, true, 3670) ;
            _cs.Add(5132, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954188) , 1048, 8901, 9122, true, 1364) ;
            _cs.Add(5228, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954212) , 1052, 8901, 9122, true, 1079) ;
            // This is the only entry from 4823 onward whose fourth argument is not 8901; it passes
            // 8909. Its last argument, 1079, matches the one for code 5228.
            _cs.Add(5229, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954234) , 1055, 8909, 9122, true, 1079) ;
            _cs.Add(5233, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954268) , 1053, 8901, 9122, true, 3310) ;
            _cs.Add(5246, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954282) , 1056, 8901, 9122, true, 1055) ;
            _cs.Add(5252, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954302) , 1057, 8901, 9122, true, 1237) ;
            _cs.Add(5264, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954316) , 1058, 8901, 9122, true, 1048) ;
            _cs.Add(5324, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954340) , 1060, 8901, 9122, true, 1120) ;
            // The last argument is the constant PG_ACLITEM rather than a literal. Its value is set
            // where that constant is declared.
            _cs.Add(5340, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954358) , 1062, 8901, 9122, true, PG_ACLITEM) ;
            _cs.Add(5354, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954384) , 1063, 8901, 9122, true, 1049) ;
            _cs.Add(5360, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954400) , 1064, 8901, 9122, true, 1066) ;
            _cs.Add(5365, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954428) , 1065, 8901, 9122, true, 1074) ;
            // Passes PG_INTERVAL, which is 1186, as the last argument.
            _cs.Add(5371, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954440) , 1066, 8901, 9122, true, PG_INTERVAL) ;
            _cs.Add(5373, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954470) , 1067, 8901, 9122, true, 1189) ;
            _cs.Add(5381, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954486) , 1068, 8901, 9122, true, 1247) ;
            _cs.Add(5393, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954514) , 1069, 8901, 9122, true, 1087) ;
            _cs.Add(5451, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954548) , 1070, 8901, 9122, true, 3876) ;
            _cs.Add(5464, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954582) , 1071, 8901, 9122, true, 3219) ;
            _cs.Add(5467, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954618) , 1072, 8901, 9122, true, 3290) ;
            _cs.Add(5489, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954656) , 1073, 8901, 9122, true, 2824) ;
            _cs.Add(5524, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954672) , 1074, 8901, 9122, true, 3874) ;
            _cs.Add(5527, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954714) , 1075, 8901, 9122, true, 1053) ;
            _cs.Add(5546, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954734) , 1076, 8901, 9122, true, 1187) ;
            _cs.Add(5561, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954748) , 1077, 8901, 9122, true, 1242) ;
            _cs.Add(5593, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954768) , 1078, 8901, 9122, true, 3889) ;
            _cs.Add(5681, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954786) , 1081, 8901, 9122, true, 3339) ;
            _cs.Add(5886, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954802) , 1095, 8901, 9122, true, 1234) ;
            // This last entry, 6135, is the upper end of the range in the method name. Any entry
            // added after it should keep the codes ascending and stay inside the guarded block.
            _cs.Add(6135, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(954820) , 1100, 8901, 9122, true, 1063) ;
        }
        }
	}
}
