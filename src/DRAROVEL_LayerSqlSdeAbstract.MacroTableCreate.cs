/*
 * Registers a new vector layer in the database's metadata tables and then creates its physical
 * tables, using numbered SQL templates from getCmd filled with positional arguments.
 * macroTableCreate first resets coordinate defaults and looks up the named dataset. When no
 * matching row is found, it allocates ids for the spatial reference, registration and layer, each
 * by reading a current maximum and inserting the next value with up to nine attempts. The ids kept
 * in srId, layerId, result and fidMetadata feed later inserts, constraint names and table names.
 * Query slot 0 is shared by every lookup, so each open is paired with a close before the next one.
 * Table creation runs inside a restructure transaction that is committed in a finally block.
 */
namespace LorlaRel.NDK
{
	using System;

	/// <summary>
	///   Abstract SQL layer class (SDE).
	/// </summary>
	public abstract partial class
		DRAROVEL_LayerSqlSdeAbstract : DRAROVEL_LayerVectorSqlAbstract
	{
		#region import

		/// <inheritdoc/>
		protected internal virtual void macroTableCreate(
			DRAROVEL_Extent _extent,
			DRAROVEL_ShapeType _type
		)
		{
			// A read-only layer gets no metadata rows and no tables, because the method returns
			// before touching the database.
			if ( IsReadOnly )
				return ;

			// sridMetadata is the working counter for every id allocation below. Each block
			// reloads it with the current maximum from one metadata table, then increments it on
			// every attempt.
			int sridMetadata                = 0 ;
			int aut_srid                    ;
			int nx                          ;
			int idx_table_type_id           ;
			// result holds the registration id and later names the _FID_KEY_COLUMN constraints, so
			// it stays 0 when neither the counted insert nor the read-back produces an id.
			int result                      = 0 ;
			// fidMetadata holds the geometry-column id allocated on the newer schema and becomes
			// argument 0 of template 116.
			int fidMetadata                 = 0 ;
			// sridDataset is either read from an existing dataset row or allocated below, and
			// becomes the GEOMETRY_WHERE argument when a dataset is named.
			int sridDataset                 = 0 ;
			int entityFlags                 ;

			bool            needName        ;
			double          gridSize        ;

			string strWKT                   = null ;
			string strAuthName              = null ;
			string strAuthWKT               = null ;
			string sSRID                    ;
			string zRange                   ;
			string sObjectType              ;
			string geomStorageClass         = null ;
			string referenceSystemName      ;

			// These drive the shared retry pattern: nine attempts, each failure waiting a random 0
			// to 99 ms before the next id is tried.
			int             sleepTime       ;
			int             retries         ;

			try
			{
				// Maps the default dimension to a coordinate count, with Z and M both counting as
				// 3 and ZM as 4. Any other value leaves FDimension as it was, and FDimension later
				// chooses the geodetic grid size.
				switch ( DefaultDimension )
				{
					case DRAROVEL_DimensionType.gisDimensionType2D :
						FDimension = 2;
						break;
					case DRAROVEL_DimensionType.gisDimensionTypeZ :
						FDimension = 3;
						break;
					case DRAROVEL_DimensionType.gisDimensionTypeM :
						FDimension = 3;
						break;
					case DRAROVEL_DimensionType.gisDimensionTypeZM :
						FDimension = 4;
						break;
				}
				// storageName is always compared with upper-cased literals, so it must already
				// hold the upper-case form for any branch here to match. The value 128 for
				// T_Geometry becomes argument 6 of the layer insert.
				if (storageName == LorlaRel.RTL.__Global.UpperCase("T_Geometry"))
					idx_table_type_id = 128;
				else
					idx_table_type_id = 0;

				// The first index grid size depends on storage: -6 for the two geodetic grid
				// kinds, -2 for 3D geodetic storage and 0 otherwise. It is sent as argument 7 of
				// the layer insert.
				if ((storageName == LorlaRel.RTL.__Global.UpperCase("T_Geodetic"))
						|| (storageName == LorlaRel.RTL.__Global.UpperCase("T_GeodeticGrid")))
					idxGridSize1 = -6.0000;
				else
					if (storageName == LorlaRel.RTL.__Global.UpperCase("T_Geodetic3d"))
						idxGridSize1 = -2.0000;
					else
						idxGridSize1 = 0.0000;
				// The other grid sizes, false origins and scales are reset to offset 0 and scale 1
				// before anything is written.
				idxGridSize2 = 0.0000;
				idxGridSize3 = 0.0000;
				falseX       = 0.0000;
				falseY       = 0.0000;
				scaleXY      = 1.0000;
				falseZ       = 0.0000;
				scaleZ       = 1.0000;
				falseM       = 0.0000;
				scaleM       = 1.0000;

				// A named dataset is looked up first. If the lookup returns a row, the layer
				// reuses that row's srId and dataset id and needName becomes false, which skips
				// the whole registration block below.
				if ( ! __Global.IsStringEmpty( nameDataset ) ) {
					needName = true ;
					try {
						// An empty catalog is passed as it is. Otherwise the catalog is first
						// wrapped by template 196, which the column-registration step also does.
						if(__Global.IsStringEmpty(strCatalog))
							oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd( 21 ), new object [] {
														 /*0*/strCatalog,
														 /*1*/strSchema,
														 /*2*/nameDataset
							}),0);
						else
							oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd( 21 ), new object [] {
														 /*0*/LorlaRel.RTL.__Global.Format( getCmd( 196 ),
														 new object [] { /*<0>*/strCatalog }),
														 /*1*/strSchema,
														 /*2*/nameDataset
							}),0);
						// Only the first row is read, and srId and sridDataset come from the
						// fields named by templates 209 and 215.
						if ( !oGisDb.sqlQueryEof(0) ) {
							needName = false ;
							srId =
								__Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 209 ), 0 ) );
							sridDataset =
								__Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 215 ), 0 ) );
						}
					}
					finally {
						// Closing in finally frees slot 0 even when the lookup throws, because
						// every later query opens that same slot.
						oGisDb.sqlQueryClose(0);
					}
				}
				else {
					needName = true ;
				}
				// strWKT comes from the layer's own coordinate system only when that system has no
				// EPSG code. A positive csId then resets CS from that code and overrides strWKT.
				// With a nonzero EPSG code and a csId of 0 or less, strWKT stays null.
				if ( CS.EPSG == 0 )
					strWKT = CS.FullWKT ;
				if ( csId > 0 )
				{
					SetCSByEPSG(csId);
					strWKT = CS.FullWKT;
				}

				if ( needName ) {
					// Only T_Geometry and T_Geodetic storage look up authority data and write an
					// authority row here. The other storage kinds go straight to the
					// reference-system id allocation.
					if( ( storageName == LorlaRel.RTL.__Global.UpperCase("T_Geometry") ) ||
						( storageName == LorlaRel.RTL.__Global.UpperCase("T_Geodetic") ) )
					{
						try {
							// Fetches the authority name, authority WKT and WKT for csId. Template
							// 149 builds the filter from the field named by template 215.
							oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(52),
								new object [] {
									getCmd(157),	// 0
									LorlaRel.RTL.__Global.Format(getCmd(149),
									new object [] {	/*0*/getCmd(215), /*1*/csId }
									)								// 1
								}
							), 0);

							if (!oGisDb.sqlQueryEof(0))
							{
								strAuthName = __Global.VarToString   (oGisDb.sqlQueryGetField(getCmd(174),0));
								strAuthWKT  = __Global.VarToString   (oGisDb.sqlQueryGetField(getCmd(207),0));
								strWKT      = __Global.VarToString   (oGisDb.sqlQueryGetField(getCmd(208),0));
							}
							else
							{
								// invalid EPSG set WGS84
								csId = 500000;
								// The fallback also replaces csId itself, so every later use of
								// csId, such as the reference-system row for Cartesian storage and
								// the SQL Server feature table, carries this code.
								strAuthName = "EPSG";
								strAuthWKT = "AUTHORITY[\"EPSG\",\"500000\"]";
								strWKT = "GEOGCS[\"WGS 84\",DATUM[\"World Geodetic System 1984\",SPHEROID[\"WGS 84\",6378137,298.257223563,AUTHORITY[\"EPSG\",\"7030\"]],AUTHORITY[\"EPSG\",\"6326\"]],PRIMEM[\"Greenwich\",0,AUTHORITY[\"EPSG\",\"8901\"]],UNIT[\"degree\",0.01745329251994328,AUTHORITY[\"EPSG\",\"9122\"]],AUTHORITY[\"EPSG\",\"4326\"]]";
							}
						}
						finally {
							oGisDb.sqlQueryClose(0);
						}

						try
						{
							// A failure of this insert is ignored, so the authority id lookup
							// below runs whether or not the row was written.
							oGisDb.sqlExec(LorlaRel.RTL.__Global.Format( getCmd( 110 ), new object [] {
																   /*<0>*/strAuthName,
																   /*<1>*/getCmd(190),
																   /*<2>*/__Global.DotFloatToStr(-4.5035996273705e+11),
																   /*<3>*/__Global.DotFloatToStr(-4.5035996273705e+11),
																   /*<4>*/__Global.DotFloatToStr(10000),
																   /*<5>*/__Global.DotFloatToStr(0),
																   /*<6>*/__Global.DotFloatToStr(1),
																   /*<7>*/__Global.DotFloatToStr(0),
																   /*<8>*/__Global.DotFloatToStr(1),
																   /*<9>*/__Global.DotFloatToStr(9.999e35 ),
																   /*<10>*/__Global.DotFloatToStr(-9.999e35),
																   /*<11>*/__Global.DotFloatToStr(9.999e35 ),
																   /*<12>*/__Global.DotFloatToStr(-9.999e35),
																   /*<13>*/__Global.DotFloatToStr(0       ),
																   /*<14>*/__Global.DotFloatToStr(0       ),
																   /*<15>*/__Global.DotFloatToStr(9.999e35 ),
																   /*<16>*/__Global.DotFloatToStr(-9.999e35),
																   /*<17>*/LorlaRel.RTL.__Global.IntToStr(csId),
																   /*<18>*/strAuthName,
																   /*<19>*/strAuthWKT,
																   /*<20>*/strWKT
							 }));
						}
						catch(Exception ) {
							// ignore
						}

						// The authority id is read from the first column of template 49's result.
						// This open sits outside the try, so an error while opening jumps to the
						// outermost handler and skips the rest of the metadata phase.
						oGisDb.sqlQueryOpen(getCmd( 49 ), 0);

						try
						{
							authSrId = __Global.VarToInt32( oGisDb.sqlQueryGetFieldById( 0, 0 ) );
						}
						catch( Exception )
						{
							// If reading by column index fails, slot 0 is closed and template 42
							// is opened instead, reading the field named by template 209. If that
							// read also fails, authSrId becomes 0.
							oGisDb.sqlQueryClose( 0 );

							oGisDb.sqlQueryOpen( getCmd( 42 ), 0 );

							try
							{
								authSrId = __Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 209 ), 0 ) );
							}
							catch( Exception )
							{
								authSrId = 0;
							}
						}
						finally
						{
							oGisDb.sqlQueryClose( 0 );
						}
					}

					// Loads the current maximum reference-system id. If the read fails, counting
					// starts from 0, so the first attempt uses id 1.
					oGisDb.sqlQueryOpen( getCmd( 41 ), 0 );
					try {
						sridMetadata = __Global.VarToInt32(
							oGisDb.sqlQueryGetField( getCmd( 209 ), 0 )
						);
					}
					catch( Exception ) {
						sridMetadata = 0;
					}
					finally {
						oGisDb.sqlQueryClose(0);
					}

					try
					{
						// Each attempt takes the next id. With a stored maximum of 41, the
						// attempts use 42, 43 and so on up to 50 after nine failures. The ninth
						// failure rethrows to the outer catch, which leaves srId at 0.
						retries = 9 ;
						while ( retries > 0 )
						{
							try
							{
								sridMetadata++;
								// The reference-system kind decides which id is stored. Cartesian
								// and projected storage store csId. Geodetic storage stores
								// authSrId, which the T_Geometry and T_Geodetic branch above has
								// just set. Any other storage stores an empty string.
								if ( ( storageName == LorlaRel.RTL.__Global.UpperCase("T_Cartesian") ) ||
									 ( storageName == LorlaRel.RTL.__Global.UpperCase("T_Projected") ) )
								{
									referenceSystemName   = "DRAROVEL_System";
									sSRID                 = LorlaRel.RTL.__Global.IntToStr( csId );
								}
								else
									if ( storageName == LorlaRel.RTL.__Global.UpperCase("T_Geodetic") )
									{
										referenceSystemName   = "DRAROVEL_Authority";
										sSRID                 = LorlaRel.RTL.__Global.IntToStr( authSrId );
									}
									else
									{
										referenceSystemName   = "DRAROVEL_Image";
										sSRID                 = "";
									}

								try
								{
									// Template 109 takes fourteen arguments, including three
									// precision values of 0.001. If it fails, template 108 with
									// eleven arguments is tried for the same id. The attempt
									// counts as failed only when both inserts fail.
									oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd(109),
															new object [] { /*<0>*/LorlaRel.RTL.__Global.IntToStr(sridMetadata),
																			/*<1>*/referenceSystemName ,
																			/*<2>*/sSRID,
																			/*<3>*/__Global.DotFloatToStr(-4.5035996273705e+11),
																			/*<4>*/__Global.DotFloatToStr(-4.5035996273705e+11),
																			/*<5>*/__Global.DotFloatToStr(10000),
																			/*<6>*/__Global.DotFloatToStr(-100000),
																			/*<7>*/__Global.DotFloatToStr(10000),
																			/*<8>*/__Global.DotFloatToStr(-100000),
																			/*<9>*/__Global.DotFloatToStr(10000),
																			/*<10>*/__Global.DotFloatToStr(0.001),
																			/*<11>*/__Global.DotFloatToStr(0.001),
																			/*<12>*/__Global.DotFloatToStr(0.001),
																			/*<13>*/strWKT
									}));
								}
								catch (Exception)
								{
									oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(108),
														  new object[]{ /*<0>*/LorlaRel.RTL.__Global.IntToStr(sridMetadata),
																	  /*<1>*/referenceSystemName,
																	  /*<2>*/sSRID,
																	  /*<3>*/__Global.DotFloatToStr(-4.5035996273705e+11),
																	  /*<4>*/__Global.DotFloatToStr(-4.5035996273705e+11),
																	  /*<5>*/__Global.DotFloatToStr(10000),
																	  /*<6>*/__Global.DotFloatToStr(-100000),
																	  /*<7>*/__Global.DotFloatToStr(10000),
																	  /*<8>*/__Global.DotFloatToStr(-100000),
																	  /*<9>*/__Global.DotFloatToStr(10000),
																	  /*<10>*/strWKT
									}));
								}
								// A successful insert makes the new id the layer's srId and ends
								// the loop.
								srId    = sridMetadata ;
								retries = 0            ;
							}
							catch (Exception )
							{
								 retries -- ;
								 if ( retries <= 0 )
								   throw ;

								 // Waits a random 0 to 99 ms before the next attempt. srId stays 0
								 // unless a later attempt succeeds.
								 sleepTime = (new Random()).Next(100) ;
								 LorlaRel.RTL.__Global.Sleep(sleepTime) ;
								 srId = 0 ;
							}
						}
					}
					catch (Exception )
					{
						srId = 0 ;
					}

					// The storage class name depends on backend and storage kind. Oracle maps each
					// storage name to its own ST_ type, while other backends use geography only
					// for T_Geodetic. The name goes into the registration, layer and SQL Server
					// feature-table templates.
					if ( oGisDb.IsOracle ) {
						if(storageName == LorlaRel.RTL.__Global.UpperCase("T_Geometry"))
							geomStorageClass = "ST_GEOMETRY22";
						else
						if (storageName == LorlaRel.RTL.__Global.UpperCase("T_Geodetic"))
							geomStorageClass = "ST_GEOGRAPHY";
						else
						if (storageName == LorlaRel.RTL.__Global.UpperCase("T_GeodeticGrid"))
							geomStorageClass = "ST_GEODETICGRID";
						else
						if (storageName == LorlaRel.RTL.__Global.UpperCase("T_Geodetic3d"))
							geomStorageClass = "ST_GEOGRAPHY3D";
						else
						if (storageName == LorlaRel.RTL.__Global.UpperCase("T_Projected"))
							geomStorageClass = "ST_PROJECTEDGEOMETRY";
						else
							geomStorageClass = "ST_GEOCARTESIANGEOMETRY";
					}
					else
					if(storageName == LorlaRel.RTL.__Global.UpperCase("T_Geometry"))
						geomStorageClass = "geometry";
					else
					if (storageName == LorlaRel.RTL.__Global.UpperCase("T_Geodetic"))
						geomStorageClass = "geography";
					else
						geomStorageClass = "geometry";

					// SQL Server allocates the registration and layer ids with
					// read-maximum-and-retry loops. Other backends take those ids from templates
					// 191 and 192 and read them back afterwards.
					if(oGisDb.IsMsSql)
					{
						// Loads the current maximum registration id from the field named by
						// template 170. A failed read starts counting from 0.
						oGisDb.sqlQueryOpen( getCmd( 44 ), 0 );
						try {
							sridMetadata = __Global.VarToInt32(
								oGisDb.sqlQueryGetField( getCmd( 170 ), 0 )
							);
						}
						catch( Exception )
						{
							sridMetadata = 0;
						}
						finally {
							oGisDb.sqlQueryClose(0);
						}

						try
						{
							retries = 9 ;
							while ( retries > 0 )
							{
								try
								{
									sridMetadata++;
									// The newer schema registers with template 210's value, the
									// literal F, 16391 and C. The older schema uses an empty
									// value, TABLE, 4 and F. The catalog is bracket-quoted.
									if (isNewVersion)
									{
										if (oGisDb.IsMsSql)
										{
											oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
													 getCmd( 111 ),
													 new object[] {  /*0*/LorlaRel.RTL.__Global.IntToStr(sridMetadata),
															 /*1*/"[" + strCatalog + "]",
															 /*2*/strName,
															 /*3*/strSchema,
															 /*4*/getCmd( 210 ),
															 /*5*/"F",
															 /*6*/16391,
															 /*7*/dateToUnixTime(LorlaRel.RTL.__Global.Now()),
															 /*8*/geomStorageClass,
															 /*9*/1,
															 /*10*/"C"
											}));
										}
										else
										{
											oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
													 getCmd( 111 ),
													 new object[] {  /*0*/LorlaRel.RTL.__Global.IntToStr(sridMetadata),
															 /*1*/strCatalog,
															 /*2*/strName,
															 /*3*/strSchema,
															 /*4*/getCmd( 210 ),
															 /*5*/"F",
															 /*6*/16391,
															 /*7*/dateToUnixTime(LorlaRel.RTL.__Global.Now()),
															 /*8*/geomStorageClass,
															 /*9*/1,
															 /*10*/"C"
											}));
										}
									}
									else
									if (oGisDb.IsMsSql)
									{
										oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
											 getCmd( 111 ),
											 new object[] {  /*0*/LorlaRel.RTL.__Global.IntToStr(sridMetadata),
													 /*1*/"[" + strCatalog + "]",
													 /*2*/strName,
													 /*3*/strSchema,
													 /*4*/"",
													 /*5*/"TABLE",
													 /*6*/4,
													 /*7*/dateToUnixTime( LorlaRel.RTL.__Global.Now() ),
													 /*8*/geomStorageClass,
													 /*9*/1,
													 /*10*/"F"
										}));
									}
									else
									{
										oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
											 getCmd( 111 ),
											 new object[] {  /*0*/LorlaRel.RTL.__Global.IntToStr(sridMetadata),
													 /*1*/strCatalog,
													 /*2*/strName,
													 /*3*/strSchema,
													 /*4*/"",
													 /*5*/"TABLE",
													 /*6*/4,
													 /*7*/dateToUnixTime( LorlaRel.RTL.__Global.Now() ),
													 /*8*/geomStorageClass,
													 /*9*/1,
													 /*10*/"F"
										}));
									}
									// result keeps the registration id on success. After nine
									// failures, the outer catch resets it to 0.
									result = sridMetadata ;
									retries = 0;
								}
								catch (Exception )
								{
									retries -- ;
									if ( retries <= 0 )
									  throw ;
									sleepTime = (new Random()).Next(100) ;
									LorlaRel.RTL.__Global.Sleep(sleepTime) ;
									result = 0;
								}
							}
						}
						catch (Exception )
						{
							result = 0;
						}

						// Loads the current maximum layer id from the field named by template 171,
						// starting from 0 if the read fails.
						oGisDb.sqlQueryOpen( getCmd( 43 ), 0 );
						try {
							sridMetadata = __Global.VarToInt32(
								oGisDb.sqlQueryGetField( getCmd( 171 ), 0 )
							);
						}
						catch( Exception )
						{
							sridMetadata = 0;
						}
						finally {
							oGisDb.sqlQueryClose(0);
						}

						try
						{
							// eflags depends only on shape type and dimension, so it is computed
							// once before the loop. The object type comes from template 212 on the
							// newer schema and from template 216 on the older one.
							eflags = prepareEflags(_type, DefaultDimension);
							if(isNewVersion)
							  sObjectType = getCmd( 212 );
							else
							  sObjectType = getCmd( 216 );

							retries = 9 ;
							while ( retries > 0 )
							{
								try
								{
									sridMetadata++;

									// The layer row links to srId from the reference-system step.
									// It also carries idx_table_type_id, idxGridSize1 and the
									// storage class chosen above.
									oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(112),
											new object[]{ /*0*/LorlaRel.RTL.__Global.IntToStr(sridMetadata),
													/*1*/strCatalog,
													/*2*/strSchema,
													/*3*/strName,
													/*4*/sObjectType,
													/*5*/eflags,
													/*6*/idx_table_type_id,
													/*7*/__Global.DotFloatToStr(idxGridSize1),
													/*8*/0,
													/*9*/0,
													/*10*/__Global.DotFloatToStr(9.999e35 ),
													/*11*/__Global.DotFloatToStr(-9.999e35),
													/*12*/__Global.DotFloatToStr(9.999e35 ),
													/*13*/__Global.DotFloatToStr(-9.999e35),
													/*14*/dateToUnixTime(LorlaRel.RTL.__Global.Now()),
													/*15*/geomStorageClass,
													/*16*/1,
													/*17*/srId,
													/*18*/0
										})
									);
									// The table names embed the new layer id, so layerId 57 gives
									// TG57 and X57. They are set only on success; after nine
									// failures layerId is 0 and the names keep whatever they held
									// before.
									layerId           = sridMetadata;
									nameTableGeometry = LorlaRel.RTL.__Global.Format("TG%d", new object[] { layerId });
									nameTableIndex    = LorlaRel.RTL.__Global.Format("X%d", new object[] { layerId });

									retries = 0;
								}
								catch (Exception )
								{
									 // A failed attempt resets layerId to 0, waits, and then tries
									 // the next id.
									 retries -- ;
									 if ( retries <= 0 )
										 throw ;
									 sleepTime = (new Random()).Next(100) ;
									 LorlaRel.RTL.__Global.Sleep(sleepTime) ;
									 layerId = 0 ;
								}
							}
						}
						catch (Exception )
						{
							layerId = 0 ;
						}
					}
					else
					{
						// aut_srid is 147463 for T_Geometry and 16391 otherwise. Only the
						// newer-schema registration insert uses it; the older one passes 4.
						try {
							if ( storageName == LorlaRel.RTL.__Global.UpperCase("T_Geometry") )
								aut_srid = 147463;
							else
								aut_srid = 16391;

							if ( isNewVersion ) {
								// Argument 0 comes from template 191 instead of a counted id. A
								// failure of either insert is ignored, and the id is recovered by
								// the read-back below.
								oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
										 getCmd( 111 ),
										 new object[] {
												 /*0*/getCmd( 191 ),
												 /*1*/strCatalog,
												 /*2*/strName,
												 /*3*/strSchema,
												 /*4*/getCmd( 210 ),
												 /*5*/"enabled_minus",
												 /*6*/aut_srid,
												 /*7*/dateToUnixTime(LorlaRel.RTL.__Global.Now()),
												 /*8*/geomStorageClass,
												 /*9*/1,
												 /*10*/"XY"
								}));
							}
							else {
								oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
									 getCmd( 111 ),
									 new object[] {
											 /*0*/getCmd( 191 ),
											 /*1*/strCatalog,
											 /*2*/strName,
											 /*3*/strSchema,
											 /*4*/"",
											 /*5*/"DRAROVEL_Out",
											 /*6*/4,
											 /*7*/dateToUnixTime(LorlaRel.RTL.__Global.Now()),
											 /*8*/geomStorageClass,
											 /*9*/1,
											 /*10*/"F"
								}));
							}
						}
						catch( Exception ) {
							// ignore;
						}

						try {
							// Reads the registration id back by schema and table name into result.
							// A failed read sets result to 0.
							oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(39),
										new object[]{/*0*/strSchema,
													 /*1*/strName  }),0);
							try {
								result = __Global.VarToInt32(
									oGisDb.sqlQueryGetField( getCmd( 170 ), 0 )
								);
							}
							catch (Exception )
							{
								result = 0;
							}
						}
						finally {
							oGisDb.sqlQueryClose(0);
						}
						eflags = prepareEflags(_type, DefaultDimension);
						try {
							// The layer insert also takes its id from a template (192) and passes
							// an empty catalog. Its object type is template 212 whatever the
							// schema version, and a failure is ignored.
							oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(112),
									new object[]{ /*0*/getCmd( 192 ),
												  /*1*/"",
												  /*2*/strSchema,
												  /*3*/strName,
												  /*4*/getCmd( 212 ),
												  /*5*/eflags,
												  /*6*/idx_table_type_id,
												  /*7*/__Global.DotFloatToStr(idxGridSize1),
												  /*8*/0,
												  /*9*/0,
												  /*10*/__Global.DotFloatToStr(9.999e35 ),
												  /*11*/__Global.DotFloatToStr(-9.999e35),
												  /*12*/__Global.DotFloatToStr(9.999e35 ),
												  /*13*/__Global.DotFloatToStr(-9.999e35),
												  /*14*/dateToUnixTime(LorlaRel.RTL.__Global.Now()),
												  /*15*/geomStorageClass,
												  /*16*/1,
												  /*17*/srId,
												  /*18*/0
							}));
						}
						catch (Exception )
						{
							// ignore;
						}
						try {
							// Reads the layer id back by schema and name and derives the table
							// names with an underscore, so layerId 57 gives TG_57 and X_57, unlike
							// the SQL Server names.
							oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd(40),
										new object[]{ /*0*/strSchema,
													  /*1*/strName  }  ),0);
							try {
								layerId = __Global.VarToInt32(
									oGisDb.sqlQueryGetField( getCmd( 171 ), 0 )
								);
								nameTableGeometry = LorlaRel.RTL.__Global.Format("TG_%d", new object[] { layerId });
								nameTableIndex    = LorlaRel.RTL.__Global.Format("X_%d", new object[] { layerId });
							}
							catch (Exception )
							{
								layerId = 0;
							}
						}
						finally {
							oGisDb.sqlQueryClose(0);
						}
					}

					try {
						// This nx mapping (Point 1, MultiPoint 7, Arc 9, Polygon 11, others 0)
						// feeds the geometry-column insert of template 118. Template 116 later
						// uses a different mapping.
						switch ( _type )
						{
							case DRAROVEL_ShapeType.Point:
								nx = 1;
								break;
							case DRAROVEL_ShapeType.MultiPoint:
								nx = 7;
								break;
							case DRAROVEL_ShapeType.Arc:
								nx = 9;
								break;
							case DRAROVEL_ShapeType.Polygon:
								nx = 11;
								break;
							default :
								nx = 0;
								break;
						}
						// aut_srid is reused here to hold the fixed value 2 for argument 7 of
						// template 118.
						aut_srid = 2;

						// referenceSystemName is reused to hold the geometry table name. Only
						// Oracle with T_Geometry storage uses the feature table name strName
						// instead.
						if ( oGisDb.IsOracle ) {
							if(storageName == LorlaRel.RTL.__Global.UpperCase("T_Geometry"))
								referenceSystemName = strName;
							else
								referenceSystemName = nameTableGeometry;
						}
						else
							referenceSystemName = nameTableGeometry;

						// Template 118 has four variants. SQL Server bracket-quotes the catalog in
						// arguments 0 and 4, while other backends pass a single quote there. The
						// object type is template 212 on the newer schema and 216 on the older
						// one. Only the newer non-SQL Server variant upper-cases the table name.
						if ( isNewVersion ) {
							if ( oGisDb.IsMsSql )
							{
								oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
									getCmd( 118 ),
									new object[] { /*0*/"[" + strCatalog + "]",
												   /*1*/strSchema,
												   /*2*/strName,
												   /*3*/getCmd( 212 ),
												   /*4*/"[" + strCatalog + "]",
												   /*5*/strSchema,
												   /*6*/referenceSystemName,
												   /*7*/aut_srid,
												   /*8*/nx,
												   /*9*/2,
												   /*10*/"ST_BoundingBox",
												   /*11*/srId
								}));
							}
							else
							{
								oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
									getCmd( 118 ),
									new object[] { /*0*/"'",
												   /*1*/strSchema,
												   /*2*/strName,
												   /*3*/getCmd( 212 ),
												   /*4*/"'",
												   /*5*/strSchema,
												   /*6*/LorlaRel.RTL.__Global.UpperCase(referenceSystemName),
												   /*7*/aut_srid,
												   /*8*/nx,
												   /*9*/2,
												   /*10*/"ST_BoundingBox",
												   /*11*/srId
								}));
							}
						}
						else
						{
							if ( oGisDb.IsMsSql )
							{
								oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
									getCmd( 118 ),
									new object[] { /*0*/"[" + strCatalog + "]",
												   /*1*/strSchema,
												   /*2*/strName,
												   /*3*/getCmd( 216 ),
												   /*4*/"[" + strCatalog + "]",
												   /*5*/strSchema,
												   /*6*/referenceSystemName,
												   /*7*/aut_srid,
												   /*8*/nx,
												   /*9*/2,
												   /*10*/"ST_BoundingBox",
												   /*11*/srId
								}));
							}
							else
							{
								oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
									getCmd( 118 ),
									new object[] { /*0*/"'",
												   /*1*/strSchema,
												   /*2*/strName,
												   /*3*/getCmd( 216 ),
												   /*4*/"'",
												   /*5*/strSchema,
												   /*6*/referenceSystemName,
												   /*7*/aut_srid,
												   /*8*/nx,
												   /*9*/2,
												   /*10*/"ST_BoundingBox",
												   /*11*/srId
								}));
							}
						}
					}
					catch( Exception ) {
						// ignore
					}
				}

				// On the newer schema the geometry column is registered even when an existing
				// dataset was found. Only the dataset insert depends on needName.
				if ( isNewVersion )
				{
					if (!__Global.IsStringEmpty(nameDataset))
					{
						// A dataset row is created only when a name was given but the lookup found
						// no row. Otherwise sridDataset keeps the id read from the existing row.
						if (needName)
						{
							// Loads the current maximum dataset id, then inserts the next id with
							// the same nine-attempt pattern. The new dataset row points at srId.
							oGisDb.sqlQueryOpen( getCmd( 46 ), 0 );
							try
							{
								sridMetadata =
									__Global.VarToInt32(oGisDb.sqlQueryGetField(getCmd(215), 0));
							}
							catch(Exception )
							{
								sridMetadata = 0 ;
							}
							finally
							{
								oGisDb.sqlQueryClose(0);
							}

							try
							{
								retries = 9 ;
								while ( retries > 0 )
								{
									try
									{
										sridMetadata++;
										if(oGisDb.IsMsSql)
										{
											oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
													getCmd( 114 ),
													new object[] {
															/*0*/sridMetadata,
															/*1*/"[" + strCatalog + "]",
															/*2*/strSchema,
															/*3*/nameDataset,
															/*4*/srId
											}));
										}
										else
										 oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
												getCmd( 114 ),
												new object[] {
														/*0*/sridMetadata,
														/*1*/"[",
														/*2*/strSchema,
														/*3*/nameDataset,
														/*4*/srId
												}));
										sridDataset = sridMetadata ;
										retries   = 0;
									}
									catch (Exception )
									{
										retries -- ;
										if ( retries <= 0 )
											throw ;

										sleepTime = (new Random()).Next(100) ;
										LorlaRel.RTL.__Global.Sleep(sleepTime) ;

										sridDataset = 0 ;
									}
								}
							}
							catch( Exception ) {
								sridDataset = 0 ;
							}
						}
					}

					try {
						// Loads the current maximum geometry-column id. Because the open is inside
						// this try, its finally always closes slot 0.
						oGisDb.sqlQueryOpen( getCmd( 45 ), 0 );
						try
						{
						  sridMetadata =
							  __Global.VarToInt32(oGisDb.sqlQueryGetField(getCmd(215), 0));
						}
						catch(Exception )
						{
							sridMetadata = 0 ;
						}
					}
					finally
					{
					  oGisDb.sqlQueryClose(0);
					}

					try {
						retries = 9 ;
						while ( retries > 0 )
						{
							try
							{
								sridMetadata++;

								// Without a dataset, the column is registered with GEOMETRY and
								// GRID. With a dataset, it uses GEOMETRY_WHERE and the dataset id
								// as text, so a failed dataset allocation passes "0".
								if (__Global.IsStringEmpty(nameDataset))
								{
								  if(oGisDb.IsMsSql)
								  {
									  oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
											getCmd( 115 ),
											new object[] {
													/*0*/sridMetadata,
													/*1*/"[" + strCatalog + "]",
													/*2*/strSchema,
													/*3*/strName,
													/*4*/"GEOMETRY",
													/*5*/"GRID"
									  }));
								  }
								  else
								  {
									  oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
											getCmd( 115 ),
											new object[] {
													/*0*/sridMetadata,
													/*1*/"[",
													/*2*/strSchema,
													/*3*/strName,
													/*4*/"GEOMETRY",
													/*5*/"GRID"
									  }));
								  }
								}
								else
								{
								  if(oGisDb.IsMsSql)
								  {
									  oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
											getCmd( 115 ),
											new object[] {
													/*0*/sridMetadata,
													/*1*/"[" + strCatalog + "]",
													/*2*/strSchema,
													/*3*/strName,
													/*4*/"GEOMETRY_WHERE",
													/*5*/LorlaRel.RTL.__Global.IntToStr( sridDataset )
									  }));
								  }
								  else
								  {
									  oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
											getCmd( 115 ),
											new object[] {
													/*0*/sridMetadata,
													/*1*/"[",
													/*2*/strSchema,
													/*3*/strName,
													/*4*/"GEOMETRY_WHERE",
													/*5*/LorlaRel.RTL.__Global.IntToStr( sridDataset )
									  }));
								  }
								}
								// A successful insert keeps the new id in fidMetadata and ends the
								// loop; after nine failures fidMetadata is 0.
								fidMetadata = sridMetadata ;
								retries   = 0;
							}
							catch (Exception )
							{
								retries -- ;
								if ( retries <= 0 )
								  throw ;

								sleepTime = (new Random()).Next(100) ;
								LorlaRel.RTL.__Global.Sleep(sleepTime) ;

								fidMetadata = 0 ;
							}
						}
					}
					catch( Exception ) {
						fidMetadata = 0 ;
					}

					// This is the second nx mapping, used by template 116: Point and MultiPoint
					// give 1, Arc 3, Polygon 4 and other shapes 0.
					switch ( _type )
					{
						case DRAROVEL_ShapeType.Point:
							nx = 1;
							break;
						case DRAROVEL_ShapeType.MultiPoint:
							nx = 1;
							break;
						case DRAROVEL_ShapeType.Arc:
							nx = 3;
							break;
						case DRAROVEL_ShapeType.Polygon:
							nx = 4;
							break;
						default :
							nx = 0;
							break;
					}
					try {
						oGisDb.sqlExec (
							LorlaRel.RTL.__Global.Format(
								getCmd( 116 ),
								new object[] {   /*0*/fidMetadata,
												 /*1*/1,
												 /*2*/nx,
												 /*3*/getCmd( 212 )
								}
							));
					}
					catch( Exception ) {
						// ignore
					}

					// Template 117 runs twice: once for template 210's column with argument 5 set
					// to 0, and once for template 212's column with argument 5 set to 1. Both
					// share a single try, so a failure of the first skips the second.
					try {
						if ( __Global.IsStringEmpty( strCatalog ) ) {
							oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 117 ),
								new object[] {
										/*0*/getCmd( 210 ),
										/*1*/getCmd( 210 ),
										/*2*/getCmd( 210 ),
										/*3*/1,
										/*4*/0,
										/*5*/0,
										/*6*/strCatalog,
										/*7*/strSchema,
										/*8*/strName
							}));
							oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 117 ),
								new object[] {
										/*0*/getCmd( 212 ),
										/*1*/getCmd( 212 ),
										/*2*/getCmd( 212 ),
										/*3*/1,
										/*4*/0,
										/*5*/1,
										/*6*/strCatalog,
										/*7*/strSchema,
										/*8*/strName
							}));
						}
						else {
							oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 117 ),
								new object[] {
										/*0*/getCmd( 210 ),
										/*1*/getCmd( 210 ),
										/*2*/getCmd( 210 ),
										/*3*/1,
										/*4*/0,
										/*5*/0,
										/*6*/LorlaRel.RTL.__Global.Format(getCmd( 196 ), new object[] { /*<0>*/strCatalog }),
										/*7*/strSchema,
										/*8*/strName
							}));
							oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 117 ),
								new object[] {
										/*0*/getCmd( 212 ),
										/*1*/getCmd( 212 ),
										/*2*/getCmd( 212 ),
										/*3*/1,
										/*4*/0,
										/*5*/1,
										/*6*/LorlaRel.RTL.__Global.Format(getCmd( 196 ), new object[] { /*<0>*/strCatalog }),
										/*7*/strSchema,
										/*8*/strName
							}));
						}
					}
					catch( Exception ) {
						// ignore;
					}
				}
			}
			catch( Exception ) {
				// ignore
			}

			// Any exception escaping the metadata phase above is swallowed, so this step and table
			// creation still run, with failed ids left at 0. Template 113 writes two entries:
			// template 210's column with 2 and 3, then template 212's column with 8, entityFlags
			// and layerId as text.
			try {
				if ( oGisDb.IsMsSql )
					oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 113 ),
						new object[] {
								/*0*/"[" + strCatalog + "]",
								/*1*/strName,
								/*2*/strSchema,
								/*3*/getCmd( 210 ),
								/*4*/2,
								/*5*/"",
								/*6*/"",
								/*7*/"",
								/*8*/3,
								/*9*/""
					}));
				else
					oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 113 ),
						new object[] {
								/*0*/strCatalog,
								/*1*/strName,
								/*2*/strSchema,
								/*3*/getCmd( 210 ),
								/*4*/2,
								/*5*/"",
								/*6*/"",
								/*7*/"",
								/*8*/3,
								/*9*/""
					}));

				if ( storageName == LorlaRel.RTL.__Global.UpperCase("") )
					entityFlags = 65540;
				else
				if ( storageName == LorlaRel.RTL.__Global.UpperCase("") )
					entityFlags = 4;
				else
				if ( storageName == LorlaRel.RTL.__Global.UpperCase("") )
					entityFlags = 262148;
				else
				if ( storageName == LorlaRel.RTL.__Global.UpperCase("") )
					entityFlags = 32772;
				else
				if ( ( storageName == LorlaRel.RTL.__Global.UpperCase("") ) ||
					 ( storageName == LorlaRel.RTL.__Global.UpperCase("") ) ||
					 ( storageName == LorlaRel.RTL.__Global.UpperCase("") ) )
					entityFlags = 131076;
				else
					entityFlags = 0;

				if ( oGisDb.IsMsSql )
					oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 113 ),
						new object[] {
								/*0*/"[" + strCatalog + "]",
								/*1*/strName,
								/*2*/strSchema,
								/*3*/getCmd( 212 ),
								/*4*/8,
								/*5*/"",
								/*6*/"",
								/*7*/"",
								/*8*/entityFlags,
								/*9*/LorlaRel.RTL.__Global.IntToStr( layerId )
					}));
				else
					oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 113 ),
						new object[] {
								/*0*/strCatalog,
								/*1*/strName,
								/*2*/strSchema,
								/*3*/getCmd( 212 ),
								/*4*/8,
								/*5*/"",
								/*6*/"",
								/*7*/"",
								/*8*/entityFlags,
								/*9*/LorlaRel.RTL.__Global.IntToStr( layerId )
					}));
			}
			catch( Exception ) {
				// ignore
			}

			// Table creation runs between restructure start and commit. The start sits outside the
			// try, so the commit in finally runs only after the start has succeeded.
			oGisDb.sqlTransactRestructStart();

			try {
				if(oGisDb.IsMsSql)
				{
					// SQL Server with T_Cartesian or T_Projected storage creates one feature table
					// through template 3, using the storage class, layerId and csId. It then runs
					// templates 17 and 18, keyed by schema and layerId.
					if(storageName == LorlaRel.RTL.__Global.UpperCase("T_Cartesian") ||
						storageName == LorlaRel.RTL.__Global.UpperCase("T_Projected"))
					{
						try {
							oGisDb.sqlExec (
								LorlaRel.RTL.__Global.Format(
									getCmd( 3 ),
									new object[] {
											/*0*/TableFeatures,
											/*1*/geomStorageClass,
											/*2*/nameTableFeatures,
											/*3*/layerId,
											/*4*/csId
									}
								)
							);
						}
						catch( Exception ) {
							// ignore
						}
						try {
							oGisDb.sqlExec (
								LorlaRel.RTL.__Global.Format(
									getCmd( 17 ),
									new object[]{ /*0*/strSchema,
												  /*1*/layerId , /*2*/layerId }
								)
							);
						}
						catch( Exception ) {
							// ignore
						}
						try {
							oGisDb.sqlExec (
								LorlaRel.RTL.__Global.Format(
									getCmd( 18 ),
									new object[]{ /*0*/strSchema,
												  /*1*/layerId , /*2*/layerId }
								)
							);
						}
						catch( Exception ) {
							// ignore;
						}
					}
					else
					{
						// Other SQL Server storage builds the geometry table and adds its _PK and
						// _STIDX_QUADNO objects through template 244, then builds the index table
						// and its _PK.
						try {
							oGisDb.sqlExec (
								LorlaRel.RTL.__Global.Format(
									getCmd( 2 ),
									new object[] {
											/*0*/TableGeometry,
											/*1*/nameTableGeometry
									}
								)
							);
						}
						catch( Exception ) {
							// ignore;
						}
						try {
							oGisDb.sqlExec (
								LorlaRel.RTL.__Global.Format(
									getCmd( 244 ),
									new object[] {
											/*0*/nameTableGeometry + "_PK",
											/*1*/TableGeometry,
											/*2*/getCmd( 222 )
									}
								)
							);
						}
						catch( Exception ) {
							// ignore;
						}
						try {
							oGisDb.sqlExec (
								LorlaRel.RTL.__Global.Format(
									getCmd( 244 ),
									new object[] {
											/*0*/nameTableGeometry + "_STIDX_QUADNO",
											/*1*/TableGeometry,
											/*2*/getCmd( 223 )
									}
								)
							);
						}
						catch( Exception ) {
							// ignore;
						}
						// The index table template depends on the schema version: 15 for the newer
						// one and 14 for the older one.
						try {
							if(isNewVersion)
							{
								oGisDb.sqlExec (
									LorlaRel.RTL.__Global.Format(
										getCmd( 15 ),
										new object[] {
												/*0*/TableIndex,
												/*1*/nameTableIndex
										}
									)
								);
							}
							else
							{
								oGisDb.sqlExec (
									LorlaRel.RTL.__Global.Format(
										getCmd( 14 ),
										new object[] {
												/*0*/TableIndex,
												/*1*/nameTableIndex
										}
									)
								);
							}
						}
						catch( Exception ) {
							// ignore;
						}
						try {
							oGisDb.sqlExec (
								LorlaRel.RTL.__Global.Format(
									getCmd( 244 ),
									new object[] {
											/*0*/nameTableIndex + "_PK",
											/*1*/TableIndex,
											/*2*/getCmd( 217 )
									}
								)
							);
						}
						catch( Exception ) {
							// ignore;
						}
						// Templates 6 and 12 (newer schema) or 5 and 11 (older schema) run in one
						// try, so if the first fails the second is skipped.
						try {
							if(isNewVersion)
							{
								oGisDb.sqlExec (
									LorlaRel.RTL.__Global.Format(
										getCmd( 6 ),
										new object[] {
												/*0*/TableFeatures
										}
									)
								);
								oGisDb.sqlExec (
									LorlaRel.RTL.__Global.Format(
										getCmd( 12 ),
										new object[] {
												/*0*/getSchemaName( 1 ), /*1*/layerId,
												/*2*/TableFeatures, /*3*/nameColumnFeaIdx,
												/*4*/nameColumnFeaIdx,
												/*5*/TableGeometry,
												/*6*/TableGeometry,
												/*7*/nameColumnFeaIdx, /*8*/TableIndex,
												/*9*/TableIndex, /*10*/nameColumnFeaIdx,
												/*11*/nameColumnFeaIdx, /*12*/nameColumnFeaIdx,
												/*13*/TableGeometry, /*14*/TableGeometry,
												/*15*/nameColumnFeaIdx, /*16*/TableIndex,
												/*17*/TableIndex, /*18*/nameColumnFeaIdx
										}
									)
								);
							}
							else
							{
								oGisDb.sqlExec (
									LorlaRel.RTL.__Global.Format(
										getCmd( 5 ),
										new object[] {
												/*0*/TableFeatures
										}
									)
								);
								oGisDb.sqlExec(
									LorlaRel.RTL.__Global.Format(
										getCmd( 11 ),
										new object[] {
												/*0*/getSchemaName( 1 ), /*1*/layerId,
												/*2*/TableFeatures, /*3*/nameColumnFeaIdx,
												/*4*/nameColumnFeaIdx,
												/*5*/TableFeatures,
												/*6*/TableFeatures,
												/*7*/nameColumnFeaIdx, /*8*/TableIndex,
												/*9*/TableIndex, /*10*/nameColumnFeaIdx,
												/*11*/TableGeometry,
												/*12*/TableFeatures, /*13*/nameTableFeatures,
												/*14*/TableFeatures,
												/*15*/TableFeatures,
												/*16*/TableIndex, /*17*/TableIndex
										}
									)
								);
							}
						}
						catch( Exception ) {
							// ignore;
						}
						// Template 10 runs for both schema versions, keyed by the schema from
						// getSchemaName(1) and by layerId.
						try {
							oGisDb.sqlExec (
								LorlaRel.RTL.__Global.Format(
									getCmd( 10 ),
									new object[] {
											/*0*/getSchemaName( 1 ), /*1*/layerId,
											/*2*/TableFeatures, /*3*/nameTableFeatures,
											/*4*/nameTableFeatures,
											/*5*/nameColumnFeaIdx,
											/*6*/nameColumnFeaIdx
									}
								)
							);
						}
						catch( Exception ) {
							// ignore;
						}
						// The newer schema names the primary key after layerId and the FID key
						// after result. With layerId 57 and result 12, the names end in 57_PK and
						// 12_FID_KEY_COLUMN. The older schema builds the FID key name from layerId
						// with template 216's column.
						try {
							if(isNewVersion)
							{
								oGisDb.sqlExec (
									LorlaRel.RTL.__Global.Format(
										getCmd( 244 ),
										new object[] {
												/*0*/"" + LorlaRel.RTL.__Global.IntToStr( layerId ) + "_PK",
												/*1*/TableFeatures, /*2*/getCmd( 212 )
										}
									)
								);
								oGisDb.sqlExec(
									LorlaRel.RTL.__Global.Format(
										getCmd( 245 ),
										new object[] {
												/*0*/"" + LorlaRel.RTL.__Global.IntToStr( result ) + "_FID_KEY_COLUMN",
												/*1*/TableFeatures, /*2*/getCmd( 210 )
										}
									)
								);
							}
							else
							{
								oGisDb.sqlExec(
									LorlaRel.RTL.__Global.Format(
										getCmd( 244 ),
										new object[] {
												/*0*/"" + LorlaRel.RTL.__Global.IntToStr( layerId ) + "_FID_KEY_COLUMN",
												/*1*/TableFeatures, /*2*/getCmd( 216 )
										}
									)
								);
							}
						}
						catch( Exception ) {
							// ignore;
						}
					}
				}
				else
				if(storageName == LorlaRel.RTL.__Global.UpperCase("T_Geodetic"))
				{
					// Non-SQL Server T_Geodetic storage alters the feature table with template 8,
					// then registers spatial metadata for the geometry column.
					try {
						oGisDb.sqlExec (
							LorlaRel.RTL.__Global.Format(
								getCmd( 8 ),
								new object[] {
										/*0*/TableFeatures
								}
							)
						);
					}
					catch( Exception ) {
						// ignore;
					}
					try {
						// Two-dimensional layers use a 0.005 grid and no Z range. Other dimensions
						// use a 0.002 grid and add a Z range from template 122, covering -100000
						// to 100000 at that grid size.
						if ( FDimension == 2 )
						{
							gridSize = 0.005;
							zRange   = "";
						}
						else
						{
							gridSize = 0.002;
							zRange   = LorlaRel.RTL.__Global.Format(
								getCmd( 122 ),
								new object[] {
										/*0*/__Global.DotFloatToStr( -100000 ),
										/*1*/__Global.DotFloatToStr( 100000 ),
										/*2*/__Global.DotFloatToStr( gridSize )
								}
							);
						}
						try {
							// The extent bounds from _extent and the id from getSRID go into
							// template 120. If that fails, template 121 is tried with the schema
							// as an extra first argument, and an error there is swallowed by the
							// enclosing catch.
							oGisDb.sqlExec (
								LorlaRel.RTL.__Global.Format(
									getCmd( 120 ),
									new object[] {
											/*0*/nameTableFeatures,
											/*1*/nameColumnGeometry,
											/*2*/__Global.DotFloatToStr( _extent.XMin ),
											/*3*/__Global.DotFloatToStr( _extent.XMax ),
											/*4*/__Global.DotFloatToStr( gridSize ),
											/*5*/__Global.DotFloatToStr( _extent.YMin ),
											/*6*/__Global.DotFloatToStr( _extent.YMax ),
											/*7*/__Global.DotFloatToStr( gridSize ),
											/*8*/zRange,
											/*9*/getSRID()
									}
								)
							);
						}
						catch( Exception ) {
							oGisDb.sqlExec (
								LorlaRel.RTL.__Global.Format(
									getCmd( 121 ),
									new object[] {
											/*0*/strSchema,
											/*1*/nameTableFeatures,
											/*2*/nameColumnGeometry,
											/*3*/__Global.DotFloatToStr( _extent.XMin ),
											/*4*/__Global.DotFloatToStr( _extent.XMax ),
											/*5*/__Global.DotFloatToStr( gridSize ),
											/*6*/__Global.DotFloatToStr( _extent.YMin ),
											/*7*/__Global.DotFloatToStr( _extent.YMax ),
											/*8*/__Global.DotFloatToStr( gridSize ),
											/*9*/zRange,
											/*10*/getSRID()
									}
								)
							);
						}
					}
					catch( Exception ) {
						// ignore;
					}
					// Template 246 names its object after layerId on the geometry column, and
					// template 248 then adds the FID key named after result.
					try {
						oGisDb.sqlExec (
							LorlaRel.RTL.__Global.Format(
								getCmd( 246 ),
								new object[] {
										/*0*/"" + LorlaRel.RTL.__Global.IntToStr( layerId ) + "",
										/*1*/TableFeatures, /*2*/nameColumnGeometry
								}
							)
						);
					}
					catch( Exception ) {
						// ignore;
					}
					try {
						oGisDb.sqlExec (
							LorlaRel.RTL.__Global.Format(
								getCmd( 248 ),
								new object[] {
										/*0*/"" + LorlaRel.RTL.__Global.IntToStr( result ) + "_FID_KEY_COLUMN",
										/*1*/TableFeatures, /*2*/getCmd( 210 )
								}
							)
						);
					}
					catch( Exception ) {
						// ignore;
					}
				}
				else if(storageName == LorlaRel.RTL.__Global.UpperCase("T_Geodetic3d"))
				{
					// T_Geodetic3d storage only alters the feature table with template 7 and adds
					// the FID key, whose name is prefixed with the schema.
					try {
						oGisDb.sqlExec (
							LorlaRel.RTL.__Global.Format(
								getCmd( 7 ),
								new object[] {
										/*0*/TableFeatures
								}
							)
						);
					}
					catch( Exception ) {
						// ignore;
					}
					try {
						oGisDb.sqlExec(
							LorlaRel.RTL.__Global.Format(
								getCmd( 248 ),
								new object[] {
										/*0*/strSchema + "_" + LorlaRel.RTL.__Global.IntToStr( result ) + "_FID_KEY_COLUMN",
										/*1*/TableFeatures, /*2*/getCmd( 210 )
								}
							)
						);
					}
					catch( Exception ) {
						// ignore;
					}
				}
				else
				{
					// Every remaining non-SQL Server storage kind builds the geometry table
					// (template 4) and the index table (template 16) with their constraints. It
					// then creates the feature objects, the bounding-box object and the FID key.
					try {
						oGisDb.sqlExec (
							LorlaRel.RTL.__Global.Format(
								getCmd( 4 ),
								new object[] {
										/*0*/TableGeometry,
										/*1*/nameTableGeometry,
										/*2*/nameTableGeometry,
										/*3*/TableGeometry
								}
							)
						);
					}
					catch( Exception ) {
						// ignore;
					}
					try {
						oGisDb.sqlExec (
							LorlaRel.RTL.__Global.Format(
								getCmd( 248 ),
								new object[] {
										/*0*/nameTableGeometry + "",
										/*1*/TableGeometry, /*2*/getCmd( 218 )
								}
							)
						);
					}
					catch( Exception ) {
						// ignore;
					}
					try {
						oGisDb.sqlExec (
							LorlaRel.RTL.__Global.Format(
								getCmd( 16 ),
								new object[] {
										/*0*/TableIndex,
										/*1*/nameTableIndex
								}
							)
						);
					}
					catch( Exception ) {
						// ignore;
					}
					try {
						oGisDb.sqlExec (
							LorlaRel.RTL.__Global.Format(
								getCmd( 248 ),
								new object[] {
										/*0*/TableIndex + "",
										/*1*/TableIndex, /*2*/""
								}
							)
						);
					}
					catch( Exception ) {
						// ignore;
					}
					try {
						oGisDb.sqlExec (
							LorlaRel.RTL.__Global.Format(
								getCmd( 247 ),
								new object[] {
										/*0*/TableIndex + "",
										/*1*/TableIndex, /*2*/getCmd( 217 )
								}
							)
						);
					}
					catch( Exception ) {
						// ignore;
					}
					// Templates 9 and 13 share one try, so a failure of template 9 skips template
					// 13.
					try {
						oGisDb.sqlExec (
							LorlaRel.RTL.__Global.Format(
								getCmd( 9 ),
								new object[] { /*0*/TableFeatures, /*1*/layerId, /*2*/TableGeometry }
							)
						);
						oGisDb.sqlExec (
							LorlaRel.RTL.__Global.Format(
								getCmd( 13 ),
								new object[] {
									/*0*/getSchemaName( 1 ), /*1*/layerId ,
									/*2*/nameColumnFeaIdx , /*3*/TableFeatures,
									/*4*/TableGeometry, /*5*/TableGeometry,
									/*6*/nameColumnFeaIdx, /*7*/TableIndex,
									/*8*/TableIndex, /*9*/nameColumnFeaIdx,
									/*10*/nameColumnFeaIdx , /*11*/nameColumnFeaIdx,
									/*12*/TableGeometry, /*13*/TableGeometry,
									/*14*/nameColumnFeaIdx, /*15*/TableIndex,
									/*16*/TableIndex, /*17*/nameColumnFeaIdx,
									/*18*/nameColumnFeaIdx , /*19*/nameColumnFeaIdx,
									/*20*/nameColumnFeaIdx , /*21*/nameColumnFeaIdx
								}
							)
						);
					}
					catch( Exception ) {
						// ignore;
					}
					try {
						oGisDb.sqlExec (
							LorlaRel.RTL.__Global.Format(
								getCmd( 248 ),
								new object[] {
										/*0*/"" + LorlaRel.RTL.__Global.IntToStr( layerId ) + "_BBOX_MIN_X",
										/*1*/TableFeatures, /*2*/getCmd( 212 )
								}
							)
						);
					}
					catch( Exception ) {
						// ignore;
					}
					try {
						oGisDb.sqlExec (
							LorlaRel.RTL.__Global.Format(
								getCmd( 248 ),
								new object[] {
										/*0*/"" + LorlaRel.RTL.__Global.IntToStr( result ) + "_FID_KEY_COLUMN",
										/*1*/TableFeatures, /*2*/getCmd( 210 )
								}
							)
						);
					}
					catch( Exception ) {
						// ignore;
					}
				}
			}
			finally {
				// The commit runs even after failed steps, because every DDL call above is wrapped
				// in its own catch.
				oGisDb.sqlTransactRestructCommit();
			}
		}
		#endregion // import

	}
}
