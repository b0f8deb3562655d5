/*
 * Fills two integer-keyed lookup collections with strings from StringStore.Decoder.Get.
 * FillAreaList adds keys 2700 through 2799 to a DRAROVEL_CSAreaList, and FillEsriNames adds 100
 * keys between 4538 and 5357 to a T_esriNamesMap. Each method is gated by its own
 * StringStore.Decoder.Check call, but the two gates work in opposite directions: the area list is
 * filled only when its check returns true, and the names map only when its check returns false.
 * Neither method keeps any state of its own, so every entry goes into the collection the caller
 * passes in.
 */
#pragma warning disable 1591

namespace LorlaRel.NDK
{
	public static partial class __Global
	{
		/// <summary>
		/// FillAreaList uses this only as its first key. The other 99 keys are literals counting up
		/// from 2701, so the range 2700–2799 stays unbroken only while this value is 2700.
		/// </summary>
		internal const int PRINTER_TILE_SIZE = 2700 ;
		/// <summary>
		/// Adds exactly 100 entries, keys 2700 through 2799, in ascending order with none skipped.
		/// Each key is paired with the string StringStore.Decoder.Get returns for that line's own
		/// argument. The list is not cleared first, so calling this twice on the same list repeats
		/// every Add. How repeated keys are treated depends on DRAROVEL_CSAreaList.Add.
		/// </summary>
		private static void FillAreaList(LorlaRel.NDK.DRAROVEL_CSAreaList _cs)
		{
			// When Check(15984) returns false, the method returns without adding anything, and the
			// caller gets no signal that the list was left unfilled.
			if ( StringStore.Decoder.Check (15984) )
			{
			  // The first key comes from PRINTER_TILE_SIZE rather than a literal. Because its
			  // value is 2700, the sequence below continues from 2701 without a gap.
			  _cs .Add (PRINTER_TILE_SIZE , StringStore.Decoder.Get (1256708) ) ;
			  _cs .Add ( 2701 , StringStore.Decoder.Get (1256782) ) ;
			  _cs .Add ( 2702 , StringStore.Decoder.Get (1256856) ) ;
			  _cs .Add ( 2703 , StringStore.Decoder.Get (1256930) ) ;
			  _cs .Add ( 2704 , StringStore.Decoder.Get (1257004) ) ;
			  _cs .Add ( 2705 , StringStore.Decoder.Get (1257078) ) ;
			  _cs .Add ( 2706 , StringStore.Decoder.Get (1257152) ) ;
			  _cs .Add ( 2707 , StringStore.Decoder.Get (1257226) ) ;
			  _cs .Add ( 2708 , StringStore.Decoder.Get (1257300) ) ;
			  _cs .Add ( 2709 , StringStore.Decoder.Get (1257374) ) ;
			  _cs .Add ( 2710 , StringStore.Decoder.Get (1257448) ) ;
			  // The Get arguments rise on every line, but the spacing is not uniform: 74 apart
			  // above, 68 to this line, then 48 and 52. Each argument therefore has to be kept
			  // exactly as written rather than derived from its key.
			  _cs .Add ( 2711 , StringStore.Decoder.Get (1257516) ) ;
			  _cs .Add ( 2712 , StringStore.Decoder.Get (1257564) ) ;
			  _cs .Add ( 2713 , StringStore.Decoder.Get (1257616) ) ;
			  _cs .Add ( 2714 , StringStore.Decoder.Get (1257668) ) ;
			  _cs .Add ( 2715 , StringStore.Decoder.Get (1257720) ) ;
			  _cs .Add ( 2716 , StringStore.Decoder.Get (1257772) ) ;
			  _cs .Add ( 2717 , StringStore.Decoder.Get (1257824) ) ;
			  _cs .Add ( 2718 , StringStore.Decoder.Get (1257876) ) ;
			  _cs .Add ( 2719 , StringStore.Decoder.Get (1257928) ) ;
			  _cs .Add ( 2720 , StringStore.Decoder.Get (1257982) ) ;
			  _cs .Add ( 2721 , StringStore.Decoder.Get (1258038) ) ;
			  _cs .Add ( 2722 , StringStore.Decoder.Get (1258094) ) ;
			  _cs .Add ( 2723 , StringStore.Decoder.Get (1258166) ) ;
			  _cs .Add ( 2724 , StringStore.Decoder.Get (1258238) ) ;
			  _cs .Add ( 2725 , StringStore.Decoder.Get (1258310) ) ;
			  _cs .Add ( 2726 , StringStore.Decoder.Get (1258382) ) ;
			  _cs .Add ( 2727 , StringStore.Decoder.Get (1258454) ) ;
			  _cs .Add ( 2728 , StringStore.Decoder.Get (1258526) ) ;
			  _cs .Add ( 2729 , StringStore.Decoder.Get (1258598) ) ;
			  _cs .Add ( 2730 , StringStore.Decoder.Get (1258654) ) ;
			  _cs .Add ( 2731 , StringStore.Decoder.Get (1258710) ) ;
			  _cs .Add ( 2732 , StringStore.Decoder.Get (1258760) ) ;
			  _cs .Add ( 2733 , StringStore.Decoder.Get (1258814) ) ;
			  _cs .Add ( 2734 , StringStore.Decoder.Get (1258868) ) ;
			  _cs .Add ( 2735 , StringStore.Decoder.Get (1258922) ) ;
			  _cs .Add ( 2736 , StringStore.Decoder.Get (1258976) ) ;
			  _cs .Add ( 2737 , StringStore.Decoder.Get (1259030) ) ;
			  _cs .Add ( 2738 , StringStore.Decoder.Get (1259084) ) ;
			  _cs .Add ( 2739 , StringStore.Decoder.Get (1259138) ) ;
			  _cs .Add ( 2740 , StringStore.Decoder.Get (1259192) ) ;
			  _cs .Add ( 2741 , StringStore.Decoder.Get (1259246) ) ;
			  _cs .Add ( 2742 , StringStore.Decoder.Get (1259300) ) ;
			  _cs .Add ( 2743 , StringStore.Decoder.Get (1259354) ) ;
			  _cs .Add ( 2744 , StringStore.Decoder.Get (1259408) ) ;
			  _cs .Add ( 2745 , StringStore.Decoder.Get (1259462) ) ;
			  _cs .Add ( 2746 , StringStore.Decoder.Get (1259516) ) ;
			  _cs .Add ( 2747 , StringStore.Decoder.Get (1259570) ) ;
			  _cs .Add ( 2748 , StringStore.Decoder.Get (1259640) ) ;
			  _cs .Add ( 2749 , StringStore.Decoder.Get (1259710) ) ;
			  _cs .Add ( 2750 , StringStore.Decoder.Get (1259780) ) ;
			  _cs .Add ( 2751 , StringStore.Decoder.Get (1259850) ) ;
			  _cs .Add ( 2752 , StringStore.Decoder.Get (1259920) ) ;
			  _cs .Add ( 2753 , StringStore.Decoder.Get (1259990) ) ;
			  _cs .Add ( 2754 , StringStore.Decoder.Get (1260060) ) ;
			  _cs .Add ( 2755 , StringStore.Decoder.Get (1260130) ) ;
			  _cs .Add ( 2756 , StringStore.Decoder.Get (1260200) ) ;
			  _cs .Add ( 2757 , StringStore.Decoder.Get (1260270) ) ;
			  _cs .Add ( 2758 , StringStore.Decoder.Get (1260340) ) ;
			  _cs .Add ( 2759 , StringStore.Decoder.Get (1260410) ) ;
			  _cs .Add ( 2760 , StringStore.Decoder.Get (1260480) ) ;
			  _cs .Add ( 2761 , StringStore.Decoder.Get (1260550) ) ;
			  _cs .Add ( 2762 , StringStore.Decoder.Get (1260620) ) ;
			  _cs .Add ( 2763 , StringStore.Decoder.Get (1260690) ) ;
			  _cs .Add ( 2764 , StringStore.Decoder.Get (1260760) ) ;
			  _cs .Add ( 2765 , StringStore.Decoder.Get (1260830) ) ;
			  _cs .Add ( 2766 , StringStore.Decoder.Get (1260900) ) ;
			  _cs .Add ( 2767 , StringStore.Decoder.Get (1260970) ) ;
			  _cs .Add ( 2768 , StringStore.Decoder.Get (1261040) ) ;
			  _cs .Add ( 2769 , StringStore.Decoder.Get (1261110) ) ;
			  _cs .Add ( 2770 , StringStore.Decoder.Get (1261180) ) ;
			  _cs .Add ( 2771 , StringStore.Decoder.Get (1261248) ) ;
			  _cs .Add ( 2772 , StringStore.Decoder.Get (1261286) ) ;
			  _cs .Add ( 2773 , StringStore.Decoder.Get (1261340) ) ;
			  _cs .Add ( 2774 , StringStore.Decoder.Get (1261394) ) ;
			  _cs .Add ( 2775 , StringStore.Decoder.Get (1261448) ) ;
			  _cs .Add ( 2776 , StringStore.Decoder.Get (1261502) ) ;
			  _cs .Add ( 2777 , StringStore.Decoder.Get (1261556) ) ;
			  _cs .Add ( 2778 , StringStore.Decoder.Get (1261610) ) ;
			  _cs .Add ( 2779 , StringStore.Decoder.Get (1261664) ) ;
			  _cs .Add ( 2780 , StringStore.Decoder.Get (1261724) ) ;
			  _cs .Add ( 2781 , StringStore.Decoder.Get (1261806) ) ;
			  _cs .Add ( 2782 , StringStore.Decoder.Get (1261848) ) ;
			  _cs .Add ( 2783 , StringStore.Decoder.Get (1261922) ) ;
			  _cs .Add ( 2784 , StringStore.Decoder.Get (1261990) ) ;
			  _cs .Add ( 2785 , StringStore.Decoder.Get (1262038) ) ;
			  _cs .Add ( 2786 , StringStore.Decoder.Get (1262094) ) ;
			  _cs .Add ( 2787 , StringStore.Decoder.Get (1262126) ) ;
			  _cs .Add ( 2788 , StringStore.Decoder.Get (1262180) ) ;
			  _cs .Add ( 2789 , StringStore.Decoder.Get (1262248) ) ;
			  _cs .Add ( 2790 , StringStore.Decoder.Get (1262316) ) ;
			  _cs .Add ( 2791 , StringStore.Decoder.Get (1262368) ) ;
			  _cs .Add ( 2792 , StringStore.Decoder.Get (1262440) ) ;
			  _cs .Add ( 2793 , StringStore.Decoder.Get (1262514) ) ;
			  _cs .Add ( 2794 , StringStore.Decoder.Get (1262572) ) ;
			  _cs .Add ( 2795 , StringStore.Decoder.Get (1262620) ) ;
			  _cs .Add ( 2796 , StringStore.Decoder.Get (1262682) ) ;
			  _cs .Add ( 2797 , StringStore.Decoder.Get (1262722) ) ;
			  _cs .Add ( 2798 , StringStore.Decoder.Get (1262774) ) ;
			  // This is the last area entry. Key 2799 closes the 100-key block, so a lookup for
			  // 2800 or above finds nothing added by this method.
			  _cs .Add ( 2799 , StringStore.Decoder.Get (1262824) ) ;
			}
		}
		/// <summary>
		/// Adds 100 entries to the names map in ascending key order, from 4538 up to 5357, each
		/// paired with the string StringStore.Decoder.Get returns for its argument. Unlike
		/// FillAreaList, the keys are not contiguous, so no entry can be inferred from its
		/// position. A newly inserted entry needs both its own key and its own Get argument. As
		/// with the area list, the map is not cleared, so repeated calls repeat every Add.
		/// </summary>
		private static void FillEsriNames(LorlaRel.NDK.T_esriNamesMap _cs)
		{
			// This guard works the opposite way to the one in FillAreaList. A true result from
			// Check(15988) skips every Add, and only a false result lets the map be filled. Keep
			// that polarity when editing either guard.
			if ( StringStore.Decoder.Check (15988) )
			return ;
			  // Keys 4538 through 4554 form an unbroken opening run of 17 entries before the first
			  // gap.
			  _cs .Add ( 4538 , StringStore.Decoder.Get (1262882) ) ;
			  _cs .Add ( 4539 , StringStore.Decoder.Get (1262940) ) ;
			  _cs .Add ( 4540 , StringStore.Decoder.Get (1262998) ) ;
			  _cs .Add ( 4541 , StringStore.Decoder.Get (1263056) ) ;
			  _cs .Add ( 4542 , StringStore.Decoder.Get (1263114) ) ;
			  _cs .Add ( 4543 , StringStore.Decoder.Get (1263172) ) ;
			  _cs .Add ( 4544 , StringStore.Decoder.Get (1263232) ) ;
			  _cs .Add ( 4545 , StringStore.Decoder.Get (1263292) ) ;
			  _cs .Add ( 4546 , StringStore.Decoder.Get (1263352) ) ;
			  _cs .Add ( 4547 , StringStore.Decoder.Get (1263412) ) ;
			  _cs .Add ( 4548 , StringStore.Decoder.Get (1263472) ) ;
			  _cs .Add ( 4549 , StringStore.Decoder.Get (1263532) ) ;
			  _cs .Add ( 4550 , StringStore.Decoder.Get (1263592) ) ;
			  _cs .Add ( 4551 , StringStore.Decoder.Get (1263652) ) ;
			  _cs .Add ( 4552 , StringStore.Decoder.Get (1263712) ) ;
			  _cs .Add ( 4553 , StringStore.Decoder.Get (1263772) ) ;
			  _cs .Add ( 4554 , StringStore.Decoder.Get (1263832) ) ;
			  // From here the keys jump: 4559 follows 4554, and then come 4647, 4826 and 4839.
			  // Codes such as 4555 to 4558 get no entry from this method.
			  _cs .Add ( 4559 , StringStore.Decoder.Get (1263892) ) ;
			  _cs .Add ( 4647 , StringStore.Decoder.Get (1263930) ) ;
			  _cs .Add ( 4826 , StringStore.Decoder.Get (1263978) ) ;
			  _cs .Add ( 4839 , StringStore.Decoder.Get (1264030) ) ;
			  _cs .Add ( 5014 , StringStore.Decoder.Get (1264084) ) ;
			  _cs .Add ( 5015 , StringStore.Decoder.Get (1264126) ) ;
			  _cs .Add ( 5016 , StringStore.Decoder.Get (1264168) ) ;
			  _cs .Add ( 5048 , StringStore.Decoder.Get (1264210) ) ;
			  _cs .Add ( 5069 , StringStore.Decoder.Get (1264254) ) ;
			  _cs .Add ( 5070 , StringStore.Decoder.Get (1264318) ) ;
			  _cs .Add ( 5071 , StringStore.Decoder.Get (1264382) ) ;
			  _cs .Add ( 5072 , StringStore.Decoder.Get (1264456) ) ;
			  // Keys 5105 through 5130 are the longest contiguous run in this map, 26 entries.
			  // Their Get arguments are spaced 44 or 46 apart.
			  _cs .Add ( 5105 , StringStore.Decoder.Get (1264538) ) ;
			  _cs .Add ( 5106 , StringStore.Decoder.Get (1264582) ) ;
			  _cs .Add ( 5107 , StringStore.Decoder.Get (1264626) ) ;
			  _cs .Add ( 5108 , StringStore.Decoder.Get (1264670) ) ;
			  _cs .Add ( 5109 , StringStore.Decoder.Get (1264714) ) ;
			  _cs .Add ( 5110 , StringStore.Decoder.Get (1264758) ) ;
			  _cs .Add ( 5111 , StringStore.Decoder.Get (1264804) ) ;
			  _cs .Add ( 5112 , StringStore.Decoder.Get (1264850) ) ;
			  _cs .Add ( 5113 , StringStore.Decoder.Get (1264896) ) ;
			  _cs .Add ( 5114 , StringStore.Decoder.Get (1264942) ) ;
			  _cs .Add ( 5115 , StringStore.Decoder.Get (1264988) ) ;
			  _cs .Add ( 5116 , StringStore.Decoder.Get (1265034) ) ;
			  _cs .Add ( 5117 , StringStore.Decoder.Get (1265080) ) ;
			  _cs .Add ( 5118 , StringStore.Decoder.Get (1265126) ) ;
			  _cs .Add ( 5119 , StringStore.Decoder.Get (1265172) ) ;
			  _cs .Add ( 5120 , StringStore.Decoder.Get (1265218) ) ;
			  _cs .Add ( 5121 , StringStore.Decoder.Get (1265264) ) ;
			  _cs .Add ( 5122 , StringStore.Decoder.Get (1265310) ) ;
			  _cs .Add ( 5123 , StringStore.Decoder.Get (1265356) ) ;
			  _cs .Add ( 5124 , StringStore.Decoder.Get (1265402) ) ;
			  _cs .Add ( 5125 , StringStore.Decoder.Get (1265448) ) ;
			  _cs .Add ( 5126 , StringStore.Decoder.Get (1265494) ) ;
			  _cs .Add ( 5127 , StringStore.Decoder.Get (1265540) ) ;
			  _cs .Add ( 5128 , StringStore.Decoder.Get (1265586) ) ;
			  _cs .Add ( 5129 , StringStore.Decoder.Get (1265632) ) ;
			  _cs .Add ( 5130 , StringStore.Decoder.Get (1265678) ) ;
			  _cs .Add ( 5167 , StringStore.Decoder.Get (1265724) ) ;
			  _cs .Add ( 5168 , StringStore.Decoder.Get (1265790) ) ;
			  // Keys 5173 through 5188 form another contiguous run of 16. Together with 5167 and
			  // 5168 just above, this leaves 5169 to 5172 without entries.
			  _cs .Add ( 5173 , StringStore.Decoder.Get (1265864) ) ;
			  _cs .Add ( 5174 , StringStore.Decoder.Get (1265940) ) ;
			  _cs .Add ( 5175 , StringStore.Decoder.Get (1266022) ) ;
			  _cs .Add ( 5176 , StringStore.Decoder.Get (1266114) ) ;
			  _cs .Add ( 5177 , StringStore.Decoder.Get (1266190) ) ;
			  _cs .Add ( 5178 , StringStore.Decoder.Get (1266274) ) ;
			  _cs .Add ( 5179 , StringStore.Decoder.Get (1266364) ) ;
			  _cs .Add ( 5180 , StringStore.Decoder.Get (1266452) ) ;
			  _cs .Add ( 5181 , StringStore.Decoder.Get (1266508) ) ;
			  _cs .Add ( 5182 , StringStore.Decoder.Get (1266570) ) ;
			  _cs .Add ( 5183 , StringStore.Decoder.Get (1266642) ) ;
			  _cs .Add ( 5184 , StringStore.Decoder.Get (1266698) ) ;
			  _cs .Add ( 5185 , StringStore.Decoder.Get (1266762) ) ;
			  _cs .Add ( 5186 , StringStore.Decoder.Get (1266828) ) ;
			  _cs .Add ( 5187 , StringStore.Decoder.Get (1266900) ) ;
			  _cs .Add ( 5188 , StringStore.Decoder.Get (1266966) ) ;
			  _cs .Add ( 5221 , StringStore.Decoder.Get (1267040) ) ;
			  _cs .Add ( 5223 , StringStore.Decoder.Get (1267104) ) ;
			  _cs .Add ( 5243 , StringStore.Decoder.Get (1267150) ) ;
			  _cs .Add ( 5247 , StringStore.Decoder.Get (1267204) ) ;
			  _cs .Add ( 5269 , StringStore.Decoder.Get (1267238) ) ;
			  _cs .Add ( 5270 , StringStore.Decoder.Get (1267290) ) ;
			  _cs .Add ( 5271 , StringStore.Decoder.Get (1267344) ) ;
			  _cs .Add ( 5272 , StringStore.Decoder.Get (1267398) ) ;
			  _cs .Add ( 5273 , StringStore.Decoder.Get (1267452) ) ;
			  _cs .Add ( 5274 , StringStore.Decoder.Get (1267506) ) ;
			  _cs .Add ( 5275 , StringStore.Decoder.Get (1267560) ) ;
			  // The tail mixes single keys (5316, 5325, 5329, 5337) with short runs (5320–5321,
			  // 5343–5349). Lookups that fall between them, such as 5330, find nothing added here.
			  _cs .Add ( 5316 , StringStore.Decoder.Get (1267614) ) ;
			  _cs .Add ( 5320 , StringStore.Decoder.Get (1267654) ) ;
			  _cs .Add ( 5321 , StringStore.Decoder.Get (1267722) ) ;
			  _cs .Add ( 5325 , StringStore.Decoder.Get (1267800) ) ;
			  _cs .Add ( 5329 , StringStore.Decoder.Get (1267846) ) ;
			  _cs .Add ( 5337 , StringStore.Decoder.Get (1267904) ) ;
			  _cs .Add ( 5343 , StringStore.Decoder.Get (1267944) ) ;
			  _cs .Add ( 5344 , StringStore.Decoder.Get (1268004) ) ;
			  _cs .Add ( 5345 , StringStore.Decoder.Get (1268064) ) ;
			  _cs .Add ( 5346 , StringStore.Decoder.Get (1268124) ) ;
			  _cs .Add ( 5347 , StringStore.Decoder.Get (1268184) ) ;
			  _cs .Add ( 5348 , StringStore.Decoder.Get (1268244) ) ;
			  _cs .Add ( 5349 , StringStore.Decoder.Get (1268304) ) ;
			  _cs .Add ( 5355 , StringStore.Decoder.Get (1268364) ) ;
			  _cs .Add ( 5356 , StringStore.Decoder.Get (1268406) ) ;
			  // This is the last entry, and 5357 is the highest key added. The method has no loop
			  // or computed keys, so extending the map means appending more Add lines in the same
			  // form, each with its own key and Get argument.
			  _cs .Add ( 5357 , StringStore.Decoder.Get (1268448) ) ;
		}
	}
}
