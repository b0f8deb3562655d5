/*
 * Registers a fixed run of numbered entries and extra name aliases into a DRAROVEL_CSDatumList
 * that the caller supplies. One private method makes a straight sequence of calls on that list.
 * Add is called for each entry with an id that rises from 6165 to 6236, the value returned by
 * eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL, a code between 7001 and 7030 and, in most
 * calls, a fourth number. AddAlias calls attach further values to an id added just before them,
 * and nothing is read back from the list or kept in any field.
 */
namespace LorlaRel.NDK
{
    public static partial class __Global
    {
        /// <summary>
        /// Being private, this can only be called by members of the partial class __Global, and the
        /// suffix 6165 matches the first id it adds. It does not clear or inspect _cs before
        /// adding, so repeated ids or repeated runs are handled however DRAROVEL_CSDatumList
        /// handles them.
        /// </summary>
        private static void AddDatums6165( DRAROVEL_CSDatumList _cs )
        {
            {
                // Each Add takes the id, then the result of eRBOVaylL for a numeric argument, then
                // a code in the 7000s, then an optional further number. The eRBOVaylL arguments
                // rise in step with the ids, 835270 here and 835286 on the next line, so the
                // entries keep the same order as those arguments.
                _cs.Add( 6165, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(835270), 7022, 1547 ) ;
                _cs.Add( 6166, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(835286), 7030, 1558 ) ;
                _cs.Add( 6167, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(835324), 7019, 1565 ) ;
                // AddAlias passes -1 where Add passes an id, and gives the target entry, 6167, as
                // its last argument. Each alias comes directly after the Add of its target, so
                // that entry has already been passed to _cs when the alias is registered.
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(835390), 6167 ) ;
                _cs.Add( 6168, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(835410), 7029, 1569 ) ;
                _cs.Add( 6169, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(835424), 7008, 1577 ) ;
                _cs.Add( 6170, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(835466), 7019, 1581 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(835588), 6170 ) ;
                _cs.Add( 6171, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(835614), 7019, 1591 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(835680), 6171 ) ;
                _cs.Add( 6172, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(835694), 7019, 1598 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(835762), 6172 ) ;
                _cs.Add( 6173, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(835778), 7019, 1611 ) ;
                // This call has only three arguments, so 6174 gets no fourth number. The same
                // holds for 6185, 6191, 6197, 6198, 6199, 6206, 6215, 6226, 6228, 6234 and 6235.
                _cs.Add( 6174, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(835798), 7029 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(835850), 6174 ) ;
                _cs.Add( 6175, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(835910), 7012, 1614 ) ;
                _cs.Add( 6176, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(835948), 7019, 1890 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836014), 6176 ) ;
                // The ids are not contiguous: 6177 is skipped here, and 6186, 6187 and 6217 are
                // skipped further down. Code that walks the filled list must not assume every
                // number in the 6165 to 6236 span exists.
                _cs.Add( 6178, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836028), 7024, 1775 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836062), 6178 ) ;
                _cs.Add( 6179, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836076), 7024, 1644 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836110), 6179 ) ;
                _cs.Add( 6180, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836124), 7019, 1648 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836152), 6180 ) ;
                // The fourth numbers do not follow the id order. Here 5483 comes right after 1648,
                // and 6192 and 6212 to 6214 use values above 15000.
                _cs.Add( 6181, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836166), 7022, 5483 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836200), 6181 ) ;
                _cs.Add( 6182, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836214), 7022, 1887 ) ;
                // An entry can have several aliases: 6182 gets four in a row here, and 6189 gets
                // two further down.
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836278), 6182 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836320), 6182 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836368), 6182 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836434), 6182 ) ;
                _cs.Add( 6183, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836472), 7022, 1886 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836530), 6183 ) ;
                _cs.Add( 6184, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836572), 7022, 1885 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836632), 6184 ) ;
                _cs.Add( 6185, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836676), 7022 ) ;
                // This is the only call that uses 7001 as its third argument. Across the method
                // the codes are 7001, 7003, 7004, 7008, 7011, 7012, 7013, 7019, 7020, 7022, 7024,
                // 7029 and 7030.
                _cs.Add( 6188, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836704), 7001, 1955 ) ;
                _cs.Add( 6189, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836726), 7019, 1768 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836778), 6189 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836808), 6189 ) ;
                _cs.Add( 6190, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836824), 7019, 1773 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836902), 6190 ) ;
                _cs.Add( 6191, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836924), 7024 ) ;
                _cs.Add( 6192, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836954), 7022, 15873 ) ;
                _cs.Add( 6193, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(836980), 7011, 1796 ) ;
                _cs.Add( 6194, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837006), 7022, 1797 ) ;
                _cs.Add( 6195, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837032), 7022, 1799 ) ;
                _cs.Add( 6196, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837070), 7022, 1800 ) ;
                _cs.Add( 6197, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837104), 7012 ) ;
                _cs.Add( 6198, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837120), 7012 ) ;
                _cs.Add( 6199, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837140), 7022 ) ;
                // An alias can also target an entry that was added without a fourth number, as
                // 6199 was on the line above.
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837164), 6199 ) ;
                _cs.Add( 6200, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837192), 7024, 5043 ) ;
                _cs.Add( 6201, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837220), 7012, 1100 ) ;
                // From 6201 onward the fourth numbers fall back to values near 1100, such as 1100,
                // 1108 and 1109. This again shows they are independent of the id sequence.
                _cs.Add( 6202, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837238), 7003, 1108 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837302), 6202 ) ;
                _cs.Add( 6203, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837316), 7003, 1109 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837380), 6203 ) ;
                _cs.Add( 6204, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837394), 7022, 1055 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837428), 6204 ) ;
                _cs.Add( 6205, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837452), 7024, 1107 ) ;
                _cs.Add( 6206, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837470), 7011 ) ;
                _cs.Add( 6207, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837486), 7022, 5038 ) ;
                _cs.Add( 6208, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837512), 7022, 5061 ) ;
                _cs.Add( 6209, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837526), 7013, 1113 ) ;
                _cs.Add( 6210, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837546), 7012, 1122 ) ;
                _cs.Add( 6211, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837566), 7004, 1123 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837584), 6211 ) ;
                _cs.Add( 6212, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837598), 7012, 15793 ) ;
                _cs.Add( 6213, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837628), 7011, 15849 ) ;
                _cs.Add( 6214, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837648), 7024, 15918 ) ;
                _cs.Add( 6215, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837676), 7022 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837732), 6215 ) ;
                _cs.Add( 6216, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837756), 7008, 1124 ) ;
                _cs.Add( 6218, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837784), 7022, 1125 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837810), 6218 ) ;
                _cs.Add( 6219, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837826), 7004, 1126 ) ;
                _cs.Add( 6220, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837854), 7012, 1318 ) ;
                _cs.Add( 6221, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837874), 7022, 1127 ) ;
                _cs.Add( 6222, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837908), 7013, 1128 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837920), 6222 ) ;
                _cs.Add( 6223, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837948), 7011, 1130 ) ;
                _cs.Add( 6224, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837968), 7022, 1131 ) ;
                _cs.Add( 6225, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(837980), 7022, 1132 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(838028), 6225 ) ;
                _cs.Add( 6226, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(838060), 7011 ) ;
                _cs.Add( 6227, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(838090), 7011, 1586 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(838116), 6227 ) ;
                _cs.Add( 6228, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(838132), 7011 ) ;
                // 7020 appears only on this line, and the alias that follows points back to 6229
                // in the same way as the aliases above.
                _cs.Add( 6229, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(838148), 7020, 1148 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(838172), 6229 ) ;
                _cs.Add( 6230, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(838200), 7022, 1075 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(838242), 6230 ) ;
                _cs.Add( 6231, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(838254), 7022, 1146 ) ;
                _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(838296), 6231 ) ;
                _cs.Add( 6232, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(838308), 7012, 1256 ) ;
                _cs.Add( 6233, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(838322), 7022, 1894 ) ;
                _cs.Add( 6234, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(838354), 7011 ) ;
                _cs.Add( 6235, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(838374), 7022 ) ;
                // This is the final call. The method returns nothing, so its only effect is the
                // sequence of Add and AddAlias calls made on _cs.
                _cs.Add( 6236, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(838410), 7022, 1152 ) ;
            }
        }
    }
}
