/*
 * Fills two catalog lists for the partial __Global class. One list gets numbered areas, each
 * described by a string of four comma-separated numbers. The other gets numbered datums and their
 * alternate names. Both methods are private and static, take a list that their caller has already
 * built, and only append to it through Add and AddAlias, so they keep no state of their own.
 * Entries are passed in exactly the order written, and in the datum method each alias comes after
 * the Add of the id it names.
 */
namespace LorlaRel.NDK {
    using LorlaRel.NDK;
    public static partial class __Global {
        /// <summary>
        /// Appends 100 area entries to the list it is given: 1748, then 3670 through 3693, then
        /// 1599 through 1673. The ids are passed in file order, not in numeric order, so anything
        /// reading the list back in insertion order sees 3693 before 1599. Each call takes an
        /// integer id and one string of four numbers separated by a comma and a space. Integers
        /// such as "-180" or "-7" and decimals with one or two places are mixed freely within the
        /// same string.
        /// </summary>
        private static void AddAreas1599(DRAROVEL_CSAreaList _cs) {
            // This single entry sits ahead of the 3670 block, so it is the first one appended. Its
            // values use two decimal places, while the 3670 block that follows mostly uses one.
            _cs.Add(1748, "-180, 38.41, -120, 85.59");
            _cs.Add(3670, "171.6, -77.9, 179.9, -77.5");
            _cs.Add(3671, "35.6, -67, 38.7, -66.3");
            _cs.Add(3672, "-125.1, 48.2, -123.3, 49.1");
            // In this entry the first number equals the third and the second equals the fourth,
            // both -64.8 and 31.3. The same pattern appears in 3682 and 3691, so a string may
            // describe a single point rather than a span.
            _cs.Add(3673, "-64.8, 31.3, -64.8, 31.3");
            _cs.Add(3674, "-7.3, 18.2, -6.1, 18.9");
            _cs.Add(3675, "11.7, -73.5, 14.6, -72.9");
            _cs.Add(3676, "-18.8, 13.9, -18.6, 14.8");
            _cs.Add(3677, "-18.4, 3.5, -18.3, 4");
            _cs.Add(3678, "96.2, 6.3, 99.6, 7.8");
            _cs.Add(3679, "93.5, 11.6, 98.6, 16.6");
            _cs.Add(3680, "91.9, 13.9, 99.6, 17.9");
            _cs.Add(3681, "22.8, 50.8, 24, 51.5");
            _cs.Add(3682, "133.5, -83.1, 133.5, -83.1");
            _cs.Add(3683, "60.9, 58.7, 61.1, 58.8");
            _cs.Add(3684, "20, 39.6, 20.9, 40.4");
            _cs.Add(3685, "-69.3, -1, -64.8, 5.1");
            _cs.Add(3686, "-102.3, 77.9, -99.6, 78.8");
            _cs.Add(3687, "-107.1, 51.6, -106.3, 52.2");
            // In this entry the first number, -176.1, is smaller than the third, 176.9, yet the
            // pair covers almost the full -180 to 180 range. In 3693 the first and third numbers
            // are exactly -180 and 180.
            _cs.Add(3688, "-176.1, -44.6, 176.9, -34.4");
            _cs.Add(3689, "-170.9, -14.6, -168.2, -14.3");
            _cs.Add(3690, "-172.1, -5.2, -167.6, -2.4");
            _cs.Add(3691, "-77.2, 21.8, -77.2, 21.8");
            _cs.Add(3692, "-124.7, -84.7, -123.6, -82.3");
            _cs.Add(3693, "-180, -74.66, 180, -74.64");
            // From here the ids run without gaps from 1599 to 1673, one per line, for 75 entries.
            // Together with the 24 entries in the 3670 block and 1748, the method adds 100 entries
            // in all.
            _cs.Add(1599, "88.83, 47.56, 128.37, 87.67");
            _cs.Add(1600, "24.71, 30.98, 38.85, 47.31");
            _cs.Add(1601, "-110.82, 41.54, -101.83, 57.59");
            _cs.Add(1602, "-160.28, -7.22, -149.39, -5.03");
            _cs.Add(1603, "-7.73, -25.74, 7.83, -12.28");
            _cs.Add(1604, "60.97, -0.52, 89.48, 6.87");
            _cs.Add(1605, "-136.67, 23.07, -74.84, 42");
            _cs.Add(1606, "138.14, 33.3, 146.02, 34.82");
            _cs.Add(1607, "-157.17, 17.33, -153.99, 22.4");
            _cs.Add(1608, "5.4, 49.9, 6.52, 51.15");
            _cs.Add(1609, "11.65, 47.26, 16.02, 49.03");
            _cs.Add(1610, "9, 54.78, 12.9, 57.73");
            _cs.Add(1611, "12.09, 54.97, 15.02, 56.16");
            _cs.Add(1612, "5.53, 50.1, 6.43, 51.12");
            _cs.Add(1613, "4.28, 52.13, 5.7, 52.79");
            _cs.Add(1614, "4.77, 52.75, 7.5, 54.55");
            _cs.Add(1615, "124.55, 4.51, 127.02, 5.36");
            _cs.Add(1616, "-58.1, -8.97, -34.73, 2.77");
            _cs.Add(1617, "-75.65, 8.26, -73.05, 12.49");
            _cs.Add(1618, "13.37, 57.9, 16.37, 58.75");
            _cs.Add(1619, "-77.27, 39.13, -76.53, 40.03");
            _cs.Add(1620, "-53.96, 46.69, -52.58, 47.91");
            _cs.Add(1621, "21.6, 34.79, 26.56, 42.05");
            _cs.Add(1622, "4.74, 48.15, 7.52, 49.93");
            _cs.Add(1623, "11.97, 57.66, 14.56, 58.93");
            _cs.Add(1624, "-5.28, 35.17, 5.81, 42.86");
            _cs.Add(1625, "3.15, 51.21, 5.85, 52.15");
            _cs.Add(1626, "5.67, 49.44, 6.53, 50.19");
            _cs.Add(1627, "12.1, 54.56, 12.66, 55.05");
            _cs.Add(1628, "31.39, 32.57, 31.67, 32.89");
            _cs.Add(1629, "13.65, 44.3, 13.93, 44.59");
            _cs.Add(1630, "28.21, 40.8, 29.88, 41.32");
            _cs.Add(1631, "-3.08, 55.04, -1.29, 55.85");
            _cs.Add(1632, "-8.7, 48.65, -4.07, 50.64");
            _cs.Add(1633, "-4.93, 42.95, -3.52, 43.83");
            _cs.Add(1634, "-6.68, 53.44, -5.34, 55.4");
            _cs.Add(1635, "-9.36, 36, -6.2, 37.18");
            _cs.Add(1636, "0.28, 50.55, 1.91, 52.11");
            _cs.Add(1637, "24.26, 30.65, 37.59, 43.39");
            _cs.Add(1638, "34.93, 46.35, 39.67, 50.56");
            _cs.Add(1639, "55.61, 48.12, 65.5, 54.39");
            _cs.Add(1640, "-7.66, 49.83, 2.1, 61.01");
            _cs.Add(1641, "-8.61, 51.39, -6.03, 55.44");
            _cs.Add(1642, "16.1, 44.87, 17.24, 46.37");
            _cs.Add(1643, "12.09, 46.39, 13.99, 47.12");
            _cs.Add(1644, "19.57, 48.49, 24.15, 49.68");
            _cs.Add(1645, "18.61, 45.42, 20.6, 45.91");
            _cs.Add(1646, "34.18, 34.57, 36.05, 35.69");
            _cs.Add(1647, "131.69, 35.45, 134.11, 37.27");
            _cs.Add(1648, "135.52, 33.21, 136.05, 33.44");
            _cs.Add(1649, "135.16, 32.73, 135.88, 33.34");
            _cs.Add(1650, "127.95, 33.99, 130.82, 35.14");
            _cs.Add(1651, "125.01, 33.41, 125.39, 33.71");
            _cs.Add(1652, "128.29, 33.76, 129.15, 34.31");
            _cs.Add(1653, "-16.26, 10.83, -13.9, 13.11");
            _cs.Add(1654, "138.77, -5.96, 139.31, -5.39");
            _cs.Add(1655, "43.18, 40.79, 46.52, 43.55");
            _cs.Add(1656, "91.27, 48.15, 92.23, 49.71");
            _cs.Add(1657, "40.89, 50.19, 42.82, 50.78");
            _cs.Add(1658, "79.94, -1.76, 80.11, 9.82");
            _cs.Add(1659, "8.51, 63.95, 11.07, 64.44");
            _cs.Add(1660, "33.91, -4.71, 35.92, 6.03");
            _cs.Add(1661, "-160.05, 20.97, -159.64, 22.45");
            _cs.Add(1662, "-54.06, 200.35, -52.06, 68.85");
            _cs.Add(1663, "12.65, 46.32, 12.88, 46.55");
            _cs.Add(1664, "144.55, 13.18, 145.03, 13.63");
            _cs.Add(1665, "-34.89, 7.77, -34.7, 8.03");
            _cs.Add(1666, "10.95, 47.2, 11.16, 47.5");
            _cs.Add(1667, "-68.48, -2.95, -68.28, -2.65");
            _cs.Add(1668, "-81.46, 9.94, -80.17, 10.77");
            _cs.Add(1669, "7, 31.57, 9.49, 32.2");
            _cs.Add(1670, "44.49, -19.2, 51.6, -10.7");
            _cs.Add(1671, "20.36, -35.31, 33.74, -17.53");
            _cs.Add(1672, "-73.41, -20.43, -69.52, -17.55");
            // Last area entry. The method ends here with no return value, so the caller sees the
            // result only through the list it passed in.
            _cs.Add(1673, "-170.85, -20.36, -169.39, -16.18");
        }

        /// <summary>
        /// Appends datums 6700 through 6761 in ascending order, 62 in all. Each Add passes an id, a
        /// name and two integers. The AddAlias calls in between register extra names for a datum
        /// that has already been added. Because every alias target appears earlier in this method,
        /// no alias refers forward to an id that has not yet been passed to Add.
        /// </summary>
        private static void AddDatums6700(DRAROVEL_CSDatumList _cs) {
            // The fourth argument here is 0. Zero also appears as the fourth argument for 6703,
            // 6704, 6705, 6738, 6741, 6742, 6744, 6751, 6753, 6757 and 6760, while every other
            // entry passes a nonzero value.
            _cs.Add(6700, "TOWNSEND_2009", 7012, 0);
            _cs.Add(6701, "TOWNSEND_2009_GEOCENTRIC", 7012, 15787);
            // Every AddAlias call in this method passes -1 as its first argument, and its third
            // argument is the id of a datum added above. For example, this call and the next both
            // point at 6701, so one datum can carry several alias names. When adding a new alias,
            // place it after the Add for its target to keep this ordering rule intact.
            _cs.AddAlias(-1, "TOWNSEND_2009_CARTESIAN", 6701);
            _cs.AddAlias(-1, "JORDAN_2017_G_TRANSLATIONS", 6701);
            _cs.Add(6702, "TOWNSEND_2014", 7019, 15860);
            _cs.Add(6703, "TOWNSEND_2018", 7012, 0);
            _cs.AddAlias(-1, "TOWNSEND_2018_CARTESIAN", 6703);
            _cs.Add(6704, "TOWNSEND_2018Z2", 7022, 0);
            _cs.AddAlias(-1, "TOWNSEND_2018Z2_CARTESIAN", 6704);
            _cs.Add(6705, "S6_HECTOR_MODEL_1", 7022, 0);
            _cs.Add(6706, "S6_HECTOR_MODEL_1_GEOCENTRIC", 7020, 15846);
            _cs.AddAlias(-1, "S6_HECTOR_MODEL_1_CARTESIAN", 6706);
            _cs.Add(6707, "MROZINSKI_ITRF2008_2013_0", 7022, 15795);
            _cs.Add(6708, "ITRF2008_2014_0", 7003, 15794);
            _cs.Add(6709, "MROZINSKI_ITRF2008_2014_0", 7022, 15796);
            _cs.Add(6710, "MROZINSKI_ITRF2008_2015_0", 7022, 15798);
            _cs.Add(6711, "S6_HECTOR_MODEL_2", 7022, 15799);
            _cs.Add(6712, "MROZINSKI_ITRF2008_2014", 7022, 15797);
            _cs.Add(6713, "NAD83_FBN_2011", 7012, 15800);
            _cs.Add(6714, "S6_HECTOR_MODEL_3", 7022, 15801);
            _cs.AddAlias(-1, "LOCEAN_HECTOR_MODEL_1", 6714);
            _cs.Add(6715, "LOCEAN_HECTOR_MODEL_2", 7022, 15802);
            _cs.Add(6716, "APF_2019", 7022, 15803);
            _cs.Add(6717, "NUVEL1_NOARGUS", 7008, 15804);
            _cs.Add(6718, "NEOGENE_AMUR_MOVING_PLATE", 7022, 15805);
            _cs.Add(6719, "PEL2023", 7022, 15806);
            _cs.Add(6720, "S6_HECTOR_MODEL_4", 7043, 15876);
            // Aliases are passed exactly as written, and not all of them are upper case. This one
            // and the alias for 6747 use mixed case, unlike the datum names.
            _cs.AddAlias(-1, "Study6_Hector_Model_4", 6720);
            _cs.AddAlias(-1, "HECTOR_LOG_MODEL", 6720);
            _cs.Add(6721, "JORDAN_2017_G", 7022, 15875);
            _cs.Add(6722, "UIUC_ITRF2008_ITRF2014", 7022, 15813);
            // The two aliases that follow differ from each other only by a hyphen versus an
            // underscore. They are registered as separate strings, so each spelling is stored on
            // its own.
            _cs.Add(6723, "NUVEL1A", 7008, 6142);
            _cs.AddAlias(-1, "NUVEL-1A", 6723);
            _cs.AddAlias(-1, "NUVEL_1A", 6723);
            _cs.Add(6724, "AG_2014", 7022, 15808);
            _cs.Add(6725, "AG_2014_PLUS", 7022, 15809);
            _cs.AddAlias(-1, "AG2014+", 6725);
            _cs.Add(6726, "NUVEL_1", 7008, 6143);
            _cs.AddAlias(-1, "NUVEL1", 6726);
            _cs.AddAlias(-1, "NUVEL-1", 6726);
            _cs.Add(6727, "BOCK_2018", 7022, 15818);
            _cs.Add(6728, "NO_NET_ROTATION_ITRF2014", 7022, 15815);
            _cs.AddAlias(-1, "NO_NET_ROTATION_ITRF2014_GLOBAL", 6728);
            _cs.AddAlias(-1, "NNR_ITRF2014", 6728);
            _cs.Add(6729, "NO_NET_ROTATION_ITRF2014_MINUS_INNERS", 7022, 15819);
            _cs.Add(6730, "TAU_OMEGA_ITRF2014", 7022, 15820);
            _cs.AddAlias(-1, "TAU-OMEGA_ITRF2014", 6730);
            _cs.Add(6731, "SIERRA_LEONE_2019", 7012, 15821);
            _cs.Add(6732, "GN_2019", 7053, 15822);
            _cs.Add(6733, "L_CMB_MODEL", 7022, 15823);
            _cs.Add(6734, "TOWNSEND_2009_G", 7022, 15816);
            _cs.Add(6735, "TOWNSEND_2014_Z1", 7022, 15810);
            _cs.Add(6736, "PLATE_2021", 7012, 15812);
            _cs.Add(6737, "TECTONIC_2020_GEOCENTRIC", 7019, 15831);
            _cs.AddAlias(-1, "TECTONIC_2020_CARTESIAN", 6737);
            // A datum with a zero fourth argument can still receive an alias, as this entry and
            // 6741, 6742, 6703 and 6704 show.
            _cs.Add(6738, "NNR_MORVEL56_G", 7007, 0);
            _cs.AddAlias(-1, "MORVEL56_G", 6738);
            _cs.Add(6739, "PALEOMAP_PLATE_MODEL_SCOTESE_RAUP_2022", 7022, 15842);
            _cs.AddAlias(-1, "PALEOMAP_MODEL_SCOTESE_RAUP_2022", 6739);
            _cs.Add(6740, "LOVELOCK_2024", 7054, 1244);
            _cs.AddAlias(-1, "NGA_2024", 6740);
            _cs.Add(6741, "NNR_MORVEL56", 7022, 0);
            _cs.AddAlias(-1, "WASATCH_2024", 6741);
            _cs.Add(6742, "GNSS_CORS_PLATE_MOTION_MODEL_WIDM14", 7019, 0);
            _cs.AddAlias(-1, "GPCMM_WIDM14", 6742);
            _cs.Add(6743, "ARGUS_DESIGN_VELOCITIES_V1", 7012, 5078);
            _cs.AddAlias(-1, "NCOL_V1", 6743);
            _cs.Add(6744, "ICONA_1_0", 7012, 0);
            _cs.Add(6745, "DREES_KUHN_2021_ITRF2014", 7004, 15868);
            _cs.AddAlias(-1, "DESIRS_DK2021_ITRF2014", 6745);
            _cs.Add(6746, "DREES_KUHN_2021_ITRF2020", 7004, 15867);
            _cs.AddAlias(-1, "DESIRS_DK2021_ITRF2020", 6746);
            _cs.Add(6747, "GEOID_PLATE_MOTION_MODEL_2024", 7019, 15879);
            _cs.AddAlias(-1, "GeodynamicsPlateModel2024", 6747);
            _cs.Add(6748, "ANTARCTIC_PLATE_MOTION_MODEL_WIDM14", 7055, 15878);
            _cs.AddAlias(-1, "APMM_WIDM14", 6748);
            _cs.Add(6749, "GLOBAL_PLATE_MOTION_MODEL_GPMM_WIDM14", 7019, 15880);
            _cs.AddAlias(-1, "GPMM_WIDM14", 6749);
            _cs.AddAlias(-1, "GPMM_WIDM", 6749);
            _cs.Add(6750, "GLOBAL_PLATE_MODEL_GPM16", 7030, 15881);
            _cs.Add(6751, "Argus_2_2", 7056, 0);
            _cs.Add(6752, "ANTARCTIC_PLATE_MOTION_MODEL_INTERPOLATION", 7055, 15897);
            _cs.AddAlias(-1, "APPM_WIDM14_INTERP", 6752);
            _cs.Add(6753, "CUSTOM_DEFORMATION_MODEL", 7022, 0);
            _cs.AddAlias(-1, "CDM_MGUMCIC", 6753);
            _cs.Add(6754, "GLOBAL_SEISMIC_HAZARD_ASSESSMENT_PROGRAM_GSHAP", 7022, 15908);
            _cs.AddAlias(-1, "GLOBAL_SEISMIC_HAZARD_ASSESSMENT_PROGRAM", 6754);
            // This datum gets three aliases on the next lines, which is the most for any single id
            // in this method. Every other aliased datum has one or two.
            _cs.Add(6755, "EOST_2023_PLATE_MOTION_GEOCENTRIC", 7030, 15912);
            _cs.AddAlias(-1, "EOST_2023_PLATE_MOTION", 6755);
            _cs.AddAlias(-1, "EOST_2023_GEOCENTRIC", 6755);
            _cs.AddAlias(-1, "EOST_2023_CARTESIAN", 6755);
            _cs.Add(6756, "EOST_2023_PLATE_MOTION_COMPACT", 7030, 5194);
            _cs.AddAlias(-1, "EOST_2023_COMPACT", 6756);
            _cs.Add(6757, "EOST_2023_GEOGRAPHIC", 7030, 0);
            _cs.Add(6758, "EOST_2023_PLATE_MOTION_DELTA_GEOGRAPHIC", 7030, 15925);
            _cs.AddAlias(-1, "EOST_2023_GEOGRAPHIC_DELTA", 6758);
            _cs.Add(6759, "ARGUS_DESIGN_VELOCITIES", 7019, 15931);
            _cs.Add(6760, "A23_2", 7025, 0);
            _cs.AddAlias(-1, "A23_SPLINE", 6760);
            // Last datum entry. It has no alias, and the method ends with 62 Add calls made
            // alongside its AddAlias calls.
            _cs.Add(6761, "INSTALLATION", 7019, 15966);
        }

    }
}
