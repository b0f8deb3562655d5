/*
 * Registers fixed lookup data into two list objects supplied by the caller. addUnitsSafeCIRCLE
 * passes two entries to a DRAROVEL_CSUnitsList through AddAuto, each made of a numeric id, a
 * description and a five-element code array. addUnitsSafeAREA passes one hundred numeric area
 * codes with descriptive text to a DRAROVEL_CSAreaList through Add. Both methods are private
 * static members of the partial class __Global, so only code inside that class can call them, and
 * they change only the list handed in. The shown code sets no order between the two calls, and the
 * methods share no state.
 */
namespace LorlaRel.NDK
{
    using System.Runtime.InteropServices;
    using System.Drawing;
    using System.Linq;
    using System.Windows;

    using LorlaRel.NDK;

    public static partial class __Global
    {
        /// <summary>
        /// The constant is internal, so code in the assembly can read it. Because it is a const,
        /// its value is inlined at each place it is read rather than looked up at run time.
        /// </summary>
        internal const int PG_TIMETZ = 1266;

        /// <summary>
        /// Changes the caller's list in place and returns nothing, so what each entry becomes
        /// depends entirely on how AddAuto treats its three arguments.
        /// </summary>
        static void addUnitsSafeCIRCLE(
           DRAROVEL_CSUnitsList _cs
        )
        {
            // Each AddAuto call receives an id, a description and a newly built five-element int
            // array, so the two entries never share one array instance. This array combines three
            // codes from the same 904xxx range as the ids (904001, 904002 and 904101) with two
            // four-digit codes.
            _cs.AddAuto(
                904201,
                "Geodetic Survey Division of Natural Resources Canada.",
                new int[] {
                    904001,
                    904002,
                    9001,
                    904101,
                    9036
                }
            );
            // This entry has the same shape as the first, with id 904202, one above 904201. Its
            // array again holds five codes, two of them from the 904xxx range (904003 and 904103)
            // and three with four digits. Calls run in the order written, so the list receives
            // 904201 before 904202.
            _cs.AddAuto(
                904202,
                "Geodetic Survey Division of Natural Resources Canada :  North American Datum of 1927 (CGQ77).",
                new int[] {
                    904003,
                    9003,
                    9096,
                    904103,
                    9035
                }
            );

        }

        /// <summary>
        /// Fills the area list with one hundred entries whose codes run from 1224 to 1323 in
        /// strictly ascending order with no gaps, each paired with free text. Reusing a code that
        /// already appears here would pass it to Add twice, and what happens then is up to the list
        /// type.
        /// </summary>
        static void addUnitsSafeAREA(
           DRAROVEL_CSAreaList _cs
       )
        {
             // The first code, 1224, has the broadest description. Codes 1225 through 1246 that
             // follow it all carry Alaska descriptions, apart from 1231, which starts with Alaska
             // but names the Chukchi Sea and Wrangel Island.
             _cs.Add(1224, "World.");
             _cs.Add(1225, "Alaska - onshore and offshore.");
             _cs.Add(1226, "Alaska - Aleutian Islands East of 180 W.");
             _cs.Add(1227, "Alaska - Aleutian Islands West of 180 W.");
             _cs.Add(1228, "Alaska - Barrow and North Slope east of 141 W onshore and offshore.");
             _cs.Add(1229, "Alaska - Bristol Bay and Cape Newenham.");
             _cs.Add(1230, "Alaska - Cape Lisburne to Point Barrow - onshore and offshore.");
             _cs.Add(1231, "Alaska - Chukchi Sea including Wrangel Island.");
             _cs.Add(1232, "Alaska - Coastal Navigation - onshore and offshore.");
             _cs.Add(1233, "Alaska - east of 147 W.");
             _cs.Add(1234, "Alaska - East of 150 W.");
             _cs.Add(1235, "Alaska - east of 152 W - onshore and offshore.");
             _cs.Add(1236, "Alaska - East of 154 W and Sanak Island.");
             _cs.Add(1237, "Alaska - east of 158W.");
             _cs.Add(1238, "Alaska - islands east of 172 W.");
             _cs.Add(1239, "Alaska - islands west of 172W.");
             _cs.Add(1240, "Alaska - North Slope");
             _cs.Add(1241, "Alaska - Point Barrow and North Slope west of 141 W onshore and offshore.");
             _cs.Add(1242, "Alaska - Prince William Sound east of 150 W.");
             _cs.Add(1243, "Alaska - St Lawrence Island.");
             _cs.Add(1244, "Alaska - Wrangell and Harbord islands.");
             _cs.Add(1245, "Alaska - Yakutat and Gulf of Alaska east of 150 W.");
             _cs.Add(1246, "Alaska North Slope - east of 146 W.");
             _cs.Add(1247, "Argentina onshore and offshore.");
             _cs.Add(1248, "Argentina - onshore and offshore (between 48 S and 52 S and east of 72 W.");
             _cs.Add(1249, "Western Aleutian Islands - West of 178W - near and north of Shemya Island.");
             _cs.Add(1250, "Antarctica.");
             _cs.Add(1251, "Aruba - onshore.");
             _cs.Add(1252, "Australia onshore and offshore.");
             _cs.Add(1253, "Australia - onshore Tasmania, the nearest offshore islands and surrounding waters.");
             _cs.Add(1254, "Belgium onshore.");
             _cs.Add(1255, "Belize - onshore and offshore.");
             _cs.Add(1256, "United States (USA) - Mariana islands - Guam.");
             _cs.Add(1257, "Wake Atoll.");
             _cs.Add(1258, "Bolivia - onshore.");
             _cs.Add(1259, "Brazil - onshore and offshore between 24 W and 42 W.");
             _cs.Add(1260, "British Virgin Islands.");
             _cs.Add(1261, "Bulgaria - east of 24 E offshore.");
             // Codes 1262 through 1273 carry Canada descriptions, and 1273 also names Denmark.
             _cs.Add(1262, "Canada onshore and offshore.");
             _cs.Add(1263, "Canada onshore between 168 W and 130 W including Offshore West Coast.");
             // Code 1264 passes exactly the same description text as 1266, so the strings alone
             // cannot tell these two areas apart and only the numeric code distinguishes them.
             _cs.Add(1264, "Canada onshore and offshore - Alberta, British Columbia, Manitoba, Northwest Territories, Nunavut, Saskatchewan, Yukon.");
             _cs.Add(1265, "Canada onshore and offshore - Alberta Nunavut Saskatchewan Northwest Territories Manitoba.");
             _cs.Add(1266, "Canada onshore and offshore - Alberta, British Columbia, Manitoba, Northwest Territories, Nunavut, Saskatchewan, Yukon.");
             _cs.Add(1267, "Canada onshore and offshore east of 90 W and west of 78 W");
             _cs.Add(1268, "Canada Newfoundland - onshore and offshore.");
             _cs.Add(1269, "Canada - Manitoba - Ottawa River - onshore between 77 30 W and 74 W and 45 16 N and 46 10 N.");
             _cs.Add(1270, "Canada - Maritime provinces - Nova Scotia, New Brunswick, Prince Edward Island - land and sea mainly within 300 nautical miles of Sable and Deer Islands");
             _cs.Add(1271, "Canada onshore and offshore - Quebec provinces - Gulf of St Lawrence Estuary, parts of St Lawrence River, Anticosti Island, major Gulf Islands avoiding US and other regional datums.");
             _cs.Add(1272, "Canada onshore and offshore - Ontario - Hudson Bay, parts of James Bay and Nottaway Rupert and Moose Rivers");
             _cs.Add(1273, "Canada and Denmark onshore and offshore - Greenland");
             _cs.Add(1274, "Caribbean Cayman Bonaire Islands - onshore and offshore.");
             _cs.Add(1275, "Caribbean Turks Caicos Islands - onshore and offshore.");
             _cs.Add(1276, "Chile onshore and offshore.");
             // The descriptions for 1277 and 1278 differ only by the hyphen after Colombia, so any
             // comparison of text treats them as different strings even though they read the same.
             _cs.Add(1277, "Colombia Panama Venezuela onshore and offshore.");
             _cs.Add(1278, "Colombia - Panama Venezuela onshore and offshore.");
             _cs.Add(1279, "Colombia Ecuador Guyana Peru Venezuela onshore and offshore.");
             _cs.Add(1280, "Colombia Guyana Venezuela onshore and offshore.");
             _cs.Add(1281, "Costa Rica - onshore and offshore.");
             _cs.Add(1282, "Cyprus - onshore and offshore.");
             _cs.Add(1283, "Denmark - onshore and offshore.");
             _cs.Add(1284, "Denmark - onshore and offshore - including Faroe Islands.");
             _cs.Add(1285, "Denmark - Greenland.");
             _cs.Add(1286, "Denmark - Faroes Greenland Iceland.");
             _cs.Add(1287, "Dominican Republic - eastern half.");
             _cs.Add(1288, "Dominican Republic - western half.");
             _cs.Add(1289, "Ecuador - onshore and offshore.");
             _cs.Add(1290, "Egypt - onshore and offshore.");
             _cs.Add(1291, "Eritrea - onshore and offshore.");
             _cs.Add(1292, "Guadeloupe France.");
             // From 1293 to 1323 every description begins with "Europe - " followed by a list of
             // countries. Several of these lists differ by only one country or by a trailing
             // qualifier. For example, 1304, 1305 and 1306 differ only in the coast distance
             // figure of 100, 200 or 50 km.
             _cs.Add(1293, "Europe - Albania onshore and offshore.");
             _cs.Add(1294, "Europe - Albania Austria Bosnia & Herzegovina Croatia Czech Republic Hungary Macedonia Poland Romania Serbia Montenegro Slovakia Slovenia Ukraine onshore and offshore.");
             _cs.Add(1295, "Europe - Albania Bosnia & Herzegovina Croatia Italy Malta Montenegro Romania Serbia Slovenia Ukraine onshore and offshore.");
             _cs.Add(1296, "Europe - Albania Bosnia & Herzegovina Croatia Italy Malta Romania Serbia Slovenia Ukraine onshore and offshore.");
             _cs.Add(1297, "Europe - Albania Bosnia & Herzegovina Croatia Macedonia Romania Serbia Slovenia Ukraine onshore and offshore.");
             _cs.Add(1298, "Europe - Albania Croatia Italy Montenegro Serbia Slovenia onshore and offshore north along coastline onshore and offshore.");
             _cs.Add(1299, "Europe - Albania Croatia Italy Montenegro Serbia Slovenia onshore and offshore between 08 E and 20 E.");
             _cs.Add(1300, "Europe - Albania Greece Yugoslavia onshore and offshore - near Corfu Island.");
             _cs.Add(1301, "Europe - Albania Greece Italy Malta Serbia Montenegro onshore and offshore.");
             _cs.Add(1302, "Europe - Albania Germany Italy Malta Poland Serbia Montenegro offshore only onshore 100 km from coast");
             _cs.Add(1303, "Europe - Albania Malta Poland Tunisia offshore only onshore within 100 km from coast.");
             _cs.Add(1304, "Europe - Albania offshore only onshore within 100 km from coast.");
             _cs.Add(1305, "Europe - Albania offshore only onshore within 200 km from coast.");
             _cs.Add(1306, "Europe - Albania offshore only onshore within 50 km from coast.");
             _cs.Add(1307, "Europe - Andorra France Spain onshore and offshore.");
             _cs.Add(1308, "Europe - Austria Czech Republic Hungary Poland Slovakia Slovenia Ukraine onshore and offshore.");
             _cs.Add(1309, "Europe - Belarus onshore and offshore.");
             _cs.Add(1310, "Europe - Belarus Latvia Lithuania Poland Russian Federation Ukraine onshore and offshore Baltic Sea Kaliningrad.");
             _cs.Add(1311, "Europe - Belarus Latvia Lithuania Poland Russian Federation Ukraine onshore and offshore.");
             _cs.Add(1312, "Europe - Belarus Lithuania Poland onshore and offshore.");
             _cs.Add(1313, "Europe - Belarus Lithuania Poland Russian Federation Ukraine onshore and offshore Baltic Sea Kaliningrad.");
             _cs.Add(1314, "Europe - Belarus Poland Russian Federation Ukraine onshore and offshore Baltic Sea Kaliningrad.");
             _cs.Add(1315, "Europe - Belgium France Germany Luxembourg Netherlands onshore and offshore.");
             _cs.Add(1316, "Europe - Belgium France Germany Luxembourg Monaco Netherlands Switzerland onshore and offshore.");
             _cs.Add(1317, "Europe - Belgium France Germany Luxembourg Monaco onshore and offshore.");
             _cs.Add(1318, "Europe - Belgium France Germany Luxembourg Monaco Spain onshore and offshore.");
             _cs.Add(1319, "Europe - Belgium France Luxembourg Netherlands United Kingdom onshore and offshore.");
             _cs.Add(1320, "Europe - Belgium France Luxembourg Netherlands United Kingdom onshore and offshore - between 05 W and 459 E.");
             _cs.Add(1321, "Europe - Belgium France Luxembourg Netherlands Germany United Kingdom onshore and offshore.");
             _cs.Add(1322, "Europe - Bosnia & Herzegovina Bulgaria Croatia Kosovo Serbia Montenegro Romania onshore and offshore.");
             // This is the last entry, code 1323. After one call, the list holds codes 1224
             // through 1323 from this method, added to whatever it contained before.
             _cs.Add(1323, "Europe - Bosnia & Herzegovina Croatia Serbia Montenegro Romania Slovakia Serbia Montenegro onshore and offshore.");
        }
    }

}
