/*
 * Fills a name map with fixed pairs of an integer code and a name, using two private static
 * helpers. Each helper receives the map to fill and only calls Add on it. The caller owns the map
 * and decides whether both helpers fill the same instance. Entries go in mostly ascending code
 * order. Several names appear under more than one code, so a name alone does not always identify a
 * single code.
 */
using System.Xml.Serialization;

namespace LorlaRel.NDK
{
   /// <summary>
   ///  Global variables and settings.
   /// </summary>
   public static partial class __Global
   {

      /// <summary>
      /// Adds the entries of the first region, literal codes from 6670 to 6903, to the supplied
      /// map. The codes are not contiguous, so skipped codes such as 6671 or 6674 get no entry from
      /// this method. What happens if a code is already in the map is decided by
      /// T_esriNamesMap.Add.
      /// </summary>
      private static void _fillKnownCS(T_esriNamesMap _cs)
       {
         #region wgs 0-8999

          // Entries 6670 to 6678 use the RGF93_Lambert_1993 name, either alone or with a regional
          // suffix.
          _cs.Add( 6670, "RGF93_Lambert_1993" ) ;
          _cs.Add( 6672, "RGF93_Lambert_1993_Corsica" ) ;
          _cs.Add( 6673, "RGF93_Lambert_1993_Guadeloupe" ) ;
          _cs.Add( 6675, "RGF93_Lambert_1993_Martinique" ) ;
          _cs.Add( 6677, "RGF93_Lambert_1993_Reunion" ) ;
          _cs.Add( 6678, "RGF93_Lambert_1993_Guyane" ) ;
          // From 6679 to 6695 the suffix counts CC42 up to CC50, one per entry, although the codes
          // themselves skip values, for example 6679 and then 6682.
          _cs.Add( 6679, "RGF93_CC42" ) ;
          _cs.Add( 6682, "RGF93_CC43" ) ;
          _cs.Add( 6684, "RGF93_CC44" ) ; 
          _cs.Add( 6686, "RGF93_CC45" ) ;
          _cs.Add( 6688, "RGF93_CC46" ) ;
          _cs.Add( 6689, "RGF93_CC47" ) ;
          _cs.Add( 6691, "RGF93_CC48" ) ;
          _cs.Add( 6692, "RGF93_CC49" );
          _cs.Add( 6695, "RGF93_CC50" );
          _cs.Add( 6696, "RGF93_UTM_Zone_20N" );
          _cs.Add( 6697, "RGF93_UTM_Zone_21N" );
          _cs.Add( 6698, "RGR92_UTM_Zone_38S" ) ;
          _cs.Add( 6699, "RGNC91-93_UTM_Zone_58S" );
          _cs.Add( 6700, "IGN53_Mare_UTM_Zone_58S" );
          _cs.Add( 6701, "ST71_Belep_UTM_Zone_58S" );
          _cs.Add( 6702, "NEA74_Noumea_UTM_Zone_58S" );
          // Grand_Comoros is also added under 6742 below, so these two codes share one name.
          _cs.Add( 6703, "Grand_Comoros" );
          _cs.Add( 6704, "RGFG95_UTM_Zone_22N" );
          _cs.Add( 6705, "IGN_Astro_1960_UTM_Zone_28N" );
          _cs.Add( 6706, "RGR92_UTM_Zone_39S" );
          _cs.Add( 6708, "Reykjavik_Grid" );
          _cs.Add( 6709, "RGM04_UTM_Zone_38N" );
          _cs.Add( 6710, "Segara_UTM_Zone_50S" );
          _cs.Add( 6711, "BATAVIA_UTM_zone_50S" ) ;
          _cs.Add( 6712, "RGPF_UTM_Zone_6S" );
          _cs.Add( 6713, "RGPF_UTM_Zone_5S" );
          _cs.Add( 6714, "RGPF_UTM_Zone_7S" );
          _cs.Add( 6715, "RGPF_UTM_Zone_8S" );
          _cs.Add( 6716, "RGPF_UTM_Zone_9S" );
          _cs.Add( 6717, "Tutuila_American_Samoa" );
          // The entries from 6719 to 6722 alternate N and S, first for zone 4 and then for zone 5.
          _cs.Add( 6719, "NAD83_HARN_UTM_Zone_4N" );
          _cs.Add( 6720, "NAD83_HARN_UTM_Zone_4S" );
          _cs.Add( 6721, "NAD83_HARN_UTM_Zone_5N" );
          _cs.Add( 6722, "NAD83_HARN_UTM_Zone_5S" );
          _cs.Add( 6723, "RGAF09_UTM_Zone_20N" );
          _cs.Add( 6724, "RGAF09_UTM_Zone_21N" );
          _cs.Add( 6725, "RGAF09_UTM_Zone_22N" );
          _cs.Add( 6726, "Petrels_Islands" );
          _cs.Add( 6727, "Pitcairn" );
          _cs.Add( 6735, "Gan1970" );
          _cs.Add( 6736, "IGN53_Mare" );
          _cs.Add( 6737, "ST84_Ile_des_Pins" ) ;
          _cs.Add( 6738, "ST71_Belep" );
          _cs.Add( 6739, "NEA74_Noumea" );
          _cs.Add( 6741, "RGNC_1991" );
          _cs.Add( 6742, "Grand_Comoros" );
          _cs.Add( 6743, "Vatu-Lele" );
          _cs.Add( 6747, "RGM04" );
          _cs.Add( 6751, "American_Samoa_1962" );
          _cs.Add( 6753, "IGN_Astro_1960" );
          _cs.Add( 6754, "Observatoire_1951" );
          _cs.Add( 6755, "ISTS073_Astro_1969" );
          _cs.Add( 6758, "Fort_Marigot" ) ;
          _cs.Add( 6761, "Camp_Perrier" ) ;
          _cs.Add( 6762, "Tortuga" ) ;
          // The list jumps from 6762 to 6896, so codes in between get no entry here.
          _cs.Add( 6896, "N33" );
          _cs.Add( 6901, "POSGAR_98" );
          _cs.Add( 6903, "GCS_SIRGAS" );

         #endregion
        }

      /// <summary>
      /// Adds the second region's entries to the supplied map: mostly literal codes from 4277 to
      /// 4661, plus two keys taken from named constants. Like _fillKnownCS, it only calls Add on
      /// the map it is given.
      /// </summary>
      private static void _fillKnownCSEsri(T_esriNamesMap _cs)
       {
         #region esri 0-8999
         _cs.Add( 4277, "OSGB_1936" ) ;
         _cs.Add( 4278, "OSGB_1970_SN" ) ;
         _cs.Add( 4279, "OS_SN80" ) ;
         _cs.Add( 4280, "Greek" ) ;
         // 4281 and 4282 share the same name. Other names also repeat further down: Tokyo and
         // Sapporo appear twice, and MOI appears under 4296, 4303 and 4314.
         _cs.Add( 4281, "000-Rect") ;
         _cs.Add( 4282, "000-Rect") ;
         _cs.Add( 4283, "GDA_1994" ) ;
         _cs.Add( 4284, "VICGRID" );
         _cs.Add( 4285, "VICGRID94" ) ;
         _cs.Add( 4286, "Tokyo" );
         _cs.Add( 4287, "");
         _cs.Add( 4288, "");
         _cs.Add( 4289, "");
         _cs.Add( 4291, "Okinawa_Island" );
         _cs.Add( 4292, "Sapporo") ;
         _cs.Add( 4293, "Yaeyama_Island" );
         _cs.Add( 4294, "Amami_O_Shima" );
         _cs.Add( 4295, "ROC_1987" );
         _cs.Add( 4296, "MOI" );
         _cs.Add( 4297, "Johnston_Atoll_1" );
         _cs.Add( 4298, "Viti_Levu_1912" );
         _cs.Add( 4299, "Oahu_713" );
         _cs.Add( 4300, "Midway" );
         _cs.Add( 4301, "Oahu_781" );
         _cs.Add( 4302, "Lualualei" );
         _cs.Add( 4303, "MOI" );
         _cs.Add( 4304, "" );
         _cs.Add( 4306, "Tokyo" );
         _cs.Add( 4307, "JGD_2000" );
         _cs.Add( 4308, "JGD2000_2" );
         _cs.Add( 4309, "Okinawa_Island") ;
         _cs.Add( 4310, "Sapporo" ) ;
         _cs.Add( 4311, "Yaeyama_Island" );
         _cs.Add( 4312, "Amami_O_Shima" );
         _cs.Add( 4313, "ROC_1987" );
         _cs.Add( 4314, "MOI" );
         _cs.Add( 4315, "WAS74" );
         _cs.Add( 4316, "NZGD2000") ;
         _cs.Add( 4317, "Taiwan_Datum_1997" );
         _cs.Add( 4318, "Taiwan_Datum_1997_2" );
         _cs.Add( 4319, "Taiwan_Datum_1997_3" );
         // The key comes from the GIS_EPSG_WGS72 constant rather than a literal, so this entry
         // follows that constant's value. If that value collides with a code added here, the map's
         // Add decides the result.
         _cs.Add( GIS_EPSG_WGS72, "WGS_1972" );
         _cs.Add( 4324, "RGNC_1991" );
         // Same as the entry above, using the GIS_EPSG_WGS84 constant as the key.
         _cs.Add( GIS_EPSG_WGS84, "WGS_1984" );
         _cs.Add( 4463, "ISTS061_1968" );
         _cs.Add( 4470, "IGCB_1955" );
         _cs.Add( 4475, "HARN72" );
         _cs.Add( 4483, "New_Zealand_Gravity_Datum_2000" );
         _cs.Add( 4490, "China_2000" );
         _cs.Add( 4555, "NAD83_NSRS2007" );
         _cs.Add( 4558, "RRAF_1991" );
         // From 4600 to 4616 the name carries a numbered suffix that counts up with the code. 4600
         // has no suffix and 4601 is _2, so 4616 ends in _17.
         _cs.Add( 4600, "Indian_1960" );
         _cs.Add( 4601, "Indian_1960_2" );
         _cs.Add( 4602, "Indian_1960_3");
         _cs.Add( 4603, "Indian_1960_4" );
         _cs.Add( 4604, "Indian_1960_5" );
         _cs.Add( 4605, "Indian_1960_6" );
         _cs.Add( 4606, "Indian_1960_7" );
         _cs.Add( 4607, "Indian_1960_8" );
         _cs.Add( 4608, "Indian_1960_9" );
         _cs.Add( 4609, "Indian_1960_10" );
         _cs.Add( 4610, "Indian_1960_11" );
         _cs.Add( 4611, "Indian_1960_12" );
         _cs.Add( 4612, "Indian_1960_13" );
         _cs.Add( 4613, "Indian_1960_14" );
         _cs.Add( 4614, "Indian_1960_15" );
         _cs.Add( 4615, "Indian_1960_16" );
         _cs.Add( 4616, "Indian_1960_17" );
         // From here the suffixes no longer follow the code. 4617 is 15N and 4618 is 16N, then
         // 4619 jumps to 30N. Nascap names are mixed in at 4623 and from 4625 onward.
         _cs.Add( 4617, "Indian_1976_15N" );
         _cs.Add( 4618, "Indian_1976_16N" ) ;
         _cs.Add( 4619, "Indian_1976_30N" );
         _cs.Add( 4620, "Indian_1976_31N" );
         _cs.Add( 4621, "Indian_1976_32N" );
         _cs.Add( 4622, "Indian_1976_33N" );
         _cs.Add( 4623, "Indian_1975_Nascap_32N" );
         _cs.Add( 4624, "Indian_1976_35N" );
         _cs.Add( 4625, "Indian_1975_Nascap_33N" );
         _cs.Add( 4626, "Indian_1975_Nascap_34N") ;
         _cs.Add( 4627, "Indian_1975_Nascap_35N" );
         _cs.Add( 4628, "Indian_1975_Nascap_36N" );
         // 4629 ends in _37 and 4630 ends in _37N, so the two names differ only by the final
         // letter.
         _cs.Add( 4629, "Indian_1975_Nascap_37" );
         _cs.Add( 4630, "Indian_1975_Nascap_37N" );
         _cs.Add( 4631, "Born_Huechenig" );
         _cs.Add( 4632, "BATAVIA_TM_109SE" );
         _cs.Add( 4633, "WAO_SDMS" );
         _cs.Add( 4636, "Ell_52" );
         _cs.Add( 4637, "Village_Grid_1952_n9_deg" );
         _cs.Add( 4638, "Tristan_1968" );
         _cs.Add( 4639, "O_Grande_Recife" );
         _cs.Add( 4641, "OSN80_RT90" );
         // 4642 to 4646 repeat the pattern of the 4600 run: first the base name, then suffixes _2
         // to _5.
         _cs.Add( 4642, "Indonesian_Datum_1974" );
         _cs.Add( 4643, "Indonesian_Datum_1974_2" );
         _cs.Add( 4644, "Indonesian_Datum_1974_3" );
         _cs.Add( 4645, "Indonesian_Datum_1974_4" );
         _cs.Add( 4646, "Indonesian_Datum_1974_5" );
         // Codes 4647 to 4656 are skipped, so the list resumes at 4657.
         _cs.Add( 4657, "RGFG1995" );
         _cs.Add( 4658, "Reunion_1947" );
         _cs.Add( 4659, "Newfoundland_Grids" );
         _cs.Add( 4660, "Cape_Canaveral" );
         // This is the last entry of the method, so no code above 4661 gets an entry from it.
         _cs.Add( 4661, "86NE_GRID" );
         #endregion
        }

   }
}
