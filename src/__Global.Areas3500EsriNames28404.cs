using System.Runtime.CompilerServices;

using LorlaRel.NDK;

namespace LorlaRel.NDK
{
  public static partial class __Global
  {

    /// <summary>
    /// Fills the area name list with codes 3500 to 3599, one entry per code in ascending order with
    /// no gaps. A few names occur twice, for example "Katanga_1955_Katanga_Lambert" under both 3578
    /// and 3597, so names do not identify a code uniquely. The method only adds entries and never
    /// clears the list first, so calling it twice on the same list adds every code a second time.
    /// </summary>
    static void AddAreas3500( DRAROVEL_CSAreaList _cs )
    {
      // On macOS (Cocoa) the method returns before adding anything, so the list passed in stays exactly as
      // it was. Callers on that platform must cope with lookups in this range finding nothing.
      if ( System.Environment.OSVersion.Platform == System.PlatformID.MacOSX )
      {
          return;
      }

        _cs.Add( 3500, @"S. Jtsk - East" );
      _cs.Add( 3501, @"S. Jtsk - West" );
      _cs.Add( 3502, @"HD72 / EOV" );
      _cs.Add( 3503, @"Beograd 1964 - Serbia" );
      _cs.Add( 3504, @"Hermannskogel" );
      _cs.Add( 3505, @"MGI - West Austria" );
      _cs.Add( 3506, @"MGI - Central Austria" );
      _cs.Add( 3507, @"MGI - East Austria" );
      _cs.Add( 3508, @"S.JTSK03/5 - East" );
      _cs.Add( 3509, @"S.JTSK03/5 - West" );
      _cs.Add( 3510, @"S.JTSK03/5_Bruno-Brno" );
      _cs.Add( 3511, @"02.JTSK - East" );
      _cs.Add( 3512, @"02.JTSK - West" );
      _cs.Add( 3513, @"S-JTSK_(Ferro)_Krovak" );
      _cs.Add( 3514, @"MGI_Slovenia_Grid" );
      _cs.Add( 3515, @"MGI_Slovenia_Grid_Civil" );
      _cs.Add( 3516, @"MGI_1901_Slovenia_Grid" );
      _cs.Add( 3517, @"MGI_M34_Slovenia_Grid" );
      _cs.Add( 3518, @"MGI_M31_Slovenia_Grid" );
      _cs.Add( 3519, @"MGI_1901_Balkans_zone_5" );
      _cs.Add( 3520, @"MGI_1901_Balkans_zone_6" );
      _cs.Add( 3521, @"MGI_1901_Balkans_zone_7" );
      _cs.Add( 3522, @"MGI_1901_Balkans_zone_8" );
      _cs.Add( 3523, @"ETRS89_Kp2000_Bornholm" );
      _cs.Add( 3524, @"ETRS89_Kp2000_Zealand" );
      _cs.Add( 3525, @"ETRS89_Kp2000_Jutland" );
      _cs.Add( 3526, @"ETRS89_TM30" );
      _cs.Add( 3527, @"ED50(ED77)_UTM_zone_29N" );
      _cs.Add( 3528, @"ED50(ED77)_UTM_zone_30N" );
      _cs.Add( 3529, @"ED50(ED77)_UTM_zone_31N" );
      _cs.Add( 3530, @"ED50(ED77)_UTM_zone_32N" );
      _cs.Add( 3531, @"ED50(ED77)_UTM_zone_33N" );
      _cs.Add( 3532, @"ED50(ED77)_UTM_zone_34N" );
      _cs.Add( 3533, @"ED50(ED77)_UTM_zone_35N" );
      _cs.Add( 3534, @"ED50(ED77)_UTM_zone_36N" );
      _cs.Add( 3535, @"ED50_3_degree_GK_zone_9" );
      _cs.Add( 3536, @"ED50_3_degree_GK_zone_10" );
      _cs.Add( 3537, @"ED50_3_degree_GK_zone_11" );
      _cs.Add( 3538, @"ED50_3_degree_GK_zone_12" );
      _cs.Add( 3539, @"ED50_UTM_zone_28N" );
      _cs.Add( 3540, @"ED50_UTM_zone_38N" );
      _cs.Add( 3541, @"ED50_UTM_zone_39N" );
      _cs.Add( 3542, @"ED50_UTM_zone_40N" );
      _cs.Add( 3543, @"ED50_UTM_zone_41N" );
      _cs.Add( 3544, @"ED50_3_degree_GK_zone_13" );
      _cs.Add( 3545, @"ED50_3_degree_GK_zone_14" );
      _cs.Add( 3546, @"ETRS89_TM35FIN(E,N)" );
      _cs.Add( 3547, @"HTRS96_UTM_zone_37N" );
      _cs.Add( 3548, @"HTRS96_UTM_zone_38N" );
      _cs.Add( 3549, @"HTRS96_UTM_zone_39N" );
      _cs.Add( 3550, @"HTRS96_UTM_zone_40N" );
      _cs.Add( 3551, @"HTRS96_UTM_zone_41N" );
      _cs.Add( 3552, @"HTRS96_UTM_zone_42N" );
      _cs.Add( 3553, @"HTRS96_UTM_zone_43N" );
      _cs.Add( 3554, @"HTRS96_UTM_zone_44N" );
      _cs.Add( 3555, @"HTRS96_Croatia_TM" );
      _cs.Add( 3556, @"HTRS96_Croatia_LCC" );
      _cs.Add( 3557, @"HTRS96_Balkans_zone_7" );
      _cs.Add( 3558, @"HTRS96_Balkans_zone_8" );
      _cs.Add( 3559, @"CH1903+_LV95" );
      _cs.Add( 3560, @"MOLDREF99_Stereo_70__Moldova_" );
      _cs.Add( 3561, @"Old_Hawaiian_UTM_zone_4N" );
      _cs.Add( 3562, @"Old_Hawaiian_UTM_zone_5N" );
      _cs.Add( 3563, @"ISN93_Lambert_1993" );
      _cs.Add( 3564, @"ISN93_Lambert_1993___miles" );
      _cs.Add( 3565, @"NAD83(CSRS)_New_Brunswick_Stereographic_(ModifiedOld)" );
      _cs.Add( 3566, @"NAD83(CSRS)_MTM_zone_5" );
      _cs.Add( 3567, @"NAD83(CSRS)_MTM_zone_15" );
      _cs.Add( 3568, @"RGNC91-93_Lambert_New_Caledonia" );
      _cs.Add( 3569, @"ST74_UTM_zone_8N" );
      _cs.Add( 3570, @"ST74_UTM_zone_9N" );
      _cs.Add( 3571, @"ST74_UTM_zone_10N" );
      _cs.Add( 3572, @"RGPF_UTM_zone_5S" );
      _cs.Add( 3573, @"RGPF_UTM_zone_6S" );
      _cs.Add( 3574, @"RGPF_UTM_zone_7S" );
      _cs.Add( 3575, @"IGN53_Mare_UTM_zone_57S" );
      _cs.Add( 3576, @"ST87_Ouvea_UTM_zone_58S" );
      _cs.Add( 3577, @"NEA74_Noumea_Lambert" );
      _cs.Add( 3578, @"Katanga_1955_Katanga_Lambert" );
      _cs.Add( 3579, @"Fiji_Map_Grid" );
      _cs.Add( 3580, @"Indiana_State_Plane_West__Survey_feet" );
      _cs.Add( 3581, @"Indiana_State_Plane_West__FIPS_1302__Metres" );
      _cs.Add( 3582, @"NAD83_HARN_StatePlane_Tennessee_FIPS_4100_Feet" );
      _cs.Add( 3583, @"PRS92_Luzon_grid_zone_1" );
      _cs.Add( 3584, @"PRS92_Luzon_grid_zone_2" );
      _cs.Add( 3585, @"PRS92_Luzon_grid_zone_3" );
      _cs.Add( 3586, @"PRS92_Luzon_grid_zone_4" );
      _cs.Add( 3587, @"PRS92_Visayas_grid_zone_1" );
      _cs.Add( 3588, @"PRS92_Visayas_grid_zone_2" );
      _cs.Add( 3589, @"PRS92_Visayas_grid_zone_3" );
      _cs.Add( 3590, @"PRS92_Mindanao_grid_zone_1" );
      _cs.Add( 3591, @"PRS92_Mindanao_grid_zone_2" );
      _cs.Add( 3592, @"PRS92_Mindanao_grid_zone_3" );
      _cs.Add( 3593, @"PRS92_Mindanao_grid_zone_4" );
      _cs.Add( 3594, @"ETRS89_PCS_Lambert_Zone_IV" );
      _cs.Add( 3595, @"ETRS89_PCS_Lambert_Zone_V" );
      _cs.Add( 3596, @"ETRS89_PCS_Lambert_Zone_VI" );
      _cs.Add( 3597, @"Katanga_1955_Katanga_Lambert" );
      _cs.Add( 3598, @"Katanga_1955_Katanga_Gauss_zone_A" );
      _cs.Add( 3599, @"Katanga_1955_Katanga_Gauss_zone_B" );

    }

    /// <summary>
    /// Fills the alternative-vendor name map, keyed by numeric code. Several names repeat under
    /// different codes (for example "Pulkovo_1942_CS63_Zone_C0" under both 28404 and 28462, and
    /// "Amersfoort_RD_New" under 28991 and 28992), so a lookup from name back to code cannot be
    /// assumed to give one answer. Keys are never repeated within this method.
    /// </summary>
    static void AddEsriNames28404( T_esriNamesMap _cs)
    {

      // Same platform guard as in the area list: on Cocoa the map is left unchanged, so no vendor
      // name can be found for these codes there.
      if (System.Environment.OSVersion.Platform == System.PlatformID.MacOSX)
      {
          return;
      }

     _cs.Add( 28404, @"Pulkovo_1942_CS63_Zone_C0" );
      _cs.Add( 28405, @"Pulkovo_1942_CS63_Zone_C1" );
      _cs.Add( 28406, @"Pulkovo_1942_CS63_Zone_C2" );
      _cs.Add( 28407, @"Pulkovo_1942_CS63_Zone_C3" );
      _cs.Add( 28408, @"Pulkovo_1942_CS63_Zone_C4" );
      _cs.Add( 28409, @"Pulkovo_1942_CS63_Zone_C5" );
      _cs.Add( 28410, @"Pulkovo_1942_CS63_Zone_C6" );
      _cs.Add( 28411, @"Pulkovo_1942_CS63_Zone_C7" );
      _cs.Add( 28412, @"Pulkovo_1942_CS63_Zone_C8" );
      _cs.Add( 28413, @"Pulkovo_1942_CS63_Zone_C9" );
      _cs.Add( 28414, @"Pulkovo_1942_CS63_Zone_C10" );
      _cs.Add( 28415, @"Pulkovo_1942_CS63_Zone_C11" );
      _cs.Add( 28416, @"Pulkovo_1942_CS63_Zone_C12" );
      _cs.Add( 28417, @"Pulkovo_1942_CS63_Zone_C13" );
      _cs.Add( 28418, @"Pulkovo_1942_CS63_Zone_C14" );
      _cs.Add( 28419, @"Pulkovo_1942_CS63_Zone_C15" );
      _cs.Add( 28420, @"Pulkovo_1942_CS63_Zone_C16" );
      _cs.Add( 28421, @"Pulkovo_1942_CS63_Zone_C17" );
      _cs.Add( 28422, @"Pulkovo_1942_CS63_Zone_C18" );
      _cs.Add( 28423, @"Pulkovo_1942_CS63_Zone_C19" );
      _cs.Add( 28424, @"Pulkovo_1942_CS63_Zone_C20" );
      _cs.Add( 28425, @"Pulkovo_1942_CS63_Zone_C21" );
      _cs.Add( 28426, @"Pulkovo_1942_CS63_Zone_C22" );
      _cs.Add( 28427, @"Pulkovo_1942_CS63_Zone_C23" );
      _cs.Add( 28428, @"Pulkovo_1942_CS63_Zone_C24" );
      _cs.Add( 28429, @"Pulkovo_1942_CS63_Zone_C25" );
      _cs.Add( 28430, @"Pulkovo_1942_CS63_Zone_C26" );
      _cs.Add( 28431, @"Pulkovo_1942_CS63_Zone_C27" );
      _cs.Add( 28432, @"Pulkovo_1942_CS63_Zone_C28" );
      // Codes 28462 to 28470 repeat the names of 28404 to 28412, zones C0 to C8, under a second
      // set of codes. Keep both sets in step when editing a zone name.
      _cs.Add( 28462, @"Pulkovo_1942_CS63_Zone_C0" );
      _cs.Add( 28463, @"Pulkovo_1942_CS63_Zone_C1" );
      _cs.Add( 28464, @"Pulkovo_1942_CS63_Zone_C2" );
      _cs.Add( 28465, @"Pulkovo_1942_CS63_Zone_C3" );
      _cs.Add( 28466, @"Pulkovo_1942_CS63_Zone_C4" );
      _cs.Add( 28467, @"Pulkovo_1942_CS63_Zone_C5" );
      _cs.Add( 28468, @"Pulkovo_1942_CS63_Zone_C6" );
      _cs.Add( 28469, @"Pulkovo_1942_CS63_Zone_C7" );
      _cs.Add( 28470, @"Pulkovo_1942_CS63_Zone_C8" );
      _cs.Add( 28471, @"Pulkovo_1942_GK_Zone_2N" );
      _cs.Add( 28472, @"Pulkovo_1942_GK_Zone_3N" );
      _cs.Add( 28473, @"Pulkovo_1942_GK_Zone_4N" );
      _cs.Add( 28474, @"Pulkovo_1942_GK_Zone_5N" );
      _cs.Add( 28475, @"Pulkovo_1942_GK_Zone_6N" );
      _cs.Add( 28476, @"Pulkovo_1942_GK_Zone_7N" );
      _cs.Add( 28477, @"Pulkovo_1942_GK_Zone_8N" );
      _cs.Add( 28478, @"Pulkovo_1942_GK_Zone_9N" );
      _cs.Add( 28479, @"Pulkovo_1942_GKCS63_Zone_10N" );
      _cs.Add( 28480, @"Pulkovo_1942_GKCS63_Zone_11N" );
      _cs.Add( 28481, @"Pulkovo_1942_GKCS63_Zone_12N" );
      _cs.Add( 28482, @"Pulkovo_1942_GKCS63_Zone_13N" );
      _cs.Add( 28483, @"Pulkovo_1942_GKCS63_Zone_14N" );
      _cs.Add( 28484, @"Pulkovo_1942_GKCS63_Zone_15N" );
      _cs.Add( 28485, @"Pulkovo_1942_GKCS63_Zone_16N" );
      _cs.Add( 28486, @"Pulkovo_1942_GKCS63_Zone_17N" );
      _cs.Add( 28487, @"Pulkovo_1942_GKCS63_Zone_18N" );
      _cs.Add( 28488, @"Pulkovo_1942_GKCS63_Zone_19N" );
      _cs.Add( 28489, @"Pulkovo_1942_GKCS63_Zone_20N" );
      _cs.Add( 28490, @"Pulkovo_1942_GKCS63_Zone_21N" );
      _cs.Add( 28491, @"Pulkovo_1942_GKCS63_Zone_22N" );
      _cs.Add( 28492, @"Pulkovo_1942_GKCS63_Zone_23N" );
      // This entry stands alone between the Pulkovo block, which ends at 28492, and the Amersfoort
      // codes.
      _cs.Add( 28600, @"ED_1950_UTM_Zone_NM0_GCS_ED_1950" );
      _cs.Add( 28991, @"Amersfoort_RD_New" );
      _cs.Add( 28992, @"Amersfoort_RD_New" );
      _cs.Add( 29100, @"Batavia_TM_109_SE" );
      _cs.Add( 29101, @"Batavia_UTM_zone_49S" );
      // The SAD_1969 zone names appear under three separate code runs: 29118 to 29122, 29168 to
      // 29172 and 29177 to 29195. The same zone name therefore maps from up to three codes; for
      // example "SAD_1969_UTM_Zone_18N" comes from 29118, 29168, 29178 and 29192.
      _cs.Add( 29118, @"SAD_1969_UTM_Zone_18N" );
      _cs.Add( 29119, @"SAD_1969_UTM_Zone_19N" );
      _cs.Add( 29120, @"SAD_1969_UTM_Zone_20N" );
      _cs.Add( 29121, @"SAD_1969_UTM_Zone_21N" );
      _cs.Add( 29122, @"SAD_1969_UTM_Zone_22N" );
      _cs.Add( 29168, @"SAD_1969_UTM_Zone_18N" );
      _cs.Add( 29169, @"SAD_1969_UTM_Zone_19N" );
      _cs.Add( 29170, @"SAD_1969_UTM_Zone_20N" );
      _cs.Add( 29171, @"SAD_1969_UTM_Zone_21N" );
      _cs.Add( 29172, @"SAD_1969_UTM_Zone_22N" );
      _cs.Add( 29177, @"SAD_1969_UTM_Zone_17N" );
      _cs.Add( 29178, @"SAD_1969_UTM_Zone_18N" );
      // Code 29179 is also held in the constant GIS_DGNLT_RIS, so changing or removing this entry
      // affects whatever reads that constant.
      _cs.Add( 29179, @"SAD_1969_UTM_Zone_19N" );
      _cs.Add( 29180, @"SAD_1969_UTM_Zone_20N" );
      _cs.Add( 29181, @"SAD_1969_UTM_Zone_21N" );
      _cs.Add( 29182, @"SAD_1969_UTM_Zone_22N" );
      _cs.Add( 29183, @"SAD_1969_UTM_Zone_23N" );
      // The Corrego_Alegre run skips 29186. Zones 23S and 25S each appear twice: 29184 and 29188
      // both give 23S, and 29185 and 29190 both give 25S.
      _cs.Add( 29184, @"Corrego_Alegre_UTM_zone_23S" );
      _cs.Add( 29185, @"Corrego_Alegre_UTM_zone_25S" );
      _cs.Add( 29187, @"Corrego_Alegre_UTM_zone_22S" );
      _cs.Add( 29188, @"Corrego_Alegre_UTM_zone_23S" );
      _cs.Add( 29189, @"Corrego_Alegre_UTM_zone_24S" );
      _cs.Add( 29190, @"Corrego_Alegre_UTM_zone_25S" );
      _cs.Add( 29191, @"SAD_1969_UTM_Zone_17N" );
      _cs.Add( 29192, @"SAD_1969_UTM_Zone_18N" );
      _cs.Add( 29193, @"SAD_1969_UTM_Zone_19N" );
      _cs.Add( 29194, @"SAD_1969_UTM_Zone_20N" );
      _cs.Add( 29195, @"SAD_1969_UTM_Zone_21N" );
      // These two codes reuse Pulkovo zone names that already appear in the 284xx block (C3 and
      // 4N).
      _cs.Add( 29220, @"Pulkovo_1942_CS63_Zone_C3" );
      _cs.Add( 29221, @"Pulkovo_1942_GK_Zone_4N" );
      _cs.Add( 29333, @"Irish_Transverse_Mercator" );
      _cs.Add( 29635, @"Sierra_Leone_1968_UTM_zone_28N" );
      _cs.Add( 29636, @"Sierra_Leone_1968_UTM_zone_29N" );
      _cs.Add( 29738, @"Sierra_Leone_1924_New_Colony_Grid" );
      _cs.Add( 29739, @"Sierra_Leone_1924_New_War_Office_Grid" );

    }

  }
}
