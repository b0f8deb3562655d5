/*
 * Fills two caller-supplied lookup collections with fixed integer codes, each mapped to a name
 * string. Each of the two private static methods takes one collection and adds a hard-coded block
 * of pairs in ascending key order. Before adding anything, each asks
 * RuntimeGuard.Default.ShouldSkip whether to skip, passing a value derived from GDI_LIMIT. If that
 * call returns true, the method returns and the collection is left untouched. The methods share no
 * state apart from that constant and the guard, so a caller can invoke them in either order.
 */
using System.Runtime.InteropServices;
using System.Windows.Controls;

#pragma warning disable 1591

namespace LorlaRel.NDK
{
    /// <summary>
    /// Class containing a list of global variables
    /// </summary>
    public static partial class __Global
    {
        /// <summary>
        /// GDI 64k limit dection. Default: 16000 children.
        /// </summary>
        internal const int GDI_LIMIT  = 16000 ;

        #region Private methods

            /// <summary>
            /// Adds the names for codes 2800 through 2899 to _cs, one entry per code in ascending
            /// order, with no gaps. If _cs already holds any of these codes, the outcome depends on
            /// how DRAROVEL_CSAreaList.Add handles a duplicate key. This method adds the entries and
            /// does not check for one.
            /// </summary>
            private static void AddAreaNames2800( DRAROVEL_CSAreaList _cs )
           {
               {
                   // Here the guard gets GDI_LIMIT - 4 = 15996, not the 16000 used by
                   // AddEsriNames5361. The same guard can therefore answer differently for the two
                   // blocks, so one may be filled while the other is skipped. When it returns
                   // true, none of the 100 entries below are added. A null _cs is only
                   // dereferenced after this check, so a null argument throws at the first Add
                   // only when the guard does not skip.
                   if (RuntimeGuard.Default.ShouldSkip(GDI_LIMIT - 4))
                       return;
                   // For codes 2800 through 2870, the zone in the name equals code minus 2800,
                   // covering Zone 0 to Zone 70. For example, 2835 maps to "Zone 35", so the name
                   // for zone n can be read directly at key 2800 + n.
                   _cs.Add(2800, @"ED50 / PCS 2000 / Zone 0");
                   _cs.Add(2801, @"ED50 / PCS 2000 / Zone 1");
                   _cs.Add(2802, @"ED50 / PCS 2000 / Zone 2");
                   _cs.Add(2803, @"ED50 / PCS 2000 / Zone 3");
                   _cs.Add(2804, @"ED50 / PCS 2000 / Zone 4");
                   _cs.Add(2805, @"ED50 / PCS 2000 / Zone 5");
                   _cs.Add(2806, @"ED50 / PCS 2000 / Zone 6");
                   _cs.Add(2807, @"ED50 / PCS 2000 / Zone 7");
                   _cs.Add(2808, @"ED50 / PCS 2000 / Zone 8");
                   _cs.Add(2809, @"ED50 / PCS 2000 / Zone 9");
                   _cs.Add(2810, @"ED50 / PCS 2000 / Zone 10");
                   _cs.Add(2811, @"ED50 / PCS 2000 / Zone 11");
                   _cs.Add(2812, @"ED50 / PCS 2000 / Zone 12");
                   _cs.Add(2813, @"ED50 / PCS 2000 / Zone 13");
                   _cs.Add(2814, @"ED50 / PCS 2000 / Zone 14");
                   _cs.Add(2815, @"ED50 / PCS 2000 / Zone 15");
                   _cs.Add(2816, @"ED50 / PCS 2000 / Zone 16");
                   _cs.Add(2817, @"ED50 / PCS 2000 / Zone 17");
                   _cs.Add(2818, @"ED50 / PCS 2000 / Zone 18");
                   _cs.Add(2819, @"ED50 / PCS 2000 / Zone 19");
                   _cs.Add(2820, @"ED50 / PCS 2000 / Zone 20");
                   _cs.Add(2821, @"ED50 / PCS 2000 / Zone 21");
                   _cs.Add(2822, @"ED50 / PCS 2000 / Zone 22");
                   _cs.Add(2823, @"ED50 / PCS 2000 / Zone 23");
                   _cs.Add(2824, @"ED50 / PCS 2000 / Zone 24");
                   _cs.Add(2825, @"ED50 / PCS 2000 / Zone 25");
                   _cs.Add(2826, @"ED50 / PCS 2000 / Zone 26");
                   _cs.Add(2827, @"ED50 / PCS 2000 / Zone 27");
                   _cs.Add(2828, @"ED50 / PCS 2000 / Zone 28");
                   _cs.Add(2829, @"ED50 / PCS 2000 / Zone 29");
                   _cs.Add(2830, @"ED50 / PCS 2000 / Zone 30");
                   _cs.Add(2831, @"ED50 / PCS 2000 / Zone 31");
                   _cs.Add(2832, @"ED50 / PCS 2000 / Zone 32");
                   _cs.Add(2833, @"ED50 / PCS 2000 / Zone 33");
                   _cs.Add(2834, @"ED50 / PCS 2000 / Zone 34");
                   _cs.Add(2835, @"ED50 / PCS 2000 / Zone 35");
                   _cs.Add(2836, @"ED50 / PCS 2000 / Zone 36");
                   _cs.Add(2837, @"ED50 / PCS 2000 / Zone 37");
                   _cs.Add(2838, @"ED50 / PCS 2000 / Zone 38");
                   _cs.Add(2839, @"ED50 / PCS 2000 / Zone 39");
                   _cs.Add(2840, @"ED50 / PCS 2000 / Zone 40");
                   _cs.Add(2841, @"ED50 / PCS 2000 / Zone 41");
                   _cs.Add(2842, @"ED50 / PCS 2000 / Zone 42");
                   _cs.Add(2843, @"ED50 / PCS 2000 / Zone 43");
                   _cs.Add(2844, @"ED50 / PCS 2000 / Zone 44");
                   _cs.Add(2845, @"ED50 / PCS 2000 / Zone 45");
                   _cs.Add(2846, @"ED50 / PCS 2000 / Zone 46");
                   _cs.Add(2847, @"ED50 / PCS 2000 / Zone 47");
                   _cs.Add(2848, @"ED50 / PCS 2000 / Zone 48");
                   _cs.Add(2849, @"ED50 / PCS 2000 / Zone 49");
                   _cs.Add(2850, @"ED50 / PCS 2000 / Zone 50");
                   _cs.Add(2851, @"ED50 / PCS 2000 / Zone 51");
                   _cs.Add(2852, @"ED50 / PCS 2000 / Zone 52");
                   _cs.Add(2853, @"ED50 / PCS 2000 / Zone 53");
                   _cs.Add(2854, @"ED50 / PCS 2000 / Zone 54");
                   _cs.Add(2855, @"ED50 / PCS 2000 / Zone 55");
                   _cs.Add(2856, @"ED50 / PCS 2000 / Zone 56");
                   _cs.Add(2857, @"ED50 / PCS 2000 / Zone 57");
                   _cs.Add(2858, @"ED50 / PCS 2000 / Zone 58");
                   _cs.Add(2859, @"ED50 / PCS 2000 / Zone 59");
                   _cs.Add(2860, @"ED50 / PCS 2000 / Zone 60");
                   _cs.Add(2861, @"ED50 / PCS 2000 / Zone 61");
                   _cs.Add(2862, @"ED50 / PCS 2000 / Zone 62");
                   _cs.Add(2863, @"ED50 / PCS 2000 / Zone 63");
                   _cs.Add(2864, @"ED50 / PCS 2000 / Zone 64");
                   _cs.Add(2865, @"ED50 / PCS 2000 / Zone 65");
                   _cs.Add(2866, @"ED50 / PCS 2000 / Zone 66");
                   _cs.Add(2867, @"ED50 / PCS 2000 / Zone 67");
                   _cs.Add(2868, @"ED50 / PCS 2000 / Zone 68");
                   _cs.Add(2869, @"ED50 / PCS 2000 / Zone 69");
                   _cs.Add(2870, @"ED50 / PCS 2000 / Zone 70");
                   // The series in the name changes at this key, and its zones restart at 0. Code
                   // 2871 does not continue the previous numbering as Zone 71.
                   _cs.Add(2871, @"ED50 / PCS 2005 / Zone 0");
                   // For 2872 through 2892, the zone equals code minus 2842. For example, 2880
                   // maps to Zone 38 and 2892 to Zone 50. This series has no entries for zones 1
                   // to 29, so zone 0 is the only one below 30.
                   _cs.Add(2872, @"ED50 / PCS 2005 / Zone 30");
                   _cs.Add(2873, @"ED50 / PCS 2005 / Zone 31");
                   _cs.Add(2874, @"ED50 / PCS 2005 / Zone 32");
                   _cs.Add(2875, @"ED50 / PCS 2005 / Zone 33");
                   _cs.Add(2876, @"ED50 / PCS 2005 / Zone 34");
                   _cs.Add(2877, @"ED50 / PCS 2005 / Zone 35");
                   _cs.Add(2878, @"ED50 / PCS 2005 / Zone 36");
                   _cs.Add(2879, @"ED50 / PCS 2005 / Zone 37");
                   _cs.Add(2880, @"ED50 / PCS 2005 / Zone 38");
                   _cs.Add(2881, @"ED50 / PCS 2005 / Zone 39");
                   _cs.Add(2882, @"ED50 / PCS 2005 / Zone 40");
                   _cs.Add(2883, @"ED50 / PCS 2005 / Zone 41");
                   _cs.Add(2884, @"ED50 / PCS 2005 / Zone 42");
                   _cs.Add(2885, @"ED50 / PCS 2005 / Zone 43");
                   _cs.Add(2886, @"ED50 / PCS 2005 / Zone 44");
                   _cs.Add(2887, @"ED50 / PCS 2005 / Zone 45");
                   _cs.Add(2888, @"ED50 / PCS 2005 / Zone 46");
                   _cs.Add(2889, @"ED50 / PCS 2005 / Zone 47");
                   _cs.Add(2890, @"ED50 / PCS 2005 / Zone 48");
                   _cs.Add(2891, @"ED50 / PCS 2005 / Zone 49");
                   _cs.Add(2892, @"ED50 / PCS 2005 / Zone 50");
                   // The remaining seven codes, 2893 through 2899, have unrelated names with no
                   // arithmetic link between code and text. Each one must be looked up by its
                   // exact key.
                   _cs.Add(2893, @"FD58 / Iraq zone");
                   _cs.Add(2894, @"American Samoa Vertical Datum of 2002");
                   // The bracketed "[deprecated]" suffix is part of the stored string. Any
                   // comparison by name must include it, or it will not match codes 2895, 2896 and
                   // 2897.
                   _cs.Add(2895, @"Kertau (RSO) / RSO Melaka and Negeri Sembilan [deprecated]");
                   _cs.Add(2896, @"Belge 1972 / Datum 72 [deprecated]");
                   _cs.Add(2897, @"Kertau (RSO) / RSO Johor [deprecated]");
                   // The zone suffix here runs 34S at 2898 and 35S at 2899, in step with the code.
                   // Code 2899 is the last key, which completes exactly 100 adds for this method.
                   _cs.Add(2898, @"Katanga 1955 / UTM zone 34S");
                   _cs.Add(2899, @"Katanga 1955 / UTM zone 35S");
               }
           }
           /// <summary>
           /// Adds 100 code-to-name pairs to _cs, in ascending key order from 5361 to 20022. Unlike
           /// the area list, the keys are sparse, with many unused codes in between. How a key that
           /// is already present is handled depends on T_esriNamesMap.Add, because this method
           /// never checks for one first.
           /// </summary>
           private static void AddEsriNames5361( T_esriNamesMap _cs )
           {
               {
                   // The full GDI_LIMIT of 16000 is passed here. If ShouldSkip returns true, the
                   // method returns before the first Add, and the map gains none of the 100
                   // entries.
                   if (RuntimeGuard.Default.ShouldSkip(GDI_LIMIT))
                       return;
                   // Keys are not consecutive. For example, 5363 through 5366 are skipped between
                   // 5362 and 5367, so a lookup on any such gap finds nothing this method added.
                   _cs.Add(5361, @"esriSRGeoCS_EuropeanDatum1950");
                   _cs.Add(5362, @"esriSRGeoCS_Libyan1974");
                   _cs.Add(5367, @"esriSRGeoCS_SantoDOS1965");
                   _cs.Add(5382, @"esriSRProjCS_WorldCassini");
                   _cs.Add(5383, @"esriSRProjCS_NAD1983CORS96SoCalUSFT");
                   _cs.Add(5387, @"esriSRProjCS_NAD1983HARN_NCStatePlane");
                   _cs.Add(5388, @"esriSRProjCS_ETRS1989PolandCS92");
                   _cs.Add(5389, @"esriSRProjCS_NAD1983HARN_WAStatePlane");
                   // These five vertical entries sit at widely spaced keys: 5396, 5463, 5469, 5472
                   // and 5490. Their names differ only in the suffix after the year, so the key
                   // alone tells them apart.
                   _cs.Add(5396, @"esriSRVertCS_Vietnam_1993_HN");
                   _cs.Add(5463, @"esriSRVertCS_Vietnam_1993_HP");
                   _cs.Add(5469, @"esriSRVertCS_Vietnam_2000_HP");
                   _cs.Add(5472, @"esriSRVertCS_Vietnam_1993_HG");
                   _cs.Add(5490, @"esriSRVertCS_Vietnam_1993_HD");
                   _cs.Add(5513, @"esriSRProjCS_LKS1992_Latvia_TM");
                   _cs.Add(5514, @"esriSRGeoCS_Datum72");
                   _cs.Add(5518, @"esriSRProjCS_RDN2008_UTM_zone_32N");
                   _cs.Add(5519, @"esriSRProjCS_RDN2008_UTM_zone_33N");
                   _cs.Add(5520, @"esriSRProjCS_RDN2008_UTM_zone_34N");
                   _cs.Add(5523, @"esriSRProjCS_NAD1983_3_Degree_GK_zone_1");
                   _cs.Add(5530, @"esriSRProjCS_Puerto_Rico_Virgin_Islands");
                   _cs.Add(5531, @"esriSRProjCS_ST74_UTM_zone_32S");
                   _cs.Add(5532, @"esriSRGeoCS_EuropeanLibyanDatum79");
                   _cs.Add(5533, @"esriSRProjCS_ETRS1989TMBaltic93");
                   _cs.Add(5534, @"esriSRProjCS_ISN2004_Lambert_1982");
                   _cs.Add(5535, @"esriSRProjCS_Helle1954_Jan_Mayen_Grid");
                   _cs.Add(5536, @"esriSRProjCS_IGN53_Mare_UTM_Zone_58S");
                   _cs.Add(5537, @"esriSRProjCS_NAD27_Alabama_East_ftUS");
                   _cs.Add(5538, @"esriSRProjCS_NAD27_Alabama_West_ftUS");
                   _cs.Add(5539, @"esriSRProjCS_NAD27_Alaska_Zone_10_ftUS");
                   // The key jumps from 5539 to 5550 here. The run that follows is not contiguous
                   // either, since 5553 through 5561 are absent before 5562.
                   _cs.Add(5550, @"esriSRProjCS_NAD83_Florida_East_ftUS");
                   _cs.Add(5551, @"esriSRProjCS_NAD83_Florida_West_ftUS");
                   _cs.Add(5552, @"esriSRProjCS_NAD83_Florida_North_ftUS");
                   _cs.Add(5562, @"esriSRProjCS_NAD83_Iowa_North_ftUS");
                   _cs.Add(5563, @"esriSRProjCS_NAD83_Iowa_South_ftUS");
                   _cs.Add(5564, @"esriSRProjCS_NAD83_Kansas_North_ftUS");
                   _cs.Add(5565, @"esriSRProjCS_NAD83_Kansas_South_ftUS");
                   _cs.Add(5566, @"esriSRProjCS_NAD83_Kentucky_North_ftUS");
                   _cs.Add(5567, @"esriSRProjCS_NAD83_Kentucky_South_ftUS");
                   _cs.Add(5568, @"esriSRProjCS_NAD83_Louisiana_North_ftUS");
                   _cs.Add(5569, @"esriSRProjCS_NAD83_Louisiana_South_ftUS");
                   _cs.Add(5570, @"esriSRProjCS_NAD83_Maine_East_ftUS");
                   _cs.Add(5571, @"esriSRProjCS_NAD83_Maine_West_ftUS");
                   _cs.Add(5572, @"esriSRProjCS_NAD83_Maryland_ftUS");
                   _cs.Add(5573, @"esriSRProjCS_NAD83_Massachusetts_Mainland_ftUS");
                   _cs.Add(5574, @"esriSRProjCS_NAD83_Massachusetts_Island_ftUS");
                   _cs.Add(5575, @"esriSRProjCS_NAD83_Michigan_North_ftUS");
                   _cs.Add(5576, @"esriSRProjCS_NAD83_Michigan_Cost_ftUS");
                   _cs.Add(5577, @"esriSRProjCS_NAD83_Michigan_South_ftUS");
                   _cs.Add(5578, @"esriSRProjCS_NAD83_Minnesota_North_ftUS");
                   _cs.Add(5579, @"esriSRProjCS_NAD83_Minnesota_Central_ftUS");
                   _cs.Add(5580, @"esriSRProjCS_NAD83_Minnesota_South_ftUS");
                   _cs.Add(5581, @"esriSRProjCS_NAD83_Mississippi_East_ftUS");
                   _cs.Add(5582, @"esriSRProjCS_NAD83_Mississippi_West_ftUS");
                   _cs.Add(5583, @"esriSRProjCS_NAD83_Missouri_East_ftUS");
                   // Codes 5631 and 5646 fall between 5583 and 5663, so key order here does not
                   // follow the order of the names. Code that walks keys in order cannot assume
                   // neighbouring names are related.
                   _cs.Add(5631, @"esriSRProjCS_NAD83_Oregon_North_ftUS");
                   _cs.Add(5646, @"esriSRProjCS_NAD83_Wyoming_East_ftUS");
                   // For 5649 through 5655, the UTM zone in the name equals code minus 5600. For
                   // example, 5652 maps to zone 52N, giving seven zones from 49N to 55N.
                   _cs.Add(5649, @"esriSRProjCS_UTM_Zone_49N_GCS_International_1967_IGC_1967");
                   _cs.Add(5650, @"esriSRProjCS_UTM_Zone_50N_GCS_International_1967_IGC_1967");
                   _cs.Add(5651, @"esriSRProjCS_UTM_Zone_51N_GCS_International_1967_IGC_1967");
                   _cs.Add(5652, @"esriSRProjCS_UTM_Zone_52N_GCS_International_1967_IGC_1967");
                   _cs.Add(5653, @"esriSRProjCS_UTM_Zone_53N_GCS_International_1967_IGC_1967");
                   _cs.Add(5654, @"esriSRProjCS_UTM_Zone_54N_GCS_International_1967_IGC_1967");
                   _cs.Add(5655, @"esriSRProjCS_UTM_Zone_55N_GCS_International_1967_IGC_1967");
                   // The run of names continues at 5663 and ends at 5680. Each key through 5680 is
                   // present with no gaps in this stretch.
                   _cs.Add(5663, @"esriSRProjCS_NAD83_Missouri_Central_ftUS");
                   _cs.Add(5664, @"esriSRProjCS_NAD83_Missouri_West_ftUS");
                   _cs.Add(5665, @"esriSRProjCS_NAD83_Montana_ft");
                   _cs.Add(5666, @"esriSRProjCS_NAD83_Nebraska_ftUS");
                   _cs.Add(5667, @"esriSRProjCS_NAD83_Nevada_East_ftUS");
                   _cs.Add(5668, @"esriSRProjCS_NAD83_Nevada_Central_ftUS");
                   _cs.Add(5669, @"esriSRProjCS_NAD83_Nevada_West_ftUS");
                   _cs.Add(5670, @"esriSRProjCS_NAD83_New_Hampshire_ftUS");
                   _cs.Add(5671, @"esriSRProjCS_NAD83_New_Jersey_ftUS");
                   _cs.Add(5672, @"esriSRProjCS_NAD83_New_Mexico_East_ftUS");
                   _cs.Add(5673, @"esriSRProjCS_NAD83_New_Mexico_Central_ftUS");
                   _cs.Add(5674, @"esriSRProjCS_NAD83_New_Mexico_West_ftUS");
                   _cs.Add(5675, @"esriSRProjCS_NAD83_New_York_East_ftUS");
                   _cs.Add(5676, @"esriSRProjCS_NAD83_New_York_Central_ftUS");
                   _cs.Add(5677, @"esriSRProjCS_NAD83_New_York_West_ftUS");
                   _cs.Add(5678, @"esriSRProjCS_NAD83_New_York_Long_Island_ftUS");
                   _cs.Add(5679, @"esriSRProjCS_NAD83_North_Carolina_ftUS");
                   _cs.Add(5680, @"esriSRProjCS_NAD83_North_Dakota_North_ftUS");
                   // The key jumps from 5680 to 20004. For 20004 through 20022, the zone in the
                   // name equals code minus 20000. For example, 20010 maps to 10N, and zones 1N to
                   // 3N have no entry.
                   _cs.Add(20004, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_4N");
                   _cs.Add(20005, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_5N");
                   _cs.Add(20006, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_6N");
                   _cs.Add(20007, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_7N");
                   _cs.Add(20008, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_8N");
                   _cs.Add(20009, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_9N");
                   _cs.Add(20010, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_10N");
                   _cs.Add(20011, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_11N");
                   _cs.Add(20012, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_12N");
                   _cs.Add(20013, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_13N");
                   _cs.Add(20014, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_14N");
                   _cs.Add(20015, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_15N");
                   _cs.Add(20016, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_16N");
                   _cs.Add(20017, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_17N");
                   _cs.Add(20018, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_18N");
                   _cs.Add(20019, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_19N");
                   _cs.Add(20020, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_20N");
                   _cs.Add(20021, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_21N");
                   // Code 20022 is the highest key and the last Add. It brings this method's total
                   // to 100 entries, the same count as AddAreaNames2800.
                   _cs.Add(20022, @"esriSRProjCS_Pulkovo1995_Gauss_Kruger_22N");
               }
           }
        #endregion
    }
}
