namespace LorlaRel.NDK
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;

    /// <summary>
    /// Pixel layer: construction, metaclass, and the helpers the other pieces call (colour ramp
    /// of grids, transparency tables, ramp accuracy, grid sampling of images).
    /// </summary>
    public partial class DRAROVEL_LayerPixel : DRAROVEL_LayerAbstract
    {
        #region fields

        /// <summary>
        /// Image window of the current drawing, in cells (Y measured from the top).
        /// </summary>
        protected internal DRAROVEL_Extent workImgExtent ;

        /// <summary>
        /// Screen window of the current drawing, in pixels.
        /// </summary>
        protected internal DRAROVEL_Extent workScrExtent ;

        /// <summary>
        /// Viewer EPSG for which the projected extent was computed last.
        /// </summary>
        protected internal int FProjectedExtentViewerEPSG ;

        /// <summary>
        /// Layer EPSG for which the projected extent was computed last.
        /// </summary>
        protected internal int FProjectedExtentEPSG ;

        /// <summary>
        /// Viewer rotation angle for which the projected extent was computed last.
        /// </summary>
        protected internal double FProjectedExtentRotationAngle ;

        /// <summary>
        /// Viewer rotation point for which the projected extent was computed last.
        /// </summary>
        protected internal DRAROVEL_Point FProjectedExtentRotationPoint ;

        /// <summary>
        /// Layer extent from which the projected extent was computed last.
        /// </summary>
        protected internal DRAROVEL_Extent FProjectedExtentBase ;

        #endregion

        #region constructor

        /// <summary>
        /// Create an empty pixel layer.
        /// </summary>
        public DRAROVEL_LayerPixel()
            : base()
        {
            int i ;

            ParamsList.SetUp( new DRAROVEL_ParamsSectionPixel() ) ;

            paletteCpy    = new TRGBQuad[256] ;
            palette2ndCpy = new TRGBQuad[256] ;
            hisRed   = new int[256] ;
            hisGreen = new int[256] ;
            hisBlue  = new int[256] ;
            hisGray  = new int[256] ;
            corRGB       = new TRGBTriple[256] ;
            mapRGB       = new TRGBTriple[256] ;
            corFullRGB   = new TRGBTriple[256] ;
            isCorFullRGB = new TRGBTriple[256] ;
            mapGray2RGB  = new TRGBTriple[256] ;
            redTransp   = new long[256] ;
            greenTransp = new long[256] ;
            blueTransp  = new long[256] ;
            testMask   = new byte[8] ;
            bandsMap           = new int[4] ;
            bandsIdxMapArray   = new int[4] ;
            bandsIdxReMapArray = new int[4] ;
            gridValBuf = new float[1] ;
            altitudeZones = new DRAROVEL_AltitudeZone[0] ;
            for ( i = 0 ; i < 4 ; i++ )
            {
                bandsMap[i]           = i ;
                bandsIdxMapArray[i]   = i ;
                bandsIdxReMapArray[i] = i ;
            }

            // The drawing buffers are 24-bit DIBs; width and height are set for each band.
            bitmapInfo.bmiHeader.biSize        = 40 ;
            bitmapInfo.bmiHeader.biPlanes      = 1 ;
            bitmapInfo.bmiHeader.biBitCount    = 24 ;
            bitmapInfo.bmiHeader.biCompression = 0 ;

            FPixelFileInfo = new DRAROVEL_PixelFileInfo() ;

            scaleXFactor = 1 ;
            scaleYFactor = 1 ;
            extZoom      = 1.0 ;
            rowsNr       = 1 ;
            colorsNo     = 256 ;
            realBitCount = 24 ;
            intBitCount  = 24 ;
            FNoDataValue = -99999f ;
            colorNoData  = 0 ;
            FGridBand    = 0 ;
            FAntialias   = false ;
            prevShadow.value = FNoDataValue ;
            prevShadow.delta = FNoDataValue ;

            workImgExtent = new DRAROVEL_Extent() ;
            workScrExtent = new DRAROVEL_Extent() ;
            FProjectedExtentViewerEPSG    = -1 ;
            FProjectedExtentEPSG          = -1 ;
            FProjectedExtentRotationAngle = 0 ;
            FProjectedExtentBase          = __Global.GisNoWorld() ;
            baseProjectedExtent           = __Global.GisNoWorld() ;
        }

        #endregion

        #region extent

        /// <summary>
        /// After the projected extent has changed: its limits are moved out to whole cells of
        /// the current scales, counted from the grid origin _xbase, _ybase (upper-left corner).
        /// Without the viewer rotation the origin is the corner of the base projected extent, so
        /// the cells line up with the image; with the rotation (_rotate) the box of the rotated
        /// image has no common grid with it and only its own corner is kept. The cell counts of
        /// the image (FCellWidth, FCellHeight) stay as they are: the line readers use them.
        /// </summary>
        protected internal void ConvertExtLimits( bool _rotate, ref double _xbase, ref double _ybase )
        {
            double sx = Math.Abs( scaleX ) ;
            double sy = Math.Abs( scaleY ) ;
            const double EPS = 1e-9 ;

            if ( ( sx == 0 ) || ( sy == 0 ) || __Global.GisIsNoWorld( FProjectedExtent ) )
                return ;

            if ( _rotate || __Global.GisIsNoWorld( baseProjectedExtent ) )
            {
                _xbase = FProjectedExtent.XMin ;
                _ybase = FProjectedExtent.YMax ;
            }
            else
            {
                _xbase = baseProjectedExtent.XMin ;
                _ybase = baseProjectedExtent.YMax ;
            }

            FProjectedExtent.XMin = _xbase + Math.Floor( ( FProjectedExtent.XMin - _xbase ) / sx + EPS ) * sx ;
            FProjectedExtent.XMax = _xbase + Math.Ceiling( ( FProjectedExtent.XMax - _xbase ) / sx - EPS ) * sx ;
            FProjectedExtent.YMax = _ybase - Math.Floor( ( _ybase - FProjectedExtent.YMax ) / sy + EPS ) * sy ;
            FProjectedExtent.YMin = _ybase - Math.Ceiling( ( _ybase - FProjectedExtent.YMin ) / sy - EPS ) * sy ;
        }

        #endregion

        #region grid colours

        /// <summary>
        /// Colour of the grid value _value, in pixel order ($00RRGGBB: blue in the low byte).
        /// The altitude zones of the parameters decide the colour; without zones the values from
        /// MinHeight to MaxHeight run through grey levels. No data and values outside every zone
        /// get colorNoData. With hill shading on (isShadow) the colour is lit by the slope from
        /// the previous value along the line; a no-data value restarts the slope.
        /// </summary>
        protected internal virtual uint GetColorRamp( double _value )
        {
            float z = (float)_value ;
            int   color ;
            int   i, g ;
            double range ;

            if ( z == FNoDataValue )
                color = colorNoData ;
            else if ( ( altitudeZones != null ) && ( altitudeZones.Length > 0 ) )
            {
                color = colorNoData ;
                for ( i = 0 ; i < altitudeZones.Length ; i++ )
                {
                    if ( ( z >= altitudeZones[i].MinVal ) && ( z < altitudeZones[i].MaxVal ) )
                    {
                        color = altitudeZones[i].Color ;
                        break ;
                    }
                }
                // The top of the last zone belongs to it.
                if ( i >= altitudeZones.Length )
                {
                    for ( i = 0 ; i < altitudeZones.Length ; i++ )
                    {
                        if ( z == altitudeZones[i].MaxVal )
                        {
                            color = altitudeZones[i].Color ;
                            break ;
                        }
                    }
                }
            }
            else
            {
                // Grey levels 1..255; 0,0,0 stays the no-data colour that grids mask out.
                range = FMaxZ - FMinZ ;
                if ( range <= 0 )
                    g = 128 ;
                else
                    g = 1 + (int)LorlaRel.RTL.__Global.Round( ( z - FMinZ ) / range * 254 ) ;
                if ( g < 1 )   g = 1 ;
                if ( g > 255 ) g = 255 ;
                color = ( g << 16 ) | ( g << 8 ) | g ;
            }

            if ( isShadow )
                color = PPolygonShadow( color, z ) & 0x00FFFFFF ;

            return (uint)color ;
        }

        /// <summary>
        /// Read the altitude zones of the parameters ("min,max,colour[,legend]") into
        /// altitudeZones; zones with fewer than three parts are left out. Without zones the
        /// colours run over the Z range, which an in-memory grid takes from its cells when it is
        /// not known yet.
        /// </summary>
        protected internal virtual void prepAltitudeMapTbl()
        {
            DRAROVEL_Tokenizer    tkn ;
            DRAROVEL_AltitudeZone zone ;
            Color                 c ;
            int                   i, cnt ;
            double                tmp ;
            object                obj ;

            cnt = 0 ;
            altitudeZones = new DRAROVEL_AltitudeZone[ Params.Pixel.AltitudeMapZones.Count ] ;
            tkn = new DRAROVEL_Tokenizer() ;
            try
            {
                for ( i = 0 ; i < Params.Pixel.AltitudeMapZones.Count ; i++ )
                {
                    tkn.ExecuteEx( Params.Pixel.AltitudeMapZones[i], ',' ) ;
                    if ( tkn.Result.Count < 3 )
                        continue ;

                    zone = new DRAROVEL_AltitudeZone() ;
                    zone.MinVal = __Global.DotStrToFloat( LorlaRel.RTL.__Global.Trim( tkn.Result[0] ) ) ;
                    zone.MaxVal = __Global.DotStrToFloat( LorlaRel.RTL.__Global.Trim( tkn.Result[1] ) ) ;
                    if ( zone.MinVal > zone.MaxVal )
                    {
                        tmp         = zone.MinVal ;
                        zone.MinVal = zone.MaxVal ;
                        zone.MaxVal = tmp ;
                    }
                    c = __Global.ParamColor( tkn.Result[2], Color.White ) ;
                    zone.Color = ( c.R << 16 ) | ( c.G << 8 ) | c.B ;
                    if ( tkn.Result.Count > 3 )
                        zone.Legend = tkn.Result[3] ;
                    else
                        zone.Legend = "" ;
                    altitudeZones[cnt] = zone ;
                    cnt++ ;
                }
            }
            finally
            {
                obj = tkn ;
                __Global.FreeObject( ref obj ) ;
            }
            if ( cnt < altitudeZones.Length )
                Array.Resize( ref altitudeZones, cnt ) ;

            if ( ( cnt == 0 ) && ( impGrid != null ) && ( FMinZ >= FMaxZ ) )
                doGridImpDefPolygon() ;
        }

        /// <summary>
        /// ARGB colour of the ramp colour _color ($00RRGGBB) after the colour settings of
        /// _params: inversion, grey scale, then the red, green and blue shifts (each with the
        /// brightness) and the contrast, as the layer applies them to its pixels.
        /// </summary>
        public virtual int MapColorValue( DRAROVEL_ParamsSectionPixel _params, int _color )
        {
            DRAROVEL_ParamsPixel pp ;
            byte r, g, b, gray ;

            r = (byte)( ( _color >> 16 ) & 0xFF ) ;
            g = (byte)( ( _color >> 8  ) & 0xFF ) ;
            b = (byte)(   _color         & 0xFF ) ;

            if ( _params == null )
                _params = Params ;
            if ( _params != null )
            {
                pp = _params.Pixel ;
                if ( pp.Inversion )
                {
                    r = (byte)( 255 - r ) ;
                    g = (byte)( 255 - g ) ;
                    b = (byte)( 255 - b ) ;
                }
                if ( pp.GrayScale )
                {
                    gray = (byte)LorlaRel.RTL.__Global.Trunc( 0.35 * r + 0.45 * g + 0.2 * b ) ;
                    r = gray ;
                    g = gray ;
                    b = gray ;
                }
                if ( ( pp.Red != 0 ) || ( pp.Green != 0 ) || ( pp.Blue != 0 ) ||
                     ( pp.Brightness != 0 ) || ( pp.Contrast != 0 ) )
                {
                    r = modifyColor( r, pp.Red   + pp.Brightness, pp.Contrast ) ;
                    g = modifyColor( g, pp.Green + pp.Brightness, pp.Contrast ) ;
                    b = modifyColor( b, pp.Blue  + pp.Brightness, pp.Contrast ) ;
                }
            }

            return unchecked( (int)0xFF000000 ) | ( r << 16 ) | ( g << 8 ) | b ;
        }

        #endregion

        #region transparency

        /// <summary>
        /// Build the transparency tables: a pixel is transparent when the entries of its red,
        /// green and blue values have a common bit. Bit 0 stands for the transparent colour of
        /// the layer (when it is defined, rgbReserved = 255) and, on grids, for black, the no-data
        /// colour; bit 1 + i stands for transparent zone i ("colour from, colour to": each channel
        /// between the two colours).
        /// </summary>
        protected internal void prepTransparent()
        {
            DRAROVEL_MapZone zone = new DRAROVEL_MapZone() ;
            int  i, v, lo, hi ;
            long bit ;

            Array.Clear( redTransp,   0, redTransp.Length ) ;
            Array.Clear( greenTransp, 0, greenTransp.Length ) ;
            Array.Clear( blueTransp,  0, blueTransp.Length ) ;

            if ( FIsGridImage )
            {
                redTransp[0]   = 1 ;
                greenTransp[0] = 1 ;
                blueTransp[0]  = 1 ;
            }
            if ( internalTransparentColor.rgbReserved == 255 )
            {
                redTransp[ internalTransparentColor.rgbRed ]     |= 1 ;
                greenTransp[ internalTransparentColor.rgbGreen ] |= 1 ;
                blueTransp[ internalTransparentColor.rgbBlue ]   |= 1 ;
            }

            // 63 zones fit beside bit 0 in the 64-bit entries.
            for ( i = 0 ; ( i < Params.Pixel.TransparentZones.Count ) && ( i < 63 ) ; i++ )
            {
                if ( !getMapZoneVal( Params.Pixel.TransparentZones[i], ref zone ) )
                    continue ;
                bit = 1L << ( i + 1 ) ;
                // The zone colours are Windows colours: red in the low byte.
                lo = Math.Min( zone.X.Start & 0xFF, zone.X.Stop & 0xFF ) ;
                hi = Math.Max( zone.X.Start & 0xFF, zone.X.Stop & 0xFF ) ;
                for ( v = lo ; v <= hi ; v++ ) redTransp[v] |= bit ;
                lo = Math.Min( ( zone.X.Start >> 8 ) & 0xFF, ( zone.X.Stop >> 8 ) & 0xFF ) ;
                hi = Math.Max( ( zone.X.Start >> 8 ) & 0xFF, ( zone.X.Stop >> 8 ) & 0xFF ) ;
                for ( v = lo ; v <= hi ; v++ ) greenTransp[v] |= bit ;
                lo = Math.Min( ( zone.X.Start >> 16 ) & 0xFF, ( zone.X.Stop >> 16 ) & 0xFF ) ;
                hi = Math.Max( ( zone.X.Start >> 16 ) & 0xFF, ( zone.X.Stop >> 16 ) & 0xFF ) ;
                for ( v = lo ; v <= hi ; v++ ) blueTransp[v] |= bit ;
            }
        }

        #endregion

        #region ramp accuracy

        /// <summary>
        /// Number of decimals (_accuracy) and its power of ten (_accVal) with which the zone
        /// bounds of a ramp over _minValue.._maxValue are rounded: three significant digits
        /// below the size of the range, so that a thousandth of the range is still a step.
        /// </summary>
        protected internal void getAccuracy( ref double _accVal, double _maxValue, double _minValue, ref int _accuracy )
        {
            calcAccuracy( ref _accVal, _maxValue, _minValue, ref _accuracy, 3 ) ;
        }

        /// <summary>
        /// As getAccuracy, one decimal finer: the ramps of GenerateRampEx split sub-ranges into
        /// ten classes.
        /// </summary>
        protected internal void getAccuracyEx( ref double _accVal, double _maxValue, double _minValue, ref int _accuracy )
        {
            calcAccuracy( ref _accVal, _maxValue, _minValue, ref _accuracy, 4 ) ;
        }

        private static void calcAccuracy( ref double _accVal, double _maxValue, double _minValue, ref int _accuracy, int _digits )
        {
            double range = Math.Abs( _maxValue - _minValue ) ;

            if ( ( range == 0 ) || double.IsNaN( range ) || double.IsInfinity( range ) )
                _accuracy = 0 ;
            else
                _accuracy = _digits - (int)Math.Floor( Math.Log10( range ) ) ;
            if ( _accuracy < 0 )  _accuracy = 0 ;
            if ( _accuracy > 15 ) _accuracy = 15 ;
            _accVal = Math.Pow( 10, _accuracy ) ;
        }

        /// <summary>
        /// _value rounded to _accuracy decimals (_accVal = 10 ^ _accuracy).
        /// </summary>
        protected internal double roundToAccuracy( double _value, int _accuracy, double _accVal )
        {
            if ( _accVal == 0 )
                return _value ;
            return LorlaRel.RTL.__Global.Round( _value * _accVal ) / _accVal ;
        }

        /// <summary>
        /// As roundToAccuracy, for the accuracy of getAccuracyEx.
        /// </summary>
        protected internal double roundToAccuracyEx( double _value, int _accuracy, double _accVal )
        {
            return roundToAccuracy( _value, _accuracy, _accVal ) ;
        }

        #endregion

        #region grids of images

        /// <summary>
        /// Fill _grid (_rows rows of _cols cells over _extent, from the top down) from an image
        /// layer: the layer is drawn into a bitmap of the grid size and each covered cell takes
        /// the sample of the grid band (band 2 the second byte of the pixel, band 3 the third,
        /// otherwise the first). Cells the layer does not cover keep their value.
        /// </summary>
        protected internal void getBitmapGridData( int _cols, int _rows, DRAROVEL_Extent _extent, float[][] _grid )
        {
            Bitmap    bmp ;
            TBitmapEx bmpEx ;
            IntPtr    ptr ;
            int       row, col, sample, b0, b1, b2 ;
            object    obj ;

            if ( ( _cols <= 0 ) || ( _rows <= 0 ) || ( _grid == null ) )
                return ;

            if ( FGridBand == 2 )
                sample = 1 ;
            else if ( FGridBand == 3 )
                sample = 2 ;
            else
                sample = 0 ;

            bmp = new Bitmap( _cols, _rows, PixelFormat.Format24bppRgb ) ;
            try
            {
                // A new bitmap is black; the layer writes black as 1,1,1, so 0,0,0 is a cell the
                // layer did not reach.
                bmpEx = new TBitmapEx( bmp ) ;
                try
                {
                    getBitmapData( _extent, bmpEx ) ;
                    for ( row = 0 ; ( row < _rows ) && ( row < _grid.Length ) ; row++ )
                    {
                        if ( _grid[row] == null )
                            continue ;
                        ptr = bmpEx[row] ;
                        for ( col = 0 ; ( col < _cols ) && ( col < _grid[row].Length ) ; col++ )
                        {
                            b0 = Marshal.ReadByte( ptr, 3 * col ) ;
                            b1 = Marshal.ReadByte( ptr, 3 * col + 1 ) ;
                            b2 = Marshal.ReadByte( ptr, 3 * col + 2 ) ;
                            if ( ( b0 == 0 ) && ( b1 == 0 ) && ( b2 == 0 ) )
                                continue ;
                            _grid[row][col] = ( sample == 0 ) ? b0 : ( ( sample == 1 ) ? b1 : b2 ) ;
                        }
                    }
                }
                finally
                {
                    obj = bmpEx ;
                    __Global.FreeObject( ref obj ) ;
                }
            }
            finally
            {
                bmp.Dispose() ;
            }
        }

        /// <summary>
        /// After the grid cells changed (PutGrid): the picture of the layer and what was derived
        /// from the old cells are dropped. The import bitmap, which getLine prefers to the grid,
        /// is freed, the histogram is marked for rebuilding and the Z range is taken again from
        /// the grid.
        /// </summary>
        protected internal void ReleaseInternalBitmap()
        {
            object obj ;

            if ( impBmp != null )
            {
                obj = impBmp ;
                __Global.FreeObject( ref obj ) ;
                impBmp = null ;
            }
            isHistogram      = false ;
            isBasicHistogram = false ;
            if ( impGrid != null )
                doGridImpDefPolygon() ;
        }

        /// <summary>
        /// Finish a layer filled by ImportLayer from _layer over _extent: the layer becomes an
        /// in-memory 24-bit image (or a native grid) of FBitWidth x FBitHeight cells with the
        /// coordinate system of _layer, read through getLine.
        /// </summary>
        protected internal void newLayerCreate( DRAROVEL_LayerPixel _layer, DRAROVEL_Extent _extent )
        {
            if ( _layer.CS != null )
                CS = DRAROVEL_CSFactory.ByEPSG( _layer.CS.EPSG ) ;

            realBitCount   = 24 ;
            intBitCount    = 24 ;
            intLineWidth   = 3 * FBitWidth ;
            realLineWidth  = ( 3 * FBitWidth + 3 ) / 4 * 4 ;
            baseCellWidth  = FBitWidth ;
            baseCellHeight = FBitHeight ;
            colorsNo       = 256 ;
            is48BitsPerPixel = false ;
            isGrayScaleImage = false ;
            baseRotation   = false ;
            scaleXFactor   = 1 ;
            scaleYFactor   = 1 ;

            FExtent             = _extent ;
            FProjectedExtent    = projectExtent( _extent ) ;
            baseProjectedExtent = FProjectedExtent ;
            if ( ( FBitWidth != 0 ) && ( FBitHeight != 0 ) )
            {
                scaleX =  ( _extent.XMax - _extent.XMin ) / FBitWidth ;
                scaleY = -( _extent.YMax - _extent.YMin ) / FBitHeight ;
            }
            if ( FPagesCount == 0 )
            {
                FPagesCount  = 1 ;
                FCurrentPage = 1 ;
            }
            if ( FIsNativeGridImage )
                FBandsCount = 1 ;
            else if ( ( FBandsCount == 0 ) || ( FBandsCount > 3 ) )
                FBandsCount = 3 ;

            FPixelFileInfo.BitsPerPixel   = FIsNativeGridImage ? 32 : 24 ;
            FPixelFileInfo.BandsNumber    = FBandsCount ;
            FPixelFileInfo.GridImage      = FIsGridImage ;
            FPixelFileInfo.GrayScaleImage = false ;

            getLineFunc = new T_GetLineFunc( getLine ) ;
            workSrcRect = LorlaRel.RTL.__Global.Rect( 0, 0, FCellWidth - 1, FCellHeight - 1 ) ;
        }

        #endregion

        #region drawing helpers

        /// <summary>
        /// Draw a band with partial transparency: _pixels (bottom-up 24-bit DIB of _srcWidth x
        /// _srcHeight, rows padded to 4 bytes) with the alpha of alphaBuffer (one byte a pixel,
        /// bottom-up) is stretched to _dstWidth x _dstHeight and drawn at the top-left of _rect,
        /// moved left by _offsetX and up by _offsetY.
        /// </summary>
        protected internal void addPartialRGBPixelsFromMemory( int _dstWidth, int _srcWidth,
                                                               int _dstHeight, int _srcHeight,
                                                               Rectangle _rect, double _offsetY,
                                                               byte[] _pixels, double _offsetX )
        {
            Bitmap     src, dst ;
            BitmapData data ;
            Graphics   gr ;
            byte[]     argb ;
            int        stride, row, col, spos, dpos, apos, alpha ;

            if ( ( _srcWidth <= 0 ) || ( _srcHeight <= 0 ) || ( _dstWidth <= 0 ) ||
                 ( _dstHeight <= 0 ) || ( _pixels == null ) || ( Viewer == null ) )
                return ;

            stride = ( 3 * _srcWidth + 3 ) / 4 * 4 ;
            argb   = new byte[ 4 * _srcWidth * _srcHeight ] ;
            for ( row = 0 ; row < _srcHeight ; row++ )
            {
                // Row 0 of the DIB is the bottom of the picture.
                spos = ( _srcHeight - 1 - row ) * stride ;
                apos = ( _srcHeight - 1 - row ) * _srcWidth ;
                dpos = 4 * row * _srcWidth ;
                for ( col = 0 ; col < _srcWidth ; col++ )
                {
                    if ( spos + 3 * col + 2 >= _pixels.Length )
                        break ;
                    if ( ( alphaBuffer != null ) && ( apos + col < alphaBuffer.Length ) )
                        alpha = alphaBuffer[ apos + col ] ;
                    else
                        alpha = 255 ;
                    argb[ dpos + 4 * col     ] = _pixels[ spos + 3 * col     ] ;
                    argb[ dpos + 4 * col + 1 ] = _pixels[ spos + 3 * col + 1 ] ;
                    argb[ dpos + 4 * col + 2 ] = _pixels[ spos + 3 * col + 2 ] ;
                    argb[ dpos + 4 * col + 3 ] = (byte)alpha ;
                }
            }

            src = new Bitmap( _srcWidth, _srcHeight, PixelFormat.Format32bppArgb ) ;
            try
            {
                data = src.LockBits( new Rectangle( 0, 0, _srcWidth, _srcHeight ),
                                     ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb ) ;
                try
                {
                    for ( row = 0 ; row < _srcHeight ; row++ )
                        Marshal.Copy( argb, 4 * row * _srcWidth,
                                      data.Scan0 + row * data.Stride, 4 * _srcWidth ) ;
                }
                finally
                {
                    src.UnlockBits( data ) ;
                }

                dst = new Bitmap( _dstWidth, _dstHeight, PixelFormat.Format32bppArgb ) ;
                try
                {
                    gr = Graphics.FromImage( dst ) ;
                    try
                    {
                        // Cells are enlarged as blocks, as StretchDIBits does.
                        gr.InterpolationMode = InterpolationMode.NearestNeighbor ;
                        gr.PixelOffsetMode   = PixelOffsetMode.Half ;
                        gr.DrawImage( src, new Rectangle( 0, 0, _dstWidth, _dstHeight ),
                                      0, 0, _srcWidth, _srcHeight, GraphicsUnit.Pixel ) ;
                    }
                    finally
                    {
                        gr.Dispose() ;
                    }
                    Viewer.Canvas.Print( _rect.Left - (int)LorlaRel.RTL.__Global.Round( _offsetX ),
                                         _rect.Top  - (int)LorlaRel.RTL.__Global.Round( _offsetY ),
                                         dst ) ;
                }
                finally
                {
                    dst.Dispose() ;
                }
            }
            finally
            {
                src.Dispose() ;
            }
        }

        /// <summary>
        /// Resampled pixel: the channel values of the _num contributors weighted by their
        /// weights (256 = 1.0), divided by the sum of the weights and clipped to 0..255. The
        /// first channel array goes to rgbtRed, the second to rgbtGreen, the third to rgbtBlue.
        /// </summary>
        private TRGBTriple ApplyContributions( int _num, TContributor[] _contributors,
                                               int[] _red, int[] _green, int[] _blue )
        {
            TRGBTriple res = new TRGBTriple() ;
            long r = 0, g = 0, b = 0, w = 0 ;
            int  i, p ;

            for ( i = 0 ; i < _num ; i++ )
            {
                p  = _contributors[i].pixel ;
                r += (long)_contributors[i].weight * _red[p] ;
                g += (long)_contributors[i].weight * _green[p] ;
                b += (long)_contributors[i].weight * _blue[p] ;
                w += _contributors[i].weight ;
            }
            if ( w == 0 )
                return res ;

            res.rgbtRed   = clipByte( r, w ) ;
            res.rgbtGreen = clipByte( g, w ) ;
            res.rgbtBlue  = clipByte( b, w ) ;
            return res ;
        }

        private static byte clipByte( long _sum, long _weight )
        {
            long v = ( _sum + _weight / 2 ) / _weight ;

            if ( v < 0 )   return 0 ;
            if ( v > 255 ) return 255 ;
            return (byte)v ;
        }

        #endregion

        #region MetaClass

        /// <summary>
        /// Class information of the pixel layer.
        /// </summary>
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        public new class MetaClass : DRAROVEL_LayerAbstract.MetaClass
        {
            internal static new readonly MetaClass fInstance = new MetaClass() ;

            /// <summary>Static instance of the class.</summary>
            public static new MetaClass Instance
            {
                get { return fInstance ; }
            }

            /// <inheritdoc/>
            public override Type ActualType
            {
                get { return typeof( DRAROVEL_LayerPixel ) ; }
            }

            /// <inheritdoc/>
            public override object @new()
            {
                return new DRAROVEL_LayerPixel() ;
            }
        }

        #endregion
    }
}
