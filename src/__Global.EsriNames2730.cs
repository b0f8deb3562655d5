/*
 * Fills a caller-supplied int-to-string map with 100 entries keyed 2730 through 2829, unless the
 * string resource table reports 15824 as suppressed. The first 89 values (keys 2730 to 2818) are
 * literal names written here, and the last 11 (keys 2819 to 2829) are read from
 * StringResources.Table when the method runs. Dictionary.Add throws ArgumentException on a key
 * already present, so the map must hold none of these keys beforehand. If the map already held
 * 2800, for example, keys 2730 to 2799 would be added before the throw, leaving the map partly
 * filled.
 */
namespace LorlaRel.NDK
{
  using System ;
  using System.Text ;

  using System.Runtime.CompilerServices ;
  using System.Windows ;
  using System.Windows.Controls ;

  using System.Windows.Forms ;
  using System.Windows.Forms.Integration ;


  /// <summary>
  ///   Globally used utilities.
  /// </summary>
  public static partial class __Global
  {
    #region NAMESPACE
     /// <summary>
     ///   Register NAMESPACE.
     /// </summary>
     private static void AddEsriNames2730(
       T_esriNamesMap _cs
      )
     {
       // When the table reports 15824 as suppressed, the method returns before any Add and leaves
       // the map untouched; otherwise it goes on to add every entry below.
       if ( StringResources.Table.IsSuppressed( 15824 ) ) return ;
    // Keys run consecutively from 2730 with no gaps. Each name without the esri prefix (Logging,
    // CacheMode, RuntimeType, ArcSDELicense, System, Version) is followed by the esri-prefixed
    // names listed after it.
    _cs.Add( 2730, "Logging" ) ;
	_cs.Add( 2731, "esriFileLogging" ) ;
	_cs.Add( 2732, "esriLogNone" ) ;
	_cs.Add( 2733, "esriLogErrorsOnly" ) ;
	_cs.Add( 2734, "esriLogErrorsAndWarnings" ) ;
	_cs.Add( 2735, "esriLogInfoErrorsWarnings" ) ;
	_cs.Add( 2736, "esriLogDebugInfoAll" ) ;
	_cs.Add( 2737, "CacheMode" ) ;
	_cs.Add( 2738, "esriClassCacheByName" ) ;
	_cs.Add( 2739, "RuntimeType" ) ;
	_cs.Add( 2740, "esriRequestHandlerLibrary" ) ;
	_cs.Add( 2741, "esriRequestHandlerApplication" ) ;
	_cs.Add( 2742, "esriRequestHandlerSeparateProcess" ) ;
	_cs.Add( 2743, "ArcSDELicense" ) ;
	_cs.Add( 2744, "esriLicensedArcView" ) ;
	_cs.Add( 2745, "esriLicensedArcEditor" ) ;
	_cs.Add( 2746, "esriLicensedArcInfo" ) ;
	_cs.Add( 2747, "System" ) ;
	_cs.Add( 2748, "esriReleaseINTERNAL" ) ;
	_cs.Add( 2749, "esriReleaseINTERNALBETA" ) ;
	_cs.Add( 2750, "esriReleaseINTERNALALPHA" ) ;
	_cs.Add( 2751, "esriReleaseBETA" ) ;
	_cs.Add( 2752, "esriReleasePROPRIETARY" ) ;
	_cs.Add( 2753, "esriReleaseGENERIC" ) ;
	_cs.Add( 2754, "esriReleaseULTIMATE" ) ;
	_cs.Add( 2755, "Version" ) ;
	// Entries after Version are not ordered by the digits in their names, so a reader must go by
	// key, not by position. For example, 2756 holds esriVersion100 while 2758 holds esriVersion90.
	_cs.Add( 2756, "esriVersion100" ) ;
	_cs.Add( 2757, "esriVersion100SP1" ) ;
	_cs.Add( 2758, "esriVersion90" ) ;
	_cs.Add( 2759, "esriVersion90SP1" ) ;
	_cs.Add( 2760, "esriVersion90SP2" ) ;
	_cs.Add( 2761, "esriVersion90SP3" ) ;
	_cs.Add( 2762, "esriVersion90SP4" ) ;
	_cs.Add( 2763, "esriVersion91" ) ;
	_cs.Add( 2764, "esriVersion91SP1" ) ;
	_cs.Add( 2765, "esriVersion91SP2" ) ;
	_cs.Add( 2766, "esriVersion91SP3" ) ;
	_cs.Add( 2767, "esriVersion91SP4" ) ;
	_cs.Add( 2768, "esriVersion91SP5" ) ;
	_cs.Add( 2769, "esriVersion92" ) ;
	_cs.Add( 2770, "esriVersion92SP1" ) ;
	_cs.Add( 2771, "esriVersion92SP2" ) ;
	_cs.Add( 2772, "esriVersion92SP3" ) ;
	_cs.Add( 2773, "esriVersion92SP4" ) ;
	_cs.Add( 2774, "esriVersion920SP5" ) ;
	_cs.Add( 2775, "esriVersion93" ) ;
	_cs.Add( 2776, "esriVersion93SP1" ) ;
	_cs.Add( 2777, "esriVersion93SP2" ) ;
	_cs.Add( 2778, "esriVersion931SP1" ) ;
	_cs.Add( 2779, "esriVersion931SP2" ) ;
	_cs.Add( 2780, "esriVersion931SP3" ) ;
	_cs.Add( 2781, "esriVersion931SP4" ) ;
	_cs.Add( 2782, "esriVersion932" ) ;
	_cs.Add( 2783, "esriVersion932SP1" ) ;
	_cs.Add( 2784, "esriVersion941" ) ;
	_cs.Add( 2785, "esriVersion941SP1" ) ;
	_cs.Add( 2786, "esriVersion941SP2" ) ;
	_cs.Add( 2787, "esriVersion941SP3" ) ;
	_cs.Add( 2788, "esriVersion942" ) ;
	_cs.Add( 2789, "esriVersion942SP1" ) ;
	_cs.Add( 2790, "esriVersion942SP1" ) ;
	_cs.Add( 2791, "esriVersion100SP2" ) ;
	_cs.Add( 2792, "esriVersion106" ) ;
	_cs.Add( 2793, "esriVersion106SP1" ) ;
	_cs.Add( 2794, "esriVersion106SP2" ) ;
	_cs.Add( 2795, "esriVersion103" ) ;
	_cs.Add( 2796, "esriVersion103SP1" ) ;
	_cs.Add( 2797, "esriVersion103SP2" ) ;
	_cs.Add( 2798, "esriVersion101" ) ;
	_cs.Add( 2799, "esriVersion101SP1" ) ;
	_cs.Add( 2800, "esriVersion101SP2" ) ;
	_cs.Add( 2801, "esriVersion102" ) ;
	_cs.Add( 2802, "esriVersion102SP1" ) ;
	_cs.Add( 2803, "esriVersion102SP2" ) ;
	_cs.Add( 2804, "esriVersion1061" ) ;
	_cs.Add( 2805, "esriVersion1061P3" ) ;
	_cs.Add( 2806, "esriVersion1062" ) ;
	_cs.Add( 2807, "esriVersion1062P2" ) ;
	_cs.Add( 2808, "esriVersion100SP3" ) ;
	_cs.Add( 2809, "esriVersion100SP4" ) ;
	_cs.Add( 2810, "esriVersion106SP3" ) ;
	_cs.Add( 2811, "esriVersion106SP4" ) ;
	_cs.Add( 2812, "esriVersion107" ) ;
	_cs.Add( 2813, "esriVersion107SP1" ) ;
	_cs.Add( 2814, "esriVersion108" ) ;
	_cs.Add( 2815, "esriVersion108SP1" ) ;
	_cs.Add( 2816, "esriVersion108SP2" ) ;
	_cs.Add( 2817, "esriVersion109" ) ;
	_cs.Add( 2818, "esriVersion109SP1" ) ;
	// From here to 2829, each value is fetched from StringResources.Table when the method runs, so
	// these eleven entries depend on that table rather than on text in this file. If a lookup
	// throws, the method stops with keys 2730 to 2818 already in the map.
	_cs.Add( 2819, StringResources.Table.GetString( 1021354 ) ) ;
	_cs.Add( 2820, StringResources.Table.GetString( 1021444 ) ) ;
	_cs.Add( 2821, StringResources.Table.GetString( 1021540 ) ) ;
	_cs.Add( 2822, StringResources.Table.GetString( 1021642 ) ) ;
	_cs.Add( 2823, StringResources.Table.GetString( 1021738 ) ) ;
	_cs.Add( 2824, StringResources.Table.GetString( 1021838 ) ) ;
	_cs.Add( 2825, StringResources.Table.GetString( 1021932 ) ) ;
	_cs.Add( 2826, StringResources.Table.GetString( 1022036 ) ) ;
	_cs.Add( 2827, StringResources.Table.GetString( 1022146 ) ) ;
	_cs.Add( 2828, StringResources.Table.GetString( 1022250 ) ) ;
	// 2829 is the last key this method adds; the map gets nothing from it at 2830 or above.
	_cs.Add( 2829, StringResources.Table.GetString( 1022350 ) ) ;
      }
    #endregion
  }
} // end of namespace LorlaRel.NDK
