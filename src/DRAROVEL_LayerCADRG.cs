/*
 * A pixel layer that reads a CADRG source through a decoder and shows it as a list of child
 * layers, one per boundary entry. setUp builds the decoder from either Path or a registered
 * read-frame callback, creates the children, and merges their extents and scales into this layer's
 * extent and cell size. Painting, locating, grid and bitmap requests go to the children whose
 * extents meet the request, after this layer's Params are copied to each child. DoReload rebuilds
 * the children only when a read-frame callback is registered. The decoder belongs to this layer
 * and is released in doDestroy.
 */
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_LayerCADRG : DRAROVEL_LayerPixel
    {
        /// <summary>
        /// Read-frame callback. If it is set before setUp, the decoder is built from it instead of
        /// from Path. DoReload does nothing while it is null.
        /// </summary>
        internal DRAROVEL_FileCADRG_ReadFrameEvent FOnReadFrame;
        /// <summary>
        /// Decoder created in setUp and freed in doDestroy. It is null before setUp, and
        /// getMapSeries and ReadConfig check for that.
        /// </summary>
        internal DRAROVEL_FileCADRGDecoder CADRG;
        protected internal override void setUp()
        {
            try
            {
                // The image is treated as three-band RGB, with bands 1, 2 and 3 shown as red,
                // green and blue.
                FBandsCount               = 3;
                Params.Pixel.RedBand      = 1;
                Params.Pixel.GreenBand    = 2;
                Params.Pixel.BlueBand     = 3;
                if( FOnReadFrame == null )
                  {
                    CADRG = new DRAROVEL_FileCADRGDecoder( Path );
                  }
                  else
                  {
                    CADRG = new DRAROVEL_FileCADRGDecoder( FOnReadFrame );
                  }
                SubLayers             = new DRAROVEL_ObjectList( false );
                int i;
                int i2;
                // i becomes the last child index. BDSubLayersList is used first, then
                // BoundaryRectangleRecords. A value of -1 means the loop below builds no children.
                if( CADRG.BDSubLayersList != null )
                  {
                    i = CADRG.BDSubLayersList.Count - 1;
                  }
                  else
                  {
                    if( CADRG.BoundaryRectangleRecords != null )
                      {
                        i = CADRG.BoundaryRectangleRecords.Length - 1;
                      }
                      else
                      {
                        i = -1;
                      }
                  }
                // The extent starts inverted so that the first child's extent replaces it in
                // GisMaxExtent. scaleX starts huge for Min and scaleY starts very negative for
                // Max, so the first child's scales are always taken.
                FExtent.XMin          = 1.7e+308;
                FExtent.YMin          = 1.7e+308;
                FExtent.XMax          = -1.7e+308;
                FExtent.YMax          = -1.7e+308;
                scaleX                = 1.7e+308;
                scaleY                = -1.7e+308;
                T_LayerCADRG_Child l;
                string t;
                for( i2 = 0; i2 <= i; i2++ )
                  {
                    // When only boundary records are available, records whose trimmed scale text
                    // does not start with an ASCII digit ('0' to '9') are skipped. This applies
                    // only if there is more than one record (i > 0); a single record is always
                    // kept.
                    if( CADRG.BDSubLayersList == null )
                      {
                        t                 = LorlaRel.RTL.__Global.Trim( CADRG.BoundaryRectangleRecords[i2].ScaleOrResolution );
                        if( ( t[ __Global.StringFirst() ] < 48 || t[ __Global.StringFirst() ] > 57 ) && i > 0 )
                          {
                            continue;
                          }
                      }
                    // Each child has an empty Path, a link back to this layer, and its boundary
                    // index. Its name and caption are that index as text.
                    l                     = new T_LayerCADRG_Child();
                    l.Path                = "" ;
                    l.pParent             = this ;
                    l.iBoundary           = i2;
                    l.Name                = LorlaRel.RTL.__Global.IntToStr( i2 );
                    l.Caption             = LorlaRel.RTL.__Global.IntToStr( i2 );
                    // The child must be set up before its Extent and scale are read on the
                    // following lines.
                    l.setUp();
                    l.SetCSByEPSG( 4326 );
                    Extent                = __Global.GisMaxExtent( Extent,
                                                                    l.Extent
                                                                  );
                    // Min keeps the finest positive X step. Max over the negative Y steps keeps
                    // the value closest to zero, which is also the finest.
                    scaleX                = LorlaRel.RTL.__Global.Min( scaleX, l.scaleX );
                    scaleY                = LorlaRel.RTL.__Global.Max( scaleY, l.scaleY );
                    SubLayers.Add( l );
                  }
                // Example: XMin 10, XMax 11, scaleX 0.001 gives 1000 columns. For height, YMin 50,
                // YMax 51, scaleY -0.001 gives (50 - 51) / -0.001 = 1000 rows.
                baseCellWidth         = ( int)LorlaRel.RTL.__Global.Round( ( Extent.XMax
                                        - Extent.XMin
                                                              )/scaleX);
                FCellWidth            = baseCellWidth;
                FBitWidth             = baseCellWidth;
                baseCellHeight        = ( int)LorlaRel.RTL.__Global.Round( ( Extent.YMin
                                        - Extent.YMax
                                                              )/scaleY);
                FCellHeight           = baseCellHeight;
                FBitHeight            = baseCellHeight;
                SubLayers.Sort( new TListSortCompare( __Global.compare_layers ) );
                UseConfig             = false;
                specialImport         = true;
                // The parent and every child built in setUp use EPSG 4326, geographic WGS 84
                // coordinates.
                SetCSByEPSG( 4326 );
                // File age is read only when Path exists on disk. A callback-fed source may have
                // no file.
                if( __Global.SafeFileExists( Path ) )
                  {
                    FAge          = __Global.GisFileAge( Path );
                  }
                FFileInfo             = "<file info>";
            }
            catch ( System.Exception )
            {
              // Any failure during setup becomes a file-read EGIS_Exception that names Path. The
              // original exception is not passed on.
              throw new EGIS_Exception( __Global.GIS_RS_ERR_FILEREAD, Path,
                                        0 );
            }
        }
        /// <summary>
        /// Nothing happens unless the flag changes. Turning grid mode on fixes the Z range at 0 to
        /// 255. The new flag is passed to every child.
        /// </summary>
        protected override void setGridImage( bool _isgrid )
        {
            if( FIsGridImage != _isgrid )
            {
                FIsGridImage          = _isgrid;
                if( FIsGridImage )
                {
                    FMaxZ = 255;
                    FMinZ = 0;
                }

                int i;
                for( i = 0; i <= SubLayers.Count - 1; i++ )
                  {
                    ( SubLayers[ i] as T_LayerCADRG_Child ).IsGridImage = _isgrid ;
                  }
            }
        }
        protected internal DRAROVEL_FileCADRG_MapSeries getMapSeries()
        {
            if( CADRG != null )
              {
                return CADRG.MapSeriesCadrg;
              }
              else
              {
                return null;
              }
        }
        /// <summary>
        /// The whole bitmap is first filled with the decoder's transparent colour. Each child whose
        /// extent meets _extent then draws into the same bitmap, in SubLayers order. The result is
        /// true once any child returns true and stays true after that.
        /// </summary>
        protected internal override bool getBitmapData( DRAROVEL_Extent _extent,
                                                    LorlaRel.RTL.TBitmapEx
                                                     _bitmap )
        {
            bool res              = false ;
            int j;
            int j2;
            System.IntPtr p;
            int po                = 0 ;
            {
              for( j = 0; j <= ( _bitmap.Height - 1); ++j )
                {
                  p = _bitmap[ j] ;
                  po = 0 ;
                  for( j2 = 0; j2 <= ( _bitmap.Width - 1); ++j2 )
                    {
                      // Pixels are written as 3 bytes in blue, green, red order, starting at each
                      // row pointer. For example, a width of 4 writes at offsets 0, 3, 6 and 9,
                      // which is 12 bytes per row.
                      System.Runtime.InteropServices.Marshal.WriteByte( p, po, CADRG.TransparentBlue );
                      System.Runtime.InteropServices.Marshal.WriteByte( p, po + 1,
                                                 CADRG.TransparentGreen );
                      System.Runtime.InteropServices.Marshal.WriteByte( p, po + 2,
                                                 CADRG.TransparentRed );
                      po                      += 3 ;
                    }
                }
            }

            int i;
            T_LayerCADRG_Child l;
            for( i = 0; i <= SubLayers.Count - 1; i++ )
              {
                l                     = SubLayers[ i] as T_LayerCADRG_Child ;
                // The child gets this layer's viewer before any extent test or drawing. The same
                // happens in Locate, GetGrid and Paint.
                l.FViewer             = Viewer ;
                if( !( __Global.GisIsCommonExtent( _extent, l.Extent ) ) )
                  {
                    continue;
                  }
                // Params are copied on every call, so children always use the parent's current
                // settings.
                l.Params.Assign( Params ) ;
                bool q                = l.getBitmapData( _extent,
                                                         _bitmap ) ;
                if ( !res )
                  {
                    res                 = q;
                  }
                  else
                  {
                    res                 = true ;
                  }
              }
            return res;
        }
        protected override void doDestroy()
        {
            // FreeObject takes an object reference. Whatever it leaves in o is cast back and
            // stored in CADRG.
            object o = CADRG;
            __Global.FreeObject( ref o );
            CADRG = ( DRAROVEL_FileCADRGDecoder)o;
            base.doDestroy();
        }
        public DRAROVEL_LayerCADRG()
        {
            // Adds Image to the subtype set inherited from the base constructor.
            FSubType                  = __Global.ConvertSubTypeSet(
                                         __Global.ConvertSubTypeSet(
                                          FSubType
                                                                   ) + new Set<DRAROVEL_LayerSubType>( DRAROVEL_LayerSubType.Image )
                                                                  );
        }
        /// <summary>
        /// Base settings are read first. Then, if the decoder exists, its transparent colour with
        /// reserved 255 is set here and given to every child.
        /// </summary>
        public override void ReadConfig()
        {
            base.ReadConfig();
            if( CADRG != null )
              {
                internalTransparentColor.rgbBlue  = CADRG.TransparentBlue ;
                internalTransparentColor.rgbGreen = CADRG.TransparentGreen;
                internalTransparentColor.rgbRed   = CADRG.TransparentRed;
                internalTransparentColor.rgbReserved
                                          = 255 ;
                int i;
                for( i = 0; i <= SubLayers.Count - 1; i++ )
                  {
                    ( SubLayers[ i] as T_LayerCADRG_Child ).internalTransparentColor
                                          = internalTransparentColor ;
                  }
              }
        }
        /// <summary>
        /// Returns false for points outside this layer's extent. It also returns false during an
        /// incremental paint, unless this layer paints incrementally. Children are filtered by the
        /// viewer's visible extent, not by the point. Every child that passes overwrites res and
        /// the ref outputs, so the last such child decides the result.
        /// </summary>
        public  override bool Locate( DRAROVEL_Point _ptg,
                                      ref DRAROVEL_RGBTriple _rgbMapped,
                                      ref double[] _nativesVals,
                                      ref bool _transparency )
        {
            bool res              = false ;
            if( !( ( _ptg.X < Extent.XMin ) || ( _ptg.X > Extent.XMax ) || ( _ptg.Y < Extent.YMin ) || ( _ptg.Y > Extent.YMax ) ) )
              {
                if( !Viewer.InIncrementalPaint || IncrementalPaint )
                  {
                    int i;
                    T_LayerCADRG_Child l;
                    for( i = 0 ; i <= SubLayers.Count - 1 ; i++ )
                    {
                        l                     =  SubLayers[ i] as T_LayerCADRG_Child;
                        l.FViewer             = Viewer ;
                        if( !( __Global.GisIsCommonExtent( Viewer.VisibleExtent,
                                                           l.Extent
                                                         ) ) )
                          {
                            continue;
                          }
                        l.Params.Assign( Params ) ;
                        res                   = l.Locate( _ptg,
                                                          ref _rgbMapped,
                                                          ref _nativesVals,
                                                          ref _transparency
                                                        );
                    }
                  }
              }
            return res;
        }
        /// <summary>
        /// Children are chosen by the viewer's visible extent, not by _extent. The result is true
        /// if any chosen child fills the grid.
        /// </summary>
        public  override bool GetGrid( DRAROVEL_Extent _extent,
                                       float[][] _grid )
        {
            bool res = false;
            int k;
            for( k = 0 ; k <= SubLayers.Count - 1 ; k++ )
            {
                T_LayerCADRG_Child t  = SubLayers[ k] as T_LayerCADRG_Child;
                t.FViewer             = Viewer ;
                if( !( __Global.GisIsCommonExtent( Viewer.VisibleExtent,
                                                   t.Extent ) ) )
                  {
                    continue;
                  }
                t.Params.Assign( Params );
                bool q                = t.GetGrid( _extent,
                                                   _grid
                                                 ) ;
                if ( !res )
                  {
                    res                 = q;
                  }
                  else
                  {
                    res                 = true ;
                  }
            }
            return res;
        }
        /// <summary>
        /// Children are skipped if their map-series entry is disabled or if they are inactive.
        /// </summary>
        public override void Paint()
        {
            int i;
            T_LayerCADRG_Child l;
            for( i = 0; i <= SubLayers.Count - 1; i++ )
              {
                l                     = SubLayers[ i] as T_LayerCADRG_Child;
                l.FViewer             = Viewer ;
                if( l.MapCadrg != null )
                  {
                    if( !( l.MapCadrg.Enabled ) )
                      {
                        continue;
                      }
                  }
                if( !l.Active )
                  {
                    continue;
                  }
                // The projected extent is recomputed just before the visibility test, so the test
                // matches the viewer's current coordinate system.
                l.RecalcProjectedExtent();
                if( !( __Global.GisIsCommonExtent( Viewer.VisibleExtent,
                                               l.ProjectedExtent ) ) )
                  {
                    continue;
                  }
                l.Params.Assign( Params );
                l.Paint();
              }
        }
        /// <summary>
        /// Rebuilds the children after the decoder reloads. Only BDSubLayersList is used, with no
        /// scale-text filtering. Children get no name, caption or coordinate system here, and
        /// scaleX, scaleY and the cell sizes keep their values from setUp.
        /// </summary>
        public void DoReload()
        {
            if( FOnReadFrame == null )
                {
                  return  ;
                }

            if( CADRG != null )
              {
                // The extent is inverted again so that it is rebuilt only from the new children.
                FExtent.XMin          = 1.7e+308;
                FExtent.YMin          = 1.7e+308;
                FExtent.XMax          = -1.7e+308;
                FExtent.YMax          = -1.7e+308;
                CADRG.DoReload();
                SubLayers.Clear();
                int i;
                T_LayerCADRG_Child l;
                int count             = CADRG.BDSubLayersList.Count ;
                for( i = 0 ; i <= count - 1 ; i++ )
                  {
                    l                     = new T_LayerCADRG_Child();
                    l.Path                = "" ;
                    l.pParent             = this ;
                    l.iBoundary           = i;
                    l.setUp();
                    Extent                = __Global.GisMaxExtent( Extent,
                                                                    l.Extent
                                                                  );
                    SubLayers.Add( l ) ;
                  }
                SubLayers.Sort( new TListSortCompare( __Global.compare_layers ) );
              }
        }
        /// <summary>
        /// Null until setUp has created the decoder.
        /// </summary>
        public DRAROVEL_FileCADRG_MapSeries MapSeries
        {
          get
          {
            return getMapSeries();
          }
        }
        /// <summary>
        /// Handlers are combined into one multicast delegate. Handlers added after setUp only
        /// affect later DoReload calls, not the decoder already built.
        /// </summary>
        public event DRAROVEL_FileCADRG_ReadFrameEvent OnReadFrame
        {
          add
          {
            FOnReadFrame          = System.Delegate.Combine( FOnReadFrame, value ) as DRAROVEL_FileCADRG_ReadFrameEvent ;
          }
          remove
          {
            FOnReadFrame          = System.Delegate.Remove( FOnReadFrame, value ) as DRAROVEL_FileCADRG_ReadFrameEvent ;
          }
        }
        /// <summary>
        /// Returns the shared singleton metaclass, not a new instance.
        /// </summary>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_LayerCADRG.MetaClass.fInstance ;
        }
        /// <summary>
        /// Metaclass that reports DRAROVEL_LayerCADRG as the actual type and creates new instances
        /// of it.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public class MetaClass : DRAROVEL_LayerPixel.MetaClass
        {
            /// <summary>
            /// Created once by the static constructor below.
            /// </summary>
            internal static readonly DRAROVEL_LayerCADRG.MetaClass fInstance;
            public MetaClass()
            {
            }
            public static DRAROVEL_LayerCADRG.MetaClass Instance
            {
              get
              {
                return fInstance;
              }
            }
            public override System.Type ActualType
            {
              get
              {
                return typeof(LorlaRel.NDK.DRAROVEL_LayerCADRG);
              }
            }
            static MetaClass()
            {
                fInstance = new DRAROVEL_LayerCADRG.MetaClass();
            }
            /// <summary>
            /// Creates a new layer through its parameterless constructor. setUp is not called here.
            /// </summary>
            public override object  @new()
            {
              return new DRAROVEL_LayerCADRG() ;
            }
        }
    }
}
