/*
 * Registers a fixed table of alternative names for projected coordinate systems, each paired with
 * an integer code, on the list object passed in. The method runs straight through a sequence of
 * AddAlias calls with literal arguments and no branching, so every call happens on each
 * invocation, in source order. The names fall into three groups: one UTM83 label, a run of NAD27
 * UTM zone labels for northern and southern zones, and a run of EPSG-prefixed labels whose digits
 * match the code they are given.
 */
namespace LorlaRel.NDK
{
    public static partial class __Global
    {
        /// <summary>
        /// Takes the list to populate and returns nothing; its whole effect goes through AddAlias
        /// on that argument. Each call passes -1 as its first argument, so a change to that value
        /// has to be made on every line. What happens when a name is added that the list already
        /// holds is decided inside the list type, not here.
        /// </summary>
        private static void AddProjectedCsAliases26870(DRAROVEL_CSProjectedCoordinateSystemList _cs)
        {
            // The opening entry gives the code 26870, the same number that appears in the method's
            // name.
            _cs.AddAlias(-1, @"UTM83-3N", 26870);
            // Codes in the NAD27 block are written out literally rather than computed from the
            // zone number: zone 9N gets 26891 and each following zone adds one, so 17N gets 26899.
            _cs.AddAlias(-1, @"NAD27 UTM zone 9N", 26891);
            _cs.AddAlias(-1, @"NAD27 UTM zone 10N", 26892);
            _cs.AddAlias(-1, @"NAD27 UTM zone 11N", 26893);
            _cs.AddAlias(-1, @"NAD27 UTM zone 12N", 26894);
            _cs.AddAlias(-1, @"NAD27 UTM zone 13N", 26895);
            _cs.AddAlias(-1, @"NAD27 UTM zone 14N", 26896);
            _cs.AddAlias(-1, @"NAD27 UTM zone 15N", 26897);
            _cs.AddAlias(-1, @"NAD27 UTM zone 16N", 26898);
            _cs.AddAlias(-1, @"NAD27 UTM zone 17N", 26899);
            // Here the sequence steps over 26900: zone 17N has 26899 and zone 18N has 26901.
            // Inserting or renumbering a line therefore means checking the neighbouring codes by
            // hand rather than trusting a pattern.
            _cs.AddAlias(-1, @"NAD27 UTM zone 18N", 26901);
            _cs.AddAlias(-1, @"NAD27 UTM zone 19N", 26902);
            _cs.AddAlias(-1, @"NAD27 UTM zone 20N", 26903);
            _cs.AddAlias(-1, @"NAD27 UTM zone 21N", 26904);
            _cs.AddAlias(-1, @"NAD27 UTM zone 22N", 26905);
            _cs.AddAlias(-1, @"NAD27 UTM zone 23N", 26906);
            _cs.AddAlias(-1, @"NAD27 UTM zone 24N", 26907);
            _cs.AddAlias(-1, @"NAD27 UTM zone 25N", 26908);
            _cs.AddAlias(-1, @"NAD27 UTM zone 26N", 26909);
            _cs.AddAlias(-1, @"NAD27 UTM zone 27N", 26910);
            _cs.AddAlias(-1, @"NAD27 UTM zone 28N", 26911);
            _cs.AddAlias(-1, @"NAD27 UTM zone 29N", 26912);
            _cs.AddAlias(-1, @"NAD27 UTM zone 30N", 26913);
            _cs.AddAlias(-1, @"NAD27 UTM zone 31N", 26914);
            _cs.AddAlias(-1, @"NAD27 UTM zone 32N", 26915);
            _cs.AddAlias(-1, @"NAD27 UTM zone 33N", 26916);
            _cs.AddAlias(-1, @"NAD27 UTM zone 34N", 26917);
            _cs.AddAlias(-1, @"NAD27 UTM zone 35N", 26918);
            _cs.AddAlias(-1, @"NAD27 UTM zone 36N", 26919);
            _cs.AddAlias(-1, @"NAD27 UTM zone 37N", 26920);
            _cs.AddAlias(-1, @"NAD27 UTM zone 38N", 26921);
            // After zone 38N at 26921, the northern run continues with only zones 59N and 60N, at
            // 26922 and 26923. These are the last northern entries before the southern zones
            // begin.
            _cs.AddAlias(-1, @"NAD27 UTM zone 59N", 26922);
            _cs.AddAlias(-1, @"NAD27 UTM zone 60N", 26923);
            // Southern zones start at 1S with 26929 and rise by one per zone through 18S at 26946.
            _cs.AddAlias(-1, @"NAD27 UTM zone 1S", 26929);
            _cs.AddAlias(-1, @"NAD27 UTM zone 2S", 26930);
            _cs.AddAlias(-1, @"NAD27 UTM zone 3S", 26931);
            _cs.AddAlias(-1, @"NAD27 UTM zone 4S", 26932);
            _cs.AddAlias(-1, @"NAD27 UTM zone 5S", 26933);
            _cs.AddAlias(-1, @"NAD27 UTM zone 6S", 26934);
            _cs.AddAlias(-1, @"NAD27 UTM zone 7S", 26935);
            _cs.AddAlias(-1, @"NAD27 UTM zone 8S", 26936);
            _cs.AddAlias(-1, @"NAD27 UTM zone 9S", 26937);
            _cs.AddAlias(-1, @"NAD27 UTM zone 10S", 26938);
            _cs.AddAlias(-1, @"NAD27 UTM zone 11S", 26939);
            _cs.AddAlias(-1, @"NAD27 UTM zone 12S", 26940);
            _cs.AddAlias(-1, @"NAD27 UTM zone 13S", 26941);
            _cs.AddAlias(-1, @"NAD27 UTM zone 14S", 26942);
            _cs.AddAlias(-1, @"NAD27 UTM zone 15S", 26943);
            _cs.AddAlias(-1, @"NAD27 UTM zone 16S", 26944);
            _cs.AddAlias(-1, @"NAD27 UTM zone 17S", 26945);
            _cs.AddAlias(-1, @"NAD27 UTM zone 18S", 26946);
            // From 19S the codes move on by two instead of one: 18S has 26946 and 19S has 26948.
            // From there each zone again adds one, ending with 60S at 26989.
            _cs.AddAlias(-1, @"NAD27 UTM zone 19S", 26948);
            _cs.AddAlias(-1, @"NAD27 UTM zone 20S", 26949);
            _cs.AddAlias(-1, @"NAD27 UTM zone 21S", 26950);
            _cs.AddAlias(-1, @"NAD27 UTM zone 22S", 26951);
            _cs.AddAlias(-1, @"NAD27 UTM zone 23S", 26952);
            _cs.AddAlias(-1, @"NAD27 UTM zone 24S", 26953);
            _cs.AddAlias(-1, @"NAD27 UTM zone 25S", 26954);
            _cs.AddAlias(-1, @"NAD27 UTM zone 26S", 26955);
            _cs.AddAlias(-1, @"NAD27 UTM zone 27S", 26956);
            _cs.AddAlias(-1, @"NAD27 UTM zone 28S", 26957);
            _cs.AddAlias(-1, @"NAD27 UTM zone 29S", 26958);
            _cs.AddAlias(-1, @"NAD27 UTM zone 30S", 26959);
            _cs.AddAlias(-1, @"NAD27 UTM zone 31S", 26960);
            _cs.AddAlias(-1, @"NAD27 UTM zone 32S", 26961);
            _cs.AddAlias(-1, @"NAD27 UTM zone 33S", 26962);
            _cs.AddAlias(-1, @"NAD27 UTM zone 34S", 26963);
            _cs.AddAlias(-1, @"NAD27 UTM zone 35S", 26964);
            _cs.AddAlias(-1, @"NAD27 UTM zone 36S", 26965);
            _cs.AddAlias(-1, @"NAD27 UTM zone 37S", 26966);
            _cs.AddAlias(-1, @"NAD27 UTM zone 38S", 26967);
            _cs.AddAlias(-1, @"NAD27 UTM zone 39S", 26968);
            _cs.AddAlias(-1, @"NAD27 UTM zone 40S", 26969);
            _cs.AddAlias(-1, @"NAD27 UTM zone 41S", 26970);
            _cs.AddAlias(-1, @"NAD27 UTM zone 42S", 26971);
            _cs.AddAlias(-1, @"NAD27 UTM zone 43S", 26972);
            _cs.AddAlias(-1, @"NAD27 UTM zone 44S", 26973);
            _cs.AddAlias(-1, @"NAD27 UTM zone 45S", 26974);
            _cs.AddAlias(-1, @"NAD27 UTM zone 46S", 26975);
            _cs.AddAlias(-1, @"NAD27 UTM zone 47S", 26976);
            _cs.AddAlias(-1, @"NAD27 UTM zone 48S", 26977);
            _cs.AddAlias(-1, @"NAD27 UTM zone 49S", 26978);
            _cs.AddAlias(-1, @"NAD27 UTM zone 50S", 26979);
            _cs.AddAlias(-1, @"NAD27 UTM zone 51S", 26980);
            _cs.AddAlias(-1, @"NAD27 UTM zone 52S", 26981);
            _cs.AddAlias(-1, @"NAD27 UTM zone 53S", 26982);
            _cs.AddAlias(-1, @"NAD27 UTM zone 54S", 26983);
            _cs.AddAlias(-1, @"NAD27 UTM zone 55S", 26984);
            _cs.AddAlias(-1, @"NAD27 UTM zone 56S", 26985);
            _cs.AddAlias(-1, @"NAD27 UTM zone 57S", 26986);
            _cs.AddAlias(-1, @"NAD27 UTM zone 58S", 26987);
            _cs.AddAlias(-1, @"NAD27 UTM zone 59S", 26988);
            _cs.AddAlias(-1, @"NAD27 UTM zone 60S", 26989);
            // The last group uses EPSG-style names in which the digits after the colon equal the
            // code passed, from 26990 through 26996. The name text and the code must be kept in
            // step when either is edited.
            _cs.AddAlias(-1, @"EPSG:26990", 26990);
            _cs.AddAlias(-1, @"EPSG:26991", 26991);
            _cs.AddAlias(-1, @"EPSG:26992", 26992);
            _cs.AddAlias(-1, @"EPSG:26993", 26993);
            _cs.AddAlias(-1, @"EPSG:26994", 26994);
            _cs.AddAlias(-1, @"EPSG:26995", 26995);
            _cs.AddAlias(-1, @"EPSG:26996", 26996);
        }
    }// __Global
} // LorlaRel.NDK
