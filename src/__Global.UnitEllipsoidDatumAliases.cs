/*
 * Registers alternate codes for units, ellipsoids and datums by adding entries to whichever list
 * is passed in. Each private method fills one list and returns nothing. Unit and ellipsoid pairs
 * are added unconditionally, while datum entries are added only when a runtime check returns true.
 */
namespace LorlaRel.NDK
{
    using LorlaRel.NDK;

    public static partial class __Global
    {
        // CS
        private static void AddUnitsAliases(DRAROVEL_CSUnitsList _cs)
        {
            // aliases
            _cs.Alias(9102, 9122);
        }

        // CS
        private static void AddEllipsoidAliases(DRAROVEL_CSEllipsoidList _cs)
        {
            // aliases
            _cs.Alias(1024, 7019);
            _cs.Alias(7031, 7030);
            // This call and the next both pass 7050 second, so two different first codes, 7003 and
            // 7023, are paired with the same target code.
            _cs.Alias(7003, 7050);
            _cs.Alias(7023, 7050);
        }

        // CS
        private static void AddDatumAliases(DRAROVEL_CSDatumList _cs)
        {
            // aliases
            if(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(15704))
            {
			// Every entry in this block passes -1 first, a text value fetched by numeric argument
			// second, and a code third. When the check above returns false, no datum aliases are
			// added at all.
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(875850), 1060); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(875894), 1061); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(875916), 6054); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(875942), 6176); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(875996), 6245); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(876012), 6612); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(876032), 6623); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(876052), 6655); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(876074), 6656); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(876096), 6659); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(876140), 6667); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(876194), 6668); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(876224), 6670); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(876244), 6673); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(876288), 6686); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(876302), 6688); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(876332), 6691); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(876358), 6692); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(876386), 6706); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(876444), 6715); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(876466), 6726); // EPSG
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(876506), 6742); // EPSG
			// This is the last of 23 entries. Their codes run in ascending order from 1060 to
			// 6896, and their text arguments also ascend, from 875850 to 876526.
			_cs.AddAlias(-1,  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(876526), 6896); // EPSG
            }
        }
    }
}
