/*
 * Fills a coordinate-system list passed in by the caller with a fixed batch of entries, one Add
 * call per entry, keyed by integers from 4272 to 4643 with gaps. Every call passes 8901, 9122 and
 * true as its fourth, fifth and sixth arguments. The second argument is the result of eRBOVaylL on
 * eFWJQUKe0nZ4I7fibS, given a different integer on each line. The only state touched is the list
 * itself, which the method changes in place without returning anything. The public constant
 * GIS_EPSG_WGS72 holds 4322 and serves as one of the keys, so changing it moves that entry. A
 * single guard at the start can skip the whole batch.
 */
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Resources;

#pragma warning disable 1591
namespace LorlaRel.NDK
{
   public static partial class __Global
   {
       #region constants


       /*<summary>
          Core GIS EPSG constant.
       </summary>*/
       public const int GIS_EPSG_WGS72 = 4322;

       #endregion constants
      /// <summary>
      /// Adds its entries to _cs in the order written, one Add per line, and never reads anything
      /// back from the list. The list belongs to the caller, and so does any handling of what Add
      /// does with a repeated key.
      /// </summary>
      private static void AddGeographicCoordinateSystems4272To4643(DRAROVEL_CSGeographicCoordinateSystemList _cs)
    {
      // When eIyZVkxnm(15688) returns true, the method returns before any Add, leaving _cs exactly
      // as passed in. Otherwise every line below runs. The guard is checked once, so it cannot
      // stop the batch part way through.
      if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(15688)) return;
      // The third argument follows the key plus 2000 (4272 gives 6272, 4319 gives 6319) on every
      // line up to the GIS_EPSG_WGS84 entry, and again from 4600 onward except 4617.
      _cs.Add(4272, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856152), 6272, 8901, 9122, true, 3285);
      // The integers passed to eRBOVaylL rise on every line, from 856152 here to 858542 on the
      // last, but by uneven steps. For example, 856152 to 856168 is 16 and 856168 to 856188 is 20.
      // Each line needs its own value rather than one derived from the key.
      _cs.Add(4273, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856168), 6273, 8901, 9122, true, 1352);
      _cs.Add(4274, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856188), 6274, 8901, 9122, true, 1294);
      _cs.Add(4275, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856208), 6275, 8901, 9122, true, 3694);
      _cs.Add(4276, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856218), 6276, 8901, 9122, true, 1262);
      _cs.Add(4277, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856240), 6277, 8901, 9122, true, 1264);
      _cs.Add(4278, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856262), 6278, 8901, 9122, true, 1264);
      _cs.Add(4279, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856278), 6279, 8901, 9122, true, 1354);
      _cs.Add(4280, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856298), 6280, 8901, 9122, true, 1355);
      _cs.Add(4281, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856314), 6281, 8901, 9122, true, 1356);
      _cs.Add(4282, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856346), 6282, 8901, 9122, true, 1072);
      _cs.Add(4283, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856374), 6283, 8901, 9122, true, 1036);
      _cs.Add(4284, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856388), 6284, 8901, 9122, true, 2423);
      // This entry and 4286 (and 4614 further down) share the last argument 1346. That value does
      // not single out one entry, and lookups by it can match several.
      _cs.Add(4285, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856416), 6285, 8901, 9122, true, 1346);
      _cs.Add(4286, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856440), 6286, 8901, 9122, true, 1346);
      _cs.Add(4287, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856464), 6287, 8901, 9122, true, 1107);
      _cs.Add(4288, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856480), 6288, 8901, 9122, true, 1313);
      _cs.Add(4289, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856510), 6289, 8901, 9122, true, 1275);
      // The keys skip 4290 here, going straight from 4289 to 4291, so no entry with that key comes
      // from this method.
      _cs.Add(4291, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856534), 6291, 8901, 9122, true, 1358);
      _cs.Add(4292, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856548), 6292, 8901, 9122, true, 3247);
      _cs.Add(4293, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856584), 6293, 8901, 9122, true, 1169);
      _cs.Add(4294, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856608), 6294, 8901, 9122, true, 1359);
      _cs.Add(4295, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856624), 6295, 8901, 9122, true, 4005);
      _cs.Add(4296, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856646), 6296, 8901, 9122, true, 1361);
      _cs.Add(4297, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856660), 6297, 8901, 9122, true, 1149);
      _cs.Add(4298, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856684), 6298, 8901, 9122, true, 1362);
      _cs.Add(4299, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856714), 6299, 8901, 9122, true, 1305);
      _cs.Add(4300, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856726), 6300, 8901, 9122, true, 1305);
      _cs.Add(4301, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856738), 6301, 8901, 9122, true, 1364);
      _cs.Add(4302, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856752), 6302, 8901, 9122, true, 1339);
      _cs.Add(4303, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856782), 6303, 8901, 9122, true, 1363);
      _cs.Add(4304, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856800), 6304, 8901, 9122, true, 1365);
      // The keys skip 4305, going from 4304 to 4306.
      _cs.Add(4306, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856826), 6306, 8901, 9122, true, 1286);
      _cs.Add(4307, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856848), 6307, 8901, 9122, true, 1026);
      _cs.Add(4308, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856884), 6308, 8901, 9122, true, 3313);
      _cs.Add(4309, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856896), 6309, 8901, 9122, true, 3326);
      _cs.Add(4310, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856912), 6310, 8901, 9122, true, 1207);
      _cs.Add(4311, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856924), 6311, 8901, 9122, true, 1222);
      _cs.Add(4312, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856944), 6312, 8901, 9122, true, 1037);
      _cs.Add(4313, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856954), 6313, 8901, 9122, true, 1347);
      _cs.Add(4314, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856978), 6314, 8901, 9122, true, 2326);
      _cs.Add(4315, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856990), 6315, 8901, 9122, true, 3257);
      _cs.Add(4316, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857018), 6316, 8901, 9122, true, 3295);
      _cs.Add(4317, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857062), 6317, 8901, 9122, true, 1197);
      _cs.Add(4318, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857106), 6318, 8901, 9122, true, 3267);
      _cs.Add(4319, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857116), 6319, 8901, 9122, true, 1310);
      // This key comes from GIS_EPSG_WGS72 (4322), while the third argument stays the literal
      // 6322. Editing the constant would break the key plus 2000 pattern for this line only. The
      // keys 4320 and 4321 are skipped before it, and 4323 after it. The last argument, 1262, also
      // appears on the 4276, 4324 and GIS_EPSG_WGS84 entries.
      _cs.Add(LorlaRel.NDK.__Global.GIS_EPSG_WGS72, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857132), 6322, 8901, 9122, true, 1262);
      _cs.Add(4324, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857148), 6324, 8901, 9122, true, 1262);
      // This key is read from GIS_EPSG_WGS84 rather than written out, so its position in the key
      // sequence depends on that constant. The third argument is fixed at 6326 whatever the
      // constant holds.
      _cs.Add(LorlaRel.NDK.__Global.GIS_EPSG_WGS84, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857168), 6326, 8901, 9122, true, 1262);
      // From here through the 4558 entry, the third argument leaves the key plus 2000 pattern and
      // takes values between 1036 and 1047. These are not in key order: 4463 gives 1038, 4470
      // gives 1036 and 4475 gives 1037. Each value must be read from its own line.
      _cs.Add(4463, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857184), 1038, 8901, 9122, true, 1220);
      _cs.Add(4470, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857202), 1036, 8901, 9122, true, 1159);
      // The last argument here is 3340, the same as on the 4632 entry.
      _cs.Add(4475, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857216), 1037, 8901, 9122, true, 3340);
      _cs.Add(4483, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857246), 1042, 8901, 9122, true, 1160);
      _cs.Add(4490, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857292), 1043, 8901, 9122, true, 1067);
      // This entry and the 4610 entry both end with 3228.
      _cs.Add(4555, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857370), 1045, 8901, 9122, true, 3228);
      // The last argument 2824 is repeated on the 4640 entry.
      _cs.Add(4558, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857396), 1047, 8901, 9122, true, 2824);
      // The key plus 2000 pattern resumes here (4600 gives 6600) and holds for the rest of the
      // list except 4617.
      _cs.Add(4600, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857418), 6600, 8901, 9122, true, 3214);
      _cs.Add(4601, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857448), 6601, 8901, 9122, true, 1273);
      _cs.Add(4602, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857476), 6602, 8901, 9122, true, 3239);
      _cs.Add(4603, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857506), 6603, 8901, 9122, true, 1551);
      _cs.Add(4604, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857534), 6604, 8901, 9122, true, 3279);
      _cs.Add(4605, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857568), 6605, 8901, 9122, true, 3297);
      _cs.Add(4606, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857598), 6606, 8901, 9122, true, 3298);
      _cs.Add(4607, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857628), 6607, 8901, 9122, true, 3300);
      _cs.Add(4608, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857662), 6608, 8901, 9122, true, 1367);
      _cs.Add(4609, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857682), 6609, 8901, 9122, true, 1368);
      _cs.Add(4610, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857708), 6610, 8901, 9122, true, 3228);
      _cs.Add(4611, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857730), 6611, 8901, 9122, true, 1118);
      _cs.Add(4612, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857762), 6612, 8901, 9122, true, 1129);
      _cs.Add(4613, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857780), 6613, 8901, 9122, true, 1360);
      _cs.Add(4614, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857796), 6614, 8901, 9122, true, 1346);
      _cs.Add(4615, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857810), 6615, 8901, 9122, true, 1314);
      _cs.Add(4616, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857836), 6616, 8901, 9122, true, 2779);
      // The one exception in the 4600 range: key 4617 pairs with 6140 instead of 6617, so code
      // that computes the third argument from the key would be wrong for this entry.
      _cs.Add(4617, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857870), 6140, 8901, 9122, true, 1061);
      _cs.Add(4618, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857894), 6618, 8901, 9122, true, 1358);
      _cs.Add(4619, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857908), 6619, 8901, 9122, true, 1225);
      _cs.Add(4620, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857928), 6620, 8901, 9122, true, 2790);
      _cs.Add(4621, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857948), 6621, 8901, 9122, true, 2828);
      _cs.Add(4622, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(857976), 6622, 8901, 9122, true, 2829);
      _cs.Add(4623, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858010), 6623, 8901, 9122, true, 3105);
      _cs.Add(4624, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858024), 6624, 8901, 9122, true, 1097);
      _cs.Add(4625, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858040), 6625, 8901, 9122, true, 3276);
      _cs.Add(4626, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858074), 6626, 8901, 9122, true, 3337);
      // The last arguments in this range do not follow key order. For example, 4626 ends with
      // 3337, 4627 with 3902 and 4628 with 2811.
      _cs.Add(4627, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858102), 6627, 8901, 9122, true, 3902);
      _cs.Add(4628, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858116), 6628, 8901, 9122, true, 2811);
      _cs.Add(4629, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858138), 6629, 8901, 9122, true, 2812);
      _cs.Add(4630, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858158), 6630, 8901, 9122, true, 3129);
      _cs.Add(4631, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858192), 6631, 8901, 9122, true, 2816);
      _cs.Add(4632, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858210), 6632, 8901, 9122, true, 3340);
      _cs.Add(4633, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858238), 6633, 8901, 9122, true, 2814);
      _cs.Add(4634, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858264), 6634, 8901, 9122, true, 2822);
      _cs.Add(4635, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858302), 6635, 8901, 9122, true, 2813);
      _cs.Add(4636, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858326), 6636, 8901, 9122, true, 2817);
      _cs.Add(4637, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858354), 6637, 8901, 9122, true, 2818);
      _cs.Add(4638, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858382), 6638, 8901, 9122, true, 3299);
      // The eRBOVaylL argument jumps by 62 here (858382 to 858444), a wider step than on nearby
      // lines.
      _cs.Add(4639, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858444), 6639, 8901, 9122, true, 2815);
      _cs.Add(4640, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858458), 6640, 8901, 9122, true, 2824);
      _cs.Add(4641, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858480), 6641, 8901, 9122, true, 2819);
      _cs.Add(4642, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858504), 6642, 8901, 9122, true, 2820);
      // This is the final entry, 4643 with third argument 6643. After it the method returns, with
      // _cs holding every entry added since the guard passed.
      _cs.Add(4643, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(858542), 6643, 8901, 9122, true, 2821);
    }

   }
   }
