/*
 * Registers alias names for projected coordinate systems on the list passed in, pairing each name
 * with an integer code from 3116 up to 3373. Each name is fetched from StringVault.Entries by a
 * numeric key. The whole batch is skipped when the vault reports entry 16240 as blocked. The
 * method is one private part of the partial __Global class and keeps no state of its own, so all
 * of its effects land on the list argument.
 */
using System.Windows.Forms ;
using System.Windows.Controls ;
using System.Media;
using System.Data.Common;
using System.Data.Odbc ;
using System.Data.OleDb ;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Windows;
using System.Windows.Threading ;
using ADODB ;
using System.Linq.Expressions;
using LorlaRel.NDK ;

using System.Diagnostics.CodeAnalysis;
namespace LorlaRel.NDK
{
	public static partial class __Global
	{

		/// <summary>
		/// The method returns nothing, so callers see its work only through the aliases recorded on
		/// _cs. _cs is dereferenced without a null check, so a null list throws at the first
		/// AddAlias call unless the block check returns first.
		/// </summary>
		private static void AddProjectedCsAliases3116( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			// This check runs before any lookup, so a blocked entry 16240 leaves _cs untouched and
			// no alias from this batch is added, not even part of it.
			if ( StringVault.Entries.IsBlocked( 16240 ) ) 
				return ;
			// Each call pairs one vault string with one code, and every call in this method passes
			// -1 as its first argument. Calls run left to right and line by line, so aliases reach
			// _cs in ascending code order: key 1607138 goes with 3116, then 1607184 with 3117.
			// Code 3119 is skipped, since 3118 is followed directly by 3120.
			_cs.AddAlias( -1, StringVault.Entries.Get( 1607138 ), 3116 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1607184 ), 3117 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1607226 ), 3118 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1607278 ), 3120 ) ;
			_cs.AddAlias( -1, StringVault.Entries.Get( 1607352 ), 3121 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1607410 ), 3122 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1607470 ), 3123 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1607532 ), 3124 ) ;
			_cs.AddAlias( -1, StringVault.Entries.Get( 1607592 ), 3125 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1607650 ), 3126 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1607698 ), 3127 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1607746 ), 3128 ) ;
			_cs.AddAlias( -1, StringVault.Entries.Get( 1607794 ), 3129 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1607842 ), 3130 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1607890 ), 3131 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1607938 ), 3132 ) ;
			_cs.AddAlias( -1, StringVault.Entries.Get( 1607986 ), 3133 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1608034 ), 3134 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1608082 ), 3135 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1608130 ), 3136 ) ;
			// The codes are not contiguous here: after 3138 the sequence jumps to 3146, so codes
			// between them get no alias from this method.
			_cs.AddAlias( -1, StringVault.Entries.Get( 1608178 ), 3137 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1608226 ), 3138 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1608274 ), 3146 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1608340 ), 3147 ) ;
			_cs.AddAlias( -1, StringVault.Entries.Get( 1608406 ), 3150 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1608472 ), 3151 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1608538 ), 3153 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1608612 ), 3154 ) ;
			_cs.AddAlias( -1, StringVault.Entries.Get( 1608666 ), 3155 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1608720 ), 3156 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1608774 ), 3157 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1608830 ), 3158 ) ;
			_cs.AddAlias( -1, StringVault.Entries.Get( 1608886 ), 3159 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1608942 ), 3160 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1608998 ), 3161 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1609058 ), 3162 ) ;
			_cs.AddAlias( -1, StringVault.Entries.Get( 1609128 ), 3163 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1609200 ), 3164 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1609240 ), 3165 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1609284 ), 3166 ) ;
			_cs.AddAlias( -1, StringVault.Entries.Get( 1609332 ), 3167 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1609412 ), 3168 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1609458 ), 3169 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1609512 ), 3170 ) ;
			// Vault keys rise with the codes but by uneven steps. For example, 1609620 goes with
			// 3174 and 1609690 with 3175, a step of 70. A key therefore cannot be computed from
			// its code, and each pairing must be kept exactly as written.
			_cs.AddAlias( -1, StringVault.Entries.Get( 1609566 ), 3171 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1609620 ), 3174 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1609690 ), 3175 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1609780 ), 3176 ) ;
			_cs.AddAlias( -1, StringVault.Entries.Get( 1609824 ), 3178 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1609882 ), 3179 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1609940 ), 3180 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1609998 ), 3181 ) ;
			_cs.AddAlias( -1, StringVault.Entries.Get( 1610056 ), 3182 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1610114 ), 3183 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1610172 ), 3184 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1610230 ), 3185 ) ;
			_cs.AddAlias( -1, StringVault.Entries.Get( 1610288 ), 3186 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1610346 ), 3187 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1610404 ), 3188 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1610462 ), 3189 ) ;
			// The largest jumps are here: 3189 is followed by 3200 and then by 3294, so no alias
			// in this batch covers the codes between them.
			_cs.AddAlias( -1, StringVault.Entries.Get( 1610520 ), 3200 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1610548 ), 3294 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1610628 ), 3301 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1610700 ), 3303 ) ;
			_cs.AddAlias( -1, StringVault.Entries.Get( 1610754 ), 3304 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1610804 ), 3305 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1610854 ), 3306 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1610906 ), 3307 ) ;
			_cs.AddAlias( -1, StringVault.Entries.Get( 1610964 ), 3308 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1611008 ), 3309 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1611076 ), 3310 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1611144 ), 3311 ) ;
			// After 3313 the next code is 3328, which skips another range.
			_cs.AddAlias( -1, StringVault.Entries.Get( 1611222 ), 3312 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1611268 ), 3313 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1611316 ), 3328 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1611380 ), 3329 ) ;
			_cs.AddAlias( -1, StringVault.Entries.Get( 1611464 ), 3330 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1611548 ), 3331 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1611632 ), 3332 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1611716 ), 3333 ) ;
			_cs.AddAlias( -1, StringVault.Entries.Get( 1611782 ), 3334 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1611848 ), 3335 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1611914 ), 3336 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1611976 ), 3338 ) ;
			_cs.AddAlias( -1, StringVault.Entries.Get( 1612024 ), 3346 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1612070 ), 3347 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1612142 ), 3348 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1612224 ), 3355 ) ;
			// If a Get or AddAlias call throws, the aliases added earlier stay on _cs and the
			// later ones are never added, because nothing here catches the exception or rolls
			// back.
			_cs.AddAlias( -1, StringVault.Entries.Get( 1612300 ), 3358 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1612402 ), 3359 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1612514 ), 3360 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1612616 ), 3361 ) ;
			_cs.AddAlias( -1, StringVault.Entries.Get( 1612738 ), 3362 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1612848 ), 3363 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1612968 ), 3364 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1613078 ), 3365 ) ;
			// The last four calls add codes 3370 to 3373. The method then ends without returning a
			// count or status, so a caller cannot tell from it alone whether the batch was
			// blocked.
			_cs.AddAlias( -1, StringVault.Entries.Get( 1613198 ), 3370 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1613244 ), 3371 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1613290 ), 3372 ) ; _cs.AddAlias( -1, StringVault.Entries.Get( 1613336 ), 3373 ) ;
		}
	}
}
