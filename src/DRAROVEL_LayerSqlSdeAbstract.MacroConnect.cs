/*
 * Opens an SQL-backed vector layer and closes it again. macroConnect reads storage, dataset,
 * coordinate-system and dialect parameters and rejects dialect and storage pairs it does not
 * accept. It then connects, fills the dialect list, builds the command list and queries the
 * database for table names, column names, spatial reference ids and the layer id. The command list
 * is built again once those names are known. Every query uses result slot 0, so each open is
 * closed before the next one. macroDisconnect only closes the database connection.
 */
using static LorlaRel.RTL.__Global;

namespace LorlaRel.NDK
{
    using System;
    using System.Windows.Forms;
    using LorlaRel.RTL;
    using static LorlaRel.NDK.__Global;


    #pragma warning disable 1591

    #region DRAROVEL_LayerSqlSdeAbstract

    public abstract partial class DRAROVEL_LayerSqlSdeAbstract : DRAROVEL_LayerVectorSqlAbstract
    {
        #region protected methods

        /// <summary>
        /// Steps run in a fixed order: parameters are read, dialect and storage are validated, the
        /// process working directory may be switched, then the connection is made and metadata is
        /// queried. Any failure in the metadata queries comes out as a layer SQL error, and the
        /// working directory is restored in every case.
        /// </summary>
        protected override void 
            macroConnect(
            )  
        {
            // Runs before any parameter is read, so the values read below are the ones in place
            // after this call.
            initializeConnect( false );

            // Parameter values are upper-cased so that every later comparison against
            // UpperCase("...") literals ignores the case the user typed; for example a storage
            // value of "Arcsde_Binary" matches UpperCase("arcsde_binary").
            storageName       = UpperCase( GetSQLParameter( Literals.SQLPARAMETER_STORAGE                  ) ) ;
            nameDataset       = UpperCase( GetSQLParameter( Literals.SQLPARAMETER_DATASET                  ) ) ;
            // Falls back to -1 when the parameter is missing or not an integer. Any value <= 0 is
            // later replaced by authSrId for default and binary storage.
            csId              = StrToIntDef( GetSQLParameter( Literals.SQLPARAMETER_CS_ID                   ) , -1 ) ;
            geometryFieldCast = UpperCase( GetSQLParameter( Literals.SQLPARAMETER_GEOMETRY_FIELD_CAST      ) ) ;

            // The dialect is assigned on oGisDb before the IsMsSql and IsOracle checks below read
            // it.
            oGisDb.CurrentSQLDialect = UpperCase( GetSQLParameter( Literals.SQLPARAMETER_SQLDIALECT             ) ) ;

            // Only the two dialects tested here get past this point. Any other dialect throws
            // before a connection is attempted, and the message carries the dialect parameter
            // text.
            if ( !oGisDb.IsMsSql && !oGisDb.IsOracle )
                throw new EGIS_Exception( GisResource.GIS_RS_ERR_UNSUPPORTEDDIALECT,
                                          GetSQLDialect( Literals.SQLPARAMETER_SQLDIALECT ), 0
                                        );
            // SQL Server accepts four storage values. Anything else throws, with the dialect and
            // storage name joined by ", " in the message.
            if (     oGisDb.IsMsSql &&
                     !(
                       ( storageName == UpperCase( "arcsde_default" ) ) ||
                       ( storageName == UpperCase( "arcsde_binary" )  ) ||
                       ( storageName == UpperCase( "arcsde_sde11" )   ) ||
                       ( storageName == UpperCase( "arcsde_hexbinary" ) )
                      )
               )
                throw new EGIS_Exception( GisResource.GIS_RS_ERR_UNSUPPORTEDDIALECT,
                                          oGisDb.CurrentSQLDialect + ", " + storageName, 0
                                        );

            // Oracle accepts its own five storage values. These include the lean and lite
            // variants, but not the plain sde11 value that SQL Server allows.
            if (     oGisDb.IsOracle &&
                     !(
                       ( storageName == UpperCase( "arcsde_default"    ) ) ||
                       ( storageName == UpperCase( "arcsde_binary"     ) ) ||
                       ( storageName == UpperCase( "arcsde_sde11_lean" ) ) ||
                       ( storageName == UpperCase( "arcsde_sde_lite"   ) ) ||
                       ( storageName == UpperCase( "arcsde_hexbinary"  ) )
                      )
               )
                throw new EGIS_Exception( GisResource.GIS_RS_ERR_UNSUPPORTEDDIALECT,
                                          oGisDb.CurrentSQLDialect + ", " + storageName, 0
                                        );

            // Only storage values that passed the Oracle check above can reach this test. When the
            // OCI provider is off, the first branch matches default and binary storage. When it is
            // on, the second branch excludes the other three accepted values and also leaves only
            // default and binary. So either way, Oracle with default or binary storage enters this
            // block.
            if (
                (
                  oGisDb.IsOracle &&
                  !enabledOciProvider() &&
                  (
                    ( storageName == UpperCase( "arcsde_default" )      ) ||
                    ( storageName == UpperCase( "arcsde_binary"  )      )
                  )
                ) ||
                (
                  oGisDb.IsOracle &&
                  enabledOciProvider() &&
                  (
                    ( storageName != UpperCase( "arcsde_sde11"   )      ) &&
                    ( storageName != UpperCase( "arcsde_sde_lite"  )    )
                  ) &&
                  ( storageName != UpperCase( "arcsde_hexbinary"  ) ) &&
                  ( storageName != UpperCase( "arcsde_sde11_lean" ) )
                )
               )
            {
                // Converts the subtype set, removes Subservice by set difference and converts the
                // result back, so any other subtypes are kept.
                FSubType = ConvertSubTypeSet( ConvertSubTypeSet( FSubType ) - new Set<DRAROVEL_LayerSubType>( new DRAROVEL_LayerSubType[]
                                                                                      {
                                                                                       DRAROVEL_LayerSubType.Subservice
                                                                                      }
                                                                                    ) ) ;
                // Writes the no-cast value into the SQL parameter list itself, so later reads of
                // the cast-geometry parameter see it.
                setSQLParameter( Literals.SQLPARAMETER_CASTGEOMETRY,
                                 ComparisonValues.CASTGEOMETRY_NO
                               );
            }
            // On Oracle the flag starts as true. On other dialects it is false only when the
            // auto-geometry parameter equals ST_GEOMETRY, in any case; for example "st_geometry"
            // gives false.
            isNewVersion      = !oGisDb.IsOracle ? ( UpperCase( "ST_GEOMETRY" )        != UpperCase( GetSQLParameter( Literals.SQLPARAMETER_GEO_AUTO        ) ) ) : ( true );

            String PATH, OLDPATH;

            // A relative Path is made absolute and only its directory part is kept. An empty Path
            // leaves PATH empty, so no directory change happens.
            if (!IsStringEmpty(Path))
                PATH = GetFilePath(GetPathAbsolute("", Path));
            else
                PATH = "";
            // OLDPATH stays empty unless the directory is actually switched. The finally block
            // uses that to decide whether to restore anything.
            OLDPATH = "";
            // The current directory is saved before it is changed, and changed only when the
            // target exists. A missing directory is skipped silently rather than raising an error.
            if (!IsStringEmpty(PATH) && DirectoryExists(PATH))
            {
                GetDir(0, ref OLDPATH);
                ChDir(PATH);
            }
            // Everything from the connect call onward sits inside this try, so the finally block
            // restores the working directory even when connecting or querying throws.
            try
            {
                oGisDb.sqlConnect(FSQLParameters);

                // For SQL Server, a query formatted with the product-version literal is opened
                // first. An empty result adds a SQL Server dialect entry for that version, and the
                // storage allow-list is applied again before the entry is added.
                if ( oGisDb.IsMsSql )
                {
                    oGisDb.sqlQueryOpen(
                                        Format( getCmd( 35 ), new Object[] {Literals.DBMS_SQLSERVER_PROD_VER}
                                              ), 0
                                       );

                    if ( oGisDb.sqlQueryEof( 0 ) )
                    {
                        if (     oGisDb.IsMsSql &&
                             !(
                               ( storageName == UpperCase( "arcsde_default" ) ) ||
                               ( storageName == UpperCase( "arcsde_binary" )  ) ||
                               ( storageName == UpperCase( "arcsde_sde11" )   ) ||
                               ( storageName == UpperCase( "arcsde_hexbinary" ) )
                              )
                           )
                            throw new EGIS_Exception( GisResource.GIS_RS_ERR_UNSUPPORTEDDIALECT,
                                                      oGisDb.CurrentSQLDialect + ", " + storageName, 0
                                                      );

                        updateDialectList( Literals.DIALECT_SQLSERVER, Literals.DBMS_SQLSERVER_PROD_VER );
                    }
                    // The probe result is closed whether or not it returned rows, which frees slot
                    // 0 for later queries.
                    oGisDb.sqlQueryClose( 0 );
                }
                else
                if (oGisDb.IsOracle)
                    updateDialectList( "ORACLE", "" );
                else
                if (!oGisDb.IsMsSql)
                {
                    updateDialectList( "BDE", "" );
                    updateDialectList( "ADO", "" );
                }


                // Branch order decides which Oracle geometry expression is registered. Oracle with
                // default or binary storage and a GDBTOWKB cast takes the first branch whatever
                // the OCI state. The hexbinary branch has no dialect test of its own. Default
                // storage without OCI gets the third expression, and every other case registers an
                // empty expression.
                if ( oGisDb.IsOracle &&
                     ( ( storageName == UpperCase( "arcsde_default" ) ) || ( storageName == UpperCase( "arcsde_binary" ) ) ) &&
                     ( geometryFieldCast == UpperCase( "GDBTOWKB" ) ) )
                    updateDialectList( "ORACLE", "SDO_UTIL.CONVERT_DIMS(SDO_GEOMETRY(GDBTowkb(G.SHAPE), S.DIMINFO).SDO_ORDINATES, S.NUMDIMS)" );
                else
                if ( storageName == UpperCase( "arcsde_hexbinary" ) )
                    updateDialectList( "ORACLE", "SDO_UTIL.CONVERT_DIMS(SDO_GEOMETRY(HEXTORAW(G.SDE_STATEMENTID||':'||G.SE_ROW_ID), S.DIMINFO).SDO_ORDINATES, S.NUMDIMS)" );
                else if ( storageName == UpperCase( "arcsde_default" )   && !enabledOciProvider() )
                    updateDialectList( "ORACLE", "SDE.WKBTOSDE(SDO_UTIL.CONVERT_DIMS(SDO_GEOMETRY(G.GEOMETRY,S.DIMINFO).SDO_ORDINATES,S.NUMDIMS))" );
                else if ( storageName == UpperCase( "arcsde_binary" )    && enabledOciProvider() )
                    updateDialectList( "ORACLE", "" );
                else
                    updateDialectList( "ORACLE", "" );

                // For Oracle lean or lite storage, the MSACCESS dialect entry is set to LAYER_ID.
                if ( oGisDb.IsOracle &&
                     ( storageName == UpperCase( "arcsde_sde11_lean" ) ||
                       storageName == UpperCase( "arcsde_sde_lite"   )
                     )
                   )
                    updateDialectList( "MSACCESS", "LAYER_ID" );


                // The command list is built here only when it is still empty. It is rebuilt
                // unconditionally near the end, once table and column names have been found.
                if ( FSQLCommands.Count == 0 )
                    prepareCommandList();

                // For sde11 storage, the cast expression is empty when the geometry-field-cast
                // parameter equals the no-cast value. Otherwise it is taken from command 243.
                if ( storageName == UpperCase( "ARCSDE_SDE11" ))
                {
                    if ( geometryFieldCast == UpperCase( ComparisonValues.CASTGEOMETRY_NO ) )
                        castGeometry = "";
                    else
                        castGeometry = getCmd( 243 );
                }

                // The metadata queries below format strCatalog, strSchema and strName into their
                // commands.
                parseConfigLayerName();

                // Any exception from the metadata queries is caught at the end of this try and
                // rethrown as a layer SQL error, with the layer's table or path prepended.
                try
                {

                    // Probe query: if it opens, isNewVersion becomes true; if it throws, the
                    // exception is swallowed and isNewVersion becomes false. The slot is closed on
                    // both paths.
                    try
                    {
                        // test if this is a new version of drivers
                        oGisDb.sqlQueryOpen( getCmd( 27 ), 0 );
                        isNewVersion      = true;
                        oGisDb.sqlQueryClose( 0 );
                    }
                    catch(Exception e)
                    {
                        isNewVersion      = false;
                        oGisDb.sqlQueryClose( 0 );
                    }


                    // With an empty catalog, the values go straight into command 25. Otherwise the
                    // catalog is first wrapped by command 197, and the wrapped text takes its
                    // place.
                    if ( IsStringEmpty( strCatalog ) )
                        oGisDb.sqlQueryOpen(
                                             Format( getCmd( 25 ),
                                                     new Object[] {strCatalog, strSchema, strName}
                                                   ), 0
                                         );
                    else
                        oGisDb.sqlQueryOpen(
                                             Format( getCmd( 25 ),
                                                     new Object[] {
                                                        Format(
                                                                getCmd( 197 ),
                                                                new Object[] {
                                                                               strCatalog
                                                                             }
                                                             ),
                                                        strSchema, strName
                                                     }
                                                   ), 0
                                         );
                    // The sde11 storage uses its own set of metadata queries and fallbacks. All
                    // other storage values take the else branch.
                    if ( storageName == UpperCase( "ARCSDE_SDE11" ))
                    {
                        if ( !oGisDb.sqlQueryEof( 0 ) )
                        {
                            // These values are read only when the layer query returned a row. The
                            // read of authSrId has its own try and falls back to 0 on failure.
                            srId = VarToInt32( oGisDb.sqlQueryGetField( getCmd( 205 ), 0 ) );

                            try
                            {
                                authSrId = VarToInt32( oGisDb.sqlQueryGetField( getCmd( 205 ), 0 ) );
                            }
                            catch (Exception e)
                            {
                                authSrId = 0;
                            }

                            nameColumnGeoUid = getCmd( 218 );
                            nameTableGeometry = VarToString(
                                                            oGisDb.sqlQueryGetField(getCmd( 199 ), 0)
                                                           );
                            nameTableFeatures = VarToString(
                                                            oGisDb.sqlQueryGetField(getCmd( 199 ), 0)
                                                           );
                        }
                        else
                        {
                            // When no row came back, every name falls back to a fixed command
                            // value, and strName is used as both the geometry table and the
                            // features table.
                            nameColumnGeoUid = getCmd( 210 );
                            nameColumnFeaUid = getCmd( 210 );
                            nameColumnFeaIdx = getCmd( 212 );
                            nameColumnGeometry = getCmd( 212 );
                            nameTableGeometry = strName;
                            nameTableFeatures = strName;
                        }

                        // Slot 0 must be closed here, because the column query below reuses it.
                        oGisDb.sqlQueryClose( 0 );

                        // get column information

                        oGisDb.sqlQueryOpen(
                                             Format( getCmd( 29 ),
                                                     new Object[] {
                                                                    strSchema,
                                                                    strName,
                                                                    getCmd( 202 ),
                                                                    3
                                                                  }
                                                   ), 0
                                           );
                        // The feature uid column comes from the column query formatted with 3 as
                        // its last argument. An empty value and a failed read both fall back to
                        // command 210, and the slot is closed on both paths.
                        try
                        {
                            nameColumnFeaUid = VarToString( oGisDb.sqlQueryGetField( getCmd( 200 ), 0 ) );
                            if ( IsStringEmpty( nameColumnFeaUid ) )
                                nameColumnFeaUid = getCmd( 210 );

                            oGisDb.sqlQueryClose( 0 );
                        }
                        catch(Exception e1)
                        {
                            nameColumnFeaUid = getCmd( 210 );
                            oGisDb.sqlQueryClose( 0 );
                        }

                        // Same column query, but with 32772 as its last argument. Here only an
                        // exception falls back to command 212; an empty value read without error
                        // is kept as it is.
                        oGisDb.sqlQueryOpen(
                                             Format( getCmd( 29 ),
                                                     new Object[] {
                                                                    strSchema,
                                                                    strName,
                                                                    getCmd( 202 ),
                                                                    32772
                                                                  }
                                                   ), 0
                                           );
                        try
                        {
                            nameColumnGeometry = VarToString( oGisDb.sqlQueryGetField( getCmd( 200 ), 0 ) );
                            oGisDb.sqlQueryClose( 0 );
                        }
                        catch(Exception e1)
                        {
                            nameColumnGeometry = getCmd( 212 );
                            oGisDb.sqlQueryClose( 0 );
                        }

                        // Layer record query. With a non-empty catalog, the catalog is wrapped by
                        // command 195 here, not 197 as for the first query.
                        if ( IsStringEmpty( strCatalog ) )
                            oGisDb.sqlQueryOpen(
                                                 Format( getCmd( 26 ),
                                                         new Object[] {strCatalog, strSchema, strName}
                                                       ), 0
                                               );
                        else
                            oGisDb.sqlQueryOpen(
                                                 Format( getCmd( 26 ),
                                                         new Object[] {
                                                            Format(
                                                                    getCmd( 195 ),
                                                                    new Object[] {
                                                                                   strCatalog
                                                                                 }
                                                                 ),
                                                            strSchema,
                                                            strName
                                                         }
                                                       ),
                                                 0
                                               );
                        // layerId changes only when a row is found. Otherwise it keeps whatever
                        // value it held before.
                        if ( !oGisDb.sqlQueryEof( 0 ) )
                            layerId = VarToInt32(oGisDb.sqlQueryGetField( getCmd( 171 ), 0 ));

                        // Both index names are cleared for sde11 storage, so no index table name
                        // is carried over from an earlier connect.
                        nameTableIndex = "";
                        nameColumnFeaIdx = "";

                        // The geometry column name found above becomes the MSACCESS dialect entry.
                        updateDialectList( Literals.DIALECT_MSACCESS, nameColumnGeometry );
                    }
                    else
                    {
                        // srId is read from the column named by command 209, while authSrId comes
                        // from command 205 inside its own try, falling back to 0 on failure.
                        if ( !oGisDb.sqlQueryEof( 0 ) )
                        {
                            srId = VarToInt32( oGisDb.sqlQueryGetField( getCmd( 209 ), 0 ) );

                            try
                            {
                                authSrId = VarToInt32( oGisDb.sqlQueryGetField( getCmd( 205 ), 0 ) );
                            }
                            catch (Exception e)
                            {
                                authSrId = 0;
                            }

                            // Default and binary storage borrow authSrId when no usable csId was
                            // given. For example, csId -1 with authSrId 100 gives csId 100. A
                            // positive csId from the parameters is kept.
                            if (   ( ( storageName == UpperCase( "ARCSDE_DEFAULT" ) ) ||
                                     ( storageName == UpperCase( "ARCSDE_BINARY" ) ) ) &&
                                   ( csId <= 0 )
                               )
                                csId = authSrId;

                            nameColumnGeoUid = getCmd( 218 );
                            nameColumnFeaIdx = VarToString( oGisDb.sqlQueryGetField( getCmd( 193 ), 0 ) );

                            // When a row exists, default, binary and lean storage use command 212
                            // for the geometry column, and all other storage values use 219.
                            if ( ( storageName == UpperCase( "ARCSDE_DEFAULT" ) ) ||
                                 ( storageName == UpperCase( "ARCSDE_BINARY" ) ) ||
                                 ( storageName == UpperCase( "ARCSDE_SDE11_LEAN" ) )
                               )
                                nameColumnGeometry = getCmd( 212 );
                            else
                                nameColumnGeometry = getCmd( 219 );

                            // The geometry table and features table names come from different
                            // columns of the same row.
                            nameTableGeometry = VarToString(
                                                        oGisDb.sqlQueryGetField(getCmd( 198 ), 0)
                                                       );
                            nameTableFeatures = VarToString(
                                                            oGisDb.sqlQueryGetField(getCmd( 199 ), 0)
                                                           );
                        }
                        else
                        {
                            // With no row, nameTableGeometry is not assigned and keeps its earlier
                            // value. Only the features table falls back to strName.
                            nameColumnGeoUid = getCmd( 218 );

                            // The feature index column fallback depends on the driver probe result
                            // above.
                            if ( isNewVersion )
                                nameColumnFeaIdx = getCmd( 212 );
                            else
                                nameColumnFeaIdx = getCmd( 216 );

                            // With no row, only default storage gets command 212. Binary and lean
                            // fall to 219 here, unlike in the row case above.
                            if ( storageName == UpperCase( "ARCSDE_DEFAULT" ) )
                                nameColumnGeometry = getCmd( 212 );
                            else
                                nameColumnGeometry = getCmd( 219 );

                            nameTableFeatures = strName;
                        }

                        oGisDb.sqlQueryClose( 0 );


                        // Only new-version drivers look up the feature uid column with a separate
                        // query. Old versions read it from the layer record further down.
                        if ( isNewVersion )
                        {
                            try
                            {
                                // get column information
                                oGisDb.sqlQueryOpen(
                                                     Format( getCmd( 29 ),
                                                             new Object[]
                                                             {
                                                                strSchema,
                                                                strName,
                                                                getCmd( 202 ),
                                                                3
                                                             }
                                                           ), 0
                                                   );

                                // An empty result and an exception both fall back to command 210,
                                // and slot 0 is closed on either path.
                                if ( !oGisDb.sqlQueryEof( 0 ) )
                                    nameColumnFeaUid = VarToString( oGisDb.sqlQueryGetField( getCmd( 200 ), 0 ) );
                                else
                                    nameColumnFeaUid = getCmd( 210 );

                                oGisDb.sqlQueryClose( 0 );
                            }
                            catch(Exception e1)
                            {
                                nameColumnFeaUid = getCmd( 210 );

                                oGisDb.sqlQueryClose( 0 );
                            }
                        }


                        // The layer record query is formatted the same way as in the sde11 branch,
                        // with the catalog wrapped by command 195 when it is present.
                        if ( IsStringEmpty( strCatalog ) )
                            oGisDb.sqlQueryOpen(
                                                 Format( getCmd( 26 ),
                                                         new Object[] {strCatalog, strSchema, strName}
                                                       ), 0
                                               );
                        else
                            oGisDb.sqlQueryOpen(
                                                 Format( getCmd( 26 ),
                                                         new Object[] {
                                                            Format(
                                                                    getCmd( 195 ),
                                                                    new Object[] {
                                                                                   strCatalog
                                                                                 }
                                                                 ),
                                                            strSchema,
                                                            strName
                                                         }
                                                       ),
                                                 0
                                               );
                        // The index table name is "S" followed by the layer id; for example, a
                        // layerId of 12 gives "S12".
                        if ( !oGisDb.sqlQueryEof( 0 ) )
                        {
                            layerId = VarToInt32(
                                                   oGisDb.sqlQueryGetField(getCmd( 171 ), 0)
                                                );

                            nameTableIndex = Format( "S{0}", new Object[] { layerId } );
                            // For old-version drivers, the feature uid column name comes from this
                            // layer record row instead.
                            if ( !isNewVersion )
                                nameColumnFeaUid = VarToString( oGisDb.sqlQueryGetField( getCmd( 176 ), 0 ) );
                        }
                        // The slot is closed whether or not a row was found.
                        oGisDb.sqlQueryClose( 0 );
                    }

                    // The feature uid column, however it was found, is registered in the dialect
                    // list under the production value key.
                    updateDialectList( Literals.CONFIGDB_PRODMWVALUE, nameColumnFeaUid );

                    // Rebuilding here means the command list is built after every dialect entry
                    // and name above has been set.
                    prepareCommandList();
                }
                catch(Exception e)
                {
                    // The error text has the form "<name> : <original message>". The name is Table
                    // when Path is empty, and GetSafeSQLPath(Path) otherwise.
                    if ( IsStringEmpty( Path ) )
                        throw new EGIS_Exception( GisResource.GIS_RS_ERR_LAYERSQLERROR,
                                                  Format( "{0} : {1}", new Object[] { Table, e.Message } ), 0
                                                );
                    else
                        throw new EGIS_Exception( GisResource.GIS_RS_ERR_LAYERSQLERROR,
                                                  Format( "{0} : {1}", new Object[] { GetSafeSQLPath(Path), e.Message } ), 0
                                                );

                }
            }
            finally
            {
                // The saved directory is restored only when one was recorded, that is, only when
                // the directory was actually switched above.
                if ( !IsStringEmpty ( OLDPATH ) )
                    ChDir( OLDPATH );
            }
        }

        /// <summary>
        /// Only closes the database connection. Fields filled in by macroConnect, such as table
        /// names and ids, are left as they are.
        /// </summary>
        protected override void
            macroDisconnect(
                            // no parameters
            )
        {
            oGisDb.sqlDisconnect();
        }
        #endregion

    } // end of class DRAROVEL_LayerSqlSdeAbstract


    #endregion

    #pragma warning restore 1591
}
