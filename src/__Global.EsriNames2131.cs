/*
 * Fills a code-to-text map with entries keyed by integer codes from 2131 up to 2252, skipping some
 * numbers along the way. Each text comes from a call to ___To_String___ with an integer argument,
 * and these arguments rise along with the keys. The work happens only when
 * Global.isVerified(15636) returns true; otherwise the map is left untouched. Keys 2202 to 2206
 * use the named constants declared at the top of the region instead of literals.
 */
namespace LorlaRel.NDK {
	using System.Drawing.Printing;
	using System.IO.Compression;
	using System.Security;
	using System.Security.Cryptography;
	using System.Security.Permissions;
	using System.Windows.Forms;
	 using System.Data.SqlTypes;
	 using System.Windows;
	 using System.Windows.Controls;
	 using System.Windows.Controls.Primitives;
	 using System.Windows.Interop;
	 using System.Windows.Media.Effects;
	 using System.Windows.Threading;

	public static partial class __Global {
#region errors
		/// <summary>
		/// These five internal constants hold the consecutive values 2202 through 2206, which close
		/// the gap in the key sequence between 2201 and 2207 used below.
		/// </summary>
		internal const int PG_REGPROCEDURE = 2202;
		internal const int PG_REGOPER = 2203;
		internal const int PG_REGOPERATOR = 2204;
		internal const int PG_REGCLASS = 2205;
		internal const int PG_REGTYPE = 2206;

		/// <summary>
		/// The caller owns _cs and must pass a non-null map whenever the check passes, because Add
		/// is called on it directly; when the check fails, no member of _cs is touched, so a null
		/// map would go unnoticed.
		/// </summary>
		private static void AddEsriNames2131(T_esriNamesMap _cs) {
			// A single call decides whether all of the entries are added or none of them are; no
			// entry is added on its own.
			if( Global.isVerified(15636) ) {
				// Keys rise but are not contiguous, for example 2137 is skipped between 2136 and
				// 2138, while each string argument is larger than the one before it, as 804094
				// then 804158.
				_cs.Add(2131, ___To_String___(804094));
				_cs.Add(2132, ___To_String___(804158));
				_cs.Add(2133, ___To_String___(804208));
				_cs.Add(2134, ___To_String___(804256));
				_cs.Add(2135, ___To_String___(804304));
				_cs.Add(2136, ___To_String___(804352));
				_cs.Add(2138, ___To_String___(804388));
				_cs.Add(2139, ___To_String___(804450));
				_cs.Add(2140, ___To_String___(804504));
				_cs.Add(2141, ___To_String___(804546));
				_cs.Add(2142, ___To_String___(804588));
				_cs.Add(2143, ___To_String___(804630));
				_cs.Add(2144, ___To_String___(804672));
				_cs.Add(2145, ___To_String___(804714));
				_cs.Add(2146, ___To_String___(804756));
				_cs.Add(2147, ___To_String___(804798));
				_cs.Add(2148, ___To_String___(804842));
				_cs.Add(2149, ___To_String___(804898));
				_cs.Add(2150, ___To_String___(804954));
				_cs.Add(2151, ___To_String___(805010));
				_cs.Add(2152, ___To_String___(805066));
				_cs.Add(2153, ___To_String___(805122));
				_cs.Add(2154, ___To_String___(805178));
				_cs.Add(2155, ___To_String___(805220));
				// Keys 2156 and 2157 are not added, so a lookup for either finds nothing from this
				// method.
				_cs.Add(2158, ___To_String___(805272));
				_cs.Add(2161, ___To_String___(805318));
				_cs.Add(2162, ___To_String___(805382));
				_cs.Add(2166, ___To_String___(805446));
				_cs.Add(2167, ___To_String___(805530));
				_cs.Add(2168, ___To_String___(805614));
				_cs.Add(2172, ___To_String___(805698));
				_cs.Add(2173, ___To_String___(805774));
				_cs.Add(2174, ___To_String___(805852));
				_cs.Add(2175, ___To_String___(805928));
				_cs.Add(2176, ___To_String___(806002));
				_cs.Add(2177, ___To_String___(806066));
				_cs.Add(2178, ___To_String___(806130));
				_cs.Add(2179, ___To_String___(806194));
				_cs.Add(2180, ___To_String___(806258));
				// The range 2181 through 2187 is skipped; keys resume at 2188.
				_cs.Add(2188, ___To_String___(806304));
				_cs.Add(2189, ___To_String___(806378));
				_cs.Add(2190, ___To_String___(806446));
				_cs.Add(2191, ___To_String___(806516));
				_cs.Add(2192, ___To_String___(806570));
				_cs.Add(2193, ___To_String___(806626));
				_cs.Add(2195, ___To_String___(806712));
				_cs.Add(2196, ___To_String___(806766));
				_cs.Add(2197, ___To_String___(806818));
				_cs.Add(2198, ___To_String___(806870));
				_cs.Add(2200, ___To_String___(806924));
				_cs.Add(2201, ___To_String___(807000));
				// Each constant here equals the literal it stands for, 2202 through 2206, so the
				// keys added are the same as if numbers had been written.
				_cs.Add(PG_REGPROCEDURE, ___To_String___(807042));
				_cs.Add(PG_REGOPER, ___To_String___(807084));
				_cs.Add(PG_REGOPERATOR, ___To_String___(807126));
				_cs.Add(PG_REGCLASS, ___To_String___(807208));
				_cs.Add(PG_REGTYPE, ___To_String___(807300));
				_cs.Add(2207, ___To_String___(807356));
				_cs.Add(2208, ___To_String___(807414));
				_cs.Add(2209, ___To_String___(807472));
				_cs.Add(2210, ___To_String___(807530));
				_cs.Add(2211, ___To_String___(807588));
				_cs.Add(2212, ___To_String___(807646));
				_cs.Add(2213, ___To_String___(807704));
				_cs.Add(2214, ___To_String___(807744));
				_cs.Add(2215, ___To_String___(807788));
				_cs.Add(2216, ___To_String___(807840));
				_cs.Add(2217, ___To_String___(807892));
				_cs.Add(2219, ___To_String___(807944));
				_cs.Add(2220, ___To_String___(807990));
				// From 2222 onward the keys run without gaps up to 2252.
				_cs.Add(2222, ___To_String___(808036));
				_cs.Add(2223, ___To_String___(808144));
				_cs.Add(2224, ___To_String___(808258));
				_cs.Add(2225, ___To_String___(808366));
				_cs.Add(2226, ___To_String___(808464));
				_cs.Add(2227, ___To_String___(808564));
				_cs.Add(2228, ___To_String___(808666));
				_cs.Add(2229, ___To_String___(808766));
				_cs.Add(2230, ___To_String___(808864));
				_cs.Add(2231, ___To_String___(808964));
				_cs.Add(2232, ___To_String___(809066));
				_cs.Add(2233, ___To_String___(809172));
				_cs.Add(2234, ___To_String___(809274));
				_cs.Add(2235, ___To_String___(809370));
				_cs.Add(2236, ___To_String___(809460));
				_cs.Add(2237, ___To_String___(809558));
				_cs.Add(2238, ___To_String___(809656));
				_cs.Add(2239, ___To_String___(809756));
				_cs.Add(2240, ___To_String___(809854));
				_cs.Add(2241, ___To_String___(809952));
				_cs.Add(2242, ___To_String___(810046));
				_cs.Add(2243, ___To_String___(810146));
				_cs.Add(2244, ___To_String___(810240));
				_cs.Add(2245, ___To_String___(810338));
				_cs.Add(2246, ___To_String___(810436));
				_cs.Add(2247, ___To_String___(810538));
				_cs.Add(2248, ___To_String___(810640));
				_cs.Add(2249, ___To_String___(810730));
				_cs.Add(2250, ___To_String___(810848));
				_cs.Add(2251, ___To_String___(810962));
				// 2252 is the highest key this method adds; the method returns right after it with
				// no other side effect.
				_cs.Add(2252, ___To_String___(811074));
			}
		}
#endregion errors
	}
}
