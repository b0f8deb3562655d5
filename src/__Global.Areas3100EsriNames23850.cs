/*
 * Fills two lookup collections, passed in by the caller, with fixed pairs of an integer code and
 * an upper-case name string. AddAreas3100 adds one entry for every code from 3100 to 3199, while
 * AddEsriNames23850 adds a sparse, ascending set of codes from 23850 to 25884. Both methods only
 * call Add on their parameter and keep no state of their own, so what a repeated call or an
 * already present key does is decided by the collection types. Both are private, so only other
 * members of the partial __Global class can reach them.
 */
using System.Reflection.Emit;

namespace LorlaRel.NDK
{
    public static partial class __Global
    {
        /// <summary>
        /// Writes the block 3100–3199 into _cs with no gaps and no repeated key, in ascending
        /// order: 3199 − 3100 + 1 gives 100 Add calls. The code is what stays unique, while names
        /// are shared freely between codes.
        /// </summary>
        private static void AddAreas3100( DRAROVEL_CSAreaList _cs )
        {
            _cs.Add(3100, "AFCONA_E");
            _cs.Add(3101, "AIN_EL_ABD");
            _cs.Add(3102, "AFGOOYE");
            _cs.Add(3103, "AGADEZ");
            _cs.Add(3104, "LISBON");
            _cs.Add(3105, "ALGIERS");
            _cs.Add(3106, "ALMERIA");
            _cs.Add(3107, "ALUPKA");
            _cs.Add(3108, "AMERICAN_SAMOA");
            _cs.Add(3109, "ADINDAN");
            // 3110 gets the same name as 3108, and 3112 and 3113 follow. A name therefore cannot
            // be mapped back to a single code from this data.
            _cs.Add(3110, "AMERICAN_SAMOA");
            _cs.Add(3111, "AMERIGEO_ES");
            _cs.Add(3112, "AMERICAN_SAMOA");
            _cs.Add(3113, "AMERICAN_SAMOA");
            _cs.Add(3114, "AMERIGEO_ES");
            _cs.Add(3115, "ARATU");
            _cs.Add(3116, "ARC_1950");
            _cs.Add(3117, "ARC_1960");
            _cs.Add(3118, "AMERIGEO_ES");
            _cs.Add(3119, "AGADEZ");
            _cs.Add(3120, "AIN_EL_ABD");
            _cs.Add(3121, "AFGOOYE");
            _cs.Add(3122, "AGADEZ");
            _cs.Add(3123, "LISBON");
            _cs.Add(3124, "AMERIGEO_ES");
            _cs.Add(3125, "AYABELLE");
            _cs.Add(3126, "AZORES_CENTRAL");
            _cs.Add(3127, "AZORES_OCCIDENTAL");
            _cs.Add(3128, "AZORES_ORIENTAL");
            _cs.Add(3129, "GALVEST1");
            _cs.Add(3130, "AZORES_CENTRAL");
            // ADINDAN appears at 3109 and again at 3131, so entries sharing a name are not always
            // adjacent.
            _cs.Add(3131, "ADINDAN");
            _cs.Add(3132, "ALTG");
            _cs.Add(3133, "AMERIGEO_ES");
            _cs.Add(3134, "AIN_EL_ABD");
            _cs.Add(3135, "AMERIGEO_ES");
            _cs.Add(3136, "AZORES_CENTRAL");
            _cs.Add(3137, "AZORES_OCCIDENTAL");
            _cs.Add(3138, "AZORES_ORIENTAL");
            _cs.Add(3139, "AMERIGEO_ES");
            _cs.Add(3140, "AFGOOYE");
            _cs.Add(3141, "BALTYK_1977");
            _cs.Add(3142, "AOG_1976");
            _cs.Add(3143, "ATF");
            _cs.Add(3144, "AOG_1976");
            _cs.Add(3145, "BALTYK_1982");
            _cs.Add(3146, "MERCHICH");
            _cs.Add(3147, "BARBADOS");
            _cs.Add(3148, "BEIJING_1954");
            _cs.Add(3149, "BELGRADE");
            // 3150 is the only code in this block that receives USER_DEFINED.
            _cs.Add(3150, "USER_DEFINED");
            _cs.Add(3151, "BELIZE");
            _cs.Add(3152, "BELIZE_RSO_MILES");
            _cs.Add(3153, "BEIJING_1954");
            _cs.Add(3154, "AOG_1976");
            _cs.Add(3155, "AOG_1976");
            _cs.Add(3156, "BERMUDA_1957");
            _cs.Add(3157, "BERMUDA_1957");
            _cs.Add(3158, "BERMUDA_2000");
            _cs.Add(3159, "BERMUDA_2000");
            _cs.Add(3160, "BERMUDA_2000");
            _cs.Add(3161, "BEIJING_1954");
            _cs.Add(3162, "BELGRADE");
            _cs.Add(3163, "BERMUDA_1957");
            _cs.Add(3164, "BELIZE");
            _cs.Add(3165, "BELIZE");
            _cs.Add(3166, "BELIZE");
            _cs.Add(3167, "BERMUDA_1957");
            _cs.Add(3168, "BERMUDA_2000");
            _cs.Add(3169, "BATAVIA");
            _cs.Add(3170, "BATAVIA");
            _cs.Add(3171, "BAKKAPORTUR_1980");
            _cs.Add(3172, "BERMUDA_1957");
            // 3173 to 3176 are four consecutive codes with one name, which 3199 reuses at the end
            // of the block.
            _cs.Add(3173, "BRAZILIAN_GEODETIC_SIRGAS_2000");
            _cs.Add(3174, "BRAZILIAN_GEODETIC_SIRGAS_2000");
            _cs.Add(3175, "BRAZILIAN_GEODETIC_SIRGAS_2000");
            _cs.Add(3176, "BRAZILIAN_GEODETIC_SIRGAS_2000");
            _cs.Add(3177, "BELIZE_RSO_DEG");
            _cs.Add(3178, "BCS_1983");
            _cs.Add(3179, "BALTYK_REUSSEN_1985");
            _cs.Add(3180, "BALTYK_1999");
            _cs.Add(3181, "BALTYK_2003_SEVER");
            _cs.Add(3182, "BATUM_1993");
            _cs.Add(3183, "BERMUDA_2000");
            _cs.Add(3184, "BERMUDA_2000");
            _cs.Add(3185, "BERMUDA_2000_CENTER");
            _cs.Add(3186, "BCS_1993_CENTER");
            // 3187 to 3189 share BLW_1932, and the next three codes share BAKU_1942 right after a
            // BCS_1993_CENTER run, so runs of one name sit back to back.
            _cs.Add(3187, "BLW_1932");
            _cs.Add(3188, "BLW_1932");
            _cs.Add(3189, "BLW_1932");
            _cs.Add(3190, "BCS_1993_CENTER");
            _cs.Add(3191, "BCS_1993_CENTER");
            _cs.Add(3192, "BCS_1993_CENTER");
            _cs.Add(3193, "BAKU_1942");
            _cs.Add(3194, "BAKU_1942");
            _cs.Add(3195, "BAKU_1942");
            _cs.Add(3196, "BATUM_1993");
            _cs.Add(3197, "PDO_1936_EGYPT");
            _cs.Add(3198, "PDO_1936_EGYPT");
            // Last key of the range. Nothing above 3199 is added by this method.
            _cs.Add(3199, "BRAZILIAN_GEODETIC_SIRGAS_2000");
        }

        /// <summary>
        /// Unlike AddAreas3100, the keys here skip whole ranges. After 23853 the next key is 23866,
        /// so codes 23854 to 23865 get no entry from this method. Keys still rise strictly and none
        /// is repeated. The collection type here is T_esriNamesMap rather than DRAROVEL_CSAreaList.
        /// </summary>
        private static void AddEsriNames23850(T_esriNamesMap _cs)
        {
            _cs.Add(23850, "BELGIAN_1950");
            _cs.Add(23851, "BELGIAN_1972");
            _cs.Add(23852, "BATAVIA");
            _cs.Add(23853, "BATAVIA");
            // 23866 to 23872 is a run of seven consecutive codes, all mapped to GERMANY_DHDN.
            _cs.Add(23866, "GERMANY_DHDN");
            _cs.Add(23867, "GERMANY_DHDN");
            _cs.Add(23868, "GERMANY_DHDN");
            _cs.Add(23869, "GERMANY_DHDN");
            _cs.Add(23870, "GERMANY_DHDN");
            _cs.Add(23871, "GERMANY_DHDN");
            _cs.Add(23872, "GERMANY_DHDN");
            _cs.Add(23877, "NORWAY");
            _cs.Add(23878, "NORWAY");
            _cs.Add(23879, "NORWAY");
            _cs.Add(23880, "NORWAY");
            _cs.Add(23881, "NORWAY");
            _cs.Add(23882, "NORWAY");
            _cs.Add(23883, "NORWAY");
            _cs.Add(23884, "NORWAY");
            // 23885 is skipped between 23884 and 23886, so the NORWAY entries from 23877 to 23894
            // number 17, not 18.
            _cs.Add(23886, "NORWAY");
            _cs.Add(23887, "NORWAY");
            _cs.Add(23888, "NORWAY");
            _cs.Add(23889, "NORWAY");
            _cs.Add(23890, "NORWAY");
            _cs.Add(23891, "NORWAY");
            _cs.Add(23892, "NORWAY");
            _cs.Add(23893, "NORWAY");
            _cs.Add(23894, "NORWAY");
            _cs.Add(23946, "PROVISIONAL_S_AMERICAN_1956");
            _cs.Add(23947, "PROVISIONAL_S_AMERICAN_1956");
            _cs.Add(23948, "PROVISIONAL_S_AMERICAN_1956");
            // The keys jump from 23948 to 24047 while the name stays the same, so one name covers
            // codes that are far apart.
            _cs.Add(24047, "PROVISIONAL_S_AMERICAN_1956");
            _cs.Add(24048, "PROVISIONAL_S_AMERICAN_1956");
            _cs.Add(24100, "PUERTO_RICO");
            _cs.Add(24200, "NWL_9D");
            _cs.Add(24305, "QATAR");
            _cs.Add(24306, "QATAR");
            _cs.Add(24311, "QATAR?");
            _cs.Add(24312, "QATAR");
            _cs.Add(24313, "QATAR");
            _cs.Add(24342, "QATAR?");
            _cs.Add(24343, "QATAR");
            _cs.Add(24344, "QATAR");
            _cs.Add(24345, "QATAR");
            _cs.Add(24346, "QATAR");
            _cs.Add(24347, "QATAR");
            // 24370 to 24383 are 14 consecutive codes, all named PTRA_08.
            _cs.Add(24370, "PTRA_08");
            _cs.Add(24371, "PTRA_08");
            _cs.Add(24372, "PTRA_08");
            _cs.Add(24373, "PTRA_08");
            _cs.Add(24374, "PTRA_08");
            _cs.Add(24375, "PTRA_08");
            _cs.Add(24376, "PTRA_08");
            _cs.Add(24377, "PTRA_08");
            _cs.Add(24378, "PTRA_08");
            _cs.Add(24379, "PTRA_08");
            _cs.Add(24380, "PTRA_08");
            _cs.Add(24381, "PTRA_08");
            _cs.Add(24382, "PTRA_08");
            _cs.Add(24383, "PTRA_08");
            // 24500 and 24571 share a name with 24547 and 24548, so the same name is reached from
            // keys scattered across a range of 71 codes.
            _cs.Add(24500, "SAPPER_1968");
            _cs.Add(24547, "SAPPER_1968");
            _cs.Add(24548, "SAPPER_1968");
            _cs.Add(24571, "SAPPER_1968");
            _cs.Add(24718, "SIERRA_LEONE_1924");
            _cs.Add(24719, "SIERRA_LEONE_1924");
            _cs.Add(24720, "SIERRA_LEONE_1924");
            _cs.Add(24817, "SIERRA_LEONE_1924");
            _cs.Add(24818, "SIERRA_LEONE_1924");
            _cs.Add(24819, "SIERRA_LEONE_1924");
            _cs.Add(24820, "SIERRA_LEONE_1924");
            _cs.Add(24821, "SIERRA_LEONE_1924");
            // The SIERRA_LEONE_1924 entries form three separate runs: 24718–24720, 24817–24821,
            // and 24877–24882 with 24891–24893. There are 17 keys in all.
            _cs.Add(24877, "SIERRA_LEONE_1924");
            _cs.Add(24878, "SIERRA_LEONE_1924");
            _cs.Add(24879, "SIERRA_LEONE_1924");
            _cs.Add(24880, "SIERRA_LEONE_1924");
            _cs.Add(24881, "SIERRA_LEONE_1924");
            _cs.Add(24882, "SIERRA_LEONE_1924");
            _cs.Add(24891, "SIERRA_LEONE_1924");
            _cs.Add(24892, "SIERRA_LEONE_1924");
            _cs.Add(24893, "SIERRA_LEONE_1924");
            _cs.Add(25000, "CY_25_1911");
            _cs.Add(25231, "LEIGON");
            // 25391 to 25395 each get a distinct name, unlike most runs in this method.
            _cs.Add(25391, "SAUDI_ARABIA_ABU_ALUMUR");
            _cs.Add(25392, "SAUDI_ARABIA_HOTH");
            _cs.Add(25393, "SAUDI_ARABIA_JEBELALI");
            _cs.Add(25394, "SAUDI_ARABIA_JUBBAH_N");
            _cs.Add(25395, "SAUDI_ARABIA_RAKHAMA");
            // 25828 gets SWEREF_99_18_30. Then _14_15 and _12_00 alternate up to 25834, and 25835
            // to 25838 all get _14_15. The name cannot be worked out from the parity of the key.
            _cs.Add(25828, "SWEREF_99_18_30");
            _cs.Add(25829, "SWEREF_99_14_15");
            _cs.Add(25830, "SWEREF_99_12_00");
            _cs.Add(25831, "SWEREF_99_14_15");
            _cs.Add(25832, "SWEREF_99_12_00");
            _cs.Add(25833, "SWEREF_99_14_15");
            _cs.Add(25834, "SWEREF_99_12_00");
            _cs.Add(25835, "SWEREF_99_14_15");
            _cs.Add(25836, "SWEREF_99_14_15");
            _cs.Add(25837, "SWEREF_99_14_15");
            _cs.Add(25838, "SWEREF_99_14_15");
            // 25884 is the highest key this method adds and the only one named SWEREF_99_TM.
            _cs.Add(25884, "SWEREF_99_TM");
        }
    }
}
