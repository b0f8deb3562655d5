/*
 * Fills two keyed tables in the partial static class __Global. AddAreas3000 puts one hundred
 * entries with keys 3000 through 3099 into a DRAROVEL_CSAreaList, and AddEsriNames21423 puts one
 * hundred entries with sparse keys from 21423 to 23849 into a T_esriNamesMap. Each value is
 * whatever eFWJQUKe0nZ4I7fibS.eRBOVaylL returns for a fixed integer argument written out beside
 * its key. Before adding, each method passes its own number to eFWJQUKe0nZ4I7fibS.eIyZVkxnm, and
 * that result decides whether the table is filled. Neither method creates its table or returns
 * anything, so the caller owns the collection and sees the result only through it.
 */
namespace LorlaRel.NDK
{
    #pragma warning disable 1591

    public static partial class __Global
    {
																					/// <summary>
																					/// Takes a list the caller already owns and only
																					/// appends to it, never clearing or replacing
																					/// anything, so entries already in _cs stay alongside
																					/// these. Nothing checks whether keys 3000 to 3099
																					/// are already present. A second call on the same
																					/// list therefore hands every key to Add again, and
																					/// the outcome then rests on how Add treats a
																					/// repeated key.
																					/// </summary>
																					private static void AddAreas3000( DRAROVEL_CSAreaList _cs )
																					{
																						// The check here works the opposite way to the one
																						// in AddEsriNames21423: a true result skips the whole fill, while
																						// there a true result runs it. Keep each polarity as
																						// it is when editing either method.
																						if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(16020))
																						{
																							// Returning here leaves _cs exactly as it was passed
																							// in. The gate is checked once, before any Add, so a
																							// normal run adds either all hundred entries or
																							// none. Only an exception from one of the calls
																							// below would leave part of the block added.
																							return;
																						}

																						// Keys run from 3000 to 3099 with no gaps, each used
																						// once and added in ascending order. The argument to
																						// eRBOVaylL rises with the key but not by a fixed
																						// step: 1311258 for 3000, 1311360 for 3001 (up 102),
																						// 1311462 for 3002 (up 102), then 1311566 for 3003
																						// (up 104). A new or moved entry's argument can't be
																						// worked out from its key or its neighbours, so it
																						// has to be copied from a known value.
																						_cs.Add(3000, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1311258));
																						_cs.Add(3001, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1311360));
																						_cs.Add(3002, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1311462));
																						_cs.Add(3003, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1311566));
																						_cs.Add(3004, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1311672));
																						_cs.Add(3005, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1311778));
																						_cs.Add(3006, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1311884));
																						_cs.Add(3007, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1311990));
																						_cs.Add(3008, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1312096));
																						_cs.Add(3009, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1312200));
																						_cs.Add(3010, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1312302));
																						_cs.Add(3011, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1312404));
																						_cs.Add(3012, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1312506));
																						_cs.Add(3013, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1312608));
																						_cs.Add(3014, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1312708));
																						_cs.Add(3015, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1312808));
																						_cs.Add(3016, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1312910));
																						_cs.Add(3017, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1313012));
																						_cs.Add(3018, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1313114));
																						_cs.Add(3019, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1313216));
																						_cs.Add(3020, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1313318));
																						_cs.Add(3021, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1313420));
																						_cs.Add(3022, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1313522));
																						_cs.Add(3023, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1313626));
																						_cs.Add(3024, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1313732));
																						_cs.Add(3025, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1313838));
																						_cs.Add(3026, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1313944));
																						_cs.Add(3027, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1314050));
																						_cs.Add(3028, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1314156));
																						_cs.Add(3029, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1314262));
																						_cs.Add(3030, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1314368));
																						_cs.Add(3031, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1314474));
																						_cs.Add(3032, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1314580));
																						_cs.Add(3033, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1314684));
																						_cs.Add(3034, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1314786));
																						_cs.Add(3035, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1314888));
																						_cs.Add(3036, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1314990));
																						// The step here is 100 (1314990 for 3036 to
																						// 1315090), and it is 100 again to 1315190 for 3038,
																						// while the neighbouring steps are 102. Small shifts
																						// like this run through the whole block.
																						_cs.Add(3037, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1315090));
																						_cs.Add(3038, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1315190));
																						_cs.Add(3039, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1315292));
																						_cs.Add(3040, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1315394));
																						_cs.Add(3041, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1315496));
																						_cs.Add(3042, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1315598));
																						_cs.Add(3043, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1315702));
																						_cs.Add(3044, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1315808));
																						_cs.Add(3045, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1315914));
																						_cs.Add(3046, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1316020));
																						_cs.Add(3047, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1316126));
																						_cs.Add(3048, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1316232));
																						_cs.Add(3049, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1316338));
																						_cs.Add(3050, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1316444));
																						_cs.Add(3051, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1316548));
																						_cs.Add(3052, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1316650));
																						_cs.Add(3053, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1316752));
																						_cs.Add(3054, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1316854));
																						_cs.Add(3055, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1316956));
																						_cs.Add(3056, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1317058));
																						_cs.Add(3057, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1317160));
																						_cs.Add(3058, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1317262));
																						_cs.Add(3059, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1317366));
																						_cs.Add(3060, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1317472));
																						_cs.Add(3061, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1317578));
																						_cs.Add(3062, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1317684));
																						_cs.Add(3063, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1317790));
																						_cs.Add(3064, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1317896));
																						_cs.Add(3065, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1318000));
																						_cs.Add(3066, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1318102));
																						_cs.Add(3067, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1318204));
																						_cs.Add(3068, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1318304));
																						_cs.Add(3069, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1318404));
																						_cs.Add(3070, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1318506));
																						_cs.Add(3071, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1318608));
																						_cs.Add(3072, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1318712));
																						_cs.Add(3073, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1318818));
																						_cs.Add(3074, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1318922));
																						_cs.Add(3075, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1319028));
																						_cs.Add(3076, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1319132));
																						_cs.Add(3077, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1319232));
																						_cs.Add(3078, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1319332));
																						_cs.Add(3079, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1319436));
																						_cs.Add(3080, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1319542));
																						_cs.Add(3081, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1319648));
																						_cs.Add(3082, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1319754));
																						// From this key the step between arguments drops to
																						// 38: 1319754 for 3082, then 1319792 for 3083 and
																						// 1319830 for 3084. It stays 38 through 1320058 for
																						// 3090.
																						_cs.Add(3083, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1319792));
																						_cs.Add(3084, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1319830));
																						_cs.Add(3085, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1319868));
																						_cs.Add(3086, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1319906));
																						_cs.Add(3087, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1319944));
																						_cs.Add(3088, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1319982));
																						_cs.Add(3089, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1320020));
																						_cs.Add(3090, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1320058));
																						// The steps vary again at the end of the block: 62
																						// from 3090 to 3091, 56 to 3092 and 68 to 3093.
																						// After that each of 3094 through 3099 steps by 72.
																						_cs.Add(3091, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1320120));
																						_cs.Add(3092, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1320176));
																						_cs.Add(3093, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1320244));
																						_cs.Add(3094, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1320316));
																						_cs.Add(3095, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1320388));
																						_cs.Add(3096, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1320460));
																						_cs.Add(3097, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1320532));
																						_cs.Add(3098, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1320604));
																						// Last entry of the range, with argument 1320676.
																						// The arguments keep rising in AddEsriNames21423,
																						// whose first call uses 1320748, exactly 72 above
																						// this one.
																						_cs.Add(3099, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1320676));
																					}

																/// <summary>
																/// Works like AddAreas3000 but on a T_esriNamesMap.
																/// The caller owns _cs, the method only appends, and
																/// nothing is returned to say whether the fill ran.
																/// The same rule applies to repeated keys: a second
																/// call passes every key to Add again.
																/// </summary>
																private static void AddEsriNames21423(T_esriNamesMap _cs)
																{
																	// The number given to eIyZVkxnm differs from the one
																	// in AddAreas3000: 16024 here, 16020 there. The two tables are
																	// therefore gated independently, and either one can
																	// be filled without the other.
																	if(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(16024))
																	{
																		// These keys are sparse, not a continuous range:
																		// 21423 stands alone, 21473 to 21483 form a run, and
																		// single keys and short runs follow up to 23849.
																		// Every key appears once, in ascending order, so a
																		// key that falls in a gap, such as 21895 or 22178,
																		// gets no entry from this method. Going from 21423
																		// to 21473 the argument rises by 50, from 1320748 to
																		// 1320798.
																		_cs.Add(21423, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1320748));
																		// In the run 21473 to 21483 the argument steps by 52
																		// for each key, from 1320798 up to 1321318.
																		_cs.Add(21473, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1320798));
																		_cs.Add(21474, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1320850));
																		_cs.Add(21475, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1320902));
																		_cs.Add(21476, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1320954));
																		_cs.Add(21477, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321006));
																		_cs.Add(21478, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321058));
																		_cs.Add(21479, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321110));
																		_cs.Add(21480, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321162));
																		_cs.Add(21481, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321214));
																		_cs.Add(21482, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321266));
																		_cs.Add(21483, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321318));
																		// Sixteen keys are missing before this one, 21484
																		// through 21499, yet its argument 1321370 is still
																		// just 52 above the one before. Gaps in the keys and
																		// steps in the arguments don't follow each other.
																		_cs.Add(21500, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321370));
																		_cs.Add(21782, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321410));
																		_cs.Add(21817, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321442));
																		_cs.Add(21818, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321484));
																		_cs.Add(21891, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321526));
																		_cs.Add(21892, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321566));
																		_cs.Add(21893, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321610));
																		_cs.Add(21894, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321666));
																		// 21895 is skipped: the run 21891 to 21894 is
																		// followed by 21896 to 21899. The step from 1321666
																		// to 1321706 (40) therefore crosses a key gap rather
																		// than joining neighbouring keys.
																		_cs.Add(21896, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321706));
																		_cs.Add(21897, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321746));
																		_cs.Add(21898, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321790));
																		_cs.Add(21899, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321846));
																		_cs.Add(22032, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321886));
																		_cs.Add(22033, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321932));
																		_cs.Add(22171, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1321978));
																		_cs.Add(22172, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322038));
																		_cs.Add(22173, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322098));
																		_cs.Add(22174, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322158));
																		_cs.Add(22175, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322218));
																		_cs.Add(22176, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322278));
																		_cs.Add(22177, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322338));
																		// Keys 22178 to 22180 are absent between the two
																		// seven-key runs 22171 to 22177 and 22181 to 22187.
																		// In both runs the argument climbs by 60 per key,
																		// 1321978 up to 1322338 and 1322398 up to 1322758,
																		// and the step across the gap is also 60.
																		_cs.Add(22181, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322398));
																		_cs.Add(22182, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322458));
																		_cs.Add(22183, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322518));
																		_cs.Add(22184, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322578));
																		_cs.Add(22185, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322638));
																		_cs.Add(22186, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322698));
																		_cs.Add(22187, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322758));
																		// The run 22191 to 22197 steps by 36 per key, from
																		// 1322818 to 1323034. That is smaller than the 60
																		// used by the two runs just above.
																		_cs.Add(22191, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322818));
																		_cs.Add(22192, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322854));
																		_cs.Add(22193, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322890));
																		_cs.Add(22194, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322926));
																		_cs.Add(22195, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322962));
																		_cs.Add(22196, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1322998));
																		_cs.Add(22197, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323034));
																		_cs.Add(22234, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323070));
																		_cs.Add(22235, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323108));
																		_cs.Add(22236, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323146));
																		_cs.Add(22332, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323184));
																		// 22391 and 22392 step by only 28 (1323230 to
																		// 1323258), and 22521 follows at 1323284, 26 higher.
																		// Steps this small sit beside steps of 60 or more
																		// elsewhere in the same table.
																		_cs.Add(22391, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323230));
																		_cs.Add(22392, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323258));
																		// The run 22521 to 22525 steps by 58 per key, from
																		// 1323284 to 1323516.
																		_cs.Add(22521, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323284));
																		_cs.Add(22522, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323342));
																		_cs.Add(22523, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323400));
																		_cs.Add(22524, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323458));
																		_cs.Add(22525, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323516));
																		_cs.Add(22832, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323574));
																		_cs.Add(22991, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323616));
																		_cs.Add(22992, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323650));
																		_cs.Add(22993, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323682));
																		_cs.Add(22994, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323720));
																		// The run 23028 to 23038 has eleven consecutive keys
																		// with a steady step of 44, from 1323776 through
																		// 1324216.
																		_cs.Add(23028, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323776));
																		_cs.Add(23029, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323820));
																		_cs.Add(23030, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323864));
																		_cs.Add(23031, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323908));
																		_cs.Add(23032, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323952));
																		_cs.Add(23033, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1323996));
																		_cs.Add(23034, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1324040));
																		_cs.Add(23035, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1324084));
																		_cs.Add(23036, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1324128));
																		_cs.Add(23037, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1324172));
																		_cs.Add(23038, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1324216));
																		_cs.Add(23090, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1324260));
																		_cs.Add(23095, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1324292));
																		_cs.Add(23239, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1324326));
																		_cs.Add(23240, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1324366));
																		_cs.Add(23433, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1324406));
																		_cs.Add(23700, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1324448));
																		// The last block, 23830 to 23849, has twenty
																		// consecutive keys and begins 86 above the argument
																		// for 23700. Arguments step by 70 from 1324534 up to
																		// 1325654 for 23846, then by 60 for 23847 through
																		// 23849.
																		_cs.Add(23830, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1324534));
																		_cs.Add(23831, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1324604));
																		_cs.Add(23832, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1324674));
																		_cs.Add(23833, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1324744));
																		_cs.Add(23834, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1324814));
																		_cs.Add(23835, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1324884));
																		_cs.Add(23836, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1324954));
																		_cs.Add(23837, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1325024));
																		_cs.Add(23838, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1325094));
																		_cs.Add(23839, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1325164));
																		_cs.Add(23840, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1325234));
																		_cs.Add(23841, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1325304));
																		_cs.Add(23842, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1325374));
																		_cs.Add(23843, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1325444));
																		_cs.Add(23844, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1325514));
																		_cs.Add(23845, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1325584));
																		_cs.Add(23846, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1325654));
																		_cs.Add(23847, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1325714));
																		_cs.Add(23848, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1325774));
																		// Last entry: the table ends at key 23849, and this
																		// method gives no entry to any key above it or below
																		// 21423.
																		_cs.Add(23849, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1325834));
																		}
																}
	}
                        
        #pragma warning restore 1591
}
