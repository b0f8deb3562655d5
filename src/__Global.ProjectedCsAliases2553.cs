/*
 * Registers a batch of projected coordinate system aliases. One private helper takes a
 * DRAROVEL_CSProjectedCoordinateSystemList and calls its AddAlias once per code. Each call pairs
 * the text "EPSG:" plus a number with that same number as an integer. The codes run upward from
 * 2553 to 2653 with 2577 left out, which gives 100 calls in all. Nothing is read back and no state
 * is kept here, so what the list holds afterwards depends entirely on how AddAlias treats each
 * pair.
 */
namespace LorlaRel.NDK
{
    using LorlaRel.NDK;
    
    #region __Global
    public static partial class __Global
    {
#region EPSG projections
    
      /// <summary>
      /// Being private and static, this can only be invoked from code inside __Global, and it works
      /// only on the list handed to it. The name ends in 2553, the lowest code it registers. Calls
      /// are issued one after another in ascending code order.
      /// </summary>
      private static void AddProjectedCsAliases2553(DRAROVEL_CSProjectedCoordinateSystemList _cs )
      {
                   // Every call has the same shape: a first argument of -1 that never varies, a
                   // string made of "EPSG:" followed by the code, and the code itself as the third
                   // argument. For example, the string "EPSG:2553" is paired with 2553. A new
                   // entry has to keep the digits in the string and the integer identical to
                   // follow this pattern.
                   _cs.AddAlias( -1, "EPSG:2553", 2553);
                   _cs.AddAlias( -1, "EPSG:2554", 2554);
                   _cs.AddAlias( -1, "EPSG:2555", 2555);
                   _cs.AddAlias( -1, "EPSG:2556", 2556);
                   _cs.AddAlias( -1, "EPSG:2557", 2557);
                   _cs.AddAlias( -1, "EPSG:2558", 2558);
                   _cs.AddAlias( -1, "EPSG:2559", 2559);
                   _cs.AddAlias( -1, "EPSG:2560", 2560);
                   _cs.AddAlias( -1, "EPSG:2561", 2561);
                   _cs.AddAlias( -1, "EPSG:2562", 2562);
                   _cs.AddAlias( -1, "EPSG:2563", 2563);
                   _cs.AddAlias( -1, "EPSG:2564", 2564);
                   _cs.AddAlias( -1, "EPSG:2565", 2565);
                   _cs.AddAlias( -1, "EPSG:2566", 2566);
                   _cs.AddAlias( -1, "EPSG:2567", 2567);
                   _cs.AddAlias( -1, "EPSG:2568", 2568);
                   _cs.AddAlias( -1, "EPSG:2569", 2569);
                   _cs.AddAlias( -1, "EPSG:2570", 2570);
                   _cs.AddAlias( -1, "EPSG:2571", 2571);
                   _cs.AddAlias( -1, "EPSG:2572", 2572);
                   _cs.AddAlias( -1, "EPSG:2573", 2573);
                   _cs.AddAlias( -1, "EPSG:2574", 2574);
                   _cs.AddAlias( -1, "EPSG:2575", 2575);
                   _cs.AddAlias( -1, "EPSG:2576", 2576);
                   // The sequence jumps from 2576 to 2578 here, so this method registers no alias
                   // for 2577. From this point on, a call's position no longer matches its offset
                   // from 2553. For example, the 25th call registers 2578, not 2577.
                   _cs.AddAlias( -1, "EPSG:2578", 2578);
                   _cs.AddAlias( -1, "EPSG:2579", 2579);
                   _cs.AddAlias( -1, "EPSG:2580", 2580);
                   _cs.AddAlias( -1, "EPSG:2581", 2581);
                   _cs.AddAlias( -1, "EPSG:2582", 2582);
                   _cs.AddAlias( -1, "EPSG:2583", 2583);
                   _cs.AddAlias( -1, "EPSG:2584", 2584);
                   _cs.AddAlias( -1, "EPSG:2585", 2585);
                   _cs.AddAlias( -1, "EPSG:2586", 2586);
                   _cs.AddAlias( -1, "EPSG:2587", 2587);
                   _cs.AddAlias( -1, "EPSG:2588", 2588);
                   _cs.AddAlias( -1, "EPSG:2589", 2589);
                   _cs.AddAlias( -1, "EPSG:2590", 2590);
                   _cs.AddAlias( -1, "EPSG:2591", 2591);
                   _cs.AddAlias( -1, "EPSG:2592", 2592);
                   _cs.AddAlias( -1, "EPSG:2593", 2593);
                   _cs.AddAlias( -1, "EPSG:2594", 2594);
                   _cs.AddAlias( -1, "EPSG:2595", 2595);
                   _cs.AddAlias( -1, "EPSG:2596", 2596);
                   _cs.AddAlias( -1, "EPSG:2597", 2597);
                   _cs.AddAlias( -1, "EPSG:2598", 2598);
                   _cs.AddAlias( -1, "EPSG:2599", 2599);
                   // The codes after the gap run without further breaks, so call number 25 + k
                   // registers 2578 + k. For example, 2600 gives k = 22, so it is the 47th call:
                   // 24 calls before the gap plus 23 from 2578 through 2600.
                   _cs.AddAlias( -1, "EPSG:2600", 2600);
                   _cs.AddAlias( -1, "EPSG:2601", 2601);
                   _cs.AddAlias( -1, "EPSG:2602", 2602);
                   _cs.AddAlias( -1, "EPSG:2603", 2603);
                   _cs.AddAlias( -1, "EPSG:2604", 2604);
                   _cs.AddAlias( -1, "EPSG:2605", 2605);
                   _cs.AddAlias( -1, "EPSG:2606", 2606);
                   _cs.AddAlias( -1, "EPSG:2607", 2607);
                   _cs.AddAlias( -1, "EPSG:2608", 2608);
                   _cs.AddAlias( -1, "EPSG:2609", 2609);
                   _cs.AddAlias( -1, "EPSG:2610", 2610);
                   _cs.AddAlias( -1, "EPSG:2611", 2611);
                   _cs.AddAlias( -1, "EPSG:2612", 2612);
                   _cs.AddAlias( -1, "EPSG:2613", 2613);
                   _cs.AddAlias( -1, "EPSG:2614", 2614);
                   _cs.AddAlias( -1, "EPSG:2615", 2615);
                   _cs.AddAlias( -1, "EPSG:2616", 2616);
                   _cs.AddAlias( -1, "EPSG:2617", 2617);
                   _cs.AddAlias( -1, "EPSG:2618", 2618);
                   _cs.AddAlias( -1, "EPSG:2619", 2619);
                   _cs.AddAlias( -1, "EPSG:2620", 2620);
                   _cs.AddAlias( -1, "EPSG:2621", 2621);
                   _cs.AddAlias( -1, "EPSG:2622", 2622);
                   _cs.AddAlias( -1, "EPSG:2623", 2623);
                   _cs.AddAlias( -1, "EPSG:2624", 2624);
                   _cs.AddAlias( -1, "EPSG:2625", 2625);
                   _cs.AddAlias( -1, "EPSG:2626", 2626);
                   _cs.AddAlias( -1, "EPSG:2627", 2627);
                   _cs.AddAlias( -1, "EPSG:2628", 2628);
                   _cs.AddAlias( -1, "EPSG:2629", 2629);
                   _cs.AddAlias( -1, "EPSG:2630", 2630);
                   _cs.AddAlias( -1, "EPSG:2631", 2631);
                   _cs.AddAlias( -1, "EPSG:2632", 2632);
                   _cs.AddAlias( -1, "EPSG:2633", 2633);
                   _cs.AddAlias( -1, "EPSG:2634", 2634);
                   _cs.AddAlias( -1, "EPSG:2635", 2635);
                   _cs.AddAlias( -1, "EPSG:2636", 2636);
                   _cs.AddAlias( -1, "EPSG:2637", 2637);
                   _cs.AddAlias( -1, "EPSG:2638", 2638);
                   _cs.AddAlias( -1, "EPSG:2639", 2639);
                   _cs.AddAlias( -1, "EPSG:2640", 2640);
                   _cs.AddAlias( -1, "EPSG:2641", 2641);
                   _cs.AddAlias( -1, "EPSG:2642", 2642);
                   _cs.AddAlias( -1, "EPSG:2643", 2643);
                   _cs.AddAlias( -1, "EPSG:2644", 2644);
                   _cs.AddAlias( -1, "EPSG:2645", 2645);
                   _cs.AddAlias( -1, "EPSG:2646", 2646);
                   _cs.AddAlias( -1, "EPSG:2647", 2647);
                   _cs.AddAlias( -1, "EPSG:2648", 2648);
                   _cs.AddAlias( -1, "EPSG:2649", 2649);
                   _cs.AddAlias( -1, "EPSG:2650", 2650);
                   _cs.AddAlias( -1, "EPSG:2651", 2651);
                   _cs.AddAlias( -1, "EPSG:2652", 2652);
                   // This final call registers 2653, the highest code here. Since every AddAlias
                   // call is written as a statement, any value it returns is discarded, and the
                   // method simply ends after this line.
                   _cs.AddAlias( -1, "EPSG:2653", 2653);
      }
#endregion EPSG  projections

    
    } // end of class __Global
}
#endregion
