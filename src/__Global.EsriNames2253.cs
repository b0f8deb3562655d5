using System.Xml.Serialization;
using ADODB;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Drawing.Drawing2D;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Xml.XPath;
using System.Reflection.Emit;
using System.Runtime.InteropServices.ComTypes;


namespace LorlaRel.NDK
{
    public static partial class __Global {
      /// <summary>
      /// PG_CSTRING, PG_ANY and PG_VOID are used as keys in the map filled below; changing any of
      /// these values moves that entry to a different key.
      /// </summary>
      internal const int PG_CSTRING = 2275;
      internal const int PG_ANY = 2276;
      internal const int PG_VOID = 2278;

      /// <summary>
      /// Fills the names map with entries keyed from 2253 to 2367. Keys 2293, 2296 to 2308 and 2318
      /// are never added here, so a lookup for them gets nothing from this method.
      /// </summary>
      static void AddEsriNames2253(T_esriNamesMap _cs) {
        // Every entry depends on this single check. When it returns false, nothing is added and
        // the map is left as it was passed in.
        if(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(15684)){
          // Each key is paired with its own argument, and the arguments rise with the keys. Move
          // or insert lines as whole pairs so no key picks up a neighbour's value.
          _cs.Add(2253, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(849106)) ;
          _cs.Add(2254, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(849218)) ;
          _cs.Add(2255, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(849324)) ;
          _cs.Add(2256, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(849430)) ;
          _cs.Add(2257, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(849528)) ;
          _cs.Add(2258, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(849632)) ;
          _cs.Add(2259, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(849742)) ;
          _cs.Add(2260, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(849846)) ;
          _cs.Add(2261, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(849946)) ;
          _cs.Add(2262, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(850052)) ;
          _cs.Add(2263, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(850152)) ;
          _cs.Add(2264, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(850266)) ;
          _cs.Add(2265, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(850368)) ;
          _cs.Add(2266, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(850488)) ;
          _cs.Add(2267, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(850608)) ;
          _cs.Add(2268, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(850710)) ;
          _cs.Add(2269, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(850812)) ;
          _cs.Add(2270, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(850920)) ;
          _cs.Add(2271, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(851028)) ;
          _cs.Add(2272, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(851138)) ;
          _cs.Add(2273, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(851248)) ;
          _cs.Add(2274, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(851360)) ;
          // The named constants keep the run of keys unbroken: 2274, PG_CSTRING (2275), PG_ANY
          // (2276), 2277, PG_VOID (2278).
          _cs.Add(PG_CSTRING, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(851452)) ;
          _cs.Add(PG_ANY, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(851548)) ;
          _cs.Add(2277, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(851660)) ;
          _cs.Add(PG_VOID, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(851760)) ;
          _cs.Add(2279, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(851872)) ;
          _cs.Add(2280, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(851968)) ;
          _cs.Add(2281, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(852072)) ;
          _cs.Add(2282, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(852180)) ;
          _cs.Add(2283, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(852284)) ;
          _cs.Add(2284, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(852386)) ;
          _cs.Add(2285, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(852488)) ;
          _cs.Add(2286, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(852594)) ;
          _cs.Add(2287, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(852700)) ;
          _cs.Add(2288, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(852804)) ;
          _cs.Add(2289, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(852912)) ;
          _cs.Add(2290, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853016)) ;
          _cs.Add(2291, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853088)) ;
          _cs.Add(2292, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853160)) ;
          // Key 2293 is skipped; the run goes straight from 2292 to 2294.
          _cs.Add(2294, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853232)) ;
          _cs.Add(2295, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853288)) ;
          // After 2295 the keys jump to 2309; nothing between them is added.
          _cs.Add(2309, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853344)) ;
          _cs.Add(2310, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853384)) ;
          _cs.Add(2311, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853424)) ;
          _cs.Add(2312, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853460)) ;
          _cs.Add(2313, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853502)) ;
          _cs.Add(2314, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853548)) ;
          _cs.Add(2315, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853630)) ;
          _cs.Add(2316, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853680)) ;
          _cs.Add(2317, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853730)) ;
          // Key 2318 is skipped; the run continues at 2319.
          _cs.Add(2319, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853778)) ;
          _cs.Add(2320, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853806)) ;
          _cs.Add(2321, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853834)) ;
          _cs.Add(2322, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853862)) ;
          _cs.Add(2323, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853890)) ;
          _cs.Add(2324, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853918)) ;
          _cs.Add(2325, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853946)) ;
          _cs.Add(2326, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(853974)) ;
          _cs.Add(2327, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854016)) ;
          _cs.Add(2328, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854060)) ;
          _cs.Add(2329, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854104)) ;
          _cs.Add(2330, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854148)) ;
          _cs.Add(2331, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854192)) ;
          _cs.Add(2332, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854236)) ;
          _cs.Add(2333, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854280)) ;
          _cs.Add(2334, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854324)) ;
          _cs.Add(2335, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854368)) ;
          _cs.Add(2336, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854412)) ;
          _cs.Add(2337, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854456)) ;
          _cs.Add(2338, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854500)) ;
          _cs.Add(2339, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854542)) ;
          _cs.Add(2340, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854584)) ;
          _cs.Add(2341, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854626)) ;
          _cs.Add(2342, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854668)) ;
          _cs.Add(2343, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854710)) ;
          _cs.Add(2344, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854754)) ;
          _cs.Add(2345, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854798)) ;
          _cs.Add(2346, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854842)) ;
          _cs.Add(2347, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854886)) ;
          _cs.Add(2348, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854930)) ;
          _cs.Add(2349, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(854974)) ;
          _cs.Add(2350, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(855036)) ;
          _cs.Add(2351, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(855098)) ;
          _cs.Add(2352, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(855160)) ;
          _cs.Add(2353, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(855222)) ;
          _cs.Add(2354, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(855284)) ;
          _cs.Add(2355, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(855346)) ;
          _cs.Add(2356, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(855408)) ;
          _cs.Add(2357, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(855470)) ;
          _cs.Add(2358, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(855532)) ;
          _cs.Add(2359, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(855594)) ;
          _cs.Add(2360, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(855656)) ;
          _cs.Add(2361, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(855718)) ;
          _cs.Add(2362, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(855780)) ;
          _cs.Add(2363, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(855842)) ;
          _cs.Add(2364, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(855904)) ;
          _cs.Add(2365, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(855966)) ;
          _cs.Add(2366, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856028)) ;
          _cs.Add(2367, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(856090)) ;
        }
      }
    }
}
