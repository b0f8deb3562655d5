/*
 * Registers text aliases of the form "EPSG:n" on two coordinate-system lists, one geographic and
 * one projected, with each alias pointing at an integer code. Both methods share the same shape.
 * First a guard through _DUMMY_() can end the call early. Then a flat run of AddAlias calls
 * follows, passing -1, the quoted alias and the target code. Nothing is kept in this part of
 * __Global, and every effect lands on the list object passed in. Neither method reads what the
 * other writes, so their call order does not matter here.
 */
using System;

namespace LorlaRel.NDK
{
  static public partial class __Global
  {
    /// <summary>
    /// Adds 75 aliases to a geographic list. The pairs follow no single offset. "EPSG:4212" maps to
    /// 4612 (difference 400), while "EPSG:4218" maps to 4617 (difference 399), and the last pair,
    /// "EPSG:5105" to 5561, differs by 456. Each pair therefore has to be edited on its own rather
    /// than derived from a formula.
    /// </summary>
    private static void AddGeographicCsAliases4612 ( DRAROVEL_CSGeographicCoordinateSystemList _cs )
    {
      // When _DUMMY_() returns true, the method leaves before any call and _cs is untouched.
      // Otherwise every AddAlias call below runs unconditionally, in order.
      if (_DUMMY_()) return;
      // The first argument is -1 on every call in both methods. The second argument is the alias
      // text and the third is the code it maps to.
      _cs.AddAlias( -1, ("EPSG:4212") , 4612  ) ;
        _cs.AddAlias( -1, ("EPSG:4213") , 4613  ) ;
        _cs.AddAlias( -1, ("EPSG:4214") , 4614  ) ;
        _cs.AddAlias( -1, ("EPSG:4215") , 4615  ) ;
        _cs.AddAlias( -1, ("EPSG:4216") , 4616  ) ;
        _cs.AddAlias( -1, ("EPSG:4218") , 4617  ) ;
        _cs.AddAlias( -1, ("EPSG:4219") , 4618  ) ;
        _cs.AddAlias( -1, ("EPSG:4223") , 4622  ) ;
        _cs.AddAlias( -1, ("EPSG:4224") , 4623  ) ;
        _cs.AddAlias( -1, ("EPSG:4225") , 4624  ) ;
        _cs.AddAlias( -1, ("EPSG:4226") , 4625  ) ;
        _cs.AddAlias( -1, ("EPSG:4228") , 4627  ) ;
        _cs.AddAlias( -1, ("EPSG:4229") , 4628  ) ;
        _cs.AddAlias( -1, ("EPSG:4230") , 4629  ) ;
        _cs.AddAlias( -1, ("EPSG:4232") , 4631  ) ;
        _cs.AddAlias( -1, ("EPSG:4238") , 4637  ) ;
        // Both columns run in ascending order, but targets are not consecutive: 4637 is followed
        // by 4659. A new pair has to be placed by value to keep that order.
        _cs.AddAlias( -1, ("EPSG:4258") , 4659  ) ;
        _cs.AddAlias( -1, ("EPSG:4262") , 4661  ) ;
        _cs.AddAlias( -1, ("EPSG:4269") , 4667  ) ;
        _cs.AddAlias( -1, ("EPSG:4270") , 4668  ) ;
        _cs.AddAlias( -1, ("EPSG:4272") , 4669  ) ;
        _cs.AddAlias( -1, ("EPSG:4273") , 4670  ) ;
        _cs.AddAlias( -1, ("EPSG:4275") , 4672  ) ;
        _cs.AddAlias( -1, ("EPSG:4283") , 4683  ) ;
        _cs.AddAlias( -1, ("EPSG:4286") , 4686  ) ;
        _cs.AddAlias( -1, ("EPSG:4288") , 4688  ) ;
        _cs.AddAlias( -1, ("EPSG:4290") , 4690  ) ;
        _cs.AddAlias( -1, ("EPSG:4291") , 4691  ) ;
        _cs.AddAlias( -1, ("EPSG:4292") , 4692  ) ;
        _cs.AddAlias( -1, ("EPSG:4293") , 4693  ) ;
        _cs.AddAlias( -1, ("EPSG:4294") , 4694  ) ;
        _cs.AddAlias( -1, ("EPSG:4298") , 4698  ) ;
        _cs.AddAlias( -1, ("EPSG:4306") , 4706  ) ;
        _cs.AddAlias( -1, ("EPSG:4308") , 4708  ) ;
        _cs.AddAlias( -1, ("EPSG:4309") , 4709  ) ;
        _cs.AddAlias( -1, ("EPSG:4310") , 4710  ) ;
        _cs.AddAlias( -1, ("EPSG:4311") , 4711  ) ;
        _cs.AddAlias( -1, ("EPSG:4313") , 4713  ) ;
        _cs.AddAlias( -1, ("EPSG:4314") , 4714  ) ;
        _cs.AddAlias( -1, ("EPSG:4315") , 4715  ) ;
        _cs.AddAlias( -1, ("EPSG:4316") , 4716  ) ;
        _cs.AddAlias( -1, ("EPSG:4322") , 4722  ) ;
        _cs.AddAlias( -1, ("EPSG:4324") , 4723  ) ;
        _cs.AddAlias( -1, ("EPSG:4326") , 4724  ) ;
        _cs.AddAlias( -1, ("EPSG:4328") , 4726  ) ;
        _cs.AddAlias( -1, ("EPSG:4330") , 4728  ) ;
        _cs.AddAlias( -1, ("EPSG:4332") , 4730  ) ;
        _cs.AddAlias( -1, ("EPSG:4334") , 4732  ) ;
        _cs.AddAlias( -1, ("EPSG:4342") , 4740  ) ;
        _cs.AddAlias( -1, ("EPSG:4343") , 4741  ) ;
        _cs.AddAlias( -1, ("EPSG:4344") , 4742  ) ;
        _cs.AddAlias( -1, ("EPSG:4345") , 4743  ) ;
        _cs.AddAlias( -1, ("EPSG:4347") , 4745  ) ;
        _cs.AddAlias( -1, ("EPSG:4348") , 4746  ) ;
        _cs.AddAlias( -1, ("EPSG:4349") , 4747  ) ;
        _cs.AddAlias( -1, ("EPSG:4351") , 4749  ) ;
        _cs.AddAlias( -1, ("EPSG:4455") , 4755  ) ;
        _cs.AddAlias( -1, ("EPSG:4458") , 4758  ) ;
        _cs.AddAlias( -1, ("EPSG:4459") , 4759  ) ;
        _cs.AddAlias( -1, ("EPSG:4483") , 4760  ) ;
        _cs.AddAlias( -1, ("EPSG:4489") , 4762  ) ;
        // From here the alias-to-target difference grows quickly. 4557 to 4802 differs by 245, and
        // 4674 to 4902 by 228, against 400 at the start.
        _cs.AddAlias( -1, ("EPSG:4557") , 4802  ) ;
        _cs.AddAlias( -1, ("EPSG:4567") , 4808  ) ;
        _cs.AddAlias( -1, ("EPSG:4568") , 4810  ) ;
        _cs.AddAlias( -1, ("EPSG:4579") , 4820  ) ;
        _cs.AddAlias( -1, ("EPSG:4674") , 4902  ) ;
        _cs.AddAlias( -1, ("EPSG:4735") , 5228  ) ;
        _cs.AddAlias( -1, ("EPSG:4737") , 5229  ) ;
        _cs.AddAlias( -1, ("EPSG:4758") , 5324  ) ;
        _cs.AddAlias( -1, ("EPSG:4766") , 5360  ) ;
        _cs.AddAlias( -1, ("EPSG:4777") , 5371  ) ;
        _cs.AddAlias( -1, ("EPSG:4803") , 5381  ) ;
        _cs.AddAlias( -1, ("EPSG:4807") , 5467  ) ;
        _cs.AddAlias( -1, ("EPSG:5048") , 5527  ) ;
        // Final geographic pair. The method returns right after it with no result, so a caller
        // sees the outcome only through the list itself.
        _cs.AddAlias( -1, ("EPSG:5105") , 5561  ) ;
    }

    /// <summary>
    /// Adds 100 aliases to a projected list. Most aliases are the target plus 1000, as with
    /// "EPSG:3140" to 2140. That pattern breaks at "EPSG:3150", which maps to 2149 (difference
    /// 1001), and the difference keeps shifting, ending at 993 for "EPSG:3267" to 2274.
    /// </summary>
    private static void AddProjectedCsAliases2140 ( DRAROVEL_CSProjectedCoordinateSystemList _cs )
    {
      // Same guard as the geographic method. A true result from _DUMMY_() skips all 100
      // registrations.
      if (_DUMMY_()) return;
      _cs.AddAlias( -1, ("EPSG:3140") , 2140  ) ;
        _cs.AddAlias( -1, ("EPSG:3141") , 2141  ) ;
        _cs.AddAlias( -1, ("EPSG:3142") , 2142  ) ;
        _cs.AddAlias( -1, ("EPSG:3143") , 2143  ) ;
        _cs.AddAlias( -1, ("EPSG:3144") , 2144  ) ;
        _cs.AddAlias( -1, ("EPSG:3145") , 2145  ) ;
        _cs.AddAlias( -1, ("EPSG:3146") , 2146  ) ;
        _cs.AddAlias( -1, ("EPSG:3147") , 2147  ) ;
        _cs.AddAlias( -1, ("EPSG:3148") , 2148  ) ;
        // There is no entry for alias 3149, so from this line the target lags one behind the +1000
        // pattern.
        _cs.AddAlias( -1, ("EPSG:3150") , 2149  ) ;
        _cs.AddAlias( -1, ("EPSG:3151") , 2150  ) ;
        _cs.AddAlias( -1, ("EPSG:3152") , 2151  ) ;
        _cs.AddAlias( -1, ("EPSG:3153") , 2152  ) ;
        _cs.AddAlias( -1, ("EPSG:3154") , 2153  ) ;
        _cs.AddAlias( -1, ("EPSG:3155") , 2154  ) ;
        _cs.AddAlias( -1, ("EPSG:3156") , 2155  ) ;
        // Targets jump from 2155 to 2166 while aliases advance by one. The difference falls from
        // 1001 to 991.
        _cs.AddAlias( -1, ("EPSG:3157") , 2166  ) ;
        _cs.AddAlias( -1, ("EPSG:3158") , 2167  ) ;
        _cs.AddAlias( -1, ("EPSG:3159") , 2168  ) ;
        _cs.AddAlias( -1, ("EPSG:3160") , 2172  ) ;
        _cs.AddAlias( -1, ("EPSG:3161") , 2173  ) ;
        _cs.AddAlias( -1, ("EPSG:3162") , 2174  ) ;
        _cs.AddAlias( -1, ("EPSG:3163") , 2175  ) ;
        _cs.AddAlias( -1, ("EPSG:3164") , 2176  ) ;
        _cs.AddAlias( -1, ("EPSG:3165") , 2177  ) ;
        _cs.AddAlias( -1, ("EPSG:3166") , 2178  ) ;
        _cs.AddAlias( -1, ("EPSG:3167") , 2179  ) ;
        _cs.AddAlias( -1, ("EPSG:3168") , 2180  ) ;
        // Aliases 3169 to 3175 and targets 2181 to 2191 have no entries, so both columns skip
        // here.
        _cs.AddAlias( -1, ("EPSG:3176") , 2192  ) ;
        _cs.AddAlias( -1, ("EPSG:3177") , 2193  ) ;
        _cs.AddAlias( -1, ("EPSG:3180") , 2195  ) ;
        _cs.AddAlias( -1, ("EPSG:3181") , 2196  ) ;
        _cs.AddAlias( -1, ("EPSG:3182") , 2197  ) ;
        _cs.AddAlias( -1, ("EPSG:3183") , 2198  ) ;
        _cs.AddAlias( -1, ("EPSG:3185") , 2200  ) ;
        _cs.AddAlias( -1, ("EPSG:3190") , 2204  ) ;
        _cs.AddAlias( -1, ("EPSG:3191") , 2205  ) ;
        _cs.AddAlias( -1, ("EPSG:3192") , 2206  ) ;
        _cs.AddAlias( -1, ("EPSG:3193") , 2207  ) ;
        _cs.AddAlias( -1, ("EPSG:3194") , 2208  ) ;
        _cs.AddAlias( -1, ("EPSG:3195") , 2209  ) ;
        _cs.AddAlias( -1, ("EPSG:3196") , 2210  ) ;
        _cs.AddAlias( -1, ("EPSG:3197") , 2211  ) ;
        _cs.AddAlias( -1, ("EPSG:3198") , 2212  ) ;
        _cs.AddAlias( -1, ("EPSG:3199") , 2213  ) ;
        // Aliases 3200 to 3203 and targets 2214 to 2218 are absent. The next pair, 3204 to 2219,
        // keeps a difference of 985.
        _cs.AddAlias( -1, ("EPSG:3204") , 2219  ) ;
        _cs.AddAlias( -1, ("EPSG:3205") , 2220  ) ;
        _cs.AddAlias( -1, ("EPSG:3207") , 2222  ) ;
        _cs.AddAlias( -1, ("EPSG:3208") , 2223  ) ;
        _cs.AddAlias( -1, ("EPSG:3209") , 2224  ) ;
        _cs.AddAlias( -1, ("EPSG:3210") , 2225  ) ;
        _cs.AddAlias( -1, ("EPSG:3211") , 2226  ) ;
        _cs.AddAlias( -1, ("EPSG:3212") , 2227  ) ;
        _cs.AddAlias( -1, ("EPSG:3213") , 2228  ) ;
        _cs.AddAlias( -1, ("EPSG:3214") , 2229  ) ;
        _cs.AddAlias( -1, ("EPSG:3215") , 2230  ) ;
        _cs.AddAlias( -1, ("EPSG:3216") , 2231  ) ;
        _cs.AddAlias( -1, ("EPSG:3217") , 2232  ) ;
        _cs.AddAlias( -1, ("EPSG:3218") , 2233  ) ;
        _cs.AddAlias( -1, ("EPSG:3219") , 2234  ) ;
        _cs.AddAlias( -1, ("EPSG:3220") , 2235  ) ;
        _cs.AddAlias( -1, ("EPSG:3221") , 2236  ) ;
        // Aliases 3222 and 3223 are skipped while targets stay consecutive. The difference rises
        // from 985 for 3221 to 2236, to 987 here.
        _cs.AddAlias( -1, ("EPSG:3224") , 2237  ) ;
        _cs.AddAlias( -1, ("EPSG:3225") , 2238  ) ;
        // Two more aliases, 3226 and 3227, are skipped with consecutive targets. The difference
        // becomes 989 for 3228 to 2239.
        _cs.AddAlias( -1, ("EPSG:3228") , 2239  ) ;
        _cs.AddAlias( -1, ("EPSG:3229") , 2240  ) ;
        _cs.AddAlias( -1, ("EPSG:3230") , 2241  ) ;
        _cs.AddAlias( -1, ("EPSG:3231") , 2242  ) ;
        _cs.AddAlias( -1, ("EPSG:3232") , 2243  ) ;
        _cs.AddAlias( -1, ("EPSG:3233") , 2244  ) ;
        _cs.AddAlias( -1, ("EPSG:3234") , 2245  ) ;
        _cs.AddAlias( -1, ("EPSG:3236") , 2246  ) ;
        _cs.AddAlias( -1, ("EPSG:3237") , 2247  ) ;
        _cs.AddAlias( -1, ("EPSG:3238") , 2248  ) ;
        // Aliases 3239 to 3241 are skipped while target 2249 follows 2248 directly. The difference
        // drops to 993 (3242 to 2249) and stays there to the end.
        _cs.AddAlias( -1, ("EPSG:3242") , 2249  ) ;
        _cs.AddAlias( -1, ("EPSG:3243") , 2250  ) ;
        _cs.AddAlias( -1, ("EPSG:3244") , 2251  ) ;
        _cs.AddAlias( -1, ("EPSG:3245") , 2252  ) ;
        _cs.AddAlias( -1, ("EPSG:3246") , 2253  ) ;
        _cs.AddAlias( -1, ("EPSG:3247") , 2254  ) ;
        _cs.AddAlias( -1, ("EPSG:3248") , 2255  ) ;
        _cs.AddAlias( -1, ("EPSG:3249") , 2256  ) ;
        _cs.AddAlias( -1, ("EPSG:3250") , 2257  ) ;
        _cs.AddAlias( -1, ("EPSG:3251") , 2258  ) ;
        _cs.AddAlias( -1, ("EPSG:3252") , 2259  ) ;
        _cs.AddAlias( -1, ("EPSG:3253") , 2260  ) ;
        _cs.AddAlias( -1, ("EPSG:3254") , 2261  ) ;
        _cs.AddAlias( -1, ("EPSG:3255") , 2262  ) ;
        _cs.AddAlias( -1, ("EPSG:3256") , 2263  ) ;
        _cs.AddAlias( -1, ("EPSG:3257") , 2264  ) ;
        _cs.AddAlias( -1, ("EPSG:3258") , 2265  ) ;
        _cs.AddAlias( -1, ("EPSG:3259") , 2266  ) ;
        _cs.AddAlias( -1, ("EPSG:3260") , 2267  ) ;
        _cs.AddAlias( -1, ("EPSG:3261") , 2268  ) ;
        _cs.AddAlias( -1, ("EPSG:3262") , 2269  ) ;
        _cs.AddAlias( -1, ("EPSG:3263") , 2270  ) ;
        _cs.AddAlias( -1, ("EPSG:3264") , 2271  ) ;
        _cs.AddAlias( -1, ("EPSG:3265") , 2272  ) ;
        _cs.AddAlias( -1, ("EPSG:3266") , 2273  ) ;
        // Final projected pair, 3267 to 2274. Both columns are still ascending, and nothing is
        // returned to the caller.
        _cs.AddAlias( -1, ("EPSG:3267") , 2274  ) ;
    }
  }
}
