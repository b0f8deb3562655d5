/*
 * Fills caller-supplied collections with fixed coordinate-system description strings, each keyed
 * by an integer code. Two private static methods of the partial __Global class each make one
 * straight run of Add calls: Load_EPSG fills a DRAROVEL_CSAreaList with keys 3200 to 3299, and
 * Load_ESRI fills a T_esriNamesMap with keys from 25932 to 26799. Neither method reads, clears or
 * returns anything, and neither calls the other, so they can run in either order. The entries
 * leave these methods only through the collection objects passed in. How a key that is already
 * present is handled depends on each collection's Add, so a second call on the same object follows
 * that behaviour.
 */
namespace LorlaRel.NDK
{
    using    System.Resources;
    using    System.Runtime.CompilerServices;
    using    System.Windows;
    using    System.Windows.Forms ;
    using    System.Windows.Controls ;
    using    ADODB;
    using    ADOX;
    using    System.Data.Odbc ;
    using    DAO;
    using    System.Data.OleDb ;
    using    System.Data.SqlClient;

    using LorlaRel.NDK;

    public static partial class __Global
    {
        #region Globals
        /// <output>
        /// Load specific EPSG CS.
        /// </output>
        private static void Load_EPSG(DRAROVEL_CSAreaList _cs)
        {
            // Load_EPSG adds exactly one entry per key from 3200 to 3299, in ascending order with
            // no gaps, one hand-written call per key. There is no loop and no check, so a null _cs
            // fails on this first Add. Every value here is split by '|' into three segments: PCS
            // (projected name, datum name, a method token and a number with a parenthesised
            // number), GEO (datum name, the literal GEO, then '-;' and a number with a
            // parenthesised number) and TOWGS84 (seven comma-separated values). For 3200 this
            // gives the projected name, datum "SIRGAS 2000", token POST with 5529(9102), and GEO
            // number 4674(9108).
            _cs.Add(   3200, @"PCS=SIRGAS 2000 / Brazil Mercator N=SIRGAS 2000=POST=5529(9102)|GEO=SIRGAS 2000=GEO=-;4674(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3201, @"PCS=SIRGAS 2000 / Brazil Mercator S=SIRGAS 2000=POST=5529(9102)|GEO=SIRGAS 2000=GEO=-;4674(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // In this entry the GEO segment carries '-' both as the datum name and in place of its
            // number, so the text after '-;' is just "-". The PCS segment still has its POST
            // number, with a different parenthesised value. Readers of these strings therefore
            // meet '-' in any slot that would otherwise hold a name or a number.
            _cs.Add(   3202, @"PCS=Pitcairn 2006 / Pitcairn CS 2002=Pitcairn 2006=POST=4918(999004)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3203, @"PCS=South Georgia 1968 / South Georgia Lambert=South Georgia 1968=POST=5531(9801)|GEO=South Georgia 1968=GEO=-;4722(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Keys 3204 to 3206 use a UTM token in place of POST. The number after the token ends
            // with the zone digits: UTM23N pairs with 16823, UTM24N with 16824 and UTM25N with
            // 16825. All three keep the SIRGAS 2000 GEO number 4674(9108).
            _cs.Add(   3204, @"PCS=SIRGAS 2000 / UTM zone 23N=SIRGAS 2000=UTM23N=16823(9001)|GEO=SIRGAS 2000=GEO=-;4674(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3205, @"PCS=SIRGAS 2000 / UTM zone 24N=SIRGAS 2000=UTM24N=16824(9001)|GEO=SIRGAS 2000=GEO=-;4674(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3206, @"PCS=SIRGAS 2000 / UTM zone 25N=SIRGAS 2000=UTM25N=16825(9001)|GEO=SIRGAS 2000=GEO=-;4674(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Keys 3207 and 3208 switch to a different datum name and GEO number, 4291(9108). They
            // follow the same UTM token rule as the SIRGAS entries above: UTM21N pairs with 16821
            // and UTM22N with 16822.
            _cs.Add(   3207, @"PCS=SAD69(96) / UTM zone 21N=South American Datum 1969 (1996)=UTM21N=16821(9001)|GEO=South American Datum 1969 (1996)=GEO=-;4291(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3208, @"PCS=SAD69(96) / UTM zone 22N=South American Datum 1969 (1996)=UTM22N=16822(9001)|GEO=South American Datum 1969 (1996)=GEO=-;4291(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // This entry uses the short PCS form "=-=NONE=NONE;-": there is no datum name, the
            // token is NONE, and no number follows. The GEO segment also has '-' as its name but
            // still carries 4291(9108). This shows that the PCS and GEO segments can each be empty
            // or filled on their own.
            _cs.Add(   3209, @"PCS=South America Sinusoidal=-=NONE=NONE;-|GEO=-=GEO=-;4291(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Keys 3210 to 3216 share the same PCS name suffix and the same POST number
            // 5530(9001). They differ only in their datum name and GEO number, which runs 4600,
            // 4601, 4603 up to 4607. Changing the shared POST value would mean editing each of
            // these lines separately, because nothing here builds them from a common part.
            _cs.Add(   3210, @"PCS=Anguilla 1957 / British West Indies Grid=Anguilla 1957=POST=5530(9001)|GEO=Anguilla 1957=GEO=-;4600(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3211, @"PCS=Barbados 1938 / British West Indies Grid=Barbados 1938=POST=5530(9001)|GEO=Barbados 1938=GEO=-;4601(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3212, @"PCS=Grenada 1953 / British West Indies Grid=Grenada 1953=POST=5530(9001)|GEO=Grenada 1953=GEO=-;4603(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3213, @"PCS=Montserrat 1958 / British West Indies Grid=Montserrat 1958=POST=5530(9001)|GEO=Montserrat 1958=GEO=-;4604(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3214, @"PCS=St. Kitts 1955 / British West Indies Grid=St. Kitts 1955=POST=5530(9001)|GEO=St. Kitts 1955=GEO=-;4605(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3215, @"PCS=St. Lucia 1955 / British West Indies Grid=St. Lucia 1955=POST=5530(9001)|GEO=St. Lucia 1955=GEO=-;4606(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3216, @"PCS=St. Vincent 1945 / British West Indies Grid=St. Vincent 1945=POST=5530(9001)|GEO=St. Vincent 1945=GEO=-;4607(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Keys 3217 and 3218 share the POST number 10124 but carry different parenthesised
            // values, 999003 and 999001. The parenthesised value is therefore set per entry and is
            // not fixed by the number in front of it.
            _cs.Add(   3217, @"PCS=Grand Cayman 1959 / Cayman Islands National Grid=Grand Cayman 1959=POST=10124(999003)|GEO=Grand Cayman 1959=GEO=-;4723(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3218, @"PCS=Little Cayman 1961 / Cayman Islands National Grid=Little Cayman 1961=POST=10124(999001)|GEO=Little Cayman 1961=GEO=-;4726(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Here the POST number slot holds '-' while its parenthesised value, 9801, is still
            // filled. The number before the parenthesis can be '-' on its own, so the two parts of
            // a "number(number)" pair cannot be assumed to be both present or both absent.
            _cs.Add(   3219, @"PCS=Albanian 1987 / GUG 1987=Albanian 1987=POST=-(9801)|GEO=Albanian_1987=GEO=-;4730(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Keys 3220 to 3227 repeat the British West Indies Grid layout with POST 5530(9001).
            // In the GEO segment the datum name uses underscores (Anguilla_1957), while the PCS
            // datum field keeps spaces. Compared with 3210, only that GEO name differs, so an
            // exact string comparison would treat the two as different even though their numbers
            // match.
            _cs.Add(   3220, @"PCS=Anguilla 1957 / British West Indies Grid=Anguilla 1957=POST=5530(9001)|GEO=Anguilla_1957=GEO=-;4600(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3221, @"PCS=Antigua 1943 / British West Indies Grid=Antigua 1943=POST=5530(9001)|GEO=Antigua_1943=GEO=-;4601(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // The datum name in both segments here starts with "D4574; ", so it contains a ';'. In
            // the GEO segment the same character also comes right before the number, which makes
            // this value contain two ';' characters in the GEO segment where the others have one.
            _cs.Add(   3222, @"PCS=Dominica 1945 / British West Indies Grid=D4574; Dominica 1945=POST=5530(9001)|GEO=D4574; Dominica 1945=GEO=-;4602(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3223, @"PCS=Grenada 1953 / British West Indies Grid=Grenada 1953=POST=5530(9001)|GEO=Grenada_1953=GEO=-;4603(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3224, @"PCS=Montserrat 1958 / British West Indies Grid=Montserrat 1958=POST=5530(9001)|GEO=Montserrat_1958=GEO=-;4604(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3225, @"PCS=St. Kitts 1955 / British West Indies Grid=St. Kitts 1955=POST=5530(9001)|GEO=St._Kitts_1955=GEO=-;4605(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3226, @"PCS=St. Lucia 1955 / British West Indies Grid=St. Lucia 1955=POST=5530(9001)|GEO=St._Lucia_1955=GEO=-;4606(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3227, @"PCS=St. Vincent 1945 / British West Indies Grid=St. Vincent 1945=POST=5530(9001)|GEO=St._Vincent_1945=GEO=-;4607(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Keys 3228 to 3299 all use the same datum name, "NAD83 (High Accuracy Reference
            // Network)", and the same GEO number 4152(9108). Only the projected name, the POST
            // number and its parenthesised value of 9002 or 9003 change from line to line.
            _cs.Add(   3228, @"PCS=NAD83(HARN) / Kentucky South=NAD83 (High Accuracy Reference Network)=POST=5502(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Keys 3229 and 3230 carry the same POST 5488(9002) and identical datum and GEO parts,
            // so their values differ only in the projected name. The same holds for several other
            // pairs below, such as 3240 and 3241 with 5499(9002).
            _cs.Add(   3229, @"PCS=NAD83(HARN) / North Dakota North=NAD83 (High Accuracy Reference Network)=POST=5488(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3230, @"PCS=NAD83(HARN) / North Dakota South=NAD83 (High Accuracy Reference Network)=POST=5488(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3231, @"PCS=NAD83(HARN) / Ohio North=NAD83 (High Accuracy Reference Network)=POST=5494(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // The Ohio pair shares POST number 5494 but has 9002 for North and 9003 for South. The
            // parenthesised value is chosen per entry even when the number before it repeats. Key
            // 3233 reuses 5494(9002) for Oklahoma North.
            _cs.Add(   3232, @"PCS=NAD83(HARN) / Ohio South=NAD83 (High Accuracy Reference Network)=POST=5494(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3233, @"PCS=NAD83(HARN) / Oklahoma North=NAD83 (High Accuracy Reference Network)=POST=5494(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3234, @"PCS=NAD83(HARN) / Oklahoma South=NAD83 (High Accuracy Reference Network)=POST=5494(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3235, @"PCS=NAD83(HARN) / Oregon North=NAD83 (High Accuracy Reference Network)=POST=5495(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3236, @"PCS=NAD83(HARN) / Oregon South=NAD83 (High Accuracy Reference Network)=POST=5495(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3237, @"PCS=NAD83(HARN) / Pennsylvania North=NAD83 (High Accuracy Reference Network)=POST=5503(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3238, @"PCS=NAD83(HARN) / Pennsylvania South=NAD83 (High Accuracy Reference Network)=POST=5503(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3239, @"PCS=NAD83(HARN) / South Carolina=NAD83 (High Accuracy Reference Network)=POST=5509(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3240, @"PCS=NAD83(HARN) / South Dakota North=NAD83 (High Accuracy Reference Network)=POST=5499(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3241, @"PCS=NAD83(HARN) / South Dakota South=NAD83 (High Accuracy Reference Network)=POST=5499(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3242, @"PCS=NAD83(HARN) / Tennessee=NAD83 (High Accuracy Reference Network)=POST=5513(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Keys 3243 to 3247 all use POST 5514. The first three have 9002 and the last two have
            // 9003, so grouping by the POST number alone would put together entries whose
            // parenthesised values differ.
            _cs.Add(   3243, @"PCS=NAD83(HARN) / Texas North=NAD83 (High Accuracy Reference Network)=POST=5514(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3244, @"PCS=NAD83(HARN) / Texas North Central=NAD83 (High Accuracy Reference Network)=POST=5514(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3245, @"PCS=NAD83(HARN) / Texas Central=NAD83 (High Accuracy Reference Network)=POST=5514(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3246, @"PCS=NAD83(HARN) / Texas South Central=NAD83 (High Accuracy Reference Network)=POST=5514(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3247, @"PCS=NAD83(HARN) / Texas South=NAD83 (High Accuracy Reference Network)=POST=5514(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3248, @"PCS=NAD83(HARN) / Utah North=NAD83 (High Accuracy Reference Network)=POST=5496(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3249, @"PCS=NAD83(HARN) / Utah Central=NAD83 (High Accuracy Reference Network)=POST=5496(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3250, @"PCS=NAD83(HARN) / Utah South=NAD83 (High Accuracy Reference Network)=POST=5496(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3251, @"PCS=NAD83(HARN) / Vermont=NAD83 (High Accuracy Reference Network)=POST=5511(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3252, @"PCS=NAD83(HARN) / Virginia North=NAD83 (High Accuracy Reference Network)=POST=5515(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3253, @"PCS=NAD83(HARN) / Virginia South=NAD83 (High Accuracy Reference Network)=POST=5515(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3254, @"PCS=NAD83(HARN) / Washington North=NAD83 (High Accuracy Reference Network)=POST=5490(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3255, @"PCS=NAD83(HARN) / Washington South=NAD83 (High Accuracy Reference Network)=POST=5490(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3256, @"PCS=NAD83(HARN) / West Virginia North=NAD83 (High Accuracy Reference Network)=POST=5516(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3257, @"PCS=NAD83(HARN) / West Virginia South=NAD83 (High Accuracy Reference Network)=POST=5516(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3258, @"PCS=NAD83(HARN) / Wisconsin North=NAD83 (High Accuracy Reference Network)=POST=5517(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3259, @"PCS=NAD83(HARN) / Wisconsin Central=NAD83 (High Accuracy Reference Network)=POST=5517(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3260, @"PCS=NAD83(HARN) / Wisconsin South=NAD83 (High Accuracy Reference Network)=POST=5517(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Keys 3261 to 3264 share POST 5520(9002) and the full datum and GEO text, so within
            // this group the projected name is the only thing that tells the four values apart.
            _cs.Add(   3261, @"PCS=NAD83(HARN) / Wyoming East=NAD83 (High Accuracy Reference Network)=POST=5520(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3262, @"PCS=NAD83(HARN) / Wyoming East Central=NAD83 (High Accuracy Reference Network)=POST=5520(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3263, @"PCS=NAD83(HARN) / Wyoming West Central=NAD83 (High Accuracy Reference Network)=POST=5520(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3264, @"PCS=NAD83(HARN) / Wyoming West=NAD83 (High Accuracy Reference Network)=POST=5520(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // From 3265 the projected names no longer follow alphabetical order (Georgia, Idaho,
            // Indiana, Illinois, then Alabama onward). Order in this method follows the numeric
            // key only, and any lookup goes by key, not by name.
            _cs.Add(   3265, @"PCS=NAD83(HARN) / Georgia East=NAD83 (High Accuracy Reference Network)=POST=5499(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3266, @"PCS=NAD83(HARN) / Georgia West=NAD83 (High Accuracy Reference Network)=POST=5499(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3267, @"PCS=NAD83(HARN) / Idaho East=NAD83 (High Accuracy Reference Network)=POST=5479(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3268, @"PCS=NAD83(HARN) / Idaho Central=NAD83 (High Accuracy Reference Network)=POST=5479(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3269, @"PCS=NAD83(HARN) / Idaho West=NAD83 (High Accuracy Reference Network)=POST=5479(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3270, @"PCS=NAD83(HARN) / Indiana East=NAD83 (High Accuracy Reference Network)=POST=5484(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3271, @"PCS=NAD83(HARN) / Indiana West=NAD83 (High Accuracy Reference Network)=POST=5484(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3272, @"PCS=NAD83(HARN) / Illinois East=NAD83 (High Accuracy Reference Network)=POST=5480(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3273, @"PCS=NAD83(HARN) / Illinois West=NAD83 (High Accuracy Reference Network)=POST=5480(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3274, @"PCS=NAD83(HARN) / Indiana East=NAD83 (High Accuracy Reference Network)=POST=5484(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3275, @"PCS=NAD83(HARN) / Indiana West=NAD83 (High Accuracy Reference Network)=POST=5484(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3276, @"PCS=NAD83(HARN) / Alabama East=NAD83 (High Accuracy Reference Network)=POST=5466(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3277, @"PCS=NAD83(HARN) / Alabama West=NAD83 (High Accuracy Reference Network)=POST=5466(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Keys 3278 and 3279 both carry 5468(9003), and 3280 has 5468(9002). This is the same
            // pattern as the Ohio pair: one POST number with a per-entry parenthesised value.
            _cs.Add(   3278, @"PCS=NAD83(HARN) / Arizona East=NAD83 (High Accuracy Reference Network)=POST=5468(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3279, @"PCS=NAD83(HARN) / Arizona Central=NAD83 (High Accuracy Reference Network)=POST=5468(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3280, @"PCS=NAD83(HARN) / Arizona West=NAD83 (High Accuracy Reference Network)=POST=5468(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3281, @"PCS=NAD83(HARN) / Arkansas North=NAD83 (High Accuracy Reference Network)=POST=5469(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3282, @"PCS=NAD83(HARN) / Arkansas South=NAD83 (High Accuracy Reference Network)=POST=5469(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Keys 3283 to 3288 all use POST number 5466, which is also used by 3276 and 3277. The
            // first two California entries have 9003 and the remaining four have 9002, so the same
            // POST number appears under two different prefixes in this method.
            _cs.Add(   3283, @"PCS=NAD83(HARN) / California zone 1=NAD83 (High Accuracy Reference Network)=POST=5466(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3284, @"PCS=NAD83(HARN) / California zone 2=NAD83 (High Accuracy Reference Network)=POST=5466(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3285, @"PCS=NAD83(HARN) / California zone 3=NAD83 (High Accuracy Reference Network)=POST=5466(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3286, @"PCS=NAD83(HARN) / California zone 4=NAD83 (High Accuracy Reference Network)=POST=5466(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3287, @"PCS=NAD83(HARN) / California zone 5=NAD83 (High Accuracy Reference Network)=POST=5466(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3288, @"PCS=NAD83(HARN) / California zone 6=NAD83 (High Accuracy Reference Network)=POST=5466(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3289, @"PCS=NAD83(HARN) / Colorado North=NAD83 (High Accuracy Reference Network)=POST=5476(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3290, @"PCS=NAD83(HARN) / Colorado Central=NAD83 (High Accuracy Reference Network)=POST=5476(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3291, @"PCS=NAD83(HARN) / Colorado South=NAD83 (High Accuracy Reference Network)=POST=5476(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Key 3292 reuses POST 5469(9003), the value also given to 3281. A POST number is not
            // unique to one projected name in this table.
            _cs.Add(   3292, @"PCS=NAD83(HARN) / Connecticut=NAD83 (High Accuracy Reference Network)=POST=5469(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3293, @"PCS=NAD83(HARN) / Delaware=NAD83 (High Accuracy Reference Network)=POST=5508(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3294, @"PCS=NAD83(HARN) / Florida East=NAD83 (High Accuracy Reference Network)=POST=5496(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3295, @"PCS=NAD83(HARN) / Florida West=NAD83 (High Accuracy Reference Network)=POST=5496(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3296, @"PCS=NAD83(HARN) / Florida North=NAD83 (High Accuracy Reference Network)=POST=5496(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Keys 3297 to 3299 close the method. With 3299 the run covers all one hundred keys
            // from 3200 without a gap, and the method returns without reporting anything to the
            // caller.
            _cs.Add(   3297, @"PCS=NAD83(HARN) / Hawaii zone 1=NAD83 (High Accuracy Reference Network)=POST=5482(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3298, @"PCS=NAD83(HARN) / Hawaii zone 2=NAD83 (High Accuracy Reference Network)=POST=5482(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(   3299, @"PCS=NAD83(HARN) / Hawaii zone 3=NAD83 (High Accuracy Reference Network)=POST=5482(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
        }

        /// <summary>
        /// Load_ESRI adds entries to a T_esriNamesMap using the same value layout as Load_EPSG. Its
        /// keys rise from 25932 to 26799 but leave gaps, for example nothing between 26722 and
        /// 26729, 26760 and 26766, or 26787 and 26791. Only the keys listed here are added, so a
        /// lookup for a missing key depends on what the map does for absent keys. As with
        /// Load_EPSG, a null argument fails on the first Add, and nothing is cleared beforehand.
        /// </summary>
        private static void Load_ESRI(T_esriNamesMap _cs)
        {
            // This first entry names a "(ftUS)" variant but keeps the full datum name and GEO
            // number 4152(9108), with POST 10114(9003). Many later "(ftUS)" entries drop both the
            // datum name and the GEO number.
            _cs.Add(  25932, @"PCS=NAD83(HARN) / Kentucky South (ftUS)=NAD83 (High Accuracy Reference Network)=POST=10114(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Keys 26191 and 26192 show the sparse form: '-' for the datum name in both segments
            // and "-;-" in GEO, so no GEO number at all. Only the projected name and the POST
            // pair, for example 10115(9002), carry information.
            _cs.Add(  26191, @"PCS=NAD83(HARN) / Arkansas North (ftUS)=-=POST=10115(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26192, @"PCS=NAD83(HARN) / Arkansas South (ftUS)=-=POST=10116(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Key 26193 uses POST 5466(9003), the same pair given to 3283 in Load_EPSG, and keeps
            // the full datum and GEO parts. The same numeric content can appear under both methods
            // with different keys and names.
            _cs.Add(  26193, @"PCS=NAD83(HARN) / California zone 1 (ftUS)=NAD83 (High Accuracy Reference Network)=POST=5466(9003)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26237, @"PCS=NAD83(HARN) / Hawaii zone 3 (ftUS)=NAD83 (High Accuracy Reference Network)=POST=10122(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26331, @"PCS=NAD83(HARN) / Illinois East (ftUS)=-=POST=10120(9003)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26332, @"PCS=NAD83(HARN) / Illinois West (ftUS)=NAD83 (High Accuracy Reference Network)=POST=10121(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Key 26391 is sparse but uses POST 5484(9002). The next key, 26392, uses 10123(9002)
            // with full datum and GEO text, so neighbouring keys do not share a form.
            _cs.Add(  26391, @"PCS=NAD83(HARN) / Indiana East (ftUS)=-=POST=5484(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26392, @"PCS=NAD83(HARN) / Indiana West (ftUS)=NAD83 (High Accuracy Reference Network)=POST=10123(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26393, @"PCS=NAD83(HARN) / Kansas North (ftUS)=-=POST=13032(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Here even the POST number is '-', leaving only the parenthesised 9003 and the name.
            // This value and the one at 25932 carry the same projected name under different keys,
            // so code that goes from name to key cannot assume a single match.
            _cs.Add(  26432, @"PCS=NAD83(HARN) / Kentucky South (ftUS)=-=POST=-(9003)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Key 26591 names "(ft)" and 26592 names "(ftUS)". The unit is spelled only inside the
            // projected-name text. The parenthesised value after the POST number is 9002 for one
            // and 9003 for the other.
            _cs.Add(  26591, @"PCS=NAD83(HARN) / Montana (ft)=-=POST=13059(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26592, @"PCS=NAD83(HARN) / New Mexico East (ftUS)=-=POST=13086(9003)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26632, @"PCS=NAD83(HARN) / New York East (ftUS)=NAD83 (High Accuracy Reference Network)=POST=13087(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26692, @"PCS=NAD83(HARN) / Oklahoma North (ftUS)=NAD83 (High Accuracy Reference Network)=POST=10139(9002)|GEO=NAD83 (High Accuracy Reference Network)=GEO=-;4152(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Keys 26701 to 26722 cover UTM zones 1N to 22N, apart from the NONE entries below.
            // Each pairs its token with a number built the same way as in Load_EPSG: UTM1N with
            // 16001, UTM10N with 16010, UTM22N with 16022. All of them share GEO number
            // 4267(9108).
            _cs.Add(  26701, @"PCS=NAD27 / UTM zone 1N=North American Datum 1927=UTM1N=16001(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26702, @"PCS=NAD27 / UTM zone 2N=North American Datum 1927=UTM2N=16002(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26703, @"PCS=NAD27 / UTM zone 3N=North American Datum 1927=UTM3N=16003(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26704, @"PCS=NAD27 / UTM zone 4N=North American Datum 1927=UTM4N=16004(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26705, @"PCS=NAD27 / UTM zone 5N=North American Datum 1927=UTM5N=16005(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26706, @"PCS=NAD27 / UTM zone 6N=North American Datum 1927=UTM6N=16006(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Keys 26707 to 26709 use the NONE form in PCS together with "-;-" in GEO, so they
            // hold no number at all beyond the trailing TOWGS84 values. Only the projected name
            // tells these three entries apart.
            _cs.Add(  26707, @"PCS=NAD27 / UTM zone 7N=-=NONE=NONE;-|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26708, @"PCS=NAD27 / UTM zone 8N=-=NONE=NONE;-|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26709, @"PCS=NAD27 / UTM zone 9N=-=NONE=NONE;-|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26710, @"PCS=NAD27 / UTM zone 10N=North American Datum 1927=UTM10N=16010(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26711, @"PCS=NAD27 / UTM zone 11N=North American Datum 1927=UTM11N=16011(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26712, @"PCS=NAD27 / UTM zone 12N=North American Datum 1927=UTM12N=16012(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26713, @"PCS=NAD27 / UTM zone 13N=North American Datum 1927=UTM13N=16013(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26714, @"PCS=NAD27 / UTM zone 14N=North American Datum 1927=UTM14N=16014(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26715, @"PCS=NAD27 / UTM zone 15N=North American Datum 1927=UTM15N=16015(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26716, @"PCS=NAD27 / UTM zone 16N=North American Datum 1927=UTM16N=16016(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26717, @"PCS=NAD27 / UTM zone 17N=North American Datum 1927=UTM17N=16017(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26718, @"PCS=NAD27 / UTM zone 18N=North American Datum 1927=UTM18N=16018(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26719, @"PCS=NAD27 / UTM zone 19N=North American Datum 1927=UTM19N=16019(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26720, @"PCS=NAD27 / UTM zone 20N=North American Datum 1927=UTM20N=16020(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26721, @"PCS=NAD27 / UTM zone 21N=North American Datum 1927=UTM21N=16021(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26722, @"PCS=NAD27 / UTM zone 22N=North American Datum 1927=UTM22N=16022(9001)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // From 26729 the entries switch from UTM tokens to POST. Key 26729 has 5466(9003) and
            // 26730 has 5466(9002), so the POST number repeats while its parenthesised value
            // changes, as in Load_EPSG.
            _cs.Add(  26729, @"PCS=NAD27 / Alabama East=North American Datum 1927=POST=5466(9003)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26730, @"PCS=NAD27 / Alabama West=North American Datum 1927=POST=5466(9002)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26731, @"PCS=NAD27 / Alaska zone 1=North American Datum 1927=POST=5468(9002)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26732, @"PCS=NAD27 / Alaska zone 2=North American Datum 1927=POST=5469(9002)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26733, @"PCS=NAD27 / Alaska zone 3=North American Datum 1927=POST=5469(9002)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26734, @"PCS=NAD27 / Alaska zone 4=North American Datum 1927=POST=5471(9002)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26735, @"PCS=NAD27 / Alaska zone 5=North American Datum 1927=POST=5473(9002)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26736, @"PCS=NAD27 / Alaska zone 6=North American Datum 1927=POST=5474(9002)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26737, @"PCS=NAD27 / Alaska zone 7=North American Datum 1927=POST=5476(9002)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26738, @"PCS=NAD27 / Alaska zone 8=North American Datum 1927=POST=5477(9002)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26739, @"PCS=NAD27 / Alaska zone 9=North American Datum 1927=POST=5479(9002)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26740, @"PCS=NAD27 / Alaska zone 10=North American Datum 1927=POST=5481(9002)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26741, @"PCS=NAD27 / California zone 1=North American Datum 1927=POST=5484(9002)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26742, @"PCS=NAD27 / California zone 2=North American Datum 1927=POST=5486(9002)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Key 26743 leaves the PCS datum field as '-' but fills the GEO segment with a datum
            // name and 4267(9108). The two datum fields are therefore independent, and one can be
            // empty while the other is not.
            _cs.Add(  26743, @"PCS=NAD27 / California zone 3=-=POST=5487(9002)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26744, @"PCS=NAD27 / California zone 4=North American Datum 1927=POST=5488(9002)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26745, @"PCS=NAD27 / California zone 5=North American Datum 1927=POST=5488(9002)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26746, @"PCS=NAD27 / California zone 6=North American Datum 1927=POST=5490(9003)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Key 26747 is sparse, 26748 is full and 26749 is sparse again. From 26749 through
            // 26786 every entry is sparse, with '-' names and "-;-" in GEO.
            _cs.Add(  26747, @"PCS=NAD27 / Arizona East=-=POST=5491(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26748, @"PCS=NAD27 / Arizona Central=North American Datum 1927=POST=5492(9002)|GEO=North American Datum 1927=GEO=-;4267(9108)|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26749, @"PCS=NAD27 / Arizona West=-=POST=5493(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26750, @"PCS=NAD27 / Arkansas North=-=POST=5495(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26751, @"PCS=NAD27 / Arkansas South=-=POST=5496(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26752, @"PCS=NAD27 / Colorado North=-=POST=5497(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26753, @"PCS=NAD27 / Colorado Central=-=POST=5498(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26754, @"PCS=NAD27 / Colorado South=-=POST=5499(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26755, @"PCS=NAD27 / Connecticut=-=POST=5501(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26756, @"PCS=NAD27 / Delaware=-=POST=5502(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26757, @"PCS=NAD27 / Florida East=-=POST=5503(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26758, @"PCS=NAD27 / Florida West=-=POST=5504(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26759, @"PCS=NAD27 / Florida North=-=POST=5505(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26760, @"PCS=NAD27 / Hawaii zone 1=-=POST=5509(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            // After 26760 the keys jump to 26766. Key 26766 repeats POST 5509(9002) from 26760, so
            // consecutive entries can share that pair.
            _cs.Add(  26766, @"PCS=NAD27 / Georgia East=-=POST=5509(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26767, @"PCS=NAD27 / Idaho East=-=POST=5514(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26768, @"PCS=NAD27 / Idaho Central=-=POST=5514(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26769, @"PCS=NAD27 / Idaho West=-=POST=5516(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26770, @"PCS=NAD27 / Indiana East=-=POST=5517(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26771, @"PCS=NAD27 / Indiana West=-=POST=5517(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26772, @"PCS=NAD27 / Illinois East=-=POST=5518(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26773, @"PCS=NAD27 / Illinois West=-=POST=5520(9003)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26774, @"PCS=NAD27 / Iowa North=-=POST=5521(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26775, @"PCS=NAD27 / Iowa South=-=POST=5522(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26776, @"PCS=NAD27 / Kansas North=-=POST=5523(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26777, @"PCS=NAD27 / Kansas South=-=POST=5524(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Keys 26778 to 26782 all carry POST 5525(9002) with '-' datum and GEO. Their values
            // therefore differ only in the projected name.
            _cs.Add(  26778, @"PCS=NAD27 / Kentucky North=-=POST=5525(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26779, @"PCS=NAD27 / Kentucky South=-=POST=5525(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26780, @"PCS=NAD27 / Louisiana North=-=POST=5525(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26781, @"PCS=NAD27 / Louisiana South=-=POST=5525(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26782, @"PCS=NAD27 / Maine East=-=POST=5525(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26783, @"PCS=NAD27 / Maine West=-=POST=5526(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26784, @"PCS=NAD27 / Maryland=-=POST=5528(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26785, @"PCS=NAD27 / Massachusetts Mainland=-=POST=5530(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26786, @"PCS=NAD27 / Massachusetts Island=-=POST=5530(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26787, @"" ) ;
            // Keys 26791 to 26797 fill the PCS datum field with "North American Datum 1927" but
            // leave GEO as '-' with "-;-". This is the reverse of 26743, where the PCS datum field
            // is '-' and the GEO segment is filled.
            _cs.Add(  26791, @"PCS=NAD27 / Minnesota North=North American Datum 1927=POST=5530(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26792, @"PCS=NAD27 / Minnesota Central=North American Datum 1927=POST=5533(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26793, @"PCS=NAD27 / Minnesota South=North American Datum 1927=POST=5533(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26794, @"PCS=NAD27 / Mississippi East=North American Datum 1927=POST=5535(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26795, @"PCS=NAD27 / Mississippi West=North American Datum 1927=POST=5535(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26796, @"PCS=NAD27 / Missouri East=North American Datum 1927=POST=5537(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26797, @"PCS=NAD27 / Missouri Central=North American Datum 1927=POST=5539(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            // Keys 26798 and 26799 return to the fully sparse form. Key 26799 is the last one
            // added, after which the method returns with the map holding only the keys listed in
            // it.
            _cs.Add(  26798, @"PCS=NAD27 / Missouri West=-=POST=5542(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
            _cs.Add(  26799, @"PCS=NAD27 / Montana North=-=POST=5544(9002)|GEO=-=GEO=-;-|TOWGS84=0,0,0,0,0,0,0" ) ;
        }
        #endregion Globals
    }
}
