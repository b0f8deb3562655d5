/*
 * Keeps a bounded list of web map tiles, downloads each tile on its own background thread and
 * paints the tiles that have arrived. T_cache.Prepare registers or reuses a tile and moves it to
 * the front of the list. Run starts downloads for waiting tiles of one level. Draw or
 * GetBitmapInternal paints loaded tiles and then calls Run again. Each T_subLayer carries a state
 * code that the worker thread writes and the cache reads: 0 waiting, 1 downloading, 2 unavailable
 * but retryable, 3 decoded into a PNG or JPG pixel layer, 4 failed. Retry moves state 2 back to 0,
 * and Reset clears the drawn flags so tiles can be painted again.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Runtime.InteropServices;

    using LorlaRel.RTL;

    #region T_subLayer

    /// <summary>
    /// Class for memorizing tiles.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class T_subLayer : DRAROVEL_ObjectDisposable
    {

        #region fields

        /// <summary>
        /// Owning web tiles layer; it supplies the timeout, user agent, viewer, coordinate system
        /// and drawing parameters used for this tile.
        /// </summary>
        internal DRAROVEL_LayerWebTiles oParent;
        /// <summary>
        /// Tile extent in unprojected coordinates, compared with the unprojected viewport in Draw
        /// and with neighbouring tiles in check_sublayer.
        /// </summary>
        internal DRAROVEL_Extent        oExtent ;
        internal int                iLevel  ;
        internal int                iX      ;
        internal int                iY      ;
        internal string             sUrl    ;
        /// <summary>
        /// Receives the downloaded body on the worker thread and is then handed to the pixel layer
        /// as its Stream.
        /// </summary>
        internal MemoryStream       oStream ;
        /// <summary>
        /// Stays null until a 200 response with PNG or JPG content arrives; it is freed again if
        /// opening it fails.
        /// </summary>
        internal DRAROVEL_LayerPixel    oLayer  ;
        /// <summary>
        /// State code 0 to 4 as described above; written by the worker thread, read by every
        /// T_cache pass.
        /// </summary>
        internal int                iState  ;
        /// <summary>
        /// Set once the tile is painted so a pass does not paint it twice; Prepare and Reset clear
        /// it.
        /// </summary>
        internal bool               bDrawn  ;

        #endregion

        #region protected  and public

        /// <summary>
        /// Frees the pixel layer and the stream this tile owns. Each field is boxed, passed by ref
        /// to FreeObject and written back, so the field holds whatever FreeObject leaves in the
        /// reference.
        /// </summary>
        protected override void doDestroy()  {
            Object obj_1_ = this.oLayer;
            __Global.FreeObject(ref obj_1_);
            this.oLayer = (DRAROVEL_LayerPixel)obj_1_;
            Object obj_2_ = this.oStream;
            __Global.FreeObject(ref obj_2_);
            this.oStream = (MemoryStream)obj_2_;
            base.doDestroy();
        }

        /// <summary>
        /// Starts downloading.
        /// </summary>
        public void Start() {
            // State 1 is set before the thread exists, so Run counts the tile as busy and the
            // trimming in Prepare skips it while the thread still refers to it.
            this.iState = 1;
            // The thread is created suspended so oParent is assigned before Execute can run;
            // FreeOnTerminate lets the thread release itself when done.
            T_thread _thread = new T_thread(true);
            _thread.oParent = this;
            _thread.FreeOnTerminate = true;
            _thread.Resume();
        }

        #endregion
    }


    /// <summary>
    /// Thread class for T_subLayer.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class T_thread : LorlaRel.RTL.TThread
    {
        internal T_subLayer oParent;

        /// <summary>
        /// Class constructor.
        /// </summary>
        public T_thread(bool _suspended)
        :
        base(_suspended)
        {
        }
            
        /// <summary>
        /// Runs on the worker thread: fetches the tile URL into a fresh stream, maps the HTTP
        /// status to a state code and, on success, builds and opens a PNG or JPG pixel layer over
        /// the stream.
        /// </summary>
        protected override void Execute()
        {
            DRAROVEL_HttpResponse _resp;
            DRAROVEL_ContentType  _content;

            try
            {
                // Releases a stream left from an earlier attempt, for example after Retry, before
                // a new one is created.
                Object obj_1_ = this.oParent.oStream;
                __Global.FreeObject(ref obj_1_);
                this.oParent.oStream=(MemoryStream)obj_1_;

                oParent.oStream = new MemoryStream();

                // The response body is written into oStream; the timeout and user agent come from
                // the owning web tiles layer.
                _resp   = __Global.HttpFetch(this.oParent.sUrl, this.oParent.oStream, null,
                                             true, this.oParent.oParent.iTimeOut,
                                             this.oParent.oParent.sUserAgent, "", "" );
                // Statuses 2, 3, 503 and 504 give state 2, which Retry can reset. Any other status
                // except 200 gives state 4, which is final.
                if ( _resp.Status == 2 ) oParent.iState = 2 ;
                else if ( _resp.Status == 3 ) oParent.iState = 2 ;
                else if ( _resp.Status == 503) oParent.iState = 2 ;
                else if ( _resp.Status == 504) oParent.iState = 2 ;
                else if ( _resp.Status != 200) oParent.iState = 4 ;
                else
                 {
                    // Only PNG and JPG content becomes a pixel layer.
                    _content   =  __Global.DecodeContentType(_resp.ContentType, true);

                    switch (_content)
                     {
                       case DRAROVEL_ContentType.gisContentTypePng
                            : this.oParent.oLayer   = new DRAROVEL_LayerPNG () ; break ;
                       case DRAROVEL_ContentType.gisContentTypeJpg
                            : this.oParent.oLayer   = new DRAROVEL_LayerJPG () ; break ;
                       // Any other content type marks the tile as a bad file and leaves oLayer
                       // null.
                       default: this.oParent.iState = 4 ;
                                return ;
                     }
                    try
                    {
                        // Stream must be set before Open. Extent and Viewer are assigned after
                        // Open, so they take the tile's extent and the owner's viewer.
                        this.oParent.oLayer.Stream = this.oParent.oStream;
                        this.oParent.oLayer.Open() ;
                        this.oParent.oLayer.Extent = this.oParent.oExtent;
                        this.oParent.oLayer.Viewer = this.oParent.oParent.Viewer;
                        // State 3 is written only after the layer is fully configured, since the
                        // cache paints only state 3 tiles.
                        this.oParent.iState = 3 ;
                    }
                    catch(Exception)
                     {
                       // Open or setup failed: the layer is freed and the tile is marked
                       // unavailable, so Retry can fetch it again.
                       Object obj_2_ = this.oParent.oLayer;
                       __Global.FreeObject(ref obj_2_);
                       this.oParent.oLayer=(DRAROVEL_LayerPixel)obj_2_;
                       this.oParent.iState = 2 ;
                     }

                 }
            }
            catch(Exception)
             {
                // A failure outside the decode step, such as the fetch throwing, marks the tile as
                // failed for good.
                this.oParent.iState = 4 ;
             }
        }
    }
    #endregion

    #region T_cache

    /// <summary>
    /// Class for memorizing tiles.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class T_cache : DRAROVEL_ObjectDisposable
    {
    #region fields

        /// <summary>
        /// Owning web tiles layer; it supplies the viewer, projection helpers and URL list used by
        /// the passes.
        /// </summary>
        internal DRAROVEL_LayerWebTiles oLayer ;
        /// <summary>
        /// Tiles ordered front to back by recency after Prepare; Draw re-sorts it with
        /// TilesCompare.
        /// </summary>
        internal DRAROVEL_List          oLst   ;

    #endregion

    #region constructors

    /// <summary>
    /// Class constructor.
    /// </summary>
    public T_cache()
    :
    base()
    {
        this.oLst   = new DRAROVEL_List() ;
    }

    /// <summary>
    /// Frees every tile in the list, each releasing its own stream and pixel layer, and then frees
    /// the list itself.
    /// </summary>
    protected override void doDestroy()
    {

        for (int i=0; i<this.oLst.Count; i++)
        { 
            T_subLayer _tile = this.oLst[ i ] as T_subLayer;
            Object obj_1_ = _tile;
            __Global.FreeObject(ref obj_1_);
            _tile=(T_subLayer)obj_1_;
        }
        Object obj_2_ = this.oLst;
        __Global.FreeObject(ref obj_2_);
        this.oLst=(DRAROVEL_List)obj_2_;

        base.doDestroy() ;
    }

    #endregion

    #region public methods

    /// <summary>
    /// Load tile.
    /// </summary>
    /// <param name="_level">
    /// level to load
    /// </param>
    /// <param name="_x">
    /// X tile coordinate
    /// </param>
    /// <param name="_y">
    /// Y tile coordinate
    /// </param>
    /// <param name="_url">
    /// URL for loading tile
    /// </param>
    /// <param name="_ext">
    /// extent in unprojected coordinates
    /// </param>
    public void Prepare(int _level, int _x, int _y, string _url, DRAROVEL_Extent _ext)
    {
        // Looks for an existing tile with the same level, X and Y before creating one.
        for (int i=0; i<this.oLst.Count; i++)
        {
            T_subLayer _tile = this.oLst[ i ] as T_subLayer;
            // A negative level never matches, so every call with one adds a new tile.
            if (   ( _level >= 0 ) 
                && ( _tile.iLevel == _level ) 
                && ( _tile.iX == _x ) 
                && ( _tile.iY == _y ) 
               )
             {
               try
               {
                 // Moves the found tile to the front so the trimming below, which works from the
                 // back, keeps it.
                 this.oLst.Delete(i);
                 this.oLst.Insert(0, _tile);
               }
               catch(Exception)
               {
                 _tile.bDrawn = false;
               }
               // Cleared on both paths so the reused tile is painted again in the next pass.
               _tile.bDrawn = false;
                return;     //nothing to do
             }
        }

        // A new tile starts in state 0 with no stream or layer; its download starts only when Run
        // picks it.
        T_subLayer _tile2 = new T_subLayer() ;
        _tile2.iLevel  = _level ;
        _tile2.iX      = _x ;
        _tile2.iY      = _y ;
        _tile2.sUrl    = _url ;
        _tile2.oStream = null ;
        _tile2.oParent = this.oLayer ;
        _tile2.oExtent = _ext ;
        _tile2.oLayer  = null ;
        _tile2.iState  = 0 ;
        _tile2.bDrawn  = false ;

        this.oLst.Insert(0, _tile2) ;

        // Up to 100 entries are kept for real levels, but only 1 when the level is negative.
        int _cache_level ;
        if (_level < 0) _cache_level =   1 ;
        else            _cache_level = 100 ;

        // Walks from the back down to the limit. With 103 tiles and a limit of 100, indexes 102,
        // 101 and 100 are checked.
        for (int i=this.oLst.Count-1; i>=_cache_level; i--)
         {
            T_subLayer _tile3 = this.oLst[ i ] as T_subLayer;
            if (_tile3.iState == 1)  continue ;   // do not destroy busy layer

            // Frees finished tiles (state 3 or 4) and tiles of other levels. Waiting or
            // unavailable tiles of the same level stay, so the list can exceed the limit.
            if (   (_tile3.iState == 3 || _tile3.iState == 4 )
                || (_tile3.iLevel != _level)
               )
            {
                this.oLst.Delete(i) ;
                Object obj_3_ = _tile3;
                __Global.FreeObject(ref obj_3_);
                _tile3=(T_subLayer)obj_3_;
            }
         }
    }

    /// <summary>
    /// Reset loaded statues to permit redraw.
    /// </summary>
    public void Reset()
    {
        // Makes every tile eligible for painting again without touching downloads.
        for (int i=0; i<this.oLst.Count; i++)
         {
            T_subLayer _tile = this.oLst[ i ] as T_subLayer;
            _tile.bDrawn = false ;
         }
    }

    /// <summary>
    /// Run loading tiles when cached tiles are undefined.
    /// </summary>
    public void Run(int _level)
    {
        // Starts downloads for waiting tiles of one level, within a budget of ten concurrent
        // downloads per entry in lstUrl.
        int i ;
        int _count = 0 ;
        for (i=0; i<this.oLst.Count; i++)
         {
            T_subLayer _tile = this.oLst[ i ] as T_subLayer;
            if (_tile.iState == 1)      // busy thread
                _count ++ ;
         }

        // Busy tiles of all levels count against the budget. For example, 2 URLs and 5 busy tiles
        // leave 15 new downloads.
        int _downloads = this.oLayer.lstUrl.Count * 10 - _count;

        // Walks from the front, so the most recently prepared tiles start first.
        for (i=0; i<this.oLst.Count; i++)
         {
            if (_downloads <= 0) return ;     // enough threads
            T_subLayer _tile = this.oLst[ i ] as T_subLayer;
            if (_tile.iLevel != _level)
                continue ;
            if (_tile.iState == 0)      // new layer
             {
               _downloads-- ;

              _tile.Start();

             }
         }
    }

    /// <summary>
    /// Retry downloading for previously unavailable tiles.
    /// </summary>
    public  void Retry()
    {
        // Only state 2 tiles are reset; failed tiles in state 4 are not retried.
        for (int i=0; i<this.oLst.Count; i++)
        {
            T_subLayer _tile = this.oLst[ i ] as T_subLayer;
            if (_tile.iState == 2)      // unavailable
             {
              _tile.iState = 0;
             }
        }
    }

    /// <summary>
    /// Draw all suitable loaded tables.
    /// </summary>
    /// <returns>
    /// true if all cached 
    /// </returns>
    public  bool Draw(int _level)
    {
        // Paints visible, undrawn tiles of the level, falling back to tiles one level lower where
        // finer coverage is incomplete. It returns true if any visible tile was painted or is
        // still pending.
        bool _cached ;
        bool _divide ;

        _cached = false;
        _divide = false ;

        // check_sublayer relies on the order left by this sort.
        this.oLst.Sort(new TListSortCompare( __Global.TilesCompare) );

        // Viewport is converted to an unrotated, unprojected extent so it can be compared with the
        // tiles' oExtent.
        DRAROVEL_Extent _extent = oLayer.Viewer.ScreenToMapRect(
                                  __Global.MakeRect(
                                     0, 0,
                                       oLayer.Viewer.Canvas.Width ,
                                       oLayer.Viewer.Canvas.Height
                                  )
                              ) ;
        _extent = oLayer.Viewer.UnrotatedExtent(_extent );
        _extent = oLayer.unprojectExtent( _extent );
        for (int i=0; i<this.oLst.Count; i++)
        {

        T_subLayer _tile = this.oLst[ i ] as T_subLayer;
        if (! __Global.GisIsCommonExtent( _tile.oExtent, _extent)) continue ;     // out of extent
        if (_tile.bDrawn) continue ;                         // already drawn
        // A tile of level minus one is painted only if it has been fetched and four tiles of the
        // requested level do not already cover its corners.
        if ( _tile.iLevel != _level  )                                            
          {                                    
            if ( _tile.iLevel != (_level - 1) )              // check higher level only      
                continue ;                                     
                                                 
            if ( _tile.iState == 0 ) continue ;              // loaded all must be ready     
                                                 
            if (this.check_sublayer(i))             // some tile with lower level           
                continue ;                       // is available no need to redraw       
          }                                      
                                                 
            if ( _tile.iState == 2 ) continue ;     // unavailable

            if ( _tile.iState == 4 ) continue ;     // bad file

            // Set for busy tiles too, so a true result can mean the tile is still downloading.
            _cached = true ;

            // Once the owner's coordinate system differs from the viewer's, ExtraFill stays true
            // for the remaining tiles of this pass.
            if ( _tile.oParent.CS != _tile.oParent.Viewer.CS)
                _divide = true ;

            // Copies the owner's parameters, coordinate system and paint options onto the tile
            // layer before drawing, then recalculates its projected extent.
            if ( _tile.iState == 3 )                // ok
             {
              _tile.oLayer.Params.Assign(_tile.oParent.Params) ;
              _tile.oLayer.IncrementalPaint = _tile.oParent.IncrementalPaint ;
              _tile.oLayer.CS = _tile.oParent.CS ;
              _tile.oLayer.Antialias = _tile.oParent.Antialias;
              _tile.oLayer.RecalcProjectedExtent() ;
              _tile.oParent.check_set_histogram(_tile.oLayer) ;
                 
              _tile.oLayer.ExtraFill = _divide;
              _tile.oLayer.Draw() ;
              _tile.bDrawn = true ;
             }
        }
        
        // Starts further downloads for this level after painting.
        Run(_level);    //run donwload if level available
        
        return _cached;
    }

    /// <summary>
    /// Draws tiles into bitmap.
    /// </summary>
    /// <param name="_extent">
    /// extent
    /// </param>
    /// <param name="_bitmap">
    /// destination bitmap
    /// </param>
    /// <param name="_level">
    /// level
    /// </param>
    /// <returns>
    /// true if tile was cached
    /// </returns>
    public bool GetBitmapInternal(DRAROVEL_Extent   _extent,
                                  System.Drawing.Bitmap _bitmap,
                                  int            _level)
    {
        // Like Draw but renders into _bitmap. It takes tiles of this level or finer and applies no
        // coarser fallback and no sort.
        bool _cached ;

        _cached = false;

        DRAROVEL_Extent _mapExt = oLayer.Viewer.ScreenToMapRect(
                                  __Global.MakeRect(
                                     0, 0,
                                       oLayer.Viewer.Canvas.Width ,
                                       oLayer.Viewer.Canvas.Height
                                  )
                              ) ;
        _mapExt = oLayer.Viewer.UnrotatedExtent(_mapExt );
        _mapExt = oLayer.unprojectExtent( _mapExt );
        for (int i=0; i<this.oLst.Count; i++)
        {

        T_subLayer _tile = this.oLst[ i ] as T_subLayer;
            // Tiles with a level of at least _level pass this test.
            if (_tile.iLevel < _level) continue ;                // only current level
            if (! __Global.GisIsCommonExtent( _tile.oExtent, _mapExt)) continue ; // out of extent
            if (_tile.bDrawn) continue ;                         // already drawn
            if (_tile.iState == 2) continue ;     // unavailable
            if (_tile.iState == 4) continue ;     // bad file

            // Set for busy tiles as well as loaded ones.
            _cached = true ;

            if ( _tile.iState == 3 )                // ok
             {
              _tile.oLayer.Params.Assign( _tile.oParent.Params);
              _tile.oLayer.CS = _tile.oParent.CS ;
              // The tile is rendered only if its projected extent meets the requested extent.
              if (
                  ( __Global.GisIsCommonExtent( _extent,
                                      _tile.oLayer.ProjectedExtent
                               )
                  )
                 )
               {
                  // Antialiasing is switched off for the bitmap render and switched back on
                  // afterwards, but only when the owner has it enabled.
                  if (_tile.oParent.Antialias)
                      _tile.oLayer.Antialias = false;
                  _tile.oLayer.GetBitmapInternal(_extent, _bitmap);
                  if (_tile.oParent.Antialias)
                      _tile.oLayer.Antialias = true;
               }
              // Marked drawn even when it lay outside _extent.
              _tile.bDrawn = true ;
             }
        }

        Run(_level);    //run donwload if level available

        return _cached;
    }
                 
    /// <summary>
    /// Locate tile.
    /// </summary>
    /// <param name="_ptg">
    /// point to test in unprojected coordinates
    /// </param>
    /// <param name="_rgbMapped">
    /// value of locate point
    /// </param>
    /// <param name="_nativesVals">
    /// value of locate point
    /// </param>
    /// <param name="_transparency">
    /// value of locate point
    /// </param>
    /// <param name="_level">
    /// level
    /// </param>
    /// <returns>
    /// true if point inside this layer
    /// </returns>
    public bool Locate( DRAROVEL_Point _ptg,
                        ref DRAROVEL_RGBTriple _rgbMapped,
                        ref double[] _nativesVals,
                        ref bool     _transparency,
                        int         _level)
    {
        // Asks each tile of the level that has a pixel layer, in list order, and stops at the
        // first hit. The ref values hold whatever the last queried layer wrote.
        bool _res ;
        _res = false;
        for (int i=0; i<this.oLst.Count; i++)
        {
            T_subLayer _tile = this.oLst[ i ] as T_subLayer;
            if (_tile.iLevel != _level) continue ;
            // Tiles still waiting, unavailable or failed have no layer to query.
            if (_tile.oLayer == null) continue ;
            _res= _tile.oLayer.Locate(_ptg, ref _rgbMapped, ref _nativesVals, ref _transparency);
            if (_res) break ;
        }
        return _res;
    }

    #endregion

#region utilities

    /// <summary>
    /// Test if tile is covered by higher resolution tiles.
    /// </summary>
    /// <param name="_index">
    /// tile to test
    /// </param>
    /// <returns>
    /// true if tile can be excluded from draw, false otherwise
    /// </returns>
    private bool check_sublayer(int _index)
    {
        // Returns true when four later tiles of the next finer level each contain one of this
        // tile's inset corners.
        bool result = false ;

        int _uplevel = 0 ;
        DRAROVEL_Point _se = new DRAROVEL_Point() ;
        DRAROVEL_Point _ne = new DRAROVEL_Point() ;
        DRAROVEL_Point _nw = new DRAROVEL_Point() ;
        DRAROVEL_Point _sw = new DRAROVEL_Point() ;

        int _hitCount = 0 ;

        T_subLayer _tile = this.oLst[ _index ] as T_subLayer;

        // Inset is a thousandth of the width, used for X and Y alike. For X from 0 to 1000 it is
        // 1, so the NW point is (1, YMax minus 1).
        double _dx = (_tile.oExtent.XMax - _tile.oExtent.XMin)/1000;

        // make test points slightly inside to avoid edge artfifacts
        _nw.X = _tile.oExtent.XMin + _dx;
        _ne.X = _tile.oExtent.XMax - _dx;
        _sw.X = _nw.X;
        _se.X = _ne.X;
        _nw.Y = _tile.oExtent.YMax - _dx;
        _ne.Y = _nw.Y;
        _sw.Y = _tile.oExtent.YMin + _dx;
        _se.Y = _sw.Y;

        _hitCount = 0 ;
        _uplevel =_tile.iLevel + 1 ;
        // Only entries after _index are examined.
        for (int i=_index+1; i<this.oLst.Count; i++)
         {
            T_subLayer _tile2 = this.oLst[ i ] as T_subLayer;
            if (_tile2.oLayer == null) continue ;  //unavailable tile

            // Stopping here assumes later entries never drop back to a lower level, which depends
            // on the sort in Draw.
            if (_tile2.iLevel > _uplevel) break;
            if ( _tile2.iLevel < _uplevel) continue ;

            // Each qualifying tile adds at most one hit, for the first corner it strictly contains
            // in the order SW, SE, NW, NE.
            if (   (_sw.X > _tile2.oExtent.XMin)
                && (_sw.X < _tile2.oExtent.XMax)
                && (_sw.Y > _tile2.oExtent.YMin)
                && (_sw.Y < _tile2.oExtent.YMax)
               ) _hitCount ++ ;
            else
            if (   (_se.X > _tile2.oExtent.XMin)
                && (_se.X < _tile2.oExtent.XMax)
                && (_se.Y > _tile2.oExtent.YMin)
                && (_se.Y < _tile2.oExtent.YMax)
               ) _hitCount ++ ;
            else
            if (   (_nw.X > _tile2.oExtent.XMin)
                && (_nw.X < _tile2.oExtent.XMax)
                && (_nw.Y > _tile2.oExtent.YMin)
                && (_nw.Y < _tile2.oExtent.YMax)
               ) _hitCount ++ ;
            else
            if (   (_ne.X > _tile2.oExtent.XMin)
                && (_ne.X < _tile2.oExtent.XMax)
                && (_ne.Y > _tile2.oExtent.YMin)
                && (_ne.Y < _tile2.oExtent.YMax)
               ) _hitCount ++ ;

            // Reaching four hits ends the search at once.
            if (_hitCount == 4)
             {
                    result = true;
                    return result;
             }
         }
         return result;
     }
    #endregion
  }
  #endregion
}
