/*
 * Feeds a fixed table of 100 integer codes into a DRAROVEL_CSProjectedCoordinateSystemList through
 * its AddAlias method, one call per code. The work sits in a private static method of the partial
 * __Global class, so some other part of that class has to call it with the list to fill. A single
 * check, eIyZVkxnm(16276), decides whether anything is added: when it returns true, the method
 * returns and leaves the list untouched. Otherwise each entry passes -1, a value returned by
 * eRBOVaylL for that entry, and the code itself, with codes rising from 20356 to 23843.
 */
namespace LorlaRel.NDK {
      using System.Runtime.InteropServices;
      using System.Windows.Forms;
      using Microsoft.Win32;
      using System.Xml.Serialization;

      using LorlaRel.NDK;


    public static partial class __Global {

      /// <summary>
      /// The method returns nothing, so callers see its effect only through what AddAlias leaves in
      /// _cs. The suffix in the method name matches the first code in the table, 20356. The calls
      /// run one after another with no exception handling. A throw from any AddAlias or eRBOVaylL
      /// call therefore stops the rest, and only the entries before it stay added.
      /// </summary>
      private static void AddProjectedCsAliases20356(DRAROVEL_CSProjectedCoordinateSystemList _cs){
          // The argument 16276 is fixed, so the outcome depends only on what eIyZVkxnm returns for
          // it. The true branch is empty, so in that case the whole table is skipped. _cs is used
          // only in the else branch, so a skipped run looks the same to the caller as a list that
          // received nothing.
          if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(16276)) {
          }else{
              // Each line pairs an argument for eRBOVaylL with a code, and the two columns rise
              // together: 1673708 goes with 20356, and 1673752 goes with 20357. When adding a
              // line, keep both values in step with their neighbours. A mismatched pair would
              // attach the wrong value to a code without any error here.
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1673708),20356);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1673752),20357);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1673796),20358);
              // The codes are not contiguous. After 20358 the table jumps to 20499 and then to
              // 20790, so the gaps are part of the data.
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1673840),20499);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1673880),20790);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1673932),21292);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1673990),21413);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674040),21414);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674090),21415);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674140),21416);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674190),21417);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674240),21418);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674290),21419);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674340),21420);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674390),21421);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674440),21422);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674490),21423);
              // From here, 21473 through 21483 form an unbroken run of eleven codes, each one
              // above the last.
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674540),21473);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674592),21474);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674644),21475);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674696),21476);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674748),21477);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674800),21478);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674852),21479);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674904),21480);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1674956),21481);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675008),21482);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675060),21483);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675112),21500);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675152),21782);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675184),21817);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675226),21818);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675268),21891);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675308),21892);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675352),21893);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675408),21894);
              // 21895 is skipped between 21894 and 21896. No code in the table appears twice, and
              // the codes only ever rise, so a new entry can be checked for order and duplication
              // against its neighbours.
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675448),21896);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675488),21897);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675532),21898);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675588),21899);
              // Three runs of seven codes follow: 22171 to 22177, 22181 to 22187, and 22191 to
              // 22197. Three skipped codes separate each run from the next.
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675628),22171);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675688),22172);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675748),22173);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675808),22174);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675868),22175);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675928),22176);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1675988),22177);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676048),22181);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676108),22182);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676168),22183);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676228),22184);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676288),22185);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676348),22186);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676408),22187);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676468),22191);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676504),22192);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676540),22193);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676576),22194);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676612),22195);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676648),22196);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676684),22197);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676720),22391);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676748),22392);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676774),22521);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676832),22522);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676890),22523);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1676948),22524);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677006),22525);
              // The first argument stays -1 for all 100 calls, including this second half of the
              // table. Any change to what that argument means applies to every entry at once.
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677064),22991);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677098),22992);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677130),22993);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677168),22994);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677224),23028);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677268),23029);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677312),23030);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677356),23031);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677400),23032);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677444),23033);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677488),23034);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677532),23035);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677576),23036);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677620),23037);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677664),23038);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677708),23090);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677740),23095);
              // 23700 stands alone between 23095 and the final run. That run covers 23830 through
              // 23843, fourteen consecutive codes.
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677774),23700);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677860),23830);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1677930),23831);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1678000),23832);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1678070),23833);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1678140),23834);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1678210),23835);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1678280),23836);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1678350),23837);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1678420),23838);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1678490),23839);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1678560),23840);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1678630),23841);
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1678700),23842);
              // This is the last and highest code, 23843. The closing brace below ends the else
              // branch, so a new, higher code belongs after this line to keep the ascending order.
              _cs.AddAlias(-1,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1678770),23843);
          }
      }
    }
}
