/*
 * Exposes a point cloud stored in a spatial SQL database as a read-only multipoint vector layer.
 * setUp connects through oGisDb, parses the connection parameters, reads one metadata row into
 * FSdoPc, and from it derives the extent, coordinate dimensions, maximum block level and
 * coordinate system. Each cursor has its own entry in cursorSql. cursorFirst builds a block query
 * filtered by an extent, a level and an optional attribute query, then calls cursorNext, which
 * decodes each block's big-endian coordinate blob into the cursor's reused multipoint. GetShape
 * and the field readers reposition cursors, so setUp must run before any cursor is used.
 */
#pragma warning disable 1591

namespace LorlaRel.NDK
{
	using System ;
	using System.IO ;
	using LorlaRel.RTL ;

    /// <summary>
    ///    Class for SDO-PC Layer.
    ///
    ///    Requirements:
    ///
    ///    - Oracle database with Core - Oracle Spatial option
    /// </summary>
    public abstract class DRAROVEL_LayerSqlSdoPcAbstract : DRAROVEL_LayerVectorSqlAbstract
    {
        #region Private Nested Classes

            #region private struct T_SDOPC
                /// <summary>
                ///    SDOPC structure
                /// </summary>
                public struct T_SDOPC
                {
                    /// <summary>
                    /// Filled in field order by macroGetMetadata from a single metadata row; valid
                    /// is false when that query returns no row, and setUp then raises a layer SQL
                    /// error.
                    /// </summary>
                    internal string base_table;
                    internal string base_table_col;
                    internal int pc_id;
                    /// <summary>
                    /// Table that block queries, uid lookups and the maximum-level query are
                    /// formatted against.
                    /// </summary>
                    internal string blk_table;
                    internal string ptn_params;
                    internal DRAROVEL_Extent pc_extent;
                    internal int pc_srid;
                    internal double pc_tol;
                    /// <summary>
                    /// Total ordinates stored per point in a block blob; sqlQueryGetGeometry skips
                    /// any ordinates beyond the ones it decodes, so this must match the blob
                    /// layout.
                    /// </summary>
                    internal int pc_tot_dimensions;
                    internal string pc_domain;
                    internal string pc_val_attr_tables;
                    internal string pc_other_attrs;
                    internal bool valid;
                }
            #endregion // T_SDOPC

            #region private class T_cursorSqlSdoPcAbstract
                /// <summary>
                ///     Structure for sql cursor.
                /// </summary>
                public struct T_cursorSqlSdoPcAbstract
                {
                    /// <summary>
                    /// Cleared by cursorClose; trailing entries with this flag false are cut from
                    /// cursorSql.
                    /// </summary>
                    internal bool curInUse;
                    /// <summary>
                    /// True when the expanded attribute query passes TestSQLTokens; the block query
                    /// is then opened without the attribute text, and every shape is checked with
                    /// isInScope.
                    /// </summary>
                    internal bool fullSearch;
                    /// <summary>
                    /// Set only by cursorNext and cursorFirst; cursorEof reports it directly.
                    /// </summary>
                    internal bool isEof;
                    /// <summary>
                    /// True right after a query is opened, so the first cursorNext reads the row
                    /// the query is already on instead of skipping it.
                    /// </summary>
                    internal bool isFirst;
                    /// <summary>
                    ///     Is the cursor current shape disable join primary.
                    /// </summary>
                    internal bool disableJoinPrimary;
                    /// <summary>
                    /// Shape the cursor is positioned on; after a decode it refers to
                    /// currMultiPoint, or to whatever getEdited returned for it.
                    /// </summary>
                    internal DRAROVEL_Shape currShape;
                    /// <summary>
                    /// Per-cursor multipoint created in cursorOpen and rebuilt for every decoded
                    /// block, so a shape handed out by the cursor changes on the next read.
                    /// </summary>
                    internal DRAROVEL_ShapeMultiPoint currMultiPoint;
                };
            #endregion // T_cursorSqlSdoPcAbstract

        #endregion // Private Nested Class

            #region MetaClass
                public new class MetaClass : DRAROVEL_LayerVectorSqlAbstract.MetaClass
                {
                    internal static new readonly DRAROVEL_LayerSqlSdoPcAbstract.MetaClass fInstance = new DRAROVEL_LayerSqlSdoPcAbstract.MetaClass() ;
                    public    static new DRAROVEL_LayerSqlSdoPcAbstract.MetaClass Instance
                    {
                        get
                        {
                            return fInstance ;
                        }
                    }
                    public MetaClass(){}
                    public override Type ActualType { get { return typeof(DRAROVEL_LayerSqlSdoPcAbstract); } }
                    public override object @new() { throw new Exception("Invalid Operation");}
                }
            #endregion // Metaclass

        #region Private Fields

            /// <summary>
            /// Blob column passed to sqlQueryGetBlob; setUp sets it to an empty name once metadata
            /// is valid.
            /// </summary>
            private string FGeometryFld ;
            /// <summary>
            /// Column used to read and match shape uids and to order and filter block queries.
            /// </summary>
            private string FUidColumn ;
            /// <summary>
            /// Number of leading ordinates decoded per point: 2 or 3 as chosen in setUp, and 0
            /// until then.
            /// </summary>
            private int    FGeomDimension ;
            private int    FSrid ;
            private string FSchema ;
            private string FUserName ;
            /// <summary>
            /// Schema when one is given, otherwise the user name; GetAvailableLayers lists tables
            /// for this owner.
            /// </summary>
            private string FOwner ;
            private bool   FHasSchema ;
            /// <summary>
            /// Optional second part of the layer parameter, after ';'; macroGetMetadata appends it
            /// to the metadata filter.
            /// </summary>
            private string FPcFilter ;
            /// <summary>
            /// Column name read by the first metadata query and formatted into the second one.
            /// </summary>
            private string FPcColumn ;
            private T_SDOPC FSdoPc ;
            /// <summary>
            /// Highest block level, read in setUp (1 when no row is returned); it caps the level
            /// chosen in cursorFirst.
            /// </summary>
            private int    FMaxLevel ;

            /// <summary>
            ///     Cursors state.
            /// </summary>
            protected internal T_cursorSqlSdoPcAbstract[] cursorSql ;

        #endregion // Private Fields

        #region Private Methods

            /// <summary>
            ///     Raise a layer sql error.
            /// </summary>
            /// <param name="_message">
            ///     error message
            /// </param>
            private void raiseSqlError(
                string _message
            )
            {
                // Always throws: the message names Table when the layer has no Path, otherwise the
                // path passed through GetSafeSQLPath.
                if ( __Global.IsStringEmpty( Path ) )
                    throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSQLERROR ),
                                              RTL.__Global.Format( "", new object[] { Table, _message } ),
                                              0
                                            ) ;
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSQLERROR ),
                                          RTL.__Global.Format( "", new object[] { __Global.GetSafeSQLPath( Path ), _message } ),
                                          0
                                        ) ;
            }

            /// <inheritdoc/>
            override protected void macroConnect()
            {
                // The configuration is parsed before connecting so that FOwner, FHasSchema,
                // FCurrTable and FPcFilter are current for later queries.
                initializeConnect( true ) ;
                macroParseConfig() ;
                try
                {
                    // The working directory is switched to Path for the connect and restored in
                    // finally, even when sqlConnect throws.
                    string dir = __Global.ChangeDir( Path ) ;
                    try
                    {
                        oGisDb.sqlConnect( FSQLParameters ) ;
                    }
                    finally
                    {
                        __Global.RestoreDir( dir ) ;
                    }
                }
                catch ( Exception e )
                {
                    // Any connect failure, including one from the directory change, is rethrown as
                    // a layer SQL error carrying the original message.
                    raiseSqlError( e.Message ) ;
                }
            }

            /// <inheritdoc/>
            override protected void macroDisconnect()
            {
                oGisDb.sqlDisconnect() ;
            }

            /// <summary>
            ///     Parse connection parameters.
            /// </summary>
            protected internal void macroParseConfig()
            {
                // User name and schema are upper-cased; an empty schema makes the user name the
                // owner and clears FHasSchema.
                FUserName = RTL.__Global.UpperCase(
                              __Global.ParamString( FSQLParameters.get_Values( "" ), "" )
                            ) ;
                FSchema   = RTL.__Global.UpperCase(
                              __Global.ParamString( FSQLParameters.get_Values( "" ), "" )
                            ) ;
                if ( __Global.IsStringEmpty( FSchema ) )
                {
                    FOwner     = FUserName ;
                    FHasSchema = false ;
                }
                else
                {
                    FOwner     = FSchema ;
                    FHasSchema = true ;
                }

                // Upper-casing happens before the layer parameter is split, so a table name taken
                // from that parameter keeps its case.
                FCurrTable = RTL.__Global.UpperCase( FCurrTable ) ;

                // The layer parameter defaults to Name and is split on ';': for "A;B", FCurrTable
                // becomes "A" and FPcFilter becomes "B"; with no ';' the filter stays as it was.
                string layer = __Global.ParamString( FSQLParameters.get_Values( "" ), Name ) ;
                DRAROVEL_Tokenizer tkn = new DRAROVEL_Tokenizer() ;
                try
                {
                    tkn.ExecuteEx( layer, ';' ) ;
                    if ( tkn.Result.Count > 0 )
                        FCurrTable = tkn.Result[0] ;
                    if ( tkn.Result.Count > 1 )
                        FPcFilter = tkn.Result[1] ;
                }
                finally
                {
                    object obj = tkn ;
                    __Global.FreeObject( ref obj ) ;
                    tkn = (DRAROVEL_Tokenizer)obj ;
                }
            }

            /// <summary>
            ///     Read point cloud metadata.
            /// </summary>
            protected internal void macroGetMetadata()
            {
                // Dimension, extent and SRID are reset first, so a missing metadata row leaves the
                // layer with no extent.
                FGeomDimension = 0 ;
                Extent         = __Global.GisNoWorld() ;
                FSrid          = -1 ;

                string filter ;
                if ( __Global.IsStringEmpty( FPcFilter ) )
                    filter = "" ;
                else
                    filter = "" + FPcFilter ;

                // First query, run on cursor 0, finds the point cloud column; with no row
                // FPcColumn is empty and is still used in the next query.
                oGisDb.sqlQueryOpen( RTL.__Global.Format( "", new object[] { Table } ), 0 ) ;
                try
                {
                    if ( !oGisDb.sqlQueryEof( 0 ) )
                        FPcColumn = __Global.VarToString( oGisDb.sqlQueryGetField( "", 0 ) ) ;
                    else
                        FPcColumn = "" ;
                }
                finally
                {
                    oGisDb.sqlQueryClose( 0 ) ;
                }

                // Second query repeats FPcColumn fifteen times and adds Table and the filter; its
                // fields are read in the same order as T_SDOPC is declared.
                oGisDb.sqlQueryOpen( RTL.__Global.Format( "", new object[] {
                                       FPcColumn, FPcColumn, FPcColumn, FPcColumn, FPcColumn,
                                       FPcColumn, FPcColumn, FPcColumn, FPcColumn, FPcColumn,
                                       FPcColumn, FPcColumn, FPcColumn, FPcColumn, FPcColumn,
                                       Table, filter
                                     } ), 0 ) ;
                try
                {
                    if ( !oGisDb.sqlQueryEof( 0 ) )
                    {
                        FSdoPc.base_table         = __Global.VarToString( oGisDb.sqlQueryGetField( "", 0 ) ) ;
                        FSdoPc.base_table_col     = __Global.VarToString( oGisDb.sqlQueryGetField( "", 0 ) ) ;
                        FSdoPc.pc_id              = __Global.VarToInt32 ( oGisDb.sqlQueryGetField( "", 0 ) ) ;
                        FSdoPc.blk_table          = __Global.VarToString( oGisDb.sqlQueryGetField( "", 0 ) ) ;
                        FSdoPc.ptn_params         = __Global.VarToString( oGisDb.sqlQueryGetField( "", 0 ) ) ;
                        // Four doubles from the row become the point cloud extent; setUp treats a
                        // no-world or all-zero extent as unknown.
                        FSdoPc.pc_extent          = __Global.GisExtent(
                                                      __Global.VarToDouble( oGisDb.sqlQueryGetField( "", 0 ) ),
                                                      __Global.VarToDouble( oGisDb.sqlQueryGetField( "", 0 ) ),
                                                      __Global.VarToDouble( oGisDb.sqlQueryGetField( "", 0 ) ),
                                                      __Global.VarToDouble( oGisDb.sqlQueryGetField( "", 0 ) )
                                                    ) ;
                        FSdoPc.pc_srid            = __Global.VarToInt32 ( oGisDb.sqlQueryGetField( "", 0 ) ) ;
                        FSdoPc.pc_tol             = __Global.VarToDouble( oGisDb.sqlQueryGetField( "", 0 ) ) ;
                        FSdoPc.pc_tot_dimensions  = __Global.VarToInt32 ( oGisDb.sqlQueryGetField( "", 0 ) ) ;
                        FSdoPc.pc_domain          = __Global.VarToString( oGisDb.sqlQueryGetField( "", 0 ) ) ;
                        FSdoPc.pc_val_attr_tables = __Global.VarToString( oGisDb.sqlQueryGetField( "", 0 ) ) ;
                        FSdoPc.pc_other_attrs     = __Global.VarToString( oGisDb.sqlQueryGetField( "", 0 ) ) ;
                        FSdoPc.valid              = true ;
                    }
                    else
                        FSdoPc.valid = false ;
                }
                finally
                {
                    // Both metadata queries close cursor 0 in finally, so that cursor is free
                    // again even if reading a field throws.
                    oGisDb.sqlQueryClose( 0 ) ;
                }
            }

            /// <summary>
            ///     Get SRID of the point cloud as text.
            /// </summary>
            /// <returns>
            ///     SRID text
            /// </returns>
            protected internal string macroGetSRID()
            {
                string result ;

                // Non-positive SRIDs give empty text, which cursorFirst formats into the
                // extent-filtered block query.
                if ( FSdoPc.pc_srid > 0 )
                    result = RTL.__Global.IntToStr( FSdoPc.pc_srid ) ;
                else
                    result = "" ;

                return result ;
            }

            /// <summary>
            ///     Fetch record of a given uid.
            /// </summary>
            /// <param name="_uid">
            ///     shape unique identifier
            /// </param>
            /// <param name="_cursor">
            ///     internal cursor
            /// </param>
            /// <returns>
            ///     True if the query was reopened.
            /// </returns>
            protected internal bool macroFetchRecord(
                int _uid,
                int _cursor
            )
            {
                // Returns false, with the query left untouched, only when the cursor still sits on
                // a row whose uid equals _uid; otherwise the cursor's query is closed and reopened
                // for that uid in the block table and true is returned.
                bool result = true ;

                if ( !oGisDb.sqlQueryEof( _cursor ) &&
                     __Global.VarToInt32( oGisDb.sqlQueryGetGEOUID( FUidColumn, _cursor ) ) == _uid
                   )
                    result = false ;

                if ( result )
                {
                    oGisDb.sqlQueryClose( _cursor ) ;
                    oGisDb.sqlQueryOpen( RTL.__Global.Format( "", new object[] {
                                           FSdoPc.blk_table, FUidColumn, _uid
                                         } ), _cursor ) ;
                }

                return result ;
            }

            /// <summary>
            ///     Get the last uid stored in the database.
            /// </summary>
            /// <returns>
            ///     last uid
            /// </returns>
            protected internal int macroUidLast()
            {
                // Runs on cursor 0 and closes it in finally, even after an early return; a null
                // value or any read error yields 0.
                oGisDb.sqlQueryOpen( RTL.__Global.Format( "", new object[] {
                                       FUidColumn, FSdoPc.blk_table
                                     } ), 0 ) ;
                try
                {
                    try
                    {
                        object val = oGisDb.sqlQueryGetField( "", 0 ) ;
                        if ( RTL.__Global.VarIsNull( val ) )
                            return 0 ;
                        else
                            return __Global.VarToInt32( val ) ;
                    }
                    catch ( Exception )
                    {
                        return 0 ;
                    }
                }
                finally
                {
                    oGisDb.sqlQueryClose( 0 ) ;
                }
            }

            /// <summary>
            ///     Convert big endian bytes into a double.
            /// </summary>
            private double swapToDouble(
                byte[] _data,
                byte[] _reverse
            )
            {
                // Reverses the 8 bytes into _reverse because BitConverter reads in host byte
                // order; on a little-endian host this decodes a big-endian double. Both buffers
                // must have at least 8 bytes.
                _reverse[0] = _data[7] ;
                _reverse[1] = _data[6] ;
                _reverse[2] = _data[5] ;
                _reverse[3] = _data[4] ;
                _reverse[4] = _data[3] ;
                _reverse[5] = _data[2] ;
                _reverse[6] = _data[1] ;
                _reverse[7] = _data[0] ;

                return BitConverter.ToDouble( _reverse, 0 ) ;
            }

            /// <summary>
            ///     Read a big endian double from a blob.
            /// </summary>
            private double readDouble(
                DRAROVEL_Bytes _blob,
                byte[]     _data,
                int        _offset,
                byte[]     _reverse
            )
            {
                // Copies the 8 bytes of the value at _offset into _data, which is overwritten on
                // each call; sqlQueryGetGeometry reuses one pair of buffers for all points.
                _blob.CopyTo( _data, 0, _offset, 8 ) ;
                return swapToDouble( _data, _reverse ) ;
            }

        #endregion // Private Methods

        #region Constructor

            /// <summary>
            ///  Default constructor.
            /// </summary>
            public DRAROVEL_LayerSqlSdoPcAbstract()
                :base()
            {
                // Adds ReferenceToDB to the subtypes inherited from the base constructor.
                FSubType       = __Global.ConvertSubTypeSet(__Global.ConvertSubTypeSet(FSubType) + new Set<DRAROVEL_LayerSubType>(
                                      DRAROVEL_LayerSubType.ReferenceToDB
                                 )) ;
                FSrid          = -1 ;
                FGeometryFld   = ""   ;
                FUidColumn     = ""   ;
                FGeomDimension = 0    ;
            }

        #endregion // Constructor

        #region Private Overrides

            /// <inheritdoc/>
            override protected internal void setUp()
            {
                // The R-tree is switched off before base.setUp runs.
                FUseRTree = false ;
                base.setUp() ;

                // Connect must come before metadata, and metadata before everything below, because
                // every later step reads FSdoPc.
                macroConnect() ;
                macroGetMetadata() ;

                if ( FSdoPc.valid )
                {
                    FUidColumn   = "" ;
                    FGeometryFld = "" ;

                    if ( __Global.GisIsNoWorld( FSdoPc.pc_extent ) ||
                         __Global.GisIsSameExtent( FSdoPc.pc_extent, __Global.GisExtent( 0, 0, 0, 0 ) )
                       )
                        Extent = __Global.GisNoWorld() ;
                    else
                        Extent = FSdoPc.pc_extent ;

                    // Dimension mapping: 3 ordinates gives Z; more than 3 gives ZM but still
                    // decodes only 3 ordinates (for 4 stored ordinates X, Y and Z are read and the
                    // fourth is skipped); fewer than 3 gives 2D.
                    if ( FSdoPc.pc_tot_dimensions == 3 )
                    {
                        FGeomDimension      = 3 ;
                        SupportedDimensions = __Global.ConvertDimensionSet( new Set<DRAROVEL_DimensionType>(
                                                DRAROVEL_DimensionType.gisDimensionTypeZ
                                              ) ) ;
                        DefaultDimension    = DRAROVEL_DimensionType.gisDimensionTypeZ ;
                    }
                    else if ( FSdoPc.pc_tot_dimensions > 3 )
                    {
                        FGeomDimension      = 3 ;
                        SupportedDimensions = __Global.ConvertDimensionSet( new Set<DRAROVEL_DimensionType>(
                                                DRAROVEL_DimensionType.gisDimensionTypeZM
                                              ) ) ;
                        DefaultDimension    = DRAROVEL_DimensionType.gisDimensionTypeZM ;
                    }
                    else
                    {
                        FGeomDimension      = 2 ;
                        SupportedDimensions = __Global.ConvertDimensionSet( new Set<DRAROVEL_DimensionType>(
                                                DRAROVEL_DimensionType.gisDimensionType2D
                                              ) ) ;
                        DefaultDimension    = DRAROVEL_DimensionType.gisDimensionType2D ;
                    }

                    // Only multipoints are supported; each block row becomes one multipoint.
                    SupportedShapes = __Global.ConvertShapeSet( new Set<DRAROVEL_ShapeType>(
                                        DRAROVEL_ShapeType.gisShapeTypeMultiPoint
                                      ) ) ;

                    // The first column of this query on the block table sets FMaxLevel; with no
                    // row it falls back to 1, so level selection in cursorFirst always has at
                    // least one level.
                    oGisDb.sqlQueryOpen( RTL.__Global.Format( "", new object[] { FSdoPc.blk_table } ), 0 ) ;
                    if ( !oGisDb.sqlQueryEof( 0 ) )
                        FMaxLevel = __Global.VarToInt32( oGisDb.sqlQueryGetFieldById( 0, 0 ) ) ;
                    else
                        FMaxLevel = 1 ;
                    oGisDb.sqlQueryClose( 0 ) ;

                    // The coordinate system is first looked up from the SRID as an EPSG code; only
                    // if it stays unknown and the SRID is positive is WKT text read from the
                    // database, and a null or empty WKT leaves it unknown.
                    SetCSByEPSG( FSdoPc.pc_srid ) ;
                    if ( CS == __Global.CSUnknownCoordinateSystem() && FSdoPc.pc_srid > 0 )
                    {
                        oGisDb.sqlQueryOpen( RTL.__Global.Format( "", new object[] { FSdoPc.pc_srid } ), 0 ) ;
                        if ( !oGisDb.sqlQueryEof( 0 ) )
                        {
                            object wkt = oGisDb.sqlQueryGetFieldById( 0, 0 ) ;
                            if ( !( RTL.__Global.VarIsNull( wkt ) || RTL.__Global.VarIsEmpty( wkt ) ) )
                                SetCSByWKT( __Global.VarToString( wkt ) ) ;
                        }
                        oGisDb.sqlQueryClose( 0 ) ;
                    }
                }
                else
                    raiseSqlError( "" ) ;

                // Points are drawn with size 2 markers and no outline.
                Params.Marker.Size         = 2 ;
                Params.Marker.OutlineWidth = 0 ;

                FFileInfo = "" ;
            }

            /// <inheritdoc/>
            override protected internal object getFieldInternal(
                int    _uid,
                string _field,
                int    _cursor
            )
            {
                object result ;

                // The record is refetched only when the cursor is not already on that uid; an EOF
                // row or a failed field read gives Unassigned rather than an exception.
                macroFetchRecord( _uid, _cursor ) ;

                if ( !oGisDb.sqlQueryEof( _cursor ) )
                {
                    try
                    {
                        result = oGisDb.sqlQueryGetField( _field, _cursor ) ;
                    }
                    catch ( Exception )
                    {
                        result = RTL.__Global.Unassigned() ;
                    }
                }
                else
                    result = RTL.__Global.Unassigned() ;

                return result ;
            }

            /// <inheritdoc/>
            override protected internal int bindFieldInternal(
                string _field,
                int    _cursor
            )
            {
                return oGisDb.sqlBindField( _field, _cursor ) ;
            }

            /// <inheritdoc/>
            override protected internal object getBindedFieldInternal(
                object _shape,
                int    _field,
                int    _cursor
            )
            {
                object result = RTL.__Global.Unassigned() ;

                // Anything that is not a shape returns Unassigned.
                DRAROVEL_Shape shp = _shape as DRAROVEL_Shape ;
                if ( shp == null )
                    return result ;

                // An editable shape forces a refetch; when the query was reopened,
                // sqlGetBindedField is called with -1 and true before any field is read.
                if ( shp.IsEditable && macroFetchRecord( shp.Uid, _cursor ) )
                    oGisDb.sqlGetBindedField( -1, true, _cursor ) ;

                // firstOne is true when the cursor holds no shape or a shape with another uid; the
                // shape is then loaded through GetShape, which may move this cursor, and firstOne
                // is passed on so the binder can tell a new record from a repeat.
                bool firstOne = cursorSql[_cursor].currShape == null ||
                                cursorSql[_cursor].currShape.Uid != shp.Uid ;
                if ( firstOne )
                    cursorSql[_cursor].currShape = GetShape( shp.Uid, _cursor ) ;

                result = oGisDb.sqlGetBindedField( _field, firstOne, _cursor ) ;

                return result ;
            }

            /// <inheritdoc/>
            override protected internal int cursorOpen()
            {
                // cursorSql grows to cursor + 1 entries when the base returns a number past its
                // end; existing entries are kept.
                int cursor = base.cursorOpen() ;

                if ( cursor >= ( cursorSql != null ? cursorSql.Length : 0 ) )
                    RTL.__Global.SetLength<T_cursorSqlSdoPcAbstract>( ref cursorSql, cursor + 1 ) ;

                cursorSql[cursor].curInUse       = true ;
                cursorSql[cursor].currMultiPoint = new DRAROVEL_ShapeMultiPoint( null, null, false, -1, null ) ;
                cursorSql[cursor].disableJoinPrimary = false ;

                // Only cursors above 0 are opened on the database object; cursor 0 is used
                // directly by setUp and the metadata queries.
                if ( cursor > 0 )
                    oGisDb.cursorOpen( cursor ) ;

                return cursor ;
            }

            /// <inheritdoc/>
            override protected internal void cursorClose(
                int _cursor
            )
            {
                cursorSql[_cursor].curInUse = false ;

                // The cursor's multipoint is released before trimming, since trimmed entries are
                // dropped along with their references.
                object obj = cursorSql[_cursor].currMultiPoint ;
                __Global.FreeObject( ref obj ) ;
                cursorSql[_cursor].currMultiPoint = (DRAROVEL_ShapeMultiPoint)obj ;

                // truncate cursors not in use
                for ( int i = ( cursorSql != null ? cursorSql.Length : 0 ) - 1 ; i >= 0 ; i-- )
                {
                    // Trims from the end until it meets a cursor in use: with length 4, cursors 2
                    // and 3 closed and 1 open, the length becomes 2.
                    if ( !cursorSql[i].curInUse )
                        RTL.__Global.SetLength<T_cursorSqlSdoPcAbstract>( ref cursorSql, i ) ;
                    else
                        break ;
                }

                // Matches cursorOpen, where only cursors above 0 are opened on the database; the
                // null check allows closing after oGisDb was freed.
                if ( _cursor > 0 && oGisDb != null )
                    oGisDb.cursorClose( _cursor ) ;

                base.cursorClose( _cursor ) ;
            }

            /// <inheritdoc/>
            override protected internal void cursorFirst(
                int         _cursor,
                bool        _viewerCS,
                DRAROVEL_Extent _extent,
                string      _query,
                DRAROVEL_Shape  _shape,
                string      _de9i,
                bool        _skipDeleted
            )
            {
                // Code pages are copied to the database object before the query is opened, so text
                // fields are converted with the layer's current settings.
                iCodePage     = CodePage ;
                iOutCodePage  = OutCodePage ;
                iJoinCodePage = JoinCodePage ;
                oGisDb.iCodePage    = iCodePage ;
                oGisDb.iOutCodePage = iOutCodePage ;

                cursorSql[_cursor].currShape = null ;
                try
                {
                    // The base call fills cursorState for this cursor (query, extents, related
                    // shape, skip-deleted flag) and prepareCandidates runs after it; everything
                    // below reads that state.
                    base.cursorFirstInternal( _cursor, _viewerCS, _extent, _query, _shape, _de9i, _skipDeleted ) ;
                    prepareCandidates( _cursor ) ;

                    // SQL macros are expanded for the dialect and a token is replaced with the uid
                    // column before fullSearch is tested, so the test sees the final query text.
                    string query = __Global.ExpandSQLMacros( cursorState[_cursor].curQuery, FSQLDialectList ) ;
                    query = __Global.ReplaceSQLToken( query, "", FUidColumn ) ;
                    cursorSql[_cursor].fullSearch = __Global.TestSQLTokens( query, "" ) ;

                    if ( JoinPrimary == null )
                        JoinPrimary = "" ;

                    // Order is left empty while the viewer paints without a join key; a disabled
                    // join, an empty key, or a key equal to the uid column uses a fixed ordering;
                    // any other join key orders by that column.
                    string order ;
                    if ( Viewer != null && Viewer.InPaint && __Global.IsStringEmpty( JoinPrimary ) )
                        order = "" ;
                    else if ( cursorSql[_cursor].disableJoinPrimary ||
                              __Global.IsStringEmpty( JoinPrimary ) ||
                              RTL.__Global.CompareText( JoinPrimary, "" ) == 0 ||
                              RTL.__Global.CompareText( JoinPrimary, FUidColumn ) == 0
                            )
                        order = RTL.__Global.Format( "", new object[] { "" } ) ;
                    else
                        order = RTL.__Global.Format( "", new object[] { JoinPrimary } ) ;

                    string level ;
                    if ( Viewer != null )
                    {
                        // scale becomes findSmartSizeFactor * Zoom * Zoom, and the level drops
                        // while 2^lvl exceeds 1/scale. Example: FMaxLevel 5 and scale 0.1 give
                        // 1/scale = 10, so 32 and 16 fail and level 3 is chosen. The result is
                        // kept between 1 and FMaxLevel.
                        double pixelSize = 1.0 / ( findSmartSizeFactor * Viewer.Zoom ) ;
                        double scale = Viewer.Zoom / ( Extent.XMax - Extent.XMin ) ;
                        int lvl ;
                        if ( scale > 0 )
                        {
                            lvl   = FMaxLevel ;
                            scale = scale * ( Extent.XMax - Extent.XMin ) / pixelSize ;
                        }
                        else
                        {
                            // When the zoom-to-width ratio is not positive, the search starts one
                            // level lower and uses the absolute ratio.
                            lvl   = FMaxLevel - 1 ;
                            scale = RTL.__Global.Abs( scale ) ;
                        }

                        while ( lvl > 0 && RTL.__Global.Power( 2.0, lvl ) > 1.0 / scale )
                            lvl-- ;

                        if ( lvl == 0 )
                            lvl = 1 ;

                        level = "" + RTL.__Global.IntToStr( RTL.__Global.Min( lvl, FMaxLevel ) ) ;
                    }
                    else
                        level = "" ;

                    // A whole-world extent opens the query without a spatial filter; otherwise the
                    // extent is clamped to ±1e37 and formatted with a dot decimal separator, as
                    // four values in 2D or six with '0' for both Z values.
                    if ( __Global.GisIsWholeWorld( cursorState[_cursor].curRawExtent ) )
                    {
                        // Queries that are empty or fullSearch omit the attribute text; fullSearch
                        // shapes are checked later in cursorNext with isInScope.
                        if ( __Global.IsStringEmpty( query ) || cursorSql[_cursor].fullSearch )
                            oGisDb.sqlQueryOpen( RTL.__Global.Format( "", new object[] {
                                                   FSdoPc.blk_table, FSdoPc.pc_id, level, order
                                                 } ), _cursor ) ;
                        else
                            oGisDb.sqlQueryOpen( RTL.__Global.Format( "", new object[] {
                                                   FSdoPc.blk_table, FSdoPc.pc_id, level, query, order
                                                 } ), _cursor ) ;
                    }
                    else
                    {
                        DRAROVEL_Extent ext = __Global.GisCommonExtent(
                                            cursorState[_cursor].curExtent,
                                            __Global.GisExtent( -1e37, -1e37, 1e37, 1e37 )
                                          ) ;
                        string filter ;
                        if ( FGeomDimension == 2 )
                            filter = RTL.__Global.Format( "", new object[] {
                                       __Global.DotFloatToStr( ext.XMin ),
                                       __Global.DotFloatToStr( ext.YMin ),
                                       __Global.DotFloatToStr( ext.XMax ),
                                       __Global.DotFloatToStr( ext.YMax )
                                     } ) ;
                        else
                            filter = RTL.__Global.Format( "", new object[] {
                                       __Global.DotFloatToStr( ext.XMin ),
                                       __Global.DotFloatToStr( ext.YMin ),
                                       '0',
                                       __Global.DotFloatToStr( ext.XMax ),
                                       __Global.DotFloatToStr( ext.YMax ),
                                       '0'
                                     } ) ;

                        if ( __Global.IsStringEmpty( query ) || cursorSql[_cursor].fullSearch )
                            oGisDb.sqlQueryOpen( RTL.__Global.Format( "", new object[] {
                                                   FSdoPc.blk_table, FSdoPc.pc_id, level,
                                                   FGeomDimension, macroGetSRID(), filter, order
                                                 } ), _cursor ) ;
                        else
                            oGisDb.sqlQueryOpen( RTL.__Global.Format( "", new object[] {
                                                   FSdoPc.blk_table, FSdoPc.pc_id, level, query,
                                                   FGeomDimension, macroGetSRID(), filter, order
                                                 } ), _cursor ) ;
                    }

                    // isFirst stops the first cursorNext from moving past the row the query opened
                    // on; cursorNext then positions the cursor on the first accepted shape.
                    cursorSql[_cursor].isEof   = false ;
                    cursorSql[_cursor].isFirst = true  ;

                    cursorNext( _cursor ) ;
                }
                catch ( Exception )
                {
                    // Any failure while building or opening the query leaves the cursor at EOF
                    // rather than throwing.
                    cursorSql[_cursor].isEof = true ;
                }
            }

            /// <inheritdoc/>
            override protected internal void cursorNext(
                int _cursor
            )
            {
                try
                {
                    while ( true )
                    {
                        if ( cursorEof( _cursor ) )
                            break ;

                        // When HourglassShake returns true the loop stops with no current shape,
                        // but isEof stays false.
                        if ( HourglassShake() )
                        {
                            cursorSql[_cursor].currShape = null ;
                            break ;
                        }

                        cursorSql[_cursor].currShape = null ;

                        if ( !oGisDb.sqlQueryEof( _cursor ) && !cursorSql[_cursor].isFirst )
                            oGisDb.sqlQueryMoveNext( _cursor ) ;
                        cursorSql[_cursor].isFirst = false ;

                        // A shape decoded from the row is used first; only when there is none is a
                        // pending candidate taken, and the cursor reaches EOF only when both are
                        // exhausted.
                        if ( !oGisDb.sqlQueryEof( _cursor ) )
                            readShape( _cursor ) ;

                        if ( cursorSql[_cursor].currShape == null )
                        {
                            cursorSql[_cursor].currShape = nextCandidate( _cursor ) ;
                            if ( cursorSql[_cursor].currShape == null )
                            {
                                if ( oGisDb.sqlQueryEof( _cursor ) )
                                {
                                    cursorSql[_cursor].isEof = true ;
                                    return ;
                                }
                                continue ;
                            }
                        }

                        // Removing the shape from the candidates keeps a shape that has both a
                        // database row and a pending candidate from being returned twice.
                        removeCandidate( _cursor, cursorSql[_cursor].currShape ) ;

                        if ( cursorState[_cursor].curSkipDeleted && cursorSql[_cursor].currShape.IsDeleted )
                            continue ;

                        // Unless disableJoinPrimary is set, which GetShape does, this always runs
                        // the isInScope check; a shape that fails it is skipped.
                        if ( ( cursorSql[_cursor].currShape.IsEditable ||
                               cursorSql[_cursor].fullSearch ||
                               cursorState[_cursor].curRelShape != null ||
                               ( Viewer != null && Viewer.InPaint && cursorSql[_cursor].currShape.SmartSize != 0 ) ||
                               !cursorSql[_cursor].disableJoinPrimary
                             ) &&
                             !isInScope( cursorSql[_cursor].currShape, _cursor )
                           )
                            continue ;

                        return ;
                    }
                }
                catch ( Exception )
                {
                    // An exception while reading marks the cursor as exhausted instead of
                    // propagating.
                    cursorSql[_cursor].isEof = true ;
                }
            }

            /// <inheritdoc/>
            override protected internal bool cursorEof(
                int _cursor
            )
            {
                return cursorSql[_cursor].isEof ;
            }

            /// <inheritdoc/>
            override protected internal DRAROVEL_Shape cursorShape(
                int _cursor
            )
            {
                // Falls back to the base cursor shape when this layer has nothing decoded for the
                // cursor.
                if ( cursorSql[_cursor].currShape != null )
                    return cursorSql[_cursor].currShape ;
                else
                    return base.cursorShape( _cursor ) ;
            }

            override protected void  doDestroy()
            {
                // The database object is freed before the base teardown runs.
                object obj = oGisDb ;
                __Global.FreeObject( ref obj )  ;
                oGisDb = (DRAROVEL_DbAbstract)obj ;
                base.doDestroy();
            }

            override protected void  prepareCommandList()
            {
                // The command list is started with 0 and finalized without adding any commands.
                initializeCommandList(0);
                finalizeCommandList();
            }
            override protected void prepareParametersExList()
            {
                base.prepareParametersExList();
            }

            /// <summary>
            ///     Read current shape (all modes).
            /// </summary>
            /// <param name="_cursor">
            ///     internal cursor
            /// </param>
            protected internal void  readShape(
                int _cursor
            )
            {
                // The HourglassShake result is ignored here; cursorNext checks it before each row.
                HourglassShake() ;

                int uid = __Global.VarToInt32( oGisDb.sqlQueryGetGEOUID(
                            FUidColumn, _cursor
                          ) ) ;

                // The geometry is decoded into the cursor's multipoint, and getEdited may then
                // replace it with an edited copy of that uid.
                sqlQueryGetGeometry(uid, _cursor);

                cursorSql[_cursor].currShape = getEdited(cursorSql[_cursor].currShape);
            }

            /// <summary>
            ///     Get LayerSql SDO geometry from query.
            /// </summary>
            /// <param name="_uid">
            ///     shape unique identifier
            /// </param>
            /// <param name="_cursor">
            ///     internal cursor
            /// </param>
            protected internal void sqlQueryGetGeometry(
                int _uid,
                int _cursor
            )
            {
                int cmp_offs, decomposed_count, offs, dim ;
                DRAROVEL_Point3D pt = new DRAROVEL_Point3D() ;
                byte[] data    = new byte[8] ;
                byte[] reverse = new byte[8] ;
                MemoryStream ms     ;
                DRAROVEL_Bytes Blob;
                object obj ;

                // currShape is cleared first, so an empty blob, a non-positive count or any decode
                // error leaves the cursor without a shape.
                cursorSql[_cursor].currShape = null ;

                try
                {
                    // The blob stream and its byte wrapper are freed in nested finally blocks,
                    // which also run on the early return for a non-positive count.
                    ms = (MemoryStream)(object)oGisDb.sqlQueryGetBlob( FGeometryFld, _cursor ) ;
                    try {
                        Blob = new DRAROVEL_Bytes( ms.Memory(), 0, (int)ms.Size() );
                        try {
                            // The number of points comes from the row's CMP_ARRAYSIZE field.
                            decomposed_count = __Global.VarToInt32( oGisDb.sqlQueryGetField(
                                                "CMP_ARRAYSIZE", _cursor ) ) ;
                            offs = 0 ;
                            if (decomposed_count <= 0) {
                                return;
                            }
                            cursorSql[_cursor].currShape = new DRAROVEL_ShapeMultiPoint(DefaultDimension);
                            cursorSql[_cursor].currShape.AddPart();
                            cursorSql[_cursor].currShape.Lock(DRAROVEL_Lock.gisLockInternal);
                            // Per point the blob holds FGeomDimension big-endian doubles, the rest
                            // of pc_tot_dimensions doubles, then two 4-byte values. Example: 5
                            // stored ordinates with FGeomDimension 3 read X, Y and Z (24 bytes),
                            // skip 16, then 8, giving 48 bytes per point.
                            for( cmp_offs = 0 ; cmp_offs < decomposed_count ; cmp_offs++ )
                            {
                                if ( FGeomDimension >= 2) {
                                    pt.X = readDouble(Blob, data, offs, reverse) ;
                                    offs = offs + 8;
                                    pt.Y = readDouble(Blob, data, offs, reverse) ;
                                    offs = offs + 8;
                                }

                                if ( FGeomDimension >= 3) {
                                    pt.Z = readDouble(Blob, data, offs, reverse) ;
                                    offs = offs + 8;
                                }
                                // M is read only when at least 4 ordinates are decoded; otherwise
                                // it is set to 0.
                                if ( FGeomDimension >= 4 )
                                {
                                    pt.M = readDouble(Blob, data, offs, reverse) ;
                                    offs = offs + 8;
                                }
                                else
                                    pt.M = 0;

                                for( dim = FGeomDimension ; dim < FSdoPc.pc_tot_dimensions ; dim++ )
                                    offs = offs + 8;

                                offs = offs + 4;
                                offs = offs + 4;

                                // In 2D only X and Y are added; otherwise the full 3D point with Z
                                // and M is added.
                                if ( FGeomDimension == 2 )
                                    cursorSql[_cursor].currShape.AddPoint(__Global.GisPoint(pt.X, pt.Y))  ;
                                else
                                    cursorSql[_cursor].currShape.AddPoint3D( pt ) ;
                            }
                            cursorSql[_cursor].currShape.Unlock();
                        }
                        finally {
                            obj = Blob ;
                            __Global.FreeObject( ref obj ) ;
                            Blob = (DRAROVEL_Bytes)obj ;
                        }
                    }
                    finally {
                        obj = ms ;
                        __Global.FreeObject( ref obj ) ;
                        ms = (MemoryStream)obj ;
                    }
                }

                catch(Exception)
                {
                    cursorSql[_cursor].currShape = null;
                }

                if(cursorSql[_cursor].currShape == null )
                    return;

                // The temporary shape is copied into the cursor's reusable multipoint with this
                // uid and layer, then freed, and currShape ends up pointing to that multipoint.
                cursorSql[_cursor].currMultiPoint.Recreate( cursorSql[_cursor].currShape, null, false, _uid, this, DefaultDimension);
                obj = cursorSql[_cursor].currShape ;
                __Global.FreeObject( ref obj )  ;
                cursorSql[_cursor].currShape = (DRAROVEL_Shape)obj ;
                cursorSql[_cursor].currShape = cursorSql[_cursor].currMultiPoint;
            }

        #endregion // Private Overrides

        #region Overrides
            /// <inheritdoc/>
            override public DRAROVEL_Shape GetShape( int _uid, int _cursor )
            {
                DRAROVEL_Shape     retShape ;

                // The base lookup is tried first; if it returns a shape, the cursor is not
                // touched.
                retShape = base.GetShape( _uid, _cursor );
                if ( retShape != null )
                    return retShape;

                // avoid reopening full query in GetShape
                if (cursorShape(_cursor) != null && cursorShape(_cursor).Uid == _uid)
                {
                    retShape = cursorShape(_cursor);
                    return retShape;
                }
                // The cursor is moved forward from its current position until the uid appears or
                // EOF; shapes passed on the way are not revisited.
                while (true)
                {
                    if (cursorEof(_cursor)) break;
                    cursorNext(_cursor);
                    if (cursorShape(_cursor) != null && cursorShape(_cursor).Uid == _uid)
                    {
                        retShape = cursorShape(_cursor);
                        return retShape;
                    }
                }


                // As a last resort the cursor is reopened with an attribute query on the uid
                // column; disableJoinPrimary drops the join ordering and the scope check during
                // that call and is reset in finally even if cursorFirst throws.
                cursorSql[_cursor].disableJoinPrimary = true;
                try
                {
                    cursorFirst(_cursor, false, __Global.GisWholeWorld(), RTL.__Global.Format(
                                @"{0}={1} OR {0}={2}", new object[] { FUidColumn, _uid, _uid+10 }), null, "", true) ;
                }
                finally
                {
                    cursorSql[_cursor].disableJoinPrimary = false;
                }

                if (cursorShape(_cursor) != null && cursorShape(_cursor).Uid == _uid)
                {
                    retShape = cursorShape(_cursor);
                    return retShape;
                }
                // Returns null when the uid query did not put the cursor on that uid.
                return retShape ;

            }


            /// <inheritdoc/>
            override public bool PreRecognize( string _path, ref string _newPath )
            {
                string sType = null ;

                // Extracts a type from the SQL parameters in _path and compares it
                // case-insensitively with a fixed text; _newPath is not changed.
                __Global.GetSQLParamFromPath( _path, "", ref sType ) ;
                return RTL.__Global.CompareText( sType, "" ) == 0;
            }

            /// <inheritdoc/>
            override public int GetLastUid()
            {
                // Returns the larger of the highest uid in the block table and the base layer's
                // last uid.
                int uid2 = (int)macroUidLast();
                int uid1 = base.GetLastUid();

                if (uid2 > uid1)
                    uid1 = uid2;
                return uid1;
            }

            override public void Dormant()
            {
                // After the base goes dormant, the query and table on cursor 0 are closed.
                base.Dormant();
                oGisDb.sqlQueryClose(0);
                oGisDb.sqlTableClose(0);
            }

            override public DRAROVEL_Strings GetAvailableLayers()
            {
                string sLayer;
                DRAROVEL_Strings retList = new DRAROVEL_StringList();

                try {
                    // macroConnect parses the configuration again, so FHasSchema and FOwner
                    // reflect the current parameters. With a schema, Oracle's all_tables is listed
                    // for that owner with single quotes doubled; without one, a single placeholder
                    // row is returned.
                    macroConnect();

                    try {
                        if (FHasSchema) {
                            oGisDb.sqlQueryOpen(RTL.__Global.Format(
                              "select table_name from all_tables where owner = '{0}'", new object[] { FOwner.Replace( "'", "''" ) }),
                              0
                            );
                        }
                        else
                            oGisDb.sqlQueryOpen("select 'NO_VAIDDB_GIS_PARAM' AS table_name from dual", 0);
                        // Every row adds one table name; errors are swallowed, so a failure gives
                        // an empty or partial list, and the query is closed and the connection
                        // dropped in finally.
                        while (!oGisDb.sqlQueryEof(0))
                        {
                            sLayer = __Global.VarToString(oGisDb.sqlQueryGetField("table_name", 0));
                            retList.AddObject( sLayer, 0 );
                            oGisDb.sqlQueryMoveNext(0);
                        }
                    }
                    catch(Exception)
                    {
                    }
                    finally {
                        oGisDb.sqlQueryClose(0);
                        macroDisconnect();
                    }
                }
                catch(Exception)
                {
                }

                return retList;
            }

        #endregion // Overrides
        #region Public Properties

            /// <summary>
            ///    Return name of the layers table.
            /// </summary>
            public string TableName {
                get {
                    // Delegates to getTable.
                    return getTable();
                }
            }

            /// <summary>
            ///    Return schema name of the layers table.
            /// </summary>
            public string SchemaName {
                get {
                    // Upper-cased schema from the connection parameters, or empty when none was
                    // given.
                    return FSchema;
                }
            }

            /// <summary>
            ///    Return user name of the layers table.
            /// </summary>
            public string UserName {
                get {
                    // Upper-cased user name from the connection parameters.
                    return FUserName;
                }
            }
        #endregion // Public Properties

        #region MetaProperties
            /// <inheritdoc/>
            public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
            {
                // Returns the shared metaclass instance, not a new one.
                return DRAROVEL_LayerSqlSdoPcAbstract.MetaClass.Instance ;
            }
        #endregion // MetaProperties
    }

    //##############################################################################
}
#pragma warning restore 1591
