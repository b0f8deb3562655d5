/*
 * Registers alias names on a projected coordinate system list, pairing each name with an integer
 * code. The method first asks the string resource decoder whether entry 16296 is inactive and, if
 * so, returns without adding anything. Otherwise it looks up each alias name in the decoder by a
 * numeric key and passes it to AddAlias on the caller's list, with -1 as the first argument and
 * the code as the third. The calls run in ascending code order from 28473 to 31600, and the caller
 * sees the results only through the list it passed in.
 */
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
	public static partial class __Global
	{
		/// <summary>
		/// Holds the code that sits between 29178 and 29180 in the registration sequence. Because
		/// it is internal, other code in the assembly can use the same value by name.
		/// </summary>
		internal const int GIS_DGNLT_RIS = 29179;
		/// <summary>
		/// Fills the supplied list in place and returns nothing. Every registration below goes to
		/// this one list, in the order the calls are written.
		/// </summary>
		private static void AddProjectedSystemAliases(DRAROVEL_CSProjectedCoordinateSystemList _cs)
		{
			// The check runs before any name lookup. When entry 16296 is inactive, none of the
			// aliases are registered, so the list never ends up partly filled by this method.
			if (StringResources.Decoder.IsInactive(16296))
			{
				return;
			}
			// This opens a run of twenty consecutive codes, 28473 through 28492. Within the run
			// the string key rises by 52 for each code: 1705556 goes with 28473, 1705608 with
			// 28474, and so on up to 1706544 with 28492.
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1705556), 
				28473);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1705608), 
				28474);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1705660), 
				28475);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1705712), 
				28476);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1705764), 
				28477);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1705816), 
				28478);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1705868), 
				28479);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1705920), 
				28480);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1705972), 
				28481);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1706024), 
				28482);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1706076), 
				28483);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1706128), 
				28484);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1706180), 
				28485);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1706232), 
				28486);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1706284), 
				28487);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1706336), 
				28488);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1706388), 
				28489);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1706440), 
				28490);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1706492), 
				28491);
			_cs.AddAlias(
				- 1, 
				StringResources.Decoder.GetString(1706544), 
				28492);
			// After 28492 the codes jump to 28600, and the key spacing stops being regular:
			// 1706596 to 1706638 is 42, then 1706638 to 1706654 is 16. Keys therefore cannot be
			// computed from codes, and each key and code pair has to be edited exactly as written.
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1706596), 28600);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1706638), 28991);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1706654), 28992);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1706670), 29100);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1706724), 29101);
			// From this run, 29118 to 29122, the keys step by 46 per call through most of the
			// 29xxx codes. For example, 1706778 goes with 29118 and 1706824 with 29119.
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1706778), 29118);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1706824), 29119);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1706870), 29120);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1706916), 29121);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1706962), 29122);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707008), 29168);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707054), 29169);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707100), 29170);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707146), 29171);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707192), 29172);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707238), 29177);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707284), 29178);
			// The code here is taken from GIS_DGNLT_RIS (29179), which keeps 29178, 29179 and
			// 29180 consecutive. Changing that constant also changes the code registered for this
			// alias.
			_cs.AddAlias(
				-1, 
				StringResources.Decoder.GetString(1707330), 
				__Global.GIS_DGNLT_RIS);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707376), 29180);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707422), 29181);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707468), 29182);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707514), 29183);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707560), 29184);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707606), 29185);
			// 29186 is not registered. The sequence goes from 29185 straight to 29187.
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707652), 29187);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707698), 29188);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707744), 29189);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707790), 29190);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707836), 29191);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707882), 29192);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707928), 29193);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1707974), 29194);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708020), 29195);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708066), 29738);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708126), 29739);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708186), 29871);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708252), 29872);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708314), 29873);
			// Run of 30161 to 30179. The key step is 28 up to 30169 (1708604), then 30 from 30170
			// (1708632) onward.
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708380), 30161);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708408), 30162);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708436), 30163);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708464), 30164);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708492), 30165);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708520), 30166);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708548), 30167);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708576), 30168);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708604), 30169);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708632), 30170);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708662), 30171);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708692), 30172);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708722), 30173);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708752), 30174);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708782), 30175);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708812), 30176);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708842), 30177);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708872), 30178);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708902), 30179);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708932), 30491);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1708978), 30492);
			// These two codes sit further apart in key space than their neighbours: 1709022 to
			// 1709096 is 74, and 1709096 to 1709168 is 72.
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709022), 30791);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709096), 30792);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709168), 30800);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709214), 31028);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709262), 31121);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709318), 31251);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709372), 31252);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709432), 31253);
			// Run of 31275 to 31279 with keys 30 apart. 31280 is not registered, and the next call
			// resumes at 31281.
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709486), 31275);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709516), 31276);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709546), 31277);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709576), 31278);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709606), 31279);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709636), 31281);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709674), 31282);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709718), 31283);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709756), 31291);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709794), 31292);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709838), 31293);
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709876), 31370);
			// This is the last and highest code in the method. Appending new registrations after
			// it keeps the calls in ascending code order.
			_cs.AddAlias(-1, StringResources.Decoder.GetString(1709916), 31600);
		}
	}
}
