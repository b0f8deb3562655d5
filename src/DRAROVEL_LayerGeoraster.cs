/*
 * Serves raster pixels from SQL databases in three parts: a recently-used cache of pixel blocks
 * for an SDE raster sublayer, an SDE raster layer bound to an ADO database object, and a GeoRaster
 * layer that splits one table into one sublayer per raster id. The cache keeps its most recently
 * used entry at index 0 and evicts from the end, copying block data between its streams and the
 * pixel store it was built for. The GeoRaster layer must run setUp before drawing: it parses the
 * SQL parameter into a table name and filter, opens the store, builds the sublayers and merges
 * their extents. Draw, GetGrid, Locate and GetBitmapInternal then loop over those sublayers, each
 * first handing the sublayer the current viewer.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.IO;
    using System.Drawing;
    using LorlaRel.RTL;
    using LorlaRel.NDK;
    using static LorlaRel.NDK.__Global;

    /// <summary>
    /// One cached block of pixel data, keyed by scope factor, position and band, with its bytes
    /// held in a memory stream the item owns.
    /// </summary>
    internal class T_SDECacheItem : DRAROVEL_BaseObjectDisposable
    {
        public int ScopeFactor;
        public Point ScopePos;
        public int ScopeBand;
        public DRAROVEL_MemoryStream ObjStream;

        protected override void doDestroy()
        {
            // FreeObject takes a ref object, so the round trip through a local lets the field
            // receive whatever FreeObject leaves in the variable.
            object obj = ObjStream;
            FreeObject(ref obj);
            ObjStream = (DRAROVEL_MemoryStream)obj;

            base.doDestroy();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public T_SDECacheItem()
        {
            // The stream exists from construction on, so doStoreItem and Fetch can rewind and use
            // it without a null check.
            ObjStream = new DRAROVEL_MemoryStream();
            ScopePos = new Point(0, 0);
        }
    }

    /// <summary>
    /// Most-recently-used list of T_SDECacheItem: Fetch and Update move a hit to index 0, and
    /// Update evicts the last entry when the list is full.
    /// </summary>
    internal class T_SDECacheList : DRAROVEL_List, IDisposable
    {
        /// <summary>
        /// Never negative: doSetMaxSize clamps below zero to 0, and the constructor starts it at 15
        /// or more.
        /// </summary>
        private int cachemaxsize;
        /// <summary>
        /// The pixel store the cache reads from and writes into; it is not freed by this list, not
        /// even in Dispose.
        /// </summary>
        private T_subLayerSDERaster cachepixelstore;

        /// <summary>
        /// Clamps the new size and trims the tail at once: with 20 items and MaxSize set to 15,
        /// indexes 19 down to 15 are freed and deleted, leaving 15.
        /// </summary>
        private void doSetMaxSize(int vmax)
        {
            if (vmax < 0)
                cachemaxsize = 0;
            else
                cachemaxsize = vmax;

            // This test is the same as Count > MaxSize; walking down from the end means each
            // Delete never shifts an index still to be visited.
            if (Count - 1 >= MaxSize)
            {
                for (int i = Count - 1; i >= MaxSize; --i)
                {
                    FreeObjectNotNil(this[i]);
                    Delete(i);
                }
            }
        }

        /// <summary>
        /// Moves entry i to the front and shifts the entries before it down by one; index 0 is left
        /// as it is.
        /// </summary>
        private void doPromote(int i)
        {
            if (i != 0)
            {
                T_SDECacheItem lvl = this[i] as T_SDECacheItem;
                Delete(i);
                Insert(0, lvl);
            }
        }

        /// <summary>
        /// Free all cached items.
        /// </summary>
        protected virtual void Dispose()
        {
            // Frees and removes every item from the end, so the list is empty afterwards.
            for (int i = Count - 1; i >= 0; --i)
            {
                object obj = this[i] as T_SDECacheItem;
                FreeObject(ref obj);
                Delete(i);
            }
            // Tells the runtime not to run a finalizer for this object.
            GC.SuppressFinalize(this);
        }

        void IDisposable.Dispose()
        {
            this.Dispose();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_pixelStore">
        /// pixel store served by the cache
        /// </param>
        public T_SDECacheList(T_subLayerSDERaster _pixelStore)
        {
            cachepixelstore = _pixelStore;
            // Sized to twice the number of 256-pixel tiles covering the screen (system metrics 0
            // and 1 are screen width and height), with 15 as a floor: 1920x1080 gives 8*5*2 = 80,
            // while 512x512 gives 2*2*2 = 8 and so 15.
            cachemaxsize = LorlaRel.RTL.__Global.Max(
                             15,
                             LorlaRel.RTL.__Global.Ceil(LorlaRel.RTL.__Global.GetSystemMetrics(0) / 256d) *
                             LorlaRel.RTL.__Global.Ceil(LorlaRel.RTL.__Global.GetSystemMetrics(1) / 256d) * 2
                           );
        }

        /// <summary>
        /// Read a cached scope into the pixel store.
        /// </summary>
        /// <returns>
        /// True if the scope was found in the cache
        /// </returns>
        public bool Fetch(int _scopeFactor, Point _scopePos, int _scopeBand, int _descBand)
        {
            T_SDECacheItem itm;
            bool result = false;

            for (int i = 0; i <= Count - 1; i++)
            {
                itm = this[i] as T_SDECacheItem;

                if ((itm.ScopeFactor == _scopeFactor) && (itm.ScopeBand == _scopeBand) &&
                    (itm.ScopePos.X == _scopePos.X) && (itm.ScopePos.Y == _scopePos.Y))
                {
                    // Rewinds first, because the last write or read left the position at the end
                    // of the data.
                    itm.ObjStream.Position = 0;

                    if (cachepixelstore.FIsGrid)
                    {
                        // Reads 4 bytes per cell, row by row; this must match the order
                        // doStoreItem wrote, or cells land in the wrong places.
                        for (int r = 0; r <= cachepixelstore.FRowBlockSize - 1; r++)
                        {
                            for (int c = 0; c <= cachepixelstore.FColumnBlockSize - 1; c++)
                                itm.ObjStream.Read(ref cachepixelstore[_descBand - 1].FCellGrid[r][c], 4);
                        }
                    }
                    else
                        itm.ObjStream.ReadBuffer(cachepixelstore[_descBand - 1].CellBuffer, cachepixelstore.FCellBufferSize);

                    // Returns right after promoting, because the reorder makes i and the loop
                    // bounds stale.
                    doPromote(i);
                    result = true;
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Store the current content of the pixel store in the cache.
        /// </summary>
        /// <returns>
        /// True if the scope already existed in the cache
        /// </returns>
        public bool Update(int _scopeFactor, Point _scopePos, int _scopeBand)
        {
            T_SDECacheItem itm;
            bool result = false;

            for (int i = 0; i <= Count - 1; i++)
            {
                itm = this[i] as T_SDECacheItem;

                if ((itm.ScopeFactor == _scopeFactor) && (itm.ScopeBand == _scopeBand) &&
                    (itm.ScopePos.X == _scopePos.X) && (itm.ScopePos.Y == _scopePos.Y))
                {
                    doStoreItem(itm, _scopeFactor, _scopePos, _scopeBand);
                    result = true;
                    doPromote(i);
                    return result;
                }
            }

            // With MaxSize 0 the list still ends up with one item, because a new item is inserted
            // after this test in every case.
            if ((Count > 0) && (Count >= MaxSize))
            {
                object obj = this[Count - 1] as T_SDECacheItem;
                FreeObject(ref obj);
                Delete(Count - 1);
            }

            itm = new T_SDECacheItem();
            doStoreItem(itm, _scopeFactor, _scopePos, _scopeBand);
            Insert(0, itm);

            return result;
        }

        /// <summary>
        /// Maximum number of cached items.
        /// </summary>
        public int MaxSize
        {
            get { return cachemaxsize; }
            set { doSetMaxSize(value); }
        }

        /// <summary>
        /// Stores the key and overwrites the stream from position 0 with band _scopeBand of the
        /// pixel store; band numbers are 1-based, hence the -1.
        /// </summary>
        private void doStoreItem(T_SDECacheItem _item, int _scopeFactor, Point _scopePos, int _scopeBand)
        {
            _item.ScopeFactor = _scopeFactor;
            // ScopePos is a Point field, so setting X and Y on it changes the item's own copy
            // directly.
            _item.ScopePos.X = _scopePos.X;
            _item.ScopePos.Y = _scopePos.Y;
            _item.ScopeBand = _scopeBand;

            _item.ObjStream.Position = 0;

            // The grid layout writes 4 bytes per cell row by row, the exact layout Fetch reads
            // back.
            if (cachepixelstore.FIsGrid)
            {
                for (int r = 0; r <= cachepixelstore.FRowBlockSize - 1; r++)
                {
                    for (int c = 0; c <= cachepixelstore.FColumnBlockSize - 1; c++)
                        _item.ObjStream.Write(ref cachepixelstore[_scopeBand - 1].FCellGrid[r][c], 4);
                }
            }
            else
                _item.ObjStream.Write(cachepixelstore[_scopeBand - 1].FCellBuffer, cachepixelstore.FCellBufferSize);
        }
    };

    /// <summary>
    /// SDE Raster Layer which use ADO to connect to ArcSDE
    /// </summary>
    public class DRAROVEL_LayerSDERasterAdo : DRAROVEL_LayerSDERaster
    {
        /// <inheritdoc/>
        protected override void doDestroy()
        {
            // Frees the database object the constructor created before the base teardown runs.
            object obj = oGisDB;
            FreeObject(ref obj);
            oGisDB = (DRAROVEL_DbAbstract)obj;

            base.doDestroy();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DRAROVEL_LayerSDERasterAdo()
            : base()
        {
            // Every instance owns an ADO database object, which doDestroy frees.
            oGisDB = new DRAROVEL_DbAdo();
        }

        /// <inheritdoc/>
        public override bool PreRecognize(
            string _path,
            ref string _newPath
        )
        {
            // Recognition is passed entirely to the database object with "PostgreSQL" and 1;
            // _newPath is left unchanged.
            return oGisDB.PreRecognize(_path, "PostgreSQL", 1);
        }

        #region protected intenal

        /// <inheritdoc/>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass(
        )
        {
            // Returns the single shared metaclass built by the static constructor.
            return MetaClass.fInstance;
        }

        /// <summary>
        /// Class's MetaData.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public new class MetaClass : DRAROVEL_LayerSDERaster.MetaClass
        {
            /// <summary>
            /// Set once by the static constructor and shared by every caller of Instance and
            /// GetMetaClass.
            /// </summary>
            internal static readonly MetaClass fInstance;

            /// <summary>
            /// Constructor.
            /// </summary>
            public MetaClass()
              : base()
            {
            }

            /// <summary>
            /// Instance of MetaData.
            /// </summary>
            public static new MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <inheritdoc/>
            public override System.Type ActualType
            {
                get { return typeof(DRAROVEL_LayerSDERasterAdo); }
            }

            /// <inheritdoc/>
            public override object @new()
            {
                // Factory used through the metaclass to create a fresh layer without naming its
                // type.
                return new DRAROVEL_LayerSDERasterAdo();
            }

            static MetaClass()
            {
                fInstance = new MetaClass();
            }
        }
        #endregion
    }

    /// <summary>
    /// Implementation of GeoRaster Layer.
    /// </summary>
    public class DRAROVEL_LayerGeoraster : DRAROVEL_LayerPixelSqlAbstract
    {
        #region Internal fields

        /// <summary>
        /// Georaster file store.
        /// </summary>
        protected internal DRAROVEL_FileGeoraster FStore;

        /// <summary>
        /// Backing fields for the SQLPath and WhereFilter properties.
        /// </summary>
        private string fSQLPath;
        private string fWhereFilter;

        #endregion Internal fields

        #region Protected routines

        /// <inheritdoc/>
        protected internal override void setUp()
        {
            // Any failure, except one building a single sublayer, is rethrown as EGIS_Exception.
            try
            {
                // Must run before OpenFull so the store already has its database, table name and
                // filter.
                macroParseConfig();

                FStore.OpenFull();

                // The list is created only when absent, so each raster found is appended to
                // whatever list already exists.
                if (SubLayers == null)
                    SubLayers = new DRAROVEL_ObjectList(false);

                // An inverted extent is the neutral start for the union built in the loop, so the
                // first real sublayer extent merged in sets the bounds.
                FExtent.XMin = 1.7e+308;
                FExtent.YMin = 1.7e+308;
                FExtent.XMax = -1.7e+308;
                FExtent.YMax = -1.7e+308;

                // One sublayer per raster id: with Name "ortho", column "RID" and id "12", the
                // sublayer is named "ortho$12" and filtered by "RID = 12", the id placed unquoted.
                for (int i = 0, tmpTo = FStore.RasterIdList.Count - 1; i <= tmpTo; i++)
                {
                    T_subLayerGeoraster lay = new T_subLayerGeoraster();
                    try
                    {
                        lay.FParent = this;

                        lay.Path = "";
                        lay.Name = this.Name + @"$" + FStore.RasterIdList[i];
                        lay.Caption = FStore.RasterIdList[i];

                        lay.FStore.WhereFilter = LorlaRel.RTL.__Global.Format(@"{0} = {1}", new object[] { FStore.ColumnName, FStore.RasterIdList[i] });

                        // The sublayer shares this layer's database object and copies its
                        // parameters before its own setUp runs.
                        lay.oGisDB = oGisDB;
                        lay.Params.Assign(Params);
                        lay.setUp();

                        SubLayers.Add(lay);

                        // CS is reassigned on each success, so the last good sublayer's coordinate
                        // system is the one kept.
                        CS = lay.CS;
                        Extent = GisMaxExtent(lay.FStore.Extent, Extent);
                    }
                    catch (System.Exception)
                    {
                        // A sublayer that fails setup is freed and skipped; the error is swallowed
                        // and the remaining ids are still tried.
                        object obj = lay;
                        FreeObject(ref obj);
                        lay = (T_subLayerGeoraster)obj;
                    }
                }
                // The inherited setup runs only after all sublayers exist and the extent has been
                // merged.
                base.setUp();

                specialImport = true;
                FFileInfo = @"";
            }
            catch (Exception E)
            {
                // The message names the table when the layer has no path, otherwise the path as
                // given by GetSafeSQLPath.
                if (Path == "")
                {
                    throw new EGIS_Exception(_rsrc(ref GIS_RS_ERR_LAYERSQLERROR), LorlaRel.RTL.__Global.Format(@"{0} : {1}", new object[] { FStore.TableName, E.Message }), 0);
                }
                throw new EGIS_Exception(_rsrc(ref GIS_RS_ERR_LAYERSQLERROR), LorlaRel.RTL.__Global.Format(@"{0} : {1}", new object[] { GetSafeSQLPath(Path), E.Message }), 0);
            }
        }

        /// <summary>
        /// Setup internal structures.
        /// </summary>
        protected internal void setUpInternal2()
        {
            // Runs only the inherited setup, skipping the sublayer construction done by the
            // override.
            base.setUp();
        }

        /// <summary>
        /// Connects, wires the store to the database and SQL parameters, then takes token 0 of the
        /// ';'-separated SQL value as table name and token 1 as filter; further tokens are ignored
        /// and missing ones leave the store's values unchanged.
        /// </summary>
        protected internal void macroParseConfig()
        {
            initializeConnect(false);

            FStore.Db = oGisDB;
            FStore.SQLParameters = FSQLParameters;

            string sql = ParamString(FSQLParameters.get_Values(@"SQL"), this.Name);

            DRAROVEL_Tokenizer tkn = new DRAROVEL_Tokenizer();
            try
            {
                tkn.ExecuteEx(sql, ';');

                if (tkn.Result.Count > 0)
                    FStore.TableName = tkn.Result[0];
                if (tkn.Result.Count > 1)
                    FStore.WhereFilter = tkn.Result[1];
            }
            finally
            {
                // Freed in finally so the tokenizer is released even when tokenizing throws.
                object obj = tkn;
                FreeObject(ref obj);
                tkn = (DRAROVEL_Tokenizer)obj;
            }
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            // The layer owns FStore and frees it before the base teardown.
            object obj = FStore;
            FreeObject(ref obj);
            FStore = (DRAROVEL_FileGeoraster)obj;

            base.doDestroy();
        }

        /// <summary>
        /// Draw bitmap.
        /// </summary>
        /// <param name="_extent">
        /// exact window extent to draw in
        /// </param>
        /// <param name="_bitmap">
        /// bitmap to draw
        /// </param>
        /// <returns>
        /// True if all cached scopes were properly drawn
        /// </returns>
        protected internal bool getBitmapInternal2(
            DRAROVEL_Extent _extent,
            Bitmap _bitmap
        )
        {
            // Calls the inherited bitmap code directly, bypassing this class's override that loops
            // over sublayers; getGrid2 and getLocate do the same for their methods.
            return base.GetBitmapInternal(_extent, _bitmap);
        }

        /// <summary>
        /// Get grid array.
        /// </summary>
        /// <param name="_extent">
        /// extent to read shapes, if null read all
        /// </param>
        /// <param name="_grid">
        /// returned array
        /// </param>
        /// <returns>
        /// true if extent was inside a layer
        /// </returns>
        protected internal bool getGrid2(DRAROVEL_Extent _extent, float[][] _grid)
        {
            return base.GetGrid(_extent, _grid);
        }

        /// <summary>
        /// Get mapped (possibly resampled) and unmapped (the original) raster values
        /// of a given point.
        /// </summary>
        /// <param name="_ptg">
        /// Point in a current projection coordinate system
        /// </param>
        /// <param name="_rgbMapped">
        /// Returned RGB value
        /// </param>
        /// <param name="_nativesVals">
        /// Returned array of native values for each band
        /// </param>
        /// <param name="_transparency">
        /// True if pixel is transparent
        /// </param>
        /// <returns>
        /// True if result is valid
        /// </returns>
        protected internal bool getLocate(
            DRAROVEL_Point _ptg,
            ref DRAROVEL_RGBTriple _rgbMapped,
            ref double[] _nativesVals,
            ref bool _transparency
        )
        {
            return base.Locate(_ptg, ref _rgbMapped, ref _nativesVals, ref _transparency);
        }

        #endregion Protected routines

        #region Public routines

        /// <summary>
        /// Constructor.
        /// </summary>
        public DRAROVEL_LayerGeoraster()
             : base()
        {
            // Adds Grid to the subtype set already set by the base constructor instead of
            // replacing it.
            FSubType = ConvertSubTypeSet(ConvertSubTypeSet(FSubType) + new LorlaRel.RTL.Set<DRAROVEL_LayerSubType>( DRAROVEL_LayerSubType.Grid ));

            FStore = new DRAROVEL_FileGeoraster();
        }

        /// <inheritdoc/>
        public override bool Draw()
        {
            T_subLayerGeoraster subKurz;
            bool result;

            result = true;

            if (SubLayers == null)
                return result;

            for (int i = 0, tmpTo = this.SubLayers.Count - 1; i <= tmpTo; i++)
            {
                subKurz = this.SubLayers[i] as T_subLayerGeoraster;
                subKurz.FViewer = Viewer;

                if (!subKurz.Active)
                    continue;

                // Recalculated before the visibility test, because the test reads ProjectedExtent.
                subKurz.RecalcProjectedExtent();

                if (!GisIsCommonExtent(Viewer.VisibleExtent, subKurz.ProjectedExtent))
                    continue;

                subKurz.Paint();
            }
            return result;
        }

        /// <inheritdoc/>
        public override bool GetGrid(
            DRAROVEL_Extent _extent,
            float[][] _grid
            )
        {
            T_subLayerGeoraster subKurz;
            bool result;

            result = false;

            if (SubLayers == null)
                return result;

            for (int i = 0, tmpTo = this.SubLayers.Count - 1; i <= tmpTo; i++)
            {
                subKurz = this.SubLayers[i] as T_subLayerGeoraster;
                subKurz.FViewer = Viewer;

                if (!GisIsCommonExtent(Viewer.VisibleExtent, subKurz.ProjectedExtent))
                    continue;

                if (!subKurz.IsGridImage)
                    continue;

                // The call is kept apart from the OR so every matching sublayer is still called
                // after an earlier one returned true.
                bool tmp = subKurz.GetGrid(_extent, _grid);
                result = result || tmp;
            }
            return result;
        }

        /// <inheritdoc/>
        public override bool Locate(
            DRAROVEL_Point _ptg,
            ref DRAROVEL_RGBTriple _rgbMapped,
            ref double[] _nativesVals,
            ref bool _transparency
        )
        {
            T_subLayerGeoraster subKurz;
            bool result;

            result = false;

            // A point outside the merged layer extent returns false without asking any sublayer.
            if ((_ptg.X < Extent.XMin) || (_ptg.X > Extent.XMax) || (_ptg.Y < Extent.YMin) || (_ptg.Y > Extent.YMax))
            {
                return result;
            }

            // During incremental painting nothing is located unless this layer itself allows
            // incremental paint.
            if ((Viewer.InIncrementalPaint && !IncrementalPaint))
                return result;

            if (SubLayers == null)
                return result;

            for (int i = 0, tmpTo = this.SubLayers.Count - 1; i <= tmpTo; i++)
            {
                subKurz = this.SubLayers[i] as T_subLayerGeoraster;
                subKurz.FViewer = Viewer;

                if (!GisIsCommonExtent(Viewer.VisibleExtent, subKurz.ProjectedExtent))
                    continue;

                // Each visible sublayer overwrites the result and the ref outputs, so the last
                // visible sublayer decides what is returned.
                result = subKurz.Locate(_ptg, ref _rgbMapped, ref _nativesVals, ref _transparency);
            }
            return result;
        }

        /// <inheritdoc/>
        public override bool GetBitmapInternal(DRAROVEL_Extent _extent, Bitmap _bitmap)
        {
            T_subLayerGeoraster subKurz;
            bool result;

            result = false;

            if (SubLayers == null)
                return result;

            for (int i = 0, tmpTo = this.SubLayers.Count - 1; i <= tmpTo; i++)
            {
                subKurz = this.SubLayers[i] as T_subLayerGeoraster;
                subKurz.FViewer = Viewer;

                if (!GisIsCommonExtent(Viewer.VisibleExtent, subKurz.ProjectedExtent))
                    continue;

                if (subKurz.IsGridImage)
                    continue;

                bool tmp = subKurz.GetBitmapInternal(_extent, _bitmap);
                result = result || tmp;
            }
            return result;
        }

        /// <inheritdoc/>
        public override bool PreRecognize(
            string _path,
            ref string _newPath
        )
        {
            // Recognized when the path's DB parameter equals "GEORASTER", compared without regard
            // to case; _newPath is left unchanged.
            string db = null;
            GetSQLParamFromPath(_path, "DB", ref db);

            return LorlaRel.RTL.__Global.CompareText(db, @"GEORASTER") == 0;
        }

        /// <inheritdoc/>
        public override DRAROVEL_Strings GetAvailableLayers()
        {
            // The configuration is parsed first so the store has its database and table before it
            // is asked to list layers.
            macroParseConfig();

            return FStore.GetAvailableLayers();
        }
        #endregion Public routines

        #region Properties

        /// <summary>
        /// SQL path.
        /// </summary>
        public string SQLPath
        {
            get { return fSQLPath; }
            set { fSQLPath = value; }
        }


        /// <summary>
        /// SQL where filter
        /// </summary>
        public string WhereFilter
        {
            get { return fWhereFilter; }
            set { fWhereFilter = value; }
        }

        #endregion Properties

        #region protected internal

        /// <inheritdoc/>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass(
       )
        {
            // Returns the single shared metaclass built by the static constructor.
            return MetaClass.fInstance;
        }

        /// <summary>
        /// Class's MetaData.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public new class MetaClass : DRAROVEL_LayerPixelSqlAbstract.MetaClass
        {
            /// <summary>
            /// Set once by the static constructor and returned by both Instance and GetMetaClass.
            /// </summary>
            internal static readonly MetaClass fInstance;

            /// <summary>
            /// Constructor.
            /// </summary>
            public MetaClass()
              : base()
            {
            }

            /// <summary>
            /// Instance of MetaData.
            /// </summary>
            public static new MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <inheritdoc/>
            public override System.Type ActualType
            {
                get { return typeof(DRAROVEL_LayerGeoraster); }
            }

            /// <inheritdoc/>
            public override object @new()
            {
                // Factory used through the metaclass to create a fresh GeoRaster layer without
                // naming its type.
                return new DRAROVEL_LayerGeoraster();
            }

            static MetaClass()
            {
                fInstance = new MetaClass();
            }
        }
        #endregion
    }
}
