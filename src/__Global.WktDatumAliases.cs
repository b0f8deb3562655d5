/*
 * Registers a fixed table of name aliases on a datum list. One private static method takes a
 * DRAROVEL_CSDatumList and calls its AddAlias once per entry. Each call passes -1, a string
 * fetched from eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL by an integer key, and an integer
 * code. A guard call at the top can end the method before any entry is added. No state is kept in
 * this part of __Global; the only effect is what AddAlias does to the list passed in, and several
 * codes are passed with more than one key, so many names are mapped onto fewer codes.
 */
namespace LorlaRel.NDK
{
    public static partial class __Global
    {

        /// <summary>
        /// Makes 168 AddAlias calls in a fixed order and returns nothing; the list belongs to the
        /// caller, and this method only adds to it, without creating or returning one.
        /// </summary>
        private static void AddWktDatumAliases( DRAROVEL_CSDatumList _cs )
        {
            // The guard is asked once, with the fixed key 15708, before any AddAlias call; when it
            // returns true the method leaves at once and _cs gains none of these entries, while
            // false lets all 168 calls run in the order written.
            if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 15708 ) ) return;
            // Every call passes -1 as the first argument, so that value is shared by the whole
            // table; the string is fetched by its integer key each time the method runs, and the
            // keys rise strictly from this call to the last, so no key is used twice.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 876548 ), SDESDO_INTERP_GRAPHIC_TEXT );
            // This entry and the one above take their codes from SDESDO_INTERP_RASTER_POLYGON and
            // SDESDO_INTERP_GRAPHIC_TEXT, members of __Global, rather than from literals; changing
            // either constant changes what is registered here without touching this method.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 876570 ), SDESDO_INTERP_RASTER_POLYGON                     );
            // From here on the codes are literals, and down to the entry with code 6809 they never
            // decrease, which makes this run easy to scan before adding a code; a gap such as 6016
            // to 6018 only means that no entry in this run passes the code in between.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 876600 ), 6003 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 876624 ), 6004 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 876650 ), 6005 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 876684 ), 6006 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 876716 ), 6007 );
            // This call and the next both pass 6008, with keys 876742 and 876768, so two strings
            // are registered against one code; the same happens further down for 6052, 6170, 6282,
            // 6324 and others.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 876742 ), 6008 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 876768 ), 6008 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 876788 ), 6009 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 876832 ), 6010 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 876872 ), 6011 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 876906 ), 6012 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 876940 ), 6013 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 876974 ), 6014 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877008 ), 6015 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877044 ), 6016 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877080 ), 6018 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877116 ), 6019 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877136 ), 6020 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877164 ), 6021 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877188 ), 6022 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877228 ), 6024 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877260 ), 6025 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877276 ), 6027 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877304 ), 6028 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877330 ), 6029 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877354 ), 6031 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877372 ), 6032 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877390 ), 6033 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877408 ), 6034 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877434 ), 6035 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877450 ), 6036 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877470 ), 6042 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877498 ), 6044 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877534 ), 6045 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877570 ), 6047 );
            // 6052 is passed on this call and the next, with keys 877604 and 877662, 58 apart.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877604 ), 6052 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877662 ), 6052 );
            // 6121 recurs twice more further down, with keys 880152 and 880184, outside the
            // ordered run, so a search for an existing code must cover the whole method and not
            // just this stretch.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877696 ), 6121 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877718 ), 6122 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877738 ), 6123 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877804 ), 6124 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877822 ), 6126 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877854 ), 6132 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877872 ), 6134 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877892 ), 6140 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877948 ), 6146 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 877970 ), 6148 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878012 ), 6151 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878044 ), 6152 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878096 ), 6154 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878136 ), 6155 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878152 ), 6159 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878196 ), 6163 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878228 ), 6167 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878250 ), 6169 );
            // 6170 is passed on this call and the next, with keys 878274 and 878290.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878274 ), 6170 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878290 ), 6170 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878402 ), 6171 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878422 ), 6174 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878460 ), 6190 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878486 ), 6197 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878510 ), 6202 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878544 ), 6203 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878578 ), 6207 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878594 ), 6209 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878612 ), 6210 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878630 ), 6212 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878650 ), 6214 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878668 ), 6215 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878684 ), 6229 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878702 ), 6230 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878732 ), 6231 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878762 ), 6237 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878794 ), 6238 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878828 ), 6241 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878844 ), 6248 );
            // 6258 is passed three times in all: here, on the next call, and once more in the
            // unordered tail with key 880042.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878902 ), 6258 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878924 ), 6258 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 878988 ), 6266 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879010 ), 6267 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879052 ), 6268 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879102 ), 6269 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879144 ), 6272 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879180 ), 6277 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879196 ), 6281 );
            // 6282 is passed on this call and the next, with keys 879216 and 879244.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879216 ), 6282 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879244 ), 6282 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879262 ), 6283 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879282 ), 6285 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879296 ), 6301 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879322 ), 6322 );
            // Three calls in a row pass 6324, with keys 879342, 879368 and 879386; the keys
            // differ, so each is a separate alias for the same code.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879342 ), 6324 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879368 ), 6324 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879386 ),6324 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879462 ), 6326 );
            // Both 6608 here and 6672 a few calls down come back in the unordered tail, 6608 with
            // key 880430 and 6672 with key 880924.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879482 ), 6608 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879534 ), 6609 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879566 ), 6614 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879590 ), 6672 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879606 ), 6801 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879638 ), 6802 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879668 ), 6803 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879698 ), 6807 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879720 ), 6809 );
            // The ordered run ends above: from here the codes jump around (6307, 6814, 6901, then
            // back to 6760 and 6258), while the keys keep rising, so in this tail only the keys
            // stay in order.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879762 ), 6307 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879814 ), 6307 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879854 ), 6814 );
            // 6901 is passed twice in a row, with keys 879886 and 879896, only 10 apart.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879886 ), 6901 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879896 ), 6901 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879964 ), 6902 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 879996 ), 6903 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880022 ), 6760 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880042 ), 6258 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880064 ), 6746 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880082 ), 6221 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880102 ), 6204 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880120 ), 6225 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880140 ), 6227 );
            // 6121 here, 6123 on the next call and 6121 again two calls down repeat codes from the
            // ordered run, so after these calls 6121 has three keys and 6123 has two.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880152 ), 6121 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880168 ), 6123 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880184 ), 6121 );
            // 6238 repeats the code of an earlier call in the ordered run, which used key 878794.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880200 ), 6238 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880214 ), 6239 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880234 ), 6131 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880254 ), 6240 );
            // 6146 here and 6266 a few calls later also repeat codes from the ordered run, here
            // with keys 880274 and 880416.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880274 ), 6146 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880294 ), 6247 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880312 ), 6253 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880330 ), 6256 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880346 ), 6260 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880362 ), 6263 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880376 ), 6265 );
            // 6806 sits between 6265 and 6266, another sign that this tail is not ordered by code.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880396 ), 6806 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880416 ), 6266 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880430 ), 6608 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880450 ), 6270 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880468 ), 6279 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880484 ), 6284 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880502 ), 6745 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880510 ), 6765 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880530 ), 6297 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880548 ), 6810 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880568 ), 6298 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880588 ), 6303 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880606 ), 6610 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880622 ), 6310 );
            // Eight calls in a row pass the consecutive codes 6647 to 6654, with keys spaced
            // exactly 22 apart, from 880642 to 880796.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880642 ), 6647 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880664 ), 6648 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880686 ), 6649 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880708 ), 6650 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880730 ), 6651 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880752 ), 6652 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880774 ), 6653 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880796 ), 6654 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880818 ), 6156 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880904 ), 6713 );
            // This is the second key for 6672; the first, 879590, is in the ordered run.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880924 ), 6672 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 880966 ), 6673 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 881008 ), 6698 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 881054 ), 6708 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 881080 ), 6709 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 881110 ), 6710 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 881130 ), 6711 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 881154 ), 6716 );
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 881180 ), 6722 );
            // The last entry; after it the method returns, and its key 881210 is the highest of
            // all, in keeping with keys that rise throughout the table.
            _cs.AddAlias( -1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 881210 ), 6724 );
        }
    }
}
