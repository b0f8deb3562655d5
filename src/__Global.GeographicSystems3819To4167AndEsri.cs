/*
 * Fills a caller-supplied DRAROVEL_CSGeographicCoordinateSystemList with fixed geographic
 * coordinate system entries from two hard-coded tables, one per method. addGeographicSystemsSde
 * makes one seven-argument Add call per entry: an integer code, a member of _SR, a third number,
 * the pair 8901 and 9122, true, and a final number. addGeographicSystemsEsri mixes five-argument
 * Add calls, which pass the same pair but no flag or final number, with AddAlias calls that pass
 * only a code, a member of _SR and a target number. Two alias targets, 4052 and 4167, are codes
 * that addGeographicSystemsSde adds. Neither method reads the list or keeps state of its own, and
 * the constants declared first feed some SDE arguments.
 */
namespace LorlaRel.NDK
{
    public static partial class __Global
    {
        /// <summary>
        /// Holds 1033, the same number the entry for code 4046 writes as a literal third argument,
        /// so changing either one leaves the two out of step.
        /// </summary>
        internal const int PG_ACLITEM = 1033 ;
        /// <summary>
        /// Supplies 6001, the third argument of the code-4001 entry, keeping that entry on the code
        /// + 2000 pattern; entries from 4003 onward write their third argument as a literal
        /// instead.
        /// </summary>
        internal const int SDESDO_INTERP_GRAPHIC_TEXT = 6001 ;
        /// <summary>
        /// Supplies 6002, the third argument of the code-4002 entry; a different value would break
        /// the code + 2000 pattern for that entry alone.
        /// </summary>
        internal const int SDESDO_INTERP_RASTER_POLYGON = 6002 ;
        /// <summary>
        /// Unlike the other constants it is public, so code outside the assembly can read it; here
        /// it supplies 1029 as the third argument of the code-3889 entry.
        /// </summary>
        public const int CSPROJ_Equidistant_Cylindrical_Spherical = 1029 ;
        /// <summary>
        /// Used as a code rather than a third argument: it supplies 4045, the code of the entry
        /// between 4044 and 4046, whose third argument 6045 is a literal.
        /// </summary>
        internal const int MRSID_LIBVERSION = 4045 ;

        /// <summary>
        /// Appends entries in ascending code order with gaps, every call passing 8901, 9122 and
        /// true in the same positions. The caller owns the list, and this method only calls Add on
        /// it.
        /// </summary>
        private static void addGeographicSystemsSde ( DRAROVEL_CSGeographicCoordinateSystemList _cs )
        {
                // The first five entries, codes 3819 to 3906, take third arguments from a separate
                // run: 1024, 1025, 1026, 1029 and 1031. That run continues at 4023 (1032), 4046
                // (1033), 4075 (1034) and 4081 (1035) instead of code + 2000.
                _cs.Add( 3819, _SR.SDESGeog_H_BessJpn, 1024, 8901, 9122, true, 1119 ) ;
                _cs.Add( 3821, _SR.SDESGeog_H_BessJpn_Mod, 1025, 8901, 9122, true, 3315 ) ;
                _cs.Add( 3824, _SR.SDESGeog_H_CCS1949China, 1026, 8901, 9122, true, 1228 ) ;
                _cs.Add( 3889, _SR.SDESGeog_DTUM4201Mex, CSPROJ_Equidistant_Cylindrical_Spherical, 8901, 9122, true, 1124 ) ;
                _cs.Add( 3906, _SR.SDESGeog_H_IGM1995Italy, 1031, 8901, 9122, true, 2370 ) ;
                // From here the third argument is mostly code + 2000, so 4001 gives 6001 and 4022
                // gives 6022. The final argument is mostly 1263 through the ITRF entries that
                // follow.
                _cs.Add( 4001, _SR.SDESGeog_sphere96, SDESDO_INTERP_GRAPHIC_TEXT, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4002, _SR.SDESGeog_sphere96V21, SDESDO_INTERP_RASTER_POLYGON, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4003, _SR.SDESGeog_sphere96V22, 6003, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4004, _SR.SDESGeog_sphere96V23, 6004, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4005, _SR.SDESGeog_sphere96V24, 6005, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4006, _SR.SDESGeog_sphere96V25, 6006, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4007, _SR.SDESGeog_sphere96V26, 6007, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4008, _SR.SDESGeog_sphere96V27, 6008, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4009, _SR.SDESGeog_sphere96V3, 6009, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4010, _SR.SDESGeog_sphere96V27_2, 6010, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4011, _SR.SDESGeog_sphere96V27_3, 6011, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4012, _SR.SDESGeog_sphere96V28, 6012, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4013, _SR.SDESGeog_sphere96V29, 6013, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4014, _SR.SDESGeog_sphere96V30, 6014, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4015, _SR.SDESGeog_sphere96V31, 6015, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4016, _SR.SDESGeog_sphere96V32, 6016, 8901, 9122, true, 1263 ) ;
                // Code 4017 is absent, so the codes step from 4016 to 4018, but the third argument
                // still follows code + 2000 (6018).
                _cs.Add( 4018, _SR.SDESGeog_ETRF89_a, 6018, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4019, _SR.SDESGeog_ITRF89, 6019, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4020, _SR.SDESGeog_ITRF89_a, 6020, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4021, _SR.SDESGeog_ITRF90_a, 6021, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4022, _SR.SDESGeog_ITRF91_a, 6022, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4023, _SR.SDESGeog_H_GGRS87, 1032, 8901, 9122, true, 1162 ) ;
                _cs.Add( 4024, _SR.SDESGeog_ITRF92_a, 6024, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4025, _SR.SDESGeog_ITRF93_a, 6025, 8901, 9122, true, 1263 ) ;
                // Code 4026 is absent; 4027 keeps the code + 2000 pattern with 6027.
                _cs.Add( 4027, _SR.SDESGeog_ITRF94_a, 6027, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4028, _SR.SDESGeog_ITRF96_a, 6028, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4029, _SR.SDESGeog_ITRF97_a, 6029, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4030, _SR.SDESGeog_ITRF88_b, 6030, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4031, _SR.SDESGeog_ITRF89_b, 6031, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4032, _SR.SDESGeog_ITRF90_b, 6032, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4033, _SR.SDESGeog_ITRF91_b, 6033, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4034, _SR.SDESGeog_ITRF92_b, 6034, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4035, _SR.SDESGeog_ITRF93_b, 6035, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4036, _SR.SDESGeog_ITRF94_b, 6036, 8901, 9122, true, 1263 ) ;
                // Codes 4037 to 4040 are absent, and the run resumes at 4041 with 6041.
                _cs.Add( 4041, _SR.SDESGeog_ITRF97_b, 6041, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4042, _SR.SDESGeog_ITRF00_a, 6042, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4043, _SR.SDESGeog_ITRF05, 6043, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4044, _SR.SDESGeog_ITRF05_a, 6044, 8901, 9122, true, 1263 ) ;
                // The code comes from MRSID_LIBVERSION while 6045 is a literal, so code + 2000
                // holds here only while that constant stays 4045.
                _cs.Add( MRSID_LIBVERSION, _SR.SDESGeog_ITRF08, 6045, 8901, 9122, true, 1263 ) ;
                // Takes 1033 from the separate third-argument run and 3613 as its final argument,
                // breaking both the code + 2000 and the 1263 patterns of its neighbours.
                _cs.Add( 4046, _SR.SDESGeog_H_BevA, 1033, 8901, 9122, true, 3613 ) ;
                _cs.Add( 4047, _SR.SDESGeog_ITRF08_a, 6047, 8901, 9122, true, 1263 ) ;
                // Code 4052 is also the target of the ESRI alias 37008 in
                // addGeographicSystemsEsri.
                _cs.Add( 4052, _SR.SDESGeog_ITRF00, 6052, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4053, _SR.SDESGeog_ITRF05_2, 6053, 8901, 9122, true, 1263 ) ;
                _cs.Add( 4054, _SR.SDESGeog_ITRF05_a_2, 6054, 8901, 9122, true, 1263 ) ;
                // The final argument here is 1262, while the ITRF entries around it pass 1263.
                _cs.Add( 4055, _SR.SDESGeog_ITRF08_2, 6055, 8901, 9122, true, 1262 ) ;
                _cs.Add( 4075, _SR.SDESGeog_H_PDO1993, 1034, 8901, 9122, true, 3534 ) ;
                _cs.Add( 4081, _SR.SDESGeog_Mt_Dillon, 1035, 8901, 9122, true, 3199 ) ;
                // Codes jump from 4081 to 4120. From here to 4167 each third argument is code +
                // 2000 (4120 gives 6120, 4167 gives 6167), and the final argument varies per
                // entry. Some final values repeat, such as 3254 for 4120 and 4121, or 1286 for
                // 4149 to 4151.
                _cs.Add( 4120, _SR.SDESGeog_NAOBSHAITI, 6120, 8901, 9122, true, 3254 ) ;
                _cs.Add( 4121, _SR.SDESGeog_NAOBSGonaives, 6121, 8901, 9122, true, 3254 ) ;
                _cs.Add( 4122, _SR.SDESGeog_NAOBSLaBoule, 6122, 8901, 9122, true, 1283 ) ;
                _cs.Add( 4123, _SR.SDESGeog_NAOBSPortdePaix, 6123, 8901, 9122, true, 3333 ) ;
                _cs.Add( 4124, _SR.SDESGeog_NAOBSCarrtransVenez, 6124, 8901, 9122, true, 1225 ) ;
                _cs.Add( 4125, _SR.SDESGeog_NAOBSCarrCamacho, 6125, 8901, 9122, true, 1328 ) ;
                _cs.Add( 4126, _SR.SDESGeog_NAOBSCarrCaraballeda, 6126, 8901, 9122, true, 1145 ) ;
                _cs.Add( 4127, _SR.SDESGeog_NAOBSCapotillo, 6127, 8901, 9122, true, 3281 ) ;
                _cs.Add( 4128, _SR.SDESGeog_NAOBSCarrCarreonLP, 6128, 8901, 9122, true, 1315 ) ;
                _cs.Add( 4129, _SR.SDESGeog_NAOBSCarrChoperena, 6129, 8901, 9122, true, 1329 ) ;
                _cs.Add( 4130, _SR.SDESGeog_NAOBSPico6Mar, 6130, 8901, 9122, true, 1167 ) ;
                _cs.Add( 4131, _SR.SDESGeog_NAOBSSanJuanRicoH_MM, 6131, 8901, 9122, true, 4007 ) ;
                _cs.Add( 4132, _SR.SDESGeog_NAOBSCarrCocorotEx, 6132, 8901, 9122, true, 1300 ) ;
                _cs.Add( 4133, _SR.SDESGeog_NAOBSCarrCotuy, 6133, 8901, 9122, true, 3246 ) ;
                _cs.Add( 4134, _SR.SDESGeog_NAOBSPicoVentanaH_CM, 6134, 8901, 9122, true, 3288 ) ;
                _cs.Add( 4135, _SR.SDESGeog_NAOBSCarrLosPueblos, 6135, 8901, 9122, true, 1334 ) ;
                _cs.Add( 4136, _SR.SDESGeog_NAOBSCarrZeajedora, 6136, 8901, 9122, true, 1332 ) ;
                _cs.Add( 4137, _SR.SDESGeog_NAOBSCarrPiscaPadrones, 6137, 8901, 9122, true, 1333 ) ;
                _cs.Add( 4138, _SR.SDESGeog_NAOBSCarrCollares, 6138, 8901, 9122, true, 1331 ) ;
                _cs.Add( 4139, _SR.SDESGeog_NAOBSCarrMendozaAnzoat, 6139, 8901, 9122, true, 1335 ) ;
                _cs.Add( 4140, _SR.SDESGeog_NAOBSPiloto, 6140, 8901, 9122, true, 1336 ) ;
                _cs.Add( 4141, _SR.SDESGeog_NAOBSBonifacio, 6141, 8901, 9122, true, 2603 ) ;
                // Entries 4142 and 4143 pass the same final argument, 1075, as do 4162 and 4166
                // with 3266.
                _cs.Add( 4142, _SR.SDESGeog_NAOBSBonifacioEx, 6142, 8901, 9122, true, 1075 ) ;
                _cs.Add( 4143, _SR.SDESGeog_NAOBSBonifacioEx_Conf1, 6143, 8901, 9122, true, 1075 ) ;
                _cs.Add( 4144, _SR.SDESGeog_NAOBSLosRieles, 6144, 8901, 9122, true, 1308 ) ;
                _cs.Add( 4145, _SR.SDESGeog_NAOBSEstrecho, 6145, 8901, 9122, true, 3289 ) ;
                _cs.Add( 4146, _SR.SDESGeog_NAOBSSanJose, 6146, 8901, 9122, true, 3341 ) ;
                _cs.Add( 4147, _SR.SDESGeog_NAOBSTombolo, 6147, 8901, 9122, true, 3328 ) ;
                _cs.Add( 4148, _SR.SDESGeog_NAOBSTenis, 6148, 8901, 9122, true, 1215 ) ;
                _cs.Add( 4149, _SR.SDESGeog_NAOBSBobures, 6149, 8901, 9122, true, 1286 ) ;
                _cs.Add( 4150, _SR.SDESGeog_NAOBSBoburesGanso, 6150, 8901, 9122, true, 1286 ) ;
                _cs.Add( 4151, _SR.SDESGeog_NAOBSBobGaNorte, 6151, 8901, 9122, true, 1286 ) ;
                _cs.Add( 4152, _SR.SDESGeog_NAOBScalle, 6152, 8901, 9122, true, 1337 ) ;
                _cs.Add( 4153, _SR.SDESGeog_NAOBSCalleEx, 6153, 8901, 9122, true, 1338 ) ;
                _cs.Add( 4154, _SR.SDESGeog_NAOBS84Barbados, 6154, 8901, 9122, true, 1123 ) ;
                _cs.Add( 4155, _SR.SDESGeog_NAOBScanAC, 6155, 8901, 9122, true, 3257 ) ;
                _cs.Add( 4156, _SR.SDESGeog_NAOBSCayManGrBank, 6156, 8901, 9122, true, 1306 ) ;
                _cs.Add( 4157, _SR.SDESGeog_NAOBSCayManBrac, 6157, 8901, 9122, true, 1322 ) ;
                _cs.Add( 4158, _SR.SDESGeog_NAOBSLoboPozo, 6158, 8901, 9122, true, 3143 ) ;
                _cs.Add( 4159, _SR.SDESGeog_NAOBSLaCanada, 6159, 8901, 9122, true, 1143 ) ;
                _cs.Add( 4160, _SR.SDESGeog_NAOBSLaGloria, 6160, 8901, 9122, true, 1292 ) ;
                _cs.Add( 4161, _SR.SDESGeog_NAOBSLaMaria, 6161, 8901, 9122, true, 1265 ) ;
                _cs.Add( 4162, _SR.SDESGeog_NAOBSQuebradon, 6162, 8901, 9122, true, 3266 ) ;
                _cs.Add( 4163, _SR.SDESGeog_NAOBSRobladillo, 6163, 8901, 9122, true, 1257 ) ;
                _cs.Add( 4164, _SR.SDESGeog_NAOBSSanPedro, 6164, 8901, 9122, true, 1340 ) ;
                _cs.Add( 4165, _SR.SDESGeog_NAOBSSanPedro_CP, 6165, 8901, 9122, true, 3258 ) ;
                _cs.Add( 4166, _SR.SDESGeog_NAOBSQuebraFrios, 6166, 8901, 9122, true, 3266 ) ;
                // Code 4167 is the last SDE entry and also the target of the ESRI alias 104108.
                // Removing or renumbering it here breaks the link between that alias and an entry
                // this file adds.
                _cs.Add( 4167, _SR.SDESGeog_NAOBSSanJoaquin, 6167, 8901, 9122, true, 1175 ) ;
			}

        /// <summary>
        /// Each line uses one of two call shapes, aligned in columns. AddAlias takes a code, a
        /// member of _SR and a target number. Add takes a code, a member of _SR, a third number and
        /// the pair 8901, 9122, without the flag and final number of the SDE table. Codes ascend in
        /// two blocks, 37001 to 37260 and 104000 to 104305, with gaps.
        /// </summary>
        private static void addGeographicSystemsEsri ( DRAROVEL_CSGeographicCoordinateSystemList _cs )
        {
                // An alias entry carries no 8901/9122 pair and no flag; its target, here 4760, is
                // its only data besides code and name.
                _cs.AddAlias        ( 37001, _SR.ESRIGeog_Tokyo, 4760                                                   ) ;
                // For Add entries in the 37000 block, the third argument is usually 906000 + (code
                // − 37000). For example, 37002 gives 906002 and 37260 gives 906260.
                _cs.Add             ( 37002, _SR.ESRIGeog_Simpson_No195, 906002, 8901, 9122                            ) ;
                _cs.Add             ( 37003, _SR.ESRIGeog_Simpson_No222, 906003, 8901, 9122                            ) ;
                _cs.Add             ( 37004, _SR.ESRIGeog_Simpson_No22, 906004, 8901, 9122                             ) ;
                _cs.Add             ( 37005, _SR.ESRIGeog_Simpson_No23, 906005, 8901, 9122                             ) ;
                _cs.Add             ( 37006, _SR.ESRIGeog_Simpson_No24, 906006, 8901, 9122                             ) ;
                _cs.Add             ( 37007, _SR.ESRIGeog_Simpson_No25, 906007, 8901, 9122                             ) ;
                // Target 4052 is a code that addGeographicSystemsSde adds, linking this alias to
                // an entry in the other table.
                _cs.AddAlias        ( 37008, _SR.ESRIGeog_Gulshan_303, 4052                                            ) ;
                // 37201 breaks the 906000-based pattern with 6668. Other exceptions in the 6698 to
                // 6724 range are 37212, 37214, 37216, 37231, 37233, 37234, 37238 and 37242, so
                // these third arguments must be read from the table rather than computed.
                _cs.Add             ( 37201, _SR.ESRIGeog_Kertau_1968, 6668, 8901, 9122                                ) ;
                _cs.Add             ( 37202, _SR.ESRIGeog_First_Const, 906202, 8901, 9122                              ) ;
                _cs.Add             ( 37203, _SR.ESRIGeog_Hito_XXIII, 906203, 8901, 9122                               ) ;
                _cs.AddAlias        ( 37204, _SR.ESRIGeog_Cagayan, 4658                                                ) ;
                _cs.AddAlias        ( 37205, _SR.ESRIGeog_RT38, 4739                                                   ) ;
                _cs.Add             ( 37206, _SR.ESRIGeog_Rassadiran, 906206, 8901, 9122                               ) ;
                _cs.Add             ( 37207, _SR.ESRIGeog_Italian_1940, 906207, 8901, 9122                             ) ;
                _cs.AddAlias        ( 37208, _SR.ESRIGeog_GDA_1994, 4713                                               ) ;
                _cs.AddAlias        ( 37211, _SR.ESRIGeog_BupIMU_93, 4620                                              ) ;
                _cs.Add             ( 37212, _SR.ESRIGeog_Switzerland_final, 6709, 8901, 9122                          ) ;
                _cs.AddAlias        ( 37213, _SR.ESRIGeog_SIRGAS_2000, 4707                                            ) ;
                _cs.Add             ( 37214, _SR.ESRIGeog_Netherlands, 6711, 8901, 9122                                ) ;
                _cs.AddAlias        ( 37215, _SR.ESRIGeog_ED2000, 4714                                                 ) ;
                _cs.Add             ( 37216, _SR.ESRIGeog_HD1909, 6716, 8901, 9122                                     ) ;
                _cs.AddAlias        ( 37217, _SR.ESRIGeog_Tunisia_datum, 4672                                          ) ;
                _cs.Add             ( 37218, _SR.ESRIGeog_Mod_Irish, 906218, 8901, 9122                                ) ;
                _cs.AddAlias        ( 37219, _SR.ESRIGeog_EST1992, 4719                                                ) ;
                _cs.AddAlias        ( 37220, _SR.ESRIGeog_NAD27, 4675                                                  ) ;
                _cs.Add             ( 37221, _SR.ESRIGeog_European_1950_ED77, 906221, 8901, 9122                       ) ;
                _cs.AddAlias        ( 37222, _SR.ESRIGeog_Finland, 4725                                                ) ;
                _cs.AddAlias        ( 37223, _SR.ESRIGeog_GrsCuba, 4223                                                ) ;
                _cs.AddAlias        ( 37224, _SR.ESRIGeog_GRS_1980_IUGG_1980, 4727                                     ) ;
                _cs.AddAlias        ( 37226, _SR.ESRIGeog_GRS80_EPSG_3565, 4729                                        ) ;
                _cs.AddAlias        ( 37227, _SR.ESRIGeog_Indonesian_Dependent, 4730                                   ) ;
                _cs.AddAlias        ( 37228, _SR.ESRIGeog_SLS_2001, 4731                                               ) ;
                _cs.Add             ( 37229, _SR.ESRIGeog_S_and_T, 906229, 8901, 9122                                  ) ;
                _cs.AddAlias        ( 37230, _SR.ESRIGeog_SPP_2001, 4733                                               ) ;
                // Third arguments in the exception range are not ordered by code: 37231 passes
                // 6708, which is lower than 6709 for 37212.
                _cs.Add             ( 37231, _SR.ESRIGeog_Taipower, 6708, 8901, 9122                                   ) ;
                _cs.AddAlias        ( 37232, _SR.ESRIGeog_NDG_1960, 4684                                               ) ;
                _cs.Add             ( 37233, _SR.ESRIGeog_Zanderij, 6724, 8901, 9122                                   ) ;
                _cs.Add             ( 37234, _SR.ESRIGeog_Lao_1993, 6698, 8901, 9122                                   ) ;
                _cs.Add             ( 37235, _SR.ESRIGeog_Scope_1992, 906235, 8901, 9122                               ) ;
                _cs.AddAlias        ( 37237, _SR.ESRIGeog_NGO_1948_Oslo, 4712                                          ) ;
                _cs.Add             ( 37238, _SR.ESRIGeog_Croatia_DEF, 6710, 8901, 9122                                ) ;
                _cs.AddAlias        ( 37239, _SR.ESRIGeog_Estonia1937, 4717                                            ) ;
                _cs.Add             ( 37240, _SR.ESRIGeog_Beijing_1954, 906240, 8901, 9122                             ) ;
                _cs.Add             ( 37241, _SR.ESRIGeog_Clarke_1858, 906241, 8901, 9122                              ) ;
                _cs.Add             ( 37242, _SR.ESRIGeog_Dhdn_DGNM, 6722, 8901, 9122                                  ) ;
                // This line has an extra space before the name argument, which does not change the
                // call.
                _cs.Add             ( 37243,  _SR.ESRIGeog_Islamic_Civil_Calendar, 906243, 8901, 9122                  ) ;
                _cs.Add             ( 37245, _SR.ESRIGeog_NTDB_Sphere, 906245, 8901, 9122                              ) ;
                _cs.AddAlias        ( 37246, _SR.ESRIGeog_South_Sphere, 4728                                           ) ;
                _cs.AddAlias        ( 37247, _SR.ESRIGeog_Carthage_Datum, 4615                                         ) ;
                _cs.Add             ( 37249, _SR.ESRIGeog_Koordinatsystem_Norrbotten, 906249, 8901, 9122               ) ;
                _cs.AddAlias        ( 37250, _SR.ESRIGeog_NAD27_Carth_of_1613, 4616                                    ) ;
                _cs.AddAlias        ( 37251, _SR.ESRIGeog_RT90_Linkoping, 4734                                         ) ;
                _cs.AddAlias        ( 37252, _SR.ESRIGeog_GDA_1994_Melbourne, 4169                                     ) ;
                _cs.AddAlias        ( 37253, _SR.ESRIGeog_ED87, 4715                                                   ) ;
                _cs.AddAlias        ( 37254, _SR.ESRIGeog_RGS_2000, 4736                                               ) ;
                _cs.AddAlias        ( 37255, _SR.ESRIGeog_NAD27_Michigan, 4613                                         ) ;
                _cs.Add             ( 37257, _SR.ESRIGeog_Armenia_Terr_System, 906257, 8901, 9122                      ) ;
                _cs.AddAlias        ( 37259, _SR.ESRIGeog_Mercury, 4735                                                ) ;
                _cs.Add             ( 37260, _SR.ESRIGeog_Kazakhstan_KRG_88, 906260, 8901, 9122                        ) ;
                // The second block starts here with an alias from 104000 to 4267, so codes above
                // 104000 do not follow the 37000-block numbering.
                _cs.AddAlias        ( 104000, _SR.ESRIGeog_Indian_1954, 4267                                           ) ;
                // Add entries 104101 to 104103 use 906000 + (code − 104000), giving 906101 to
                // 906103.
                _cs.Add             ( 104101, _SR.ESRIGeog_Australian_Cap_Datum, 906101, 8901, 9122                    ) ;
                _cs.Add             ( 104102, _SR.ESRIGeog_ETR_89, 906102, 8901, 9122                                  ) ;
                _cs.Add             ( 104103, _SR.ESRIGeog_ItalyDuality, 906103, 8901, 9122                            ) ;
                _cs.AddAlias        ( 104104, _SR.ESRIGeog_Modified_Lambert, 4611                                      ) ;
                // 104105 and 104106 leave that pattern and take 906261 and 906263, which would
                // otherwise follow from the 37000-block rule for codes 37261 and 37263.
                _cs.Add             ( 104105, _SR.ESRIGeog_Poland_Mil_Grid_1942, 906261, 8901, 9122                    ) ;
                _cs.Add             ( 104106, _SR.ESRIGeog_Russia_1948, 906263, 8901, 9122                             ) ;
                _cs.AddAlias        ( 104107, _SR.ESRIGeog_WGS_66_Mil_1980, 4171                                       ) ;
                // Target 4167 is the last code added by addGeographicSystemsSde.
                _cs.AddAlias        ( 104108, _SR.ESRIGeog_WGS_64_Aust, 4167                                           ) ;
                // 104261 and 104304 alias code − 100000, giving 4261 and 4304.
                _cs.AddAlias        ( 104261, _SR.ESRIGeog_Pointe_Noire, 4261                                          ) ;
                _cs.AddAlias        ( 104304, _SR.ESRIGeog_SRS_Radial_1942, 4304                                       ) ;
                // 104305 aliases 4307 rather than 4305, so alias targets cannot be derived from
                // their codes.
                _cs.AddAlias        ( 104305, _SR.ESRIGeog_Yacare, 4307                                                ) ;
			}

		}
}
