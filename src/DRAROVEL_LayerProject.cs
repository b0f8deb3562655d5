//=============================================================================
//  The GIS Projects layer
//=============================================================================
using System;

namespace LorlaRel.NDK
{

    /// <summary>
    ///   Project layer.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto ,CharSet = System.Runtime.InteropServices.CharSet.Auto)] public   class DRAROVEL_LayerProject : DRAROVEL_LayerAbstract
    {
        /// <summary>
        /// Child layers of this project, created in the constructor and released in doDestroy. It
        /// is exposed as Items, and every drawing, locating, extent and config loop below walks it
        /// by index.
        /// </summary>
        private DRAROVEL_ObjectList objectList ;
        /// <summary>
        /// Hierarchy entries. openInternal clears this list and then fills it from the HIERARCHY
        /// section, so reopening does not accumulate old entries. It is exposed through Hierarchy
        /// and released in doDestroy.
        /// </summary>
        private DRAROVEL_Strings hierarchy ;
        /// <summary>
        /// Project settings reader. It is created only when Path ends in ".ttkproject" and stays
        /// null otherwise. ReadConfig, Add and openInternal all test it for null before reading
        /// layer lists, extents, projection or options.
        /// </summary>
        private DRAROVEL_IniProject fInitFile ;

        #region protected

            /// <summary>
            ///  Open the data layer in internal layer.
            /// </summary>
         protected internal void openInternal() {
              // ext starts as a fresh extent. It is filled from the EXTENT3D_* keys, and each key
              // falls back to the matching value of the current Extent.
              DRAROVEL_Extent ext ; String msg0;
                 ext =  new DRAROVEL_Extent ( ) ;

         #region Project
            // With no path there is nothing to read, so the layer stays empty and no exception is
            // raised.
            if ( __Global.IsStringEmpty( Path ) )
               return ;

            // Collects the messages of layers that failed to add. They are raised together in the
            // outer finally, so every listed layer is tried before any error reaches the caller.
            msg0 = "";

            try
           {
             // Only a project file gets a settings reader. For any other path the layer list and
             // extent blocks are skipped, and only the coordinate-system check below runs.
             if ( LorlaRel.RTL.__Global.CompareText( __Global.GetFileExt( Path ), ".ttkproject" ) == 0 ) {
                      // The reader must exist before ReadConfig, because ReadConfig returns at
                      // once while fInitFile is null.
                      fInitFile = new DRAROVEL_IniProject( null, Path )  ;
                      ReadConfig() ;
             }

             // read list of layers
             FIsModified = false ;

             // The project file's folder. Relative layer paths and config names from the project
             // file are resolved against it.
             String ss = __Global.GetFileDir( Path ) ;
             if( this.fInitFile != null ){
                    try{
                        // Project layer entries are numbered from 1 to PrjLayersCount, so both
                        // ends are inclusive.
                        for ( int i = 1; i <= fInitFile.PrjLayersCount; i++ ){
                            // The layer is built from the entry and its absolute path. A null
                            // result, for a layer that could not be created, is skipped without a
                            // message.
                            DRAROVEL_LayerAbstract layer = __Global.GisCreateLayer( this.fInitFile[i], __Global.GetPathAbsolute( ss, this.fInitFile.get_PrjLayerPath(i) ) );
                            if ( (layer != null) ) {
                                // A layer whose resolved path is neither a file nor a server path
                                // is dropped silently. It is not freed and not reported in msg0.
                                if( __Global.IsFileOrServerPath( __Global.GetPathAbsolute( ss, layer.Path ) ) ) {
                                        try{
                                            // Add can throw on a path that repeats the project or
                                            // an ancestor, on a duplicate name, or when opening
                                            // fails. The catch frees that one layer, appends its
                                            // message and moves on to the next entry.
                                            Add( layer )  ;
                                        }
                                        catch ( System.Exception e ){
                                          object obj = layer ;
                                          __Global.FreeObject( ref obj ) ;
                                          layer = (DRAROVEL_LayerAbstract)obj ;
                                          msg0 += "\r\n" + e.Message ;
                                          continue ;
                                        }
                                        // ConfigName is set only after Add succeeded, because
                                        // failed layers leave the loop through continue.
                                        layer.ConfigName = __Global.GetPathAbsolute( ss, fInitFile.get_PrjLayerConfig(i) ) ;
                                    }
                                }
                        }

                        // Cleared first so that a second open does not append to entries left from
                        // an earlier one.
                        hierarchy.Clear() ;
                        fInitFile.IniObj.ReadSectionValues( "HIERARCHY", hierarchy ) ;
                        addHierarchy() ;

                        // Lock is paired with Unlock in finally, so a failing read cannot leave
                        // the layer locked.
                        Lock() ;
                        try
                        {
                            // A null layer selects the project-level keys, as ReadConfig does,
                            // rather than the section of the last layer added.
                            fInitFile.SetLayer( null );
                            // A missing key keeps the current bound. For example, with no
                            // EXTENT3D_XMin key, ext.XMin takes Extent.XMin.
                            ext.XMin = fInitFile.ReadFloat( "EXTENT3D_XMin", Extent.XMin )  ;
                            ext.XMax = fInitFile.ReadFloat( "EXTENT3D_XMax", Extent.XMax )  ;
                            ext.YMin = fInitFile.ReadFloat( "EXTENT3D_YMin", Extent.YMin )  ;
                            ext.YMax = fInitFile.ReadFloat( "EXTENT3D_YMax", Extent.YMax )  ;
                            // All four bounds are assigned in a single step after they have been
                            // read.
                            Extent = ext ;
                        }
                        finally
                        {
                            this.Unlock();
                        }
                    }
                    finally
                    {
                        // Add sets FIsModified for each persistent layer, so it is reset here.
                        // Loading a project therefore does not count as a change, even if reading
                        // the extent throws.
                        FIsModified = false;
                    }
             }

             // precise determining of the CS is possible only once we're
             // sure all layers are opened
             for ( int i = 0; i < Items.Count; i ++) {
                 // Once all layers are open, a single child with an unknown coordinate system
                 // clears the project CS. The loop stops at the first such child.
                 DRAROVEL_LayerAbstract layer_ = (DRAROVEL_LayerAbstract)Items[i];
                 if( layer_.CS is DRAROVEL_CSUnknownCoordinateSystem ) {
                     CS = null;
                     break;
                 }
             }
           }
           finally
           {
               // The modified flag is reset again on every exit path. Because the exception is
               // thrown from finally, it replaces any other exception leaving the try block. Two
               // failed layers give msg0 = "\r\nmsgA\r\nmsgB".
               FIsModified = false;
               if ( !__Global.IsStringEmpty( msg0 ) )
                   throw new  EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERMISSED ), msg0, 0 );
           }
         #endregion Project
         }

         /// <summary>
         /// Called by openInternal right after the HIERARCHY section has been read into hierarchy.
         /// </summary>
         protected internal void addHierarchy()
         {
         }

         /// <summary>
         ///  Verify for hierachy errors.
         /// </summary>
         protected internal  bool verifyParent ( String _path )
         {
             // Returns false when _path equals the viewer's project name or the Path of any
             // ancestor. Add uses this to refuse a project that would contain itself directly or
             // through its parents. Comparison uses C# string equality.
             bool Result = true;
             if ( (Viewer != null) && (_path == Viewer.ProjectName) ) {
                 Result = false;
                 return Result;
             }

             // The walk starts at this layer's parent and climbs until ParentLayer is null, so it
             // stops at the first match.
             DRAROVEL_LayerAbstract T = ParentLayer;
             while ( T != null ) {
                 if ( _path == T.Path )
                 {
                     Result = false;
                     break;
                 }

                 T = T.ParentLayer;
             }

             return Result;
         }
        #endregion protected

        #region override internal
            /// <inheritdoc/>
            protected internal override void setUp(){
                  // The base setup runs first, then the file info is set. Only after that does
                  // openInternal read the project file named by Path.
                  base.setUp();
                   FFileInfo = (".ttkproject");
                   openInternal() ;
            }
        #endregion override internal

        #region override

            /// <inheritdoc/>
            protected override void doDestroy(){

               // FreeObject takes a ref object, so each owned field goes through an object
               // variable. The result is cast back, and the field holds whatever FreeObject leaves
               // in the reference.
               object obj = objectList ;
               __Global.FreeObject( ref obj ) ;
               objectList = (DRAROVEL_ObjectList)obj ;

               obj = hierarchy ;
               __Global.FreeObject( ref obj ) ;
               hierarchy = (DRAROVEL_Strings)obj ;

               obj = fInitFile ;
               __Global.FreeObject( ref obj ) ;
               fInitFile = (DRAROVEL_IniProject)obj ;

               // The base class is destroyed only after this layer's own lists and reader are
               // released.
               base.doDestroy();

            }

         /// <inheritdoc/>
         protected override String getFileCopyrights(){
            int i;
            DRAROVEL_LayerAbstract layer;
            String Result;
            Result = "";
            for ( i = 0; i <= Items.Count - 1; i++ )
           {
            layer = Items[i] as DRAROVEL_LayerAbstract;
              if ( (layer.Active) && (!__Global.IsStringEmpty(layer.FileCopyrights)) )
             {
               if ( !__Global.IsStringEmpty(Result) )
                Result = Result + "\r\n" ;
               Result = Result + layer.Caption + ":\r\n" + layer.FileCopyrights;
             }
           }
           return Result;
         }
        #endregion override

        /// <summary>
        ///   Create an instance of DRAROVEL_LayerProject.
        /// </summary>
         public DRAROVEL_LayerProject () : base ()
        {
            {
                // Gives the layer its own parameter section and adds one more value to its subtype
                // set, converting the set type before and after the union.
                ParamsList.SetUp(new DRAROVEL_ParamsSection() );
                this.FSubType = __Global.ConvertSubTypeSet( ( __Global.ConvertSubTypeSet( this.FSubType ) + new LorlaRel.RTL.Set<DRAROVEL_LayerSubType>( new Byte[]{ 2 }) ) );
                // Both lists are created here, so Items and Hierarchy are non-null from
                // construction until doDestroy.
                this.objectList = new DRAROVEL_ObjectList( true );
                this.hierarchy = new DRAROVEL_StringList();
                // An empty Path makes openInternal return at once until a real path is assigned.
                Path = "";
                Name = "";
                FIsModified = false ;
            }
         }

        #region Public methods
            /// <summary>
            ///   Paint a Layer. Must call BeginPaint and EndPaint before use.
            /// </summary>
            public override void Paint()  {
                    // At zero zoom nothing is painted. An assigned paint handler replaces Draw
                    // entirely, and its event args are freed in finally even if the handler
                    // throws.
                    if ( Viewer.Zoom == 0 ) return ;
                    if( FOnPaintLayer != null ) {
                            DRAROVEL_PaintLayerEventArgs _event = new DRAROVEL_PaintLayerEventArgs (this) ;
                        try {
                                FOnPaintLayer(Viewer, _event);
                            }
                        finally {
                                object obj = _event ;
                                __Global.FreeObject( ref obj ) ;
                                _event = (DRAROVEL_PaintLayerEventArgs)obj ;
                        }

                    }  else Draw() ;
            }

            /// <inheritdoc/>
                public override bool Draw()  {
                DRAROVEL_LayerAbstract layer;
                int i ;
                bool sortStack ;
                int priStackMin, stackMax;
                int sortStackMin, sortStackEnd;
                bool paint_order_left ;
                int cntr ;
                bool isPrio ;
                bool chartcached ;
                int chartlabelcache ;
                bool Result = false ;

                // Drawing is skipped with a false result for a non-positive zoom or an empty
                // viewer.
                if ( Viewer.Zoom <= 0 ) return Result;

                if ( Viewer.IsEmpty ) return Result;

                // The params cache is prepared first. An empty cache means there is nothing to
                // draw, so the method returns false.
                prepareParamsCache("") ;

                cntr = paramsCache.Count ;
                if (cntr <= 0 ) return Result;

                // The scan runs from the last params entry down and stops at the first visible
                // one. If no entry is visible, Draw returns false without painting.
                paint_order_left = false;
                for ( i = cntr - 1; i >= 0 ; i--) {
                       paint_order_left = paint_order_left || paramsCache[i].Visible ;
                       if ( paint_order_left ) break ;
                }
                if (!paint_order_left ) return Result;

                try
               {
                 // From here on every exit, including an early stop through HourglassShake,
                 // returns true.
                 Result = true;
                 isPrio = false; sortStack = false;
               #region Preparing paint order stacking structure

                 // The scan runs from the end past trailing layers that are not CachedPaint.
                 // sortStackEnd stops at the last cached layer, and isPrio records that at least
                 // one uncached layer followed it. Example: with 5 layers and the last two
                 // uncached, sortStackEnd becomes 2 and isPrio is true.
                 sortStackMin = 0;
                 sortStackEnd = Items.Count - 1;
                 while ( sortStackEnd >= 0 ) {
                        DRAROVEL_LayerAbstract TL = Items[sortStackEnd] as DRAROVEL_LayerAbstract;
                        if ( TL.CachedPaint )
                           break;
                        isPrio = true;
                        sortStackEnd--;
                 }

                 // The cached range 0..sortStackEnd is kept here for the printer pass, before the
                 // draw mode rewrites sortStackMin and sortStackEnd.
                 priStackMin = sortStackMin; stackMax = sortStackEnd;

                 DRAROVEL_DrawMode drwMode = Viewer.DrawMode ;
                 // gisDrawAll paints 0..Count-1. gisDrawBottom paints only the cached range, or
                 // everything when no uncached layers trail it. gisDrawTop paints only the
                 // trailing uncached layers, or the empty range 0..-1 when there are none. With 5
                 // layers and end 2, Top paints 3..4 and Bottom paints 0..2. Any other mode keeps
                 // the scanned range with sortStack false.
                 switch ( drwMode ) {
                       case DRAROVEL_DrawMode.gisDrawAll:
                          sortStackMin = 0;
                          sortStackEnd = Items.Count - 1;
                          sortStack = true;
                          break;
                       case DRAROVEL_DrawMode.gisDrawBottom:
                               sortStack = false;
                               if( !isPrio ) sortStackEnd = Items.Count - 1 ;
                       break;
                       case DRAROVEL_DrawMode.gisDrawTop:
                               if( isPrio ) {
                                 sortStackMin = sortStackEnd + 1;
                                 sortStackEnd = Items.Count - 1;
                               }
                               sortStack = true;
                               if( !isPrio ) sortStackEnd = - 1;
                       break;

                 }
               #endregion Preparing paint order stacking structure
               #region Proper Painting
                 #region Active Hatchers and charts (vector)
                        // Takes a copy of the viewer's current chart/label cache handle.
                        // chartcached records whether this call created the cache, so the finally
                        // block posts only a cache made here.
                        chartlabelcache = Viewer.FChartLabelCache;
                        chartcached = false;

                        try {

                        // On a gisDrawTop pass to a printer, charts and then labels of LabelsOnTop
                        // layers in the cached range are painted first. A failing layer is
                        // reported and painting continues with the next one.
                        if( Viewer.DrawMode == DRAROVEL_DrawMode.gisDrawTop && Viewer.DeviceOld == DRAROVEL_Device.gisDevicePrinter ) {
                            for ( i = priStackMin; i <= stackMax; i++) {
                                layer = Items[i] as DRAROVEL_LayerAbstract;
                                if( layer.LabelsOnTop && IsInVisibleScaleRange( layer ) ) {
                                    try {
                                           layer.PaintChart()  ;
                                        } catch ( System.Exception e ) {
                                           Viewer.notifyPaintExceptionEvent( layer.Name, e ) ;
                                        }
                                    }

                                    // If HourglassShake returns true, painting stops and Draw
                                    // returns true.
                                    if ( HourglassShake() )
                                        return Result ;
                                }

                            for ( i = priStackMin; i <= stackMax; i++) {
                                layer = Items[i] as DRAROVEL_LayerAbstract;
                                if( layer.LabelsOnTop && IsInVisibleScaleRange( layer ) ){
                                    try {
                                           layer.PaintLabel()  ;
                                        } catch ( System.Exception e ) {
                                           Viewer.notifyPaintExceptionEvent( layer.Name, e ) ;
                                        }
                                    }

                                    if ( HourglassShake() )
                                        return Result ;
                                }

                        }

                        // A cache is prepared only when none is active. If PrepareCache returns 0,
                        // chartcached stays false and chartlabelcache stays 0, which lets the
                        // label loops under Post routines run.
                        if( Viewer.FChartLabelCache == 0 ) {
                            Viewer.FChartLabelCache = Viewer.PrepareCache();
                            if( Viewer.FChartLabelCache != 0 ) {
                                chartcached = true ;
                                chartlabelcache = Viewer.FChartLabelCache ;
                            }
                        }

                       // The main pass walks the range chosen by the draw mode, in Items order, so
                       // later layers are painted over earlier ones.
                       for ( i = sortStackMin; i <= sortStackEnd; i++) {
                         layer = Items[i] as DRAROVEL_LayerAbstract;
                         if( IsInVisibleScaleRange( layer ) ){
                         #region Vector
                          // During an incremental paint, only layers with IncrementalPaint set are
                          // painted. At other times every in-range layer is painted.
                          if ( Viewer.InIncrementalPaint ? layer.IncrementalPaint : true ) {
                            #region Transparency
                            // LockTransparent returns a value that is handed back to
                            // UnlockTransparent in the finally block. The viewer's transparency is
                            // therefore restored even when the layer's paint throws.
                            int currtrans = Viewer.LockTransparent( layer.Transparency, layer.Addition ) ;
                            #endregion Transparency
                                try {
                                    try {
                                        layer.Paint()  ;

                                        // LabelsOnTop layers skip their charts and labels here.
                                        // These are painted in the later loops, after the bodies
                                        // of all layers in the range.
                                        if( !layer.LabelsOnTop ){
                                                layer.PaintChart() ;
                                                layer.PaintLabel()  ;
                                          }
                                    } catch ( System.Exception e ) {
                                        Viewer.notifyPaintExceptionEvent( layer.Name, e ) ;
                                    }
                                }
                                    finally {
                                        #region Transparency
                                        Viewer.UnlockTransparent(currtrans) ;
                                        #endregion Transparency
                                    }
                                }
                        #endregion Vector
                                  // Dormancy is applied to every layer that passed the scale test,
                                  // whether or not it was painted in incremental mode.
                                  SetAutoDormantCache( layer );
                            } // if inscale

                            if ( HourglassShake() )
                               return Result ;
                        }
                        }
                        finally {
                        // Only a cache created in this call is posted. FChartLabelCache is then
                        // reset to 0 so the next Draw prepares a fresh one.
                        if( chartcached ) {
                                Viewer.PostCache( Viewer.FChartLabelCache );
                                Viewer.FChartLabelCache = 0;
                            }
                        }
                    #endregion Active Hatchers and charts (vector)


                        // When a cache handle was in use, drawing ends here outside gisDrawTop. In
                        // gisDrawTop it continues, but the label loops below are skipped because
                        // chartlabelcache is nonzero, so only editing points can still be drawn.
                        if ( (chartlabelcache != 0) && ( Viewer.DrawMode != DRAROVEL_DrawMode.gisDrawTop)  )
                            return Result; // cached labels to paint

                        // An incremental paint never reaches the editing points or the label loops
                        // below.
                        if ( Viewer.InIncrementalPaint  )
                            return Result;


                        #region Post routines
                        // Editing points are drawn only when sortStack is set, which happens for
                        // gisDrawAll and gisDrawTop but not gisDrawBottom.
                        if ( Viewer.Editor.InEdit && sortStack ) {
                            if ( Viewer.Editor.CurrentShape != null )
                                ((DRAROVEL_Shape)(Viewer.Editor.CurrentShape)).DrawEditingPoints();
                        }

                        // The loops below paint charts for every LabelsOnTop layer first and
                        // labels second, so labels end up above charts.
                        if ( chartlabelcache == 0){

                          for ( i = sortStackMin; i <= sortStackEnd; i++) {
                               layer = Items[i] as DRAROVEL_LayerAbstract;
                                if( layer.LabelsOnTop && IsInVisibleScaleRange( layer ) ){
                                     try {
                                            layer.PaintChart()  ;
                                     } catch ( System.Exception e ) {
                                         Viewer.notifyPaintExceptionEvent( layer.Name, e ) ;
                                     }
                                }
                                if ( HourglassShake() )
                                    return Result ;
                          }

                          for ( i = sortStackMin; i <= sortStackEnd; i++) {
                                layer = Items[i] as DRAROVEL_LayerAbstract;
                                if( layer.LabelsOnTop && IsInVisibleScaleRange( layer ) ){
                                    try {
                                        layer.PaintLabel() ;
                                    } catch ( System.Exception e ) {
                                        Viewer.notifyPaintExceptionEvent( layer.Name, e ) ;
                                    }
                                    // Dormancy is applied again after each label paint.
                                    SetAutoDormantCache( layer );
                                }
                                if ( HourglassShake() )
                                    return Result ;
                            }
                        }
                        #endregion Post routines
               #endregion Proper Painting

               }
               finally
               {
               }
            // Reaches here with true after a full pass.
            return Result;
       }

            /// <inheritdoc/>
        public override  void DrawEditingPoints() {
            // Delegates to each child in objectList. Any exception is wrapped in an EGIS_Exception
            // with the bad-format message, this layer's Name and code 1.
            try{
                  if ( Viewer.Zoom <= 0 ) return;

                  for ( int i = 0; i <= objectList.Count - 1; i++)
                        (objectList[i] as DRAROVEL_LayerAbstract).DrawEditingPoints();
            }
            catch( System.Exception exc ){
                  throw new  EGIS_Exception ( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERBADFORMAT )  + "->" + exc.Message, Name, 1 ) ;
            }
        }

            /// <inheritdoc/>
        public override  void PaintLabel() {
            // Delegates to each child. Unlike DrawLabel, exceptions here are not wrapped.
            if ( Viewer.Zoom <= 0 ) return;

            for ( int i = 0; i <= objectList.Count - 1; i++)
                (objectList[i] as DRAROVEL_LayerAbstract).PaintLabel();
        }

            /// <inheritdoc/>
        public override  bool DrawLabel() {
              // Only the last child's result survives. For example, children returning true then
              // false give false. An empty list gives false, and errors are wrapped with code 2.
              bool Result = false;
            try{
                    if ( Viewer.Zoom <= 0 ) {
                         return Result;
                    }
                    for ( int i = 0; i <= objectList.Count - 1; i++)
                        Result = (objectList[i] as DRAROVEL_LayerAbstract).DrawLabel() ;
             }
             catch( System.Exception exc ){
                  throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERBADFORMAT )  + "->" + exc.Message, Name, 2 ) ;
             }
        return Result;
       }

            /// <inheritdoc/>
        public override  void PaintChart() {
            // Delegates chart painting to each child in order. At a non-positive zoom it does
            // nothing.
            if ( Viewer.Zoom <= 0 ) return;

            for ( int i = 0; i <= objectList.Count - 1; i++)
                (objectList[i] as DRAROVEL_LayerAbstract).PaintChart();
        }

            /// <inheritdoc/>
        public override  bool DrawChart() {
            // Like DrawLabel, this returns the last child's result, false for no children, and
            // wraps errors with code 3.
            bool Result = false;
            try{
                if ( Viewer.Zoom <= 0 ) {
                    return Result;
                }
                for ( int i = 0; i <= objectList.Count - 1; i++)
                    Result = (objectList[i] as DRAROVEL_LayerAbstract).DrawChart();
            }
            catch( System.Exception exc ){
                  throw new  EGIS_Exception ( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERBADFORMAT )  + "->" + exc.Message, Name, 3 ) ;
            }
            return Result;
        }

            /// <inheritdoc/>
        public override void RevertAll()
        {
          // Forwards RevertAll to every child in Items order.
          for ( int i = 0; i <= objectList.Count - 1; i++)
               (objectList[i] as DRAROVEL_LayerAbstract).RevertAll();
        }
         #endregion Public methods

        #region public
            /// <inheritdoc/>
        public override void RecalcExtent()
        {
            // Starts from the no-world extent and refreshes each child's projected extent.
            // Children still at no-world are skipped, and the rest are unioned. A project with no
            // children, or only empty ones, keeps FExtent at no-world.
            DRAROVEL_Extent ext;
                ext = __Global.GisNoWorld() ;

             for ( int i = 0; i <= Items.Count - 1; i++)
             {
                ( Items [ i ] as DRAROVEL_LayerAbstract ).RecalcProjectedExtent() ;
                if ( __Global.GisIsNoWorld( ( Items [ i ] as DRAROVEL_LayerAbstract ).ProjectedExtent ) )
                    continue;
                ext = __Global.GisMaxExtent( ext, ( Items [ i ] as DRAROVEL_LayerAbstract ).ProjectedExtent );
             }
             FExtent = ext ;
         }

            /// <inheritdoc/>
        public override void RecalcProjectedExtent()
        {
            // Same union of the children's projected extents as RecalcExtent, but stored in
            // FProjectedExtent instead of FExtent.
            DRAROVEL_Extent ext;
                ext = __Global.GisNoWorld() ;

             for ( int i = 0; i <= Items.Count - 1; i++)
             {
                ( Items [ i ] as DRAROVEL_LayerAbstract ).RecalcProjectedExtent() ;
                if ( __Global.GisIsNoWorld( ( Items [ i ] as DRAROVEL_LayerAbstract ).ProjectedExtent ) )
                    continue;
                ext = __Global.GisMaxExtent( ext, ( Items [ i ] as DRAROVEL_LayerAbstract ).ProjectedExtent );
             }
             FProjectedExtent = ext ;
         }

            /// <inheritdoc/>
         public override void ReadConfig()
         {
            // Without a project file there is nothing to read, and CodePage and CS stay as they
            // are.
            if (fInitFile == null ) return;

            // A null layer selects the project-level keys before CODEPAGE, EPSG and CS_WKT are
            // read.
            fInitFile.SetLayer(null);
                  // CodePage is assigned before OutCodePage is handed to the reader. The system
                  // code page is used when CODEPAGE is missing.
                  CodePage = fInitFile.ReadInteger( "CODEPAGE", __Global.GisSystemCodePage() );
                  fInitFile.GisCodePage = OutCodePage;
                  fInitFile.SysCodePage = __Global.GisSystemCodePage();
                  Int32 epsg = fInitFile.ReadInteger( "EPSG", 0 );
                  String wkt = fInitFile.ReadString( "CS_WKT", "" );

                  // The CS changes only when EPSG is positive or CS_WKT is non-empty; otherwise
                  // FCS is untouched. With EPSG 0 and a WKT, FCS first becomes unknown and is then
                  // rebuilt from the WKT. A positive EPSG whose factory result has no EPSG also
                  // falls back to the WKT.
                  if ( ( epsg >  0 ) || ( !__Global.IsStringEmpty( wkt ) ) ){
                        if ( epsg <= 0 )
                           FCS = __Global.CSUnknownCoordinateSystem()  ;
                        else
                            FCS = DRAROVEL_CSFactory.ByEPSG ( epsg ) ;

                        if ( FCS.EPSG <= 0 )
                            FCS = DRAROVEL_CSFactory.ByWKT ( wkt ) ;
                  }
         }

            /// <inheritdoc/>
         public override void RereadConfig()
         {
              // The project's own settings are reread first, then each child's, walking from the
              // last child to the first.
              if ( fInitFile != null ) ReadConfig();

              for ( int i = Items.Count - 1; i >= 0 ; i-- )
                  (Items[i] as DRAROVEL_LayerAbstract).RereadConfig();
         }

            /// <summary>
            ///   Add a layer
            /// </summary>
            /// <param name="_layer">
            ///   New DRAROVEL_Layer.
            /// </param>
            public void Add(DRAROVEL_LayerAbstract _layer)
            {
                String t = null;
             // Viewer and parent are assigned before any check, so they stay set on the layer even
             // when Add throws.
             _layer.Viewer = Viewer;

             _layer.ParentLayer = this;

             // Rejects a layer whose path equals the viewer's project name or an ancestor's path.
             // This keeps a project from nesting itself.
             if ( ! verifyParent( _layer.Path ) ) throw new  EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYEREXIST ), _layer.Path, 0 );

             // make sure layer name is available and layer is openeded
             if ( __Global.IsStringEmpty( _layer.Name ) )
             {
              // The name comes from the first non-empty of these: the file name without extension
              // when the file exists, the Name parameter read from the path, the file name when it
              // differs from the path, and finally the default layer name. For example, an
              // existing "C:\data\roads.shp" gives "roads".
              if ( __Global.SafeFileExists( _layer.Path ) ) {
                t = __Global.GetFileNameNoExt( _layer.Path );
              } else {
                DRAROVEL_StringList list = new DRAROVEL_StringList() ;

                try
                    {
                        __Global.ReadSQLParamsFromPath( _layer.Path, list );
                        t = list.get_Values( "Name" );
                    }
              finally {
                  // The parameter list is freed in finally, even when reading the parameters
                  // throws.
                  object obj = list ;
                  __Global.FreeObject( ref obj ) ;
                  list = (DRAROVEL_StringList)obj ;
              }

                // Fallback used when the parameters carry no Name.
                if ( __Global.IsStringEmpty( t ) ) {
                    t = __Global.GetFileNameNoExt( _layer.Path );
                    if ( t == _layer.Path ) {// if only extention provided, remove it
                        t = "";
                    }
                }

                if ( __Global.IsStringEmpty( t ) ) {
                    t = __Global._rsrc ( ref __Global.GIS_RS_GENERAL_DEFAULT_LAYERNAME ) ;
                }
              }
                // The stored name is the project's Name, a backslash, then uniqueName(t). For
                // example, project "P" and t "roads" give "P\roads".
                _layer.Name = this.Name + "\\" + uniqueName (  t ) ;
             }

             // Opening can throw. openInternal catches this and frees the layer.
             if ( !_layer.IsOpened ) _layer.Open();

             // A layer without a caption shows its name.
             if ( __Global.IsStringEmpty( _layer.Caption ) )
                _layer.Caption = _layer.Name;

             // A name already in the list is refused before Items.Add, so the layer is not added.
             // Matching uses CompareText through Get.
             if ( Get( _layer.Name ) != null ) throw new  EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYEREXIST ), _layer.Name, 0 );


             Items.Add( _layer );

             // Projection settings from the project file are applied only to persistent layers.
             // This happens before the CS is adopted and the extent is recalculated.
             if ( ( fInitFile != null ) && _layer.IsPersistent )
             {
                fInitFile.SetLayer( _layer );
                fInitFile.SetSection( 0 );
                _layer.applyConfigProjection( fInitFile ) ;
             }

             // A project whose CS is the unknown system takes the CS of its first and only layer.
             // The test compares by reference against CSUnknownCoordinateSystem().
             if ( ( FCS == __Global.CSUnknownCoordinateSystem() )
                  && ( Items.Count == 1 ) )
                 FCS = _layer.CS ;

              // The extent is recalculated right after the insert, so the project extent includes
              // the new layer.
              RecalcExtent();

              // after adding dependencies
              _layer.ReadConfig();
              // attachViewer runs after the layer has read its own config.
              _layer.attachViewer() ;

              // Options and parameters from the project file are loaded for every added layer
              // while a reader exists, not only for persistent ones.
              if ( fInitFile != null) {
                  fInitFile.SetLayer( _layer );
                  fInitFile.SetSection( 0 );
                  _layer.applyConfigOptions( fInitFile ) ;
                  _layer.ParamsList.LoadFromIni( fInitFile ) ;
              }

              // Only persistent layers mark the project modified. openInternal clears the flag
              // again after loading.
              if ( _layer.IsPersistent  )
                FIsModified = true;
            }

            /// <summary>
            ///   Delete  a layer from project
            /// </summary>
            /// <param name="_name">
            ///   Layer name.
            /// </param>
            public void Delete(String _name)
            {
              // Finds the first child whose Name equals _name using C# equality, whereas Get uses
              // CompareText. The delete event fires while the layer is still in Items. The layer
              // is then removed and freed, and a missing name raises an exception.
              for ( int i = 0; i <= Items.Count - 1; i++)
              {
                if ( ( Items[ i ] as DRAROVEL_LayerAbstract ).Name == _name )
                {
                    DRAROVEL_LayerAbstract TG = Items[ i ] as DRAROVEL_LayerAbstract;
                    if ( ( Viewer != null ) && ( Viewer.FOnLayerDelete != null ) ) {
                       Viewer.FOnLayerDelete( this, new DRAROVEL_LayerEventArgs( TG ) );
                    }

                    if ( TG.IsPersistent  )
                        FIsModified = true;

                    Items.Delete( i ) ;
                    object obj = TG ;
                    __Global.FreeObject( ref obj ) ;
                    TG = (DRAROVEL_LayerAbstract)obj ;
                    return ;
                }
              }

              throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERNOEXIST ), _name, 0 );
            }

            /// <summary>
            ///   Get layer instance by it's name.
            /// </summary>
            /// <param name="_name">
            ///   Layer name.
            /// </param>
            /// <returns>
            ///   Layer instance.
            /// </returns>
            public DRAROVEL_LayerAbstract Get(String _name){
             // Returns the first child whose name matches under CompareText, or null. Nested
             // projects are not searched.
             for ( int i = 0; i <= Items.Count - 1; i++)
                 if ( LorlaRel.RTL.__Global.CompareText( (Items[ i ] as DRAROVEL_LayerAbstract).Name, _name  ) == 0)
                  return (DRAROVEL_LayerAbstract)( Items[ i ] );

             return null;
            }

            /// <summary>
            ///   Get layer instance by pointed DRAROVEL_Layer instance
            /// </summary>
            /// <param name="_layer"> Source instance of DRAROVEL_Layer</param>
            /// <returns>
            ///   Layer instance
            /// </returns>
            public DRAROVEL_LayerAbstract Get(DRAROVEL_LayerAbstract _layer){
             // Matches by reference and searches nested projects depth-first. For example, a layer
             // inside child project 2 is found after child 0 and child 1 have been checked.
             for ( int i = 0; i <= Items.Count - 1; i++)
             {
                 if( (Items[ i ] as DRAROVEL_LayerAbstract) == _layer ) { return (DRAROVEL_LayerAbstract)( Items[ i ] ) ; }
                 if( Items[ i ] as DRAROVEL_LayerAbstract is DRAROVEL_LayerProject ){
                    DRAROVEL_LayerAbstract L = ( Items[i] as DRAROVEL_LayerProject).Get(_layer) ;
                    if(L != null) { return L; }
                 }
             }
             return null;
            }


            /// <summary>
            ///  A version of Locate method capable of locating transparent shapes.
            /// </summary>
            /// <param name="_ptg">point to locate in a world coordinates</param>
            /// <param name="_prec"> [PIXELS] maximum precision in pixel </param>
            /// <param name="_uid"> uid of shape on which the hit test will operate; if not -1 then _ptg coordinates will be ignored </param>
            /// <param name="_dist"> [OUT] distance between input point and returned shape</param>
            /// <param name="_part"> [OUT] returned DRAROVEL_ShapeArc part </param>
            /// <param name="_proj"> [OUT] point projected onto shape path </param>
            /// <returns> shape which is inside a pointed location or
            /// nil if there os no such a shape </returns>
            public virtual DRAROVEL_ShapeAbstract LocateEx( DRAROVEL_Point _ptg,
                                                        double     _prec,
                                                        int        _uid,
                                                        ref double _dist,
                                                        ref int    _part,
                                                        ref DRAROVEL_Point _proj )
            {
               // Same search as below, with _visible set to true.
               return LocateEx ( _ptg, _prec, _uid, ref _dist, ref _part, ref _proj, true ) ;

            }

            /// <summary>
            ///  A version of Locate method capable of locating transparent shapes.
            /// </summary>
            /// <param name="_ptg">point to locate in a world coordinates</param>
            /// <param name="_prec"> [PIXELS] maximum precision in pixel </param>
            /// <param name="_uid"> uid of shape on which the hit test will operate; if not -1 then _ptg coordinates will be ignored </param>
            /// <param name="_dist"> [OUT] distance between input point and returned shape</param>
            /// <param name="_part"> [OUT] returned DRAROVEL_ShapeArc part </param>
            /// <param name="_proj"> [OUT] point projected onto shape path </param>
            /// <param name="_visible">[IN]  if True search will return tranaparent layers as well default value is true</param>
            /// <returns> shape which is inside a pointed location or
            /// nil if there os no such a shape </returns>
            public virtual DRAROVEL_ShapeAbstract LocateEx( DRAROVEL_Point _ptg,
                                                        double     _prec,
                                                        int        _uid,
                                                        ref double _dist,
                                                        ref int    _part,
                                                        ref DRAROVEL_Point _proj,
                                                        bool _visible     )
            {
                // Children are visited from the last to the first and only active ones are
                // searched. Vector layers and nested projects are queried with uid -1, and other
                // layer types are skipped. An exception from a child is ignored so the search
                // continues.
                int i;
                double tmpdist = 0, mindist ;
                int tmppart = 0 ;
                DRAROVEL_Point tmpproj;
                  tmpproj = new DRAROVEL_Point ( ) ;

              DRAROVEL_ShapeAbstract result = null;
              DRAROVEL_ShapeAbstract shp ;
               // Starts near the largest double, so any hit distance qualifies.
               mindist = 1.7e+308;
               for ( i = Items.Count - 1; i >= 0; i--)
               {
                   if ((Items[i] as DRAROVEL_LayerAbstract).Active == true)
                      try {
                         if( Items[i] is DRAROVEL_LayerVector ){
                         DRAROVEL_LayerVector TG = (DRAROVEL_LayerVector)Items[i] ;
                            shp = TG.LocateEx( _ptg, _prec, -1, ref tmpdist, ref tmppart, ref tmpproj, _visible );
                         } else if( Items[i] is DRAROVEL_LayerProject ){
                         DRAROVEL_LayerProject TG = (DRAROVEL_LayerProject)Items[i] ;
                            shp = TG.LocateEx( _ptg, _prec, -1, ref tmpdist, ref tmppart, ref tmpproj, _visible );
                        } else
                            shp = null;

                        // Using <= means a tie goes to the child visited later, which is the lower
                        // index. For example, equal hits in Items[3] and Items[1] return the shape
                        // from Items[1]. The output parameters change only when a shape is found;
                        // otherwise they keep their inputs and null is returned.
                        if( ( shp != null ) && ( tmpdist <= mindist ) ){
                                result = shp ;
                                mindist = tmpdist ;
                                _dist = tmpdist ;
                                _part = tmppart ;
                                _proj = tmpproj ;
                        }
                    }
                    catch( System.Exception ){
                    }
                }
               return result ;
            }

        #endregion public

            /// <summary>
            ///   List of DRAROVEL_LayerAbstract contained in this layer.
            /// </summary>
            public DRAROVEL_ObjectList Items           { get { return objectList; } }

            /// <summary>List of Hierarchy nodes.</summary>
            public DRAROVEL_Strings Hierarchy          { get { return hierarchy; } }

        #region private
            /// <summary>
            /// The walk stops as soon as a layer with dormancy off is met, even before _layer is
            /// reached. _layer itself goes dormant only in aggressive mode. Other layers of the
            /// same type as _layer go dormant whenever the walk reaches them.
            /// </summary>
            private void SetAutoDormantCache( DRAROVEL_LayerAbstract _layer )
            {
                DRAROVEL_LayerAbstract layer ;
                for ( int i = 0; i <= Items.Count - 1; i++ ) {
                    layer = Items[ i ] as DRAROVEL_LayerAbstract ;
                    if ( layer.DormantMode == DRAROVEL_LayerDormantMode.gisLayerDormantOff ) return ;
                    if ( layer == _layer )
                    {
                        if ( layer.DormantMode == DRAROVEL_LayerDormantMode.gisLayerDormantAgressive )
                            layer.Dormant();
                    } else if( __Global.IsSameType( layer, _layer ) )
                        layer.Dormant();
                }

            }

            /// <summary>
            /// Pixel layers are tested against getVisibleExtentEx(), other layers against
            /// VisibleExtent. An inactive or empty layer is out of range.
            /// </summary>
            private bool IsInVisibleScaleRange( DRAROVEL_LayerAbstract _layer )
            {
                bool Result ;
                if ( _layer is DRAROVEL_LayerPixel ) {
                    Result = _layer.Active
                             && !(__Global.GisIsNoWorld( _layer.ProjectedExtent ))
                             && ( __Global.GisIsCommonExtent( _layer.ProjectedExtent, Viewer.getVisibleExtentEx() ) );
                } else {
                    Result = _layer.Active
                             && !(__Global.GisIsNoWorld( _layer.ProjectedExtent ))
                             && ( __Global.GisIsCommonExtent( _layer.ProjectedExtent, Viewer.VisibleExtent ) );
                }

                // A layer out of range goes dormant when its mode is gisLayerDormantStandard or
                // later in the enum order.
                if ( !Result ) {
                  if ( _layer.DormantMode >= DRAROVEL_LayerDormantMode.gisLayerDormantStandard )
                       _layer.Dormant() ;
                }

                return Result;

            }

            /// <summary>
            /// Tries _name, then _name_1, _name_2 and so on until Get finds no layer. Each step
            /// strips the previous "_i" suffix before adding "_(i+1)". For example, with "roads"
            /// and "roads_1" taken, i=1 strips 2 characters from "roads_1" and tries "roads_2". It
            /// also works for longer numbers: "roads_10" loses 3 characters.
            /// </summary>
            private String uniqueName( String _name )
            {
                int i; String Result, s ;
                i = 0;
                s = _name;
                while( Get( s ) != null ) {
                   if( i > 0 ) {
                        Result = LorlaRel.RTL.__Global.Copy( s, __Global.StringFirst(),
                                                           s.Length -
                                                           LorlaRel.RTL.__Global.Format( "_%d", new object[]{ i } ).Length );
                  } else
                        Result = s;

                   s = LorlaRel.RTL.__Global.Format( "%s_%d", new object[]{ Result, i + 1 } );
                   i ++;
                }
                return s;
            }
        #endregion private

        #region MetaClass
            /// <inheritdoc/>
            public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass (){ return DRAROVEL_LayerProject.MetaClass.Instance ;}

            #region MetaClass definition
            /// <inheritdoc/>
            [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto ,CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            public class MetaClass : DRAROVEL_LayerAbstract.MetaClass {
                  internal static readonly MetaClass fInstance  = new MetaClass() ;
                /// <inheritdoc/>
                public MetaClass() : base ( ) { }

                /// <inheritdoc/>
                public static MetaClass Instance  { get { return fInstance ;} }

                /// <inheritdoc/>
                public override System.Type ActualType  { get { return typeof( DRAROVEL_LayerProject ); } }

                #region MetaFactory
                /// <inheritdoc/>
                public override Object @new (){ return new DRAROVEL_LayerProject () ;}
                #endregion MetaFactory

            }
            #endregion MetaClass definition
        #endregion MetaClass
    }
}
// eof. DO NOT REMOVE!
