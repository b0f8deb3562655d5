/*
 * Reads a raster stored as database tables of bands and compressed blocks, and serves it as a
 * tiled layer for painting, grid sampling, bitmap export and point lookup. setUp connects and
 * calls prepareRaster, which loads band rows, flags and auxiliary entries; setUp then derives
 * bitmap depth, palette, no-data value and the value range. Every reader then follows one order:
 * setScope picks a pyramid level and a rectangle of blocks, moveFirst and moveNext walk that
 * rectangle, and each step calls readCell per band to fetch, decompress and convert one block.
 * prepareCell, getLine and getNativeLine then serve rows of whichever block the last moveNext
 * loaded. Position, level and buffer sizes live in shared fields, so any new setScope call
 * restarts the walk for every caller.
 */
using System;

using System.Drawing;

using LorlaRel.RTL;

using LorlaRel.NDK;

namespace LorlaRel.NDK {
	/// <summary>
	/// Database raster layer class (sublayer of one layer on THE LIST)
	/// </summary>
	internal class T_subLayerSDERaster : DRAROVEL_LayerSDERaster	{
		/// <summary>
		/// Bands in the order the band query returns them. Index 0 becomes FBandR and supplies the
		/// layer-wide size, block, compression and extent values. readCell addresses this list with
		/// a 1-based band number, while getBand and the indexer use 0-based indexes.
		/// </summary>
		protected internal DRAROVEL_ObjectList FRasterBandList;
		protected internal int FRasterId;
		/// <summary>
		/// Set by prepareRaster from the first band. It is true when a cell takes more than one
		/// byte (cell codes 128 and up), which makes readCell, setScope and getLine use float grids
		/// instead of byte buffers.
		/// </summary>
		protected internal bool FIsGrid;
		protected internal int FRasterColumns;
		protected internal int FRasterRows;
		protected internal int FRasterBands;
		protected internal int FPyramidMaxLevel;
		protected internal int FColumnBlockSize;
		protected internal int FRowBlockSize;
		/// <summary>
		/// Map units per level-0 pixel, computed in prepareRaster as extent width over column
		/// count. An extent of 0..1000 with 500 columns gives 2.
		/// </summary>
		protected internal double FPixelSizeX;
		protected internal double FPixelSizeY;
		/// <summary>
		/// Bytes per cell of the first band. It is the stride when grid values are decoded and a
		/// factor when block buffers are sized.
		/// </summary>
		protected internal int FCellSize;
		protected internal DRAROVEL_CompressionType FCompressionType;
		/// <summary>
		/// The first three bands in list order. getLine builds 24-bit pixels from them, and BandR
		/// alone feeds grids, statistics and the colormap.
		/// </summary>
		protected internal T_SDERasterBand FBandR;
		protected internal T_SDERasterBand FBandG;
		protected internal T_SDERasterBand FBandB;
		/// <summary>
		/// Walk state written by setScope. FScopeRect holds the block columns and rows to visit,
		/// FScopePos the current block, FScopeFactor the chosen pyramid level, and FScopeEof ends
		/// the walk.
		/// </summary>
		protected internal bool FScopeEof;
		protected internal System.Drawing.Rectangle FScopeRect;
		protected internal System.Drawing.Point FScopePos;
		protected internal int FScopeFactor;
		/// <summary>
		/// Band buffers are resized only on the first scope or when the level differs from
		/// FCurrentLevel, so repeated scopes at one level reuse them.
		/// </summary>
		protected internal bool FPreparedLevelIO;
		protected internal int FCurrentLevel;
		protected internal int FCurrentBlock;
		protected internal int FCellBufferSize;
		/// <summary>
		/// Origin of the block grid, taken from the first band, and the raster's distance from that
		/// origin measured in blocks. readCell scales the offset per level and adds it to every
		/// block index it queries.
		/// </summary>
		protected internal DRAROVEL_Point FBlockOrigin;
		protected internal DRAROVEL_Point FBlockOffset;
		/// <summary>
		/// Count of bytes treated as the valid part of a band buffer. setScope sets it to the
		/// packed size, and the None, JPEG and JP2 branches of readCell overwrite it.
		/// </summary>
		protected internal int FBlockBufferSize;
		/// <summary>
		/// Kept between readCell calls: the stream is emptied and refilled for each JP2 block, and
		/// the decoder reads from that same stream.
		/// </summary>
		protected internal DRAROVEL_MemoryStream FJP2Stream;
		protected internal DRAROVEL_LayerMrSID FJP2Decoder;
		/// <summary>
		/// Header length in front of block and auxiliary payloads. decodeBandFlags sets it to 4 for
		/// every band.
		/// </summary>
		protected internal int FDataOffset;
		/// <summary>
		/// Caching is switched on by the constructor. readCell first asks the cache list for the
		/// block and, after a read, adds the block to the list.
		/// </summary>
		protected internal bool FCacheMode;
		protected internal object FCacheList;

		/// <summary>
		/// RasterBandTable
		/// </summary>
		/// <returns>
		/// RasterBandTable
		/// </returns>
		/// <remarks>
		/// get RasterBandTable
		/// </remarks>
		protected internal string getRasterBandTable() {
			// Fills command template 13 with strSchema and rasterColumnId. The block and auxiliary
			// table getters below do the same with templates 14 and 15.
			string result;
			
				result = LorlaRel.RTL.__Global.Format(getCmd(13 ), strSchema, rasterColumnId);
			
			return result;
		}
		
		/// <summary>
		/// RasterBlockTable
		/// </summary>
		/// <returns>
		/// RasterBlockTable
		/// </returns>
		/// <remarks>
		/// get RasterBlockTable
		/// </remarks>
		protected internal string getRasterBlockTable() {
			string result;
			
				result = LorlaRel.RTL.__Global.Format(getCmd(14 ), strSchema, rasterColumnId);
			
			return result;
		}
		
		/// <summary>
		/// RasterBandAuxiliaryTable
		/// </summary>
		/// <returns>
		/// RasterBandAuxiliaryTable
		/// </returns>
		/// <remarks>
		/// get RasterBandAuxiliaryTable
		/// </remarks>
		protected internal string getRasterBandAuxiliaryTable() {
			string result;
			
				result = LorlaRel.RTL.__Global.Format(getCmd(15 ), strSchema, rasterColumnId);
			
			return result;
		}
		
		/// <summary>
		/// Prepare raster.
		/// </summary>
		protected internal void prepareRaster() {
			T_SDERasterBand band;
			int i;
			
				// Receives the raw compression code from decodeBandFlags for each band and is
				// mapped to the enum after the call.
				int compr = 0;
				// One row per band of this raster. Each row becomes a band that is added to the
				// list before its fields are filled.
				oGisDB.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(4 ), RasterTable, RasterBandTable, RasterId), 0);
				while(!oGisDB.sqlQueryEof(0)){
					band = new T_SDERasterBand();
					FRasterBandList.Add((Object)band);
					band.Id = __Global.VarToInt32(oGisDB.sqlQueryGetField( "id", 0));
					band.BandFlags = __Global.VarToInt32(oGisDB.sqlQueryGetField( "band_flags", 0));
					band.Width = __Global.VarToInt32(oGisDB.sqlQueryGetField( "width", 0));
					band.Height = __Global.VarToInt32(oGisDB.sqlQueryGetField( "height", 0));
					band.Types = __Global.VarToInt32(oGisDB.sqlQueryGetField( "pixel_type", 0));
					band.BlockWidth = __Global.VarToInt32(oGisDB.sqlQueryGetField( "blk_width", 0));
					band.BlockHeight = __Global.VarToInt32(oGisDB.sqlQueryGetField( "blk_height", 0));
					band.BlockOrigin.X = __Global.VarToDouble(oGisDB.sqlQueryGetField( "origin_x", 0));
					band.BlockOrigin.Y = __Global.VarToDouble(oGisDB.sqlQueryGetField( "origin_y", 0));
					band.EMinX = __Global.VarToDouble(oGisDB.sqlQueryGetField( "rset_minx", 0));
					band.EMinY = __Global.VarToDouble(oGisDB.sqlQueryGetField( "rset_miny", 0));
					band.EMaxX = __Global.VarToDouble(oGisDB.sqlQueryGetField( "rset_maxx", 0));
					band.EMaxY = __Global.VarToDouble(oGisDB.sqlQueryGetField( "rset_maxy", 0));
					
					// FDataOffset is a layer field, so each band overwrites it. Every other output
					// lands on the band itself.
					decodeBandFlags(band.BandFlags/* in*/,
					                                         band.Types/* in*/,
					                                         ref band.MaxPyramidLevel/* out*/,
					                                         ref band.Interpolation/* out*/,
					                                         ref band.HasColormap/* out*/,
					                                         ref band.HasStatistics/* out*/,
					                                         ref band.HasProjection/* out*/,
					                                         ref compr/* out*/,
					                                         ref band.CellSizeBits/* out*/,
					                                         ref FDataOffset/* out*/
					                                        );
					
					// Only codes 0 to 3 are mapped. Any other code leaves band.Compression at the
					// value the new band already holds.
					switch(compr){
						case 0 :
							band.Compression = DRAROVEL_CompressionType.gisCompressionTypeNone;
							break;
						case 1 :
							band.Compression = DRAROVEL_CompressionType.gisCompressionTypeLZ77;
							break;
						case 2 :
							band.Compression = DRAROVEL_CompressionType.gisCompressionTypeJPEG;
							break;
						case 3 :
							band.Compression = DRAROVEL_CompressionType.gisCompressionTypeJP2;
							break;
					}
					
					// Maps the cell code to bits and bytes per cell. Codes 8, 32, 64 and 65 are
					// one-byte cells of depth 1, 4 or 8. Codes 128 and 129 use two bytes, 256 to
					// 258 use four, and 512 uses eight. Codes 129, 257 and 512 set -32767 as the
					// band's own no-data value, and 258 sets 0. Unlisted codes leave the band's
					// defaults.
					switch(band.CellSizeBits){
						case 8 :
							band.CellDepth = 1;
							band.CellSizeBytes = 1;
							break;
						case 32 :
							band.CellDepth = 4;
							band.CellSizeBytes = 1;
							break;
						case 64 :
						case 65 :
							band.CellDepth = 8;
							band.CellSizeBytes = 1;
							break;
						case 128 :
							band.CellDepth = 16;
							band.CellSizeBytes = 2;
							break;
						case 129 :
							band.CellDepth = 16;
							band.CellSizeBytes = 2;
							band.FDefaultNoData = -32767;
							break;
						case 256 :
							band.CellDepth = 32;
							band.CellSizeBytes = 4;
							break;
						case 257 :
							band.CellDepth = 32;
							band.CellSizeBytes = 4;
							band.FDefaultNoData = -32767;
							break;
						case 258 :
							band.CellDepth = 32;
							band.CellSizeBytes = 4;
							band.FDefaultNoData = 0;
							break;
						case 512 :
							band.CellDepth = 64;
							band.CellSizeBytes = 8;
							band.FDefaultNoData = -32767;
							break;
					}
					
					oGisDB.sqlQueryMoveNext(0);
				}
				{
					// The band query is closed before the auxiliary queries below reuse query slot
					// 0.
					oGisDB.sqlQueryClose(0);
				}
				// Second pass over the loaded bands. Only band 0 sets layer-wide values; every
				// band gets its role and its auxiliary entries.
				for (i = 0; i <= FRasterBandList.Count - 1; i++) {
					band =  FRasterBandList[ i] as T_SDERasterBand;
					if (i == 0) {
					    if (band.CellSizeBytes > 1) { /*not bit or byte*/
					        FIsGrid = true;
					    } else {
					        FIsGrid = false;
					    }
					    FCellSize = band.CellSizeBytes;
					    FRasterColumns = band.Width;
					    FRasterRows = band.Height;
					    FPyramidMaxLevel = band.MaxPyramidLevel;
					    FRasterBands = FRasterBandList.Count;
					    FColumnBlockSize = band.BlockWidth;
					    FRowBlockSize = band.BlockHeight;
					    FCompressionType = band.Compression;
					    FExtent.XMin = band.EMinX;
					    FExtent.YMin = band.EMinY;
					    FExtent.XMax = band.EMaxX;
					    FExtent.YMax = band.EMaxY;
					    // An XMax or YMax of 0 is treated as missing and replaced so that one
					    // pixel equals one map unit. For example, XMin 100 with 400 columns gives
					    // XMax 500.
					    if (FExtent.XMax == 0.0) {
					        FExtent.XMax = FExtent.XMin + FRasterColumns;
					    }
					    if (FExtent.YMax == 0.0) {
					        FExtent.YMax = FExtent.YMin + FRasterRows;
					    }
					    FBlockOrigin = band.BlockOrigin;
					    FPixelSizeX = (FExtent.XMax - FExtent.XMin) / FRasterColumns;
					    FPixelSizeY = (FExtent.YMax - FExtent.YMin) / FRasterRows;
					    // Distance from the block origin to the left and top edges, counted in
					    // blocks. With origin X -256, XMin 0, 128-pixel blocks and pixel size 2,
					    // the result is 256 / 128 / 2 = 1 block.
					    FBlockOffset.X = Math.Abs(FBlockOrigin.X - FExtent.XMin) / FColumnBlockSize / FPixelSizeX;
					    FBlockOffset.Y = Math.Abs(FBlockOrigin.Y - FExtent.YMax) / FRowBlockSize / FPixelSizeY;
					}
					switch(i){
					    case 0 :
					        FBandR = band;
					        break;
					    case 1 :
					        FBandG = band;
					        break;
					    case 2 :
					        FBandB = band;
					        break;
					}
					{
					    // Auxiliary rows of type 2, 3 and 4 fill Stats, Colormap and XForm. Other
					    // types are ignored, and if a type repeats, the last row wins.
					    oGisDB.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(6 ), RasterBandAuxiliaryTable, band.Id), 0);
					    while(!oGisDB.sqlQueryEof(0)){
					        object entry = oGisDB.sqlQueryGetGeomVAR( "entry", "", 0, false);
					        switch(__Global.VarToInt32(oGisDB.sqlQueryGetField( "auxtype", 0))){
					            case 2 :
					                band.Stats = entry as byte[];
					                break;
					            case 3 :
					                band.Colormap = entry as byte[];
					                break;
					            case 4 :
					                band.XForm = entry as byte[];
					                break;
					        }
					        oGisDB.sqlQueryMoveNext(0);
					    }
					}
				}
				// The caption lookup runs only when rasterColumnMask is 0. Any error in it is
				// swallowed, so a missing description never fails the setup.
				try{
					if(rasterColumnMask == 0){
						oGisDB.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(9 ), strSchema, rasterTableName, LorlaRel.RTL.__Global.Format("rid={0} ", this.FRasterId)), 0);
						while(!oGisDB.sqlQueryEof(0)){
							object tmp = oGisDB.sqlQueryGetField("description", 0);
							if (!LorlaRel.RTL.__Global.VarIsNull(tmp)){
								FCaption = __Global.VarToString(tmp);
							}
							oGisDB.sqlQueryMoveNext(0);
						}
					}
				}
				catch(Exception SsqlError){
					// nop
				}
			
		}
		
		/// <summary>
		/// Read raster cell
		/// </summary>
		/// <param name="_band">
		/// band
		/// </param>
		/// <param name="_level">
		/// level
		/// </param>
		/// <param name="_XOffset">
		/// X blocks offset
		/// </param>
		/// <param name="_YOffset">
		/// Y blocks offset
		/// </param>
		protected internal void readCell(int _band, int _level, int _XOffset, int _YOffset) {
			object blob = null;
			T_SDERasterBand band;
			byte[] blobTmp;
			int outLen;
			int i, j;
			int sy;
			DRAROVEL_JPEGDecoder jpgImg;
			DRAROVEL_MemoryStream jpgStr;
			int outLenGZIP = 0;
			
				try{
					// _band is 1-based here. On a cache hit the method returns before any query
					// runs.
					band = (T_SDERasterBand)FRasterBandList[_band - 1];
					if (FCacheMode && ((T_SDECacheList)FCacheList).Fetch(_level, FScopePos, _band, _band)){
						return;
					}
					{
						// The block offset is divided by 2 per pyramid level and rounded before
						// the scope position is added. With FBlockOffset.X 4, level 2 and _XOffset
						// 3, the queried block column is 1 + 3 = 4.
						int xoff = (int)(Math.Round(FBlockOffset.X / Math.Pow(2, _level)) + _XOffset);
						int yoff = (int)(Math.Round(FBlockOffset.Y / Math.Pow(2, _level)) + _YOffset);
						// The template receives the block table, band id, level, block row and
						// block column, in that order. Only the first returned row is used.
						oGisDB.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(7 ), RasterBlockTable, band.Id, _level, yoff, xoff), 0);
						if(!oGisDB.sqlQueryEof(0)){
							blob = oGisDB.sqlQueryGetGeomVAR("data", "", 0, false);
							blobTmp = blob as byte[];
							switch(band.Compression){
								case DRAROVEL_CompressionType.gisCompressionTypeNone:
									// Uncompressed payload: everything after the FDataOffset
									// header is copied straight into the band buffer, and its
									// length becomes the valid size.
									outLen = (blobTmp != null ? ((Array)blobTmp).Length: 0) - FDataOffset;
									band.ResizeBuffer(outLen);
									FBlockBufferSize = outLen;
									{
										LorlaRel.RTL.__Global.GisCopyMemory(blobTmp, FDataOffset, band.CellBuffer, 0, outLen);
									}
								break;
								case DRAROVEL_CompressionType.gisCompressionTypeJPEG:
									// JPEG output is sized as one full block. A 128 by 128 block
									// of one-byte cells needs 16384 bytes.
									outLen = FRowBlockSize * FColumnBlockSize * FCellSize;
									band.ResizeBuffer(outLen);
									FBlockBufferSize = outLen;
									jpgImg = new DRAROVEL_JPEGDecoder();
									try{
										jpgImg.Scale = 1;
										jpgStr = new DRAROVEL_MemoryStream();
										try{
											/* Search for JFIF header */
											i = FDataOffset;
											// The scan is bounded by outLen, the block size, not
											// by the blob length. If no marker turns up first, the
											// stream receives the blob from index outLen onward.
											while(i < outLen){
												if((blobTmp[ i] == 0xFFL) && (blobTmp[ i + 1] == 0xD8L) && (blobTmp[ i + 2] == 0xFFL) && (blobTmp[ i + 3] == 0xE0L))
													break;
												i++;
											}
											jpgStr.Write(blobTmp, i, (blobTmp != null ? ((Array)blobTmp).Length: 0) - i);
											jpgImg.LoadFromStream(jpgStr);
											jpgImg.Initialize(DRAROVEL_LayerDormantMode.gisLayerDormantStandard);
											// DecodeMode is 3 for one-byte cells and 2 otherwise.
											// Each decoded line is written at byte offset sy,
											// which grows by FCellSize * FRowBlockSize per line.
											if (FCellSize == 1){
												jpgImg.DecodeMode = 3;
											} else
											{
												jpgImg.DecodeMode = 2;
											}
											sy = 0;
											// A failure part way through keeps the lines already
											// decoded and is not reported.
											try{
												for (i = 0; i <= FRowBlockSize - 1; i++) {
												    jpgImg.DecodeLine( band.CellBuffer , i, sy, FRowBlockSize);
												    sy += FCellSize * FRowBlockSize;
												}
											}
											catch(Exception ex){
												/*nop*/
											}
										} finally { object strObj = jpgStr; __Global.FreeObject(ref strObj); }
									} finally { object decObj = jpgImg; __Global.FreeObject(ref decObj); }
								break;
								case DRAROVEL_CompressionType.gisCompressionTypeLZ77:
									// Inflates everything after the header directly into
									// band.FCellBuffer, then resizes the buffer to the inflated
									// length. This branch leaves FBlockBufferSize as setScope set
									// it, and the unpacking step below uses that value.
									__Global.DecompressDeflateBuffer(blobTmp, FDataOffset,
									                                   (blobTmp != null ? ((Array)blobTmp).Length: 0) - FDataOffset, 
									                                   ref band.FCellBuffer, 
									                                   ref outLenGZIP);
									band.ResizeBuffer(outLenGZIP);
								break;
								case DRAROVEL_CompressionType.gisCompressionTypeJP2:
									// The stream and decoder are created on the first JP2 block
									// and reused. The decoder stays bound to this one stream
									// object.
									if (FJP2Stream == null){
										FJP2Stream = new DRAROVEL_MemoryStream();
									}
									i = FDataOffset;
									outLen = (blobTmp != null ? ((Array)blobTmp).Length: 0);
									while(i < outLen){
										if((blobTmp[ i] == 0xFFL) && (blobTmp[ i + 1] == 0x4FL) && (blobTmp[ i + 2] == 0xFFL) && (blobTmp[ i + 3] == 0x51L))
											break;
										i++;
									}
									FJP2Stream.SetLength(0);
									// When no marker is found, nothing is written to the stream or
									// to the band buffer.
									if (i < outLen) {
										FJP2Stream.Write(blobTmp, i, outLen - i);
										if (FJP2Decoder == null){
											FJP2Decoder = new DRAROVEL_LayerMrSID();
											FJP2Decoder.Path = "";
											FJP2Decoder.Stream = FJP2Stream;
										}
										// The JP2 output is sized as columns times rows, without a
										// cell-size factor. Decoder errors are swallowed.
										outLen = FRowBlockSize * FColumnBlockSize;
										band.ResizeBuffer(outLen);
										FBlockBufferSize = outLen;
										try {
											FJP2Decoder.DecodeImageInternal(band.FCellBuffer);
										}
										catch(Exception e0){
											//nop;
										}
									}
									//in other cases stay clear
								break;
							}
							// Cells of 1 or 4 bits are passed to unpackNBits with the packed byte
							// count FBlockBufferSize and the target size FCellBufferSize.
							if ((band.CellDepth == 1) || (band.CellDepth == 4)){
								//need unpacking
								__Global.unpackNBits(FBlockBufferSize, FCellBufferSize, ref band.FCellBuffer, band.CellDepth);
							}
							// Each cell is read at byte offset (row * columns + column) *
							// FCellSize. With 128 columns and 2-byte cells, row 1, column 3 starts
							// at 256 + 6 = 262. The reader is chosen by the band's cell code;
							// other codes leave the grid value untouched.
							if (FIsGrid){
								for (i = 0; i <= FRowBlockSize - 1; i++) {
								    for (j = 0; j <= FColumnBlockSize - 1; j++) {
								        switch(band.CellSizeBits){
								            case 512 :
								                band.FCellGrid[i][j] = (System.Single)(__Global.swapDouble(band.CellBuffer , i * FColumnBlockSize * FCellSize + j * FCellSize));
								                break;
								            case 128 :
								            case 129 :
								                band.FCellGrid[i][j] = __Global.SwapSmallInt(band.CellBuffer , i * FColumnBlockSize * FCellSize + j * FCellSize);
								                break;
								            case 256 :
								            case 257 :
								                band.FCellGrid[i][j] = __Global.swapInteger(band.CellBuffer , i * FColumnBlockSize * FCellSize + j * FCellSize);
								                break;
								            case 258 :
								                band.FCellGrid[i][j] = __Global.SwapSingle(band.CellBuffer , i * FColumnBlockSize * FCellSize + j * FCellSize);
								                break;
								            default :
								                break;
								        }
								        // The band's own no-data marker is replaced by the
								        // layer-wide FNoDataValue, so later code compares against
								        // one value only.
								        if (band.FCellGrid[i][j] == band.FDefaultNoData) {
								            band.FCellGrid[i][j] = FNoDataValue;
								        }
								    }
								}
							}
						}
						else{
							// No block row exists for this position. Grids are filled with
							// FNoDataValue, and byte buffers are zeroed for FBlockBufferSize
							// bytes.
							if (FIsGrid) {
								for (i = 0; i <= FRowBlockSize - 1; i++) {
								    for (j = 0; j <= FColumnBlockSize - 1; j++) { //stay all cells as null
								        band.FCellGrid[i][j] = FNoDataValue;
								    }
								}
							}
							else{
								for (i = 0; i <= FBlockBufferSize - 1; i++) { //stay all pixels as null
								    band.CellBuffer[i] = 0;
								}
							}
						}
						// Reached for both read and empty blocks, so empty positions are cached
						// too.
						if (FCacheMode){
							((T_SDECacheList)FCacheList).Update(_level, FScopePos, _band); //add element to cache
						}
					}
				}
				catch(Exception E){
					// Any failure in the read, including decoder setup, becomes a file-read error
					// naming the raster table. The original exception is dropped.
					throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD) , __Global.GetSafeSQLPath(RasterTable), 0);
				}
			
		}
		
		/// <summary>
		/// Get band from the list
		/// </summary>
		/// <param name="_index">
		/// band index
		/// </param>
		/// <returns>
		/// raster band
		/// </returns>
		protected internal T_SDERasterBand getBand(int _index) {
			T_SDERasterBand result;
			
				// Zero-based index into the band list. A non-band entry yields null through the as
				// cast.
				result = FRasterBandList[_index] as T_SDERasterBand;
			
			return result;
		}
		
		/// <summary>
		/// Fill colors pallete
		/// </summary>
		/// <param name="_colors">
		/// output colors array
		/// </param>
		/// <returns>
		/// Returrn false if don't have any  colors
		/// </returns>
		protected internal bool fillColorMap(ref LorlaRel.RTL.TBitmapInfo _colors) {
			bool result;
			ushort numEntries;
			int i;
			ushort redDepth;
			int ptr;
			int tPtr;
			
			// Returns false only when the first band has no colormap flag. Every other case
			// returns true, even if no entry was written.
			result = false;
			if (FBandR.HasColormap == 0){
				return result;
			}
			tPtr = FDataOffset;
			// The header holds three 32-bit values at FDataOffset, +4 and +8, each passed through
			// SwapLongInt. redDepth and numEntries are cut to 16 bits, and the third value sets
			// colorsNo on the layer.
			redDepth = (ushort)__Global.SwapLongInt( System.BitConverter.ToUInt32(FBandR.Colormap, tPtr));
			numEntries = (ushort)__Global.SwapLongInt( System.BitConverter.ToUInt32(FBandR.Colormap, tPtr+4));
			colorsNo = (int)__Global.SwapLongInt( System.BitConverter.ToUInt32(FBandR.Colormap, tPtr+8));
			// With FDataOffset at 4, ptr starts at 16 and tPtr at 15. tPtr then moves in step with
			// ptr, so each loop's guard tPtr + 1 < length stops once ptr reaches the end of the
			// colormap.
			ptr = tPtr*tPtr;
			tPtr = 15;
			// redDepth 1 uses 3- or 6-byte entries, and redDepth 2 uses 4- or 8-byte entries.
			// numEntries 1 takes bytes 0, 2 and 4 of each entry instead of 0, 1 and 2. The bytes
			// are passed to RGB in reverse of their order in the entry. Any other redDepth writes
			// no colors.
			switch(redDepth){
				case 1 :
					switch(numEntries){
						case 0 :
							for (i = 0; i <= colorsNo - 1 && (tPtr + 1)  < (FBandR.Colormap != null ? ((Array)FBandR.Colormap).Length: 0); i++) {
							    _colors.bmiColors[i] = LorlaRel.RTL.__Global.RGB(FBandR.Colormap[ ptr + 2], FBandR.Colormap[ ptr + 1], FBandR.Colormap[ ptr]);
							    ptr += 3;
							    tPtr += 3;
							}
						break;
						case 1 :
							for (i = 0; i <= colorsNo - 1 && (tPtr + 1)  < (FBandR.Colormap != null ? ((Array)FBandR.Colormap).Length: 0); i++) {
							    _colors.bmiColors[i] = LorlaRel.RTL.__Global.RGB(FBandR.Colormap[ ptr + 4], FBandR.Colormap[ ptr + 2], FBandR.Colormap[ ptr]);
							    ptr += 6;
							    tPtr += 6;
							}
						break;
					}
				break;
				case 2 :
					switch(numEntries){
						case 0 :
							for (i = 0; i <= colorsNo - 1 && (tPtr + 1) < (FBandR.Colormap != null ? ((Array)FBandR.Colormap).Length: 0); i++) {
							    _colors.bmiColors[i] = LorlaRel.RTL.__Global.RGB(FBandR.Colormap[ ptr + 2], FBandR.Colormap[ ptr + 1], FBandR.Colormap[ ptr]);
							    ptr += 4;
							    tPtr += 4;
							}
						break;
						case 1 :
							for (i = 0; i <= colorsNo - 1 && (tPtr + 1) < (FBandR.Colormap != null ? ((Array)FBandR.Colormap).Length: 0); i++) {
							    _colors.bmiColors[i] = LorlaRel.RTL.__Global.RGB(FBandR.Colormap[ ptr + 4], FBandR.Colormap[ ptr + 2], FBandR.Colormap[ ptr]);
							    ptr += 8;
							    tPtr += 8;
							}
						break;
					}
				break;
			}
			result = true;
			return result;
		}
		
		/// <summary>
		/// Get statistic data
		/// </summary>
		/// <param name="_minZ">
		/// stats min value
		/// </param>
		/// <param name="_maxZ">
		/// stats max value
		/// </param>
		/// <param name="_noData">
		/// nodata value returned by stats
		/// </param>
		/// <returns>
		/// Return false when data is invalid
		/// </returns>
		protected internal bool getStatistic(ref float _minZ, ref float _maxZ, ref float _noData) {
			bool result;
			int tmpPtr;
			
			// Min and max are read as swapped doubles at FDataOffset and FDataOffset + 8 and
			// narrowed to float. _noData is not written, so the caller's value survives.
			result = false;
			if (FBandR.HasStatistics == 0){
				return result;
			}
			tmpPtr = FDataOffset;
			_minZ = (System.Single)(__Global.swapDouble(FBandR.Stats, tmpPtr));
			_maxZ = (System.Single)(__Global.swapDouble(FBandR.Stats, tmpPtr+8));
			result = true;
			return result;
		}
		
		/// <summary>
		/// Prepare min and max for all data
		/// </summary>
		protected internal void prepareMinMaxZ() {
			double scope;
			int i, j;
			
				// The extremes start inverted, so the first valid cell replaces both.
				FMaxZ = -3.4e+38f;
				FMinZ = +3.4e+38f;
				// Asks for roughly 500 output pixels across the full extent. With width 100000 and
				// pixel size 10, the zoom is 0.005; setScope turns that into 0.05 and picks the
				// level whose factor is at most 20, which is level 4.
				scope = 500 / (Extent.XMax - Extent.XMin);
				setScope(Extent/* in*/,
				            scope/* in*/
				           );
				moveFirst();
				while(!Eof()){ //apply all extents to buffer
					prepareCell();
					// Only BandR is scanned, and cells equal to NoDataValue are skipped. Cells
					// come from the chosen pyramid level, not from full resolution.
					for (i = 0; i <= RowBlockSize - 1; i++) {
						for (j = 0; j <= ColumnBlockSize - 1; j++) {
							if (BandR.CellGrid[ i][j] != NoDataValue) {
								if (BandR.CellGrid[ i][j] < FMinZ) {
									FMinZ = BandR.CellGrid[ i][j];
								}
								if (BandR.CellGrid[ i][j] > FMaxZ) {
									FMaxZ = BandR.CellGrid[ i][j];
								}
							}
						}
					}
					moveNext();
				}
			
		}
		
		/// <summary>
		/// Prepare current and create buffer
		/// </summary>
		protected internal void prepareCell() {
			
				// gridCol is allocated once, with two values per row. getLine stores prevShadow's
				// value and delta there. The allocation uses FCellHeight as it stands on entry.
				if (IsGridImage && (gridCol == null)){
					LorlaRel.RTL.__Global.SetLength(ref gridCol, FCellHeight, 2);
				}
				// A cell is always one block, and setUpInternal is given these dimensions.
				FCellWidth = ColumnBlockSize;
				FCellHeight = RowBlockSize;
				baseCellWidth = ColumnBlockSize;
				baseCellHeight = RowBlockSize;
				realLineWidth = ((ColumnBlockSize * realBitCount + 7) / 8 );
				// Any depth other than 24 is forced to 8 bits, with the line width taken from
				// FBitWidth. 24-bit images copy the real depth and width to the internal ones.
				if (realBitCount != 24) {
					realBitCount = 8;
					realLineWidth = (FBitWidth * realBitCount + 7) / 8 ;
				}
				else {
					intBitCount = realBitCount;
					intLineWidth = realLineWidth;
				}
				setUpInternal();
			
		}
		
		/// <summary>
		/// Set scope
		/// </summary>
		/// <param name="_extent">
		/// desired extent
		/// </param>
		/// <param name="_zoom">
		/// desired zoom
		/// </param>
		protected internal void setScope(DRAROVEL_Extent _extent, double _zoom) {
			double zoom;
			
				zoom = _zoom;
				// Eof is set first, so a zero-width or zero-height extent returns with an empty
				// walk.
				FScopeEof = true;
				if (_extent.XMax == _extent.XMin || _extent.YMax == _extent.YMin) return;
				// A positive zoom is output pixels per map unit; multiplying by PixelSizeX turns
				// it into output pixels per raster pixel. A non-positive zoom is taken as that
				// ratio already, through its absolute value, and the search starts one level
				// lower.
				if (_zoom > 0){
					FScopeFactor = PyramidMaxLevel;
					zoom *= PixelSizeX;
				}
				else{
					FScopeFactor = PyramidMaxLevel - 1;
					zoom = Math.Abs(zoom);
				}
				// Picks the highest level whose factor 2^level is at most 1/zoom. For zoom 0.05
				// starting at level 6: 64 and 32 exceed 20, and 16 fits, so the level is 4. A zoom
				// of 1 or more ends at level 0.
				while(FScopeFactor > 0){
					if (Math.Pow(2, FScopeFactor) <= 1 / zoom) {break;}
					FScopeFactor--;
				}
				if (!FPreparedLevelIO || (FCurrentLevel != FScopeFactor)){
					FPreparedLevelIO = true;
					// For 128 by 128 blocks, 3 bands and one-byte cells, the packed size is
					// 128*128*3*1/8 = 6144 bytes and the per-band buffer is 16384 bytes.
					FBlockBufferSize = FColumnBlockSize * FRowBlockSize * FBandsCount * FCellSize / 8;
					FCellBufferSize = FColumnBlockSize * FRowBlockSize * FCellSize;
					FCurrentLevel = FScopeFactor;
					FCurrentBlock = -1;
					for (int i = 0; i <= RasterBands - 1; i++) {
						if (FIsGrid) {
							this[ i].ResizeGrid(FRowBlockSize, FColumnBlockSize);
						} else {
							this[ i].ResizeBuffer(FCellBufferSize);
						}
					}
				}
				// calculateScope receives the level factor 2^level, not the level number.
				FScopeRect = calculateScope((int)Math.Truncate(Math.Pow(2, FScopeFactor)), _extent);
				FScopePos.X = FScopeRect.Left;
				FScopePos.Y = FScopeRect.Top;
				// X starts one column before Left, so the first moveNext, made by moveFirst, lands
				// on Left.
				FScopePos.X --;
				FScopeEof = false;
			
		}
		
		/// <summary>
		/// Move to first element
		/// </summary>
		protected internal void moveFirst() {
			
				// Depends on setScope having placed X one column left of the first block.
				this.moveNext();
			
		}
		
		/// <summary>
		/// Increment position
		/// </summary>
		protected internal void moveNext() {
			int i;
			double blokScope;
			
				// Advances in row-major order: past Right it wraps to Left of the next row, and
				// reaching Bottom ends the walk.
				if (++FScopePos.X >= FScopeRect.Right){
					FScopePos.X = FScopeRect.Left;
					FScopePos.Y ++;
				}
				if (FScopePos.Y >= FScopeRect.Bottom) {
				    FScopeEof = true;
				}
				// Every band is read for the same block position, and each band's extent is set to
				// that block's map area.
				if (!Eof())
				{
				    blokScope = Math.Pow(2, FScopeFactor);
				    for (i = 1; i <= RasterBands; i++) {
				        readCell(i, FScopeFactor, FScopePos.X, FScopePos.Y);
				        // A block covers ColumnBlockSize * PixelSizeX * 2^level map units. With
				        // 128 pixels, pixel size 2 and level 1 that is 512, so block column 2
				        // spans XMin+1024 to XMin+1536, and rows run down from YMax.
				        this[ i - 1].SetExtent(__Global.GisExtent( (FScopePos.X + (0)) * ColumnBlockSize * PixelSizeX * blokScope + Extent.XMin , Extent.YMax-(FScopePos.Y + (1)) * RowBlockSize * PixelSizeY * blokScope , (FScopePos.X + (1)) * ColumnBlockSize * PixelSizeX * blokScope + Extent.XMin , Extent.YMax-(FScopePos.Y + (0)) * RowBlockSize * PixelSizeY * blokScope));
				    }
				}
			
		}
		
		/// <summary>
		/// Is all matching cell's processed?
		/// </summary>
		/// <returns>
		/// True if no more cell to process
		/// </returns>
		protected internal bool Eof() {
			bool result;
			
				result = FScopeEof;
			
			return result;
		}
		
		/// <summary>
		/// Calculate level of cell that should be read
		/// </summary>
		/// <param name="_level">
		/// level
		/// </param>
		/// <param name="_extent">
		/// extent
		/// </param>
		/// <returns>
		/// Level of cell
		/// </returns>
		protected internal System.Drawing.Rectangle calculateScope(int _level, DRAROVEL_Extent _extent) {
			System.Drawing.Rectangle result;
			double dTemp;
			int eTemp;
			DRAROVEL_Extent ext;
			int x1;
			int x2;
			int y1;
			int y2;
			bool compExt;
			
				// Converts the extent to offsets from the raster's left edge and down from its top
				// edge. The extent's top (YMax) therefore gives the smaller offset, y1.
				ext =  _extent;
				ext.XMin -= Extent.XMin;
				ext.XMax -= Extent.XMin;
				ext.YMin = Extent.YMax - _extent.YMin;
				ext.YMax = Extent.YMax - _extent.YMax;
				// The left and top edges are rounded down and the right and bottom edges rounded
				// up, with a 1e-7 tolerance. Offset 300 with pixel 2, block 128 and factor 1 gives
				// 1.17, so x1 is 1; offset 900 gives 3.52, so x2 is 4.
				dTemp = ext.XMin / PixelSizeX / FColumnBlockSize / _level;
				eTemp = (int)Math.Round(dTemp);
				compExt = dTemp - eTemp < -0.0000001;
				if (compExt ) {
				    eTemp --;
				}
				x1 = eTemp;
				dTemp = ext.XMax / PixelSizeX / FColumnBlockSize / _level;
				eTemp = (int)Math.Truncate(dTemp);
				compExt = dTemp - eTemp > 0.0000001;
				if (compExt ) {
				    eTemp ++;
				}
				x2 = eTemp;
				dTemp = ext.YMax / PixelSizeY / FRowBlockSize / _level;
				eTemp = (int)Math.Round(dTemp);
				compExt = dTemp - eTemp < -0.0000001;
				if (compExt ) {
				    eTemp --;
				}
				y1 = eTemp;
				dTemp = ext.YMin / PixelSizeY / FRowBlockSize / _level;
				eTemp = (int)Math.Truncate(dTemp);
				compExt = dTemp - eTemp > 0.0000001;
				if (compExt ) {
				    eTemp ++;
				}
				y2 = eTemp;
				// moveNext stops when it reaches the rectangle's Right and Bottom.
				result = __Global.MakeRectEx( x1, y1, x2, y2);
			
			return result;
		}
		
		/// <summary>
		/// Destroy an object.
		/// </summary>
		protected override void doDestroy() {
			
				// Whatever FreeObject leaves in obj is written back to each field before the base
				// class is destroyed.
				object obj = FRasterBandList;
				__Global.FreeObject(ref obj);
				FRasterBandList = obj as DRAROVEL_ObjectList;
				obj = FJP2Stream;
				__Global.FreeObject(ref obj);
				FJP2Stream = obj as DRAROVEL_MemoryStream;
				obj = FJP2Decoder;
				__Global.FreeObject(ref obj);
				FJP2Decoder = obj as DRAROVEL_LayerMrSID;
				obj = FCacheList;
				__Global.FreeObject(ref obj);
				FCacheList = obj;
				base.doDestroy();
			
		}
		
		/// <summary>
		/// Prepare layer initial parameters and scope to read. Use only, when layer is
		/// unmanaged.
		/// </summary>
		protected internal override void setUp() {

			
				try{
					// The connection must exist before prepareRaster queries. prepareRaster must
					// fill the size and band fields before anything below reads them.
					macroConnect();
					prepareRaster();
					// A grid bitmap spans the whole raster, while an image bitmap spans one block.
					if (IsGrid) {
					    FBitWidth = RasterColumns;
					    FBitHeight = RasterRows;
					} else {
					    FBitWidth = ColumnBlockSize;
					    FBitHeight = RowBlockSize;
					}
					// Several bands, or a grid, render at 24 bits. A single band renders at 8 bits
					// with 256 colors.
					if (RasterBands > 1 || IsGrid){
					    realBitCount = 24;
					    realLineWidth = (FBitWidth * realBitCount + 7) / 8 ;
					    intBitCount = realBitCount;
					    intLineWidth = realLineWidth;
					}
					else {
					    realBitCount = 8;
					    realLineWidth = (FBitWidth * realBitCount + 7) / 8 ;
					    colorsNo = 1 << realBitCount;
					}
					IsGridImage = IsGrid;
					FIsNativeGridImage = IsGrid;
					/*bmp stuff*/
					bitmapInfo.bmiHeader.biWidth = 0;
					bitmapInfo.bmiHeader.biHeight = 0;
					bitmapInfo.bmiHeader.biPlanes = 1;
					bitmapInfo.bmiHeader.biBitCount = (ushort)realBitCount;
					bitmapInfo.bmiHeader.biCompression = 0;
					bitmapInfo.bmiHeader.biSizeImage = 0;
					bitmapInfo.bmiHeader.biXPelsPerMeter = 0;
					bitmapInfo.bmiHeader.biYPelsPerMeter = 0;
					bitmapInfo.bmiHeader.biClrUsed = 0;
					bitmapInfo.bmiHeader.biClrImportant = 0;
					// Paletted data is expanded to 24 bits internally. The colormap is used when
					// present; otherwise one-byte cells get a two-color white and black palette.
					if (realBitCount == 1 || realBitCount == 4 || realBitCount == 8){
						intBitCount = 24;
						intLineWidth = FBitWidth * 3;
						bitmapInfo.bmiHeader.biBitCount = (ushort)intBitCount;
						setBitmapPalette();
						if (realBitCount == 8){
							isGrayScaleImage = true;
						}
						if (fillColorMap(ref bitmapInfo)){
							colorsNo = 1 << realBitCount;
						}
						else if (FCellSize == 1){
							colorsNo = 2;
							bitmapInfo.bmiColors[0] = LorlaRel.RTL.__Global.RGB(255, 255, 255);
							bitmapInfo.bmiColors[1] = LorlaRel.RTL.__Global.RGB(0, 0, 0);
						}
					} else {
					    intBitCount = realBitCount;
					    intLineWidth = realLineWidth;
					}
					// File info is built only when nothing has set it yet. Grids and images use
					// different resource strings.
					if (__Global.IsStringEmpty(FFileInfo)){
						if (IsGrid) {
							FFileInfo = LorlaRel.RTL.__Global.Format( __Global._rsrc(ref __Global.GIS_RS_LAY_RASTERINF )  , RasterColumns, RasterRows, ColumnBlockSize, RowBlockSize, RasterBands, CellSize, (int)CompressionType);
						} else {
							FFileInfo = LorlaRel.RTL.__Global.Format( __Global._rsrc(ref __Global.GIS_RS_LAY_RASTERINFC )  , RasterColumns, RasterRows, ColumnBlockSize, RowBlockSize, RasterBands, CellSize, (int)CompressionType);
						}
					}
					setUpInternal2();
					// scaleY is made negative so that rows run downward from the top of the
					// extent.
					scaleX = PixelSizeX;
					scaleY = PixelSizeY;
					if (scaleY > 0){
					    scaleY = -scaleY;
					}
					// A raster srid of -1 leaves the coordinate system unset.
					if (rasterSrid != -1){
						SetCSByWKT(getProjectionWKT(rasterSrid));
					}
				    // The grid no-data value depends on cell size: -32768 for 2 bytes and 3.4e38
				    // for 4 bytes. Other sizes keep the current FNoDataValue. Without stored
				    // statistics, the range comes from a full scan of blocks.
				    if (IsGrid) {
				        FBandsCount = 1;
				        switch(CellSize){
				            case 2 :
				                FNoDataValue = -32768;
				                break;
				            case 4 :
				                FNoDataValue = 3.4e+38f;
				                break;
				        }
				        if (!getStatistic(ref FMinZ, ref FMaxZ, ref FNoDataValue)) {
				            prepareMinMaxZ();
				        }
				        Params.Pixel.GridNoValue = FNoDataValue;
				        redTransp[0] = 1;
				        greenTransp[0] = 1;
				        blueTransp[0] = 1;
				    }
				}
				catch(Exception E){
					// Any setup failure is rethrown as an SQL layer error. The message names the
					// raster table when Path is empty, and the path otherwise.
					if (__Global.IsStringEmpty(Path)) {
						throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_LAYERSQLERROR), LorlaRel.RTL.__Global.Format("{0}; {1}", rasterTableName, E.Message), 0);
					}
					throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_LAYERSQLERROR), LorlaRel.RTL.__Global.Format("{0}; {1}", __Global.GetSafeSQLPath(Path), E.Message), 0);
				}
			
		}
		
		/// <summary>
		/// BitBlt.
		/// </summary>
		/// <param name="_buffer">
		/// a buffer to store data (must be big enough)
		/// </param>
		/// <param name="_offset">
		/// output buffer offset
		/// </param>
		/// <param name="_linenr">
		/// line number
		/// </param>
		/// <param name="_start">
		/// when read data (in pixels), 0 for first pixel
		/// </param>
		/// <param name="_bytes">
		/// number of bytes to read
		/// </param>
		/// <returns>
		/// number of bytes stored in buffer for 1 line
		/// </returns>
		/// <remarks>
		/// BitBlt(High_Color)
		/// </remarks>
		protected internal override int getLine(ref byte[] _buffer, int _offset, int _linenr, int _start, int _bytes) {
			int result;
			int x, count, start, N;
			int idx = 0;
			int cell;
			
			
				if(IsGrid){
					try {
						// Lines beyond the grid's row count return 0.
						if (_linenr >= (BandR.CellGrid != null ? ((Array)BandR.CellGrid).Length: 0)){
							result = 0;
							return result;
						}
						// Output pixels are 3 bytes, so _start and _bytes are divided by 3. For
						// example, _start 30 and _bytes 300 give start 10 and count 100; a 64-cell
						// row clamps count to 54. The result stays _bytes even when clamped.
						count = _bytes / 3;
						idx = _linenr;
						result = _bytes;
						start = _start / 3;
						N = 0;
					
						if (start + count > (BandR.CellGrid[ 0] != null ? ((Array)BandR.CellGrid[ 0]).Length: 0)){
							count = (BandR.CellGrid[ 0] != null ? ((Array)BandR.CellGrid[ 0]).Length: 0) - start;
						}
						// Writes every pixel except the last one. Each color is stored lowest byte
						// first.
						for (x = start; x <= start + count - 2; x++) {
						    if (BandR.CellGrid[ idx][ x] == FNoDataValue) {
						        cell = colorNoData;
						        _buffer[_offset + N + 0] = (Byte)(cell & 0xFF);
						        cell >>= 8;
						        _buffer[_offset + N + 1] = (Byte)(cell & 0xFF);
						        cell >>= 8;
						        _buffer[_offset + N + 2] = (Byte)(cell & 0xFF);
						        makeTransparent = true;
						    } else {
						        cell = (int)GetColorRamp(BandR.CellGrid[ idx][ x]);
						        _buffer[_offset + N + 0] = (Byte)(cell & 0xFF);
						        cell >>= 8;
						        _buffer[_offset + N + 1] = (Byte)(cell & 0xFF);
						        cell >>= 8;
						        _buffer[_offset + N + 2] = (Byte)(cell & 0xFF);
						    }
						    N += 3;
						}
						// The last pixel is written after its color ramp call, and this row's
						// gridCol entries record prevShadow's value and delta.
						x = start + count - 1;
						if (BandR.CellGrid[ idx][ x] == FNoDataValue) {
						    makeTransparent = true;
						    cell = colorNoData;
						} else {
						    cell = (int)GetColorRamp(BandR.CellGrid[ idx][ x]);
						}
						gridCol[ idx][ 0] = (float)prevShadow.value;
						gridCol[ idx][ 1] = (float)prevShadow.delta;
						_buffer[_offset + N + 0] = (Byte)(cell & 0xFF);
						cell >>= 8;
						_buffer[_offset + N + 1] = (Byte)(cell & 0xFF);
						cell >>= 8;
						_buffer[_offset + N + 2] = (Byte)(cell & 0xFF);
					}
					catch(Exception E){
						throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD) , __Global.GetSafeSQLPath(Path), 0);
					}
				}
				else{
					try {
						N = 0;
						cell = 0;
						// Lines at or beyond the block height return 0.
						if (_linenr >= RowBlockSize){
							result = 0;
							return result;
						}
						if (realBitCount == 24){ //for rgb images
							count = _bytes / 3;
							start = _start / 3;
							// One byte per pixel per band, so a pixel's index is line *
							// ColumnBlockSize + start.
							idx = _linenr * ColumnBlockSize + start;
							if (start + count > ColumnBlockSize){
								count = ColumnBlockSize - start;
							}
							// The output is BGR order taken from the three band buffers. This path
							// needs band G; when band B is missing, blue is written as 0.
							while(N < count) {
								_buffer[_offset + cell ] =  BandB != null ? BandB.CellBuffer [ N + idx] : (byte)0;
								_buffer[_offset + cell + 1] =  BandG.CellBuffer[ N + idx];
								_buffer[_offset + cell + 2] =  BandR.CellBuffer[ N + idx];
								N++;
								cell += 3;
							}
						}
						else{
							// Single-band data is copied raw, and _start is used directly as a
							// byte offset.
							System.Buffer.BlockCopy((System.Array)(BandR.CellBuffer), _linenr * ColumnBlockSize + _start, (System.Array)(_buffer), _offset, _bytes);
						}
						result = _bytes;
					}
					catch(Exception E){
						throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD) , __Global.GetSafeSQLPath(Path), 0);
					}
				}
			
			return result;
		}
		
		/// <summary>
		/// Native values for supplied row of grid layer pixels.
		/// </summary>
		/// <param name="_buffer">
		/// buffer to store data
		/// </param>
		/// <param name="_linenr">
		/// line number
		/// </param>
		/// <param name="_startIdx">
		/// line start index
		/// </param>
		/// <param name="_count">
		/// number of values to copy
		/// </param>
		/// <returns>
		/// number of values copied
		/// </returns>
		protected internal override int getNativeLine(ref float[] _buffer, int _linenr, int _startIdx, int _count) {
			int i;
			int result;
			
			if (IsGrid){
				result = 0;
				try {
				
				    // Lines below 0 or above FBitHeight return 0. Otherwise _count values are
				    // copied from _startIdx of the current block's row, and an indexing failure
				    // becomes a file-read error.
				    if (_linenr < 0  || _linenr > FBitHeight) {
				        return result;
				    }
				    result = _count;
				    for (i = 0; i <= _count - 1; i++) {
				        _buffer[i] = BandR.CellGrid[_linenr][i + _startIdx];
				    }
				}
				catch(Exception E){
					throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD) , __Global.GetSafeSQLPath(Path), 0);
				}
			}
			else{
				result = base.getNativeLine(ref _buffer, _linenr, _startIdx, _count);
			}
			return result;
		}
		
		/// <summary>
		/// Get point position
		/// </summary>
		/// <param name="_pt">
		/// point position
		/// </param>
		/// <param name="_ar">
		/// reference for value
		/// </param>
		/// <returns>
		/// False if architecture is not a grid
		/// </returns>
		protected internal override bool getNativeValue(System.Drawing.Point _pt, double[] _ar) {
			bool result;
			
			result = true;
			// Reads from the block currently loaded, with Y as row and X as column. The result is
			// always true.
			_ar[ 0] = BandR.CellGrid[_pt.Y][_pt.X];
			return result;
		}
		
		/// <summary>
		/// Create an instance.
		/// </summary>
		public T_subLayerSDERaster() {
			// Adds the in-memory flag to the inherited subtype set.
			FSubType = __Global.ConvertSubTypeSet(__Global.ConvertSubTypeSet(FSubType) + new Set<DRAROVEL_LayerSubType>(new byte[]{ (byte)DRAROVEL_LayerSubType.gisLayerSubTypeInMemory }));
			FRasterBandList = new DRAROVEL_ObjectList();
			FCacheMode = true;
			FCacheList = new T_SDECacheList(this);
			FScopePos = LorlaRel.RTL.__Global.Point(0, 0);
		}
		
		/// <summary>
		/// Paint given recti
		/// </summary>
		public override void Paint() {
			DRAROVEL_Extent extS;
			DRAROVEL_Extent extT;
			DRAROVEL_Extent drawExt;
			double zoom;
			double yCheck = 0;
			DRAROVEL_Extent curExt;
			
				
				if (Viewer.InIncrementalPaint && (!IncrementalPaint)){
					return;
				}
				// The viewer zoom is rescaled by the ratio of projected to native width, so
				// setScope compares resolution in the raster's own units.
				zoom = Viewer.Zoom * (baseProjectedExtent.XMax - baseProjectedExtent.XMin) / (FExtent.XMax - FExtent.XMin);
				if (Viewer.RotationAngle != 0){
				    drawExt = Viewer.UnrotatedExtent(drawExtent());
				}
				else{
				    drawExt = drawExtent();
				}
				// When the coordinate systems differ, the view is clipped to the projected extent
				// and converted to the layer's system. The zoom is then raised by 20%, which can
				// choose a finer level.
				if (CS.EPSG > 0 && Viewer.CS.EPSG > 0 && CS.EPSG != Viewer.CS.EPSG){
					drawExt = __Global.GisCommonExtent(drawExt, baseProjectedExtent);
					extS = CS.ExtentFromCS(/*to CS = */Viewer.CS,/*source extent = */drawExt);
					zoom *= 1.2;
				}
				else{
					extS = drawExt;
				}
				extT = __Global.GisCommonExtent(extS, FExtent);
				// Returns when the view does not overlap the raster.
				if ((extT.XMax <= extT.XMin) || (extT.YMax <= extT.YMin)) {
				    return;
				}
				setScope(/* desired extent*/extT, /*desired zoom*/zoom);
				moveFirst();
				// The grid shading state is reset before the first block.
				if (IsGridImage){
					prepareCell();
					fillGridSurface();
					curExt = BandR.CellExtent;
					yCheck = curExt.YMin;
				}
				while(!Eof()){
					// HourglassShake returning true stops painting after the current block.
					if (HourglassShake()){
						break;
					}
					prepareCell();
					drawInternalPS(BandR.CellExtent, false);
					moveNext();
					// The shading state is reset whenever the walk moves to a new row of blocks,
					// detected by a change in the block's YMin.
					if (IsGridImage){
						curExt = BandR.CellExtent;
						if (yCheck != curExt.YMin){
							fillGridSurface();
						}
						yCheck = curExt.YMin;
					}
				}
			
		}

		/// <summary>
		/// Get grid values from given extent.
		/// </summary>
		/// <param name="_extent">
		/// extent
		/// </param>
		/// <param name="_grid">
		/// grid array
		/// </param>
		/// <returns>
		/// true on success, false on failure
		/// </returns>
		public override bool GetGrid(DRAROVEL_Extent _extent, float[][] _grid) {
			bool result;
			bool partial;
			double zoom;
			DRAROVEL_Extent ext;
			DRAROVEL_Extent extArg;
			DRAROVEL_Extent savedExtent, savedProjectedExtent;
			
				result = false;
				
				// store parents extents
				savedProjectedExtent = ProjectedExtent;
				// FProjectedExtent is set to the native extent for the read and restored on both
				// the early return and the normal return.
				FProjectedExtent = Extent;
				savedExtent = Extent;
				
				if (Viewer.InIncrementalPaint && (!IncrementalPaint)){
					FProjectedExtent = savedProjectedExtent;
					return result;
				}

				if (CS.EPSG > 0 && Viewer.CS.EPSG > 0 && CS.EPSG != Viewer.CS.EPSG){
				    extArg = __Global.GisCommonExtent(CS.ExtentFromCS(Viewer.CS, _extent), Extent);
				} else {
				    extArg = _extent;
				}
				ext = __Global.GisCommonExtent(extArg, Extent);

				int _rlen;
				if (_grid != null) {
				   _rlen = _grid.Length;
				 } else {
				   _rlen = 0;
				 }
				// The zoom uses the number of rows in _grid divided by the width of the clipped
				// extent in map units.
				zoom = _rlen / (ext.XMax - ext.XMin);
				setScope(ext, zoom);
				moveFirst();
				while(!Eof()){
					prepareCell();
					// FExtent is swapped to the block's extent, so getGrid2 treats each block as
					// the whole layer. It is restored after the loop.
					FExtent = BandR.CellExtent;
					partial = getGrid2(extArg, _grid);
					// Once any block succeeds, the result stays true.
					result = !result ? partial : true;
					moveNext();
				}
				// restore extents
				FProjectedExtent = savedProjectedExtent;
				FExtent = savedExtent;

			
			return result;
		}
		
		/// <summary>
		/// Get layer values from given point.
		/// </summary>
		/// <param name="_ptg">
		/// physical position
		/// </param>
		/// <param name="_rgbMapped">
		/// Mapped color of a pixel
		/// </param>
		/// <param name="_nativesVals">
		/// structure of native values
		/// </param>
		/// <param name="_transparency">
		/// set on true if pixel is transparent
		/// </param>
		/// <returns>
		/// True if value is defined
		/// </returns>
		public override bool Locate(DRAROVEL_Point _ptg, ref DRAROVEL_RGBTriple _rgbMapped, ref double[] _nativesVals, ref bool _transparency) {
			DRAROVEL_Extent ext;
			bool found;
			bool result;
			DRAROVEL_Point _ptgS;
			double kx;
			double ky;
			
				result = false;
				// Points outside the raster's extent return false without reading.
				if ((!(_ptg.X >= Extent.XMin && _ptg.X <= Extent.XMax)) || (!(_ptg.Y >= Extent.YMin && _ptg.Y <= Extent.YMax))) {
				    return result;
				}
				if (Viewer.InIncrementalPaint && (!IncrementalPaint)){
					return result;
				}
				ext = BandR.CellExtent;
				found = false;
				// If the point lies in the block already loaded, no new walk is needed. Otherwise
				// the view at the viewer's zoom is walked until a block contains the point.
				if (!((_ptg.X >= ext.XMin && _ptg.X <= ext.XMax) && (_ptg.Y >= ext.YMin && _ptg.Y <= ext.YMax))){
					setScope(/* desired extent*/__Global.GisCommonExtent(drawExtent(), Extent), /*desired zoom*/Viewer.Zoom);
					moveFirst();
					while(!Eof()){
						ext = BandR.CellExtent;
						if (_ptg.X >= ext.XMin && _ptg.X <= ext.XMax && _ptg.Y >= ext.YMin && _ptg.Y <= ext.YMax){
							prepareCell();
							found = true;
							break;
						}
						moveNext();
					}
				}
				else {
					found = true;
				}
				if (found){
					// Maps map units inside the block to native units from Extent.XMin. A 512-unit
					// block with 128 cells and pixel size 2 gives kx = 0.5, so a point 100 units
					// into the block becomes 50 units, which is cell 25.
					kx = CellWidth / (ext.XMax - ext.XMin) * PixelSizeX;
					ky = CellHeight / (ext.YMax - ext.YMin) * PixelSizeY;
					_ptgS.X = (_ptg.X - ext.XMin) * kx + Extent.XMin;
					_ptgS.Y = Extent.YMax - (ext.YMax - _ptg.Y) * ky;
					result = getLocate(  _ptgS, ref _rgbMapped, ref _nativesVals, ref _transparency );
				}
			
			return result;
		}
		
		/// <summary>
		/// Get layer content form given extent and place it over supplied RGB bitmap.
		/// </summary>
		/// <param name="_extent">
		/// extent to read
		/// </param>
		/// <param name="_bitmap">
		/// RGB bitmap to be updated
		/// </param>
		/// <returns>
		/// true if read successfull
		/// </returns>
		public override bool GetBitmapInternal(DRAROVEL_Extent _extent, System.Drawing.Bitmap _bitmap) {
			bool result;
			bool partial;
			double zoom;
			DRAROVEL_Extent ext;
			DRAROVEL_Extent extArg;
			DRAROVEL_Extent savedProjectedExtent;
			
			
				result = false;
				
				// store parents extents
				savedProjectedExtent = ProjectedExtent;
				FProjectedExtent = Extent;
				
				// A null bitmap returns false after the projected extent is restored.
				if ((Viewer.InIncrementalPaint && (!IncrementalPaint)) || _bitmap == null){
					FProjectedExtent = savedProjectedExtent;
					return result;
				}
				if (CS.EPSG > 0 && Viewer.CS.EPSG > 0 && CS.EPSG != Viewer.CS.EPSG){
				    extArg = __Global.GisCommonExtent(CS.ExtentFromCS(Viewer.CS, _extent), Extent);
				} else {
				    extArg = _extent;
				}
				ext = __Global.GisCommonExtent(extArg, Extent);
				// Zoom is bitmap pixels per map unit, which setScope turns into bitmap pixels per
				// raster pixel, so the pyramid level matches the output resolution.
				zoom = _bitmap.Width / (ext.XMax - ext.XMin);
				setScope(ext, zoom);
				moveFirst();
				while(!Eof()){
					prepareCell();
					// Each block becomes the projected extent, so getBitmapInternal2 places it
					// over the bitmap on its own.
					FProjectedExtent = BandR.CellExtent;
					partial = getBitmapInternal2(extArg, _bitmap);
					// Once any block succeeds, the result stays true.
					result = !result ? partial : true;
					moveNext();
				}
				// restore extents
				FProjectedExtent = savedProjectedExtent;
			
			return result;
		}
		
		///<summary>
		/// <para>
		/// Unique DB raster id
		/// </para>
		/// </summary>
		public int RasterId {
			get { 
				return FRasterId;
			}
			set {
				FRasterId = value;
			}
		}
		
		/// <summary>
		/// RasterBandTable
		/// </summary>
		/// <returns>
		/// RasterBandTable
		/// </returns>
		/// <remarks>
		/// get RasterBandTable
		/// </remarks>
		public string RasterBandTable {
			get { 
				string result;
				
					// The name is formatted again on every read, since it depends on strSchema and
					// rasterColumnId.
					result = getRasterBandTable();
				
				return result;
			}
		}
		
		/// <summary>
		/// RasterBlockTable
		/// </summary>
		/// <returns>
		/// RasterBlockTable
		/// </returns>
		/// <remarks>
		/// get RasterBlockTable
		/// </remarks>
		public string RasterBlockTable {
			get { 
				string result;
				
					result = getRasterBlockTable();
				
				return result;
			}
		}
		
		/// <summary>
		/// RasterBandAuxiliaryTable
		/// </summary>
		/// <returns>
		/// RasterBandAuxiliaryTable
		/// </returns>
		/// <remarks>
		/// get RasterBandAuxiliaryTable
		/// </remarks>
		public string RasterBandAuxiliaryTable {
			get { 
				string result;
				
					result = getRasterBandAuxiliaryTable();
				
				return result;
			}
		}
		
		///<summary>
		/// <para>
		/// True if raster is a grid with elevation
		/// </para>
		/// </summary>
		public bool IsGrid {
			get { 
				return FIsGrid;
			}
		}
		
		///<summary>
		/// <para>
		/// RasterColumns
		/// </para>
		/// </summary>
		public int RasterColumns {
			get { 
				return FRasterColumns;
			}
		}
		
		///<summary>
		/// <para>
		/// RasterRows
		/// </para>
		/// </summary>
		public int RasterRows {
			get { 
				return FRasterRows;
			}
		}
		
		///<summary>
		/// <para>
		/// Number of raster bands in lister
		/// </para>
		/// </summary>
		public int RasterBands {
			get { 
				return FRasterBands;
			}
		}
		
		///<summary>
		/// <para>
		/// Maximum pyramid level
		/// </para>
		/// </summary>
		public int PyramidMaxLevel {
			get { 
				return FPyramidMaxLevel;
			}
		}
		
		///<summary>
		/// <para>
		/// ColumnBlockSize
		/// </para>
		/// </summary>
		public int ColumnBlockSize {
			get { 
				return FColumnBlockSize;
			}
		}
		
		///<summary>
		/// <para>
		/// RowBlockSize
		/// </para>
		/// </summary>
		public int RowBlockSize {
			get { 
				return FRowBlockSize;
			}
		}
		
		///<summary>
		/// <para>
		/// Size in geography units between pixel's X
		/// </para>
		/// </summary>
		public double PixelSizeX {
			get { 
				return FPixelSizeX;
			}
		}
		
		///<summary>
		/// <para>
		/// Size in geography units between pixel's Y
		/// </para>
		/// </summary>
		public double PixelSizeY {
			get { 
				return FPixelSizeY;
			}
		}
		
		///<summary>
		/// <para>
		/// Cell size in bytes
		/// </para>
		/// </summary>
		public int CellSize {
			get { 
				return FCellSize;
			}
		}
		
		///<summary>
		/// <para>
		/// CompressionType0 - none,1 - LZ77,2 - JPEG, 3 - JP2
		/// </para>
		/// </summary>
		public DRAROVEL_CompressionType CompressionType {
			get { 
				return FCompressionType;
			}
		}
		
		///<summary>
		/// <para>
		/// Raster band R
		/// </para>
		/// </summary>
		public T_SDERasterBand BandR {
			get { 
				return FBandR;
			}
		}
		
		///<summary>
		/// <para>
		/// Raster band G
		/// </para>
		/// </summary>
		public T_SDERasterBand BandG {
			get { 
				return FBandG;
			}
		}
		
		///<summary>
		/// <para>
		/// Raster band B
		/// </para>
		/// </summary>
		public T_SDERasterBand BandB {
			get { 
				return FBandB;
			}
		}
		
		/// <summary>
		/// Band of supplied index.
		/// </summary>
		/// <param name="_idx">
		/// index of a band
		/// </param>
		/// <returns>
		/// raster band
		/// </returns>
		[System.Runtime.CompilerServices.IndexerName("Band")]
		public T_SDERasterBand this[int _idx] {
			get { 
				T_SDERasterBand result;
				
					// Zero-based, while readCell takes 1-based band numbers.
					result = getBand(_idx);
				
				return result;
			}
		}

		/// <summary>
		/// Meta class of the layer.
		/// </summary>
		public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass() {
			return T_subLayerSDERaster.MetaClass.fInstance;
		}

		private void decodeBandFlags(int flags, int types, ref int maxLevel, ref int interpolation, ref int hasColormap, ref int hasStatistics, ref int hasProjection, ref int compression, ref int cellBits, ref int dataOffset) {
			
				// maxLevel is the HiWord of flags, and interpolation is its low two bits. Bits
				// 0x2000, 0x8000 and 0x1000 set the colormap, statistics and projection flags.
				maxLevel = LorlaRel.RTL.__Global.HiWord((uint)flags);
				interpolation = flags & 3;
				if ((flags & 0x2000) == 0x2000){
					hasColormap = 1;
				} else
				{
					hasColormap = 0;
				}
				if ((flags & 0x8000) == 0x8000){
					hasStatistics = 1;
				} else
				{
					hasStatistics = 0;
				}
				if ((flags & 0x1000) == 0x1000){
					hasProjection = 1;
				} else
				{
					hasProjection = 0;
				}
				// The cast binds before the shift, so the low 16 bits of types are shifted right
				// by 10. A low word of 0x0800 gives 2, which is JPEG.
				compression = (ushort)types >> 10;
				cellBits = LorlaRel.RTL.__Global.HiWord((uint)types);
				// Fixed at 4 for every band, and readCell, fillColorMap and getStatistic all skip
				// this many bytes.
				dataOffset = 4;
			
		}
		
		private void fillGridSurface() {
			
				// Clears the shading carry-over and every gridCol row to no-data, so the first
				// cells of a new block row are not shaded from the previous row.
				prevShadow.value = FNoDataValue;
				prevShadow.delta = FNoDataValue;
				for (int i = 0; i <= baseCellHeight - 1; i++) {
					gridCol[ i][ 0] = NoDataValue;
					gridCol[ i][ 1] = NoDataValue;
				}
			
		}

		/// <summary>
		/// Meta class of the layer.
		/// </summary>
		public class MetaClass : DRAROVEL_LayerSDERaster.MetaClass {
			internal static readonly T_subLayerSDERaster.MetaClass fInstance;

			static MetaClass() {
				fInstance = new T_subLayerSDERaster.MetaClass();
			}

			/// <summary>
			/// Meta class instance.
			/// </summary>
			public static T_subLayerSDERaster.MetaClass Instance {
				get {
					return fInstance;
				}
			}

			/// <summary>
			/// Type of the layer.
			/// </summary>
			public override System.Type ActualType {
				get {
					return typeof(T_subLayerSDERaster);
				}
			}

			/// <summary>
			/// Create a new layer.
			/// </summary>
			public override object @new() {
				return new T_subLayerSDERaster();
			}
		}
	}
}
