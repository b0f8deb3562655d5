/*
 * Reads band-interleaved-by-line raster files described by a sidecar .hdr text file, and presents
 * them either as 24-bit RGB scanlines or, for single-band data, as a numeric grid coloured through
 * a ramp. setUp drives the order: parseHDR, fed one line at a time by getNextWords, fills in the
 * dimensions, sample size, byte order, skip offset and band stride. setUp then opens the data
 * stream, builds the bitmap header and palette, and looks for a world file; for one-band files it
 * also scans rows for the Z range before the base setup runs. Lines are then routed by
 * setLineFuncAddr to getLine for band images or to getGridLine for native grids. getGridLine and
 * getNativeLine share a one-row float cache keyed by dataWidth, and failures in setUp and in the
 * readers are rethrown as a file-read EGIS_Exception naming Path.
 */
namespace LorlaRel.NDK
{
    using System.IO;
    using System;

    using LorlaRel.RTL;

    using System.Runtime.InteropServices;

    /// <summary>
    ///	Class for BIL raster layer.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_LayerBIL
         : DRAROVEL_LayerPixel
    {
        #region Nested classes

        #region /* NO DOC */
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        #endregion /* NO DOC */
        public class MetaClass : DRAROVEL_LayerPixel.MetaClass
        {
            public MetaClass() : base() {
        }
        /// <summary>
        /// Single shared metaclass instance; it is returned by both Instance and GetMetaClass.
        /// </summary>
        new internal static readonly MetaClass fInstance = new MetaClass();

        /// <summary>
        /// Instance of the class.
        /// </summary>
        new static public MetaClass Instance => fInstance;

        /// <inheritdoc/>
        public override Type ActualType => typeof( DRAROVEL_LayerBIL );

            #region ------ .NET ------
            #region --> internal
            /// <inheritdoc/>
            public override object @new(
            ) {
                // Creates a layer through the parameterless constructor, so the Storage subtype
                // and the -9999 NoData default are already set on the result.
                return new DRAROVEL_LayerBIL() ;
            }

            #endregion --- .NET ------
            #endregion --> internal
        }

        #endregion /* Nested classes */


        /// <summary>
        /// Holds the BANDROWBYTES header value.
        /// </summary>
        private int bilRowitems;
        /// <summary>
        /// Sample width on disk used by the grid readers: 8 and 16 select one or two bytes per
        /// sample, and any other value is read as a four-byte float.
        /// </summary>
        private int bilNbits;
        private int bilHeight;
        private int bilWidth;
        /// <summary>
        /// True when the header gives NBITS 16; getLine then reads two file bytes for each output
        /// byte and scales them down.
        /// </summary>
        private bool fswap;
        /// <summary>
        /// Byte-swap flag checked by the readers before they use 16-bit and float samples.
        /// </summary>
        private bool bHDR_LSBFIRST;
        /// <summary>
        /// SKIPBYTES from the header; every seek in the readers adds it to the computed file
        /// position.
        /// </summary>
        private int bilStartLineByteOffset;
        /// <summary>
        /// Bytes in one line of one band (BANDTOTALROWBYTES, or computed in parseHDR when the
        /// header omits it).
        /// </summary>
        private int bilBandWidthByteNo;
        /// <summary>
        /// Line stride used by getLine: the distance in bytes between the starts of consecutive
        /// image lines.
        /// </summary>
        private int bilLineWidthByteNo;
#pragma warning disable 169
        private int bilFileSimLE;
        /// <summary>
        /// Scratch buffers for raw 8-bit and 16-bit rows; prepareMinMaxZ sizes them to one row, and
        /// the grid readers depend on that.
        /// </summary>
        private byte[] data08bit;
        private Int16[] data16bit;
        /// <summary>
        /// Current decoded row as floats, FBitWidth entries long; dataWidth holds the line number
        /// it contains, with -1 meaning no row is cached.
        /// </summary>
        private float[] dataLine;
        private int dataWidth;
        /// <summary>
        /// Per-band lookup tables that bilLineToBmp8 applies to each byte; they are identity tables
        /// unless prepareCBTables replaces them.
        /// </summary>
        private byte[] Red;
        private byte[] Green;
        private byte[] Blue;
#pragma warning restore 169

        private bool parseHDR(
              )
        {
            DRAROVEL_Extent ext = new DRAROVEL_Extent() ;


            // Receives the upper-cased keyword and value of each header line from getNextWords.
            string[] words = new string[2] ;

            DRAROVEL_BufferedFileStream f;
            string temp = null;

            bool result = false;

            // Reset here so that a header without XDIM or YDIM leaves both scales at zero.
            scaleX = 0;
            scaleY = 0;
            double xLlCorner = 0;
            double yLlCorner = 0;

            // The header must sit beside the data file with the same base name and a .hdr
            // extension; without it the method returns false and setUp skips all header-driven
            // setup.
            if ( !__Global.SafeFileExists( __Global.GetPathNoExt( Path ) + ".hdr" ) ) {
                return result;
            }

            f = new DRAROVEL_BufferedFileStream( __Global.GetPathNoExt( Path ) + ".hdr", DRAROVEL_StreamMode.gisStreamRead ) ;
            try {
                while ( true ) {
                    getNextWords( words, f, ref temp );
                    // An empty keyword comes from end of file or from a blank line, so any keys
                    // after a blank line are never read.
                    if( __Global.IsStringEmpty( words[0] ) ){
                        break;
                    }
                    if( words[0] == "BYTEORDER" ) {
                        if( words[1] == "LSBFIRST" ) {
                            // The swap flag becomes true only when the header says LSBFIRST and
                            // the host is big-endian; any other BYTEORDER value leaves it false.
                            bHDR_LSBFIRST = !BitConverter.IsLittleEndian ;
                        } else {
                            bHDR_LSBFIRST = false ;
                        }
                    } else if( words[0] == "LAYOUT" ) {
                        // Any layout other than BIL aborts with false; the finally block still
                        // releases the stream.
                        if ( words[1] != "BIL" ) {
                            return result;
                        }
                    } else if( words[0] == "NROWS" ) {
                        bilHeight = LorlaRel.RTL.__Global.StrToInt( words[1] ) ;
                    } else if( words[0] == "NCOLS" ) {
                        bilWidth = LorlaRel.RTL.__Global.StrToInt( words[1] ) ;
                    } else if( words[0] == "ULXMAP" ) { 
                        xLlCorner = __Global.DotStrToFloat(words[1]);
                    } else if( words[0] == "ULYMAP" ) {
                        yLlCorner = __Global.DotStrToFloat(words[1]);
                    } else if( words[0] == "XDIM" ) {
                        scaleX = __Global.DotStrToFloat( words[1] ) ;
                    } else if( words[0] == "YDIM" ) {
                        // Stored negated, so for example YDIM 0.5 gives scaleY -0.5.
                        scaleY = -__Global.DotStrToFloat( words[1] ) ;
                    } else if( words[0] == "NODATA" ) {
                        // The NODATA value replaces the -9999 constructor default and is also
                        // copied into the pixel parameters.
                        FNoDataValue = (float)__Global.DotStrToFloat( words[1] ) ;
                        Params.Pixel.GridNoValue = FNoDataValue;
                    } else if( words[0] == "NBANDS" ) {
                        FBandsCount = LorlaRel.RTL.__Global.StrToInt( words[1] ) ;
                    } else if( words[0] == "NBITS" ) {
                        realBitCount = LorlaRel.RTL.__Global.StrToInt( words[1] ) ;
                    } else if( words[0] == "BANDROWBYTES" ) {
                        bilRowitems = LorlaRel.RTL.__Global.StrToInt( words[1] );
                    } else if( words[0] == "SKIPBYTES" ) {
                        bilStartLineByteOffset = LorlaRel.RTL.__Global.StrToInt( words[1] );
                    } else if( words[0] == "BANDTOTALROWBYTES" ) {
                        bilBandWidthByteNo = LorlaRel.RTL.__Global.StrToInt( words[1] );
                    }
                }
            }
            finally {
                // Runs on every exit, including the early non-BIL return and any parse exception,
                // so the header stream is always released.
                object tf = f; __Global.FreeObject( ref tf ); f = (DRAROVEL_BufferedFileStream)tf;
            }

            // 16-bit samples are recorded as 8-bit with fswap set; setUp later restores bilNbits
            // to 16 for the grid readers.
            if ( realBitCount == 16 ) {
                realBitCount = 8;
                fswap = true;
            }

            // The extent is a single point at the header's upper-left corner; this method does not
            // derive any width or height from NCOLS, NROWS or the pixel sizes.
            ext.XMin = xLlCorner;
            ext.XMax = xLlCorner;
            ext.YMin = yLlCorner;
            ext.YMax = yLlCorner;
            
            if ( bilBandWidthByteNo == 0 ) {
                // Default band-row size, rounded up to whole bytes, e.g. width 100, 8 bits, 3
                // bands gives ((800+7)/8)*3 = 300; a 16-bit file has already been counted as 8
                // bits here.
                bilBandWidthByteNo = ( ( bilWidth * realBitCount + 7 ) / 8 ) * FBandsCount;
            }

            FExtent = ext;

            result = true;

            return result;
        }

        /// <summary>
        /// Turns one planar three-band row into interleaved byte triplets through the Red, Green
        /// and Blue tables; band 0 sits at buffer[0..width-1], band 1 at buffer[width..], band 2 at
        /// buffer[2*width..]. With width 4, pixel 1 takes buffer[1], buffer[5] and buffer[9] into
        /// data[start+3..start+5], so data needs room for start+3*width bytes.
        /// </summary>
        private void bilLineToBmp8(
             byte[] data,
             int start,
             byte[] buffer,
             int width
        )
        {
            int i,j;
            int np2 = 2 * width;
            for ( i = 0; i <= width-1; ++i ) {
                j = buffer[i];
                data[start+3*i  ] = Red[j]; 

                j = buffer[i+width];
                data[start+3*i+1] = Green[j];

                j = buffer[i+np2];
                data[start+3*i+2] = Blue[j];
            }
        }

        /// <summary>
        /// Copies reference and common part of the parameters to 
        /// function which returns reference to actual line filling
        /// function.
        /// </summary>
        /// <param name="_func">
        /// Reference to the function to be set
        /// </param>
        protected internal override void setLineFuncAddr(
             ref T_GetLineFunc _func
        )
        {
            // Native grids decode numeric samples and colour them by ramp; everything else is read
            // as raw bytes.
            if ( IsNativeGridImage ) {
                _func = getGridLine ;
            } else {
                _func = getLine ;
            }
        }
        /// <summary>
        /// Sets internal variables of the layer.
        /// </summary>
        protected internal override unsafe void setUp(
        )
        {
            // Any exception below, from the header, the stream or the base setup, is turned into
            // the file-read EGIS_Exception at the end.
            try {
                int i;
                string ext;
                int hdrBitCount = 0;

                // When the header is missing or not BIL, the stream is not opened here and the
                // dimension and bit-count fields keep their earlier values for the rest of setUp.
                if ( parseHDR() ) {

                    // Opens the data file itself; every reader seeks in this stream.
                    fileStream = new DRAROVEL_FileStream( Path, 0 ) ;
                    bitsOffset = 0;

                    FBitWidth = bilWidth;
                    bilFileSimLE = bilBandWidthByteNo;
                    FBitHeight = bilHeight;

                    // Bytes in one band line, e.g. 100 pixels at 8 bits gives 100; getLine
                    // multiplies it by the band index to find a band inside a line.
                    realLineWidth = ( FBitWidth * realBitCount + 7 ) / 8;
                    // The band stride rescaled by the bit count; at 8 bits it is unchanged, e.g.
                    // (300*8+7)/8 = 300.
                    bilLineWidthByteNo = ( bilFileSimLE * realBitCount + 7 ) / 8;

                    // With fewer than three bands the header bit count is saved for bilNbits and
                    // the bitmap is declared as 8-bit with 255 colours; with three or more it
                    // becomes 24-bit.
                    if ( FBandsCount < 3 ) {
                        hdrBitCount = realBitCount;
                        realBitCount = 8;
                        colorsNo = 255;
                    }
                    else {
                        realBitCount = 24;
                    }

                    // sizeof on the header struct is why this method is marked unsafe.
                    bitmapInfo.bmiHeader.biSize = (UInt32)sizeof( LorlaRel.RTL.TBitmapInfoHeader );
                     bitmapInfo.bmiHeader.biWidth          = bilWidth;
                    bitmapInfo.bmiHeader.biHeight         = bilHeight;
                    bitmapInfo.bmiHeader.biPlanes         = 1;
                    bitmapInfo.bmiHeader.biBitCount       = (ushort)realBitCount;
                    bitmapInfo.bmiHeader.biCompression    = 0;
                    bitmapInfo.bmiHeader.biSizeImage      = 0;
                    bitmapInfo.bmiHeader.biXPelsPerMeter  = 0;
                    bitmapInfo.bmiHeader.biYPelsPerMeter  = 0;
                    bitmapInfo.bmiHeader.biClrUsed        = 0;
                    bitmapInfo.bmiHeader.biClrImportant   = 0;

                    // correct palette
                    for ( i = 0; i <= 255; ++i ) {
                        // Grey palette: entry i gets RGB(i,i,i).
                        bitmapInfo.bmiColors[i] =
                        LorlaRel.RTL.__Global.RGB(
                           (byte)i, (byte)i, (byte)i
                        );
                    }
                }

                // 1-, 4- and 8-bit formats are expanded to 24 bits internally, three bytes per
                // pixel, which is why the line readers count in units of three bytes; colorsNo is
                // then cleared.
                if ( ( realBitCount == 1 ) || ( realBitCount == 4 ) || ( realBitCount == 8 ) ) {
                    intBitCount = 24;
                    intLineWidth = FBitWidth * 3;
                    bitmapInfo.bmiHeader.biBitCount = (ushort)intBitCount;
                    colorsNo = 0;
                } else {
                    intBitCount = realBitCount;
                    intLineWidth = realLineWidth;
                }

                // check if world file exists
                ext = LorlaRel.RTL.__Global.UpperCase( __Global.GetFileExt(Path) );

                // The extension is compared in upper case: .BIL looks for .gpw before .bpw, .BIP
                // for .gpwx before .bpwx, and any other extension gets no world file.
                if ( ext == ".BIL" ) {
                    if ( __Global.SafeFileExists( __Global.GetPathNoExt( Path ) + ".gpw" ) ) {
                        setWorldFile( ".GPW" ) ;
                    } else {
                        if ( __Global.SafeFileExists( __Global.GetPathNoExt( Path ) + ".bpw" ) ) {
                            setWorldFile( ".BPW" ) ;
                        }
                    }
                } else {
                    if ( ext == ".BIP" ) {
                        if ( __Global.SafeFileExists( __Global.GetPathNoExt( Path ) + ".gpwx" ) ) {
                            setWorldFile( ".GPWX" ) ;
                        } else {
                            if ( __Global.SafeFileExists( __Global.GetPathNoExt( Path ) + ".bpwx" ) ) {
                                setWorldFile( ".BPWX" ) ;
                            }
                        }
                    }
                }

                if( fswap ) {
                    // Restores the on-disk width that parseHDR hid as 8; otherwise the header
                    // NBITS is used for one- or two-band files and realBitCount (24) for three or
                    // more bands.
                    bilNbits = 16;
                } else {
                    bilNbits = hdrBitCount > 0 ? hdrBitCount : realBitCount;
                }
     
                // One band makes a native grid. dataWidth -1 forces the first read to decode, and
                // FMaxZ and FMinZ start at opposite extremes so the first sample replaces both.
                // prepareMinMaxZ also allocates the scratch row buffers, so it must run before
                // getGridLine or getNativeLine.
                if ( FBandsCount == 1 )    {
                    FIsGridImage = true;
                    FIsNativeGridImage = true;
                    LorlaRel.RTL.__Global.SetLength<float>( ref dataLine, FBitWidth );
                    dataWidth = -1;
                    FMaxZ = -3.4e+38f ;
                    FMinZ = 3.4e+38f ;
                    redTransp[0]   = 1;
                    greenTransp[0] = 1;
                    blueTransp[0]  = 1;
                    prepareMinMaxZ(-1);
                }

                // Called after the grid flags and the Z range have been set.
                base.setUp();

                // Three or more bands get identity tables, so bilLineToBmp8 copies bytes
                // unchanged; with more than three bands and no grid mode, prepareCBTables replaces
                // them.
                if ( FBandsCount >= 3 ) {
                    LorlaRel.RTL.__Global.SetLength<byte>( ref Red, 256 );
                    LorlaRel.RTL.__Global.SetLength<byte>( ref Green, 256 );
                    LorlaRel.RTL.__Global.SetLength<byte>( ref Blue, 256 );
                    for ( i = 0; i <= 255; ++i ) {
                      Red[i]   = (byte)i;
                      Green[i] = (byte)i;
                      Blue[i]  = (byte)i;
                    }
                    if ( FBandsCount > 3 ) {
                        if ( !IsGridImage ) {
                           prepareCBTables() ;
                        }
                    }
                }

                if ( __Global.SafeFileExists( Path ) ) {
                    FAge = __Global.GisFileAge( Path );
                }

                // Summary in the form width x height x bits x bands, e.g. "640x480x8x1".
                FFileInfo =
                    RTL.__Global.Format(
                     "%dx%dx%dx%d",
                     new Object[] { FBitWidth, FBitHeight, bilNbits, FBandsCount }
                    );
            } catch ( Exception ) {
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), Path, 0 );
            }
        }

        /// <summary>
        /// Read a line of the image.
        /// </summary>
        /// <param name="_buffer">
        /// return buffer
        /// </param>
        /// <param name="_offset">
        /// offset in _buffer
        /// </param>
        /// <param name="_linenr">
        /// line number
        /// </param>
        /// <param name="_start">
        /// starting from
        /// </param>
        /// <param name="_bytes">
        /// size in bytes
        /// </param>
        /// <returns>
        /// number of bytes read
        /// </returns>
        protected internal override int getLine(
               ref byte[] _buffer,
               int _offset,
               int _linenr,
               int _start,
               int _bytes
        )
        {
            int  newPos, i, j;
            ushort val;
            byte[] data = null ;

            int result;

            try {
                if ( FBandsCount >= 3 ) {
                    LorlaRel.RTL.__Global.SetLength<byte>( ref data, _bytes );
                    newPos =
                        realLineWidth * bandsMap[0] +
                        bilStartLineByteOffset +
                        _linenr * bilLineWidthByteNo +
                        _start/3
                    ;

                    j = _bytes / 3 ;
                    fileStream.Seek( newPos, SeekOrigin.Begin );
                    // The three bands land in consecutive thirds of data, and result adds up the
                    // bytes read from all three.
                    result = fileStream.Read( data, j );
                    newPos =
                        realLineWidth * bandsMap[1] +
                        bilStartLineByteOffset +
                        _linenr * bilLineWidthByteNo +
                        _start/3
                    ;
                    fileStream.Seek( newPos, SeekOrigin.Begin );
                    result +=
                        fileStream.Read( data, j, j )
                    ;

                    newPos =
                        realLineWidth * bandsMap[2] +
                        bilStartLineByteOffset +
                        _linenr * bilLineWidthByteNo +
                        _start/3
                    ;
                    fileStream.Seek( newPos, SeekOrigin.Begin );
                    result +=
                        fileStream.Read( data, 2*j, j )
                    ;

                    // Interleaves the three planes into _buffer starting at _offset.
                    bilLineToBmp8( _buffer, _offset, data, j );

                    LorlaRel.RTL.__Global.SetLength<byte>( ref data, 0 );
                    return result ;
                }
                else {
                    if ( !fswap ) {
                        // Direct copy from skip + line*bilLineWidthByteNo + _start, one file byte
                        // per buffer byte.
                        newPos =
                            _linenr * bilLineWidthByteNo +
                            _start + bilStartLineByteOffset
                        ;

                        fileStream.Seek( newPos, SeekOrigin.Begin );

                        result = fileStream.Read( _buffer, _offset, _bytes ) ;
                        return result ;
                    } else {
                        // For 16-bit data twice as many bytes are read from twice the start
                        // offset, and the result is halved to count output bytes.
                        LorlaRel.RTL.__Global.SetLength<byte>( ref data, 2*_bytes );
                        newPos =
                            _linenr * bilLineWidthByteNo +
                            2*_start + bilStartLineByteOffset
                        ;

                        fileStream.Seek( newPos, SeekOrigin.Begin );

                        result = fileStream.Read( data, 2*_bytes )/2 ;

                        for ( i = 0; i <= _bytes-1; ++i ) {
                            // Each word is byte-swapped and mapped to one byte as (2*val -
                            // 0x7FD8)/256 + 0x80, and the cast keeps the low 8 bits; e.g. val
                            // 16492 gives (32984-32728)/256 + 128 = 129.
                            val = __Global.SwapWord( data, 2*i ) ;
                            j = 2 * val - 0x7FD8 ;
                            j = j / 256 + 0x80 ;
                            val = (ushort)j ;
                            _buffer[_offset+i] = (byte)val ;
                        }

                        LorlaRel.RTL.__Global.SetLength<byte>( ref data, 0 );
                        return result ;
                    }
                }
            } catch ( Exception ) {
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), Path, 0 );
            }
        }


        /// <summary>
        /// Read a line from a layer marked as 
        /// DRAROVEL_Layer.IsNativeGridImage.
        /// </summary>
        /// <param name="_buffer">
        /// return buffer
        /// </param>
        /// <param name="_offset">
        /// offset in _buffer
        /// </param>
        /// <param name="_linenr">
        /// line number
        /// </param>
        /// <param name="_start">
        /// starting from
        /// </param>
        /// <param name="_bytes">
        /// size in bytes
        /// </param>
        /// <returns>
        /// number of bytes read
        /// </returns>
        protected internal override int getGridLine(
               ref byte[] _buffer,
               int _offset,
               int _linenr,
               int _start,
               int _bytes
        )
        {
            int j,m,tmp,dummy,l,k;

            try {
                // l is the pixel count (three output bytes per pixel); k keeps _bytes, which is
                // returned whatever was actually read.
                l = _bytes/3;
                tmp    = _linenr;
                k      = _bytes;

                // A row is decoded only when it differs from the cached one; getNativeLine uses
                // the same cache, so repeated or alternating requests for one row read the file
                // once.
                if ( dataWidth != tmp ) {
                    /* current line has not been decoded yet */
                    if ( bilNbits == 8 ) {
                        // Row size on disk depends on the sample width: 1, 2 or 4 bytes per pixel,
                        // with any width other than 8 or 16 taken as four-byte floats.
                        dummy       = FBitWidth * 1;
                    } else {
                        if ( bilNbits == 16 ) {
                            dummy   = FBitWidth * 2;
                        } else {
                            dummy   = FBitWidth * 4;
                        }
                    }

                    /* seek requested line */
                    m = tmp * dummy + bilStartLineByteOffset;

                    fileStream.Seek( m, SeekOrigin.Begin ); 


                    if ( bilNbits == 8 ) {
                        // data08bit must already have been sized by prepareMinMaxZ.
                        fileStream.Read( data08bit, 0, dummy ) ;
                        for ( j = 0; j <= FBitWidth-1; ++j ) {
                            dataLine[j] = (UInt32)data08bit[j] ;
                        }
                    } else {
                        if ( bilNbits == 16 ) {
                            for ( m = 0; m <= FBitWidth-1; ++m ) {
                                // 16-bit samples are read one at a time, swapped when the flag is
                                // set, and stored as signed values.
                                fileStream.Read(ref data16bit[m], 2);
                            }
                            if ( bHDR_LSBFIRST ) {
                                for ( j = 0; j <= FBitWidth-1; ++j ) {
                                    dataLine[j] = __Global.SwapSmallint(data16bit[j]);
                                }
                            } else {
                                for ( j = 0; j <= FBitWidth-1; ++j ) {
                                    dataLine[j] = data16bit[j];
                                }
                            }
                        } else { //4
                            for ( j = 0; j <= FBitWidth-1; ++j ) {
                                // Floats are read straight into the cache row and swapped as a
                                // whole row when the flag is set.
                                fileStream.Read(ref dataLine[j], 4);
                            }
                            if ( bHDR_LSBFIRST ) {
                                convertLineToLE();
                            }
                        }
                    }

                    // The cache index is recorded only after the whole row has been decoded.
                    dataWidth = tmp;
                } /* if need to get data  */

                // j is the first pixel and l becomes the exclusive end; the loop stops before the
                // last pixel, which is written separately, e.g. _start 30 and _bytes 12 give j=10,
                // l=14, loop 10..12, last 13.
                j   = _start/3;

                dummy=0;
                l = l + j;

                for ( m = j; m <= l-2; ++m ) {
                   // NoData pixels take colorNoData and set makeTransparent; all others are
                   // coloured through GetColorRamp.
                   if ( dataLine[m] == FNoDataValue ) {
                       tmp = colorNoData;
                       _buffer[_offset+dummy  ] = (byte)( tmp & 255 );
                       _buffer[_offset+dummy+1] = (byte)( ( tmp >> 8 ) & 255 );
                       _buffer[_offset+dummy+2] = (byte)( tmp >> 16 );

                       makeTransparent = true;
                   } else {
                        tmp = (int)GetColorRamp(dataLine[m]);
                    }

                    // The colour is written low byte first: bits 0-7, then 8-15, then 16-23.
                    _buffer[_offset+dummy  ] = (byte)( tmp & 255 );
                    _buffer[_offset+dummy+1] = (byte)( ( tmp >> 8 ) & 255 );
                    _buffer[_offset+dummy+2] = (byte)( tmp >> 16 );

                    dummy = dummy + 3;
                }
             
                // This expects _bytes of at least 3; with fewer, l-1 falls before the requested
                // pixel, and at _start 0 it is -1, which throws and surfaces as the read error.
                if ( dataLine[l-1] == FNoDataValue ) {
                    tmp = colorNoData;
                    makeTransparent = true;
                } else {
                    tmp = (int)GetColorRamp(dataLine[l-1]);
                }

                _buffer[_offset+dummy] = (byte)( tmp & 255 ); tmp = tmp >> 8;
                _buffer[_offset+dummy+1] = (byte)( tmp & 255 ); tmp = tmp >> 8;
                _buffer[_offset+dummy+2] = (byte)tmp;

                return k;
            } catch ( Exception ) {
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), Path, 0 );
            }
        }

        /// <summary>
        /// Get native value at desired point.
        /// </summary>
        /// <param name="_pt">
        /// point
        /// </param>
        /// <param name="_ar">
        /// array of native values; size = 1 for Grid or DEM image
        ///               size = number of bands otherwise
        /// </param> 
        /// <returns>
        /// False if there is a NoData.
        /// </returns>
        protected internal override bool getNativeValue(
               System.Drawing.Point _pt,
               double[] _ar
        )
        {
            int  j;
            ushort pixel;

            float    val = 0;
            byte     vb  = 0 ;
            Int16    vs  = 0 ;

            bool _result;

            try {
                // Bytes per sample, following the same rule as the grid readers.
                switch ( bilNbits ) {
                    case 8: {
                        pixel   = 1 ;
                        break ;
                    }
                    case 16: {
                        pixel   = 2 ;
                        break ;
                    }
                    default: {
                        pixel   = 4 ;
                        break ;
                    }
                }
                _result = true ;

                // Position of the sample in a single-band layout, e.g. Y=2, X=5, width 100, 16-bit
                // gives 2*100*2 + 5*2 = 410 plus the skip; only _ar[0] is filled.
                j = _pt.Y*FBitWidth*pixel + _pt.X*pixel + bilStartLineByteOffset;
                fileStream.Seek( j, SeekOrigin.Begin );

                switch ( bilNbits ) {
                    case 8: {
                        fileStream.Read( ref vb, 1 )      ;
                        break ;
                    }
                    case 16: {
                        fileStream.Read( ref vs, 2 )      ;
                        break ;
                    }
                    default: {
                        fileStream.Read( ref val, 4 )      ;
                        break ;
                    }
                }

                // Swapping applies only to the 16-bit and float cases; a single byte is the same
                // either way.
                if ( bHDR_LSBFIRST ) {
                    switch ( bilNbits ) {
                        case 8: {
                            _ar[0] = (double)(UInt32)vb ;
                            break ;
                        }
                        case 16: {
                            _ar[0] = __Global.SwapSmallint( vs ) ;
                            break;
                        }
                        default: {
                            _ar[0] = __Global.SwapSingle( val ) ;
                            break;
                        }
                    }
                }
                else {
                    switch ( bilNbits ) {
                        case 8: {
                            _ar[0] = (double)(UInt32)vb  ;
                            break;
                        }
                        case 16: {
                            _ar[0] = (double)vs ;
                            break;
                        }
                        default: {
                            _ar[0] = (double)val ;
                            break;
                        }
                    }
                }

                // On NoData the method returns false, but _ar[0] still holds the raw value.
                if ( _ar[0] == FNoDataValue ) {
                    _result = false;
                }
                return _result ;
            } catch ( Exception ) {
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), Path, 0 );
            }
        }

        /// <summary>
        /// Get native values at desired line.
        /// </summary>
        /// <param name="_buffer">
        /// return buffer
        /// </param>
        /// <param name="_linenr">
        /// line number
        /// </param>
        /// <param name="_startIdx">
        /// pixel index to start from
        /// </param>
        /// <param name="_count">
        /// number of pixels to retrieve.
        /// </param>
        /// <returns>
        /// number of elements in _buffer read
        /// </returns>
        protected internal override int getNativeLine(
               ref float[] _buffer,
               int _linenr,
               int _startIdx,
               int _count
        )
        {
            int count ;

            // Images that are not native grids use the base implementation.
            if ( !IsNativeGridImage ) {
                count = base.getNativeLine(
                           ref _buffer,
                           _linenr,
                           _startIdx,
                           _count
                        ) ;
                return count ;
            }

            count = 0;


            int  j,m,k, entries;
            int  tmp, dummy;

            try {
                tmp    = _linenr;

                // Same decode and the same one-row cache as getGridLine.
                if ( dataWidth != tmp ) {
                    /* current line has not been decoded yet */
                    switch ( bilNbits ) {
                        case 8: {
                            k = FBitWidth * 1;
                            break;
                        }
                        case 16: {
                            k = FBitWidth * 2;
                            break;
                        }
                        default: {
                            k = FBitWidth * 4;
                            break;
                        }
                    }

                    /* seek requested line */
                    dummy = tmp * k + bilStartLineByteOffset;

                    fileStream.Seek( dummy, SeekOrigin.Begin ); 


                    switch ( bilNbits ) {
                        case 8: {
                            fileStream.Read( data08bit, 0, k ) ;
                            for ( j = 0; j <= FBitWidth-1; ++j ) {
                                dataLine[j] = (UInt32)data08bit[j] ;
                            }
                            break ;
                        }
                        case 16: {
                            for ( m = 0; m <= FBitWidth-1; ++m ) {
                                fileStream.Read(ref data16bit[m], 2);
                            }
                            if ( bHDR_LSBFIRST ) {
                                for ( j = 0; j <= FBitWidth-1; ++j ) {
                                    dataLine[j] = __Global.SwapSmallint(data16bit[j]);
                                }
                            } else {
                                for ( j = 0; j <= FBitWidth-1; ++j ) {
                                    dataLine[j] = data16bit[j];
                                }
                            }
                            break ;
                        }
                        default: { //4
                            for ( m = 0; m <= FBitWidth-1; ++m ) {
                                fileStream.Read(ref dataLine[m], 4);
                            }
                            if ( bHDR_LSBFIRST ) {
                                convertLineToLE();
                            }

                            break ;
                        }
                    }

                    dataWidth = tmp;
                } 

                j = 0;
                entries = _count-1;
                // Copies _count samples starting at _startIdx; _startIdx+_count must not exceed
                // FBitWidth and _buffer must hold _count entries, otherwise the exception surfaces
                // as the read error.
                for ( m = j; m <= entries; ++m ) {
                    _buffer[m] = dataLine[m + _startIdx] ;
                }
                // A zero or negative _count reads nothing and returns 0.
                if ( _count > 0 ) {
                    count = _count;
                }
            } catch ( Exception ) {
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), Path, 0 );
            }

            return count;
        }


        /// <summary>
        /// Byte-swaps every float in dataLine in place; it swaps every time it runs, so callers
        /// invoke it only when bHDR_LSBFIRST is set.
        /// </summary>
        protected internal void convertLineToLE(
        )
        {
            int j = 0;
            int entries = FBitWidth-1 ;
            for ( j = j; j <= entries; ++j ) {
                dataLine[j] = __Global.SwapSingle( dataLine[j] );
            }
        }

        protected internal void prepareMinMaxZ(
             double _zoom = -1
        )
        {
            int i, j;
            double zoom;
            int dummy=0;
            double step, k ;

            Alive();

            // Sizes the scratch buffer for the sample width; float rows are read straight into
            // dataLine and need no buffer.
            switch ( bilNbits ) {
                case 8 : {
                    dummy = FBitWidth * 1;
                    LorlaRel.RTL.__Global.SetLength<byte>( ref data08bit, FBitWidth );
                    break ;
                }
                case 16 : {
                    dummy = FBitWidth * 2;
                    LorlaRel.RTL.__Global.SetLength<short>( ref data16bit, FBitWidth );
                    break ;
                }
                default: {
                    dummy = FBitWidth * 4;
                    break ;
                }
            }

            // The number of rows to sample is round(height*_zoom) for a zoom in (0,1], at least 1;
            // otherwise it is the height capped at 900.
            if ( ( _zoom > 0 ) && ( _zoom <= 1 ) ) {
                zoom   = LorlaRel.RTL.__Global.Round(FBitHeight*_zoom );
                if ( zoom == 0 ) {
                    zoom = 1 ;
                }
            } else {
                if ( FBitHeight < 900 )
                    zoom = FBitHeight ;
                else
                    zoom = 900 ;
            }

            // Rows are picked with an accumulator: height 1800 and 900 samples give step 0.5 and k
            // starting at 0.25, so every second row (1, 3, 5, ...) is read; a height under 900
            // gives step 1 and reads every row.
            step = zoom/FBitHeight;
            k    = step/2;

            for ( i = 0; i <= FBitHeight-1; ++i ) {
                k = k + step;
                if ( k >= 1 ) {
                    k = k - 1;

                    /* seek requested line */
                    fileStream.Seek(
                        dummy*i + bilStartLineByteOffset,
                        SeekOrigin.Begin
                    )      ;

                    switch ( bilNbits ) {
                        case 8 : {
                            fileStream.Read( data08bit, 0, dummy )      ;
                            for ( j = 0; j <= FBitWidth-1; ++j ) {
                                dataLine[j] = (UInt32)data08bit[j] ;
                            }
                            break ;
                        }
                        case 16 : {
                            for ( j = 0; j <= FBitWidth-1; ++j ) {
                                fileStream.Read(ref data16bit[j], 2);
                            }
                            if ( bHDR_LSBFIRST ) {
                                for ( j = 0; j <= FBitWidth-1; ++j ) {
                                    dataLine[j] = __Global.SwapSmallint(data16bit[j]);
                                }
                            } else {
                                for ( j = 0; j <= FBitWidth-1; ++j ) {
                                    dataLine[j] = data16bit[j];
                                }
                            }
                            break ;
                        }
                        default: { //4
                            for ( j = 0; j <= FBitWidth-1; ++j ) {
                                fileStream.Read(ref dataLine[j], 4);
                            }
                            if ( bHDR_LSBFIRST ) {
                                convertLineToLE();
                            }
                            break ;
                        }
                    }

                    // NoData samples are skipped; FMinZ and FMaxZ only ever widen, so they must be
                    // reset before a call, as setUp does.
                    for ( j = 0; j <= FBitWidth-1; ++j ) {
                        if ( dataLine[j] != FNoDataValue ) {
                            if ( dataLine[j] < FMinZ ) {
                                FMinZ = dataLine[j] ;
                            }
                            if ( dataLine[j] > FMaxZ ) {
                                FMaxZ = dataLine[j] ;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the band tables with clamped linear curves, e.g. Red at i=48 gives 5280/21 = 251,
        /// while i=49 gives 256 and is clamped to 255.
        /// </summary>
        protected internal void prepareCBTables(
        )
        {
            int i, k;

            for ( i = 0; i <= 255; ++i ) {
                k = i * 110 / 21;
                if ( k < 255 ) {
                    Red[i] = (byte)k ;
                } else {
                    Red[i] = 255;
                }
                k = i * 110 / 18;
                if ( k < 255 ) {
                    Green[i] = (byte)k ;
                } else {
                  Green[i] = 255;
                }
                k = i * 110 / 46;
                if ( k < 255 ) {
                    Blue[i] = (byte)k ;
                } else {
                    Blue[i] = 255;
                }
            }
        }

        /// <summary>
        /// Prepare renderer object from the Params object.
        /// </summary>
        protected internal override void setupParams(
              )
        {
            // A positive GridBand turns the layer into a grid even when it has several bands.
            if ( !IsGridImage ) {
                if ( Params.Pixel.GridBand > 0 ) {
                    FIsGridImage = true;
                }
            }
            if ( !IsGridImage ) {
                // Defaults that are left unset map red to band 3, green to band 2 and blue to band
                // 1.
                if ( Params.Pixel.RedBand == 0 ){
                    Params.Pixel.RedBand = 3;
                }
                if ( Params.Pixel.GreenBand == 0 ) {
                    Params.Pixel.GreenBand = 2;
                }
                if ( Params.Pixel.BlueBand == 0 ) {
                    Params.Pixel.BlueBand = 1;
                }
            }

            base.setupParams();

            if ( IsGridImage ) {
                // GridBand counts from one and bandsMap from zero; all three channels read the
                // same band.
                bandsMap[0] = GridBand - 1;
                // remap grid to all three bands
                bandsMap[1] = bandsMap[0];
                bandsMap[2] = bandsMap[0];
            }

            // The band index remap is reset to identity after the base setup.
            bandsIdxReMapArray[0] = 0;
            bandsIdxReMapArray[1] = 1;
            bandsIdxReMapArray[2] = 2;
           }
        /// <summary>
        ///   Create an instance.
        /// </summary>
        public DRAROVEL_LayerBIL(
              ) : base()
        {
             // Adds Storage to the inherited subtype set.
             FSubType = __Global.ConvertSubTypeSet(__Global.ConvertSubTypeSet(FSubType) + new Set<DRAROVEL_LayerSubType>(DRAROVEL_LayerSubType.Storage)) ;
             // The default NoData value stays in place unless the header supplies NODATA.
             FNoDataValue = -9999 ;
        }

        /// <inheritdoc/>
        public override bool PreRecognize(
               String  _path,
           ref String  _newPath
          )
        {
        // Recognition also requires a .hdr file beside the data file, whatever the base check
        // returned.
        bool result = base.PreRecognize( _path, ref _newPath ) ;
            if( !__Global.SafeFileExists( __Global.GetPathNoExt(_path) + ".hdr" ) ){
                result = false;
            }
            return result;
        }

        /// <inheritdoc/>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass(
              ) {
            // Returns the shared static metaclass rather than a new one.
            return DRAROVEL_LayerBIL.MetaClass.fInstance ;
        }

    #region private
        /// <summary>
        /// Splits the next stream line into at most two upper-cased words, e.g. "nrows 480" gives
        /// NROWS and 480.
        /// </summary>
        private void getNextWords(
           string[] _words,
           DRAROVEL_BufferedFileStream _stream,
            ref string _line
        )
        {   
            int i,j,k;

            // Both words are cleared first, so end of file or a blank line hands back two empty
            // words.
            _words[0] = "";
            _words[1] = "";

            if ( !_stream.Eof() ) {
                _line = _stream.ReadLine() ;

                j = __Global.StringLast(_line);

                i = 0;

                for ( k = __Global.StringFirst(); k <= j; ++k ) {
                    switch ( _line[k] ) {
                        case '\r' : 
                        case ' ' : {
                                    // Spaces and carriage returns separate words, and leading or
                                    // repeated separators are skipped; tabs are not separators and
                                    // end up inside a word.
                                    if ( ( i == 0 ) && ( !string.IsNullOrEmpty(_words[0]) ) ) {
                                        i = 1;
                                    } else {
                                        if ( ( i == 1 ) && ( !string.IsNullOrEmpty(_words[1]) ) ) {
                                            // The first separator after a non-empty second word
                                            // ends the scan, so any third word on the line is
                                            // ignored.
                                            return;
                                        }
                                    }
                                   break ;
                        }
                        default : {
                                    // Letters are upper-cased as they are appended, so keys and
                                    // values such as lsbfirst match in any case.
                                    _words[i] = _words[i] + new string( LorlaRel.RTL.__Global.UpCase( _line[k] ), 1 );
                                    break ;
                        }
                    }
                }
            }   
        }
    #endregion

    }
} // namespace
