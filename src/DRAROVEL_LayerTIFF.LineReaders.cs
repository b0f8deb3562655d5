/*
 * Reads one run of a TIFF raster layer into a caller's byte buffer, either as display pixels or as
 * colour-ramped grid cells. getLine scales and clamps the requested row, then finds its bytes
 * inside strips or tiles and either hands them to decodeLine for compressed data or seeks
 * fileStream and reads them raw; pixels stored with extra samples are gathered in preBuffer and
 * passed to ConvertToBGR. The grid readers turn samples into three output bytes per cell through
 * GetColorRamp, writing colorNoData and setting makeTransparent for no-data cells. getGridLine and
 * getGridLine64 rely on getNativeLine filling the shared sample arrays, and reuse them when
 * FLineNr already matches the request, while getGridLine48 reads 16-bit samples straight from the
 * file. convertLineToLE reorders the bytes of the first loaded sample array.
 */
using System ;
using System.IO.Compression ;

using LorlaRel.RTL ;

namespace LorlaRel.NDK
{
    public partial class DRAROVEL_LayerTIFF
        : DRAROVEL_LayerPixel
    {
        #region Control verbs

        // Change line byte order to little endian.
        protected internal void convertLineToLE(
           
        )
        {
            // Only the first non-null sample buffer is swapped, in the order float, 16-bit, then
            // 32-bit integer. imageWidth is the element count, so the
            // buffer must hold at least that many items.
            if( FData32 != null  )
            {
               // SwapSingle reverses the byte order of each float in place, so after this loop the
               // first imageWidth entries hold values in the other byte order.
               for ( int jj = 0; jj < imageWidth; jj++ )
                   FData32[jj] = __Global.SwapSingle( FData32[jj] );
            }
            else if ( FData16 != null )
            {
                // Each short is cast to ushort so the swap works on the raw 16 bits, then cast
                // back to short before it is stored.
                for (int jj = 0;  jj < imageWidth; jj++)
                    FData16[jj] = (short)LorlaRel.RTL.__Global.Swap( (ushort)FData16[jj] );
            }
            else if ( FDataInt != null )
            {
                // The 32-bit integer samples are swapped in place with the same bound, imageWidth.
                for (int jj = 0; jj < imageWidth; jj++)
                    FDataInt[ jj ] = LorlaRel.RTL.__Global.Swap( FDataInt[ jj ] );
            }
        }
        #endregion Control verbs

        #region ILayer_internal

        /// <summary>
        /// Fills _bytes bytes of display pixels for line _linenr, starting _start bytes into that
        /// line, at _buffer[_offset], and returns the count read from the source. Compressed strip
        /// images go through decodeLine alone; every other layout computes strip or tile positions,
        /// reads piece by piece, and then fixes the channel layout.
        /// </summary>
        protected internal override int getLine(
                                             ref byte[] _buffer,
                                             int        _offset,
                                             int        _linenr,
                                             int        _start,
                                             int        _bytes
                                            )
        {
            // lay is only ever this; it is used for the calls below and for the path in the error
            // thrown on failure.
            DRAROVEL_LayerTIFF lay ;
            // readed sums the bytes returned by each decodeLine or fileStream.Read call and is the
            // value returned.
            int readed           = 0 ;
            int readNow          ;
            long startPtr        = 0 ;
            int count            = 0 ;
            int bytesPerPixel    = 0 ;
            // preBuffer holds pixels in their stored width, including extra samples, until
            // ConvertToBGR packs them into _buffer.
            byte[] preBuffer     = null ;
            byte[] bgrBuffer     = null ;
            byte[] swapBuffer    = null ;

            // The requested line is scaled by jpegScale into a source
            // row. It is then clamped so that a request past the end repeats the last row instead
            // of reading outside the image.
            int row              = _linenr * jpegScale ;

            // These offsets and buffers are passed by ref into ConvertToBGR, so they are declared
            // here even on paths that never touch them.
            byte[] restorBuffer  = null ;
            int offsetTemp       = 0 ;
            int offsetRestore    = 0 ;
            int offsetBgrBuffer  = 0 ;
            int offsetSwap       ;
            if ( row >= baseCellHeight )
                row = baseCellHeight - 1 ;

            // Every branch below works through lay, which is this instance.
            lay = this ;

            // This is the path through decodeLine alone. The row is read without the tile or strip
            // arithmetic below.
            if ( FIsCompressed && !isTiled )
            {
                // Extra samples make each stored pixel wider than the output pixel, so the request
                // is rescaled before decoding.
                if ( extraSamplesCount > 0 )
                {
                    // bytesPerPixel here is the output width taken from realBitCount; for 24 bits
                    // it is 3.
                    bytesPerPixel = (int)realBitCount / 8 ;
                    // Example: 24 bits with one extra sample and _bytes 300 is 100 pixels, so 100
                    // × 4 = 400 stored bytes are decoded; _start 30 maps to 40 in the same way.
                    int bytesToRead  = _bytes / bytesPerPixel * (bytesPerPixel + extraSamplesCount) ;
                    int startToRead  = _start / bytesPerPixel * (bytesPerPixel + extraSamplesCount) ;
                    // preBuffer is sized to the stored width of the requested run, not the output
                    // width.
                    LorlaRel.RTL.__Global.SetLength<byte>( ref preBuffer, bytesToRead );
                    // preBuffer holds this line alone, so it is filled from its start; ConvertToBGR
                    // reads it from there and writes the pixels to _buffer at _offset.
                    int offsetToRead = 0 ;
                    // The last argument of -1 is passed in place of a strip or tile index, unlike
                    // the per-strip calls further down.
                    readed = lay.decodeLine(
                                           preBuffer , offsetToRead,
                                           row       ,
                                           startToRead , bytesToRead ,
                                           -1
                                          ) ;
                    // ConvertToBGR takes the decoded stored pixels from preBuffer and writes
                    // _bytes output bytes into _buffer at _offset.
                    lay.ConvertToBGR( _bytes, bytesPerPixel, ref count, ref startPtr, ref preBuffer, ref restorBuffer,
                                      _buffer, ref swapBuffer, _offset, ref offsetTemp, ref offsetRestore ) ;
                }
                else
                    readed = lay.decodeLine(
                                           _buffer , _offset,
                                           row     ,
                                           _start  , _bytes ,
                                           -1
                                          ) ;
                // This path returns what decodeLine reports, and the BGR swap at the end of the
                // method is not applied.
                return readed ;
            }

            // Any exception in the strip or tile reading below is replaced by an EGIS_Exception
            // carrying the layer Path.
            try
            {
                // The row is clamped a second time, here against
                // imageHeight, before any strip or tile index is derived
                // from it.
                if ( row >= imageHeight )
                    row = imageHeight - 1 ;

                // preBuffer is needed whenever stored pixels carry extra samples, whether the data
                // is tiled or in strips.
                if ( extraSamplesCount > 0 )
                {
                    // With more than three bands the output stays three bytes per pixel, and a
                    // count of four extra samples is changed to five; this writes the field
                    // itself, so the new value remains for later calls.
                    if ( FBandsCount > 3 )
                    {
                        bytesPerPixel = 3 ;
                        if ( extraSamplesCount == 4 )
                            extraSamplesCount = 5 ;
                    }
                    else
                        bytesPerPixel = (int)realBitCount / 8 ;

                    // Example: bytesPerPixel 3 and extraSamplesCount 1 with _bytes 30 gives 10
                    // pixels, so preBuffer gets 40 bytes.
                    LorlaRel.RTL.__Global.SetLength<byte>( ref preBuffer, _bytes/bytesPerPixel * (bytesPerPixel+extraSamplesCount) );
                }

                int stripOffset   ;
                int stripBase     ;
                int stripIndex    ;
                int shift         ;
                int stripRow      ;
                int span          ;
                int endNr         ;
                int stripSpan     ;
                int cut           ;
                DRAROVEL_FileTIFF_StripInfo64 tempStripsInfo ;

                // For strips these defaults stand: the row is used whole, one piece is read, and
                // span starts at _start.
                stripOffset = 0 ;
                stripRow = row ;
                cut      = _bytes ;
                // shift is the tile width in pixels after scaling by
                // jpegScale.
                shift    = tileWidth / jpegScale ;
                stripBase = row ;
                span = _start ;

                // Tiled images split a line across tiles, so the request is cut into one piece per
                // tile column it covers.
                if ( isTiled )
                {
                    // cut becomes the byte length of one tile row at the current bit depth,
                    // rounding up for packed 4-bit and 1-bit pixels; other depths leave cut at
                    // _bytes.
                    switch (realBitCount)
                    {
                        // Example: tileWidth 256 with jpegScale 1 at 24 bits gives cut 768.
                        case 24: cut = shift * 3; break;
                        case 8: cut = shift; break;
                        case 4: cut = (shift + 1) / 2; break;
                        // Example: shift 100 at 1 bit gives (100 + 7) / 8 = 13 bytes.
                        case 1: cut = (shift + 7) / 8; break;
                    };

                    // endNr is the tile column holding the last requested byte and stripOffset the
                    // column holding the first. Example: cut 768, _start 1000, _bytes 1000 gives
                    // endNr 1999 / 768 = 2 and stripOffset 1, so stripSpan is 2.
                    endNr = (_start + _bytes - 1) / cut;
                    stripOffset = _start / cut;
                    stripSpan = endNr - stripOffset + 1;

                    // stripRow becomes the row inside the tile and span the byte offset inside the
                    // first tile row; in the example span is 1000 % 768 = 232.
                    stripRow = row % tileHeight;
                    span = _start % cut;

                    // With orientation 4 tile rows are counted from the bottom. Example:
                    // FBitHeight 1000 and tileHeight 256 gives 4 tile rows, so row 0 maps to tile
                    // row 3.
                    if ( orientation == 4 )
                        stripBase =
                          (FBitHeight + tileHeight - 1)/tileHeight
                            - row / tileHeight - 1;
                    else
                        stripBase = row / tileHeight;

                    // The tile row is multiplied by decodersCount, and the tile column stripOffset
                    // plus i is added later to select the stripInfos entry.
                    stripBase = stripBase * decodersCount;
                }
                else
                    stripSpan = 1 ;

                readed = 0 ;
                // Each pass reads one tile or the single strip piece and appends it after the
                // bytes already read.
                for ( int i = 0 ; i <= stripSpan - 1 ; i++ )
                {
                    if ( isTiled )
                    {
                        stripIndex = stripBase + stripOffset + i ;
                        // stripInfos must have an entry at stripIndex; an out-of-range index
                        // throws and ends as the file read error below.
                        tempStripsInfo = stripInfos[ stripIndex ];
                        if ( extraSamplesCount == 0 )
                        {
                            // The file position is the tile start plus whole tile rows plus the
                            // byte offset inside the row; span is non-zero only on the first pass.
                            startPtr = tempStripsInfo.StripOffsets +
                                       cut * stripRow + span;

                            // With no extra samples tile pieces land straight in the caller's
                            // buffer, each after the bytes already read.
                            bgrBuffer = _buffer ;
                            offsetBgrBuffer = _offset + readed;
                            // The last piece takes what remains, the first takes the rest of its
                            // tile row, and middle pieces take a full row. In the example the
                            // first piece is 768 − 232 = 536 bytes and the last 1000 − 536 = 464.
                            if ( i == stripSpan - 1 )
                                endNr = _bytes - readed;
                            else if ( i == 0 )
                                endNr = cut - span;
                            else
                                endNr = cut ;
                        }
                        else
                        {
                            // Positions are converted from output bytes to stored bytes by going
                            // through pixel counts. Example: cut 768, bytesPerPixel 3 and one
                            // extra sample give 256 pixels, so each tile row spans 1024 stored
                            // bytes.
                            startPtr = tempStripsInfo.StripOffsets +
                                        (long)(cut / bytesPerPixel)
                                        * (long)(bytesPerPixel + extraSamplesCount) * stripRow
                                        + span / bytesPerPixel * (bytesPerPixel + extraSamplesCount);

                            // Stored pixels go to preBuffer from its start, offset by what earlier
                            // pieces read.
                            bgrBuffer = preBuffer ;
                            offsetBgrBuffer = readed;
                            // The piece lengths follow the same last, first and middle rule as
                            // above, counted in stored bytes.
                            if ( i == stripSpan - 1 )
                                endNr = _bytes / bytesPerPixel * (bytesPerPixel + extraSamplesCount) - readed;
                            else if ( i == 0 )
                                endNr = (cut - span) / bytesPerPixel *
                                        (bytesPerPixel + extraSamplesCount);
                            else
                                endNr = cut / bytesPerPixel *
                                        (bytesPerPixel + extraSamplesCount);
                        }
                    }
                    else
                    {
                        // For strips, rowsPerStrip is the row count per
                        // strip. The row inside the strip is also divided by the scale factor.
                        stripIndex = row / rowsPerStrip ;
                        // The strip index uses the full row, while the row inside the strip is
                        // divided by jpegScale.
                        stripRow = row % rowsPerStrip / jpegScale;
                        tempStripsInfo = stripInfos[ stripIndex ];

                        if ( extraSamplesCount > 0 )
                        {
                            // Example: realLineWidth 300 with bytesPerPixel 3 and one extra sample
                            // is 100 pixels, or 400 stored bytes per row; stripRow 2 and _start 30
                            // give StripOffsets + 800 + 40.
                            startPtr = tempStripsInfo.StripOffsets +
                                       (realLineWidth / bytesPerPixel) * (bytesPerPixel + extraSamplesCount) * stripRow
                                       + _start / bytesPerPixel * (bytesPerPixel + extraSamplesCount);

                            // The whole stored run goes into preBuffer from index 0, since a strip
                            // line is read in one piece.
                            bgrBuffer = preBuffer ;
                            offsetBgrBuffer = 0 ;
                            endNr = _bytes / bytesPerPixel * (bytesPerPixel+extraSamplesCount);
                        }
                        else
                        {
                            // The 64-bit products keep the file offset from overflowing int for
                            // large strips.
                            startPtr = tempStripsInfo.StripOffsets +
                                       (long)realLineWidth  * (long)stripRow + (long)_start;

                            // Without extra samples the bytes are read straight into the caller's
                            // buffer.
                            bgrBuffer = _buffer;
                            offsetBgrBuffer = _offset;
                            endNr = _bytes ;
                        }
                    }

                    // When the first flag is set, reading goes through decodeLine, which is given
                    // the strip or tile index. Otherwise the computed absolute file offset is read
                    // directly.
                    if ( FIsCompressed )
                        readNow = lay.decodeLine(
                                               bgrBuffer        , offsetBgrBuffer ,
                                               stripRow         ,
                                               span             , endNr           ,
                                               stripIndex
                                              ) ;
                    else
                    {
                        // Uncompressed reads seek to the absolute offset; the count actually
                        // returned by Read, not endNr, is added to readed.
                        fileStream.Position = startPtr ;
                        readNow = fileStream.Read( bgrBuffer, offsetBgrBuffer, endNr );
                    }

                    // Later tiles start at the beginning of their row, so span is cleared after
                    // the first pass.
                    span = 0;
                    readed = readed + readNow ;
                }

                // Extra-sample data is packed into output pixels here, and the channel swap below
                // is skipped.
                if ( extraSamplesCount > 0 )
                {
                    lay.ConvertToBGR( _bytes, bytesPerPixel, ref count, ref startPtr, ref preBuffer, ref restorBuffer,
                                      _buffer, ref swapBuffer, _offset, ref offsetTemp, ref offsetRestore ) ;
                    return readed;
                }

                // Only uncompressed 24-bit data continues on to the channel swap; all other
                // layouts are returned as read.
                if (( realBitCount != 24 ) || FIsCompressed )
                    return readed;

                // swapBuffer and preBuffer both point at _buffer here, so the loop swaps the first
                // and third byte of each 3-byte pixel in place. Example: bytes 10, 20, 30 become
                // 30, 20, 10.
                count    = _bytes / 3 ;
                startPtr = 0 ;
                swapBuffer   = _buffer ;
                offsetTemp   = _offset ;
                preBuffer    = _buffer ;
                offsetSwap   = _offset + 2 ;
                for ( int i = 1 ; i <= count ; i++ )
                {
                    byte swp ;
                    swp = swapBuffer[ offsetTemp ];
                    swapBuffer[ offsetTemp ] = preBuffer[ offsetSwap ] ;
                    preBuffer[ offsetSwap ] = swp ;

                    offsetSwap += 3 ;
                    offsetTemp += 3 ;
                }

            }
            catch( Exception )
            {
                 // The original exception is not kept; callers receive the file read message with
                 // the layer path.
                 throw new EGIS_Exception(
                                          __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ),
                                          lay.Path ,
                                          0
                                         );
            }

            return readed;
        }

        /// <summary>
        /// With more than three bands and a filled lineAlphaBuffer, copies its first _bytes entries
        /// to _buffer at _offset; _linenr and _start are not used on that path, and any other case
        /// is passed to the base class.
        /// </summary>
        protected internal override int getAlphaLine(
                                                ref byte[] _buffer,
                                                int        _offset,
                                                int        _linenr,
                                                int        _start,
                                                int        _bytes
                                               )
        {
            // Layers with three bands or fewer, or with no alpha line stored, fall back to the
            // base implementation.
            if ( FBandsCount <= 3 || lineAlphaBuffer == null )
                return base.getAlphaLine(ref _buffer, _offset, _linenr, _start, _bytes);

            for (int i = 0 ; i <= _bytes - 1 ; i++)
                _buffer[ i + _offset ] = lineAlphaBuffer[ i ] ;

            // The full requested length is reported, since the copy is not limited by the alpha
            // buffer's own length.
            return _bytes;
        }

        /// <summary>
        /// Renders a grid line as three colour bytes per cell. _bytes / 3 cells are produced,
        /// starting at cell _start / 3, from whichever sample array getNativeLine filled.
        /// </summary>
        protected internal override int getGridLine(
                                                 ref byte[] _buffer,
                                                 int        _offset,
                                                 int        _linenr,
                                                 int        _start,
                                                 int        _bytes
                                                )
        {
            DRAROVEL_LayerTIFF lay ;
            int i, j, start, pos, r, g ;

            float[] line ;

            int mul ;

            lay = this ;
            try
            {

                // mul is the cell count, since every output cell takes three bytes; it later
                // becomes the end index in the sample array.
                mul = _bytes / 3 ;
                j = _linenr;
                r = _bytes ;

                // start converts the byte offset to a cell index; for example _start 30 is cell
                // 10.
                start = _start / 3 ;

                i = 0 ;

                // The native line is fetched only when the cached line number differs from the
                // request. Otherwise the full line cached by the previous call is used again, from
                // the requested start cell.
                if ( FLineNr != j )
                {
                    // When FUpdateExtent is set, prepareMinMaxZ(-1) runs before the new line is
                    // fetched.
                    if ( FUpdateExtent )
                        lay.prepareMinMaxZ( -1 ) ;

                    line = null ;
                    // A fresh line is fetched starting at cell start, so i stays 0 and the sample
                    // arrays are read from their index 0.
                    getNativeLine(ref line, j, start, mul);
                }
                else
                    i = start ;

                pos = 0 ;
                // Example: 100 cells from a cached line with start 10 reads indices 10 to 109.
                mul = mul + i;

                // The sample array is chosen in this order: FData32, then FData16 when FIsFloat16,
                // then FData when FIsUInt16, else FDataInt.
                if (FData32 != null)
                {
                    // The loop stops one cell short; the last cell is handled after it.
                    for (int k = i; k <= mul - 2; k++)
                    {
                        // A cell equal to FNoDataValue gets colorNoData and also turns on
                        // makeTransparent for the layer.
                        if ( FData32[ k ] == FNoDataValue )
                        {
                            r = colorNoData ;
                            // The colour's low byte goes first. Example: 0x00112233 is written as
                            // 0x33, 0x22, 0x11.
                            _buffer[ _offset + pos ] = (byte)(r ) ;
                            _buffer[ _offset + pos + 1 ] = (byte)( r >> 8 ) ;
                            _buffer[ _offset + pos + 2 ] = (byte)( r >> 16 ) ;
                            makeTransparent = true ;
                        }
                        else
                        {
                            r = (int)GetColorRamp( FData32[k] ) ;
                            _buffer[ _offset + pos ] = (byte)(r ) ;
                            _buffer[ _offset + pos + 1 ] = (byte)( r >> 8 ) ;
                            _buffer[ _offset + pos + 2 ] = (byte)( r >> 16 ) ;
                        }
                        pos = pos + 3;
                    }

                    // The last cell is written with unsigned shifts, which yields the same three
                    // bytes as the loop's signed shifts.
                    if ( FData32[ mul - 1 ] == FNoDataValue )
                    {
                        g = colorNoData ;
                        makeTransparent = true ;
                    }
                    else
                        g = (int)GetColorRamp( FData32[ mul - 1 ] )  ;


                    _buffer[ _offset + pos ] = (byte)(g ) ;
                    g = (int)((uint)g >> 8) ;

                    _buffer[ _offset + pos + 1 ] = (byte)((int)g) ;
                    g = (int)((uint)g >> 8) ;

                    _buffer[ _offset + pos + 2 ] = (byte)((int)g) ;
                }
                else if (FIsFloat16)
                {
                    // This branch reads FData16 for float16 data.
                    for (int k = i; k <= mul - 2; k++)
                    {
                        // Inside the loop a sample less than or equal to FNoDataValue counts as
                        // no-data.
                        if ( FData16[ k ] <= FNoDataValue )
                        {
                            g = colorNoData ;
                            makeTransparent = true ;
                        }
                        else
                            g = (int)GetColorRamp( FData16[k] ) ;

                        _buffer[ _offset + pos ] = (byte)(g ) ;
                        g = (int)((uint)g >> 8) ;

                        _buffer[ _offset + pos + 1 ] = (byte)((int)g) ;
                        g = (int)((uint)g >> 8) ;

                        _buffer[ _offset + pos + 2 ] = (byte)((int)g) ;
                        pos = pos + 3;
                    }

                    if ( FData16[ mul - 1 ] == FNoDataValue )
                    {
                        g = colorNoData ;
                        makeTransparent = true ;
                    }
                    else
                        g = (int)GetColorRamp( FData16[ mul - 1 ] ) ;

                    _buffer[ _offset + pos ] = (byte)(g ) ;
                    g = (int)((uint)g >> 8) ;

                    _buffer[ _offset + pos + 1 ] = (byte)((int)g) ;
                    g = (int)((uint)g >> 8) ;

                    _buffer[ _offset + pos + 2 ] = (byte)((int)g) ;
                }
                else if (FIsUInt16)
                {
                    // This branch reads the FData array for unsigned 16-bit data.
                    for (int k = i; k <= mul - 2; k++)
                    {
                        if ( FData[ k ] <= FNoDataValue )
                        {
                            g = colorNoData ;
                            makeTransparent = true ;
                        }
                        else
                            g = (int)GetColorRamp( FData[k] ) ;

                        _buffer[ _offset + pos ] = (byte)(g ) ;
                        g = (int)((uint)g >> 8) ;

                        _buffer[ _offset + pos + 1 ] = (byte)((int)g) ;
                        g = (int)((uint)g >> 8) ;

                        _buffer[ _offset + pos + 2 ] = (byte)((int)g) ;
                        pos = pos + 3;
                    }

                    if ( FData[ mul - 1 ] <= FNoDataValue )
                    {
                        g = colorNoData ;
                        makeTransparent = true ;
                    }
                    else
                        g = (int)GetColorRamp( FData[ mul - 1 ] ) ;

                    _buffer[ _offset + pos ] = (byte)(g ) ;
                    g = (int)((uint)g >> 8) ;

                    _buffer[ _offset + pos + 1 ] = (byte)((int)g) ;
                    g = (int)((uint)g >> 8) ;

                    _buffer[ _offset + pos + 2 ] = (byte)((int)g) ;
                }
                else
                {
                    for (int k = i; k <= mul - 2; k++)
                    {
                        // Integer samples are compared as float against FNoDataValue and passed to
                        // GetColorRamp as uint.
                        if ( (float)FDataInt[ k ] == FNoDataValue )
                        {
                            g = colorNoData ;
                            makeTransparent = true ;
                        }
                        else
                            g = (int)GetColorRamp( (uint)FDataInt[k] ) ;

                        _buffer[ _offset + pos ] = (byte)(g ) ;
                        g = (int)((uint)g >> 8) ;

                        _buffer[ _offset + pos + 1 ] = (byte)((int)g) ;
                        g = (int)((uint)g >> 8) ;

                        _buffer[ _offset + pos + 2 ] = (byte)((int)g) ;
                        pos = pos + 3;
                    }
                    if ( (float)FDataInt[ mul - 1 ] == FNoDataValue )
                    {
                        g = colorNoData ;
                        makeTransparent = true ;
                    }
                    else
                        g = (int)GetColorRamp( (uint)FDataInt[ mul - 1 ] ) ;

                    _buffer[ _offset + pos ] = (byte)(g ) ;
                    g = (int)((uint)g >> 8) ;

                    _buffer[ _offset + pos + 1 ] = (byte)((int)g) ;
                    g = (int)((uint)g >> 8) ;

                    _buffer[ _offset + pos + 2 ] = (byte)((int)g) ;
                }
            }
            catch ( Exception )
            {
                throw new EGIS_Exception(
                                         __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ),
                                         lay.Path ,
                                         0
                                        );
            }

            // The requested byte count is returned whatever the branch, as long as no exception
            // occurred.
            return _bytes;
        }

        // GetLine.
        //
        // <param name="_buffer">buffer</param>
        // <param name="_offset">buffer offset</param>
        // <param name="_linenr">line number</param>
        // <param name="_start">start position</param>
        // <param name="_bytes">no of bytes</param>
        // <returns>Number of bytes read</returns>
        protected internal int getGridLine64(
                                              ref byte[] _buffer,
                                              int        _offset,
                                              int        _linenr,
                                              int        _start,
                                              int        _bytes
                                             )
        {
            // Follows the same cell, caching and colour-ramp steps as getGridLine, but only over
            // the double samples in FData64.
            DRAROVEL_LayerTIFF lay ;
            int i, j, start, pos, r, g ;

            float[] line ;

            int mul ;

            lay = this ;
            try
            {

                // mul is the number of three-byte cells requested, later shifted to an end index.
                mul = _bytes / 3 ;
                j = _linenr;
                r = _bytes ;

                start = _start / 3 ;

                i = 0 ;

                // A new native line is fetched only when FLineNr differs from the request;
                // otherwise the cached samples are used from cell start.
                if ( FLineNr != j )
                {
                    if ( FUpdateExtent )
                        lay.prepareMinMaxZ( -1 ) ;

                    line = null ;
                    getNativeLine(ref line, j, start, mul);
                }
                else
                    i = start ;

                pos = 0 ;
                mul = mul + i;


                // When FData64 is null no bytes are written, yet _bytes is still returned.
                if (FData64 != null)
                {
                    for (int k = i; k <= mul - 2; k++)
                    {
                        // FNoDataValue is widened to double before the comparison.
                        if ( FData64[ k ] == (double)FNoDataValue )
                        {
                            r = colorNoData ;
                            // Low byte first, as in getGridLine.
                            _buffer[ _offset + pos ] = (byte)(r ) ;
                            _buffer[ _offset + pos + 1 ] = (byte)( r >> 8 ) ;
                            _buffer[ _offset + pos + 2 ] = (byte)( r >> 16 ) ;
                            makeTransparent = true ;
                        }
                        else
                        {
                            r = (int)GetColorRamp( FData64[k] ) ;
                            _buffer[ _offset + pos ] = (byte)(r ) ;
                            _buffer[ _offset + pos + 1 ] = (byte)( r >> 8 ) ;
                            _buffer[ _offset + pos + 2 ] = (byte)( r >> 16 ) ;
                        }
                        pos = pos + 3;
                    }

                    // The last cell is handled outside the loop with unsigned shifts, giving the
                    // same bytes.
                    if ( FData64[ mul - 1 ] == (double)FNoDataValue )
                    {
                        g = colorNoData ;
                        makeTransparent = true ;
                    }
                    else
                        g = (int)GetColorRamp( FData64[ mul - 1 ] )  ;


                    _buffer[ _offset + pos ] = (byte)(g ) ;
                    g = (int)((uint)g >> 8) ;

                    _buffer[ _offset + pos + 1 ] = (byte)((int)g) ;
                    g = (int)((uint)g >> 8) ;

                    _buffer[ _offset + pos + 2 ] = (byte)((int)g) ;
                }
            }
            catch ( Exception )
            {
                // Any failure becomes the file read error with the layer path.
                throw new EGIS_Exception(
                                         __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ),
                                         lay.Path ,
                                         0
                                        );
            }

            return _bytes;
        }

        // GetLine.
        //
        // <param name="_buffer">buffer</param>
        // <param name="_offset">buffer offset</param>
        // <param name="_linenr">line number</param>
        // <param name="_start">start position</param>
        // <param name="_bytes">no of bytes</param>
        // <returns>Number of bytes read</returns>
        protected internal int getGridLine48(
                                              ref byte[] _buffer,
                                              int        _offset,
                                              int        _linenr,
                                              int        _start,
                                              int        _bytes
                                             )
        {
            // Reads 16-bit samples for one band straight from the file and colours them, without
            // going through getNativeLine or the cached sample arrays.
            DRAROVEL_LayerTIFF lay ;
            int i, j, g;
            long startPtr;
            int mul;
            ushort[] line = null ;
            int position ;
            DRAROVEL_FileTIFF_StripInfo64 info ;
            int rowLen ;
            ushort temp16;
            int pos, rl, band, stride, cc;

            lay = this ;
            try
            {

                mul = _bytes / 3 ;
                j = _linenr;

                pos = 0 ;

                // Select band
                if( FGridBand < 1 )
                    band = 0 ;
                else
                    band = FGridBand - 1;

                // cc is the strip holding row j and rl the row inside it.
                cc = j / rowsPerStrip ;
                rl = j % rowsPerStrip;
                // Interleaved data keeps three samples per pixel, so the chosen band is every
                // third sample starting at index band.
                if ( !isPlanar )
                {
                    stride     = 3;
                    i          = band ;
                    position   = cc ;
                    info       = stripInfos[ position ] ;

                    // _bytes is three times the cell count, so reading _bytes samples covers mul
                    // pixels of three samples each.
                    LorlaRel.RTL.__Global.SetLength<ushort>( ref line, _bytes );
                    // realLineWidth and _start count samples here, and multiplying by 2 converts
                    // them to byte offsets.
                    startPtr = ( info.StripOffsets +
                                    ( (long)( realLineWidth * rl ) + _start ) * 2 );
                    fileStream.Position = startPtr ;
                    // Samples are read one at a time into line.
                    for ( int k = 0; k <= _bytes - 1 ; k++)
                        fileStream.Read( ref line[ k ] );
                }
                else
                {
                    // Planar data stores each band in its own strips, so one sample per cell is
                    // read from that band's strip.
                    stride    = 1;
                    i         = 0       ;
                    // Each band owns ceil(imageHeight / rowsPerStrip) strips. Example: imageHeight
                    // 1000 and rowsPerStrip 64 give 16 strips per band, so band index 2 at row 130
                    // (cc 2) uses entry 34.
                    position  = band * ( (imageHeight + rowsPerStrip - 1) / rowsPerStrip) + cc  ;
                    info      = stripInfos[ position ] ;
                    // rowLen is the byte length of one band row: one third of realLineWidth
                    // samples, 2 bytes each.
                    rowLen    = 2 * ( realLineWidth / 3 );
                    startPtr  = ( info.StripOffsets + rowLen * rl + _start / 3 * 2 ) ;
                    LorlaRel.RTL.__Global.SetLength<ushort>( ref line, mul );
                    fileStream.Position = startPtr ;
                    for ( int k = 0; k <= mul - 1; k++)
                        fileStream.Read( ref line[ k ] );
                }


                pos = 0 ;

                // Sample k of the chosen band sits at stride × k + i; the last cell is handled
                // after the loop.
                for (int k = 0; k <= mul - 2; k++)
                {
                    // When isBigEndian is set, each sample is
                    // byte-swapped before the no-data test and before colouring.
                    if ( isBigEndian )
                        temp16 = LorlaRel.RTL.__Global.Swap( line[ stride * k + i] );
                    else
                        temp16 =  line[ stride * k + i];

                    // The 16-bit sample is widened to float before it is compared with
                    // FNoDataValue.
                    if ( (float)(double)temp16 == FNoDataValue )
                    {
                        g = colorNoData ;
                        _buffer[ _offset + pos ] = (byte)(g ) ;
                        _buffer[ _offset + pos + 1 ] = (byte)( g >> 8 ) ;
                        _buffer[ _offset + pos + 2 ] = (byte)( g >> 16 ) ;
                        makeTransparent = true ;
                    }
                    else
                    {
                        // Valid samples are coloured through GetColorRamp and written low byte
                        // first.
                        g = (int)GetColorRamp( (uint)temp16 ) ;
                        _buffer[ _offset + pos ] = (byte)(g ) ;
                        _buffer[ _offset + pos + 1 ] = (byte)( g >> 8 ) ;
                        _buffer[ _offset + pos + 2 ] = (byte)( g >> 16 ) ;
                    }
                    pos = pos + 3;
                }

                // The last cell goes through the same byte-swap and no-data test as the loop.
                if ( isBigEndian )
                    temp16 = LorlaRel.RTL.__Global.Swap( line[ stride * (mul - 1) + i] );
                else
                    temp16 = line[ stride * (mul - 1) + i];

                if ( (float)(double)temp16 == FNoDataValue )
                {
                    g = colorNoData ;
                    makeTransparent = true ;
                }
                else
                    g = (int)GetColorRamp( (uint)temp16 )  ;

                // Unsigned shifts give the same three bytes as the signed shifts in the loop.
                _buffer[ _offset + pos ] = (byte)(g ) ;
                g = (int)((uint)g >> 8) ;

                _buffer[ _offset + pos + 1 ] = (byte)((int)g) ;
                g = (int)((uint)g >> 8) ;

                _buffer[ _offset + pos + 2 ] = (byte)((int)g) ;

                LorlaRel.RTL.__Global.SetLength<ushort>( ref line, mul ) ;
            }
            catch ( Exception )
            {
                // Read errors, including running past the stripInfos table or the file, end as the
                // file read error with the layer path.
                throw new EGIS_Exception(
                                         __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ),
                                         lay.Path ,
                                         0
                                        );
            }

            return _bytes;
        }

        #endregion ILayer_internal
    }
}
