namespace LorlaRel.NDK {
    using System.Resources;

    #if (SILVERLIGHT)
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows;
    #endif

    #if (SECURE_MAP)
    using System.Security;
    using System.Security.Permissions;
    #endif

    #if (WINDOWS) && !(COMPACT_FRAMEWORK)
    using System.Windows.Forms;
    #endif
    #if !(SILVERLIGHT)
    #endif

    #if (VL)
    using System.uTatukGIS_NDK_Utils;
    #endif

    #if (NETFX_40 || SILVERLIGHT)
    using System.Dynamic;
    #endif

            public static partial class __Global {
                private static void AddEsriNames4764( T_esriNamesMap _cs ) {
                    _cs.Add( 4764, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:599296" ) );
                    _cs.Add( 4765, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:599336" ) );
                    _cs.Add( 4801, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:599384" ));
                    _cs.Add( 4802, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:599434" ));
                    _cs.Add( 4803, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:599480" ));
                    _cs.Add( 4804, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:599526" ));
                    _cs.Add( 4805, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:599576" ));
                    _cs.Add( 4806, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:599616" ));
                    _cs.Add( 4807, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:599666" ) );
                    _cs.Add( 4808, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:599706" ));
                    _cs.Add( 4809, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:599756" ) );
                    _cs.Add( 4810, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:599806" ));
                    _cs.Add( 4811, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:599860" ));
                    _cs.Add( 4813, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:599906" ));
                    _cs.Add( 4814, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:599948" ));
                    _cs.Add( 4815, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:599988" ));
                    _cs.Add( 4816, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600026" ) );
                    _cs.Add( 4817, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600066" ) );
                    _cs.Add( 4818, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600104" ));
                    _cs.Add( 4819, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600140" ) );
                    _cs.Add( 4820, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600196" ));
                    _cs.Add( 4821, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600250" ));
                    _cs.Add( 4823, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600296" ));
                    _cs.Add( 4824, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600326" ));
                    _cs.Add( 4901, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:598638" ));
                    _cs.Add( 4902, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:599336" ) );
                    _cs.Add( 4903, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600436" ));
                    _cs.Add( 4904, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600484" ));
                    _cs.Add( 5013, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600336" ));
                    _cs.Add( 5228, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600532" ) );
                    _cs.Add( 5229, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600562" ));
                    _cs.Add( 5233, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600604" ));
                    _cs.Add( 5246, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600644" ));
                    _cs.Add( 5252, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:600686"));
                    _cs.Add( 5264, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600708" ) );
                    _cs.Add( 5324, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600740" ));
                    _cs.Add( 5340, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600768" ));
                    _cs.Add( 5354, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:600802"));
                    _cs.Add( 5360, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600826" ));
                    _cs.Add( 5365, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:600862"));
                    _cs.Add( 5371, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600882" ));
                    _cs.Add( 5373, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600922" ));
                    _cs.Add( 5381, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:600946" ));
                    _cs.Add( 5393, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:600982"));
                    _cs.Add( 5451, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:601024"));
                    _cs.Add( 5464, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:601066"));
                    _cs.Add( 5467, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:601110"));
                    _cs.Add( 5489, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:601156" ));
                    _cs.Add( 5524, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:601180"));
                    _cs.Add( 5527, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:601230"));
                    _cs.Add( 5546, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:601264" ));
                    _cs.Add( 5561, lJKEgeyo4Gb4en( "Lib/NDK/TatukGIS.NDK.Core.cs:601286" ));
                }
                private static void AddEsriNames2528( T_esriNamesMap _cs ) {
                    _cs.Add( 2528, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:601322"));
                    _cs.Add( 2529, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:601390"));
                    _cs.Add( 2530, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:601458"));
                    _cs.Add( 2531, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:601526"));
                    _cs.Add( 2532, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:601594"));
                    _cs.Add( 2533, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:601662"));
                    _cs.Add( 2534, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:601730"));
                    _cs.Add( 2535, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:601798"));
                    _cs.Add( 2536, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:601866"));
                    _cs.Add( 2537, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:601934"));
                    _cs.Add( 2538, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:602002"));
                    _cs.Add( 2539, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:602070"));
                    _cs.Add( 2540, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:602138"));
                    _cs.Add( 2541, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:602206"));
                    _cs.Add( 2542, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:602274"));
                    _cs.Add( 2543, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:602342"));
                    _cs.Add( 2544, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:602410"));
                    _cs.Add( 2545, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:602478"));
                    _cs.Add( 2546, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:602546"));
                    _cs.Add( 2547, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:602614"));
                    _cs.Add( 2548, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:602682"));
                    _cs.Add( 2549, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:602750"));
                    _cs.Add( 2550, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:602818"));
                    _cs.Add( 2551, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:602862"));
                    _cs.Add( 2552, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:602930"));
                    _cs.Add( 2553, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:602998"));
                    _cs.Add( 2554, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:603066"));
                    _cs.Add( 2555, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:603134"));
                    _cs.Add( 2556, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:603202"));
                    _cs.Add( 2557, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:603270"));
                    _cs.Add( 2558, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:603338"));
                    _cs.Add( 2559, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:603406"));
                    _cs.Add( 2560, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:603474"));
                    _cs.Add( 2561, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:603542"));
                    _cs.Add( 2562, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:603610"));
                    _cs.Add( 2563, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:603678"));
                    _cs.Add( 2564, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:603746"));
                    _cs.Add( 2565, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:603814"));
                    _cs.Add( 2566, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:603882"));
                    _cs.Add( 2567, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:603950"));
                    _cs.Add( 2568, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:604018"));
                    _cs.Add( 2569, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:604086"));
                    _cs.Add( 2570, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:604154"));
                    _cs.Add( 2571, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:604222"));
                    _cs.Add( 2572, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:604290"));
                    _cs.Add( 2573, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:604358"));
                    _cs.Add( 2574, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:604426"));
                    _cs.Add( 2575, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:604494"));
                    _cs.Add( 2576, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:604562"));
                    _cs.Add( 2578, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:604630"));
                    _cs.Add( 2579, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:604698"));
                    _cs.Add( 2580, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:604766"));
                    _cs.Add( 2581, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:604834"));
                    _cs.Add( 2582, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:604902"));
                    _cs.Add( 2583, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:604968"));
                    _cs.Add( 2584, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:605034"));
                    _cs.Add( 2585, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:605100"));
                    _cs.Add( 2586, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:605166"));
                    _cs.Add( 2587, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:605232"));
                    _cs.Add( 2588, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:605298"));
                    _cs.Add( 2589, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:605364"));
                    _cs.Add( 2590, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:605430"));
                    _cs.Add( 2591, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:605496"));
                    _cs.Add( 2592, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:605562"));
                    _cs.Add( 2593, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:605628"));
                    _cs.Add( 2594, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:605694"));
                    _cs.Add( 2595, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:605760"));
                    _cs.Add( 2596, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:605826"));
                    _cs.Add( 2597, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:605892"));
                    _cs.Add( 2598, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:605958"));
                    _cs.Add( 2599, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:606024"));
                    _cs.Add( 2600, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:606090"));
                    _cs.Add( 2601, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:606136"));
                    _cs.Add( 2602, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:606202"));
                    _cs.Add( 2603, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:606268"));
                    _cs.Add( 2604, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:606334"));
                    _cs.Add( 2605, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:606400"));
                    _cs.Add( 2606, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:606466"));
                    _cs.Add( 2607, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:606532"));
                    _cs.Add( 2608, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:606598"));
                    _cs.Add( 2609, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:606664"));
                    _cs.Add( 2610, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:606730"));
                    _cs.Add( 2611, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:606798"));
                    _cs.Add( 2612, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:606866"));
                    _cs.Add( 2613, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:606934"));
                    _cs.Add( 2614, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:607002"));
                    _cs.Add( 2615, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:607070"));
                    _cs.Add( 2616, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:607138"));
                    _cs.Add( 2617, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:607206"));
                    _cs.Add( 2618, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:607274"));
                    _cs.Add( 2619, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:607342"));
                    _cs.Add( 2620, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:607410"));
                    _cs.Add( 2621, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:607478"));
                    _cs.Add( 2622, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:607546"));
                    _cs.Add( 2623, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:607614"));
                    _cs.Add( 2624, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:607682"));
                    _cs.Add( 2625, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:607750"));
                    _cs.Add( 2626, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:607818"));
                    _cs.Add( 2627, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:607886"));
                    _cs.Add( 2628, lJKEgeyo4Gb4en("Lib/NDK/TatukGIS.NDK.Core.cs:607954"));
                }
    }
}
