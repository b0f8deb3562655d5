/*
 * Fills two lookup collections with fixed tables that pair integer codes with name strings. One
 * method adds codes 2300 through 2399 to a DRAROVEL_CSAreaList, and the other adds codes 3583
 * through 3682 to a T_esriNamesMap. Each is a private static member of the partial __Global class:
 * it takes the collection from its caller, only calls Add on it, and keeps no state of its own
 * between calls. Both first ask DebugX.DebugX.Trace, with their own constant, whether to skip
 * every Add. Neither method depends on the other, so they can run in either order.
 */
namespace LorlaRel.NDK
{
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using System.Windows;
    using System.Windows.Threading;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Diagnostics;
    using System.Runtime.InteropServices;

    using System.Web;


    using System.Security.Cryptography;
    using System.Security.Permissions;

    public static partial class __Global
	{

		/// <summary>
		/// Adds one entry per code from 2300 to 2399 in ascending order with no gaps. The number in
		/// the method name matches the first code. Nothing is returned; the caller sees the result
		/// only as new contents of _cs, which it owns. _cs is dereferenced by the first Add without
		/// a null check, unless the trace guard returns first.
		/// </summary>
		private static void AddAreas2300( DRAROVEL_CSAreaList _cs )
		{
			// When Trace returns true, the method leaves before any Add, so _cs gets none of this
			// block's entries. This guard never leaves the table half filled.
			if ( DebugX.DebugX.Trace( 0x03E40 ) ) return;

			// Each call passes the code first and the name second. The padding inside the
			// parentheses lies outside the quotes, so it only aligns the columns and adds no
			// spaces to the stored names. The block holds 2399 − 2300 + 1 = 100 entries.
			_cs.Add   (2300, "Ains_1965_Amerasia_and_Oceania"  ) ;
			_cs.Add   (2301, "Ains_1965_Aussie_Tas"            ) ;
			_cs.Add   (2302, "Ains_1965_Aust_NSW_ACT"          ) ;
			_cs.Add   (2303, "Ains_1965_Aust_N_Terr"           ) ;
			_cs.Add   (2304, "Ains_1965_Aust_Qld"              ) ;
			_cs.Add   (2305, "Ains_1965_Aust_South"            ) ;
			_cs.Add   (2306, "Ains_1965_Aust_Vic"              ) ;
			_cs.Add   (2307, "Ains_1965_Aust_West"             ) ;
			// Entries are ordered by code, not by name. For example, 2308 follows the Aust_ names,
			// and Beijing names appear again at 2347 after Bermuda_1957 at 2346. Anything that
			// walks these entries should rely on code order only.
			_cs.Add   (2308, "Ains_1965_Europe"                ) ;
			_cs.Add   (2309, "Ains_1965_Eastern_Asia"          ) ;
			_cs.Add   (2310, "Ains_1965_Euro_RussiaA"          ) ;
			_cs.Add   (2311, "Ains_1965_Euro_RussiaB"          ) ;
			_cs.Add   (2312, "Ains_1965_Euro_RussiaC"          ) ;
			_cs.Add   (2313, "Ains_1965_MidEast_CentralAsia"   ) ;
			_cs.Add   (2314, "Ains_1965_New_Zealand"           ) ;
			_cs.Add   (2315, "Ains_1965_North_Africa"          ) ;
			_cs.Add   (2316, "Ains_1965_Papua_New_Guinea"      ) ;
			_cs.Add   (2317, "Ains_1965_Philippines"           ) ;
			_cs.Add   (2318, "Ains_1965_South_Asia"            ) ;
			_cs.Add   (2319, "Ains_1965_Taiwan"                ) ;
			_cs.Add   (2320, "Ains_1965_West_Africa"           ) ;
			_cs.Add   (2321, "Albanian_1987_GK_Zone_4"         ) ;
			_cs.Add   (2322, "Albanian_1987_GK_Zone_5"         ) ;
			_cs.Add   (2323, "Arc_1950_Lo13"                   ) ;
			_cs.Add   (2324, "Arc_1950_Lo15"                   ) ;
			_cs.Add   (2325, "Arc_1950_Lo17"                   ) ;
			_cs.Add   (2326, "Arc_1950_Lo19"                   ) ;
			_cs.Add   (2327, "Arc_1950_Lo21"                   ) ;
			_cs.Add   (2328, "Arc_1950_Lo23"                   ) ;
			_cs.Add   (2329, "Arc_1950_Lo25"                   ) ;
			_cs.Add   (2330, "Arc_1950_Lo27"                   ) ;
			_cs.Add   (2331, "Arc_1950_Lo29"                   ) ;
			_cs.Add   (2332, "Arc_1950_Lo31"                   ) ;
			_cs.Add   (2333, "Arc_1950_Lo33"                   ) ;
			_cs.Add   (2334, "Arc_1950_Lo35"                   ) ;
			_cs.Add   (2335, "Batavia_Jakarta"                 ) ;
			// The Beijing names from 2336 to 2343 differ only in their suffixes. 2347 and 2348
			// differ only in the case of one letter (GK versus Gk), so a case-insensitive
			// comparison treats those two names as equal.
			_cs.Add   (2336, "Beijing_1954_3_Degree_GK_13N"    ) ;
			_cs.Add   (2337, "Beijing_1954_3_Degree_GK_13_90"  ) ;
			_cs.Add   (2338, "Beijing_1954_3_Degree_GK_14N"    ) ;
			_cs.Add   (2339, "Beijing_1954_3_Degree_GK_14_84"  ) ;
			_cs.Add   (2340, "Beijing_1954_3_Degree_GK_15N"    ) ;
			_cs.Add   (2341, "Beijing_1954_3_Degree_GK_15_78"  ) ;
			_cs.Add   (2342, "Beijing_1954_3_Degree_GK_Zone_13") ;
			_cs.Add   (2343, "Beijing_1954_3_Degree_GK_Zone_14") ;
			_cs.Add   (2344, "Bekaa_Valley_1920_NE"            ) ;
			_cs.Add   (2345, "Bekaa_Valley_1920_SE"            ) ;
			_cs.Add   (2346, "Bermuda_1957"                    ) ;
			_cs.Add   (2347, "Beijing_1954_GK_Zone_13_2"       ) ;
			_cs.Add   (2348, "Beijing_1954_Gk_Zone_13_2"       ) ;
			_cs.Add   (2349, "Bogota_1975_Bogota"              ) ;
			_cs.Add   (2350, "Bogota_1975_UTM_Zone_17N"        ) ;
			_cs.Add   (2351, "Bogota_Ciudad_Bogot"             ) ;
			_cs.Add   (2352, "Camacupa_TM_115_SW"              ) ;
			_cs.Add   (2353, "Camacupa_UTM_32S"                ) ;
			_cs.Add   (2354, "Camacupa_UTM_33S"                ) ;
			// Codes 2355 to 2362 form four pairs, each an _N name followed by its _S name on the
			// next code.
			_cs.Add   (2355, "Ararat_1927_Armenia_N"           ) ;
			_cs.Add   (2356, "Ararat_1927_Armenia_S"           ) ;
			_cs.Add   (2357, "Lachi_1955_Armenia_N"            ) ;
			_cs.Add   (2358, "Lachi_1955_Armenia_S"            ) ;
			_cs.Add   (2359, "Segovia_1977_Armenia_N"          ) ;
			_cs.Add   (2360, "Segovia_1977_Armenia_S"          ) ;
			_cs.Add   (2361, "Baku_1942_Armenia_N"             ) ;
			_cs.Add   (2362, "Baku_1942_Armenia_S"             ) ;
			_cs.Add   (2363, "Prague_1896_Krovak"              ) ;
			_cs.Add   (2364, "Carthage_Degree"                 ) ;
			// Codes 2365 through 2368 all carry this same name, and it appears again at 3583 in
			// the other method. A name therefore does not identify a single code; only the code is
			// unique within each method.
			_cs.Add   (2365, "Carthage_UTM_Zone_32N"           ) ;
			_cs.Add   (2366, "Carthage_UTM_Zone_32N"           ) ;
			_cs.Add   (2367, "Carthage_UTM_Zone_32N"           ) ;
			_cs.Add   (2368, "Carthage_UTM_Zone_32N"           ) ;
			_cs.Add   (2369, "Carthage_Nord_Tunisie"           ) ;
			_cs.Add   (2370, "Carthage_Sud_Tunisie"            ) ;
			_cs.Add   (2371, "Chatham_Islands_1971"            ) ;
			// 2372 and 2373 share one name, as do 2374 and 2375.
			_cs.Add   (2372, "Chua_UTM_Zone_23N"               ) ;
			_cs.Add   (2373, "Chua_UTM_Zone_23N"               ) ;
			_cs.Add   (2374, "Chua_UTM_Zone_23S"               ) ;
			_cs.Add   (2375, "Chua_UTM_Zone_23S"               ) ;
			_cs.Add   (2376, "Corrego_Alegre_Brazil_Grid"      ) ;
			_cs.Add   (2377, "Corrego_Alegre_UTM_Zone_22N"     ) ;
			_cs.Add   (2378, "Corrego_Alegre_UTM_Zone_23N"     ) ;
			// The six VN_2000 entries form two groups of three, for zones 48N and 49N. Each group
			// is ordered E_NE, then W_NW, then the plain zone name.
			_cs.Add   (2379, "VN_2000_UTM_Zone_48N_E_NE"       ) ;
			_cs.Add   (2380, "VN_2000_UTM_Zone_48N_W_NW"       ) ;
			_cs.Add   (2381, "VN_2000_UTM_Zone_48N"            ) ;
			_cs.Add   (2382, "VN_2000_UTM_Zone_49N_E_NE"       ) ;
			_cs.Add   (2383, "VN_2000_UTM_Zone_49N_W_NW"       ) ;
			_cs.Add   (2384, "VN_2000_UTM_Zone_49N"            ) ;
			_cs.Add   (2385, "Cuieiras_M_TM_62"                ) ;
			_cs.Add   (2386, "Cuieiras_M_TM_65"                ) ;
			_cs.Add   (2387, "Cuieiras_M_TM_66"                ) ;
			_cs.Add   (2388, "Cuieiras_M_UTM_21S"              ) ;
			_cs.Add   (2389, "Cuieiras_M_UTM_20S"              ) ;
			// These two names also begin with NAD_1983, but they sit in this block rather than in
			// the run that starts at 3585 in the other method.
			_cs.Add   (2390, "NAD_1983_CORS96_Maine_East"      ) ;
			_cs.Add   (2391, "NAD_1983_CORS96_Maine_West"      ) ;
			// Four codes, 2392 to 2395, map to this identical string.
			_cs.Add   (2392, "ED_1950_France_EUM"              ) ;
			_cs.Add   (2393, "ED_1950_France_EUM"              ) ;
			_cs.Add   (2394, "ED_1950_France_EUM"              ) ;
			_cs.Add   (2395, "ED_1950_France_EUM"              ) ;
			_cs.Add   (2396, "French_Guyane_TM"                ) ;
			_cs.Add   (2397, "Tanana_Alaska_10N"               ) ;
			_cs.Add   (2398, "MOLDREF99_Moldova_TM"            ) ;
			// 2399 closes the block the method name points to, so no code in this method reaches
			// 2400 or above.
			_cs.Add   (2399, "MOLDREF99_Moldova_StereoRO"      ) ;
		}
        /// <summary>
        /// Adds one entry per code from 3583 through 3682, contiguous and ascending, to the
        /// T_esriNamesMap supplied by the caller. The collection type differs from the one
        /// AddAreas2300 fills, so the two tables are populated separately and share only the
        /// calling pattern.
        /// </summary>
        private static void AddEsriNames3583(T_esriNamesMap _cs)
        {
          // This is the same early-exit guard as in AddAreas2300, with its own constant, so each
          // table can be skipped independently. When Trace returns true, no entry from 3583 onward
          // is added.
          if ( DebugX.DebugX.Trace( 0x03E44 ) ) return;

            // This name already appears at 2365 through 2368 in the other table; within this
            // method it occurs only once.
            _cs.Add   (3583, "Carthage_UTM_Zone_32N"                        ) ;
            _cs.Add   (3584, "Lead_Snake_CS27_SP_Spokane"                   ) ;
            // From 3585 to the end of the method, every name begins with NAD_1983_HARN_.
            _cs.Add   (3585, "NAD_1983_HARN_USFT_Washington_North"          ) ;
            _cs.Add   (3586, "NAD_1983_HARN_USFT_Washington_South"          ) ;
            _cs.Add   (3587, "NAD_1983_HARN_Washington_North"               ) ;
            _cs.Add   (3588, "NAD_1983_HARN_Washington_South"               ) ;
            _cs.Add   (3589, "NAD_1983_HARN_UTM_Zone_16N"                   ) ;
            // From here on, most names come in pairs: a base name, then the same name with
            // _Feet_Intl added on the next code. For example, 3590 is Alabama_East_FIPS_0101 and
            // 3591 is its _Feet_Intl form.
            _cs.Add   (3590, "NAD_1983_HARN_StatePlane_Alabama_East_FIPS_0101") ;
            _cs.Add   (3591, "NAD_1983_HARN_StatePlane_Alabama_East_FIPS_0101_Feet_Intl") ;
            _cs.Add   (3592, "NAD_1983_HARN_StatePlane_Alabama_West_FIPS_0102") ;
            _cs.Add   (3593, "NAD_1983_HARN_StatePlane_Alabama_West_FIPS_0102_Feet_Intl") ;
            _cs.Add   (3594, "NAD_1983_HARN_StatePlane_Arizona_East_FIPS_0201") ;
            _cs.Add   (3595, "NAD_1983_HARN_StatePlane_Arizona_East_FIPS_0201_Feet_Intl") ;
            _cs.Add   (3596, "NAD_1983_HARN_StatePlane_Arizona_Central_FIPS_0202") ;
            _cs.Add   (3597, "NAD_1983_HARN_StatePlane_Arizona_Central_FIPS_0202_Feet_Intl") ;
            _cs.Add   (3598, "NAD_1983_HARN_StatePlane_Arizona_West_FIPS_0203") ;
            _cs.Add   (3599, "NAD_1983_HARN_StatePlane_Arizona_West_FIPS_0203_Feet_Intl") ;
            _cs.Add   (3600, "NAD_1983_HARN_StatePlane_Arkansas_North_FIPS_0301") ;
            _cs.Add   (3601, "NAD_1983_HARN_StatePlane_Arkansas_North_FIPS_0301_Feet_Intl") ;
            _cs.Add   (3602, "NAD_1983_HARN_StatePlane_Arkansas_South_FIPS_0302") ;
            _cs.Add   (3603, "NAD_1983_HARN_StatePlane_Arkansas_South_FIPS_0302_Feet_Intl") ;
            _cs.Add   (3604, "NAD_1983_HARN_StatePlane_California_I_FIPS_0401") ;
            _cs.Add   (3605, "NAD_1983_HARN_StatePlane_California_I_FIPS_0401_Feet_Intl") ;
            _cs.Add   (3606, "NAD_1983_HARN_StatePlane_California_II_FIPS_0402") ;
            _cs.Add   (3607, "NAD_1983_HARN_StatePlane_California_II_FIPS_0402_Feet_Intl") ;
            _cs.Add   (3608, "NAD_1983_HARN_StatePlane_California_III_FIPS_0403") ;
            _cs.Add   (3609, "NAD_1983_HARN_StatePlane_California_III_FIPS_0403_Feet_Intl") ;
            // 3610 and 3611 use a different form, with no FIPS part and the suffix _Ft_Intl
            // instead of _Feet_Intl. Deriving one of these names from the other by appending
            // _Feet_Intl would not reproduce them.
            _cs.Add   (3610, "NAD_1983_HARN_StatePlane_California_IV") ;
            _cs.Add   (3611, "NAD_1983_HARN_StatePlane_California_IV_Ft_Intl") ;
            _cs.Add   (3612, "NAD_1983_HARN_StatePlane_California_V_FIPS_0405") ;
            _cs.Add   (3613, "NAD_1983_HARN_StatePlane_California_V_FIPS_0405_Feet_Intl") ;
            _cs.Add   (3614, "NAD_1983_HARN_StatePlane_California_VI_FIPS_0406") ;
            _cs.Add   (3615, "NAD_1983_HARN_StatePlane_California_VI_FIPS_0406_Feet_Intl") ;
            // The Colorado block breaks the base-then-variant order. 3616 is Central, 3617 and
            // 3618 are the North pair, and Central's _Feet_Intl form comes only at 3619. Pairs
            // here cannot be found by adding one to a code.
            _cs.Add   (3616, "NAD_1983_HARN_StatePlane_Colorado_Central_FIPS_0502") ;
            _cs.Add   (3617, "NAD_1983_HARN_StatePlane_Colorado_North_FIPS_0501") ;
            _cs.Add   (3618, "NAD_1983_HARN_StatePlane_Colorado_North_FIPS_0501_Feet_Intl") ;
            _cs.Add   (3619, "NAD_1983_HARN_StatePlane_Colorado_Central_FIPS_0502_Feet_Intl") ;
            _cs.Add   (3620, "NAD_1983_HARN_StatePlane_Colorado_South_FIPS_0503") ;
            _cs.Add   (3621, "NAD_1983_HARN_StatePlane_Colorado_South_FIPS_0503_Feet_Intl") ;
            _cs.Add   (3622, "NAD_1983_HARN_StatePlane_Connecticut_FIPS_0600") ;
            _cs.Add   (3623, "NAD_1983_HARN_StatePlane_Connecticut_FIPS_0600_Feet_Intl") ;
            _cs.Add   (3624, "NAD_1983_HARN_StatePlane_Delaware_FIPS_0700") ;
            _cs.Add   (3625, "NAD_1983_HARN_StatePlane_Delaware_FIPS_0700_Feet_Intl") ;
            _cs.Add   (3626, "NAD_1983_HARN_StatePlane_Florida_East_FIPS_0901") ;
            _cs.Add   (3627, "NAD_1983_HARN_StatePlane_Florida_East_FIPS_0901_Feet_Intl") ;
            _cs.Add   (3628, "NAD_1983_HARN_StatePlane_Florida_West_FIPS_0902") ;
            _cs.Add   (3629, "NAD_1983_HARN_StatePlane_Florida_West_FIPS_0902_Feet_Intl") ;
            _cs.Add   (3630, "NAD_1983_HARN_StatePlane_Florida_North_FIPS_0903") ;
            _cs.Add   (3631, "NAD_1983_HARN_StatePlane_Florida_North_FIPS_0903_Feet_Intl") ;
            _cs.Add   (3632, "NAD_1983_HARN_StatePlane_Georgia_East_FIPS_1001") ;
            _cs.Add   (3633, "NAD_1983_HARN_StatePlane_Georgia_East_FIPS_1001_Feet_Intl") ;
            _cs.Add   (3634, "NAD_1983_HARN_StatePlane_Georgia_West_FIPS_1002") ;
            _cs.Add   (3635, "NAD_1983_HARN_StatePlane_Georgia_West_FIPS_1002_Feet_Intl") ;
            // Codes 3636 to 3640 are five single entries with no _Feet_Intl form. This shifts the
            // pairing by one: before this run base names sat on even codes (3590, 3634), and after
            // it they sit on odd codes, as 3641 and 3642 show.
            _cs.Add   (3636, "NAD_1983_HARN_StatePlane_Hawaii_1") ;
            _cs.Add   (3637, "NAD_1983_HARN_StatePlane_Hawaii_2") ;
            _cs.Add   (3638, "NAD_1983_HARN_StatePlane_Hawaii_3") ;
            _cs.Add   (3639, "NAD_1983_HARN_StatePlane_Hawaii_4") ;
            _cs.Add   (3640, "NAD_1983_HARN_StatePlane_Hawaii_5") ;
            _cs.Add   (3641, "NAD_1983_HARN_StatePlane_Idaho_East_FIPS_1101") ;
            _cs.Add   (3642, "NAD_1983_HARN_StatePlane_Idaho_East_FIPS_1101_Feet_Intl") ;
            _cs.Add   (3643, "NAD_1983_HARN_StatePlane_Idaho_Central_FIPS_1102") ;
            _cs.Add   (3644, "NAD_1983_HARN_StatePlane_Idaho_Central_FIPS_1102_Feet_Intl") ;
            _cs.Add   (3645, "NAD_1983_HARN_StatePlane_Idaho_West_FIPS_1103") ;
            _cs.Add   (3646, "NAD_1983_HARN_StatePlane_Idaho_West_FIPS_1103_Feet_Intl") ;
            _cs.Add   (3647, "NAD_1983_HARN_StatePlane_Illinois_East_FIPS_1201") ;
            _cs.Add   (3648, "NAD_1983_HARN_StatePlane_Illinois_East_FIPS_1201_Feet_Intl") ;
            _cs.Add   (3649, "NAD_1983_HARN_StatePlane_Illinois_West_FIPS_1202") ;
            _cs.Add   (3650, "NAD_1983_HARN_StatePlane_Illinois_West_FIPS_1202_Feet_Intl") ;
            _cs.Add   (3651, "NAD_1983_HARN_StatePlane_Indiana_East_FIPS_1301") ;
            _cs.Add   (3652, "NAD_1983_HARN_StatePlane_Indiana_East_FIPS_1301_Feet_Intl") ;
            _cs.Add   (3653, "NAD_1983_HARN_StatePlane_Indiana_West_FIPS_1302") ;
            _cs.Add   (3654, "NAD_1983_HARN_StatePlane_Indiana_West_FIPS_1302_Feet_Intl") ;
            _cs.Add   (3655, "NAD_1983_HARN_StatePlane_Iowa_North_FIPS_1401") ;
            _cs.Add   (3656, "NAD_1983_HARN_StatePlane_Iowa_North_FIPS_1401_Feet_Intl") ;
            _cs.Add   (3657, "NAD_1983_HARN_StatePlane_Iowa_South_FIPS_1402") ;
            _cs.Add   (3658, "NAD_1983_HARN_StatePlane_Iowa_South_FIPS_1402_Feet_Intl") ;
            _cs.Add   (3659, "NAD_1983_HARN_StatePlane_Kansas_North_FIPS_1501") ;
            _cs.Add   (3660, "NAD_1983_HARN_StatePlane_Kansas_North_FIPS_1501_Feet_Intl") ;
            _cs.Add   (3661, "NAD_1983_HARN_StatePlane_Kansas_South_FIPS_1502") ;
            _cs.Add   (3662, "NAD_1983_HARN_StatePlane_Kansas_South_FIPS_1502_Feet_Intl") ;
            // Kentucky has both a statewide pair at 3663 and 3664 and a North pair at 3665 and
            // 3666, so its FIPS parts 1600 and 1601 each appear twice.
            _cs.Add   (3663, "NAD_1983_HARN_StatePlane_Kentucky_FIPS_1600") ;
            _cs.Add   (3664, "NAD_1983_HARN_StatePlane_Kentucky_FIPS_1600_Feet_Intl") ;
            _cs.Add   (3665, "NAD_1983_HARN_StatePlane_Kentucky_North_FIPS_1601") ;
            _cs.Add   (3666, "NAD_1983_HARN_StatePlane_Kentucky_North_FIPS_1601_Feet_Intl") ;
            _cs.Add   (3667, "NAD_1983_HARN_StatePlane_Louisiana_North_FIPS_1701") ;
            _cs.Add   (3668, "NAD_1983_HARN_StatePlane_Louisiana_North_FIPS_1701_Feet_Intl") ;
            _cs.Add   (3669, "NAD_1983_HARN_StatePlane_Louisiana_South_FIPS_1702") ;
            _cs.Add   (3670, "NAD_1983_HARN_StatePlane_Louisiana_South_FIPS_1702_Feet_Intl") ;
            _cs.Add   (3671, "NAD_1983_HARN_StatePlane_Maine_East_FIPS_1801") ;
            _cs.Add   (3672, "NAD_1983_HARN_StatePlane_Maine_East_FIPS_1801_Feet_Intl") ;
            _cs.Add   (3673, "NAD_1983_HARN_StatePlane_Maine_West_FIPS_1802") ;
            _cs.Add   (3674, "NAD_1983_HARN_StatePlane_Maine_West_FIPS_1802_Feet_Intl") ;
            _cs.Add   (3675, "NAD_1983_HARN_StatePlane_Maryland_FIPS_1900") ;
            _cs.Add   (3676, "NAD_1983_HARN_StatePlane_Maryland_FIPS_1900_Feet_Intl") ;
            _cs.Add   (3677, "NAD_1983_HARN_StatePlane_Massachusetts_Mainland_FIPS_2001") ;
            _cs.Add   (3678, "NAD_1983_HARN_StatePlane_Massachusettes_Mainland_FIPS_2001_Feet_Intl") ;
            _cs.Add   (3679, "NAD_1983_HARN_StatePlane_Massachusetts_Island_FIPS_2002") ;
            _cs.Add   (3680, "NAD_1983_HARN_StatePlane_Massachusetts_Island_FIPS_2002_Feet_Intl") ;
            // This Michigan North pair ends the table at 3682, giving 3682 − 3583 + 1 = 100
            // entries, the same count as AddAreas2300.
            _cs.Add   (3681, "NAD_1983_HARN_StatePlane_Michigan_North_FIPS_2111") ;
            _cs.Add   (3682, "NAD_1983_HARN_StatePlane_Michigan_North_FIPS_2111_Feet_Intl") ;
        }
    }
}
