/*
 * Fills two collections that the caller passes in with integer-keyed entries whose text comes from
 * StringVault.Decoder.GetString, and each block is guarded by a StringVault.Decoder.IsDisabled
 * check. AddCSAreaNames adds 100 entries with the consecutive keys 3724 through 3823 to a
 * DRAROVEL_CSAreaList. AddEsriNames31988 adds 100 entries to a T_esriNamesMap, with keys rising
 * from 31988 to 32117 but with gaps. Both are private static members of the partial __Global
 * class, so only __Global can call them, and they return nothing: their whole effect is what they
 * add to the passed collection. They share no state except the decoder and the GIS_DGNLT_ASSOC_ID
 * constant, and neither needs the other to have run first.
 */
namespace LorlaRel.NDK
{
    using System.Windows;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using System.Data;
    using LorlaRel.NDK.WPF;

    #region Global

    public static partial class __Global
    {
      /// <summary>
      /// AddEsriNames31988 uses this value, 32047, as a key in place of a literal, between keys
      /// 32046 and 32048. Because it is internal, code elsewhere in the assembly may also read it,
      /// so changing the value moves that entry's key and changes what any such reader sees.
      /// </summary>
      internal const int GIS_DGNLT_ASSOC_ID = 32047 ;
      /// <summary>
      /// Only appends to the list the caller supplies and neither creates nor clears it. Calling it
      /// twice on the same list issues every Add twice, and DRAROVEL_CSAreaList.Add decides what
      /// happens to the repeated keys.
      /// </summary>
      private static void AddCSAreaNames(global::LorlaRel.NDK.DRAROVEL_CSAreaList __result)
      {
        // When IsDisabled(16104) returns true, the whole block is skipped and the list stays
        // exactly as the caller passed it, with no entries added and no error. Otherwise all 100
        // Add calls run in ascending key order. The argument 16104 differs from the 16108 that
        // AddEsriNames31988 checks, so the two blocks are switched independently.
        if (!StringVault.Decoder.IsDisabled(16104)) {
          // Each entry pairs a key with the string that GetString returns for an integer id. Keys
          // and ids rise together through the block, for example key 3724 takes id 1442722 and key
          // 3725 takes 1442818. Each string is fetched as its Add call's argument is evaluated, so
          // an enabled run makes 100 decoder calls.
          __result.Add(3724 , StringVault.Decoder.GetString(1442722));
          __result.Add(3725 , StringVault.Decoder.GetString(1442818));
          __result.Add(3726 , StringVault.Decoder.GetString(1442918));
          __result.Add(3727 , StringVault.Decoder.GetString(1442996));
          __result.Add(3728 , StringVault.Decoder.GetString(1443072));
          __result.Add(3729 , StringVault.Decoder.GetString(1443168));
          __result.Add(3730 , StringVault.Decoder.GetString(1443264));
          __result.Add(3731 , StringVault.Decoder.GetString(1443384));
          __result.Add(3732 , StringVault.Decoder.GetString(1443424));
          __result.Add(3733 , StringVault.Decoder.GetString(1443478));
          __result.Add(3734 , StringVault.Decoder.GetString(1443526));
          __result.Add(3735 , StringVault.Decoder.GetString(1443582));
          __result.Add(3736 , StringVault.Decoder.GetString(1443650));
          __result.Add(3737 , StringVault.Decoder.GetString(1443708));
          __result.Add(3738 , StringVault.Decoder.GetString(1443762));
          __result.Add(3739 , StringVault.Decoder.GetString(1443814));
          __result.Add(3740 , StringVault.Decoder.GetString(1443904));
          __result.Add(3741 , StringVault.Decoder.GetString(1443952));
          __result.Add(3742 , StringVault.Decoder.GetString(1444034));
          __result.Add(3743 , StringVault.Decoder.GetString(1444078));
          __result.Add(3744 , StringVault.Decoder.GetString(1444134));
          __result.Add(3745 , StringVault.Decoder.GetString(1444252));
          __result.Add(3746 , StringVault.Decoder.GetString(1444304));
          __result.Add(3747 , StringVault.Decoder.GetString(1444352));
          __result.Add(3748 , StringVault.Decoder.GetString(1444414));
          __result.Add(3749 , StringVault.Decoder.GetString(1444478));
          __result.Add(3750 , StringVault.Decoder.GetString(1444532));
          __result.Add(3751 , StringVault.Decoder.GetString(1444604));
          __result.Add(3752 , StringVault.Decoder.GetString(1444656));
          __result.Add(3753 , StringVault.Decoder.GetString(1444710));
          __result.Add(3754 , StringVault.Decoder.GetString(1444764));
          __result.Add(3755 , StringVault.Decoder.GetString(1444824));
          __result.Add(3756 , StringVault.Decoder.GetString(1444878));
          __result.Add(3757 , StringVault.Decoder.GetString(1444942));
          __result.Add(3758 , StringVault.Decoder.GetString(1444996));
          __result.Add(3759 , StringVault.Decoder.GetString(1445068));
          __result.Add(3760 , StringVault.Decoder.GetString(1445132));
          __result.Add(3761 , StringVault.Decoder.GetString(1445186));
          __result.Add(3762 , StringVault.Decoder.GetString(1445242));
          __result.Add(3763 , StringVault.Decoder.GetString(1445330));
          __result.Add(3764 , StringVault.Decoder.GetString(1445392));
          __result.Add(3765 , StringVault.Decoder.GetString(1445480));
          __result.Add(3766 , StringVault.Decoder.GetString(1445566));
          __result.Add(3767 , StringVault.Decoder.GetString(1445652));
          __result.Add(3768 , StringVault.Decoder.GetString(1445690));
          __result.Add(3769 , StringVault.Decoder.GetString(1445778));
          __result.Add(3770 , StringVault.Decoder.GetString(1445866));
          __result.Add(3771 , StringVault.Decoder.GetString(1445920));
          __result.Add(3772 , StringVault.Decoder.GetString(1446008));
          __result.Add(3773 , StringVault.Decoder.GetString(1446120));
          __result.Add(3774 , StringVault.Decoder.GetString(1446212));
          __result.Add(3775 , StringVault.Decoder.GetString(1446300));
          __result.Add(3776 , StringVault.Decoder.GetString(1446386));
          __result.Add(3777 , StringVault.Decoder.GetString(1446470));
          __result.Add(3778 , StringVault.Decoder.GetString(1446554));
          __result.Add(3779 , StringVault.Decoder.GetString(1446640));
          __result.Add(3780 , StringVault.Decoder.GetString(1446734));
          __result.Add(3781 , StringVault.Decoder.GetString(1446824));
          __result.Add(3782 , StringVault.Decoder.GetString(1446912));
          __result.Add(3783 , StringVault.Decoder.GetString(1447002));
          __result.Add(3784 , StringVault.Decoder.GetString(1447084));
          __result.Add(3785 , StringVault.Decoder.GetString(1447164));
          __result.Add(3786 , StringVault.Decoder.GetString(1447254));
          __result.Add(3787 , StringVault.Decoder.GetString(1447334));
          __result.Add(3788 , StringVault.Decoder.GetString(1447410));
          __result.Add(3789 , StringVault.Decoder.GetString(1447488));
          __result.Add(3790 , StringVault.Decoder.GetString(1447572));
          __result.Add(3791 , StringVault.Decoder.GetString(1447668));
          __result.Add(3792 , StringVault.Decoder.GetString(1447750));
          __result.Add(3793 , StringVault.Decoder.GetString(1447830));
          __result.Add(3794 , StringVault.Decoder.GetString(1447910));
          __result.Add(3795 , StringVault.Decoder.GetString(1448002));
          __result.Add(3796 , StringVault.Decoder.GetString(1448092));
          __result.Add(3797 , StringVault.Decoder.GetString(1448194));
          __result.Add(3798 , StringVault.Decoder.GetString(1448290));
          __result.Add(3799 , StringVault.Decoder.GetString(1448382));
          __result.Add(3800 , StringVault.Decoder.GetString(1448470));
          __result.Add(3801 , StringVault.Decoder.GetString(1448574));
          __result.Add(3802 , StringVault.Decoder.GetString(1448656));
          __result.Add(3803 , StringVault.Decoder.GetString(1448740));
          __result.Add(3804 , StringVault.Decoder.GetString(1448826));
          __result.Add(3805 , StringVault.Decoder.GetString(1448916));
          __result.Add(3806 , StringVault.Decoder.GetString(1448980));
          __result.Add(3807 , StringVault.Decoder.GetString(1449078));
          __result.Add(3808 , StringVault.Decoder.GetString(1449096));
          __result.Add(3809 , StringVault.Decoder.GetString(1449160));
          __result.Add(3810 , StringVault.Decoder.GetString(1449184));
          __result.Add(3811 , StringVault.Decoder.GetString(1449298));
          __result.Add(3812 , StringVault.Decoder.GetString(1449342));
          __result.Add(3813 , StringVault.Decoder.GetString(1449432));
          __result.Add(3814 , StringVault.Decoder.GetString(1449528));
          __result.Add(3815 , StringVault.Decoder.GetString(1449644));
          __result.Add(3816 , StringVault.Decoder.GetString(1449738));
          __result.Add(3817 , StringVault.Decoder.GetString(1449816));
          __result.Add(3818 , StringVault.Decoder.GetString(1449922));
          __result.Add(3819 , StringVault.Decoder.GetString(1450006));
          __result.Add(3820 , StringVault.Decoder.GetString(1450092));
          __result.Add(3821 , StringVault.Decoder.GetString(1450158));
          __result.Add(3822 , StringVault.Decoder.GetString(1450176));
          // Key 3823 ends an unbroken run: 3823 − 3724 + 1 = 100 keys, which matches the 100 Add
          // calls, so this block skips no key in the range and repeats none.
          __result.Add(3823 , StringVault.Decoder.GetString(1450214));
        }
      }

      /// <summary>
      /// Like AddCSAreaNames, it only appends to the T_esriNamesMap the caller passes and returns
      /// nothing. Unlike it, the keys are not contiguous, so a lookup for a key inside the range,
      /// such as 32004, finds no entry from this method.
      /// </summary>
      private static void AddEsriNames31988(global::LorlaRel.NDK.T_esriNamesMap __result)
      {
        // IsDisabled(16108) gates the whole block: when it returns true, none of the 100 entries
        // is added and the map is left unchanged.
        if (!StringVault.Decoder.IsDisabled(16108)) {
          // Keys 31988 through 32003 are consecutive, and their string ids rise in equal steps of
          // 42 up to 1450798. After that the steps vary, so an id cannot be worked out from its
          // key.
          __result.Add(31988 , StringVault.Decoder.GetString(1450252));
          __result.Add(31989 , StringVault.Decoder.GetString(1450294));
          __result.Add(31990 , StringVault.Decoder.GetString(1450336));
          __result.Add(31991 , StringVault.Decoder.GetString(1450378));
          __result.Add(31992 , StringVault.Decoder.GetString(1450420));
          __result.Add(31993 , StringVault.Decoder.GetString(1450462));
          __result.Add(31994 , StringVault.Decoder.GetString(1450504));
          __result.Add(31995 , StringVault.Decoder.GetString(1450546));
          __result.Add(31996 , StringVault.Decoder.GetString(1450588));
          __result.Add(31997 , StringVault.Decoder.GetString(1450630));
          __result.Add(31998 , StringVault.Decoder.GetString(1450672));
          __result.Add(31999 , StringVault.Decoder.GetString(1450714));
          __result.Add(32000 , StringVault.Decoder.GetString(1450756));
          __result.Add(32001 , StringVault.Decoder.GetString(1450798));
          __result.Add(32002 , StringVault.Decoder.GetString(1450888));
          __result.Add(32003 , StringVault.Decoder.GetString(1450982));
          // The first gap: 32004 is skipped between 32003 and 32005, but the string ids go on
          // rising from 1450982 to 1451072 with no matching break.
          __result.Add(32005 , StringVault.Decoder.GetString(1451072));
          __result.Add(32006 , StringVault.Decoder.GetString(1451164));
          __result.Add(32007 , StringVault.Decoder.GetString(1451256));
          __result.Add(32008 , StringVault.Decoder.GetString(1451342));
          __result.Add(32009 , StringVault.Decoder.GetString(1451434));
          __result.Add(32010 , StringVault.Decoder.GetString(1451520));
          __result.Add(32011 , StringVault.Decoder.GetString(1451610));
          __result.Add(32012 , StringVault.Decoder.GetString(1451694));
          __result.Add(32013 , StringVault.Decoder.GetString(1451788));
          __result.Add(32014 , StringVault.Decoder.GetString(1451888));
          __result.Add(32015 , StringVault.Decoder.GetString(1451982));
          __result.Add(32016 , StringVault.Decoder.GetString(1452072));
          __result.Add(32017 , StringVault.Decoder.GetString(1452168));
          __result.Add(32018 , StringVault.Decoder.GetString(1452258));
          __result.Add(32019 , StringVault.Decoder.GetString(1452362));
          __result.Add(32020 , StringVault.Decoder.GetString(1452454));
          __result.Add(32021 , StringVault.Decoder.GetString(1452554));
          __result.Add(32022 , StringVault.Decoder.GetString(1452654));
          __result.Add(32023 , StringVault.Decoder.GetString(1452738));
          __result.Add(32024 , StringVault.Decoder.GetString(1452822));
          __result.Add(32025 , StringVault.Decoder.GetString(1452914));
          __result.Add(32026 , StringVault.Decoder.GetString(1453006));
          __result.Add(32027 , StringVault.Decoder.GetString(1453094));
          __result.Add(32028 , StringVault.Decoder.GetString(1453182));
          __result.Add(32029 , StringVault.Decoder.GetString(1453282));
          __result.Add(32030 , StringVault.Decoder.GetString(1453382));
          __result.Add(32031 , StringVault.Decoder.GetString(1453470));
          // 32032 is absent between 32031 and 32033, the second single-key gap in the run.
          __result.Add(32033 , StringVault.Decoder.GetString(1453574));
          __result.Add(32034 , StringVault.Decoder.GetString(1453678));
          __result.Add(32035 , StringVault.Decoder.GetString(1453778));
          __result.Add(32036 , StringVault.Decoder.GetString(1453878));
          __result.Add(32037 , StringVault.Decoder.GetString(1453960));
          __result.Add(32038 , StringVault.Decoder.GetString(1454046));
          __result.Add(32039 , StringVault.Decoder.GetString(1454148));
          __result.Add(32040 , StringVault.Decoder.GetString(1454238));
          __result.Add(32041 , StringVault.Decoder.GetString(1454340));
          __result.Add(32042 , StringVault.Decoder.GetString(1454426));
          __result.Add(32043 , StringVault.Decoder.GetString(1454510));
          __result.Add(32044 , StringVault.Decoder.GetString(1454598));
          __result.Add(32045 , StringVault.Decoder.GetString(1454682));
          __result.Add(32046 , StringVault.Decoder.GetString(1454760));
          // The constant keeps this entry at key 32047, in ascending position between 32046 and
          // 32048. Replacing it with a different value would put this Add out of the sorted
          // sequence.
          __result.Add(GIS_DGNLT_ASSOC_ID , StringVault.Decoder.GetString(1454852));
          __result.Add(32048 , StringVault.Decoder.GetString(1454944));
          __result.Add(32049 , StringVault.Decoder.GetString(1455040));
          __result.Add(32050 , StringVault.Decoder.GetString(1455136));
          __result.Add(32051 , StringVault.Decoder.GetString(1455238));
          __result.Add(32052 , StringVault.Decoder.GetString(1455340));
          __result.Add(32053 , StringVault.Decoder.GetString(1455434));
          __result.Add(32054 , StringVault.Decoder.GetString(1455532));
          __result.Add(32055 , StringVault.Decoder.GetString(1455626));
          __result.Add(32056 , StringVault.Decoder.GetString(1455714));
          __result.Add(32057 , StringVault.Decoder.GetString(1455818));
          __result.Add(32058 , StringVault.Decoder.GetString(1455922));
          // 32059 and 32060 are skipped here, and two lines later 32063 is skipped as well, so
          // keys from 32058 onward are sparse.
          __result.Add(32061 , StringVault.Decoder.GetString(1456010));
          __result.Add(32062 , StringVault.Decoder.GetString(1456062));
          __result.Add(32064 , StringVault.Decoder.GetString(1456110));
          __result.Add(32065 , StringVault.Decoder.GetString(1456156));
          __result.Add(32066 , StringVault.Decoder.GetString(1456202));
          __result.Add(32067 , StringVault.Decoder.GetString(1456248));
          // The keys jump from 32067 to 32074, which leaves out the six keys 32068 to 32073.
          __result.Add(32074 , StringVault.Decoder.GetString(1456294));
          __result.Add(32075 , StringVault.Decoder.GetString(1456340));
          __result.Add(32076 , StringVault.Decoder.GetString(1456386));
          __result.Add(32077 , StringVault.Decoder.GetString(1456432));
          // 32078 to 32080 are absent. Keys 32081 through 32086 follow as a consecutive group
          // whose ids step evenly by 32.
          __result.Add(32081 , StringVault.Decoder.GetString(1456478));
          __result.Add(32082 , StringVault.Decoder.GetString(1456510));
          __result.Add(32083 , StringVault.Decoder.GetString(1456542));
          __result.Add(32084 , StringVault.Decoder.GetString(1456574));
          __result.Add(32085 , StringVault.Decoder.GetString(1456606));
          __result.Add(32086 , StringVault.Decoder.GetString(1456638));
          // The largest gap: the eleven keys 32087 to 32097 have no entry.
          __result.Add(32098 , StringVault.Decoder.GetString(1456670));
          __result.Add(32099 , StringVault.Decoder.GetString(1456720));
          __result.Add(32100 , StringVault.Decoder.GetString(1456820));
          // 32101 to 32103 are skipped before this key, and 32105 and 32106 are skipped right
          // after it.
          __result.Add(32104 , StringVault.Decoder.GetString(1456898));
          __result.Add(32107 , StringVault.Decoder.GetString(1456978));
          __result.Add(32108 , StringVault.Decoder.GetString(1457064));
          __result.Add(32109 , StringVault.Decoder.GetString(1457156));
          __result.Add(32110 , StringVault.Decoder.GetString(1457242));
          __result.Add(32111 , StringVault.Decoder.GetString(1457332));
          __result.Add(32112 , StringVault.Decoder.GetString(1457416));
          __result.Add(32113 , StringVault.Decoder.GetString(1457510));
          __result.Add(32114 , StringVault.Decoder.GetString(1457610));
          __result.Add(32115 , StringVault.Decoder.GetString(1457704));
          __result.Add(32116 , StringVault.Decoder.GetString(1457794));
          // The last key, 32117. The range 31988 to 32117 spans 130 keys, of which 100 are added,
          // so 30 keys in the range have no entry from this method: 1 + 1 + 2 + 1 + 6 + 3 + 11 + 3
          // + 2 across the gaps noted above.
          __result.Add(32117 , StringVault.Decoder.GetString(1457890));
        }
      }
    }
    #endregion Global

}
