/*
 * Registers a fixed table of geographic coordinate system entries, codes 4644 through 4753, into a
 * list the caller supplies. The method checks one feature switch. Only when that switch is on does
 * it make 100 Add calls, in ascending code order and with literal arguments, so the list gains
 * either all of these entries or none. The constant declared beside it supplies one row's final
 * argument, which ties that row to the constant's value. Nothing is kept here beyond what the list
 * itself holds.
 */
namespace LorlaRel.NDK
{
    public static partial class __Global
    {
        /// <summary>
        /// Also passed as the area of use for code 4682 in
        /// AddGeographicCoordinateSystems4644To4753, so a new value changes that registration too.
        /// </summary>
        public const int CSPROJ_Krovak_North_Oriented = 1041;

        /// <summary>
        /// Takes the list to fill as its only input and returns nothing; its only result is the
        /// entries added to _cs. Nothing here checks _cs for null, and the first Add call
        /// dereferences it, so a null list fails only when the switch below is on. Whether calling
        /// this twice adds duplicate entries depends on the list's Add, not on anything in this
        /// method.
        /// </summary>
        private static void AddGeographicCoordinateSystems4644To4753 ( DRAROVEL_CSGeographicCoordinateSystemList _cs )
        {
            // The switch value 15740 gates the whole block. When securityEnabled returns false,
            // the method returns at once with _cs untouched, so callers cannot assume these codes
            // are present afterwards.
            if ( __SecurityEnabler.securityEnabled( 15740 ) )
            {
                // Each row passes, in order, the code, a display name, a second code, two further
                // numbers, a flag and a final number. In most rows the second code is the first
                // plus 2000, as with 4644 and 6644. The next two numbers are 8901 and 9122 and the
                // flag is true in every row, so a new row should copy them unless it needs to
                // differ.
                _cs.Add( 4644, "Mercator 41", 6644, 8901, 9122, true, 2823 );
                _cs.Add( 4645, "Mercator 41", 6645, 8901, 9122, true, 1174 );
                _cs.Add( 4646, "Mercator 41", 6646, 8901, 9122, true, 2807 );
                // Codes jump from 4646 to 4657 here, so 4647 to 4656 are not registered by this
                // method. Names also repeat across codes, as Modified Polyconic does on both 4657
                // and 4658, so the code, not the name, tells entries apart.
                _cs.Add( 4657, "Modified Polyconic", 6657, 8901, 9122, true, 3262 );
                _cs.Add( 4658, "Modified Polyconic", 6658, 8901, 9122, true, 3262 );
                _cs.Add( 4659, "Modified Polyconic", 6659, 8901, 9122, true, 1120 );
                _cs.Add( 4660, "Nahrwan 1967", 6660, 8901, 9122, true, 2869 );
                _cs.Add( 4661, "Nahrwan 1967", 6661, 8901, 9122, true, 1139 );
                _cs.Add( 4662, "Naparima 1955", 6634, 8901, 9122, true, 2822 );
                _cs.Add( 4663, "Naparima 1972", 6663, 8901, 9122, true, 1314 );
                _cs.Add( 4664, "NAD27 Michigan", 6664, 8901, 9122, true, 1345 );
                _cs.Add( 4665, "New Beijing", 6665, 8901, 9122, true, 1301 );
                _cs.Add( 4666, "New Zealand Geodetic Datum 2000", 6666, 8901, 9122, true, 1294 );
                _cs.Add( 4667, "Selvagem Grande", 6667, 8901, 9122, true, 2876 );
                _cs.Add( 4668, "New Taiwan", 6668, 8901, 9122, true, 1297 );
                _cs.Add( 4669, "NEA74 Noumea", 6126, 8901, 9122, true, 1145 );
                _cs.Add( 4670, "NGO 1948", 6670, 8901, 9122, true, 3343 );
                _cs.Add( 4671, "Datum 73", 6671, 8901, 9122, true, 1365 );
                _cs.Add( 4672, "NGN", 6672, 8901, 9122, true, 2889 );
                _cs.Add( 4673, "NGN93", 6673, 8901, 9122, true, 2889 );
                _cs.Add( 4674, "SIRGAS 2000", 6674, 8901, 9122, true, 3418 );
                _cs.Add( 4675, "BDA2000", 6675, 8901, 9122, true, 3255 );
                _cs.Add( 4676, "Beijing 1954", 6676, 8901, 9122, true, 1138 );
                _cs.Add( 4677, "Beijing 1954", 6677, 8901, 9122, true, 1138 );
                _cs.Add( 4678, "Beijing 1954", 6678, 8901, 9122, true, 1138 );
                _cs.Add( 4679, "Beijing 1954", 6679, 8901, 9122, true, 2967 );
                _cs.Add( 4680, "Beijing 1954", 6680, 8901, 9122, true, 2968 );
                _cs.Add( 4681, "REGVEN", 6681, 8901, 9122, true, 1157 );
                // Unlike every other row, this row's final argument is not a literal, so searching
                // the table for a number will not find this row's value.
                _cs.Add( 4682, "NAD27 Cuba Norte", 6682, 8901, 9122, true, CSPROJ_Krovak_North_Oriented );
                _cs.Add( 4683, "NAD27 Cuba Sur", 6683, 8901, 9122, true, 1190 );
                _cs.Add( 4684, "NAD27 Cuba Sur", 6684, 8901, 9122, true, 3274 );
                _cs.Add( 4685, "NAD27 Cuba Sur", 6685, 8901, 9122, true, 1259 );
                _cs.Add( 4686, "South American Datum 1969", 6686, 8901, 9122, true, 1070 );
                _cs.Add( 4687, "South American Datum 1969", 6687, 8901, 9122, true, 1098 );
                _cs.Add( 4688, "SIRGAS 1995", 6688, 8901, 9122, true, 3133 );
                _cs.Add( 4689, "SIRGAS 1995", 6689, 8901, 9122, true, 3130 );
                _cs.Add( 4690, "South American Datum 1969", 6690, 8901, 9122, true, 3124 );
                _cs.Add( 4691, "South American Datum 1969", 6691, 8901, 9122, true, 3125 );
                _cs.Add( 4692, "South American Datum 1969", 6692, 8901, 9122, true, 3126 );
                _cs.Add( 4693, "South American Datum 1969", 6693, 8901, 9122, true, 2362 );
                _cs.Add( 4694, "South American Datum 1969", 6694, 8901, 9122, true, 1033 );
                _cs.Add( 4695, "SAD69", 6695, 8901, 9122, true, 3147 );
                _cs.Add( 4696, "SAD69", 6696, 8901, 9122, true, 3148 );
                _cs.Add( 4697, "SAD69", 6697, 8901, 9122, true, 3149 );
                _cs.Add( 4698, "SAD69", 6698, 8901, 9122, true, 2816 );
                _cs.Add( 4699, "Segara", 6699, 8901, 9122, true, 3209 );
                _cs.Add( 4700, "Segara", 6700, 8901, 9122, true, 3277 );
                _cs.Add( 4701, "Voirol 1879", 6701, 8901, 9122, true, 3171 );
                _cs.Add( 4702, "Voirol 1879", 6702, 8901, 9122, true, 1157 );
                _cs.Add( 4703, "Volcano Island", 6703, 8901, 9122, true, 1318 );
                _cs.Add( 4704, "S-JTSK", 6704, 8901, 9122, true, 3179 );
                _cs.Add( 4705, "Mount Dillon", 6705, 8901, 9122, true, 3180 );
                _cs.Add( 4706, "Indian 1960", 6706, 8901, 9122, true, 2341 );
                _cs.Add( 4707, "Indian 1960", 6707, 8901, 9122, true, 3181 );
                _cs.Add( 4708, "Indian 1975", 6708, 8901, 9122, true, 1069 );
                _cs.Add( 4709, "Indian 1975", 6709, 8901, 9122, true, 3200 );
                _cs.Add( 4710, "Indian 1975", 6710, 8901, 9122, true, 3183 );
                _cs.Add( 4711, "Indonesian Datum 1974", 6711, 8901, 9122, true, 1872 );
                _cs.Add( 4712, "Indonesian Datum 1974", 6712, 8901, 9122, true, 3182 );
                _cs.Add( 4713, "Jamaica 1875", 6713, 8901, 9122, true, 1081 );
                _cs.Add( 4714, "Jamaica 1969", 6714, 8901, 9122, true, 3193 );
                _cs.Add( 4715, "Jamaica 1969", 6715, 8901, 9122, true, 3205 );
                _cs.Add( 4716, "Jamaica 1969", 6716, 8901, 9122, true, 3196 );
                _cs.Add( 4717, "Jamaica 1969", 6717, 8901, 9122, true, 3206 );
                _cs.Add( 4718, "NAD27 Michigan", 6718, 8901, 9122, true, 1213 );
                _cs.Add( 4719, "Johnston Island", 6719, 8901, 9122, true, 3188 );
                _cs.Add( 4720, "Carthage", 6720, 8901, 9122, true, 1094 );
                _cs.Add( 4721, "Carthage", 6721, 8901, 9122, true, 3398 );
                _cs.Add( 4722, "Kalianpur 1937", 6722, 8901, 9122, true, 3529 );
                _cs.Add( 4723, "Mexico ITRF2008", 6723, 8901, 9122, true, 3185 );
                // Names and final numbers are not unique across rows. Mercator 41 appears again
                // for 4724 to 4727 after its first run at 4644 to 4646. Several rows also share a
                // final number, as 4676 to 4678 do with 1138 and 4731 and 4752 do with 3195.
                _cs.Add( 4724, "Mercator 41", 6724, 8901, 9122, true, 3189 );
                _cs.Add( 4725, "Mercator 41", 6725, 8901, 9122, true, 3201 );
                _cs.Add( 4726, "Mercator 41", 6726, 8901, 9122, true, 3186 );
                _cs.Add( 4727, "Mercator 41", 6727, 8901, 9122, true, 3202 );
                _cs.Add( 4728, "AGD66", 6728, 8901, 9122, true, 3873 );
                _cs.Add( 4729, "Moznet", 6729, 8901, 9122, true, 3208 );
                _cs.Add( 4730, "Moznet", 6730, 8901, 9122, true, 3194 );
                _cs.Add( 4731, "Moznet", 6731, 8901, 9122, true, 3195 );
                _cs.Add( 4732, "Pulkovo 1942 adj 1958", 6732, 8901, 9122, true, 3191 );
                _cs.Add( 4733, "NZGD49 Mount Eden Circuit", 6733, 8901, 9122, true, 3190 );
                _cs.Add( 4734, "North American Datum 1927", 6734, 8901, 9122, true, 3184 );
                _cs.Add( 4735, "North American Datum 1927", 6735, 8901, 9122, true, 3192 );
                _cs.Add( 4736, "North American Datum 1927", 6736, 8901, 9122, true, 3204 );
                _cs.Add( 4737, "NAD27 Michigan", 6737, 8901, 9122, true, 1135 );
                _cs.Add( 4738, "North Sahara 1959", 6738, 8901, 9122, true, 1118 );
                _cs.Add( 4739, "North Sahara 1959", 6739, 8901, 9122, true, 1118 );
                _cs.Add( 4740, "North Sahara 1959", 6740, 8901, 9122, true, 1262 );
                _cs.Add( 4741, "Paulines Islands", 6741, 8901, 9122, true, 3248 );
                _cs.Add( 4742, "Porto Santo 1936", 6742, 8901, 9122, true, 1151 );
                _cs.Add( 4743, "MTQ Sainte Anne GUAD48 Zone 4", 6743, 8901, 9122, true, 3625 );
                _cs.Add( 4744, "NAD83[x3]", 6744, 8901, 9122, true, 3390 );
                _cs.Add( 4745, "Qatar 1948", 6745, 8901, 9122, true, 2545 );
                _cs.Add( 4746, "Qatar 1974", 6746, 8901, 9122, true, 2544 );
                _cs.Add( 4747, "Qatar 1974", 6747, 8901, 9122, true, 1107 );
                _cs.Add( 4748, "Qatar 1974", 6748, 8901, 9122, true, 3401 );
                _cs.Add( 4749, "Qatar 1974", 6749, 8901, 9122, true, 1174 );
                _cs.Add( 4750, "Qatar 1974", 6750, 8901, 9122, true, 2813 );
                _cs.Add( 4751, "Qatar 1974", 6751, 8901, 9122, true, 1309 );
                _cs.Add( 4752, "Qatar 1974", 6752, 8901, 9122, true, 3195 );
                // This is the last and highest code added, closing the 4644 to 4753 range the
                // method's name gives. Together with the rows above, it makes 100 Add calls when
                // the switch is on.
                _cs.Add( 4753, "Pulkovo 1942 adj 1983", 6753, 8901, 9122, true, 3248 );
            }
        }
    }
}
