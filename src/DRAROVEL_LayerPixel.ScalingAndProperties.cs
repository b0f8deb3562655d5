/*
 * Resamples 24-bit bitmaps with a separable cubic filter, exposes the layer's settings as
 * properties over backing fields, and holds private helpers for grid interpolation, color
 * adjustment, compositing a scaled image buffer onto the viewer's canvas and computing image and
 * screen rectangles. ScaleBitmap first runs a horizontal pass from the source into a temporary
 * bitmap, then a vertical pass into the destination, and reuses one contributor table for both
 * passes. The grid helpers share layer state: doGridImpDefPolygon rewrites FMinZ, FMaxZ and
 * sometimes FNoDataValue, and weightedGridValue then uses those to recognise no-data samples and
 * to floor its results. PPolygonShadow keeps the previous sample in prevShadow, so its output
 * depends on the order of calls.
 */
using System ;
using System.IO ;
using System.Runtime.InteropServices ;
using System.Drawing ;
using System.Drawing.Imaging ;
using System.Xml.XPath ;
using LorlaRel.RTL ;

namespace LorlaRel.NDK
{
	/// <summary>
	/// <para>
	/// Base LorlaRel class for grid layers.
	/// </para>
	/// <para>
	/// For VCL/FMX:<br />
	/// Due to a standard VCL/FMX implementation please do not use FreeObject (or Dispose) directly on
	/// any DRAROVEL component.
	/// </para>
	/// <para>
	/// For .NET/MONO:<br />
	/// Due to a standard .NET implementation please do not use Dispose directly on any DRAROVEL component.
	/// </para>
	/// </summary>
    public partial class DRAROVEL_LayerPixel : DRAROVEL_LayerAbstract
    {

        #region protected operations

        /// <summary>
        /// Scale bitmap as necessary.
        /// </summary>
        /// <param name="_srcBmp">
        /// source bitmap
        /// </param>
        /// <param name="_dstBmp">
        /// destination bitmap
        /// </param>
        public void ScaleBitmap( System.Drawing.Bitmap _srcBmp, System.Drawing.Bitmap _dstBmp )
        {
            // Null bitmaps or zero-width bitmaps return without touching the destination; zero
            // heights are caught after the sizes are read below.
            if ( _srcBmp == null || _dstBmp == null ) return;
            if ( _srcBmp.Width == 0 || _dstBmp.Width == 0 ) return ;

            int       srcW, srcH  ;
            int       dstW, dstH  ;
            int       i,j,k       ;
            float     dfXscale    ;
            float     dfYscale    ;
            float     dfX         ;
            float     dfY         ;
            float     dfSupport   ;
            float     dfXScaleWtd ;
            float     dfYScaleWtd ;
            int       iWidth      ;
            int       iPixel      ;
            int       iCount      ;
            int       iWeight     ;
            int       iMaxContrib ;
            int[]     redA   = null ;
            int[]     blueA  = null ;
            int[]     greenA = null ;
            int       iStartEntry ;
            int       iEndEntry   ;
            int       iTemp       ;
            int       iMaxSize    ;
            TContributorEntry[] poXContributors = null ;
            TBitmapEx orgBitmap   ;
            TBitmapEx tmpBmp      ;
            TBitmapEx dstBmp      ;
            TRGBTriple rgb        ;
            IntPtr    ptrSrc      ;
            IntPtr    ptrDst      ;

            // The support is the half-width of the sampling window in source pixels. cubicKernel
            // is zero at a distance of one or more, so a wider support only adds window positions
            // whose weight is zero, and those are skipped. For example, dfX = 2.5 with support 3
            // scans -1 to 6 but keeps only 2 and 3, each with weight 128.
            if ( _dstBmp.Width > 6 )
                dfSupport = 3.0f ;
            else
                dfSupport = 1.0f ;

            srcW = _srcBmp.Width;
            srcH = _srcBmp.Height ;
            dstW = _dstBmp.Width ;
            dstH = _dstBmp.Height ;
            if ( srcH == 0 || srcW == 0 || dstH == 0 || dstW == 0 ) return ;

            // The channel arrays hold one source row in the first pass and one intermediate
            // column, which is as long as the source height, in the second. They are therefore
            // sized to the longer source side.
            if ( srcH > srcW )
            {
                LorlaRel.RTL.__Global.SetLength( ref redA, srcH ) ;
                LorlaRel.RTL.__Global.SetLength( ref greenA, srcH ) ;
                LorlaRel.RTL.__Global.SetLength( ref blueA, srcH ) ;
            }
            else
            {
                LorlaRel.RTL.__Global.SetLength( ref redA, srcW ) ;
                LorlaRel.RTL.__Global.SetLength( ref greenA, srcW ) ;
                LorlaRel.RTL.__Global.SetLength( ref blueA, srcW ) ;
            }
            
            Bitmap newBmp = null;
            try
            {
                // Scale maps the end pixels onto each other, so the factor is (dstW-1)/(srcW-1);
                // e.g. 11 source pixels to 21 destination pixels gives 2.0. A one-pixel source or
                // destination falls back to dstW/srcW, so the factor is never zero or undefined.
                dfXscale = ( srcW == 1 || dstW == 1 ) ? ( float )( 1.0 * dstW / srcW ) : ( float ) ( 1.0 * ( dstW - 1 ) / ( srcW - 1 ) ) ;
                // The same end-to-end rule and fallbacks as on X, so a multi-row source shrunk to
                // one row gets dstH/srcH rather than zero.
                dfYscale = ( srcH == 1 || dstH == 1 ) ? ( float )( 1.0 * dstH / srcH ) : ( float ) ( 1.0 * ( dstH - 1 ) / ( srcH - 1 ) ) ;
 
                // One contributor table serves both passes, first indexed by destination column
                // and then by destination row, so it takes the larger destination side.
                iMaxSize = dstW > dstH ? dstW : dstH ;
                LorlaRel.RTL.__Global.SetLength( ref poXContributors, iMaxSize ) ;
                // The intermediate bitmap receives the horizontally resampled rows: dstW columns
                // for each of the srcH source rows, both within its iMaxSize by max(srcW, srcH)
                // size. It is released in the outer finally block.
                newBmp = new System.Drawing.Bitmap( iMaxSize,
                                                    ( srcH > srcW ) ? srcH : srcW,
                                                    System.Drawing.Imaging.PixelFormat.Format24bppRgb 
                                                  ) ;

                // In order to correctly do a scale down it is important to
                // take ALL the pixels in the ORIGINAL that need to be used.
                // To do this we adjust dfXscale and dfYscale if they are
                // smaller than 1.0, since this is the zoon factor.

                if (dfXscale < 1.0)
                dfXScaleWtd = dfSupport / dfXscale ;
                else
                dfXScaleWtd = dfSupport ;

                if (dfYscale < 1.0)
                    dfYScaleWtd = dfSupport / dfYscale ;
                else
                dfYScaleWtd = dfSupport ;

                // We shall now compute the contributions.
                if (dfXScaleWtd > dfYScaleWtd)
                    iMaxContrib = (int)LorlaRel.RTL.__Global.Trunc (2 * dfXScaleWtd + 1) ;
                else
                    iMaxContrib = (int)LorlaRel.RTL.__Global.Trunc (2 * dfYScaleWtd + 1) ;

                // Builds, for each destination column, the list of source columns with non-zero
                // weight; weights are fixed-point with 256 standing for 1. For 21 source columns
                // to 11 destination columns, dfXscale = 0.5 and the window half-width is 6. Column
                // 5 maps to dfX = 10, and source columns 9, 10 and 11 get weights 64, 128 and 64,
                // which sum to 256.
                for (i = 0 ; i < dstW ; i++)       
                {
                    poXContributors[i].num = 0;

                    // Each list gets iMaxContrib + 3 slots; only the first num entries are filled.
                    LorlaRel.RTL.__Global.SetLength( ref poXContributors[i].contributors, iMaxContrib + 3 ) ;

                    // Maps the destination column back into source coordinates; with a factor of
                    // 2.0, column 3 lands at source position 1.5, between source columns 1 and 2.
                    dfX = ( float )( i / dfXscale );

                    iStartEntry = ( int ) Math.Floor( dfX - dfXScaleWtd ) ;
                    iEndEntry   = ( int ) Math.Ceiling( dfX + dfXScaleWtd ) ;

                    for (j = iStartEntry ; j <= iEndEntry ; j++)
                    {
                        // When shrinking, the kernel is stretched by 1/dfXscale and its height
                        // reduced by dfXscale, so more source pixels contribute while their
                        // weights still add up to about 256. When enlarging, the plain kernel
                        // gives each destination pixel at most its two nearest source columns.
                        if (dfXscale < 1.0)
                            iWeight = ( int )( Math.Round(cubicKernel ((dfX - j) * dfXscale) * dfXscale * 256) ) ;
                        else
                            iWeight = ( int )( Math.Round(cubicKernel (dfX - j) * 256) );
                    
                        if (iWeight != 0)
                        {
                            // Positions outside the source are mirrored back inside: -2 reads
                            // column 2, srcW reads srcW - 1 and srcW + 1 reads srcW - 2.
                            if (j < 0)
                                iPixel = -j ;
                            else
                                if (j >= srcW)
                                    iPixel = srcW - j + srcW - 1;
                                else
                                    iPixel = j;

                            // Appends the entry at the current count and then advances the count.
                            k = poXContributors[i].num;
                            poXContributors[i].num++;
                            poXContributors[i].contributors[k].pixel  = iPixel;
                            poXContributors[i].contributors[k].weight = iWeight;
                        }
                    }
                }

                // The wrappers' indexers return a pointer to a pixel row. Pixels are read and
                // written at three bytes each, and the channel bytes are written in the same order
                // they are read, so their order in memory is kept whatever the array names
                // suggest.
                orgBitmap = new TBitmapEx( _srcBmp );
                tmpBmp = new TBitmapEx( newBmp );
                try
                {
                    // First pass: iWidth walks source rows despite its name. Each row is copied
                    // into the channel arrays and resampled into dstW pixels of the same row of
                    // the intermediate bitmap.
                    for ( iWidth = 0 ; iWidth < srcH ; iWidth++ )
                    {
                        ptrSrc = orgBitmap[ iWidth ] ;
                        for( iPixel = 0 ; iPixel < srcW ; iPixel++ )
                        {
                            redA[ iPixel ] = Marshal.ReadByte( ptrSrc, iPixel * 3     ) ;
                            greenA[ iPixel ] = Marshal.ReadByte(ptrSrc, iPixel * 3 + 1) ;
                            blueA[ iPixel ] = Marshal.ReadByte( ptrSrc, iPixel * 3 + 2 ) ;
                        }

                        ptrDst = tmpBmp[iWidth] ;
                        for ( iPixel = 0 ; iPixel < dstW ; iPixel++)
                        {
                            // Hands ApplyContributions the column's entry count, its entries and
                            // the current row's channels; the returned triple becomes the
                            // intermediate pixel.
                            rgb = ApplyContributions(poXContributors[iPixel].num, poXContributors[iPixel].contributors, redA, greenA, blueA);

                            Marshal.WriteByte(ptrDst, iPixel * 3, rgb.rgbtRed);
                            Marshal.WriteByte(ptrDst, iPixel * 3 + 1, rgb.rgbtGreen) ;
                            Marshal.WriteByte(ptrDst, iPixel * 3 + 2, rgb.rgbtBlue ) ;    
                        }
                    }
                }
                finally
                {
                    {
                    // FreeObject takes an object by reference, so each wrapper goes through an
                    // object local and the result is cast back into the typed variable. Both
                    // wrappers are released even if the pass throws.
                    object oo__ = tmpBmp;
                    __Global.FreeObject(ref oo__);
                        tmpBmp = (TBitmapEx)oo__;
                    }

                    {
                    object oo__ = orgBitmap;
                    __Global.FreeObject(ref oo__);
                        orgBitmap = (TBitmapEx)oo__;
                    }
                }


                // Rebuilds the same table for destination rows, overwriting the column entries,
                // which the first pass no longer needs. The rules match the column loop, with srcH
                // as the mirror bound and dfYscale as the factor.
                for ( k = 0 ; k < dstH ; k++ )
                {
                    poXContributors[ k ].num = 0 ;

                    LorlaRel.RTL.__Global.SetLength( ref poXContributors[ k ].contributors, iMaxContrib + 3 ) ;

                    dfY = (float) ( k / dfYscale ) ;

                    iStartEntry = ( int ) Math.Floor( dfY - dfYScaleWtd ) ;
                    iEndEntry = ( int ) Math.Ceiling( dfY + dfYScaleWtd ) ;

                    for ( j = iStartEntry ; j <= iEndEntry ; j++)
                    {
                        if ( dfYscale < 1.0 )
                            iWeight = ( int )( Math.Round( cubicKernel ((dfY - j) * dfYscale) * dfYscale * 256) ) ;
                        else
                            iWeight = ( int )(Math.Round(cubicKernel(dfY - j) * 256)) ;

                        if ( iWeight != 0 )
                        {
                            if ( j < 0 )
                                iPixel = -j ;
                            else
                                if ( j >= srcH )
                                    iPixel = srcH - j + srcH - 1;
                                else
                                    iPixel = j ;

                            iTemp = poXContributors[ k ].num ;
                            poXContributors[ k ].num++ ;
                            poXContributors[ k ].contributors[ iTemp ].pixel = iPixel ;
                            poXContributors[ k ].contributors[ iTemp ].weight = iWeight ;
                        }
                    }
                }

                // Finally do columns.       
                tmpBmp = new TBitmapEx( newBmp ) ;
                // Second pass: the intermediate bitmap is wrapped again because its first wrapper
                // was freed, and the destination bitmap is wrapped for writing.
                dstBmp = new TBitmapEx( _dstBmp ) ;
                try
                {
                    // Walks destination columns. For each, it gathers column iWidth from the srcH
                    // intermediate rows into the channel arrays, indexed by source row, and then
                    // writes every destination row of that column using the row contributors.
                    for ( iWidth = 0 ; iWidth < dstW ; iWidth++ )
                    {
                        for ( iPixel = 0 ; iPixel < srcH ; iPixel++ )
                        {
                            ptrSrc = tmpBmp[ iPixel ] ;
                            redA[ iPixel ] = Marshal.ReadByte( ptrSrc, iWidth * 3 ) ;
                            greenA[ iPixel ] = Marshal.ReadByte( ptrSrc, iWidth * 3 + 1 ) ;
                            blueA[ iPixel ] = Marshal.ReadByte( ptrSrc, iWidth * 3 + 2 );
                        }

                        for ( iCount = 0 ; iCount < dstH ; iCount++ )
                        {
                            rgb = ApplyContributions( poXContributors[ iCount ].num,
                                                      poXContributors[ iCount ].contributors,
                                                      redA, greenA, blueA);
                     
                            ptrDst = dstBmp[ iCount ] ;
                            Marshal.WriteByte( ptrDst, iWidth * 3, rgb.rgbtRed ) ;
                            Marshal.WriteByte( ptrDst, iWidth * 3 + 1, rgb.rgbtGreen ) ;
                            Marshal.WriteByte( ptrDst, iWidth * 3 + 2, rgb.rgbtBlue ) ;
                        }
                    }
                }
                finally
                {
                   {
                    // Releases the destination and intermediate wrappers the same way as after the
                    // first pass, even if the second pass throws.
                    object oo__ = dstBmp;
                    __Global.FreeObject(ref oo__);
                        dstBmp = (TBitmapEx)oo__;
                    }


                    {
                    object oo__ = tmpBmp;
                    __Global.FreeObject(ref oo__);
                        tmpBmp = (TBitmapEx)oo__;
                    }
                }

                // Empties each contributor list and then the table itself. This runs only when
                // both passes finish, whereas the intermediate bitmap and the channel arrays are
                // released in the finally block on every path.
                for ( k = iMaxSize -1 ; k >= 0 ; k-- )
                {
                    LorlaRel.RTL.__Global.SetLength( ref poXContributors[ k ].contributors, 0 ) ;
                }
                LorlaRel.RTL.__Global.SetLength( ref poXContributors, 0 ) ;
            }
            finally
            {
                {
                    object oo__ = newBmp;
                    __Global.FreeObject(ref oo__);
                    newBmp = (Bitmap)oo__;
                }

                LorlaRel.RTL.__Global.SetLength( ref redA, 0 ) ;
                LorlaRel.RTL.__Global.SetLength( ref blueA, 0 ) ;
                LorlaRel.RTL.__Global.SetLength( ref greenA, 0 ) ;
            }
        }								  
        #endregion public operations

        #region DRAROVEL_LayerAbstract Overriden

           /// <inheritdoc />
           public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
           {
              // Returns the shared metaclass instance for this layer type.
              return DRAROVEL_LayerPixel.MetaClass.fInstance ;
           }

       #endregion DRAROVEL_LayerAbstract Overriden

        #region Properties
            /// <summary>
            /// Points the object to World File for Pixel layers.
            /// </summary>
            public string PathTAB
            {
                    get {
                            return FPathTAB ;
                        }
                    set {
                            FPathTAB = value ;
                        }
            }
            
            /// <summary>
            /// Get layer original image size on X axis.
            /// </summary>
            public int BitWidth
            {
                    get {
                            return FBitWidth ;
                        }
            }
            
            /// <summary>
            /// Get layer original image size on Y axis.
            /// </summary>
            public int BitHeight
            {
                    get {
                            return FBitHeight ;
                        }
            }
            
            /// <summary>
            /// Get layer original pixel size on X axis.
            /// </summary>
            public int CellWidth
            {
                    get {
                            return FCellWidth;
                        }
            }
            
            /// <summary>
            /// Get layer original pixel size on Y axis.
            /// </summary>
            public int CellHeight
            {
                    get {
                            return FCellHeight ;
                        }
            }
            
            /// <summary>
            /// <para>
            /// Returns params for currently handled layer.
            /// </para>
            /// <para>
            /// Setting any params on layer is allowed only in CS/RSC
            /// project. For DK only the returned object can be changed.
            /// In such a case invoking "refresh" method is required in
            /// order to redraw the layer.
            /// </para>
            /// <para>
            /// Read Parameters table caption in manual for detail description of possible parameters.
            /// </para>
            /// </summary>
            public DRAROVEL_ParamsSectionPixel Params
            {
                    get {
                             // Both accessors delegate to getParams and setParams rather than to a
                             // backing field.
                             return getParams() ;
                        }
                    set {
                             setParams( value ) ;
                        }
            }
            
            /// <summary>
            /// <para>
            /// Get number of pages in a layer.
            /// </para>
            /// </summary>
            public int PagesCount
            {
                    get {
                            return FPagesCount ;
                        }
            }
            
            /// <summary>
            /// <para>
            /// Get or set layer's page currently handled.
            /// </para>
            /// </summary>
            public int CurrentPage
            {
                    get {
                            return FCurrentPage ;
                        }
                    set {
                            // Changing the page goes through setPage, while the getter reads
                            // FCurrentPage directly.
                            setPage(value);
                        }
            }
            
            /// <summary>
            /// Requested min height.
            /// </summary>
            public float MinHeight
            {
                    // MinHeight and MaxHeight are FMinZ and FMaxZ. doGridImpDefPolygon overwrites
                    // them with the grid's range, and weightedGridValue uses FMinZ as the lower
                    // bound of its results.
                    get {
                            return FMinZ ;
                        }
                    set {
                            FMinZ = value ;
                        }
            }
            
            /// <summary>
            /// Requested max height.
            /// </summary>
            public float MaxHeight
            {
                    get {
                            return FMaxZ ;
                        }
                    set {
                            FMaxZ = value ;
                        }
            }
            
            /// <summary>
            /// Set cutting area in pixels.
            /// </summary>
            public DRAROVEL_ShapePolygon CuttingPolygon
            {
                    get {
                            return FCuttingPolygon ;
                        }
                    set {
                            // Assignment goes through setCuttingPolygon, while the getter returns
                            // the stored polygon.
                            setCuttingPolygon( value ) ;
                        }
            }
            
            /// <summary>
            /// Requested band count.
            /// </summary>
            public int BandsCount
            {
                    get {
                            return FBandsCount ;
                        }
            }
            
            /// <summary>
            /// Should extra .aux file be created for PNG pixel layer (see ClearPixelFiles)?
            /// </summary>
            public bool ExtraFill
            {
                    get {
                            return FExtraFill ;
                        }
                    set {
                            FExtraFill = value ;
                        }
            }
            
            /// <summary>
            /// Returns True if image raster is set to contain single information in each pixel (no color), like for example DEM.
            /// Based on that value derived classes may behave differently.
            /// </summary>
            public bool IsGridImage
            {
                    get {
                            return FIsGridImage ;
                        }
                    set {
                            // Assignment goes through setGridImage; the getter reads FIsGridImage.
                            setGridImage( value ) ;
                        }
            }
            
            /// <summary>
            /// <para>
            /// No data value of raster. Only for Grid format.
            /// </para>
            /// </summary>
            public float NoDataValue
            {
                    get {
                            // FNoDataValue decides in weightedGridValue whether valid samples lie
                            // above it (when it is zero or negative) or below it (when it is
                            // positive). doGridImpDefPolygon may replace it with a value found in
                            // the grid.
                            return FNoDataValue;
                        }
                    set {
                            FNoDataValue = value ;
                        }
            }
            
            /// <summary>
            /// Returns True if layer is a native GRID (e.g. BIL).
            /// </summary>
            public bool IsNativeGridImage
            {
                    get {
                            return FIsNativeGridImage ;
                        }
            }
            
            /// <summary>
            /// <para>
            /// Band used for grid rendering.
            /// </para>
            /// </summary>
            public int GridBand
            {
                    get {
                            return FGridBand ;
                        }
                    set {
                            FGridBand = value ;
                        }
            }
            
            /// <summary>
            /// Additional information about file
            /// </summary>
            public DRAROVEL_PixelFileInfo PixelFileInfo
            {
                    get {
                            return FPixelFileInfo ;
                        }
            }
            
            /// <summary>
            /// If memory limit will be bigger than this value system will try to load image
            /// partially otherwise fully.
            /// </summary>
            public int MemoryThreshold
            {
                    get {
                            return FMemoryThreshold ;
                        }
                    set {
                            FMemoryThreshold = value ;
                        }
            }

            /// <summary>
            /// Is antialising enabled.
            /// </summary>
            public bool Antialias
            {
                    get {
                            return FAntialias ;
                        }
                    set {
                            // setAntialias handles assignment; the getter reads FAntialias.
                            setAntialias(value);
                        }
            }
        #endregion Properties

        #region private operations

        /// <summary>
        /// Cubic kernel (2|t| - 3)t² + 1 for |t| &lt; 1, and zero beyond. It gives 1 at 0, 0.5 at
        /// 0.5 and 0 at 1. The weights at t and 1 - t always sum to 1 (0.84375 and 0.15625 at 0.25
        /// and 0.75), which is why two neighbours split a full weight.
        /// </summary>
        private float cubicKernel(
                            float _value
                          )
        {
            float absValue ;
            absValue = (float)LorlaRel.RTL.__Global.Abs((double)_value) ;

            // Cubic
            if (absValue < 1)
                absValue = (float)((2.0 * absValue - 3.0) * LorlaRel.RTL.__Global.Sqr(absValue) + 1.0) ;
            else
                absValue = 0.0f ;

            return absValue ;
        }

        /// <summary>
        /// Fills _weightsL with cubic weights for grid indices from _leftBoder up to but not
        /// including _rightBoder, using zero for negative indices. It then sets the third weight so
        /// the first three sum to 1; when _rightBoder passes _width, the third weight is zeroed and
        /// the first absorbs it instead. _weightsL needs at least three slots and one per index in
        /// the range. Example: borders 4 and 7 at position 5.25 give 0, 0.84375 and 0.15625.
        /// </summary>
        private void calcContribs(
                                    int _leftBoder,
                                    int _rightBoder,
                                    float[] _weightsL,
                                    double _valWT,
                                    int _width
                                  )
        {
            int tmpGridIndex ;
            int lastIndex = 0 ;
            tmpGridIndex = _leftBoder ;
            while (tmpGridIndex < _rightBoder)
            {
                if (tmpGridIndex < 0)
                {
                    _weightsL[lastIndex] = 0;
                }
                else
                {
                    _weightsL[lastIndex] = cubicKernel((float)(_valWT - tmpGridIndex));
                }
                lastIndex++;

                tmpGridIndex++;
            }

            if (_rightBoder <= _width)
                _weightsL[2] = 1 - _weightsL[0] - _weightsL[1];
            else
            {
                _weightsL[2] = 0.0f;
                _weightsL[0] = 1 - _weightsL[1];
            }
        }

        /// <summary>
        /// Cubic B-spline: 0.5|t|³ - t² + 2/3 below 1, (2 - |t|)³/6 from 1 to 2, and zero beyond.
        /// Both pieces give 1/6 at 1, and the peak at 0 is 2/3.
        /// </summary>
        private float bSplineKernel(float _value)
        {
            float d ;
            float absValue ;
            absValue = (float)LorlaRel.RTL.__Global.Abs((double)_value) ;

            if (absValue < 1)
            {
                d = (float)LorlaRel.RTL.__Global.Sqr(absValue) ;
                absValue = (float)( 0.5 * d * absValue - d + 2.0 / 3.0 ) ;
            }
            else
                if (absValue < 2)
                {
                    absValue = (float)(2.0 - absValue);
                    absValue = (float)(1.0 / 6.0 * LorlaRel.RTL.__Global.Sqr(absValue) * absValue ) ;
                }
                else
                    absValue = 0.0f ;
            return absValue ;
        }

        /// <summary>
        /// Blends the grid samples from _leftBoder to _rightBoder inclusive with _weightsL, where
        /// _width is the last valid index. An out-of-range or no-data sample is replaced by the
        /// last valid sample seen, starting from the left border clamped to 0. If that one is
        /// no-data too, the whole result becomes NoDataValue; otherwise the sum is floored at
        /// FMinZ. Example: no-data -9999, samples 10, -9999 and 14 with weights 0.25, 0.5 and 0.25
        /// give 2.5 + 5 + 3.5 = 11.
        /// </summary>
        private float weightedGridValue(int _leftBoder,
                              int _rightBoder,
                              int _width,
                              float[] _arrGridW,
                              float[] _weightsL
                             )
        {
            int tmp;
            bool zeroNvlHere;
            int lastCorrectPos;
            float resultE = 0.0f ;

            tmp = 0;
            resultE = 0.0f;
            zeroNvlHere = false;

            // Getting lastCurrentPos
            if (_leftBoder > 0)
                lastCorrectPos = _leftBoder;
            else
                lastCorrectPos = 0;

            #region Normal values
            
            // With a no-data value of zero or below, valid samples are those above it; the other
            // branch treats samples below a positive no-data value as valid. Samples equal to it
            // are invalid in both branches.
            if ( NoDataValue <= 0 )//Standard quiality
            {
                for (int i = _leftBoder; i <= _rightBoder; i++)
                {
                    if ((i >= 0) && (i <= _width))
                    {
                        if (_arrGridW[i] > NoDataValue )//NoData normal value
                        {
                            resultE = resultE + _weightsL[tmp] * _arrGridW[i];
                            lastCorrectPos = i;
                        }
                        else if (_arrGridW[lastCorrectPos] > NoDataValue)
                            resultE = resultE + _weightsL[tmp] * _arrGridW[lastCorrectPos];
                        else
                            zeroNvlHere = true;
                    }
                    else
                    { //->x<0; x>width
                        // Positions outside the grid reuse the last valid sample, which extends
                        // the edge value outwards.
                        if (_arrGridW[lastCorrectPos] > NoDataValue )
                            resultE = resultE + _weightsL[tmp] * _arrGridW[lastCorrectPos];
                        else
                            zeroNvlHere = true;
                    }
                    tmp++;
                }
            }
            else //NoData inverted value
            {
                for (int i = _leftBoder; i <= _rightBoder; i++)
                {
                    if ((i >= 0) && (i <= _width))
                    {
                        if (_arrGridW[i] < NoDataValue )
                        {
                            resultE = resultE + _weightsL[tmp] * _arrGridW[i];
                            lastCorrectPos = i;
                        }
                        else if (_arrGridW[lastCorrectPos] < NoDataValue)
                            resultE = resultE + _weightsL[tmp] * _arrGridW[lastCorrectPos];
                        else
                            zeroNvlHere = true;
                    }
                    else
                    { //->x<0; x>width
                        if (_arrGridW[lastCorrectPos] < NoDataValue )
                            resultE = resultE + _weightsL[tmp] * _arrGridW[lastCorrectPos];
                        else
                            zeroNvlHere = true;
                    }
                    tmp++;
                }
            }
            #endregion
            
            // One unresolved sample anywhere in the window makes the result no-data, so gaps are
            // not filled with a blended value.
            if (zeroNvlHere)
                resultE = NoDataValue ;
            else
                if (resultE < FMinZ )
                    resultE = FMinZ ;

            return resultE ;
        }

        /// <summary>
        /// Shifts a channel by value2 percent of 255 using integer arithmetic, then pushes it away
        /// from 128 by _height percent of its distance from 128. Example: 90 with value2 = 10
        /// becomes 90 + 25 = 115; with _height = 50 it becomes 115 - 13 * 0.5, truncated to 108.
        /// Results below zero come back as 1, and results above 255 come back as 255.
        /// </summary>
        private byte modifyColor(byte value1,int value2,int _height)
        {
            int value;
            value = value1 + value2 * 255 / 100;

            if (value < 128)
                value = (int)(LorlaRel.RTL.__Global.Trunc(value - LorlaRel.RTL.__Global.Abs(128 - value) * (1.0 * _height) / 100)) ;
            else
                value = (int)(LorlaRel.RTL.__Global.Trunc(value + LorlaRel.RTL.__Global.Abs(128 - value) * (1.0 * _height) / 100)) ;

            if ( value < 0 )
                return 1;
            else
                if (value > 255)
                    return 255;
                else
                    return (byte)value;
        }

        /// <summary>
        /// Adjusts all 256 entries of a color table: red by _color, green by _saturation and blue
        /// by _brightnes, each with the same _heightPercent push. _arr must hold at least 256
        /// entries.
        /// </summary>
        private void modifyBitmapLand(ref TRGBTriple[] _arr,
                                      int _color,
                                      int _saturation,
                                      int _brightnes,
                                      int _heightPercent
                                      )
        {
            for ( int x = 0 ; x <= 255; x++ )
            {
                _arr[x].rgbtRed = modifyColor( _arr[x].rgbtRed, _color, _heightPercent) ;
                _arr[x].rgbtGreen = modifyColor( _arr[x].rgbtGreen, _saturation, _heightPercent ) ;
                _arr[x].rgbtBlue = modifyColor(_arr[x].rgbtBlue, _brightnes, _heightPercent) ;
            }
        }

        /// <summary>
        /// Composites a scaled 24-bit buffer onto the canvas bitmap being edited. _bmp holds _dstH
        /// padded rows of _dstW pixels, and alphaBuffer holds _dstW alpha bytes per row. _srcW and
        /// _srcH are the on-screen size, and _rcScaled places the image on the canvas, possibly at
        /// negative offsets. Buffer rows are read bottom-up. The canvas bitmap is saved back and
        /// released even if the copy throws.
        /// </summary>
        private void scaleBitmapIntoBmp(
                                        int _srcW,
                                        int _dstW,
                                        int _srcH,
                                        int _dstH,
                                        Rectangle _rcScaled,
                                        double _coorXF,
                                        byte[] _bmp,
                                        double _coorYF
                                       )
        {
            DRAROVEL_BitmapEditable bmpBE ;
            IntPtr      ptr             ;
            byte[]      ptrSrc          ;
            double      scaleCoefX      ;
            double      scaleCoefY      ;
            int         stepCalcX       ;
            int         numBytePerPixOut;
            int         incX            ;
            int         incY            ;
            int         runLenY         ;
            int         runLenX         ;
            int         whereInc, whereScaledX;
            int         incW;
            int         incH;
            int         whereIntoBitmap ;
            int         posTrash        ;
            byte        alpha           ;

            int         _srcBand        ;
            int         _srcValue       ;
            int         _srcValue2      ;
            byte        _controlByte1   ;
            byte        _controlByte2   ;
            int         _temp           ;
            long        transpValue     ;
            bool        isTransparent   ;

            //check the set of zones in which the transparency is applied
            if (Params.Pixel.TransparentZones.Count > 0)
                isTransparent = true;
            else
                isTransparent = false;

            //load bitmap
            bmpBE = new DRAROVEL_BitmapEditable( Viewer.Canvas.StartBitmapEdition() ) ;
            try
            {
            //Counting scale coeficient from source image to destination
            if ( _srcW > _dstW )
                scaleCoefX = 1d * _dstW / _srcW ;
            else
                scaleCoefX = 1d ;
            if ( _srcH > _dstH )
                scaleCoefY = 1d * _dstH / _srcH ;
            else
                scaleCoefY = 1d ;
            
            numBytePerPixOut = bmpBE.BytesPerPixel ;
            
            
            //Counting offsets and run lengths
            if ( _rcScaled.Top < 0 )
            {
                 // A negative top edge is clipped: drawing starts at canvas row 0 and incH image
                 // rows are skipped instead. The left edge is handled the same way below.
                 incY    = 0                    ;
                 incH    = -_rcScaled.Top       ;
            }
            else
            {
                 incY    = _rcScaled.Top        ;
                 incH    = 0                    ;
            }

            if ( _rcScaled.Left < 0 )
            {
                 incX    = 0                    ;
                 incW    = -_rcScaled.Left      ;
            }
            else
            {
                 incX    = _rcScaled.Left       ;
                 incW    = 0                    ;
            }

            // Clips the row count to the canvas. Example: top -5 with 100 rows gives runLenY = 80
            // on an 80-row canvas; on a 200-row canvas it gives 100 - 5 = 95, dropping the skipped
            // rows.
            if (incY + _srcH > bmpBE.Height)
                 runLenY = bmpBE.Height - incY;
            else
            {
                 runLenY = _srcH ;
                 if ( runLenY + incH < bmpBE.Height )
                      runLenY    -= incH;
            }


            // Columns are clipped by the same rule, using incX and incW.
            if (incX + _srcW > bmpBE.Width)
                 runLenX = bmpBE.Width - incX;
            else
            {
                 runLenX = _srcW;
                 if ( runLenX + incW < bmpBE.Width )
                      runLenX -= incW;
            }

            
            // Byte length of one buffer row: three bytes per pixel for _dstW + 1 pixels, rounded
            // down to a multiple of four. A 10-pixel buffer gives 33, rounded down to 32.
            stepCalcX = ( _dstW + 1 ) * 3 / 4* 4;

            for (whereInc = 0; whereInc <= runLenY - 1; whereInc++)
            {
                // Maps the screen row to a buffer row counted from the bottom, with _coorXF
                // subtracted before scaling, then clamps it into 0 to _dstH - 1. Example: 100
                // screen rows with no offsets, no skip and factor 1 make screen row 0 read buffer
                // row 99.
                whereScaledX = (int)LorlaRel.RTL.__Global.Trunc( ( _srcH - whereInc - 1 - incH - _coorXF ) * scaleCoefY ) ;
                if ( whereScaledX >= _dstH )
                     whereScaledX = _dstH - 1;
                else
                     if (whereScaledX < 0)
                         whereScaledX = 0;

                // Points at the first written pixel of this canvas row, incX pixels in. posTrash
                // is the byte offset of the buffer row, and whereScaledX becomes that row's start
                // index in alphaBuffer.
                ptr = new IntPtr( (long)(bmpBE[incY + whereInc]) + numBytePerPixOut * incX);
                ptrSrc      = _bmp;
                posTrash    = whereScaledX * stepCalcX;
                whereScaledX = whereScaledX * _dstW;

                for (whereIntoBitmap = 0; whereIntoBitmap < runLenX; whereIntoBitmap++)
                {
                    //Get alpha 
                    _srcBand = (int)LorlaRel.RTL.__Global.Trunc( ( whereIntoBitmap + _coorYF + incW ) * scaleCoefX  ) ;
                    // The screen column plus _coorYF and the left skip, scaled, gives the buffer
                    // column. Reaching _dstW ends the row, so a narrower buffer stops the copy
                    // early.
                    if ( _srcBand >= _dstW )
                        break;

                    if (isTransparent)
                    {
                        // The three buffer bytes index three lookup tables. The pixel is dropped
                        // only when the bitwise AND of the three entries is non-zero, that is,
                        // when all three share a set bit; otherwise the per-pixel alpha applies.
                        _controlByte1 = ptrSrc[posTrash + 3 * _srcBand];
                        _controlByte2 = ptrSrc[posTrash + 3 * _srcBand + 1];
                        _temp         = ptrSrc[posTrash + 3 * _srcBand + 2];

                        //check if this pixel is to be transparent
                        transpValue = (long)redTransp[_temp] & (long)greenTransp[_controlByte2] & (long)blueTransp[_controlByte1];

                        if (transpValue != 0)
                            alpha = 0;
                        else
                            alpha = alphaBuffer[whereScaledX + _srcBand] ;

                    }
                    else
                    {
                        alpha = alphaBuffer[whereScaledX + _srcBand];
                    }
                    
                    // Alpha 0 leaves the canvas pixel unchanged, and alpha 255 copies the buffer
                    // bytes. Values in between blend each byte as (canvas * (255 - alpha) + buffer
                    // * alpha) / 255. Example: canvas 200, buffer 100 and alpha 128 give 38200 /
                    // 255, truncated to 149. On a transparent canvas the canvas byte counts as 0.
                    if (alpha != 0)
                    {
                        if (alpha != 255)
                        {
                            _controlByte1 = ptrSrc[posTrash + 3*_srcBand];
                            if (!bmpBE.Transparent)
                                _srcValue = Marshal.ReadByte(ptr, numBytePerPixOut * whereIntoBitmap);
                            else
                                _srcValue = 0;
                            _srcValue2 = _controlByte1;
                            _temp = (int)(255L - alpha);
                            Marshal.WriteByte( ptr, numBytePerPixOut * whereIntoBitmap, (byte)((_srcValue * _temp + _srcValue2 * alpha) / 255 ) );

                            _controlByte1 = ptrSrc[posTrash + 3 * _srcBand + 1];
                            if (!bmpBE.Transparent)
                                _srcValue = Marshal.ReadByte(ptr, numBytePerPixOut * whereIntoBitmap+1);
                            else
                                _srcValue = 0;
                            _srcValue2 = _controlByte1;
                            Marshal.WriteByte( ptr, numBytePerPixOut * whereIntoBitmap + 1, (byte)((_srcValue * _temp + _srcValue2 * alpha) / 255 ) );

                            _controlByte1 = ptrSrc[posTrash + 3 * _srcBand + 2];
                            if (!bmpBE.Transparent)
                                _srcValue = Marshal.ReadByte(ptr, numBytePerPixOut * whereIntoBitmap+2);
                            else
                                _srcValue = 0;
                            _srcValue2 = _controlByte1;
                            Marshal.WriteByte( ptr, numBytePerPixOut * whereIntoBitmap+2, (byte)((_srcValue * _temp + _srcValue2 * alpha) / 255 ) );

                            // For four-byte canvas pixels, the fourth byte of each written pixel
                            // is set to 255.
                            if (numBytePerPixOut == 4)
                                Marshal.WriteByte(ptr, numBytePerPixOut * whereIntoBitmap + 3, (byte)255);
                        }
                        else
                        {
                            Marshal.WriteByte(ptr,
                                                numBytePerPixOut * whereIntoBitmap,
                                                ptrSrc[posTrash + 3 * _srcBand]);
                            Marshal.WriteByte(ptr,
                                                numBytePerPixOut * whereIntoBitmap + 1,
                                                ptrSrc[posTrash + 3 * _srcBand + 1]);
                            Marshal.WriteByte(ptr,
                                                numBytePerPixOut * whereIntoBitmap + 2,
                                                ptrSrc[posTrash + 3 * _srcBand + 2]);
                            if (numBytePerPixOut == 4)
                                Marshal.WriteByte(ptr, numBytePerPixOut * whereIntoBitmap + 3, (byte)255);
                        }
                    }
                }
            }
        
            }
            finally
            {
                // The edited bitmap is handed back to the canvas before the wrapper is released,
                // on success or failure.
                Viewer.Canvas.SaveBitmap( bmpBE.Bitmap, false ) ;
                {
                object oo__ = bmpBE;
                __Global.FreeObject(ref oo__);
                bmpBE = (DRAROVEL_BitmapEditable)oo__;
                }

            }
        
        }
        
        /// <summary>
        /// Converts the layer extent to zoomed image pixels and stores the working rectangles and
        /// extents. The work fields are assigned before calcRowsNr and the view getters run, and
        /// those calls give the visible image and screen parts. Returns false when the screen part
        /// is empty, leaving _dstW2 and _dstH2 unchanged.
        /// </summary>
        private bool calcImgRects(DRAROVEL_Extent _ext,
                                  ref DRAROVEL_Extent _tmpWorkF,
                                  ref int _left,
                                  ref int _top,
                                  ref int _right,
                                  ref int _bottom,
                                  ref Rectangle _tmpWorkI,
                                  Rectangle _rcTmpDest,
                                  DRAROVEL_Extent _scrExt,
                                  ref Rectangle _rcDrawSrc,
                                  ref Rectangle _rcDrawDest,
                                  ref DRAROVEL_Extent _cptExtSrc,
                                  ref DRAROVEL_Extent _cptExtDest,
                                  ref int _dstW1,
                                  ref int _srcH1,
                                  ref int _srcW1,
                                  ref int _dstW2,
                                  ref int _dstH2
                                  )
        {
            bool cbReturn = default( bool ) ;

            _tmpWorkF.XMin = _ext.XMin * extZoom ;
            _tmpWorkF.XMax = _ext.XMax * extZoom ;
            _tmpWorkF.YMin = _ext.YMin * extZoom ;
            _tmpWorkF.YMax = _ext.YMax * extZoom ;
            
            // Left and top are truncated, while right and bottom are rounded and reduced by one,
            // giving inclusive edges. An extent from 10.7 to 50.4 becomes pixels 10 to 49.
            _left = (int)LorlaRel.RTL.__Global.Trunc( _tmpWorkF.XMin );
            _top = (int)LorlaRel.RTL.__Global.Trunc(_tmpWorkF.YMin);
            _right = (int)( Math.Round( _tmpWorkF.XMax ) - 1L ) ;
            _bottom = (int)(Math.Round(_tmpWorkF.YMax) - 1L);

            _tmpWorkI = LorlaRel.RTL.__Global.Rect(_left, _top, _right, _bottom);
            workSrcRect = _tmpWorkI;
            // The destination rectangle is made inclusive the same way, by taking one off its
            // right and bottom.
            workDestRect = LorlaRel.RTL.__Global.Rect( _rcTmpDest.Left, _rcTmpDest.Top, _rcTmpDest.Right - 1, _rcTmpDest.Bottom - 1);

            workImgExtent = _tmpWorkF ;
            workScrExtent = _scrExt ;

            calcRowsNr();
            _rcDrawSrc = getImgViewRect(0);
            _rcDrawDest = getScrViewRect(0);

            _cptExtSrc = getImgViewExtent(0);
            _cptExtDest = getScrViewExtent(0);
            
            // Sizes are inclusive widths, so a rectangle from 10 to 49 is 40 wide; a zero source
            // width is raised to 1.
            _dstW1 = _rcDrawSrc.Right - _rcDrawSrc.Left + 1; 
            if (_dstW1 == 0)
                _dstW1 += 1;
            _srcH1 = _rcDrawDest.Bottom - _rcDrawDest.Top + 1;

            _srcW1 = _rcDrawDest.Right - _rcDrawDest.Left + 1;
            // A screen rectangle whose bottom is not below its top, or whose right is not past its
            // left, returns false.
            if (  ( _rcDrawDest.Bottom <= _rcDrawDest.Top ) ||
                 ( _rcDrawDest.Right  <= _rcDrawDest.Left ) )
                {
                    cbReturn = false ;
                    return cbReturn ;
                }

            // Row byte sizes for 24-bit pixels, rounded up to a multiple of four. 10 source pixels
            // give (30 + 3) / 4 * 4 = 32. _dstH2 uses the screen width plus 3 pixels, so a width
            // of 10 gives (39 + 3) / 4 * 4 = 40.
            _dstW2        = ( _dstW1 * 3 + 3 ) / 4 * 4 ;
            _dstH2        = ( ( _srcW1 + 3 ) * 3 + 3 ) / 4 * 4 ;

            cbReturn = true ;
            return cbReturn ;
        }

        /// <summary>
        /// Reads one line, trims it and parses it with DotStrToFloat; each call consumes one line
        /// of the stream.
        /// </summary>
        private double readDoubleFromFile(DRAROVEL_BufferedFileStream _reader)
        {
            string temp ;
            
            temp = _reader.ReadLine() ;

            return __Global.DotStrToFloat(LorlaRel.RTL.__Global.Trim(temp));
        }

        /// <summary>
        /// Keeps hue and saturation, replaces the lightness with _lightDif, and passes the result
        /// through GisSafeColor.
        /// </summary>
        private int  setColorLightness(int _color, double _lightDif)
        {
            double H =0, S=0, L=0 ;
            __Global.ColorToHSL(_color, ref H, ref S, ref L);
            return __Global.GisSafeColor( __Global.HSLToColor(H, S, _lightDif) );
        }

        /// <summary>
        /// Keeps hue and saturation and multiplies the lightness by _lightZoom, with the product
        /// floored at zero; a factor of 0.8 gives 80 percent of the original lightness.
        /// </summary>
        private int  scaleColorLightness(int _color, double _lightZoom)
        {
              double H =0, S=0, L=0 ;
              __Global.ColorToHSL(_color, ref H, ref S, ref L);
              return __Global.GisSafeColor( __Global.HSLToColor(H, S, LorlaRel.RTL.__Global.Max(0d, (_lightZoom * L))) );
        }

        /// <summary>
        /// Shades a color from the smoothed slope between successive heights. prevShadow carries
        /// the previous height and slope from call to call, so calls must follow the sample order.
        /// A no-data height leaves the color unchanged and resets the slope.
        /// </summary>
        private int PPolygonShadow(int _color, double Z)
        {
            double Const = 90, O = 0;
            double z_dew ;
            int tempColor ;
            tempColor = _color;

            if (Z != FNoDataValue) //if no nv value
            {
                // calculation z_dew
                if (prevShadow.value != FNoDataValue)
                {
                    // The slope is smoothed as two thirds of the previous slope plus one third of
                    // the new step. Example: previous slope 3, previous height 100 and new height
                    // 106 give 2 + 2 = 4. After a no-data gap, the first two valid heights both
                    // give slope 0, and smoothing resumes from 0.
                    if (prevShadow.delta != FNoDataValue)
                        z_dew = 2.0 / 3.0 * prevShadow.delta + 1.0 / 3.0 * (Z - prevShadow.value);
                    else
                        z_dew = 0f;
                    prevShadow.delta = z_dew;
                }
                else
                {
                    z_dew = 0.0;
                }

                // The slope becomes an angle in degrees against sizeShadow, and the lightness
                // factor starts from a base of 0.8. Rises add angle/90, and falls subtract 1.5
                // times that. Example: slope 4 with sizeShadow 4 is 45 degrees, giving 1.3 for a
                // rise and 0.8 - 0.75 = 0.05 for the matching fall.
                O = LorlaRel.RTL.__Global.RadToDeg(LorlaRel.RTL.__Global.ArcTan2(z_dew, sizeShadow)) ;

                if (z_dew > 0)   //id altitude rises above the shadow
                {
                    O = O / Const;
                    tempColor = scaleColorLightness(tempColor, 0.8 + O) ;
                }
                else if (z_dew < 0) //if he falls
                {
                    O = O / Const;
                    O = O * 3 / 2;
                    tempColor = scaleColorLightness(tempColor, 0.8 + O) ;
                }
                else //If not falling
                {
                    O = 0;
                    tempColor = scaleColorLightness(tempColor, 0.8 + O) ;
                }
            }
            else
                prevShadow.delta = FNoDataValue ;

            // The height is stored even when it is no-data, so the next call sees the gap.
            prevShadow.value = Z;
            return tempColor;
        }

        /// <summary>
        /// Recomputes FMinZ and FMaxZ from impGrid, skipping cells equal to FNoDataValue. A cell at
        /// or beyond ±3.4e38 is taken as the new no-data value instead and is written to
        /// Params.Pixel.GridNoValue. Every row's length is taken from the first row. With no
        /// counted cells, FMinZ stays 3.4e38 and FMaxZ stays -3.4e38. NaN cells fail every
        /// comparison and are left out.
        /// </summary>
        private void doGridImpDefPolygon()
        {
            float[][] tmpImp   = impGrid ;
            int       xSize , ySize;
            int       i;
            int       j;
            float[]   tmpRow;

            if ( tmpImp != null )
                xSize = tmpImp.Length ;
            else
                xSize = 0 ;

            if ( ( xSize > 0 ) && ( tmpImp[ 0 ] != null ) )
                ySize = tmpImp[ 0 ].Length ;
            else
                ySize = 0;


            // Starts from opposite extremes so the first counted cell sets both bounds.
            FMinZ = 3.4e+38f ;
            FMaxZ = -3.4e+38f ;

            for ( i = 0 ; i <= xSize - 1 ; i++ )
            {
                tmpRow = impGrid[ i ] ;
                for ( j = 0 ; j <= ySize - 1 ; j++ )
                {
                    if ( tmpRow[ j ] != FNoDataValue )
                    {
                        if ( ( tmpRow[ j ] <= -3.4e+38f ) || ( tmpRow[ j ] >= 3.4e+38f ) )
                        {
                            // Once a cell changes FNoDataValue, later cells equal to it are
                            // skipped by the check above.
                            FNoDataValue = tmpRow[ j ] ;
                            Params.Pixel.GridNoValue = FNoDataValue ;
                        }
                        else
                        {
                            if ( tmpRow[ j ] < FMinZ )
                                FMinZ = tmpRow[ j ] ;
                            if ( tmpRow[ j ] > FMaxZ )
                                FMaxZ = tmpRow[ j ] ;
                        }
                    }
                }
            }
        }

        #endregion private operations
    }
}
