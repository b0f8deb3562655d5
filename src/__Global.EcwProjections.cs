/*
 * Fills a caller-supplied map with a fixed list of projected coordinate systems, unless a single
 * string-table flag turns the whole list off. Each entry pairs a name, looked up from StringTable
 * by numeric id, with a projection-kind constant and a parameter block that projParams builds from
 * positional values. The rows fall into four runs by projection kind: Lambert Conformal Conic 2SP,
 * then Transverse Mercator, then Mercator 1SP, then a longer Transverse Mercator run. The method
 * reads shared data only through StringTable, the CSPROJ_ constants and projParams, and writes
 * only through _cs.Add.
 */
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using LorlaRel.RTL;
using LorlaRel.NDK;


namespace LorlaRel.NDK
{
    public static partial class __Global
    {
         /// <summary>
         /// The map is filled in place and nothing is returned. What happens on a null map or on a
         /// name that is already present is left to T_pcsMap.Add. Rows are added one by one in the
         /// order written, so an exception from Add or projParams partway through leaves the
         /// earlier rows already in the map.
         /// </summary>
         private static void AddProjectedCoordinateSystems( T_pcsMap _cs )
         {
            // This check runs once, before any Add. Suppression is therefore all-or-nothing: when
            // the flag is set, the map is left exactly as the caller passed it, with none of the
            // entries below.
            if ( StringTable.IsSuppressed( 15808 ) )
               return;
            // Each row takes its key from StringTable.Get by id, and the ids rise down the method
            // (995658, 995674, 995694, …). To rename an entry, change the table rather than this
            // code. projParams slots are positional and unnamed here, so an edit must keep every
            // value in its place. In this conic run the ninth argument is 1 on every row, the
            // seventh is 0, and the first six values carry the differences.
            _cs.Add( StringTable.Get(995658), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( -66d, 10.0047415, 1111539.44d, 536590.41d, 7d, 13d, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(995674), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( -66d, 6.0028277, 1000000d, 1664090.82d, 3d, 9d, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(995694), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( -69.9999999999999, 9.0042597, 1444072.44d, 1440169.11d, 12d, 6d, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(995714), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( 108d, 8.0004196, 0d, 0d, 9d, 7d, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            // The third argument 609601.22 recurs across most rows of this run. The fourth carries
            // long fractions such as 105535.547001169. Copy values whole when editing, because any
            // rounding changes the number passed to projParams.
            _cs.Add( StringTable.Get(995732), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( -78.4999999999999, 38.6174705, 609601.22d, 105535.547001169, 38.0333333, 39.2, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(995752), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( -78.4999999999999, 37.3674801, 609601.22d, 114761.477417101, 36.7666667, 37.9666667, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            // This row has zero third and fourth arguments and negative second, fifth and sixth
            // arguments. Signs are handed to projParams unchanged; this method does no
            // normalisation or range check on any value.
            _cs.Add( StringTable.Get(995772), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( 120.894094772604, -25.3217255, 0d, 0d, -32.6585943224569, -35.3514959595718, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(995792), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( -89.9999999999999, 44.8761469, 609601.22d, 115874.978053559, 44.25, 45.5, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(995812), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( -89.9999999999999, 46.1677717, 609601.22d, 111266.426358426, 45.5666667, 46.7666667, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(995832), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( -89.9999999999999, 43.4012402, 609601.22d, 155662.375616409, 42.7333333, 44.0666667, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(995852), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( -120.8333333, 48.1179153, 609601.22d, 124292.031658678, 47.5, 48.7333333, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(995872), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( -120.5, 46.585085, 609601.22d, 139131.087812205, 45.8333333, 47.3333333, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(995892), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( -79.5, 39.6259561, 609601.22d, 124998.047407634, 39d, 40.25, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(995912), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( -81d, 38.1844732, 609601.22d, 131459.82338764, 37.4833333, 38.8833333, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            // Values such as -105.000000023259 and -83.499999976207 keep their trailing digits.
            // The method passes them through as written rather than snapping them to round
            // numbers.
            _cs.Add( StringTable.Get(995932), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( -105.000000023259, -82.5000000059976, 343122.675, 203866.49, -83.499999976207, -81.4999999784924, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            // Here the fifth and sixth arguments are 44 and 48.9999999999988, and the third and
            // fourth are large whole numbers (700000, 6600000). Precision is kept as written, just
            // as in the row above.
            _cs.Add( StringTable.Get(995960), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( 3.00000000000975, 46.5, 700000d, 6600000d, 44d, 48.9999999999988, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            // This row and the two after it share the fifth and sixth values 45.9999999990035 and
            // 48.9999999955755. The last two of the three differ only in the second argument, 47.5
            // versus 48.
            _cs.Add( StringTable.Get(995980), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( 13d, 47.5, 300000d, 200000d, 45.9999999990035, 48.9999999955755, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(995998), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( 13.3333333333333, 47.5, 400000d, 400000d, 45.9999999990035, 48.9999999955755, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996016), CSPROJ_Lambert_Conformal_Conic_2SP, projParams( 13.3333333333333, 48d, 400000d, 400000d, 45.9999999990035, 48.9999999955755, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            // In this Transverse Mercator run, each of the eleven rows has third argument 500000,
            // fourth 10000000 and ninth 0.9996. The first argument climbs by 6 from 105 here to
            // 165 on the last row of the run. Later rows of the same kind use a fourth argument of
            // 0 instead.
            _cs.Add( StringTable.Get(996034), CSPROJ_Transverse_Mercator, projParams( 105d, 0d, 500000d, 10000000d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996048), CSPROJ_Transverse_Mercator, projParams( 111d, 0d, 500000d, 10000000d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996062), CSPROJ_Transverse_Mercator, projParams( 117d, 0d, 500000d, 10000000d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996076), CSPROJ_Transverse_Mercator, projParams( 123d, 0d, 500000d, 10000000d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996090), CSPROJ_Transverse_Mercator, projParams( 129d, 0d, 500000d, 10000000d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996104), CSPROJ_Transverse_Mercator, projParams( 135d, 0d, 500000d, 10000000d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996118), CSPROJ_Transverse_Mercator, projParams( 141d, 0d, 500000d, 10000000d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996132), CSPROJ_Transverse_Mercator, projParams( 147d, 0d, 500000d, 10000000d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996146), CSPROJ_Transverse_Mercator, projParams( 153d, 0d, 500000d, 10000000d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996160), CSPROJ_Transverse_Mercator, projParams( 159d, 0d, 500000d, 10000000d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996174), CSPROJ_Transverse_Mercator, projParams( 165d, 0d, 500000d, 10000000d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            // In the Mercator 1SP run, the fifth and sixth arguments are always 0 and the ninth
            // changes from row to row (0.959078718808146 here, 0.933982001373389 next). The ninth
            // slot holds the per-row value, while in the conic run it was the fifth and sixth.
            _cs.Add( StringTable.Get(996188), CSPROJ_Mercator_1SP, projParams( 39.6666667, 0d, 1000000d, 1000000d, 0d, 0d, 0d, 0, 0.959078718808146, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996206), CSPROJ_Mercator_1SP, projParams( 40d, 0d, 100000d, 800000d, 0d, 0d, 0d, 0, 0.933982001373389, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            // This row and the three after it are zero everywhere except the ninth argument. They
            // are told apart only by that value and by their string ids.
            _cs.Add( StringTable.Get(996220), CSPROJ_Mercator_1SP, projParams( 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0, 0.809958155864319, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996234), CSPROJ_Mercator_1SP, projParams( 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0, 0.78901666298832, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996248), CSPROJ_Mercator_1SP, projParams( 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0, 0.732499810478826, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996262), CSPROJ_Mercator_1SP, projParams( 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0, 0.423789956984527, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996276), CSPROJ_Mercator_1SP, projParams( 115d, 0d, 0d, 0d, 0d, 0d, 0d, 0, 0.99259535019891, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            // This row and the next have identical arguments, zero except a ninth of 1. They
            // differ only in string id, so two names map to the same parameters. The same
            // all-zero, ninth-of-1 pattern appears again under ids 996342 and 996646.
            _cs.Add( StringTable.Get(996288), CSPROJ_Mercator_1SP, projParams( 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996308), CSPROJ_Mercator_1SP, projParams( 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996322), CSPROJ_Mercator_1SP, projParams( 34d, 0d, 2000000d, 0d, 0d, 0d, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996342), CSPROJ_Mercator_1SP, projParams( 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            // A first argument of -79.9999999999999 is passed as written, not as -80, like the
            // other near-integer values in this method.
            _cs.Add( StringTable.Get(996360), CSPROJ_Mercator_1SP, projParams( -79.9999999999999, 0d, 0d, 0d, 0d, 0d, 0d, 0, 0.945857935276795, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996378), CSPROJ_Mercator_1SP, projParams( 11d, 0d, 200000d, 1051440.8d, 0d, 0d, 0d, 0, 0.996220440915901, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996396), CSPROJ_Mercator_1SP, projParams( 90d, 0d, 20000000d, 0d, 0d, 0d, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996408), CSPROJ_Mercator_1SP, projParams( -89.9999999999999, 0d, 5000000d, 10000000d, 0d, 0d, 0d, 0, 0.906856112981598, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            // This row and the next are nearly equal: first arguments 101.4418306 and 101.4417703,
            // with ninth arguments agreeing to about seven decimal places. Both are kept as
            // separate named entries.
            _cs.Add( StringTable.Get(996422), CSPROJ_Mercator_1SP, projParams( 101.4418306, 0d, 400000d, 100000d, 0d, 0d, 0d, 0, 0.999956105633583, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996438), CSPROJ_Mercator_1SP, projParams( 101.4417703, 0d, 400000d, 100000d, 0d, 0d, 0d, 0, 0.999956019800061, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            // The row under id 996502, further down, has exactly the same arguments as this one
            // (109.999999988898, 3900000, 900000, 0.997). Editing one does not change the other.
            _cs.Add( StringTable.Get(996456), CSPROJ_Mercator_1SP, projParams( 109.999999988898, 0d, 3900000d, 900000d, 0d, 0d, 0d, 0, 0.997, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996470), CSPROJ_Mercator_1SP, projParams( 109d, 0d, 5000000d, 10000000d, 0d, 0d, 0d, 0, 0.996443227657213, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996488), CSPROJ_Mercator_1SP, projParams( 108d, 0d, 1000000d, 1000000d, 0d, 0d, 0d, 0, 0.966142476273621, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996502), CSPROJ_Mercator_1SP, projParams( 109.999999988898, 0d, 3900000d, 900000d, 0d, 0d, 0d, 0, 0.997, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996520), CSPROJ_Mercator_1SP, projParams( -45.5, 0d, 500000d, 1000000d, 0d, 0d, 0d, 0, 0.695878075115551, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996540), CSPROJ_Mercator_1SP, projParams( -1.99999999999997, 0d, 2000000d, 0d, 0d, 0d, 0d, 0, 0.533972160012864, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            // The third and fourth arguments vary among otherwise zeroed rows in this part of the
            // run: 20000000 and 10000000 here, then pairs such as 20000000/0, 10000000/0 and
            // 20000000/20000000 below.
            _cs.Add( StringTable.Get(996556), CSPROJ_Mercator_1SP, projParams( 0d, 0d, 20000000d, 10000000d, 0d, 0d, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996576), CSPROJ_Mercator_1SP, projParams( -65d, 0d, 3500000d, 0d, 0d, 0d, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996592), CSPROJ_Mercator_1SP, projParams( 106d, 0d, 5000000d, 10000000d, 0d, 0d, 0d, 0, 0.951360603040784, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996608), CSPROJ_Mercator_1SP, projParams( 0d, 0d, 20000000d, 0d, 0d, 0d, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996626), CSPROJ_Mercator_1SP, projParams( 0d, 0d, 10000000d, 0d, 0d, 0d, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996646), CSPROJ_Mercator_1SP, projParams( 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996666), CSPROJ_Mercator_1SP, projParams( 0d, 0d, 20000000d, 20000000d, 0d, 0d, 0d, 0, 1d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            // This second Transverse Mercator run keeps third 500000 and ninth 0.9996 but sets the
            // fourth argument to 0. The first argument runs 123 to 153 in steps of 6, then
            // continues from -177 in steps of 6 up to -81.
            _cs.Add( StringTable.Get(996686), CSPROJ_Transverse_Mercator, projParams( 123d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996700), CSPROJ_Transverse_Mercator, projParams( 129d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996714), CSPROJ_Transverse_Mercator, projParams( 135d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996728), CSPROJ_Transverse_Mercator, projParams( 141d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996742), CSPROJ_Transverse_Mercator, projParams( 147d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996756), CSPROJ_Transverse_Mercator, projParams( 153d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            // From here rows come in pairs that share a first argument. The second row of each
            // pair has third argument 499999.9997968 instead of 500000. For example, -177 appears
            // first with 500000 and then with 499999.9997968.
            _cs.Add( StringTable.Get(996770), CSPROJ_Transverse_Mercator, projParams( -177d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996786), CSPROJ_Transverse_Mercator, projParams( -177d, 0d, 499999.9997968d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996808), CSPROJ_Transverse_Mercator, projParams( -171d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996824), CSPROJ_Transverse_Mercator, projParams( -171d, 0d, 499999.9997968d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996846), CSPROJ_Transverse_Mercator, projParams( -165d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996862), CSPROJ_Transverse_Mercator, projParams( -165d, 0d, 499999.9997968d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996884), CSPROJ_Transverse_Mercator, projParams( -159d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996900), CSPROJ_Transverse_Mercator, projParams( -159d, 0d, 499999.9997968d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996922), CSPROJ_Transverse_Mercator, projParams( -153d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996938), CSPROJ_Transverse_Mercator, projParams( -153d, 0d, 499999.9997968d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996960), CSPROJ_Transverse_Mercator, projParams( -147d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996976), CSPROJ_Transverse_Mercator, projParams( -147d, 0d, 499999.9997968d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(996998), CSPROJ_Transverse_Mercator, projParams( -141d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(997014), CSPROJ_Transverse_Mercator, projParams( -141d, 0d, 499999.9997968d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(997036), CSPROJ_Transverse_Mercator, projParams( -135d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(997052), CSPROJ_Transverse_Mercator, projParams( -135d, 0d, 499999.9997968d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(997074), CSPROJ_Transverse_Mercator, projParams( -129d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            // The pairing continues unchanged through the negative first arguments. Each pair's
            // two string ids differ, so both rows are registered as separate names.
            _cs.Add( StringTable.Get(997090), CSPROJ_Transverse_Mercator, projParams( -129d, 0d, 499999.9997968d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(997112), CSPROJ_Transverse_Mercator, projParams( -123d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(997128), CSPROJ_Transverse_Mercator, projParams( -123d, 0d, 499999.9997968d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(997150), CSPROJ_Transverse_Mercator, projParams( -117d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(997166), CSPROJ_Transverse_Mercator, projParams( -117d, 0d, 499999.9997968d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(997188), CSPROJ_Transverse_Mercator, projParams( -111d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(997204), CSPROJ_Transverse_Mercator, projParams( -111d, 0d, 499999.9997968d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(997226), CSPROJ_Transverse_Mercator, projParams( -105d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(997242), CSPROJ_Transverse_Mercator, projParams( -105d, 0d, 499999.9997968d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            // From -99 onward, the second row of each pair uses 500000.001016002 as its third
            // argument rather than 499999.9997968. The first row still uses 500000.
            _cs.Add( StringTable.Get(997264), CSPROJ_Transverse_Mercator, projParams( -99d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(997280), CSPROJ_Transverse_Mercator, projParams( -99d, 0d, 500000.001016002d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(997302), CSPROJ_Transverse_Mercator, projParams( -93d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(997318), CSPROJ_Transverse_Mercator, projParams( -93d, 0d, 500000.001016002d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(997340), CSPROJ_Transverse_Mercator, projParams( -87d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(997356), CSPROJ_Transverse_Mercator, projParams( -87d, 0d, 500000.001016002d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            _cs.Add( StringTable.Get(997378), CSPROJ_Transverse_Mercator, projParams( -81d, 0d, 500000d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
            // The run and the method end with the -81 pair. A new first value added after it would
            // follow the pattern above only if it got both a 500000 row and a partner row with the
            // adjusted third argument.
            _cs.Add( StringTable.Get(997394), CSPROJ_Transverse_Mercator, projParams( -81d, 0d, 500000.001016002d, 0d, 0d, 0d, 0d, 0, 0.9996, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d  ) ) ;
        }
    }
}
