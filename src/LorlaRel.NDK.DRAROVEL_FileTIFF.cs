/*
 * Writes raster images into a TIFF file, either uncompressed or LZW-compressed, and adds GeoTIFF
 * georeferencing when the file is closed. Callers pass bitmaps to Write with a pixel offset. Write
 * draws or converts each bitmap into the shared renderBmp in the target pixel format, then pushes
 * its rows one at a time through writeLine. writeLine either seeks to a computed offset in an
 * uncompressed image area, or feeds the row to the compression state in lzwr and records the
 * offset and byte count of each tile. When the tiles form one row with several columns, Write
 * first gathers them in workBmp and compresses the full-width strip once the last column arrives.
 * doDestroy runs at teardown: it writes the colour map, tile tables, geokeys and model transform
 * after the image data, then the sorted tag directory, then patches the directory offset at byte
 * 4, so every Write call must come before it.
 */
namespace LorlaRel.NDK
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using LorlaRel.RTL;

	[global::System.Runtime.InteropServices.StructLayout ( global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)   ]		
	internal partial class DRAROVEL_FileTIFF : DRAROVEL_FilePixel
	{
		#region types
				[global::System.Runtime.InteropServices.StructLayout ( global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]		
		new public class MetaClass : DRAROVEL_FilePixel.MetaClass
		{			
			/// <summary>
			/// Created once when the type is initialised; Instance and GetMetaClass both hand out
			/// this same object.
			/// </summary>
			internal static readonly DRAROVEL_FileTIFF.MetaClass fInstance = new DRAROVEL_FileTIFF.MetaClass() ;
			public MetaClass() {
			}
			public static DRAROVEL_FileTIFF.MetaClass Instance
			{get { return fInstance; } }
			public override Type ActualType
			{get {return typeof(DRAROVEL_FileTIFF);}}

			public override object @new()
			{
				return new DRAROVEL_FileTIFF(  ) ;
			}
			/// <summary>
			/// Path, extent, size, compression, subformat, dpi and coordinate system reach the
			/// constructor unchanged and in the same order.
			/// </summary>
			public override object @new( 
				string _path,
				DRAROVEL_Extent _ext,
				int _width,
				int _height,
				int _compression,
				int _subformat,
				int _dpi,
				DRAROVEL_CSCoordinateSystem _cs
			)
			{
				return new DRAROVEL_FileTIFF(_path,_ext,_width,_height,_compression,_subformat,_dpi,_cs) ;
			}		

		}

		#endregion // types

		#region private 

		    /// <summary>
            /// Compression type.
            /// </summary>
		DRAROVEL_CompressionType FCompression ;

		/// <summary>
		/// doDestroy writes the tag directory, palette, tile tables and geo metadata only while
		/// this is true; when false the file keeps just the image bytes, although resources are
		/// still released.
		/// </summary>
		bool FConvertCS ;

		/// <summary>
		/// Stream position of the image data.
		/// </summary>
		UInt32 FFileWriteStreamPos ;
		/// <summary>
		/// FResolutionX and FResolutionY are copied unchanged into the XResolution and YResolution
		/// tag values at teardown.
		/// </summary>
		UInt32 FResolutionX ;
		UInt32 FResolutionY ;
		/// <summary>
		/// Copied unchanged into the Software tag's value at teardown.
		/// </summary>
		UInt32 FSoftwarePos ;

		/// <summary>
		/// Stream position of the image file directory.
		/// </summary>
		UInt32 FIfdOffset ;
		/// <summary>
		/// Used as the BitsPerSample value only for 24-bit RGB, where that tag gets a count of 3;
		/// the indexed formats store the bit depth directly instead.
		/// </summary>
		UInt32 FBitsPerSamplePos ;
		/// <summary>
		/// Source of the ModelTiepoint corner (XMin, YMax) and of the pixel scale computed in
		/// doDestroy.
		/// </summary>
		DRAROVEL_Extent FExt ;

		/// <summary>
		/// Tmp for palette.
		/// </summary>
		Color[] FPalTMP ;

		/// <summary>
		/// Flag telling if palette is initialized.
		/// </summary>
		bool FPInitialized ;

		/// <summary>
		/// Flag telling if LZW compression record is initialized.
		/// </summary>
		bool FLzwInitialized ;
		byte[] rowBufferGeo ;

		/// <summary>
		/// Bitmap (tile-based) for writing.
		/// </summary>
		Bitmap renderBmp ;
		
		// Fields:
			protected DRAROVEL_FileStream fileStream = null ;
			/// <summary>
			/// Bytes in one full image row. Uncompressed rows go to FFileWriteStreamPos + row *
			/// byteLineWidth, and the uncompressed StripByteCounts value is byteLineWidth * Height.
			/// </summary>
			protected int byteLineWidth ;

			// number of bytes in a width of a tile
			protected int byteTileWidth ;

			// number of bytes in a width of a tile (raw-based)
			protected int byteRTileWidth ;

			/// <summary>
			/// Staging bitmap for an LZW layout with one row of tiles and several columns; while it
			/// is non-null, each Write call only appends its columns here.
			/// </summary>
			protected Bitmap workBmp = null ;
			/// <summary>
			/// Pixel column where the next appended tile lands in workBmp; the strip is compressed
			/// and written only when this reaches Width exactly.
			/// </summary>
			protected int workIdx = 0 ;
			/// <summary>
			/// Compression state created by the first Write when LZW is selected. It holds the tile
			/// geometry, the per-tile offset and byte-count tables, the input cursor and the shared
			/// output buffer.
			/// </summary>
			protected DRAROVEL_FileTIFFLZWCompRecord lzwr ;
			private static readonly int[] ORMask = new int[] {0,32768,49152,57344,61440,63488,64512,65024,65280,
                        											65408,65472,65504,65520,65528,65532,65534,65535};
			/// <summary>
			/// Its runtime type decides the geo metadata: projected writes about ten keys plus
			/// optional doubles and text, geographic writes one key, and anything else, including
			/// null, writes none.
			/// </summary>
			protected DRAROVEL_CSCoordinateSystem cs ;

		/// <summary>
		/// Drives the LZW coder in three modes and returns the errCode value that compressLZW fills
		/// in; writeLine uses that value as the number of bytes ready in lzwr.outBuff.
		/// </summary>
		private int INPBufferToStr(   byte[] inBuffer, int numBytes, int mode ){
			int errCode ;
			errCode = 0 ;

			switch (mode)
			{
				case 0:  // initiate   
				{
					lzwr.inData = inBuffer;
					// The output buffer is sized only on the first initiate, at 15 times that
					// row's byte count, and is reused by every later tile. For example, a
					// 256-pixel RGB row of 768 bytes gives an 11520-byte buffer.
					if (lzwr.outBuff == null)
						LorlaRel.RTL.__Global.SetLength<byte>(ref lzwr.outBuff, 15 * numBytes);
					lzwr.currAccum = 0;
					lzwr.currBits = 0;
					lzwr.countDown = numBytes;
					lzwr.freeEnt = 0;
					lzwr.inPos = 0;
					lzwr.initBits = 9;
					compressLZW(0, ref errCode);
					break;
				}
				// Mode 2 passes no input; it only lets compressLZW emit whatever the current tile
				// still holds.
				case 2:  // finalize
				{
					compressLZW(mode, ref errCode);
					break;
				}
				// Used with mode 1 for every row after a tile's first. It swaps in the new row and
				// resets the read cursor, but keeps the accumulator, the bit state and freeEnt, so
				// the code stream continues across the rows of one tile.
				default:
				{
					lzwr.countDown = numBytes;
					lzwr.inData = inBuffer;
					lzwr.inPos = 0;

					compressLZW(1, ref errCode);
					break;
				}
			}
			return errCode;
		}

		/// <summary>
		/// Writes one image row. The format switch finds the byte offset of column _start inside a
		/// full row and prepares RGB data; then the row either goes to its fixed uncompressed
		/// offset or through the LZW coder, in which case it is appended at the current stream
		/// position.
		/// </summary>
		protected override int writeLine( byte[] _buffer, int _linenr, int _start, int _bytes ) {
			UInt32 point ;
			byte[] data ;
			int bytesToWrite ;
			int bufferPosition = 0 ;
			int Step ;
			int result = 0 ;

			try {
				switch (FPixelFormat) {
					case PixelFormat.Format24bppRgb:
						{
							// Three bytes per RGB pixel, so column 100 starts at byte 300 of the
							// image row.
							bufferPosition = 3 * _start ;

							// Changes the caller's buffer in place. GDI+ keeps 24-bit pixels in
							// B,G,R order, and swapping bytes 0 and 2 of each triple gives R,G,B.
							swapRedBlue(_buffer) ;

							// The differencing must follow the swap so that each channel is
							// subtracted from the same channel of its left neighbour.
							if ( FCompression == DRAROVEL_CompressionType.gisCompressionTypeLZW )
								applyPredictor(_bytes, _buffer) ;

						}
						break ;
					case PixelFormat.Format8bppIndexed:
						bufferPosition = _start ;
						break ;
					case PixelFormat.Format4bppIndexed:
						// Rounds up for half-byte pixels: column 5 gives (5+1)/2 = 3, and in the
						// 1-bit case column 9 gives (9+7)/8 = 2.
						bufferPosition = (_start + 1) / 2 ;
						break ;
					case PixelFormat.Format1bppIndexed:
						bufferPosition = (_start + 7) / 8 ;
						break ;
				} 

				if ( FCompression == DRAROVEL_CompressionType.gisCompressionTypeLZW ) {

					// The row's position within its tile. With tileLength 256, row 512 gives Step
					// 0, which restarts the coder and opens a new tile.
					Step = _linenr % lzwr.tileLength ;

					if ( Step == 0 ) {
						bytesToWrite = INPBufferToStr(_buffer, byteRTileWidth, 0) ;
						// The tile's start is recorded before any of its compressed bytes are
						// written, so it is the end of whatever was written last.
						lzwr.tileOffsets[lzwr.currTile] = (UInt32)fileStream.Position ;
						lzwr.tileBytes[lzwr.currTile] = (UInt32)bytesToWrite ;
					} else {
						bytesToWrite = INPBufferToStr(_buffer, byteRTileWidth, 1) ;
						// Each row's output bytes are added to the current tile's running total.
						lzwr.tileBytes[lzwr.currTile] = (UInt32)bytesToWrite + lzwr.tileBytes[lzwr.currTile] ;
					}
					data = lzwr.outBuff ;
					// On the tile's last row, the row's own output is written first, then mode 2
					// is called and its remaining bytes are written and counted. currTile advances
					// only when that finalising call returns more than zero bytes.
					if ( (lzwr.finishTile) ) {
						if ( (bytesToWrite > 0) )
							fileStream.Write( lzwr.outBuff, bytesToWrite) ;
						bytesToWrite = INPBufferToStr(null, 0, 2) ;
						if ( (bytesToWrite > 0) ) {
							fileStream.Write( lzwr.outBuff, bytesToWrite) ;
							lzwr.tileBytes[lzwr.currTile] = (UInt32)bytesToWrite + lzwr.tileBytes[lzwr.currTile] ;
							// Cleared so the shared write at the end does not write the final
							// block a second time.
							bytesToWrite = 0 ;
							lzwr.currTile += 1 ;
						}
					}
					// Seeking to the current position makes the write below an append right after
					// earlier compressed data.
					point = (UInt32)fileStream.Position ;


				} else { 
					bytesToWrite = byteRTileWidth ;
					point = FFileWriteStreamPos + (UInt32)bufferPosition + (UInt32)(_linenr * byteLineWidth) ;
					data = _buffer ;
				}

                fileStream.Position = point;
                if ( bytesToWrite > 0 )
                    result = fileStream.Write( data, bytesToWrite); 
			}
			catch ( Exception ) {
				// Every exception raised while writing is replaced by an EGIS_Exception that
				// carries the resource message and Path; the original exception is not passed on.
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), Path, 0 ) ;
			}
			// The count returned by the last stream write, or zero when this row wrote nothing
			// through the shared write.
			return result ;
		}
		/// <summary>
		/// Adds eight combinations after the base ones: each of the four pixel formats uncompressed
		/// with subformats 0 to 3, and with LZW as subformats 100 to 103.
		/// </summary>
		protected override void prepareCapabilities() {
			base.prepareCapabilities() ;
			Capabilities.Add(  
				new DRAROVEL_PixelCapabilities(  
				PixelFormat.Format24bppRgb, false, 0, DRAROVEL_CompressionType.gisCompressionTypeNone)) ;
			Capabilities.Add(  
				new DRAROVEL_PixelCapabilities( 
				PixelFormat.Format8bppIndexed, false, 1, DRAROVEL_CompressionType.gisCompressionTypeNone)) ;
			Capabilities.Add( 
				new DRAROVEL_PixelCapabilities( 
				PixelFormat.Format4bppIndexed, false, 2, DRAROVEL_CompressionType.gisCompressionTypeNone)) ;
			Capabilities.Add( 
				new DRAROVEL_PixelCapabilities(
				PixelFormat.Format1bppIndexed, false, 3, DRAROVEL_CompressionType.gisCompressionTypeNone)) ;

			Capabilities.Add( 
				new DRAROVEL_PixelCapabilities( 
				PixelFormat.Format24bppRgb, false, 100, DRAROVEL_CompressionType.gisCompressionTypeLZW)) ;
			Capabilities.Add( 
				new DRAROVEL_PixelCapabilities( 
				PixelFormat.Format8bppIndexed, false, 101, DRAROVEL_CompressionType.gisCompressionTypeLZW)) ;
			Capabilities.Add( 
				new DRAROVEL_PixelCapabilities( 
				PixelFormat.Format4bppIndexed, false, 102, DRAROVEL_CompressionType.gisCompressionTypeLZW)) ;
			Capabilities.Add( 
				new DRAROVEL_PixelCapabilities( 
				PixelFormat.Format1bppIndexed, false, 103, DRAROVEL_CompressionType.gisCompressionTypeLZW)) ;
        }
		/// <summary>
		/// Builds the TIFF directory at teardown. tagIndexArray lists positions in
		/// arrayTIFF.TIFF_Tags to emit, and tagNum counts them. Each block (colour map, tile
		/// tables, geokeys, doubles, text, tiepoint, scale) is written at the current stream
		/// position right after that position is stored in its tag, so the order of these steps
		/// fixes the offsets.
		/// </summary>
		protected override void doDestroy() {
			int count ;
			int tagCounter;
			DRAROVEL_FileTIFF_GeoKey geoKey = default(DRAROVEL_FileTIFF_GeoKey);
			double scal_x, scal_y, dval;
			int zero ;
			int npar;
			// At most 23 slots are filled: the 12 fixed entries, plus Predictor, four tile tags or
			// three strip tags, ColorMap, GeoKeyDirectory, GeoDoubleParams, GeoAsciiParams,
			// ModelTiepoint and ModelPixelScale.
			int[] tagIndexArray = new int[27];
			// writeGeoKeys fills at most ten of these slots, one for each optional projection
			// parameter it checks.
			double[] geoDblParams = new double [23] ;
			int geoAsciiSize = 0 ;
			int geoDblSize = 0 ;
			int extGeoKeysSize = 0 ;
			ushort tagNum;
			string geoAsciiStr = null ;
			T_ArrayTIFF arrayTIFF = null ;

			try {
				arrayTIFF = null ;
				if (FConvertCS) {
					arrayTIFF = new T_ArrayTIFF() ;
					tagNum = 0 ;
					// The first twelve table entries are emitted every time; every entry found
					// afterwards is appended after them.
					for (tagCounter = 0; tagCounter <= 11; tagCounter++) {
						tagIndexArray[tagCounter] = tagCounter;
					}  /*-for*/
					tagNum = 12 ;

					count = findTag( 256, arrayTIFF ) ; // ImageWidth
					arrayTIFF.TIFF_Tags[count].Value = (uint)Width ;
					count = findTag( 257, arrayTIFF ) ; // ImageLength
					arrayTIFF.TIFF_Tags[count].Value = (uint)Height ;

					// Sets the per-format BitsPerSample, Photometric and SamplesPerPixel values;
					// only the 8-bit and 4-bit cases write a colour map here.
					switch (FPixelFormat) {
					case PixelFormat.Format24bppRgb:
						count = findTag( 258, arrayTIFF ) ; // BitsPerSample
						arrayTIFF.TIFF_Tags[count].Count = 3 ;
						arrayTIFF.TIFF_Tags[count].Value = FBitsPerSamplePos ;
						count = findTag( 262, arrayTIFF ) ; // Photometric
						arrayTIFF.TIFF_Tags[count].Value = 2 ;
						count = findTag( 277, arrayTIFF ) ; // SamplesPerPixel
						arrayTIFF.TIFF_Tags[count].Value = 3 ;
						break ;
					case PixelFormat.Format8bppIndexed:
						count = findTag( 258, arrayTIFF ) ;
						arrayTIFF.TIFF_Tags[count].Count = 1 ;
						arrayTIFF.TIFF_Tags[count].Value = 8 ;
						count = findTag( 262, arrayTIFF ) ;
						arrayTIFF.TIFF_Tags[count].Value = 3 ;
						count = findTag( 277, arrayTIFF ) ;
						arrayTIFF.TIFF_Tags[count].Value = 1 ;
						// The palette is written now, at the current position, and its tag gets
						// that offset; the ColorMap tag itself joins the emitted list later, and
						// only when FPInitialized is set.
						writeColorMap( 256, arrayTIFF ) ;
						break ;
					case PixelFormat.Format4bppIndexed:
						count = findTag( 258, arrayTIFF ) ;
						arrayTIFF.TIFF_Tags[count].Count = 1 ;
						arrayTIFF.TIFF_Tags[count].Value = 4 ;
						count = findTag( 262, arrayTIFF ) ;
						arrayTIFF.TIFF_Tags[count].Value = 3 ;
						count = findTag( 277, arrayTIFF ) ;
						arrayTIFF.TIFF_Tags[count].Value = 1 ;
						writeColorMap( 16, arrayTIFF ) ;
						break ;
					case PixelFormat.Format1bppIndexed:
						count = findTag( 258, arrayTIFF ) ;
						arrayTIFF.TIFF_Tags[count].Count = 1 ;
						arrayTIFF.TIFF_Tags[count].Value = 1 ;
						count = findTag( 262, arrayTIFF ) ;
						arrayTIFF.TIFF_Tags[count].Value = 1 ;
						count = findTag( 277, arrayTIFF ) ;
						arrayTIFF.TIFF_Tags[count].Value = 1 ;
						break ;
					}

					// Any non-zero compression value is treated as LZW here and gets the
					// Compression value 5.
					if ( ( byte )FCompression != 0 ) {
						count = findTag( 259, arrayTIFF ) ; // Compression
						arrayTIFF.TIFF_Tags[count].Value = 5 ;
						// Predictor is listed only for RGB, which matches writeLine applying the
						// differencing only to 24-bit rows; its value is whatever the tag table
						// already holds.
						if ( FPixelFormat == PixelFormat.Format24bppRgb ) {
							tagIndexArray[tagNum] = findTag( 317, arrayTIFF ) ; // Predictor
							tagNum++ ;
						}

						// A tiled layout is written only when there is more than one tile. The
						// single-row, multi-column case sets numberOfTiles to 1, so it takes the
						// strip branch and uses tileBytes[0].
						if ( (FLzwInitialized) && (lzwr.numberOfTiles > 1) ) {
							count = findTag( 322, arrayTIFF ) ; // TileWidth
							tagIndexArray[tagNum] = count;
							tagNum++ ;
							arrayTIFF.TIFF_Tags[count].Value = (uint)lzwr.tileWidth ;
							count = findTag( 323, arrayTIFF ) ; // TileLength
							tagIndexArray[tagNum] = count;
							tagNum++ ;
							arrayTIFF.TIFF_Tags[count].Value = (uint)lzwr.tileLength ;
							count = findTag( 324, arrayTIFF ) ; // TileOffsets
							tagIndexArray[tagNum] = count;
							tagNum++ ;
							// Each tag gets the current position just before its table is written,
							// so TileOffsets and TileByteCounts point at their own arrays of
							// 4-byte entries.
							arrayTIFF.TIFF_Tags[count].Value = (uint)fileStream.Position ;
							arrayTIFF.TIFF_Tags[count].Count = (uint)lzwr.numberOfTiles ;
							for ( tagCounter=0; tagCounter <= (lzwr.tileOffsets == null ? 0 : lzwr.tileOffsets.Length) - 1; tagCounter++)
								fileStream.Write(ref lzwr.tileOffsets[tagCounter], 4) ;

							count = findTag( 325, arrayTIFF ) ; // TileByteCounts
							tagIndexArray[tagNum] = count;
							tagNum++ ;
							arrayTIFF.TIFF_Tags[count].Value = (uint)fileStream.Position ;
							arrayTIFF.TIFF_Tags[count].Count = (uint)lzwr.numberOfTiles ;

							for (tagCounter = 0; tagCounter <= (lzwr.tileBytes == null ? 0 : lzwr.tileBytes.Length) - 1; tagCounter++)
								fileStream.Write(ref lzwr.tileBytes[tagCounter], 4) ;

						} else {
							// A single strip covering all Height rows; its byte count is the
							// compressed size of tile 0, and its offset is FFileWriteStreamPos.
							count = findTag( 278, arrayTIFF ) ; // RowsPerStrip
							tagIndexArray[tagNum] = count;
							tagNum++ ;
							arrayTIFF.TIFF_Tags[count].Value = (uint)Height ;

							count = findTag( 279, arrayTIFF ) ; // StripByteCounts
							tagIndexArray[tagNum] = count;
							tagNum++ ;
							arrayTIFF.TIFF_Tags[count].Value = lzwr.tileBytes[0] ;

							count = findTag( 273, arrayTIFF ) ; // StripOffsets
							tagIndexArray[tagNum] = count;
							tagNum++ ;
							arrayTIFF.TIFF_Tags[count].Value = FFileWriteStreamPos ;
						}
					} else {
						// Uncompressed data is one strip of byteLineWidth * Height bytes, for
						// example 3000 * 1000 = 3,000,000.
						count = findTag( 278, arrayTIFF ) ; // RowsPerStrip
						tagIndexArray[tagNum] = count;
						tagNum++ ;
						arrayTIFF.TIFF_Tags[count].Value = (uint)Height ;

						count = findTag( 279, arrayTIFF ) ; // StripByteCounts
						tagIndexArray[tagNum] = count;
						tagNum++ ;

						arrayTIFF.TIFF_Tags[count].Value = (UInt32)(byteLineWidth * Height) ;

						count = findTag( 273, arrayTIFF ) ; // StripOffsets
						tagIndexArray[tagNum] = count;
						tagNum++ ;
						arrayTIFF.TIFF_Tags[count].Value = FFileWriteStreamPos ;
					}
					count = findTag( 282, arrayTIFF ) ; // XResolution
					arrayTIFF.TIFF_Tags[count].Value = FResolutionX ;

					count = findTag( 283, arrayTIFF ) ; // YResolution
					arrayTIFF.TIFF_Tags[count].Value = FResolutionY ;

					count = findTag( 305, arrayTIFF ) ; // Software
					arrayTIFF.TIFF_Tags[count].Value = FSoftwarePos ;
                    
					// The colour map is listed only when a palette was captured, and never for
					// 1-bit images, which also skip writeColorMap above.
					if (FPInitialized && (FPixelFormat != PixelFormat.Format1bppIndexed)) {
						tagIndexArray[tagNum] = findTag( 320, arrayTIFF ) ; // ColorMap
						tagNum++ ;
					}

					// The directory count is the number of 16-bit values, four per entry: one
					// header entry, the keys and one key per double parameter. A projected system
					// with text and four parameters gives (1 + 11 + 4) * 4 = 64.
					npar = countGeoParameters(ref geoAsciiSize, ref extGeoKeysSize, ref geoAsciiStr) ;

					count = findTag( 34735, arrayTIFF ) ; // GeoKeyDirectory
					arrayTIFF.TIFF_Tags[count].Count = (uint)((1 + extGeoKeysSize + npar) * 4) ;
					arrayTIFF.TIFF_Tags[count].Value = (uint)fileStream.Position ;
					tagIndexArray[tagNum] = count;
					tagNum++ ;

					// The header entry comes first; its Value_Index holds the number of key
					// entries that follow.
					geoKey.KeyID = 1 ;
					geoKey.KeyType = 1 ;
					geoKey.Count = 0 ;
					geoKey.Value_Index = (UInt16)(extGeoKeysSize + npar) ;
					__Global.WriteFGK(fileStream, ref geoKey) ;
					// When cs is null, countGeoParameters reported zero keys and zero parameters,
					// so the directory count of 4 matches the lone header written above.
					if (cs != null) {
						writeGeoKeys(ref geoDblSize, ref extGeoKeysSize, ref geoKey, geoAsciiSize, geoDblParams) ;

						if (geoDblSize > 0) {
							count = findTag( 34736, arrayTIFF ) ; // GeoDoubleParams
							arrayTIFF.TIFF_Tags[count].Count = (UInt32)geoDblSize ;
							arrayTIFF.TIFF_Tags[count].Value = (UInt32)fileStream.Position ;
							tagIndexArray[tagNum] = count;
							tagNum++ ;
							writeDoubleParams(geoDblSize, geoDblParams) ;
						}
						if (geoAsciiSize > 0) {
							count = findTag( 34737, arrayTIFF ) ; // GeoAsciiParams
							// The count includes the zero byte that writeAsciiParams appends after
							// the text.
							arrayTIFF.TIFF_Tags[count].Count = (UInt32)(geoAsciiSize + 1) ;
							arrayTIFF.TIFF_Tags[count].Value = (UInt32)fileStream.Position ;
							tagIndexArray[tagNum] = count;
							tagNum++ ;
							writeAsciiParams(geoAsciiStr) ;
						}
					}

					// Six doubles: raster point (0,0,0) is tied to model point (XMin, YMax, 0),
					// the upper-left corner of the extent.
					count = findTag( 33922, arrayTIFF ) ; // ModelTiepoint
					arrayTIFF.TIFF_Tags[count].Value = (uint)fileStream.Position ;
					tagIndexArray[tagNum] = count;
					tagNum++ ;

					// Model units per pixel. XMin 0, XMax 1000 and Width 500 give 2.0. These are
					// floating-point divisions, so a zero Width or Height gives an infinity or NaN
					// rather than an exception.
					scal_x = (FExt.XMax - FExt.XMin) / Width ;
					scal_y = (FExt.YMax - FExt.YMin) / Height ;

					dval = 0.0 ;
					fileStream.Write(dval, 8) ;
					fileStream.Write(dval, 8) ;
					fileStream.Write(dval, 8) ;
					dval = FExt.XMin ;
					fileStream.Write(dval, 8) ;
					dval = FExt.YMax ;
					fileStream.Write(dval, 8) ;
					dval = 0.0 ;
					fileStream.Write(dval, 8) ;

					count = findTag( 33550, arrayTIFF ) ; // ModelPixelScale
					arrayTIFF.TIFF_Tags[count].Value = (uint)fileStream.Position ;
					tagIndexArray[tagNum] = count;
					tagNum++ ;
					fileStream.Write(scal_x, 8) ;
					fileStream.Write(scal_y, 8) ;

					// The index list is sorted by tag number before writeDirectory records
					// FIfdOffset and writes the count and the entries.
					sortTags(tagNum, arrayTIFF, tagIndexArray) ;
					writeDirectory(ref tagNum, arrayTIFF, tagIndexArray) ;
					// Four zero bytes after the entries end the chain of directories.
					zero = 0 ;
					fileStream.Write(zero, 4) ;
					// Overwrites bytes 4 to 7 of the file with the directory offset that
					// writeDirectory recorded.
					fileStream.Seek(4, System.IO.SeekOrigin.Begin) ;
					fileStream.Write(ref FIfdOffset, 4) ;
				} 
			} finally {
				// Runs even when building the directory throws. Each object is passed through an
				// object variable because FreeObject takes an object by reference, and the result
				// is cast back.
				object freeArray = arrayTIFF ; __Global.FreeObject( ref freeArray ) ; arrayTIFF = (T_ArrayTIFF)freeArray ;
				object freeStream = fileStream ; __Global.FreeObject( ref freeStream ) ; fileStream = (DRAROVEL_FileStream)freeStream ;
				object freeRenderBmp = renderBmp ; __Global.FreeObject( ref freeRenderBmp ) ; renderBmp = (Bitmap)freeRenderBmp ;
				if ( !(rowBufferGeo == null) )
					rowBufferGeo = null ;
				if ( !(lzwr == null) ) {
					lzwr.tileOffsets = null;
					lzwr.tileBytes = null;
					if ( !(lzwr.outBuff == null) )
						lzwr.outBuff = null;
					object freeLzw = lzwr ; __Global.FreeObject( ref freeLzw ) ; lzwr = (DRAROVEL_FileTIFFLZWCompRecord)freeLzw ;
				}
				if ( (this.FPInitialized) )
					FPalTMP = null ;
				object freeArrayAgain = arrayTIFF ; __Global.FreeObject( ref freeArrayAgain ) ; arrayTIFF = (T_ArrayTIFF)freeArrayAgain ;
				// Called last, after this class has released its stream and buffers.
				base.doDestroy();
			}
        }
		#endregion // private

		#region public

		// Constructors:

		/// <summary>
		/// Create the TIFF file.
		/// </summary>
		public DRAROVEL_FileTIFF() {
		}

		/// <inheritdoc/>
		public override void Write(int _x, int _y, Bitmap _bmp)
		{
			// Places _bmp at pixel (_x, _y) of the output. The first call fixes renderBmp's size,
			// the tile byte width, the palette and the LZW tile layout; later calls reuse them.
			// The bitmap is then either staged in workBmp or written row by row through writeLine.
			int handlerStatus;
			IntPtr iPtrSrc = IntPtr.Zero;
			byte r2 = 0;
			byte[] Buffer = null ;
			int palType = 0;
			int mindex = 0;
			int usedCols = 0;
			int _height;
			int _width;
			Graphics graphics;
			TBitmapEx srcpointerArray = null;
			TBitmapEx dstpointerArray = null;
			TBitmapEx srcConvert = null;
			TBitmapEx dstConvert = null;

			// Sized from the first bitmap only; every later bitmap is drawn or converted into this
			// same buffer.
			if (renderBmp == null)
				renderBmp = new Bitmap(_bmp.Width, _bmp.Height, FPixelFormat);

			switch ( renderBmp.PixelFormat ) {
				case PixelFormat.Format24bppRgb:
					// For RGB, Graphics.DrawImage converts from whatever format the source bitmap
					// has.
					graphics = Graphics.FromImage( renderBmp ) ;
					try {
						graphics.DrawImage( _bmp, 0, 0 ) ;
					}
					finally {
						graphics.Dispose() ;
					}
					break ;
				case PixelFormat.Format8bppIndexed:
					// Each indexed conversion matches every source pixel to the nearest palette
					// colour, reading the source as three bytes per pixel.
					convertTo8bpp(ref palType, ref usedCols, ref mindex, _bmp, ref srcConvert, ref dstConvert);
					break ;
				case PixelFormat.Format4bppIndexed:
					convertTo4bpp(ref palType, ref usedCols, ref mindex, _bmp, ref srcConvert, ref dstConvert);
					break ;
				case PixelFormat.Format1bppIndexed:
					convertTo1bpp(ref palType, ref usedCols, ref mindex, _bmp, ref srcConvert, ref dstConvert);
					break ;
				default:						
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_BADPIXELFORMAT ), "", 0);
			}


			_height = renderBmp.Height ;
			_width = renderBmp.Width ;

			// Once staging has started, every call only copies its columns into workBmp and
			// returns.
			if ( workBmp != null ) {
				appendToWorkBitmap(ref _width, _x, ref srcpointerArray, ref dstpointerArray, ref iPtrSrc, ref r2, ref Buffer);
				return;
			}

			// Zero only before the first call. The byte width comes from the full renderBmp width:
			// for example, a 1-bit image 100 pixels wide gives (100+7)/8 = 13.
			if ( this.byteTileWidth == 0 ) {

				switch ( renderBmp.PixelFormat ) {
					case PixelFormat.Format24bppRgb :
						this.byteTileWidth = 3 * renderBmp.Width ;
						break ;
					case PixelFormat.Format8bppIndexed :
						this.byteTileWidth = renderBmp.Width ;
						break ;
					case PixelFormat.Format4bppIndexed :
						this.byteTileWidth = (renderBmp.Width + 1) / 2 ;
						break ;
					case PixelFormat.Format1bppIndexed :
						this.byteTileWidth = (renderBmp.Width + 7) / 8 ;
						break ;
					default :
						throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_BADPIXELFORMAT ), "", 0);
				}

				// The palette is captured into FPalTMP once, so doDestroy can write it as the
				// colour map.
				if ( ( PixelFormat.Format8bppIndexed == FPixelFormat ) ) {
					if ( !(FPInitialized) ) {
						LorlaRel.RTL.__Global.SetLength<Color>(ref FPalTMP, 256);
						System.Array.Copy(renderBmp.Palette.Entries, 0, FPalTMP, 0, 256);
						FPInitialized = true;
					}
				} else if ( (PixelFormat.Format4bppIndexed == FPixelFormat) )
					if ( !(FPInitialized) ) {
						LorlaRel.RTL.__Global.SetLength<Color>(ref FPalTMP, 16);
						System.Array.Copy(renderBmp.Palette.Entries, 0, FPalTMP, 0, 16);
						FPInitialized = true;
					}
				if ( FCompression == DRAROVEL_CompressionType.gisCompressionTypeLZW ) {
					lzwr = new DRAROVEL_FileTIFFLZWCompRecord() ;
					lzwr.currTile = 0;
					lzwr.outBuff = null;
					rowBufferGeo = null ;
					FLzwInitialized = true;
					lzwr.tileWidth = renderBmp.Width;
					lzwr.tileLength = renderBmp.Height;
					// Ceiling division. For example, Height 1000 with 256-row tiles gives 4 tile
					// rows, and Width 1000 with 256-pixel tiles gives 4 tile columns.
					lzwr.tileRows = (Height + renderBmp.Height - 1) / renderBmp.Height ;
					lzwr.tileColumns = (Width + renderBmp.Width - 1) / renderBmp.Width;
					// One row of tiles across several columns is merged into one strip held in
					// workBmp. Its width is rounded up to a multiple of 4 pixels: 1000 stays 1000
					// and 1001 becomes 1004.
					if ((lzwr.tileRows == 1) && (lzwr.tileColumns > 1)) {
						workBmp = new Bitmap
									( ( Width + 3 ) / 4 * 4, Height, renderBmp.PixelFormat) ;
						workIdx = 0;
						lzwr.numberOfTiles = 1;
						LorlaRel.RTL.__Global.SetLength<uint>(ref lzwr.tileOffsets, lzwr.numberOfTiles);
						LorlaRel.RTL.__Global.SetLength<uint>(ref lzwr.tileBytes, lzwr.numberOfTiles);
						appendToWorkBitmap(ref _width, _x, ref srcpointerArray, ref dstpointerArray, ref iPtrSrc, ref r2, ref Buffer);
						return;
					}
					lzwr.numberOfTiles = lzwr.tileRows * lzwr.tileColumns ;
					LorlaRel.RTL.__Global.SetLength<uint>(ref lzwr.tileOffsets, lzwr.numberOfTiles);
					LorlaRel.RTL.__Global.SetLength<uint>(ref lzwr.tileBytes, lzwr.numberOfTiles);
				}
			}

			// The last tile is clipped at the image edge when uncompressed, or when LZW tiles form
			// a single row or a single column. In a grid with several rows and columns, edge tiles
			// keep their full size. For example, FWidth 1000, _x 768 and width 256 give a width of
			// 232.
			if ( ( ( byte )FCompression == 0 ) || ( ( lzwr != null ) && ( ( lzwr.tileRows == 1 ) || ( lzwr.tileColumns == 1 ) ) ) ) {
				if ( (_width + _x) > FWidth )
					_width = FWidth - _x ;
				if ( (_height + _y) > FHeight )
					_height = FHeight - _y;
			}


			// Bytes per row actually written, from the clipped width. Buffer below still copies
			// the full byteTileWidth of each row.
			switch ( renderBmp.PixelFormat ) {
				case PixelFormat.Format24bppRgb :
					byteRTileWidth = 3 * _width ;
					break ;
				case PixelFormat.Format8bppIndexed :
					byteRTileWidth = _width ;
					break ;
				case PixelFormat.Format4bppIndexed :
					byteRTileWidth = (_width + 1) / 2 ;
					break ;
				case PixelFormat.Format1bppIndexed :
					byteRTileWidth = (_width + 7) / 8 ;
					break ;
				default :							
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_BADPIXELFORMAT ), "", 0);					
			}

			// Cleared so that writeLine finalises the tile only on the last row of this call.
			if ( lzwr != null )
				lzwr.finishTile = false ;

			srcpointerArray = new TBitmapEx( renderBmp ) ;
			try {
				// Each row is copied out of bitmap memory through the TBitmapEx row pointer, and
				// the last row raises finishTile before writeLine runs.
				for ( handlerStatus=0; handlerStatus <= _height - 1; handlerStatus++) {
					iPtrSrc = srcpointerArray[handlerStatus] ;
					LorlaRel.RTL.__Global.SetLength<byte>(ref Buffer, byteTileWidth);
					System.Runtime.InteropServices.Marshal.Copy(iPtrSrc, Buffer, 0, byteTileWidth);
					if ((handlerStatus == _height - 1) && (lzwr != null))
						lzwr.finishTile = true ;
					// The absolute row number is passed, so writeLine's modulo by tileLength can
					// tell when a new tile starts.
					writeLine( Buffer, _y + handlerStatus, _x, byteTileWidth) ;
					Buffer = null ;
				}
			}
			finally {
				object freeSrcPointers = srcpointerArray ; __Global.FreeObject( ref freeSrcPointers ) ; srcpointerArray = (TBitmapEx)freeSrcPointers ;
			} 
		}		

		/// <inheritdoc/>
		public override DRAROVEL_FilePixel.MetaClass GetMetaClass() {
			// Every writer returns the same shared metaclass object.
			return DRAROVEL_FileTIFF.MetaClass.fInstance ;
		}

		#endregion // public

		/// <summary>
		/// Finds the nearest palette entry to the B,G,R pixel at _buffer, measuring distance as the
		/// largest single-channel difference. An entry must be nearer than 255 to be chosen,
		/// otherwise the result is 0, and the search stops at the first distance of 25 or less. For
		/// example, pixel (10,20,30) against entry (12,25,29) gives max(2,5,1) = 5, so it stops
		/// there.
		/// </summary>
		private int findPaletteIndex(IntPtr _buffer, ref int _mindex, int _usedCols, int _colors) {
			int res = 0;
			int i;
			int temp;
			int d;
			byte R = System.Runtime.InteropServices.Marshal.ReadByte(_buffer, 2);
			byte G = System.Runtime.InteropServices.Marshal.ReadByte(_buffer, 1);
			byte B = System.Runtime.InteropServices.Marshal.ReadByte(_buffer, 0);
			int d_min = 255;

			// Scans forward when the previous match lies below _usedCols, otherwise backward from
			// the top. The result is stored in _mindex, so each match sets the scan direction for
			// the next pixel: with 256 colours and 128 as the split, a previous index of 200 makes
			// the next scan start at 255.
			if (_mindex < _usedCols) {  
				for ( i=0; i <= _colors - 1; i++) {

					d = Math.Abs(FPalTMP[i].R - R);
					temp = Math.Abs(FPalTMP[i].G - G);
					if (d > temp) 
						temp = d;
					d = Math.Abs(FPalTMP[i].B - B);
					if (temp < d)
						temp = d;
					if (temp < d_min) {
						d_min = temp;
						res = i;
					}
					if (d_min <= 25)  
						break;	
				}
			}
			else {  
				for (i = _colors - 1; i >= 0; i--) {

					d = Math.Abs(FPalTMP[i].R - R);
					temp = Math.Abs(FPalTMP[i].G - G);
					if (d > temp) 
						temp = d;
					d = Math.Abs(FPalTMP[i].B - B);
					if (temp < d) 
						temp = d;
					if (temp < d_min)
					{
						d_min = temp;
						res = i;
					}  
					if (d_min <= 25) 
						break;
				}
			}

			_mindex = res;

			return res;
		}

		/// <summary>
		/// Writes one palette index byte per pixel into renderBmp. The palette has 256 entries, and
		/// 128 is the split that sets findPaletteIndex's scan direction.
		/// </summary>
		private void convertTo8bpp(ref int PalType, ref int pType, ref int _mindex, Bitmap _bmp, ref TBitmapEx _srcBmpptr, ref TBitmapEx _dstBmpptr) { 
			int i2Height;
			int i2Width;
			IntPtr iPtrSrc;
			IntPtr iPtrDst;
			IntPtr iPtrTmp;

			PalType = 256;
			pType = PalType / 2;
			_mindex = 0;

			// The destination palette is captured only if no earlier call has already done so.
			if (!FPInitialized) {
				LorlaRel.RTL.__Global.SetLength<Color>(ref FPalTMP, 256);
				System.Array.Copy(renderBmp.Palette.Entries, 0, FPalTMP, 0, 256);
				FPInitialized = true;
			}

			try { 
				_srcBmpptr = new TBitmapEx(_bmp);
				_dstBmpptr = new TBitmapEx(renderBmp);
				for ( i2Height=0; i2Height <= _bmp.Height - 1; i2Height++ ) { 
					iPtrSrc = _srcBmpptr[i2Height];
					iPtrDst = _dstBmpptr[i2Height];
					for ( i2Width=0; i2Width <= _bmp.Width - 1; i2Width++ ) { 
						// The source is addressed at three bytes per pixel whatever its own pixel
						// format is.
						iPtrTmp = iPtrSrc + 3 * i2Width ;		
						System.Runtime.InteropServices.Marshal.WriteByte(iPtrDst, i2Width, (byte)findPaletteIndex
																				(iPtrTmp, ref _mindex, pType, PalType)) ;
					}
				}
			} finally {
				// Both row accessors are released even when conversion throws.
				object freeDst = _dstBmpptr ; __Global.FreeObject( ref freeDst ) ; _dstBmpptr = (TBitmapEx)freeDst ;
				object freeSrc = _srcBmpptr ; __Global.FreeObject( ref freeSrc ) ; _srcBmpptr = (TBitmapEx)freeSrc ;
			} 
		}


		/// <summary>
		/// Packs eight pixels per byte, most significant bit first; only a match to palette index 1
		/// sets a bit.
		/// </summary>
		private void convertTo1bpp(ref int PalType, ref int pType, ref int _mindex, Bitmap _bmp, ref TBitmapEx _srcBmpptr, ref TBitmapEx _dstBmpptr) { 
			int i3Height;
			int i3Width;
			int btindx;
			bool middle_width;
			IntPtr iPtrSrc;
			IntPtr iPtrDst;
			IntPtr iPtrTmp;

			PalType = 2;
			pType = PalType;
			_mindex = 0;

			if (!FPInitialized) {
				LorlaRel.RTL.__Global.SetLength<Color>(ref FPalTMP, 2);
				System.Array.Copy(renderBmp.Palette.Entries, 0, FPalTMP, 0, 2);
				FPInitialized = true;
			}

			int packedBits = 0;
			int dstByteIdx;
			int imask;
			// True when the width is not a multiple of 8, meaning each row ends with a partly
			// filled byte.
			middle_width = _bmp.Width % 8 == 0 ? false : true;
			try {  
				_srcBmpptr = new TBitmapEx(_bmp);
				_dstBmpptr = new TBitmapEx(renderBmp);
				for ( i3Height=0; i3Height <= _bmp.Height - 1; i3Height++) { 
					iPtrSrc = _srcBmpptr[i3Height];
					iPtrDst = _dstBmpptr[i3Height];
					packedBits = 0;
					dstByteIdx = 0;
					for ( i3Width=0; i3Width <= _bmp.Width - 1; i3Width++ ) { 
						imask = i3Width % 8;
						iPtrTmp = iPtrSrc + 3 * i3Width ;		
						btindx = findPaletteIndex(iPtrTmp, ref _mindex, pType, PalType) ;
						switch ( imask ) {
							case 0:
								if ( btindx == 1)
									packedBits |= 128;
								break ;
							case 1 :
								if ( btindx == 1)
									packedBits |= 64;
								break;
							case 2 :
								if ( btindx == 1)
									packedBits |= 32;
								break ;
							case 3 :
								if ( btindx == 1)
									packedBits |= 16;
								break ;
							case 4 :
								if ( btindx == 1)
									packedBits |= 8;
								break;
							case 5 :
								if ( btindx == 1)
									packedBits |= 4 ;
								break;
							case 6 :
								if ( btindx == 1)
									packedBits |= 2;	
								break;
							// Reached at bit position 7, where the completed byte is stored and
							// the packing starts again.
							default :
								if ( btindx == 1)
									packedBits |= 1 ;	
								System.Runtime.InteropServices.Marshal.WriteByte(iPtrDst, dstByteIdx, (byte)packedBits);
								dstByteIdx += 1;
								packedBits = 0;
								break;
						}  
					} // for i3Width
					// The trailing partial byte keeps its leading bits. For example, a width of 10
					// writes byte 0 after eight pixels, then byte 1 holding the last two pixels in
					// bits 128 and 64.
					if ( (middle_width) )
						System.Runtime.InteropServices.Marshal.WriteByte(iPtrDst, dstByteIdx, (byte)packedBits);
				} // for i3Height
			} finally {
				object freeDst = _dstBmpptr ; __Global.FreeObject( ref freeDst ) ; _dstBmpptr = (TBitmapEx)freeDst ;
				object freeSrc = _srcBmpptr ; __Global.FreeObject( ref freeSrc ) ; _srcBmpptr = (TBitmapEx)freeSrc ;
			}
		}
		/// <summary>
		/// Returns the next byte of the data given by the latest INPBufferToStr call, or -1 once
		/// countDown reaches zero.
		/// </summary>
		private int readInputByte() {
			int result ;

			if ( lzwr.countDown == 0 ) {
				result = -1 ;
				return result ;
			}
			lzwr.countDown -= 1 ;
			result = lzwr.inData[lzwr.inPos] ;
			lzwr.inPos += 1 ;
			return result ;
		}
		
		/// <summary>
		/// Fills hTab[0] to hTab[a-1] with -1, working downward from a, 16 entries at a time, then
		/// clearing the remainder one by one. For a = 40 the blocks are 24 to 39 and 8 to 23, then
		/// entries 7 down to 0. The do loop always runs at least once, so a must be 16 or more.
		/// </summary>
		private void clearHashTable(int a) {
			int i;
			int j;
			int remaining;
			int m1 = -1;
			i = 0;
			i += a;
			j = a - 16;
			do { 
				lzwr.hTab[i - 16] = m1;
				lzwr.hTab[i - 15] = m1;
				lzwr.hTab[i - 14] = m1;
				lzwr.hTab[i - 13] = m1;
				lzwr.hTab[i - 12] = m1;
				lzwr.hTab[i - 11] = m1;
				lzwr.hTab[i - 10] = m1;
				lzwr.hTab[i - 9] = m1;
				lzwr.hTab[i - 8] = m1;
				lzwr.hTab[i - 7] = m1;
				lzwr.hTab[i - 6] = m1;
				lzwr.hTab[i - 5] = m1;
				lzwr.hTab[i - 4] = m1;
				lzwr.hTab[i - 3] = m1;
				lzwr.hTab[i - 2] = m1;
				lzwr.hTab[i - 1] = m1;
				i -= 16;
				j -= 16;
			}
			while (!(j < 0)) ;

			remaining = j + 16;  
			while ( remaining > 0 ) {
				i -= 1;
				lzwr.hTab[i] = m1;
				remaining -= 1;
			}  
		}
		/// <summary>
		/// Copies the aCount buffered bytes into outBuff starting at a, advances a past them, and
		/// empties the buffer.
		/// </summary>
		private void flushAccumulator(ref int a) {
			int i;

			if ( lzwr.aCount > 0 ) {
				for ( i=0; i <= lzwr.aCount - 1; i++) {
					lzwr.outBuff[a] = lzwr.accum[i];
					a += 1;
				}
				lzwr.aCount = 0;
			}
		}
		/// <summary>
		/// Buffers one byte and moves the buffer into outBuff at position b once 254 bytes have
		/// gathered.
		/// </summary>
		private void addToAccumulator(int a, ref int b) {

			lzwr.accum[lzwr.aCount] = (byte)a;
			lzwr.aCount += 1;
			if ( lzwr.aCount >= 254 ) 
				flushAccumulator(ref b) ;
		}

		/// <summary>
		/// Resets the dictionary for 119001 hash entries, sets freeEnt to two past clearCode,
		/// raises clearFlag and writes clearCode to the output.
		/// </summary>
		private void clearBlock(ref int a) {
			clearHashTable(119001) ;
			lzwr.freeEnt = lzwr.clearCode + 2;
			lzwr.clearFlag = 1;
			outputCode(lzwr.clearCode, ref a);
		}
		/// <summary>
		/// Swaps bytes 0 and 2 of each pixel, but only for the byteRTileWidth / 3 pixels of the
		/// clipped row.
		/// </summary>
		private void swapRedBlue(byte[] a) {
			int i;
			int j = 0;
			int pixels ;

			pixels = byteRTileWidth / 3;

			for ( i=1; i <= pixels; i++) {
				byte temp = a[j];
				a[j] = a[j + 2];
				a[j + 2] = temp;
				j += 3;
			}
		}

		/// <summary>
		/// Replaces each RGB pixel, from the last one back to the second, with its difference from
		/// the pixel on its left; the first pixel is left unchanged. Working backward means every
		/// subtraction still sees the left neighbour's original values. For a = 9 (three pixels),
		/// bytes 6 to 8 have bytes 3 to 5 subtracted, then bytes 3 to 5 have bytes 0 to 2
		/// subtracted. Byte arithmetic wraps, so 10 - 20 stores 246.
		/// </summary>
		private void applyPredictor(int a, byte[] b) {
			int i;
			var prev = new byte[3];
			int index = a / 3 - 1;
			int index2 = a - 3;

			for ( i=1; i <= index; i++) {
				prev[0] = b[index2 - 3];
				prev[1] = b[index2 - 2];
				prev[2] = b[index2 - 1];
				b[index2] = (byte)(b[index2] - prev[0]) ;
				b[index2 + 1] = (byte)(b[index2 + 1] - prev[1]) ;
				b[index2 + 2] = (byte)(b[index2 + 2] - prev[2]) ;
				index2 -= 3;
			}
		}
		/// <summary>
		/// Linear search of the first 26 table entries for tag number a; returns -1 when it is not
		/// there.
		/// </summary>
		private int findTag( ushort a, T_ArrayTIFF b) {
			int result ;
			int i ;
			result = -1 ;
			for ( i = 0; i <= 25; i++) {
				if ( b.TIFF_Tags [i].Tag == a ) {
					result = i ;
					return result ;
				}
			}
			return result ;
		}

		/// <summary>
		/// Bubble sort of the first a indexes by their tag numbers, ascending; passes repeat until
		/// one makes no swap.
		/// </summary>
		private void sortTags(ushort a, T_ArrayTIFF b, int[] c) {
			int i;
			int i2;
			bool j;

			do {
				j = true ;
				for ( i = 0; i <= a - 2; i++ ) {
					if ( (uint)b.TIFF_Tags[c[i]].Tag > (uint)b.TIFF_Tags[c[i + 1]].Tag ) {
						i2 = c[i] ;
						c[i] = c[i + 1] ;
						c[i + 1] = i2 ;
						j = false ;
					}
				}
			}
			while ( !j ) ;
		}

		/// <summary>
		/// Stores the directory's own offset first, so the header patch in doDestroy points at the
		/// 2-byte entry count; the entries follow in the sorted index order.
		/// </summary>
		private void writeDirectory(ref ushort a, T_ArrayTIFF b, int[] c) {
			int i ;
			FIfdOffset = (UInt32)fileStream.Position ;
			fileStream.Write(ref a, 2) ;
			for ( i=0; i <= (a - 1); i++) {
				__Global.WriteFT(fileStream, ref b.TIFF_Tags[c[i]]) ;
			}
		}

		/// <summary>
		/// Scales each 8-bit channel to 16 bits by multiplying by 256, so 255 becomes 65280. All
		/// reds are written, then all greens, then all blues, and Count is 3 * a. The 257-slot
		/// arrays hold at most 256 colours.
		/// </summary>
		private void writeColorMap(int a, T_ArrayTIFF b) {
			ushort[] tr = new ushort[257];
			ushort[] tg = new ushort[257];
			ushort[] tb = new ushort[257];
			int i;

			for ( i=0; i <= (a - 1); i++) {
				tr[i] = (ushort)(FPalTMP[i].R * 256) ;
				tg[i] = (ushort)(FPalTMP[i].G * 256) ;
				tb[i] = (ushort)(FPalTMP[i].B * 256) ;
			}

			i = findTag( 320, b ) ; // ColorMap
			b.TIFF_Tags[i].Count = (uint)(3 * a) ;
			b.TIFF_Tags[i].Value = (uint)fileStream.Position ;

			for ( i=0; i <= (a - 1); i++) {
				fileStream.Write(ref tr[i], 2) ;
			}
			for ( i=0; i <= (a - 1); i++) {
				fileStream.Write(ref tg[i], 2) ;
			}
			for ( i=0; i <= (a - 1); i++) {
				fileStream.Write(ref tb[i], 2) ;
			}
		}

		/// <summary>
		/// Writes the first a doubles, 8 bytes each, in the slot order that writeGeoKeys gave as
		/// Value_Index.
		/// </summary>
		private void writeDoubleParams(int a, double[] b) {
			int i ;
			double temp ;
			for ( i=0; i <= (a - 1); i++) {
				temp = b[i] ;
				fileStream.Write(temp, 8) ;
			}
		}
		/// <summary>
		/// Each character is cast to a single byte, then one zero byte is added, which gives the
		/// length + 1 used for the GeoAsciiParams count.
		/// </summary>
		private void writeAsciiParams(string a) {
			int i ;
			byte bb;
			for ( i=__Global.StringFirst(); i <= __Global.StringLast(a); i++) {
				bb = (byte)a[i] ;
				fileStream.Write(ref bb, 1) ;
			}
			bb = 0 ;
			fileStream.Write(ref bb, 1) ;
		}

		/// <summary>
		/// Predicts what writeGeoKeys will emit, so the directory count can be written before the
		/// keys. For a projected system it reports 10 keys, 11 when the WKT text is not empty, and
		/// one parameter per non-NaN value, with the same ten checks in the same order that
		/// writeGeoKeys uses. A geographic system reports one key and no parameters, and any other
		/// case reports none.
		/// </summary>
		private int countGeoParameters(ref int asciiLength, ref int geoKeysCount, ref string citation) {
			DRAROVEL_CSProjectedCoordinateSystem _cs ;
			DRAROVEL_CSProjParameters trans ;
			int parametersCount ;

			parametersCount = 0 ;
			asciiLength = 0 ;
			if ( (cs is DRAROVEL_CSProjectedCoordinateSystem) ) {
				// Projected system
				_cs = (DRAROVEL_CSProjectedCoordinateSystem)(object)cs ;
				geoKeysCount  = 10 ;
				citation = _cs.WKT ;
				asciiLength = citation != null ? citation.Length : 0 ;
				if (asciiLength > 0)
					++geoKeysCount ;
				
				trans = _cs.Projection.Parameters ;
				if (!__Global.IsNan(trans.StandardParallel_1))
					++parametersCount ;
				trans = _cs.Projection.Parameters ;
				if (!__Global.IsNan(trans.StandardParallel_2))
					++parametersCount ;
				trans = _cs.Projection.Parameters ;
				if (!__Global.IsNan(trans.CentralMeridian))
					++parametersCount ;
				trans = _cs.Projection.Parameters ;
				if (!__Global.IsNan(trans.LatitudeOfOrigin))
					++parametersCount ;
				trans = _cs.Projection.Parameters ;
				if (!__Global.IsNan(trans.FalseEasting))
					++parametersCount ;
				trans = _cs.Projection.Parameters ;
				if (!__Global.IsNan(trans.FalseNorthing))
					++parametersCount ;
				trans = _cs.Projection.Parameters ;
				if (!__Global.IsNan(trans.CentralMeridian))
					++parametersCount ;
				trans = _cs.Projection.Parameters ;
				if (!__Global.IsNan(trans.LatitudeOfOrigin))
					++parametersCount ;
				trans = _cs.Projection.Parameters ;
				if (!__Global.IsNan(trans.ScaleFactor))
					++parametersCount ;
				trans = _cs.Projection.Parameters ;
				if (!__Global.IsNan(trans.Azimuth))
					++parametersCount ;

			} else 	if ((cs is DRAROVEL_CSGeographicCoordinateSystem) )
				// Geographic system
				geoKeysCount = 1 ;
			else
				// not defined
				geoKeysCount = 0 ;
			
			return parametersCount ;
		}

		/// <summary>
		/// Writes the key entries after the directory header. The projected branch always writes
		/// ten keys and adds the text key and one key per non-NaN parameter. Each parameter's
		/// Value_Index is its slot in _geoDblParams, and dblParamsCount ends as the number of slots
		/// filled.
		/// </summary>
		private void writeGeoKeys(
            ref int dblParamsCount, ref int geoKeysCount, ref DRAROVEL_FileTIFF_GeoKey _geoKey, int asciiLength, double[] _geoDblParams)
        {
			DRAROVEL_CSGeographicCoordinateSystem           gcs ;
			DRAROVEL_CSProjectedCoordinateSystem               pcs        ;
			int  epsg ;

            dblParamsCount = 0;

            if (cs is DRAROVEL_CSProjectedCoordinateSystem)
            {
                geoKeysCount = 10;

                // Projected system
                pcs = (DRAROVEL_CSProjectedCoordinateSystem)(object)cs;
                gcs = pcs.Geocs;

                int pcsEpsg = pcs.EPSG;
                int projEpsg = pcs.Projection.EPSG;
                int unitsEpsg = pcs.Units.EPSG;

                _geoKey.KeyID = 1024;
                _geoKey.KeyType = 0;
                _geoKey.Count = 1;
                _geoKey.Value_Index = 1;
                __Global.WriteFGK(fileStream, ref _geoKey);

                _geoKey.KeyID = 1025;
                _geoKey.KeyType = 0;
                _geoKey.Count = 1;
                _geoKey.Value_Index = 1;
                __Global.WriteFGK(fileStream, ref _geoKey);

                _geoKey.KeyID = 2048;
                _geoKey.KeyType = 0;
                _geoKey.Count = 1;

                // EPSG values are used only when the projected system's own code lies between 1
                // and 65534; otherwise 32767 is written in their place.
                if (pcsEpsg > 0 && pcsEpsg < 65535)
                    _geoKey.Value_Index = (UInt16)gcs.EPSG;
                else
                    _geoKey.Value_Index = 32767;

                __Global.WriteFGK(fileStream, ref _geoKey);

                _geoKey.KeyID = 2050;
                _geoKey.KeyType = 0;
                _geoKey.Count = 1;
                if (pcsEpsg > 0 && pcsEpsg < 65535)
                    _geoKey.Value_Index = (UInt16)gcs.Datum.EPSG;
                else
                    _geoKey.Value_Index = 32767;

                __Global.WriteFGK(fileStream, ref _geoKey);

                _geoKey.KeyID = 2054;
                _geoKey.KeyType = 0;
                _geoKey.Count = 1;
                _geoKey.Value_Index = 9102;
                __Global.WriteFGK(fileStream, ref _geoKey);

                _geoKey.KeyID = 2056;
                _geoKey.KeyType = 0;
                _geoKey.Count = 1;
                _geoKey.Value_Index = (UInt16)gcs.Datum.Ellipsoid.EPSG;
                __Global.WriteFGK(fileStream, ref _geoKey);

                _geoKey.KeyID = 3072;
                _geoKey.KeyType = 0;
                _geoKey.Count = 1;

                if (pcsEpsg > 0 && pcsEpsg < 65535)
                    _geoKey.Value_Index = (UInt16)pcsEpsg;
                else
                    _geoKey.Value_Index = 32767;
                __Global.WriteFGK(fileStream, ref _geoKey);

                // The text key points into the GeoAsciiParams block: its KeyType is that tag's
                // number, its count includes the terminating zero, and its offset is 0.
                if (asciiLength > 0)
                {
                    _geoKey.KeyID = 3073;
                    _geoKey.KeyType = 34737;
                    _geoKey.Count = (UInt16)(asciiLength + 1);
                    _geoKey.Value_Index = 0;
                    __Global.WriteFGK(fileStream, ref _geoKey);
                }

                _geoKey.KeyID = 3074;
                _geoKey.KeyType = 0;
                _geoKey.Count = 1;
                _geoKey.Value_Index = 32767;
                __Global.WriteFGK(fileStream, ref _geoKey);

                _geoKey.KeyID = 3075;
                _geoKey.KeyType = 0;
                _geoKey.Count = 1;

                // Translates the projection's EPSG method code through this table. A code not
                // listed leaves Value_Index at 32767, carried over from the key written just
                // before.
                switch (projEpsg)
                {
                    // EPSG codes to TIFF
                    case 9801:
                        _geoKey.Value_Index = 9;
                        break;
                    case 9802:
                        _geoKey.Value_Index = 8;
                        break;
                    case 9803:
                        _geoKey.Value_Index = 8;
                        break;
                    case 9804: 
                        _geoKey.Value_Index = 7;
                        break;
                    case 9805:
                        _geoKey.Value_Index = 7;
                        break;
                    case 9806:
                        _geoKey.Value_Index = 18;
                        break;
                    case 9807:
                        _geoKey.Value_Index = 1;
                        break;
                    case 9808:
                        _geoKey.Value_Index = 27;
                        break;
                    case 9809:
                        _geoKey.Value_Index = 16;
                        break;
                    case 9810:
                        _geoKey.Value_Index = 15;
                        break;
                    case 9811:
                        _geoKey.Value_Index = 26;
                        break;
                    case 9812:
                        _geoKey.Value_Index = 3;
                        break;
                    case 9814:
                        _geoKey.Value_Index = 3;
                        break;
                    case 9815:
                        _geoKey.Value_Index = 3;
                        break;
                    case 9818:
                        _geoKey.Value_Index = 22;
                        break;
                    case 9817:
                        _geoKey.Value_Index = 9;
                        break;
                    case 9819:
                        _geoKey.Value_Index = 0;
                        break;
                    case 9820:
                        _geoKey.Value_Index = 10;
                        break;
                    case 9821:
                        _geoKey.Value_Index = 10;
                        break;
                    case 9822:
                        _geoKey.Value_Index = 11;
                        break;
                    case 9823:
                        _geoKey.Value_Index = 0;
                        break;
                    case 9829:
                        _geoKey.Value_Index = 15;
                        break;
                    case 9830:
                        _geoKey.Value_Index = 15;
                        break;
                    case 9841:
                        _geoKey.Value_Index = 7;
                        break;
                }/* END CASE */;

                __Global.WriteFGK(fileStream, ref _geoKey);

                _geoKey.KeyID = 3076;
                _geoKey.KeyType = 0;
                _geoKey.Count = 1;
                _geoKey.Value_Index = (UInt16)unitsEpsg;
                __Global.WriteFGK(fileStream, ref _geoKey);

                // KeyType is the GeoDoubleParams tag number. Angles are converted from radians to
                // degrees, while false easting, false northing and scale factor are stored as they
                // are.
                if (!__Global.IsNan(pcs.Projection.Parameters.StandardParallel_1))
                {
                    _geoKey.KeyID = 3078;
                    _geoKey.KeyType = 34736;
                    _geoKey.Count = 1;
                    _geoKey.Value_Index = (UInt16)dblParamsCount;
                    __Global.WriteFGK(fileStream, ref _geoKey);
                    _geoDblParams[dblParamsCount] = LorlaRel.RTL.__Global.RadToDeg(pcs.Projection.Parameters.StandardParallel_1);
                    dblParamsCount++;
                }

                if (!__Global.IsNan(pcs.Projection.Parameters.StandardParallel_2))
                {
                    _geoKey.KeyID = 3079;
                    _geoKey.KeyType = 34736;
                    _geoKey.Count = 1;
                    _geoKey.Value_Index = (UInt16)dblParamsCount;
                    __Global.WriteFGK(fileStream, ref _geoKey);
                    _geoDblParams[dblParamsCount] = LorlaRel.RTL.__Global.RadToDeg(pcs.Projection.Parameters.StandardParallel_2);
                    dblParamsCount++;
                }

                if (!__Global.IsNan(pcs.Projection.Parameters.CentralMeridian))
                {
                    _geoKey.KeyID = 3080;
                    _geoKey.KeyType = 34736;
                    _geoKey.Count = 1;
                    _geoKey.Value_Index = (UInt16)dblParamsCount;
                    __Global.WriteFGK(fileStream, ref _geoKey);
                    _geoDblParams[dblParamsCount] = LorlaRel.RTL.__Global.RadToDeg(pcs.Projection.Parameters.CentralMeridian);
                    dblParamsCount++;
                }

                if (!__Global.IsNan(pcs.Projection.Parameters.LatitudeOfOrigin))
                {
                    _geoKey.KeyID = 3081;
                    _geoKey.KeyType = 34736;
                    _geoKey.Count = 1;
                    _geoKey.Value_Index = (UInt16)dblParamsCount;
                    __Global.WriteFGK(fileStream, ref _geoKey);
                    _geoDblParams[dblParamsCount] = LorlaRel.RTL.__Global.RadToDeg(pcs.Projection.Parameters.LatitudeOfOrigin);
                    dblParamsCount++;
                }

                if (!__Global.IsNan(pcs.Projection.Parameters.FalseEasting))
                {
                    _geoKey.KeyID = 3082;
                    _geoKey.KeyType = 34736;
                    _geoKey.Count = 1;
                    _geoKey.Value_Index = (UInt16)dblParamsCount;
                    __Global.WriteFGK(fileStream, ref _geoKey);
                    _geoDblParams[dblParamsCount] = pcs.Projection.Parameters.FalseEasting;
                    dblParamsCount++;
                }

                if (!__Global.IsNan(pcs.Projection.Parameters.FalseNorthing))
                {
                    _geoKey.KeyID = 3083;
                    _geoKey.KeyType = 34736;
                    _geoKey.Count = 1;
                    _geoKey.Value_Index = (UInt16)dblParamsCount;
                    __Global.WriteFGK(fileStream, ref _geoKey);
                    _geoDblParams[dblParamsCount] = pcs.Projection.Parameters.FalseNorthing;
                    dblParamsCount++;
                }

                if (!__Global.IsNan(pcs.Projection.Parameters.CentralMeridian))
                {
                    _geoKey.KeyID = 3084;
                    _geoKey.KeyType = 34736;
                    _geoKey.Count = 1;
                    _geoKey.Value_Index = (UInt16)dblParamsCount;
                    __Global.WriteFGK(fileStream, ref _geoKey);
                    _geoDblParams[dblParamsCount] = LorlaRel.RTL.__Global.RadToDeg(pcs.Projection.Parameters.CentralMeridian);
                    dblParamsCount++;
                }

                if (!__Global.IsNan(pcs.Projection.Parameters.LatitudeOfOrigin))
                {
                    _geoKey.KeyID = 3085;
                    _geoKey.KeyType = 34736;
                    _geoKey.Count = 1;
                    _geoKey.Value_Index = (UInt16)dblParamsCount;
                    __Global.WriteFGK(fileStream, ref _geoKey);
                    _geoDblParams[dblParamsCount] = LorlaRel.RTL.__Global.RadToDeg(pcs.Projection.Parameters.LatitudeOfOrigin);
                    dblParamsCount++;
                }

                if (!__Global.IsNan(pcs.Projection.Parameters.ScaleFactor))
                {
                    _geoKey.KeyID = 3092;
                    _geoKey.KeyType = 34736;
                    _geoKey.Count = 1;
                    _geoKey.Value_Index = (UInt16)dblParamsCount;
                    __Global.WriteFGK(fileStream, ref _geoKey);
                    _geoDblParams[dblParamsCount] = pcs.Projection.Parameters.ScaleFactor;
                    dblParamsCount++;
                }

                if (!__Global.IsNan(pcs.Projection.Parameters.Azimuth))
                {
                    _geoKey.KeyID = 3094;
                    _geoKey.KeyType = 34736;
                    _geoKey.Count = 1;
                    _geoKey.Value_Index = (UInt16)dblParamsCount;
                    __Global.WriteFGK(fileStream, ref _geoKey);
                    _geoDblParams[dblParamsCount] = LorlaRel.RTL.__Global.RadToDeg(pcs.Projection.Parameters.Azimuth);
                    dblParamsCount++;
                }
            }
            else if (cs is DRAROVEL_CSGeographicCoordinateSystem)
            {
                // A geographic system writes the single key 2048 with KeyType 1 and its EPSG code,
                // matching the one key that countGeoParameters reported.
                gcs = (DRAROVEL_CSGeographicCoordinateSystem)(object)cs;
                epsg = gcs.EPSG;

                _geoKey.KeyID = 2048;
                _geoKey.KeyType = 1;
                _geoKey.Count = 1;
                _geoKey.Value_Index = (UInt16)epsg;
                __Global.WriteFGK(fileStream, ref _geoKey);
            }
        }

		/// <summary>
		/// Copies the current renderBmp columns into workBmp at column workIdx, clipping the width
		/// to FWidth - x. When the strip reaches the full image width, it is written as one LZW
		/// tile and workBmp is released.
		/// </summary>
		private void appendToWorkBitmap
				(ref int width, int x, ref TBitmapEx _srcm, ref TBitmapEx _destm, ref IntPtr iPtrSrc, ref byte bt, ref byte[] o1) { 
			IntPtr iPtrTile;
			int imWidth;
			int WriteStep;
			int imHeight;
			int i2Width;

			if ( ( width + x ) > FWidth )  
				width = FWidth - x ;

			switch ( renderBmp.PixelFormat ) {
				case PixelFormat.Format24bppRgb :
					imWidth = 3 * width ;
					// WriteStep is the byte offset of column workIdx; for 4-bit data, workIdx 256
					// gives byte 128.
					WriteStep = 3 * workIdx ;
					break ;
				case PixelFormat.Format8bppIndexed :
					imWidth = width ;
					WriteStep = workIdx;
					break ;
				case PixelFormat.Format4bppIndexed :
					imWidth = (width + 1) / 2 ;
					WriteStep = workIdx / 2 ; 
					break ;
				case PixelFormat.Format1bppIndexed :
					imWidth = (width + 7) / 8 ;
					WriteStep = workIdx / 8 ; 
					break ;
				default :
					imWidth = 0;
					WriteStep = 0;
					break ;
			}

			_srcm = new TBitmapEx(renderBmp) ;
			_destm = new TBitmapEx(workBmp) ;

			try { 
				// Copies Height rows of the full image. Staging is used only when there is a
				// single row of tiles, so renderBmp is at least Height rows tall.
				for ( imHeight=0; imHeight <= Height - 1; imHeight++) {
					iPtrSrc = _srcm[imHeight] ;
					iPtrTile = _destm[imHeight] ;
					for ( i2Width=0; i2Width <= imWidth - 1; i2Width++) {
						bt = System.Runtime.InteropServices.Marshal.ReadByte(iPtrSrc, i2Width) ;
						System.Runtime.InteropServices.Marshal.WriteByte(iPtrTile, WriteStep + i2Width, bt);
					}
				}
			}
			finally {
				object freeDst = _destm ; __Global.FreeObject( ref freeDst ) ; _destm = (TBitmapEx)freeDst ;
				object freeSrc = _srcm ; __Global.FreeObject( ref freeSrc ) ; _srcm = (TBitmapEx)freeSrc ;
			}
			// Advances by the clipped width, so the sum of the column blocks must equal Width
			// exactly for the strip to be written.
			workIdx += width ;

			if ( workIdx == Width ) {
				switch ( renderBmp.PixelFormat ) {
					case PixelFormat.Format24bppRgb :
						byteRTileWidth = 3 * Width ;
						break ;
					case PixelFormat.Format8bppIndexed :
						byteRTileWidth = Width ;
						break ;
					case PixelFormat.Format4bppIndexed :
						byteRTileWidth = (Width + 1) / 2 ;
						break ;
					case PixelFormat.Format1bppIndexed :
						byteRTileWidth = (Width + 7) / 8 ;
						break ;
					default :
						break ;
				}
				// Every row passes to writeLine with start column 0. Row 0 gives Step 0 and opens
				// the single tile, and the last row finalises it.
				lzwr.finishTile = false ;
				_destm = new TBitmapEx(workBmp) ;
				try {
					for ( imHeight=0; imHeight <= Height - 1; imHeight++) {
						iPtrSrc = _destm[imHeight] ;
						LorlaRel.RTL.__Global.SetLength<byte>(ref o1, byteRTileWidth);
						System.Runtime.InteropServices.Marshal.Copy(iPtrSrc, o1, 0, byteRTileWidth);
						if ( imHeight == Height - 1 )
							lzwr.finishTile = true;
						writeLine( o1, imHeight, 0, byteRTileWidth) ;
						o1 = null ;
					}
				} finally {
					object freeDst = _destm ; __Global.FreeObject( ref freeDst ) ; _destm = (TBitmapEx)freeDst ;
				}

				// Freeing the staging bitmap ends staging, so the next Write call no longer
				// appends into it.
				object freeWorkBmp = workBmp ; __Global.FreeObject( ref freeWorkBmp ) ; workBmp = (Bitmap)freeWorkBmp ;
			}
		}
	}
}
