/*
 * Fills a caller-supplied DRAROVEL_CSGeographicCoordinateSystemList with a fixed block of
 * geographic coordinate system entries whose codes run from 4168 to 4271. The only method here, a
 * private static member of the partial __Global class, first calls
 * eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(15640). If that returns true, it leaves the list
 * untouched. Otherwise it makes 100 Add calls in ascending code order, each taking its text
 * argument from eRBOVaylL. The method keeps no state of its own: the list passed in is the only
 * thing it changes, and it returns nothing.
 */
namespace LorlaRel.NDK {
    using System.Dynamic;
    using System.Xml.Serialization;
    using System.Windows.Forms;

    public static partial class __Global {
        // geographic coordinate systems
        private static void AddGeographicCoordinateSystems4168To4271(DRAROVEL_CSGeographicCoordinateSystemList _cs) {
            // The guard runs before any Add, so a true result means this block adds no entries at
            // all, never a partial set. The argument 15640 is passed as it stands.
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(15640))
                return;

            // This call sets the shape every call below shares. The first argument is the code.
            // The second is text fetched through eRBOVaylL with its own integer. The third is
            // always the code plus 2000 (4168 gives 6168). Next come 8901, 9122 and true,
            // unchanged in every call. The last integer varies per entry (1104 here). A new entry
            // should keep this shape and its place in ascending code order.
            _cs.Add(4168, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811190), 6168, 8901, 9122, true, 1104);
            // The integer given to eRBOVaylL rises with each call but not by a fixed step. From
            // 811190 to 811204 is 14, and from 811204 to 811246 is 42. A new entry's value
            // therefore can't be worked out from its neighbours' values.
            _cs.Add(4169, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811204), 6169, 8901, 9122, true, 3109);
            _cs.Add(4170, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811246), 6170, 8901, 9122, true, 3448);
            _cs.Add(4171, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811272), 6171, 8901, 9122, true, 1096);
            _cs.Add(4172, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811286), 6172, 8901, 9122, true, 1033);
            _cs.Add(4173, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811302), 6173, 8901, 9122, true, 1305);
            _cs.Add(4174, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811322), 6174, 8901, 9122, true, 1342);
            _cs.Add(4175, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811360), 6175, 8901, 9122, true, 3306);
            _cs.Add(4176, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811398), 6176, 8901, 9122, true, 1278);
            // The codes skip 4177, so 4176 is followed by 4178. The third argument skips in step,
            // from 6176 to 6178, so the plus-2000 pairing still holds.
            _cs.Add(4178, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811442), 6178, 8901, 9122, true, 3900);
            _cs.Add(4179, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811476), 6179, 8901, 9122, true, 3574);
            _cs.Add(4180, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811510), 6180, 8901, 9122, true, 1090);
            _cs.Add(4181, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811524), 6181, 8901, 9122, true, 1146);
            _cs.Add(4182, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811558), 6182, 8901, 9122, true, 1344);
            _cs.Add(4183, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811606), 6183, 8901, 9122, true, 1301);
            _cs.Add(4184, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811648), 6184, 8901, 9122, true, 1345);
            _cs.Add(4185, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811692), 6185, 8901, 9122, true, 1314);
            // The codes 4186 and 4187 have no call either. After 4185/6185 the next entry is
            // 4188/6188, and the eRBOVaylL integer carries on rising from 811692 to 811720.
            _cs.Add(4188, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811720), 6188, 8901, 9122, true, 2530);
            _cs.Add(4189, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811742), 6189, 8901, 9122, true, 1251);
            // The last argument is not unique within this block. The value 1033 appears here for
            // 4190 and earlier for 4172. Code that needs one entry from this block must look it up
            // by the first argument, not by this value.
            _cs.Add(4190, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811758), 6190, 8901, 9122, true, 1033);
            _cs.Add(4191, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811780), 6191, 8901, 9122, true, 3212);
            _cs.Add(4192, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811810), 6192, 8901, 9122, true, 2555);
            // The codes 4192 and 4193 both end with 2555, one more case of neighbouring entries
            // sharing the same last argument.
            _cs.Add(4193, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811836), 6193, 8901, 9122, true, 2555);
            _cs.Add(4194, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811862), 6194, 8901, 9122, true, 3362);
            _cs.Add(4195, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811888), 6195, 8901, 9122, true, 2570);
            _cs.Add(4196, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811926), 6196, 8901, 9122, true, 2571);
            _cs.Add(4197, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811960), 6197, 8901, 9122, true, 2590);
            _cs.Add(4198, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811976), 6198, 8901, 9122, true, 2591);
            _cs.Add(4199, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(811996), 6199, 8901, 9122, true, 3242);
            // Every code from 4188 through 4216 has exactly one call, each paired with its
            // plus-2000 value (here 4200 with 6200).
            _cs.Add(4200, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812020), 6200, 8901, 9122, true, 1198);
            _cs.Add(4201, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812048), 6201, 8901, 9122, true, 1271);
            _cs.Add(4202, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812066), 6202, 8901, 9122, true, 1279);
            _cs.Add(4203, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812080), 6203, 8901, 9122, true, 2576);
            _cs.Add(4204, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812094), 6204, 8901, 9122, true, 1272);
            _cs.Add(4205, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812118), 6205, 8901, 9122, true, 3308);
            _cs.Add(4206, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812136), 6206, 8901, 9122, true, 1177);
            _cs.Add(4207, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812152), 6207, 8901, 9122, true, 1294);
            _cs.Add(4208, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812168), 6208, 8901, 9122, true, 1274);
            _cs.Add(4209, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812182), 6209, 8901, 9122, true, 1276);
            _cs.Add(4210, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812202), 6210, 8901, 9122, true, 1277);
            _cs.Add(4211, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812222), 6211, 8901, 9122, true, 3666);
            _cs.Add(4212, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812240), 6212, 8901, 9122, true, 3218);
            _cs.Add(4213, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812270), 6213, 8901, 9122, true, 2771);
            _cs.Add(4214, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812290), 6214, 8901, 9122, true, 3228);
            _cs.Add(4215, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812318), 6215, 8901, 9122, true, 1347);
            _cs.Add(4216, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812342), 6216, 8901, 9122, true, 3221);
            // The code 4217 is absent, so 4216 is followed by 4218/6218. This is the last gap.
            // From 4218 to 4271 every code has a call.
            _cs.Add(4218, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812370), 6218, 8901, 9122, true, 3686);
            _cs.Add(4219, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812396), 6219, 8901, 9122, true, 1287);
            _cs.Add(4220, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812424), 6220, 8901, 9122, true, 1288);
            _cs.Add(4221, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812444), 6221, 8901, 9122, true, 3843);
            _cs.Add(4222, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812478), 6222, 8901, 9122, true, 1290);
            _cs.Add(4223, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812490), 6223, 8901, 9122, true, 1236);
            _cs.Add(4224, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812510), 6224, 8901, 9122, true, 3356);
            _cs.Add(4225, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812522), 6225, 8901, 9122, true, 1293);
            _cs.Add(4226, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812570), 6226, 8901, 9122, true, 1075);
            _cs.Add(4227, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812600), 6227, 8901, 9122, true, 1623);
            // The last argument 1060 appears three times in this block: for 4228 here, and for
            // 4234 and 4260 further down.
            _cs.Add(4228, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812626), 6228, 8901, 9122, true, 1060);
            _cs.Add(4229, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812642), 6229, 8901, 9122, true, 1086);
            _cs.Add(4230, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812666), 6230, 8901, 9122, true, 1296);
            _cs.Add(4231, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812678), 6231, 8901, 9122, true, 1297);
            _cs.Add(4232, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812690), 6232, 8901, 9122, true, 4009);
            _cs.Add(4233, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812704), 6233, 8901, 9122, true, 1152);
            _cs.Add(4234, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812736), 6234, 8901, 9122, true, 1060);
            _cs.Add(4235, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812752), 6235, 8901, 9122, true, 1097);
            _cs.Add(4236, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812788), 6236, 8901, 9122, true, 3315);
            _cs.Add(4237, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812824), 6237, 8901, 9122, true, 1119);
            _cs.Add(4238, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812836), 6238, 8901, 9122, true, 4020);
            _cs.Add(4239, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812848), 6239, 8901, 9122, true, 1304);
            _cs.Add(4240, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812874), 6240, 8901, 9122, true, 3741);
            _cs.Add(4241, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812900), 6241, 8901, 9122, true, 3342);
            // The codes 4241 and 4242 both pass 3342, another adjacent pair with the same last
            // argument but different codes and different eRBOVaylL integers.
            _cs.Add(4242, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812928), 6242, 8901, 9122, true, 3342);
            _cs.Add(4243, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812942), 6243, 8901, 9122, true, 1307);
            _cs.Add(4244, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812974), 6244, 8901, 9122, true, 3310);
            _cs.Add(4245, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(812996), 6245, 8901, 9122, true, 1309);
            _cs.Add(4246, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813022), 6246, 8901, 9122, true, 3267);
            _cs.Add(4247, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813032), 6247, 8901, 9122, true, 3327);
            _cs.Add(4248, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813052), 6248, 8901, 9122, true, 1348);
            _cs.Add(4249, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813068), 6249, 8901, 9122, true, 1312);
            // The code 4250 passes 1104, the same last argument as the first entry, 4168.
            _cs.Add(4250, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813080), 6250, 8901, 9122, true, 1104);
            _cs.Add(4251, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813096), 6251, 8901, 9122, true, 3270);
            _cs.Add(4252, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813124), 6252, 8901, 9122, true, 1232);
            _cs.Add(4253, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813136), 6253, 8901, 9122, true, 3969);
            _cs.Add(4254, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813160), 6254, 8901, 9122, true, 1303);
            _cs.Add(4255, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813194), 6255, 8901, 9122, true, 1024);
            _cs.Add(4256, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813220), 6256, 8901, 9122, true, 2369);
            _cs.Add(4257, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813242), 6257, 8901, 9122, true, 1316);
            _cs.Add(4258, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813262), 6258, 8901, 9122, true, 1298);
            _cs.Add(4259, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813278), 6259, 8901, 9122, true, 3180);
            // The code 4260 is the third entry passing 1060. Its third argument, 6260, still
            // follows the plus-2000 rule.
            _cs.Add(4260, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813306), 6260, 8901, 9122, true, 1060);
            _cs.Add(4261, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813322), 6261, 8901, 9122, true, 3280);
            _cs.Add(4262, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813342), 6262, 8901, 9122, true, 1089);
            _cs.Add(4263, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813360), 6263, 8901, 9122, true, 1178);
            _cs.Add(4264, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813374), 6264, 8901, 9122, true, 1318);
            _cs.Add(4265, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813388), 6265, 8901, 9122, true, 3343);
            _cs.Add(4266, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813414), 6266, 8901, 9122, true, 1100);
            _cs.Add(4267, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813438), 6267, 8901, 9122, true, 1349);
            _cs.Add(4268, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813452), 6268, 8901, 9122, true, 1391);
            _cs.Add(4269, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813484), 6269, 8901, 9122, true, 1350);
            _cs.Add(4270, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813498), 6270, 8901, 9122, true, 1351);
            // The block ends here with 4271/6271 and eRBOVaylL(813526). The range 4168 to 4271
            // holds 104 codes. Removing the four absent ones (4177, 4186, 4187, 4217) leaves the
            // 100 calls above, all made in the order written once the guard has returned false.
            _cs.Add(4271, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(813526), 6271, 8901, 9122, true, 1322);
        }
    }
}
