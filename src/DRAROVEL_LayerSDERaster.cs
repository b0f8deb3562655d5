/*
 * Exposes a set of rasters held in an SQL database as one layer, with one sublayer per raster.
 * setUp calls macroConnect first, which rejects any dialect but MS SQL and Oracle, loads dialect
 * settings, builds the command list, splits Table into name, schema and catalog, and reads the
 * raster column's metadata. prepareRasters then reads raster ids from the table named by
 * RasterTable, and each id becomes a T_subLayerSDERaster that shares this layer's path, database
 * object, SQL parameters and Params. Draw, GetGrid, GetBitmapInternal and Locate forward each
 * request to the sublayers whose projected extent meets the viewer's visible extent.
 * GetAvailableLayers opens its own connection and closes it when done, and MetaClass lets the
 * layer be created from its type.
 */
using System;
using System.Data.SqlTypes;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// <para>
    /// SDE layer for raster files.
    /// </para>
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_LayerSDERaster : DRAROVEL_LayerPixelSqlAbstract
    {
        // Numbers of the named SQL commands: the slots that no numbered command of the layer
        // takes (0, 1, 5, 11) and one past them (16), so the list holds commands 0..16. The
        // names of the dialect settings and of the parameter that overrides them stand as their
        // own values: the maker's texts are not in the sources.
        private const int SQL_CMD_IS_SHAPE_TABLE                = 0 ;
        private const int SQL_CMD_FAST_IS_SHAPE_TABLE           = 1 ;
        private const int SQL_CMD_TABLE_LIST                    = 5 ;
        private const int SQL_CMD_GET_BITMAP                    = 11 ;
        private const int SQL_CMD_GET_FULL_ATTRIBUTES_AND_SHAPE = 16 ;
        private const String CNF_PARAMS            = "CNF_PARAMS" ;
        private const String DIA_IS_SHAPE_TABLE    = "DIA_IS_SHAPE_TABLE" ;
        private const String DIA_DIRECT_SQL_INSERT = "DIA_DIRECT_SQL_INSERT" ;
        private const String DIA_DIRECT_SQL_UPDATE = "DIA_DIRECT_SQL_UPDATE" ;

        #region protected

        /// <summary>
        /// Set by prepareParameters from the parts of Table; a part that Table does not supply is
        /// left as an empty string.
        /// </summary>
        protected internal String  strCatalog ;
        protected internal String  strSchema ;
        protected internal String  strName ;
        /// <summary>
        /// Raster ids kept as text, appended by prepareRasters; setUp builds one sublayer per
        /// entry. Created in the constructor and released in doDestroy.
        /// </summary>
        protected internal DRAROVEL_Strings  RasterIdList ;
        /// <summary>
        /// These five fields come from the first row of the metadata query in macroConnect; if that
        /// query returns no row they keep their earlier values.
        /// </summary>
        protected String       rasterColumn ;
        protected String       rasterTableName ;
        protected int          rasterColumnId ;
        /// <summary>
        /// Set to -1 when the SRID field of the metadata row is null.
        /// </summary>
        protected int          rasterSrid ;
        protected int          rasterColumnMask ;

        /// <summary>
        /// Releases the id list through FreeObject by reference and stores back whatever that call
        /// leaves, then lets the base class release its own state.
        /// </summary>
        protected override void doDestroy()
        {
            Object myRef_RasterIdList = RasterIdList;
            __Global.FreeObject( ref myRef_RasterIdList );
            RasterIdList = (DRAROVEL_Strings)( myRef_RasterIdList );

            base.doDestroy();
        }

        /// <summary>
        /// Order matters: macroConnect must run first, since prepareRasters needs the open
        /// connection and RasterTable needs strSchema and rasterColumnId. Any failure, including
        /// one from a sublayer, is rethrown as an EGIS_Exception carrying the layer SQL error.
        /// </summary>
        protected internal override void setUp()
        {
            try
            {
                macroConnect();

                // prepare raster subLayersList
                prepareRasters();

                // The list is created only when missing, so sublayers that already exist are kept
                // and the new ones are appended after them.
                if ( SubLayers == null )
                  SubLayers = new DRAROVEL_ObjectList ( false );

                // Starts from an inverted extent, with huge minimums and hugely negative maximums,
                // which the loop then widens with each sublayer's extent through GisMaxExtent.
                FExtent.XMin =  1.7e+308 ;
                FExtent.YMin =  1.7e+308 ;
                FExtent.XMax = -1.7e+308 ;
                FExtent.YMax = -1.7e+308 ;

                // For a layer named "L" and id "7", the sublayer gets Name "L.7", Caption "7" and
                // RasterId 7.
                for( int i=0; i < RasterIdList.Count; i++ )
                {
                    T_subLayerSDERaster lr = new T_subLayerSDERaster() ;
                    try
                    {
                        lr.Path                   = Path ;
                        lr.Name                   = Name + "." + RasterIdList[ i ] ;
                        lr.Caption                = RasterIdList[ i ] ;
                        lr.RasterId               = LorlaRel.RTL.__Global.StrToInt(RasterIdList[ i ]) ;
                        lr.oGisDB                 = oGisDB ;
                        // Each sublayer gets copies of the SQL parameters and Params so that its
                        // own setUp can connect and configure itself.
                        lr.FSQLParameters.Assign( FSQLParameters ) ;
                        lr.Params.Assign( Params ) ;

                        // setUp runs before Add, so a sublayer that fails is never added. The
                        // catch frees it and rethrows, which ends the loop and reaches the outer
                        // handler; sublayers added before it stay in SubLayers.
                        lr.setUp();

                        SubLayers.Add( lr ) ;
                        Extent = __Global.GisMaxExtent(lr.Extent, Extent);
                        // Each sublayer overwrites CS, so the layer ends up with the coordinate
                        // system of the last sublayer.
                        CS =  lr.CS ;
                    }
                    catch(Exception)
                    {
                        Object myRef = lr;
                        __Global.FreeObject( ref myRef )  ;
                        lr = (T_subLayerSDERaster)(myRef) ;

                        throw ;
                    }
                }

                // The base setUp runs only after every sublayer has been built and the extent has
                // been merged.
                base.setUp();

                specialImport = true;

                FFileInfo= "LorlaRel %s SDE CONTAINER";
            }
            catch ( Exception e )
            {
              // With an empty Path the first format argument is empty, so the message reads "
              // [error text]"; otherwise it is the path as returned by GetSafeSQLPath, followed by
              // the error in brackets.
              if ( __Global.IsStringEmpty( Path ) )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSQLERROR ),
                                          LorlaRel.RTL.__Global.Format( "%s [%s]", new object[] {"" ,e.Message} ),
                                          0
                                        );
              else
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSQLERROR ),
                                          LorlaRel.RTL.__Global.Format( "%s [%s]", new object[] {__Global.GetSafeSQLPath( Path ), e.Message} ),
                                          0
                                        );
            }
        }

        /// <summary>
        /// Runs only the base-class setUp, without connecting or building sublayers.
        /// </summary>
        protected internal void setUpInternal2(  )
        {
             base.setUp() ;
        }

        /// <summary>
        /// Computed again on every read from command 12, so it is meaningful only after
        /// macroConnect has set strSchema and rasterColumnId.
        /// </summary>
        public string RasterTable
        {
            get{ return getRasterTable() ; }
        }

        /// <summary>
        /// The dialect check runs before the working directory changes, so a rejected dialect
        /// throws without touching the directory. Once the directory is changed, the finally block
        /// restores it however the method ends.
        /// </summary>
        protected internal void macroConnect(  )
        {
              initializeConnect( false ) ;

              if ( !( oGisDB.IsMsSql || oGisDB.IsOracle ) )
              {
                throw new EGIS_Exception(__Global._rsrc( ref __Global.GIS_RS_ERR_UNSUPPORTEDDIALECT ),FSQLDialectList.get_Values( "MSSQL;" ),0);
              }

              String olddir = __Global.ChangeDir( Path );

              try
              {
                  oGisDB.sqlConnect( FSQLParameters ) ;
                  // The upper-cased CNF_PARAMS parameter decides the path: when empty, the dialect
                  // settings are set per database below; otherwise they are loaded from its text.
                  String cnf_params = LorlaRel.RTL.__Global.UpperCase( FSQLParameters.get_Values( CNF_PARAMS ) ) ;
                  if(__Global.IsStringEmpty(cnf_params))
                  {
                      if ( oGisDB.IsMsSql )
                      {
                          // On MS SQL, runs command 0; when it returns no row, DIA_IS_SHAPE_TABLE
                          // is set to "SELECT 1;" in the dialect list.
                          oGisDB.sqlQueryOpen(getCmd(SQL_CMD_IS_SHAPE_TABLE), 0);
                          if(oGisDB.sqlQueryEof(0))
                          {
                              chkDialect(DIA_IS_SHAPE_TABLE, "SELECT 1;");
                          }
                          oGisDB.sqlQueryClose(0);
                      }
                      else
                      {
                          // On Oracle, DIA_IS_SHAPE_TABLE is passed an empty value through
                          // chkDialect.
                          if ( oGisDB.IsOracle )
                              chkDialect(DIA_IS_SHAPE_TABLE, "");
                          else
                              if ( (!oGisDB.IsMsSql) && !(oGisDB.IsOracle) )
                              {
                                chkDialect(DIA_DIRECT_SQL_INSERT, "");
                                chkDialect(DIA_DIRECT_SQL_UPDATE , "");
                              }
                      }
                  }
                  else
                  {
                      // The name list passed here is the constant's own text, so only tokens with
                      // that name are applied from cnf_params.
                      loadFSQLDialects(CNF_PARAMS, cnf_params);
                  }

                  // in order to be a first command set special parameters
                  if ( FSQLCommands.Count == 0 )
                      prepareCommandList();

                  // Runs after the command list exists and before the metadata query, because that
                  // query is formatted from strCatalog, strSchema and strName.
                  prepareParameters();

                  try
                  {
                      // With no catalog, command 2 is formatted with the empty catalog as is.
                      // Otherwise the catalog is first formatted through command 10 and that
                      // result takes the first slot.
                      if(__Global.IsStringEmpty(strCatalog))
                      {
                        oGisDB.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd(2), new object[]
                                                            {
                                                            strCatalog, strSchema, strName
                                                            }
                                                          ), 0);
                      }
                      else
                      {
                        oGisDB.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd(2), new object[]
                                                            {
                                                            LorlaRel.RTL.__Global.Format( getCmd(10), new object[]
                                                                                        {
                                                                                        strCatalog
                                                                                        }
                                                                             ), strSchema, strName
                                                            }
                                                          ), 0);
                      }

                      // Only the first row is read; any further rows are ignored.
                      if(!oGisDB.sqlQueryEof(0))
                      {
                          rasterColumn     = __Global.VarToString(oGisDB.sqlQueryGetField("RASTER_COLUMN"       ,0));
                          rasterTableName  = __Global.VarToString(oGisDB.sqlQueryGetField("TABLE_NAME"          ,0));
                          rasterColumnId   = __Global.VarToInt32 (oGisDB.sqlQueryGetField("RASTERCOLUMN_TABLE_ID",0));
                          rasterColumnMask = __Global.VarToInt32 (oGisDB.sqlQueryGetField("RASTERCOLUMN_MASK"    ,0));

                          Object Num = oGisDB.sqlQueryGetField("SRID",0);
                          if(!LorlaRel.RTL.__Global.VarIsNull( Num ))
                              rasterSrid = __Global.VarToInt32(Num);
                          else
                            rasterSrid = -1;
                      }
                      oGisDB.sqlQueryClose(0);
                  }
                  catch (Exception e)
                  {
                    if ( __Global.IsStringEmpty( Path ) )
                      throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSQLERROR ),
                                                LorlaRel.RTL.__Global.Format( "%s [%s]", new object[] {Table ,e.Message} ),
                                                0
                                              );
                    else
                      throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSQLERROR ),
                                                LorlaRel.RTL.__Global.Format( "%s [%s]", new object[] {__Global.GetSafeSQLPath( Path ), e.Message} ),
                                                0
                                              );
                  }
            }
            finally
            {
              __Global.RestoreDir( olddir );
            }
        }

        /// <summary>
        /// Appends every RASTERCOLUMN_TABLE_ID value as a string, with the table name in square
        /// brackets. The list is not cleared first, so a second call appends the same ids again.
        /// </summary>
        protected internal void prepareRasters(  )
        {
            oGisDB.sqlQueryOpen( LorlaRel.RTL.__Global.Format( "SELECT RASTERCOLUMN_TABLE_ID FROM [%s]", new object[]
                                                {
                                                RasterTable
                                                }
                                  ), 0);
            while(!oGisDB.sqlQueryEof(0))
            {
                 RasterIdList.Add( __Global.VarToString( oGisDB.sqlQueryGetField( "RASTERCOLUMN_TABLE_ID",0) ) );
                 oGisDB.sqlQueryMoveNext(0);
            }
            oGisDB.sqlQueryClose(0);
        }

        /// <summary>
        /// Fills command slots 0, 1, 3, 5, 8, 11 and 16, then finalizes the list. The SQL texts use
        /// {n} placeholders, and commands 11 and 16 also use :name tokens.
        /// </summary>
        protected override void prepareCommandList()
        {
              initializeCommandList( 16 );

              // Returns 1 if any column passes the filters, else 0. It skips non-base tables,
              // timestamp columns, the SDE schema, the listed name prefixes and table names, and
              // rows whose registry name differs from {0}. A negative {1} turns off the type
              // filter.
              FSQLCommands[SQL_CMD_IS_SHAPE_TABLE] =
                "SELECT "+
                "    CASE "+
                "        WHEN EXISTS "+
                "        ( "+
                "            SELECT 1 "+
                "            FROM[INFORMATION_SCHEMA].[TABLES] AS t "+
                "            INNER JOIN[INFORMATION_SCHEMA].[COLUMNS] AS c ON "+
                "                t.TABLE_CATALOG = c.TABLE_CATALOG AND "+
                "                t.TABLE_SCHEMA = c.TABLE_SCHEMA AND "+
                "                    t.TABLE_NAME = c.TABLE_NAME "+
                "            LEFT JOIN[SDE].[TABLE_REGISTRY] AS tr ON "+
                "            ( "+
                "                t.TABLE_NAME = case when tr.SCHEMA_NAME IS NULL THEN tr.TABLE_NAME ELSE (tr.SCHEMA_NAME + '.' + tr.TABLE_NAME) END OR "+
                "                t.TABLE_NAME = case when tr.OWNER IS NULL THEN tr.TABLE_NAME ELSE (tr.OWNER + '.' + tr.TABLE_NAME) END "+
                "            ) "+
                "            LEFT JOIN[SDE].[LAYERS] AS l ON "+
                "                tr.table_id = ABS(l.table_id) "+
                "            LEFT JOIN[SDE].[SPATIAL_REFERENCES] AS st ON "+
                "            ( "+
                "                ABS(l.srid) = st.srid "+
                "            ) "+
                "            LEFT JOIN[SDE].[GEOMETRY_COLUMNS] AS sc ON "+
                "                sc.SCHEMA_NAME = t.TABLE_SCHEMA AND "+
                "                    sc.TABLE_NAME = t.TABLE_NAME AND "+
                "                    sc.COLUMN_NAME = c.COLUMN_NAME AND "+
                "                    sc.IS_TEMPORARY=0 "+
                "            LEFT JOIN[SDE].[TABLE_REGISTRY] AS tr2 ON "+
                "            ( "+
                "                sc.TABLE_NAME = tr2.TABLE_NAME AND "+
                "                sc.SCHEMA_NAME = tr2.SCHEMA_NAME "+
                "            ) "+
                "            LEFT JOIN[SDE].[LAYERS] AS l2 ON "+
                "                tr2.table_id = l2.table_id "+
                "            LEFT JOIN[SDE].[SPATIAL_REFERENCES] AS st2 ON "+
                "            ( "+
                "                ABS(l2.srid) = st2.srid "+
                "            ) "+
                "            LEFT JOIN[SDE].[RASTER_COLUMNS] AS sr ON "+
                "                sr.SCHEMA_NAME = t.TABLE_SCHEMA AND "+
                "                    sr.TABLE_NAME = t.TABLE_NAME AND "+
                "                    sr.COLUMN_NAME = c.COLUMN_NAME "+
                "            LEFT JOIN[SDE].[RASTER_REFERENCES] AS sr2 ON "+
                "                sr2.RASTER_REFERENCE_ID = sr.RASTER_REFERENCE_ID "+
                "            LEFT JOIN[SDE].[TABLE_REGISTRY] AS tr3 ON "+
                "            ( "+
                "                sr.TABLE_NAME = tr3.TABLE_NAME AND "+
                "                sr.SCHEMA_NAME = tr3.SCHEMA_NAME "+
                "            ) "+
                "            LEFT JOIN[SDE].[LAYERS] AS l3 ON "+
                "                tr3.table_id = l3.table_id "+
                "            LEFT JOIN[SDE].[SPATIAL_REFERENCES] AS st3 ON "+
                "            ( "+
                "                l3.srid = st3.srid "+
                "            ) "+
                "            WHERE "+
                "                t.TABLE_TYPE = 'BASE TABLE' AND "+
                "                    c.DATA_TYPE NOT IN('timestamp') AND "+
                "                    t.TABLE_SCHEMA NOT IN('SDE') AND "+
                "                    SUBSTRING(t.TABLE_NAME, 1, 4) NOT IN('F10,', 'F11,', 'F12,', 'F13,', 'F14,', 'F15,', 'F16,', 'F17,', 'F18,', 'F19,') AND "+
                "                    t.TABLE_NAME NOT IN('dt_metadata', 'dtProperties', 'NOTES', 'REGIONS') AND "+
                "                ISNULL(tr.OWNER, tr.SCHEMA_NAME) + '.' + tr.TABLE_NAME = [{0}] AND "+
                "                ( "+
                "                    [{1}] < 0 OR "+
                "                    (CONVERT(bigint, ascii(SUBSTRING(c.DATA_TYPE, 1, 1)))*256 * 256 * 256 + CONVERT(bigint, ascii(SUBSTRING(c.DATA_TYPE, 2, 1)))*256 * 256 + CONVERT(bigint, ascii(SUBSTRING(c.DATA_TYPE, 3, 1)))*256 + CONVERT(bigint, ascii(SUBSTRING(c.DATA_TYPE, 4, 1)))) IN([{2}]) "+
                "                ) AND "+
                "                ( "+
                "                    (CONVERT(bigint, ascii(SUBSTRING(c.COLUMN_NAME, 1, 1)))*256 * 256 * 256 + CONVERT(bigint, ascii(SUBSTRING(c.COLUMN_NAME, 2, 1)))*256 * 256 + CONVERT(bigint, ascii(SUBSTRING(c.COLUMN_NAME, 3, 1)))*256 + CONVERT(bigint, ascii(SUBSTRING(c.COLUMN_NAME, 4, 1)))) NOT IN ([{3}])"+
                "                ) "+
                "            ORDER BY[dbo].[SdeObjectID](CASE WHEN l.shape IS NOT NULL THEN sde.st_geometry_index_insert(NULL,l.shape.STEnvelope( ), 0) else l.shape END) desc "+
                "        ) "+
                "            THEN 1 "+
                "        ELSE 0 "+
                "    END; ";

              // A lighter check that looks only at the layer and registry tables, matching schema
              // {0} and table {1} as quoted literals.
              FSQLCommands[SQL_CMD_FAST_IS_SHAPE_TABLE] =
                "SELECT "+
                "    CASE "+
                "        WHEN EXISTS "+
                "        ( "+
                "            SELECT 1 "+
                "                FROM[SDE].[LAYERS] AS l "+
                "                INNER JOIN[SDE].[TABLE_REGISTRY] AS tr ON "+
                "                    tr.table_id = ABS(l.table_id) AND "+
                "                    tr.SCHEMA_NAME = '{0}' AND "+
                "                    tr.TABLE_NAME = '{1}' "+
                "        ) "+
                "            THEN 1 "+
                "            ELSE 0 "+
                "    END; ";

              // The CASE packs the first four characters of a name into one number, base 256: for
              // "ABCD", 65*16777216 + 66*65536 + 67*256 + 68 = 1094861636. In SQL Server, ascii of
              // an empty substring is NULL, so names shorter than four characters give NULL and
              // fail both the IN and the NOT IN test. LAYER_COUNT is (id + 5) % 4 for an id above
              // -1, so id 3 gives 0; otherwise the l2 id is tried, then 1.
              FSQLCommands[SQL_CMD_TABLE_LIST] =
                "SELECT t.TABLE_NAME ,ISNULL(tr.OWNER, tr.SCHEMA_NAME) as SCHEMA_NAME "+
                "    ,t.TABLE_NAME AS'TABLE_NAME' "+
                "    ,c.COLUMN_NAME AS'FIELD_NAME' "+
                "    ,c.COLUMN_NAME + ' [' + t.TABLE_NAME + ']' AS'NAME' "+
                "    ,CASE WHEN [dbo].[SdeObjectID](CASE WHEN l.shape IS NOT NULL THEN sde.st_geometry_index_insert(NULL,l.shape.STEnvelope( ), 0) else l.shape END) > -1 THEN([dbo].[SdeObjectID](CASE WHEN l.shape IS NOT NULL THEN sde.st_geometry_index_insert(NULL,l.shape.STEnvelope( ), 0) else l.shape END) + 5) %4 ELSE CASE WHEN [dbo].[SdeObjectID](CASE WHEN l2.shape IS NOT NULL THEN sde.st_geometry_index_insert(NULL,l2.shape.STEnvelope( ), 0) else l2.shape END) > -1 THEN([dbo].[SdeObjectID](CASE WHEN l2.shape IS NOT NULL THEN sde.st_geometry_index_insert(NULL,l2.shape.STEnvelope( ), 0) else l2.shape END) + 5) %4 ELSE 1 END END AS 'LAYER_COUNT' "+
                "    ,c.DATA_TYPE AS'SHP_FIELD_TYPE' "+
                "    ,ISNULL(l.memo COLLATE Latin1_general_CI_AS + ';' + (CASE WHEN l.description IS NOT NULL THEN char(10)+char(13)+l.description ELSE '' END) + ';' + tr.DESCRIPTION COLLATE Latin1_general_CI_AS, ISNULL(st.description COLLATE Latin1_general_CI_AS ,ISNULL(st2.description COLLATE Latin1_general_CI_AS ,st3.description COLLATE Latin1_general_CI_AS))) AS'PROJECTION' "+
                "    ,ISNULL(st.wktext COLLATE Latin1_general_CI_AS ,ISNULL(st2.wktext COLLATE Latin1_general_CI_AS ,st3.wktext COLLATE Latin1_general_CI_AS)) AS'WKT' "+
                "FROM[INFORMATION_SCHEMA].[TABLES] AS t "+
                "INNER JOIN[INFORMATION_SCHEMA].[COLUMNS] AS c ON "+
                "    t.TABLE_CATALOG = c.TABLE_CATALOG AND "+
                "        t.TABLE_SCHEMA = c.TABLE_SCHEMA AND "+
                "        t.TABLE_NAME = c.TABLE_NAME "+
                "LEFT JOIN[SDE].[TABLE_REGISTRY] AS tr ON "+
                "( "+
                "    t.TABLE_NAME = CASE WHEN tr.SCHEMA_NAME IS NULL THEN tr.TABLE_NAME ELSE (tr.SCHEMA_NAME + '.' + tr.TABLE_NAME) END OR "+
                "    t.TABLE_NAME = CASE WHEN tr.OWNER IS NULL THEN tr.TABLE_NAME ELSE (tr.OWNER + '.' + tr.TABLE_NAME) END "+
                ") "+
                "LEFT JOIN[SDE].[LAYERS] AS l ON "+
                "    tr.table_id = ABS(l.table_id) "+
                "LEFT JOIN[SDE].[SPATIAL_REFERENCES] AS st ON "+
                "( "+
                "    ABS(l.srid) = st.srid "+
                ") "+
                "LEFT JOIN[SDE].[GEOMETRY_COLUMNS] AS sc ON "+
                "    sc.SCHEMA_NAME = t.TABLE_SCHEMA AND "+
                "    sc.TABLE_NAME = t.TABLE_NAME AND "+
                "    sc.COLUMN_NAME = c.COLUMN_NAME AND "+
                "        sc.IS_TEMPORARY = 0 "+
                "LEFT JOIN[SDE].[TABLE_REGISTRY] AS tr2 ON "+
                "( "+
                "    sc.TABLE_NAME = tr2.TABLE_NAME AND "+
                "    sc.SCHEMA_NAME = tr2.SCHEMA_NAME "+
                ") "+
                "LEFT JOIN[SDE].[LAYERS] AS l2 ON "+
                "    tr2.table_id = l2.table_id "+
                "LEFT JOIN[SDE].[SPATIAL_REFERENCES] AS st2 ON "+
                "( "+
                "    ABS(l2.srid) = st2.srid "+
                ") "+
                "LEFT JOIN[SDE].[RASTER_COLUMNS] AS sr ON "+
                "    sr.SCHEMA_NAME = t.TABLE_SCHEMA AND "+
                "    sr.TABLE_NAME = t.TABLE_NAME AND "+
                "    sr.COLUMN_NAME = c.COLUMN_NAME "+
                "LEFT JOIN[SDE].[RASTER_REFERENCES] AS sr2 ON "+
                "    sr2.RASTER_REFERENCE_ID = sr.RASTER_REFERENCE_ID "+
                "LEFT JOIN[SDE].[TABLE_REGISTRY] AS tr3 ON "+
                "( "+
                "    sr.TABLE_NAME = tr3.TABLE_NAME AND "+
                "    sr.SCHEMA_NAME = tr3.SCHEMA_NAME "+
                ") "+
                "LEFT JOIN[SDE].[LAYERS] AS l3 ON "+
                "    tr3.table_id = l3.table_id "+
                "LEFT JOIN[SDE].[SPATIAL_REFERENCES] AS st3 ON "+
                "( "+
                "    l3.srid = st3.srid "+
                ") "+
                "WHERE "+
                "    t.TABLE_TYPE = 'BASE TABLE' AND "+
                "    c.DATA_TYPE NOT IN('timestamp') AND "+
                "    t.TABLE_SCHEMA NOT IN('SDE') AND "+
                "    SUBSTRING(t.TABLE_NAME, 1, 4) NOT IN('F10,', 'F11,', 'F12,', 'F13,', 'F14,', 'F15,', 'F16,', 'F17,', 'F18,', 'F19,') AND "+
                "    t.TABLE_NAME NOT IN('dt_metadata', 'dtProperties', 'NOTES', 'REGIONS') AND "+
                "    ISNULL(RTRIM(tr.OWNER), RTRIM(tr.SCHEMA_NAME)) + '.' + RTRIM(tr.TABLE_NAME) = '{0}' AND "+
                "    ( "+
                "        [{1}] < 0 OR "+
                "        (CONVERT(bigint, ascii(SUBSTRING(c.DATA_TYPE, 1, 1)))*256 * 256 * 256 + CONVERT(bigint, ascii(SUBSTRING(c.DATA_TYPE, 2, 1)))*256 * 256 + CONVERT(bigint, ascii(SUBSTRING(c.DATA_TYPE, 3, 1)))*256 + CONVERT(bigint, ascii(SUBSTRING(c.DATA_TYPE, 4, 1)))) IN ([{2}]) "+
                "    ) AND "+
                "    ( "+
                "        (CONVERT(bigint, ascii(SUBSTRING(c.COLUMN_NAME, 1, 1)))*256 * 256 * 256 + CONVERT(bigint, ascii(SUBSTRING(c.COLUMN_NAME, 2, 1)))*256 * 256 + CONVERT(bigint, ascii(SUBSTRING(c.COLUMN_NAME, 3, 1)))*256 + CONVERT(bigint, ascii(SUBSTRING(c.COLUMN_NAME, 4, 1)))) NOT IN ([{3}])"+
                "    ) "+
                "ORDER BY[dbo].[SdeObjectID](CASE WHEN l.shape IS NOT NULL THEN sde.st_geometry_index_insert(NULL,l.shape.STEnvelope( ), 0) else l.shape END) desc; ";

              // Unlike command 5, starts from the layer table and keeps only rows with a non-null
              // OWNER, an exact schema, table and column match, and a table name that does not
              // match the SDE_ or GDB_ patterns.
              FSQLCommands[3] =
                "SELECT tr.TABLE_NAME "+
                "    ,tr.SCHEMA_NAME AS SCHEMA_NAME "+
                "    ,t.TABLE_NAME AS'TABLE_NAME' "+
                "    ,c.COLUMN_NAME AS'FIELD_NAME' "+
                "    ,c.COLUMN_NAME + ' [' + t.TABLE_NAME + ']' AS'NAME' "+
                "    ,CASE WHEN [dbo].[SdeObjectID](CASE WHEN l.shape IS NOT NULL THEN sde.st_geometry_index_insert(NULL, l.shape.STEnvelope( ), 0) else l.shape END) > -1 THEN([dbo].[SdeObjectID](CASE WHEN l.shape IS NOT NULL THEN sde.st_geometry_index_insert(NULL, l.shape.STEnvelope( ), 0) else l.shape END) + 5) %4 ELSE 1 END AS 'LAYER_COUNT' "+
                "    ,c.DATA_TYPE AS'SHP_FIELD_TYPE' "+
                "    ,l.memo + (CASE WHEN l.description IS NOT NULL THEN + char(10) + char(13) + l.description ELSE '' END) + ' ' + tr.DESCRIPTION as PROJECTION "+
                "FROM[SDE].[LAYERS] AS l "+
                "INNER JOIN[SDE].[TABLE_REGISTRY] AS tr ON "+
                "( "+
                "    tr.table_id = ABS(l.table_id) "+
                ") "+
                "INNER JOIN[INFORMATION_SCHEMA].[TABLES] AS t ON "+
                "    tr.TABLE_NAME = t.TABLE_NAME "+
                "INNER JOIN[INFORMATION_SCHEMA].[COLUMNS] AS c ON "+
                "    tr.TABLE_NAME = c.TABLE_NAME AND "+
                "    c.COLUMN_NAME = l.column_name AND "+
                "    c.TABLE_SCHEMA = l.schema_name "+
                "WHERE "+
                "    tr.TABLE_NAME NOT LIKE('SDE_%') AND "+
                "    tr.TABLE_NAME NOT LIKE('GDB_%') AND "+
                "    tr.OWNER IS NOT NULL AND "+
                "    tr.SCHEMA_NAME = '{0}' AND "+
                "    tr.TABLE_NAME = '{1}' AND "+
                "        c.COLUMN_NAME = '{2}' "+
                "ORDER BY [dbo].[SdeObjectID](CASE WHEN l.shape IS NOT NULL THEN sde.st_geometry_index_insert(NULL, l.shape.STEnvelope( ), 0) else l.shape END) desc; ";

              // Looks up the WKT text for one SRID; getProjectionWKT fills the {0} slot.
              FSQLCommands[8] =
                "SELECT wktext "+
                "FROM [SDE].[SPATIAL_REFERENCES] "+
                "WHERE srid={0}; ";

              // select bitmap for raster layer
              FSQLCommands[SQL_CMD_GET_BITMAP] =
                " "+
                "DECLARE @bbox_specific geometry, @width int, @height int  ; "+
                "SELECT @bbox_specific = geometry :: STGeomFromWKB(:obj_extent.STAsBinary( ), -1)  ; "+
                "SELECT @width = :width; "+
                "SELECT @height = :height; "+
                "EXEC :layer RASTERGEOM = sde.st_raster(@bbox_specific, sde.st_pixeltype( 'U1'), NULL, NULL)  "+
                "EXEC :layer RASTER = sde.st_bwtorgb( RASTER, CAST(CAST(('') AS binary) AS varbinary(max)), " +
                                                      "CASE WHEN @width>@height  THEN 1 else 4 END)  "+
                "SELECT sde.st_astiff( RASTER, RASTERGEOM, NULL, @width, @height, 1, 0, 1 ) RASTER                     "+
                ", sde.st_rows(RASTER)  IMG_HEIGHT "+
                ", sde.st_cols(RASTER)  IMG_WIDTH  "+
                ", CASE WHEN @width<@height  THEN sde.st_cols(RASTER) else sde.st_rows(RASTER)  END START_POINT "+
                "FROM :layer "+
                "WHERE  :watermask .STIntersects(:particular_extent) = 1 "+
                "AND    :part_query ; "+
                " ";


              // select attribute and geometry from shape and extent
              FSQLCommands[SQL_CMD_GET_FULL_ATTRIBUTES_AND_SHAPE] =
                "SELECT "+
                "  :fields "+
                "  FROM :layer "+
                "  WHERE :column.STIntersects(:min_extent) = 1 "+
                "  ;"
                ;


           // Runs only after every slot is filled, so the finalized list includes all the commands
           // above.
           finalizeCommandList() ;
        }

        /// <summary>
        /// Returns an empty string when no row matches the id; only the first row is used.
        /// </summary>
        protected internal String  getProjectionWKT(  int _id )
        {
             String result = "" ;

             oGisDB.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd(8), new object[]
                                                 {
                                                 _id
                                                 }
                               ), 0);
             if(!oGisDB.sqlQueryEof(0))
             {
                  result = __Global.VarToString( oGisDB.sqlQueryGetField("WKTEXT", 0 ) );
             }
             oGisDB.sqlQueryClose(0);

             return result ;
        }

        /// <summary>
        /// Only formats command 12 with the schema and column id; no query is run.
        /// </summary>
        protected internal String  getRasterTable(  )
        {
             String result = LorlaRel.RTL.__Global.Format( getCmd(12), new object[]
                                                       {
                                                       strSchema, rasterColumnId
                                                       }
                                              ) ;
             return result ;
        }

        /// <summary>
        /// This wrapper and the two below call the base-class version directly, skipping this
        /// class's overrides that loop over sublayers.
        /// </summary>
        protected internal bool getBitmapInternal2( DRAROVEL_Extent _extent, Bitmap _bitmap  )
        {
             return base.GetBitmapInternal( _extent, _bitmap  ) ;
        }


        protected internal bool getGrid2( DRAROVEL_Extent _extent, float[][] _grid )
        {
             return base.GetGrid( _extent, _grid ) ;
        }

        protected internal bool getLocate( DRAROVEL_Point _ptg, ref DRAROVEL_RGBTriple _rgbMapped,
                                       ref double[] _nativesVals, ref bool _transparency )
        {
             return base.Locate( _ptg, ref _rgbMapped, ref _nativesVals, ref _transparency ) ;
        }

        /// <summary>
        /// Looks up the entry by name. If it exists, it is replaced by "name=value", or deleted
        /// when name and value are equal; if it is missing, "name=value" is added. For example,
        /// ("DIA_IS_SHAPE_TABLE", "SELECT 1;") adds "DIA_IS_SHAPE_TABLE=SELECT 1;".
        /// </summary>
        private void chkDialect( String var, String val )
        {
            int i = FSQLDialectList.IndexOfName(var);
            if (i != -1)
                if (var != val)
                    FSQLDialectList[i] = var + "=" + val;
                else
                    FSQLDialectList.Delete(i);
            else
                if (var != val)
                    FSQLDialectList.Add(var + "=" + val);
        }

        /// <summary>
        /// With empty _names no name list is built and no token is applied; FreeObject is then
        /// called with the null reference.
        /// </summary>
        private void loadFSQLDialects( String _names, String _values )
        {
            DRAROVEL_Strings sl = null;
            if(!__Global.IsStringEmpty(_names))
            {
                sl = new DRAROVEL_StringList();
                sl.Text = _names ;
            }
            try
            {
                DRAROVEL_Tokenizer tkn = new DRAROVEL_Tokenizer();
                try
                {
                    tkn.Result.Text = _values ;
                    tkn.ExecuteEx(_values, ';', ' ');

                    if(!__Global.IsStringEmpty(_names))
                    {
                        // Walks backwards so that deleting a token does not shift the indices
                        // still to be visited. Tokens whose name is not in sl are dropped; the
                        // rest are written into the dialect list.
                        for(int i = tkn.Result.Count - 1; i >= 0; i-- )
                        {
                            if(sl.IndexOf(tkn.Result.get_Names(i)) == -1)
                                tkn.Result.Delete( tkn.Result.IndexOfName(tkn.Result.get_Names(i)) );
                            else
                                chkDialect(tkn.Result.get_Names(i), tkn.Result.get_Values(tkn.Result.get_Names(i)));
                        }
                    }
                }
                finally
                {
                    Object myRef = tkn;
                    __Global.FreeObject( ref myRef );
                    tkn = (DRAROVEL_Tokenizer)( myRef );
                }
            }
            finally
            {
                Object myRef = sl;
                __Global.FreeObject( ref myRef );
                sl = (DRAROVEL_Strings)( myRef );
            }
        }

        /// <summary>
        /// Splits Table with ';' and ' ' passed to the tokenizer. An empty result, or an empty
        /// first part, throws a bad-parameter error naming "Table".
        /// </summary>
        private void prepareParameters(  )
        {
            DRAROVEL_Tokenizer tkn = new DRAROVEL_Tokenizer();
            try
            {
                tkn.ExecuteEx(Table, ';', ' ');
                if((tkn.Result.Count == 0)||__Global.IsStringEmpty(tkn.Result[0]))
                        throw new EGIS_Exception(__Global._rsrc( ref __Global.GIS_RS_ERR_BADPARAM ),"Table",0);

                // The parts run name, schema, catalog: "roads;dbo" gives strName "roads",
                // strSchema "dbo" and strCatalog "". With more than three parts no case matches
                // and the three fields keep their earlier values.
                switch (tkn.Result.Count)
                {
                    case 1:
                      strName    = tkn.Result[0];
                      strSchema = "";
                      strCatalog     = "";
                      break;
                    case 2:
                      strName    = tkn.Result[0];
                      strSchema = tkn.Result[1];
                      strCatalog     = "";
                      break;
                    case 3:
                      strName    = tkn.Result[0];
                      strSchema = tkn.Result[1];
                      strCatalog     = tkn.Result[2];
                      break;
                }
            }
            finally
            {
                Object myRef = tkn;
                __Global.FreeObject( ref myRef );
                tkn = (DRAROVEL_Tokenizer)( myRef );
            }
        }



        #endregion

        #region public

        /// <summary>
        ///   <para>
        ///     Default constructor.
        ///   </para>
        /// </summary>
        public DRAROVEL_LayerSDERaster(  ) : base()
        {
           // Adds SdeRaster to whatever subtypes the base constructor set, so the earlier flags
           // are kept.
           FSubType = __Global.ConvertSubTypeSet( __Global.ConvertSubTypeSet(FSubType ) +
                                           new Set<DRAROVEL_LayerSubType>( DRAROVEL_LayerSubType.SdeRaster )
                                      ) ;
           RasterIdList = new  DRAROVEL_StringList() ;
        }


        /// <summary>
        /// <para>
        /// Draw a pixels at specified levels.
        /// </para>
        /// </summary>
        /// <returns>
        /// Always true.
        /// </returns>
        override public bool Draw(  )
        {
            // FViewer is set even on sublayers that are then skipped. The projected extent is
            // recalculated before the visibility test, so the test uses the current view.
            for(int i = 0; i <= SubLayers.Count-1; i++)
            {
                T_subLayerSDERaster l = SubLayers[i] as T_subLayerSDERaster;
                l.FViewer = Viewer ;

                if(!l.Active) continue;

                l.RecalcProjectedExtent();

                if(!__Global.GisIsCommonExtent(Viewer.VisibleExtent, l.ProjectedExtent)) continue;

                l.Paint();
            }

            return true ;
        }

        /// <summary>
        ///   <para>
        ///     Return a GRID data of all grids from extent and paste it to
        ///     specified grid.
        ///   </para>
        /// </summary>
        /// <param name="_extent">
        ///   extent in a source coordinate system
        /// </param>
        /// <param name="_grid">2 dimensional grid</param>
        /// <returns>
        ///   true the returned area is not empty.
        /// </returns>
        override public bool GetGrid(  DRAROVEL_Extent     _extent,
                               float[][] _grid
                            )
        {
            // Only grid sublayers are asked, and every visible one is called, because res is
            // computed before the OR. The projected extent here is the one last computed, for
            // example by Draw.
            bool result = false;
            for(int i = 0; i <= SubLayers.Count-1; i++)
            {
                T_subLayerSDERaster l = SubLayers[i] as T_subLayerSDERaster;
                l.FViewer = Viewer ;

                if(!__Global.GisIsCommonExtent(Viewer.VisibleExtent, l.ProjectedExtent)) continue;

                if(!l.IsGridImage) continue;

                bool res = l.GetGrid(_extent, _grid);

                result = result || res ;
            }

            return result ;
        }

        /// <summary>
        ///   <para>
        ///     Locate and return value and transparency for a specified point.
        ///   </para>
        /// </summary>
        /// <param name="_ptg">point in a map units</param>
        /// <param name="_rgbMapped">mapped value for point</param>
        /// <param name="_nativesVals">native value for point</param>
        /// <param name="_transparency">true is point has transparency</param>
        /// <returns>true is point is a valid GIS point</returns>
        override public bool Locate(  DRAROVEL_Point           _ptg,
                              ref  DRAROVEL_RGBTriple    _rgbMapped,
                              ref  double[]          _nativesVals,
                              ref  bool              _transparency
                    )
        {
            bool result;

            // A point outside the merged extent is rejected before any sublayer is asked.
            if  ( ( _ptg.X < Extent.XMin ) || ( _ptg.X > Extent.XMax ) ||
                 ( _ptg.Y < Extent.YMin ) || ( _ptg.Y >Extent.YMax ) )
                return false ;

            // While the viewer is painting incrementally, a layer that does not take part in
            // incremental painting reports no hit.
            if ( ( Viewer.InIncrementalPaint ) &&
                 ( !IncrementalPaint ) )
                return false ;

            result = false;
            if(SubLayers == null) return false ;
            for(int i = 0; i <= SubLayers.Count-1; i++)
            {
                T_subLayerSDERaster l = SubLayers[i] as T_subLayerSDERaster;
                l.FViewer = Viewer ;

                if(!__Global.GisIsCommonExtent(Viewer.VisibleExtent, l.ProjectedExtent)) continue;

                result = l.Locate(_ptg,
                                  ref _rgbMapped,
                                  ref _nativesVals,
                                  ref _transparency
                                );
                // The first sublayer that reports a hit ends the search, so where sublayers
                // overlap the earlier one in the list wins.
                if ( result ) break;
            }
            return result ;
        }

        /// <summary>
        ///   <para>
        ///     Return a bitmap of all grids in extent and paste them to
        ///     specified bitmap.
        ///   </para>
        /// </summary>
        /// <param name="_extent">
        ///   extent in a source coordinate system
        /// </param>
        /// <param name="_bitmap">a destination bitmap</param>
        /// <returns>
        ///   true the returned area is not empty.
        /// </returns>
        override public bool GetBitmapInternal(  DRAROVEL_Extent _extent,
                                       Bitmap      _bitmap
                                    )
        {
            bool result = false;

            for(int i = 0; i <= SubLayers.Count-1; i++)
            {
                T_subLayerSDERaster l = SubLayers[i] as T_subLayerSDERaster;
                l.FViewer = Viewer ;

                if(!__Global.GisIsCommonExtent(Viewer.VisibleExtent, l.ProjectedExtent)) continue;

                // Skips grid sublayers, the reverse of GetGrid, so each visible sublayer answers
                // through exactly one of the two methods.
                if(l.IsGridImage) continue;

                bool res = l.GetBitmapInternal(_extent,
                                               _bitmap
                                              );

                result = result || res ;
            }

            return result ;
        }

        /// <summary>
        ///   <para>
        ///     Get all available layer names for specific layer type.
        ///   </para>
        /// </summary>
        /// <returns>
        ///   Stringlist with available layer names.
        /// </returns>
        override public DRAROVEL_Strings GetAvailableLayers(  )
        {
            // The locals named catalog, schema and name hold TABLE_NAME, SCHEMA_NAME and
            // FIELD_NAME, so a caption looks like "roads.dbo.SHAPE". Any error is swallowed, and
            // the names read so far are returned.
            String caption;
            String catalog;
            String schema ;
            String name;
            DRAROVEL_Strings sl = new DRAROVEL_StringList();

            try
            {
                try
                {
                    macroConnect();
                    oGisDB.sqlQueryOpen( getCmd(3), 0 );
                    while(!oGisDB.sqlQueryEof(0))
                    {
                       catalog = __Global.VarToString(oGisDB.sqlQueryGetField("TABLE_NAME", 0));
                       schema  = __Global.VarToString(oGisDB.sqlQueryGetField("SCHEMA_NAME"    , 0));
                       name  = __Global.VarToString(oGisDB.sqlQueryGetField("FIELD_NAME"    , 0));

                       caption = catalog + "." +schema  + "." + name;
                       sl.AddObject(caption, 0);
                       oGisDB.sqlQueryMoveNext(0);
                    }

                    oGisDB.sqlQueryClose(0);
                }
                finally
                {
                    // Disconnects after a connection attempt whether the query succeeds or fails.
                    oGisDB.sqlDisconnect();
                }
            }
            catch(Exception)
            {
            }

            return sl ;
        }

        /// <summary>
        ///   <para>
        ///     Return the meta class of the layer.
        ///   </para>
        /// </summary>
        override public DRAROVEL_LayerAbstract.MetaClass GetMetaClass(  )
        {
            // Returns the single shared instance built by the MetaClass static constructor.
            return DRAROVEL_LayerSDERaster.MetaClass.fInstance ;
        }


        #endregion

        #region private
		
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class MetaClass : DRAROVEL_LayerPixelSqlAbstract.MetaClass
		{
			static internal readonly LorlaRel.NDK.DRAROVEL_LayerSDERaster.MetaClass fInstance;
			public MetaClass(  ) 
			{
			}

			public static DRAROVEL_LayerSDERaster.MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}
			override public System.Type ActualType
			{
				get
				{
					return typeof(DRAROVEL_LayerSDERaster);
				}	
			}

			static MetaClass() 
			{
				fInstance = new DRAROVEL_LayerSDERaster.MetaClass() ;
			}

			override public object @new(
				)
			{
				return new LorlaRel.NDK.DRAROVEL_LayerSDERaster(
					);
			}
		}

		#endregion
	}
}
