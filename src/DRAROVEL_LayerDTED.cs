/*
 * Reads an elevation grid file in which each of FBitWidth column records holds FBitHeight
 * big-endian 16-bit samples, and exposes it as a single-band grid layer that can be drawn as
 * 24-bit colour or read as raw values. setUp checks the two header records, derives size, extent
 * and coordinate system from them, and scans columns for the elevation range. setFileScale picks a
 * decimation factor, and setFileView copies the visible window of samples into prepareLine.
 * getLine and getNativeLine serve rows from that window while lastFileScale equals fileScale;
 * otherwise they read one row straight from the file into line and cache it by its row index. All
 * reads share fileStream, which setUp opens.
 */
namespace LorlaRel.NDK {
     using System ;
     using System.IO ;
     using Generics = System.Collections.Generic ;
     using System.Drawing ;
     using System.Runtime.InteropServices ;
    using LorlaRel.RTL;
    
    /// <summary>
    /// <para>
    /// Class which handles US military DTED layer (.dt0 and .dt1 format only).
    /// </para>
    /// <note type="implementnotes">
    /// <para>
    /// Not available in ADO edition.
    /// </para>
    /// </note>
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public partial class DRAROVEL_LayerDTED : 
        DRAROVEL_LayerPixel
    {
        #region private

        /// <summary>
        /// Byte length of one column record: an 8-byte lead, two bytes per sample and a 4-byte
        /// tail. It is always even, so it also splits into whole 16-bit slots. Example: 1201
        /// samples give 8 + 2402 + 4 = 2414.
        /// </summary>
        private int    chunkSize;

        /// <summary>
        /// One decoded row of up to FBitWidth samples; after decimation only the first count
        /// entries are valid. prepareMinMaxZ uses it to hold a whole column, so it is grown to
        /// FBitHeight while that runs.
        /// </summary>
        private short[] line ;
        /// <summary>
        /// Scratch buffer that holds the whole data section as raw big-endian shorts while
        /// setFileView builds prepareLine; it is emptied at the end of that method.
        /// </summary>
        private short[] lineBuf;
        /// <summary>
        /// Scale at which prepareLine or the cached line was last built; getLine and getNativeLine
        /// compare it with fileScale to decide whether those caches still apply.
        /// </summary>
        private double  lastFileScale ;
        /// <summary>
        /// Decimation factor in (0,1] chosen by setFileScale; 1 means every file sample is used.
        /// </summary>
        private double  fileScale ;
        /// <summary>
        /// Area, in scaled pixel coordinates, that prepareLine covers, stored row by row starting
        /// from windowRect.Top.
        /// </summary>
        private System.Drawing.Rectangle windowRect ;
        /// <summary>
        /// Samples for windowRect (width times height), already converted to native byte order.
        /// </summary>
        private short[] prepareLine ;
        /// <summary>
        /// File sample index of the row held in line; setUp sets it to -1 so the first request
        /// always reads from the file.
        /// </summary>
        private int lastLineNrIdx;

        protected override void doDestroy() {
            base.doDestroy();
        }

        /// <summary>
        /// Byte-swaps the first _length entries of line in place, from the file's big-endian order
        /// to native order; zero length does nothing. Callers pass the number of samples actually
        /// read, so entries past that count are left as they are.
        /// </summary>
        protected internal void convertLineToLE( int _length ) {
            for( int i = 0 ; i <= _length - 1 ; ++i ) 
                line[ i ] = __Global.SwapSmallint( line[ i ] ) ;
        }

        #endregion; // privates

        #region overrides

        /// <summary>
        /// Opens the file and fills all layer metadata from its header records. Any exception
        /// raised inside is replaced by a file-read EGIS_Exception that names Path. The order
        /// matters: both records are read in sequence from the start of the stream, and
        /// prepareMinMaxZ needs fileStream, chunkSize and line to be ready before it runs.
        /// </summary>
        protected internal override void setUp() {
                                                         DRAROVEL_Extent ext ;
                                                         T_UserHeaderLabel header = default( T_UserHeaderLabel ) ;
                                                         T_DataSetIdentification hdsi = default( T_DataSetIdentification ) ;
                                                         int decSign ;
                                                         double pLon ;
                                                         double pLat ;
                                                         double pZ ;
                                                         byte[] buf = new byte[3] ;

                                                         // The no-data value is set on both the layer and its
                                                         // pixel parameters before any parsing.
                                                         FNoDataValue = -32767 ;
                                                         Params.Pixel.GridNoValue = FNoDataValue ;
                                                         ext = __Global.GisExtent( 0 , 0 , 0 , 0 ) ;

                                                         try {
                                                             scaleX         = 0 ;
                                                             scaleY         = 0 ;
                                                             FExtent        = ext ;
                                                             // 24 bits per pixel, because getLine writes three
                                                             // bytes per pixel.
                                                             realBitCount   = 24 ;//real number of bits
                                                             colorsNo       =  0 ;   //silent mode
                                                             fileScale      = 1 ;
                                                             lastFileScale  = 1 ;
                                                             bitmapInfo.bmiHeader.biSize          = (uint)Marshal.SizeOf( typeof( TBitmapInfoHeader ) );
                                                             bitmapInfo.bmiHeader.biWidth         = 0 ;
                                                             bitmapInfo.bmiHeader.biHeight        = 0 ;
                                                             bitmapInfo.bmiHeader.biPlanes        = 1 ;
                                                             bitmapInfo.bmiHeader.biBitCount      = 24 ; //silent mode
                                                             bitmapInfo.bmiHeader.biCompression   = 0 ;
                                                             bitmapInfo.bmiHeader.biSizeImage     = 0 ;
                                                             bitmapInfo.bmiHeader.biXPelsPerMeter = 0 ;
                                                             bitmapInfo.bmiHeader.biYPelsPerMeter = 0 ;
                                                             bitmapInfo.bmiHeader.biClrUsed       = 0 ;
                                                             bitmapInfo.bmiHeader.biClrImportant  = 0 ;

                                                             intBitCount          = 24 ;

                                                             // The stream stays open for the later reads; every
                                                             // data access seeks within it.
                                                             fileStream = new DRAROVEL_FileStream( Path , 0u ) ;

                                                             // read header
                                                             header.Read( fileStream ) ;
                                                             // Both records must carry their expected tags; on a
                                                             // mismatch Abort is called.
                                                             if( __Global.ConvertAnsiString( header.rsUHL ) != rs_UHL)
                                                                 LorlaRel.RTL.__Global.Abort();
                                                             // read data set identification
                                                             hdsi.Read( fileStream ) ;
                                                             if( __Global.ConvertAnsiString( hdsi.rsDSI ) != rs_DSI )
                                                                 LorlaRel.RTL.__Global.Abort();

                                                             // Width comes from the longitude-line count and
                                                             // height from the points per line, so each column
                                                             // record in the file becomes one image column.
                                                             FBitWidth         = (int)LorlaRel.RTL.__Global.Round( __Global.DotStrToFloat( __Global.ConvertAnsiString( header.noLonLines ) ) );
                                                             FBitHeight        = (int)LorlaRel.RTL.__Global.Round( __Global.DotStrToFloat( __Global.ConvertAnsiString( header.noLatPoints ) ) );
                                                             if( ( FBitWidth <= 0 ) || ( FBitHeight <= 0 ) )
                                                                 LorlaRel.RTL.__Global.Abort();
                                                             // Keeps chunkSize = 8 + 2 * FBitHeight + 4 within
                                                             // int range.
                                                             if( FBitHeight > ( Int32.MaxValue - 12 ) / 2 )
                                                                 LorlaRel.RTL.__Global.Abort();
                                                             chunkSize   = 8 + FBitHeight*2 + 4;
                                                             // chunkSize * FBitWidth is the lineBuf length used
                                                             // in setFileView, so it must fit in an int.
                                                             if( (long)chunkSize * FBitWidth > Int32.MaxValue )
                                                                 LorlaRel.RTL.__Global.Abort();
                                                             if( (long)FBitWidth * realBitCount + 7 > Int32.MaxValue )
                                                                 LorlaRel.RTL.__Global.Abort();


                                                             // Bytes per row at 24 bits, rounded up to whole
                                                             // bytes; this always equals 3 * FBitWidth. Example:
                                                             // 121 columns give (2904 + 7) / 8 = 363.
                                                             realLineWidth = ( FBitWidth*realBitCount + 7 )/8 ;
                                                             intLineWidth  = FBitWidth*3;

                                                             LorlaRel.RTL.__Global.SetLength( ref line, FBitWidth );

                                                             // With no row cached, the first getLine call reads
                                                             // from the file.
                                                             lastLineNrIdx   = -1;

                                                             // reading extent
                                                             for( int i = 0 ; i <= 2 ; ++i ) buf[i] = header.longitudeWS[i];
                                                             // The first three bytes are parsed as one number.
                                                             // Bytes 3–4 and then 5–6 are parsed as two more
                                                             // numbers, each padded with a leading '0' so the
                                                             // same 3-byte buffer can be reused. A value of 87 in
                                                             // byte 7 makes decSign -1. The three numbers and the
                                                             // sign are encoded into XMin.
                                                             if( header.longitudeWS[7] == 87 ) decSign = -1 ; else decSign = 1 ;
                                                             pLon              = __Global.DotStrToFloat( __Global.ConvertAnsiString( buf ) ) ;
                                                             buf[0] = (byte)'0';
                                                             for( int i = 0 ; i <= 1 ; ++i ) buf[i+1] = header.longitudeWS[i+3];
                                                             pLat              = __Global.DotStrToFloat( __Global.ConvertAnsiString( buf ) ) ;
                                                             for( int i = 0 ; i <= 1 ; ++i ) buf[i+1] = header.longitudeWS[i+5];
                                                             pZ                = __Global.DotStrToFloat( __Global.ConvertAnsiString( buf ) ) ;
                                                             ext.XMin    = __Global.GisEncodeLongitude(  pLon, pLat, pZ, decSign ) ;

                                                             for( int i = 0 ; i <= 2 ; ++i ) buf[i] = header.latitudeWS[i];
                                                             // Same parsing for the latitude field, where 83 in
                                                             // byte 7 makes the sign negative; the result is
                                                             // YMin.
                                                             if( header.latitudeWS[7] == 83 ) decSign = -1 ; else decSign = 1 ;
                                                             pLon              = __Global.DotStrToFloat( __Global.ConvertAnsiString( buf ) ) ;
                                                             buf[0] = (byte)'0';
                                                             for( int i = 0 ; i <= 1 ; ++i ) buf[i+1] = header.latitudeWS[i+3];
                                                             pLat              = __Global.DotStrToFloat( __Global.ConvertAnsiString( buf ) ) ;
                                                             for( int i = 0 ; i <= 1 ; ++i ) buf[i+1] = header.latitudeWS[i+5];
                                                             pZ                = __Global.DotStrToFloat( __Global.ConvertAnsiString( buf ) ) ;
                                                             ext.YMin    = __Global.GisEncodeLatitude(  pLon, pLat, pZ, decSign ) ;

                                                             // Each interval is divided by 10 and encoded as the
                                                             // third component, with zero in the first two. This
                                                             // gives the per-sample spacing in the same units as
                                                             // XMin and YMin.
                                                             pZ                = __Global.DotStrToFloat( __Global.ConvertAnsiString( header.lonInterval ) ) ;
                                                             pZ                /= 10 ;
                                                             pLon              = __Global.GisEncodeLongitude(  0, 0, pZ ) ;
                                                             pZ                = __Global.DotStrToFloat( __Global.ConvertAnsiString( header.latInterval ) ) ;
                                                             pZ                /= 10 ; 
                                                             pLat              = __Global.GisEncodeLatitude(   0, 0, pZ ) ;
                                                             scaleX          = pLon  ;
                                                             // scaleY is stored negative, so YMax = YMin -
                                                             // FBitHeight * scaleY adds height times spacing and
                                                             // the extent grows north from the YMin corner.
                                                             scaleY          = -pLat ;

                                                             ext.XMax    = ext.XMin + FBitWidth *scaleX ;
                                                             ext.YMax    = ext.YMin - FBitHeight*scaleY ;

                                                             // The corners are converted to degrees only after
                                                             // XMax and YMax have been computed; scaleX and
                                                             // scaleY stay in the encoded units.
                                                             ext.XMin    = LorlaRel.RTL.__Global.RadToDeg( ext.XMin );
                                                             ext.YMin    = LorlaRel.RTL.__Global.RadToDeg( ext.YMin );
                                                             ext.XMax    = LorlaRel.RTL.__Global.RadToDeg( ext.XMax );
                                                             ext.YMax    = LorlaRel.RTL.__Global.RadToDeg( ext.YMax );

                                                             setExtent( ext );

                                                             // CS is assigned only for the two datum codes tested
                                                             // here; any other code leaves it unchanged.
                                                             if( __Global.ConvertAnsiString( hdsi.horizDatumCode ) == dt_NAD27 )
                                                                 CS = __Global.CSGeographicCoordinateSystemList().ByEPSG( 4326 ) ;   // WGS84
                                                             else  if( __Global.ConvertAnsiString( hdsi.horizDatumCode ) == dt_NAD83 )
                                                                 CS = __Global.CSGeographicCoordinateSystemList().ByEPSG( 4322 ) ;

                                                             // Seed values chosen so that the first valid sample
                                                             // replaces both; prepareMinMaxZ then widens the
                                                             // range.
                                                             FMaxZ           = Int16.MinValue + 2 ;
                                                             FMinZ           = Int16.MaxValue ;

                                                             // A zoom of 1 reads every column in full, so the
                                                             // range covers the whole file.
                                                             prepareMinMaxZ( 1 );

                                                             // The base setup runs only after size, extent and
                                                             // range are known.
                                                             base.setUp() ;

                                                             if( __Global.SafeFileExists( Path ) ) {
                                                                 FAge = __Global.GisFileAge( Path ) ;
                                                             }
                                                             // File info text is formatted from the width and
                                                             // height.
                                                             FFileInfo = LorlaRel.RTL.__Global.Format( rs_Format, new object[] { FBitWidth, FBitHeight } ) ;
                                                         }
                                                         catch( System.Exception ) {
                                                             throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD) , Path, 0 ) ;
                                                         }
        }

        /// <summary>
        /// Returns the decimation factor _dwidth / _swidth, limited to (0,1]. A zero _swidth gives
        /// 1, and a ratio above 1 or equal to 0 is also replaced by 1.
        /// </summary>
        protected internal override double setFileScale( double _dwidth, double _swidth )
        {
            double res ;

            if ( _swidth != 0 )
                res = _dwidth/_swidth ;
            else
                res = 1 ;
            if( ( res > 1 ) || ( res == 0 ) )
                res = 1 ;
        
            // fileScale changes only when the new ratio differs by more than half a column's
            // share, 1 / (2 * FBitWidth); smaller changes return the old value, so the caches stay
            // valid. Example: with 1201 columns the threshold is about 0.000416, so moving from
            // 0.5 to 0.5003 keeps 0.5.
            if( LorlaRel.RTL.__Global.Abs( fileScale - res ) > 1.0/(2*FBitWidth) )
                fileScale = res ;
            else
                res = fileScale ;

            return res ;
        }

        /// <summary>
        /// Builds prepareLine for the requested view unless the current window already contains the
        /// view at the same scale. It reads the whole data section in one pass and then picks
        /// samples by scaled row and column.
        /// </summary>
        protected internal override void setFileView( Rectangle _viewRect )
         {
             int    height;
             int    bottom;

             // if view rectangle lies inside the current view
             // and zoom not changed, we will use previous view
             if( ( windowRect.Top    <= _viewRect.Top   ) &&
                 ( windowRect.Bottom >= _viewRect.Bottom) &&
                 ( windowRect.Left   <= _viewRect.Left  ) &&
                 ( windowRect.Right  >= _viewRect.Right ) &&
                 ( lastFileScale == fileScale )
               )  return ;
  
             // vertical align to full lines
             bottom = _viewRect.Top + ( _viewRect.Bottom - _viewRect.Top + 2 ) * rowsNr ;
             // bottom, computed above from the view and rowsNr, is clamped to the last row of the
             // height derived from FBitHeight and fileScale.
             height = (int)LorlaRel.RTL.__Global.Round(( FBitHeight+fileScale-1 )/fileScale);
             if( bottom > height - 1 ) bottom = height - 1 ;

             // windowRect is saved before filling, and later fast-path reads index prepareLine
             // with exactly this rectangle.
             windowRect = LorlaRel.RTL.__Global.Rect( _viewRect.Left , _viewRect.Top , _viewRect.Right , bottom );

             int     originalWidth;
             int     originalHeight ;

             uint    mainOffset;

             int     width ;
             int     fromHeight, toHeight ;
             int     minWidth;

             // File column of the view's left edge, with the scale removed.
             int startColumn = (int)LorlaRel.RTL.__Global.Round(_viewRect.Left / fileScale);

             // lineBuf is sized to chunkSize shorts per column, which is twice the number of
             // shorts the loop below reads.
             width = chunkSize * FBitWidth ;
             LorlaRel.RTL.__Global.SetLength(ref lineBuf, width);

             originalWidth  = windowRect.Right  - windowRect.Left + 1 ;
             originalHeight = windowRect.Bottom - windowRect.Top  + 1 ;

             // One sample per window pixel, stored row by row.
             height = originalWidth * originalHeight;
             LorlaRel.RTL.__Global.SetLength(ref prepareLine, height);

             // 3436 equals the 3428 + 8 base used in getLine, so the read starts at the first
             // sample of column 0. Each column then spans halfChunkSize shorts, including the tail
             // of its record and the lead of the next one. Sample k of column c therefore lands at
             // c * halfChunkSize + k.
             mainOffset = 3436U;
             int halfChunkSize = ( chunkSize / 2 );
             fileStream.Seek(
                     mainOffset,
                     SeekOrigin.Begin
             );
             
             // read all data records
             for( int it = 0 ; it <= FBitWidth  * halfChunkSize- 1 ; it++ )
             {
                 // Each Read fills one short with two raw bytes; the loop covers FBitWidth whole
                 // column records.
                 fileStream.Read(
                         ref lineBuf[it],
                         2
                 );
             }

             for( int i = 0 ; i <= originalHeight - 1 ; ++i )
             {
                 minWidth = i*originalWidth;

                 // Row i of the window maps to file sample FBitHeight - round((Top + i) /
                 // fileScale) - 1, which reverses the row order, plus the offset of the start
                 // column's record. Example: with 1201 samples (halfChunkSize 1207), fileScale 1,
                 // Top 0 and startColumn 0, row 0 gives 1200, the last sample of column 0.
                 // Negative results are clamped to 0.
                 fromHeight = (int) (FBitHeight - LorlaRel.RTL.__Global.Round((_viewRect.Top + i) / fileScale) - 1 + halfChunkSize * startColumn);
                 if (fromHeight < 0)
                     fromHeight = 0;

                 for( int j = 0 ; j <= originalWidth - 1 ; ++j )
                 {
                     // Each step in j moves round(j / fileScale) whole records to the right. In
                     // the example above, j = 1 gives 1200 + 1207 = 2407, which is sample 1200 of
                     // column 1.
                     toHeight = (int) (fromHeight + LorlaRel.RTL.__Global.Round(j / fileScale) * halfChunkSize);

                     // Bytes are swapped here, so reads from prepareLine need no further
                     // conversion.
                     prepareLine[j+minWidth] = __Global.SwapSmallint( lineBuf[toHeight] );
                 }
             }                                          
             // The bulk buffer is released; only prepareLine is kept.
             LorlaRel.RTL.__Global.SetLength(ref lineBuf, 0);
             // Marks prepareLine as built for the current scale, which the fast paths of getLine
             // and getNativeLine require.
             lastFileScale       = fileScale ;
         }

        /// <summary>
        /// Writes _bytes bytes of 24-bit colour for row _linenr, starting at byte _start of the
        /// row. At three bytes per pixel that is len pixels beginning at pixel x. It returns
        /// _bytes, and any read failure is turned into a file-read EGIS_Exception.
        /// </summary>
        protected internal override int getLine(
                                                     ref byte[] _buffer,
                                                     int        _offset,
                                                     int        _linenr ,
                                                     int        _start  ,
                                                     int        _bytes
                                               ) {
                 int i, x, y, z, res, len, count ;
                 res = _bytes ;
                 double Val;
                    try
                    {
                        len = _bytes/3 ;
                        x = _start/3 ;

                        // Fast path: serve the row from prepareLine when it exists and was built
                        // at the current scale.
                        if (
                            (prepareLine != null && prepareLine.Length > 0)
                            && (fileScale == lastFileScale)
                            )
                        {
                            z = _linenr;
                            // Rows below the window are clamped to its last row, so that row is
                            // repeated.
                            if (z > windowRect.Bottom)
                                z = windowRect.Bottom;

                            // Turns pixel x and row z into a row-major index in prepareLine,
                            // relative to windowRect.
                            x = x - windowRect.Left + (z - windowRect.Top) * (windowRect.Right - windowRect.Left + 1);

                            y = 0;
                            for (i = 0; i <= len - 2; i++ )
                            {
                                // GetColorRamp returns an int colour, and its three low bytes are
                                // written from lowest to highest. The last pixel is written after
                                // the loop with masking and ends up in the same byte order.
                                z = (int)GetColorRamp(prepareLine[x + i]);
                                _buffer[_offset + y] = (byte)z;
                                _buffer[_offset + y + 1] = (byte)(z >> 8);
                                _buffer[_offset + y + 2] = (byte)(z >> 16);
                                y += 3;
                            }
                            z = (int)GetColorRamp(prepareLine[x + len - 1]);
                            _buffer[_offset + y] = (byte)(z & 0xFF);
                            z = z >> 8;
                            _buffer[_offset + y + 1] = (byte)(z & 0xFF);
                            z = z >> 8;
                            _buffer[_offset + y + 2] = (byte)(z & 0xFF);

                            return res;
                        }
                      
                      
                      // getting start line          
                        y = (int) (FBitHeight - LorlaRel.RTL.__Global.Round(_linenr / fileScale) - 1);
                      
                      // y, computed just above, is the sample index within each column, reversed
                      // as in setFileView; negative values are clamped to 0.
                      if (y < 0)
                            y = 0;
                      
                      // The file is read only when line does not already hold this row at this
                      // scale.
                      if ((lastLineNrIdx != y) || (lastFileScale != fileScale))
                      {
                          // Decimation accumulator: it starts at fileScale / 2, adds fileScale per
                          // column, and reads a sample each time it reaches 1. Example with
                          // fileScale 0.5: 0.75, 1.25 (read, back to 0.25), 0.75, 1.25 (read), so
                          // every second column is read; fileScale 1 reads every column.
                          Val = fileScale / 2;
                          // Byte offset of sample y in column 0; adding chunkSize per column
                          // reaches the same sample index in every record.
                          z = y*2 + 3428 + 8 ;

                          count = 0;
                          for( i = 0 ; i <= FBitWidth - 1 ; ++i )
                          {
                              Val += fileScale;
                              if( Val >= 1 )
                              {
                                  // A separate seek is needed per sample, because the samples of
                                  // one row lie chunkSize bytes apart.
                                  fileStream.Seek(z, SeekOrigin.Begin);

                                  // files stored in bigendian so we need to swap between native little endian and big endian
                                  fileStream.Read( ref line[ count ], 2 ) ;
                                  
                                  Val-=1;
                                  ++count;
                              }
                              // The offset advances for skipped columns as well.
                              z += chunkSize ;
                          }

                         lastLineNrIdx         = y ;
                          lastFileScale = fileScale;
                          
                          // Only the count samples actually read are swapped.
                          convertLineToLE( count ) ;
                      }
                      
                      z = 0;
                      // x and len index into the decimated row held in line.
                      for( i = x ; i <= x + len - 2 ; ++i )
                      {
                          y = (int)GetColorRamp(line[ i ]);
                          _buffer[_offset + z  ] = (byte)(  y       ) ;
                          _buffer[_offset + z+1] = (byte)(  y >> 8  ) ;
                          _buffer[_offset + z+2] = (byte)(  y >> 16  ) ;
                          z = z + 3;
                      }
                      y = (int)GetColorRamp(line[ x + len - 1 ]);
                      _buffer[_offset + z  ] = (byte)(y & 0xFF) ;
                      y = y >> 8  ;
                      _buffer[_offset + z+1] = (byte)(y & 0xFF) ;
                      y = y >> 8;
                      _buffer[_offset + z+2] = (byte)(y & 0xFF);
                     }
                     catch( System.Exception ) {
                         throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD) , Path, 0 ) ;
                     }

                return res ;
        }

        /// <summary>
        /// Uses the same row selection and caching as getLine, but copies _count raw elevation
        /// values as floats starting at sample _startIdx, with no colour ramp. No-data samples are
        /// copied as they are stored. Returns _count.
        /// </summary>
        protected internal override int getNativeLine( ref float[] _buffer, int _linenr, int _startIdx, int _count )
        {
                     int i, y, res ;

                    try
                    {
                        res = _count;

                        if (
                            (prepareLine != null && prepareLine.Length > 0)
                            && (fileScale == lastFileScale)
                            )
                        {
                            y = _linenr;
                            if (y > windowRect.Bottom)
                                y = windowRect.Bottom;

                            // Same conversion into a row-major index in prepareLine as in getLine.
                            _startIdx = _startIdx - windowRect.Left + (y - windowRect.Top) * (windowRect.Right - windowRect.Left + 1);

                            for (i = 0; i <= _count - 1; i++)
                            {
                                _buffer[i] = prepareLine[i + _startIdx];
                            }
                            return res;
                        }


                        // getting start line          

                        y = (int)(FBitHeight - LorlaRel.RTL.__Global.Round(_linenr / fileScale) - 1);

                        if (y < 0)
                            y = 0;

                        // The file is read only when line does not already hold this row at this
                        // scale.
                        if ((lastLineNrIdx != y) || (lastFileScale != fileScale))
                        {
                            double val = fileScale / 2;

                            // Offset of sample y in column 0; k then advances by chunkSize per
                            // column.
                            int k = y * 2 + 3428 + 8;
                            int x = 0;

                            for (i = 0; i <= FBitWidth - 1; ++i )
                            {
                                val += fileScale;
                                if (val >= 1)
                                {
                                    fileStream.Seek(k, SeekOrigin.Begin);

                            fileStream.Read(ref line[x], 2);
                            val -= 1;
                            ++x;
                        }
                                k += chunkSize;
                            }

                            lastLineNrIdx = y;
                            lastFileScale = fileScale;
                            
                            convertLineToLE(x);
                        }
                        
                        // _startIdx indexes into the decimated row held in line.
                        for (i = 0; i <= _count - 1; i++)
                        {
                            _buffer[i] = line[i + _startIdx];
                        }
                    }
                    catch (System.Exception)
                    {
                        throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD), Path, 0);
                    }

                    return res;
        }

        /// <summary>
        /// Widens FMinZ and FMaxZ by reading whole columns spread evenly across the file. line is
        /// temporarily grown to FBitHeight when needed and shrunk back to FBitWidth at the end.
        /// </summary>
        protected internal void prepareMinMaxZ(double _zoom = -1) {

                    int i, j, k;
                    double delta, val;

                    // allocates an extra buffer space
                    if (FBitHeight > FBitWidth)
                        LorlaRel.RTL.__Global.SetLength(ref line, FBitHeight);

                    // A zoom in (0,1] selects round(FBitWidth * zoom) columns, at least one; any
                    // other value selects up to 200 columns.
                    if (_zoom > 0 && _zoom <= 1)
                    {
                        val = LorlaRel.RTL.__Global.Round(FBitWidth * _zoom);
                        if (val == 0)
                            val = 1;
                    }
                    else
                    {
                        if (200 > FBitWidth)
                            val = FBitWidth;
                        else
                            val = 200;
                    }

                    // The accumulator spreads the chosen count evenly. Example: with 1201 columns
                    // and the default 200, delta is about 0.1665, so roughly every sixth column is
                    // read.
                    delta = val / FBitWidth;

                    val = delta / 2;

                    for (i = 0; i <= FBitWidth - 1; i++)
                    {
                        val += delta;
                        if (val >= 1)
                        {
                            val -= 1;
                            // Seeks to the first sample of column i, and the whole column is then
                            // read.
                            fileStream.Seek((i * chunkSize + 3428 + 8), SeekOrigin.Begin);

                            for (k = 0; k <= FBitHeight - 1; k++)
                                fileStream.Read(ref line[k], 2);

                            convertLineToLE(FBitHeight);

                            for (j = 0; j <= FBitHeight - 1; j++)
                            {
                                // Values at or below -32500 are skipped, which excludes
                                // FNoDataValue -32767.
                                if (line[j] > -32500)
                                {
                                    if (line[j] < FMinZ)
                                        FMinZ = line[j];
                                    if (line[j] > FMaxZ)
                                        FMaxZ = line[j];
                                }
                            }
                        }
                    }

                    if (FBitHeight > FBitWidth)
                        LorlaRel.RTL.__Global.SetLength(ref line, FBitWidth);
        }

        #endregion; // overrides

        #region constructors

        /// <summary>
        ///   Default constructor
        /// </summary>
        public DRAROVEL_LayerDTED(
        ) : base() {

            // Adds the Pixel flag while keeping the other subtype bits.
            FSubType = ( DRAROVEL_LayerSubType ) ( ( ( Int32  )( FSubType ) ) | ( ( Int32  )( DRAROVEL_LayerSubType.Pixel ) ) );

            // Marks the layer as a native grid image with one band.
            FIsGridImage       = true  ;
            FIsNativeGridImage = true;
            FBandsCount        = 1;
        }

		/// <summary>
		/// Returns the shared metaclass instance.
		/// </summary>
		public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass () {
			return DRAROVEL_LayerDTED.MetaClass.fInstance;
		}
		#endregion ; // constructors

        #region MetaClass

		/// <summary>
		///   Metaclass object.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public new class MetaClass : DRAROVEL_LayerPixel.MetaClass {
			/// <summary>
			/// The single shared instance, returned by both Instance and GetMetaClass.
			/// </summary>
			internal static readonly DRAROVEL_LayerDTED.MetaClass fInstance = new MetaClass();

			/// <summary>
			///   Default constructor.
			/// </summary>
			public MetaClass()
            {
			}

			/// <inheritdoc />
			public static DRAROVEL_LayerDTED.MetaClass Instance {
				get { return fInstance; }
			}

			/// <inheritdoc />
			public override Type ActualType {
				get { return typeof(DRAROVEL_LayerDTED); }
			}

			/// <inheritdoc />
			public override object @new () {
				// Returns a new layer with no file opened yet; setUp is what opens the file.
				return new DRAROVEL_LayerDTED();
			}
		}

        #endregion Metaclass
 }

}
