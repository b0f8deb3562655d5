/*
 * Loads two fixed tables of integer codes and text into containers that the caller passes in.
 * AddAreas3300 adds the keys 3300 through 3399 in order to a DRAROVEL_CSAreaList, each with a
 * descriptive label. AddEsriNames26801 adds a sparse set of keys from 26801 to 26967 to a
 * T_esriNamesMap, each with a short identifier. Each method makes exactly 100 Add calls and reads
 * or returns nothing, and the two share no state, so they can run in either order. What Add does
 * with a key that is already present is left to the container type.
 */
namespace LorlaRel.NDK
{
    /// <summary>
    ///   Utility class.
    /// </summary>
    static public partial class __Global
    {
        /// <summary>
        ///   Fill the CS area list.
        /// </summary>
        /// <param name="_cs">
        ///   CS list.
        /// </param>
        private static void AddAreas3300( DRAROVEL_CSAreaList _cs )
        {
                // Keys run without gaps from 3300 to 3399, one Add per key, so the number in the
                // method name is the first key and the block ends just before the next hundred.
                // Each label is stored exactly as written, including its spacing and punctuation,
                // so a lookup by label must match the literal text.
                _cs.Add( 3300, "Nord Sahara 1959, Paris, Algeria, East of 5°30' W" ) ;
                _cs.Add( 3301, "Nord Sahara 1959, Paris, Algeria, West of 5°30' W" ) ;
                _cs.Add( 3302, "Gulshan 303" ) ;
                _cs.Add( 3303, "Padang 1884, Indonesia (Sum. Barat)" ) ;
                _cs.Add( 3304, "Stereo 1970, Netherlands Antilles" ) ;
                _cs.Add( 3305, "Qornoq 1927, Greenland, South" ) ;
                _cs.Add( 3306, "Qornoq 1927, Greenland, Central" ) ;
                _cs.Add( 3307, "Qornoq 1927, Greenland, North" ) ;
                _cs.Add( 3308, "Ammassalik 1958, Greenland" ) ;
                _cs.Add( 3309, "Qornoq 1927, Greenland (65-45W)" ) ;
                _cs.Add( 3310, "Qornoq 1927, Greenland (52-45W)" ) ;
                _cs.Add( 3311, "Qornoq 1927, Greenland (42-39W)" ) ;
                _cs.Add( 3312, "CGRS93, Greenland" ) ;
                _cs.Add( 3313, "Rikets hjdeklassystem 1900, Sweden HA21H04" ) ;
                // The key follows only the position in this sequence and not the content of the
                // label. 3314 falls between two labels of the same family, so codes for related
                // entries need not be adjacent.
                _cs.Add( 3314, "Swedish National Grid" ) ;
                _cs.Add( 3315, "Rikets hjdeklassystem 1900, Sweden, djupkl 40-70" ) ;
                _cs.Add( 3316, "Rikets hjdeklassystem 1900, Sweden, djupkl 70-80" ) ;
                _cs.Add( 3317, "Rikets hjdeklassystem 1900, Sweden, djupkl 80-90" ) ;
                _cs.Add( 3318, "Greek Grid" ) ;
                _cs.Add( 3319, "Rassadiran Nakhl-e Taqi" ) ;
                // Near-identical labels can differ only in spacing, as with 3320 "ED50(ED77)" and
                // 3321 "ED50 (ED77)", so two labels cannot be matched by comparing normalised text
                // without risking a miss.
                _cs.Add( 3320, "ED50(ED77) UTM zone 38N" ) ;
                _cs.Add( 3321, "ED50 (ED77) UTM zone 39N" ) ;
                _cs.Add( 3322, "ETRS89 Kp2000Bornholm" ) ;
                _cs.Add( 3323, "Dcnica 1960 Poland zone III" ) ;
                _cs.Add( 3324, "Kertau Johor Peninsula Cassini" ) ;
                _cs.Add( 3325, "Denmark Faroes Geoid (2008)" ) ;
                _cs.Add( 3326, "Karbala 1979 Polservice" ) ;
                _cs.Add( 3327, "Nahrwan 1934 Iraq zone" ) ;
                _cs.Add( 3328, "Nahrwan 1934 (Modified Clarke)" ) ;
                _cs.Add( 3329, "Nahrwan 1934 Iraq (Breton metre)" ) ;
                _cs.Add( 3330, "Nahrwan 1934 Iraq (Clarke metre)" ) ;
                _cs.Add( 3331, "Everest 1937 Adj 1962 Sabah Sarawak" ) ;
                _cs.Add( 3332, "Everest 1937 Adj 1967 Sabah Sarawak" ) ;
                _cs.Add( 3333, "Everest 1937(1962) Kertau" ) ;
                _cs.Add( 3334, "Everest 1937(1967) Kertau" ) ;
                _cs.Add( 3335, "RSO Kertau Melaka Cassini" ) ;
                _cs.Add( 3336, "RSO Kertau Johor E. Cassini" ) ;
                _cs.Add( 3337, "RSO Kertau Johor W TM" ) ;
                _cs.Add( 3338, "RSO Kertau Johor W LA" ) ;
                _cs.Add( 3339, "RSO Kertau Melaka & Johor" ) ;
                _cs.Add( 3340, "RSO (Kertau)(Melaka Johor)Revised" ) ;
                _cs.Add( 3341, "RSO (Kertau)(Melaka, Johor) Rev TM" ) ;
                _cs.Add( 3342, "RSO (Kertau)(Melaka, Selangor)Casini" ) ;
                _cs.Add( 3343, "RSO (Kertau) (Selangor)Rev Cassini" ) ;
                _cs.Add( 3344, "GCS Sibun Gorge 1922" ) ;
                _cs.Add( 3345, "UTM zone 15N sibun Gorge 1922" ) ;
                _cs.Add( 3346, "NAD27 Sibun Gorge 1922 (for Survey Feet)" ) ;
                _cs.Add( 3347, "NAD27 Michigan GeoRef (Int Feet US)" ) ;
                _cs.Add( 3348, "NAD83(CSRS) Lambert CS Canada" ) ;
                _cs.Add( 3349, "NAD83 SCoPQ zone 2 (Intl Feet)" ) ;
                _cs.Add( 3350, "NAD83(CORS) UTM HARN zone 5N" ) ;
                _cs.Add( 3351, "NAD83(CORS) UTM zone 15N Int Feet" ) ;
                // The five labels from 3352 to 3356 differ only in their zone suffix. Code that
                // parses a label needs to handle the extra tokens after the zone, such as "N45" or
                // "M200".
                _cs.Add( 3352, "Iden Oset 41 Norway Zone I N45" ) ;
                _cs.Add( 3353, "Iden Oset 41 Norway Zone II" ) ;
                _cs.Add( 3354, "Iden Oset 41 Norway Zone III" ) ;
                _cs.Add( 3355, "Iden Oset 41 Norway Zone IV M200" ) ;
                _cs.Add( 3356, "Iden Oset 41 Norway Zone V E5" ) ;
                _cs.Add( 3357, "Everest TM Modif. 198301" ) ;
                _cs.Add( 3358, "IGS05 Coordinate Grid" ) ;
                _cs.Add( 3359, "Everest 1937 District 197301" ) ;
                _cs.Add( 3360, "Everest 1937 District 1948 TM" ) ;
                _cs.Add( 3361, "Nord Sahara 1959 UTM Zone 29N" ) ;
                _cs.Add( 3362, "Nord Sahara 1959 UTM Zone 30N" ) ;
                _cs.Add( 3363, "Nord Sahara 1959 UTM Zone 31N" ) ;
                _cs.Add( 3364, "Nord Sahara 1959 UTM Zone 32N" ) ;
                // The zone number in these labels does not advance in step with the key. 3367
                // carries zone 3 but 3368 carries zone 5, so a zone cannot be computed from key
                // minus 3364.
                _cs.Add( 3365, "RT38 (RT90) zone 1 gon W" ) ;
                _cs.Add( 3366, "RT38 (RT90) zone 2 gon W" ) ;
                _cs.Add( 3367, "RT38(RT90) zone 3 gon W" ) ;
                _cs.Add( 3368, "RT38 (RT90) zone 5 gon W" ) ;
                _cs.Add( 3369, "RT38 (RT90) zone 6 gon W" ) ;
                _cs.Add( 3370, "RT38 (RT90) zone 7 gon W" ) ;
                _cs.Add( 3371, "RT38 (RT90) zone 8 gon W" ) ;
                _cs.Add( 3372, "RT38 (RT90) zone 9 gon W" ) ;
                _cs.Add( 3373, "RT38 (RT90) zone 10 gon W" ) ;
                _cs.Add( 3374, "RT38 (RT90) zone 11 gon W" ) ;
                _cs.Add( 3375, "RT38 (RT90) zone 12 gon W" ) ;
                _cs.Add( 3376, "RT38 (RT90) zone 13 gon W" ) ;
                _cs.Add( 3377, "RT38 (RT90) zone 14 gon W" ) ;
                // Entries 3378 to 3382 repeat one prefix with a region word. A prefix search on
                // "NAD83 Maine CS2000" therefore returns five keys, not one.
                _cs.Add( 3378, "NAD83 Maine CS2000 East Central" ) ;
                _cs.Add( 3379, "NAD83 Maine CS2000 Central" ) ;
                _cs.Add( 3380, "NAD83 Maine CS2000 West Central" ) ;
                _cs.Add( 3381, "NAD83 Maine CS2000 East" ) ;
                _cs.Add( 3382, "NAD83 Maine CS2000 West" ) ;
                _cs.Add( 3383, "RGAF09 / UTM zone 20N" ) ;
                _cs.Add( 3384, "RGAF09 / UTM zone 21N" ) ;
                _cs.Add( 3385, "ATF (Paris) / Nord Ega" ) ;
                _cs.Add( 3386, "NAD83(CORS96) MI GeoRef (Int. Feet)" ) ;
                _cs.Add( 3387, "Fiji 1986 / UTM zone 60S" ) ;
                _cs.Add( 3388, "Fiji 1986 / UTM zone 1N" ) ;
                _cs.Add( 3389, "Fiji 1986 / UTM zone 2N" ) ;
                _cs.Add( 3390, "NAD83(CSRS) / Manitoba UTM zone 13" ) ;
                _cs.Add( 3391, "NAD83(CSRS) / Ontario MNR Lambert" ) ;
                _cs.Add( 3392, "Conus Alb. (Meters) over WGS72" ) ;
                _cs.Add( 3393, "NAD83(CSRS) / New Brunswick Stereo" ) ;
                _cs.Add( 3394, "NAD83(CSRS) / Prince Edward Isl." ) ;
                // Labels mix separators: some use " / " between datum and projection, as at 3395,
                // while others use a space or parentheses. Splitting a label on "/" only works for
                // part of the table.
                _cs.Add( 3395, "WGS 84 / World Mercator" ) ;
                _cs.Add( 3396, "NAD83(CSRS) MTM 1 (deprecated)" ) ;
                _cs.Add( 3397, "NAD83(CSRS) MTM 2 (deprecated)" ) ;
                _cs.Add( 3398, "" ) ;
                _cs.Add( 3399, "" ) ;

        }
        
        /// <summary>
        ///   Fill the ESRI names map.
        /// </summary>
        /// <param name="_cs">
        ///   CS list.
        /// </param>
        private static void AddEsriNames26801( T_esriNamesMap _cs )
        {
                // Keys here are sparse, with 100 entries spread over the range 26801 to 26967.
                // Codes such as 26804 to 26810, 26814 to 26846, 26871 to 26890, 26900, 26924 to
                // 26928 and 26947 receive no entry, so a lookup for them finds nothing that this
                // method added.
                _cs.Add( 26801, "NAD27_UTM_AX_1" ) ;
                _cs.Add( 26802, "NAD27_UTM_AX_2" ) ;
                _cs.Add( 26803, "NAD27_UTM_AX_3" ) ;
                // The three pairs 26801/26811, 26802/26812 and 26803/26813 share a zone digit and
                // differ only by the "AX_" part of the name. In each pair the key offset is 10.
                _cs.Add( 26811, "NAD27_UTM_1" ) ;
                _cs.Add( 26812, "NAD27_UTM_2" ) ;
                _cs.Add( 26813, "NAD27_UTM_3" ) ;
                // From 26847 to 26870 the zone in the name is key minus 26840. For example, 26850
                // gives "NAD27_UTM_10" and 26870 gives "NAD27_UTM_30".
                _cs.Add( 26847, "NAD27_UTM_7" ) ;
                _cs.Add( 26848, "NAD27_UTM_8" ) ;
                _cs.Add( 26849, "NAD27_UTM_9" ) ;
                _cs.Add( 26850, "NAD27_UTM_10" ) ;
                _cs.Add( 26851, "NAD27_UTM_11" ) ;
                _cs.Add( 26852, "NAD27_UTM_12" ) ;
                _cs.Add( 26853, "NAD27_UTM_13" ) ;
                _cs.Add( 26854, "NAD27_UTM_14" ) ;
                _cs.Add( 26855, "NAD27_UTM_15" ) ;
                _cs.Add( 26856, "NAD27_UTM_16" ) ;
                _cs.Add( 26857, "NAD27_UTM_17" ) ;
                _cs.Add( 26858, "NAD27_UTM_18" ) ;
                _cs.Add( 26859, "NAD27_UTM_19" ) ;
                _cs.Add( 26860, "NAD27_UTM_20" ) ;
                _cs.Add( 26861, "NAD27_UTM_21" ) ;
                _cs.Add( 26862, "NAD27_UTM_22" ) ;
                // 26863 and 26865 use a longer naming pattern that ends in "N", unlike their
                // neighbours. Parsing the zone with one pattern for the whole run would skip these
                // two.
                _cs.Add( 26863, "NAD_1927_UTM_Zone_23N" ) ;
                _cs.Add( 26864, "NAD27_UTM_24" ) ;
                _cs.Add( 26865, "NAD_1927_UTM_Zone_25N" ) ;
                _cs.Add( 26866, "NAD27_UTM_26" ) ;
                _cs.Add( 26867, "NAD27_UTM_27" ) ;
                _cs.Add( 26868, "NAD27_UTM_28" ) ;
                _cs.Add( 26869, "NAD27_UTM_29" ) ;
                _cs.Add( 26870, "NAD27_UTM_30" ) ;
                // From 26891 to 26899 the zone in the name is key minus 26883, so 26891 gives
                // "NAD27_UTM_8N". These nine names reappear unchanged at 26908 to 26916, so the
                // map holds duplicate values: "NAD27_UTM_10N" sits under both 26893 and 26910, and
                // a reverse lookup from name to code cannot give a single answer.
                _cs.Add( 26891, "NAD27_UTM_8N" ) ;
                _cs.Add( 26892, "NAD27_UTM_9N" ) ;
                _cs.Add( 26893, "NAD27_UTM_10N" ) ;
                _cs.Add( 26894, "NAD27_UTM_11N" ) ;
                _cs.Add( 26895, "NAD27_UTM_12N" ) ;
                _cs.Add( 26896, "NAD27_UTM_13N" ) ;
                _cs.Add( 26897, "NAD27_UTM_14N" ) ;
                _cs.Add( 26898, "NAD27_UTM_15N" ) ;
                _cs.Add( 26899, "NAD27_UTM_16N" ) ;
                // From 26901 to 26923 the zone is key minus 26900. For example, 26910 gives
                // "NAD27_UTM_10N" and 26923 gives "NAD27_UTM_23N".
                _cs.Add( 26901, "NAD27_UTM_1N" ) ;
                _cs.Add( 26902, "NAD27_UTM_2N" ) ;
                _cs.Add( 26903, "NAD27_UTM_3N" ) ;
                _cs.Add( 26904, "NAD27_UTM_4N" ) ;
                _cs.Add( 26905, "NAD27_UTM_5N" ) ;
                _cs.Add( 26906, "NAD27_UTM_6N" ) ;
                _cs.Add( 26907, "NAD27_UTM_7N" ) ;
                _cs.Add( 26908, "NAD27_UTM_8N" ) ;
                _cs.Add( 26909, "NAD27_UTM_9N" ) ;
                _cs.Add( 26910, "NAD27_UTM_10N" ) ;
                _cs.Add( 26911, "NAD27_UTM_11N" ) ;
                _cs.Add( 26912, "NAD27_UTM_12N" ) ;
                _cs.Add( 26913, "NAD27_UTM_13N" ) ;
                _cs.Add( 26914, "NAD27_UTM_14N" ) ;
                _cs.Add( 26915, "NAD27_UTM_15N" ) ;
                _cs.Add( 26916, "NAD27_UTM_16N" ) ;
                _cs.Add( 26917, "NAD27_UTM_17N" ) ;
                _cs.Add( 26918, "NAD27_UTM_18N" ) ;
                _cs.Add( 26919, "NAD27_UTM_19N" ) ;
                _cs.Add( 26920, "NAD27_UTM_20N" ) ;
                _cs.Add( 26921, "NAD27_UTM_21N" ) ;
                _cs.Add( 26922, "NAD27_UTM_22N" ) ;
                _cs.Add( 26923, "NAD27_UTM_23N" ) ;
                // 26929 stands alone between two runs. From 26930 to 26946 the zone in the name is
                // key minus 26928, so 26930 gives "WTM_NAD27_Zone_2" and 26946 gives
                // "WTM_NAD27_Zone_18".
                _cs.Add( 26929, "NAD_1927_AlaskaAlbers_Feet" ) ;
                _cs.Add( 26930, "WTM_NAD27_Zone_2" ) ;
                _cs.Add( 26931, "WTM_NAD27_Zone_3" ) ;
                _cs.Add( 26932, "WTM_NAD27_Zone_4" ) ;
                _cs.Add( 26933, "WTM_NAD27_Zone_5" ) ;
                _cs.Add( 26934, "WTM_NAD27_Zone_6" ) ;
                _cs.Add( 26935, "WTM_NAD27_Zone_7" ) ;
                _cs.Add( 26936, "WTM_NAD27_Zone_8" ) ;
                _cs.Add( 26937, "WTM_NAD27_Zone_9" ) ;
                _cs.Add( 26938, "WTM_NAD27_Zone_10" ) ;
                _cs.Add( 26939, "WTM_NAD27_Zone_11" ) ;
                _cs.Add( 26940, "WTM_NAD27_Zone_12" ) ;
                _cs.Add( 26941, "WTM_NAD27_Zone_13" ) ;
                _cs.Add( 26942, "WTM_NAD27_Zone_14" ) ;
                _cs.Add( 26943, "WTM_NAD27_Zone_15" ) ;
                _cs.Add( 26944, "WTM_NAD27_Zone_16" ) ;
                _cs.Add( 26945, "WTM_NAD27_Zone_17" ) ;
                _cs.Add( 26946, "WTM_NAD27_Zone_18" ) ;
                // From 26948 onward the names follow no single pattern. They mix short forms such
                // as "KsStatePlane_S_27" with long ones that embed a four-digit zone number, so
                // each name has to be treated as an opaque string.
                _cs.Add( 26948, "KsStatePlane_S_27" ) ;
                _cs.Add( 26949, "Nebraska_StatePlane_IFeet_27" ) ;
                _cs.Add( 26950, "Nebraska_StatePlane_UsFeet_27" ) ;
                _cs.Add( 26951, "KsStatePlane_N_27" ) ;
                _cs.Add( 26952, "Montana_StatePlane_27" ) ;
                _cs.Add( 26953, "NM_StatePlane_Central_27" ) ;
                _cs.Add( 26954, "NM_StatePlane_Eastern_27" ) ;
                _cs.Add( 26955, "NM_StatePlane_Western_27" ) ;
                // In the long-form names the four-digit number is part of the text and has no
                // arithmetic link to the key. 26956 holds 3301 and 26963 holds 4201.
                _cs.Add( 26956, "NAD_1927_StatePlane_North_Dakota_North_FIPS_3301_Feet" ) ;
                _cs.Add( 26957, "NAD_1927_StatePlane_North_Dakota_South_FIPS_3302_Feet" ) ;
                _cs.Add( 26958, "NAD_1927_StatePlane_Oregon_North_FIPS_3601_Feet" ) ;
                _cs.Add( 26959, "NAD_1927_StatePlane_Oregon_South_FIPS_3602_Feet" ) ;
                _cs.Add( 26960, "South_Dakota_North_StatePlane_27" ) ;
                _cs.Add( 26961, "South_Dakota_South_StatePlane_27" ) ;
                _cs.Add( 26962, "Tennessee_StatePlane_27" ) ;
                _cs.Add( 26963, "NAD_1927_StatePlane_Texas_North_FIPS_4201_Feet" ) ;
                _cs.Add( 26964, "NAD_1927_StatePlane_Texas_North_Central_FIPS_4202_Feet" ) ;
                _cs.Add( 26965, "NAD_1927_StatePlane_Texas_Central_FIPS_4203_Feet" ) ;
                _cs.Add( 26966, "NAD_1927_StatePlane_Texas_South_Central_FIPS_4204_Feet" ) ;
                // This is the highest key the method adds. The key after it, 26968, falls outside
                // this table.
                _cs.Add( 26967, "NAD_1927_StatePlane_Texas_South_FIPS_4205_Feet" ) ;
        }
    }  // static class LorlaRel.NDK.__Global

}  // namespace LorlaRel.NDK
