/*
 * Adds a fixed batch of alias entries to a DRAROVEL_CSProjectedCoordinateSystemList, but only when
 * StringTable.Decoder reports key 16228 as enabled. The one method reads one string per entry from
 * the decoder by offset. It passes that string, together with -1 and a sequential integer, to the
 * list's AddAlias method. Nothing is returned and the class keeps no state here, so every effect
 * lands on the list passed in, which the caller owns and sees change in place.
 */
using LorlaRel.NDK;
namespace LorlaRel.NDK
{
  /// <summary>
  /// Implements global structures and functions.
  /// </summary>
  public static partial class __Global
  {
    /// <summary>
    /// Changes _cs in place and returns nothing. The parameter has no null check, so a null list
    /// with the gate enabled fails on the first AddAlias call; with the gate disabled _cs is never
    /// touched and a null goes unnoticed. The method does no duplicate check of its own, so calling
    /// it twice sends every entry to AddAlias twice, and whether repeats matter is left to
    /// AddAlias.
    /// </summary>
    private static void AddProjectedAliases(
        DRAROVEL_CSProjectedCoordinateSystemList _cs
    )
    {
      // The whole batch depends on this one check. When IsEnabled(16228) is false, the method
      // exits without reading any string or touching the list, so either every entry is attempted
      // or none is.
      if (StringTable.Decoder.IsEnabled(16228))
      {
        // Every line below has the same shape: a first argument fixed at -1, a string fetched from
        // the decoder at a rising offset, and a number. Here offset 1581894 pairs with 2757, and
        // the next line pairs 1581962 with 2758. The number grows by one per line, while the
        // offset steps by uneven amounts, 68 here and 98 between the third and fourth lines.
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1581894), 2757);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1581962), 2758);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1582030), 2759);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1582128), 2760);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1582226), 2761);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1582324), 2762);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1582428), 2763);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1582526), 2764);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1582628), 2765);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1582730), 2766);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1582828), 2767);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1582928), 2768);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1583030), 2769);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1583130), 2770);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1583228), 2771);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1583328), 2772);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1583430), 2773);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1583536), 2774);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1583638), 2775);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1583734), 2776);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1583824), 2777);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1583922), 2778);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1584020), 2779);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1584120), 2780);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1584218), 2781);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1584316), 2782);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1584406), 2783);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1584496), 2784);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1584586), 2785);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1584676), 2786);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1584766), 2787);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1584860), 2788);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1584960), 2789);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1585054), 2790);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1585154), 2791);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1585254), 2792);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1585352), 2793);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1585450), 2794);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1585544), 2795);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1585638), 2796);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1585736), 2797);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1585834), 2798);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1585936), 2799);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1586038), 2800);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1586142), 2801);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1586246), 2802);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1586340), 2803);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1586434), 2804);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1586524), 2805);
        // The calls run strictly in order, with no catch or rollback. If GetString or AddAlias
        // throws here, the entries for 2757 through 2805 stay in the list and this one and every
        // later one are skipped.
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1586642), 2806);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1586756), 2807);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1586858), 2808);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1586964), 2809);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1587066), 2810);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1587170), 2811);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1587278), 2812);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1587382), 2813);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1587488), 2814);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1587594), 2815);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1587694), 2816);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1587800), 2817);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1587900), 2818);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1587988), 2819);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1588078), 2820);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1588174), 2821);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1588276), 2822);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1588372), 2823);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1588472), 2824);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1588566), 2825);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1588670), 2826);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1588780), 2827);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1588884), 2828);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1588984), 2829);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1589090), 2830);
        // Each number comes from its own literal, not from the offset beside it. Changing an
        // offset only changes which string is paired with that number, so the two columns can be
        // edited separately.
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1589190), 2831);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1589304), 2832);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1589414), 2833);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1589524), 2834);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1589618), 2835);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1589712), 2836);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1589814), 2837);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1589916), 2838);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1590014), 2839);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1590112), 2840);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1590210), 2841);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1590320), 2842);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1590430), 2843);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1590522), 2844);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1590618), 2845);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1590730), 2846);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1590830), 2847);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1590942), 2848);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1591038), 2849);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1591132), 2850);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1591230), 2851);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1591324), 2852);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1591412), 2853);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1591514), 2854);
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1591616), 2855);
        // The batch ends here at 2856, giving exactly 100 calls that cover 2757 through 2856 with
        // no gaps or repeats. To keep the run contiguous, a new line after this one would take
        // 2857 along with its own decoder offset.
        _cs.AddAlias(-1, StringTable.Decoder.GetString(1591722), 2856);
      }
    }
  }
}
