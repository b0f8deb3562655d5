/*
 * Opens an SQL cursor over an SDE-style vector layer and builds that layer's database tables.
 * cursorFirst runs the base preparation, chooses one stored SQL command by storage kind (SDO, ST,
 * SQL Server geometry/geography, or index-grid tables), by whether a spatial extent filter applies
 * and by whether an attribute query is given, then opens it on oGisDb and reads the first shape
 * through cursorNext. cursorNext takes rows from the open SQL query and then from the candidate
 * list, and filters them by deletion and scope. The per-cursor state lives in cursorSql[_cursor]
 * and cursorState[_cursor], shared by all cursor methods. Build either targets a new table path
 * through a temporary layer instance or creates tables on this layer's own connection.
 */
using System;
using System.IO;
using System.Windows.Forms;

using LorlaRel.RTL;
using LorlaRel.NDK;
using _BASE = LorlaRel.NDK;
using _PATCH = LorlaRel.NDK;

namespace LorlaRel.NDK {
	/// <summary>
	/// Abstract vector layer for all SDE types.
	/// </summary>
	public abstract partial class DRAROVEL_LayerSqlSdeAbstract : DRAROVEL_LayerVectorSqlAbstract {

		#region INTERNAL

			/// <summary>
            /// Perform before-search preparation
            /// </summary>
            /// <param name="_cursor">cursor index</param>
            /// <param name="_viewerCS">if true, viewer CS will be forced when scanning data</param>
            /// <param name="_extent">search extent</param>
            /// <param name="_query">search query</param>
            /// <param name="_shape">shape part</param>
            /// <param name="_de9i">DE96I as string</param>
            /// <param name="_skipDeleted">interlanal usage, do not use</param>
            protected internal override void cursorFirst(
                            int   _cursor      ,
                            bool  _viewerCS    ,
                            DRAROVEL_Extent _extent  ,
                            string _query      ,
                            DRAROVEL_Shape _shape    ,
                            string _de9i       ,
                            bool  _skipDeleted
            ) {
                // Trailing clause appended as the last argument of every command opened below; it
                // is either empty, a geometry-id NOT NULL test with ORDER BY, or the JoinPrimary
                // text alone.
                string OracleText ;
                string StQuery    ;

                // Stays null unless a spatial-relation shape and DE-9IM pattern are given; every
                // use goes through IsStringEmpty, so null and "" take the same branch.
                string StGeometryFilter = null ;
                string StGeometry ;
                string StGeometryCmd = null ;
            
                // Filled only in the extent-filtered branch; the branch without extent filtering
                // never reads it.
                DRAROVEL_Extent MyExtent = new DRAROVEL_Extent() ;

                // The layer's code pages are cached and pushed into oGisDb before any query is
                // opened, so rows read by cursorNext are decoded with the current settings.
                iCodePage     = CodePage     ;
                iOutCodePage  = OutCodePage  ;
                iJoinCodePage = JoinCodePage ;
                oGisDb.iCodePage    = iCodePage   ;
                oGisDb.iOutCodePage = iOutCodePage;

                // Cleared first so that, if opening fails and the catch sets isEof, cursorShape
                // falls back to base.cursorShape instead of returning a stale shape.
                cursorSql[_cursor].currShape = null;
                try{

                  // The base call runs before prepareCandidates and before any cursorState field
                  // is read below (curQuery, curExtent, curRawExtent), so the order of these calls
                  // must be kept.
                  base.cursorFirstInternal( _cursor, _viewerCS, _extent, _query, _shape, _de9i, _skipDeleted ) ;
                  prepareCandidates(_cursor);

                  // The stored query has its dialect macros expanded, and the @GEOMETRY token is
                  // then replaced with getCmdGEOUID(1), the same identifier used in the ORDER BY
                  // clause below.
                  StQuery = __Global.ExpandSQLMacros( cursorState[_cursor].curQuery, FSQLDialectList ) ;
                  StQuery = __Global.ReplaceSQLToken( StQuery, "@GEOMETRY",  getCmdGEOUID( 1 ) ) ;
                  // fullSearch is the result of testing the expanded query for "@" tokens; when
                  // true, the query text is not passed to SQL (the full-dump commands are used)
                  // and cursorNext applies isInScope to every shape.
                  cursorSql[_cursor].fullSearch = __Global.TestSQLTokens( StQuery, "@" ) ;

                  // A null JoinPrimary is turned into "" so the IsStringEmpty and CompareText
                  // tests below never see null.
                  if ( JoinPrimary == null ) JoinPrimary = "" ;
                  // While the viewer is painting, with no JoinPrimary and storage other than ST
                  // geometry, no trailing clause is added at all, so rows come back unsorted and
                  // no NOT NULL test is applied.
                  if ( ( ( Viewer != null ) && Viewer.InPaint ) && ( ( __Global.IsStringEmpty( JoinPrimary  ) ) && !storTypeIsStGeometry()))
                     OracleText = "" ;
                  else {
                    // The geometry-id NOT NULL test plus ascending ORDER BY is used when the join
                    // is disabled for this cursor, JoinPrimary is empty, or JoinPrimary equals
                    // either getCmdGEOUID identifier; any other JoinPrimary text becomes the whole
                    // trailing clause.
                    if (cursorSql[_cursor].disableJoinPrimary ||
                    __Global.IsStringEmpty(JoinPrimary) ||
                    (LorlaRel.RTL.__Global.CompareText(JoinPrimary, "") == 0) || (LorlaRel.RTL.__Global.CompareText(JoinPrimary, getCmdGEOUID(0)) == 0)||LorlaRel.RTL.__Global.CompareText(JoinPrimary, getCmdGEOUID(1)) == 0)
                     OracleText = LorlaRel.RTL.__Global.Format( " AND @.@GEOMETRY_ID IS NOT NULL " +
                                          "ORDER BY @.@GEOMETRY_ID ASC ",
                                          new object[] {getCmdGEOUID(1)}
                                        ) ;
                    else
                      OracleText = LorlaRel.RTL.__Global.Format( "@", new object[] {JoinPrimary} ) ;
                  }

                  // Grid cell bounds default to 0; they receive values only in the grid-index
                  // branch and are passed only to commands 59 and 65.
                  long LCmd1 = 0 ;
                  long LCmd2 = 0 ;
                  long LCmd3 = 0 ;
                  long LCmd4 = 0 ;

                  // Only geometry and geography storage build a relation filter here; for SDO
                  // storage the filter is built later, inside the extent branch.
                  if ( storTypeIsGeometry() ||
                    storTypeIsGeography() )
                  {
                    // Both a shape and a non-empty DE-9IM pattern are needed; if either is
                    // missing, all three filter strings are set to "" and the unfiltered commands
                    // are chosen.
                    if ((_shape != null) && !__Global.IsStringEmpty(_de9i))
                      {
                        // The shape is passed as hex WKB to SQL Server's geometry::STGeomFromWKB,
                        // together with the layer's csId as SRID.
                        StGeometry    = LorlaRel.RTL.__Global.Format("geometry::STGeomFromWKB(0x{0}, {1})", new object[] { __Global.GisExportWKB2Hex(_shape), csId }) ;
                        StGeometryCmd = _de9i          ;

                        // The pattern copy gets idx2 - idx1 + 1 trailing spaces when idx1 <= idx2;
                        // the do-while runs after idx2 is incremented and stops when idx1 reaches
                        // it, so it appends at least one space whenever it runs.
                        int idx1 = __Global.StringFirst();
                        int idx2 = 9 - __Global.StringLast(_de9i);
                        if (idx1 <= idx2)
                            {idx2++;do{StGeometryCmd = StGeometryCmd + " ";}while(++idx1 != idx2);}

                        // The relation filter is a fragment starting with a comma, so the commands
                        // that take it insert it directly after their column list.
                        StGeometryFilter = LorlaRel.RTL.__Global.Format(", @@ = @ FILTER (SCHEMA GisBd, TABLE @ WHERE @=@)",
                            new object[] {nameColumnGeometry, StGeometry, StGeometryCmd}) ;
                        }
                    else
                        {
                        StGeometry = "";
                        StGeometryCmd = "" ;
                        StGeometryFilter = "";
                        }

                  }

                  // Since !(!Sdo ? Geometry : true) equals !(Sdo || Geometry), extent filtering is
                  // skipped when the first grid size is not positive and storage is none of SDO,
                  // geometry or geography, or whenever the raw extent is the whole world; for
                  // example, SDO storage with a whole-world extent takes this first branch.
                  if (( ( idxGridSize1 <= 0 ) &&
                        !(!storTypeIsSdoGeometry() ? storTypeIsGeometry() : true) &&
                        !storTypeIsGeography()
                      ) || __Global.GisIsWholeWorld( cursorState[_cursor].curRawExtent )
                     ) {

               // An empty query, or one marked fullSearch, selects the full-dump commands;
               // otherwise the expanded StQuery is inserted into the query variants.
               if (__Global.IsStringEmpty(StQuery) || cursorSql[_cursor].fullSearch)
                        {
                // fulldump
                 memGID = 0 ;
                 // Geometry and geography read TableFeatures and use command 73 or 74 depending on
                 // whether a relation filter exists; SDO uses 67, ST uses 68, and other storage
                 // joins ViewFeatures to TableGeometry through nameColumnFeaUid with 69.
                 if ( storTypeIsGeometry() ||
                            storTypeIsGeography()) {
                            if (!__Global.IsStringEmpty(StGeometryFilter))
                                oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(73), new object[] { TableFeatures, StGeometryFilter, OracleText }), _cursor);
                            else
                                oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(74), new object[] { TableFeatures, OracleText }), _cursor);
                        } else {
                            if (storTypeIsSdoGeometry())
                                oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd( 67 ),
                                new object[] {
                                 columnsNames,
                                 castGeometry,
                                 TableGeometry,
                                 OracleText
                                } ), _cursor
                                 );
                           else
                            if (storTypeIsStGeometry())
                                oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd( 68 ),
                                new object[] {
                                 columnsNames,
                                 castGeometry,
                                 TableGeometry,
                                 OracleText
                                } ), _cursor
                                 );
                           else
                                oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd( 69 ),
                                    new object[] {
                                        ViewFeatures,
                                        TableGeometry,
                                        nameColumnFeaUid,
                                        OracleText
                                        } ), _cursor
                                    );
                        }
                        } else
                        {
                // query
                memGID = 0 ;
                            // Same selection as the full dump, with StQuery added: 75/76 for
                            // geometry and geography, 70 for SDO, 71 for ST, 72 for the feature
                            // view and geometry table join.
                            if (storTypeIsGeometry() ||
                            storTypeIsGeography()) {
                            if (!__Global.IsStringEmpty(StGeometryFilter))
                                oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(75) ,
                                new object[] { 
                                TableFeatures,
                                StQuery,
                                StGeometryFilter,
                                OracleText
                                }), _cursor);
                            else
                                oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(76) ,
                                new object[] { 
                                TableFeatures,
                                StQuery,
                                OracleText
                                }), _cursor);
                        } else
                    if (storTypeIsSdoGeometry())
                          oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd( 70 ) ,
                                new object[] {
                                columnsNames,
                                castGeometry,
                                TableGeometry,
                                StQuery,
                                OracleText
                                 }), _cursor
                                 );
                        else
                            if (storTypeIsStGeometry())
                                 oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd( 71 ) ,
                                new object[] {
                                columnsNames,
                                castGeometry,
                                TableGeometry,
                                StQuery,
                                OracleText
                                 }), _cursor
                                 );
                        else
                            oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd( 72 ) ,
                                new object[] {
                                ViewFeatures,
                                TableGeometry,
                                StQuery,
                                nameColumnFeaUid,
                                OracleText
                                 }), _cursor
                                 );
                }
                } else {

                    // This case covers SDO and grid-index storage: the cursor extent is
                    // intersected with a ±1e37 box to bound it before it is divided into grid
                    // cells.
                    if ( !storTypeIsStGeometry() && !storTypeIsGeography() && !storTypeIsGeometry() )
                    {
                        // GisCommonExtent of the cursor extent and the huge box keeps ordinary
                        // extents unchanged and only limits values beyond ±1e37.
                        MyExtent = __Global.GisCommonExtent( cursorState[_cursor].curExtent, __Global.GisExtent(-1e+37, -1e+37, 1e+37, 1e+37));

                        if ( idxGridSize1 > 0 ) {
                            // Level-1 cell bounds are the truncated offsets from falseX/falseY
                            // divided by the cell size; for example, XMin 150, falseX 100 and
                            // idxGridSize1 10 give Trunc(50 / 10) = 5.
                            LCmd1 = LorlaRel.RTL.__Global.Trunc( (MyExtent.XMin - falseX) / idxGridSize1 ) ;
                            LCmd2 = LorlaRel.RTL.__Global.Trunc( (MyExtent.XMax - falseX) / idxGridSize1 ) ;
                            LCmd3 = LorlaRel.RTL.__Global.Trunc( (MyExtent.YMin - falseY) / idxGridSize1 ) ;
                            LCmd4 = LorlaRel.RTL.__Global.Trunc( (MyExtent.YMax - falseY) / idxGridSize1 ) ;
                            // The level-1 clause starts with an empty prefix; the level-2 and
                            // level-3 clauses are appended to this string, so StGeometryCmd ends
                            // up holding one clause for each level with a positive grid size.
                            StGeometryCmd = LorlaRel.RTL.__Global.Format( getCmd( 152 ),
                                  new object[] { "", LCmd1, LCmd2,
                                                 LCmd3, LCmd4
                                               }
                                                   ) ;
                        }

                        if ( idxGridSize2 > 0 ) {
                            // Level-2 cells are offset by 0x0100 * 0x010000 = 16,777,216; with
                            // XMin 150, falseX 100 and idxGridSize2 100, Trunc(0.5) = 0, so LCmd1
                            // = 16,777,216.
                            LCmd1 = LorlaRel.RTL.__Global.Trunc( (MyExtent.XMin - falseX) / idxGridSize2 ) + 0x0100 * 0x010000 ;
                            LCmd2 = LorlaRel.RTL.__Global.Trunc( (MyExtent.XMax - falseX) / idxGridSize2 ) + 0x0100 * 0x010000 ;
                            LCmd3 = LorlaRel.RTL.__Global.Trunc( (MyExtent.YMin - falseY) / idxGridSize2 ) + 0x0100 * 0x010000 ;
                            LCmd4 = LorlaRel.RTL.__Global.Trunc( (MyExtent.YMax - falseY) / idxGridSize2 ) + 0x0100 * 0x010000 ;
                            StGeometryCmd = StGeometryCmd + LorlaRel.RTL.__Global.Format( getCmd( 152 ),
                                    new object[] { PREFIX_Level2, LCmd1, LCmd2,
                                                   LCmd3, LCmd4
                                                 }
                                                 ) ;
                        }

                        if ( idxGridSize3 > 0 ) {
                            // Level-3 cells use an offset of 0x0200 * 0x010000 = 33,554,432, twice
                            // the level-2 one, so level-3 values never coincide with level-2
                            // values below that offset.
                            LCmd1 = LorlaRel.RTL.__Global.Trunc( (MyExtent.XMin - falseX) / idxGridSize3 ) + 0x0200 * 0x010000 ;
                            LCmd2 = LorlaRel.RTL.__Global.Trunc( (MyExtent.XMax - falseX) / idxGridSize3 ) + 0x0200 * 0x010000 ;
                            LCmd3 = LorlaRel.RTL.__Global.Trunc( (MyExtent.YMin - falseY) / idxGridSize3 ) + 0x0200 * 0x010000 ;
                            LCmd4 = LorlaRel.RTL.__Global.Trunc( (MyExtent.YMax - falseY) / idxGridSize3 ) + 0x0200 * 0x010000 ;
                            StGeometryCmd = StGeometryCmd + LorlaRel.RTL.__Global.Format( getCmd( 152 ),
                                    new object[] { PREFIX_Level3, LCmd1, LCmd2,
                                                   LCmd3, LCmd4
                                                 }
                                                 ) ;
                        }
                        // The grid bounds are then replaced by extent coordinates scaled to
                        // integers; for example, XMin 150, falseX 100 and scaleXY 1000 give LCmd1
                        // = Trunc(50 * 1000) = 50000.
                        LCmd1 = LorlaRel.RTL.__Global.Trunc( (MyExtent.XMin - falseX) * scaleXY ) ;
                        LCmd2 = LorlaRel.RTL.__Global.Trunc( (MyExtent.XMax - falseX) * scaleXY ) ;
                        LCmd3 = LorlaRel.RTL.__Global.Trunc( (MyExtent.YMin - falseY) * scaleXY ) ;
                        LCmd4 = LorlaRel.RTL.__Global.Trunc( (MyExtent.YMax - falseY) * scaleXY ) ;
                    }
                    else
                    {
                        // For ST, geometry and geography storage, the cursor extent is clipped to
                        // the layer Extent side by side; for example, cursor XMin -10 and layer
                        // XMin 0 give MyExtent.XMin = 0, while cursor XMax 5 inside a layer XMax
                        // 20 stays 5.
                        if ( cursorState[_cursor].curExtent.XMin < Extent.XMin )
                          MyExtent.XMin = Extent.XMin ;
                        else
                          MyExtent.XMin = cursorState[_cursor].curExtent.XMin ;

                        if ( cursorState[_cursor].curExtent.XMax > Extent.XMax )
                          MyExtent.XMax = Extent.XMax ;
                        else
                          MyExtent.XMax = cursorState[_cursor].curExtent.XMax ;

                        if ( cursorState[_cursor].curExtent.YMin < Extent.YMin )
                          MyExtent.YMin = Extent.YMin ;
                        else
                          MyExtent.YMin = cursorState[_cursor].curExtent.YMin ;

                        if ( cursorState[_cursor].curExtent.YMax > Extent.YMax )
                          MyExtent.YMax = Extent.YMax ;
                        else
                          MyExtent.YMax = cursorState[_cursor].curExtent.YMax ;
                    }

                    // SDO storage gets its relation filter only here, and only with both a shape
                    // and a DE-9IM pattern; it is a CASE expression that applies sdo_func only
                    // when sdo_filter returns 'TRUE', otherwise NULL.
                    if (storTypeIsSdoGeometry() &&
                      (_shape != null) && !__Global.IsStringEmpty(_de9i))
                        StGeometryFilter = LorlaRel.RTL.__Global.Format( ", @@ = CASE WHEN (sdo_filter (@,@(@,@@)) = 'TRUE') THEN " +
                            "sdo_func(@,@(@,@@),@) ELSE NULL END",
                        new object[] {nameColumnGeometry,
                            ExportShapeToAltWKB(_shape),
                            getSRID(),  ShapeWKTType(_shape),ShapeWKBType(_shape),
                            ShapeDimension(_shape),
                            _de9i}
                        );

                     // Full dump within the extent: geometry and geography use 77/78; SDO uses 56
                     // with the filter or 55 without; ST uses 58 (with WKT, srId and the pattern)
                     // or 57; grid storage uses 59 with the level clauses and the scaled bounds
                     // LCmd1..LCmd4.
                     if (__Global.IsStringEmpty(StQuery) || cursorSql[_cursor].fullSearch)
                        {
                      // fulldump
                      memGID = 0 ;
                            if (storTypeIsGeometry() ||
                            storTypeIsGeography()) {
                            // GF is always passed as "" and fills a fixed slot in the geometry
                            // command arguments.
                            String GF;
                            GF = "";
                            // The extent is passed as ten numbers forming a closed ring (XMin,YMin
                            // → XMax,YMin → XMax,YMax → XMin,YMax → XMin,YMin), written by
                            // DotFloatToStr, followed by csId; the SQL text therefore always uses
                            // dots in numbers, whatever the locale.
                            if (!__Global.IsStringEmpty(StGeometryFilter))
                                oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(77),new object[] {
                                    TableFeatures, GF, StGeometryFilter,
                                getCmdGEOMETRY(), layerConfig,
                                __Global.DotFloatToStr( MyExtent.XMin ), __Global.DotFloatToStr( MyExtent.YMin ),
                                __Global.DotFloatToStr( MyExtent.XMax ), __Global.DotFloatToStr( MyExtent.YMin ),
                                __Global.DotFloatToStr( MyExtent.XMax ), __Global.DotFloatToStr( MyExtent.YMax ),
                                __Global.DotFloatToStr( MyExtent.XMin ), __Global.DotFloatToStr( MyExtent.YMax ),
                                __Global.DotFloatToStr( MyExtent.XMin ), __Global.DotFloatToStr( MyExtent.YMin ),
                                LorlaRel.RTL.__Global.IntToStr( csId ),
                            OracleText
                            }), _cursor);
                            else
                                oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(78), new object[] {
                                    TableFeatures, GF,
                                getCmdGEOMETRY(), layerConfig,
                                __Global.DotFloatToStr( MyExtent.XMin ), __Global.DotFloatToStr( MyExtent.YMin ),
                                __Global.DotFloatToStr( MyExtent.XMax ), __Global.DotFloatToStr( MyExtent.YMin ),
                                __Global.DotFloatToStr( MyExtent.XMax ), __Global.DotFloatToStr( MyExtent.YMax ),
                                __Global.DotFloatToStr( MyExtent.XMin ), __Global.DotFloatToStr( MyExtent.YMax ),
                                __Global.DotFloatToStr( MyExtent.XMin ), __Global.DotFloatToStr( MyExtent.YMin ),
                                LorlaRel.RTL.__Global.IntToStr( csId ),
                            OracleText
                            }), _cursor);
                        } else

                          if (storTypeIsSdoGeometry())
                              if ((_shape != null) && !__Global.IsStringEmpty(_de9i))
                                oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd( 56 ),
                                new object[] { 
                                    columnsNames,
                                    castGeometry,
                                    TableGeometry,
                                    nameColumnGeometry,
                                    getFullExtentCmd(),
                                    getSRID(),
                                    assemblyExtentAsText(MyExtent, MyExtent),
                                    StGeometryFilter,
                              OracleText
                                        }), _cursor
                                   );
                              else
                                  oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(55), new object[] {
                                    columnsNames,
                                    castGeometry,
                                    TableGeometry,
                                    nameColumnGeometry,
                                    getFullExtentCmd(),
                                    getSRID(),
                                    assemblyExtentAsText(MyExtent, MyExtent),
                                    OracleText
                                }), _cursor
                                 );
                          else
                              if (storTypeIsStGeometry())
                                  if ((_shape != null) && !__Global.IsStringEmpty(_de9i))
                                oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd( 58 ),
                                new object[] { 
                                    columnsNames,
                                    TableGeometry,
                                    __Global.DotFloatToStr( MyExtent.XMin ), __Global.DotFloatToStr( MyExtent.YMin ),
                                    __Global.DotFloatToStr( MyExtent.XMax ), __Global.DotFloatToStr( MyExtent.YMax ),
                                _shape.ExportToWKT(),
                                srId,
                                    _de9i,
                                    OracleText
                                        }), _cursor
                                   );
                                  else
                                  oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd( 57 ),
                                new object[] { 
                                    columnsNames,
                                    TableGeometry,
                                    __Global.DotFloatToStr( MyExtent.XMin ), __Global.DotFloatToStr( MyExtent.YMin ),
                                    __Global.DotFloatToStr( MyExtent.XMax ), __Global.DotFloatToStr( MyExtent.YMax ),
                                OracleText 
                                        }), _cursor
                                   );
                        else
                            oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd( 59 ) ,
                                new object[] {
                                ViewFeatures,
                                TableGeometry,
                                TableIndex,
                                StGeometryCmd,
                                LCmd1, LCmd2, LCmd3, LCmd4,
                                nameColumnFeaUid,
                                OracleText
                                 }), _cursor
                                 );
                } else {

                // query
                memGID = 0 ;

                            // Query branch within the extent mirrors the full dump with StQuery
                            // added: 79/80 for geometry and geography, 62/61 for SDO, 64/63 for
                            // ST, 65 for grid storage.
                            if (storTypeIsGeometry() ||
                            storTypeIsGeography()) {
                            String GF;
                            GF = "";
                            // Commands 79 and 80 differ only in whether the relation filter
                            // argument is present, so the argument list must match the chosen
                            // command.
                            if (!__Global.IsStringEmpty(StGeometryFilter))
                                oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(79) , new object[] { 
                                    TableFeatures, GF,
                                StQuery,
                                StGeometryFilter,                                
                                getCmdGEOMETRY(), layerConfig,
                                __Global.DotFloatToStr( MyExtent.XMin ), __Global.DotFloatToStr( MyExtent.YMin ),
                                __Global.DotFloatToStr( MyExtent.XMax ), __Global.DotFloatToStr( MyExtent.YMin ),
                                __Global.DotFloatToStr( MyExtent.XMax ), __Global.DotFloatToStr( MyExtent.YMax ),
                                __Global.DotFloatToStr( MyExtent.XMin ), __Global.DotFloatToStr( MyExtent.YMax ),
                                __Global.DotFloatToStr( MyExtent.XMin ), __Global.DotFloatToStr( MyExtent.YMin ),
                                LorlaRel.RTL.__Global.IntToStr( csId ),
                            OracleText
                            }), _cursor);
                            else
                                oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(80) , new object[] { 
                                    TableFeatures, GF,
                                StQuery,
                                getCmdGEOMETRY(), layerConfig,
                                __Global.DotFloatToStr( MyExtent.XMin ), __Global.DotFloatToStr( MyExtent.YMin ),
                                __Global.DotFloatToStr( MyExtent.XMax ), __Global.DotFloatToStr( MyExtent.YMin ),
                                __Global.DotFloatToStr( MyExtent.XMax ), __Global.DotFloatToStr( MyExtent.YMax ),
                                __Global.DotFloatToStr( MyExtent.XMin ), __Global.DotFloatToStr( MyExtent.YMax ),
                                __Global.DotFloatToStr( MyExtent.XMin ), __Global.DotFloatToStr( MyExtent.YMin ),
                                LorlaRel.RTL.__Global.IntToStr( csId ),
                            OracleText
                            }), _cursor);
                        } else

                          if (storTypeIsSdoGeometry())
                              if ((_shape != null) && !__Global.IsStringEmpty(_de9i))
                                  oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(62), new object[] { 
                                    columnsNames                                   ,
                                    castGeometry                                    ,
                                    TableGeometry                                   ,
                                    StQuery                                         ,
                                    nameColumnGeometry                            ,
                                    getFullExtentCmd()                          ,
                                    getSRID()                                       ,
                                    assemblyExtentAsText(MyExtent, MyExtent)                      ,
                                    StGeometryFilter,
                                    OracleText
                    }), _cursor
                                   );
                              else
                                  oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(61), new object[] { 
                                    columnsNames                                   ,
                                    castGeometry                                    ,
                                    TableGeometry                                   ,
                                    StQuery                                         ,
                                    nameColumnGeometry                             ,
                                    getFullExtentCmd()                             ,
                                    getSRID()                                       ,
                                    assemblyExtentAsText(MyExtent, MyExtent)                      ,
                                    OracleText
                    }), _cursor
                                   );
                    else
                        if (storTypeIsStGeometry())
                              if ((_shape != null) && !__Global.IsStringEmpty(_de9i))
                                oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd( 64 ),
                                new object[] { 
                                    columnsNames,
                                    TableGeometry,
                                    StQuery,
                                    __Global.DotFloatToStr( MyExtent.XMin ), __Global.DotFloatToStr( MyExtent.YMin ),
                                    __Global.DotFloatToStr( MyExtent.XMax ), __Global.DotFloatToStr( MyExtent.YMax ),
                                    _shape.ExportToWKT(),
                                    srId,
                                    _de9i,
                                    OracleText
                    }), _cursor
                                   );
                              else
                        oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd( 63 ),
                                new object[] { 
                                    columnsNames,
                                    TableGeometry,
                                    StQuery,
                                    __Global.DotFloatToStr( MyExtent.XMin ), __Global.DotFloatToStr( MyExtent.YMin ),
                                    __Global.DotFloatToStr( MyExtent.XMax ), __Global.DotFloatToStr( MyExtent.YMax ),
                                    OracleText
                    }), _cursor
                                   );
                    else
                        oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd( 65 ) ,
                                new object[] {
                                ViewFeatures,
                                TableGeometry,
                                TableIndex,
                                StGeometryCmd,
                                LCmd1, LCmd2, LCmd3, LCmd4,
                                StQuery,
                                nameColumnFeaUid,
                                OracleText
                                 }), _cursor
                                 );
                }
                }

					  // Reset only after a command has been opened; isFirst tells the next
					  // cursorNext call not to move past the first row.
					  cursorSql[_cursor].isEof   = false ;
					  cursorSql[_cursor].isFirst = true  ;
                  

                  // Reads the first matching shape, so after cursorFirst returns, cursorShape
                  // already gives the first result or cursorEof is true.
                  cursorNext( _cursor ) ;
                }
                catch {
                  // Any failure while building or opening the query ends the cursor quietly,
                  // leaving currShape null.
                  cursorSql[_cursor].isEof = true ;
                }

            }

            /// <summary>
            /// Go to the next shape.
            /// </summary>
            /// <param name="_cursor">cursor index</param>
            protected internal override void cursorNext( int _cursor = 0 )
            {
                // Counts loop passes so the hourglass is checked every 1000 iterations rather than
                // on every row.
                int mv = 0;
                try {
                    while ( !cursorEof(_cursor) ) {
                      mv++;
                      // When HourglassShake returns true, the loop stops with currShape null but
                      // isEof unchanged, so cursorEof stays false while cursorShape falls back to
                      // the base shape.
                      if ( mv % 1000 == 0 ) {
                        if ( HourglassShake() ) {
                          cursorSql[_cursor].currShape = null ;
                          break;
                        }
                      }
                      // Cleared each pass so a shape rejected below never carries over to the next
                      // iteration.
                      cursorSql[_cursor].currShape = null ;

                      // The first call after cursorFirst skips MoveNext because isFirst is still
                      // true, so the first row is read and not skipped.
                      if (!oGisDb.sqlQueryEof(_cursor) && !(cursorSql[_cursor].isFirst))
                        oGisDb.sqlQueryMoveNext(_cursor);

					  cursorSql[_cursor].isFirst = false ;
                      // While SQL rows remain, a row that readShape turns into no shape is
                      // skipped; the candidate list is used only once the query reaches EOF.
                      if (!oGisDb.sqlQueryEof(_cursor))
                      { 
                        readShape(_cursor);
                        if ( cursorSql[_cursor].currShape == null ) continue ;
                      }

                      if ( cursorSql[_cursor].currShape == null ) {
                        // When the SQL rows are used up, shapes come from nextCandidate; when it
                        // returns null, the SQL query is at EOF at this point, so the cursor is
                        // marked as finished.
                        cursorSql[_cursor].currShape = nextCandidate( _cursor ) ;
                        if ( cursorSql[_cursor].currShape == null ) {
                          if (oGisDb.sqlQueryEof(_cursor))
                             cursorSql[_cursor].isEof = true ;
                          continue ;
                        }
                      }
                      // Every accepted shape, whether read from SQL or taken from the candidates,
                      // is passed to removeCandidate before filtering.
                      removeCandidate( _cursor, cursorSql[_cursor].currShape ) ;
                      // Deleted shapes are skipped only when the cursor was opened with
                      // skipDeleted.
                      if ( ( cursorState[_cursor].curSkipDeleted ) &&
                           ( cursorSql[_cursor].currShape.IsDeleted )
                         )
                        continue ;

                      // isInScope is applied only to editable shapes, in full-search mode, when a
                      // relation shape or related shape is set on the cursor, or during painting
                      // with a nonzero SmartSize; any other shape is accepted without the scope
                      // test.
                      if ( ( ( cursorSql[_cursor].currShape.IsEditable || cursorSql[_cursor].fullSearch ) ||
                               (cursorState[_cursor].curShape != null) ||
                               (cursorState[_cursor].curRelShape != null) ||
                               (( Viewer != null ) && Viewer.InPaint && ( cursorSql[_cursor].currShape.SmartSize != 0 )
                           )
                        )
                        &&
                        !isInScope( cursorSql[_cursor].currShape, _cursor )
                         )
                        continue ;

                      break ;
                    }
                }
                catch {
                   // An exception during reading ends the cursor instead of propagating to the
                   // caller.
                   cursorSql[_cursor].isEof = true ;
                }

            }


            /// <summary>
            /// Check if cursor's EOF was reached
            /// </summary>
            /// <param name="_cursor">cursor index</param>
            /// <returns>True if EOF was reached</returns>
            protected internal override bool cursorEof(int _cursor = 0 )
            {
                return cursorSql[_cursor].isEof;
            }

            /// <summary>
            /// Returns current shape object.
            /// </summary>
            /// <param name="_cursor">cursor index</param>
            /// <returns>Current shape object. Returns null if no shape is
            /// available.</returns>
            protected internal override DRAROVEL_Shape cursorShape(int _cursor = 0 )
            {
                DRAROVEL_Shape retr;

                // A shape held by this SQL cursor takes priority; otherwise the base class
                // supplies one, and per the summary it may be null.
                if ( cursorSql[_cursor].currShape != null )
                  retr = cursorSql[_cursor].currShape ;
                else
                  retr = base.cursorShape( _cursor ) ;

                return retr ;
            }

       #endregion


        #region DISPOSE
            /// <summary>
            /// Adds nothing of its own; cleanup is done entirely by the base class.
            /// </summary>
            protected override void doDestroy()
            {
                base.doDestroy();
            }
        #endregion  DISPOSE

		#region CONSTRUCTORS
		/// <summary>
		/// Default constructor.
		/// </summary>
		public DRAROVEL_LayerSqlSdeAbstract(): base()
		{
			// The subtype set gains Database on top of whatever the base constructor set.
			FSubType = __Global.ConvertSubTypeSet( __Global.ConvertSubTypeSet( FSubType ) + new Set<DRAROVEL_LayerSubType>().Include( DRAROVEL_LayerSubType.Database ) ) ;
		}
		#endregion

		#region ALL METHODS PROC DECLARATIONS
		/// <inheritdoc/>
        public override void Build( string           _path,
                                    DRAROVEL_Extent      _extent,
                                    DRAROVEL_ShapeType    _type,
                                    DRAROVEL_DimensionType   _dim ) {
			// The base Build runs first; a read-only layer then stops here without touching any
			// database.
			base.Build(_path, _extent, _type, _dim);

			if ( IsReadOnly )
				return ;

			// A non-empty path means tables are created for that path through a separate instance;
			// an empty path uses this layer's own connection and skips dropping the table.
			if ( !__Global.IsStringEmpty( _path ) ) {
					// The temporary layer is created with Activator from the actual runtime type,
					// so every concrete subclass needs a public parameterless constructor.
					DRAROVEL_LayerSqlSdeAbstract l = System.Activator.CreateInstance( this.GetType() ) as DRAROVEL_LayerSqlSdeAbstract;
						// SQL parameters and the SQL-execute handler are copied before the
						// connection so the temporary layer connects with the same settings and
						// notifications.
						l.FSQLParameters.Assign(FSQLParameters);
						l.oGisDb.OnSQLExecute = oGisDb.OnSQLExecute;
				try {
						l.CS = CS ;
						l.FOnPassword   = FOnPassword   ;
						l.Path          = _path         ;

						// The temporary layer must be connected before the checks below, because
						// they read oGisDb and storageName.
						l.macroConnect() ;

						// The names are compared exactly against upper-cased literals, so a
						// storageName differing only in case is treated as unsupported and raises
						// the unimplemented error.
						if( l.oGisDb.IsMsSql &&
							 ( l.storageName != LorlaRel.RTL.__Global.UpperCase("LorlaRel MSSQL10" ) ) &&
							 ( l.storageName != LorlaRel.RTL.__Global.UpperCase("LorlaRel MSSQL11" ) ) &&
							 ( l.storageName != LorlaRel.RTL.__Global.UpperCase("LorlaRel MSSQL12" ) ) &&
							 ( l.storageName != LorlaRel.RTL.__Global.UpperCase("LorlaRel MSSQL13" ) )
						)
							 throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_UNIMPLEMENTED ), "", 0 );

						// Without the OCI provider, Oracle is accepted only for the listed SE
						// storage names.
						if( l.oGisDb.IsOracle && ( ! l.enabledOciProvider() ) &&
							 ( l.storageName != LorlaRel.RTL.__Global.UpperCase("LorlaRel ORACLESE9" ) ) &&
							 ( l.storageName != LorlaRel.RTL.__Global.UpperCase("LorlaRel ORACLESE10" ) ) &&
							 ( l.storageName != LorlaRel.RTL.__Global.UpperCase("LorlaRel ORACLESE11" ) )
						)
							 throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_UNIMPLEMENTED ), "", 0 );

						// With the OCI provider, a different list of Oracle storage names is
						// accepted.
						if( l.oGisDb.IsOracle && ( l.enabledOciProvider() ) &&
							 ( l.storageName != LorlaRel.RTL.__Global.UpperCase("LorlaRel ORACLE9" ) ) &&
							 ( l.storageName != LorlaRel.RTL.__Global.UpperCase("LorlaRel ORACLE10" ) ) &&
							 ( l.storageName != LorlaRel.RTL.__Global.UpperCase("LorlaRel ORACLE11" ) ) &&
							 ( l.storageName != LorlaRel.RTL.__Global.UpperCase("LorlaRel ORACLE12" ) )
						)
							 throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_UNIMPLEMENTED ), "", 0 );

						// The requested dimension is added to the supported set and made the
						// default before the table is created.
						l.SupportedDimensions = __Global.ConvertDimensionSet( __Global.ConvertDimensionSet( l.SupportedDimensions ) + new Set<DRAROVEL_DimensionType>().Include( _dim ) );
						l.DefaultDimension = _dim;
						// XYZM sets both flags, XYZ sets only hasElevation and XYM only
						// hasMeasure, leaving the other flag unchanged; any other dimension clears
						// both.
						if ( _dim == DRAROVEL_DimensionType.XYZM ) {
							l.hasElevation = true;
							l.hasMeasure = true;
						}
						else if ( _dim == DRAROVEL_DimensionType.XYZ ) {
							l.hasElevation = true;
						}
						else if ( _dim == DRAROVEL_DimensionType.XYM ) {
							l.hasMeasure = true;
						}
						else {
							l.hasElevation = false;
							l.hasMeasure = false;
						}

						try {
							try {
								// Failures while creating the master table are ignored, so Build
								// continues with the table itself.
								l.macroMasterCreate(); 
							}
							catch {
							}
							try {
								// Drop errors are ignored, so a missing table does not stop
								// creation; any existing table for this path is lost.
								l.macroTableDrop();
							}
							catch {
							}
							// Table creation errors are not caught, so they reach the caller after
							// the finally blocks disconnect and free the temporary layer.
							l.macroTableCreate(
								_extent,
								_type
							); 
						}

						 finally {
							// The temporary layer is disconnected whether creation succeeded or
							// failed.
							l.macroDisconnect() ;
						}
				}
				finally {
					object obj = l ;
					// FreeObject receives the temporary layer through an object reference and is
					// called in this finally block, so the layer is released even when a storage
					// check throws.
					__Global.FreeObject( ref obj ) ;
				}
			}
			else {
				// This branch connects this layer itself and never drops an existing table before
				// creating it.
				macroConnect() ;
				try {
					try {
						// As above, master-table errors are swallowed.
						macroMasterCreate(); 
					}
					catch {
					}
					macroTableCreate(
						 _extent,
						 _type
					); 
				}

				 finally {
					// The connection opened by macroConnect is closed even when macroTableCreate
					// throws.
					macroDisconnect() ;
				}
			}
       }



		#endregion ALL METHODS PROC DECLARATIONS
	}

}
