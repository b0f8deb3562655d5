/*
 * Registers alternative names for a block of EPSG projected coordinate system codes on a list
 * object supplied by the caller. The codes run from 26997 to 28472 in ascending order, with gaps.
 * The file's one method makes a flat series of AddAlias calls. Each call pairs the text form
 * urn:ogc:def:crs:EPSG::N with the integer N. The method keeps no state of its own, so what an
 * alias does afterwards depends on the list's AddAlias. Because the method is private, only code
 * inside the partial __Global class can call it.
 */
using System.Windows;
using System.Windows.Threading;

using System.Xml.Serialization;

using System.Drawing.Imaging;
using System.Security;

namespace LorlaRel.NDK
{
    public static partial class __Global
    {
        /// <summary>
        /// Takes the list that receives the aliases and makes exactly one AddAlias call per code.
        /// In every call, the third argument equals the number after the final double colon of the
        /// URN string. For example, the text ending in ::27700 is paired with 27700. The first
        /// argument is -1 in every call. Any line added here must keep the URN suffix and the
        /// integer identical; otherwise the text and the number would point at different codes.
        /// </summary>
        private static void AddEpsgAliasesFrom26997(DRAROVEL_CSProjectedCoordinateSystemList _cs)
        {
            // First entry of the block. The codes climb from here, but not every number in the
            // range gets an alias, because several stretches are skipped.
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::26997", 26997);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::26998", 26998);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27200", 27200);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27205", 27205);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27206", 27206);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27207", 27207);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27208", 27208);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27209", 27209);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27210", 27210);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27211", 27211);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27212", 27212);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27213", 27213);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27214", 27214);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27215", 27215);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27216", 27216);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27217", 27217);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27218", 27218);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27219", 27219);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27220", 27220);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27221", 27221);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27222", 27222);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27223", 27223);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27224", 27224);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27225", 27225);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27226", 27226);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27227", 27227);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27228", 27228);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27229", 27229);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27230", 27230);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27231", 27231);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27232", 27232);
            // The sequence jumps from 27232 to 27258 here. Codes in that gap get no alias from
            // this method, so adding one means inserting a matching URN and integer pair at its
            // place in the ascending order.
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27258", 27258);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27259", 27259);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27260", 27260);
            // Another jump, from 27260 to 27291. Only 27291 and 27292 follow before the next run
            // begins at 27391.
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27291", 27291);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27292", 27292);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27391", 27391);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27392", 27392);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27393", 27393);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27394", 27394);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27395", 27395);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27396", 27396);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27397", 27397);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27398", 27398);
            // The codes 27500 and 27700 stand alone, each separated from its neighbours by a wide
            // gap.
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27500", 27500);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::27700", 27700);
            // 28193 is a single entry before the unbroken run from 28348 to 28358.
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28193", 28193);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28348", 28348);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28349", 28349);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28350", 28350);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28351", 28351);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28352", 28352);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28353", 28353);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28354", 28354);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28355", 28355);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28356", 28356);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28357", 28357);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28358", 28358);
            // A contiguous run from 28402 through 28432 starts here, with one call per code and no
            // skipped numbers.
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28402", 28402);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28403", 28403);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28404", 28404);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28405", 28405);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28406", 28406);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28407", 28407);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28408", 28408);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28409", 28409);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28410", 28410);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28411", 28411);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28412", 28412);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28413", 28413);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28414", 28414);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28415", 28415);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28416", 28416);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28417", 28417);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28418", 28418);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28419", 28419);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28420", 28420);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28421", 28421);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28422", 28422);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28423", 28423);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28424", 28424);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28425", 28425);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28426", 28426);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28427", 28427);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28428", 28428);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28429", 28429);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28430", 28430);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28431", 28431);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28432", 28432);
            // The final run, 28462 through 28472, closes the block. No code above 28472 is added
            // by this method.
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28462", 28462);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28463", 28463);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28464", 28464);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28465", 28465);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28466", 28466);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28467", 28467);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28468", 28468);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28469", 28469);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28470", 28470);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28471", 28471);
            _cs.AddAlias(-1, "urn:ogc:def:crs:EPSG::28472", 28472);
        }
    }
}
