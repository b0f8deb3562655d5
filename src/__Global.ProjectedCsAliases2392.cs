/*
 * Passes a fixed set of projected coordinate system names, each paired with an integer code from
 * 2392 to 2552, into a DRAROVEL_CSProjectedCoordinateSystemList through AddAlias, one call per
 * name. The single method takes the list from its caller and adds to it in place. It returns
 * nothing and keeps no state of its own. Every call passes -1 as its first argument. The calls run
 * in ascending code order, so a new entry can be placed by its code.
 */
namespace LorlaRel.NDK
{
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Windows.Forms;

    #region DRAROVEL_CSProjectedCoordinateSystemList
    public static partial class __Global
    {
        /// <summary>
        /// Private, so only code inside __Global, in any of its partial parts, can call it. The
        /// 2392 in its name matches the lowest code it passes. The method adds entries to the list
        /// it is given and does not return or create a list.
        /// </summary>
        private static void AddProjectedCsAliases2392 ( DRAROVEL_CSProjectedCoordinateSystemList _cs )
        {
            // Each call has the same shape: -1, then the name string, then the integer code. The
            // codes in this first run climb by one from 2392 through 2462 with no gap, 71 calls in
            // all.
            _cs.AddAlias( -1, "Alacant/UTM zone 30", 2392 ) ;
            _cs.AddAlias( -1, "Albanian 1987/Gauss-Kruger zone 4", 2393 ) ;
            _cs.AddAlias( -1, "Albanian 1987/Gauss-Kruger zone 5", 2394 ) ;
            // This name has the same base as the 2393 entry and differs only by its suffix text,
            // so the two strings are distinct and are passed with separate codes.
            _cs.AddAlias( -1, "Albanian 1987/Gauss-Kruger zone 4 (deprecated)", 2395 ) ;
            _cs.AddAlias( -1, "Nord Sahara 1959/UTM zone 30N", 2396 ) ;
            _cs.AddAlias( -1, "Nord Sahara 1959/UTM zone 31N", 2397 ) ;
            _cs.AddAlias( -1, "MOLDREF99/TM28NE", 2398 ) ;
            _cs.AddAlias( -1, "Belge 1950/Lambert Belgium 2008", 2399 ) ;
            _cs.AddAlias( -1, "MOLDREF99/TM30NE", 2400 ) ;
            // The two names without a zone, at 2401 and 2402, come before the zoned names. The
            // zoned 1942(83) names do not start until 2462, and then continue from 2530.
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger", 2401 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger", 2402 ) ;
            // From here through zone 60, the code is 2401 plus the zone number. Zone 2 gives 2403,
            // zone 30 gives 2431, and zone 60 gives 2461, so any edit in this run can be checked
            // against that sum.
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 2", 2403 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 3", 2404 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 4", 2405 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 5", 2406 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 6", 2407 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 7", 2408 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 8", 2409 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 9", 2410 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 10", 2411 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 11", 2412 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 12", 2413 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 13", 2414 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 14", 2415 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 15", 2416 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 16", 2417 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 17", 2418 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 18", 2419 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 19", 2420 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 20", 2421 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 21", 2422 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 22", 2423 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 23", 2424 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 24", 2425 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 25", 2426 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 26", 2427 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 27", 2428 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 28", 2429 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 29", 2430 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 30", 2431 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 31", 2432 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 32", 2433 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 33", 2434 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 34", 2435 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 35", 2436 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 36", 2437 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 37", 2438 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 38", 2439 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 39", 2440 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 40", 2441 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 41", 2442 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 42", 2443 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 43", 2444 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 44", 2445 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 45", 2446 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 46", 2447 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 47", 2448 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 48", 2449 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 49", 2450 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 50", 2451 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 51", 2452 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 52", 2453 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 53", 2454 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 54", 2455 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 55", 2456 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 56", 2457 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 57", 2458 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 58", 2459 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 59", 2460 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 60", 2461 ) ;
            // Zone 1 of the 1942(83) names sits at 2462, right after zone 60. It does not follow
            // the 2528-plus-zone rule used for that series' other zones below, under which zone 1
            // would land on 2529, a code already used for a 1942(58) name.
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 1", 2462 ) ;
            // The codes jump here from 2462 to 2523. These seven names, zones 6 to 12, repeat
            // strings already passed above with codes 2407 to 2413, now paired with 2523 to 2529
            // (zone number plus 2517). Which code a lookup by one of these names yields is decided
            // inside AddAlias and the list, not here.
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 6", 2523 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 7", 2524 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 8", 2525 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 9", 2526 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 10", 2527 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 11", 2528 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger zone 12", 2529 ) ;
            // Zones 2 to 21 of the 1942(83) names run at 2528 plus the zone number. Zone 2 gives
            // 2530 and zone 21 gives 2549, twenty consecutive codes.
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 2", 2530 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 3", 2531 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 4", 2532 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 5", 2533 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 6", 2534 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 7", 2535 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 8", 2536 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 9", 2537 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 10", 2538 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 11", 2539 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 12", 2540 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 13", 2541 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 14", 2542 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 15", 2543 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 16", 2544 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 17", 2545 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 18", 2546 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 19", 2547 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 20", 2548 ) ;
            _cs.AddAlias( -1, "Pulkovo 1942(83)/3-degree Gauss-Kruger zone 21", 2549 ) ;
            // Code 2550 is not used. The last two names carry a CM value instead of a zone number:
            // 4.5E at 2551 and 7.5E at 2552.
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger CM 4.5E", 2551 ) ;
            // This is the highest code passed. After it the method returns, leaving every name it
            // passed on the caller's list.
            _cs.AddAlias( -1, "Pulkovo 1942(58)/3-degree Gauss-Kruger CM 7.5E", 2552 ) ;
        }
    }
    #endregion
}
