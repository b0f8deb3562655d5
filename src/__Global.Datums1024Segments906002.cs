/*
 * Fills datum lists with fixed entries through two private helpers on the static partial __Global
 * class. Each helper takes a DRAROVEL_CSDatumList and runs a straight sequence of Add calls. Each
 * Add passes an integer id, a display name and two more integer codes. defineCS1 also interleaves
 * AddAlias calls that attach extra name strings to an id. No state is kept here: every entry goes
 * into the list the caller passes in, and because the helpers are private, only code inside
 * __Global can invoke them.
 */
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Data.OleDb;
using SysIO = global::System.IO;
using SysSql = global::System.Data.SqlClient;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Global stuff here.
    /// </summary>
    public static partial class __Global
    {

        /// <summary>
        /// Registers the first block of entries: literal ids from 1024 to 1100, a run from 6003 to
        /// 6013, and a few ids taken from __Global constants. When an entry has aliases, its
        /// AddAlias calls come directly after its Add, pass -1 first and end with that entry's id.
        /// An entry may carry zero, one or two aliases; for example 1031 gets two and 1032 gets
        /// none.
        /// </summary>
        private static void defineCS1(
            DRAROVEL_CSDatumList _cs
        )
        {
          _cs.Add( 1024, "TM65 / Irish Grid"                   , 7004, 3817 ) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:1039"                   , 1024 ) ;
            // Here the fourth argument is 0. Among the literal ids from 1024 to 1100 the same
            // holds for 1043, 1044, 1045, 1046, 1056, 1061, 1071, 1072, 1074 and 1095, while every
            // other entry in that range passes a nonzero code.
            _cs.Add( 1025, "Israeli Grid 1993"                 , 7050, 0) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:1045"                   , 1025 ) ;
            _cs.Add( 1026, "Local Citm (Rigi / Karlsruhe)"     , 7019, 3830 ) ;
            /* Alias */ _cs.AddAlias( -1, "karlsruhe1880_rigi"          , 1026 ) ;
            // The id comes from a __Global constant rather than a literal, and the alias on the
            // next line uses the same constant, so the entry and its alias stay tied together
            // whatever value the constant holds.
            _cs.Add( __Global.CSPROJ_Equidistant_Cylindrical_Spherical, "Equidistant Cylindrical Spherical (RadiusSphere=6378159.087)", 7019, 3894 ) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:54043"                  ,  __Global.CSPROJ_Equidistant_Cylindrical_Spherical ) ;
            _cs.Add( 1031, "Merchich"                           , 7004, 3914 ) ;
            /* Alias */ _cs.AddAlias( -1, "codMerchich"                 , 1031 ) ;
            /* Alias */ _cs.AddAlias( -1, "mer85nm"                     , 1031 ) ;
            _cs.Add( 1032, "Kertau 1968"                        , 7019, 5584 ) ;
            // As with the Equidistant entry, a __Global constant supplies both the id and the
            // alias target, while the neighbouring Kertau 1968 entries use the literals 1032, 1034
            // and 1035.
            _cs.Add( __Global.PG_ACLITEM                                , "Kertau 1968 / Johor"                  , 7019, 4064 ) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:3417"                   ,  __Global.PG_ACLITEM ) ;
            _cs.Add( 1034, "Kertau 1968 / Pahang"               , 7019, 4076 ) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:3418"                   , 1034 ) ;
            _cs.Add( 1035, "Kertau 1968 / Selangor"             , 7019, 4084 ) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:3419"                   , 1035 ) ;
            _cs.Add( 1036, "Palestine 1923 / Israel CS Grid"    , 7019, 4476 ) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:1048"                   , 1036 ) ;
            _cs.Add( 1037, "Kouwadjo L"                         , 7022, 4290 ) ;
            _cs.Add( 1038, "Point Noire 1948"                   , 7019, 4477 ) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:2046"                   , 1038 ) ;
            // Same pattern again: the Krovak constant gives both the entry's id and its alias
            // target, while the codes 7019 and 4905 are literals.
            _cs.Add( __Global.CSPROJ_Krovak_North_Oriented              , "S-JTSK (Ferro) / Krovak"                         , 7019, 4905 ) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:5244"                   ,  __Global.CSPROJ_Krovak_North_Oriented ) ;
            _cs.Add( 1042, "MOLDREF99"                          , 7019, 4832 ) ;
            /* Alias */ _cs.AddAlias( -1, "moldref99geog"               , 1042 ) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:2043"                   , 1042 ) ;
            // Unlike its neighbours, this entry passes 1024 as its third argument, outside the
            // 7000-range values that the other entries in this method use.
            _cs.Add( 1043, "Israel 1993"                        , 1024, 0) ;
            _cs.Add( 1044, "TM75 / Irish Grid"                  , 7022, 0) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:1043"                   , 1044 ) ;
            /* Alias */ _cs.AddAlias( -1, "Xian 1980 / 3-degree GK zone 25", 1044 ) ;
            _cs.Add( 1045, "Massachusetts State Plane Coordinate System 1983", 7024, 0) ;
            _cs.Add( 1046, "Xian 1980 / 3-degree GK zone 25"    , 7022, 0) ;
            /* Alias */ _cs.AddAlias( -1, "1037"                        , 1046 ) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:2374"                   , 1046 ) ;
            _cs.Add( 1047, "Reseau National Belge 1972"         , 7019, 4560 ) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:31600"                  , 1047 ) ;
            _cs.Add( 1048, "Carthage"                           , 7004, 1230 ) ;
            /* Alias */ _cs.AddAlias( -1, "1034"                        , 1048 ) ;
            _cs.Add( 1052, "Yemen NGN96"                        , 7004, 5226 ) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:3835"                   , 1052 ) ;
            _cs.Add( 1053, "SPBS80"                             , 7015, 5236 ) ;
            /* Alias */ _cs.AddAlias( -1, "spbs80geog"                  , 1053 ) ;
            // The name and both codes match entry 1052 exactly, so the two entries differ only by
            // their ids and by their aliases, EPSG:3835 and EPSG:3838.
            _cs.Add( 1055, "Yemen NGN96"                        , 7004, 5226 ) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:3838"                   , 1055 ) ;
            _cs.Add( 1056, "South Yemen"                        , 7019, 0) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:3827"                   , 1056 ) ;
            _cs.Add( 1057, "ETRS89 / PP1992"                    , 7019, 5260 ) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:5205"                   , 1057 ) ;
            _cs.Add( 1058, "Real Alberto 1940"                  , 7019, 5267 ) ;
            /* Alias */ _cs.AddAlias( -1, "realAlberto"                 , 1058 ) ;
            _cs.Add( 1060, "Stereo 70"                          , 7019, 5327 ) ;
            /* Alias */ _cs.AddAlias( -1, "codStereo70"                 , 1060 ) ;
            _cs.Add( 1061, "Romania System 1975"                , 7019, 0) ;
            /* Alias */ _cs.AddAlias( -1, "romania1975"                 , 1061 ) ;
            _cs.Add( 1062, "Marco Geocentrico Nacional de Mexico 88", 7019, 5351) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:6050"                   , 1062 ) ;
            _cs.Add( 1063, "Corrego Alegre 1961 / Geocentrico"  , 7019, 5374) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:6052"                   , 1063 ) ;
            _cs.Add( 1064, "Baikal 1979 / Lake Baikal"          , 7019, 5375) ;
            _cs.Add( 1065, "Xian 1980"                          , 7030, 5376) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:5891"                   , 1065 ) ;
            _cs.Add( 1066, "Gan 1970 / Laccadive"               , 7019, 5377) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:5864"                   , 1066 ) ;
            _cs.Add( 1067, "Bermuda 1957 / UTM zone 20N"        , 7019, 5378) ;
            _cs.Add( 1068, "Tete"                               , 7030, 5384) ;
            _cs.Add( 1069, "NZ Geodetic Datum 1949              ), 0 User Defined", 7019, 5395) ;
            _cs.Add( 1070, "Naparima 72"                        , 7008, 5470) ;
            _cs.Add( 1071, "ELD79"                              , 7007, 0) ;
            _cs.Add( 1072, "Chos Malal 1914"                    , 7008, 0) ;
            /* Alias */ _cs.AddAlias( -1, "Osni52"                      , 1072 ) ;
            _cs.Add( 1073, "POSGAR"                             , 7019, 5501) ;
            /* Alias */ _cs.AddAlias( -1, "pacificShelf"                , 1073 ) ;
            _cs.Add( 1074, "Sirgas"                             , 7022, 0) ;
            _cs.Add( 1075, "RGFG95"                             , 7050, 6195) ;
            _cs.Add( 1076, "ATF"                                , 7019, 5553) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:17031"                  , 1076 ) ;
            _cs.Add( 1077, "Nord de Guerre"                     , 7024, 5590) ;
            _cs.Add( 1078, "Ain el Abd 1970"                    , 7019, 5599) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:4230"                   , 1078 ) ;
            _cs.Add( 1081, "REGCAN95"                           , 7004, 5826) ;
            /* Alias */ _cs.AddAlias( -1, "regcan95geog"                , 1081 ) ;
            _cs.Add( 1095, "NAD27"                              , 7019, 0) ;			
            /* Alias */ _cs.AddAlias( -1, "nad27"                       , 1095 ) ;
            _cs.Add( 1100, "SIRGAS 2000"                        , 7019, 6177) ;
            /* Alias */ _cs.AddAlias( -1, "EPSG:4674"                   , 1100 ) ;
            // These two entries take their ids from __Global constants, pass 7001 and 7002 as
            // third arguments with 0 as the fourth, and receive no aliases.
            _cs.Add( __Global.SDESDO_INTERP_GRAPHIC_TEXT                , " (MS Spragues Approximation of MS IAU 1976)"        , 7001, 0) ;
            _cs.Add( __Global.SDESDO_INTERP_RASTER_POLYGON              , " (semimajor=1737400, semiminor=1737400)"            , 7002, 0) ;
            // From 6003 to 6013 the third argument mirrors the id's last digits, as 6003 with 7003
            // and 6013 with 7013. The one exception is 6006, which passes 7046. Every entry in
            // this run passes 0 as its fourth argument, and none gets an alias.
            _cs.Add( 6003                                               , "Mars 2000 (semi-major=3396200.0, semi-minor=3376200.0", 7003, 0) ;
            _cs.Add( 6004                                               , "Mars 2000D (semi-major=3397000, semi-minor=3375000)", 7004, 0) ;
            _cs.Add( 6005                                               , "Venus 2000 (Magellan) (mean radius=6051800.0)"    , 7005, 0) ;
            _cs.Add( 6006                                               , "Venus 2000 (VIRA: mean radius=6051000)"            , 7046, 0) ;
            _cs.Add( 6007                                               , "Venus 2000D (mean radius=6052000)"                , 7007, 0) ;
            _cs.Add( 6008                                               , "Moon 2000 (mean radius=1738120, Smithsonian)"    , 7008, 0) ;
            _cs.Add( 6009                                               , "Moon 2000D (mean radius=1738140)"                , 7009, 0) ;
            _cs.Add( 6010                                               , "(mean radius=3190000 and f=1.053435885 given as 271.2236 by Archinal 2005)", 7010, 0) ;
            _cs.Add( 6011                                               , "Mercury 2000 (semimajor=2440530, semiminor=2438260)", 7011, 0) ;
            _cs.Add( 6012                                               , "Mercury 2000D (semimajor=2441000, semiminor=2439000)", 7012, 0) ;
            _cs.Add( 6013                                               , "(mean radius=1561000 and f=1/0.745 as given by Archinal 2005)", 7013, 0) ;
        }

        /// <summary>
        /// Registers the second block, ids from 906002 to 906263, each named "Segment" followed by
        /// its own id, with no AddAlias calls. The third argument is either a 7000-range code or a
        /// 905xxx code. The fourth is either 0 or a 901xxx code.
        /// </summary>
        private static void defineCS2(
            DRAROVEL_CSDatumList _cs
        )
        {
          // The first three entries pair each id with a third argument exactly 1000 lower, from
          // 906002 with 905002 to 906004 with 905004; 906007 further down passes 905005 instead.
          _cs.Add( 906002, "Segment 906002"                    , 905002, 0) ;
            _cs.Add( 906003, "Segment 906003"                  , 905003, 0) ;
            _cs.Add( 906004, "Segment 906004"                  , 905004, 0) ;
            // These two entries switch to the codes 7053 and 7056 as their third argument and
            // still pass 0 as the fourth.
            _cs.Add( 906005, "Segment 906005"                  , 7053, 0) ;
            _cs.Add( 906006, "Segment 906006"                  , 7056, 0) ;
            _cs.Add( 906007, "Segment 906007"                  , 905005, 0) ;
            _cs.Add( 906036, "Segment 906036"                   , 7036, 0) ;
            // From here on the fourth argument is mostly a nonzero 901xxx code, such as 901112 for
            // 906101. The entries 906103, 906260, 906261 and 906262 keep 0.
            _cs.Add( 906101, "Segment 906101"                   , 7004, 901112) ;
            _cs.Add( 906102, "Segment 906102"                   , 7004, 901121) ;
            _cs.Add( 906103, "Segment 906103"                   , 7012, 0) ;
            _cs.Add( 906202, "Segment 906202"                   , 7015, 901125) ;
            _cs.Add( 906203, "Segment 906203"                   , 7044, 901126) ;
            _cs.Add( 906206, "Segment 906206"                   , 7012, 901114) ;
            // This is the only entry in this block that pairs a 905xxx third argument with a
            // nonzero fourth argument, 901150.
            _cs.Add( 906207, "Segment 906207"                   , 905004, 901150) ;
            _cs.Add( 906218, "Segment 906218"                   , 7022, 901118) ;
            _cs.Add( 906221, "Segment 906221"                   , 7022, 901109) ;
            _cs.Add( 906229, "Segment 906229"                   , 7053, 901111) ;
            _cs.Add( 906235, "Segment 906235"                   , 7022, 901145) ;
            _cs.Add( 906240, "Segment 906240"                   , 7012, 901116) ;
            _cs.Add( 906241, "Segment 906241"                   , 7022, 901119) ;
            _cs.Add( 906243, "Segment 906243"                   , 7008, 901132) ;
            _cs.Add( 906245, "Segment 906245"                   , 7022, 901115) ;
            _cs.Add( 906249, "Segment 906249"                   , 7022, 901147) ;
            _cs.Add( 906257, "Segment 906257"                   , 7024, 901160) ;
            _cs.Add( 906260, "Segment 906260"                   , 7008, 0) ;
            _cs.Add( 906261, "Segment 906261"                   , 7004, 0) ;
            _cs.Add( 906262, "Segment 906262"                   , 7004, 0) ;
            // Closes the block at 906263 with 7022 and 901165. The ids are not contiguous, so
            // ranges such as 906008 to 906035 get no entry from this method.
            _cs.Add( 906263, "Segment 906263"                   , 7022, 901165) ;
        }
    }
}
