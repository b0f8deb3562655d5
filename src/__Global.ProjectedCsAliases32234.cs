/*
 * Registers string aliases of the form "AUTO:<code>" on a projected coordinate system list. Each
 * alias text ends in the same number that is passed as the code it is bound to.
 * SetupUtmAutoAliases takes the list as its only parameter and makes one AddAlias call per code,
 * with -1 as the first argument on every call. The calls cover three unbroken numeric runs and use
 * no loops, conditions or return value. Whatever the calls register is held by the list passed in,
 * and this method keeps no state of its own.
 */
using System.Windows.Forms;

namespace LorlaRel.NDK
{
    #region Globals
        public static partial class __Global
	    {
        // global project startup - setup standards EPSGs

        private static void SetupUtmAutoAliases( DRAROVEL_CSProjectedCoordinateSystemList _cs )
        {
                // First run: 27 consecutive codes, 32234 through 32260, one call per code. Lines
                // differ only in the number, which appears twice on each line. For example,
                // "AUTO:32234" is paired with the integer 32234. When editing or adding a line,
                // the digits after "AUTO:" and the integer argument must match, or the alias text
                // will name one code while binding another.
                _cs.AddAlias( -1, "AUTO:32234", 32234 );
                _cs.AddAlias( -1, "AUTO:32235", 32235 );
                _cs.AddAlias( -1, "AUTO:32236", 32236 );
                _cs.AddAlias( -1, "AUTO:32237", 32237 );
                _cs.AddAlias( -1, "AUTO:32238", 32238 );
                _cs.AddAlias( -1, "AUTO:32239", 32239 );
                _cs.AddAlias( -1, "AUTO:32240", 32240 );
                _cs.AddAlias( -1, "AUTO:32241", 32241 );
                _cs.AddAlias( -1, "AUTO:32242", 32242 );
                _cs.AddAlias( -1, "AUTO:32243", 32243 );
                _cs.AddAlias( -1, "AUTO:32244", 32244 );
                _cs.AddAlias( -1, "AUTO:32245", 32245 );
                _cs.AddAlias( -1, "AUTO:32246", 32246 );
                _cs.AddAlias( -1, "AUTO:32247", 32247 );
                _cs.AddAlias( -1, "AUTO:32248", 32248 );
                _cs.AddAlias( -1, "AUTO:32249", 32249 );
                _cs.AddAlias( -1, "AUTO:32250", 32250 );
                _cs.AddAlias( -1, "AUTO:32251", 32251 );
                _cs.AddAlias( -1, "AUTO:32252", 32252 );
                _cs.AddAlias( -1, "AUTO:32253", 32253 );
                _cs.AddAlias( -1, "AUTO:32254", 32254 );
                _cs.AddAlias( -1, "AUTO:32255", 32255 );
                _cs.AddAlias( -1, "AUTO:32256", 32256 );
                _cs.AddAlias( -1, "AUTO:32257", 32257 );
                _cs.AddAlias( -1, "AUTO:32258", 32258 );
                _cs.AddAlias( -1, "AUTO:32259", 32259 );
                _cs.AddAlias( -1, "AUTO:32260", 32260 );
                // Second run: 60 consecutive codes, 32301 to 32360. The jump from 32260 to 32301
                // means these calls register nothing for 32261 through 32300. Codes in that gap
                // need their own lines here if they are to get an "AUTO:" alias from this method.
                _cs.AddAlias( -1, "AUTO:32301", 32301 );
                _cs.AddAlias( -1, "AUTO:32302", 32302 );
                _cs.AddAlias( -1, "AUTO:32303", 32303 );
                _cs.AddAlias( -1, "AUTO:32304", 32304 );
                _cs.AddAlias( -1, "AUTO:32305", 32305 );
                _cs.AddAlias( -1, "AUTO:32306", 32306 );
                _cs.AddAlias( -1, "AUTO:32307", 32307 );
                _cs.AddAlias( -1, "AUTO:32308", 32308 );
                _cs.AddAlias( -1, "AUTO:32309", 32309 );
                _cs.AddAlias( -1, "AUTO:32310", 32310 );
                _cs.AddAlias( -1, "AUTO:32311", 32311 );
                _cs.AddAlias( -1, "AUTO:32312", 32312 );
                _cs.AddAlias( -1, "AUTO:32313", 32313 );
                _cs.AddAlias( -1, "AUTO:32314", 32314 );
                _cs.AddAlias( -1, "AUTO:32315", 32315 );
                _cs.AddAlias( -1, "AUTO:32316", 32316 );
                _cs.AddAlias( -1, "AUTO:32317", 32317 );
                _cs.AddAlias( -1, "AUTO:32318", 32318 );
                _cs.AddAlias( -1, "AUTO:32319", 32319 );
                _cs.AddAlias( -1, "AUTO:32320", 32320 );
                _cs.AddAlias( -1, "AUTO:32321", 32321 );
                _cs.AddAlias( -1, "AUTO:32322", 32322 );
                _cs.AddAlias( -1, "AUTO:32323", 32323 );
                _cs.AddAlias( -1, "AUTO:32324", 32324 );
                _cs.AddAlias( -1, "AUTO:32325", 32325 );
                _cs.AddAlias( -1, "AUTO:32326", 32326 );
                _cs.AddAlias( -1, "AUTO:32327", 32327 );
                _cs.AddAlias( -1, "AUTO:32328", 32328 );
                _cs.AddAlias( -1, "AUTO:32329", 32329 );
                _cs.AddAlias( -1, "AUTO:32330", 32330 );
                _cs.AddAlias( -1, "AUTO:32331", 32331 );
                _cs.AddAlias( -1, "AUTO:32332", 32332 );
                _cs.AddAlias( -1, "AUTO:32333", 32333 );
                _cs.AddAlias( -1, "AUTO:32334", 32334 );
                _cs.AddAlias( -1, "AUTO:32335", 32335 );
                _cs.AddAlias( -1, "AUTO:32336", 32336 );
                _cs.AddAlias( -1, "AUTO:32337", 32337 );
                _cs.AddAlias( -1, "AUTO:32338", 32338 );
                _cs.AddAlias( -1, "AUTO:32339", 32339 );
                _cs.AddAlias( -1, "AUTO:32340", 32340 );
                _cs.AddAlias( -1, "AUTO:32341", 32341 );
                _cs.AddAlias( -1, "AUTO:32342", 32342 );
                _cs.AddAlias( -1, "AUTO:32343", 32343 );
                _cs.AddAlias( -1, "AUTO:32344", 32344 );
                _cs.AddAlias( -1, "AUTO:32345", 32345 );
                _cs.AddAlias( -1, "AUTO:32346", 32346 );
                _cs.AddAlias( -1, "AUTO:32347", 32347 );
                _cs.AddAlias( -1, "AUTO:32348", 32348 );
                _cs.AddAlias( -1, "AUTO:32349", 32349 );
                _cs.AddAlias( -1, "AUTO:32350", 32350 );
                _cs.AddAlias( -1, "AUTO:32351", 32351 );
                _cs.AddAlias( -1, "AUTO:32352", 32352 );
                _cs.AddAlias( -1, "AUTO:32353", 32353 );
                _cs.AddAlias( -1, "AUTO:32354", 32354 );
                _cs.AddAlias( -1, "AUTO:32355", 32355 );
                _cs.AddAlias( -1, "AUTO:32356", 32356 );
                _cs.AddAlias( -1, "AUTO:32357", 32357 );
                _cs.AddAlias( -1, "AUTO:32358", 32358 );
                _cs.AddAlias( -1, "AUTO:32359", 32359 );
                _cs.AddAlias( -1, "AUTO:32360", 32360 );
                // Third run: 13 codes, 32601 to 32613. The trailing comments tie the last two
                // digits to a zone number, so 32607 is labelled UTM 07N WGS84. This run stops at
                // 13N, so higher codes in this series get no alias from this method.
                _cs.AddAlias( -1, "AUTO:32601", 32601 ); // UTM 01N WGS84 
                _cs.AddAlias( -1, "AUTO:32602", 32602 ); // UTM 02N WGS84 
                _cs.AddAlias( -1, "AUTO:32603", 32603 ); // UTM 03N WGS84 
                _cs.AddAlias( -1, "AUTO:32604", 32604 ); // UTM 04N WGS84 
                _cs.AddAlias( -1, "AUTO:32605", 32605 ); // UTM 05N WGS84 
                _cs.AddAlias( -1, "AUTO:32606", 32606 ); // UTM 06N WGS84 
                _cs.AddAlias( -1, "AUTO:32607", 32607 ); // UTM 07N WGS84 
                _cs.AddAlias( -1, "AUTO:32608", 32608 ); // UTM 08N WGS84 
                _cs.AddAlias( -1, "AUTO:32609", 32609 ); // UTM 09N WGS84 
                _cs.AddAlias( -1, "AUTO:32610", 32610 ); // UTM 10N WGS84 
                _cs.AddAlias( -1, "AUTO:32611", 32611 ); // UTM 11N WGS84 
                _cs.AddAlias( -1, "AUTO:32612", 32612 ); // UTM 12N WGS84 
                // Last call of the method. Extending the third run means adding lines after this
                // one in the same form. Following the trailing comments' pattern, 32614 would
                // appear both in the alias text and as the integer argument, labelled 14N.
                _cs.AddAlias( -1, "AUTO:32613", 32613 ); // UTM 13N WGS84 
        }
    }
    #endregion
}
