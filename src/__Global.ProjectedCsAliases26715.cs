/*
 * Registers a fixed table of string aliases, each paired with an integer code, on the projected
 * coordinate system list the caller passes in. The single private method makes 100 AddAlias calls
 * in source order, each passing -1 as its first argument. It returns nothing and keeps no state of
 * its own, so all of its effect lands in the given list.
 */
using System;

using System.Windows;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Global procedures.
    /// </summary>
	public static partial class __Global
	{
        /// <summary>
        /// The codes start at 26715, the number in the method's name, and rise through the table,
        /// with gaps such as 26722 to 26729 and 26760 to 26766.
        /// </summary>
        private static void AddProjectedCsAliases26715( DRAROVEL_CSProjectedCoordinateSystemList _cs )
       {
		// Compares a constant with itself, so the condition is true on every call and all 100
		// aliases are always added.
		if ((6389).Equals(6389)) { 
			_cs.AddAlias(-1, "DCP28991", 26715);
			_cs.AddAlias(-1, "DCP28992", 26716);
			_cs.AddAlias(-1, "DCP28993", 26717);
			_cs.AddAlias(-1, "DCP28994", 26718);
			_cs.AddAlias(-1, "DCP28995", 26719);
			_cs.AddAlias(-1, "DCP28996", 26720);
			_cs.AddAlias(-1, "DCP28997", 26721);
			_cs.AddAlias(-1, "DCP28998", 26722);
			_cs.AddAlias(-1, "DCP32629", 26729);
			_cs.AddAlias(-1, "DCP32630", 26730);
			_cs.AddAlias(-1, "DCP32631", 26731);
			_cs.AddAlias(-1, "DCP32632", 26732);
			_cs.AddAlias(-1, "DCP32633", 26733);
			_cs.AddAlias(-1, "DCP32634", 26734);
			_cs.AddAlias(-1, "DCP32635", 26735);
			_cs.AddAlias(-1, "DCP32636", 26736);
			_cs.AddAlias(-1, "DCP32637", 26737);
			_cs.AddAlias(-1, "DCP32638", 26738);
			_cs.AddAlias(-1, "DCP32639", 26739);
			_cs.AddAlias(-1, "DCP32640", 26740);
			_cs.AddAlias(-1, "DCP32661", 26741);
			_cs.AddAlias(-1, "DCP32662", 26742);
			_cs.AddAlias(-1, "DCP32663", 26743);
			_cs.AddAlias(-1, "DCP32664", 26744);
			_cs.AddAlias(-1, "DCP32665", 26745);
			_cs.AddAlias(-1, "DCP32666", 26746);
			_cs.AddAlias(-1, "DCP32667", 26747);
			_cs.AddAlias(-1, "DCP32668", 26748);
			_cs.AddAlias(-1, "DCP32669", 26749);
			_cs.AddAlias(-1, "DCP32760", 26750);
			// From here the alias names grow to six digits while the codes keep rising by one; the
			// name and the code are separate literals, not derived from each other.
			_cs.AddAlias(-1, "DCP102391", 26751);
			_cs.AddAlias(-1, "DCP102392", 26752);
			_cs.AddAlias(-1, "DCP102393", 26753);
			_cs.AddAlias(-1, "DCP102394", 26754);
			_cs.AddAlias(-1, "DCP102395", 26755);
			_cs.AddAlias(-1, "DCP102396", 26756);
			_cs.AddAlias(-1, "DCP102631", 26757);
			_cs.AddAlias(-1, "DCP102632", 26758);
			_cs.AddAlias(-1, "DCP102633", 26759);
			_cs.AddAlias(-1, "DCP102634", 26760);
			_cs.AddAlias(-1, "DCP102635", 26766);
			_cs.AddAlias(-1, "DCP102636", 26767);
			_cs.AddAlias(-1, "DCP102637", 26768);
			_cs.AddAlias(-1, "DCP102638", 26769);
			_cs.AddAlias(-1, "DCP102639", 26770);
			_cs.AddAlias(-1, "DCP102640", 26771);
			_cs.AddAlias(-1, "DCP102661", 26772);
			_cs.AddAlias(-1, "DCP102662", 26773);
			_cs.AddAlias(-1, "DCP102663", 26774);
			_cs.AddAlias(-1, "DCP102664", 26775);
			_cs.AddAlias(-1, "DCP102665", 26776);
			_cs.AddAlias(-1, "DCP102666", 26777);
			_cs.AddAlias(-1, "DCP102667", 26778);
			_cs.AddAlias(-1, "DCP102668", 26779);
			_cs.AddAlias(-1, "DCP102669", 26780);
			_cs.AddAlias(-1, "DCP102760", 26781);
			// The alias numbers jump around from here on, for example DCP20002 and then DCP31466;
			// only the second argument keeps ascending.
			_cs.AddAlias(-1, "DCP20002", 26782);
			_cs.AddAlias(-1, "DCP20004", 26783);
			_cs.AddAlias(-1, "DCP20005", 26784);
			_cs.AddAlias(-1, "DCP20006", 26785);
			_cs.AddAlias(-1, "DCP20024", 26786);
			_cs.AddAlias(-1, "DCP31466", 26787);
			_cs.AddAlias(-1, "DCP31467", 26791);
			_cs.AddAlias(-1, "DCP31468", 26792);
			_cs.AddAlias(-1, "DCP31469", 26793);
			_cs.AddAlias(-1, "DCP5513", 26794);
			_cs.AddAlias(-1, "DCP5514", 26795);
			_cs.AddAlias(-1, "DCP5515", 26796);
			_cs.AddAlias(-1, "DCP22991", 26797);
			_cs.AddAlias(-1, "DCP22992", 26798);
			_cs.AddAlias(-1, "DCP30161", 26799);
			_cs.AddAlias(-1, "DCP30162", 26801);
			_cs.AddAlias(-1, "DCP30200", 26802);
			// Differs from the earlier DCP30161 only by its trailing C, and is paired with its own
			// code, 26803 rather than 26799.
			_cs.AddAlias(-1, "DCP30161C", 26803);
			_cs.AddAlias(-1, "DCP900001", 26811);
			_cs.AddAlias(-1, "DCP900002", 26812);
			_cs.AddAlias(-1, "DCP900003", 26813);
			_cs.AddAlias(-1, "DCP2180", 26847);
			_cs.AddAlias(-1, "DCP20137", 26848);
			_cs.AddAlias(-1, "DCP20138", 26849);
			_cs.AddAlias(-1, "DCP20935", 26850);
			_cs.AddAlias(-1, "DCP21781", 26851);
			_cs.AddAlias(-1, "DCP21782", 26852);
			_cs.AddAlias(-1, "DCP21818", 26853);
			_cs.AddAlias(-1, "DCP21891", 26854);
			_cs.AddAlias(-1, "DCP21892", 26855);
			_cs.AddAlias(-1, "DCP21899", 26856);
			_cs.AddAlias(-1, "DCP2390", 26857);
			// The last run pairs DCP32601 through DCP32612 with 26858 through 26869, each step
			// adding 1 to both numbers.
			_cs.AddAlias(-1, "DCP32601", 26858);
			_cs.AddAlias(-1, "DCP32602", 26859);
			_cs.AddAlias(-1, "DCP32603", 26860);
			_cs.AddAlias(-1, "DCP32604", 26861);
			_cs.AddAlias(-1, "DCP32605", 26862);
			_cs.AddAlias(-1, "DCP32606", 26863);
			_cs.AddAlias(-1, "DCP32607", 26864);
			_cs.AddAlias(-1, "DCP32608", 26865);
			_cs.AddAlias(-1, "DCP32609", 26866);
			_cs.AddAlias(-1, "DCP32610", 26867);
			_cs.AddAlias(-1, "DCP32611", 26868);
			_cs.AddAlias(-1, "DCP32612", 26869);
		}
    }
  }
}
