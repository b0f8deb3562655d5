/*
 * Fills a caller-supplied T_esriNamesMap with integer keys paired with strings fetched from
 * StringTable.Decoder, covering keys 2830 through 2932. One private static method inside the
 * partial __Global class does all the work. It first asks the decoder whether entry 15848 is
 * skipped, and if so it returns without touching the map. Otherwise it makes a fixed sequence of
 * Add calls in ascending key order, each pairing a key with the result of GetString for that
 * line's numeric argument. The class keeps no state here; the only shared state is the map passed
 * in and whatever the decoder holds.
 */
namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    /// <summary>
    /// The caller owns _cs and must pass an existing map. This method only adds to it and never
    /// reads or removes entries. Keys 2889, 2890 and 2931 are absent from the sequence, so a lookup
    /// of them cannot be satisfied by anything this method adds.
    /// </summary>
    static private void AddEsriNames2830( T_esriNamesMap _cs )
    {
      // When IsSkipped reports true for entry 15848, the method returns before any GetString or
      // Add call and leaves _cs exactly as it was. No partial set of entries is ever added because
      // of this check.
      if ( StringTable.Decoder.IsSkipped( 15848 ) ) return;

      // Each line calls GetString first and then passes its result to Add. If either call throws,
      // the exception leaves the method, and the entries added on earlier lines stay in the map.
      // For example, key 2830 receives whatever GetString(1045170) returns.
      _cs.Add( 2830, StringTable.Decoder.GetString( 1045170 ) ) ;
      _cs.Add( 2831, StringTable.Decoder.GetString( 1045270 ) ) ;
      _cs.Add( 2832, StringTable.Decoder.GetString( 1045384 ) ) ;
      _cs.Add( 2833, StringTable.Decoder.GetString( 1045494 ) ) ;
      _cs.Add( 2834, StringTable.Decoder.GetString( 1045604 ) ) ;
      _cs.Add( 2835, StringTable.Decoder.GetString( 1045698 ) ) ;
      _cs.Add( 2836, StringTable.Decoder.GetString( 1045792 ) ) ;
      _cs.Add( 2837, StringTable.Decoder.GetString( 1045894 ) ) ;
      _cs.Add( 2838, StringTable.Decoder.GetString( 1045996 ) ) ;
      _cs.Add( 2839, StringTable.Decoder.GetString( 1046094 ) ) ;
      _cs.Add( 2840, StringTable.Decoder.GetString( 1046192 ) ) ;
      _cs.Add( 2841, StringTable.Decoder.GetString( 1046290 ) ) ;
      _cs.Add( 2842, StringTable.Decoder.GetString( 1046400 ) ) ;
      _cs.Add( 2843, StringTable.Decoder.GetString( 1046510 ) ) ;
      _cs.Add( 2844, StringTable.Decoder.GetString( 1046602 ) ) ;
      _cs.Add( 2845, StringTable.Decoder.GetString( 1046698 ) ) ;
      _cs.Add( 2846, StringTable.Decoder.GetString( 1046810 ) ) ;
      _cs.Add( 2847, StringTable.Decoder.GetString( 1046910 ) ) ;
      _cs.Add( 2848, StringTable.Decoder.GetString( 1047022 ) ) ;
      _cs.Add( 2849, StringTable.Decoder.GetString( 1047118 ) ) ;
      _cs.Add( 2850, StringTable.Decoder.GetString( 1047212 ) ) ;
      _cs.Add( 2851, StringTable.Decoder.GetString( 1047310 ) ) ;
      _cs.Add( 2852, StringTable.Decoder.GetString( 1047404 ) ) ;
      _cs.Add( 2853, StringTable.Decoder.GetString( 1047492 ) ) ;
      _cs.Add( 2854, StringTable.Decoder.GetString( 1047594 ) ) ;
      _cs.Add( 2855, StringTable.Decoder.GetString( 1047696 ) ) ;
      _cs.Add( 2856, StringTable.Decoder.GetString( 1047802 ) ) ;
      _cs.Add( 2857, StringTable.Decoder.GetString( 1047908 ) ) ;
      _cs.Add( 2858, StringTable.Decoder.GetString( 1048020 ) ) ;
      _cs.Add( 2859, StringTable.Decoder.GetString( 1048132 ) ) ;
      // GetString arguments rise strictly with the keys across the whole list. Key 2859 uses
      // 1048132, and key 2860 uses 1048236.
      _cs.Add( 2860, StringTable.Decoder.GetString( 1048236 ) ) ;
      _cs.Add( 2861, StringTable.Decoder.GetString( 1048344 ) ) ;
      _cs.Add( 2862, StringTable.Decoder.GetString( 1048448 ) ) ;
      _cs.Add( 2863, StringTable.Decoder.GetString( 1048546 ) ) ;
      _cs.Add( 2864, StringTable.Decoder.GetString( 1048660 ) ) ;
      _cs.Add( 2865, StringTable.Decoder.GetString( 1048774 ) ) ;
      _cs.Add( 2866, StringTable.Decoder.GetString( 1048872 ) ) ;
      _cs.Add( 2867, StringTable.Decoder.GetString( 1048998 ) ) ;
      _cs.Add( 2868, StringTable.Decoder.GetString( 1049116 ) ) ;
      _cs.Add( 2869, StringTable.Decoder.GetString( 1049240 ) ) ;
      _cs.Add( 2870, StringTable.Decoder.GetString( 1049358 ) ) ;
      _cs.Add( 2871, StringTable.Decoder.GetString( 1049466 ) ) ;
      _cs.Add( 2872, StringTable.Decoder.GetString( 1049576 ) ) ;
      _cs.Add( 2873, StringTable.Decoder.GetString( 1049688 ) ) ;
      _cs.Add( 2874, StringTable.Decoder.GetString( 1049798 ) ) ;
      _cs.Add( 2875, StringTable.Decoder.GetString( 1049906 ) ) ;
      _cs.Add( 2876, StringTable.Decoder.GetString( 1050016 ) ) ;
      _cs.Add( 2877, StringTable.Decoder.GetString( 1050128 ) ) ;
      _cs.Add( 2878, StringTable.Decoder.GetString( 1050244 ) ) ;
      _cs.Add( 2879, StringTable.Decoder.GetString( 1050356 ) ) ;
      _cs.Add( 2880, StringTable.Decoder.GetString( 1050462 ) ) ;
      _cs.Add( 2881, StringTable.Decoder.GetString( 1050562 ) ) ;
      _cs.Add( 2882, StringTable.Decoder.GetString( 1050670 ) ) ;
      _cs.Add( 2883, StringTable.Decoder.GetString( 1050778 ) ) ;
      _cs.Add( 2884, StringTable.Decoder.GetString( 1050888 ) ) ;
      _cs.Add( 2885, StringTable.Decoder.GetString( 1050996 ) ) ;
      _cs.Add( 2886, StringTable.Decoder.GetString( 1051104 ) ) ;
      _cs.Add( 2887, StringTable.Decoder.GetString( 1051208 ) ) ;
      _cs.Add( 2888, StringTable.Decoder.GetString( 1051318 ) ) ;
      // Key 2888 is followed directly by 2891. Keys 2889 and 2890 are not added, so the map gets
      // no entry for them from this method.
      _cs.Add( 2891, StringTable.Decoder.GetString( 1051422 ) ) ;
      _cs.Add( 2892, StringTable.Decoder.GetString( 1051534 ) ) ;
      _cs.Add( 2893, StringTable.Decoder.GetString( 1051646 ) ) ;
      _cs.Add( 2894, StringTable.Decoder.GetString( 1051746 ) ) ;
      _cs.Add( 2895, StringTable.Decoder.GetString( 1051874 ) ) ;
      _cs.Add( 2896, StringTable.Decoder.GetString( 1051998 ) ) ;
      _cs.Add( 2897, StringTable.Decoder.GetString( 1052120 ) ) ;
      _cs.Add( 2898, StringTable.Decoder.GetString( 1052246 ) ) ;
      _cs.Add( 2899, StringTable.Decoder.GetString( 1052368 ) ) ;
      _cs.Add( 2900, StringTable.Decoder.GetString( 1052484 ) ) ;
      _cs.Add( 2901, StringTable.Decoder.GetString( 1052600 ) ) ;
      _cs.Add( 2902, StringTable.Decoder.GetString( 1052708 ) ) ;
      _cs.Add( 2903, StringTable.Decoder.GetString( 1052822 ) ) ;
      _cs.Add( 2904, StringTable.Decoder.GetString( 1052942 ) ) ;
      _cs.Add( 2905, StringTable.Decoder.GetString( 1053056 ) ) ;
      _cs.Add( 2906, StringTable.Decoder.GetString( 1053166 ) ) ;
      _cs.Add( 2907, StringTable.Decoder.GetString( 1053282 ) ) ;
      _cs.Add( 2908, StringTable.Decoder.GetString( 1053392 ) ) ;
      _cs.Add( 2909, StringTable.Decoder.GetString( 1053516 ) ) ;
      _cs.Add( 2910, StringTable.Decoder.GetString( 1053646 ) ) ;
      _cs.Add( 2911, StringTable.Decoder.GetString( 1053776 ) ) ;
      _cs.Add( 2912, StringTable.Decoder.GetString( 1053888 ) ) ;
      _cs.Add( 2913, StringTable.Decoder.GetString( 1054000 ) ) ;
      _cs.Add( 2914, StringTable.Decoder.GetString( 1054118 ) ) ;
      _cs.Add( 2915, StringTable.Decoder.GetString( 1054236 ) ) ;
      _cs.Add( 2916, StringTable.Decoder.GetString( 1054338 ) ) ;
      _cs.Add( 2917, StringTable.Decoder.GetString( 1054444 ) ) ;
      _cs.Add( 2918, StringTable.Decoder.GetString( 1054566 ) ) ;
      _cs.Add( 2919, StringTable.Decoder.GetString( 1054676 ) ) ;
      _cs.Add( 2920, StringTable.Decoder.GetString( 1054798 ) ) ;
      _cs.Add( 2921, StringTable.Decoder.GetString( 1054904 ) ) ;
      _cs.Add( 2922, StringTable.Decoder.GetString( 1055018 ) ) ;
      _cs.Add( 2923, StringTable.Decoder.GetString( 1055136 ) ) ;
      _cs.Add( 2924, StringTable.Decoder.GetString( 1055250 ) ) ;
      _cs.Add( 2925, StringTable.Decoder.GetString( 1055362 ) ) ;
      _cs.Add( 2926, StringTable.Decoder.GetString( 1055474 ) ) ;
      _cs.Add( 2927, StringTable.Decoder.GetString( 1055590 ) ) ;
      _cs.Add( 2928, StringTable.Decoder.GetString( 1055706 ) ) ;
      _cs.Add( 2929, StringTable.Decoder.GetString( 1055820 ) ) ;
      _cs.Add( 2930, StringTable.Decoder.GetString( 1055938 ) ) ;
      // Key 2931 is not added. Key 2932 is the last and highest key this method adds, after which
      // control returns to the caller with the map filled.
      _cs.Add( 2932, StringTable.Decoder.GetString( 1056052 ) ) ;
    }
  }
}
