/*
 * Two private helpers of the static partial class __Global fill collections handed in by the
 * caller with integer keys, each paired with a string fetched from StringStore.Table. Each method
 * first asks StringStore.Table.IsSkipped about its own gate number. When that returns true, the
 * method returns without touching the collection; otherwise it makes exactly one hundred Add calls
 * in ascending key order. No state is kept here: the caller owns the collections, and each string
 * is looked up through Get when the method runs, not when the class loads. Because __Global is
 * partial, code in other parts of the class can call these private methods.
 */
using System.Runtime;
using System.Resources;
using System.Security;
using System.Windows.Controls;
using System.Windows.Interop;

namespace LorlaRel.NDK {
    /// <summary>
    /// Static context.
    /// </summary>
    public static partial class __Global {

      /// <summary>
      /// Fills the area list passed in with one hundred key/string pairs: keys 3600 through 3669
      /// (seventy entries), then 3694 through 3723 (thirty entries). Each key is paired with the
      /// string StringStore.Table.Get returns for its id. The method adds to the caller's list and
      /// neither creates nor clears it, so calling it twice on the same list issues every Add a
      /// second time; the outcome of that depends on the list's own Add.
      /// </summary>
      private static void AddAreaNames( DRAROVEL_CSAreaList _cs ) {
        // The gate number 16092 is used only by this method. When IsSkipped reports it, the empty
        // branch runs and the list is left exactly as it was received, with not a single Get call
        // made.
        if( StringStore.Table.IsSkipped(16092) ){}
        else{
        // Each key gets its own string id, and the ids rise along with the keys; for example, key
        // 3605 receives whatever Get(1425836) returns. Whatever Get yields, including null or an
        // empty string, goes to Add unchanged, since nothing here checks it.
        _cs.Add( 3600, StringStore.Table.Get(1425396) );
        _cs.Add( 3601, StringStore.Table.Get(1425484) );
        _cs.Add( 3602, StringStore.Table.Get(1425572) );
        _cs.Add( 3603, StringStore.Table.Get(1425660) );
        _cs.Add( 3604, StringStore.Table.Get(1425748) );
        _cs.Add( 3605, StringStore.Table.Get(1425836) );
        _cs.Add( 3606, StringStore.Table.Get(1425908) );
        _cs.Add( 3607, StringStore.Table.Get(1425980) );
        _cs.Add( 3608, StringStore.Table.Get(1426048) );
        _cs.Add( 3609, StringStore.Table.Get(1426102) );
        _cs.Add( 3610, StringStore.Table.Get(1426188) );
        _cs.Add( 3611, StringStore.Table.Get(1426278) );
        _cs.Add( 3612, StringStore.Table.Get(1426368) );
        _cs.Add( 3613, StringStore.Table.Get(1426454) );
        _cs.Add( 3614, StringStore.Table.Get(1426506) );
        _cs.Add( 3615, StringStore.Table.Get(1426598) );
        _cs.Add( 3616, StringStore.Table.Get(1426646) );
        _cs.Add( 3617, StringStore.Table.Get(1426694) );
        _cs.Add( 3618, StringStore.Table.Get(1426794) );
        _cs.Add( 3619, StringStore.Table.Get(1426894) );
        _cs.Add( 3620, StringStore.Table.Get(1426948) );
        _cs.Add( 3621, StringStore.Table.Get(1427048) );
        _cs.Add( 3622, StringStore.Table.Get(1427148) );
        _cs.Add( 3623, StringStore.Table.Get(1427248) );
        _cs.Add( 3624, StringStore.Table.Get(1427348) );
        _cs.Add( 3625, StringStore.Table.Get(1427448) );
        _cs.Add( 3626, StringStore.Table.Get(1427480) );
        _cs.Add( 3627, StringStore.Table.Get(1427580) );
        _cs.Add( 3628, StringStore.Table.Get(1427680) );
        _cs.Add( 3629, StringStore.Table.Get(1427780) );
        _cs.Add( 3630, StringStore.Table.Get(1427858) );
        _cs.Add( 3631, StringStore.Table.Get(1427936) );
        _cs.Add( 3632, StringStore.Table.Get(1428016) );
        _cs.Add( 3633, StringStore.Table.Get(1428114) );
        _cs.Add( 3634, StringStore.Table.Get(1428160) );
        _cs.Add( 3635, StringStore.Table.Get(1428274) );
        _cs.Add( 3636, StringStore.Table.Get(1428320) );
        _cs.Add( 3637, StringStore.Table.Get(1428384) );
        _cs.Add( 3638, StringStore.Table.Get(1428450) );
        _cs.Add( 3639, StringStore.Table.Get(1428586) );
        _cs.Add( 3640, StringStore.Table.Get(1428648) );
        _cs.Add( 3641, StringStore.Table.Get(1428712) );
        _cs.Add( 3642, StringStore.Table.Get(1428776) );
        _cs.Add( 3643, StringStore.Table.Get(1428840) );
        _cs.Add( 3644, StringStore.Table.Get(1428900) );
        _cs.Add( 3645, StringStore.Table.Get(1428994) );
        _cs.Add( 3646, StringStore.Table.Get(1429082) );
        _cs.Add( 3647, StringStore.Table.Get(1429170) );
        _cs.Add( 3648, StringStore.Table.Get(1429232) );
        _cs.Add( 3649, StringStore.Table.Get(1429294) );
        _cs.Add( 3650, StringStore.Table.Get(1429358) );
        _cs.Add( 3651, StringStore.Table.Get(1429424) );
        _cs.Add( 3652, StringStore.Table.Get(1429490) );
        _cs.Add( 3653, StringStore.Table.Get(1429544) );
        _cs.Add( 3654, StringStore.Table.Get(1429610) );
        _cs.Add( 3655, StringStore.Table.Get(1429676) );
        _cs.Add( 3656, StringStore.Table.Get(1429742) );
        _cs.Add( 3657, StringStore.Table.Get(1429808) );
        _cs.Add( 3658, StringStore.Table.Get(1429874) );
        _cs.Add( 3659, StringStore.Table.Get(1429940) );
        _cs.Add( 3660, StringStore.Table.Get(1430034) );
        _cs.Add( 3661, StringStore.Table.Get(1430100) );
        _cs.Add( 3662, StringStore.Table.Get(1430166) );
        _cs.Add( 3663, StringStore.Table.Get(1430232) );
        _cs.Add( 3664, StringStore.Table.Get(1430298) );
        _cs.Add( 3665, StringStore.Table.Get(1430376) );
        _cs.Add( 3666, StringStore.Table.Get(1430442) );
        _cs.Add( 3667, StringStore.Table.Get(1430504) );
        _cs.Add( 3668, StringStore.Table.Get(1430570) );
        _cs.Add( 3669, StringStore.Table.Get(1430636) );
        // Keys jump here from 3669 to 3694, so this method never adds 3670 through 3693. A lookup
        // of one of those keys finds nothing that came from this method.
        _cs.Add( 3694, StringStore.Table.Get(1430702) );
        _cs.Add( 3695, StringStore.Table.Get(1430784) );
        _cs.Add( 3696, StringStore.Table.Get(1430884) );
        _cs.Add( 3697, StringStore.Table.Get(1430944) );
        _cs.Add( 3698, StringStore.Table.Get(1431002) );
        _cs.Add( 3699, StringStore.Table.Get(1431088) );
        _cs.Add( 3700, StringStore.Table.Get(1431200) );
        _cs.Add( 3701, StringStore.Table.Get(1431258) );
        _cs.Add( 3702, StringStore.Table.Get(1431356) );
        _cs.Add( 3703, StringStore.Table.Get(1431378) );
        _cs.Add( 3704, StringStore.Table.Get(1431454) );
        _cs.Add( 3705, StringStore.Table.Get(1431550) );
        _cs.Add( 3706, StringStore.Table.Get(1431628) );
        _cs.Add( 3707, StringStore.Table.Get(1431724) );
        _cs.Add( 3708, StringStore.Table.Get(1431804) );
        _cs.Add( 3709, StringStore.Table.Get(1431908) );
        _cs.Add( 3710, StringStore.Table.Get(1432004) );
        _cs.Add( 3711, StringStore.Table.Get(1432104) );
        _cs.Add( 3712, StringStore.Table.Get(1432202) );
        _cs.Add( 3713, StringStore.Table.Get(1432300) );
        _cs.Add( 3714, StringStore.Table.Get(1432376) );
        _cs.Add( 3715, StringStore.Table.Get(1432468) );
        _cs.Add( 3716, StringStore.Table.Get(1432566) );
        _cs.Add( 3717, StringStore.Table.Get(1432644) );
        _cs.Add( 3718, StringStore.Table.Get(1432740) );
        _cs.Add( 3719, StringStore.Table.Get(1432834) );
        _cs.Add( 3720, StringStore.Table.Get(1432930) );
        _cs.Add( 3721, StringStore.Table.Get(1433048) );
        _cs.Add( 3722, StringStore.Table.Get(1433160) );
        // This call adds the hundredth entry. The closing brace of the else block sits on this
        // same line, so a new entry has to go before that brace to stay inside the gate.
        _cs.Add( 3723, StringStore.Table.Get(1433254) );}        
      }

      /// <summary>
      /// Works like the area method, but fills a different map type and has its own gate number,
      /// 16096. Either method can therefore be skipped while the other still fills its collection.
      /// It adds one hundred pairs with keys from 29849 to 31987, in ascending order but with wide
      /// gaps between runs of consecutive keys.
      /// </summary>
      private static void AddEsriNames( T_esriNamesMap _cs ) {
        // When this gate is reported as skipped, the map receives nothing from this method and Get
        // is never called for any of its ids.
        if( StringStore.Table.IsSkipped(16096) ){}
        else{
        // Keys here are not contiguous. For example, 29850 is followed directly by 29871, so the
        // twenty keys between them are never added.
        _cs.Add( 29849, StringStore.Table.Get(1433348) );
        _cs.Add( 29850, StringStore.Table.Get(1433404) );
        _cs.Add( 29871, StringStore.Table.Get(1433460) );
        _cs.Add( 29872, StringStore.Table.Get(1433526) );
        _cs.Add( 29873, StringStore.Table.Get(1433588) );
        _cs.Add( 29900, StringStore.Table.Get(1433654) );
        // Keys 30161 through 30179 form a run of nineteen consecutive entries. Before this run,
        // the list jumps from 29900 past 261 missing keys.
        _cs.Add( 30161, StringStore.Table.Get(1433688) );
        _cs.Add( 30162, StringStore.Table.Get(1433716) );
        _cs.Add( 30163, StringStore.Table.Get(1433744) );
        _cs.Add( 30164, StringStore.Table.Get(1433772) );
        _cs.Add( 30165, StringStore.Table.Get(1433800) );
        _cs.Add( 30166, StringStore.Table.Get(1433828) );
        _cs.Add( 30167, StringStore.Table.Get(1433856) );
        _cs.Add( 30168, StringStore.Table.Get(1433884) );
        _cs.Add( 30169, StringStore.Table.Get(1433912) );
        _cs.Add( 30170, StringStore.Table.Get(1433940) );
        _cs.Add( 30171, StringStore.Table.Get(1433970) );
        _cs.Add( 30172, StringStore.Table.Get(1434000) );
        _cs.Add( 30173, StringStore.Table.Get(1434030) );
        _cs.Add( 30174, StringStore.Table.Get(1434060) );
        _cs.Add( 30175, StringStore.Table.Get(1434090) );
        _cs.Add( 30176, StringStore.Table.Get(1434120) );
        _cs.Add( 30177, StringStore.Table.Get(1434150) );
        _cs.Add( 30178, StringStore.Table.Get(1434180) );
        _cs.Add( 30179, StringStore.Table.Get(1434210) );
        _cs.Add( 30339, StringStore.Table.Get(1434240) );
        _cs.Add( 30340, StringStore.Table.Get(1434284) );
        _cs.Add( 30491, StringStore.Table.Get(1434328) );
        _cs.Add( 30492, StringStore.Table.Get(1434374) );
        _cs.Add( 30493, StringStore.Table.Get(1434418) );
        _cs.Add( 30494, StringStore.Table.Get(1434488) );
        // The keys jump from 30494 to 30729 here; 30729 through 30732 form a short run of four.
        _cs.Add( 30729, StringStore.Table.Get(1434556) );
        _cs.Add( 30730, StringStore.Table.Get(1434618) );
        _cs.Add( 30731, StringStore.Table.Get(1434680) );
        _cs.Add( 30732, StringStore.Table.Get(1434742) );
        _cs.Add( 30791, StringStore.Table.Get(1434804) );
        _cs.Add( 30792, StringStore.Table.Get(1434878) );
        _cs.Add( 30800, StringStore.Table.Get(1434950) );
        _cs.Add( 31028, StringStore.Table.Get(1434996) );
        _cs.Add( 31121, StringStore.Table.Get(1435044) );
        _cs.Add( 31251, StringStore.Table.Get(1435100) );
        _cs.Add( 31252, StringStore.Table.Get(1435154) );
        _cs.Add( 31253, StringStore.Table.Get(1435214) );
        _cs.Add( 31265, StringStore.Table.Get(1435268) );
        _cs.Add( 31266, StringStore.Table.Get(1435322) );
        _cs.Add( 31267, StringStore.Table.Get(1435376) );
        _cs.Add( 31268, StringStore.Table.Get(1435430) );
        _cs.Add( 31275, StringStore.Table.Get(1435484) );
        _cs.Add( 31276, StringStore.Table.Get(1435514) );
        _cs.Add( 31277, StringStore.Table.Get(1435544) );
        _cs.Add( 31278, StringStore.Table.Get(1435574) );
        _cs.Add( 31279, StringStore.Table.Get(1435604) );
        // Key 31280 is absent: the run 31275 through 31279 stops, and the next run starts at
        // 31281. Entries must be added one key at a time, so a key that is not listed is never
        // inserted.
        _cs.Add( 31281, StringStore.Table.Get(1435634) );
        _cs.Add( 31282, StringStore.Table.Get(1435672) );
        _cs.Add( 31283, StringStore.Table.Get(1435716) );
        _cs.Add( 31284, StringStore.Table.Get(1435754) );
        _cs.Add( 31285, StringStore.Table.Get(1435772) );
        _cs.Add( 31286, StringStore.Table.Get(1435790) );
        _cs.Add( 31291, StringStore.Table.Get(1435808) );
        _cs.Add( 31292, StringStore.Table.Get(1435846) );
        _cs.Add( 31293, StringStore.Table.Get(1435890) );
        _cs.Add( 31370, StringStore.Table.Get(1435928) );
        _cs.Add( 31461, StringStore.Table.Get(1435968) );
        _cs.Add( 31462, StringStore.Table.Get(1436024) );
        _cs.Add( 31463, StringStore.Table.Get(1436080) );
        _cs.Add( 31464, StringStore.Table.Get(1436136) );
        _cs.Add( 31465, StringStore.Table.Get(1436192) );
        _cs.Add( 31466, StringStore.Table.Get(1436248) );
        _cs.Add( 31467, StringStore.Table.Get(1436304) );
        _cs.Add( 31468, StringStore.Table.Get(1436360) );
        _cs.Add( 31469, StringStore.Table.Get(1436416) );
        _cs.Add( 31528, StringStore.Table.Get(1436472) );
        _cs.Add( 31529, StringStore.Table.Get(1436526) );
        // 31600 and 31700 each stand alone, with no neighbouring keys added on either side.
        _cs.Add( 31600, StringStore.Table.Get(1436580) );
        _cs.Add( 31700, StringStore.Table.Get(1436602) );
        _cs.Add( 31838, StringStore.Table.Get(1436624) );
        _cs.Add( 31839, StringStore.Table.Get(1436660) );
        // Keys 31965 through 31987 are the longest consecutive run in this map, twenty-three
        // entries, and they close the list.
        _cs.Add( 31965, StringStore.Table.Get(1436696) );
        _cs.Add( 31966, StringStore.Table.Get(1436748) );
        _cs.Add( 31967, StringStore.Table.Get(1436800) );
        _cs.Add( 31968, StringStore.Table.Get(1436852) );
        _cs.Add( 31969, StringStore.Table.Get(1436904) );
        _cs.Add( 31970, StringStore.Table.Get(1436956) );
        _cs.Add( 31971, StringStore.Table.Get(1437008) );
        _cs.Add( 31972, StringStore.Table.Get(1437060) );
        _cs.Add( 31973, StringStore.Table.Get(1437112) );
        _cs.Add( 31974, StringStore.Table.Get(1437164) );
        _cs.Add( 31975, StringStore.Table.Get(1437216) );
        _cs.Add( 31976, StringStore.Table.Get(1437268) );
        _cs.Add( 31977, StringStore.Table.Get(1437320) );
        _cs.Add( 31978, StringStore.Table.Get(1437372) );
        _cs.Add( 31979, StringStore.Table.Get(1437424) );
        _cs.Add( 31980, StringStore.Table.Get(1437476) );
        _cs.Add( 31981, StringStore.Table.Get(1437528) );
        _cs.Add( 31982, StringStore.Table.Get(1437580) );
        _cs.Add( 31983, StringStore.Table.Get(1437632) );
        _cs.Add( 31984, StringStore.Table.Get(1437684) );
        _cs.Add( 31985, StringStore.Table.Get(1437736) );
        _cs.Add( 31986, StringStore.Table.Get(1437788) );
        // This is the last and largest key. No try or catch surrounds these calls, so if Get or
        // Add throws partway through, the entries added before the failing call stay in the map
        // and the later ones are never added.
        _cs.Add( 31987, StringStore.Table.Get(1437830) );
        }
      }
    }
}
