/*
 * Registers fixed tables of coordinate-system area codes and datum codes into list objects
 * supplied by the caller, and defines a few integer constants on the shared static __Global class.
 * Each fill method returns at once when GisSupportedFeatures.CsProject is true, so the lists
 * receive entries only when that flag is false. Otherwise each method makes one straight run of
 * Add calls with literal codes and names. The datum method also follows many Add calls with
 * AddAlias calls that refer back to the code it has just added. Neither method returns anything,
 * and each acts on the list passed to it only through Add and AddAlias calls.
 */
namespace LorlaRel.NDK
{
    /// <summary>
    /// Global Constants and Types definition.
    /// </summary>
    public static partial class __Global
    {
        /// <summary>
        /// Internal integer constants, visible only within this assembly. Their values are literal,
        /// and nothing here derives or checks them.
        /// </summary>
        internal const int PG_BIT = 1560;
        internal const int PG_VARBIT = 1562;

        /// <summary>
        /// RGB M pixels in a 1536x1536 dimension CADRG chart.
        /// </summary>
        public const int CADRG_RGBMBITMAP_DIMSIZE = 1536;

        /// <summary>
        /// Adds area entries to the given list as pairs of an integer code and a name string. Codes
        /// rise in steps of one from 1524 to 1598, then resume at 1723 and run to 1747. A lookup of
        /// a code in the gap, such as 1600, therefore finds nothing added by this method. No null
        /// check is made on the list before the first Add call.
        /// </summary>
        private static void fillAreas( DRAROVEL_CSAreaList _cs )
        {
            // When CsProject is true, the method returns before any Add call and leaves the list
            // exactly as the caller passed it. Callers must not expect any of these area entries
            // in that mode.
            if ( GisSupportedFeatures.CsProject ) return;

            // Codes 1524 to 1539 are one base entry followed by fifteen zone entries, 39N to 53N.
            // Each zone number equals its code minus 1486; for example, 1525 - 1486 = 39 and 1539
            // - 1486 = 53.
            _cs.Add( 1524, "Europe-Persia" ) ;
            _cs.Add( 1525, "Europe-Persia_UTM_39N" ) ;
            _cs.Add( 1526, "Europe-Persia_UTM_40N" ) ;
            _cs.Add( 1527, "Europe-Persia_UTM_41N" ) ;
            _cs.Add( 1528, "Europe-Persia_UTM_42N" ) ;
            _cs.Add( 1529, "Europe-Persia_UTM_43N" ) ;
            _cs.Add( 1530, "Europe-Persia_UTM_44N" ) ;
            _cs.Add( 1531, "Europe-Persia_UTM_45N" ) ;
            _cs.Add( 1532, "Europe-Persia_UTM_46N" ) ;
            _cs.Add( 1533, "Europe-Persia_UTM_47N" ) ;
            _cs.Add( 1534, "Europe-Persia_UTM_48N" ) ;
            _cs.Add( 1535, "Europe-Persia_UTM_49N" ) ;
            _cs.Add( 1536, "Europe-Persia_UTM_50N" ) ;
            _cs.Add( 1537, "Europe-Persia_UTM_51N" ) ;
            _cs.Add( 1538, "Europe-Persia_UTM_52N" ) ;
            _cs.Add( 1539, "Europe-Persia_UTM_53N" ) ;
            _cs.Add( 1540, "Marcus_Isl-1952_Marcus_Isl" ) ;
            _cs.Add( 1541, "Marcus_Isl-1952_UTM_Zone_59N" ) ;
            _cs.Add( 1542, "Marcus_Isl-1952_UTM_Zone_60N" ) ;
            _cs.Add( 1543, "Marcus_Is-1952_UTM_Zone_58N" ) ;
            // The NTF group covers 1544 to 1559: first nine names ending in grid, then seven
            // without that suffix.
            _cs.Add( 1544, "NTF_(Paris)_France_grid" ) ;
            _cs.Add( 1545, "NTF_(Paris)_France_II_grid" ) ;
            _cs.Add( 1546, "NTF_(Paris)_France_III_grid" ) ;
            _cs.Add( 1547, "NTF_(Paris)_France_IV_grid" ) ;
            _cs.Add( 1548, "NTF_(Paris)_Nord_France_grid" ) ;
            _cs.Add( 1549, "NTF_(Paris)_Centre_France_grid" ) ;
            _cs.Add( 1550, "NTF_(Paris)_Sud_France_grid" ) ;
            _cs.Add( 1551, "NTF_(Paris)_Corse_grid" ) ;
            _cs.Add( 1552, "NTF_(Paris)_CorseMer_grid" ) ;
            _cs.Add( 1553, "NTF_(Paris)_Nord_France" ) ;
            _cs.Add( 1554, "NTF_(Paris)_France_I" ) ;
            _cs.Add( 1555, "NTF_(Paris)_France_II" ) ;
            _cs.Add( 1556, "NTF_(Paris)_France_III" ) ;
            _cs.Add( 1557, "NTF_(Paris)_France_IV" ) ;
            _cs.Add( 1558, "NTF_(Paris)_Centre_France" ) ;
            _cs.Add( 1559, "NTF_(Paris)_Sud_France" ) ;
            _cs.Add( 1560, "Monteverde" ) ;
            _cs.Add( 1561, "Monteverde_Lambert_East_zone" ) ;
            _cs.Add( 1562, "Monteverde_Lambert_West_zone" ) ;
            _cs.Add( 1563, "Monteverde_South" ) ;
            _cs.Add( 1564, "Monteverde_North" ) ;
            _cs.Add( 1565, "OSGB_1936_British_National_Grid" ) ;
            _cs.Add( 1566, "OSGB_1936_Isle_of_Man_National_Grid" ) ;
            _cs.Add( 1567, "OSGB_1936_Transverse_Mercator" ) ;
            _cs.Add( 1568, "Point_58_UTM_zone_58S" ) ;
            _cs.Add( 1569, "Point_58_Lambert_zone_I" ) ;
            _cs.Add( 1570, "Point_58_UTM_zone_38S" ) ;
            _cs.Add( 1571, "RGS_1922_UTM_zone_38S" ) ;
            _cs.Add( 1572, "RGS_1922_UTM_zone_39S" ) ;
            _cs.Add( 1573, "RGS_1922_UTM_zone_40S" ) ;
            _cs.Add( 1574, "RGS_1922_UTM_zone_41S" ) ;
            _cs.Add( 1575, "Sao_Braz-Astro_Sta_1959_Algeria_Bou-Saada_UTM_30N" ) ;
            _cs.Add( 1576, "Sao_Braz-Astro_Sta_1959_Algeria_Fort_Flatters_UTM_30N" ) ;
            _cs.Add( 1577, "Sao_Braz-Astro_Sta_1959_Brazil_UTM_Zone_18S" ) ;
            _cs.Add( 1578, "Sao_Braz-Astro_Sta_1959_Brazil_UTM_Zone_19S" ) ;
            _cs.Add( 1579, "Sao_Braz-Astro_Sta_1959_Brazil_UTM_Zone_20S" ) ;
            _cs.Add( 1580, "Sao_Braz-Astro_Sta_1959_Brazil_UTM_Zone_20S" ) ;
            _cs.Add( 1581, "Sao_Braz-Astro_Sta_1959_Brazil_UTM_Zone_21S" ) ;
            _cs.Add( 1582, "Sao_Braz-Astro_Sta_1959_Brazil_UTM_Zone_21S" ) ;
            _cs.Add( 1583, "Sao_Braz-Astro_Sta_1959_Brazil_UTM_Zone_22S" ) ;
            _cs.Add( 1584, "Sao_Braz-Astro_Sta_1959_Brazil_UTM_Zone_22S" ) ;
            _cs.Add( 1585, "Sao_Braz-Astro_Sta_1959_Brazil_UTM_Zone_23S" ) ;
            _cs.Add( 1586, "Sao_Braz-Astro_Sta_1959_Brazil_UTM_Zone_23S" ) ;
            _cs.Add( 1587, "Sao_Braz-Astro_Sta_1959_Brazil_UTM_Zone_24S" ) ;
            _cs.Add( 1588, "Sao_Braz-Astro_Sta_1959_Belgian_Congo_Lambert" ) ;
            _cs.Add( 1589, "Sao_Braz-Astro_Sta_1959_Camaroon_UTM_32N" ) ;
            _cs.Add( 1590, "Sao_Braz-Astro_Sta_1959_Camaroon_UTM_33N" ) ;
            _cs.Add( 1591, "Sao_Braz-Astro_Sta_1959_Irish_Grid" ) ;
            _cs.Add( 1592, "Sao_Braz-Astro_Sta_1959_Mauritania_UTM_28N" ) ;
            _cs.Add( 1593, "Sao_Braz-Astro_Sta_1959_Mauritania_UTM_29N" ) ;
            _cs.Add( 1594, "Sao_Braz-Astro_Sta_1959_Mauritania_UTM_30N" ) ;
            _cs.Add( 1595, "Sao_Braz-Astro_Sta_1959_Mauritania_UTM_31N" ) ;
            _cs.Add( 1596, "Sao_Braz-Astro_Sta_1959_Mauritania_UTM_32N" ) ;
            _cs.Add( 1597, "Sao_Braz-Astro_Sta_1959_Nigeria_UTM_31N" ) ;
            _cs.Add( 1598, "Sao_Braz-Astro_Sta_1959_Nigeria_UTM_32N" ) ;
            // After 1598 the codes jump to 1723, and this method adds no entry for any code in
            // between.
            _cs.Add( 1723, "Beijing-1954_UTM_zone_51N" ) ;
            _cs.Add( 1724, "Beijing-1954_UTM_zone_52N" ) ;
            _cs.Add( 1725, "Beijing-1954_UTM_zone_53N" ) ;
            _cs.Add( 1726, "Bekaa_(Palestine)-1923_Palestine_Belt" ) ;
            _cs.Add( 1727, "Bekaa_(Palestine)-1923_Palestine_West_Zone" ) ;
            _cs.Add( 1728, "Bekaa_(Palestine)-1923_Palestine_East_Zone" ) ;
            _cs.Add( 1729, "Bekaa_(Palestine)-1923_Palestine_West_Zone_Modified" ) ;
            _cs.Add( 1730, "Bekaa_(Palestine)-1923_Palestine_East_Zone_Modified" ) ;
            _cs.Add( 1731, "Bekaa_(Palestine)-1923_Jordan_North_Zone_(E-W)" ) ;
            _cs.Add( 1732, "Bekaa_(Palestine)-1923_Jordan_North_Zone_(N-S)" ) ;
            _cs.Add( 1733, "Bekaa_(Palestine)-1923_Jordan_South_Zone" ) ;
            _cs.Add( 1734, "Bekaa_(Palestine)-1923_Levant_Zone" ) ;
            _cs.Add( 1735, "Bekaa_Belt_Levant" ) ;
            _cs.Add( 1736, "Camp_Area_Astro_UTM_zone_58S" ) ;
            _cs.Add( 1737, "Camp_Area_Astro_UTM_zone_59S" ) ;
            _cs.Add( 1738, "Camp_Area_Astro_UTM_zone_60S" ) ;
            _cs.Add( 1739, "Camp_Area_Astro_UTM_zone_45S" ) ;
            _cs.Add( 1740, "Camp_Area_Astro_UTM_zone_46S" ) ;
            _cs.Add( 1741, "Camp_Area_Astro_UTM_zone_47S" ) ;
            // The final group, 1742 to 1747, ends the method. Every call in it keeps the same
            // two-argument shape of an integer code and a name string.
            _cs.Add( 1742, "New_Nigeria_Bassa_Belt" ) ;
            _cs.Add( 1743, "New_Nigeria_Bassa_West_Zone_(Yola)" ) ;
            _cs.Add( 1744, "New_Nigeria_Bassa_East_Zone" ) ;
            _cs.Add( 1745, "New_Nigeria_Bassa_West_Zone_(Lagos)" ) ;
            _cs.Add( 1746, "New_Nigeria_Bassa_Foulah_Zone" ) ;
            _cs.Add( 1747, "New_Nigeria_Bassa_Diffa_Zone" ) ;
        }

        /// <summary>
        /// Adds datum entries to the given list. Each Add call passes a code, a name and two
        /// further literal integers straight through to the list's Add method. Some of these datums
        /// are then followed by alias calls. Codes rise from 6644 to 6699, except that 6662 and
        /// 6669 are never added. No null check is made on the list.
        /// </summary>
        private static void fillDatums( DRAROVEL_CSDatumList _cs )
        {
            // This is the same guard as in the area method: with CsProject true, the datum list
            // receives neither entries nor aliases.
            if ( GisSupportedFeatures.CsProject ) return;

            // The third and fourth arguments are plain integers whose use is left to Add. Several
            // entries pass 0 as the fourth argument, for example 6647 and 6671.
            _cs.Add( 6644, "US_NGS_Geoid09_Anchorage_CONUS", 7022, 15904 );

            _cs.Add( 6645, "North American Datum 1983 (Canada)", 7022, 1920 );
            // Each AddAlias call passes -1, an empty name and the code of the datum added
            // immediately before it. Aliases therefore always come after their target's Add call
            // in this method. The number of such calls per datum ranges from none to three.
            _cs.AddAlias( -1, "", 6645 );
            _cs.Add( 6646, "North American Datum 1983 (2011)", 7022, 5521 );

            // Codes 6647 to 6656 all pass 7019 and 0 as their last two arguments.
            _cs.Add( 6647, "North_American_Datum_1927_Michigan_Feet", 7019, 0 );
            _cs.AddAlias( -1, "", 6647 );
            _cs.AddAlias( -1, "", 6647 );

            _cs.Add( 6648, "North_American_Datum_1983_US_Trust_Territories", 7019, 0 );
            _cs.AddAlias( -1, "", 6648 );
            _cs.AddAlias( -1, "", 6648 );

            // Codes 6649 to 6653 get two aliases each, while 6654 to 6656 get one each. This
            // pattern is fixed by the list of calls and is not computed.
            _cs.Add( 6649, "North_American_Datum_1983_NSRS2007_Alabama", 7019, 0 );
            _cs.AddAlias( -1, "", 6649 );
            _cs.AddAlias( -1, "", 6649 );
            _cs.Add( 6650, "North_American_Datum_1983_NSRS2007_Alaska", 7019, 0 );
            _cs.AddAlias( -1, "", 6650 );
            _cs.AddAlias( -1, "", 6650 );
            _cs.Add( 6651, "North_American_Datum_1983_NSRS2007_Arizona", 7019, 0 );
            _cs.AddAlias( -1, "", 6651 );
            _cs.AddAlias( -1, "", 6651 );
            _cs.Add( 6652, "North_American_Datum_1983_NSRS2007_Arkansas", 7019, 0 );
            _cs.AddAlias( -1, "", 6652 );
            _cs.AddAlias( -1, "", 6652 );
            _cs.Add( 6653, "North_American_Datum_1983_NSRS2007_California", 7019, 0 );
            _cs.AddAlias( -1, "", 6653 );
            _cs.AddAlias( -1, "", 6653 );
            _cs.Add( 6654, "North_American_Datum_1983_NSRS2007_Colorado", 7019, 0 );
            _cs.AddAlias( -1, "", 6654 );
            _cs.Add( 6655, "North_American_Datum_1983_NSRS2007_Connecticut", 7019, 0 );
            _cs.AddAlias( -1, "", 6655 );
            _cs.Add( 6656, "North_American_Datum_1983_NSRS2007_Delaware", 7019, 0 );
            _cs.AddAlias( -1, "", 6656 );

            // Unlike the run of zeros just above it, every NSRS2011 entry from 6657 to 6666 passes
            // a nonzero fourth argument, starting with 1994 for 6657.
            _cs.Add( 6657, "North_American_Datum_1983_NSRS2011", 7051, 1994 );
            _cs.Add( 6658, "North_American_Datum_1983_NSRS2011_Alabama", 7022, 1951 );
            _cs.Add( 6659, "North_American_Datum_1983_NSRS2011_Alaska", 7019, 1952 );
            _cs.AddAlias( -1, "", 6659 );
            _cs.Add( 6660, "North_American_Datum_1983_NSRS2011_Arizona", 7022, 1957 );
            _cs.Add( 6661, "North_American_Datum_1983_NSRS2011_Arkansas", 7019, 1958 );
            _cs.AddAlias( -1, "", 6661 );
            // Code 6662 is skipped, so the sequence goes directly from 6661 to 6663.
            _cs.Add( 6663, "NAD83_NSRS2011_California", 7022, 1966 );
            _cs.AddAlias( -1, "", 6663 );
            _cs.AddAlias( -1, "", 6663 );
            _cs.Add( 6664, "NAD83_NSRS2011_Colorado", 7022, 1968 );
            _cs.AddAlias( -1, "", 6664 );
            _cs.AddAlias( -1, "", 6664 );
            // Code 6665 gets three aliases, one of the two datums with the most aliases in this
            // method.
            _cs.Add( 6665, "NAD83(NSRS2011)_Conus", 7022, 1972 );
            _cs.AddAlias( -1, "", 6665 );
            _cs.AddAlias( -1, "", 6665 );
            _cs.AddAlias( -1, "", 6665 );
            _cs.Add( 6666, "North_American_Datum_1983_NSRS2011_Delaware", 7004, 1986 );

            _cs.Add( 6667, "Pacific Plate Velocities - May 2017 2", 7030, 1993 );
            _cs.AddAlias( -1, "", 6667 );

            _cs.Add( 6668, "NAD83_Mariana_Islands_(2000)", 7022, 15752 );
            _cs.AddAlias( -1, "", 6668 );

            // Code 6669 is skipped, so the sequence goes directly from 6668 to 6670.
            _cs.Add( 6670, "JGD 2000(JAPAN)", 7030, 1098 );
            _cs.AddAlias( -1, "", 6670 );
            _cs.Add( 6671, "Japanese_Geodetic_Datum_2000", 7011, 0 );
            _cs.Add( 6672, "KGD2002", 7022, 1080 );
            _cs.Add( 6673, "Korean_Datum_1995", 7022, 1081 );
            _cs.AddAlias( -1, "", 6673 );

            // Code 6674 also gets three aliases, tying with 6665 for the largest number any datum
            // receives here.
            _cs.Add( 6674, "Geocentric_Datum_of_Australia_1994", 7019, 15894 );
            _cs.AddAlias( -1, "", 6674 );
            _cs.AddAlias( -1, "", 6674 );
            _cs.AddAlias( -1, "", 6674 );
            _cs.Add( 6675, "Geodetic_Datum_of_South_Australia", 7008, 1070 );
            _cs.Add( 6676, "Queensland_Geodetic_Datum_1999", 7024, 0 );
            _cs.Add( 6677, "Queensland_Geodetic_Datum_1999_Plus_Sea_Level", 7024, 0 );
            _cs.Add( 6678, "Northern_Territory_1994", 7024, 1065 );
            _cs.AddAlias( -1, "", 6678 );

            // Codes 6679 to 6681 all pass 7012 as the third argument. 6681 passes 0 as the fourth,
            // while the other two pass nonzero values.
            _cs.Add( 6679, "New_Zealand_ITRF2008", 7012, 15870 );
            _cs.Add( 6680, "New_Zealand_2016_Aerve", 7012, 15709 );
            _cs.Add( 6681, "New_Zealand_Geodetic_Datum_2000", 7012, 0 );
            _cs.Add( 6682, "Vanuatu_1966", 7015, 15779 );
            _cs.Add( 6683, "Geocentric_Datum_of_Australia_2020", 7008, 15708 );
            _cs.AddAlias( -1, "", 6683 );
            _cs.AddAlias( -1, "", 6683 );
            _cs.Add( 6684, "Taiwan_Datum_2020", 7022, 15713 );
            // Codes 6685, 6696 and 6697 pass 0 as the fourth argument, while their neighbours pass
            // nonzero values. Each entry's pair of integers is set independently, so they cannot
            // be inferred from the next code.
            _cs.Add( 6685, "Tokyo_1918", 7022, 0 );
            _cs.Add( 6686, "Korean_Datum_1985", 7019, 15738 );
            _cs.AddAlias( -1, "", 6686 );
            _cs.Add( 6687, "Korean_1985_Modified", 7019, 15832 );
            _cs.AddAlias( -1, "", 6687 );
            _cs.Add( 6688, "Tokyo_1918_Modified", 7022, 15772 );
            _cs.AddAlias( -1, "", 6688 );
            _cs.Add( 6689, "Taiwan_Datum_1967", 7022, 15773 );
            _cs.Add( 6690, "Taiwan_Datum_1997", 7022, 4835 );
            _cs.AddAlias( -1, "", 6690 );
            _cs.Add( 6691, "Taiwan_Datum_1990", 7022, 15769 );
            _cs.Add( 6692, "Taiwan_Datum_1994", 7022, 15771 );
            _cs.AddAlias( -1, "", 6692 );
            _cs.Add( 6693, "ITRF_2020_Hawaii", 7030, 15746 );
            _cs.Add( 6694, "RDN2008", 7030, 1210 );
            _cs.AddAlias( -1, "", 6694 );
            _cs.Add( 6695, "Geodetic_Datum_of_South_Australia_2020", 7008, 4066 );
            _cs.Add( 6696, "New_Zealand_2016", 7012, 0 );
            _cs.Add( 6697, "Vanuatu_Geodetic_Datum_2018", 7012, 0 );
            _cs.AddAlias( -1, "", 6697 );
            _cs.Add( 6698, "Taiwan_Datum_2020_TWD97", 7022, 15850 );
            _cs.Add( 6699, "Vanuatu_2007_Erromango_Island", 7012, 15784 );
            _cs.AddAlias( -1, "", 6699 );
            // The last datum, 6699, gets two aliases, after which the method returns without any
            // further checks or sorting of the list.
            _cs.AddAlias( -1, "", 6699 );

        }
    }
}
