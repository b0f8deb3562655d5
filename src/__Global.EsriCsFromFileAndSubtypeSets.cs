/*
 * Reads a key/value text file and builds a coordinate system from it, and converts and compares
 * sets of layer subtypes, field flags and shape types. GisEsriBuildCsFromFile upper-cases and
 * splits each line into a shared key/value list, then branches on its COORDSYS value. It returns
 * either the file's geographic system or a projected system looked up by an EPSG code and rebuilt
 * with the file's datum and unit. The two ConvertSubTypeSet overloads turn a subtype set into
 * OR-ed flags and back. The Gis*Set helpers test set inclusion through a union.
 */
using System;
using System.Linq;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
        #region Globals
        public static partial class __Global
        {
			
			/// <summary>
			/// Besides their names, these values act as plain codes in the first
			/// LANDBASE-MAP-SYSTEM table of GisEsriBuildCsFromFile, where they feed the second
			/// table as 301, 302 and 407; changing a value here changes which EPSG code a file
			/// entry resolves to.
			/// </summary>
			internal const int CGM_BIN_VDCINTEGERPREC = 301;
			internal const int CGM_BIN_VDCREALPREC = 302;
			internal const int CGM_BIN_POLYGON = 407;

			/// <summary>
			/// Also used as LANDBASE codes 600 and 700, which the second table maps to 102656 and
			/// 102657; GIS_HTTP_NOTFOUND likewise serves there as code 404.
			/// </summary>
			internal const int PG_POINT = 600;
			internal const int PG_FLOAT4 = 700;
			public const int GIS_HTTP_NOTFOUND = 404;
			
			/// <summary>
			/// Used as LANDBASE codes 1001 and 1002, which the second table maps to 102666 and
			/// 102667.
			/// </summary>
			internal const int GIS_DXF_CADE = 1001;
			internal const int GIS_DXF_CADE_MARKER = 1002;


			#region Public routine

			#region GisEsriBuildCsFromFile

			/// <summary>
			/// Build coordinate systme from map file's properties.
			/// </summary>
			/// <param name="_file">
			/// map file to read from
			/// </param>
			/// <returns>
			/// a newly created coordinate system; null if could not interpret map file.
			/// </returns>
			public static DRAROVEL_CSCoordinateSystem GisEsriBuildCsFromFile(String _file)
			{
				// Stays null unless a branch finishes; it is what the method returns, both on
				// normal exit and after a swallowed exception.
				DRAROVEL_CSCoordinateSystem result = null;
				try 
				{ 
				// Holds every KEY/VALUE pair parsed from the file; all branches below read from
				// it, and it is disposed in the outer finally on every path, including each early
				// return.
				var list = new DRAROVEL_StringList();
				try 
				{ 
					DRAROVEL_StringList lines = new DRAROVEL_StringList();
					try
					{
						// A missing or unreadable file throws here; the outer catch turns that
						// into a null result.
						lines.LoadFromFile( _file );
						for (int i = 0; i < lines.Count; i++)
						{
							var line = lines[i];
							var paramsTokenizer = new DRAROVEL_Tokenizer();
							try
							{
								// The whole line is upper-cased before splitting, so keys and
								// values match only the upper-case literals below. For example,
								// "CoordSys Earth" is stored as COORDSYS=EARTH.
								paramsTokenizer.Execute(LorlaRel.RTL.__Global.UpperCase(line), new char[] { ' ' });
								// Only one or two tokens are kept, a lone token becoming a key
								// with an empty value; any other count, such as a blank line or a
								// line of three words, adds nothing.
								if (paramsTokenizer.Result.Count == 2)
									list.set_Values(paramsTokenizer.Result[0], paramsTokenizer.Result[1]);
								else if (paramsTokenizer.Result.Count == 1)
									list.set_Values(paramsTokenizer.Result[0], "");
							}
							finally
							{
								paramsTokenizer.Dispose();
							}

						}
					}
					finally
					{
						// The raw lines are released as soon as parsing ends; from here on only
						// the key/value list is used.
						lines.Dispose();
					}

					// Shared by all branches; each branch fills it from the file or, in PRJFILE,
					// from the looked-up system before it is checked for null.
					DRAROVEL_CSUnits linearUnit = null;

					// Selects the branch. When the key is absent or holds any value not listed
					// below, no branch runs and null is returned. The variable is reused later in
					// the LANDBASE branch for other keys.
					var val = list.get_Values("COORDSYS");

					if (val == "EARTH")
					{
						// The geographic system is returned as is, with no projection. The file
						// must also name a unit, and only the EPSG unit checked below is accepted;
						// any other unit makes the method return null.
						var geocs = GisEsriGetGeocs(list);

						linearUnit = GisEsriGetUnit(list);
						if ( linearUnit == null ) 
							return null;

						if (linearUnit.EPSG != 9122) // degrees
						    return null;

						result = geocs;
					}
					else if (val == "PROJCS")
					{
						// The unit is checked before the zone lookup so that a file without a unit
						// is rejected early; it is read again after the lookup.
						if (GisEsriGetUnit(list) == null) 
							return null;

						int epsg = 0;

						// The zone number n from the file picks the code: when GisEsriGetZone
						// gives 0 the code is 32600+n, otherwise 32700+n. For example, zone 33
						// gives 32633 or 32733. A zone outside 1..60 leaves epsg at 0.
						if (GisEsriGetZone(list) == 0)
						{
							switch (GisEsriGetUtmZoneNumber(list))
							{
								case 1:
									epsg = 32601; break;
								case 2:
									epsg = 32602; break;
								case 3:
									epsg = 32603; break;
								case 4:
									epsg = 32604; break;
								case 5:
									epsg = 32605; break;
								case 6:
									epsg = 32606; break;
								case 7:
									epsg = 32607; break;
								case 8:
									epsg = 32608; break;
								case 9:
									epsg = 32609; break;
								case 10:
									epsg = 32610; break;
								case 11:
									epsg = 32611; break;
								case 12:
									epsg = 32612; break;
								case 13:
									epsg = 32613; break;
								case 14:
									epsg = 32614; break;
								case 15:
									epsg = 32615; break;
								case 16:
									epsg = 32616; break;
								case 17:
									epsg = 32617; break;
								case 18:
									epsg = 32618; break;
								case 19:
									epsg = 32619; break;
								case 20:
									epsg = 32620; break;
								case 21:
									epsg = 32621; break;
								case 22:
									epsg = 32622; break;
								case 23:
									epsg = 32623; break;
								case 24:
									epsg = 32624; break;
								case 25:
									epsg = 32625; break;
								case 26:
									epsg = 32626; break;
								case 27:
									epsg = 32627; break;
								case 28:
									epsg = 32628; break;
								case 29:
									epsg = 32629; break;
								case 30:
									epsg = 32630; break;
								case 31:
									epsg = 32631; break;
								case 32:
									epsg = 32632; break;
								case 33:
									epsg = 32633; break;
								case 34:
									epsg = 32634; break;
								case 35:
									epsg = 32635; break;
								case 36:
									epsg = 32636; break;
								case 37:
									epsg = 32637; break;
								case 38:
									epsg = 32638; break;
								case 39:
									epsg = 32639; break;
								case 40:
									epsg = 32640; break;
								case 41:
									epsg = 32641; break;
								case 42:
									epsg = 32642; break;
								case 43:
									epsg = 32643; break;
								case 44:
									epsg = 32644; break;
								case 45:
									epsg = 32645; break;
								case 46:
									epsg = 32646; break;
								case 47:
									epsg = 32647; break;
								case 48:
									epsg = 32648; break;
								case 49:
									epsg = 32649; break;
								case 50:
									epsg = 32650; break;
								case 51:
									epsg = 32651; break;
								case 52:
									epsg = 32652; break;
								case 53:
									epsg = 32653; break;
								case 54:
									epsg = 32654; break;
								case 55:
									epsg = 32655; break;
								case 56:
									epsg = 32656; break;
								case 57:
									epsg = 32657; break;
								case 58:
									epsg = 32658; break;
								case 59:
									epsg = 32659; break;
								case 60:
									epsg = 32660; break;
								// An unmatched zone keeps epsg at 0, and the lookup result is then
								// rejected below.
								default:  break;
							}
						}
						else
						{
							// Same zones as above, offset by 32700 instead of 32600.
							switch (GisEsriGetUtmZoneNumber(list))
							{
								case 1:
									epsg = 32701; break;
								case 2:
									epsg = 32702; break;
								case 3:
									epsg = 32703; break;
								case 4:
									epsg = 32704; break;
								case 5:
									epsg = 32705; break;
								case 6:
									epsg = 32706; break;
								case 7:
									epsg = 32707; break;
								case 8:
									epsg = 32708; break;
								case 9:
									epsg = 32709; break;
								case 10:
									epsg = 32710; break;
								case 11:
									epsg = 32711; break;
								case 12:
									epsg = 32712; break;
								case 13:
									epsg = 32713; break;
								case 14:
									epsg = 32714; break;
								case 15:
									epsg = 32715; break;
								case 16:
									epsg = 32716; break;
								case 17:
									epsg = 32717; break;
								case 18:
									epsg = 32718; break;
								case 19:
									epsg = 32719; break;
								case 20:
									epsg = 32720; break;
								case 21:
									epsg = 32721; break;
								case 22:
									epsg = 32722; break;
								case 23:
									epsg = 32723; break;
								case 24:
									epsg = 32724; break;
								case 25:
									epsg = 32725; break;
								case 26:
									epsg = 32726; break;
								case 27:
									epsg = 32727; break;
								case 28:
									epsg = 32728; break;
								case 29:
									epsg = 32729; break;
								case 30:
									epsg = 32730; break;
								case 31:
									epsg = 32731; break;
								case 32:
									epsg = 32732; break;
								case 33:
									epsg = 32733; break;
								case 34:
									epsg = 32734; break;
								case 35:
									epsg = 32735; break;
								case 36:
									epsg = 32736; break;
								case 37:
									epsg = 32737; break;
								case 38:
									epsg = 32738; break;
								case 39:
									epsg = 32739; break;
								case 40:
									epsg = 32740; break;
								case 41:
									epsg = 32741; break;
								case 42:
									epsg = 32742; break;
								case 43:
									epsg = 32743; break;
								case 44:
									epsg = 32744; break;
								case 45:
									epsg = 32745; break;
								case 46:
									epsg = 32746; break;
								case 47:
									epsg = 32747; break;
								case 48:
									epsg = 32748; break;
								case 49:
									epsg = 32749; break;
								case 50:
									epsg = 32750; break;
								case 51:
									epsg = 32751; break;
								case 52:
									epsg = 32752; break;
								case 53:
									epsg = 32753; break;
								case 54:
									epsg = 32754; break;
								case 55:
									epsg = 32755; break;
								case 56:
									epsg = 32756; break;
								case 57:
									epsg = 32757; break;
								case 58:
									epsg = 32758; break;
								case 59:
									epsg = 32759; break;
								case 60:
									epsg = 32760; break;
								default: break;
							}
						}

						// The "as" cast turns any lookup result that is not a projected system
						// into null, so a non-projected code also ends in a null return, as does a
						// system whose EPSG is 0.
						var tpcs = DRAROVEL_CSFactory.ByEPSG( epsg ) as DRAROVEL_CSProjectedCoordinateSystem;
						if (tpcs == null) 
							return null;

						if (tpcs.EPSG == 0) 	// unsupported projection
						    return null;

						// Unit and geographic system are read again from the file; only the unit
						// is checked for null before both are used in Prepare.
						linearUnit = GisEsriGetUnit(list);
						var geocs = GisEsriGetGeocs(list);
						if ( linearUnit == null ) 
							return null;

						// A projected system is assembled from mixed sources. The projection EPSG
						// and parameters come from the looked-up system. The datum and unit EPSG
						// codes come from the file. The definition text is the looked-up WKT, the
						// short separator and the WKT of the unit read once more from the file.
						// The first argument is passed as -1.
						result = CSProjectedCoordinateSystemList().Prepare(
							-1,
							tpcs.WKT + DRAROVEL_Utils.GIS_PARAM_LIST_SEPARATOR_SHORT + GisEsriGetUnit(list).WKT,
							geocs.EPSG,
							linearUnit.EPSG,
							tpcs.Projection.EPSG,
							tpcs.Projection.Parameters
						);
					}
					else if (val == "LANDBASE-MAP-SYSTEM")
					{
						// esriProjection is an intermediate code fed to the second table; it stays
						// 0, and the method returns null, unless ESPGCODE or TOWGS84 supplies one.
						int esriProjection = 0;
						int epsg = 0;

						// ESPGCODE only has to be non-empty; the number itself is read by
						// GisEsriGetUtmZoneNumber, the same reader the PROJCS branch uses for the
						// zone.
						val = list.get_Values("ESPGCODE");
						if (!IsStringEmpty(val))
						{
							esriProjection = GisEsriGetUtmZoneNumber(list);
							// The first table maps inputs that step by 25 from 3101 to 6426 onto
							// second-table codes; any unlisted value passes through unchanged, so
							// a value that already is a second-table code still works. For
							// example, 3276 gives 401 and then 102641, and 3226 gives 301
							// (CGM_BIN_VDCINTEGERPREC) and then 102651.
							switch (esriProjection)
							{
								case  3101: esriProjection =  101; break;
								case  3126: esriProjection =  102; break;
								case  3151: esriProjection =  201; break;
								case  3176: esriProjection =  202; break;
								case  3201: esriProjection =  203; break;
								case  3226: esriProjection =  CGM_BIN_VDCINTEGERPREC; break;
								case  3251: esriProjection =  CGM_BIN_VDCREALPREC; break;
								case  3276: esriProjection =  401; break;
								case  3301: esriProjection =  402; break;
								case  3326: esriProjection =  403; break;
								case  3351: esriProjection =  GIS_HTTP_NOTFOUND; break;
								case  3376: esriProjection =  405; break;
								case  3401: esriProjection =  406; break;
								case  3426: esriProjection =  CGM_BIN_POLYGON; break;
								case  3451: esriProjection =  501; break;
								case  3476: esriProjection =  502; break;
								case  3501: esriProjection =  503; break;
								case  3526: esriProjection =  PG_POINT; break;
								case  3551: esriProjection =  PG_FLOAT4; break;
								case  3576: esriProjection =  903; break;
								case  3601: esriProjection =  901; break;
								case  3626: esriProjection =  902; break;
								case  3651: esriProjection =  GIS_DXF_CADE; break;
								case  3676: esriProjection =  GIS_DXF_CADE_MARKER; break;
								case  3701: esriProjection = 1101; break;
								case  3726: esriProjection = 1102; break;
								case  3751: esriProjection = 1103; break;
								case  3776: esriProjection = 1201; break;
								case  3801: esriProjection = 1202; break;
								case  3826: esriProjection = 1301; break;
								case  3851: esriProjection = 1302; break;
								case  3876: esriProjection = 1401; break;
								case  3901: esriProjection = 1402; break;
								case  3926: esriProjection = 1501; break;
								case  3951: esriProjection = 1502; break;
								case  3976: esriProjection = 1601; break;
								case  4001: esriProjection = 1602; break;
								case  4026: esriProjection = 1701; break;
								case  4051: esriProjection = 1702; break;
								case  4076: esriProjection = 1801; break;
								case  4101: esriProjection = 1802; break;
								case  4126: esriProjection = 1900; break;
								case  4151: esriProjection = 2001; break;
								case  4176: esriProjection = 2002; break;
								case  4201: esriProjection = 2101; break;
								case  4226: esriProjection = 2102; break;
								case  4251: esriProjection = 2103; break;
								case  4276: esriProjection = 2201; break;
								case  4301: esriProjection = PG_REGPROCEDURE; break;
								case  4326: esriProjection = PG_REGOPER; break;
								case  4351: esriProjection = 2301; break;
								case  4376: esriProjection = 2302; break;
								case  4401: esriProjection = 2401; break;
								case  4426: esriProjection = 2402; break;
								case  4451: esriProjection = 2403; break;
								case  4476: esriProjection = 2501; break;
								case  4501: esriProjection = 2502; break;
								case  4526: esriProjection = 2503; break;
								case  4551: esriProjection = 2601; break;
								case  4576: esriProjection = 2602; break;
								case  4601: esriProjection = 2701; break;
								case  4626: esriProjection = 2702; break;
								case  4651: esriProjection = 2703; break;
								case  4676: esriProjection = 2800; break;
								case  4701: esriProjection = 2900; break;
								case  4726: esriProjection = 3001; break;
								case  4751: esriProjection = 3002; break;
								case  4776: esriProjection = 3003; break;
								case  4801: esriProjection = 3101; break;
								case  4826: esriProjection = 3102; break;
								case  4851: esriProjection = 3103; break;
								case  4876: esriProjection = 3104; break;
								case  4901: esriProjection = 3200; break;
								case  4926: esriProjection = 3301; break;
								case  4951: esriProjection = 3302; break;
								case  4976: esriProjection = 3401; break;
								case  5001: esriProjection = 3402; break;
								case  5026: esriProjection = 3501; break;
								case  5051: esriProjection = 3502; break;
								case  5076: esriProjection = 3601; break;
								case  5101: esriProjection = 3602; break;
								case  5126: esriProjection = 3701; break;
								case  5151: esriProjection = 3702; break;
								case  5176: esriProjection = 3800; break;
								case  5201: esriProjection = 3901; break;
								case  5226: esriProjection = 3902; break;
								case  5251: esriProjection = 4001; break;
								case  5276: esriProjection = 4002; break;
								case  5301: esriProjection = 4100; break;
								case  5326: esriProjection = 4201; break;
								case  5351: esriProjection = 4202; break;
								case  5376: esriProjection = 4203; break;
								case  5401: esriProjection = 4204; break;
								case  5426: esriProjection = 4205; break;
								case  5451: esriProjection = 4301; break;
								case  5476: esriProjection = 4302; break;
								case  5501: esriProjection = 4303; break;
								case  5526: esriProjection = 4400; break;
								case  5551: esriProjection = 4501; break;
								case  5576: esriProjection = 4502; break;
								case  5601: esriProjection = 4601; break;
								case  5626: esriProjection = 4602; break;
								case  5651: esriProjection = 4701; break;
								case  5676: esriProjection = 4702; break;
								case  5701: esriProjection = 4801; break;
								case  5726: esriProjection = 4802; break;
								case  5751: esriProjection = 4803; break;
								case  5776: esriProjection = 4901; break;
								case  5801: esriProjection = 4902; break;
								case  5826: esriProjection = 4903; break;
								case  5851: esriProjection = 4904; break;
								case  5876: esriProjection = 5101; break;
								case  5901: esriProjection = 5102; break;
								case  5926: esriProjection = 5103; break;
								case  5951: esriProjection = 5104; break;
								case  5976: esriProjection = 5105; break;
								case  6001: esriProjection = 5201; break;
								case  6026: esriProjection = 5200; break;
								case  6051: esriProjection = 5201; break;
								case  6076: esriProjection = 5200; break;
								case  6101: esriProjection = 5001; break;
								case  6126: esriProjection = 5002; break;
								case  6151: esriProjection = 5003; break;
								case  6176: esriProjection = 5004; break;
								case  6201: esriProjection = 5005; break;
								case  6226: esriProjection = 5006; break;
								case  6251: esriProjection = 5007; break;
								case  6276: esriProjection = 5008; break;
								case  6301: esriProjection = 5009; break;
								case  6326: esriProjection = 5010; break;
								case  6351: esriProjection = 2111; break;
								case  6376: esriProjection = 2112; break;
								case  6401: esriProjection = 2113; break;
								case  6426: esriProjection = 1703; break;
							}
						}

						// A non-empty TOWGS84 replaces whatever the first table produced, so it
						// must itself be a second-table code. For example, "1001" resolves to
						// 102666.
						val = list.get_Values("TOWGS84");
						if (!IsStringEmpty(val))
						{
							esriProjection = LorlaRel.RTL.__Global.StrToInt( val);
						}

						// Second table, code to EPSG. Several entries set 0 explicitly (407, 2501
						// to 2503, 2601, 2602, 3901, 3902, 5201, 5202), so first-table results
						// such as 3426 giving 407, or 6001 giving 5201, end in a null return.
						switch (esriProjection)
						{
							case 101: epsg = 102629; break;
							case 102: epsg = 102630; break;
							case 201: epsg = 102648; break;
							case 202: epsg = 102649; break;
							case 203: epsg = 102650; break;
							case 301: epsg = 102651; break;
							case 302: epsg = 102652; break;
							case 401: epsg = 102641; break;
							case 402: epsg = 102642; break;
							case 403: epsg = 102643; break;
							case 404: epsg = 102644; break;
							case 405: epsg = 102645; break;
							case 406: epsg = 102646; break;
							case 407: epsg = 0; break;
							case 501: epsg = 102653; break;
							case 502: epsg = 102654; break;
							case 503: epsg = 102655; break;
							case 600: epsg = 102656; break;
							case 700: epsg = 102657; break;
							case 901: epsg = 102658; break;
							case 902: epsg = 102659; break;
							case 903: epsg = 102600; break;
							case 1001: epsg = 102666; break;
							case 1002: epsg = 102667; break;
							case 1101: epsg = 102668; break;
							case 1102: epsg = 102669; break;
							case 1103: epsg = 102670; break;
							case 1201: epsg = 102671; break;
							case 1202: epsg = 102672; break;
							case 1301: epsg = 102673; break;
							case 1302: epsg = 102674; break;
							case 1401: epsg = 102675; break;
							case 1402: epsg = 102676; break;
							case 1501: epsg = 102677; break;
							case 1502: epsg = 102678; break;
							case 1601: epsg = 102679; break;
							case 1602: epsg = 102680; break;
							case 1701: epsg = 102681; break;
							case 1702: epsg = 102682; break;
							case 1801: epsg = 102683; break;
							case 1802: epsg = 102684; break;
							case 1900: epsg = 102685; break;
							case 2001: epsg = 102686; break;
							case 2002: epsg = 102687; break;
							case 2111: epsg = 102688; break;
							case 2112: epsg = 102689; break;
							case 2113: epsg = 102690; break;
							case 2201: epsg = 102691; break;
							case 2202: epsg = 102692; break;
							case 2203: epsg = 102693; break;
							case 2301: epsg = 102694; break;
							case 2302: epsg = 102695; break;
							case 2401: epsg = 102696; break;
							case 2402: epsg = 102697; break;
							case 2403: epsg = 102698; break;
							case 2500: epsg = 102700; break;
							case 2501: epsg = 0; break;
							case 2502: epsg = 0; break;
							case 2503: epsg = 0; break;
							case 2600: epsg = 102704; break;
							case 2601: epsg = 0; break;
							case 2602: epsg = 0; break;
							case 2701: epsg = 102707; break;
							case 2702: epsg = 102708; break;
							case 2703: epsg = 102709; break;
							case 2800: epsg = 102710; break;
							case 2900: epsg = 102711; break;
							case 3001: epsg = 102712; break;
							case 3002: epsg = 102713; break;
							case 3003: epsg = 102714; break;
							case 3101: epsg = 102715; break;
							case 3102: epsg = 102716; break;
							case 3103: epsg = 102717; break;
							case 3104: epsg = 102718; break;
							case 3200: epsg = 102719; break;
							case 3301: epsg = 102720; break;
							case 3302: epsg = 102721; break;
							case 3401: epsg = 102722; break;
							case 3402: epsg = 102723; break;
							case 3501: epsg = 102724; break;
							case 3502: epsg = 102725; break;
							case 3601: epsg = 102726; break;
							case 3602: epsg = 102727; break;
							case 3701: epsg = 102728; break;
							case 3702: epsg = 102729; break;
							case 3800: epsg = 102730; break;
							case 3900: epsg = 102733; break;
							case 3901: epsg = 0; break;
							case 3902: epsg = 0; break;
							case 4001: epsg = 102734; break;
							case 4002: epsg = 102735; break;
							case 4100: epsg = 102736; break;
							case 4201: epsg = 102737; break;
							case 4202: epsg = 102738; break;
							case 4203: epsg = 102739; break;
							case 4204: epsg = 102740; break;
							case 4205: epsg = 102741; break;
							case 4301: epsg = 102742; break;
							case 4302: epsg = 102743; break;
							case 4303: epsg = 102744; break;
							case 4400: epsg = 102745; break;
							case 4501: epsg = 102746; break;
							case 4502: epsg = 102747; break;
							case 4601: epsg = 102748; break;
							case 4602: epsg = 102749; break;
							case 4701: epsg = 102750; break;
							case 4702: epsg = 102751; break;
							case 4801: epsg = 102752; break;
							case 4802: epsg = 102753; break;
							case 4803: epsg = 102754; break;
							case 4901: epsg = 102755; break;
							case 4902: epsg = 102756; break;
							case 4903: epsg = 102757; break;
							case 4904: epsg = 102758; break;
							case 5001: epsg = 102631; break;
							case 5002: epsg = 102632; break;
							case 5003: epsg = 102633; break;
							case 5004: epsg = 102634; break;
							case 5005: epsg = 102635; break;
							case 5006: epsg = 102636; break;
							case 5007: epsg = 102637; break;
							case 5008: epsg = 102638; break;
							case 5009: epsg = 102639; break;
							case 5010: epsg = 102640; break;
							case 5101: epsg = 102661; break;
							case 5102: epsg = 102662; break;
							case 5103: epsg = 102663; break;
							case 5104: epsg = 102664; break;
							case 5105: epsg = 102665; break;
							case 5200: epsg = 102761; break;
							case 5201: epsg = 0; break;
							case 5202: epsg = 0; break;
							// Codes absent from the main table fall through to this inner switch,
							// which maps only 5400, to 65161; every other code keeps epsg at 0.
							default:
								switch (esriProjection)
								{
									case  5300: epsg = 0; break;
									case  5400: epsg = 65161; break;
								}
								break;
						}

						// Lookup and rejection work exactly as in the PROJCS branch: a null cast
						// result or EPSG 0 returns null.
						var tpcs = DRAROVEL_CSFactory.ByEPSG( epsg ) as DRAROVEL_CSProjectedCoordinateSystem;
						if (tpcs == null) 
							return null;

						if (tpcs.EPSG == 0) // unsupported projection
						    return null;

						// The unit and geographic system come from the file, and the system is
						// assembled as in the PROJCS branch.
						linearUnit = GisEsriGetUnit(list);
						var geocs = GisEsriGetGeocs(list);
						if ( linearUnit == null ) 
							return null;

						result = CSProjectedCoordinateSystemList().Prepare(
							-1,
							tpcs.WKT + DRAROVEL_Utils.GIS_PARAM_LIST_SEPARATOR_SHORT + GisEsriGetUnit(list).WKT,
							geocs.EPSG,
							linearUnit.EPSG,
							tpcs.Projection.EPSG,
							tpcs.Projection.Parameters
						);

					}
					else if (val == "PRJFILE")
					{
						// The projection is fixed no matter what the file holds; the file's
						// entries can only override the datum and the unit.
						int epsg = 27700; //Of-type-BRITISH-NATIONAL-GRID
						var tpcs =
						    DRAROVEL_CSFactory.ByEPSG( epsg ) as DRAROVEL_CSProjectedCoordinateSystem;

						if (tpcs == null) 
							return null;

						if (tpcs.EPSG == 0) // unsupported projection
						    return null;

						DRAROVEL_CSGeographicCoordinateSystem geocs;
						// When the file carries no geographic-system entries, the datum of the
						// looked-up projected system is used.
						if (!GisEsriIsGeocs(list))
						    geocs = tpcs.Geocs;
						else
						    geocs = GisEsriGetGeocs(list);

						// When the file names no unit, the looked-up system's own unit is used, so
						// the null check after this covers both sources.
						if (!GisEsriIsUnit(list)) 
							linearUnit = tpcs.Units;
						else
						    linearUnit = GisEsriGetUnit(list);

						if ( linearUnit == null ) 
							return null;

						// Unlike the other branches, this uses linearUnit.WKT, so a fallback unit
						// taken from the looked-up system also supplies the unit text.
						result = CSProjectedCoordinateSystemList().Prepare(
							-1,
							tpcs.WKT + DRAROVEL_Utils.GIS_PARAM_LIST_SEPARATOR_SHORT + linearUnit.WKT,
							geocs.EPSG,
							linearUnit.EPSG,
							tpcs.Projection.EPSG,
							tpcs.Projection.Parameters
						);

					}
				}
				finally 
				{ 
					// Runs before the outer catch, so the list is released even when parsing or
					// lookup throws.
					list.Dispose();
				}
				}
				catch (Exception) 
				{
				}

				// Every exception inside is swallowed, so callers see only null or a system and
				// never a failure reason.
				return result;
			}

		#endregion

		#region GisInSubTypeSet

		/// <summary>
		/// Check if '_set1' is sub-set of '_set2'.
		/// </summary>
		/// <param name="_set1">
		/// supposed subset
		/// </param>
		/// <param name="_set2">
		/// supposed master set
		/// </param>
		/// <returns>
		/// True if set is true subset of _set2
		/// </returns>
		public static bool GisInSubTypeSet(
			Set<DRAROVEL_LayerSubType> _set1 ,
			Set<DRAROVEL_LayerSubType> _set2
		)
		{
			// Uses + as a union, as ConvertSubTypeSet uses it to add members: the union equals
			// _set2 exactly when every member of _set1 is already in _set2. For example, {A}+{A,B}
			// = {A,B} gives true, while {C}+{A,B} gives false. Equal sets and an empty _set1 also
			// return true.
			bool res =
			    ((_set1 + _set2)
			     == _set2);
			    return res;
		}

		#endregion


		#region ConvertSubTypeSet

		/// <summary>
		/// Convert a set of layer subtypes into subtype flags.
		/// </summary>
		/// <param name="_value">
		/// set of layer subtypes
		/// </param>
		/// <returns>
		/// subtype flags
		/// </returns>
		public static DRAROVEL_LayerSubType ConvertSubTypeSet( Set<DRAROVEL_LayerSubType> _value )
		{
			// The result starts with no flags. Each subtype found in the set adds its flag with a
			// bitwise OR; a flag value is also the ordinal of its set member, so every member
			// (Persistent ... Rom, Grid, Storage) is carried.
			DRAROVEL_LayerSubType result = default( DRAROVEL_LayerSubType );
			// A null set gives the default value, no flags, the same result as an empty set.
			if ( _value != null )
				foreach ( DRAROVEL_LayerSubType st in _value )
				   result = result | st;
			return result;
		}

		#endregion

		#region ConvertSubTypeSet

		/// <summary>
		/// Convert subtype flags into a set of layer subtypes.
		/// </summary>
		/// <param name="_value">
		/// subtype flags
		/// </param>
		/// <returns>
		/// Set of subtypes
		/// </returns>
		public static Set<DRAROVEL_LayerSubType> ConvertSubTypeSet( DRAROVEL_LayerSubType _value )
		{
			Set<DRAROVEL_LayerSubType> result = default( Set<DRAROVEL_LayerSubType> );
			// Starting from an empty set means a zero flag value returns an empty set rather than
			// the default value.
			result = new Set<DRAROVEL_LayerSubType>( new DRAROVEL_LayerSubType[]{ } ) ;
			// Every single-bit flag set in _value is added (a flag value is also the ordinal of its
			// set member; the sets hold ordinals below 1048576, bit 20).
			for ( int bit = 0; bit < 20; bit++ )
			{
				// Builds the single-bit value 2 to the power bit, from 1 up to 524288; bits 20 and
				// above in _value are never tested and are dropped.
				DRAROVEL_LayerSubType st = (DRAROVEL_LayerSubType)( 1 << bit );
				// Tests one bit at a time. For example, _value 5 has bits 0 and 2 set, so the
				// members with values 1 and 4 are added.
				if ( ( st & _value ) == st )
					result += new Set<DRAROVEL_LayerSubType>( st );
			}
			return result;
		}

		#endregion

		#region GisInFieldFlagsSet


		/// <summary>
		/// Check if '_set1' is sub-set of '_set2'.
		/// </summary>
		/// <param name="_set1">
		/// supposed subset
		/// </param>
		/// <param name="_set2">
		/// supposed master set
		/// </param>
		/// <returns>
		/// True if set is true subset of _set2
		/// </returns>
		public static bool GisInFieldFlagsSet(
			Set<DRAROVEL_FieldFlags> _set1 ,
			Set<DRAROVEL_FieldFlags> _set2
		)
		{
			// Same union-based inclusion test as GisInSubTypeSet, applied to field flags; equal
			// sets also return true.
			bool res =
			    ((_set1 + _set2)
			     == _set2);
			    return res;
		}
		#endregion

		

		#region GisInShapeSet

		/// <summary>
		/// Check if '_set1' is sub-set of '_set2'.
		/// </summary>
		/// <param name="_set1">
		/// supposed subset
		/// </param>
		/// <param name="_set2">
		/// supposed master set
		/// </param>
		/// <returns>
		/// True if set is true subset of _set2
		/// </returns>
		public static bool GisInShapeSet(
			Set<DRAROVEL_ShapeType> _set1 ,
			Set<DRAROVEL_ShapeType> _set2
		)
		{
			// Same union-based inclusion test, applied to shape types; an empty _set1 or a _set1
			// equal to _set2 returns true.
			bool res =
			    ((_set1 + _set2)
			     == _set2);
			    return res;
		}

		#endregion

		#endregion
		}
		#endregion
}
