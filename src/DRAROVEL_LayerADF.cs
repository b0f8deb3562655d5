/*
 * Reads a raster grid stored as a directory of files and serves it as a one-band, 24-bit pixel
 * layer. setUp reads the header, the stored value range, the bounds and the projection, works out
 * the image size, and opens the tile data stream and its per-tile index stream. Each row request
 * goes through lineToBuffer. It finds the tiles that cover the requested columns, lets
 * initTileInfo load each tile's index entry and header and pick a row reader, then has that reader
 * write one tile row into the shared FBuffer at the tile's column offset. getLine maps those
 * values to colours, while getNativeValue and getNativeLine copy raw values out. Alive and Dormant
 * open and release the streams between uses.
 */
using System;
using System.Drawing;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Specific layer class definition.<br />
    /// </summary>
    /// <remarks>
    ///   It is the class defining parameters and rules of a layer. It also
    ///   provides, by inheritance, a standard set of functions for
    ///   accessing and controlling the entire layer lifecycle (partially
    ///   implemented via LorlaRel_LayerAbstract class).<br />
    /// </remarks>
    public partial class DRAROVEL_LayerADF
        : DRAROVEL_LayerPixel
    {
        #region Private

        /// <summary>
        /// Path of the index stream FoafFile; openGridFile changes it together with the data file.
        /// </summary>
        private string   FADFOafPath;    // path for oaf file
        /// <summary>
        /// Ends with the directory separator when set from an .adf path in setUp, because the other
        /// file names are appended to it directly.
        /// </summary>
        private string   FPath;          // directory of the grid files
        /// <summary>
        /// Base file names for each vertically stacked grid file, filled by guessADFVersions; an
        /// entry left null means no file was found for that part, and its rows read as no-data.
        /// </summary>
        private string[] fADFExtensions; // list of Extensions
        /// <summary>
        /// Set in setUp to the number of vertically stacked grid files needed to cover the image
        /// height; 1 means a single file.
        /// </summary>
        private int      FStripsPerTile; // number of grid files
        /// <summary>
        /// Which stacked grid file fileStream and FoafFile currently point at; lineToBuffer
        /// compares it with the file a requested row belongs to.
        /// </summary>
        private int      FCurFileIdx;    // index of the opened grid file
        /// <summary>
        /// Index stream: after a 100-byte header it holds one 8-byte entry per tile, a big-endian
        /// offset and a byte count, both in 2-byte units.
        /// </summary>
        private DRAROVEL_FileStream FoafFile;
        /// <summary>
        /// Tile size in pixels, read from the header from byte 288 on; FTileWidth is also the
        /// column stride of FBuffer.
        /// </summary>
        private int      FTileWidth;
        private int      FTileHeight;
        /// <summary>
        /// Also the number of slots in FTiles and the step between tile indices of successive tile
        /// rows.
        /// </summary>
        private int      FTilesPerLine;  // number of tiles per line
        private int      FTilesPerColumn; // number of tile rows in one grid file
        /// <summary>
        /// One T_TileInfo per tile column, reused for every tile row; slot i % FTilesPerLine is
        /// overwritten when a different tile index lands in it.
        /// </summary>
        private DRAROVEL_List FTiles;
        
        /// <summary>
        /// Cell type from the header: 1 selects integer tiles with per-tile readers, 2 selects
        /// big-endian float tiles; setUp aborts on any other value.
        /// </summary>
        private UInt32   FDifType;
        /// <summary>
        /// Row last read across the full image width, or -1 after a partial read; getLine,
        /// getNativeValue and getNativeLine skip lineToBuffer when it matches.
        /// </summary>
        private int      FLastRequestedLine;
        /// <summary>
        /// Start column and row of the last partial read, used by lineToBuffer to skip repeated
        /// single-pixel requests.
        /// </summary>
        private int      FLastRequestedPixel;
        private int      FLastRequestedBitmapLine;
        /// <summary>
        /// Decoded values of one image row, indexed by image column; sized FTilesPerLine *
        /// FTileWidth, so it can be wider than FBitWidth when the last tile column reaches past the
        /// image.
        /// </summary>
        private float[]  FBuffer;
        private bool     FBufferModified;
        /// <summary>
        /// Set once openGridFile has filled FBuffer with no-data, and cleared after each successful
        /// row read, so repeated misses on an absent file don't refill it.
        /// </summary>
        private bool     FBufferCleared;

        //converting a line from the layer units to the requested bitmap format
        protected void getConstLine(float[] _buffer, int _offset, int _linenr, Object _obj)
        {
            // result buffer
            float[] data = _buffer;
            int ptr = _offset;

            // Every pixel of the row gets the tile's minVal, across the full tile width rather
            // than localWidth; in a clipped last column the extra values land in the spare part of
            // FBuffer past FBitWidth.
            for (var ii = 1; ii <= FTileWidth; ii++)
            {
                data[ptr] = (float)((_obj as T_TileInfo).minVal);
                ptr++;
            }
        }

        /// <summary>
        /// Decodes a row of a 1-bit tile: bits are taken most significant first, a set bit giving
        /// minVal + 1 and a clear bit minVal.
        /// </summary>
        protected void get1BitLine(float[] _buffer, int _offset, int _linenr, Object _obj)
        {
            // result buffer
            float[] data;
            int ptr;

            // buffer
            byte[] buffer = null;  // line buffer
            byte mask;
            int bufPtr; // pointer into the input buffer
            int idx;
            int last;
            int wid_bytes;
            int width;

            width = (_obj as T_TileInfo).localWidth;
            // Rows are padded to whole bytes, so a row can be reached by a direct seek; e.g. a
            // localWidth of 10 takes 2 bytes per row, and row 3 starts 6 bytes after the tile's
            // data offset.
            wid_bytes = (width + 7) / 8;

            LorlaRel.RTL.__Global.SetLength(ref buffer, wid_bytes);

            fileStream.Seek((_obj as T_TileInfo).listStripInfo[0].StripOffsets + (_linenr * wid_bytes), System.IO.SeekOrigin.Begin);
            fileStream.Read(buffer, wid_bytes);

            bufPtr = 0;

            data = _buffer;
            ptr = _offset;
            mask = 0x80;
            for (idx = 0, last = width - 1; idx <= last; idx++)
            {
                if ((buffer[bufPtr] & mask) == mask)
                    data[ptr] = (float)((_obj as T_TileInfo).minVal + 1);
                else
                    data[ptr] = (float)((_obj as T_TileInfo).minVal);

                ptr++;
                mask >>= 1;
                // After eight pixels the mask has shifted to zero, so the next byte is started
                // from its top bit again.
                if (mask == 0)
                {
                    bufPtr++;
                    mask = 0x80;
                }
            }
            buffer = null;
        }

        /// <summary>
        /// Decodes a row of an 8-bit tile: each unsigned byte is added to minVal, e.g. minVal 100
        /// and byte 7 give 107. Rows are localWidth bytes apart, so a clipped last tile column uses
        /// a shorter stride.
        /// </summary>
        protected void get8BitLine(float[] _buffer, int _offset, int _linenr, Object _obj)
        {
            // result buffer
            float[] data;
            int ptr;

            // buffer
            byte[] buffer = null;// line buffer
            byte b;     // one byte from input buffer
            int bufPtr; // pointer into the input buffer
            int idx;
            int offset;

            data = _buffer;
            ptr = _offset;
            offset = (_obj as T_TileInfo).localWidth;

            LorlaRel.RTL.__Global.SetLength(ref buffer, offset);

            fileStream.Seek((_obj as T_TileInfo).listStripInfo[0].StripOffsets + (_linenr * offset), System.IO.SeekOrigin.Begin);
            fileStream.Read(buffer, offset);
            bufPtr = 0;
            for (idx = 0; idx <= offset - 1; idx++)
            {
                b = buffer[bufPtr];
                data[ptr] = (float)((_obj as T_TileInfo).minVal + b);
                ptr++;
                bufPtr++;
            }


            buffer = null;
        }

        /// <summary>
        /// Reads a row of a float tile as 4-byte big-endian values converted by SwapSingle; no
        /// minVal is added.
        /// </summary>
        protected void getFloatLine
            (
                float[] _buffer,
                int     _offset,
                int     _linenr,
                Object  _obj
            )
        {
            float[] data;
            int     ptr ;

            byte[] buffer = null;  // line buffer
            int idx;
            int width;
            int bytes_to_read;

            data = _buffer;
            ptr = _offset ;
            width = (_obj as T_TileInfo).localWidth;
            bytes_to_read = width * 4;

            // if counters is too big or empty just ignore it
            if ((_obj as T_TileInfo).listStripInfo[0].StripByteCounts > 4 * FTileWidth * FTileWidth
                || (_obj as T_TileInfo).listStripInfo[0].StripByteCounts == 0
               )
            {
                for (idx = 0; idx <= (width - 1); idx++)
                {
                    data[ptr + idx] = FNoDataValue;
                }
                return;
            }

            LorlaRel.RTL.__Global.SetLength(ref buffer, bytes_to_read);

            // The row stride is the full FTileWidth * 4 bytes even when only localWidth values are
            // read; e.g. with tile width 256, row 2 begins 2048 bytes after the data offset.
            fileStream.Seek((_obj as T_TileInfo).listStripInfo[0].StripOffsets + (_linenr * (FTileWidth * 4)), System.IO.SeekOrigin.Begin);
            fileStream.Read(buffer, bytes_to_read);
            for (idx = 0; idx <= width - 1; idx++)
            {
                data[ptr + idx] = __Global.SwapSingle(buffer, 4 * idx);
            }
            
            buffer = null;
        }

        /// <summary>
        /// Decodes one row from a tile made of runs. A control byte above 0x7F stands for 256 minus
        /// that byte no-data pixels. Any other control byte is a count of literal bytes that
        /// follow, each giving minVal plus the byte. The whole tile is read and walked from its
        /// start on each call, because the row is found only by counting pixels through the runs.
        /// </summary>
        protected void getLiteralRunsLineD7(float[] _buffer, int _offset, int _linenr, Object _obj)
        {
            float[] data;
            int ptr;
            byte[] buffer = null;  // line buffer
            int idx;
            int width;
            int count;
            int eof;
            int bufPtr;
            int curLine;
            bool noDataFlag;
            int pkSize;
            int pixTemp;
            int dif_count;

            data = _buffer;
            ptr = _offset;

            // eof is the tile's byte count after initTileInfo has removed its header bytes.
            eof = (int)((_obj as T_TileInfo).listStripInfo[0].StripByteCounts);
            LorlaRel.RTL.__Global.SetLength(ref buffer, eof);

            fileStream.Seek((_obj as T_TileInfo).listStripInfo[0].StripOffsets, System.IO.SeekOrigin.Begin);
            fileStream.Read(buffer, eof);
            width = (_obj as T_TileInfo).localWidth;
            // curLine is the tile row the decoded pixels are currently in; pixTemp holds the
            // pixels counted in that row but not yet consumed.
            curLine = 0;
            idx = 0;

            bufPtr = idx;
            // Each literal pixel is one byte, so pixels skipped from a run move bufPtr one byte
            // each.
            pkSize = 1;
            pixTemp = 0;
            
            while (true)
            {
                if (buffer[idx] > 0x7F)
                {
                    // run mode                    
                    count = 256 - buffer[idx];
                    idx++;
                    
                    // Run-mode pixels carry no data bytes, so idx only passes the control byte and
                    // bufPtr is not used for them.
                    noDataFlag = true;
                }
                else
                {
                    //load mode
                    count = buffer[idx];
                    idx++;
                    // bufPtr marks the first literal byte, while idx jumps past all of them to the
                    // next control byte.
                    bufPtr = idx;
                    idx += count;

                    noDataFlag = false;
                }
                if (count > 0)
                {
                    dif_count = count;
                    pixTemp += (count);
                    // On the wanted row the pending pixels, clipped to the width still missing,
                    // are written and width shrinks. On earlier rows a run that passes the row end
                    // is moved into the next row. E.g. tile width 4, wanted row 1, a 6-byte
                    // literal run: 4 pixels complete row 0, pixTemp becomes 2, and bufPtr skips 4
                    // bytes, so the last 2 bytes start row 1.
                    do
                    {
                        if (_linenr == curLine)
                        {
                            if (pixTemp > width)
                            {
                                pixTemp = width;
                            }
                            if (noDataFlag == true)
                            {
                                for (int i = 1; i <= pixTemp; i++)
                                {
                                    data[ptr] = FNoDataValue;
                                    ptr++;
                                }
                            }
                            else
                             {
                                for (int i = 1; i <= (pixTemp); i++)  
                                {
                                    data[ptr] = (float)(buffer[bufPtr] + (_obj as T_TileInfo).minVal);
                                    ptr++;
                                    bufPtr++;
                                }
                            }
                            dif_count = 0;
                            width -= pixTemp;
                            pixTemp = 0;
                        }
                        else
                        {
                            // Only when the counted pixels reach the tile width does the row end;
                            // shorter runs stay counted in pixTemp until a later run crosses the
                            // boundary.
                            if (pixTemp >= FTileWidth)
                            {
                                curLine++;
                                pixTemp -= FTileWidth;
                                dif_count = pixTemp;
                                bufPtr += (count - dif_count) * pkSize;
                            }
                            else
                            {
                                dif_count = 0;
                            }
                        }
                        
                    } while (dif_count > 0);
                }
                // Decoding stops once the wanted row is complete or the tile's bytes are used up;
                // in the second case the unfilled part of the row keeps what FBuffer held before.
                if (width <= 0)
                    break;
                if (idx >= eof)
                    break;
            }
            buffer = null;
        }

        /// <summary>
        /// Decodes one row from a tile made only of control bytes: a byte above 0x7F gives 256
        /// minus it no-data pixels, any other byte gives that many pixels of minVal. No data bytes
        /// follow, so idx moves one byte per run. Here bufPtr counts pending pixels in the current
        /// tile row, as pixTemp does in getLiteralRunsLineD7.
        /// </summary>
        protected void getLiteralRunsLineDF(float[] _buffer, int _offset, int _linenr, Object _obj)
        {

            float[] data;
            int ptr;
            byte[] buffer = null;  // line buffer
            int idx;
            int width;
            int count;
            int eof;
            int bufPtr;
            int curLine;
            float pixVal;
            int dif_count;

            data = _buffer;
            ptr = _offset;

            eof = (int)((_obj as T_TileInfo).listStripInfo[0].StripByteCounts);
            LorlaRel.RTL.__Global.SetLength(ref buffer, eof);

            fileStream.Seek((_obj as T_TileInfo).listStripInfo[0].StripOffsets, System.IO.SeekOrigin.Begin);
            fileStream.Read(buffer, eof);
           

            width = (_obj as T_TileInfo).localWidth;
            curLine = 0;
            idx = 0;
            bufPtr = 0;

            while (true)
            {
                // E.g. control byte 0xFD gives 3 no-data pixels, and 0x05 gives 5 pixels of
                // minVal.
                if (buffer[idx] > 0x7F)
                {
                    // run mode                    
                    count = 256 - buffer[idx];
                    pixVal = FNoDataValue;
                }
                else
                {
                    //load mode
                    count = buffer[idx];
                    pixVal = (float)(_obj as T_TileInfo).minVal;
                }
                idx++;
                if (count > 0)
                {
                    dif_count = count;
                    bufPtr += (count);
                    do
                    {
                        // Row matching works as in getLiteralRunsLineD7: pending pixels are
                        // written only on the wanted row, clipped to the width left, while on
                        // earlier rows a run crossing the tile width carries its remainder into
                        // the next row.
                        if (_linenr == curLine)
                        {
                            if (bufPtr > width)
                            {
                                bufPtr = width;
                            }
                            for (int i = 1; i <= bufPtr; i++)
                            {
                                data[ptr] = pixVal;
                                ptr++;
                            }
                            dif_count = 0;
                            width -= bufPtr;
                            bufPtr = 0;
                        }
                        else
                        {
                            if (bufPtr >= FTileWidth)
                            {
                                curLine++;
                                bufPtr -= FTileWidth;
                                dif_count = bufPtr;
                            }
                            else
                            {
                                dif_count = 0;
                            }
                        }
                    }
                    while (dif_count > 0);
                }
                if (width <= 0)
                    break;
                if (idx >= eof)
                    break;
            }
            buffer = null;
        }

        /// <summary>
        /// Reads a row of a type-255 tile through the decoder set up by initDecoder, which leaves
        /// the unpacked bits in its decode state's LineBuffer. The bits are then expanded most
        /// significant first into minVal + 1 or minVal. Without a decoder the method returns and
        /// leaves the buffer as it was.
        /// </summary>
        protected void get1BitCCITTRLELine(float[] _buffer, int _offset, int _linenr, Object _obj)
        {
            // result buffer
            float[] data;
            int ptr;

            // buffer
            byte[] buffer = null;  // line buffer
            byte mask;
            int bufPtr; // pointer into the input buffer
            int idx;
            int last;
            T_TileInfo tileInfo ;

            tileInfo = (_obj as T_TileInfo);

            if (tileInfo.tileDecoder == null)
                return;

            tileInfo.tileDecoder.HuffmanRLEDecodeLine(_linenr);
            bufPtr = 0;

            DRAROVEL_FileTIFFDecodeState decState = tileInfo.tileDecoder.DecodeState;
            buffer = decState.LineBuffer;

            data = _buffer;
            ptr = _offset;
            mask = 0x80;
            // Unlike get1BitLine this expands the full FTileWidth, matching the RowPixels the
            // decoder was given.
            for (idx = 0, last = FTileWidth - 1; idx <= last; idx++)
            {
                if ((buffer[bufPtr] & mask) == mask)
                    data[ptr] = (float)(tileInfo.minVal + 1);
                else
                    data[ptr] = (float)(tileInfo.minVal);

                ptr++;
                mask >>= 1;
                if (mask == 0)
                {
                    bufPtr++;
                    mask = 0x80;
                }
            }
        }

        /* *** LINE READER *** */

        // reads the tiles of the requested line into the buffer
        protected void lineToBuffer
            (
             int _linenr,
             int _pixsta,
             int _pixels
            )
        {
            int ptrTiffPart;
            int chkBlockTiff;
            int lastIdx;
            int tilePos;
            int tileFIdx;
            int tileCol;
            string tifName = null;
            int colOffset;

            try
            {
                chkBlockTiff = _linenr;
                // Nothing is read when the row is already in FBuffer from a full-width read.
                if (FLastRequestedLine != chkBlockTiff)
                {
                    // After a partial read, a single-pixel request for the same row and start
                    // column is also served from FBuffer.
                    if (FLastRequestedLine == -1 )
                    {
                        if (_pixels == 1 && FLastRequestedPixel == _pixsta
                            && FLastRequestedBitmapLine == _linenr)
                        {
                            return;
                        }
                    }
                    
                    // Single-file case, e.g. FBitWidth 1000, FTileWidth 256, FTileHeight 4,
                    // FTilesPerLine 4, row 10, columns 300..499. The tile row starts at tile 8,
                    // and its last tile is 8 + 4 - 1 = 11. Column 300 lies in tile column 1, so
                    // reading starts at tile 9. Then (1000 - 300 - 200) / 256 = 1 tile on the
                    // right is dropped, leaving tiles 9 and 10.
                    if (FStripsPerTile <= 1)
                    {
                        tileFIdx = chkBlockTiff / FTileHeight * FTilesPerLine;
                        ptrTiffPart = tileFIdx + (FBitWidth + FTileWidth - 1) / FTileWidth - 1;
                        tileCol = _pixsta / FTileWidth;
                        tileFIdx += tileCol; 
                        ptrTiffPart -= (FBitWidth - _pixsta - _pixels) / FTileWidth;
                    }
                    else
                    {
                        // With stacked files each file holds FTilesPerColumn * FTileHeight rows.
                        // The row picks its file, switching files if needed, and is then made
                        // relative to that file before the same tile arithmetic.
                        int multiLine = FTilesPerColumn * FTileHeight;
                        int globLineNr = chkBlockTiff / multiLine;

                        if (globLineNr != FCurFileIdx)
                        {
                            if (!openGridFile(globLineNr, ref tifName))
                            {
                                // If no file exists for that part, openGridFile has filled FBuffer
                                // with no-data, and the cache fields stay as they were.
                                return;
                            }
                        }
                        chkBlockTiff -= globLineNr * multiLine;

                        tileFIdx = chkBlockTiff / FTileHeight * FTilesPerLine;
                        ptrTiffPart = tileFIdx + (FBitWidth + FTileWidth - 1) / FTileWidth - 1;
                        tileCol = _pixsta / FTileWidth;
                        tileFIdx += tileCol;
                        ptrTiffPart -= (FBitWidth - _pixsta - _pixels) / FTileWidth;
                    }

                    // colOffset places each tile row at its image column in FBuffer, so an FBuffer
                    // index equals an image column; tIdx is the matching FTiles slot.
                    colOffset = FTileWidth * tileCol;
                    int tIdx = tileCol;
                    
                    lastIdx = ptrTiffPart;
                    // tilePos is the row inside the tile, e.g. row 10 with tile height 4 is row 2
                    // of its tile.
                    tilePos = chkBlockTiff % FTileHeight;
                    for (int i = tileFIdx; i <= lastIdx; i++)
                    {
                        // initTileInfo must run first, because it loads the slot's offsets, minVal
                        // and row reader, which the call below uses.
                        initTileInfo(i);
                        (FTiles[tIdx] as T_TileInfo).GetTileLineFunc(FBuffer, colOffset, tilePos, FTiles[tIdx]);
                        tIdx++;
                        colOffset += FTileWidth;
                    }

                    // Only full-width reads are remembered by row. A partial read sets
                    // FLastRequestedLine to -1, so the next row request reads again, apart from
                    // the single-pixel case above.
                    if (_pixels == FBitWidth)
                    {
                        FLastRequestedLine = _linenr;
                    }
                    else
                    {
                        FLastRequestedLine = -1;
                        FLastRequestedPixel = _pixsta;
                        FLastRequestedBitmapLine = _linenr;
                    }
                    FBufferCleared = false;
                }
            }
            catch (Exception)
            {
                // Any failure while reading is reported as a file-read error for the layer path.
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD),
                                                            Path, 0);
            }
        }

        /// <summary>
        ///   Initialize decoder.
        /// </summary>
        protected internal void initDecoder(int _tileIdx)
        {
            T_TileInfo tileInfo;
            DRAROVEL_FileTIFFDecodeState decState = new DRAROVEL_FileTIFFDecodeState();

            // The decoder belongs to the tile column's slot, so a decoder left there from an
            // earlier tile is freed before a new one is made.
            tileInfo = FTiles[_tileIdx % FTilesPerLine] as T_TileInfo;

            if (tileInfo.tileDecoder != null)
            {
                object o_tileDecoder = tileInfo.tileDecoder;
                __Global.FreeObject(ref o_tileDecoder);
                tileInfo.tileDecoder = (LorlaRel.NDK.DRAROVEL_FileTIFFDecoder)(o_tileDecoder);
            }
            tileInfo.tileDecoder = new DRAROVEL_FileTIFFDecoder();

            // The decode state describes the tile as one strip of FTileHeight rows of FTileWidth
            // bits, read from the current data stream using the slot's strip info; CurStrip and
            // CurStripLine are set to 0 and -1 before SetUp.
            decState.Compression = DRAROVEL_CompressionType.gisCompressionTypeCCITTHuffmanRLE;
            decState.TiffStream = fileStream as DRAROVEL_FileStream;
            decState.StripList = tileInfo.listStripInfo;
            decState.RowsPerStrip = (uint)FTileHeight;
            decState.RowBytes = (uint)((FTileWidth + 7) / 8);
            decState.RowPixels = (uint)FTileWidth;
            decState.TotalRowsNo = FTileHeight;
            decState.CurStrip = 0;
            decState.CurStripLine = -1;
            tileInfo.tileDecoder.DecodeState = decState;
            tileInfo.tileDecoder.SetUp();
        }

        /// <summary>
        ///   Initialize tile info.
        /// </summary>
        protected internal void initTileInfo(int _tileIdx)
        {
            int         h;
            short       sSections = 0;
            UInt32      lCounts = 0;
            UInt32      lOffsets = 0;
            byte        sLength = 0;

            T_TileInfo tileInfo;

            int fileiIdx = (_tileIdx % FTilesPerLine);
            
            tileInfo = FTiles[fileiIdx] as T_TileInfo;


            // The slot already holds this tile, so its offsets, minVal and reader are reused; a
            // new tile in the same column overwrites them.
            if (tileInfo.initialized && tileInfo.tileIdx == _tileIdx)
            {
                return;
            }

            tileInfo.tileIdx = _tileIdx;

            // Clips the last tile column to the image, e.g. FBitWidth 1000 and tile width 256:
            // slot 3 ends at 1024, so localWidth is 256 - 24 = 232.
            h = (fileiIdx + 1) * FTileWidth;
                        
            if (FBitWidth < h)
            {
                tileInfo.localWidth = FTileWidth - (h - FBitWidth);
            }
            else
            {
                tileInfo.localWidth = FTileWidth;
            }

            // Index entries start after 100 bytes, at 8 bytes per tile; both values are big-endian
            // and counted in 2-byte units, hence the doubling.
            FoafFile.Seek((4 * 25) + (_tileIdx * 8), System.IO.SeekOrigin.Begin);
            // block table
            FoafFile.Read(ref lOffsets, 4);
            tileInfo.listStripInfo[0].StripOffsets = __Global.SwapLongInt(lOffsets) * 2;

            FoafFile.Read(ref lCounts, 4);
            tileInfo.listStripInfo[0].StripByteCounts = __Global.SwapLongInt(lCounts) * 2;


            // The tile starts with a 2-byte big-endian value, followed by a type byte that selects
            // the row reader.
            fileStream.Seek(tileInfo.listStripInfo[0].StripOffsets, System.IO.SeekOrigin.Begin);
            fileStream.Read(ref sSections, 2);
            sSections = __Global.SwapSmallint(sSections);

            fileStream.Seek(tileInfo.listStripInfo[0].StripOffsets + 2, System.IO.SeekOrigin.Begin);

            fileStream.Read(ref tileInfo.dataType, 1);

            // Integer grids choose a reader per tile type; an unknown type falls back to a
            // constant tile, and its type is forced to 0.
            if (FDifType == 1)
            {                
              switch (tileInfo.dataType)
              {
               case 0:
                 tileInfo.GetTileLineFunc = getConstLine ;
                    break;
               case 1:
                 tileInfo.GetTileLineFunc = get1BitLine ;
                    break;
               case 4:
                 tileInfo.GetTileLineFunc = get4BitLine ;
                    break;
               case 8:
                 tileInfo.GetTileLineFunc = get8BitLine;
                    break;
               case 16:
                 tileInfo.GetTileLineFunc = get16BitLine ;
                    break;
               case 207:
                 tileInfo.GetTileLineFunc = getLiteralRunsLineCF ;
                    break;
               case 215:
                 tileInfo.GetTileLineFunc = getLiteralRunsLineD7 ;
                    break;
               case 223:
                 tileInfo.GetTileLineFunc = getLiteralRunsLineDF ;
                    break;
               case 224: case 240: case 248: case 252:
                 tileInfo.GetTileLineFunc = getLengthEcodedLine ;
                    break;
               case 255:
                 tileInfo.GetTileLineFunc = get1BitCCITTRLELine ;
                    break;
               default :
                 tileInfo.GetTileLineFunc = getConstLine ;
                    tileInfo.dataType = 0;
                    break;
              }

              // Tallies the tile's type in __Global.lt_types and lt_types_count for tiles in the
              // last column, or in tile rows (_tileIdx + 1) / FTilesPerLine at or past FBitHeight
              // / 4 - 2. An entry equal to 0x33 marks the first unused slot, which takes the new
              // type with a count of 1.
              if (_tileIdx % FTilesPerLine == FTilesPerLine - 1 || 
                   (_tileIdx+1) / FTilesPerLine >= (FBitHeight / 4) - 2 )
              {

                int idx = 0 ;
                for (; idx < __Global.lt_types.Length; idx++)
                {
                    if (__Global.lt_types[idx] == tileInfo.dataType || __Global.lt_types[idx] == 0x33)
                        break;
                }
                if (__Global.lt_types[idx] == 0x33)
                {
                    __Global.lt_types[idx] = tileInfo.dataType;
                    __Global.lt_types_count[idx] = 1;
                }
                else
                {
                    __Global.lt_types_count[idx]++;
                }
              }

                // The next byte gives the size of the stored minimum value; 127 is treated as 4.
                fileStream.Read(ref sLength, 1);
                if (sLength == 127)
                    sLength = 4;
                // minVal is read big-endian at the given size. For size 8 only 4 bytes are read.
                // Any other size reads nothing, leaves minVal unchanged and counts as 4 bytes.
                switch (sLength)
                {
                    case 0:
                        tileInfo.minVal = 0;
                        break;
                    case 1:
                        tileInfo.minVal = 0;
                        fileStream.Read(ref tileInfo.minVal, 1);
                        break;
                    case 2:
                        fileStream.Read(ref sSections, 2);
                        tileInfo.minVal = __Global.SwapSmallint(sSections);
                        break;
                    case 4:
                        fileStream.Read(ref lCounts, 4);
                        tileInfo.minVal = (int)(__Global.SwapLongInt(lCounts));
                        break;
                    case 8:
                        fileStream.Read(ref lOffsets, 4);
                        tileInfo.minVal = (int)(__Global.SwapLongInt(lOffsets));
                        break;
                    default:
                        sLength = 4;
                        break;
                }
                // Moves the tile's data range past its header: the leading 2-byte value, the type
                // and size bytes, then the minimum. E.g. a 2-byte minimum moves the offset by 6
                // and cuts the byte count by 4.
                tileInfo.listStripInfo[0].StripByteCounts -= 2 + sLength;
                tileInfo.listStripInfo[0].StripOffsets += 4 + sLength;

                tileInfo.initialized = true ;
                
                // Type-255 tiles also need a decoder, which reads from the offset just set.
                if (tileInfo.dataType == 255)
                {
                    initDecoder(_tileIdx) ;
                }

            }
            else
            {
                // Float grids use one reader for every tile and only skip the leading 2-byte
                // value; minVal and the byte count stay as read.
                tileInfo.GetTileLineFunc = getFloatLine;
                tileInfo.listStripInfo[0].StripOffsets += 2;
                tileInfo.initialized = true ;
            }
        }

        /// <inheritdoc/>
        protected internal override unsafe void setUp()
        {
            DRAROVEL_Extent extent, ext;

            int idx;
            UInt32 lHelp = 0;
            string filePath;
            
            extent = __Global.GisExtent(0, 0, 0, 0);
            ext = default(DRAROVEL_Extent);

            try
            {
                // Supprt for ADF stadard
                string fileExt = __Global.GetFileExt(Path);
                // An .adf path is replaced by hdr.dat in the same directory, and that directory
                // becomes FPath for all the other files.
                if (fileExt == ".adf")
                {
                    FPath = __Global.GetFileDir(Path);
                    if (FPath[__Global.StringLast(FPath)] != DRAROVEL_EnvironmentInfo.DirSep)
                        FPath += DRAROVEL_EnvironmentInfo.DirSep;
                    Path = FPath + "hdr.dat";
                }

                filePath = Path;
                
                if (__Global.SafeFileExists(filePath))
                {
                    {
                        try
                        {
                            fileStream = new DRAROVEL_BufferedFileStream(filePath, DRAROVEL_StreamMode.gisStreamRead);
                            // The cell type sits at byte 16 of the header, big-endian like every
                            // number in these files. It fixes the no-data value: the smallest
                            // 32-bit integer for integer grids, float.MinValue for float grids.
                            fileStream.Seek(16, System.IO.SeekOrigin.Begin);
                            fileStream.Read(ref lHelp, 4);
                            FDifType = __Global.SwapLongInt(lHelp);

                            if (FDifType == 1)
                            {
                                FNoDataValue = - 2147483648;
                            }
                            else if (FDifType == 2)
                            {
                                FNoDataValue = float.MinValue;
                            }
                            else
                            {
                                LorlaRel.RTL.__Global.Abort();
                            }
                            
                            Params.Pixel.GridNoValue = FNoDataValue;
                            
                            redTransp[0] = 1;
                            greenTransp[0] = 1;
                            blueTransp[0] = 1;

                            // Cell sizes are big-endian doubles at byte 256; the Y size is stored
                            // negated, so FBitHeight below divides by -scaleY.
                            fileStream.Seek(256, System.IO.SeekOrigin.Begin);
                            scaleX = readDoubleBE();
                            scaleY = -readDoubleBE();

                            // From byte 288 come tiles per row, tile rows per file, tile width,
                            // one skipped value, then tile height.
                            fileStream.Seek(288, System.IO.SeekOrigin.Begin);
                            fileStream.Read(ref lHelp, 4);
                            FTilesPerLine = (int)__Global.SwapLongInt(lHelp);
                            fileStream.Read(ref lHelp, 4);
                            FTilesPerColumn = (int)(__Global.SwapLongInt(lHelp));
                            fileStream.Read(ref lHelp, 4);
                            FTileWidth = (int)(__Global.SwapLongInt(lHelp));
                            fileStream.Read(ref lHelp, 4);
                            fileStream.Read(ref lHelp, 4);
                            FTileHeight = (int)(__Global.SwapLongInt(lHelp));
                        }
                        finally
                        {
                            // The header stream is needed only here and is released even when
                            // reading fails.
                            object o_fileStream = fileStream;
                            __Global.FreeObject(ref o_fileStream);
                            fileStream = (DRAROVEL_BaseStream)(o_fileStream);
                        }
                    }
                }
                else
                {
                    Extent = extent;
                }

                // Stored minimum and maximum values; when both are zero they are computed later by
                // prepareMinMaxZ.
                filePath = FPath + "dblmm.adf";
                
                if (__Global.SafeFileExists(filePath))
                {
                    {
                        try
                        {
                            fileStream = new DRAROVEL_FileStream(filePath, 0);
                            FMinZ = (float)(readDoubleBE());
                            FMaxZ = (float)(readDoubleBE());
                        }
                        finally
                        {
                            object o_fileStream = fileStream;
                            __Global.FreeObject(ref o_fileStream);
                            fileStream = (DRAROVEL_BaseStream)(o_fileStream);
                        }
                    }
                }
                else
                {
                    Extent = extent;
                }

                // Bounds are read as XMin, YMin, XMax, YMax; on a read error the scales are
                // zeroed, which makes the scale check below abort setup.
                filePath = FPath + "dblbnd.adf";
                
                if (__Global.SafeFileExists(filePath))
                {
                    {
                        try
                        {
                            fileStream = new DRAROVEL_FileStream(filePath, 0);

                            ext.XMin = readDoubleBE();
                            ext.YMin = readDoubleBE();
                            ext.XMax = readDoubleBE();
                            ext.YMax = readDoubleBE();
                           
                            setExtent(ext);
                        }                     
                        catch (Exception)
                        {
                            scaleX = 0;
                            scaleY = 0;
                            FExtent = extent;
                        }
                        finally
                        {
                            object o_fileStream = fileStream;
                            __Global.FreeObject(ref o_fileStream);
                            fileStream = (DRAROVEL_BaseStream)(o_fileStream);
                        }
                    }
                }
                else
                {
                    Extent = extent;
                }

                filePath = FPath + "dblwld2.adf";
                FADFOafPath = FPath + "dblw001.adf";
                
                if (__Global.SafeFileExists(filePath) && __Global.SafeFileExists(FADFOafPath))
                {
                    {
                        try
                        {
                            // The tile data and index streams stay open for row reads, and FTiles
                            // gets one slot per tile column.
                            fileStream = new DRAROVEL_FileStream(filePath, 0);
                            FoafFile = new DRAROVEL_FileStream(FADFOafPath, 0);
                            FTiles = new LorlaRel.NDK.DRAROVEL_List();
                            for (idx = 0; idx <= FTilesPerLine - 1; idx++)
                            {
                                T_TileInfo tileInfo = new T_TileInfo();
                                FTiles.Add(tileInfo);
                            }
                        }
                        catch (Exception)
                        {
                            LorlaRel.RTL.__Global.Abort() ;
                        }
                    }
                }
                else
                {
                    Extent = extent;
                }

                realBitCount = 24;
                colorsNo = 0;

                bitmapInfo.bmiHeader.biSize = (uint)sizeof(LorlaRel.RTL.TBitmapInfoHeader);
                bitmapInfo.bmiHeader.biWidth = 0;
                bitmapInfo.bmiHeader.biHeight = 0;
                bitmapInfo.bmiHeader.biPlanes = 1;
                bitmapInfo.bmiHeader.biBitCount = 24;
                bitmapInfo.bmiHeader.biCompression = 0;
                bitmapInfo.bmiHeader.biSizeImage = 0;
                bitmapInfo.bmiHeader.biXPelsPerMeter = 0;
                bitmapInfo.bmiHeader.biYPelsPerMeter = 0;
                bitmapInfo.bmiHeader.biClrUsed = 0;
                bitmapInfo.bmiHeader.biClrImportant = 0;

                intBitCount = 24;

                // Zero cell sizes end setup here through Abort.
                if (scaleX == 0 || scaleY == 0)
                {
                    LorlaRel.RTL.__Global.Abort();
                }
                
                // E.g. bounds 1000 units wide with cell size 10 give FBitWidth 100.
                FBitHeight = (int)(LorlaRel.RTL.__Global.Round((FExtent.YMax - FExtent.YMin) / -scaleY));
                FBitWidth  = (int)(LorlaRel.RTL.__Global.Round((FExtent.XMax - FExtent.XMin) / scaleX));

                // calculate bitmap dimensions

                idx = (FBitHeight + FTileHeight - 1) / FTileHeight;
                // idx is the number of tile rows needed to cover the height; if one file holds
                // fewer, the rows are split over several files. E.g. 1250 tile rows at 500 per
                // file need 3 files, whose names guessADFVersions looks up.
                if (idx > FTilesPerColumn)
                {
                    FStripsPerTile = (idx + FTilesPerColumn - 1) / FTilesPerColumn ;
                    guessADFVersions(ref filePath) ;
                }
                else
                {
                    FStripsPerTile = 1 ;
                }
                
                FCurFileIdx = 0;
                // At 24 bits per pixel both line widths come to three bytes per column.
                realLineWidth = (FBitWidth * realBitCount + 7) / 8;
                intLineWidth = FBitWidth * 3;

                // FBuffer spans whole tiles so that every tile row can be written at its column
                // offset.
                LorlaRel.RTL.__Global.SetLength(ref FBuffer, FTilesPerLine * FTileWidth);
                
                // -1 marks that FBuffer holds no row yet.
                FLastRequestedLine = -1;
                FLastRequestedPixel = -1;
                FLastRequestedBitmapLine = -1;

                // Starting the minimum above the maximum lets the first sampled value set both.
                if (FMaxZ == 0 && FMinZ == 0)
                {
                    FMaxZ = -3.40E+38f;
                    FMinZ = 3.40E+38f;

                    prepareMinMaxZ(-1);
                }

                base.setUp();

                // Coordinate system read from prj.adf in the grid directory.
                CS = __Global.GisEsriBuildCsFromFile(FPath + "prj.adf");

                if (__Global.SafeFileExists(Path))
                {
                    FAge = __Global.GisFileAge(Path);
                }

                FFileInfo = LorlaRel.RTL.__Global.Format(__Global.rt_imageinfofmt,
                                         new object[] { FBitWidth, FBitHeight});

                // FFileInfo gives the image size followed by the integer or float format text.
                if (FDifType == 1)
                {
                    FFileInfo = FFileInfo + __Global.rt_intformat;
                }
                else
                {
                    FFileInfo = FFileInfo + __Global.rt_floatformat;
                }
            }
            catch (Exception)
            {
                // Any setup failure, including ones from the helpers above, is reported as a
                // file-read error for Path.
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD),
                                                            Path, 0);

            }
        }

        /// <inheritdoc/>
        protected internal override int getLine(ref byte[] _buffer, int _offset, int _linenr,
                                        int _start, int _bytes)
        {
            int ir, ip, len, idx;

            // Converts _bytes / 3 pixels starting at pixel _start / 3 into 3-byte colours, reading
            // the row first if it isn't cached. Values at or below FNoDataValue get colorNoData
            // and set makeTransparent; other values go through GetColorRamp. Each colour is
            // written lowest byte first. E.g. _start 30 and _bytes 300 cover FBuffer indexes
            // 10..109. The method returns _bytes unchanged.
            len = _bytes / 3;

            if (FLastRequestedLine != _linenr)
                lineToBuffer(_linenr, _start / 3, len);

            idx=0;

            // len becomes one past the last pixel; the loop stops one short, and the final pixel
            // is converted after it by the same rules.
            len += _start / 3;
            ir = _start / 3;
            for (ip = ir; ip <= len-2; ip++)
            {
                if (FBuffer[ip] <= FNoDataValue)
                {
                    int cd = colorNoData;
                    _buffer[_offset + idx] = (byte) cd ;
                    _buffer[_offset + idx + 1] = (byte)( cd >> 8 );
                    _buffer[_offset + idx + 2] = (byte)( cd >> 16);
                    makeTransparent = true;
                }
                else
                {
                    int argbColor = (int)GetColorRamp(FBuffer[ip]);
                    _buffer[_offset + idx] = (byte)(argbColor);
                    _buffer[_offset + idx + 1] = (byte)(argbColor >> 8);
                    _buffer[_offset + idx + 2] = (byte)(argbColor >> 16);
                }
                idx += 3;
            }

            if( FBuffer[len-1] <= FNoDataValue)
            {
                int cd = colorNoData;
                _buffer[_offset + idx] = (byte) cd ;
                _buffer[_offset + idx + 1] = (byte)( cd >> 8 );
                _buffer[_offset + idx + 2] = (byte)( cd >> 16);
                makeTransparent = true;
            }
            else
            {
                int argbColor = (int)GetColorRamp(FBuffer[len - 1]);
                _buffer[_offset + idx] = (byte)(argbColor & 0xFF);
                argbColor >>= 8;
                _buffer[_offset + idx + 1] = (byte)(argbColor & 0xFF);
                argbColor >>= 8;
                _buffer[_offset + idx + 2] = (byte)(argbColor & 0xFF);
            }

            return _bytes;
        }

        /// <inheritdoc/>
        protected internal override bool getNativeValue(System.Drawing.Point _pt, double[] _ar)
        {
            // Reads the row for a single pixel when it isn't the cached full row, then returns the
            // raw value at column X; the result is always true, no-data values included.
            bool res = true;

            if (FLastRequestedLine != _pt.Y)
                lineToBuffer(_pt.Y, _pt.X, 1);

            _ar[0] = FBuffer[_pt.X];
            return res;
        }
  
        /// <inheritdoc/>
        protected internal override int getNativeLine(ref float[] _buffer, int _linenr,
                                                    int _startIdx, int _count )
        {
            int ip, res;

            // Rows below 0 or above FBitHeight give 0 values.
            if (_linenr < 0 || _linenr > FBitHeight)
                return 0;

            res = _count;

            if (FLastRequestedLine != _linenr)
                lineToBuffer(_linenr, _startIdx, _count);

            // Copies raw values from FBuffer, starting at image column _startIdx, into _buffer
            // from index 0, and returns _count.
            for (ip = 0; ip <= (_count - 1); ip++)
            {

                _buffer[ip] = FBuffer[ip + _startIdx];
            }

            return res;
        }

        /// <inheritdoc/>
        protected internal void prepareMinMaxZ(double _zoom = -1) // faster calculation
        {
            // Samples rows to find the value range. A zoom in (0,1] picks that share of rows (at
            // least 1); otherwise up to 200 rows are read. E.g. FBitHeight 1000 gives 200 rows and
            // finZoom 0.2, so sample 5 reads row 25. Values exactly equal to FNoDataValue are
            // skipped, and FMinZ and FMaxZ are only widened here.
            int line, pix;
            double finZoom;
            int newBitHeight;
            int l_line;
            float[] lineBuffer = null;
            
            // speed up rendering per zoom 
            if (_zoom > 0 && _zoom <= 1)
            {
                newBitHeight = (int)LorlaRel.RTL.__Global.Round(FBitHeight * _zoom);
                
                if (newBitHeight == 0)
                    newBitHeight = 1;
            }
            else if (200 > FBitHeight)
            {
                newBitHeight = FBitHeight;
            }
            else
            {
                newBitHeight = 200;
            }
            
            finZoom = (double)(newBitHeight) / FBitHeight;
            LorlaRel.RTL.__Global.SetLength(ref lineBuffer, FBitWidth);
            for (line = 0; line <= newBitHeight - 1; line++)
            {
               // Each sampled row is read at full width through getNativeLine, which fills FBuffer
               // via lineToBuffer.
               l_line = (int)LorlaRel.RTL.__Global.Round(line / finZoom);
               getNativeLine(ref lineBuffer, l_line, 0, FBitWidth);

                for (pix = 0; pix <= FBitWidth - 1; pix++)
                {
                    if (lineBuffer[pix] != FNoDataValue)
                    {
                        if (lineBuffer[pix] < FMinZ)
                            FMinZ = lineBuffer[pix];
                        if (lineBuffer[pix] > FMaxZ)
                            FMaxZ = lineBuffer[pix];
                    }
       
                }
            }

            LorlaRel.RTL.__Global.SetLength(ref lineBuffer, 0);
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            // Streams, tile slots and decoders are released through Dormant before the base
            // teardown.
            Dormant();
            base.doDestroy();
        }

        #endregion //Private

        #region Constructors

             /// <summary>
              /// Create the object.
             /// </summary>
            public DRAROVEL_LayerADF()
            {
                // Adds the Grid subtype and marks the layer as a single-band native grid image.
                FSubType = __Global.
                       ConvertSubTypeSet(__Global.ConvertSubTypeSet(FSubType) + new LorlaRel.RTL.Set<DRAROVEL_LayerSubType>( DRAROVEL_LayerSubType.Grid ));
                FIsGridImage = true;
                FIsNativeGridImage = true;
                FBandsCount = 1;
                FBufferModified = false;
            }
        #endregion //Constructors
    
    #region Overrides

        /// <inheritdoc/>
        public override void Alive()
        {
            // A grid no-value of -99999 is replaced by the no-data value for the cell type.
            if (Params.Pixel.GridNoValue == -99999)
            {
                if (FDifType == 1)
                {
                    FNoDataValue = - 2147483648;
                }
                else
                {
                    FNoDataValue = float.MinValue;
                }
                    
                Params.Pixel.GridNoValue = FNoDataValue;
            }
            
            // Test if layer is allready alive
            if (fileStream != null)
                return;

            // A non-null fileStream means the streams are open. Otherwise the first grid file and
            // its index are reopened, FCurFileIdx returns to 0, and FTiles is rebuilt with fresh
            // slots.
            fileStream = new DRAROVEL_FileStream(FPath + "dblwld2.adf", 0);
            FADFOafPath = FPath + "dblw001.adf";
            FCurFileIdx = 0;
            FoafFile = new DRAROVEL_FileStream(FADFOafPath, 0);
            FTiles = new LorlaRel.NDK.DRAROVEL_List();
            for (int idx = 0; idx <= FTilesPerLine - 1; idx++)
            {
                T_TileInfo tileInfo = new T_TileInfo();
                FTiles.Add(tileInfo);
            }
        }

        /// <inheritdoc/>
        public override void Dormant()
        {
            // Nothing is released when fileStream is null.
            if (fileStream == null)
                return;

            // Frees each slot's decoder and then the slot, followed by the tile list, the index
            // stream and the data stream; Alive later tests fileStream to decide whether to reopen
            // them.
            for (int idx = FTilesPerLine - 1; idx >= 0; idx--)
            {
                T_TileInfo tileInfo = FTiles[idx] as T_TileInfo;
                if (tileInfo.tileDecoder != null)
                {
                    object o_tileDecoder = tileInfo.tileDecoder;
                    __Global.FreeObject(ref o_tileDecoder);
                    tileInfo.tileDecoder = (LorlaRel.NDK.DRAROVEL_FileTIFFDecoder)(o_tileDecoder);
                }
                
                object o_tileInfo = tileInfo;
                __Global.FreeObject(ref o_tileInfo);
                tileInfo = (T_TileInfo)(o_tileInfo);
            }

            object o_FTiles = FTiles;
            __Global.FreeObject(ref o_FTiles);
            FTiles = (DRAROVEL_List)(o_FTiles);

            object o_FoafFile = FoafFile;
            __Global.FreeObject(ref o_FoafFile);
            FoafFile = (DRAROVEL_FileStream)(o_FoafFile);

            object o_fileStream = fileStream;
            __Global.FreeObject(ref o_fileStream);
            fileStream = (DRAROVEL_BaseStream)(o_fileStream);
        }

        /// <inheritdoc/>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

    #endregion //Overrides
    
    #region Other

        /// <summary>
        /// Switches fileStream and FoafFile to stacked file _layer_no. With a known name it opens
        /// name.adf for data and name.oaf for the index, records FCurFileIdx and returns true.
        /// Without a name it fills FBuffer with no-data once, guarded by FBufferCleared, and
        /// returns false, leaving the current files open.
        /// </summary>
        bool openGridFile
        (  
           int     _layer_no,
           ref string _file_name
        )
        {
            if (this.fADFExtensions[_layer_no] != null)
            {
                object o_fileStream = fileStream;
                __Global.FreeObject(ref o_fileStream);
                fileStream = (DRAROVEL_BaseStream)(o_fileStream);

                object o_FoafFile = FoafFile;
                __Global.FreeObject(ref o_FoafFile);
                FoafFile = (DRAROVEL_FileStream)(o_FoafFile);
                
                _file_name = FPath + fADFExtensions[_layer_no] + ".adf" ;
                FADFOafPath = FPath + fADFExtensions[_layer_no] + ".oaf" ;

                fileStream = new DRAROVEL_FileStream(_file_name , 0);
                FoafFile = new DRAROVEL_FileStream(FADFOafPath, 0);

                FCurFileIdx = _layer_no;
                return true;
            }

            if (!FBufferCleared)
            {
                for(int pix=0;pix<=FBuffer.Length - 1;pix++)
                {
                    FBuffer[pix] = FNoDataValue;
                }
                FBufferCleared = true;
            }
            return false;
        }


        /// <summary>
        /// Fills fADFExtensions with one base name per stacked file. File 0 always gets w001001.
        /// File 1 gets w001001x when both w001001.adf and w001001x.adf exist. Each file n from 2 on
        /// gets w001 followed by n - 1 when that name exists both with .adf and with x.adf; e.g.
        /// file 2 checks w0011.adf and w0011x.adf. Entries not found stay null, and _oafPath ends
        /// as the last path probed.
        /// </summary>
        void guessADFVersions(ref string _oafPath)
        {
            LorlaRel.RTL.__Global.SetLength(ref fADFExtensions, FStripsPerTile) ;
            fADFExtensions[0] = "w001001" ;
            _oafPath = FPath + "w001001.adf" ;
            if (__Global.SafeFileExists(_oafPath))
            {
                _oafPath = FPath + "w001001x.adf" ;
                if (__Global.SafeFileExists(_oafPath))
                {
                    fADFExtensions[1] = "w001001x" ;
                }
            }

            string temp = "w001" ;
            for (int line=2; line < FStripsPerTile; line++)
            {
                _oafPath = FPath + temp + LorlaRel.RTL.__Global.IntToStr(line - 1) + ".adf" ;
                if (__Global.SafeFileExists(_oafPath)) 
                {
                    _oafPath = FPath + temp + LorlaRel.RTL.__Global.IntToStr(line - 1) + "x.adf" ;
                    if (__Global.SafeFileExists(_oafPath)) 
                    {
                        fADFExtensions[line] = temp + LorlaRel.RTL.__Global.IntToStr(line - 1) ;
                    }
                }
            }            
        }

    #endregion //Other
    
    #region MetaClass
        
        /// <summary>
        ///   Meta object for DRAROVEL_LayerADF class.
        /// </summary>
        public new class MetaClass : DRAROVEL_LayerPixel.MetaClass
        {
        #region Overrides

            /// <summary>
            /// Single shared instance returned by Instance and by GetMetaClass.
            /// </summary>
            static internal readonly DRAROVEL_LayerADF.MetaClass fInstance = new DRAROVEL_LayerADF.MetaClass();
            
            /// <inheritdoc/>
            public MetaClass() : base()
            {
            }
            
            public static DRAROVEL_LayerADF.MetaClass Instance { get{ return fInstance; } }
            
            /// <inheritdoc/>
            public override object @new()
            {
                // Creates a new layer of this class.
                return new DRAROVEL_LayerADF();
            }

            /// <inheritdoc/>
            public override Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_LayerADF);
                }
            }
        #endregion //Overrides

       }
       #endregion // MetaClass

    }

}
