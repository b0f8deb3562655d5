/*
 * Fills a projected coordinate system list with alias names, one AddAlias call per name, each
 * pairing a name made of a datum, a UTM zone number and a hemisphere letter with an integer code.
 * The calls come in runs, and inside each run the code rises by one for each step in zone number,
 * so any entry can be checked against its neighbours. Every call passes -1 as its first argument.
 * The method keeps no state of its own and only changes the list it is handed.
 */
namespace LorlaRel.NDK
{
   using System.Runtime.InteropServices;

   /// <summary>Common gobal functions.</summary>
   public static partial class __Global
   {
      /// <summary>
      /// Adds the aliases straight into _cs, one call at a time, and returns nothing. Calling an
      /// instance method on a null _cs throws, so the caller must pass a list that already exists.
      /// How AddAlias handles a name or code it has already seen is up to that method.
      /// </summary>
      static void AddProjectedCsAliases5651( DRAROVEL_CSProjectedCoordinateSystemList   _cs )
      {
         // First WGS84 run: the code is the zone number plus 5650 for both hemispheres, so zone 1N
         // gives 5651 and zone 5N gives 5655.
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_1N"                      , 5651 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_2N"                      , 5652 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_3N"                      , 5653 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_4N"                      , 5654 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_5N"                      , 5655 );
         // The south half keeps the same offset of 5650, so zone 13S gives 5663 and zone 30S gives
         // 5680. This leaves 5656 to 5662 with no alias in this method.
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_13S"                     , 5663 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_14S"                     , 5664 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_15S"                     , 5665 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_16S"                     , 5666 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_17S"                     , 5667 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_18S"                     , 5668 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_19S"                     , 5669 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_20S"                     , 5670 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_21S"                     , 5671 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_22S"                     , 5672 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_23S"                     , 5673 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_24S"                     , 5674 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_25S"                     , 5675 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_26S"                     , 5676 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_27S"                     , 5677 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_28S"                     , 5678 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_29S"                     , 5679 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_30S"                     , 5680 );
         // Second WGS84 north run: the code is the zone number plus 19976, so zone 28N gives 20004
         // and zone 56N gives 20032. Zones 6N to 27N get no alias here.
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_28N"                     , 20004 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_29N"                     , 20005 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_30N"                     , 20006 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_31N"                     , 20007 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_32N"                     , 20008 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_33N"                     , 20009 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_34N"                     , 20010 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_35N"                     , 20011 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_36N"                     , 20012 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_37N"                     , 20013 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_38N"                     , 20014 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_39N"                     , 20015 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_40N"                     , 20016 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_41N"                     , 20017 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_42N"                     , 20018 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_43N"                     , 20019 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_44N"                     , 20020 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_45N"                     , 20021 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_46N"                     , 20022 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_47N"                     , 20023 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_48N"                     , 20024 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_49N"                     , 20025 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_50N"                     , 20026 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_51N"                     , 20027 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_52N"                     , 20028 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_53N"                     , 20029 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_54N"                     , 20030 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_55N"                     , 20031 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_56N"                     , 20032 );
         // Second WGS84 south run: the code is the zone number plus 20036, so zone 28S gives
         // 20064. The names for zones 28S, 29S and 30S were already passed above with 5678, 5679
         // and 5680, so each of these three names reaches AddAlias twice, first with the smaller
         // code.
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_28S"                     , 20064 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_29S"                     , 20065 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_30S"                     , 20066 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_31S"                     , 20067 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_32S"                     , 20068 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_33S"                     , 20069 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_34S"                     , 20070 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_35S"                     , 20071 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_36S"                     , 20072 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_37S"                     , 20073 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_38S"                     , 20074 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_39S"                     , 20075 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_40S"                     , 20076 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_41S"                     , 20077 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_42S"                     , 20078 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_43S"                     , 20079 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_44S"                     , 20080 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_45S"                     , 20081 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_46S"                     , 20082 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_47S"                     , 20083 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_48S"                     , 20084 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_49S"                     , 20085 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_50S"                     , 20086 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_51S"                     , 20087 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_52S"                     , 20088 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_53S"                     , 20089 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_54S"                     , 20090 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_55S"                     , 20091 );
         _cs.AddAlias  ( -1, "WGS84_UTM_zone_56S"                     , 20092 );
         // SAD69 north run: the code is 20200 plus the zone number, so zone 48N gives 20248 and
         // zone 56N gives 20256.
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_48N"                     , 20248 );
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_49N"                     , 20249 );
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_50N"                     , 20250 );
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_51N"                     , 20251 );
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_52N"                     , 20252 );
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_53N"                     , 20253 );
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_54N"                     , 20254 );
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_55N"                     , 20255 );
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_56N"                     , 20256 );
         // These two south zones do not follow the 20300 pattern of the later SAD69 south entries.
         // Instead they continue the north numbering directly, with 17S at 20257, one above 56N,
         // and 18S at 20258.
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_17S"                     , 20257 );
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_18S"                     , 20258 );
         // SAD69 south run: the code is 20300 plus the zone number, so zone 48S gives 20348.
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_48S"                     , 20348 );
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_49S"                     , 20349 );
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_50S"                     , 20350 );
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_51S"                     , 20351 );
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_52S"                     , 20352 );
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_53S"                     , 20353 );
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_54S"                     , 20354 );
         // The last entry stops at zone 55S with 20355, and there is no 56S entry in this run. A
         // new SAD69 south alias added here would follow the same rule, giving 56S the code 20356.
         _cs.AddAlias  ( -1, "SAD69_UTM_zone_55S"                     , 20355 );
      }
   }
}
