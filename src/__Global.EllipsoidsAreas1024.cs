/*
 * Registers reference data into two kinds of lists, each keyed by an integer code: ellipsoid
 * definitions and area-of-use descriptions. The two ellipsoid methods call Add on a
 * DRAROVEL_CSEllipsoidList with a code, a name and two numbers. They also call AddAlias to attach
 * extra names to a code already added. The two area methods call Add on a DRAROVEL_CSAreaList with
 * a code and a description. Some area codes come from named constants, including the PostgreSql
 * type constants, and the ESRI area descriptions come from the static fields below through _rsrc
 * rather than from literals.
 */
namespace LorlaRel.NDK
{
    public static partial class __Global{
        //**** RSRC *************************
        public static string GIS_RS_EPSG_907024;
        /// <summary>
        /// _areas_esri passes each field in this block by reference to _rsrc. The fields are
        /// public, static and not readonly, so code outside this class can assign them as well.
        /// </summary>
        public static string GIS_RS_EPSG_907025;
        public static string GIS_RS_EPSG_907026;
        public static string GIS_RS_EPSG_907027;
        public static string GIS_RS_EPSG_907028;
        public static string GIS_RS_EPSG_907029;
        public static string GIS_RS_EPSG_907030;
        public static string GIS_RS_EPSG_907031;
        public static string GIS_RS_EPSG_907032;
        public static string GIS_RS_EPSG_907033;
        public static string GIS_RS_EPSG_907034;
        public static string GIS_RS_EPSG_907035;
        public static string GIS_RS_EPSG_907036;
        public static string GIS_RS_EPSG_907037;
        public static string GIS_RS_EPSG_907038;
        public static string GIS_RS_EPSG_907039;
        public static string GIS_RS_EPSG_907040;
        public static string GIS_RS_EPSG_907041;
        public static string GIS_RS_EPSG_907042;
        public static string GIS_RS_EPSG_907043;
        /// <summary>
        /// The suffix of this field and the code it is registered under in _areas_esri are both
        /// 901044. The pairing of field and code therefore holds here too, even though every
        /// neighbouring field uses the 9070xx pattern.
        /// </summary>
        public static string GIS_RS_EPSG_901044;
        public static string GIS_RS_EPSG_907045;
        public static string GIS_RS_EPSG_907046;
        public static string GIS_RS_EPSG_907047;
        public static string GIS_RS_EPSG_907048;
        //**** RSRC *************************

        //PostgreSql types
        internal const int PG_DATE = 1082;
        /// <summary>
        /// PG_DATE, PG_TIME and PG_TIMESTAMP are also passed as area codes in _areas_general (1082,
        /// 1083 and 1114). Editing any of these values also renumbers an area entry.
        /// </summary>
        internal const int PG_TIME = 1083;
        internal const int PG_TIMESTAMP = 1114;

        /// <summary>
        /// Also used as the area code 1028 in _areas_general, so changing this value moves the
        /// "Sphere of equivalent surface" entry to a different code.
        /// </summary>
        public const int CSPROJ_Equidistant_Cylindrical = 1028;

        /// <summary>
        /// Fills the given list with ellipsoids under codes 1024 and 7001 to 7059, passing a code,
        /// a name and two numbers per entry. Every AddAlias call here passes -1 as its first
        /// argument, an extra name as its second and, as its last, the code of an ellipsoid this
        /// method has already added. Several names can therefore lead to one entry.
        /// </summary>
        static void _ellipsoids_ogp1( DRAROVEL_CSEllipsoidList _cs ) {
            // Code 1024 is also used by the "World Authalic Sphere" area in _areas_general. The
            // ellipsoid list and the area list are different types, so the same number appears in
            // both without being the same entry.
            _cs.Add( 1024, "Authalic Sphere (R=6371000)",
             6378137, 298.257222101
            );

            _cs.Add( 7001, "Airy 1830",
             6377563.396, 299.3249646
            );

            _cs.Add( 7002, "Airy Modified 1849",
             6377340.189, 299.3249646
            );

            _cs.Add( 7003, "Australian National Spheroid",
             6378160, 298.25
            );
            // The same target code can take more than one alias; 7013, 7030 and 7050 also receive
            // two aliases each.
            _cs.AddAlias(-1, "Australian 1965", 7003 );
            _cs.AddAlias(-1, "New South Wales 1971", 7003 );

            _cs.Add( 7004, "Bessel 1841",
             6377397.155, 299.1528128
            );

            _cs.Add( 7005, "Bessel Modified",
             6377492.018, 299.1528128
            );

            _cs.Add( 7007, "Clarke 1858",
             6378293.639, 294.2606764
            );

            _cs.Add( 7008, "New York 1866 (Clarke 1866)",
             6378206.4, 294.9786982
            );

            _cs.Add( 7009, "Clarke 1880 (Clarke 1866 Modified)",
             6378450.047, 294.978684677
            );

            _cs.Add( 7010, "Everest (1830 Revised 1967:1 (Everest 1830))",
             6378300.79, 293.4662346
            );

            _cs.Add( 7011, "Clarke 1880 (IGN)",
             6378249.2, 293.46602
            );

            _cs.Add( 7012, "Clarke 1880 (RGS), Clarke 1880 Cape",
             6378249.145, 293.465
            );
            // The alias call comes directly after the Add for its target code, and every AddAlias
            // call in this method follows that pattern. Keep the pair together when moving
            // entries.
            _cs.AddAlias( -1, "Clarke 1880 (Cape)", 7012 );

            _cs.Add( 7013, "Clarke 1880 (Arbitrary), Clarke 1880 Palestine 1923",
             6378249.145, 293.4663077
            );
            _cs.AddAlias( -1, "Clarke 1880 (Arbitrary)", 7013 );
            _cs.AddAlias( -1, "Palestine 1923", 7013 );

            _cs.Add( 7014, "Clarke 1880 Benoit (Clarke 1880 Modified)",
             6378249.2, 293.46598
            );

            _cs.Add( 7015, "Everest (1830 Arbitrary 1967:2)",
             6377276.345, 300.8017
            );
            _cs.AddAlias( -1, "Everest Adjusted 1937", 7015 );

            _cs.Add( 7016, "Everest (1830 India 1967:3)",
             6377298.556, 300.8017
            );

            _cs.Add( 7018, "Everest (1830 Malay 1967:4)",
             6377304.063, 300.8017
            );

            _cs.Add( 7019, "Geodetic Reference System 1980",
             6378137, 298.257222101
            );
            _cs.AddAlias( -1, "GRS80", 7019 );

            _cs.Add( 7020, "Helmert 1906",
             6378200.0, 298.3
            );


            _cs.Add( 7021, "Indonesian National Spheroid",
             6378160.000, 298.247
            );

            _cs.Add( 7022, "International ellipsoid 1924, Hayford ellipsoid",
              6378388, 297
            );
            _cs.AddAlias( -1, "Hayford", 7022 );

            _cs.Add( 7023, "International ellipsoid 1967",
             6378160, 298.25
            );

            _cs.Add( 7024, "Krassowsky 1940",
             6378245, 298.3
            );

            _cs.Add( 7025, "NWL 9D",
             6378145, 298.25
            );
            _cs.AddAlias( -1, "Naval Weapons Laboratory", 7025 );

            _cs.Add( 7027, "Plessis 1817 France",
             6376523,	308.64
            );

            _cs.Add( 7028, "International 1924",
             6378298.3, 294.73
            );

            _cs.Add( 7029, "NWL-10D",
             6378300, 296
            );
            _cs.AddAlias( -1, "Naval Weapons Laboratory 1965", 7029 );

            _cs.Add( 7030, "Clarke 1866",
             6378137, 298.257223563
            );
            _cs.AddAlias( -1, "United States Survey Foot", 7030 );
            _cs.AddAlias( -1, "NAD27", 7030 );

            _cs.Add( 7031, "World Geodetic System 1984",
             6378137, 298.257223563
            );

            _cs.Add( 7032, "Clarke 1880 (International Foot)",
             6378136.2, 298.257223563
            );
            _cs.Add( 7033, "Clarke 1880 (International Metre)",
             6378136.3, 298.257223563
            );
            _cs.Add( 7034, "Clarke 1880 (Benoit 1895 A)",
             6378249.138, 293.4663077
            );

            // Five entries (7035, 7048, 7052, 7057 and 7059) pass 0 as the second number. Every
            // other entry in this method passes a value between 293.465 and 308.64, so the second
            // number may be zero.
            _cs.Add( 7035, "Sphere (R=6371000)",
             6371000, 0
            );

            _cs.Add( 7036, "WGS_1984 Authalic Sphere (R=6371007.181)",
             6378160, 298.247167427
            );

            _cs.Add( 7041, "Clarke (other)",
             6378135, 298.257
            );

            _cs.Add( 7042, "Everest (other, by interpolation)",
             6377299.36, 300.8017
            );

            _cs.Add( 7043, "WGS 66 Army Map Service",
             6378135, 298.26
            );
            _cs.AddAlias( -1, "WGS 1966", 7043 );

            _cs.Add( 7044, "Everest India 1956",
             6377301.243, 300.8017255
            );

            _cs.Add( 7045, "Everest 1830",
             6377299.151, 300.8017255
            );

            _cs.Add( 7046, "Delambre 1810",
             6377483.865, 299.1528128
            );
            _cs.AddAlias( -1, "Delambre 1808", 7046 );

            _cs.Add( 7048, "Sphere (R=6371007)",
             6371007, 0
            );
            _cs.AddAlias( -1, "Sphere 6371007", 7048 );

            _cs.Add( 7049, "Equation of the Earth",
             6378140, 298.257
            );

            _cs.Add( 7050, "Equation of Maupertius 1738",
             6378160, 298.25
            );
            _cs.AddAlias( -1, "Maupertius 1738", 7050 );
            _cs.AddAlias( -1, "Maupertius", 7050 );

            _cs.Add( 7051, "Plessis 1817 (France Grid)",
             6377019.27, 300
            );

            _cs.Add( 7052, "Sphere (R = 6370997)",
             6370997, 0
            );
            _cs.AddAlias( -1, "Sphere 6370997", 7052 );

            _cs.Add( 7053, "Danish 1876",
             6378270, 297
            );

            // Code 7055 is added ahead of 7054, so codes in this method are not registered in
            // strictly ascending order.
            _cs.Add( 7055, "NWL 9E, MERIT-83 elliptical convention",
              6378306.3696,	293.4663077
            );

            _cs.Add( 7054, "New International 1967",
             6378136, 298.257839303
            );

            _cs.Add( 7056, "Everest 1830 (RT90) / Everest South East Asia 1984?",
             6377295.664, 300.8017
            );

            _cs.Add( 7057, "Sphere (Radius 6371228)",
             6371228, 0
            );

            _cs.Add( 7058, "Clarke (other than ARC or OSTN)",
             6378273 , 298.27941
            );
            
            // This is the last entry of this method. The 9050xx codes are added separately by
            // _ellipsoids_esri.
            _cs.Add( 7059, "Sphere of Nutical Radius",
             6378137, 0
            );
        }

        /// <summary>
        /// Adds four entries under the six-digit codes 905002 to 905005 and registers no aliases.
        /// These codes lie outside the 1024 and 7001–7059 range used by _ellipsoids_ogp1, so
        /// filling one list with both methods does not repeat a code.
        /// </summary>
        static void _ellipsoids_esri(DRAROVEL_CSEllipsoidList _cs) {
            _cs.Add(905002, "ESRI_GRS_1980_Authalic_Sphere",
             6378166, 298.3
            );

            _cs.Add(905003, "ESRI_Sphere_EMRP",
             6378150, 298.3
            );

            _cs.Add(905004, "ESRI_Sphere_ERM_Arithmetic_Mean_Radius",
             6378155, 298.3
            );

            _cs.Add(905005, "ESRI_Sphere_IERS_Mean_Radius",
             6376896, 302.78
            );
        }
        
        /// <summary>
        /// Fills an area list with one free-text description per code, the literal codes running
        /// from 1024 to 1123. Seven entries take their codes from named constants instead of
        /// literals; four of those constants are declared above (1028, 1082, 1083, 1114). Changing
        /// any such constant silently renumbers the matching area.
        /// </summary>
        static void _areas_general( DRAROVEL_CSAreaList _cs ) {
            _cs.Add( 1024, "World Authalic Sphere" );
            _cs.Add( 1025, "Antarctic" );
            _cs.Add( 1026, "Arctic" );
            _cs.Add( 1027, "North America" );
            // CSPROJ_Equidistant_Cylindrical is 1028, which places this entry between the literal
            // codes 1027 and 1030. The following line likewise takes its code from a constant.
            _cs.Add( CSPROJ_Equidistant_Cylindrical   , "Sphere of equivalent surface" );
            _cs.Add( CSPROJ_Equidistant_Cylindrical_Spherical, "Sphere of equivalent volume" );
            _cs.Add( 1030, "World" );
            _cs.Add( 1031, "World - N hemisphere" );
            _cs.Add( 1032, "World - S hemisphere" );
            // PG_ACLITEM supplies the code for this entry, which sits between the literal codes
            // 1032 and 1034.
            _cs.Add( PG_ACLITEM, "Europe - ETRS89 extent; Europe - OSGB and Ireland" );
            // Descriptions are plain string literals of any length. They contain semicolons,
            // degree signs, apostrophes and non-ASCII letters, and Add receives each one exactly
            // as written.
            _cs.Add( 1034, "North America - onshore and offshore: Canada - Alberta; British Columbia (BC); Manitoba; New Brunswick (NB); Newfoundland and Labrador; Northwest Territories (NWT); Nova Scotia (NS); Nunavut; Ontario; Prince Edward Island (PEI); Quebec; Saskatchewan; Yukon. United States (USA) - Alabama; Alaska (mainland); Arizona; Arkansas; California; Colorado; Connecticut; Delaware; Florida; Georgia; Idaho; Illinois; Indiana; Iowa; Kansas; Kentucky; Louisiana; Maine; Maryland; Massachusetts; Michigan; Minnesota; Mississippi; " );
            _cs.Add( 1035, "Alabama" );
            _cs.Add( 1036, "Alaska (mainland)" );
            _cs.Add( 1037, "California - onshore and offshore; Nevada; Utah - north of 40°37'N between 114°W and 109°W; Wyoming" );
            _cs.Add( 1038, "Nevada" );
            _cs.Add( 1039, "Utah - north of 40°37'N between 114°W and 109°W" );
            _cs.Add( 1040, "Wyoming" );
            // The code comes from CSPROJ_Krovak_North_Oriented rather than a literal, so this
            // entry's position among 1040 and 1042 depends on that constant's value.
            _cs.Add( CSPROJ_Krovak_North_Oriented, "Europe - onshore between 48°30'N and 55°N, 12°E and 25°E; Poland - onshore and offshore between 52.8°N and 54.05°N, 14.57°E and 17.4°E; Sweden - onshore and offshore between 54.85°N and 74°N, 6°W and 21.15°E; United Kingdom (UK) - onshore and offshore west of 6°W between 49°30'N and 61°N, east of 6°W between 49°30'N and 59°N" );
            _cs.Add( 1042, "Europe" );
            _cs.Add( 1043, "Czech Republic; Czechia; Slovakia - onshore" );
            _cs.Add( 1044, "Poland - west of 17.4°E, east of 14.57°E; Sweden - west of 21.15°E, east of 10°E; United Kingdom (UK) - provides any resident of Isle of Man with access to transformation between Douglas datum and ETRS89; UK - west of 6°W; Wales - Isle of Anglesey" );
            _cs.Add( 1045, "Latvia" );
            _cs.Add( 1046, "Sweden - west of 21.15°E, east of 10°E" );
            _cs.Add( 1047, "Estonia - mainland" );
            _cs.Add( 1048, "Great Britain and Isle of Man" );
            _cs.Add( 1049, "Antigua and Barbuda" );
            _cs.Add( 1050, "Kingston, Jamaica - Kingston" );
            _cs.Add( 1051, "Central America" );
            _cs.Add( 1052, "Belize" );
            _cs.Add( 1053, "Guatemala and Mexico - southeast Mexico; Honduras - onshore; Nicaragua - onshore; Panamá; El Salvador - onshore" );
            _cs.Add( 1054, "Belize; El Salvador - onshore; Guatemala; Honduras - onshore; Nicaragua - onshore; Mexico - onshore south east of 90°W" );
            _cs.Add( 1055, "Caribbean and Central America" );
            _cs.Add( 1056, "Caribbean" );
            _cs.Add( 1057, "The Bahamas; Cuba; Honduras" );
            _cs.Add( 1058, "The Bahamas" );
            _cs.Add( 1059, "Austria - Felddrifting; Belgium - Felddrifting; Denmark - onshore east of 10°E; Germany - onshore east and west of 10°E; Netherlands - onshore" );
            _cs.Add( 1060, "Belgium - BELREF" );
            _cs.Add( 1061, "Denmark - onshore east of 10°E" );
            _cs.Add( 1062, "France - onshore metropolitan France only (that is, F1 only"  );
            _cs.Add( 1063, "Germany - scale 1:100000 to 1:1000000 Topographic" );
            _cs.Add( 1064, "Germany - scale 1:200000 Topographic - onshore east of 10°E" );
            _cs.Add( 1065, "Germany - scale 1:200000 Topographic - onshore west of 10°E" );

            _cs.Add( 1066, "Netherlands" );
            _cs.Add( 1067, "Hispaniola - onshore and offshore between 3°N and 19.95°N, 76°W and 68.9°W" );
            _cs.Add( 1068, "Dominican Republic - onshore and offshore between 17.47°N and 19.88°N, 72.1°W and 68.3°W" );
            _cs.Add( 1069, "Haiti and Dominican Republic - onshore and offshore between 17.47°N and 19.88°N, 72.5°W and 68.3°W" );
            _cs.Add( 1070, "Puerto Rico and Virgin Islands of the United States - Onshore and offshore between 17.5°N and 18.56°N, 67.75°W and 64.75°W" );
            _cs.Add( 1071, "Puerto Rico - Onshore and offshore between 17.81°N and 18.57°N, 67.99°W and 65.59°W" );
            _cs.Add( 1072, "United States (USA)" );
            _cs.Add( 1073, "United States (USA) - CONUS, Alaska, Hawaii, American Samoa, Guam, Northern Mariana Islands, Puerto Rico and US Virgin Islands." );
            _cs.Add( 1074, "Germany - BETA2007" );
            _cs.Add( 1075, "Montenegro - Montenegro onshore and offshore between 41.85°N and 43.55°N, 18.45°E and 20.35°E." );

            //Europe North
            _cs.Add( 1076, "Norway - Kart- norske forskningsinstitutter (KartnorgeAS, Odin Forvaltning AS, Skogmærn, Hoyskolen i Hedmark, Ullensaker Kommune and Norwegian Public Roads Administration (NPRA))" );
            _cs.Add( 1077, "Estonia" );
            _cs.Add( 1078, "Finland; Norway - onshore between 57.93°N and 71.17°N, 4.98°E and 31.26°E" );
            _cs.Add( 1079, "Norway - mainland west of 30°E between 57.93°N and 71.17°N, 4.98°E and 31.26°E" );
            _cs.Add( 1080, "Sweden - onshore between 54.85°N and 74°N, 6°W and 21.15°E" );
            _cs.Add( 1081, "Sweden - east of 10°E" );

            // PG_DATE and PG_TIME give these two entries the codes 1082 and 1083, and the literal
            // run resumes at 1084 below.
            _cs.Add(PG_DATE, "Sweden - west of 10°E"  );
            _cs.Add(PG_TIME, "Avpitok Island to Hutchinson Island, Florida Panhandle"  );
            _cs.Add( 1084, "Avpitok Island to Hutchinson Island, Florida Panhandle; Gulf of Mexico south of 24°N east of 84°W"  );
            _cs.Add( 1085, "Hutchinson Island, Florida, to Trudie, Washington"  );

            _cs.Add( 1086, "Côte d'Ivoire" );
            _cs.Add( 1087, "Nigeria - Nigeria Federal Survey Department and Surveyor General of Ports and Harbours Port Harcourt."  );
            _cs.Add( 1088, "Timbuktu" );
            _cs.Add( 1089, "Uganda - Uganda, south of 4°12'N between 28°E and 35°E."  );
            _cs.Add( 1090, "Zambia" );
            _cs.Add( 1091, "Zambia - west of 24°E" );
            _cs.Add( 1092, "Nigeria - Customs and Excise, Nigeria 1:60000 and larger scales within the boundaries of:"  );

            _cs.Add( 1093, "Albania - onshore between 39.64°N and 42.67°N, 18.96°E and 21.06°E." );
            _cs.Add( 1094, "Albania - onshore between 41°N and 42.67°N, 19.35°E and 21.06°E and offshore between 40°N and 42.45°N, 17.88°E to 19.65°E." );
            _cs.Add( 1095, "China - Asia – China onshore and offshore between 73.02°N and 3.83°N, 75.98°E and 135.09°E, east of 90°E excluding Line Islands" );
            _cs.Add( 1096, "Mauritania" );
            _cs.Add( 1097, "Bosnia and Herzegovina" );
            _cs.Add( 1098, "Line Islands  Line Islands east of 180° between 7.87°N and 4.37°N" );
            _cs.Add( 1099, "France; Monaco - Europe - onshore" );

            _cs.Add( 1100, "France; Monaco - St. Pierre and Miquelon" );
            _cs.Add( 1101, "France; Italy; Switzerland" );
            _cs.Add( 1102, "France; Italy - SW of front France" );
            _cs.Add( 1103, "France; Italy; Switzerland - N of front France" );
            _cs.Add( 1104, "France; Italy - SE of front France" );
            _cs.Add( 1105, "Sudan" );
            _cs.Add( 1106, "Kosovo" );
            _cs.Add( 1107, "Åland Islands" );

            _cs.Add( 1108, "Republic of Kosovo" );
            _cs.Add( 1109, "Algeria - offshore between 34.66°N and 34.93°N, 4.85°E and 5.26°E" );
            _cs.Add( 1110, "China - Vietnam - offshore between 9.1°N and 12.5°N, 107.6°E and 110.1°E" );
            _cs.Add( 1111, "Guyana onshore" );
            _cs.Add( 1112, "Ireland - Offshore west of 12°W between 51.06°N and 55.5°N." );

            _cs.Add( 1113, "Ireland - Offshore west of 6°W between 51.06°N and 55.5°N.");
            // PG_TIMESTAMP (1114) supplies the code between the literal codes 1113 and 1115.
            _cs.Add( PG_TIMESTAMP, "Bangladesh, Bhutan, China, India, Myanmar (Burma), Nepal and Pakistan.");
            _cs.Add( 1115, "Southwest Algeria.");
            _cs.Add( 1116, "Small area onshore.");
            _cs.Add( 1117, "Canada - New Brunswick, Nova Scotia and Prince Edward Island - onshore; USA - Eastern third of Maine, New Hampshire and Vermont; Massachusetts east of 73°30'W; Rhode Island east of 73°30'W.");
            _cs.Add( 1118, "Austria");
            _cs.Add( 1119, "Austria - Felddrifting");
            _cs.Add( 1120, "Austria - BEV_AT-GIS V1.54");
            _cs.Add( 1121, "Austria - GIS Steiermark 2005");
            _cs.Add( 1122, "Belgium - forecast area");
            // This is the last general area. The six-digit ESRI codes are added separately by
            // _areas_esri.
            _cs.Add( 1123, "Faroe Islands - NVG");
        }

        /// <summary>
        /// Adds 25 entries, each pairing a code with the result of _rsrc for the field whose suffix
        /// matches that code. Because the field is passed by ref, _rsrc can both read it and assign
        /// it. The codes run from 907024 to 907048, except the twenty-first entry, which uses
        /// 901044.
        /// </summary>
        static void _areas_esri(DRAROVEL_CSAreaList _cs) {
            // Each line pairs code N with field GIS_RS_EPSG_N. When adding or removing a line,
            // change the code, the field reference and the field declaration together.
            _cs.Add( 907024, _rsrc( ref GIS_RS_EPSG_907024 ) );
            _cs.Add( 907025, _rsrc( ref GIS_RS_EPSG_907025 ) );
            _cs.Add( 907026, _rsrc( ref GIS_RS_EPSG_907026 ) );
            _cs.Add( 907027, _rsrc( ref GIS_RS_EPSG_907027 ) );
            _cs.Add( 907028, _rsrc( ref GIS_RS_EPSG_907028 ) );
            _cs.Add( 907029, _rsrc( ref GIS_RS_EPSG_907029 ) );
            _cs.Add( 907030, _rsrc( ref GIS_RS_EPSG_907030 ) );
            _cs.Add( 907031, _rsrc( ref GIS_RS_EPSG_907031 ) );
            _cs.Add( 907032, _rsrc( ref GIS_RS_EPSG_907032 ) );
            _cs.Add( 907033, _rsrc( ref GIS_RS_EPSG_907033 ) );
            _cs.Add( 907034, _rsrc( ref GIS_RS_EPSG_907034 ) );
            _cs.Add( 907035, _rsrc( ref GIS_RS_EPSG_907035 ) );
            _cs.Add( 907036, _rsrc( ref GIS_RS_EPSG_907036 ) );
            _cs.Add( 907037, _rsrc( ref GIS_RS_EPSG_907037 ) );
            _cs.Add( 907038, _rsrc( ref GIS_RS_EPSG_907038 ) );
            _cs.Add( 907039, _rsrc( ref GIS_RS_EPSG_907039 ) );
            _cs.Add( 907040, _rsrc( ref GIS_RS_EPSG_907040 ) );
            _cs.Add( 907041, _rsrc( ref GIS_RS_EPSG_907041 ) );
            _cs.Add( 907042, _rsrc( ref GIS_RS_EPSG_907042 ) );
            _cs.Add( 907043, _rsrc( ref GIS_RS_EPSG_907043 ) );
            // Here the code and the field both use 901044, so this line keeps to the same pairing
            // of code and field as its neighbours.
            _cs.Add( 901044, _rsrc( ref GIS_RS_EPSG_901044 ) );
            _cs.Add( 907045, _rsrc( ref GIS_RS_EPSG_907045 ) );
            _cs.Add( 907046, _rsrc( ref GIS_RS_EPSG_907046 ) );
            _cs.Add( 907047, _rsrc( ref GIS_RS_EPSG_907047 ) );
            _cs.Add( 907048, _rsrc( ref GIS_RS_EPSG_907048 ) );
        }
    }

}
