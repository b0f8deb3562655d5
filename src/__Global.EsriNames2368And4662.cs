/*
 * Fills a caller-supplied T_esriNamesMap with integer keys, each paired with a string fetched from
 * EncodedStrings.Table, in two separate blocks of 100 entries each. Each block has its own flag,
 * read from the same table, and the two flags work in opposite senses: AddEsriNames4662 fills only
 * when its flag is set, while AddEsriNames2368 fills only when its flag is clear. Neither method
 * creates, clears or returns the map; the caller owns it, and entries from both methods add up in
 * it. Both methods are private members of the static partial class, so only other parts of
 * __Global can call them, and nothing here fixes the order in which they run.
 */
namespace LorlaRel.NDK {
    using System.Text;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;
    public static partial class __Global {
        /// <summary>
        /// Adds the keys 4662 through 4763 to _cs, except 4681 and 4685, for 100 entries in all.
        /// Each value is the string that EncodedStrings.Table.GetString returns for the offset
        /// beside it. If the flag is clear, the method returns without touching the map, so a null
        /// _cs goes unnoticed in that case.
        /// </summary>
        static void AddEsriNames4662(T_esriNamesMap _cs) {
            // The whole block depends on this one flag, read once at entry and not stored. When
            // GetFlag(15732) returns false, nothing is added and _cs is left exactly as passed in.
            // Calling the method again reads the flag again rather than reusing an earlier answer.
            if (EncodedStrings.Table.GetFlag(15732)) {
                // Each Add call looks up its string first and then stores it. An exception from
                // GetString or from Add therefore stops the fill partway. Entries added before the
                // failure stay in _cs and the rest are never added, since nothing here catches the
                // exception or undoes the earlier additions.
                _cs.Add(4662, EncodedStrings.Table.GetString(901774));
                // The offsets passed to GetString rise with every key but by uneven steps, for
                // example 48 from 901774 to 901822 and then 44 from 901822 to 901866. So no offset
                // can be worked out from its key, and each key–offset pair has to be kept together
                // exactly as written.
                _cs.Add(4663, EncodedStrings.Table.GetString(901822));
                _cs.Add(4664, EncodedStrings.Table.GetString(901866));
                _cs.Add(4665, EncodedStrings.Table.GetString(901918));
                _cs.Add(4666, EncodedStrings.Table.GetString(901968));
                _cs.Add(4667, EncodedStrings.Table.GetString(902002));
                _cs.Add(4668, EncodedStrings.Table.GetString(902032));
                _cs.Add(4669, EncodedStrings.Table.GetString(902070));
                _cs.Add(4670, EncodedStrings.Table.GetString(902098));
                _cs.Add(4671, EncodedStrings.Table.GetString(902126));
                _cs.Add(4672, EncodedStrings.Table.GetString(902160));
                _cs.Add(4673, EncodedStrings.Table.GetString(902210));
                _cs.Add(4674, EncodedStrings.Table.GetString(902262));
                _cs.Add(4675, EncodedStrings.Table.GetString(902296));
                _cs.Add(4676, EncodedStrings.Table.GetString(902326));
                _cs.Add(4677, EncodedStrings.Table.GetString(902366));
                _cs.Add(4678, EncodedStrings.Table.GetString(902394));
                _cs.Add(4679, EncodedStrings.Table.GetString(902422));
                // Key 4680 ends the first unbroken run of 19 keys, 4662 to 4680. Key 4681 is not
                // added, so a lookup of 4681 finds nothing that came from this method.
                _cs.Add(4680, EncodedStrings.Table.GetString(902454));
                _cs.Add(4682, EncodedStrings.Table.GetString(902496));
                _cs.Add(4683, EncodedStrings.Table.GetString(902530));
                _cs.Add(4684, EncodedStrings.Table.GetString(902558));
                // Key 4685 is also skipped. That leaves 4682 to 4684 as a run of three keys, and
                // the last run, 4686 to 4763, holds the remaining 78, giving 19 + 3 + 78 = 100
                // entries.
                _cs.Add(4686, EncodedStrings.Table.GetString(902586));
                _cs.Add(4687, EncodedStrings.Table.GetString(902608));
                _cs.Add(4688, EncodedStrings.Table.GetString(902628));
                _cs.Add(4689, EncodedStrings.Table.GetString(902666));
                _cs.Add(4690, EncodedStrings.Table.GetString(902704));
                _cs.Add(4691, EncodedStrings.Table.GetString(902738));
                _cs.Add(4692, EncodedStrings.Table.GetString(902772));
                _cs.Add(4693, EncodedStrings.Table.GetString(902808));
                _cs.Add(4694, EncodedStrings.Table.GetString(902848));
                _cs.Add(4695, EncodedStrings.Table.GetString(902882));
                _cs.Add(4696, EncodedStrings.Table.GetString(902918));
                _cs.Add(4697, EncodedStrings.Table.GetString(902950));
                _cs.Add(4698, EncodedStrings.Table.GetString(903016));
                _cs.Add(4699, EncodedStrings.Table.GetString(903070));
                _cs.Add(4700, EncodedStrings.Table.GetString(903108));
                _cs.Add(4701, EncodedStrings.Table.GetString(903148));
                _cs.Add(4702, EncodedStrings.Table.GetString(903178));
                _cs.Add(4703, EncodedStrings.Table.GetString(903220));
                _cs.Add(4704, EncodedStrings.Table.GetString(903252));
                _cs.Add(4705, EncodedStrings.Table.GetString(903290));
                _cs.Add(4706, EncodedStrings.Table.GetString(903330));
                _cs.Add(4707, EncodedStrings.Table.GetString(903396));
                _cs.Add(4708, EncodedStrings.Table.GetString(903440));
                _cs.Add(4709, EncodedStrings.Table.GetString(903474));
                _cs.Add(4710, EncodedStrings.Table.GetString(903512));
                _cs.Add(4711, EncodedStrings.Table.GetString(903540));
                _cs.Add(4712, EncodedStrings.Table.GetString(903572));
                _cs.Add(4713, EncodedStrings.Table.GetString(903626));
                _cs.Add(4714, EncodedStrings.Table.GetString(903654));
                _cs.Add(4715, EncodedStrings.Table.GetString(903690));
                _cs.Add(4716, EncodedStrings.Table.GetString(903720));
                _cs.Add(4717, EncodedStrings.Table.GetString(903754));
                _cs.Add(4718, EncodedStrings.Table.GetString(903794));
                _cs.Add(4719, EncodedStrings.Table.GetString(903830));
                _cs.Add(4720, EncodedStrings.Table.GetString(903878));
                _cs.Add(4721, EncodedStrings.Table.GetString(903908));
                _cs.Add(4722, EncodedStrings.Table.GetString(903938));
                _cs.Add(4723, EncodedStrings.Table.GetString(903976));
                _cs.Add(4724, EncodedStrings.Table.GetString(904022));
                _cs.Add(4725, EncodedStrings.Table.GetString(904060));
                _cs.Add(4726, EncodedStrings.Table.GetString(904112));
                _cs.Add(4727, EncodedStrings.Table.GetString(904160));
                _cs.Add(4728, EncodedStrings.Table.GetString(904194));
                _cs.Add(4729, EncodedStrings.Table.GetString(904242));
                _cs.Add(4730, EncodedStrings.Table.GetString(904280));
                _cs.Add(4731, EncodedStrings.Table.GetString(904320));
                _cs.Add(4732, EncodedStrings.Table.GetString(904360));
                _cs.Add(4733, EncodedStrings.Table.GetString(904408));
                _cs.Add(4734, EncodedStrings.Table.GetString(904452));
                _cs.Add(4735, EncodedStrings.Table.GetString(904488));
                _cs.Add(4736, EncodedStrings.Table.GetString(904522));
                _cs.Add(4737, EncodedStrings.Table.GetString(904566));
                _cs.Add(4738, EncodedStrings.Table.GetString(904598));
                _cs.Add(4739, EncodedStrings.Table.GetString(904638));
                _cs.Add(4740, EncodedStrings.Table.GetString(904684));
                _cs.Add(4741, EncodedStrings.Table.GetString(904710));
                _cs.Add(4742, EncodedStrings.Table.GetString(904736));
                _cs.Add(4743, EncodedStrings.Table.GetString(904764));
                _cs.Add(4744, EncodedStrings.Table.GetString(904822));
                _cs.Add(4745, EncodedStrings.Table.GetString(904858));
                _cs.Add(4746, EncodedStrings.Table.GetString(904880));
                _cs.Add(4747, EncodedStrings.Table.GetString(904902));
                _cs.Add(4748, EncodedStrings.Table.GetString(904942));
                _cs.Add(4749, EncodedStrings.Table.GetString(904984));
                _cs.Add(4750, EncodedStrings.Table.GetString(905020));
                _cs.Add(4751, EncodedStrings.Table.GetString(905052));
                _cs.Add(4752, EncodedStrings.Table.GetString(905084));
                _cs.Add(4753, EncodedStrings.Table.GetString(905124));
                _cs.Add(4754, EncodedStrings.Table.GetString(905144));
                _cs.Add(4755, EncodedStrings.Table.GetString(905170));
                _cs.Add(4756, EncodedStrings.Table.GetString(905198));
                _cs.Add(4757, EncodedStrings.Table.GetString(905224));
                _cs.Add(4758, EncodedStrings.Table.GetString(905246));
                _cs.Add(4759, EncodedStrings.Table.GetString(905274));
                _cs.Add(4760, EncodedStrings.Table.GetString(905320));
                _cs.Add(4761, EncodedStrings.Table.GetString(905348));
                _cs.Add(4762, EncodedStrings.Table.GetString(905372));
                // 4763 is the highest key this method writes. Its offset, 905408, is followed
                // directly by 905446, the offset for the first entry of AddEsriNames2368, so the
                // two methods use separate, rising ranges of offsets.
                _cs.Add(4763, EncodedStrings.Table.GetString(905408));
            }
        }
        /// <summary>
        /// Adds 100 entries to _cs: the 95 keys from 2368 to 2462 and the five keys from 2523 to
        /// 2527, leaving out 2463 to 2522. Values come from EncodedStrings.Table.GetString in the
        /// same way as in AddEsriNames4662.
        /// </summary>
        static void AddEsriNames2368(T_esriNamesMap _cs) {
            // Unlike AddEsriNames4662, this guard returns early when its flag is set, so the
            // entries are written only when GetFlag(15736) returns false. With the flag set, the
            // call changes nothing and a null _cs is never touched.
            if (EncodedStrings.Table.GetFlag(15736)) return;
            // From here down, the additions are unconditional and run in rising key order. As in
            // the other method, a failure partway leaves the earlier entries in _cs. Running this
            // method twice on the same map adds every key a second time, and what happens then
            // depends on how T_esriNamesMap.Add treats a key that is already present.
            _cs.Add(2368, EncodedStrings.Table.GetString(905446));
            _cs.Add(2369, EncodedStrings.Table.GetString(905508));
            _cs.Add(2370, EncodedStrings.Table.GetString(905570));
            _cs.Add(2371, EncodedStrings.Table.GetString(905630));
            _cs.Add(2372, EncodedStrings.Table.GetString(905690));
            _cs.Add(2373, EncodedStrings.Table.GetString(905750));
            _cs.Add(2374, EncodedStrings.Table.GetString(905810));
            _cs.Add(2375, EncodedStrings.Table.GetString(905870));
            _cs.Add(2376, EncodedStrings.Table.GetString(905930));
            _cs.Add(2377, EncodedStrings.Table.GetString(905990));
            _cs.Add(2378, EncodedStrings.Table.GetString(906050));
            _cs.Add(2379, EncodedStrings.Table.GetString(906110));
            _cs.Add(2380, EncodedStrings.Table.GetString(906172));
            _cs.Add(2381, EncodedStrings.Table.GetString(906234));
            _cs.Add(2382, EncodedStrings.Table.GetString(906296));
            _cs.Add(2383, EncodedStrings.Table.GetString(906358));
            _cs.Add(2384, EncodedStrings.Table.GetString(906420));
            _cs.Add(2385, EncodedStrings.Table.GetString(906482));
            _cs.Add(2386, EncodedStrings.Table.GetString(906544));
            _cs.Add(2387, EncodedStrings.Table.GetString(906606));
            _cs.Add(2388, EncodedStrings.Table.GetString(906668));
            _cs.Add(2389, EncodedStrings.Table.GetString(906730));
            _cs.Add(2390, EncodedStrings.Table.GetString(906792));
            _cs.Add(2391, EncodedStrings.Table.GetString(906854));
            _cs.Add(2392, EncodedStrings.Table.GetString(906886));
            _cs.Add(2393, EncodedStrings.Table.GetString(906918));
            _cs.Add(2394, EncodedStrings.Table.GetString(906950));
            _cs.Add(2395, EncodedStrings.Table.GetString(906982));
            _cs.Add(2396, EncodedStrings.Table.GetString(907028));
            _cs.Add(2397, EncodedStrings.Table.GetString(907074));
            // The offset step widens to 84 around here, from 907074 to 907158 and on to 907242,
            // while most neighbouring entries in this block step by 60 to 68. This is another
            // reason the offsets cannot be filled in from a pattern.
            _cs.Add(2398, EncodedStrings.Table.GetString(907158));
            _cs.Add(2399, EncodedStrings.Table.GetString(907242));
            _cs.Add(2400, EncodedStrings.Table.GetString(907326));
            _cs.Add(2401, EncodedStrings.Table.GetString(907356));
            _cs.Add(2402, EncodedStrings.Table.GetString(907424));
            _cs.Add(2403, EncodedStrings.Table.GetString(907492));
            _cs.Add(2404, EncodedStrings.Table.GetString(907560));
            _cs.Add(2405, EncodedStrings.Table.GetString(907628));
            _cs.Add(2406, EncodedStrings.Table.GetString(907696));
            _cs.Add(2407, EncodedStrings.Table.GetString(907764));
            _cs.Add(2408, EncodedStrings.Table.GetString(907832));
            _cs.Add(2409, EncodedStrings.Table.GetString(907900));
            _cs.Add(2410, EncodedStrings.Table.GetString(907968));
            _cs.Add(2411, EncodedStrings.Table.GetString(908036));
            _cs.Add(2412, EncodedStrings.Table.GetString(908104));
            _cs.Add(2413, EncodedStrings.Table.GetString(908172));
            _cs.Add(2414, EncodedStrings.Table.GetString(908240));
            _cs.Add(2415, EncodedStrings.Table.GetString(908308));
            _cs.Add(2416, EncodedStrings.Table.GetString(908376));
            _cs.Add(2417, EncodedStrings.Table.GetString(908444));
            _cs.Add(2418, EncodedStrings.Table.GetString(908512));
            _cs.Add(2419, EncodedStrings.Table.GetString(908580));
            _cs.Add(2420, EncodedStrings.Table.GetString(908648));
            _cs.Add(2421, EncodedStrings.Table.GetString(908716));
            _cs.Add(2422, EncodedStrings.Table.GetString(908784));
            _cs.Add(2423, EncodedStrings.Table.GetString(908850));
            _cs.Add(2424, EncodedStrings.Table.GetString(908916));
            _cs.Add(2425, EncodedStrings.Table.GetString(908982));
            _cs.Add(2426, EncodedStrings.Table.GetString(909048));
            _cs.Add(2427, EncodedStrings.Table.GetString(909114));
            _cs.Add(2428, EncodedStrings.Table.GetString(909180));
            _cs.Add(2429, EncodedStrings.Table.GetString(909246));
            _cs.Add(2430, EncodedStrings.Table.GetString(909312));
            _cs.Add(2431, EncodedStrings.Table.GetString(909378));
            _cs.Add(2432, EncodedStrings.Table.GetString(909446));
            _cs.Add(2433, EncodedStrings.Table.GetString(909514));
            _cs.Add(2434, EncodedStrings.Table.GetString(909582));
            _cs.Add(2435, EncodedStrings.Table.GetString(909650));
            _cs.Add(2436, EncodedStrings.Table.GetString(909718));
            _cs.Add(2437, EncodedStrings.Table.GetString(909786));
            _cs.Add(2438, EncodedStrings.Table.GetString(909854));
            _cs.Add(2439, EncodedStrings.Table.GetString(909922));
            _cs.Add(2440, EncodedStrings.Table.GetString(909990));
            _cs.Add(2441, EncodedStrings.Table.GetString(910058));
            _cs.Add(2442, EncodedStrings.Table.GetString(910126));
            _cs.Add(2443, EncodedStrings.Table.GetString(910194));
            _cs.Add(2444, EncodedStrings.Table.GetString(910240));
            _cs.Add(2445, EncodedStrings.Table.GetString(910286));
            _cs.Add(2446, EncodedStrings.Table.GetString(910332));
            _cs.Add(2447, EncodedStrings.Table.GetString(910378));
            _cs.Add(2448, EncodedStrings.Table.GetString(910424));
            _cs.Add(2449, EncodedStrings.Table.GetString(910470));
            _cs.Add(2450, EncodedStrings.Table.GetString(910516));
            _cs.Add(2451, EncodedStrings.Table.GetString(910562));
            _cs.Add(2452, EncodedStrings.Table.GetString(910608));
            _cs.Add(2453, EncodedStrings.Table.GetString(910656));
            _cs.Add(2454, EncodedStrings.Table.GetString(910704));
            _cs.Add(2455, EncodedStrings.Table.GetString(910752));
            _cs.Add(2456, EncodedStrings.Table.GetString(910800));
            _cs.Add(2457, EncodedStrings.Table.GetString(910848));
            _cs.Add(2458, EncodedStrings.Table.GetString(910896));
            _cs.Add(2459, EncodedStrings.Table.GetString(910944));
            _cs.Add(2460, EncodedStrings.Table.GetString(910992));
            _cs.Add(2461, EncodedStrings.Table.GetString(911040));
            // 2462 closes the long run of 95 keys. The next key jumps by 61 to 2523, so no key
            // from 2463 to 2522 comes from this method.
            _cs.Add(2462, EncodedStrings.Table.GetString(911088));
            // The last five keys, 2523 to 2527, are added after the gap, and their offsets keep
            // rising from the previous entry's 911088, starting at 911138.
            _cs.Add(2523, EncodedStrings.Table.GetString(911138));
            _cs.Add(2524, EncodedStrings.Table.GetString(911204));
            _cs.Add(2525, EncodedStrings.Table.GetString(911270));
            _cs.Add(2526, EncodedStrings.Table.GetString(911336));
            // 2527 is the final key, and 911404 is the largest offset used by either method. After
            // this call the method returns, having added 100 new entries to _cs.
            _cs.Add(2527, EncodedStrings.Table.GetString(911404));
        }
    }
}
