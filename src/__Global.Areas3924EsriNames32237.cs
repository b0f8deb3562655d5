/*
 * Loads fixed tables of numeric codes paired with text labels into two collections passed in by
 * the caller, as part of a partial static class. One routine fills a DRAROVEL_CSAreaList with unit
 * labels for codes 3924 to 4035. The other fills a T_esriNamesMap with names for codes 32237 to
 * 32616. Neither routine creates, clears or reads its collection; each only calls Add with literal
 * pairs in ascending key order, so the caller decides which collection receives them and when. The
 * constant declared here serves as one of the keys in the unit table.
 */
using System.Windows;


using System.Windows.Controls;



using System.Windows.Forms;
namespace LorlaRel.NDK
{
	#region __Global
	static public partial class __Global
	{
		#region GIS_DGNLT_SECONDARY
		/// <summary>
		/// Used in place of the literal 3969 in the unit table, so that entry falls between 3968
		/// and 3970 like its neighbours; setting it to a code already listed there would add that
		/// key twice.
		/// </summary>
		internal const int GIS_DGNLT_SECONDARY = 3969;
		#endregion

		#region Supplementary methods
		/// <summary>
		/// Makes one Add call per code, with no branching or checks, so _cs must be non-null before
		/// the first call. Keys run without gaps from 3924 through 4011, then only 4013, 4014,
		/// 4017, 4020, 4021 and 4035 follow, so codes such as 4012 or 4022 get no entry. Calling
		/// this twice on the same list repeats every key, with whatever result the list's Add gives
		/// for duplicates.
		/// </summary>
		private static void fill_GIS_CS_FEET( DRAROVEL_CSAreaList _cs )
		{
			// Every label has the same "US survey foot" prefix and differs only in the
			// parenthesised region tag, for example 3924 with no tag and 3925 tagged CA.
			_cs.Add(3924,"US survey foot");
			_cs.Add(3925,"US survey foot (CA)");
			_cs.Add(3926,"US survey foot (MI)");
			_cs.Add(3927,"US survey foot (NM-Ind)");
			_cs.Add(3928,"US survey foot (NM-Visir)");
			_cs.Add(3929,"US survey foot (NY-E)");
			_cs.Add(3930,"US survey foot (NY-C)");
			_cs.Add(3931,"US survey foot (NY-W)");
			_cs.Add(3932,"US survey foot (TX-C)");
			_cs.Add(3933,"US survey foot (TX-NC)");
			_cs.Add(3934,"US survey foot (TX-NE)");
			_cs.Add(3935,"US survey foot (TX-SC)");
			_cs.Add(3936,"US survey foot (TX-SC Lambert)");
			_cs.Add(3937,"US survey foot (TX-S)");
			_cs.Add(3938,"US survey foot (TX-NW)");
			_cs.Add(3939,"US survey foot (TX-N)");
			_cs.Add(3940,"US survey foot (TX-NC Lambert)");
			_cs.Add(3941,"US survey foot (VA-S)");
			_cs.Add(3942,"US survey foot (VA-N)");
			_cs.Add(3943,"US survey foot (WA-N)");
			_cs.Add(3944,"US survey foot (WA-S)");
			_cs.Add(3945,"US survey foot (FL-E)");
			_cs.Add(3946,"US survey foot (FL-W)");
			_cs.Add(3947,"US survey foot (FL-N)");
			_cs.Add(3948,"US survey foot (MD)");
			_cs.Add(3949,"US survey foot (NC)");
			_cs.Add(3950,"US survey foot (AL-E)");
			_cs.Add(3951,"US survey foot (AL-W)");
			_cs.Add(3952,"US survey foot (CO-N)");
			_cs.Add(3953,"US survey foot (CO-C)");
			_cs.Add(3954,"US survey foot (CO-S)");
			_cs.Add(3955,"US survey foot (UT-C)");
			_cs.Add(3956,"US survey foot (IN-E)");
			_cs.Add(3957,"US survey foot (IN-W)");
			_cs.Add(3958,"US survey foot (MS-E)");
			_cs.Add(3959,"US survey foot (MS-W)");
			_cs.Add(3960,"US survey foot  (GA-E)");
			_cs.Add(3961,"US survey foot (GA-W)");
			_cs.Add(3962,"US survey foot (KY-N)");
			_cs.Add(3963,"US survey foot (KY-S)");
			_cs.Add(3964,"US survey foot (MA-M)");
			_cs.Add(3965,"US survey foot (MA-I)");
			_cs.Add(3966,"US survey foot (MN-C)");
			_cs.Add(3967,"US survey foot (MN-S)");
			_cs.Add(3968,"US survey foot (MT)");
			// The key comes from the constant above and equals 3969, keeping the sequence
			// unbroken.
			_cs.Add(GIS_DGNLT_SECONDARY,"US survey foot (MT-FIPS)");
			_cs.Add(3970,"US survey foot (ND-N)");
			_cs.Add(3971,"US survey foot (ND-S)");
			_cs.Add(3972,"US survey foot (NE)");
			_cs.Add(3973,"US survey foot (NH)");
			_cs.Add(3974,"US survey foot (NJ)");
			_cs.Add(3975,"US survey foot (OH-N)");
			_cs.Add(3976,"US survey foot (OH-S)");
			_cs.Add(3977,"US survey foot (OK-N)");
			_cs.Add(3978,"US survey foot (OK-S)");
			_cs.Add(3979,"US survey foot (ORE-N)");
			_cs.Add(3980,"US survey foot (ORE-S)");
			_cs.Add(3981,"US survey foot (PA-N)");
			_cs.Add(3982,"US survey foot (PA-S)");
			_cs.Add(3983,"US survey foot (RI)");
			_cs.Add(3984,"US survey foot (SC)");
			_cs.Add(3985,"US survey foot (SD-N)");
			_cs.Add(3986,"US survey foot (SD-S)");
			_cs.Add(3987,"US survey foot (TN)");
			_cs.Add(3988,"US survey foot (VT)");
			_cs.Add(3989,"US survey foot (VA-Lambert)");
			_cs.Add(3990,"US survey foot (WA-N Lambert)");
			_cs.Add(3991,"US survey foot (WA-S Lambert)");
			_cs.Add(3992,"US survey foot (WI-C)");
			_cs.Add(3993,"US survey foot (WI-N)");
			_cs.Add(3994,"US survey foot (WI-S)");
			_cs.Add(3995,"US survey foot (WV-N)");
			_cs.Add(3996,"US survey foot (WV-S)");
			_cs.Add(3997,"US survey foot (WY-E)");
			_cs.Add(3998,"US survey foot (WY-EC)");
			_cs.Add(3999,"US survey foot (WY-WC)");
			_cs.Add(4000,"US survey foot (WY-W)");
			_cs.Add(4001,"US survey foot (ID-C)");
			_cs.Add(4002,"US survey foot (ID-E)");
			_cs.Add(4003,"US survey foot (ID-W)");
			_cs.Add(4004,"US survey foot (IL-E)");
			_cs.Add(4005,"US survey foot (IL-W)");
			_cs.Add(4006,"US survey foot (OH)");
			_cs.Add(4007,"US survey foot (OH-N Lambert)");
			_cs.Add(4008,"US survey foot (OH-S Lambert)");
			_cs.Add(4009,"US survey foot (IL-E Lambert)");
			_cs.Add(4010,"US survey foot (IL-W Lambert)");
			_cs.Add(4011,"US survey foot (CT)");
			// 4012 is skipped, so the contiguous run of keys ends at 4011.
			_cs.Add(4013,"US survey foot (WV)");
			_cs.Add(4014,"US survey foot (GA-E Lambert)");
			_cs.Add(4017,"US survey foot (GA-W Lambert)");
			_cs.Add(4020,"US survey foot (NM-C)");
			_cs.Add(4021,"US survey foot (NM-W)");
			_cs.Add(4035,"US survey foot (OK)");
		}

		/// <summary>
		/// Adds names in three blocks: 32237 to 32260, 32301 to 32360, and 32601 to 32616. Codes
		/// between the blocks, such as 32261 to 32300 or 32361 to 32600, are not registered. As
		/// with the unit table, the map must already exist, and repeated calls add the same keys
		/// again.
		/// </summary>
		private static void AddEsriNames32237( T_esriNamesMap _cs )
		{
			_cs.Add(32237,"Iraq_Zone_I");
			_cs.Add(32238,"Iraq_Zone_J");
			_cs.Add(32239,"Iraq_Zone_K");
			_cs.Add(32240,"");
			_cs.Add(32241,"");
			_cs.Add(32242,"");
			_cs.Add(32243,"");
			_cs.Add(32244,"");
			_cs.Add(32245,"");
			_cs.Add(32246,"");
			_cs.Add(32247,"");
			_cs.Add(32248,"");
			_cs.Add(32249,"");
			_cs.Add(32250,"");
			_cs.Add(32251,"");
			_cs.Add(32252,"");
			_cs.Add(32253,"");
			_cs.Add(32254,"");
			_cs.Add(32255,"");
			_cs.Add(32256,"");
			_cs.Add(32257,"");
			_cs.Add(32258,"");
			_cs.Add(32259,"");
			_cs.Add(32260,"NAD83_Ohio_North");
			// In this WGS84 block the zone in the name follows from the code: the southern entries
			// use code minus 32265 (32301 gives 36S, 32305 gives 40S), and the northern entries
			// use code minus 32270 (32306 gives 36N, 32330 gives 60N).
			_cs.Add(32301,"WGS84_TM_36S");
			_cs.Add(32302,"WGS84_TM_37S");
			_cs.Add(32303,"WGS84_TM_38S");
			_cs.Add(32304,"WGS84_TM_39S");
			_cs.Add(32305,"WGS84_TM_40S");
			_cs.Add(32306,"WGS84_TM_36N");
			_cs.Add(32307,"WGS84_TM_37N");
			_cs.Add(32308,"WGS84_TM_38N");
			_cs.Add(32309,"WGS84_TM_39N");
			_cs.Add(32310,"WGS84_TM_40N");
			_cs.Add(32311,"WGS84_TM_41N");
			_cs.Add(32312,"WGS84_TM_42N");
			_cs.Add(32313,"WGS84_TM_43N");
			_cs.Add(32314,"WGS84_TM_44N");
			_cs.Add(32315,"WGS84_TM_45N");
			_cs.Add(32316,"WGS84_TM_46N");
			_cs.Add(32317,"WGS84_TM_47N");
			_cs.Add(32318,"WGS84_TM_48N");
			_cs.Add(32319,"WGS84_TM_49N");
			_cs.Add(32320,"WGS84_TM_50N");
			_cs.Add(32321,"WGS84_TM_51N");
			_cs.Add(32322,"WGS84_TM_52N");
			_cs.Add(32323,"WGS84_TM_53N");
			_cs.Add(32324,"WGS84_TM_54N");
			_cs.Add(32325,"WGS84_TM_55N");
			_cs.Add(32326,"WGS84_TM_56N");
			_cs.Add(32327,"WGS84_TM_57N");
			_cs.Add(32328,"WGS84_TM_58N");
			_cs.Add(32329,"WGS84_TM_59N");
			_cs.Add(32330,"WGS84_TM_60N");
			// This WGS72 block mirrors the WGS84 block with keys 30 higher, so 32331 carries the
			// same 36S suffix as 32301 and 32360 the same 60N suffix as 32330.
			_cs.Add(32331,"WGS72_TM_36S");
			_cs.Add(32332,"WGS72_TM_37S");
			_cs.Add(32333,"WGS72_TM_38S");
			_cs.Add(32334,"WGS72_TM_39S");
			_cs.Add(32335,"WGS72_TM_40S");
			_cs.Add(32336,"WGS72_TM_36N");
			_cs.Add(32337,"WGS72_TM_37N");
			_cs.Add(32338,"WGS72_TM_38N");
			_cs.Add(32339,"WGS72_TM_39N");
			_cs.Add(32340,"WGS72_TM_40N");
			_cs.Add(32341,"WGS72_TM_41N");
			_cs.Add(32342,"WGS72_TM_42N");
			_cs.Add(32343,"WGS72_TM_43N");
			_cs.Add(32344,"WGS72_TM_44N");
			_cs.Add(32345,"WGS72_TM_45N");
			_cs.Add(32346,"WGS72_TM_46N");
			_cs.Add(32347,"WGS72_TM_47N");
			_cs.Add(32348,"WGS72_TM_48N");
			_cs.Add(32349,"WGS72_TM_49N");
			_cs.Add(32350,"WGS72_TM_50N");
			_cs.Add(32351,"WGS72_TM_51N");
			_cs.Add(32352,"WGS72_TM_52N");
			_cs.Add(32353,"WGS72_TM_53N");
			_cs.Add(32354,"WGS72_TM_54N");
			_cs.Add(32355,"WGS72_TM_55N");
			_cs.Add(32356,"WGS72_TM_56N");
			_cs.Add(32357,"WGS72_TM_57N");
			_cs.Add(32358,"WGS72_TM_58N");
			_cs.Add(32359,"WGS72_TM_59N");
			_cs.Add(32360,"WGS72_TM_60N");
			// Here the zone number is the code minus 32600, so 32601 gives 1N and the last entry,
			// 32616, gives 16N; zones 17N and above get no entry from this routine.
			_cs.Add(32601,"WGS84_UTM_zone_1N");
			_cs.Add(32602,"WGS84_UTM_zone_2N");
			_cs.Add(32603,"WGS84_UTM_zone_3N");
			_cs.Add(32604,"WGS84_UTM_zone_4N");
			_cs.Add(32605,"WGS84_UTM_zone_5N");
			_cs.Add(32606,"WGS84_UTM_zone_6N");
			_cs.Add(32607,"WGS84_UTM_zone_7N");
			_cs.Add(32608,"WGS84_UTM_zone_8N");
			_cs.Add(32609,"WGS84_UTM_zone_9N");
			_cs.Add(32610,"WGS84_UTM_zone_10N");
			_cs.Add(32611,"WGS84_UTM_zone_11N");
			_cs.Add(32612,"WGS84_UTM_zone_12N");
			_cs.Add(32613,"WGS84_UTM_zone_13N");
			_cs.Add(32614,"WGS84_UTM_zone_14N");
			_cs.Add(32615,"WGS84_UTM_zone_15N");
			_cs.Add(32616,"WGS84_UTM_zone_16N");
		}
		#endregion

	}
	#endregion

}
