/*
 * Fills a caller-supplied map of integer keys to strings with the keys 2629 through 2729, except
 * 2694, as one more part of the static partial class __Global. AddMoreEsriNames is private, so
 * only other parts of __Global can call it. It checks once that ProtectedStrings.Decoder reports
 * ready for the value 15800, and only then adds each key with the string the decoder returns for a
 * fixed numeric argument. This file holds no state of its own: the map passed in is the only thing
 * changed, and the decoder must be ready before the call or the whole block is skipped.
 */
using System.Text;
using System.Drawing.Printing;
using System.Collections.Concurrent;

namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    // --------------------------------------------------------------------------
    #region private constants
    #endregion ---------------------------------------------------------------
    #region Bridge

    #region more esriNames
    private static void AddMoreEsriNames( T_esriNamesMap _cs )
    {
      // This check guards every GetString call below. When IsReady(15800) is false, the method
      // returns without touching _cs and raises nothing, so the map just lacks these keys. The
      // only way this method adds them is to be called again once the decoder is ready.
      if ( ProtectedStrings.Decoder.IsReady( 15800 ) )
      {
        // Each Add pairs a key with the decoder's string for a fixed argument, and both rise line
        // by line. For example, key 2629 uses 980508 and key 2630 uses 980576, which is 68 higher.
        // What a repeated key does, such as from a second call on the same map, depends on the Add
        // of T_esriNamesMap.
        _cs.Add( 2629,  ProtectedStrings.Decoder.GetString( 980508 ) );
        _cs.Add( 2630,  ProtectedStrings.Decoder.GetString( 980576 ) );
        _cs.Add( 2631,  ProtectedStrings.Decoder.GetString( 980644 ) );
        _cs.Add( 2632,  ProtectedStrings.Decoder.GetString( 980712 ) );
        _cs.Add( 2633,  ProtectedStrings.Decoder.GetString( 980780 ) );
        _cs.Add( 2634,  ProtectedStrings.Decoder.GetString( 980848 ) );
        _cs.Add( 2635,  ProtectedStrings.Decoder.GetString( 980916 ) );
        _cs.Add( 2636,  ProtectedStrings.Decoder.GetString( 980984 ) );
        _cs.Add( 2637,  ProtectedStrings.Decoder.GetString( 981052 ) );
        _cs.Add( 2638,  ProtectedStrings.Decoder.GetString( 981120 ) );
        _cs.Add( 2639,  ProtectedStrings.Decoder.GetString( 981188 ) );
        _cs.Add( 2640,  ProtectedStrings.Decoder.GetString( 981256 ) );
        _cs.Add( 2641,  ProtectedStrings.Decoder.GetString( 981324 ) );
        // Here the argument step drops from 68 to 66 for three entries (981324, 981390, 981456,
        // 981522) before returning to 68 at 981590. No single formula gives the argument from the
        // key, so each line carries its own value.
        _cs.Add( 2642,  ProtectedStrings.Decoder.GetString( 981390 ) );
        _cs.Add( 2643,  ProtectedStrings.Decoder.GetString( 981456 ) );
        _cs.Add( 2644,  ProtectedStrings.Decoder.GetString( 981522 ) );
        _cs.Add( 2645,  ProtectedStrings.Decoder.GetString( 981590 ) );
        _cs.Add( 2646,  ProtectedStrings.Decoder.GetString( 981658 ) );
        _cs.Add( 2647,  ProtectedStrings.Decoder.GetString( 981726 ) );
        _cs.Add( 2648,  ProtectedStrings.Decoder.GetString( 981794 ) );
        _cs.Add( 2649,  ProtectedStrings.Decoder.GetString( 981862 ) );
        _cs.Add( 2650,  ProtectedStrings.Decoder.GetString( 981930 ) );
        _cs.Add( 2651,  ProtectedStrings.Decoder.GetString( 981998 ) );
        _cs.Add( 2652,  ProtectedStrings.Decoder.GetString( 982066 ) );
        _cs.Add( 2653,  ProtectedStrings.Decoder.GetString( 982134 ) );
        _cs.Add( 2654,  ProtectedStrings.Decoder.GetString( 982202 ) );
        _cs.Add( 2655,  ProtectedStrings.Decoder.GetString( 982270 ) );
        _cs.Add( 2656,  ProtectedStrings.Decoder.GetString( 982338 ) );
        _cs.Add( 2657,  ProtectedStrings.Decoder.GetString( 982406 ) );
        _cs.Add( 2658,  ProtectedStrings.Decoder.GetString( 982474 ) );
        _cs.Add( 2659,  ProtectedStrings.Decoder.GetString( 982542 ) );
        _cs.Add( 2660,  ProtectedStrings.Decoder.GetString( 982610 ) );
        _cs.Add( 2661,  ProtectedStrings.Decoder.GetString( 982678 ) );
        _cs.Add( 2662,  ProtectedStrings.Decoder.GetString( 982746 ) );
        _cs.Add( 2663,  ProtectedStrings.Decoder.GetString( 982814 ) );
        _cs.Add( 2664,  ProtectedStrings.Decoder.GetString( 982882 ) );
        _cs.Add( 2665,  ProtectedStrings.Decoder.GetString( 982950 ) );
        _cs.Add( 2666,  ProtectedStrings.Decoder.GetString( 983018 ) );
        _cs.Add( 2667,  ProtectedStrings.Decoder.GetString( 983086 ) );
        _cs.Add( 2668,  ProtectedStrings.Decoder.GetString( 983154 ) );
        _cs.Add( 2669,  ProtectedStrings.Decoder.GetString( 983222 ) );
        _cs.Add( 2670,  ProtectedStrings.Decoder.GetString( 983290 ) );
        _cs.Add( 2671,  ProtectedStrings.Decoder.GetString( 983358 ) );
        _cs.Add( 2672,  ProtectedStrings.Decoder.GetString( 983426 ) );
        _cs.Add( 2673,  ProtectedStrings.Decoder.GetString( 983494 ) );
        _cs.Add( 2674,  ProtectedStrings.Decoder.GetString( 983562 ) );
        _cs.Add( 2675,  ProtectedStrings.Decoder.GetString( 983630 ) );
        _cs.Add( 2676,  ProtectedStrings.Decoder.GetString( 983698 ) );
        _cs.Add( 2677,  ProtectedStrings.Decoder.GetString( 983766 ) );
        _cs.Add( 2678,  ProtectedStrings.Decoder.GetString( 983834 ) );
        _cs.Add( 2679,  ProtectedStrings.Decoder.GetString( 983902 ) );
        _cs.Add( 2680,  ProtectedStrings.Decoder.GetString( 983970 ) );
        _cs.Add( 2681,  ProtectedStrings.Decoder.GetString( 984038 ) );
        _cs.Add( 2682,  ProtectedStrings.Decoder.GetString( 984106 ) );
        _cs.Add( 2683,  ProtectedStrings.Decoder.GetString( 984174 ) );
        _cs.Add( 2684,  ProtectedStrings.Decoder.GetString( 984242 ) );
        _cs.Add( 2685,  ProtectedStrings.Decoder.GetString( 984310 ) );
        _cs.Add( 2686,  ProtectedStrings.Decoder.GetString( 984378 ) );
        _cs.Add( 2687,  ProtectedStrings.Decoder.GetString( 984446 ) );
        _cs.Add( 2688,  ProtectedStrings.Decoder.GetString( 984514 ) );
        _cs.Add( 2689,  ProtectedStrings.Decoder.GetString( 984582 ) );
        _cs.Add( 2690,  ProtectedStrings.Decoder.GetString( 984650 ) );
        _cs.Add( 2691,  ProtectedStrings.Decoder.GetString( 984718 ) );
        _cs.Add( 2692,  ProtectedStrings.Decoder.GetString( 984786 ) );
        _cs.Add( 2693,  ProtectedStrings.Decoder.GetString( 984854 ) );
        // Key 2694 is not added: the line for 2693 is followed by 2695. The argument still
        // advances by the usual 68, from 984854 to 984922, so key 2695 takes the argument that
        // comes next after the one for 2693.
        _cs.Add( 2695,  ProtectedStrings.Decoder.GetString( 984922 ) );
        _cs.Add( 2696,  ProtectedStrings.Decoder.GetString( 984990 ) );
        _cs.Add( 2697,  ProtectedStrings.Decoder.GetString( 985058 ) );
        _cs.Add( 2698,  ProtectedStrings.Decoder.GetString( 985126 ) );
        _cs.Add( 2699,  ProtectedStrings.Decoder.GetString( 985194 ) );
        // From key 2700 (argument 985260) through key 2726 (argument 986976), each argument is 66
        // above the one before it.
        _cs.Add( 2700,  ProtectedStrings.Decoder.GetString( 985260 ) );
        _cs.Add( 2701,  ProtectedStrings.Decoder.GetString( 985326 ) );
        _cs.Add( 2702,  ProtectedStrings.Decoder.GetString( 985392 ) );
        _cs.Add( 2703,  ProtectedStrings.Decoder.GetString( 985458 ) );
        _cs.Add( 2704,  ProtectedStrings.Decoder.GetString( 985524 ) );
        _cs.Add( 2705,  ProtectedStrings.Decoder.GetString( 985590 ) );
        _cs.Add( 2706,  ProtectedStrings.Decoder.GetString( 985656 ) );
        _cs.Add( 2707,  ProtectedStrings.Decoder.GetString( 985722 ) );
        _cs.Add( 2708,  ProtectedStrings.Decoder.GetString( 985788 ) );
        _cs.Add( 2709,  ProtectedStrings.Decoder.GetString( 985854 ) );
        _cs.Add( 2710,  ProtectedStrings.Decoder.GetString( 985920 ) );
        _cs.Add( 2711,  ProtectedStrings.Decoder.GetString( 985986 ) );
        _cs.Add( 2712,  ProtectedStrings.Decoder.GetString( 986052 ) );
        _cs.Add( 2713,  ProtectedStrings.Decoder.GetString( 986118 ) );
        _cs.Add( 2714,  ProtectedStrings.Decoder.GetString( 986184 ) );
        _cs.Add( 2715,  ProtectedStrings.Decoder.GetString( 986250 ) );
        _cs.Add( 2716,  ProtectedStrings.Decoder.GetString( 986316 ) );
        _cs.Add( 2717,  ProtectedStrings.Decoder.GetString( 986382 ) );
        _cs.Add( 2718,  ProtectedStrings.Decoder.GetString( 986448 ) );
        _cs.Add( 2719,  ProtectedStrings.Decoder.GetString( 986514 ) );
        _cs.Add( 2720,  ProtectedStrings.Decoder.GetString( 986580 ) );
        _cs.Add( 2721,  ProtectedStrings.Decoder.GetString( 986646 ) );
        _cs.Add( 2722,  ProtectedStrings.Decoder.GetString( 986712 ) );
        _cs.Add( 2723,  ProtectedStrings.Decoder.GetString( 986778 ) );
        _cs.Add( 2724,  ProtectedStrings.Decoder.GetString( 986844 ) );
        _cs.Add( 2725,  ProtectedStrings.Decoder.GetString( 986910 ) );
        _cs.Add( 2726,  ProtectedStrings.Decoder.GetString( 986976 ) );
        // The last three entries go back to steps of 68: 986976 to 987044, then 987112, then
        // 987180.
        _cs.Add( 2727,  ProtectedStrings.Decoder.GetString( 987044 ) );
        _cs.Add( 2728,  ProtectedStrings.Decoder.GetString( 987112 ) );
        // This is the final Add and the highest key placed by this method. After it, control
        // leaves the readiness block and the method returns with nothing else done.
        _cs.Add( 2729,  ProtectedStrings.Decoder.GetString( 987180 ) );
      }
    }
    #endregion more esriNames

    #endregion Bridge

  } // end static __Global

} // end namespace LorlaRel.NDK
