using eRcOvOehnaOwWvffFI;
namespace LorlaRel.NDK
{
public static partial class
#if SILVERLIGHT
__Global
#else

__Global

#endif
{
#region Private
private static void AddDatums6237( DRAROVEL_CSDatumList _cs )
			{ 

				if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
					.eIyZVkxnm(15724) )
				{
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(894432),  6236 ) ;
_cs.
					Add(6237,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(894458),7036,1242);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(894502),  6237 ) ;
_cs.
					Add(6238,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(894514),7021,1248);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(894560),  6238 ) ;
_cs.
					Add(6239,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(894572),7015,1153);
_cs.
					Add(6240,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(894598),7015,1304);
_cs.
					Add(6241,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(894624),7034,0);
_cs.
					Add(6242,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(894652),7008,1084);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(894680),  6242 ) ;
_cs.
					Add(6243,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(894694),7042,0);
_cs.
					Add(6244,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(894726),7015,1157);
_cs.
					Add(6245,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(894748),7018,1158);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(894774),  6245 ) ;
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(894848),  6245 ) ;
_cs.
					Add(6246,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(894862),7012,1059);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(894902),  6246 ) ;
_cs.
					Add(6247,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(894912),7022,1096);
_cs.
					Add(6248,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(894932),7022,1095);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(895010),  6248 ) ;
_cs.
					Add(6249,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895026),7022,0);
_cs.
					Add(6250,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895038),7012,1159);
_cs.
					Add(6251,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895054),7012,1160);
_cs.
					Add(6252,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895082),7011,0);
_cs.
					Add(6253,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895094),7008,1161);
_cs.
					Add(6254,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895118),7022,1529);
_cs.
					Add(6255,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895152),7022,1246);
_cs.
					Add(6256,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895178),7012,1164);
_cs.
					Add(6257,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895200),7004,1837);
_cs.
					Add(6258,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895220),7019,1149);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(895308),  6258 ) ;
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(895324),  6258 ) ;
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(895410),  6258 ) ;
_cs.
					Add(6259,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895426),7022,1557);
_cs.
					Add(6260,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895454),7012,1316);
_cs.
					Add(6261,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895470),7011,1166);
_cs.
					Add(6262,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895490),7004,1165);
_cs.
					Add(6263,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895508),7012,1067);
_cs.
					Add(6264,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895522),7022,1329);
_cs.
					Add(6265,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895536),7022,1088);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(895562),  6265 ) ;
_cs.
					Add(6266,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895584),7011,1163);
_cs.
					Add(6267,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895608),7008,1170);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(895662),  6267 ) ;
_cs.
					Add(6268,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895676),7009,0);
_cs.
					Add(6269,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895708),7019,1188);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(895762),  6269 ) ;
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(895786),  6269 ) ;
_cs.
					Add(6270,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895800),7012,1189);
_cs.
					Add(6271,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895828),7022,1192);
_cs.
					Add(6272,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895858),7022,1151);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(895924),  6272 ) ;
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(895936),  6272 ) ;
_cs.
					Add(6273,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895952),7005,1653);
_cs.
					Add(6274,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895972),7022,5037);
_cs.
					Add(6275,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(895992),7011,1193);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(896060),  6275 ) ;
_cs.
					Add(6276,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896070),7025,0);
_cs.
					Add(6277,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896092),7001,1195);
_cs.
					Add(6278,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896114),7001,0);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(896142),  6278 ) ;
_cs.
					Add(6279,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896158),7001,0);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(896182),  6279 ) ;
_cs.
					Add(6280,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896202),7004,0);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(896228),  6280 ) ;
_cs.
					Add(6281,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896244),7010,1074);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(896276),  6281 ) ;
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(896314),  6281 ) ;
_cs.
					Add(6282,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896324),7011,1200);
_cs.
					Add(6283,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896374),7019,1150);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(896446),  6283 ) ;
_cs.
					Add(6284,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896460),7024,1254);
_cs.
					Add(6285,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896488),7022,1561);
_cs.
					Add(6286,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896512),7020,0);
_cs.
					Add(6287,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896536),7022,1211);
_cs.
					Add(6288,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896552),7022,0);
_cs.
					Add(6289,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896582),7004,15740);
_cs.
					Add(6291,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896606),7036,1548);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(896660),  6291 ) ;
_cs.
					Add(6292,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896674),7022,1225);
_cs.
					Add(6293,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896710),7046,1226);
_cs.
					Add(6294,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896734),7004,1836);
_cs.
					Add(6295,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896750),7004,0);
_cs.
					Add(6296,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896772),7011,0);
_cs.
					Add(6297,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896786),7022,1227);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(896820),  6297 ) ;
_cs.
					Add(6298,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896844),7016,1228);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(896874),  6298 ) ;
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(896904),  6298 ) ;
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(896964),  6298 ) ;
_cs.
					Add(6299,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896976),7002,1641);
_cs.
					Add(6300,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(896988),7002,1953);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(897036),  6300 ) ;
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(897048),  6300 ) ;
_cs.
					Add(6301,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(897098),7004,1230);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(897112),  6301 ) ;
_cs.
					Add(6302,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(897136),7007,1296);
_cs.
					Add(6303,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(897166),7020,0);
					_cs.AddAlias( -1,
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
					(897206),  6303 ) ;
_cs.
					Add(6304,eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(897224),7011,1294);
					}
			}
#endregion
}
}
