/*
 * Fills two lookup tables that pair integer codes with fixed name strings, each through a private
 * static method of the partial class __Global. AddAreas2400 hands 100 codes, 2400 through 2499 in
 * unbroken order, to a DRAROVEL_CSAreaList, and AddEsriNames3683 hands 100 codes between 3683 and
 * 3793 to a T_esriNamesMap. Neither method reads or returns anything besides its argument; all of
 * their work is the sequence of Add calls on the collection passed in. Both are private, so only
 * code inside __Global can call them to fill the full tables.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Xml.XPath;
using System.Xml.Serialization;
using ADODB;
using ADOX;
using DAO;
using System.Windows.Markup;
using LorlaRel.NDK;
namespace LorlaRel.NDK
{
	public static partial class __Global
	{
		/// <summary>
		/// Adds one block of 100 entries, one per code from 2400 to 2499, to the caller's list. The
		/// list must already exist, since every step calls Add on _cs. The method creates no list
		/// of its own and keeps no state. Calling it twice hands the same codes to Add again, with
		/// whatever result that collection gives for repeats.
		/// </summary>
		private static void AddAreas2400 ( DRAROVEL_CSAreaList _cs )
		{
			// Each pair is the code first and the name second. Names are verbatim strings and are
			// kept exactly as written, with spaces in some entries and underscores in others.
			_cs.Add( 2400, @"Abidjan 1987" );
			_cs.Add( 2401, @"Accra" );
			_cs.Add( 2402, @"Aratu" );
			_cs.Add( 2403, @"Battle of 1965" );
			_cs.Add( 2404, @"Belem" );
			_cs.Add( 2405, @"Bissau" );
			_cs.Add( 2406, @"Bogota" );
			_cs.Add( 2407, @"Bukit Rimpah" );
			_cs.Add( 2408, @"Camacupa" );
			_cs.Add( 2409, @"Campo Inchauspe" );
			_cs.Add( 2410, @"Cape Canaveral" );
			_cs.Add( 2411, @"Carthage" );
			_cs.Add( 2412, @"Chua" );
			_cs.Add( 2413, @"Corrego Alegre" );
			_cs.Add( 2414, @"Douala" );
			_cs.Add( 2415, @"Egypt 1907" );
			_cs.Add( 2416, @"ED50" );
			_cs.Add( 2417, @"ED87" );
			_cs.Add( 2418, @"Fahud" );
			_cs.Add( 2419, @"Gandajika 1970" );
			_cs.Add( 2420, @"Garoua" );
			_cs.Add( 2421, @"Guyane Francaise" );
			_cs.Add( 2422, @"Hu Tzu Shan" );
			_cs.Add( 2423, @"HD72" );
			_cs.Add( 2424, @"ID74" );
			_cs.Add( 2425, @"Indian 1954" );
			_cs.Add( 2426, @"Indian 1975" );
			_cs.Add( 2427, @"Jamaica 1875" );
			_cs.Add( 2428, @"JAD69" );
			_cs.Add( 2429, @"Kalianpur" );
			_cs.Add( 2430, @"Kandawala" );
			_cs.Add( 2431, @"Kertau" );
			_cs.Add( 2432, @"KOC" );
			_cs.Add( 2433, @"La Canoa" );
			_cs.Add( 2434, @"PSAD56" );
			_cs.Add( 2435, @"Lake" );
			_cs.Add( 2436, @"Leigon" );
			_cs.Add( 2437, @"Liberia 1964" );
			_cs.Add( 2438, @"Lome" );
			_cs.Add( 2439, @"Luzon 1911" );
			_cs.Add( 2440, @"Hito XVIII 1963" );
			_cs.Add( 2441, @"Herat North" );
			_cs.Add( 2442, @"Mahe 1971" );
			_cs.Add( 2443, @"Makassar" );
			_cs.Add( 2444, @"ETRS89" );
			_cs.Add( 2445, @"Malongo 1987" );
			_cs.Add( 2446, @"Manoca" );
			_cs.Add( 2447, @"Merchich" );
			_cs.Add( 2448, @"Massawa" );
			_cs.Add( 2449, @"Minna" );
			_cs.Add( 2450, @"Mhast" );
			_cs.Add( 2451, @"Monte Mario" );
			_cs.Add( 2452, @"M'poraloko" );
			_cs.Add( 2453, @"NAD27" );
			_cs.Add( 2454, @"NAD Michigan" );
			_cs.Add( 2455, @"NAD83" );
			_cs.Add( 2456, @"Nahrwan 1967" );
			_cs.Add( 2457, @"Naparima" );
			_cs.Add( 2458, @"GD49" );
			_cs.Add( 2459, @"NGO 1948" );
			_cs.Add( 2460, @"Datum 73" );
			_cs.Add( 2461, @"NTF" );
			_cs.Add( 2462, @"NSWC 9Z 2" );
			_cs.Add( 2463, @"OSGB 1936" );
			_cs.Add( 2464, @"OSGB70" );
			_cs.Add( 2465, @"OS SN80" );
			_cs.Add( 2466, @"Padang" );
			_cs.Add( 2467, @"Palestine 1923" );
			_cs.Add( 2468, @"Pointe Noire" );
			_cs.Add( 2469, @"GDA94" );
			_cs.Add( 2470, @"Pulkovo 1942" );
			_cs.Add( 2471, @"Qatar" );
			// Codes 2471 and 2472 share a base name but are different strings, so a text match has
			// to be exact to pick one of them.
			_cs.Add( 2472, @"Qatar 1948" );
			_cs.Add( 2473, @"Qornoq" );
			_cs.Add( 2474, @"Loma Quintana" );
			_cs.Add( 2475, @"Amersfoort" );
			_cs.Add( 2476, @"RT38" );
			_cs.Add( 2477, @"SAD69" );
			_cs.Add( 2478, @"Sapper Hill 1943" );
			_cs.Add( 2479, @"Schwarzeck" );
			_cs.Add( 2480, @"Segora" );
			_cs.Add( 2481, @"Serindung" );
			_cs.Add( 2482, @"Sudan" );
			_cs.Add( 2483, @"Tananarive 1925" );
			_cs.Add( 2484, @"Timbalai 1948" );
			_cs.Add( 2485, @"TM65" );
			_cs.Add( 2486, @"TM75" );
			_cs.Add( 2487, @"Tokyo" );
			_cs.Add( 2488, @"Trinidad 1903" );
			_cs.Add( 2489, @"TC 1948" );
			_cs.Add( 2490, @"Voirol 1875" );
			_cs.Add( 2491, @"Voirol Unifie 1960" );
			_cs.Add( 2492, @"Bern 1898" );
			// Bogota appears at both 2406 and here, once without a year and once with one, as
			// separate entries.
			_cs.Add( 2493, @"Bogota 1975" );
			_cs.Add( 2494, @"Lisbon 1890" );
			// Makassar at 2443 and Makassar_1 here are two entries, and only the suffix tells them
			// apart.
			_cs.Add( 2495, @"Makassar_1" );
			_cs.Add( 2496, @"MGI_1901" );
			_cs.Add( 2497, @"Belge 1950" );
			_cs.Add( 2498, @"Portuguese_1936" );
			_cs.Add( 2499, @"Carregos 1949" );
		}
		

		/// <summary>
		/// Adds 100 name strings for codes 3683 through 3793 to the caller's map. Unlike
		/// AddAreas2400, the codes are not contiguous: 3727, 3752, 3765, 3766, 3774, 3778, 3782,
		/// 3783, 3786, 3787 and 3792 get no entry here, so the 111 codes in the span yield 100 Add
		/// calls. Each name spells out a zone followed by a unit suffix for feet or international
		/// feet.
		/// </summary>
		private static void AddEsriNames3683 ( T_esriNamesMap _cs )
		{
			// Most zones come as a pair of neighbouring codes whose names differ only in the last
			// unit suffix. For example, 3683 ends in Feet and 3684 ends in IntlFeet for the same
			// zone.
			_cs.Add( 3683, @"NAD_1983_HARN_StatePlane_Alabama_West_FIPS_0102_Feet" );
			_cs.Add( 3684, @"NAD_1983_HARN_StatePlane_Alabama_West_FIPS_0102_IntlFeet" );
			_cs.Add( 3685, @"NAD_1983_HARN_StatePlane_Arkansas_North_FIPS_0301_Feet" );
			_cs.Add( 3686, @"NAD_1983_HARN_StatePlane_Arkansas_North_FIPS_0301_IntlFeet" );
			_cs.Add( 3687, @"NAD_1983_HARN_StatePlane_Arkansas_South_FIPS_0302_Feet" );
			_cs.Add( 3688, @"NAD_1983_HARN_StatePlane_Arkansas_South_FIPS_0302_IntlFeet" );
			_cs.Add( 3689, @"NAD_1983_HARN_StatePlane_California_I_FIPS_0401_Feet" );
			_cs.Add( 3690, @"NAD_1983_HARN_StatePlane_California_I_FIPS_0401_IntlFeet" );
			_cs.Add( 3691, @"NAD_1983_HARN_StatePlane_California_II_FIPS_0402_FeetI" );
			_cs.Add( 3692, @"NAD_1983_HARN_StatePlane_California_II_FIPS_0402_IntlFeet" );
			_cs.Add( 3693, @"NAD_1983_HARN_StatePlane_California_III_FIPS_0403_Feet" );
			_cs.Add( 3694, @"NAD_1983_HARN_StatePlane_California_III_FIPS_0403_IntlFeet" );
			_cs.Add( 3695, @"NAD_1983_HARN_StatePlane_California_IV_FIPS_0404_Feet" );
			_cs.Add( 3696, @"NAD_1983_HARN_StatePlane_California_IV_FIPS_0404_IntlFeet" );
			_cs.Add( 3697, @"NAD_1983_HARN_StatePlane_California_V_FIPS_0405_Feet" );
			_cs.Add( 3698, @"NAD_1983_HARN_StatePlane_California_V_FIPS_0405_IntlFeet" );
			_cs.Add( 3699, @"NAD_1983_HARN_StatePlane_California_VI_FIPS_0406_Feet" );
			_cs.Add( 3700, @"NAD_1983_HARN_StatePlane_California_VI_FIPS_0406_IntlFeet" );
			_cs.Add( 3701, @"NAD_1983_HARN_StatePlane_Colorado_North_FIPS_0501_Feet" );
			_cs.Add( 3702, @"NAD_1983_HARN_StatePlane_Colorado_North_FIPS_0501_IntlFeet" );
			_cs.Add( 3703, @"NAD_1983_HARN_StatePlane_Colorado_Central_FIPS_0502_Feet" );
			_cs.Add( 3704, @"NAD_1983_HARN_StatePlane_Colorado_Central_FIPS_0502_IntlFeet" );
			_cs.Add( 3705, @"NAD_1983_HARN_StatePlane_Colorado_South_FIPS_0503_Feet" );
			_cs.Add( 3706, @"NAD_1983_HARN_StatePlane_Colorado_South_FIPS_0503_IntlFeet" );
			_cs.Add( 3707, @"NAD_1983_HARN_StatePlane_Connecticut_FIPS_0600_Feet" );
			_cs.Add( 3708, @"NAD_1983_HARN_StatePlane_Connecticut_FIPS_0600_IntlFeet" );
			_cs.Add( 3709, @"NAD_1983_HARN_StatePlane_Delaware_FIPS_0700_Feet" );
			_cs.Add( 3710, @"NAD_1983_HARN_StatePlane_Delaware_FIPS_0700_IntlFeet" );
			_cs.Add( 3711, @"NAD_1983_HARN_StatePlane_Florida_East_FIPS_0901_Feet" );
			_cs.Add( 3712, @"NAD_1983_HARN_StatePlane_Florida_East_FIPS_0901_IntlFeet" );
			_cs.Add( 3713, @"NAD_1983_HARN_StatePlane_Florida_West_FIPS_0902_Feet" );
			_cs.Add( 3714, @"NAD_1983_HARN_StatePlane_Florida_West_FIPS_0902_IntlFeet" );
			_cs.Add( 3715, @"NAD_1983_HARN_StatePlane_Florida_North_FIPS_0903_Feet" );
			_cs.Add( 3716, @"NAD_1983_HARN_StatePlane_Florida_North_FIPS_0903_IntlFeet" );
			// The five Hawaii codes, 3717 to 3721, each carry only a Feet name. This shifts the
			// pairing so that the next pair, 3722 and 3723, starts on an even code. Parity flips
			// again at later single entries, so whether a code is odd or even says nothing
			// reliable about its unit.
			_cs.Add( 3717, @"NAD_1983_HARN_StatePlane_Hawaii_1_FIPS_5101_Feet" );
			_cs.Add( 3718, @"NAD_1983_HARN_StatePlane_Hawaii_2_FIPS_5102_Feet" );
			_cs.Add( 3719, @"NAD_1983_HARN_StatePlane_Hawaii_3_FIPS_5103_Feet" );
			_cs.Add( 3720, @"NAD_1983_HARN_StatePlane_Hawaii_4_FIPS_5104_Feet" );
			_cs.Add( 3721, @"NAD_1983_HARN_StatePlane_Hawaii_5_FIPS_5105_Feet" );
			_cs.Add( 3722, @"NAD_1983_HARN_StatePlane_Georgia_East_FIPS_1001_Feet" );
			_cs.Add( 3723, @"NAD_1983_HARN_StatePlane_Georgia_East_FIPS_1001_IntlFeet" );
			_cs.Add( 3724, @"NAD_1983_HARN_StatePlane_Georgia_West_FIPS_1002_Feet" );
			_cs.Add( 3725, @"NAD_1983_HARN_StatePlane_Georgia_West_FIPS_1002_IntlFeet" );
			_cs.Add( 3726, @"NAD_1983_HARN_StatePlane_Idaho_East_FIPS_1101_Feet" );
			// Code 3727 is skipped between Idaho East and Illinois East.
			_cs.Add( 3728, @"NAD_1983_HARN_StatePlane_Illinois_East_FIPS_1201_Feet" );
			_cs.Add( 3729, @"NAD_1983_HARN_StatePlane_Illinois_East_FIPS_1201_IntlFeet" );
			_cs.Add( 3730, @"NAD_1983_HARN_StatePlane_Illinois_West_FIPS_1202_Feet" );
			_cs.Add( 3731, @"NAD_1983_HARN_StatePlane_Illinois_West_FIPS_1202_IntlFeet" );
			_cs.Add( 3732, @"NAD_1983_HARN_StatePlane_Indiana_East_FIPS_1301_Feet" );
			_cs.Add( 3733, @"NAD_1983_HARN_StatePlane_Indiana_East_FIPS_1301_IntlFeet" );
			_cs.Add( 3734, @"NAD_1983_HARN_StatePlane_Indiana_West_FIPS_1302_Feet" );
			_cs.Add( 3735, @"NAD_1983_HARN_StatePlane_Indiana_West_FIPS_1302_IntlFeet" );
			_cs.Add( 3736, @"NAD_1983_HARN_StatePlane_Iowa_North_FIPS_1401_Feet" );
			_cs.Add( 3737, @"NAD_1983_HARN_StatePlane_Iowa_North_FIPS_1401_IntlFeet" );
			_cs.Add( 3738, @"NAD_1983_HARN_StatePlane_Iowa_South_FIPS_1402_Feet" );
			_cs.Add( 3739, @"NAD_1983_HARN_StatePlane_Iowa_South_FIPS_1402_IntlFeet" );
			_cs.Add( 3740, @"NAD_1983_HARN_StatePlane_Kansas_North_FIPS_1501_Feet" );
			_cs.Add( 3741, @"NAD_1983_HARN_StatePlane_Kansas_North_FIPS_1501_IntlFeet" );
			_cs.Add( 3742, @"NAD_1983_HARN_StatePlane_Kansas_South_FIPS_1502_Feet" );
			_cs.Add( 3743, @"NAD_1983_HARN_StatePlane_Kansas_South_FIPS_1502_IntlFeet" );
			_cs.Add( 3744, @"NAD_1983_HARN_StatePlane_Kentucky_North_FIPS_1601_Feet" );
			_cs.Add( 3745, @"NAD_1983_HARN_StatePlane_Kentucky_North_FIPS_1601_IntlFeet" );
			_cs.Add( 3746, @"NAD_1983_HARN_StatePlane_Kentucky_Single_Zone_FIPS_1600_IntlFee" );
			_cs.Add( 3747, @"NAD_1983_HARN_StatePlane_Louisiana_North_FIPS_1701_Feet" );
			_cs.Add( 3748, @"NAD_1983_HARN_StatePlane_Louisiana_North_FIPS_1701_IntlFeet" );
			_cs.Add( 3749, @"NAD_1983_HARN_StatePlane_Louisiana_South_FIPS_1702_Feet" );
			_cs.Add( 3750, @"NAD_1983_HARN_StatePlane_Louisiana_South_FIPS_1702_IntlFeet" );
			_cs.Add( 3751, @"NAD_1983_HARN_StatePlane_Maine_East_FIPS_1801_Feet" );
			_cs.Add( 3753, @"NAD_1983_HARN_StatePlane_Maryland_FIPS_1900_Feet" );
			_cs.Add( 3754, @"NAD_1983_HARN_StatePlane_Maryland_FIPS_1900_IntlFeet" );
			_cs.Add( 3755, @"NAD_1983_HARN_StatePlane_Massachusetts_Mainland_FIPS_2001_Feet" );
			_cs.Add( 3756, @"NAD_1983_HARN_StatePlane_Massachusetts_Mainland_FIPS_2001_IFeet" );
			_cs.Add( 3757, @"NAD_1983_HARN_StatePlane_Massachusetts_Island_FIPS_2002_Feet" );
			_cs.Add( 3758, @"NAD_1983_HARN_StatePlane_Massachusetts_Island_FIPS_2002_IntlFee" );
			_cs.Add( 3759, @"NAD_1983_HARN_StatePlane_Michigan_North_FIPS_2111_Feet" );
			// Michigan's three zones at 3759 to 3761, like Minnesota's at 3762 to 3764, each have
			// only a Feet name.
			_cs.Add( 3760, @"NAD_1983_HARN_StatePlane_Michigan_Central_FIPS_2112_Feet" );
			_cs.Add( 3761, @"NAD_1983_HARN_StatePlane_Michigan_South_FIPS_2113_Feet" );
			_cs.Add( 3762, @"NAD_1983_HARN_StatePlane_Minnesota_North_FIPS_2201_Feet" );
			_cs.Add( 3763, @"NAD_1983_HARN_StatePlane_Minnesota_Central_FIPS_2202_Feet" );
			_cs.Add( 3764, @"NAD_1983_HARN_StatePlane_Minnesota_South_FIPS_2203_Feet" );
			// Codes 3765 and 3766 are skipped before Mississippi East.
			_cs.Add( 3767, @"NAD_1983_HARN_StatePlane_Mississippi_East_FIPS_2301_Feet" );
			_cs.Add( 3768, @"NAD_1983_HARN_StatePlane_Mississippi_East_FIPS_2301_IntlFeet" );
			_cs.Add( 3769, @"NAD_1983_HARN_StatePlane_Mississippi_West_FIPS_2302_Feet" );
			_cs.Add( 3770, @"NAD_1983_HARN_StatePlane_Mississippi_West_FIPS_2302_IntlFeet" );
			_cs.Add( 3771, @"NAD_1983_HARN_StatePlane_Missouri_East_FIPS_2401_Feet" );
			_cs.Add( 3772, @"NAD_1983_HARN_StatePlane_Missouri_East_FIPS_2401_IntlFeet" );
			_cs.Add( 3773, @"NAD_1983_HARN_StatePlane_Missouri_West_FIPS_2402_Feet" );
			// Code 3774 is skipped. This name ends in Feet_Intl rather than the IntlFeet form that
			// most entries use.
			_cs.Add( 3775, @"NAD_1983_HARN_StatePlane_Montana_FIPS_2500_Feet_Intl" );
			_cs.Add( 3776, @"NAD_1983_HARN_StatePlane_Nebraska_FIPS_2600_Feet" );
			_cs.Add( 3777, @"NAD_1983_HARN_StatePlane_Nebraska_FIPS_2600_IntlFeet" );
			// Code 3778 is skipped, and the three Nevada zones that follow have Feet names only.
			_cs.Add( 3779, @"NAD_1983_HARN_StatePlane_Nevada_East_FIPS_2701_Feet" );
			_cs.Add( 3780, @"NAD_1983_HARN_StatePlane_Nevada_Central_FIPS_2702_Feet" );
			_cs.Add( 3781, @"NAD_1983_HARN_StatePlane_Nevada_West_FIPS_2703_Feet" );
			// Codes 3782 and 3783 are skipped before New Hampshire.
			_cs.Add( 3784, @"NAD_1983_HARN_StatePlane_New_Hampshire_FIPS_2800_Feet" );
			_cs.Add( 3785, @"NAD_1983_HARN_StatePlane_New_Hampshire_FIPS_2800_IUSIntlFeet" );
			// After 3786 and 3787 are skipped, New Jersey takes three codes, 3788 to 3790, with
			// Feet, IUSIntlFeet and IntlFeet suffixes. One zone can therefore own more than two
			// entries.
			_cs.Add( 3788, @"NAD_1983_HARN_StatePlane_New_Jersey_FIPS_2900_Feet" );
			_cs.Add( 3789, @"NAD_1983_HARN_StatePlane_New_Jersey_FIPS_2900_IUSIntlFeet" );
			_cs.Add( 3790, @"NAD_1983_HARN_StatePlane_New_Jersey_FIPS_2900_IntlFeet" );
			_cs.Add( 3791, @"NAD_1983_HARN_StatePlane_New_Mexico_East_FIPS_3001_Feet" );
			// Code 3792 is skipped, and 3793 is the last code the method adds.
			_cs.Add( 3793, @"NAD_1983_HARN_StatePlane_New_Mexico_Central_FIPS_3002_Feet" );
		}
		
    }
}
