/*
 * Moves shapes between vector layers and an SQL-backed SDE layer, and maintains that layer's
 * database tables. ImportLayer drops the target table and rebuilds it from another layer's
 * structure and shapes. MergeLayer appends shapes to the existing table. SaveData writes only
 * modified in-memory shapes. All three stream shapes through macroShapeUpdate between
 * macroUpdateStart and macroUpdateEnd, and record the accumulated Extent through
 * macroMasterUpdate. RebuildSpatialIndex refills the index table on up to three grid levels,
 * GetShape and GetLastUid combine in-memory state with database cursors, and private helpers
 * derive decimal scale factors from coordinate text and convert dates to Unix seconds.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Windows.Forms;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Xml.Serialization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Shapes;
    using System.Windows.Threading;
    using l = LorlaRel.RTL;

    /// <summary>
    /// Base SDE Layer. Do not use it directly.
    /// </summary>
    public abstract partial class DRAROVEL_LayerSqlSdeAbstract
                                 : DRAROVEL_LayerVectorSqlAbstract
    {
        #region protected

          // Copy the contents of the current layer to another layer.
          // <param name="_layer">layer to which contents will be copied</param>
          // <param name="_extent">The area that is to be saved</param>
          // <param name="_type">Type of shape to be saved</param>
          // <param name="_scope">search scope expression</param>
          // <param name="_truncated">if true then shapes exceeding _extent will be truncated</param>
          public override void ImportLayer( DRAROVEL_LayerVector _layer,
                                            DRAROVEL_Extent _extent,
                                            DRAROVEL_ShapeType _type,
                                            String _scope,
                                            bool _truncated
                                          )
          {
              unsafe
              {
                  // A read-only layer or a missing source makes the call a silent no-op: no table
                  // is touched and no busy events fire.
                  if ( IsReadOnly )
                      return ;

                  if ( _layer == null )
                      return ;

                  int         uidCnt        ;
                  DRAROVEL_Shape  tmp           ;
                  DRAROVEL_ShapeType tShpType   ;
                  bool        initExts      ;
                  uint        c             = 0;
                  int         iSize1        ;
                  bool        bBusy         = false;

                  // uidCnt is the source's highest UID. It serves only as the total passed to
                  // BusyShake and the busy events, so progress is reported as current UID out of
                  // last UID rather than as a shape count.
                  uidCnt = _layer.GetLastUid();

                  // Extent starts as the source extent, so Build and an early failure see a usable
                  // value. The first shape that passes the filter below replaces it (initExts),
                  // and later shapes only widen it.
                  Extent = _layer.Extent ;

                  tShpType = _type ;
                  initExts = true  ;
                  // An unknown requested type is replaced by the source's DefaultShapeType, so
                  // import normally writes one shape type. tShpType stays unknown only if the
                  // source default is itself unknown, and then the filter below accepts every
                  // type.
                  if ( tShpType == DRAROVEL_ShapeType.gisShapeTypeUnknown )
                      tShpType = _layer.DefaultShapeType ;

                  // The busy display and the busy event are started before the outer try, so the
                  // outer finally that releases them always pairs with this setup. The -1, -1
                  // arguments mark start and end rather than progress.
                  if (_layer.Viewer != null)
                      _layer.Viewer.BusyPrepare(_layer, l.__Global.Format(__Global._rsrc(ref __Global.GIS_RS_BUSY_SAVE), new Object[] { Name }));

                  if ( AssignedEventBusy() )
                      FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(-1, -1, bBusy));

                  // The current feature view is saved here and ViewFeatures is cleared while the
                  // table is rebuilt. The outer finally restores it before Open, so the reopened
                  // layer uses the original view.
                  String tFeat = FViewFeatures;
                  try
                  {
                      // Any failure in this block, including the unimplemented-storage exception
                      // thrown below, lands in the empty handler. The method therefore goes on to
                      // Build either way; only the drop of the old table and the disconnect are
                      // skipped.
                      try
                      {
                          macroConnect();
                          // Each database kind accepts only the listed storage names, and on
                          // Oracle the accepted list depends on whether the OCI provider is
                          // enabled. storageName is compared exactly with the upper-cased literal,
                          // so a mixed-case value would not match.
                          if (
                               (
                                  ( oGisDb.IsMsSql                                          ) &&
                                  (storageName != l.__Global.UpperCase("STSHAPE")           ) &&
                                  (storageName != l.__Global.UpperCase("GEOGRAPHY")         ) &&
                                  (storageName != l.__Global.UpperCase("GEOMETRY")          ) &&
                                  (storageName != l.__Global.UpperCase("POINT")             )
                               ) || (
                                  ( oGisDb.IsOracle                                         ) && ( !enabledOciProvider() ) &&
                                  (storageName != l.__Global.UpperCase("STX_GEOM_OBJ")      ) &&
                                  (storageName != l.__Global.UpperCase("ST_POINT")          ) &&
                                  (storageName != l.__Global.UpperCase("ST_LINESTRING")     )
                               ) || (
                                  ( oGisDb.IsOracle                                         ) && ( enabledOciProvider() ) &&
                                  (storageName != l.__Global.UpperCase("ST_POLYGON")        ) &&
                                  (storageName != l.__Global.UpperCase("SDO_GEOMETRY")      ) &&
                                  (storageName != l.__Global.UpperCase("MDSYS.SDO_GEOMETRY"))
                               )
                             )
                              throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_UNIMPLEMENTED), "", 0);

                          // The existing table is dropped so Build can create it afresh; unlike
                          // MergeLayer, ImportLayer replaces the layer's content.
                          macroTableDrop();
                          macroDisconnect();
                      }
                      catch (Exception)
                      {
                      }

                      ViewFeatures = "";

                      // create SDE table
                      Build(Path, _layer.Extent, tShpType, _layer.DefaultDimension);

                      // The connection closed before Build is reopened here for the structure and
                      // data steps. It is closed again in the outer finally.
                      macroConnect();
                      // SupportedDimensions is converted to a set, extended with the source's
                      // default dimension and converted back. The source dimension is thus added
                      // without dropping dimensions already supported, and a duplicate leaves the
                      // set unchanged.
                      SupportedDimensions = __Global.ConvertDimensionSet(__Global.ConvertDimensionSet(SupportedDimensions) + new l.Set<DRAROVEL_DimensionType>().ek(_layer.DefaultDimension));
                      DefaultDimension    = _layer.DefaultDimension;

                      // The Z and M flags follow DefaultDimension. ZM sets both and 2D clears
                      // both, while Z or M sets only its own flag and leaves the other at its
                      // previous value.
                      if ( DefaultDimension == DRAROVEL_DimensionType.gisDimensionTypeZM )
                      {
                          hasElevation   = true;
                          hasMeasure     = true;
                      }
                      else if ( DefaultDimension == DRAROVEL_DimensionType.gisDimensionTypeZ )
                      {
                          hasElevation   = true;
                      }
                      else if ( DefaultDimension == DRAROVEL_DimensionType.gisDimensionTypeM )
                      {
                          hasMeasure     = true;
                      }
                      else
                      {
                          hasElevation   = false;
                          hasMeasure     = false;
                      }

                      // FDimension is the coordinate count per vertex: 2 for 2D, 3 when either Z
                      // or M is present, and 4 for ZM. Any other dimension value leaves it
                      // unchanged.
                      switch ( DefaultDimension )
                      {
                          case DRAROVEL_DimensionType.gisDimensionType2D :
                                            FDimension = 2;
                                            break;
                          case DRAROVEL_DimensionType.gisDimensionTypeZ  :
                          case DRAROVEL_DimensionType.gisDimensionTypeM  :
                                            FDimension = 3;
                                            break;
                          case DRAROVEL_DimensionType.gisDimensionTypeZM :
                                            FDimension = 4;
                                            break;
                      }

                      // The internal coordinate system is set from the source and the shape type
                      // before the loop, because PrepareExportShape converts each shape into CS.
                      prepareInternalCS(_layer, tShpType ) ;

                      // ViewFeatures is cleared again after Build and the dimension setup, so the
                      // structure import and the shape writes run without a feature view.
                      ViewFeatures = "";

                      // create fields
                      Fields.Clear();
                      // Fields were cleared just above, so the target's field list becomes exactly
                      // the structure copied from the source.
                      ImportStructure( _layer ) ;

                      // create FLD table
                      try
                      {
                          // The field-name length limit for the FLD table comes from the SQL
                          // command set. When the command text is missing or not a number, the
                          // parse throws and 16 is used instead; the value is then passed to
                          // PrepareExportFieldNames.
                          iSize1 = l.__Global.StrToInt(getCmd(DRAROVEL_SQLCommandId.SqlRelationFieldNameSize));
                      }
                      catch( Exception )
                      {
                          iSize1 = 16;
                      }
                      PrepareExportFieldNames( iSize1 );

                      // Order matters here: the table is altered to match the imported fields
                      // before the field list goes to the FLD table and before any shape rows are
                      // inserted.
                      macroTableAlter((DRAROVEL_LayerVector)this);

                      ExportStructureToFLD();

                      // Shape writes run inside an update session and a batch. Both are closed in
                      // the inner finally, even when the loop breaks or throws.
                      macroUpdateStart();
                      macroBeginBatchMode();

                      try
                      {
                          // Loop yields the source shapes inside _extent that match _scope. Each
                          // one is copied and converted to this layer's CS, and clipped to _extent
                          // when _truncated is true. A null result skips the shape.
                          foreach ( DRAROVEL_Shape shp in _layer.Loop( _extent, _scope ) )
                          {
                              // copy passed shape into us, performing scope and projection conversion
                              tmp = shp.PrepareExportShape( CS, _extent, _truncated, true ) ;
                              if ( tmp != null )
                              {
                                  try
                                  {
                                      // Deleted copies and shapes of another type are dropped
                                      // unless tShpType is unknown. The first accepted shape sets
                                      // Extent, and each later one widens it through GisMaxExtent
                                      // before the row is written.
                                      if ( !tmp.IsDeleted                                             &&
                                           (
                                             (
                                                ( tmp.ShapeType == tShpType )            ||
                                                ( tShpType      == DRAROVEL_ShapeType.gisShapeTypeUnknown )
                                             )
                                           ) )
                                      {
                                          if ( initExts )
                                          {
                                              Extent     = tmp.Extent ;
                                              initExts   = false      ;
                                          }
                                          else
                                              Extent = __Global.GisMaxExtent(Extent, tmp.Extent );

                                          macroShapeUpdate( tmp, true ) ;
                                      }
                                  }
                                  finally
                                  {
                                      // When PrepareExportShape returned a new object, that
                                      // temporary copy is owned here and is freed after the write.
                                      // When it returned the source shape itself, the object is
                                      // left alone because it belongs to the source layer's Loop.
                                      if (shp != tmp)
                                      {
                                          Object obj = tmp;
                                          __Global.FreeObject(ref obj);
                                          tmp = (DRAROVEL_Shape)obj;
                                      }
                                  }
                              }

                              // Progress is checked before c is incremented, so it fires when c is
                              // 1, 101, 201 and so on. That is on the 2nd, 102nd and 202nd source
                              // shape, with skipped shapes counted too.
                              if ( c % 100 == 1 )
                              {
                                  if ( _layer.Viewer != null )
                                  {
                                      // BusyShake reports shp.Uid out of uidCnt and may set bBusy;
                                      // the loop then breaks. The inner finally still records the
                                      // master extent for the shapes already written.
                                      _layer.Viewer.BusyShake( _layer, shp.Uid, uidCnt, ref bBusy ) ;
                                      if ( bBusy )
                                          break ;
                                  }

                                  // The event is raised even without a viewer. In that case the
                                  // bBusy it carries is still false, because only BusyShake
                                  // changes it.
                                  if ( AssignedEventBusy() )
                                      FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(shp.Uid, uidCnt, bBusy));
                              }
                              c ++ ;
                          }
                      }
                      finally
                      {
                          // The master record is updated with the extent gathered so far, the
                          // shape type, 2D and an empty table name, whereas MergeLayer passes
                          // Table. If no shape was accepted, Extent is still the source extent set
                          // at the start.
                          macroMasterUpdate( Extent, tShpType, "" , DRAROVEL_DimensionType.gisDimensionType2D);
                          macroUpdateEnd();
                          macroEndBatchMode();
                          FIsModified = false ;
                      }
                  }
                  finally
                  {
                      // The cleanup is wrapped in its own try, so a failure to disconnect or
                      // reopen never prevents the busy display and the busy event from being
                      // released below.
                      try
                      {
                          macroDisconnect();
                          // In-memory items, fields and flags are reset, and the layer is reopened
                          // from the database with the saved feature view. After import the layer
                          // therefore reflects the written table rather than the objects built
                          // during the copy.
                          Items.Clear();
                          Fields.Clear();
                          FIsModified = false ;
                          FIsOpened   = false ;

                          ViewFeatures = tFeat;
                          Open();
                      }
                      catch (Exception) {}


                      if ( _layer.Viewer != null )
                          _layer.Viewer.BusyRelease( _layer ) ;

                      if ( AssignedEventBusy() )
                          FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(-1, -1, bBusy));
                  }
              }
          }

          // Merge the contents of the current layer to another layer.
          // <param name="_layer">layer to which contents will be copied</param>
          // <param name="_extent">The area that is to be saved</param>
          // <param name="_type">Type of shape to be saved</param>
          // <param name="_scope">search scope expression</param>
          // <param name="_truncated">if true then shapes exceeding _extent will be truncated</param>
          // <param name="_restrict">if true then only structure related to _type will be copied</param>
          public override void MergeLayer( DRAROVEL_LayerVector _layer,
                                           DRAROVEL_Extent _extent,
                                           DRAROVEL_ShapeType _type,
                                           String _scope,
                                           bool _truncated,
                                           bool _restrict
                                          )
          {
             unsafe
             {
                // As in ImportLayer, a read-only layer or a null source returns without doing
                // anything.
                if ( IsReadOnly )
                    return ;

                if ( _layer == null )
                    return ;

                  bool        initExts       ;
                  int         uidCnt         ;
                  DRAROVEL_ShapeType tShpType    ;
                  DRAROVEL_Shape  tmp            ;
                  uint        c              ;
                  int         iSize1         ;
                  bool        bBusy          = false;


                  // The connection opened here is left open when the method ends, because neither
                  // finally block below disconnects. Only MS SQL storages are checked next; other
                  // database kinds pass straight through.
                  macroConnect() ;

                  // MergeLayer, unlike ImportLayer, keeps the existing table and adds shapes to
                  // it. On MS SQL only these storages are supported; every other storage throws
                  // before any busy state begins.
                  if ( oGisDb.IsMsSql &&
                       ( storageName != l.__Global.UpperCase("STSHAPE")   ) &&
                       ( storageName != l.__Global.UpperCase("GEOGRAPHY") ) &&
                       ( storageName != l.__Global.UpperCase("GEOMETRY")  ) &&
                       ( storageName != l.__Global.UpperCase("POINT")     ) ) 
                        throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_UNIMPLEMENTED), "", 0);

                  // uidCnt serves only as the progress total for BusyShake and the busy events.
                  uidCnt = _layer.GetLastUid();

                  Extent = Extent ;
                  // A real layer extent is kept, so merged shapes widen it. Only a whole-world
                  // extent, treated as not yet set, is replaced by the first accepted shape's
                  // extent.
                  if ( __Global.GisIsWholeWorld(Extent) )
                      initExts = true ;
                  else
                      initExts = false;

                  c = 0 ;

                  // Unlike ImportLayer, an unknown type is not replaced by the source default, so
                  // merging with gisShapeTypeUnknown accepts shapes of every type.
                  tShpType = _type ;

                  if (_layer.Viewer != null)
                      _layer.Viewer.BusyPrepare(_layer, l.__Global.Format(__Global._rsrc(ref __Global.GIS_RS_BUSY_SAVE), new Object[] { Name }));

                  if ( AssignedEventBusy() )
                      FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(-1, -1, bBusy));

                  try
                  {
                      // create FLD table
                      try
                      {
                          // This is the same field-name length lookup, with the fallback of 16, as
                          // in ImportLayer.
                          iSize1 = l.__Global.StrToInt(getCmd(DRAROVEL_SQLCommandId.SqlRelationFieldNameSize));
                      }
                      catch (Exception)
                      {
                          iSize1 = 16;
                      }
                      PrepareExportFieldNames( iSize1 );

                      // The source's field names are prepared with the same length limit, so both
                      // sides map fields under one limit. The second argument is false only when a
                      // layer is merged into itself.
                      _layer.PrepareExportFieldNames(iSize1, !(this == _layer));

                      // Field structure is merged before any shape is written, so every field a
                      // shape carries already exists in this layer.
                      MergeStructure( _layer, _restrict, true ) ;

                      // Only an update session is opened here. MergeLayer uses no batch mode and
                      // drops no table, so existing rows stay.
                      macroUpdateStart();

                      try
                      {
                          foreach ( DRAROVEL_Shape shp in _layer.Loop( _extent, _scope ) )
                          {
                              // copy passed shape into us, performing scope and projection conversion
                              tmp = shp.PrepareExportShape( CS, _extent, _truncated, true ) ;
                              if ( tmp != null )
                              {
                                  try
                                  {
                                      if ( !tmp.IsDeleted                                             &&
                                           (
                                             (
                                                ( tmp.ShapeType == tShpType )            ||
                                                ( tShpType      == DRAROVEL_ShapeType.gisShapeTypeUnknown )
                                             )
                                           ) )
                                      {
                                          // initExts is true only when the layer extent was whole
                                          // world, and then the first accepted shape replaces it.
                                          // Otherwise every accepted shape widens the existing
                                          // extent.
                                          if ( initExts )
                                          {
                                              Extent      = tmp.Extent ;
                                              initExts    = false      ;
                                          }
                                          else
                                              Extent = __Global.GisMaxExtent(Extent, tmp.Extent ) ;

                                          macroShapeUpdate( tmp, true ) ;
                                      }
                                  }
                                  finally
                                  {
                                      // A copy made by PrepareExportShape is freed here. The
                                      // source's own shape object is left alone.
                                      if (shp != tmp)
                                      {
                                          Object obj = tmp;
                                          __Global.FreeObject(ref obj);
                                          tmp = (DRAROVEL_Shape)obj;
                                      }
                                  }
                              }

                              // The cadence matches ImportLayer: the check comes before c++, so it
                              // fires on the 2nd, 102nd and 202nd source shape.
                              if (c % 100 == 1 )
                              {
                                  if (_layer.Viewer != null)
                                  {
                                      _layer.Viewer.BusyShake( _layer, shp.Uid, uidCnt, ref bBusy ) ;
                                      if ( bBusy )
                                          break ;
                                  }

                                  if ( AssignedEventBusy() )
                                      FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(shp.Uid, uidCnt, bBusy));
                              }
                              c ++ ;
                          }
                      }
                      finally
                      {
                          // The master record is updated with the Table name here, unlike the
                          // empty string in ImportLayer, and with 2D. It runs even when the loop
                          // is stopped or throws.
                          macroMasterUpdate( Extent, tShpType, Table, DRAROVEL_DimensionType.gisDimensionType2D ) ;
                          macroUpdateEnd();
                          FIsModified = false ;
                      }
                  }
                  finally
                  {
                      // Only the busy display and the busy event are released. Items, fields and
                      // the connection are left as they are, so the layer is not reopened after a
                      // merge.
                      if (_layer.Viewer != null)
                          _layer.Viewer.BusyRelease( _layer ) ;

                      if ( AssignedEventBusy() )
                          FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(-1, -1, bBusy));
                  }
              }
          }
        #endregion protected

        #region public

          /// <summary>
          /// Rebuild spatial index.
          /// </summary>
          /// <param name="_gridSize1">Grid Size1</param>
          /// <param name="_gridSize2">Grid Size2</param>
          /// <param name="_gridSize3">Grid Size3</param>
          public void RebuildSpatialIndex( double _gridSize1 ,
                                           double _gridSize2 ,
                                           double _gridSize3
                                         )
          {
              unsafe
              {
                  // A read-only layer keeps its index untouched.
                  if ( IsReadOnly )
                      return ;

                  // check for special cases
                  if ( ( _gridSize1        <= 0d ) ||
                       ( _gridSize2         < 0d ) ||
                       ( _gridSize3         < 0d )    )
                      return ;

                  // A third level without a second one is rejected; for example, (10, 0, 50)
                  // returns here. This also keeps the ratio test below from dividing by a zero
                  // second level.
                  if ( ( _gridSize1         > 0d ) &&
                       ( _gridSize2        == 0d ) &&
                       ( _gridSize3         > 0d )    )
                      return ;

                  // Each used level must be at least three times the one below. (10, 30, 90)
                  // passes, (10, 20, 0) returns because 20/10 = 2, and (10, 40, 100) returns
                  // because 100/40 = 2.5.
                  if ( ( ( _gridSize2         > 0d ) &&
                         ( ( _gridSize2 / _gridSize1 ) < 3d ) ) ||
                       ( ( _gridSize3         > 0d ) &&
                         ( ( _gridSize3 / _gridSize2 )  < 3d ) )    )
                      return ;

                  // The grids are compared with idxGridSize after macroInitSetUp, and identical
                  // values return without touching the index.
                  macroInitSetUp();

                  if ( _gridSize1 == idxGridSize1         &&
                       _gridSize2 == idxGridSize2         &&
                       _gridSize3 == idxGridSize3         )
                      return ;

                  // Only the listed storages on MS SQL and Oracle are accepted; other database
                  // kinds pass this check.
                  if ( ( oGisDb.IsMsSql  &&
                         ( storageName     != l.__Global.UpperCase("ST_GEOMETRY")         ) &&
                         ( storageName     != l.__Global.UpperCase("ST_GEOGRAPHY")        )
                       ) ||
                       ( oGisDb.IsOracle &&
                         ( storageName     != l.__Global.UpperCase("ST_SHAPE")            ) &&
                         ( storageName     != l.__Global.UpperCase("ST_SHAPELIB.ST_SHAPE")) &&
                         ( storageName     != l.__Global.UpperCase("ST_POLYGON")          )
                       )
                     )
                      throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_UNIMPLEMENTED), "", 0);

                  // ARCSDE_GEOMETRY takes a separate path. The view named schema.layerId_EVW (for
                  // layerId 12, schema.12_EVW) is dropped and recreated with the three grid sizes
                  // and authSrId, and errors are ignored. The method then returns without changing
                  // idxGridSize or statistics.
                  if ( storageName == l.__Global.UpperCase("ARCSDE_GEOMETRY") )
                  {
                      try
                      {
                          oGisDb.sqlExec( l.__Global.Format( getCmd(DRAROVEL_SQLCommandId.SqlDropSchemaView),
                                                             new Object[] {
                                                                              strSchema + "." +
                                                                              l.__Global.IntToStr(layerId) + "_EVW"
                                                                           }
                                                           )) ;

                          oGisDb.sqlExec( l.__Global.Format( getCmd(DRAROVEL_SQLCommandId.SqlCreateSchemaViewArcSde),
                                                             new Object[] {
                                                                              strSchema + "." +
                                                                              l.__Global.IntToStr(layerId) + "_EVW",
                                                                              TableFeatures, 
                                                                              _gridSize1,
                                                                              _gridSize2,
                                                                              _gridSize3,
                                                                              authSrId
                                                                           }
                                                           )) ;
                      }
                      catch (Exception)
                      {
                      }

                      return ;
                  }

                  // c counts every cursor record, deleted or not, for the progress cadence. iLast,
                  // the highest UID, is the progress total.
                  uint c = 0 ;
                  int iLast = GetLastUid() ;
                  bool bBusy = false ;

                  macroUpdateStart();

                  try
                  {
                      // Joins are disabled on cursor 0 while it scans all geometry, and the
                      // finally re-enables them even when the rebuild fails.
                      cursorSql[0].disableJoin = true ;

                      // The index table is emptied first, so each shape gets its rows written
                      // afresh. A rebuild stopped through BusyShake leaves the index holding only
                      // the shapes processed so far.
                      oGisDb.sqlExec( l.__Global.Format( getCmd(DRAROVEL_SQLCommandId.SqlTruncateTable),
                                                         new Object[] { TableIndex }
                                                       ) ) ;

                      // Cursor 0 is opened on the whole world with no filter, so every stored
                      // shape is visited in cursor order.
                      cursorFirst( 0, false, __Global.GisWholeWorld(),
                                   "",
                                   null,
                                   "",
                                   true
                                 ) ;
                      while ( !cursorEof(0) )
                      {
                          try
                          {
                              if (   ( cursorShape(0) != null  ) &&
                                   !( cursorShape(0).IsDeleted )
                                 )
                              {
                                  int Uid  = cursorShape(0).Uid ;
                                  DRAROVEL_Shape tstShp = cursorShape(0) ;

                                  // Each shape goes to the finest level where indexRecordsCount
                                  // gives 4 or fewer cells, tagged 0, 1 << 24 or 1 << 25 for
                                  // levels one to three. The last used level takes every shape
                                  // that fits no finer one. For example, with grids (10, 30, 90),
                                  // a shape needing 9 cells at 10 but 2 at 30 is indexed at level
                                  // two.
                                  if (   ( _gridSize1 > 0d ) &&
                                       ( ( _gridSize2 == 0d ) || ( _gridSize2 > 0d ) && indexRecordsCount(tstShp, _gridSize1) <= 4 )
                                     )
                                  {
                                      macroShapeIndexUpdate( Uid, tstShp, _gridSize1, 0 ) ;
                                  }
                                  else
                                  if (   ( _gridSize2 > 0d ) &&
                                       ( ( _gridSize3 == 0d ) || ( _gridSize3 > 0d ) && indexRecordsCount(tstShp, _gridSize2) <= 4 )
                                     )
                                  {
                                      macroShapeIndexUpdate( Uid, tstShp, _gridSize2, 1 << 24 ) ;
                                  }
                                  else
                                  if ( _gridSize3 > 0d )
                                      macroShapeIndexUpdate( Uid, tstShp, _gridSize3, 1 << 25 ) ;
                              }
                              // c++ comes before the check, so progress is reported on the 1st,
                              // 101st and 201st record.
                              c ++ ;

                              if ((c % 100 == 1  ) && (Viewer != null ))
                              {
                                  Viewer.BusyShake( this, cursorShape(0).Uid, iLast, ref bBusy ) ;
                                  if ( bBusy )
                                      break ;
                              }
                          }
                          finally
                          {
                              // cursorNext sits in a finally, so the cursor advances even after a
                              // BusyShake break or a failing index write.
                              cursorNext(0) ;
                          }
                      }

                      // The new grid sizes are stored once the loop ends, including when BusyShake
                      // stopped it. If an exception escapes, they keep their old values.
                      idxGridSize1 = _gridSize1;
                      idxGridSize2 = _gridSize2;
                      idxGridSize3 = _gridSize3;
                  }
                  finally
                  {
                      macroUpdateEnd();

                      cursorSql[0].disableJoin = false ;
                  }

                  // The geometry column record receives the stored grid sizes formatted by
                  // DotFloatToStr. A non-empty catalog is first wrapped by the SqlCatalogName
                  // command, while an empty one is passed as is. Errors are ignored.
                  if ( __Global.IsStringEmpty( strCatalog ) )
                  {
                      try
                      {
                          oGisDb.sqlExec( l.__Global.Format( getCmd(DRAROVEL_SQLCommandId.SqlUpdateGeometryColumn),
                                                             new Object[] { __Global.DotFloatToStr(idxGridSize1),
                                                                            __Global.DotFloatToStr(idxGridSize2),
                                                                            __Global.DotFloatToStr(idxGridSize3),
                                                                            strCatalog,
                                                                            strSchema,
                                                                            strName
                                                                          }
                                                           )) ;
                      }
                      catch (Exception)
                      {
                      }
                  }
                  else
                  {
                      try
                      {
                          oGisDb.sqlExec( l.__Global.Format( getCmd(DRAROVEL_SQLCommandId.SqlUpdateGeometryColumn),
                                                             new Object[] { __Global.DotFloatToStr(idxGridSize1),
                                                                            __Global.DotFloatToStr(idxGridSize2),
                                                                            __Global.DotFloatToStr(idxGridSize3),
                                                                            l.__Global.Format(getCmd(DRAROVEL_SQLCommandId.SqlCatalogName), new Object[] { strCatalog }),
                                                                            strSchema,
                                                                            strName
                                                                          }
                                                           )) ;
                      }
                      catch (Exception)
                      {
                      }
                  }

                  // Index statistics are refreshed with the command for MS SQL or Oracle; other
                  // database kinds skip this step, and failures are ignored.
                  if ( oGisDb.IsMsSql )
                  {
                      try
                      {
                          oGisDb.sqlExec( l.__Global.Format( getCmd(DRAROVEL_SQLCommandId.SqlUpdateMsSqlIndexStatistic),
                                                             new Object[] { TableIndex }
                                                           )) ;
                      }
                      catch (Exception)
                      {
                      }
                  }
                  else if ( oGisDb.IsOracle )
                  {
                      try
                      {
                          oGisDb.sqlExec( l.__Global.Format( getCmd(DRAROVEL_SQLCommandId.SqlUpdateOracleIndexStatistic),
                                                             new Object[] { TableIndex }
                                                           )) ;
                      }
                      catch (Exception)
                      {
                      }
                  }

              }
         }

          /// <summary>
          /// Get table names.
          /// </summary>
          public override DRAROVEL_Strings GetAvailableLayers(
                                                         )
          {
              // Every failure is swallowed, so the caller gets the layers read before the error,
              // or an empty list.
              DRAROVEL_Strings result ;
              result = new DRAROVEL_StringList() ;
              try
              {
                  String name           ;
                  int    geomType       ;
                  int    tmp            ;
                  DRAROVEL_ShapeType shpType;

                  macroConnect();

                  try
                  {
                      oGisDb.sqlQueryOpen(getCmd(DRAROVEL_SQLCommandId.SqlReadAvailableLayers), 0);
                      while (!oGisDb.sqlQueryEof(0))
                      {
                          // Each entry name joins column 0, column 2 and column 1 as 0/2.1. For
                          // example, values A, B and C in columns 0, 1 and 2 give A/C.B.
                          name = __Global.VarToString(oGisDb.sqlQueryGetFieldById(0, 0)) + "/" +
                                 __Global.VarToString(oGisDb.sqlQueryGetFieldById(2, 0)) + "." +
                                 __Global.VarToString(oGisDb.sqlQueryGetFieldById(1, 0));

                          geomType = __Global.VarToInt32(oGisDb.sqlQueryGetFieldById(3, 0));

                          // Bits of column 3 choose the shape type. Bit 2 together with bit
                          // 0x00040000 gives multipoint, bit 2 alone gives point, then bit 4 gives
                          // arc and bit 16 polygon, and anything else gives point. 0x00040002 is
                          // multipoint, and 20 (4 | 16) is arc because bit 4 is tested first.
                          if ( ( (geomType & 2) == 2 ) && ( (geomType & 0x00040000) == 0x00040000 ) )
                              shpType = DRAROVEL_ShapeType.gisShapeTypeMultiPoint;
                          else
                          if ( (geomType & 2) == 2 )
                              shpType = DRAROVEL_ShapeType.gisShapeTypePoint;
                          else
                          if ( (geomType & 4) == 4 )
                              shpType = DRAROVEL_ShapeType.gisShapeTypeArc;
                          else
                          if ( (geomType & 16) == 16 )
                              shpType = DRAROVEL_ShapeType.gisShapeTypePolygon;
                          else
                              shpType = DRAROVEL_ShapeType.gisShapeTypePoint;

                          // The type is stored with the name as an integer code: 1 to 4 for point,
                          // multipoint, arc and polygon, 5 for complex and 0 otherwise.
                          switch(shpType)
                          {
                              case DRAROVEL_ShapeType.gisShapeTypePoint:      tmp = 1;  break ;
                              case DRAROVEL_ShapeType.gisShapeTypeMultiPoint: tmp = 2;  break ;
                              case DRAROVEL_ShapeType.gisShapeTypeArc:        tmp = 3;  break ;
                              case DRAROVEL_ShapeType.gisShapeTypePolygon:    tmp = 4;  break ;
                              case DRAROVEL_ShapeType.gisShapeTypeComplex:    tmp = 5;  break ;
                              default:                                    tmp = 0;  break ;
                          }

                          result.AddObject(name, tmp);
                          oGisDb.sqlQueryMoveNext(0);
                      }
                  }
                  catch (Exception)
                  {
                  }
                  finally
                  {
                      // Query slot 0 is closed and the connection released even when reading
                      // fails.
                      oGisDb.sqlQueryClose(0);
                      macroDisconnect();
                  }
              }
              catch (Exception)
              {
              }
              return result ;
          }

          // Return shape by given UID. Do not free this shape.

          /// <param name="_uid">shape UID</param>
          /// <param name="_cursor">shape position (visible area and search expression)</param>
          /// <returns>DRAROVEL_Shape</returns>
          public override DRAROVEL_Shape GetShape(
                                               int _uid,
                                               int _cursor
                                             )
          {
              unsafe
              {
                  // The base lookup is tried first, and the database cursor is searched only when
                  // it yields null.
                  DRAROVEL_Shape result = base.GetShape(_uid, _cursor);

                  if (result != null)
                      return result;

                  // The current cursor shape is checked first. After that the cursor only moves
                  // forward until the UID appears or the cursor ends, so shapes before the current
                  // position are not revisited here.
                  if ((cursorShape(_cursor) != null) && (cursorShape(_cursor).Uid == _uid))
                  {
                      result = cursorShape(_cursor);
                      return result;
                  }
                  else
                  {
                      while (!cursorEof(_cursor))
                      {
                          cursorNext(_cursor);
                          if ((cursorShape(_cursor) != null) && (cursorShape(_cursor).Uid == _uid))
                          {
                              result = cursorShape(_cursor);
                              return result;
                          }
                      }
                  }

                  // When the forward scan fails, the cursor is reopened on the UID range _uid to
                  // _uid + 500 (for example 1200 to 1700). The primary join is disabled only while
                  // it opens, and the finally restores it. A later request for a following UID can
                  // then be found by the forward scan above.
                  cursorSql[_cursor].disableJoinPrimary = true;
                  try 
                  { 
                      cursorFirst( _cursor,
                                   false,
                                   __Global.GisWholeWorld(),
                                   l.__Global.Format(
                                                     getCmd(DRAROVEL_SQLCommandId.SqlGetShapeByRange),
                                                     new Object[] {
                                                                     getCmdGEOUID(1), _uid,
                                                                     getCmdGEOUID(1), _uid+500
                                                                  }
                                                    ),
                                   null,
                                   "",
                                   true
                                 ) ;
                  }
                  finally 
                  { 
                      cursorSql[_cursor].disableJoinPrimary = false; 
                  }

                  // Only the first shape of the reopened cursor is tested. If it is not _uid, the
                  // result stays null.
                  if ((cursorShape(_cursor) != null) && (cursorShape(_cursor).Uid == _uid))
                  {
                      result = cursorShape(_cursor);
                      return result;
                  }
                  
                  return result;
              }
          }

          /// <summary>
          /// Get the last UID of shape.
          /// </summary>
          /// <returns>
          /// Current value of UID.
          /// </returns>
          public override int GetLastUid(
                                        )
          {
              // assume, that last UID in table is correct !
              int iDb = macroUidLast() ;

              // use table as well
              int iLocal = base.GetLastUid() ;

              // The larger of the database and base values wins; for example, 120 in the table and
              // 125 for local shapes gives 125.
              if ( iDb > iLocal )
                  iLocal = iDb ;

              return iLocal ;
          }

          /// <summary>
          /// Reserve and return new UID of shape from
          /// database
          /// </summary>
          /// <returns>
          /// new unique UID.
          /// </returns>
          public override int GetNewUid()
          {
              // The UID is reserved through the database macro, not derived from the value
              // GetLastUid returns.
              return macroUidReserve();
          }

          /// <summary>
          /// Save all shapes in layer.
          /// </summary>
          public override void SaveData(
                                   )
          {
              unsafe
              {
                  // A read-only layer saves nothing and shows no busy state.
                  if ( IsReadOnly )
                      return ;

                  // The current code page settings are copied into iCodePage, iOutCodePage and
                  // iJoinCodePage before base.SaveData and the writes that follow.
                  iCodePage     = CodePage ;
                  iOutCodePage  = OutCodePage ;
                  iJoinCodePage = JoinCodePage ;

                  base.SaveData();

                  int        i          ;
                  DRAROVEL_Shape s          ;
                  bool       bInitExts  ;
                  uint       c          ;
                  int        iCount     ;
                  bool       bBusy      = false;

                  c = 0 ;
                  // iCount, the item count at the start, is the progress total, and BusyShake
                  // reports i + 1 of it.
                  iCount = Items.Count;
                  if (Viewer != null)
                      Viewer.BusyPrepare(this, l.__Global.Format(__Global._rsrc(ref __Global.GIS_RS_BUSY_SAVE), new Object[] { Name }));

                  try
                  {
                      macroConnect();

                      // The table is altered and the FLD table rewritten before any shape, so new
                      // fields exist when rows are written.
                      macroTableAlter((DRAROVEL_LayerVector)this);

                      bInitExts = true;
                      ExportStructureToFLD();

                      bool stop = false ;
                      macroUpdateStart();
                      try
                      {
                          for ( i = 0 ; i < Items.Count ; ++i )
                          {
                              s = Items[i] as DRAROVEL_Shape;

                              // Unmodified items are skipped. Deleted modified items are removed
                              // by UID and are neither counted in c nor used for the extent.
                              if ( !s.IsModified )
                                  continue ;

                              if ( s.IsDeleted )
                              {
                                  macroShapeDelete( s.Uid ) ;
                                  continue ;
                              }

                              // The first written shape replaces Extent only when Extent is the
                              // no-world or whole-world value. A real extent is kept and widened
                              // by each written shape.
                              if (bInitExts)
                              {
                                  if ((__Global.GisIsNoWorld(Extent)) || (__Global.GisIsWholeWorld(Extent)))
                                      Extent = s.Extent;

                                  bInitExts = false;
                              }

                              Extent = __Global.GisMaxExtent(Extent, s.Extent);
                              macroShapeUpdate(s, false);
                              ++c;

                              // c is incremented before the check, so progress shows at the 1st,
                              // 101st and 201st written shape.
                              if ((c % 100 == 1) && (Viewer != null)) 
                              {
                                  Viewer.BusyShake(this, i + 1, iCount, ref bBusy);
                                  if (bBusy)
                                      break;
                              }
                          }
                          // stop becomes true only when the loop ends normally or is stopped by
                          // BusyShake. After an exception it stays false, so the master record is
                          // not updated and Items are kept.
                          stop = true;
                      }
                      finally
                      {
                          if (stop)
                          {
                              // The master record is updated only if at least one shape was
                              // written, so a save that only deletes leaves it unchanged.
                              if (!bInitExts)
                                  macroMasterUpdate(Extent, DefaultShapeType, Table, DRAROVEL_DimensionType.gisDimensionType2D);

                              // Items are cleared after a completed save, and also when BusyShake
                              // stopped it.
                              Items.Clear();
                          }

                          macroUpdateEnd();

                          FIsModified = false;
                          // Cursor 0 drops its current shape reference whatever happened, so it
                          // holds no object from before the save.
                          cursorSql[0].currShape = null ;
                      }
                  }
                  finally
                  {
                      // The busy display started before the try is released even when saving
                      // throws.
                      if (Viewer != null)
                          Viewer.BusyRelease(this);
                  }
              }
          }

          /// <summary>
          /// Make dormant mode of a layer (free resources).
          /// </summary>
          public override void Dormant()
          {
              base.Dormant();

              // After the base has released its resources, query slot 0 and table slots 0 to 2 of
              // the database object are closed.
              oGisDb.sqlQueryClose(0);
              oGisDb.sqlTableClose(0);
              oGisDb.sqlTableClose(1);
              oGisDb.sqlTableClose(2);
          }

          // Get Type of current class instance. Allow accessed by class kind instead of class
          // instance.
          // <returns>Type of current class instance</returns>
          public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
          {
              // Returns the shared fInstance of the nested MetaClass, so callers can compare layer
              // kinds without needing an instance.
              return DRAROVEL_LayerSqlSdeAbstract.MetaClass.fInstance;
          }

        #endregion public

        #region public properties
          /// <summary>
          /// Table name of main params.
          /// </summary>
          public String TableMaster
          {
              get
              {
                  unsafe
                  {
                      return getTableMaster();
                  }
              }
          } // TableMaster

          /// <summary>
          /// Full name of geometry table.
          /// </summary>
          public String TableGeometry
          {
              get
              {
                  unsafe
                  {
                      return getTableGeometry();
                  }
              }
          } // TableGeometry

          /// <summary>
          /// Full name of geometry index table.
          /// </summary>
          public String TableIndex
          {
              get
              {
                  unsafe
                  {
                      // This is the table that RebuildSpatialIndex truncates, refills and
                      // refreshes statistics for.
                      return getTableIndex();
                  }
              }
          } // TableIndex

          /// <summary>
          /// Full name of features table
          /// </summary>
          public String TableFeatures
          {
              get
              {
                  unsafe
                  {
                      return getTableFeatures();
                  }
              }
          } // TableFeatures

          /// <summary>
          /// Database schema
          /// </summary>
          public String DatabaseSchema
          {
              get
              {
                  unsafe
                  {
                      return getDatabaseSchema();
                  }
              }
          } // DatabaseSchema

          /// <summary>
          /// Dataset name
          /// </summary>
          public String Dataset
          {
              get
              {
                  unsafe
                  {
                      // Returns the stored nameDataset directly, unlike the other properties,
                      // which call a getter.
                      return nameDataset;
                  }
              }
          } // Dataset

        #endregion public properties

        #region unsafe
			private String leftString(
                                      String a,
                                      int b
                                     )
			{
				int length ;
				// A null string counts as length 0, so null and empty input both return an empty
				// string.
				if (a != null)
					length = a.Length;
				else
					length = 0;
					
					
				String result;
				// A count of zero or less gives an empty string, and a count at or beyond the
				// length returns a itself. Otherwise Copy takes b characters starting at
				// StringFirst; for example, ("abcd", 2) gives "ab" and ("abcd", 9) gives "abcd".
				if (((length == 0) || (b <= 0)))
					result = "";
				else if (b >= length)
					result = a;
				else
					result = l.__Global.Copy(a, __Global.StringFirst(), b);
					
					
				return result;
			}
			
			private String trimRightChar(
                                         String a,
                                         Char b
                                        )
			{
				int length;
				if (a != null)
					length = a.Length;
				else
					length = 0;
				int index;
				
				// The loop walks back from the last character while it equals b, and stops at
				// another character or below StringFirst. Null input has length 0, so the test
				// fails before a is indexed. The stop index is then passed to leftString as the
				// number of characters to keep.
				for (index = length - 1 + __Global.StringFirst(); (((index >= __Global.StringFirst()) && (a[index] == b))); index --);
					

				
				String result;
				result = this.leftString(a, index);
				
				return result;
			}
			
			private double getScaleXY(
                                      double a,
                                      double b
                                     )
			{
				double a1, a2;
				double out1 = 0;
				
				// The larger of a and b is used, paired with falseX when a is larger and with
				// falseY otherwise, including when they are equal.
				if (a > b)
				{
					a1 = a;
					a2 = falseX;
				}
				else
				{
					a1 = b;
					a2 = falseY;
				}
					
				String str;
				// The digit count is the length of the value's text with trailing zeros removed,
				// minus the position of the decimal point in the untrimmed text.
				str = l.__Global.FloatToStr(a1);
				str = this.trimRightChar(str, '0');
				int maxSize;
				if (str != null)
					maxSize = str.Length;
				else
					maxSize = 0;
				
				int signPosition;
				signPosition = l.__Global.Pos(".", l.__Global.FloatToStr(a1));
				int numSize;
				numSize = maxSize - signPosition;
				// Starting from that digit count, the power of ten is lowered until the offset
				// from the false origin times the scale rounds to at most long.MaxValue
				// (isNewVersion) or int.MaxValue. For example, with offset 5000 and 9 digits in
				// the int case, 5000 × 10^9 is too large. The loop ends at 10^5, because 500000000
				// fits while 5000 × 10^6 does not.
				for (; ; )
				{
					try
					{
						out1 = l.__Global.Power(10d, numSize);

						if (isNewVersion)
						{
							if ((l.__Global.Round(((a1 - a2) * out1)) <= long.MaxValue))
								break;
							else
								numSize --;
						}
						else
						{
							if ((l.__Global.Round(((a1 - a2) * out1)) <= int.MaxValue))
								break;
							else
								numSize --;
						}
					}
					catch (Exception)
					{
						// If Round or Power throws, one digit is dropped and the scale is
						// recomputed. Reaching zero digits ends the loop with a scale of 1.
						numSize --;

						out1 = l.__Global.Power(10d, numSize);

						if (numSize == 0)
							break;
					}
				}
				
				double result;
				result = out1;
				
				return result;
			}
			
			private double getScale(
                                    double a,
                                    double b
                                   )
			{
				// Same search as getScaleXY, but for the single value a measured from b instead of
				// from a false origin.
				double temp1 = 0;
				
				String str;
				str = l.__Global.FloatToStr(a);
				str = this.trimRightChar(str, '0');
				int maxSize;
				if (str != null)
					maxSize = str.Length;
				else
					maxSize = 0;
				
				int signPosition;
				signPosition = l.__Global.Pos(".", l.__Global.FloatToStr(a));
				int numSize;
				numSize = maxSize - signPosition;
				for (; ; )
				{
					try
					{
						temp1 = l.__Global.Power(10d, numSize);

						if (isNewVersion)
						{
							if ((l.__Global.Round(((a - b) * temp1)) <= long.MaxValue))
								break;
							else
								numSize --;
						}
						else
						{
							if ((l.__Global.Round(((a - b) * temp1)) <= int.MaxValue))
								break;
							else
								numSize --;
						}
					}
					catch (Exception)
					{
						numSize --;

						temp1 = l.__Global.Power(10d, numSize);

						if (numSize == 0)
							break;
					}
				}
				
				double result;
				result = temp1;
				return result;
			}

			private Int64 dateToUnixTime(
                                         DateTime Date
                                        )
			{
				// The epoch is built with an unspecified kind, which ToLocalTime treats as UTC, so
				// it becomes the local clock time of the UTC epoch. Subtracting it from a local
				// Date gives Unix seconds. Convert.ToInt64 rounds TotalSeconds to the nearest
				// whole second, with halves going to even.
				TimeSpan testRes =  Date - new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();
				Int64 result;
				result = Convert.ToInt64(testRes.TotalSeconds);
				return result;
			}
        #endregion unsafe
    }
}
