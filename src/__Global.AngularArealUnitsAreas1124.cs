/*
 * Fills coordinate-system lookup lists with fixed entries. Angular and areal units go into a
 * DRAROVEL_CSUnitsList, each with a numeric code, two strings fetched through
 * eFWJQUKe0nZ4I7fibS.eRBOVaylL, a unit type and a conversion factor; area entries go into a
 * DRAROVEL_CSAreaList as a code and one string. The three methods share only the constants
 * declared here, and each only appends to the list it is given. InitAngularUnits and InitAreas
 * append only when eFWJQUKe0nZ4I7fibS.eIyZVkxnm returns false for their argument, while
 * InitArealUnits appends unconditionally. None checks the list's contents first, so calling a
 * method twice on one list repeats its Add calls.
 */
#pragma warning disable 547
#pragma warning disable 659

using System.Windows.Threading;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
using ADODB;
using DAO;
using ADOX;
using System.Collections.Concurrent;

using eRcOvOehnaOwWvffFI;
using LorlaRel.NDK.WPF;

namespace LorlaRel.NDK
{
	public static partial class __Global
	{
		/// <summary>
		/// Key used in InitAreas between 1183 and 1185, so the keys there form a gapless run;
		/// changing this value moves that entry or collides with a neighbouring code.
		/// </summary>
		internal const int PG_TIMESTAMPTZ = 1184;
		/// <summary>
		/// Equals pi / 180 to double precision. It is the factor for codes 9102 and 9122, and
		/// several other factors in InitAngularUnits are exact fractions of it or of pi.
		/// </summary>
		internal const double DEGREE1 = 0.017453292519943295;
		
		/// <summary>
		/// Appends angular units with codes from 9101 to 9122, not contiguous. The last argument is
		/// the multiplier in a scale where code 9101 has factor 1.
		/// </summary>
		private static void InitAngularUnits( DRAROVEL_CSUnitsList _cs )
		{
			// When eIyZVkxnm returns true the method returns with _cs unchanged, so none of the
			// eleven entries is added.
			if ( !eFWJQUKe0nZ4I7fibS.eIyZVkxnm(15612) )
			{
				_cs.Add(9101, eFWJQUKe0nZ4I7fibS.eRBOVaylL(784620), eFWJQUKe0nZ4I7fibS.eRBOVaylL(784636), DRAROVEL_CSUnitsType.gisCSUnitsTypeAngular, 1);
				_cs.Add(9102, eFWJQUKe0nZ4I7fibS.eRBOVaylL(784646), eFWJQUKe0nZ4I7fibS.eRBOVaylL(784662), DRAROVEL_CSUnitsType.gisCSUnitsTypeAngular, DEGREE1);
				// This factor is DEGREE1 / 60, and the next line's is DEGREE1 / 3600: for example
				// 0.017453292519943295 / 3600 gives 4.84813681109536e-06.
				_cs.Add(9103, eFWJQUKe0nZ4I7fibS.eRBOVaylL(784672), eFWJQUKe0nZ4I7fibS.eRBOVaylL(784696), DRAROVEL_CSUnitsType.gisCSUnitsTypeAngular, 0.0002908882086657216);
				_cs.Add(9104, eFWJQUKe0nZ4I7fibS.eRBOVaylL(784706), eFWJQUKe0nZ4I7fibS.eRBOVaylL(784730), DRAROVEL_CSUnitsType.gisCSUnitsTypeAngular, 4.84813681109536e-06);
				// This entry and 9106 both use pi / 200 (3.14159... / 200 = 0.015707963267948967),
				// just as 9102 and 9122 share DEGREE1, so a factor alone does not identify a code.
				_cs.Add(9105, eFWJQUKe0nZ4I7fibS.eRBOVaylL(784740), eFWJQUKe0nZ4I7fibS.eRBOVaylL(784752), DRAROVEL_CSUnitsType.gisCSUnitsTypeAngular, 0.015707963267948967);
				_cs.Add(9106, eFWJQUKe0nZ4I7fibS.eRBOVaylL(784764), eFWJQUKe0nZ4I7fibS.eRBOVaylL(784774), DRAROVEL_CSUnitsType.gisCSUnitsTypeAngular, 0.015707963267948967);
				// These four entries pass an empty literal instead of a second looked-up string.
				// Their factors are 1e-06 here and, on the next three lines, pi / 20000, pi /
				// 2000000 and pi / 3200.
				_cs.Add(9109, eFWJQUKe0nZ4I7fibS.eRBOVaylL(784784), "", DRAROVEL_CSUnitsType.gisCSUnitsTypeAngular, 1e-06);
				_cs.Add(9112, eFWJQUKe0nZ4I7fibS.eRBOVaylL(784810), "", DRAROVEL_CSUnitsType.gisCSUnitsTypeAngular, 0.00015707963267948965);
				_cs.Add(9113, eFWJQUKe0nZ4I7fibS.eRBOVaylL(784848), "", DRAROVEL_CSUnitsType.gisCSUnitsTypeAngular, 1.5707963267948967e-06);
				_cs.Add(9114, eFWJQUKe0nZ4I7fibS.eRBOVaylL(784886), "", DRAROVEL_CSUnitsType.gisCSUnitsTypeAngular, 0.0009817477042468104);
				_cs.Add(9122, eFWJQUKe0nZ4I7fibS.eRBOVaylL(784906), eFWJQUKe0nZ4I7fibS.eRBOVaylL(784922), DRAROVEL_CSUnitsType.gisCSUnitsTypeAngular, DEGREE1);
			}
		}

		/// <summary>
		/// Appends three areal units with codes 904101 to 904103 and has no guard, so it adds them
		/// on every call. The factors 4046.8564224 and 4046.87261 differ only from the second
		/// decimal on, so each must stay paired with its own code.
		/// </summary>
		private static void InitArealUnits( DRAROVEL_CSUnitsList _cs )
		{
			_cs.Add(904101, eFWJQUKe0nZ4I7fibS.eRBOVaylL(784932), eFWJQUKe0nZ4I7fibS.eRBOVaylL(784948), DRAROVEL_CSUnitsType.gisCSUnitsTypeAreal, 10000);
			_cs.Add(904102, eFWJQUKe0nZ4I7fibS.eRBOVaylL(784954), eFWJQUKe0nZ4I7fibS.eRBOVaylL(784994), DRAROVEL_CSUnitsType.gisCSUnitsTypeAreal, 4046.8564224);
			_cs.Add(904103, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785002), eFWJQUKe0nZ4I7fibS.eRBOVaylL(785034), DRAROVEL_CSUnitsType.gisCSUnitsTypeAreal, 4046.87261);
		}
		
		/// <summary>
		/// Appends one hundred area entries, codes 1124 through 1223 with no gaps, each with a
		/// single string from eRBOVaylL. As in InitAngularUnits, nothing is added when eIyZVkxnm
		/// returns true for its argument.
		/// </summary>
		private static void InitAreas( DRAROVEL_CSAreaList _cs )
		{
			if ( !eFWJQUKe0nZ4I7fibS.eIyZVkxnm(15616) )
			{
				_cs.Add(1124, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785042));
				_cs.Add(1125, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785054));
				_cs.Add(1126, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785072));
				_cs.Add(1127, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785088));
				_cs.Add(1128, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785102));
				_cs.Add(1129, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785120));
				_cs.Add(1130, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785134));
				_cs.Add(1131, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785150));
				_cs.Add(1132, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785174));
				_cs.Add(1133, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785188));
				_cs.Add(1134, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785208));
				_cs.Add(1135, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785316));
				_cs.Add(1136, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785384));
				_cs.Add(1137, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785400));
				_cs.Add(1138, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785424));
				_cs.Add(1139, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785436));
				_cs.Add(1140, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785452));
				_cs.Add(1141, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785470));
				_cs.Add(1142, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785488));
				_cs.Add(1143, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785506));
				_cs.Add(1144, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785520));
				_cs.Add(1145, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785550));
				_cs.Add(1146, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785572));
				_cs.Add(1147, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785596));
				_cs.Add(1148, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785626));
				_cs.Add(1149, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785648));
				_cs.Add(1150, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785720));
				_cs.Add(1151, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785736));
				_cs.Add(1152, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785756));
				_cs.Add(1153, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785776));
				_cs.Add(1154, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785788));
				_cs.Add(1155, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785802));
				_cs.Add(1156, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785838));
				_cs.Add(1157, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785862));
				_cs.Add(1158, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785886));
				_cs.Add(1159, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785908));
				_cs.Add(1160, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785926));
				_cs.Add(1161, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785942));
				_cs.Add(1162, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785966));
				_cs.Add(1163, eFWJQUKe0nZ4I7fibS.eRBOVaylL(785984));
				_cs.Add(1164, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786000));
				_cs.Add(1165, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786020));
				_cs.Add(1166, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786044));
				_cs.Add(1167, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786062));
				_cs.Add(1168, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786086));
				_cs.Add(1169, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786120));
				_cs.Add(1170, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786138));
				_cs.Add(1171, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786152));
				_cs.Add(1172, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786166));
				_cs.Add(1173, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786192));
				_cs.Add(1174, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786236));
				_cs.Add(1175, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786266));
				_cs.Add(1176, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786292));
				_cs.Add(1177, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786314));
				_cs.Add(1178, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786328));
				_cs.Add(1179, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786346));
				_cs.Add(1180, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786358));
				_cs.Add(1181, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786390));
				_cs.Add(1182, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786442));
				_cs.Add(1183, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786458));
				// Two keys in this run come from constants: PG_TIMESTAMPTZ here and PG_INTERVAL
				// two lines below. The run stays continuous only while PG_TIMESTAMPTZ is 1184 and
				// PG_INTERVAL is 1186.
				_cs.Add(PG_TIMESTAMPTZ, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786470));
				_cs.Add(1185, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786490));
				_cs.Add(PG_INTERVAL, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786504));
				_cs.Add(1187, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786520));
				_cs.Add(1188, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786556));
				_cs.Add(1189, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786576));
				_cs.Add(1190, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786588));
				_cs.Add(1191, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786614));
				_cs.Add(1192, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786634));
				_cs.Add(1193, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786650));
				_cs.Add(1194, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786670));
				_cs.Add(1195, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786696));
				_cs.Add(1196, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786710));
				_cs.Add(1197, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786728));
				_cs.Add(1198, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786746));
				_cs.Add(1199, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786762));
				_cs.Add(1200, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786778));
				_cs.Add(1201, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786818));
				_cs.Add(1202, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786838));
				_cs.Add(1203, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786900));
				_cs.Add(1204, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786914));
				_cs.Add(1205, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786938));
				_cs.Add(1206, eFWJQUKe0nZ4I7fibS.eRBOVaylL(786984));
				_cs.Add(1207, eFWJQUKe0nZ4I7fibS.eRBOVaylL(787012));
				_cs.Add(1208, eFWJQUKe0nZ4I7fibS.eRBOVaylL(787030));
				_cs.Add(1209, eFWJQUKe0nZ4I7fibS.eRBOVaylL(787054));
				_cs.Add(1210, eFWJQUKe0nZ4I7fibS.eRBOVaylL(787082));
				_cs.Add(1211, eFWJQUKe0nZ4I7fibS.eRBOVaylL(787104));
				_cs.Add(1212, eFWJQUKe0nZ4I7fibS.eRBOVaylL(787124));
				_cs.Add(1213, eFWJQUKe0nZ4I7fibS.eRBOVaylL(787144));
				_cs.Add(1214, eFWJQUKe0nZ4I7fibS.eRBOVaylL(787224));
				_cs.Add(1215, eFWJQUKe0nZ4I7fibS.eRBOVaylL(787242));
				_cs.Add(1216, eFWJQUKe0nZ4I7fibS.eRBOVaylL(787270));
				_cs.Add(1217, eFWJQUKe0nZ4I7fibS.eRBOVaylL(787362));
				_cs.Add(1218, eFWJQUKe0nZ4I7fibS.eRBOVaylL(787376));
				_cs.Add(1219, eFWJQUKe0nZ4I7fibS.eRBOVaylL(787398));
				_cs.Add(1220, eFWJQUKe0nZ4I7fibS.eRBOVaylL(787484));
				_cs.Add(1221, eFWJQUKe0nZ4I7fibS.eRBOVaylL(787532));
				_cs.Add(1222, eFWJQUKe0nZ4I7fibS.eRBOVaylL(787546));
				// Last entry. From 1124 up to here each key is one more than the line before it.
				_cs.Add(1223, eFWJQUKe0nZ4I7fibS.eRBOVaylL(787566));
			}
		}
	} //end __Global
} //end namespace
