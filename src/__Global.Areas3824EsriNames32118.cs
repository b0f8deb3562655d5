/*
 * Fills two lookup collections with fixed pairs of integer code and text, and holds one bit-mask
 * constant, all as static members of __Global. AddAreas3824 gives the Add method of a
 * DRAROVEL_CSAreaList 100 EPSG codes, 3824 through 3923 with no gap, each paired with a
 * descriptive text. AddEsriNames32118 gives a T_esriNamesMap 100 codes from 32118 to 32236, with
 * gaps, each paired with a name joined by underscores. The two methods share no state, return
 * nothing and have no effect beyond the Add calls on the argument they receive, so they can run in
 * either order. Both are private, so only members of __Global can call them.
 */
using System.Security;
using System.Net.Mime;
using System.Drawing.Imaging;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Runtime.InteropServices.ComTypes;
using System.ComponentModel.Design;
using System.Timers;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Data.Sql;
using System.Data.SqlTypes;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Resources;
using LorlaRel.NDK;



namespace LorlaRel.NDK
{
    /// <summary>
    ///   Global structures.
    /// </summary>
    public static partial class __Global
    {
            /// <summary>
            /// 3840 is 0x0F00, so a bitwise AND with this constant keeps bits 8 to 11 of a value
            /// and clears every other bit; neither fill method below reads it.
            /// </summary>
            public const int   PS_ENDCAP_MASK = 3840;

                /// <summary>
                ///   Adding predefined EPSG codes.
                /// </summary>
                /// <param name="_cs">
                ///    dictionary to fill in
                /// </param>
                private static  void AddAreas3824( DRAROVEL_CSAreaList _cs )
                {
                _cs.Add(  3824, "EPSG - Indonesia (Lintang >= N 05\u00B0 30')" );
                _cs.Add(  3825, "EPSG - Indonesia (N 05\u00B0 30' > lintang  >= S 11\u00B0)" );
                _cs.Add(  3826, "EPSG - Indonesia (S 11\u00B0 > lintang  >= S 05\u00B0)" );
                _cs.Add(  3827, "EPSG - Indonesia (S 05\u00B0 > lintang >= N 95\u00B0 00')" );
                _cs.Add(  3828, "EPSG - Indonesia (Bujur > N 95\u00B0 00')" );
                _cs.Add(  3829, "EPSG - Indonesia (Bujur  >= BT 130\u00B0)" );
                _cs.Add(  3830, "EPSG - Malaysia (NRY)" );
                _cs.Add(  3831, "EPSG - Malaysia (SBRT)" );
                _cs.Add(  3832, "PSD-93" );
                _cs.Add(  3833, "KOC Grid North" );
                _cs.Add(  3834, "Pitcairn 2006" );
                // For 3835 to 3839 the zone number is the code minus 3834, so 3837 carries zone
                // III.
                _cs.Add(  3835, "PRS92 / Philippines zone I" );
                _cs.Add(  3836, "PRS92 / Philippines zone II" );
                _cs.Add(  3837, "PRS92 / Philippines zone III" );
                _cs.Add(  3838, "PRS92 / Philippines zone IV" );
                _cs.Add(  3839, "PRS92 / Philippines zone V" );
                _cs.Add(  3840, "PGA2007 / UTM zone 38N" );
                _cs.Add(  3841, "PGA2007 / UTM zone 39N" );
                _cs.Add(  3842, "PGA2007 / GA Lambert" );
                _cs.Add(  3843, "Petrels 2007 / UTM zone 40N" );
                _cs.Add(  3844, "UTM Zone 40N (U11)" );
                _cs.Add(  3845, "PDO93 / UTM zone 11N" );
                _cs.Add(  3846, "IRENET95 / UTM zone 29N" );
                _cs.Add(  3847, "Irish Grid N" );
                _cs.Add(  3848, "Irish Grid S" );
                _cs.Add(  3849, "UVVG/RGBRB09 / UTM zone 38S" );
                _cs.Add(  3850, "UVVG/RGBRB09 / UTM zone 39S" );
                // 3851 to 3862 pair each TM value 30, 33, 36, 39, 42 and 45 as NE then SW, so the
                // NE code for value v is 3851 + 2 × (v − 30) / 3; for 39 that gives 3851 + 6 =
                // 3857.
                _cs.Add(  3851, "TUREF TM 30 NE" );
                _cs.Add(  3852, "TUREF TM 30 SW" );
                _cs.Add(  3853, "TUREF TM 33 NE" );
                _cs.Add(  3854, "TUREF TM 33 SW" );
                _cs.Add(  3855, "TUREF TM 36 NE" );
                _cs.Add(  3856, "TUREF TM 36 SW" );
                _cs.Add(  3857, "TUREF TM 39 NE" );
                _cs.Add(  3858, "TUREF TM 39 SW" );
                _cs.Add(  3859, "TUREF TM 42 NE" );
                _cs.Add(  3860, "TUREF TM 42 SW" );
                _cs.Add(  3861, "TUREF TM 45 NE" );
                _cs.Add(  3862, "TUREF TM 45 SW" );
                // 3863 to 3869 hold the SE variants from 27 to 45 in steps of 3, so code = 3863 +
                // (v − 27) / 3; for 36 that gives 3866.
                _cs.Add(  3863, "TUREF TM 27 SE" );
                _cs.Add(  3864, "TUREF TM 30 SE" );
                _cs.Add(  3865, "TUREF TM 33 SE" );
                _cs.Add(  3866, "TUREF TM 36 SE" );
                _cs.Add(  3867, "TUREF TM 39 SE" );
                _cs.Add(  3868, "TUREF TM 42 SE" );
                _cs.Add(  3869, "TUREF TM 45 SE" );
                // TM 27 NE comes after the SE run, not before TM 30 NE, so the NE codes do not
                // form one ascending block.
                _cs.Add(  3870, "TUREF TM 27 NE" );
                _cs.Add(  3871, "CHTRF95 / UTM zone 33N" );
                _cs.Add(  3872, "CHTRF95 / UTM zone 34N" );
                // For 3873 to 3883 the UTM zone is the code minus 3838, for example 3877 − 3838 =
                // 39, giving zone 39N.
                _cs.Add(  3873, "TUREF / UTM zone 35N" );
                _cs.Add(  3874, "TUREF / UTM zone 36N" );
                _cs.Add(  3875, "TUREF / UTM zone 37N" );
                _cs.Add(  3876, "TUREF / UTM zone 38N" );
                _cs.Add(  3877, "TUREF / UTM zone 39N" );
                _cs.Add(  3878, "TUREF / UTM zone 40N" );
                _cs.Add(  3879, "TUREF / UTM zone 41N" );
                _cs.Add(  3880, "TUREF / UTM zone 42N" );
                _cs.Add(  3881, "TUREF / UTM zone 43N" );
                _cs.Add(  3882, "TUREF / UTM zone 44N" );
                _cs.Add(  3883, "TUREF / UTM zone 45N" );
                _cs.Add(  3884, "KOC lambert" );
                _cs.Add(  3885, "NZGD2000 / Auckland Islands TM 2000" );
                _cs.Add(  3886, "NZGD2000 / Campbell Island TM 2000" );
                _cs.Add(  3887, "NZGD2000 / Antipodes Islands TM 2000" );
                _cs.Add(  3888, "NZGD2000 / Raoul Island TM 2000" );
                _cs.Add(  3889, "NZGD2000 / Chatham Islands TM 2000" );
                _cs.Add(  3890, "ETRS89 / Faroe Islands Lambert" );
                _cs.Add(  3891, "NAD83 / Alaska Albers" );
                _cs.Add(  3892, "ETRS89 / TUREF TM 27" );
                _cs.Add(  3893, "ED50(ED77) / Russia GUGiK-80 TM" );
                // For 3894 to 3896 the zone is the code minus 3836, so 3895 carries zone 59S.
                _cs.Add(  3894, "NZGD2000 / UTM zone 58S" );
                _cs.Add(  3895, "NZGD2000 / UTM zone 59S" );
                _cs.Add(  3896, "NZGD2000 / UTM zone 60S" );
                // For 3897 to 3900 the Finland zone is the code minus 3896, so 3899 carries zone
                // 3.
                _cs.Add(  3897, "KKJ / Finland zone 1" );
                _cs.Add(  3898, "KKJ / Finland zone 2" );
                _cs.Add(  3899, "KKJ / Finland zone 3" );
                _cs.Add(  3900, "KKJ / Finland zone 4" );
                _cs.Add(  3901, "FDMTF" );
                _cs.Add(  3902, "Faroe Lambert 2012" );
                _cs.Add(  3903, "Malongo 1987 / UTM zone 32S" );
                _cs.Add(  3904, "EST97 / Estonian national grid" );
                _cs.Add(  3905, "BGS2005 / Bermuda 2005 National Grid" );
                _cs.Add(  3906, "BSNG2014 / Bermuda 2005 Bermuda Smallgrid" );
                _cs.Add(  3907, "LGD2006 / Lao National Grid" );
                _cs.Add(  3908, "NAD83(PA11) / PA State Plane North (US m)" );
                _cs.Add(  3909, "NAD83(PA11) / PA State Plane South (US m)" );
                // For 3910 to 3914 the Hawaii zone is the code minus 3909, so 3912 carries zone 3.
                _cs.Add(  3910, "NAD83(HARN) / Hawaii zone 1 (US m)" );
                _cs.Add(  3911, "NAD83(HARN) / Hawaii zone 2 (US m)" );
                _cs.Add(  3912, "NAD83(HARN) / Hawaii zone 3 (US m)" );
                _cs.Add(  3913, "NAD83(HARN) / Hawaii zone 4 (US m)" );
                _cs.Add(  3914, "NAD83(HARN) / Hawaii zone 5 (US m)" );
                _cs.Add(  3915, "KGD2005 / Kaliningrad Grid" );
                // 3916, 3917, 3918 and 3922 are added with empty text, so their codes are still
                // keys and the range stays unbroken from 3824 to 3923.
                _cs.Add(  3916, "" );
                _cs.Add(  3917, "" );
                _cs.Add(  3918, "" );
                _cs.Add(  3919, "DLx / Federal Charting Datum 2011" );
                _cs.Add(  3920, "Pitcairn 2006 / Pitcairn National Grid" );
                _cs.Add(  3921, "WGS 84 / Seamless WAPOR" );
                _cs.Add(  3922, "" );
                // 3923 is the last code, so the range 3824 to 3923 holds exactly 100 entries.
                _cs.Add(  3923, "Port50" );
            }

                /// <summary>
                ///   Adding predefined names for ESRI codes.
                /// </summary>
                /// <param name="_cs">
                ///    dictionary to fill in
                /// </param>
                private static  void AddEsriNames32118( T_esriNamesMap _cs )
                {
                // Makes 100 Add calls with codes rising from 32118 to 32236, each code used once.
                // The run is not contiguous: codes such as 32131, 32132 and 32168 to 32179 get no
                // Add call here. A second run on the same map repeats every key, and the map's Add
                // decides the outcome.
                _cs.Add( 32118 , "NAD_1983_StatePlane_Indiana_West_FIPS_1302" );
                _cs.Add( 32119 , "NAD_1983_StatePlane_Iowa_North_FIPS_1401" );
                // Several state zones take two adjacent codes, the second being the same zone with
                // a unit suffix on the name; both are separate keys, while Kansas at 32123 and
                // 32124 gets one code per zone.
                _cs.Add( 32120 , "NAD_1983_StatePlane_Iowa_North_FIPS_1401_Feed" );
                _cs.Add( 32121 , "NAD_1983_StatePlane_Iowa_South_FIPS_1402" );
                _cs.Add( 32122 , "NAD_1983_StatePlane_Iowa_South_FIPS_1402_Feed" );
                _cs.Add( 32123 , "NAD_1983_StatePlane_Kansas_North_FIPS_1501" );
                _cs.Add( 32124 , "NAD_1983_StatePlane_Kansas_South_FIPS_1502" );
                _cs.Add( 32125 , "NAD_1983_StatePlane_Kentucky_North_FIPS_1601" );
                _cs.Add( 32126 , "NAD_1983_StatePlane_Kentucky_North_FIPS_1601_Feet" );
                _cs.Add( 32127 , "NAD_1983_StatePlane_Kentucky_South_FIPS_1602" );
                _cs.Add( 32128 , "NAD_1983_StatePlane_Kentucky_South_FIPS_1602_Feet" );
                _cs.Add( 32129 , "NAD_1983_StatePlane_Louisiana_North_FIPS_1701" );
                _cs.Add( 32130 , "NAD_1983_StatePlane_Louisiana_South_FIPS_1702" );
                // 32131 and 32132 are skipped, so Maine East starts three codes after Louisiana
                // South.
                _cs.Add( 32133 , "NAD_1983_StatePlane_Maine_East_FIPS_1801" );
                _cs.Add( 32134 , "NAD_1983_StatePlane_Maine_East_FIPS_1801_Feet" );
                _cs.Add( 32135 , "NAD_1983_StatePlane_Maine_West_FIPS_1802" );
                _cs.Add( 32136 , "NAD_1983_StatePlane_Maine_West_FIPS_1802_Feet" );
                _cs.Add( 32137 , "NAD_1983_StatePlane_Maryland_FIPS_1900" );
                _cs.Add( 32138 , "NAD_1983_StatePlane_Maryland_FIPS_1900_Feet" );
                _cs.Add( 32139 , "NAD_1983_StatePlane_Massachusetts_Island_FIPS_2002" );
                _cs.Add( 32140 , "NAD_1983_StatePlane_Massachusetts_Island_FIPS_2002_Feet" );
                _cs.Add( 32141 , "NAD_1983_StatePlane_Massachusetts_Mainland_FIPS_2001" );
                _cs.Add( 32142 , "NAD_1983_StatePlane_Massachusetts_Mainland_FIPS_2001_Feet" );
                _cs.Add( 32143 , "NAD_1983_StatePlane_Michigan_Central_FIPS_2112" );
                _cs.Add( 32144 , "NAD_1983_StatePlane_Michigan_North_FIPS_2111" );
                _cs.Add( 32145 , "NAD_1983_StatePlane_Michigan_North_FIPS_2111_Feet" );
                _cs.Add( 32146 , "NAD_1983_StatePlane_Michigan_South_FIPS_2113" );
                _cs.Add( 32147 , "NAD_1983_StatePlane_Michigan_South_FIPS_2113_Feet" );
                _cs.Add( 32148 , "NAD_1983_StatePlane_Minnesota_Central_FIPS_2202" );
                _cs.Add( 32149 , "NAD_1983_StatePlane_Minnesota_Central_FIPS_2202_Feet" );
                _cs.Add( 32150 , "NAD_1983_StatePlane_Minnesota_North_FIPS_2201" );
                _cs.Add( 32151 , "NAD_1983_StatePlane_Minnesota_North_FIPS_2201_Feet" );
                _cs.Add( 32152 , "NAD_1983_StatePlane_Minnesota_South_FIPS_2203" );
                _cs.Add( 32153 , "NAD_1983_StatePlane_Minnesota_South_FIPS_2203_Feet" );
                _cs.Add( 32154 , "NAD_1983_StatePlane_Mississippi_East_FIPS_2301" );
                _cs.Add( 32155 , "NAD_1983_StatePlane_Mississippi_East_FIPS_2301_Feet" );
                _cs.Add( 32156 , "NAD_1983_StatePlane_Mississippi_West_FIPS_2302" );
                _cs.Add( 32157 , "NAD_1983_StatePlane_Mississippi_West_FIPS_2302_Feet" );
                _cs.Add( 32158 , "NAD_1983_StatePlane_Missouri_East_FIPS_2401" );
                // Missouri West, Montana and Nebraska get one entry each, and 32159, 32160, 32162
                // and 32163 are not added.
                _cs.Add( 32161 , "NAD_1983_StatePlane_Missouri_West_FIPS_2402" );
                _cs.Add( 32164 , "NAD_1983_StatePlane_Montana_FIPS_2500" );
                _cs.Add( 32165 , "NAD_1983_StatePlane_Nebraska_FIPS_2600" );
                _cs.Add( 32166 , "NAD_1983_StatePlane_Nevada_Central_FIPS_2702" );
                _cs.Add( 32167 , "NAD_1983_StatePlane_Nevada_Central_FIPS_2702_Feet" );
                // After 32167 the codes jump to 32180, leaving 32168 to 32179 with no entry; from
                // here the names are no longer state plane systems.
                _cs.Add( 32180 , "Sphere_ARC_INFO" );
                // For 32181 to 32185 the TM zone is the code minus 32145, for example 32183 −
                // 32145 = 38, giving zone 38S.
                _cs.Add( 32181 , "WGS_1984_TM_36S" );
                _cs.Add( 32182 , "WGS_1984_TM_37S" );
                _cs.Add( 32183 , "WGS_1984_TM_38S" );
                _cs.Add( 32184 , "WGS_1984_TM_39S" );
                _cs.Add( 32185 , "WGS_1984_TM_40S" );
                // For 32186 to 32199 the UTM zone is the code minus 32185, so 32190 gives zone 5N
                // and 32199 gives 14N.
                _cs.Add( 32186 , "WGS_84_UTM_zone_1N" );
                _cs.Add( 32187 , "WGS_84_UTM_zone_2N" );
                _cs.Add( 32188 , "WGS_84_UTM_zone_3N" );
                _cs.Add( 32189 , "WGS_84_UTM_zone_4N" );
                _cs.Add( 32190 , "WGS_84_UTM_zone_5N" );
                _cs.Add( 32191 , "WGS_84_UTM_zone_6N" );
                _cs.Add( 32192 , "WGS_84_UTM_zone_7N" );
                _cs.Add( 32193 , "WGS_84_UTM_zone_8N" );
                _cs.Add( 32194 , "WGS_84_UTM_zone_9N" );
                _cs.Add( 32195 , "WGS_84_UTM_zone_10N" );
                _cs.Add( 32196 , "WGS_84_UTM_zone_11N" );
                _cs.Add( 32197 , "WGS_84_UTM_zone_12N" );
                _cs.Add( 32198 , "WGS_84_UTM_zone_13N" );
                _cs.Add( 32199 , "WGS_84_UTM_zone_14N" );
                // 32200 is not added, so no entry names zone 15N; from 32201 the same rule
                // resumes, 32201 − 32185 = 16, giving zone 16N.
                _cs.Add( 32201 , "WGS_84_UTM_zone_16N" );
                _cs.Add( 32202 , "WGS_84_UTM_zone_17N" );
                _cs.Add( 32203 , "WGS_84_UTM_zone_18N" );
                _cs.Add( 32204 , "WGS_84_UTM_zone_19N" );
                _cs.Add( 32205 , "WGS_84_UTM_zone_20N" );
                _cs.Add( 32206 , "WGS_84_UTM_zone_21N" );
                _cs.Add( 32207 , "WGS_84_UTM_zone_22N" );
                _cs.Add( 32208 , "WGS_84_UTM_zone_23N" );
                _cs.Add( 32209 , "WGS_84_UTM_zone_24N" );
                _cs.Add( 32210 , "WGS_84_UTM_zone_25N" );
                _cs.Add( 32211 , "WGS_84_UTM_zone_26N" );
                _cs.Add( 32212 , "WGS_84_UTM_zone_27N" );
                _cs.Add( 32213 , "WGS_84_UTM_zone_28N" );
                _cs.Add( 32214 , "WGS_84_UTM_zone_29N" );
                _cs.Add( 32215 , "WGS_84_UTM_zone_30N" );
                _cs.Add( 32216 , "WGS_84_UTM_zone_31N" );
                _cs.Add( 32217 , "WGS_84_UTM_zone_32N" );
                _cs.Add( 32218 , "WGS_84_UTM_zone_33N" );
                _cs.Add( 32219 , "WGS_84_UTM_zone_34N" );
                _cs.Add( 32220 , "WGS_84_UTM_zone_35N" );
                _cs.Add( 32221 , "WGS_84_UTM_zone_36N" );
                _cs.Add( 32222 , "WGS_84_UTM_zone_37N" );
                _cs.Add( 32223 , "WGS_84_UTM_zone_38N" );
                _cs.Add( 32224 , "WGS_84_UTM_zone_39N" );
                _cs.Add( 32225 , "WGS_84_UTM_zone_40N" );
                _cs.Add( 32226 , "WGS_84_UTM_zone_41N" );
                _cs.Add( 32227 , "WGS_84_UTM_zone_42N" );
                _cs.Add( 32228 , "WGS_84_UTM_zone_43N" );
                _cs.Add( 32229 , "WGS_84_UTM_zone_44N" );
                _cs.Add( 32230 , "WGS_84_UTM_zone_45N" );
                _cs.Add( 32231 , "WGS_84_UTM_zone_46N" );
                _cs.Add( 32232 , "WGS_84_UTM_zone_47N" );
                _cs.Add( 32233 , "WGS_84_UTM_zone_48N" );
                _cs.Add( 32234 , "WGS_84_UTM_zone_49N" );
                _cs.Add( 32235 , "WGS_84_UTM_zone_50N" );
                // 32236, zone 51N, is the last entry; the runs hold 13 + 26 + 5 + 20 + 36 entries,
                // 100 in all.
                _cs.Add( 32236 , "WGS_84_UTM_zone_51N" );
            }
    }
}
