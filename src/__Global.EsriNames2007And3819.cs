/*
 * Fills lookup maps that pair integer codes with name strings. Each of the two static methods
 * takes a T_esriNamesMap and calls its Add once per pair, in ascending code order. They read
 * nothing, return nothing and keep no state of their own, so the map passed in is the only thing
 * they change. The first method adds codes from 3819 upward and the second adds codes 2007 to
 * 2130, so their literal keys do not overlap. What happens on a repeated key or a null map depends
 * on T_esriNamesMap and on the caller.
 */
namespace LorlaRel.NDK
{

   public static partial class __Global
   {

      /// <summary>
      /// Adds one entry per call to the map it receives. The codes are sparse: 4017, 4026 and 4030
      /// get no entry, so this method adds nothing a lookup for them could find.
      /// </summary>
      static void _EsriNamesMap( T_esriNamesMap _cs )
      {
         _cs.Add(3819, "HD1909"        );
         _cs.Add(3821, "TWD67"         );
         _cs.Add(3824, "TWD97"         );
         _cs.Add(3889, "IGRS"          );
         _cs.Add(3906, "MGI_1901"      );
         // 4001 maps to the plain name Unknown, while 4035 and 4054 carry longer Unknown_ names on
         // their own keys. Lookups go from code to name, and these Add calls do nothing to keep
         // names distinct.
         _cs.Add(4001, "Unknown"       );
         _cs.Add(4002, "Airy_1830"     );
         _cs.Add(4003, "Airy_Modified_1849" );
         _cs.Add(4004, "Australian_1965" );
         _cs.Add(4005, "Bessel_Amained_1841" );
         _cs.Add(4006, "Bessel_Modified" );
         _cs.Add(4007, "Bessel_Namibia"  );
         _cs.Add(4008, "Clarke_1858"     );
         _cs.Add(4009, "Clarke_1880_Arc" );
         _cs.Add(4010, "Clarke_1880_Benoit" );
         _cs.Add(4011, "Clarke_1880_IGN" );
         _cs.Add(4012, "Clarke_1880_RGS" );
         _cs.Add(4013, "Clarke_1880_SGA" );
         _cs.Add(4014, "Everest_1830_1937_Adjustment" );
         _cs.Add(4015, "Everest_1830_1967_Definition");
         _cs.Add(4016, "Everest_1830_1975_Definition");
         _cs.Add(4018, "Everest_1830_Modified" );
         _cs.Add(4019, "GRS_1980"        );
         _cs.Add(4020, "Helmert_1906"    );
         _cs.Add(4021, "Indonesian_1974" );
         _cs.Add(4022, "International_1924" );
         _cs.Add(4023, "International_1967" );
         _cs.Add(4024, "Krasovsky_1942"  );
         _cs.Add(4025, "NWL_9D"          );
         _cs.Add(4027, "Plessis_1817"    );
         _cs.Add(4028, "Struve_1860"     );
         _cs.Add(4029, "War_Office"      );
         _cs.Add(4031, "WGS_1984"        );
         _cs.Add(4032, "GEM_10C"         );
         _cs.Add(4033, "OSU86F"          );
         _cs.Add(4034, "OSU91A"          );

         _cs.Add(4035, "Unknown_ITRF_1997");

         _cs.Add(4036, "Australian_1966" );
         _cs.Add(4042, "WGS_1984_(TOPEX/POSEIDON)");
         _cs.Add(4044, "Sphere"          );
         // This key comes from the constant MRSID_LIBVERSION rather than a literal, so the code
         // this entry lands on follows that constant's value and moves if the constant changes.
         _cs.Add(MRSID_LIBVERSION, "Popular_Visualisation_CRS");
         _cs.Add(4046, "RGRDC_1986" );
         _cs.Add(4047, "GEM_10C_unadj"         );
         _cs.Add(4052, "MOLDREF99"     );
         _cs.Add(4053, "MOLDREF99M"    );
         _cs.Add(4054, "Unknown_based_on_GRS_1980_ellipsoid"        );

         _cs.Add(4075, "REGVEN"        );

         // From here on, two Add calls share a line and run left to right, so this line adds 4081
         // and then 4120. The jump between them leaves codes 4082 to 4119 without an entry.
         _cs.Add(4081, "PSAD_1956"     );		_cs.Add(4120, "Greek"         );
         _cs.Add(4121, "GGRS_1987"     );		_cs.Add(4122, "Airy_1830_Ireland_1965");
         // 4123 and 4124 are separate keys with separate names; changing one leaves the other
         // untouched.
         _cs.Add(4123, "Kuwait_Oil_Company" );	_cs.Add(4124, "KOC"           );
         _cs.Add(4125, "Souheat_1934"  );		_cs.Add(4126, "CHTRF95"       );
         _cs.Add(4127, "POLREF"        );		_cs.Add(4128, "CR95"          );
         _cs.Add(4129, "IGNF"          );		_cs.Add(4130, "Hughes_1980"   );
         _cs.Add(4131, "LGD62"         );		_cs.Add(4132, "LGD83"         );
         _cs.Add(4133, "MACARIO_SIRGAS" );		_cs.Add(4134, "ETRS_1989"     );
         _cs.Add(4135, "HAYFORD_1909_international" );	_cs.Add(4136, "LGD_1965"       );
         _cs.Add(4137, "IGM95"         );		_cs.Add(4138, "FD58"          );
         _cs.Add(4139, "EST97"         );		_cs.Add(4140, "NZGD49"        );
         // Names are stored exactly as written, hyphens included, so code that consumes them can't
         // assume identifier-safe text.
         _cs.Add(4141, "ESTLD-1992"    );		_cs.Add(4142, "RGF93"         );
         _cs.Add(4143, "ATS77"         );		_cs.Add(4144, "MGI"           );
         _cs.Add(4145, "KKJ"           );		_cs.Add(4146, "RT90"          );
         _cs.Add(4147, "Samboja"       );		_cs.Add(4148, "LKS94"         );
         _cs.Add(4149, "IGN63"         );		_cs.Add(4150, "OSNI_1952"     );
         _cs.Add(4151, "VREF97"        );		_cs.Add(4152, "DHDN"          );
         _cs.Add(4153, "NAD_Michigan"  );		_cs.Add(4154, "NAD83_CSRS98"  );
         _cs.Add(4155, "Kazakhstan_1952" );	_cs.Add(4156, "NAD_83_HARN"   );
         _cs.Add(4157, "UTM_12north"   );		_cs.Add(4158, "LAGEOS-7"      );
         _cs.Add(4159, "CRS_1993"      );		_cs.Add(4160, "Average_Terrestrial_System_1977" );
         _cs.Add(4161, "Qornoq_1927"   );		_cs.Add(4162, "Segara"        );
         _cs.Add(4163, "Voirol_Unifie_1960" );	_cs.Add(4164, "PZ_90"         );
         _cs.Add(4165, "SWEREF99"      );		_cs.Add(4166, "SKrg_91"       );
         // Parentheses are also kept verbatim in names, as in 4167 and 4168 here and in 4042 and
         // 4171.
         _cs.Add(4167, "FIN_1999_(KKJ99)" );	_cs.Add(4168, "System_34_(Belgium)" );
         _cs.Add(4169, "ITRF_93"       );		_cs.Add(4170, "MGI_1995"      );
         // The paired layout ends at 4170. This single call adds 4171, the highest literal code in
         // this method.
         _cs.Add(4171, "GPS_Survey_Marker_1988_(SMS_2000)" );
      }


      /// <summary>
      /// Takes the same map type as _EsriNamesMap and fills it the same way, one Add per code,
      /// covering 2007 to 2130.
      /// </summary>
      static void _OgcNamesMap( T_esriNamesMap _cs )
      {
         _cs.Add(2007, "ATS1977"      );
         _cs.Add(2008, "BID74"        );
         _cs.Add(2009, "BNC2004"      );
         _cs.Add(2010, "BOO92"        );
         _cs.Add(2011, "CAI03"        );
         _cs.Add(2012, "CAN03T"       );
         _cs.Add(2013, "CAN92"        );
         _cs.Add(2014, "CAR01"        );
         _cs.Add(2015, "CAR92"        );
         _cs.Add(2016, "CEA99"        );
         _cs.Add(2017, "CHR98"        );
         _cs.Add(2018, "CHU94"        );
         _cs.Add(2019, "CHU71"        );
         _cs.Add(2020, "CHV91"        );
         _cs.Add(2021, "CI032"        );
         _cs.Add(2022, "COM85"        );
         _cs.Add(2023, "COR96"        );
         _cs.Add(2024, "CPI84"        );
         _cs.Add(2025, "CUR92"        );
         _cs.Add(2026, "CYP83"        );
         _cs.Add(2027, "DEL94"        );
         _cs.Add(2028, "DRG04"        );
         _cs.Add(2029, "DRM07"        );
         _cs.Add(2030, "DRU07"        );
         _cs.Add(2031, "EAS86"        );
         _cs.Add(2032, "EAS87"        );
         _cs.Add(2033, "EAS88"        );
         _cs.Add(2034, "EAS89"        );
         _cs.Add(2035, "EAS90"        );
         _cs.Add(2036, "EAS93"        );
         _cs.Add(2037, "ECU79"        );
         _cs.Add(2038, "ECU79-1"      );
         _cs.Add(2039, "ECU79-2"      );
         _cs.Add(2040, "ECU99"        );
         _cs.Add(2041, "ECU99-1"      );
         _cs.Add(2042, "ECU99-2"      );
         _cs.Add(2043, "EQA01"        );
         _cs.Add(2044, "EQH92"        );
         _cs.Add(2045, "EQN97"        );
         // Codes 2046 to 2057 are skipped, so the run jumps from 2045 to 2058. Later gaps include
         // 2062 and 2066.
         _cs.Add(2058, "F4N94"        );
         _cs.Add(2059, "FEN95"        );
         _cs.Add(2060, "GLA85"        );
         _cs.Add(2061, "GND04"        );
         _cs.Add(2063, "GRN93"        );
         _cs.Add(2064, "HUV74"        );
         _cs.Add(2065, "HUV97"        );
         _cs.Add(2067, "INL93"        );
         _cs.Add(2068, "JOH90"        );
         _cs.Add(2069, "JOW94"        );
         _cs.Add(2070, "JOQ95"        );
         _cs.Add(2071, "JOR97"        );
         _cs.Add(2072, "JOS97"        );
         _cs.Add(2073, "JOY94"        );
         _cs.Add(2074, "KEA83"        );
         _cs.Add(2075, "KIC2003"      );
         _cs.Add(2076, "KPT99"        );
         _cs.Add(2077, "KPT99A"       );
         // The entries are ordered by code, not by name, so 2078 and 2086 sit among names that
         // would sort elsewhere alphabetically.
         _cs.Add(2078, "CAY86"        );
         _cs.Add(2079, "KTM87"        );
         _cs.Add(2080, "LMC89"        );
         _cs.Add(2084, "LVA99"        );
         _cs.Add(2085, "LVA99A"       );
         _cs.Add(2086, "CAN03S"       );
         // Slashes are kept inside names here and at 2122 and 2126 to 2128, so splitting a name on
         // slash would break these entries.
         _cs.Add(2087, "LUX93/DLE95"  );
         _cs.Add(2089, "MAN86"        );
         _cs.Add(2090, "MNR91"        );
         _cs.Add(2091, "MNR91-2"      );
         _cs.Add(2092, "MNR05"        );
         _cs.Add(2094, "NAP83"        );
         _cs.Add(2095, "NAP92"        );
         _cs.Add(2096, "NAU96"        );
         _cs.Add(2097, "NAX98"        );
         _cs.Add(2098, "NHA99"        );
         _cs.Add(2100, "NON90"        );
         _cs.Add(2105, "NSM06"        );
         _cs.Add(2106, "NSM99"        );
         _cs.Add(2107, "NSM70"        );
         _cs.Add(2108, "NSM90"        );
         _cs.Add(2109, "RGNC91-93"    );
         _cs.Add(2110, "SCS97"        );
         _cs.Add(2111, "ALG89"        );
         _cs.Add(2112, "MEX03"        );
         _cs.Add(2113, "OWI02"        );
         _cs.Add(2114, "NSM95"        );
         _cs.Add(2115, "OWI98"        );
         _cs.Add(2116, "PIJ01"        );
         _cs.Add(2117, "PIT01"        );
         _cs.Add(2118, "PIU01"        );
         _cs.Add(2119, "PNG94"        );
         _cs.Add(2120, "PPG94"        );
         _cs.Add(2121, "BER74"        );
         _cs.Add(2122, "ALG89/CGR80"  );
         _cs.Add(2123, "PRJ99"        );
         _cs.Add(2124, "PRV05"        );
         _cs.Add(2125, "PRU06"        );
         _cs.Add(2126, "RGNC91-93/LKG9295");
         _cs.Add(2127, "RGNC91-93/CEA99");
         _cs.Add(2128, "RGNC91-93/CAR94");
         _cs.Add(2129, "ROM07"        );
         // 2130 is the highest code this method adds. It adds nothing from 3819 upward, which
         // _EsriNamesMap covers.
         _cs.Add(2130, "RUB01"        );
      }



   }
}
