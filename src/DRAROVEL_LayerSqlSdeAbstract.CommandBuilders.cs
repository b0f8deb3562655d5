/*
 * Builds the SQL text that the SDE layer sends through oGisDb: insert and update statements,
 * select statements, key filters, column lists, parameter lists, and an integer flag word for a
 * shape type. Each statement starts as a template fetched with getCmd by a GIS_Sql_Sde_Cmd key and
 * is filled in with Format, so these methods only choose the template and supply the pieces.
 * Branches compare _table against TableFeatures, TableGeometry, TableIndex or named system tables,
 * and compare storageName against upper-cased provider names. prepareAppendCmd and
 * prepareUpdateCmd clear Fields and refill it from the live table structure through query slot 0.
 * prepareSelectCommand reads the cached columnsNames string, which prepareColumnsNames or
 * prepareColumnsNamesEx fill only while it is empty.
 */
using System;
using System.Text;

using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    public abstract partial class DRAROVEL_LayerSqlSdeAbstract
        : LorlaRel.NDK.DRAROVEL_LayerVectorSqlAbstract
    {
        #region assignment
        /// <summary>
        /// Prepare append command by name.
        /// </summary>
        /// <param name="_table">
        /// "_sde"."_<work#n>"
        /// </param>
        /// <returns>
        /// Append command
        /// </returns>
        protected internal String prepareAppendCommand(
            String _table
        )
        {
            // Picks a column list and a matching parameter list for each table. The describe,
            // versions, geometry and index tables use fixed lists from the command set. Any other
            // table gets its key columns followed by every field flagged ExportName. The table,
            // both lists and param then fill the FORMAT_PREPAREAPPEND template, and param is empty
            // on every branch here.
            String columnsNames;
            String columnsParams;
            String param;

            // The describe table has two fixed layouts, and isNewVersion selects either the
            // schema-based or the auth-based column and parameter lists.
            if ( _table == getCmd( GIS_Sql_Sde_Cmd.DESCRIBE_TABLE ) ) {
                if( isNewVersion ) {
                    columnsNames  = getCmd( GIS_Sql_Sde_Cmd.NAME_SCHEMA   ) ;
                    columnsParams = getCmd( GIS_Sql_Sde_Cmd.PARAM_SCHEMA  ) ;
                } else {
                    columnsNames  = getCmd( GIS_Sql_Sde_Cmd.NAME_AUTH   ) ;
                    columnsParams = getCmd( GIS_Sql_Sde_Cmd.PARAM_AUTH  ) ;
                }
                param = "";
            }
            else if ( _table == getCmd( GIS_Sql_Sde_Cmd.VERSIONS_TABLE ) ) {
                    columnsNames  = getCmd( GIS_Sql_Sde_Cmd.NAME_VERSIONS   ) ;
                    columnsParams = getCmd( GIS_Sql_Sde_Cmd.PARAM_VERSIONS  ) ;
                param = "";
            }
            else if ( _table == TableGeometry ) {
                    columnsNames  = getCmd( GIS_Sql_Sde_Cmd.NAME_GEO   ) ;
                    columnsParams = getCmd( GIS_Sql_Sde_Cmd.PARAM_GEO  ) ;
                param = "";
            }
            else if ( _table == TableIndex ) {
                    columnsNames  = getCmd( GIS_Sql_Sde_Cmd.NAME_INDX   ) ;
                    columnsParams = getCmd( GIS_Sql_Sde_Cmd.PARAM_INDX  ) ;
                param = "";
            }
            else {
                // Key columns come first. With no nameColumnFeaUid set, isNewVersion picks FEA_UID
                // or ROW_UID, each followed by FEA_UID1; otherwise nameColumnFeaUid is paired with
                // FEA_UID1. The parameters use the same names with a colon in front.
                if ( __Global.IsStringEmpty( nameColumnFeaUid ) ) {
                    if ( isNewVersion ) {
                            columnsNames  = getCmd( GIS_Sql_Sde_Cmd.FEA_UID ) + "," + getCmd( GIS_Sql_Sde_Cmd.FEA_UID1 ) ;
                            columnsParams = ":" + getCmd( GIS_Sql_Sde_Cmd.FEA_UID ) + ",:" + getCmd( GIS_Sql_Sde_Cmd.FEA_UID1 ) ;
                    } else {
                            columnsNames  = getCmd( GIS_Sql_Sde_Cmd.ROW_UID ) + "," + getCmd( GIS_Sql_Sde_Cmd.FEA_UID1 ) ;
                            columnsParams = ":" + getCmd( GIS_Sql_Sde_Cmd.ROW_UID ) + ",:" + getCmd( GIS_Sql_Sde_Cmd.FEA_UID1 ) ;
                    }
                }
                else {
                        columnsNames  = nameColumnFeaUid + "," + getCmd( GIS_Sql_Sde_Cmd.FEA_UID1 ) ;
                        columnsParams = ":" + nameColumnFeaUid + ",:" + getCmd( GIS_Sql_Sde_Cmd.FEA_UID1 ) ;
                }

                // Adds each field whose flags include ExportName, as ExportName in the column list
                // and :ExportName in the parameter list, so both lists keep the same order.
                // Example: with nameColumnFeaUid K and fields A and B, the lists become K, the
                // FEA_UID1 column, A, B and :K, :FEA_UID1 column, :A, :B.
                for ( int i = 0; i <= Fields.Count - 1; i++ ) {
                    if( (int)( FieldInfo( i ).Flags & GIS_FieldInfoFlags.ExportName ) == (int)GIS_FieldInfoFlags.None ) continue;

                    // The key columns are already in place and contain a comma, so this test holds
                    // for every field and a comma always precedes the field name.
                    if(  !__Global.IsStringEmpty( columnsNames )  ) {
                        columnsNames  += ",";
                    }
                    columnsNames  +=  FieldInfo( i ).ExportName;

                    if(  !__Global.IsStringEmpty( columnsParams )  ) {
                        columnsParams += ",";
                    }
                    columnsParams += ":" + FieldInfo( i ).ExportName;
                }

                param = "";
            }

            return LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_PREPAREAPPEND), _table,
                columnsNames , columnsParams , param
            ) ;
        }

        /// <summary>
        /// Prepare append command by parameters.
        /// </summary>
        /// <param name="_table">
        /// "_sde"."_<work#n>"
        /// </param>
        /// <param name="_params">
        /// DRAROVEL_Strings of parameters names (in a format :name)
        /// </param>
        /// <returns>
        /// Append command
        /// </returns>
        protected internal String prepareAppendCommandEx(
            String     _table  ,
            DRAROVEL_Strings _params
        )
        {
            // Joins the entry names of _params into the column list and, in the same order, the
            // value stored under each name into the parameter list. Values are inserted exactly as
            // given, with no colon added. An empty _params yields two empty lists for
            // FORMAT_PREPAREAPPENDEX.
            String  columnsNames    ;
            String  columnsParams   ;

            columnsParams = "";
            columnsNames  = "";
            for ( int i = 0; i <= _params.Count - 1; i++ ) {
                // The comma is skipped only while the list is still empty. Example: entries N1 and
                // N2 with values :a and :b give 'N1,N2' and ':a,:b'.
                if ( !__Global.IsStringEmpty( columnsNames ) )
                    columnsNames += ",";

                columnsNames += _params.get_Names(i);


                if ( !__Global.IsStringEmpty( columnsParams ) )
                    columnsParams += ",";

                columnsParams += _params.get_Values(_params.get_Names(i)) ;
            }

            return LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_PREPAREAPPENDEX), _table,
                columnsNames , columnsParams
            ) ;
        }

        /// <summary>
        /// Prepare append command for current shape.
        /// </summary>
        /// <param name="_table">
        /// "_sde"."_<work#n>"
        /// </param>
        /// <returns>
        /// Append command
        /// </returns>
        protected internal String prepareAppendCmd(
            String _table
        )
        {
            // Reads the table's real column layout and builds the insert from it: the key column
            // first, then each field flagged ExportValue, then, for geometry-bearing tables, the
            // geometry column with a provider-specific parameter. Names and parameters pass
            // through safeName and safeParam. The finally block frees both builders and closes
            // query slot 0, whether or not building succeeded.
            String param;
            String sUid = null;
            int maxNameLength;
            StringBuilder sParamsName = new StringBuilder();
            StringBuilder sParams = new StringBuilder();

            try {
                // Fields is discarded and rebuilt for _table, so after this call FieldInfo indexes
                // refer to this table's columns, not to those the layer held before.
                Fields.Clear();

                // The filter 0<>0 is never true, so the query returns no rows and only exposes the
                // column structure for sqlQueryStructure to read.
                oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_RECORDSETSTRUCTURE), '*', _table, "0<>0"), 0);

                // The key column depends on the table. For any other table sUid stays null and is
                // passed as null to sqlQueryStructure, safeName and safeParam.
                if ( _table == TableFeatures )
                    sUid = nameColumnFeaUid;
                else if ( _table == TableGeometry )
                    sUid = nameColumnGeoUid;
                else if ( _table == TableIndex )
                    sUid = getCmd(GIS_Sql_Sde_Cmd.INDX_UID);

                // Refills Fields from the open query's structure through the macroAddField
                // callback, passing sUid along with the table name.
                oGisDb.sqlQueryStructure( _table, sUid, macroAddField );
                
                // The name length limit comes from the command set. Any exception while StrToInt
                // parses it falls back to 16 before export names are derived.
                try {
                    maxNameLength = LorlaRel.RTL.__Global.StrToInt( getCmd(GIS_Sql_Sde_Cmd.NAME_LENGTH) ) ;
                }
                catch( Exception ) {
                    maxNameLength = 16;
                }

                // Derives each field's ExportName under that length limit; the loop below reads
                // these names.
                PrepareExportFieldNames( maxNameLength );
                
                // The structure query is closed as soon as Fields is built, and the finally block
                // closes slot 0 again on every exit path.
                oGisDb.sqlQueryClose( 0 ) ;
                
                sParamsName.Append( safeName( sUid ) );
                sParams.Append( safeParam( sUid ) );
                                 
                // Only fields flagged ExportValue are written, each adding a comma and its name,
                // and a comma and its parameter, after the key column placed first. Example: key K
                // with fields A and B gives safeName(K),safeName(A),safeName(B) and the matching
                // safeParam list.
                for ( int i = 0; i <= Fields.Count - 1; i++ ) {
                    if( (int)( FieldInfo( i ).Flags & GIS_FieldInfoFlags.ExportValue ) == (int)GIS_FieldInfoFlags.None ) continue;

                    sParamsName.Append(',');
                    sParamsName.Append(safeName(FieldInfo(i).ExportName));
                    sParams.Append(',');
                    sParams.Append(safeParam(FieldInfo(i).ExportName));
                }

                // param stays empty unless the WKB branch below fills it, and it is passed as the
                // last Format argument.
                param = "";
                // Geometry is added for the geometry table, and for the features table only when
                // storageName matches one of three providers. Other tables get no geometry column.
                if (
                  ( _table == TableGeometry ) ||
                    (
                       ( _table == TableFeatures ) &&
                        (
                         ( storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.STNMFNAME_PROVIDER) ) ) ||
                         ( storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.SQSERVERFNAME_PROVIDER) ) ) ||
                         ( storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.PGRESFNAME_PROVIDER) ) )
                        )
                    )
                  ) {

                    // With the OCI provider enabled and storageName matching either of two spatial
                    // providers, the geometry value is bound as :SE_ANYGEOMETRY. param then
                    // carries a FORMAT_WKB clause built from the geometry column and its
                    // parameter.
                    if (   enabledOciProvider() && (
                            ( storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.MSQLSPAFNAME_PROVIDER)    ) ) ||
                            ( storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.PGRESPAFNAME_PROVIDER)    ) )
                        )
                    )
                    {
                        sParamsName.Append(',');
                        sParamsName.Append(safeName(nameColumnGeometry));
                        sParams.Append(',');
                        sParams.Append(":SE_ANYGEOMETRY");
                        param = LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_WKB),
                        nameColumnGeometry, safeParam(nameColumnGeometry)) ;
                    }
                    else {
                        // With OCI enabled on the STNMFNAME provider, the geometry parameter is
                        // wrapped by the FORMAT_WKT template together with authSrId. Every other
                        // case binds the plain geometry parameter.
                        if (   enabledOciProvider()
                            && (storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.STNMFNAME_PROVIDER) ) ) )
                        {
                            sParamsName.Append(',');
                            sParamsName.Append(safeName(nameColumnGeometry));
                            sParams.Append(',');
                            sParams.Append(LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_WKT), safeParam(nameColumnGeometry), authSrId));
                        }
                        else {
                            sParamsName.Append(',');
                            sParamsName.Append(safeName(nameColumnGeometry));
                            sParams.Append(',');
                            sParams.Append(safeParam(nameColumnGeometry));
                        }
                    }
                }

                // Fills FORMAT_PREPAREAPPEND with the table, the two lists and param; the finally
                // block still runs after this return.
                return LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_PREPAREAPPEND), _table,
                    sParamsName.ToString() , sParams.ToString() , param
                ) ;
            } finally {
                // FreeObject takes a ref object, so each builder is first copied into a local of
                // type object and then released.
                object objParams = sParams;
                __Global.FreeObject(ref objParams);
                object objParamsName = sParamsName;
                __Global.FreeObject(ref objParamsName);
                oGisDb.sqlQueryClose(0);
            }
        }

        /// <summary>
        /// Prepare update command.
        /// </summary>
        /// <param name="_table">
        /// "_sde"."_<work#n>"
        /// </param>
        /// <param name="_column">
        /// Column name used for update
        /// </param>
        /// <returns>
        /// Update command
        /// </returns>
        protected internal String prepareUpdateCommand(
            String _table,
            String _column
        )
        {
            // Builds a name=:name assignment list. The strName table uses the fixed NAME_AREA_EX
            // list, and other tables use every field flagged ExportName. After the list, _column
            // is supplied twice to FORMAT_PREPAREUPDATE, and param is empty on both branches.
            String sParams;
            String param;
            

            sParams = "";

            if ( _table == strName ) {
                sParams = getCmd(GIS_Sql_Sde_Cmd.NAME_AREA_EX);
                param = "";
            }
            else {
                // Fields are taken in order and separated by commas, so fields A and B give
                // 'A=:A,B=:B'. With no flagged field the list stays empty.
                for ( int i = 0; i <= Fields.Count - 1; i++ ) {
                    if( (int)( FieldInfo( i ).Flags & GIS_FieldInfoFlags.ExportName ) == (int)GIS_FieldInfoFlags.None ) continue;

                    if( !__Global.IsStringEmpty( sParams ) )
                        sParams += ",";

                    sParams += FieldInfo( i ).ExportName + "=:" + FieldInfo( i ).ExportName;
                }
                param = "";
            }

            return LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_PREPAREUPDATE),
            _table, sParams, _column, _column, param) ;
        }

        /// <summary>
        /// Prepare select command.
        /// </summary>
        /// <param name="_table">
        /// "_sde"."_<work#n>"
        /// </param>
        /// <param name="_filter">
        /// Extracted where condition
        /// </param>
        /// <returns>
        /// Select command
        /// </returns>
        protected internal String prepareSelectCommand(
            String _table,
            String _filter
        )
        {
            // For the features table under ST or SDO geometry storage, the select uses the cached
            // columnsNames and adds an order-by on the getCmdGEOUID(1) column when a filter is
            // given. Every other case uses templates that take only the table and, when present,
            // the filter.
            String outStr;

            // columnsNames is read here, not built. It holds whatever prepareColumnsNames or
            // prepareColumnsNamesEx last left in it, and an empty value is passed through
            // unchanged.
            if ( ( _table == TableFeatures )
                && ( storTypeIsStGeometry() || storTypeIsSdoGeometry() )
                )
            {
                if( !__Global.IsStringEmpty( _filter ) ) {
                    outStr =  LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_SELECT_OIDSPC),
                        columnsNames, _table, _filter, " order by "+getCmdGEOUID( 1 )) ;
                }
                else {
                    outStr =  LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_RECORDSET),
                        columnsNames, _table) ;
                }
            }
            else {
                // An empty _filter selects the unfiltered by-name template, and a non-empty one
                // fills FORMAT_SELECT.
                if( !__Global.IsStringEmpty( _filter ) ) {
                    outStr =  LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_SELECT), _table,
                        _filter) ;
                }
                else {
                    outStr =  LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_RECORDSET_BYNAME),
                        _table) ;
                }
            }

            return outStr ;
        }

        /// <summary>
        /// Prepare select command.
        /// </summary>
        /// <param name="_table">
        /// "_sde"."_<work#n>"
        /// </param>
        /// <param name="_uid">
        /// Current shape UID
        /// </param>
        /// <param name="_part">
        /// Part of geometry(0 - GIS_SHAPE_PART_ALL, 1 - GIS_SHAPE_PART_FIRST, ... )
        /// </param>
        /// <returns>
        /// Select command.
        /// </returns>
        protected internal String prepareSelectCommandEx(
            String _table,
            int _uid,
            int _part
        )
        {
            // Builds a select for one shape by _uid. Part 0 reads the whole geometry; a positive
            // part reads a slice of length getBufferSize() starting at offset
            // getBufferSize()*(part-1)+1, so offsets are 1-based. Example: with a buffer size of
            // 4000, part 1 starts at 1 and part 3 at 8001. ST or SDO storage uses its own pair of
            // templates.
            String outStr ;

            if ( ( storTypeIsStGeometry() 
                || storTypeIsSdoGeometry() 
                ) )
            {
                // Only the value 0 means the whole geometry. Any other value, including a negative
                // one, goes through the slice formula unchecked.
                if( _part == 0 ) {
                    outStr =  LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_SELECTEX_ALL_OIDSPC), _table,
                        _uid) ;
                }
                else {
                    outStr =  LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_SELECTEX_PART_STGEOM), getBufferSize(),
                        ( getBufferSize() * ( _part - 1 ) ) + 1, _table, _uid) ;
                }
            }
            else {
                // Without ST or SDO storage, the same part rule applies with the plain
                // FORMAT_SELECTEX templates.
                if( _part == 0 ) {
                    outStr =  LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_SELECTEX_ALL), _table,
                       _uid) ;
                }
                else {
                    outStr =  LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_SELECTEX_PART), getBufferSize(),
                      (  getBufferSize() * (_part - 1)  ) + 1, _table, _uid) ;
                }
            }

            return outStr ;
        }

        /// <summary>
        /// Prepare UID filter.
        /// </summary>
        /// <param name="_table">
        /// "_sde"."_<work#n>"
        /// </param>
        /// <param name="_uid">
        /// Current shape UID
        /// </param>
        /// <returns>
        /// UID filter
        /// </returns>
        protected internal string prepareFilterUid(
            String _table,
            int _uid
        )
        {
            // Fills FORMAT_FILTERUID with the key column for _table and with _uid. The geometry
            // and features tables use their configured key column names, falling back to GEO_UID
            // or FEA_UID when unset. The describe, versions and states tables use fixed id
            // columns.
            String filter;

            if( _table == TableGeometry ) {
                if( __Global.IsStringEmpty( nameColumnGeoUid ) ) {
                    filter =  LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_FILTERUID), getCmd(GIS_Sql_Sde_Cmd.GEO_UID),
                        _uid) ;
                }
                else {
                    filter =  LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_FILTERUID), nameColumnGeoUid,
                        _uid) ;
                }
            }
            else if( _table == TableFeatures ) {
                if( __Global.IsStringEmpty( nameColumnFeaUid ) ) {
                    filter =  LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_FILTERUID), getCmd(GIS_Sql_Sde_Cmd.FEA_UID),
                        _uid) ;
                }
                else {
                    filter =  LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_FILTERUID), nameColumnFeaUid,
                        _uid) ;
                }
            }
            else if( _table == getCmd( GIS_Sql_Sde_Cmd.DESCRIBE_TABLE ) ) {
                filter =  LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_FILTERUID), getCmd(GIS_Sql_Sde_Cmd.NAME_REGID),
                    _uid) ;
            }
            else if( _table == getCmd( GIS_Sql_Sde_Cmd.VERSIONS_TABLE ) ) {
                filter =  LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_FILTERUID), getCmd(GIS_Sql_Sde_Cmd.VRSN_ID),
                    _uid) ;
            }
            else if( _table == getCmd( GIS_Sql_Sde_Cmd.STATES_TABLE ) ) {
                filter =  LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_FILTERUID), getCmd(GIS_Sql_Sde_Cmd.STAT_ID),
                    _uid) ;
            }
            else {
                // Any other table gets an empty filter rather than an error; passed to
                // prepareSelectCommand, this picks an unfiltered template.
                filter = "";
            }

            return filter ;
        }

        /// <summary>
        /// Prepare update command for current shape.
        /// </summary>
        /// <param name="_shp">
        /// Current shape
        /// </param>
        /// <param name="_skipFields">
        /// Do not add fields
        /// </param>
        /// <param name="_skipGeom">
        /// Do not add geometry
        /// </param>
        /// <param name="_table">
        /// "_sde"."_<work#n>"
        /// </param>
        /// <param name="_uidCol">
        /// Uid column
        /// </param>
        /// <returns>
        /// Update command
        /// </returns>
        protected internal String prepareUpdateCmd(
            DRAROVEL_Shape _shp,
            bool _skipFields,
            bool _skipGeom,
            String _table   ,
            String _uidCol      )
        {
            // Builds an update for one shape. It reloads Fields from the table structure as
            // prepareAppendCmd does, then assigns the key column and each ExportValue field the
            // shape reports as modified, then the geometry column unless _skipGeom is set. The row
            // is addressed through _uidCol and _shp.Uid in FORMAT_PREPAREUPDATECMD.
            String param;
            String sUid = null;
            int maxNameLength;
            StringBuilder sParams = new StringBuilder();

            try {
                // The same index i is later used with FieldInfo and with _shp.IsFieldModifiedEx,
                // so the shape's field order is taken to match this rebuilt list.
                Fields.Clear();

                // Same structure-only query as in prepareAppendCmd, opened on slot 0.
                oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_RECORDSETSTRUCTURE), '*', _table, "0<>0"), 0);

                if ( _table == TableGeometry )
                    sUid = nameColumnGeoUid;
                else if ( _table == TableFeatures )
                    sUid = nameColumnFeaUid;
                else if ( _table == TableIndex )
                    sUid = getCmd(GIS_Sql_Sde_Cmd.INDX_UID);

                oGisDb.sqlQueryStructure( _table, sUid, macroAddField );
                
                // An unparsable NAME_LENGTH falls back to 16, as in prepareAppendCmd.
                try {
                    maxNameLength = LorlaRel.RTL.__Global.StrToInt( getCmd(GIS_Sql_Sde_Cmd.NAME_LENGTH) ) ;
                }
                catch( Exception ) {
                    maxNameLength = 16;
                }

                PrepareExportFieldNames( maxNameLength );

                // _skipFields drops the whole assignment list, including the key column, so a
                // geometry-only update starts with an empty builder.
                if (!_skipFields)
                {
                    sParams.Append(safeName(sUid));
                    sParams.Append('=');
                    sParams.Append(safeParam(sUid));

                    for (int i = 0; i <= Fields.Count - 1; i++) {
                        if( (int)( FieldInfo( i ).Flags & GIS_FieldInfoFlags.ExportValue ) == (int)GIS_FieldInfoFlags.None ) continue;
                            
                        // Unmodified fields are left out, so only changed values are written. With
                        // no field changed, the list holds only the key assignment.
                        if (!_shp.IsFieldModifiedEx(i))
                            continue;

                        sParams.Append(',');
                        sParams.Append(safeName(FieldInfo(i).ExportName));
                        sParams.Append('=');
                        sParams.Append(safeParam(FieldInfo(i).ExportName));
                    }
                }

                // && binds tighter than ||, so this is true for the geometry table, or for the
                // features table with one of the three providers. The same test is repeated in the
                // branch below.
                bool geomInList =
                    (_table == this.TableGeometry)
                    ||
                    (_table == this.TableFeatures)
                    &&
                    (
                    ( storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.STNMFNAME_PROVIDER) ) ) ||
                    ( storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.SQSERVERFNAME_PROVIDER) ) ) ||
                    ( storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.PGRESFNAME_PROVIDER) ) )
                    );
                // For tables outside geomInList, the geometry column gets a plain assignment here.
                // The comma is added only if something precedes it, which matters when _skipFields
                // left the builder empty.
                if (!_skipGeom && !geomInList)
                {
                    if (sParams.Length > 0)
                        sParams.Append(',');

                    sParams.Append(safeName(nameColumnGeometry));
                    sParams.Append('=');
                    sParams.Append(safeParam(nameColumnGeometry));
                }

                param = "";
                if (!_skipGeom)
                {
                    if( 
                        (_table == this.TableGeometry)
                        ||
                        (_table == this.TableFeatures)
                        &&
                        (
                        ( storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.STNMFNAME_PROVIDER) ) ) ||
                        ( storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.SQSERVERFNAME_PROVIDER) ) ) ||
                        ( storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.PGRESFNAME_PROVIDER) ) )
                        )
                    )
                    {
                        // The plain assignment above is skipped for these tables, so the
                        // geometry column is assigned only here.
                        if ( sParams.Length > 0 )
                            sParams.Append(',');
                            
                        // With OCI enabled and any provider other than STNMFNAME, the geometry is
                        // bound as :SE_ANYGEOMETRY and param gets the FORMAT_WKB clause.
                        // STNMFNAME, or OCI disabled, binds the plain geometry parameter; unlike
                        // prepareAppendCmd, no WKT template is applied here.
                        if (      enabledOciProvider() 
                            && (storageName != LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.STNMFNAME_PROVIDER) ) ) 
                        ) {
                            sParams.Append(safeName(nameColumnGeometry));
                            sParams.Append('=');
                            sParams.Append(":SE_ANYGEOMETRY");
                            param = LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_WKB), nameColumnGeometry, safeParam(nameColumnGeometry));
                        }
                        else {
                            sParams.Append(safeName(nameColumnGeometry));
                            sParams.Append('=');
                            sParams.Append(safeParam(nameColumnGeometry));
                        }
                    }
                }
                
                // When both _skipFields and _skipGeom are set, the assignment list passed here is
                // empty.
                return LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_PREPAREUPDATECMD), _table,
                    sParams.ToString(), _uidCol, _shp.Uid, param) ;
            } finally {
                object objParams = sParams;
                __Global.FreeObject(ref objParams);
                oGisDb.sqlQueryClose(0);
            }
        }

        /// <summary>
        /// Prepare update command by parameters.
        /// </summary>
        /// <param name="_table">
        /// "_sde"."_<work#n>"
        /// </param>
        /// <param name="_params">
        /// DRAROVEL_Strings of parameters names (in a format :name)
        /// </param>
        /// <returns>
        /// Update command
        /// </returns>
        protected internal String prepareUpdateCommandEx(
            String     _table  ,
            DRAROVEL_Strings _params
        )
        {

            // Builds name=:value pairs from _params, skipping any name whose field has FileFormat
            // set; a name whose lookup yields no field info is kept. The row is addressed by the
            // getCmdGEOUID(0) column and the value _params holds under that same name, so _params
            // needs that entry for the key value to be filled.
            String sParams;

            sParams = "";
            DRAROVEL_FieldInfo fi;

            for ( int i = 0; i <= _params.Count - 1; i++ ) {
                fi = FieldInfo( FindField( _params.get_Names( i ) ) );
                if (fi != null && fi.FileFormat)
                    continue;
                if( !__Global.IsStringEmpty( sParams ) )
                    sParams += ",";

                // Each pair is the name, '=:' and the stored value, so name N with value v gives
                // 'N=:v'.
                sParams += _params.get_Names(i) + "=:" + _params.get_Values(_params.get_Names(i));
            }

            return LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_PREPAREUPDATE),
                _table, sParams, getCmdGEOUID( 0 ), _params.get_Values(getCmdGEOUID( 0 )) ) ;
        }

        /// <summary>
        /// Prepare parameters for command.
        /// </summary>
        /// <param name="_table">
        /// "_sde"."_<work#n>"
        /// </param>
        /// <param name="_params">
        /// Out parameters (names)
        /// </param>
        protected internal void prepareParamsCommand(
            String _table   ,
            DRAROVEL_Strings _params
        ) 
        {
            // Replaces the list contents: first the fixed NAME_LIST entries, then one
            // 'ExportName=:' entry per field flagged ExportValue, in Fields order. The entries
            // come from the current Fields, so they reflect whichever table last refilled them.
            _params.Clear();
            _params.Text = getCmd(GIS_Sql_Sde_Cmd.NAME_LIST);

            for ( int i = 0; i <= Fields.Count - 1; i++ ) {
                if( (int)( FieldInfo( i ).Flags & GIS_FieldInfoFlags.ExportValue ) == (int)GIS_FieldInfoFlags.None ) continue;

                _params.Add( FieldInfo( i ).ExportName + "=:" );
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Prepare columns names.
        /// </summary>
        /// <returns>
        /// Prepared columns names
        /// </returns>
        protected internal String prepareColumnsNames(

        )
        {
            // Builds the select column list from Fields and caches it. Once columnsNames is
            // non-empty, later calls return it unchanged. With no fields, columnsNames is left
            // empty and the method returns null, not an empty string.
            int o = 0;
            DRAROVEL_StringList str;
            DRAROVEL_FieldInfo fieldInfo;

            if (__Global.IsStringEmpty(columnsNames)) {
                if (Fields.Count == 0) {
                    columnsNames = "";
                    return null;
                }

                // A sorted string list loaded from nameColumnFeaUid serves as a set of names to
                // leave out, so the key column is not listed with the ordinary fields.
                str = new DRAROVEL_StringList();

                try {
                    str.Text = nameColumnFeaUid;
                    str.Sorted = true;

                    for (int i = 0; i <= Fields.Count - 1; i++) {
                        fieldInfo = FieldInfo(i);
                        
                        // Each name not found in that list is appended and followed by a comma.
                        // Example: fields K, A and B with key K give 'A,B,' after the loop.
                        if (!(str.Find(fieldInfo.NewName, ref o))) {
                            columnsNames += fieldInfo.NewName;
                            if ((!__Global.IsStringEmpty(columnsNames)) && (LorlaRel.RTL.__Global.Copy(columnsNames,
                                __Global.StringLast( columnsNames ), 1) != ",")) {
                                columnsNames += ",";
                            }
                        }
                    }

                    // Makes sure the string ends with a comma before the finally block decides
                    // whether to keep it.
                    if (LorlaRel.RTL.__Global.Copy(columnsNames, __Global.StringLast( columnsNames ), 1) != ",") {
                        columnsNames += ",";
                    }

                }
                finally {

                    // For the STNMFNAME and SQSERVERFNAME providers, the trailing comma is removed
                    // unless geometryFieldCast is the BUFFWKT provider, so 'A,B,' becomes 'A,B'.
                    // In every other case the list keeps its trailing comma.
                    if ((storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.STNMFNAME_PROVIDER) ) ||
                        storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.SQSERVERFNAME_PROVIDER) )) &&
                        geometryFieldCast != LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.BUFFWKT_PROVIDER) )) {

                        LorlaRel.RTL.SystemUnit.Delete( ref columnsNames, __Global.StringLast( columnsNames ), 1 );
                    }

                    // An empty result falls back to the key column alone: nameColumnFeaUid, or
                    // FEA_UID when that is unset.
                    if (__Global.IsStringEmpty(columnsNames)) {
                        if (__Global.IsStringEmpty(nameColumnFeaUid))
                            columnsNames = getCmd(GIS_Sql_Sde_Cmd.FEA_UID);
                        else
                            columnsNames = nameColumnFeaUid;
                    }

                    object objStr = str;
                    __Global.FreeObject(ref objStr);

                }
            }
            return columnsNames;
        }
        
        /// <summary>
        /// Prepare columns names.
        /// </summary>
        /// <returns>
        /// Prepared columns names
        /// </returns>
        protected internal String prepareColumnsNamesEx(

        )
        {
            // Builds and caches the column list from the database catalog instead of from Fields.
            // It queries FORMAT_COLUMNS for strSchema and strName, skips the FEA_UID column and
            // then puts FEA_UID in front. Like prepareColumnsNames, it does nothing once
            // columnsNames is non-empty.
            String cName;

            if (__Global.IsStringEmpty(columnsNames)) {
                oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(GIS_Sql_Sde_Cmd.FORMAT_COLUMNS), strSchema,
                    strName), 0);
                try {
                    columnsNames = "";

                    // Reads rows until end of data. Each kept name gets a comma only when another
                    // row follows, and every path advances the cursor so the loop ends.
                    try {
                        while (true) {
                            if ( oGisDb.sqlQueryEof( 0 ) )
                                break;

                                cName = __Global.VarToString(oGisDb.sqlQueryGetField(getCmd(GIS_Sql_Sde_Cmd.COLUMN), 
                                                                                    0));
                            // The upper-cased name is compared with the FEA_UID command text as
                            // returned. A match is skipped here and re-added at the front in the
                            // finally block. Example: rows A and FEA_UID give 'A,', because a row
                            // followed A.
                            if (LorlaRel.RTL.__Global.UpperCase(cName) != getCmd(GIS_Sql_Sde_Cmd.FEA_UID)) {
                                columnsNames += cName;
                                oGisDb.sqlQueryMoveNext(0);
                                if ((!oGisDb.sqlQueryEof(0)) && (!__Global.IsStringEmpty(columnsNames)))
                                    columnsNames += ",";
                            } else
                                oGisDb.sqlQueryMoveNext(0);
                        }
                    }
                    catch (Exception) {
                            // Any read failure replaces the partial list with the FEA_UID column
                            // name.
                            columnsNames = getCmd(GIS_Sql_Sde_Cmd.FEA_UID);
                    }
                }

                finally {
                    // An empty result falls back to the key column. Otherwise FEA_UID is put in
                    // front and one trailing comma is removed, so 'A,' from the example becomes
                    // FEA_UID followed by ',A'.
                    if (__Global.IsStringEmpty(columnsNames)) {
                        if (__Global.IsStringEmpty(nameColumnFeaUid))
                            columnsNames = getCmd(GIS_Sql_Sde_Cmd.FEA_UID);
                        else
                            columnsNames = nameColumnFeaUid;
                    } else {
                        columnsNames = getCmd(GIS_Sql_Sde_Cmd.FEA_UID) + "," + columnsNames ;
                        if (LorlaRel.RTL.__Global.Copy(columnsNames, __Global.StringLast( columnsNames ), 1) == ",")
                            LorlaRel.RTL.SystemUnit.Delete( ref columnsNames, __Global.StringLast( columnsNames ), 1 );
                    }

                    // Closes query slot 0 even when reading threw.
                    oGisDb.sqlQueryClose(0);

                }
            }
            return columnsNames;
        }
        
        /// <summary>
        /// Prepare EFlags.
        /// </summary>
        /// <param name="_shapetype">
        /// Shape type
        /// </param>
        /// <param name="_dim">
        /// Shape Dimensions
        /// </param>
        /// <returns>
        /// EFlags
        /// </returns>
        protected internal int prepareEflags(
            DRAROVEL_ShapeType _shapetype,
            DRAROVEL_DimensionType _dim
        )
        {

            // Combines a fixed base value with one provider bit, shape-type bits, dimension bits
            // and an old-version bit, using bitwise OR on the constants as given.
            int eFlags;

            eFlags = 4194433;

            // The first provider name that equals storageName wins. The last three providers share
            // one bit, and an unmatched storageName adds none.
            if (storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.STNMFNAME_PROVIDER) ))
                eFlags |= 16777216;
            else if (storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.SQSERVERFNAME_PROVIDER) ))
                eFlags |= 33554432;
            else if (storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.PGRESFNAME_PROVIDER) ))
                eFlags |= 268435456;
            else if (storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.ESRISHAPEFNAME_PROVIDER) ))
                eFlags |= 67108864;
            else if (storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.MSQLSERVERFNAME_PROVIDER) ))
                eFlags |= 134217728;
            else if (storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.MSQLSPAFNAME_PROVIDER) ))
                eFlags |= 134217728;
            else if (storageName == LorlaRel.RTL.__Global.UpperCase( getCmd(GIS_Sql_Sde_Cmd.PGRESPAFNAME_PROVIDER) ))
                eFlags |= 134217728;

            // MultiPoint, Arc and Polygon each add 262144 on top of their own bits, and a shape
            // type not listed adds nothing.
            if (_shapetype == DRAROVEL_ShapeType.Point)
                eFlags |= 2;
            else if (_shapetype == DRAROVEL_ShapeType.MultiPoint)
                eFlags = eFlags | 262144 | 2;
            else if (_shapetype == DRAROVEL_ShapeType.Arc)
                eFlags = eFlags | 262144 | 4 | 8;
            else if (_shapetype == DRAROVEL_ShapeType.Polygon)
                eFlags = eFlags | 262144 | 16;

            // The XYZM bits are exactly the XYZ bit plus the XYM bit, and other dimension types
            // add nothing.
            if (_dim == DRAROVEL_DimensionType.XYZM)
                eFlags = eFlags | 65536 | 524288;
            else if (_dim == DRAROVEL_DimensionType.XYZ)
                eFlags |= 65536;
            else if (_dim == DRAROVEL_DimensionType.XYM)
                eFlags |= 524288;


            // Example: an unmatched provider with Point, XYZ and an old version gives 4194433 | 2
            // | 65536 | 1073741824 = 1078001795.
            if (!isNewVersion)
                eFlags |= 1073741824;
            
            return eFlags;
        }
        #endregion
    }
}
